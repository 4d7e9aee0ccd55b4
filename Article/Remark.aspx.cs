/*
 * Shows one article's remarks and lets a visitor post a new one, with the article chosen by the ID
 * query value. Page_Load stores that ID, fills the title, and lists remarks only on the first
 * request. Submit_OnClick inserts the remark, raises the article's remarkNum by one, disables the
 * button and lists again. Every query runs through the inherited myCommand and myReader, so each
 * method closes its reader before the next command runs.
 */
namespace Article
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using Talradex;
	using Talradex.Pager;
	using Talradex.Encode;
	public class Remark : BasePage
	{
		int ArticleID;
		public System.Web.UI.WebControls.Label CopyRight;
		public System.Web.UI.WebControls.Button Submit;
		public System.Web.UI.WebControls.Label TitleLabel;
		public System.Web.UI.WebControls.Label PageLabel;
		public System.Web.UI.WebControls.TextBox Body;
		public System.Web.UI.WebControls.TextBox UserName;
		public System.Web.UI.WebControls.RadioButtonList Face;
		public System.Web.UI.WebControls.Repeater myRepeater;

		public void Page_Load(object sender,EventArgs E) 
		{
			CopyRight.Text=myConst.Copyright;
			// Without an ID the page stops here, leaving the title and list empty.
			if(Request.QueryString["ID"]!=null)
				ArticleID=int.Parse(Request.QueryString["ID"]);
			else
				return;
			GetTitle();
			if(!Page.IsPostBack)
				ShowList();
			
		}

		public void Submit_OnClick(object sender,System.EventArgs e)
		{
			// OleDb binds "?" placeholders by position, so the four AddWithValue calls must follow
			// the column order username, body, face, ip.
			myCommand.CommandText="insert into remark (articleID,username, body, face, ip) values("+ArticleID+",?,?,?,?)";
			myCommand.Parameters.Clear();
			myCommand.Parameters.AddWithValue("?",Encode.StrEncode(UserName.Text));
			myCommand.Parameters.AddWithValue("?",Encode.StrEncode(Body.Text));
			myCommand.Parameters.AddWithValue("?",Face.SelectedItem.Value);
			myCommand.Parameters.AddWithValue("?",Request.UserHostAddress);
			myCommand.ExecuteNonQuery();
			// Cleared so the update that follows runs with no leftover parameters.
			myCommand.Parameters.Clear();
			myCommand.CommandText="update article set remarkNum=remarkNum+1 where articleID="+ArticleID;
			myCommand.ExecuteNonQuery();
			Submit.Enabled=false;
			ShowList();
		}
		private void GetTitle()
		{
			myCommand.CommandText="select title from article where articleID="+ArticleID;
			myReader=myCommand.ExecuteReader();
			if(myReader.Read())
				TitleLabel.Text=myReader.GetString(0);
			myReader.Close();
		}
		private void ShowList()
		{
			string TotalCommand;
			string CommandSql;
			string MoveString;
			int countRec;
			int pageNum;
			if(Request.QueryString["page"]!=null)
				pageNum=int.Parse(Request.QueryString["page"]);
			else
				pageNum=1;
			TotalCommand="select remarkNum from article where articleID="+ArticleID;
			CommandSql="select top "+myConst.PageSize+" username, body, face, dateandtime from remark where articleID="+ArticleID+" order by remarkID desc";
			// With PageSize 10 and page 3, the inner query takes the 20 newest remarkIDs and the
			// outer query takes the next 10 below all of them.
			MoveString="select top "+myConst.PageSize+" username, body, face, dateandtime from remark where ArticleID="+ArticleID+"  and remarkID<all(select top "+myConst.PageSize*(pageNum-1)+" remarkID from remark  where ArticleID="+ArticleID+" order by remarkID desc) order by remarkID desc" ;
			string LinkString="&ID="+ArticleID;
			myCommand.CommandText=TotalCommand;
			myReader=myCommand.ExecuteReader();
			if(myReader.Read())
				countRec=myReader.GetInt32(0);
			else
			{
				myReader.Close();
				// If the article row is missing, the repeater is not bound and no pager is shown.
				return ;
			}
			myReader.Close();			

			if(pageNum == 1) 
				myCommand.CommandText = CommandSql;
			else 
				myCommand.CommandText = MoveString;
			myReader = myCommand.ExecuteReader();
			myRepeater.DataSource = myReader;
			myRepeater.DataBind();
			myReader.Close();	
			// The page count comes from the stored remarkNum, not from counting remark rows.
			Pager page = new Pager(pageNum, countRec, myConst.PageSize, LinkString);
			PageLabel.Text=page.Text;
		}
	}
}
