/*
 * Lets a super-admin add a row to the admin table. Page_Load sets the shared myConst and hides the
 * page from any other user class. Submit_OnClick checks that the username is free, then inserts
 * the username, password and selected class flag, reporting the result in myLabel.
 */
namespace Article.Admin {
  using System;
  using System.Data ;
  using System.Data.OleDb;
  using System.Web;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.HtmlControls;
  using Talradex;
  using Talradex.Users;
  using Talradex.Consts;

  public class UserAdd : BasePage {
     public System.Web.UI.WebControls.Label myLabel;
     public System.Web.UI.HtmlControls.HtmlForm MyForm;
     public System.Web.UI.WebControls.TextBox Username;
     public System.Web.UI.WebControls.TextBox Password;
     public System.Web.UI.WebControls.TextBox Password1;
     public System.Web.UI.WebControls.DropDownList UserClass;

     public void Page_Load(Object sender, EventArgs E) {
        // Submit_OnClick reads its connection string from myConst, so this must run first.
        myConst = new MyConst(MapPath(""));      
	    Talradex.Users.Users user=NewUser();
	    // Hiding the page also blocks inserts, since Submit_OnClick requires Page.Visible.
	    if (user.Class!=Talradex_Admin_Class.SuperAdmin)
	      Page.Visible = false;  
	 }

     public void Submit_OnClick(Object sender, EventArgs E) {
       myLabel.Visible=true;
       myLabel.Style["text-align"]="center";
       if (Page.IsPostBack && Page.IsValid && Page.Visible)       {
         String strSQL;
	     strSQL="select count(*) from admin where username=?";
          OleDbConnection myconn = new OleDbConnection ( myConst.ConnString);                  
		  OleDbDataAdapter mycomm= new OleDbDataAdapter(strSQL,myconn);
		  mycomm.SelectCommand.Parameters.AddWithValue("@username",Username.Text);
		  DataSet ds=new DataSet();
		  // Fill opens and closes the connection itself, so the insert below must reopen it.
		  mycomm.Fill(ds);
		  // Any matching row means the name is taken, and nothing is inserted.
		  if ((int)ds.Tables[0].Rows[0][0]>0)	
		    myLabel.Text="<br>用户名 "+HttpUtility.HtmlEncode(Username.Text)+" 已经有人使用";
		  else {
		     OleDbCommand myCommand;
		     strSQL="insert into admin (username,[password],flag) values(?,?,?)";
		     myCommand = new OleDbCommand(strSQL,myconn);
		     // OleDb binds ? placeholders by position, not by name, so the parameters must be
		     // added in column order.
		     myCommand.Parameters.AddWithValue("@username",Username.Text);
		     myCommand.Parameters.AddWithValue("@password",Password.Text);
		     myCommand.Parameters.AddWithValue("@flag",UserClass.SelectedItem.Value);
             try { 
                 myconn.Open();
                 myCommand.ExecuteNonQuery();         
                 myconn.Close ();
                 myLabel.Text="<br>添加用户 "+HttpUtility.HtmlEncode(Username.Text)+" 成功!";
             } catch {
               // Any failure hides the form and shows only a generic message.
               MyForm.Visible=false;
               myLabel.Text="<br>发生错误";
            }
	      }
	   }
     }
  }
}
