/*
 * Renders the article site's front-page fragments: headline text links, image headlines and a
 * two-level category navigation table, each written straight to the response as HTML. Each render
 * method first looks up a cache entry whose key joins a fixed prefix and its arguments with '$'.
 * On a hit it writes that HTML and returns; otherwise it queries through the inherited myCommand
 * and myReader, builds the HTML, writes it and caches it for myConst.CacheTime seconds. Page_Load
 * also runs ResetHits, which zeroes the daily and weekly hit counters once a new day or week
 * begins, keeping the last reset dates in the const table and in the cache.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Article
{
	public class Default : BasePage
	{
		public Label CopyRight;

		public void Page_Load(Object sender, EventArgs E)
		{
			CopyRight.Text = myConst.Copyright;
			// Runs on every load; it only touches the database when a cached reset date is missing
			// or a reset is due.
			ResetHits();
		}

		public void Headline(int topNum, int maxLength)
		{
			string Cachestring;
			StringBuilder sb = new StringBuilder();
			StringBuilder key = new StringBuilder();

			// For example, topNum 5 and maxLength 20 give the key "newsHeadline$5$20", so each
			// argument pair is cached separately.
			key.Append("newsHeadline");
			key.Append("$");
			key.Append(topNum);
			key.Append("$");
			key.Append(maxLength);

			Cachestring = (string)Cache[key.ToString()];

			if (Cachestring!=null)
			{
				Response.Write(Cachestring);
				return;
			}

			int num = 0;			
			// Only rows flagged as headlines but not as image news are listed, newest articleID
			// first; the join supplies the class name shown in brackets.
			myCommand.CommandText = "select top " + topNum + " articleID, title, article.classid, Aclass.class from Aclass inner join article on article.classid=Aclass.classid where headline<>0 and article.imgnews=0 order by articleid desc";
			myReader = myCommand.ExecuteReader();
			while (myReader.Read())
			{
				sb.Append(myConst.Bullet);
				sb.Append("[<a href=");
				sb.Append("list.aspx?ClassID=");
				sb.Append(myReader.GetInt32(2));
				sb.Append(">");
				sb.Append(HttpUtility.HtmlEncode(myReader.GetString(3)));
				sb.Append("</a>]");
				sb.Append(" <a href=show.aspx?ID=");
				sb.Append(myReader.GetInt32(0));
				// With maxLength 10 and a 15-character title, the link shows the first 10
				// characters plus "...", and the full title goes into the title attribute.
				if (myReader.GetString(1).Length>maxLength)
				{
					sb.Append(" title=\"");
					sb.Append(HttpUtility.HtmlAttributeEncode(myReader.GetString(1)));
					sb.Append("\">");
					sb.Append(HttpUtility.HtmlEncode(myReader.GetString(1).Substring(0,maxLength)));
					sb.Append("...");
				}
				else
				{
					sb.Append(">");
					sb.Append(HttpUtility.HtmlEncode(myReader.GetString(1)));
				}
				sb.Append("</a><br>");
				
				num++;
			}
			// The fallback message is cached like any other result.
			if (num==0) sb.Append("&nbsp;暂时没有头条新闻");
			myReader.Close();

			Response.Write(sb.ToString());

			// Absolute expiry with no sliding window, so new headlines appear only after the entry
			// expires.
			Cache.Insert(key.ToString(),sb.ToString(),null,DateTime.Now.AddSeconds(myConst.CacheTime),TimeSpan.Zero);

		}

		/// <summary>
		/// type selects the layout: "horizon" puts items side by side, "verticle" gives each item
		/// its own row, and any other value builds side-by-side cells.
		/// </summary>
		public void ImgHeadline(int topNum, string type, int width)
		{
			string Cachestring;
			StringBuilder sb = new StringBuilder();

			StringBuilder key = new StringBuilder();

            key.Append("newsImgHeadline");
			key.Append("$");
			key.Append(topNum);
            key.Append("$");
			key.Append(type);
			key.Append("$");
			key.Append(width);

			Cachestring = (string)Cache[key.ToString()];

			if (Cachestring!=null)
			{
				Response.Write(Cachestring);
				return;
			}

			int num = 0;			
			myCommand.CommandText = "select top " + topNum + " articleID, title, titleImg from article where imgNews<>0 and headline<>0 order by articleid desc";
			myReader = myCommand.ExecuteReader();

			sb.Append("<table cellspacing=0 cellpadding=0 border=0 ");
			// Only "horizon" widens the table to topNum times width; every other type uses width
			// alone.
			if (type=="horizon")
			{
				sb.Append("width=");
				sb.Append(topNum*width);
			}
			else
			{
				sb.Append("width=");
				sb.Append(width);
			}
			sb.Append(">");
			while (myReader.Read())
			{
				switch (type)
				{
					case "horizon":
						// The query returns at most topNum rows, so num%topNum is zero only for
						// the first row, and every cell lands in that one row.
						if (num%topNum==0) sb.Append("</tr><tr align=center>");
						sb.Append("<td width=");
						sb.Append(width);
						sb.Append("%><a href=show.aspx?ID=");
						sb.Append(myReader.GetInt32(0));
						sb.Append("><img border=0 vspace=5 src=\"");
						sb.Append(HttpUtility.HtmlAttributeEncode(myReader.GetString(2)));
						sb.Append("\"></a><br><span style='width:90%'><a href=show.aspx?ID=");
						sb.Append(myReader.GetInt32(0));
						sb.Append(">");
						sb.Append(HttpUtility.HtmlEncode(myReader.GetString(1)));
						sb.Append("</a></span></td>");
						break;
					case "verticle":
						sb.Append("<tr><td align=center><a href=show.aspx?ID=");
						sb.Append(myReader.GetInt32(0));
						sb.Append("><img border=0 vspace=5 src=\"");
						sb.Append(HttpUtility.HtmlAttributeEncode(myReader.GetString(2)));
						sb.Append("\"></a><br><span style='width:90%'><a href=show.aspx?ID=");
						sb.Append(myReader.GetInt32(0));
						sb.Append(">");
						sb.Append(HttpUtility.HtmlEncode(myReader.GetString(1)));
						sb.Append("</a></span></td></tr>");
						break;
					// Builds the same cells as "horizon", but the table width set above is width
					// rather than topNum*width.
					default:
						if (num%topNum==0) sb.Append("</tr><tr align=center>");
						sb.Append("<td width=");
						sb.Append(width);
						sb.Append("%><a href=show.aspx?ID=");
						sb.Append(myReader.GetInt32(0));
						sb.Append("><img border=0 vspace=5 src=\"");
						sb.Append(HttpUtility.HtmlAttributeEncode(myReader.GetString(2)));
						sb.Append("\"></a><br><span style='width:90%'><a href=show.aspx?ID=");
						sb.Append(myReader.GetInt32(0));
						sb.Append(">");
						sb.Append(HttpUtility.HtmlEncode(myReader.GetString(1)));
						sb.Append("</a></span></td>");
						break;
				}
				num++;
			}
			sb.Append("</table>");
			if (num==0) sb.Append("&nbsp;暂时没有头条图片新闻");
			myReader.Close();

			Response.Write(sb.ToString());

			Cache.Insert(key.ToString(),sb.ToString(),null,DateTime.Now.AddSeconds(myConst.CacheTime),TimeSpan.Zero);

		}

		public void NavList(int columns)
		{
			string Cachestring;
			StringBuilder sb = new StringBuilder();
			StringBuilder key = new StringBuilder();

            key.Append("newsNavlist");
			key.Append("$");
			key.Append(columns);

			Cachestring = (string)Cache[key.ToString()];

			if (Cachestring!=null)
			{
				Response.Write(Cachestring);
				return;
			}

			DataTable dataTable = new DataTable();
			// The rows are read below through their classid and class columns.
			ClassDataTable(ref dataTable);
				
			sb.Append("<table width=98% align=center cellspacing=0 cellpadding=3 border=0>");
			foreach(DataRow myRow in dataTable.Rows)
			{
				sb.Append("<tr class=title2><td colspan=");
				sb.Append(columns+1);
				sb.Append("><img src=pic/bullet1.gif align=absmiddle > <b><a href=");
				sb.Append("list.aspx?ClassID=");
				sb.Append((int)myRow["classid"]);
				sb.Append(">");
				sb.Append(HttpUtility.HtmlEncode((string)myRow["class"]));
				sb.Append("</a></b></td>");

				// The same command and reader are reused for every class, so the reader is closed
				// at the end of each pass before the next ExecuteReader.
				myCommand.CommandText = "select NclassID,Nclass from ANclass where classID=" + (int)myRow["classid"] + " order by NorderID";
				myReader = myCommand.ExecuteReader();			
				int num = 0;

				// With 3 columns, x is 33.33 and y is 33, so cells get 33%; with 4 columns, x
				// equals y at 25, so cells get 24%.
				float x = 100f/columns;
				int y = (int)x;

				while (myReader.Read())
				{
					// A new row starts after every columns cells, with an empty leading cell so
					// links sit under the heading, which spans columns+1.
					if (num%columns==0) sb.Append("</tr><tr><td></td>");
					num++;
					sb.Append("<td width=");
					if (x>y)
						sb.Append(y);
					else
						sb.Append(y-1);
					sb.Append("%><a href=");
					sb.Append("list.aspx?ClassID=");
					sb.Append((int)myRow["classid"]);
					sb.Append("&NclassID=");
					sb.Append(myReader.GetInt32(0));
					sb.Append(">");
					sb.Append(HttpUtility.HtmlEncode(myReader.GetString(1)));
					sb.Append("</a></td>");
				}
				// With 5 subclasses in 3 columns, 5%3 is 2, so one padding cell spans 1 column at
				// 33% width.
				if (num%columns!=0) 
				{
					sb.Append("<td colspan=");
					sb.Append(columns-num%columns);
					sb.Append(" width=");
					if (x>y)
						sb.Append(y*(columns-num%columns));
					else
						sb.Append((y-1)*(columns-num%columns));
					sb.Append("%></td>");
				}
				sb.Append("</tr>");
				myReader.Close();
			}
			sb.Append("</table>");
			myReader.Close();

			Response.Write(sb.ToString());

			Cache.Insert(key.ToString(),sb.ToString(),null,DateTime.Now.AddSeconds(myConst.CacheTime),TimeSpan.Zero);
		}

		protected void ResetHits()
		{
			DateTime hitweek, hitday;

			string strWeek = (string)Cache["newsHitweek"];
			string strDay = (string)Cache["newsHitday"];
			// If either date is missing from the cache, both are reread; with no const row,
			// 2000-01-01 lies in the past, so both counters reset below.
			if (strWeek==null || strDay==null)
			{
				myCommand.CommandText = "select top 1 hitweek, hitday from const";
				myReader = myCommand.ExecuteReader();
				if (myReader.Read())
				{
					hitweek = myReader.GetDateTime(0);
					hitday = myReader.GetDateTime(1);
				}
				else
				{
					hitweek = new DateTime(2000,1,1);
					hitday = new DateTime(2000,1,1);
				}
				myReader.Close();

				Cache.Insert("newsHitweek",hitweek.ToString(),null,DateTime.Now.AddSeconds(myConst.CacheTime),TimeSpan.Zero);	//这一行添加此项
				Cache.Insert("newsHitday",hitday.ToString(),null,DateTime.Now.AddSeconds(myConst.CacheTime),TimeSpan.Zero);	//这一行添加此项
			}
			else
			{
				hitweek = Convert.ToDateTime(strWeek);
				hitday = Convert.ToDateTime(strDay);
			}

			// Adding the weekday number (Sunday is 0) tests whether hitweek falls before this
			// week's Sunday: on a Wednesday, a hitweek of last Sunday gives today and no reset,
			// while the Friday before gives two days ago and a reset.
			if (hitweek.AddDays((int)DateTime.Today.DayOfWeek)<DateTime.Today)
			{
				// Today's date is written to const before the counters are cleared, and the cache
				// is updated, so later requests see the reset until the entry expires.
				myCommand.CommandText = "update const set hitWeek = '" + DateTime.Today + "' ";
				myCommand.ExecuteNonQuery();
				myCommand.CommandText = "update article set weekHits = 0";
				myCommand.ExecuteNonQuery();

				Cache.Insert("newsHitweek",DateTime.Today.ToString(),null,DateTime.Now.AddSeconds(myConst.CacheTime),TimeSpan.Zero);	//这一行添加此项
			}
			// Stored dates come from DateTime.Today and are midnight values, so any earlier day
			// fails this equality and triggers the daily reset.
			if (hitday!=DateTime.Today)
			{
				myCommand.CommandText = "update const set hitDay = '" + DateTime.Today + "' ";
				myCommand.ExecuteNonQuery();
				myCommand.CommandText = "update article set dayHits=0";
				myCommand.ExecuteNonQuery();

				Cache.Insert("newsHitday",DateTime.Today.ToString(),null,DateTime.Now.AddSeconds(myConst.CacheTime),TimeSpan.Zero);	//这一行添加此项
			}
		}
	}
}
