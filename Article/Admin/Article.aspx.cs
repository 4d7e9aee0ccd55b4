/*
 * Lists articles for administrators in a paged, optionally keyword-filtered grid, and deletes an
 * article together with its remarks while keeping the stored counters in step. Page_Load checks
 * the user's class and hides the page for anyone who is not an admin or super admin; otherwise it
 * calls BindGrid. BindGrid reads the total count, works out the page, and fills MyDataGrid with
 * one page of rows. MyDataGrid_Delete decrements the counters, deletes the rows and then rebinds.
 * TitleUrl builds the title cell markup.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Talradex.Consts;
using Talradex.Encode;
using Talradex.Pager;
using Talradex.Users;

namespace Article.Admin
{
	
	public class Article : BasePage
	{
		public Label myLabel;
		public HtmlForm myForm;
		public DataGrid MyDataGrid;
		public Label PageList;


		public void Page_Load(Object sender, EventArgs E)
		{
			// myConst supplies the connection string and page size used by every other method, so
			// it must be set before BindGrid or a delete runs.
			myConst=new MyConst(MapPath(""));
			myLabel.Style["text-align"]="center";
			myLabel.Visible=false;
			Users users = NewUser();
			if(users.Class != Talradex_Admin_Class.SuperAdmin && users.Class !=Talradex_Admin_Class.Admin )
			{
				Page.Visible=false;
			}
			else
			{
				BindGrid();
			}
		}
		

		public void MyDataGrid_Delete(Object sender, DataGridCommandEventArgs e)
		{
			int aClassID,nClassID,topicID;
			// Non-admins have the page hidden in Page_Load, so this stops them from deleting.
			if(!Page.Visible) return;
			int id=(int)MyDataGrid.DataKeys[e.Item.ItemIndex];
			string commandText="Delete from article where articleid="+id;
			OleDbConnection _conn=new OleDbConnection(myConst.ConnString);
			OleDbCommand _comm=new OleDbCommand(commandText,_conn);
			_conn.Open();
			// The row is read before the delete so that its class, subclass, image flag and topic
			// are still available to adjust the counters. If the row is missing, no counter
			// changes, but the deletes below still run.
			_comm.CommandText="select classid,nclassID,imgNews,topicid from article where articleid="+id;
			OleDbDataReader rs=_comm.ExecuteReader(); 
			if(rs.Read())
			{
				aClassID=rs.GetInt32(0);
				nClassID=rs.GetInt32(1);
				bool imgNews=rs.GetBoolean(2);
				// A null topic becomes 0.
				topicID=rs.IsDBNull(3) ? 0 : rs.GetInt32(3);
				rs.Close();
				if(imgNews)
				{
					_comm.CommandText="update Aclass set imgnewsNum=imgnewsNum-1 where classid="+aClassID;
					_comm.ExecuteNonQuery();
					_comm.CommandText="update const set imgnewsNum=imgnewsNum-1";
					_comm.ExecuteNonQuery();
				}
				else
				{
					_comm.CommandText="update Aclass set articleNum=articleNum-1 where classid="+aClassID;
					_comm.ExecuteNonQuery();
				}
				_comm.CommandText="update ANclass set NarticleNum=NarticleNum-1 where NclassID="+nClassID;
				_comm.ExecuteNonQuery();
				_comm.CommandText="update Atopic set newsNum=newsNum-1 where topicID="+topicID;
				_comm.ExecuteNonQuery();
				_comm.CommandText="update const set articleNum=articleNum-1";
				_comm.ExecuteNonQuery();
			}
			else
				rs.Close();
			// This reuses the delete statement built at the start, which has been held back until
			// the counters were updated.
			_comm.CommandText=commandText;
			_comm.ExecuteNonQuery();
			_comm.CommandText="delete from remark where articleid="+id;
			_comm.ExecuteNonQuery();
			_conn.Close();
			myLabel.Text="<br>删除成功！";
			myLabel.Visible=true;
			BindGrid();

		}
		
		private void BindGrid()
		{
		
			int lastpage,whichpage;
			string keyword="";
			string where="";
			if(Request.QueryString["keyword"]!=null)
				keyword=Encode.StrEncode(Request.QueryString["keyword"]);
			if(Request.QueryString["where"]!=null)
				where=Encode.StrEncode(Request.QueryString["where"]);
			// The where value is spliced into the SQL as a column name, so only identifier-like
			// text such as article.title is kept. Anything else clears it, which turns the search
			// off.
			if(where!=null && !Regex.IsMatch(where,@"^[A-Za-z_][A-Za-z0-9_.]*$"))
				where="";
			OleDbConnection _conn=new OleDbConnection(myConst.ConnString);
			OleDbDataAdapter _adapter=new OleDbDataAdapter();
			_adapter.SelectCommand=new OleDbCommand(); 
			_adapter.SelectCommand.Connection=_conn;

			if(keyword!="" && where!="")
			{
				_adapter.SelectCommand.CommandText="select count(*)  from article where "+where+" like ?";
				// OleDb binds "?" placeholders by position, not by name.
				_adapter.SelectCommand.Parameters.AddWithValue("@keyword","%"+keyword+"%");
				myLabel.Text="搜索 <b>"+keyword+"</b> 的结果";
				myLabel.Visible=true;
			}
			else
				_adapter.SelectCommand.CommandText="select top 1 articleNum from const";
			
			DataSet _totalnum=new DataSet();
			_adapter.Fill(_totalnum);
			// For example, 45 rows with a page size of 20 gives Ceiling(2.25) = 3 pages.
			lastpage=Convert.ToInt32(Math.Ceiling(Convert.ToDouble(_totalnum.Tables[0].Rows[0][0])/myConst.PageSize));

			if(Request.QueryString["page"] != null)
				whichpage = int.Parse(Request.QueryString["page"]);
			else
				whichpage = 1;

			// A requested page past the end falls back to page 1.
			if(whichpage>lastpage)
				whichpage=1;
			Pager myPager;
			if (keyword!="" && where!="") 
			{
				myPager=new Pager(whichpage,(int)_totalnum.Tables[0].Rows[0][0],myConst.PageSize,"&keyword="+keyword+"&where="+where);  
				if(whichpage==1)
				{
					_adapter.SelectCommand.CommandText="select top "+myConst.PageSize+" articleID,title,class,Headline,article.ImgNews from Aclass inner join article on Aclass.classid=article.classid where "+where+" like ? order by articleid desc";
				}
				else
				{
					// Paging skips earlier pages by taking ids below every id in the newest
					// PageSize*(page-1) matches. For example, page 3 with size 20 skips the top
					// 40. The subquery has its own "?", so a second keyword value is added in
					// order.
					_adapter.SelectCommand.CommandText="select top "+myConst.PageSize+" articleID,title,class,Headline,article.ImgNews from Aclass inner join article on Aclass.classid=article.classid where "+where+" like ?"+"  and articleid<all(select top "+(myConst.PageSize*(whichpage-1))+" articleID from article  where "+where+" like ?"+"  order by articleid desc) order by articleid desc";
					_adapter.SelectCommand.Parameters.AddWithValue("@keyword2","%"+keyword+"%");
				}
			}
			else
			{
				myPager=new Pager(whichpage,(int)_totalnum.Tables[0].Rows[0][0],myConst.PageSize,"");  
				if(whichpage==1)
					_adapter.SelectCommand.CommandText="select top "+myConst.PageSize+" articleID,title,class,Headline,article.ImgNews from Aclass inner join article on Aclass.classid=article.classid order by articleid desc";
				else
					_adapter.SelectCommand.CommandText="select top "+myConst.PageSize+" articleID,title,class,Headline,article.ImgNews from Aclass inner join article on Aclass.classid=article.classid where articleid<all(select top "+myConst.PageSize*(whichpage-1) +" articleID from article order by articleid desc) order by articleid desc";
			}
			 PageList.Text=myPager.Text;
			// The same DataSet is reused. The page rows go into a table named "article".
			_totalnum.Clear();
			_adapter.Fill(_totalnum,"article");
			MyDataGrid.DataSource =_totalnum.Tables["article"].DefaultView;
			MyDataGrid.DataBind();
		}

		public string TitleUrl(string title,int id,bool imgnews,bool headline)
		{
			
			if(imgnews)
				title="<a href=admin_articleEdit.aspx?id="+id+">"+title+"</a>";
			else
				title="<a href=admin_articleEdit.aspx?id="+id+">"+title+"</a>";

			// Icons are appended after the link for image news and headline articles.
			if(imgnews)
				title=title+" <img src=pic/ImgNews.gif align=absmiddle border=0 alt=图片新闻>";
			if(headline)
				title=title+" <img src=pic/headline.gif align=absmiddle border=0 alt=头条新闻>";
				return title;
		}

	}
	
}
