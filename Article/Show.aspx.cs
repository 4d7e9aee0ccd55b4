/*
 * Renders one article page. Page_Load reads the numeric ID from the query string, and GetArticle
 * fills the labels from that article's row. It then raises the stored hit counters, links the
 * previous and next articles in the same NclassID, and lists up to eight other articles with the
 * same Nkey. Every query runs in turn on the inherited myCommand and myReader, so each reader is
 * closed before the next command runs.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI.WebControls;
using Talradex.Encode;
namespace Article
{
	public class Show : BasePage
	{
		public System.Web.UI.WebControls.Label CopyRight,TitleLabel,BodyLabel,TimeLabel,AuthorLabel,HitsLabel,SourceLabel;
		public System.Web.UI.WebControls.HyperLink PreviousLink,NextLink;
		public System.Web.UI.WebControls.Label RelateLabel,AllRelate;
		public int ArticleID=0;

		public void Page_Load(Object sender, EventArgs E)
		{
			CopyRight.Text=myConst.Copyright;
			if (Request.QueryString["ID"]!=null)
				ArticleID=int.Parse(Request.QueryString["ID"]);
			else
				return;
			GetArticle();

		}
		 
		private void GetArticle()
		{ 
			string Nkey;
			int TitleLen = 25,RelateRows = 8; 
			myCommand.CommandText = "select title, content, hits, dateAndTime, writer, writefrom, Nkey, isHtml from article where articleID="+ArticleID;
			myReader = myCommand.ExecuteReader();
			if (!myReader.Read())
			{
				TitleLabel.Text="您选择的新闻不存在！";
				myReader.Close();				return;
			}
			Nkey=myReader.GetValue(6).ToString();
			TitleLabel.Text = HttpUtility.HtmlEncode(myReader.GetString(0));
			TimeLabel.Text=myReader.GetDateTime(3).ToShortDateString();
			AuthorLabel.Text=HttpUtility.HtmlEncode(myReader.GetValue(4).ToString());
			// The page shows the stored count plus one because the update below raises it only
			// after this read, so a stored 41 displays as 42.
			HitsLabel.Text=(myReader.GetInt32(2)+1).ToString();
			SourceLabel.Text=HttpUtility.HtmlEncode(myReader.GetValue(5).ToString());
            // The isHtml column picks how the body is rendered: HtmlEncode2 when it is set,
            // UbbCode otherwise.
            if (myReader.GetBoolean(7))
                BodyLabel.Text = Encode.HtmlEncode2(myReader.GetString(1));
            else
                BodyLabel.Text = Encode.UbbCode(myReader.GetString(1));
			// The keyword is URL-encoded with the response encoding, and the whole URL is then
			// attribute-encoded for the href.
			if (Nkey!="") AllRelate.Text="<a href='"+HttpUtility.HtmlAttributeEncode("search.aspx?Where=Nkey&Keyword="+HttpUtility.UrlEncode(Nkey, Response.ContentEncoding))+"'>全部相关新闻</a>";
			if (AuthorLabel.Text=="")AuthorLabel.Text="佚名";
			myReader.Close();
			myCommand.CommandText="update article set hits=hits+1,weekHits=weekHits+1,dayHits=dayHits+1 where articleID="+ArticleID;
			myCommand.ExecuteNonQuery();
			// The previous article is the highest smaller articleID in the same class, and the
			// next one is the lowest larger articleID. A link stays empty when no such article
			// exists.
			myCommand.CommandText="select top 1 articleID,title from article where articleID<"+ArticleID+" and NclassID=(select NclassID from article where articleID="+ArticleID+") order by articleID desc";
			myReader = myCommand.ExecuteReader();
			if (myReader.Read()) 
			{
				PreviousLink.Text=HttpUtility.HtmlEncode(myReader.GetString(1));
				PreviousLink.NavigateUrl="show.aspx?ID="+myReader.GetInt32(0);
			}
			myReader.Close();
			myCommand.CommandText="select top 1 articleID,title from article where articleID>"+ArticleID+" and NclassID=(select NclassID from article where articleID="+ArticleID+") order by articleID";
			myReader = myCommand.ExecuteReader();
			if (myReader.Read()) 
			{
				NextLink.Text=HttpUtility.HtmlEncode(myReader.GetString(1));
				NextLink.NavigateUrl="show.aspx?ID="+myReader.GetInt32(0);
			}
			myReader.Close();
			if (Nkey!="") 
			{
				// Nkey is passed as a positional OleDb parameter. The parameters are cleared
				// before and after so that later commands on the shared myCommand carry no stale
				// parameters.
				myCommand.CommandText="select top "+RelateRows+" articleID,title from article where articleID<>"+ArticleID+" and Nkey = ? order by articleID desc";
				myCommand.Parameters.Clear();
				myCommand.Parameters.AddWithValue("?", Nkey);
				myReader = myCommand.ExecuteReader();
				while (myReader.Read()) 
				{
					RelateLabel.Text+="&nbsp;<img align=absmiddle src=pic/bullet.gif> <a href=show.aspx?ID="+myReader.GetInt32(0)+">";
					// A title longer than TitleLen is cut to its first 25 characters with no
					// ellipsis.
					if (myReader.GetString(1).Length > TitleLen)
						RelateLabel.Text+=HttpUtility.HtmlEncode(myReader.GetString(1).Substring(0,TitleLen));
					else
						RelateLabel.Text+=HttpUtility.HtmlEncode(myReader.GetString(1));
					RelateLabel.Text+="</a><br>";
				}
				myReader.Close();
				myCommand.Parameters.Clear();
			}
		}

	}
}
