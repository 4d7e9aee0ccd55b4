/*
 * Reads list options from the query string, builds a SQL query for the top articles by one of four
 * orderings, and renders each row as an HTML line with a bullet, an optional class link and date,
 * the title link and its count. The HTML is wrapped in a JavaScript document.write call, so
 * another page can embed the list with a script tag. Page_Load sets the fields before TopList
 * reads them, and TopList uses the command and reader that BasePage provides.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;

namespace Article
{
	//开放式接口，显示行首新闻
	public class ArticleListPage : BasePage
	{
		#region 定义变量
		/// <summary>
		/// Defaults give the ten newest articles with titles cut at ten characters.
		/// </summary>
		private string _topType="new";
		private int _topNum=10;
		private int _maxLength=10;
		private int _showClass=0;
		private int _classID=0;
		private int _nclassID=0;
		#endregion

		#region 载入实现
		public void Page_Load()
		{
			if(Request.QueryString["ClassID"]!=null) _classID=int.Parse(Request.QueryString["ClassID"]);
			if(Request.QueryString["NclassID"]!=null) _nclassID=int.Parse(Request.QueryString["NclassID"]);
			if(Request.QueryString["Type"]!=null) _topType=Request.QueryString["Type"];
			if(Request.QueryString["Num"]!=null) _topNum=int.Parse(Request.QueryString["Num"]);
			// ASP.NET query string keys ignore case, so "showClass" and "ShowClass" name the same
			// parameter.
			if(Request.QueryString["showClass"]!=null) _showClass=int.Parse(Request.QueryString["ShowClass"]);
			if(Request.QueryString["maxLen"]!=null) _maxLength=int.Parse(Request.QueryString["maxLen"]);
			TopList();
		}
		#endregion

		#region 行首JS
		private void TopList()
		{
			string strSql,URL,strClass;
			StringBuilder b = new StringBuilder();
			int num=0;

			// Base address of the current page, used as the prefix for every image and link below.
			URL="http://"+Request.Url.Authority+Request.Url.AbsolutePath;
			// Strips "js.aspx", in whatever case the request spells it, so the links point at
			// sibling pages in the same folder.
			URL=URL.Remove(URL.IndexOf("js.aspx",StringComparison.OrdinalIgnoreCase),7);

			// Columns come out as title 0, articleID 1, count 2, then class 3, classid 4,
			// dateandtime 5 and ImgNews 6 when showClass is 1; each case below supplies column 2.
			strSql="select top "+_topNum+" title, articleID,";
			if(_showClass==1)
				strClass=", class, article.classid,dateandtime,Aclass.ImgNews from Aclass inner join article on Aclass.classID=article.classID";
			else
				strClass=" from article";
			// A sub-class filter wins over a class filter when both are given.
			if(_nclassID>0)
				strClass+=" where article.Nclassid="+_nclassID;
			else if(_classID>0) strClass+=" where article.classID="+_classID;

			// Only these four Type values complete the statement.
			switch(_topType)
			{
				case "hot":
					strSql=strSql+"hits "+strClass+" order by hits desc, articleID ";
					break;
				case "new":
					strSql=strSql+"hits "+strClass+" order by articleID desc";
					break;
				case "dayhot":
					strSql=strSql+"dayhits "+strClass+" order by dayhits desc, articleID";
					break;
				case "weekhot":
					strSql=strSql+"weekhits "+strClass+" order by weekhits desc, articleID";
					break;
			}
			myCommand.CommandText=strSql;
			myReader=myCommand.ExecuteReader();
			while(myReader.Read())
			{
				b.Append("&nbsp;<img align=absmiddle src=");
				b.Append(URL);
				b.Append("pic/bullet.gif> ");
				if(_showClass==1)
				{
					b.Append("[<a href='");
					b.Append(URL);
					// When the class's ImgNews flag is set, the link goes to imglist.aspx instead
					// of list.aspx.
					if(myReader.GetBoolean(6)) b.Append("img");
					b.Append("list.aspx?ClassID=");
					b.Append(myReader.GetInt32(4));
					b.Append("'>");
					b.Append(HttpUtility.HtmlEncode(myReader.GetString(3)));
					b.Append("</a>] ");
				}
				b.Append("<a target=_blank href=");
				b.Append(URL);
				b.Append("show.aspx?ID=");
				b.Append(myReader.GetInt32(1));
				// With maxLen 10, a 14-character title shows its first 10 characters plus "...",
				// and the full title goes in the tooltip.
				if (myReader.GetString(0).Length > _maxLength)
				{
					b.Append(" title='");
					b.Append(HttpUtility.HtmlEncode(myReader.GetString(0)));
					b.Append("'>");
					b.Append(HttpUtility.HtmlEncode(myReader.GetString(0).Substring(0,_maxLength)));
					b.Append("...");
				}
				else
				{
					b.Append(">");
					b.Append(HttpUtility.HtmlEncode(myReader.GetString(0)));
				}
				b.Append("</a>");
				b.Append(" <font class=gray>[");
				b.Append(myReader.GetInt32(2));
				b.Append("] ");
				// Older dates sit inside the gray font; today's date is written after the closing
				// tag, so it shows in normal style.
				if(_showClass==1)
					if(myReader.GetDateTime(5)<System.DateTime.Today.Date)
					{
						b.Append(myReader.GetDateTime(5).ToShortDateString());
						b.Append("</font>");
					}
					else 
					{
						b.Append("</font>");
						b.Append(myReader.GetDateTime(5).ToShortDateString());
					}
				else
					b.Append("</font>");
				b.Append("<br>");
				num++;
			}
			// Shown when the query returns no rows.
			if(num==0)
				b.Append("&nbsp;暂 时 没 有 相 应 新 闻");
			myReader.Close();
			Response.Write("document.write(\"");
			// Escapes quotes and line breaks so the HTML fits inside the double-quoted script
			// string.
			Response.Write(HttpUtility.JavaScriptStringEncode(b.ToString()));
			Response.Write("\");");
		}
		#endregion
	}
}
