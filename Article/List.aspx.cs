/*
 * Renders a news listing for one subcategory, category or topic, whichever is found positive first
 * in that order: the inherited nclassID, the inherited classID, or the topicID query value.
 * Page_Load reads topicID and then fills the heading through GetName. GetList is public and is not
 * called here. It reads a stored article count, fetches one page of articles newest first, writes
 * them as an HTML table straight into the response, and then adds page links from Pager. Both
 * methods share the inherited command and reader and close the reader after each query, so topicID
 * must be set before either of them runs.
 */
namespace Article
{
	using System;
	using System.Data;
	using System.Data.OleDb;

	using Talradex.Time;
	using Talradex.Pager;

	/// <summary>
	/// Summary description for List.
	/// </summary>
	public class List : BasePageSearch
	{
		public System.Web.UI.WebControls.Label CopyRight;
		public System.Web.UI.WebControls.Label NameLabel;
		
		/// <summary>
		/// Zero means no topic was chosen. It is only consulted when nclassID and classID are both
		/// not positive.
		/// </summary>
		private int topicID;

		public void Page_Load(object sender, System.EventArgs E)
		{
			CopyRight.Text = myConst.Copyright;

			// A missing topicID gives 0. A non-numeric value makes int.Parse throw.
			if (Request.QueryString["topicID"] != null)
				topicID = int.Parse(Request.QueryString["topicID"]);
			else
				topicID = 0;

			// Runs after topicID is set, because GetName reads it.
			GetName();
		}

		private void GetName()
		{
			// Uses the same precedence as GetList, so the heading names the same filter as the
			// list. When no id is positive, no query runs and NameLabel keeps its markup text.
			if (nclassID > 0)
				myCommand.CommandText = "select Nclass from ANclass where NclassID=" + nclassID;
			else if (classID > 0)
				myCommand.CommandText = "select class from Aclass where classID=" + classID;
			else if (topicID > 0)
				myCommand.CommandText = "select topic from Atopic where topicID=" + topicID;
			else
				return;

			myReader = myCommand.ExecuteReader();
			// Only topic headings get the extra suffix. If no row matches, the label is left
			// unchanged.
			if (myReader.Read())
				if (topicID > 0)
					NameLabel.Text = myReader.GetString(0) + " 专题新闻";
				else 
					NameLabel.Text = myReader.GetString(0);

			myReader.Close();
		}

		public void GetList()
		{
			string rowNumSQL;
			string contentSQL;
			string pageContentSQL;
			int recordCount, pageCount;
			int currentPage;
			string parameters;

			// With no page value the first page is shown.
			if (Request.QueryString["page"] != null)
				currentPage = int.Parse(Request.QueryString["page"]);
			else
				currentPage = 1;

			if (nclassID > 0)
			{
				// The total comes from a stored count column, not from counting article rows, so
				// the pager follows that column.
				rowNumSQL = "select NarticleNum from ANclass where NclassID=" + nclassID;
				contentSQL = "select top " + myConst.PageSize + 
					" articleID, title, hits, dateandtime from article where imgnews=0 and NclassID=" + nclassID +
					" order by articleID desc";
				// The subquery takes the ids of all earlier pages, and the outer query keeps ids
				// below every one of them. For example, with PageSize 20 and page 3, the subquery
				// returns the 40 newest ids, and the outer query returns the next 20, which are
				// articles 41 to 60.
				pageContentSQL = "select top " + myConst.PageSize + 
					" articleID,title,hits,dateAndTime from article where imgnews=0 and Nclassid=" + nclassID +
					"  and articleid<all(select top " + myConst.PageSize * (currentPage - 1) +
					" articleID from article  where imgnews=0 and NclassID=" + nclassID + " order by articleid desc) order by articleid desc";
				// Appended to the pager links so other pages keep the same filter. Subcategory
				// links also carry classID.
				parameters = "&ClassID=" + classID + "&NclassID=" + nclassID;
			}
			else if (classID > 0)
			{
				rowNumSQL = "select articleNum from Aclass where classID=" + classID;
				contentSQL = "select top " + myConst.PageSize + 
					" articleID, title, hits, dateandtime, classID, NclassID from article where imgnews=0 and classID=" + classID +
					" order by articleID desc";
				pageContentSQL = "select top " + myConst.PageSize + 
					" articleID,title,hits,dateAndTime, classID, NclassID from article where imgnews=0 and Classid=" + classID +
					"  and articleid<all(select top " + myConst.PageSize * (currentPage - 1) +
					" articleID from article  where imgnews=0 and ClassID=" + classID + " order by articleid desc) order by articleid desc";
				parameters = "&ClassID=" + classID;
			}
			else if (topicID > 0)
			{
				// The topic queries do not filter on imgnews, unlike the class queries.
				rowNumSQL = "select newsNum from Atopic where topicID=" + topicID;
				contentSQL = "select top " + myConst.PageSize + 
					" articleID, title, hits, dateandtime, classID, NclassID from article where topicID=" + topicID +
					" order by articleID desc";
				pageContentSQL = "select top " + myConst.PageSize + 
					" articleID,title,hits,dateAndTime, classID, NclassID from article where topicid=" + topicID +
					"  and articleid<all(select top " + myConst.PageSize * (currentPage - 1) +
					" articleID from article  where topicID=" + topicID + " order by articleid desc) order by articleid desc";
				parameters = "&TopicID=" + topicID;
			}
			else
				return;

			myCommand.CommandText = rowNumSQL;
			myReader = myCommand.ExecuteReader();
			// If the count row is missing, the method returns before writing any table or pager.
			if (myReader.Read())
				recordCount = myReader.GetInt32(0);
			else
			{
				myReader.Close();
				return;
			}
			myReader.Close();

			pageCount = System.Convert.ToInt32(Math.Ceiling(System.Convert.ToDouble(recordCount) / myConst.PageSize));

			// Page 1 needs no skip subquery, so it uses the simpler query.
			if (currentPage == 1)
				myCommand.CommandText = contentSQL;
			else
				myCommand.CommandText = pageContentSQL;
			
			myReader = myCommand.ExecuteReader();

			Response.Write("<table width=100% cellpadding=0 cellspacing=0 border=0 style=word-break:break-all>");

			// 小标题
			Response.Write("<tr align=center class=title2 height=25><td width=*><b>标&nbsp; &nbsp;题</b></td><td width=70><b>日 期</b></td><td width=50><b>点击</b></td></tr>");


			if (myReader.Read())
			{
				// 第一行新闻

				Response.Write("<tr><td>&nbsp;");
				Response.Write(myConst.Bullet);
				Response.Write("<a href=show.aspx?ID=");
				Response.Write(myReader.GetInt32(0));
				Response.Write(">");
				Response.Write(myReader.GetString(1));
				Response.Write("</a> </td><td>");

				// Dates before today are wrapped in the gray class, and today's or later dates use
				// the time class.
				if (myReader.GetDateTime(3) < DateTime.Today.Date)
					Response.Write(" <font class=gray>");
				else
					Response.Write(" <font class=time>");

				Response.Write(Talradex.Time.Time.FormatTime(myReader.GetDateTime(3)));
			

				Response.Write("</font></td><td align=center><font class=gray>");
				Response.Write(myReader.GetInt32(2));
				Response.Write("</font>");

				Response.Write("</font></td></tr>");

				// 第二行以后
				while (myReader.Read())
				{
					// Every following row uses the same layout as the first.
					Response.Write("<tr><td>&nbsp;");
					Response.Write(myConst.Bullet);
					Response.Write("<a href=show.aspx?id=");
					Response.Write(myReader.GetInt32(0));
					Response.Write(">");
					Response.Write(myReader.GetString(1));
					Response.Write("</a></td><td>");

					if (myReader.GetDateTime(3) < DateTime.Today.Date)
						Response.Write(" <font class=gray>");
					else
						Response.Write(" <font class=time>");
					
					Response.Write(Talradex.Time.Time.FormatTime(myReader.GetDateTime(3)));

					Response.Write("</td><td align=center><font class=gray>");
					Response.Write(myReader.GetInt32(2));
					Response.Write("</font></td></tr>");
				}
			}
			else
				Response.Write("<tr><td colspan=3>&nbsp;暂 时 没 有 该 类 新 闻</td></tr>");

			Response.Write("</table>");
			myReader.Close();

			// Built from the requested page, the stored count, the page size and the filter
			// parameters. Its Text is written below the list.
			Pager myPager = new Pager(currentPage, recordCount, myConst.PageSize, parameters);
			Response.Write("<table width=95% align=center height=40><tr><td align=center>");
			Response.Write(myPager.Text);
			Response.Write("</td></tr></table>");

		}
	}
}
