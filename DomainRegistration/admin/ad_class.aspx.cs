/*
 * Adds a category name to the class table. The image button inserts the textbox value and
 * redirects back to ad_class.aspx, so the page is ready for the next name.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DomainRegistration.admin;

public class ad_class : Page
{
    protected TextBox addclass;
    protected ImageButton ImageButton1;

    private void Page_Load(object sender, EventArgs e)
    {
        if (Session["admin_solnenor"] == null)
            Response.Redirect("../index.aspx");
    }

    protected override void OnInit(EventArgs e)
    {
        InitializeComponent();
        base.OnInit(e);
    }

    private void InitializeComponent()
    {
        ImageButton1.Click += new ImageClickEventHandler(ImageButton1_Click);
        Load += new EventHandler(Page_Load);
    }

    private void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        var Conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["solnenor"].ConnectionString);
        Conn.Open();
        var sqlstr = "insert into class(class) values(@class)";
        var Comm = new SqlCommand(sqlstr, Conn);
        Comm.Parameters.AddWithValue("@class", addclass.Text);
        Comm.ExecuteNonQuery();
        Conn.Close();
        // The redirect makes a fresh GET request, so the textbox comes back empty; a browser
        // refresh then does not repeat the insert.
        Response.Redirect("ad_class.aspx");
    }
}
