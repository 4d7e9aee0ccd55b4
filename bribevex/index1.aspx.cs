/*
 * Lets a visitor pick one of seven regions: each button stores its own code in a cookie and
 * redirects to index.aspx. The Init handler runs first on every request and sends a visitor whose
 * cookie already holds one of those codes straight to index.aspx, so only new visitors or unknown
 * values see the choice. Page_Load gives the cookie a fixed far-future expiry, and a click
 * handler, which runs after Load, shortens it to twelve hours when the remember box is unchecked.
 */
namespace bribevex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Summary description for index1.
	/// </summary>
	public class index1 : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox RememberCheckBox;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.Button Button7;
	


		/// <summary>
		/// Built fresh with each page instance, so within one postback the expiry set in Page_Load
		/// and the value set by a click handler land on the same object.
		/// </summary>
		public HttpCookie regionCookie=new HttpCookie("www.solnenor.com/page");
		private void Page_Load(object sender, System.EventArgs e)
		{			
			// This expiry is kept only when the remember box is checked; otherwise the click
			// handler replaces it.
			DateTime dd=new DateTime(2999,4,3);
			regionCookie.Expires=dd;	
		}

		#region Web Form 设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// base.OnInit raises Init, so InitializeComponent must run first or cookie_Init would
			// not be attached in time to run.
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.Button7.Click += new System.EventHandler(this.Button7_Click);
			this.Load += new System.EventHandler(this.Page_Load);
			this.Init += new System.EventHandler(this.cookie_Init);

		}
		#endregion

		/// <summary>
		/// With the box unchecked, a click at 09:00 gives an expiry of 21:00; with it checked, the
		/// cookie keeps the Page_Load date. Button2 through Button7 repeat this with their own
		/// code.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			if (RememberCheckBox.Checked!=true)
			{
				DateTime dd=DateTime.Now.AddHours(12);
					regionCookie.Expires=dd;	
			}
				regionCookie.Value="chinese";
				// The cookie has to be added before Redirect, because Redirect ends the response.
				Response.Cookies.Add(regionCookie);
			Response.Redirect ("index.aspx");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			if (RememberCheckBox.Checked!=true)
			{
				DateTime dd=DateTime.Now.AddHours(12);
				regionCookie.Expires=dd;	
			}
				regionCookie.Value="hongk";
				Response.Cookies.Add(regionCookie);
				Response.Redirect ("index.aspx");
		}

		/// <summary>
		/// A missing cookie, or a value other than the seven codes, falls through and the page
		/// renders normally; each known code leads to the same redirect.
		/// </summary>
		private void cookie_Init(object sender, System.EventArgs e)
		{
			HttpCookie cookie;
			// The cookie collection indexer yields null when the browser sent no cookie of this
			// name.
			cookie=Request.Cookies["www.solnenor.com/page"];
			if (cookie==null)
				return ;
			else
				if (cookie.Value=="chinese")
					Response.Redirect ("index.aspx") ;
				else
					if (cookie.Value=="hongk")
						Response.Redirect ("index.aspx") ;
					else
						if (cookie.Value=="taiwan")
							Response.Redirect ("index.aspx") ;
						else
							if (cookie.Value=="usa")
								Response.Redirect ("index.aspx") ;
							else
								if (cookie.Value=="uro")
									Response.Redirect ("index.aspx") ;
								else

									if (cookie.Value=="sigapo")
									Response.Redirect ("index.aspx") ;
								else
								if (cookie.Value=="jp")
									Response.Redirect ("index.aspx") ;


		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			if (RememberCheckBox.Checked!=true)
			{
				DateTime dd=DateTime.Now.AddHours(12);
				regionCookie.Expires=dd;	
			}
				regionCookie.Value="taiwan";
				Response.Cookies.Add(regionCookie);
				Response.Redirect ("index.aspx");
		}

		private void Button4_Click(object sender, System.EventArgs e)
		{
			if (RememberCheckBox.Checked!=true)
			{
				DateTime dd=DateTime.Now.AddHours(12);
				regionCookie.Expires=dd;	
			}
				regionCookie.Value="usa";
				Response.Cookies.Add(regionCookie);
				Response.Redirect ("index.aspx");
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			if (RememberCheckBox.Checked!=true)
			{
				DateTime dd=DateTime.Now.AddHours(12);
				regionCookie.Expires=dd;	
			}
				regionCookie.Value="uro";
				Response.Cookies.Add(regionCookie);
				Response.Redirect ("index.aspx");
		}

		private void Button6_Click(object sender, System.EventArgs e)
		{
			if (RememberCheckBox.Checked!=true)
			{
				DateTime dd=DateTime.Now.AddHours(12);
				regionCookie.Expires=dd;	
			}
				regionCookie.Value="sigapo";
				Response.Cookies.Add(regionCookie);
				Response.Redirect ("index.aspx");
		}

		private void Button7_Click(object sender, System.EventArgs e)
		{
			if (RememberCheckBox.Checked!=true)
			{
				DateTime dd=DateTime.Now.AddHours(12);
				regionCookie.Expires=dd;	
			}
				regionCookie.Value="jp";
				Response.Cookies.Add(regionCookie);
				Response.Redirect ("index.aspx");
		}
	}
}
