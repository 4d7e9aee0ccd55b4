/*
 * Lets a super administrator list Admin table rows in a DataGrid, pick a row for editing and
 * delete rows. Page_Load checks the current user's class and hides the page for anyone else,
 * binding the grid only on the first request. The grid handlers change the edit index or delete a
 * row by its data key, then reload through BindGrid. isSystemAdmin, set in Page_Load, gates Edit
 * and Delete.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Talradex.Consts;
using Talradex.Users;
using System.Data.OleDb;
using System.Collections;
namespace Article.Admin
{
	public class User : BasePage
	{
	    public System.Web.UI.WebControls.Label myLabel;
	    public HtmlForm myForm;
		public DataGrid MyDataGrid;
		public Hashtable ClassIndex;
		private bool isSystemAdmin;
	    public void Page_Load(Object sender, EventArgs E)
	    {
            //初始化常量
	        myConst=new MyConst(MapPath(""));
            Talradex.Users.Users tempUser=NewUser();
            //判断是否有权限
            isSystemAdmin=(tempUser.Class==Talradex_Admin_Class.SuperAdmin);
            // Hiding the page means nothing is rendered for a non-super-admin.
            if(!isSystemAdmin) Page.Visible=false;
            else
            {               
				//信息标签风格
				myLabel.Style["text-align"]="center";
	            //信息标签
		        myLabel.Visible=false;
			    if(!Page.IsPostBack)
			    {
			           //绑定数据到列表
                       BindGrid();
			     }
             }
            
	    }

		//用户类别标签
		public string GetUserClass(string i)
		{
			// The table is rebuilt on every call, and a key other than "1", "2" or "3" returns
			// null.
			ClassIndex =new Hashtable();
			ClassIndex["1"]="系统管理员";
			ClassIndex["2"]="新闻管理员";
			ClassIndex["3"]="新闻录入员";
			return ((string)ClassIndex[i]);
		}

		//编辑命令
	    public void MyDataGrid_Edit(Object sender, DataGridCommandEventArgs e)
	    {
			if(!isSystemAdmin) return;
			//将编辑序号设为选择序号
			MyDataGrid.EditItemIndex = e.Item.ItemIndex;
			//绑定参数
			BindGrid();
	    }

		//取消编辑
	    public void MyDataGrid_Cancel(Object sender, DataGridCommandEventArgs e)
	    {
			//将编辑序号设为-1
			MyDataGrid.EditItemIndex = -1;
			//绑定参数
			BindGrid();
	    }

		//删除命令
	    public void MyDataGrid_Delete(Object sender, DataGridCommandEventArgs e)
	    {
			if(!isSystemAdmin) return;
			//SQL删除命令
			string myQuery="Delete from Admin where id=?";
			OleDbConnection myConn=new OleDbConnection (myConst.ConnString);
			OleDbCommand myCmdOleDb =new OleDbCommand(myQuery,myConn);
			// OleDb matches "?" placeholders by position, so this single value fills the id;
			// DataKeys is indexed by the clicked row.
			myCmdOleDb.Parameters.AddWithValue("id",MyDataGrid.DataKeys[e.Item.ItemIndex]);
			try
			{
				myConn.Open();
				myCmdOleDb.ExecuteNonQuery();
				myConn.Close();
                myLabel.Text="<br>删除成功！";
				BindGrid();
			}
			catch
			{
				myConn.Close();
				// On failure the form is hidden so only the error message shows.
				myForm.Visible=false;
				myLabel.Text="<br>发生错误请重试";
			}
			myLabel.Visible=true;
	    }

		//绑定数据方法
	    public void BindGrid()
	    {
			string mySQLQuery="select * from Admin";
			OleDbConnection myConn=new OleDbConnection (myConst.ConnString);
			OleDbDataAdapter myOleDbDataAdapter =new OleDbDataAdapter(mySQLQuery,myConn);
			DataSet myDataSet =new DataSet();
			myOleDbDataAdapter.Fill(myDataSet,"Admin");
			// The whole Admin table is loaded on every bind.
			MyDataGrid.DataSource = myDataSet.Tables["Admin"].DefaultView;
			MyDataGrid.DataBind();
	    }
	}
}
