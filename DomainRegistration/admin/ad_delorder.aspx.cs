/*
 * Removes an order and the rows tied to it, keyed by the request's order_number parameter, then
 * redirects to 003.aspx. The work runs in Page_Load, so requesting the page is enough to trigger
 * it.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;

namespace DomainRegistration.admin;

public class ad_delorder : Page
{
    private void Page_Load(object sender, EventArgs e)
    {
        if (Session["admin_solnenor"] == null)
            Response.Redirect("../index.aspx");
        var Conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["solnenor"].ConnectionString);
        Conn.Open();
        // Three separate commands run on the one open connection, in this order: ordersheet
        // matched by order_number, then item and domain matched by order_code. An exception in a
        // later command leaves the earlier deletes already done.
        var sqlstr = "delete from ordersheet where order_number=@order_number";
        var Comm = new SqlCommand(sqlstr, Conn);
        Comm.Parameters.AddWithValue("@order_number", Request["order_number"].ToString());
        Comm.ExecuteNonQuery();
        sqlstr = "delete from item where order_code=@order_number";
        Comm = new SqlCommand(sqlstr, Conn);
        Comm.Parameters.AddWithValue("@order_number", Request["order_number"].ToString());
        Comm.ExecuteNonQuery();
        sqlstr = "delete from domain where order_code=@order_number";
        Comm = new SqlCommand(sqlstr, Conn);
        Comm.Parameters.AddWithValue("@order_number", Request["order_number"].ToString());
        Comm.ExecuteNonQuery();
        Comm.Dispose();
        Conn.Close();
        Response.Redirect("003.aspx");
    }

    protected override void OnInit(EventArgs e)
    {
        InitializeComponent();
        base.OnInit(e);
    }

    private void InitializeComponent()
    {
        Load += new EventHandler(Page_Load);
    }
}
