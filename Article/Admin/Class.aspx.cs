/*
 * Admin page that lists categories from the Aclass table in a DataGrid and lets a super
 * administrator edit, reorder and delete them. Page_Load builds myConst, whose connection string
 * and page size the handlers rely on, so it runs before any grid event. For other users the page
 * is hidden, and the update and delete handlers return early on that flag. Edit, cancel and an
 * attempted delete reload the rows through BindGrid, sorted by orderid.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Talradex;
using Talradex.Users;
using Talradex.Consts;

namespace Article.Admin
{
	public class Class:BasePage
	{
			public Label myLabel;
			public HtmlForm myForm;
			public DataGrid MyDataGrid;

			public void Page_Load(Object sender,EventArgs E)
			{	
				// MapPath("") resolves to this page's directory, from which myConst takes the
				// connection string and page size.
				myConst=new MyConst(MapPath(""));
				this.myLabel.Style["text-align"]="center";

				this.myLabel.Visible=false;

				Users usr=NewUser();
				if(usr.Class!=Talradex_Admin_Class.SuperAdmin)
				{
					// Hiding the page also serves as the guard flag that MyDataGrid_Update and
					// MyDataGrid_Delete check.
					this.Page.Visible=false;
				}
				else if (!Page.IsPostBack)
					BindGrid();
			}

		
			public void MyDataGrid_Edit(Object sender,DataGridCommandEventArgs e)
			{
				MyDataGrid.EditItemIndex=e.Item.ItemIndex;
				BindGrid();
			}

			public void MyDataGrid_Cancel(Object sender,DataGridCommandEventArgs e)
			{
				// -1 means no row is in edit mode.
				MyDataGrid.EditItemIndex=-1;
				BindGrid();
			}
			
			public void MyDataGrid_Update(Object sender,DataGridCommandEventArgs e)
			{	
				if(!Page.Visible) return;

				// The clicked row's data key supplies the classid that picks which category
				// changes.
				string UpdateCmd="update Aclass set class=? , orderid=? where classid="+MyDataGrid.DataKeys[e.Item.ItemIndex];
				
				OleDbConnection myConnection = new OleDbConnection( myConst.ConnString );
				
				OleDbCommand myCommand = new OleDbCommand( UpdateCmd, myConnection );
				// OleDb binds parameters by position, so these must be added in the same order as
				// the ? marks. Cells 1 and 2 hold TextBoxes only while the row is in edit mode.
				myCommand.Parameters.AddWithValue("@class",((TextBox)e.Item.Cells[1].Controls[0]).Text);
				myCommand.Parameters.AddWithValue("@orderid",((TextBox)e.Item.Cells[2].Controls[0]).Text);
				try
				{
					myConnection.Open();
					myCommand.ExecuteNonQuery();
					myConnection.Close();
					myLabel.Text="修改成功！";
					myLabel.Visible=true;
				}
				catch
				{
					myConnection.Close();
					// On failure the form is hidden so only the error label shows.
					myForm.Visible=false;
					myLabel.Text="发生错误请重试";
					myLabel.Visible=true;
				}
			}
			
			public void MyDataGrid_Delete(Object sender,DataGridCommandEventArgs e)
			{	
				if(!Page.Visible) return;
				this.myLabel.Visible=true;
				
				string selectstr="select count(*) from ANclass where classid="+MyDataGrid.DataKeys[e.Item.ItemIndex];
				OleDbConnection myConnection = new OleDbConnection( myConst.ConnString );
				OleDbDataAdapter myCommand = new OleDbDataAdapter( selectstr,myConnection);
				DataSet ds=new DataSet();
				myCommand.Fill(ds,"ANclass");
				// Deletion is refused while any row in ANclass still references this classid.
				if ((int)(ds.Tables[0].Rows[0][0])>0)
					this.myLabel.Text="不能删除含有专题的分类，请先删除分类下的专题！";
				else
				{
					myCommand.SelectCommand.CommandText="select count(*) from article where classid="+MyDataGrid.DataKeys[e.Item.ItemIndex];
					// Reset drops the first result so Tables[0] holds the article count.
					ds.Reset();
					myCommand.Fill(ds,"article");
					if ((int)(ds.Tables[0].Rows[0][0])>0)
						this.myLabel.Text="不能删除含有文章的分类，请先删除分类下的文章！";
					else
					{
						string DeleteCmd="Delete from Aclass where classid="+MyDataGrid.DataKeys[e.Item.ItemIndex];
						OleDbCommand myCommand1 = new OleDbCommand( DeleteCmd, myConnection );
						try
						{
							myConnection.Open();
							myCommand1.ExecuteNonQuery();
							myConnection.Close();
							this.myLabel.Text="删除成功！";
						}
						catch
						{
							myConnection.Close();
							myForm.Visible=false;
							this.myLabel.Text="发生错误请重试";
						}
						BindGrid();
					}
				}
			}

			public void BindGrid()
			{
				string  selectstr = "select * from Aclass order by orderid";
				OleDbConnection myConnection = new OleDbConnection( myConst.ConnString );
				OleDbDataAdapter myCommand = new OleDbDataAdapter( selectstr, myConnection );
				DataSet myDataSet = new DataSet();
				//填充数据集的的相应的数据表和数据列
				myCommand.Fill( myDataSet, "Aclass" );
				
				//填充相应的数据视图到DataGrid
				MyDataGrid.DataSource = myDataSet.Tables["Aclass"].DefaultView;
				MyDataGrid.PageSize=myConst.PageSize;
				// With PageSize from myConst, for example 20, rows 21 to 40 land on page 2 of the
				// numeric pager.
				MyDataGrid.PagerStyle.Mode=PagerMode.NumericPages;
				MyDataGrid.DataBind();
			}
	}
}
