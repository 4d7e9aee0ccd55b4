/*
 * Turns the domain search form into a query string and redirects the browser to domain.aspx.
 * Nothing happens on load; all the work runs in the ImageButton1 click handler, which OnInit
 * attaches through InitializeComponent. The handler reads the typed domain and maps the language
 * radio buttons to type 0 or 1. It then appends one rN pair for each checked box, where N is the
 * box's zero-based position, so the target page sees only the boxes that were ticked.
 */
namespace DomainRegistration {
  using System;
  using System.Web;
  using System.Web.UI.WebControls;
  using System.Web.UI.HtmlControls;

  public class DomainSelectionPage : System.Web.UI.Page {
    protected System.Web.UI.HtmlControls.HtmlInputText txtDomain;
    protected System.Web.UI.HtmlControls.HtmlInputRadioButton english;
    protected System.Web.UI.HtmlControls.HtmlInputRadioButton chinese;
    /// <summary>
    /// Checkbox1 through Checkbox13 feed the query keys r0 through r12, in that order; each box's
    /// Value attribute becomes the parameter value.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox1;
    protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox2;
    protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox3;
    protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox4;
    protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox5;
    protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox6;
    protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox7;
    protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox8;
    protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox9;
    protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox10;
    protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox11;
    protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox12;
    protected System.Web.UI.WebControls.ImageButton ImageButton1;
    protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox13;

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
      // InitializeComponent runs before base.OnInit so the Load and Click handlers are attached
      // before the page raises those events.
      base.OnInit(e);
    }
		
    /// <summary>
    ///		Required method for Designer support - do not modify
    ///		the contents of this method with the code editor.
    ///	</summary>
    private void InitializeComponent() {    
      this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
      this.Load += new System.EventHandler(this.Page_Load);
    }

    private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
      string Domain, Type;
      string Rank = "";
      // Each checked box's value goes into the slot matching its rN index; slots for unchecked
      // boxes stay null.
      string[] Check = new string[13];
      Domain = txtDomain.Value;
      // Only english is tested: if it is unchecked, Type becomes "1", whether chinese is checked
      // or neither is.
      if (english.Checked)
        Type = "0";
      else
        Type = "1";

      // Rank starts empty, so assigning here instead of appending gives the same result as the
      // later blocks.
      if (Checkbox1.Checked) {
        Check[0] = Checkbox1.Value;
        // Keys keep the box's position even when earlier boxes are unchecked, e.g. ticking only
        // Checkbox1 and Checkbox3 with values a and c yields "&r0=a&r2=c".
        Rank = "&r0=" + Check[0];
      }
      if (Checkbox2.Checked) {
        Check[1] = Checkbox2.Value;
        Rank = Rank + "&r1=" + Check[1];
      }
      if (Checkbox3.Checked) {
        Check[2] = Checkbox3.Value;
        Rank = Rank + "&r2=" + Check[2];
      }
      if (Checkbox4.Checked) {
        Check[3] = Checkbox4.Value;
        Rank = Rank + "&r3=" + Check[3];
      }
      if (Checkbox5.Checked) {
        Check[4] = Checkbox5.Value;
        Rank = Rank + "&r4=" + Check[4];
      }
      if (Checkbox6.Checked) {
        Check[5] = Checkbox6.Value;
        Rank = Rank + "&r5=" + Check[5];
      }
      if (Checkbox7.Checked) {
        Check[6] = Checkbox7.Value;
        Rank = Rank + "&r6=" + Check[6];
      }
      if (Checkbox8.Checked) {
        Check[7] = Checkbox8.Value;
        Rank = Rank + "&r7=" + Check[7];
      }
      if (Checkbox9.Checked) {
        Check[8] = Checkbox9.Value;
        Rank = Rank + "&r8=" + Check[8];
      }
      if (Checkbox10.Checked) {
        Check[9] = Checkbox10.Value;
        Rank = Rank + "&r9=" + Check[9];
      }
      if (Checkbox11.Checked) {
        Check[10] = Checkbox11.Value;
        Rank = Rank + "&r10=" + Check[10];
      }
      if (Checkbox12.Checked) {
        Check[11] = Checkbox12.Value;
        Rank = Rank + "&r11=" + Check[11];
      }
      if (Checkbox13.Checked) {
        Check[12] = Checkbox13.Value;
        Rank = Rank + "&r12=" + Check[12];
      }

      String parameters;
      // Domain goes through UrlEncode so spaces or '&' in it stay inside the domain value; e.g.
      // "abc", English, Checkbox2 valued x gives "domain=abc&type=0&r1=x".
      parameters = "domain=" + HttpUtility.UrlEncode(Domain) + "&type=" + Type + Rank;
      // Response.Redirect sends the browser to the new URL and ends processing of this request.
      Response.Redirect("domain.aspx?" + parameters);
    }
  }
}
