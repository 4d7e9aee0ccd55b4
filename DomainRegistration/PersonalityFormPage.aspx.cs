/*
 * Saves a visitor's contact details and request to the personality table, then swaps panels. On
 * ImageButton1 click, the handler opens a SqlConnection from the "solnenor" connection string. It
 * runs a parameterized INSERT built from the text boxes, the text for the selected sex radio
 * button and the current time, then closes the connection. Panel1 is hidden and Panel2 shown only
 * after the insert returns. Page_Load is empty.
 */
namespace DomainRegistration {
  using System;
  using System.Data;
  using System.Web;
  using System.Web.UI.WebControls;
  using System.Web.UI.HtmlControls;
  using System.Data.SqlClient;

  public class PersonalityFormPage : System.Web.UI.Page {
    /// <summary>
    /// Panel1 is visible until a save completes; Panel2 replaces it afterwards.
    /// </summary>
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.TextBox username;
    protected System.Web.UI.WebControls.TextBox unit;
    protected System.Web.UI.WebControls.TextBox address;
    protected System.Web.UI.WebControls.TextBox post;
    protected System.Web.UI.WebControls.RadioButton male;
    protected System.Web.UI.WebControls.RadioButton female;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected System.Web.UI.WebControls.TextBox tel;
    protected System.Web.UI.WebControls.TextBox email;
    protected System.Web.UI.WebControls.TextBox mobile;
    protected System.Web.UI.WebControls.TextBox price;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
    protected System.Web.UI.WebControls.TextBox requirment;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
    protected System.Web.UI.WebControls.ImageButton ImageButton1;
    protected System.Web.UI.WebControls.Panel Panel2;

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
      this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
      this.Load += new System.EventHandler(this.Page_Load);
    }

    private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
      string strInsert;
      // Sex stays empty if neither radio button is checked; female is tested second, so its text
      // would win if both were checked.
      string Sex = "";
      if (male.Checked)
        Sex = "先生";
      if (female.Checked)
        Sex = "女士";

      // If no "solnenor" entry exists, the indexer returns null and reading ConnectionString
      // throws before any database work.
      SqlConnection conn = new SqlConnection( System.Configuration.ConfigurationManager.ConnectionStrings["solnenor"].ConnectionString );
      conn.Open();  

      // Placeholders are bound as SqlParameters below, so user text is sent as values rather than
      // spliced into the SQL.
      strInsert = "insert into personality (name,sex,unit,address,post,tel,email,mobile,requirement,wish_price,p_date) " 
      			  + "values(@name,@sex,@unit,@address,@post,@tel,@email,@mobile,@requirement,@wish_price,@p_date)";

      SqlCommand Insert = new SqlCommand(strInsert, conn);
      // Every parameter is NVarChar, including wish_price and p_date, so the text box contents are
      // stored without any numeric or date conversion.
      Insert.Parameters.Add("@name", SqlDbType.NVarChar).Value = username.Text;
      Insert.Parameters.Add("@sex", SqlDbType.NVarChar).Value = Sex;
      Insert.Parameters.Add("@unit", SqlDbType.NVarChar).Value = unit.Text;
      Insert.Parameters.Add("@address", SqlDbType.NVarChar).Value = address.Text;
      Insert.Parameters.Add("@post", SqlDbType.NVarChar).Value = post.Text;
      Insert.Parameters.Add("@tel", SqlDbType.NVarChar).Value = tel.Text;
      Insert.Parameters.Add("@email", SqlDbType.NVarChar).Value = email.Text;
      Insert.Parameters.Add("@mobile", SqlDbType.NVarChar).Value = mobile.Text;
      // The requirment text box supplies the requirement column.
      Insert.Parameters.Add("@requirement", SqlDbType.NVarChar).Value = requirment.Text;
      Insert.Parameters.Add("@wish_price", SqlDbType.NVarChar).Value = price.Text;
      // DateTime.Now.ToString() formats the server's local time using the current thread culture,
      // so the stored text follows that culture's format.
      Insert.Parameters.Add("@p_date", SqlDbType.NVarChar).Value = DateTime.Now.ToString();
      // If ExecuteNonQuery throws, the lines below do not run and the panels stay as they were.
      Insert.ExecuteNonQuery();
      conn.Close();

      // The panels are swapped only after the row is written, so seeing Panel2 means the insert
      // succeeded.
      Panel1.Visible = false;
      Panel2.Visible = true;
    }
  }
}
