/*
 * Shows an admin the remarks left on one article in a paged DataGrid and lets them delete remarks.
 * Page_Load checks the user's class, reads the article id from the query string and calls
 * BindGrid. BindGrid counts the rows, builds the pager links and fills the grid with one page of
 * rows. MyDataGrid_Delete lowers the article's remark count, removes the row and rebinds the grid.
 * ASP.NET runs Page_Load before the delete handler, so articleid is already set from the query
 * string when the handler runs.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using Talradex.Users;
using Talradex.Consts;
using Talradex.Encode;
using Talradex.Pager;

namespace Article.Admin
{
	public class Remark : BasePage
	{
		public Label myLabel;
		public HtmlForm myForm;
		public DataGrid MyDataGrid;
		public Label PageList;

		/// <summary>
		/// Parsed from the id query value. If id is absent, it stays 0 and Page_Load returns
		/// without binding the grid.
		/// </summary>
		public int articleid;

		public void Page_Load(Object sender, EventArgs E)
		{
			myLabel.Style["text-align"]="center";
			myLabel.Visible=false;
			
			this.myConst=new Talradex.Consts.MyConst(MapPath(""));
			Talradex.Users.Users MyUser=this.NewUser();
			// Any class other than SuperAdmin or Admin gets a hidden page, and no data is loaded.
			if ((MyUser.Class!=Talradex_Admin_Class.SuperAdmin) && (MyUser.Class!=Talradex_Admin_Class.Admin))
				this.Page.Visible=false;
			else
			{
				if (Request.QueryString["id"]!=null)
					articleid=int.Parse(Request.QueryString["id"]);
				else 
					return;
				BindGrid();
			}
		}

#region MyDataGrid_Delete事件
		public void MyDataGrid_Delete(Object sender, DataGridCommandEventArgs e) 
		{
			// The clicked row's data key, cast to int, becomes the remark id used by every
			// statement below.
			int remarkid=(int)MyDataGrid.DataKeys[e.Item.ItemIndex];
			string SqlStr="Delete from remark where remarkid="+remarkid;
			OleDbConnection myConnection=new OleDbConnection(this.myConst.ConnString);
            OleDbCommand myCommand = new OleDbCommand(SqlStr,myConnection);
            myConnection.Open();

			// This lookup runs before the delete because the row could not be found afterwards.
			myCommand.CommandText="select articleid from remark where remarkid="+remarkid;
			OleDbDataReader read=myCommand.ExecuteReader();
			if(read.Read()) //被删除留言属于本文，更新本文留言数
			{
				read.Close();
				// Decrements the page's articleid field. The article id just read is only checked
				// for existence.
				myCommand.CommandText="update article set remarkNum=remarkNum-1 where articleid="+articleid;
				myCommand.ExecuteNonQuery();
			}else
				read.Close();
            // The delete statement built earlier runs last on the same open connection.
            myCommand.CommandText=SqlStr;
            myCommand.ExecuteNonQuery();
			myConnection.Close();

			myLabel.Text = "<br>删除成功！";
			myLabel.Visible=true;
						
            BindGrid();
		}
		#endregion

#region 绑定数据表格
		private void BindGrid()
		{
			int pageNum; //当前页
			int pageCount;//总页数
			string keyword="";
			string where="";
			if (Request.QueryString["keyword"]!=null)
				keyword=Talradex.Encode.Encode.StrEncode(Request.QueryString["keyword"]);
			if(Request.QueryString["where"]!=null)
				where=Talradex.Encode.Encode.StrEncode(Request.QueryString["where"]);
			// The where value is pasted into the SQL as a column name. Anything that is not only
			// word characters clears it, which turns the search off.
			if(where!="" && !Regex.IsMatch(where,"^\\w+$"))
				where="";
            OleDbConnection myConnection=new OleDbConnection(this.myConst.ConnString);
            OleDbDataAdapter myCommand = new OleDbDataAdapter();
            myCommand.SelectCommand=new OleDbCommand();
            myCommand.SelectCommand.Connection=myConnection;
			
			//---------------------计算总页数-------------
			if(keyword!="" && where!="")
			{
				// OleDb binds the ? placeholders by position, so the parameter's name plays no
				// part.
				myCommand.SelectCommand.CommandText="select count(*)  from remark where articleid="+articleid+" and "+where+" like ?";
				myCommand.SelectCommand.Parameters.AddWithValue("@keyword","%"+keyword+"%");
				myLabel.Text="搜索 <b>"+keyword+"</b> 的结果";
				myLabel.Visible=true;
			}else
				myCommand.SelectCommand.CommandText="select top 1 remarkNum from article where articleid="+articleid;

			System.Data.DataSet RecordDataSet=new DataSet();
			myCommand.Fill(RecordDataSet);
			
			// For example, 23 rows with a PageSize of 10 gives ceiling(2.3) = 3 pages. Zero rows
			// gives 0 pages, and the page check below then resets the page to 1.
			pageCount=Convert.ToInt32(Math.Ceiling(Convert.ToDouble(RecordDataSet.Tables[0].Rows[0][0])/this.myConst.PageSize));

			//-----------------得到显示的页码数------------
			if (Request.QueryString["page"]!=null)
				pageNum=int.Parse(Request.QueryString["page"]);
			else
				pageNum=1;
			if (pageNum>pageCount) // 如果页数溢出，则返回首页
				pageNum=1;
			
			//-----------------------用于生成分页的页码-----------------------
			Talradex.Pager.Pager MyPager;
			if(keyword!="" && where!="")
			{
				MyPager=new Talradex.Pager.Pager(pageNum,(int)RecordDataSet.Tables[0].Rows[0][0],this.myConst.PageSize,"&id="+articleid+"&keyword="+keyword+"&where="+where);
				// The count query left a parameter on the command, so it is cleared before
				// parameters are added for the page query.
				myCommand.SelectCommand.Parameters.Clear();
				myCommand.SelectCommand.Parameters.AddWithValue("@keyword","%"+keyword+"%");
				if (pageNum==1) //首页
					myCommand.SelectCommand.CommandText="select top "+this.myConst.PageSize+" remarkID,body,username,ip from remark where articleid="+articleid+" and "+where+" like ? order by remarkid desc";
				else
				{
					// For page 3 with a PageSize of 10, the subquery takes the 20 newest matching
					// ids. The outer query then takes the 10 newest ids below all of them.
					myCommand.SelectCommand.CommandText="select top "+this.myConst.PageSize+" remarkID,body,username,ip from remark where articleid="+articleid+" and "+where+" like ?  "+"and remarkid<all(select top "+this.myConst.PageSize*(pageNum-1)+" remarkID from remark  where articleid="+articleid+" and "+where+" like ?  order by remarkid desc) order by remarkid desc";
					// This second value fills the subquery's ? because parameters are matched in
					// order.
					myCommand.SelectCommand.Parameters.AddWithValue("@keyword2","%"+keyword+"%");
				}
			}else
			{
				MyPager=new Talradex.Pager.Pager(pageNum,(int)RecordDataSet.Tables[0].Rows[0][0],this.myConst.PageSize,"&id="+articleid);
				if (pageNum==1) //首页
					myCommand.SelectCommand.CommandText="select top "+this.myConst.PageSize+" remarkID,body,username,ip from remark where articleid="+articleid+" order by remarkid desc";
				else
					myCommand.SelectCommand.CommandText="select top "+this.myConst.PageSize+" remarkID,body,username,ip from remark where articleid="+articleid+" and remarkid<all(select top "+this.myConst.PageSize*(pageNum-1)+" remarkID from remark where articleid="+articleid+" order by remarkid desc) order by remarkid desc";
			}
			PageList.Text=MyPager.Text; 
			//-----------------------------------End  生成页码  End-----------------
            							
            RecordDataSet.Clear();
            // Clear empties the count rows, and the page rows fill a separate table named remark,
            // which the grid binds to.
            myCommand.Fill(RecordDataSet,"remark");
            MyDataGrid.DataSource = RecordDataSet.Tables["remark"].DefaultView;
            MyDataGrid.DataBind();
		}
		#endregion
	}
}
