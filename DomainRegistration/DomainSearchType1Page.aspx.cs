/*
 * Redirects a three-root domain search to domain.aspx with type "1". The name and ticked root
 * values travel in the query string, and domain.aspx forwards the type to its lookup and uses it
 * to pick cart item ids.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DomainRegistration {
	public class DomainSearchType1Page : System.Web.UI.Page {
		protected System.Web.UI.HtmlControls.HtmlInputText txtDomain;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox3;
		protected System.Web.UI.HtmlControls.HtmlInputImage Image1;
	
		private void Page_Load(object sender, System.EventArgs e) {
			
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {    
			this.Image1.ServerClick += new System.Web.UI.ImageClickEventHandler(this.Image1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Runs without any validator check, so an empty name still redirects.
		/// </summary>
		private void Image1_ServerClick(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string domain,type;            
            string para = "";
            string[] root = new string[3];

            domain = this.txtDomain.Value;
            // Type "1" makes domain.aspx pick id 0YM04 instead of 0YM01 for .com, .net and .org
            // roots.
            type = "1";

            if (Checkbox1.Checked == true)
            {
                root[0] = Checkbox1.Value;
                para = "&r0="+root[0];
            }
            if (Checkbox2.Checked == true)
            {
                root[1] = Checkbox2.Value;
                para = para + "&r1=" + root[1];
            }
            if (Checkbox3.Checked == true)
            {
                root[2] = Checkbox3.Value;
                para = para + "&r2=" + root[2];
            }
            // The domain is not URL-encoded here. Example: name abc with box 2 ticked gives
            // domain=abc&type=1&r1=<value 2>.
            para = "domain="+domain+"&type="+type+para;
            Response.Redirect("domain.aspx?"+para); 
		}

	}
}
