/*
 * Handles sign-up. The first GET creates a seven-digit check number, keeps it in Session and
 * renders it into a temporary GIF shown beside the form. A submit must first pass the page
 * validators, then the typed number must equal the Session copy, then no existing userinfo row may
 * match the mail. Only then is a row inserted with a generated unique number, the mail saved in
 * Session and the browser sent to regend.aspx, which reads that row back. A failure at the code or
 * mail check registers an alert script and the form is shown again.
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
	///		Summary description for RegistrationPage.
	/// </summary>
	public class RegistrationPage : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputText mail;
		protected System.Web.UI.HtmlControls.HtmlInputText pasw1;
		protected System.Web.UI.HtmlControls.HtmlInputText pasw2;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton mandio;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton womendio;
		protected System.Web.UI.HtmlControls.HtmlInputText secdmail;
		protected System.Web.UI.HtmlControls.HtmlInputText phone1;
		protected System.Web.UI.HtmlControls.HtmlInputText phone2;
		protected System.Web.UI.HtmlControls.HtmlInputText phone3;
		protected System.Web.UI.HtmlControls.HtmlInputText phone4;
		protected System.Web.UI.HtmlControls.HtmlInputText FaxAreaCode;
		protected System.Web.UI.HtmlControls.HtmlInputText FaxNumberPart1;
		protected System.Web.UI.HtmlControls.HtmlInputText FaxNumberPart2;
		protected System.Web.UI.HtmlControls.HtmlInputText FaxExtension;
		protected System.Web.UI.HtmlControls.HtmlInputText mobile;
		protected System.Web.UI.HtmlControls.HtmlSelect land;
		protected System.Web.UI.HtmlControls.HtmlInputText addrs;
		protected System.Web.UI.HtmlControls.HtmlInputText postnum;
		protected System.Web.UI.HtmlControls.HtmlInputText checknum;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox NewsletterCheckBox;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox PartnerCheckBox;
		protected System.Web.UI.HtmlControls.HtmlInputButton sub;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.HtmlControls.HtmlInputText name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator7;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.ValidationSummary sumshow;
	
		private DataAccess dataAccess=new DataAccess();
		/// <summary>
		/// Holds the number only for the request that generated it; postbacks compare against
		/// Session, because a new page object serves each request.
		/// </summary>
		public int getnum1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				Random rd=new Random();
				// The upper bound is exclusive, so the value lies in 1000000..9999998 and always
				// has seven digits, which fit the 90 by 25 bitmap at font size 16.
				getnum1=rd.Next(1000000,9999999);
				Session["checknum"]=getnum1.ToString();


				// Picks one of 99 file names, temp1.gif to temp99.gif; the temp folder must exist
				// and be writable for the Save below.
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
			this.phone3.ServerChange += new System.EventHandler(this.phone3_ServerChange);
			this.sub.ServerClick += new System.EventHandler(this.sub_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void sub_ServerClick(object sender, System.EventArgs e)
		{
			// When a validator fails, nothing here runs and the validation summary reports the
			// problem.
			if (Page.IsValid)
			{
				// Stays empty when neither radio button is checked.
				string sex="";
				if (mandio.Checked)
					sex="先生";
				else 
					if (womendio.Checked)
						sex="女士";
				string newsletter="no";
				string partner="no";
				if (NewsletterCheckBox.Checked)
					newsletter="yes";
				if (PartnerCheckBox.Checked)
					partner="yes";
				string sqlv="select * from userinfo where mail='"+Quote(mail.Value)+"'";

				// A missing Session value counts as a mismatch. Page_Load skips generation on
				// postback, so the same code stays valid across repeated submits of this form.
				if (Session["checknum"]==null || Session["checknum"].ToString()!=checknum.Value)
				this.RegisterStartupScript("warnings","<script>confirm('对不起，你填入的注册认证码不正确！');</script>");
				else

					if (dataAccess.datareader(sqlv))
						
					this.RegisterStartupScript("warnings","<script>confirm('该用户名已经存在！');</script>");

					else
					{

						// There is no column list, so the twenty values must follow the table's
						// column order: mail, lowercased password, name, sex, second mail, mobile,
						// the two yes/no flags, four phone parts, four fax parts, country,
						// address, postcode and the generated number. regend reads them back by
						// positions 0 to 19.
						sqlv="insert into userinfo values('"+Quote(mail.Value)+"','"
							+Quote(pasw1.Value.ToLower())+"','"+Quote(name.Value)+"','"+sex+
							"','"+Quote(secdmail.Value)+"','"+Quote(mobile.Value)+"','"+newsletter+"','"+partner+
							"','"+Quote(phone1.Value)+"','"+Quote(phone2.Value)+"','"+Quote(phone3.Value)+"','"+Quote(phone4.Value)+
							"','"+Quote(FaxAreaCode.Value)+"','"+Quote(FaxNumberPart1.Value)+"','"+Quote(FaxNumberPart2.Value)+"','"+Quote(FaxExtension.Value)+
							"','"+Quote(land.Value)+"','"+Quote(addrs.Value)+"','"+Quote(postnum.Value)+"','"+getmovenum()+"')";

					try
					{
						// Set before the insert so that regend.aspx can look up the new row by it.
						Session["mail"]=mail.Value;
						dataAccess.moddata(sqlv);
						Response.Redirect(@"regend.aspx");
					}
					catch
					{
						this.RegisterStartupScript("warnings","<script>confirm('加入数据库时出现错误，请重试！');</script>");
					}
			

				}
			}
           

		}

		private void phone3_ServerChange(object sender, System.EventArgs e)
		{
           
		}

		/// <summary>
		/// Draws nine-digit numbers (100000000..999999998) until dataAccess.datareader returns
		/// false for a lookup on movenum, then returns the number as text; the loop has no other
		/// exit.
		/// </summary>
		public string getmovenum()
		{
			Random rd=new Random();
			int num=rd.Next(100000000,999999999);
			string sqlv="select * from userinfo where movenum='"+num.ToString()+"'";
			while(dataAccess.datareader(sqlv))
			{
				num=rd.Next(100000000,999999999);
				sqlv="select * from userinfo where movenum='"+num.ToString()+"'";
			}
			return num.ToString();

		}

		/// <summary>
		/// Doubles each single quote so the value stays inside the surrounding SQL string literal,
		/// e.g. O'Neil becomes O''Neil; null becomes an empty string.
		/// </summary>
		private static string Quote(string value)
		{
			if (value==null)
				return "";
			return value.Replace("'","''");
		}

	}
}
