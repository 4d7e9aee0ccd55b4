/*
 * Lets a super-admin change their own admin username and password in an OleDb "admin" table.
 * Page_Load sets myConst, which Submit_OnClick reads for its connection string, and hides the page
 * from other user classes. On first load it copies the current name into the visible box and a
 * hidden field, so the hidden field carries the old name on submit. Submit_OnClick checks that any
 * new name is unused, then requires the old password and old name to match a row. Only after that
 * does it update the row and refresh the cookie and session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Data;
using Talradex.Consts;
namespace Article.Admin
{
	public class Chang : BasePage
	{
    public TextBox Username;
    public TextBox Password;
    public TextBox oldPassword;
    public HtmlInputHidden oldUsername;
    public Label Label1;
		public void Page_Load(Object sender, EventArgs E)
		{
      // This runs on every request, including postbacks, so myConst is set before the click
      // handler uses it.
      myConst = new MyConst(MapPath("")) ; 
      Talradex.Users.Users curUser = NewUser() ;
      if(curUser.Class == Talradex_Admin_Class.SuperAdmin)
      {

        if(!Page.IsPostBack)
        {
          Username.Text = curUser.Username ;
          oldUsername.Value = curUser.Username;
        }

      }
      else
        Page.Visible = false ;
    }
    public void Submit_OnClick(Object sender, EventArgs E)
		{
      if (Page.IsPostBack && Page.IsValid)
      {
        OleDbConnection conn = new OleDbConnection(myConst.ConnString);
        OleDbDataAdapter adapter = new OleDbDataAdapter("", conn);

				// The uniqueness check is skipped when the name is unchanged, because the user's
				// own row would count as a clash.
				if(oldUsername.Value != Username.Text)
				{
					adapter.SelectCommand.CommandText = "select count(*) from admin where username=?";
					adapter.SelectCommand.Parameters.Clear();
					adapter.SelectCommand.Parameters.AddWithValue("@username", Username.Text);
					DataSet ds1 = new DataSet();
					adapter.Fill(ds1,"admin");
					if((int)ds1.Tables[0].Rows[0][0] > 0)
					{	
						Label1.Text = "用户名 " + Username.Text + " 已经有人使用！" ;
						return;
					}
				}

				// OleDb binds parameters by position rather than by name, so they must be added in
				// the same order as the ? marks.
				adapter.SelectCommand.CommandText = "select * from admin where password=? and username=?";
				adapter.SelectCommand.Parameters.Clear();
				adapter.SelectCommand.Parameters.AddWithValue("@password", oldPassword.Text);
				adapter.SelectCommand.Parameters.AddWithValue("@username", oldUsername.Value);
        DataSet ds = new DataSet();		
        adapter.Fill(ds,"admin");
        if( ds.Tables["admin"].Rows.Count == 0)
          Label1.Text = "旧密码错误";
        else
        {
          OleDbCommand myCommand = new OleDbCommand("update admin set username=?,[password]=? where username=?", conn);
          myCommand.Parameters.AddWithValue("@newusername", Username.Text);
          myCommand.Parameters.AddWithValue("@password", Password.Text);
          myCommand.Parameters.AddWithValue("@username", oldUsername.Value);
          conn.Open(); 
          myCommand.ExecuteNonQuery(); 
          conn.Close(); 

					HttpCookie c = new HttpCookie("username", Username.Text);	
					c.Expires = DateTime.Now.AddHours(1);//设定过期时间  
					Response.Cookies.Add(c); 

					Session["password"] = Password.Text;

          Label1.Text = "修改成功";
        }
      }
    }
	}
}
