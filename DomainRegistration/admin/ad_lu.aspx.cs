/*
 * Records a payment for an account in money_get. On the first request, Page_Load prefills the form
 * from the first money_send row for the account query parameter, or only the account when there is
 * none, and stamps lu_date with the current time. The image button inserts the form and reloads
 * this page for the same account.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DomainRegistration.admin;

public class ad_lu : Page
{
    protected TextBox account;
    protected TextBox TextBox2;
    protected TextBox money;
    protected TextBox way;
    protected TextBox usefor;
    protected ImageButton ImageButton1;
    protected TextBox lu_date;

    private void Page_Load(object sender, EventArgs e)
    {
        if (Session["admin_solnenor"] == null)
            Response.Redirect("../index.aspx");

        if (!IsPostBack)
        {
            var Conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["solnenor"].ConnectionString);
            Conn.Open();
            var sqlstr = "select * from money_send where account =@account";
            var Comm = new SqlCommand(sqlstr, Conn);
            // Without an account parameter, Request["account"] is null and ToString throws.
            Comm.Parameters.AddWithValue("@account", Request["account"].ToString());
            var dr = Comm.ExecuteReader();
            // Only the first matching row is read: money, way and usefor come from columns 4, 5
            // and 6, and account comes from column 1.
            if (dr.Read())
            {
                account.Text = dr.GetValue(1).ToString();
                money.Text = dr.GetValue(4).ToString();
                way.Text = dr.GetValue(5).ToString();
                usefor.Text = dr.GetValue(6).ToString();
            }
            else
            {
                // With no money_send row, only the account is filled and the other fields start
                // blank.
                account.Text = Request["account"].ToString();
            }

            // lu_date holds the time the form was first shown and is inserted as typed unless the
            // user changes it.
            lu_date.Text = Convert.ToString(DateTime.Now);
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
        var sqlstr = "insert into money_get (account,get_date,money,way,usefor,lu_date) values(@account,@get_date,@money,@way,@usefor,@lu_date)";
        var Comm = new SqlCommand(sqlstr, Conn);
        Comm.Parameters.AddWithValue("@account", account.Text);
        // get_date comes from TextBox2, which Page_Load never fills, so it holds whatever the user
        // enters.
        Comm.Parameters.AddWithValue("@get_date", TextBox2.Text);
        Comm.Parameters.AddWithValue("@money", money.Text);
        Comm.Parameters.AddWithValue("@way", way.Text);
        Comm.Parameters.AddWithValue("@usefor", usefor.Text);
        Comm.Parameters.AddWithValue("@lu_date", lu_date.Text);
        Comm.Connection.Open();
        Comm.ExecuteNonQuery();
        Comm.Dispose();
        Conn.Close();
        // Redirecting with the original account parameter reloads the form prefilled for that
        // account, ready for another entry; a refresh does not repeat the insert.
        Response.Redirect("ad_lu.aspx?account=" + Request["account"].ToString());
    }
}
