/*
 * Login and registration-check page guarded by an image verification code. On the first load it
 * draws a random seven-digit number into a GIF, saves it under temp, shows it in Image1 and keeps
 * the number in Session["checknum"]. The login handler consumes that session value before
 * comparing it with the typed code. It then checks mail and password against userinfo and, on
 * success, puts the mail in Session["mail"] and goes to balance2, which requires that key. The
 * registration handler checks whether the mail is taken and otherwise copies the typed values into
 * public fields.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace bribevex
{
	/// <summary>
	/// balance1 的摘要说明。
	/// </summary>
	public class balance1 : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputText mail;
		protected System.Web.UI.HtmlControls.HtmlInputText pasw;
		protected System.Web.UI.HtmlControls.HtmlInputText checkid;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.HtmlControls.HtmlInputText mail1;
		protected System.Web.UI.HtmlControls.HtmlInputText pasw1;
		protected System.Web.UI.HtmlControls.HtmlInputText pasw2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		// data op
		private DataAccess dataAccess=new DataAccess();
		protected System.Web.UI.WebControls.Image Image1;
		//产生认证变量
		public int getnum1;
		//登陆变量
		public string getmail;
		public string getpasw;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.Page.IsPostBack)
			{
				Random rd=new Random();
				 // Next excludes its upper bound, so the code lies in 1000000..9999998 and always
				 // has seven digits, e.g. 4821093, drawn at 16pt into the 90x25 bitmap.
				 getnum1=rd.Next(1000000,9999999);
				Session["checknum"]=getnum1.ToString();
				// The file suffix runs from 1 to 99, so at most 99 file names are used and a later
				// load that draws the same suffix overwrites the earlier image.
				int getnum2=rd.Next(1,100);
				Bitmap bm=new Bitmap (90,25);
				Graphics grap=Graphics.FromImage(bm);
				grap.Clear(Color.Silver);
				Font font = new Font("Georgia",16);
				PointF pf=new PointF(1,1);
				grap.DrawString(getnum1.ToString(),font,Brushes.Black,pf);
				bm.Save(Server.MapPath("temp/temp"+getnum2+".gif"),System.Drawing.Imaging.ImageFormat.Gif);
				// The relative URL points at the same temp folder that Server.MapPath resolved for
				// the save.
				this.Image1.ImageUrl="temp\\temp"+getnum2+".gif";
				grap.Dispose();
				bm.Dispose();
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		//登陆事件
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string sql="select * from userinfo where mail=@mail and pasw=@pasw";
			// each code serves one try; a failed try shows a fresh page with a new code
			object checknum=Session["checknum"];
			// If the session expired or the form was posted twice, checknum is null and the login
			// is refused before any database query.
			Session.Remove("checknum");
			if(checknum==null || this.checkid.Value!=checknum.ToString())
				Response.Write ("<script>alert('对不起，你所填的认证码不正确！');location.href=location.href</script>");
			else
			{
				// Mail and password are passed as parameters; any matching row counts as a
				// successful login.
				if(this.dataAccess.datareader(sql,new SqlParameter("@mail",this.mail.Value),new SqlParameter("@pasw",this.pasw.Value)))
				{
					Session["mail"]=this.mail.Value;
					Response.Redirect ("balance2.aspx");
				}
				else
					Response.Write ("<script>alert('登陆失败,请认真检查你的邮件地址和密码是否正确！');location.href=location.href</script>");
			}
		}
		//注册检查事件
		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string sql="select * from userinfo where mail=@mail";
			// IsValid reflects the required-field and compare validators declared above.
			if(Page.IsValid)
			{
				if(this.dataAccess.datareader(sql,new SqlParameter("@mail",this.mail1.Value)))
				{
					Page.RegisterStartupScript("warnings","<script>confirm('该用户名已经存在！');</script>");
					
				}
				else
				{
					// These public fields hold the values for this request's page instance only.
					getmail=this.mail1.Value;
					getpasw=this.pasw1.Value;
				}
					
			}
			
			
			
		}
	}
}
