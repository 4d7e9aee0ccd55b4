/*
 * Edits one registered user. On the first request, Page_Load loads the user_reg row named by the
 * id query parameter into the form. The image button writes every field back to that row and
 * returns to 001.aspx. Both steps re-read id from the request, so the postback must keep the query
 * string.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DomainRegistration.admin;

public class ad_edituser : Page
{
    protected TextBox pass;
    protected TextBox question;
    protected TextBox reply;
    protected TextBox name;
    protected TextBox ename;
    protected TextBox unit;
    protected TextBox eunit;
    protected TextBox unit_py;
    protected TextBox unit_abr;
    protected TextBox province;
    protected TextBox city;
    protected TextBox ecity;
    protected TextBox address;
    protected TextBox eaddress;
    protected TextBox post;
    protected TextBox mobile;
    protected TextBox tel;
    protected TextBox fax;
    protected TextBox email;
    protected TextBox slevel;
    protected TextBox reg_date;
    protected TextBox account;
    protected RadioButton male;
    protected RadioButton female;
    protected ImageButton ImageButton1;

    private void Page_Load(object sender, EventArgs e)
    {
        if (Session["admin_solnenor"] == null)
            Response.Redirect("../index.aspx");
        if (!IsPostBack)
        {
            var Conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["solnenor"].ConnectionString);
            Conn.Open();
            var sqlstr = "select * from user_reg where id = @id";
            var Comm = new SqlCommand(sqlstr, Conn);
            // Without an id parameter, Request["id"] is null and ToString throws before any query
            // runs.
            Comm.Parameters.AddWithValue("@id", Request["id"].ToString());
            var dr = Comm.ExecuteReader();
            if (dr.Read())
            {
                // Columns are read by position from 1 to 23, and column 0 is not read. The order
                // here must match the table's column order, or values land in the wrong fields.
                account.Text = dr.GetValue(1).ToString();
                pass.Text = dr.GetValue(2).ToString();
                question.Text = dr.GetValue(3).ToString();
                reply.Text = dr.GetValue(4).ToString();
                name.Text = dr.GetValue(5).ToString();
                ename.Text = dr.GetValue(6).ToString();
                unit.Text = dr.GetValue(7).ToString();
                eunit.Text = dr.GetValue(8).ToString();
                unit_py.Text = dr.GetValue(9).ToString();
                unit_abr.Text = dr.GetValue(10).ToString();
                // Only an exact match with the male string checks the male button. Any other
                // value, including an empty one, checks female, so one of the two buttons is
                // always checked after a load.
                if (dr.GetValue(11).ToString() == "先生")
                    male.Checked = true;
                else
                    female.Checked = true;
                province.Text = dr.GetValue(12).ToString();
                city.Text = dr.GetValue(13).ToString();
                ecity.Text = dr.GetValue(14).ToString();
                address.Text = dr.GetValue(15).ToString();
                eaddress.Text = dr.GetValue(16).ToString();
                post.Text = dr.GetValue(17).ToString();
                mobile.Text = dr.GetValue(18).ToString();
                tel.Text = dr.GetValue(19).ToString();
                fax.Text = dr.GetValue(20).ToString();
                email.Text = dr.GetValue(21).ToString();
                slevel.Text = dr.GetValue(22).ToString();
                reg_date.Text = dr.GetValue(23).ToString();
            }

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
        string sqlstr;
        var news = "";
        // This maps the buttons back to the same two strings the load compares. A row whose sex
        // was neither string is saved as the female string.
        if (male.Checked)
            news = "先生";
        else
            news = "女士";
        var xtel = tel.Text;
        var xfax = fax.Text;
        var Conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["solnenor"].ConnectionString);
        // Every column, reg_date and account included, is overwritten from the textboxes, so a
        // field cleared in the form is saved empty.
        sqlstr = "update user_reg set name=@name, password=@password,question=@question, reply=@reply, account=@account, ename=@ename, unit=@unit, eunit=@eunit, unit_py=@unit_py, unit_abr=@unit_abr, sex=@sex, province=@province, city=@city, ecity=@ecity, address=@address, eaddress=@eaddress, post=@post, mobile=@mobile, tel=@tel, fax=@fax, email=@email, slevel=@slevel, reg_date=@reg_date where id=@id";
        var Comm = new SqlCommand(sqlstr, Conn);
        Comm.Parameters.AddWithValue("@name", name.Text);
        Comm.Parameters.AddWithValue("@password", pass.Text);
        Comm.Parameters.AddWithValue("@question", question.Text);
        Comm.Parameters.AddWithValue("@reply", reply.Text);
        Comm.Parameters.AddWithValue("@account", account.Text);
        Comm.Parameters.AddWithValue("@ename", ename.Text);
        Comm.Parameters.AddWithValue("@unit", unit.Text);
        Comm.Parameters.AddWithValue("@eunit", eunit.Text);
        Comm.Parameters.AddWithValue("@unit_py", unit_py.Text);
        Comm.Parameters.AddWithValue("@unit_abr", unit_abr.Text);
        Comm.Parameters.AddWithValue("@sex", news);
        Comm.Parameters.AddWithValue("@province", province.Text);
        Comm.Parameters.AddWithValue("@city", city.Text);
        Comm.Parameters.AddWithValue("@ecity", ecity.Text);
        Comm.Parameters.AddWithValue("@address", address.Text);
        Comm.Parameters.AddWithValue("@eaddress", eaddress.Text);
        Comm.Parameters.AddWithValue("@post", post.Text);
        Comm.Parameters.AddWithValue("@mobile", mobile.Text);
        Comm.Parameters.AddWithValue("@tel", xtel);
        Comm.Parameters.AddWithValue("@fax", xfax);
        Comm.Parameters.AddWithValue("@email", email.Text);
        Comm.Parameters.AddWithValue("@slevel", slevel.Text);
        Comm.Parameters.AddWithValue("@reg_date", reg_date.Text);
        Comm.Parameters.AddWithValue("@id", Request["id"].ToString());
        // The connection is opened only here, after all parameters are built, through the
        // command's Connection property, which is Conn.
        Comm.Connection.Open();
        Comm.ExecuteNonQuery();
        Comm.Dispose();
        Conn.Close();
        Response.Redirect("001.aspx");
    }
}
