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
        var Conn = new SqlConnection("server=203.0.113.10;database=solnenor;uid=solnenor;pwd=YOUR_PASSWORD");
        Conn.Open();
        var sqlstr = " update admin set password=@password";
        var Comm = new SqlCommand(sqlstr, Conn);
        Comm.Parameters.AddWithValue("@password", newpass.Text);
        Comm.ExecuteNonQuery();
        Comm.Dispose();
    }
}
