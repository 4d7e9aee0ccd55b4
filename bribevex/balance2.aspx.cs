/*
 * Form page reached after a successful login on balance1. Page_Load sends any request without
 * Session["mail"] back to balance1, so the form renders only for a session that has passed that
 * login. The image button moves on to balance3.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace bribevex
{
	/// <summary>
	/// balance2 的摘要说明。
	/// </summary>
	public class balance2 : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputText Text1;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio1;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio2;
		protected System.Web.UI.HtmlControls.HtmlInputText Text2;
		protected System.Web.UI.HtmlControls.HtmlInputText Text3;
		protected System.Web.UI.HtmlControls.HtmlInputText Text4;
		protected System.Web.UI.HtmlControls.HtmlInputText Text5;
		protected System.Web.UI.HtmlControls.HtmlInputText Text6;
		protected System.Web.UI.HtmlControls.HtmlInputText Text7;
		protected System.Web.UI.HtmlControls.HtmlInputText Text8;
		protected System.Web.UI.HtmlControls.HtmlInputText Text9;
		protected System.Web.UI.HtmlControls.HtmlInputText Text10;
		protected System.Web.UI.HtmlControls.HtmlSelect Select1;
		protected System.Web.UI.HtmlControls.HtmlInputText Text11;
		protected System.Web.UI.HtmlControls.HtmlInputText Text12;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		// data op
		private DataAccess dataAccess=new DataAccess();

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The one-argument Redirect ends the response, so no other page code runs for a
			// session without a mail.
			if(Session["mail"]==null)
				Response.Redirect ("balance1.aspx");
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The redirect answers the postback raised by the click, so the browser then requests
			// balance3 with a GET.
			Response.Redirect("balance3.aspx");
		}
	}
}
