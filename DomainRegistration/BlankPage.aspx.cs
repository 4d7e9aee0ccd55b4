namespace DomainRegistration {
  using System;
  using System.Web;
  using System.Web.UI.WebControls;
  using System.Web.UI.HtmlControls;

  /// <summary>
  /// Carries no controls or logic and only wires the empty Page_Load, so its output comes from its
  /// markup alone.
  /// </summary>
  public class BlankPage : System.Web.UI.Page {

    private void Page_Load(object sender, System.EventArgs e) {
    }

    /// <summary>
    ///		Required method for Designer support - do not modify
    ///		the contents of this method with the code editor.
    ///	</summary>
    protected override void OnInit(EventArgs e) {
      //
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      //
      InitializeComponent();
      base.OnInit(e);
    }
		
    /// <summary>
    ///		Required method for Designer support - do not modify
    ///		the contents of this method with the code editor.
    ///	</summary>
    private void InitializeComponent() {    
      this.Load += new System.EventHandler(this.Page_Load);
    }
  }
}
