/*
 * Adds one product row to the shangping table. Page_Load turns away requests without the
 * admin_solnenor session value. Button1's click handler copies the six form values into locals and
 * inserts them with one parameterized statement.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DomainRegistration.admin;

public class ProductAddPage : Page
{
    protected TextBox sp_code;
    protected TextBox sp_name;
    protected TextBox explain;
    protected TextBox price;
    protected TextBox p_unit;
    protected Button Button1;
    protected DropDownList type;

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
        Button1.Click += new EventHandler(Button1_Click);
        Load += new EventHandler(Page_Load);
    }

    private void Button1_Click(object sender, EventArgs e)
    {
        string sqlstr = "";
        string spno = "";
        string spname = "";
        string explain = "";
        string price = "";
        string pu = "";
        string sptype = "";
        spno = sp_code.Text;
        spname = sp_name.Text;
        explain = this.explain.Text;
        pu = p_unit.Text;
        // SelectedItem is null when the type list has no items, so the click then throws before
        // any database work.
        sptype = type.SelectedItem.Text;
        price = this.price.Text;
        var Conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["solnenor"].ConnectionString);
        Conn.Open();
        // Every value, price included, is passed as the text typed in the form. Any conversion to
        // a column's own type happens on the server, and text it cannot convert makes
        // ExecuteNonQuery throw.
        sqlstr = "insert into shangping (sp_code,sp_name,explain,price,p_unit,type) values(@sp_code,@sp_name,@explain,@price,@p_unit,@type)";
        var Comm = new SqlCommand(sqlstr, Conn);
        Comm.Parameters.AddWithValue("@sp_code", spno);
        Comm.Parameters.AddWithValue("@sp_name", spname);
        Comm.Parameters.AddWithValue("@explain", explain);
        Comm.Parameters.AddWithValue("@price", price);
        Comm.Parameters.AddWithValue("@p_unit", pu);
        Comm.Parameters.AddWithValue("@type", sptype);
        Comm.ExecuteNonQuery();
        Comm.Dispose();
        Conn.Close();
    }
}
