/*
 * Adds an article to the server table. On the first request, Page_Load fills the class drop-down
 * from the class table and stamps Label1 with the current time. The image button then inserts the
 * title, the chosen class, the content and that timestamp, and goes to 007.aspx.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DomainRegistration.admin;

public class ad_addarticle : Page
{
    protected TextBox title;
    protected TextBox content;
    protected Label Label1;
    protected DropDownList art_class;
    protected ImageButton ImageButton1;

    private void Page_Load(object sender, EventArgs e)
    {
        if (Session["admin_solnenor"] == null)
            Response.Redirect("../index.aspx");
        // Binding only on the first request keeps the user's choice in the drop-down across the
        // postback; rebinding would reset it.
        if (!IsPostBack)
        {
            var Conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["solnenor"].ConnectionString);
            Conn.Open();
            var sqlstr = "Select * From class";
            var daad = new SqlDataAdapter(sqlstr, Conn);
            var dscp = new DataSet();
            daad.Fill(dscp, "tab_class");
            art_class.DataSource = dscp.Tables["tab_class"].DefaultView;
            // Text and value are both the class name, and the insert stores that name, not a row
            // id.
            art_class.DataTextField = "class";
            art_class.DataValueField = "class";
            art_class.DataBind();
            Conn.Close();
            Label1.Text = DateTime.Now.ToString();
        }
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
        var sqlstr = "insert into server (title,class,content,record_date) values(@title,@class,@content,@record_date)";
        var Comm = new SqlCommand(sqlstr, Conn);
        Comm.Parameters.AddWithValue("@title", title.Text);
        Comm.Parameters.AddWithValue("@class", art_class.SelectedItem.Text);
        Comm.Parameters.AddWithValue("@content", content.Text);
        // record_date is the time the form was first shown, kept in Label1 across the postback,
        // not the time of submission.
        Comm.Parameters.AddWithValue("@record_date", Label1.Text);
        Comm.ExecuteNonQuery();
        Conn.Close();
        Response.Redirect("007.aspx");
    }
}
