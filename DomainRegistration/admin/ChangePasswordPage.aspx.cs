/*
 * Lets a signed-in admin set a new password. Page_Load sends any request without the
 * admin_solnenor session value back to ../index.aspx. The image button's click handler writes
 * newpass.Text into the admin table row whose name equals that session value.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DomainRegistration.admin;

public class ChangePasswordPage : Page
{
    protected TextBox newpass;
    protected TextBox passconfirm;
    protected ImageButton ImageButton1;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected CompareValidator CompareValidator1;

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
        var sqlstr = " update admin set password=@password where name=@name";
        var Comm = new SqlCommand(sqlstr, Conn);
        Comm.Parameters.AddWithValue("@password", newpass.Text);
        // The session value picks the row, so only the signed-in admin's password changes; if no
        // row has that name, the update changes nothing.
        Comm.Parameters.AddWithValue("@name", Session["admin_solnenor"].ToString());
        Comm.ExecuteNonQuery();
        Comm.Dispose();
        Conn.Close();
    }
}
