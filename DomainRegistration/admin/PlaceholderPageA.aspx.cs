/*
 * Admin page whose Load handler, wired in OnInit, has an empty body, so the page only renders its
 * markup.
 */
using System;
using System.Web.UI;

namespace DomainRegistration.admin;

public class PlaceholderPageA : Page
{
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
        Load += new EventHandler(Page_Load);
    }
}
