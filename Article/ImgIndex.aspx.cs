/*
 * Builds the image-news home page as an HTML table and writes it to the response. GetList first
 * reuses markup stored in the ASP.NET cache. On a miss, ClassDataTable fills a table of classes
 * and GetTopic turns it into HTML. GetTopic adds one row per class with up to four of its newest
 * image articles and a "more" link. GetList then writes that markup and caches it.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace Article
{
    public class ImgIndex : BasePage
    {
        public System.Web.UI.WebControls.Label CopyRight;

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="E"></param>
        public void Page_Load(Object sender, EventArgs E)
        {
            // Runs on every load; the listing itself comes from GetList.
            CopyRight.Text = myConst.Copyright;
        }
		
        /// <summary>
        /// 输出首页
        /// </summary>
        public void GetList()
        {
            //读缓存判断是否有首页
            string indexstr;
            StringBuilder mySB = new StringBuilder();
            // Null means the entry is missing or expired, so the page is rebuilt from the
            // database.
            indexstr = (string)Cache["newsImgIndex"];
            if (indexstr != null)
            {
                Response.Write(indexstr);
            }
            else
            {
                DataTable myTable = new DataTable();
                ClassDataTable(ref myTable);
                GetTopic(ref mySB, ref myTable);
                Response.Write(mySB.ToString());
                // The entry expires myConst.CacheTime seconds after insertion; TimeSpan.Zero turns
                // off sliding expiration, so repeated hits do not extend it.
                Cache.Insert("newsImgIndex", mySB.ToString(), null, System.DateTime.Now.AddSeconds(myConst.CacheTime),System.TimeSpan.Zero );
            }
        }

        /// <summary>
        /// 输出图片新闻
        /// </summary>
        /// <param name="mySB"></param>
        private void GetTopic(ref StringBuilder mySB, ref DataTable dt)
        {
            int i;
            mySB.Append("<table width=100% cellpadding=5 cellspacing=0 border=0 >");
            foreach (DataRow dtrow in dt.Rows)
            {
                // Counts the article cells for this class so the row can be padded to four.
                i = 0;
                mySB.Append("<tr><td width=30 align=center style=layout-flow:vertical-ideographic class=title2>");
                mySB.Append(System.Web.HttpUtility.HtmlEncode(dtrow["class"].ToString()));
                mySB.Append("</td>");
                // Newest first, at most four per class, and only articles with nonzero imgnews.
                myCommand.CommandText = "select top 4 titleimg,title,articleid from article where imgnews<>0 and classid=" + Convert.ToInt64(dtrow["classid"]) + " order by articleid desc";
                myReader = myCommand.ExecuteReader();
                while (myReader.Read())
                {
                    mySB.Append("<td class=tdbg align=center width=24%><a href=show.aspx?id=");
                    mySB.Append(myReader.GetInt32(2));
                    mySB.Append("><img vspace=5 border=0 src='");
                    mySB.Append(System.Web.HttpUtility.HtmlEncode(myReader.GetString(0)));
                    mySB.Append("'><br>");
                    mySB.Append(System.Web.HttpUtility.HtmlEncode(myReader.GetString(1)));
                    mySB.Append("</a></td>");
                    i++;
                }
                // The reader is closed before the next class runs ExecuteReader on the same
                // command.
                myReader.Close();
                // Missing columns become one spanning cell; for example, one article gives
                // colspan=3.
                if (i < 4)
                {
                    mySB.Append("<td class=tdbg colspan=");
                    mySB.Append(4 - i);
                    mySB.Append(" width=");
                    mySB.Append(72);
                    mySB.Append("% >");
                }
                // colspan=5 spans the class-name cell plus four article columns.
                mySB.Append("</tr><tr class=title2 height=35><td colspan=5 align=right><a href=imglist.aspx?classid=");
                mySB.Append(dtrow["classid"]);
                mySB.Append(">更多<b>");
                mySB.Append(System.Web.HttpUtility.HtmlEncode(dtrow["class"].ToString()));
                mySB.Append("</b>图片新闻...</a></td></tr>");
            }
            mySB.Append("</table>");
        }
    }
}
