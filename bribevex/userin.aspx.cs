/*
 * Logs a user in. The first GET creates a seven-digit code, keeps it in Session and shows it as a
 * temporary GIF. On login the code is removed from Session before the comparison. A mismatch or a
 * failed lookup writes a script that alerts and reloads the page, and the reload is a fresh GET
 * that produces a new code. A successful lookup stores the mail in Session and moves on to
 * usermanage.aspx; the second image button leads to registration.
 */
namespace bribevex
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Drawing.Imaging;


	/// <summary>
	///		Summary description for userin.
	/// </summary>
	public class userin : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputText mail;
		protected System.Web.UI.HtmlControls.HtmlInputText pasw;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.HtmlControls.HtmlInputText checkid;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
	
		public int getnum1;
		private DataAccess dataAccess=new DataAccess();
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				Random rd=new Random();
				getnum1=rd.Next(1000000,9999999);
				Session["checknum"]=getnum1.ToString();


				int a=rd.Next(1,100);
				Bitmap image=new Bitmap(90,25);
				Graphics g=Graphics.FromImage(image);
				g.Clear(Color.Silver);
				Font f=new Font("Georgia",16);
				PointF pp=new PointF(1,1);
				g.DrawString(getnum1.ToString(),f,Brushes.Black,pp);
				image.Save(Server.MapPath("temp/temp"+a.ToString()+".gif"),System.Drawing.Imaging.ImageFormat.Gif);
				Image1.ImageUrl=@"temp\temp"+a.ToString()+".gif";
				g.Dispose();
				image.Dispose();
				
			}
		}

		#region Web Form 设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect(@"reg.aspx");
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string sql;
			// Built before the validity check; quotes in mail and password are doubled so each
			// value stays inside its string literal.
			sql="select * from userinfo where mail='"+mail.Value.Replace("'","''")+"' and pasw='"+pasw.Value.Replace("'","''")+"'";
			if (Page.IsValid)
			{
				// each code serves one try; a failed try shows a fresh page with a new code
				object checknum=Session["checknum"];
				Session.Remove("checknum");
				// Null means the session expired or the code was already consumed, and either case
				// counts as a wrong code.
				if (checknum==null || checkid.Value!=checknum.ToString())
					Response.Write("<script>alert('对不起，你所填的认证码不正确！');location.href=location.href</script>");

				else

					if (dataAccess.datareader(sql))
				{
					// Later pages identify the user by this Session value.
					Session["mail"]=mail.Value;
					Response.Redirect (@"usermanage.aspx");
				}
				else

					Response.Write("<script>alert('登陆失败,请认真检查你的邮件地址和密码是否正确！');location.href=location.href</script>");
			}


		}

	}
}
