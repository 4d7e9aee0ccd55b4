/*
 * Lets a super administrator list, edit and delete second-level categories (ANclass rows), each
 * tied to a parent category (Aclass row). Page_Load builds myConst on every request, and each
 * handler reads its connection string or page size. The grid shows the joined rows. Edit loads one
 * row into the UpdateNclass form, hides the grid and stores the row's key in the hidden NclassID
 * field. Submit_OnClick reads that key on a later postback to write the changes. Delete refuses a
 * category whose article count is above zero.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.OleDb;
using Talradex.Consts;
using Talradex.Users;

namespace Article.Admin
{
	/// <summary>
	/// Admin_Nclass 的摘要说明。
	/// </summary>
	public class Nclass : BasePage
	{
		
		public Label myLabel;
		public HtmlForm myForm;
		public DataGrid MyDataGrid;
		public HtmlTable UpdateNclass;
		public TextBox NClassName,NorderID;
		public DropDownList ClassID;
		/// <summary>
		/// Carries the edited row's NclassID from the Edit postback to the Submit postback.
		/// </summary>
		public HtmlInputHidden NclassID;
		
		
		
		public void Page_Load(object sender, EventArgs E) 
		{
			// Event handlers run after Page_Load, so they depend on myConst being created here on
			// every request.
			myConst=new MyConst(MapPath(""));
			myLabel.Style["text-align"]="center";
			myLabel.Visible=false;

			Users user=NewUser();
			// For any class other than SuperAdmin the page is hidden and the grid is never bound.
			if(user.Class != Talradex_Admin_Class.SuperAdmin)
				Page.Visible = false;
			else
			{
				// Binding happens only on the first load; on postbacks the grid comes back from
				// view state, which keeps DataKeys available to the command handlers.
				if(!Page.IsPostBack)
					BindGrid();
			}
		}


		public void MyDataGrid_Edit(object sender, DataGridCommandEventArgs e) 
		{
			string mySql; 
			// The clicked row's index within the current page selects its key from DataKeys.
			string myNclassID = Convert.ToString(MyDataGrid.DataKeys[e.Item.ItemIndex]);

			
			mySql = "select Nclass,Aclass.classID,NorderID from Aclass inner join ANclass on Aclass.classid=ANclass.classid where NclassID=?";
			
			OleDbConnection myConnection = new OleDbConnection(myConst.ConnString);
			OleDbDataAdapter myCommand = new OleDbDataAdapter(mySql,myConnection);
			myCommand.SelectCommand.Parameters.AddWithValue("NclassID", MyDataGrid.DataKeys[e.Item.ItemIndex]);
			DataSet myDataset=new DataSet();
			myCommand.Fill(myDataset,"ANclass");
			
			// If no joined row matches the key, Rows[0] throws.
			NClassName.Text = (string) myDataset.Tables["ANclass"].Rows[0]["Nclass"];
			NorderID.Text = Convert.ToString(myDataset.Tables["ANclass"].Rows[0]["NorderID"]);
			string myClassID= Convert.ToString(myDataset.Tables["ANclass"].Rows[0]["classID"]);
			
			NclassID.Value=myNclassID;
			
			// The same adapter is reused; the parameter is cleared because this query has no
			// placeholder, and the second Fill adds another table to the same DataSet.
			myCommand.SelectCommand.CommandText="select * from Aclass";
			myCommand.SelectCommand.Parameters.Clear();
			myCommand.Fill(myDataset,"Aclass");
			ClassID.DataSource = myDataset.Tables["Aclass"];
			ClassID.DataTextField="class";
			ClassID.DataValueField="classid";
			ClassID.DataBind();
			UpdateNclass.DataBind();
			
			UpdateNclass.Visible = true;
			// Selects the dropdown item whose value equals the current parent id, for example "3"
			// for classID 3; if none matches, the default selection stays.
			for(int i=0;i<ClassID.Items.Count;i++)
			if(ClassID.Items[i].Value==myClassID)
			{
				ClassID.Items[i].Selected=true;
				break;
			}
			
			MyDataGrid.Visible=false;
		
			
		}
		
		public void MyDataGrid_Delete(object sender, DataGridCommandEventArgs e)  
		{
			myLabel.Visible=true;
			
			string mySql = "select NarticleNum from ANclass where Nclassid=?";
			OleDbConnection myConnection = new OleDbConnection(myConst.ConnString);
			OleDbDataAdapter myCommand = new OleDbDataAdapter(mySql,myConnection);
			myCommand.SelectCommand.Parameters.AddWithValue("Nclassid", MyDataGrid.DataKeys[e.Item.ItemIndex]);
			DataSet myDataset =new DataSet();
			myCommand.Fill(myDataset,"article");
			// With a count of 5 only the warning is shown; with 0 the delete runs.
			if((int)myDataset.Tables[0].Rows[0][0]>0)
				myLabel.Text="不能删除有新闻的分类，请先删除该分类下的新闻！";
			else
			{
				mySql = "Delete from ANclass where Nclassid=?";
				OleDbCommand deleteCommand = new OleDbCommand(mySql,myConnection);
				deleteCommand.Parameters.AddWithValue("Nclassid", MyDataGrid.DataKeys[e.Item.ItemIndex]);
				try
				{		
					myConnection.Open();
					deleteCommand.ExecuteNonQuery();
					myConnection.Close();
					myLabel.Text="<br>删除成功！";
				}
				catch
				{
					// Hiding the form leaves only the error message visible.
					myForm.Visible=false;
					myLabel.Text="<br>发生错误请重试";
				}
				// Rebinding drops the deleted row from the grid; the current page index is kept.
				BindGrid();
			}
		}
		
		
		public void MyDataGrid_Page(object sender, DataGridPageChangedEventArgs e) 
		{
			// The DataGrid pages the whole DefaultView itself, so every bind loads all joined
			// rows.
			MyDataGrid.CurrentPageIndex=e.NewPageIndex;
			BindGrid();
		}
	
		
		
		public void BindGrid() 
		{
			// 建立ADO.NET对象.
			string mySql = "select * from Aclass inner join ANclass on Aclass.classID=ANclass.classID order by class,norderid";
			OleDbConnection myConnection = new OleDbConnection(myConst.ConnString);
			OleDbDataAdapter myCommand = new OleDbDataAdapter(mySql, myConnection);
			DataSet myDataset = new DataSet();
			myCommand.Fill(myDataset, "Aclass");
			
			MyDataGrid.DataSource=myDataset.Tables["Aclass"].DefaultView;
			MyDataGrid.PagerStyle.Mode=PagerMode.NumericPages;
			MyDataGrid.PageSize=myConst.PageSize;
			MyDataGrid.DataBind();
		}
	
	
		public void Submit_OnClick(object sender, EventArgs E) 
		{
			if(Page.IsPostBack && Page.IsValid) 
			{
				string mySql = "update ANclass set Nclass=?,classID=?,norderid=? where NclassID=?";
				OleDbConnection myConnection = new OleDbConnection(myConst.ConnString);
                OleDbCommand myCommand = new OleDbCommand();
				myCommand.Connection=myConnection;
                try 
				{
					myConnection.Open();

					int bclassid,narticleNum;
					myCommand.CommandText = "select classid,narticleNum from Anclass where nclassid=?";
					myCommand.Parameters.AddWithValue("nclassid", NclassID.Value);
					OleDbDataReader t=myCommand.ExecuteReader();
					// The finally block still runs after the return below, so the label is shown.
					if(t.Read())
					{
						bclassid=t.GetInt32(0);
						narticleNum=t.GetInt32(1);
						t.Close();	
					}
					else
					{
						myLabel.Text = "<br>您要修改的二级分类已经不存在!";
						t.Close();
						myConnection.Close();
						return;
					}

					// When the parent changes, the article count moves between parents. With 4
					// articles, old parent 2 and new parent 7, Aclass 7 gains 4, Aclass 2 loses 4,
					// and the articles are repointed to 7.
					if(bclassid.ToString()!=ClassID.SelectedItem.Value)
						{
						myCommand.CommandText = "update Aclass set articleNum=articleNum+" + narticleNum + " where classid=?";
						myCommand.Parameters.Clear();
						myCommand.Parameters.AddWithValue("classid", ClassID.SelectedItem.Value);
						myCommand.ExecuteNonQuery();
						myCommand.CommandText = "update Aclass set articleNum=articleNum-" + narticleNum + " where classid=" + bclassid;
						myCommand.Parameters.Clear();
						myCommand.ExecuteNonQuery();
						myCommand.CommandText="update article set classid=? where nclassid=?";
						myCommand.Parameters.AddWithValue("classid", ClassID.SelectedItem.Value);
						myCommand.Parameters.AddWithValue("nclassid", NclassID.Value);
						myCommand.ExecuteNonQuery();
					}

					// OleDb binds ? placeholders by position, so the parameters are added in the
					// order of the SQL text.
					myCommand.CommandText=mySql;
					myCommand.Parameters.Clear();
					myCommand.Parameters.AddWithValue("Nclass", NClassName.Text);
					myCommand.Parameters.AddWithValue("classID", ClassID.SelectedItem.Value);
					myCommand.Parameters.AddWithValue("norderid", NorderID.Text);
					myCommand.Parameters.AddWithValue("NclassID", NclassID.Value);
					myCommand.ExecuteNonQuery();

					
			
					myConnection.Close();
					// The name is HTML-encoded before being placed in the label's markup.
					myLabel.Text = "<br>修改二级分类 "+ Server.HtmlEncode(NClassName.Text) +" 成功!";
                     
                }
                catch 
				{
					myForm.Visible=false;
					myLabel.Text = "<br>修改分类发生错误";
                }
				finally 
				{
					myLabel.Visible=true;
					myLabel.Style["text-align"]="center";				
				}
			}
		}
	
	}

}
