using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DomainRegistration.admin;

/// <summary>
/// Signs the administrator in against the password of the admin table (the one that
/// ChangePasswordPage sets) and marks the session that the admin pages check with the admin's name.
/// </summary>
public class AdminLoginPage : Page
{
    protected TextBox pass;
    protected Label Label1;
    protected ImageButton ImageButton1;

    protected override void OnInit(EventArgs e)
    {
        ImageButton1.Click += new ImageClickEventHandler(ImageButton1_Click);
        base.OnInit(e);
    }

    private void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        var Conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["solnenor"].ConnectionString);
        Conn.Open();
        var Comm = new SqlCommand("select * from admin where password=@password", Conn);
        Comm.Parameters.AddWithValue("@password", pass.Text);
        var dr = Comm.ExecuteReader();
        bool found = dr.Read();
        string name = found ? dr["name"].ToString() : "";
        dr.Close();
        Conn.Close();
        if (!found)
        {
            Label1.Text = "密码错误";
            return;
        }
        Session["admin_solnenor"] = name;
        Response.Redirect("001.aspx");
    }
}
