/*
 * Adds a row to the Aclass table from the two text boxes for super administrators only. Page_Load
 * must run first: it sets myConst, whose connection string the insert uses, and hides the page for
 * others.
 */
namespace Article.Admin {
	using System;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Talradex.Users;
public class ClassAdd : BasePage {

	public System.Web.UI.WebControls.Label myLabel;
	public System.Web.UI.HtmlControls.HtmlForm MyForm;
	public System.Web.UI.WebControls.TextBox ClassName;
	public System.Web.UI.WebControls.TextBox OrderID;
	public void Page_Load(object sender, EventArgs E) {
		myConst=new Talradex.Consts.MyConst(MapPath(""));
		Talradex.Users.Users myUsers=NewUser();
		// Hiding the page also blocks the insert, since Submit_OnClick requires Page.Visible.
		if(myUsers.Class!=Talradex_Admin_Class.SuperAdmin) Page.Visible=false;
	}
	public void Submit_OnClick(Object sender , EventArgs E) {
		if(this.Page.IsPostBack && this.Page.IsValid && this.Page.Visible) {
			string mySql="insert into Aclass(class,orderid) values(?,?)";
			OleDbConnection myConn=new OleDbConnection(myConst.ConnString);
			OleDbCommand Comm=new OleDbCommand(mySql,myConn);
			// OleDb binds "?" parameters by position, so this order must match class, orderid.
			Comm.Parameters.AddWithValue("?",ClassName.Text);
			Comm.Parameters.AddWithValue("?",OrderID.Text);
			try {
				myConn.Open();
				Comm.ExecuteNonQuery();
				myConn.Close();
				myLabel.Text="添加分类 "+HttpUtility.HtmlEncode(ClassName.Text)+" 成功!";
			}
			catch
			{
				MyForm.Visible=false;
				myLabel.Text="发生错误";}
			finally
			{
				// Closing an already closed connection after success is harmless.
				myConn.Close();
				myLabel.Visible=true;
				myLabel.Style["text-align"]="center";
				myLabel.Style["padding-top"]="20px";
			}
		}
	}
}
}
