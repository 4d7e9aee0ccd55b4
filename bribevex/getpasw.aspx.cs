/*
 * Password reminder page. Once the validators pass, it looks up userinfo by real name and mail,
 * reads the stored pasw and mails it over SMTP to the entered address, reporting the outcome
 * through a startup script. The lookup runs twice: datareader first tests that a row exists, then
 * readout fetches column 0. Because of that order, readout's not-found text never ends up in the
 * mail.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Mail;

namespace bribevex
{
	/// <summary>
	/// getpasw 的摘要说明。
	/// </summary>
	public class getpasw : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputText name;
		protected System.Web.UI.HtmlControls.HtmlInputText mail;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		// data op
		private DataAccess dataAccess=new DataAccess();

		private void Page_Load(object sender, System.EventArgs e)
		{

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
			this.name.ServerChange += new System.EventHandler(this.Text1_ServerChange);
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Text1_ServerChange(object sender, System.EventArgs e)
		{
						
		
		}

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			if(Page.IsValid)
			{
                      
				string sql="select pasw from userinfo where username=@name and mail=@mail";
 
				// New SqlParameter objects are built for each call because the first command
				// already holds the earlier ones in its own collection.
				if(dataAccess.datareader(sql,new SqlParameter("@name",this.name.Value),new SqlParameter("@mail",this.mail.Value))==true)
				{
					// Column 0 is pasw, the only column the query selects.
					string pasw=this.dataAccess.readout(sql,0,new SqlParameter("@name",this.name.Value),new SqlParameter("@mail",this.mail.Value));
					
					try
					{
						MailMessage ms=new MailMessage();
						ms.To=this.mail.Value;
						ms.From="admin@mail.example";
						ms.Subject="密码找回";
						string Body="尊敬的cacool用户，您好！";
						Body+="\n这是系统发出的你的用户帐号:";
						// The mail address is labelled as the user name, matching balance1 and
						// index, where the mail is the login key.
						Body+="\n\n用户名:"+this.mail.Value;
						Body+="\n密码:"+pasw;
						ms.Body=Body;
						SmtpMail.Send(ms);
						Page.RegisterStartupScript("warnings","<script>confirm('系统已发出邮件，请确认！');</script>");
						
					}
					catch
					{
						Page.RegisterStartupScript("warnings","<script>confirm('服务器忙，请稍后再试！');</script>");
						
					}

					
					
				}
					
				else
					Page.RegisterStartupScript("warnings","<script>confirm('请确认你输入的真实姓名与邮件地址是否匹配！');</script>");	
					
			}

		}
 	}
}
