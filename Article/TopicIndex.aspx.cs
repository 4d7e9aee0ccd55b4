/*
 * Builds an HTML table of topic categories, each with its ten newest topics, and caches the
 * markup. GetList serves the cached string when present; otherwise it passes a DataTable through
 * ClassDataTable, and GetTopic reads each row's "class" and "classid" and queries Atopic with the
 * shared myCommand and myReader. Categories go two per table row pair: one row holds the headings
 * and the one below holds the topic lists.
 */
using System;
using System.Data;
using Talradex;
using Talradex.Time;
using System.Text;

namespace Article
{
    public class TopicIndex : BasePage
    {
        public System.Web.UI.WebControls.Label CopyRight;

        public void Page_Load(object sender, System.EventArgs E)
        {
            CopyRight.Text = myConst.Copyright;
        }
        public void GetList()
        {
            string tmpstr;
            StringBuilder mySB = new StringBuilder();
            tmpstr = (string)Cache["newsTopicIndex"];
            if (tmpstr != null)
            {
                Response.Write(tmpstr);
            }
            else
            {
                DataTable dt = new DataTable();
                ClassDataTable(ref dt);
                GetTopic(ref mySB, ref dt);
                Response.Write(mySB.ToString());
                // The entry expires CacheTime seconds after it is built, and TimeSpan.Zero turns
                // off sliding expiration, so every request in that window gets the same markup.
                Cache.Insert("newsTopicIndex", mySB.ToString(), null, DateTime.Now.AddSeconds(myConst.CacheTime),
                                TimeSpan.Zero);
            }
        }
        private void GetTopic(ref StringBuilder mySB, ref DataTable dt)
        {
            // myResult1 collects the heading cells and myResult2 the topic-list cells of the
            // current pair, so both rows are finished together.
            StringBuilder myResult1 = new StringBuilder();
            StringBuilder myResult2 = new StringBuilder();
            int i = 0;
            mySB.Append("<table width=100% cellpadding=5 cellspacing=0 border=0 >");
            foreach (DataRow dr in dt.Rows)
            {
                // An even index opens a new pair of rows; for example, i=0 opens both rows and i=1
                // closes and flushes them.
                if (i % 2 == 0)
                {
                    myResult1.Append("<tr height=25 class=title1>");
                    myResult2.Append("<tr class=tdbg>");
                }
                myResult1.Append("<td width=50% >&nbsp;<b>");
                myResult1.Append(dr["class"]);
                myResult1.Append("</b></td>");

                myResult2.Append("<td valign=top>");
                // classid goes through Convert.ToInt32 before concatenation, so only a number is
                // placed into the query text.
                myCommand.CommandText = "select top 10 topicid,topic,topictime from Atopic where classid=" + Convert.ToInt32(dr["classid"]) + " order by topicid desc";
                myReader = myCommand.ExecuteReader();
                while (myReader.Read())
                {
                    myResult2.Append(myConst.Bullet);
                    myResult2.Append("<a href=list.aspx?topicid=");
                    myResult2.Append(myReader.GetInt32(0));
                    myResult2.Append(">");
                    myResult2.Append(myReader.GetString(1));
                    myResult2.Append("</a>&nbsp;");
                    if (myReader.GetDateTime(2) < System.DateTime.Today.Date)
                    {
                        myResult2.Append(" <font class=gray>(");
                        myResult2.Append(Talradex.Time.Time.FormatTime(myReader.GetDateTime(2)));
                    }
                    else
                    {
                        myResult2.Append(" <font class=time>(");
                        myResult2.Append(Talradex.Time.Time.FormatTime(myReader.GetDateTime(2)));
                    }
                    myResult2.Append(")</font><br>");
                }
                // The reader is closed before the next category runs ExecuteReader again on the
                // same command.
                myReader.Close();
                myResult2.Append("<span style='width:100%;text-align:right'><a href=topiclist.aspx?classid=");
                myResult2.Append(dr["classid"]);
                myResult2.Append(">更多专题...</a>&nbsp;</span>");
                // An odd index completes a pair, so both rows are appended in order and the
                // buffers are emptied for the next pair.
                if (i % 2 == 1)
                {
                    myResult1.Append("</tr>");
                    myResult2.Append("</tr>");
                    mySB.Append(myResult1.ToString());
                    myResult1.Remove(0, myResult1.Length);
                    mySB.Append(myResult2.ToString());
                    myResult2.Remove(0, myResult2.Length);
                }
                i++;
            }
            // With an odd category count, the last pair is half filled; for example, with three
            // categories i ends at 3 and each row is padded with an empty cell. With no
            // categories, only an empty table is written.
            if (i % 2 == 1)
            {
                myResult1.Append("<td></td></tr>");
                myResult2.Append("<td></td></tr>");
                mySB.Append(myResult1.ToString());
                myResult1.Remove(0, myResult1.Length);
                mySB.Append(myResult2.ToString());
                myResult2.Remove(0, myResult2.Length);
            }
            mySB.Append("</table>");
        }
    }
}
