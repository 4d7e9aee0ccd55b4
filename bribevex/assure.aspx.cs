/*
 * Handles a member sign-in form. The first image button checks the entered mail and password
 * against userinfo; on a match it stores the mail in Session and sends the user to
 * usermanage.aspx, otherwise back to userin.aspx. The second image button goes to reg.aspx.
 */
namespace bribevex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class assure : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.HtmlControls.HtmlInputText mail;
		protected System.Web.UI.HtmlControls.HtmlInputText pasw;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		DataAccess dataAccess=new DataAccess();

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			
			Response.Redirect("reg.aspx");
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string sql;
			// Quotes are doubled in both inputs so they stay inside their SQL literals; the query
			// is built first but is only sent when the validators pass.
			sql="select * from userinfo where mail='"+mail.Value.Replace("'","''")+"' and pasw='"+pasw.Value.Replace("'","''")+"'";
			if(this.Page.IsValid)
			{
				if(dataAccess.datareader(sql))
				{//成功登录，则将Session的用户名值设为输入的值
					// Session["mail"] holds the raw mail input as typed, not a value read back
					// from the matched row.
					Session["mail"]=mail.Value;
					Response.Redirect("usermanage.aspx");
				}//重新转到验证页面
				else
					Response.Redirect("userin.aspx");      
			}       
		}





	}
}
