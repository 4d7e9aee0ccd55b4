/*
 * Lets a visitor email a friend a link to the page they came from: Page_Load stores the referring
 * URL, and Submit_OnClick checks it, builds an HTML message from the form fields, sends it through
 * SmtpMail and replaces the form with a success label.
 */
namespace Article {
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Mail;
	
	public class Mail : BasePage {
		public System.Web.UI.WebControls.Label myLabel;
		public System.Web.UI.HtmlControls.HtmlForm myForm;
		public System.Web.UI.WebControls.TextBox UserName;
		public System.Web.UI.WebControls.TextBox MailFrom;
		public System.Web.UI.WebControls.TextBox MailTo;
		public System.Web.UI.WebControls.TextBox MailCc;
		public System.Web.UI.HtmlControls.HtmlInputHidden Url;


		public void Page_Load(Object sender,EventArgs E) {
			// Set only on the first request, so the hidden field keeps the original referrer
			// across the postback that submits the form.
			if(!Page.IsPostBack && Request.UrlReferrer!=null)Url.Value = Request.UrlReferrer.ToString();
		}

		public void Submit_OnClick(Object sender,EventArgs e) {
			// Only a page of this site is recommended, and the mail goes out from the site's own
			// address; the visitor's address is where a reply goes.
			if(!Url.Value.StartsWith(Request.Url.GetLeftPart(UriPartial.Authority) + "/")) return;
			MailMessage myMail = new MailMessage();
			myMail.From = System.Configuration.ConfigurationManager.AppSettings["mailFrom"];
			myMail.Headers.Add("Reply-To", MailFrom.Text);
			myMail.To = MailTo.Text;
			if(MailCc.Text!=null)myMail.Cc = MailCc.Text;
			myMail.Subject = UserName.Text + "推荐一篇新闻给您！";
			myMail.BodyFormat = MailFormat.Html;
			// The name and URL are HTML-encoded separately for text and attribute use because they
			// are inserted into the HTML body.
			string userName = HttpUtility.HtmlEncode(UserName.Text);
			string urlAttr = HttpUtility.HtmlAttributeEncode(Url.Value);
			string urlText = HttpUtility.HtmlEncode(Url.Value);
			myMail.Body = "您的朋友" + userName + "给您推荐一篇新闻，请点击下边的连接查看：<br><br><a href=\"" + urlAttr + "\">" + urlText + "</a><br><br><a href=http://www.news-portal.example/>资讯频道.Net</a>";
			SmtpMail.Send(myMail);
			// Hiding the form means a successful send shows only the confirmation label.
			myForm.Visible = false;
			myLabel.Text = "邮件发送成功！";
		}
	}

}
