using System;
using System.Web.UI;

namespace DomainRegistration.admin;

public class SessionGuardPage : Page
{
    private void Page_Load(object sender, EventArgs e)
    {
        if (Session["admin_solnenor"] == null || Session["admin_solnenor"].ToString() == "")
            Response.Redirect("../index.aspx");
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
