using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DomainRegistration {
	public class clearCart : System.Web.UI.Page {

		/// <summary>
		/// Empties the session cart by nulling the id, num and root slots from 0 to total, then
		/// nulling total and redirecting to nosp.aspx.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) {
			int i;
			int total=-1;

			// A missing total converts to 0, so only slot 0 is cleared.
			total=Convert.ToInt16(Session["total"]);
			
			for(i = 0; i <= total; i++)
			{
				Session["id" + Convert.ToString(i)] = null;
				Session["num" + Convert.ToString(i)] = null;
				Session["root" + Convert.ToString(i)] = null;
			}
			
			Session["total"] = null;
			
			Response.Redirect("nosp.aspx");
		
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
