/*
 * Base page for admin list pages. Its Load check redirects to ../index.aspx unless the
 * admin_solnenor session value is present. Rows lets a derived page fill a DataTable from a SQL
 * string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;

namespace DomainRegistration.admin;

public class SessionGuardPage : Page
{
    private void Page_Load(object sender, EventArgs e)
    {
        // An empty-string session value is turned away here just like a missing one.
        if (Session["admin_solnenor"] == null || Session["admin_solnenor"].ToString() == "")
            Response.Redirect("../index.aspx");
    }

    // the rows that the list pages (001.aspx..009.aspx) show
    protected DataTable Rows(string sqlstr)
    {
        var Conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["solnenor"].ConnectionString);
        var dt = new DataTable();
        // Fill opens the closed connection itself and closes it again after loading the rows.
        new SqlDataAdapter(sqlstr, Conn).Fill(dt);
        return dt;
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
