/*
 * Builds an HTML table of each category's most-commented articles and writes it to the response,
 * caching the markup. GetList serves the cached string when present; otherwise ClassDataTable
 * fills the category table, GetHot queries each category on the shared myCommand and myReader, and
 * the result is written and cached for myConst.CacheTime seconds.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace Article {
	public class Hot: BasePage {
		public Label CopyRight;
		public void Page_Load(object sender, EventArgs E) {
			CopyRight.Text=myConst.Copyright;//版权所有
		}
		public void GetList() {
			StringBuilder mySB=new StringBuilder();
			string StrCache;
			StrCache=(string)Cache["newsHotIndex"];//从缓存中取本类热门新闻
			// On a cache hit the database is not touched, so the list may be up to CacheTime
			// seconds old.
			if(StrCache!=null) {
				Response.Write(StrCache);
				return;
			}
			DataTable dt=new DataTable();
			this.ClassDataTable(ref dt);//获取所有分类的记录集
			this.GetHot(ref mySB,ref dt);//开始读热门文章记录集	
			Response.Write(mySB.ToString());
			
			//插入缓存
			Cache.Insert("newsHotIndex",mySB.ToString(),null,DateTime.Now.AddSeconds(myConst.CacheTime),TimeSpan.Zero);
		}

		//读热门新闻
		void GetHot(ref StringBuilder mySB,ref DataTable dt) {
			mySB.Append("<table width=100% cellpadding=5 cellspacing=0 border=0 >");
			//循环分类
			foreach(DataRow dr in dt.Rows) {
				mySB.Append("<tr><td class=title1 height=25>&nbsp;>> <b>");
				mySB.Append(dr["class"]);
				mySB.Append("</b> 热门新闻</td></tr><tr><td class=tdbg>");
				//开始热门文章
				myCommand.CommandText="select top 10 title,articleid,remarkNum from article where remarkNum>0 and classid="+Convert.ToInt32(dr["classid"])+" order by remarknum desc,articleid desc";
				myReader=myCommand.ExecuteReader();
				// This first Read decides between the list and the placeholder text, so the first
				// row is rendered here and the loop continues from the second.
				if(myReader.Read()) {
					//不为空,显示十条热门文章
					mySB.Append(myConst.Bullet);
					mySB.Append("<a href=show.aspx?id=");
					mySB.Append(myReader.GetInt32(1));
					mySB.Append(">");
					mySB.Append(myReader.GetString(0));
					mySB.Append("</a> <font class=gray>(共有评论");
					mySB.Append(myReader.GetInt32(2));
					mySB.Append("个)</font><br>");
					while(myReader.Read()) {
						mySB.Append(myConst.Bullet);
						mySB.Append("<a href=show.aspx?id=");
						mySB.Append(myReader.GetInt32(1));
						mySB.Append(">");
						mySB.Append(myReader.GetString(0));
						mySB.Append("</a> <font class=gray>(共有评论");
						mySB.Append(myReader.GetInt32(2));
						mySB.Append("个)</font><br>");
					}
				}
				else {
					//为空，不显示十条热门文章
					mySB.Append("&nbsp;本分类暂无评论文章");
				}
				// The reader is closed before the next category so that its query can open a new
				// reader.
				myReader.Close();
				mySB.Append("</td></tr>");
			}
			mySB.Append("</table>");
		}
	}
}
