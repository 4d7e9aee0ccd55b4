/*
 * Admin login page: on a valid postback it looks up an admin row matching the entered username and
 * password. If none is found it shows an error; otherwise it sets a one-hour username cookie,
 * keeps the password in session and redirects. Page_Load must set myConst first, since the submit
 * handler reads its connection string.
 */
namespace Article.Admin {
using System;
using System.Data.OleDb;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


public class Login:BasePage {
	public Label Label1;
	public TextBox Username;
	public TextBox Password;

	
	public void Page_Load(Object sender,EventArgs e)
	{
		myConst=new Talradex.Consts.MyConst(MapPath(""));

	}
	public void Submit_OnClick (Object sender,EventArgs E)
	{
		if (Page.IsPostBack && Page.IsValid) {
			string SQLstr;
			OleDbConnection myConnection;
			OleDbDataAdapter myDA;
			DataSet myDS;

			// OleDb placeholders are positional, so the parameters must be added in this order:
			// username, then password.
			SQLstr="select * from admin where username=? and password=?";
    		
			myConnection = new OleDbConnection(myConst.ConnString);
			myDA=new OleDbDataAdapter(SQLstr,myConnection);
			myDA.SelectCommand.Parameters.AddWithValue("?", Username.Text);
			myDA.SelectCommand.Parameters.AddWithValue("?", Password.Text);
			myDS = new DataSet();
			myDA.Fill(myDS,"admin");
			// Any number of matching rows counts as success; only zero rows is a failed login.
			if ((myDS.Tables["admin"].Rows.Count==0)) {
				Label1.Text="用户名或密码错误";
			} else {
				Label1.Text="登陆成功";
				HttpCookie tmpCookie = new HttpCookie("username",Username.Text);
				tmpCookie.Expires=DateTime.Now.AddHours(1);
				Response.Cookies.Add(tmpCookie);
				Session["password"]=Password.Text;
				// Redirect ends the response here, so the success text set in Label1 is not
				// rendered.
				Response.Redirect("admin_main.htm");
			}
			
		}
	}

}
}
