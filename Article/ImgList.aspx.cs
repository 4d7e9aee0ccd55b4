using System;
using System.Web;
using System.Web.UI.WebControls;
using Talradex.Encode;
using Talradex.Pager;
using Talradex.Time;
namespace Article
{
	public class ImgList : BasePageSearch
	{
		public Label CopyRight;
		public Label NameLabel;
		public void Page_Load(Object sender,EventArgs E)
		{
			//页面加载主程序，打印标题
			CopyRight.Text=myConst.Copyright;
			GetName();
		}
		//打印子模块的名称
		private void GetName()
		{
			// When classID is positive the label takes the category name from Aclass, and if no
			// row matches it keeps its previous text; otherwise the fixed all-picture-news heading
			// is set and no query runs.
			if (classID>0)
				this.myCommand.CommandText = "select class from Aclass where classID="+classID;														//显示导航条中本页面的相应模块
			else
			{
				NameLabel.Text="全部图片新闻";
				return;
			}
			this.myReader=this.myCommand.ExecuteReader();
			if(this.myReader.Read())
			{
				NameLabel.Text=HttpUtility.HtmlEncode(myReader.GetString(0));
			}
			// Closing here frees the shared reader so later queries on the same command can open
			// it.
			this.myReader.Close();
		}
		//显示左边栏目列表
		public void ImgClassList()
		{
			this.myCommand.CommandText = "select classID,class,imgnewsnum from Aclass order by orderID";	//列出该系统全部栏目，则无论有无下一级栏目都显示
			this.myReader = this.myCommand.ExecuteReader();
			while(this.myReader.Read())
			{
				// The row matching the current classID is wrapped in bold; both branches otherwise
				// write the same link, encoded name and count in parentheses.
				if (classID==myReader.GetInt32(0))
				{
					Response.Write("<b><img src=pic/bullet2.gif align=absmiddle> <a href=imgList.aspx?ClassID=");
					Response.Write(myReader.GetInt32(0));
					Response.Write(">");
					Response.Write(HttpUtility.HtmlEncode(myReader.GetString(1)));
					Response.Write("</a></b> <font class=gray>(");
					Response.Write(myReader.GetInt32(2));
					Response.Write(")</font><br>");
				}
				else
				{
					Response.Write("<img src=pic/bullet2.gif align=absmiddle> <a href=imgList.aspx?ClassID=");
					Response.Write(myReader.GetInt32(0));
					Response.Write(">");
					Response.Write(HttpUtility.HtmlEncode(myReader.GetString(1)));
					Response.Write("</a> <font class=gray>(");
					Response.Write(myReader.GetInt32(2));
					Response.Write(")</font><br>");
				}
			}
			this.myReader.Close();
		}
		public void GetList()
		{
			string Q1;
			string Q2;
			string Q3;
			string pageParam;
			int num;
			int intPageCount;
			int i=0;
			// Summary text longer than maxLen characters is cut to that length and an ellipsis is
			// appended.
			int maxLen=100;
			int intPageSize=6;			//每页显示的图片新闻数
			int intPageNow;
			//获取当前页数
			if (Request.QueryString["page"]!=null)
			{
				// Without a page parameter the list starts at page 1, which is the only case that
				// runs Q2 instead of Q3.
				intPageNow=int.Parse(Request.QueryString["page"]);
			}
			else
			{
				intPageNow=1;
			}
			if (classID>0)
			{
				// Q1 reads a stored picture-news count (per category here, from const in the else
				// branch), and that count drives the pager rather than a count of article rows.
				Q1="select imgnewsNum from Aclass where classID="+classID;
				Q2="select top "+intPageSize+" articleID, title, content, titleImg, dateandtime from article where imgnews<>0 and classID="+classID+" order by articleID desc";
				// Pages after the first skip the newest intPageSize*(page-1) picture articles by
				// taking only IDs below every skipped ID; with page 3 and 6 per page, the 12
				// newest are skipped.
				Q3="select top "+intPageSize+" articleID, title, content, titleImg, dateandtime from article where imgnews<>0 and Classid="+classID+"  and articleid<all(select top "+intPageSize*(intPageNow-1)+" articleID from article  where imgnews<>0 and ClassID="+classID+" order by articleid desc) order by articleid desc";
				// pageParam is handed to Pager so its page links keep the category filter.
				pageParam="&ClassID="+classID;
			}
			else
			{
				Q1="select top 1 imgNewsNum from const ";
				Q2="select top "+intPageSize+" articleID, title, content, titleImg, dateandtime from article where imgNews<>0 order by articleID desc";
				Q3="select top "+intPageSize+" articleID, title, content, titleImg, dateandtime from article where imgNews<>0  and articleid<all(select top "+intPageSize*(intPageNow-1)+" articleID from article  where imgNews<>0 order by articleid desc) order by articleid desc";
				pageParam="";
			}
			//执行Q1查询语句，获得该系统图片新闻的总数
			this.myCommand.CommandText=Q1;
			this.myReader=this.myCommand.ExecuteReader();
			if(myReader.Read())
			{
				num=myReader.GetInt32(0);
			}
			else
			{
				// If Q1 returns no row, the method writes nothing at all, not even the table or
				// the pager.
				this.myReader.Close();
				return;
			}
			this.myReader.Close();
			intPageCount=Convert.ToInt32(Math.Ceiling(Convert.ToDouble(num)/intPageSize));
			//执行查询语句
			if (intPageNow==1)
			  this.myCommand.CommandText=Q2;
			else
			  this.myCommand.CommandText=Q3;
			// Runs Q2 for page 1 and Q3 for later pages.
			this.myReader=myCommand.ExecuteReader();
			Response.Write("<table width=100% cellspacing=0 cellpadding=0 border=0>");
			while(myReader.Read())
			{
				// An ImgAlign of "left" puts the thumbnail cell before the text; any other value,
				// including "right", puts it after.
				switch (myConst.ImgAlign)
				{
					case "left":
						// i counts the rows already written, so a separator row goes between
						// entries but never before the first.
						if (i!=0) Response.Write("<tr height=1 class=hr><td colspan=2></td></tr>");
						Response.Write("<tr><td width=20% style=padding:10px align=center><a href=show.aspx?ID=");
						Response.Write(myReader.GetInt32(0));
						Response.Write("><img border=0 src=\"");
						Response.Write(HttpUtility.HtmlAttributeEncode(myReader.GetString(3)));
						Response.Write("\"></a></td><td width=80% style=padding:10px valign=top><a href=show.aspx?ID=");
						Response.Write(myReader.GetInt32(0));
						Response.Write("><b>");
						Response.Write(HttpUtility.HtmlEncode(myReader.GetString(1)));
						Response.Write("</b><br><br>");
						// Content over maxLen is cut before Encode.NoUbb runs; for example, 250
						// characters become the first 100 followed by "......".
						if (myReader.GetString(2).Length>maxLen)
							Response.Write(Encode.NoUbb(myReader.GetString(2).Substring(0,maxLen)+"......"));
						else
							Response.Write(Encode.NoUbb(myReader.GetString(2)));
						Response.Write("</a>");
						Response.Write("<div style=width:100%;text-align:right>");
						// Items dated before today get the gray class, while today's or later ones
						// get the time class.
						if(myReader.GetDateTime(4) < DateTime.Today.Date)
							Response.Write("<font class=gray>");
						else
							Response.Write("<font class=time>");
						Response.Write(Time.FormatTime(myReader.GetDateTime(4)));
						Response.Write("</font></div></td></tr>");
						break;
					case "right":
					default:
						if (i!=0) Response.Write("<tr height=1 class=hr><td colspan=2></td></tr>");
						Response.Write("<tr><td width=80% style=padding:10px valign=top><a href=show.aspx?ID=");
						Response.Write(myReader.GetInt32(0));
						Response.Write("><b>");
						Response.Write(HttpUtility.HtmlEncode(myReader.GetString(1)));
						Response.Write("</b><br><br>");
						if (myReader.GetString(2).Length>maxLen)
							Response.Write(Encode.NoUbb(myReader.GetString(2).Substring(0,maxLen)+"......"));
						else
							Response.Write(Encode.NoUbb(myReader.GetString(2)));
						Response.Write("</a>");
						Response.Write("<div style=width:100%;text-align:right>");
						if(myReader.GetDateTime(4) < DateTime.Today.Date)
							Response.Write("<font class=gray>");
						else
							Response.Write("<font class=time>");
						Response.Write(Time.FormatTime(myReader.GetDateTime(4)));
						Response.Write("</font></div></td><td width=20% style=padding:10px align=center><a href=show.aspx?ID=");
						Response.Write(myReader.GetInt32(0));
						Response.Write("><img border=0 src=\"");
						Response.Write(HttpUtility.HtmlAttributeEncode(myReader.GetString(3)));
						Response.Write("\"></a></td></tr>");
						break;
			    }
				i++;				//图片新闻记录集的个数
			}
			Response.Write("</table>");
			this.myReader.Close();
			//实例化p对象
			Pager p = new Pager(intPageNow,num,intPageSize,pageParam);
			Response.Write("<table width=95% align=center height=40><tr><td align=center>");
			Response.Write(p.Text);
			Response.Write("</td></tr></table>");
		}
	}
}
