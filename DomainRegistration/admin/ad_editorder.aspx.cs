/*
 * Edits one order. On the first request, Page_Load reads the ordersheet row named by the
 * order_number query parameter into labels and textboxes. The image button writes the editable
 * fields back to that row and returns to 003.aspx. Both steps take the order number from the
 * request, not from the label, so the postback must keep the query string.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DomainRegistration.admin;

public class ad_editorder : Page
{
    protected TextBox way;
    protected TextBox explain;
    protected TextBox domain;
    protected TextBox ftpname;
    protected TextBox ftppass;
    protected Label order_number;
    protected Label order_date;
    protected Label account;
    protected ImageButton ImageButton1;
    protected TextBox state;

    private void Page_Load(object sender, EventArgs e)
    {
        if (Session["admin_solnenor"] == null)
            Response.Redirect("../index.aspx");
        if (!IsPostBack)
        {
            var Conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["solnenor"].ConnectionString);
            Conn.Open();
            var sqlstr = "select * from ordersheet where order_number=@order_number";
            var Comm = new SqlCommand(sqlstr, Conn);
            // A missing parameter becomes an empty string, so no row matches and the form stays
            // blank instead of throwing.
            Comm.Parameters.AddWithValue("@order_number", Request["order_number"] ?? "");
            var dr = Comm.ExecuteReader();
            // Fields are read by column position. Columns 1 to 4 fill order number, account, date
            // and state; column 5 is skipped; 6 to 10 fill way, explain, domain, ftpname and
            // ftppass. Reordering the table's columns would put values in the wrong boxes.
            if (dr.Read())
            {
                order_number.Text = dr.GetValue(1).ToString();
                order_date.Text = dr.GetValue(3).ToString();
                account.Text = dr.GetValue(2).ToString();
                state.Text = dr.GetValue(4).ToString();
                way.Text = dr.GetValue(6).ToString();
                explain.Text = dr.GetValue(7).ToString();
                domain.Text = dr.GetValue(8).ToString();
                ftpname.Text = dr.GetValue(9).ToString();
                ftppass.Text = dr.GetValue(10).ToString();
            }
            // The reader must be closed before the connection is closed or reused for another
            // command.
            dr.Close();
            Comm.Dispose();
            Conn.Close();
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
        // The domain textbox is saved to the bdomain column. The order number, account and date
        // are labels and are not written back.
        var sqlstr = "update ordersheet set state=@state, way=@way,explain=@explain, bdomain=@bdomain,ftpname=@ftpname,ftppass=@ftppass where order_number=@order_number";
        var Comm = new SqlCommand(sqlstr, Conn);
        Comm.Parameters.AddWithValue("@state", state.Text);
        Comm.Parameters.AddWithValue("@way", way.Text);
        Comm.Parameters.AddWithValue("@explain", explain.Text);
        Comm.Parameters.AddWithValue("@bdomain", domain.Text);
        Comm.Parameters.AddWithValue("@ftpname", ftpname.Text);
        Comm.Parameters.AddWithValue("@ftppass", ftppass.Text);
        // Again ?? "" guards a missing parameter; then the update matches no row and still
        // redirects.
        Comm.Parameters.AddWithValue("@order_number", Request["order_number"] ?? "");
        Comm.ExecuteNonQuery();
        Comm.Dispose();
        Conn.Close();
        Response.Redirect("003.aspx");
    }
}
