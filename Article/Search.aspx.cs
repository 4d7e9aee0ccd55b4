/*
 * Searches articles for a keyword and writes the requested page of matches, plus pager links,
 * straight into the response. Page_Load reads the keyword and the search column from the query
 * string into fields. GetList then uses those fields and the inherited nclassID or classID filter
 * to build a count query and a page query. The count drives the pager, and page 1 uses a simpler
 * query than later pages.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using Talradex.Pager;
using Talradex.Encode;
namespace Article
{
    /// <summary>
    /// 显示文章列表
    /// </summary>
    public class Search : BasePageSearch
    {
        public System.Web.UI.WebControls.Label CopyRight;
        public System.Web.UI.WebControls.Label myLabel;
        /// <summary>
        /// Stays null when no keyword was supplied. GetList checks for null and then writes
        /// nothing.
        /// </summary>
        private string keyword;//关键字
        /// <summary>
        /// A column name that is spliced directly into every query. It starts as title and falls
        /// back to title unless it passes the check in Page_Load.
        /// </summary>
        private string where = "title";//搜索范围
        public void Page_Load(Object sender, EventArgs E)
        {
            CopyRight.Text = myConst.Copyright;
            // A missing or empty keyword shows a prompt and returns before where is read, so
            // keyword stays null.
            if (Request.QueryString["keyword"] != null && Request.QueryString["keyword"] != "")
                keyword = Encode.StrEncode(Request.QueryString["keyword"]);
            else
            {
                myLabel.Text = "您没有填写搜索关健字，请重新搜索！";
                return;
            }
            if (Request.QueryString["where"] != null)
                where = Encode.StrEncode(Request.QueryString["where"]);
            // Only letters, digits and underscores pass. "content" is kept, while "title desc"
            // contains a space and falls back to title.
            if (where == null || !Regex.IsMatch(where, @"^\w+$"))
                where = "title";
            myLabel.Text = "搜索 <b>" + keyword + "</b> 的结果";

        }
        /// <summary>
        /// 取出新闻列表
        /// </summary>
        public void GetList()
        {
            // Handles the early return in Page_Load, where no keyword was stored.
            if (keyword == null)
                return;
            string qStr;//计算新闻总数的查询语句
            string qStr1;//显示第一页的查询语句
            string qStr2;//显示非第一页的查询语句
            int pageNo;//页码
            int pagecount;//计算页数
            int totalNews;//总新闻数
            string otherInfo;
            // Doubles single quotes so the keyword can sit inside a SQL string literal. For
            // example, O'Neil becomes O''Neil.
            string sqlKeyword = keyword.Replace("'", "''");

            // The page number is taken as given. int.Parse throws on text that is not a number.
            if (Request.QueryString["page"] != null)
                pageNo = int.Parse(Request.QueryString["page"]);
            else
                pageNo = 1;

            // nclassID takes precedence over classID. When neither is positive, the search covers
            // all articles.
            if (nclassID > 0)//按指定栏目显示新闻
            {
                qStr = "select count(*) from article where NclassID=" + nclassID
                    + " and " + where + " like '%" + sqlKeyword + "%' ";

                qStr1 = "select top " + myConst.PageSize + " articleID, title, hits, dateandtime, article.classID, class from Aclass "
                    + "inner join article on Aclass.classID=article.classID "
                + "where article.NclassID=" + nclassID + " and " + where + " like '%" + sqlKeyword + "%' order by articleID desc";

                // Later pages skip earlier rows by keeping only IDs below every ID in the first
                // PageSize*(pageNo-1) matches, both in descending articleID order. With PageSize
                // 20 and page 3, the subquery takes the top 40 IDs and the outer query returns the
                // next 20 smaller ones.
                qStr2 = "select top " + myConst.PageSize + " articleID,title,hits,dateAndTime, article.classID, class from Aclass "
                    + "inner join article on Aclass.classID=article.classID "
                    + "where article.Nclassid=" + nclassID + " and " + where + " like '%" + sqlKeyword + "%' "
                    + " and articleid<all(select top " + myConst.PageSize * (pageNo - 1)
                    + " articleID from article  where NclassID=" + nclassID + " and " + where + " like '%" + sqlKeyword + "%' order by articleid desc) order by articleid desc";
                // Carries the current filters and keyword into the pager links, so moving between
                // pages repeats the same search.
                otherInfo = "&nclassID=" + nclassID + "&keyword=" + keyword + "&where=" + where;
            }
            else if (classID > 0)
            {
                qStr = "select count(*) from article where classID=" + classID
                    + " and " + where + " like '%" + sqlKeyword + "%' ";

                qStr1 = "select top " + myConst.PageSize + " articleID, title, hits, dateandtime, article.classID, class from Aclass "
                    + "inner join article on Aclass.classID=article.classID "
                + "where article.classID=" + classID + " and " + where + " like '%" + sqlKeyword + "%' order by articleID desc";


                qStr2 = "select top " + myConst.PageSize + " articleID,title,hits,dateAndTime, article.classID, class from Aclass "
                    + "inner join article on Aclass.classID=article.classID "
                    + "where article.Classid=" + classID + " and " + where + " like '%" + sqlKeyword + "%' "
                    + " and articleid<all(select top " + myConst.PageSize * (pageNo - 1)
                    + " articleID from article  where ClassID=" + classID + " and " + where + " like '%" + sqlKeyword + "%' order by articleid desc) order by articleid desc";
                // The capitalised keys still work, because ASP.NET query string lookups ignore
                // case.
                otherInfo = "&ClassID=" + classID + "&Keyword=" + keyword + "&where=" + where;
            }
            else
            {
                qStr = "select count(*) from article where " + where + " like '%" + sqlKeyword + "%' ";

                qStr1 = "select top " + myConst.PageSize + " articleID, title, hits, dateandtime, article.classID, class from Aclass "
                    + "inner join article on Aclass.classID=article.classID "
                    + "where " + where + " like '%" + sqlKeyword + "%' order by articleID desc";

                qStr2 = "select top " + myConst.PageSize + " articleID,title,hits,dateAndTime, article.classID, class from Aclass "
                    + "inner join article on Aclass.classID=article.classID "
                    + "where " + where + " like '%" + sqlKeyword + "%' "
                    + " and articleID<all(select top " + myConst.PageSize * (pageNo - 1)
                    + " articleID from article where " + where + " like '%" + sqlKeyword + "%'  order by articleid desc) order by articleid desc";
                otherInfo = "&Keyword=" + keyword + "&where=" + where;
            }

            // The count query runs first on the shared command. Its reader is closed before the
            // same command is reused for the page query.
            myCommand.CommandText = qStr;
            myReader = myCommand.ExecuteReader();
            if (myReader.Read())
                totalNews = myReader.GetInt32(0);
            else
                return;
            myReader.Close();
            // Ceiling rounds a partial page up. For example, 45 matches with PageSize 20 give 3
            // pages.
            pagecount = System.Convert.ToInt32(Math.Ceiling(System.Convert.ToDouble(totalNews) / myConst.PageSize));
            // Page 1 needs no skip subquery, so it uses the plain top-N query.
            if (pageNo == 1)
                myCommand.CommandText = qStr1;
            else
                myCommand.CommandText = qStr2;
            myReader = myCommand.ExecuteReader();
            // The first row is read on its own so that an empty result prints the not-found
            // message instead. Columns are read by ordinal in select order: 0 id, 1 title, 2 hits,
            // 3 date, 4 classID, 5 class name.
            if (myReader.Read())
            {
                Response.Write("&nbsp;<img align=absmiddle src=pic/bullet.gif> ");
                // Class names and titles are HTML-encoded before output, while IDs and hit counts
                // are written as integers.
                Response.Write("[<a href=list.aspx?ClassID=" + myReader.GetInt32(4) + ">" + HttpUtility.HtmlEncode(myReader.GetString(5)) + "</a>] ");
                Response.Write("<a href=show.aspx?id=" + myReader.GetInt32(0) + ">" + HttpUtility.HtmlEncode(myReader.GetString(1)) + "</a> ");
                Response.Write("<font class=gray>[" + myReader.GetInt32(2) + "] " + myReader.GetDateTime(3).ToShortDateString() + "</font><br>");
                while (myReader.Read())
                {
                    Response.Write("&nbsp;<img align=absmiddle src=pic/bullet.gif> ");
                    Response.Write("[<a href=list.aspx?ClassID=" + myReader.GetInt32(4) + ">" + HttpUtility.HtmlEncode(myReader.GetString(5)) + "</a>] ");
                    Response.Write("<a href=show.aspx?id=" + myReader.GetInt32(0) + ">" + HttpUtility.HtmlEncode(myReader.GetString(1)) + "</a> ");
                    Response.Write("<font class=gray>[" + myReader.GetInt32(2) + "] " + myReader.GetDateTime(3).ToShortDateString() + "</font><br>");
                }
            }
            else
                Response.Write("&nbsp;没 有 搜 索 到 您 要 找 的 新 闻");
            myReader.Close();
            // Pager receives the page number, the total match count, the page size and the filter
            // string. Its Text is written into the page as is.
            Pager pager = new Pager(pageNo, totalNews, myConst.PageSize, otherInfo);
            Response.Write("<table width=90% align=center height=40><tr><td align=center>" + pager.Text + "</td></tr></table>");
        }
    }
}
