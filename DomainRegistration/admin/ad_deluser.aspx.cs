/*
 * Deletes the user_reg row whose id is given in the request's id parameter, then redirects to
 * 001.aspx. The delete runs in Page_Load, so requesting the page is enough to trigger it.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;

namespace DomainRegistration.admin;

public class ad_deluser : Page
{
    private void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect(url) ends the response, so without the session value nothing is
        // deleted.
        if (Session["admin_solnenor"] == null)
            Response.Redirect("../index.aspx");
        var Conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["solnenor"].ConnectionString);
        Conn.Open();
        var sqlstr = "delete from user_reg where id=@id";
        var Comm = new SqlCommand(sqlstr, Conn);
        Comm.Parameters.AddWithValue("@id", Request["id"].ToString());
        Comm.ExecuteNonQuery();
        Comm.Dispose();
        Conn.Close();
        Response.Redirect("001.aspx");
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
