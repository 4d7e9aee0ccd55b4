namespace Article
{
	using System; 
	using System.Data; 
	using System.Data.OleDb; 
	using System.Web.UI.WebControls; 
    using System.Web.UI.HtmlControls;
	using Talradex; 
	using Talradex.Time;
	using Talradex.Pager;

	public class TopicList:BasePage
	{

		public Label CopyRight;
		public Label NameLabel;
		public void Page_Load(Object sender, EventArgs E) 
		{
			CopyRight.Text=myConst.Copyright;
			GetName();
		}

		private void GetName()
		{
			myCommand.CommandText="select class from Aclass where classID=?";
			BindClassID(1);
			myReader=myCommand.ExecuteReader();
			myCommand.Parameters.Clear();
 			if(myReader.Read()) NameLabel.Text=myReader.GetString(0);
			myReader.Close();
		}

		/// <summary>
		/// OleDb parameters are positional, so the same classID is added once per "?" placeholder;
		/// the paged query has two.
		/// </summary>
		private void BindClassID(int count)
		{
			myCommand.Parameters.Clear();
			for(int i=0;i<count;i++)
				myCommand.Parameters.Add(new OleDbParameter("@classID",classID));
		}

		public void GetList()
		{
			string strSQLCount;
			string strSQLAll;
			string strSql;
			int intPage;
			int intPageCount;
			int intCount;
			int intPageSize=myConst.PageSize;
			if(Request.QueryString["page"]!=null)
				intPage=int.Parse(Request.QueryString["page"]);
			else
				intPage=1;
			strSQLCount="select topicNum from Aclass where classID=?";
			strSQLAll="select top "+intPageSize+" topicID, topic, topictime from Atopic where classID=? order by topicID desc";			
			// For page n this takes topics whose ID is below every ID among the newest
			// pageSize*(n-1); with 20 per page, page 3 skips the 40 newest and returns the next
			// 20.
			strSql="select top "+intPageSize+"  topicID, topic, topictime from  Atopic where Classid=?  and topicid<all(select top "+(intPageSize*(intPage-1))+" topicID from Atopic where ClassID=? order by topicid desc) order by topicid desc";
			
			string PageUrl="&ClassID="+classID;
			myCommand.CommandText=strSQLCount;
			BindClassID(1);
			myReader=myCommand.ExecuteReader();
			myCommand.Parameters.Clear();
			// An unknown classID returns before anything is written.
			if(myReader.Read()) intCount=myReader.GetInt32(0);
			else { myReader.Close(); return; }
			myReader.Close();
			// Rounds up, so 45 topics at 20 per page gives ceil(2.25) = 3 pages.
			intPageCount=System.Convert.ToInt32(Math.Ceiling(Convert.ToDouble(intCount)/intPageSize));
			
			// Page 1 skips nothing, so it uses the one-placeholder query.
			if(intPage==1)
			{
				myCommand.CommandText=strSQLAll;
				BindClassID(1);
			}
			else
			{
				myCommand.CommandText=strSql;
				BindClassID(2);
			}

			myReader=myCommand.ExecuteReader();
			myCommand.Parameters.Clear();
			while(myReader.Read() ) 
			{
				
				Response.Write(myConst.Bullet);
				Response.Write("<a href='list.aspx?topicid=");
				Response.Write(myReader.GetInt32(0));
				Response.Write("'>");
				Response.Write(System.Web.HttpUtility.HtmlEncode(myReader.GetString(1)));
				Response.Write("</a>&nbsp;");
				// Topics dated before today get the gray class, and today's get the time class.
				if(myReader.GetDateTime(2)<System.DateTime.Today.Date)
				{
					Response.Write(" <font class=gray>(");
					Response.Write(Time.FormatTime(myReader.GetDateTime(2)));
				}
				else
				{
					Response.Write(" <font class=time>(");
					Response.Write(Time.FormatTime(myReader.GetDateTime(2)));
				} 
				Response.Write(")</font><br>");
			}
			myReader.Close();
			
			
			Pager myPager;
			// The pager's total comes from Aclass.topicNum, not from the rows listed, and PageUrl
			// carries ClassID into its links.
			myPager=new Pager(intPage,intCount,intPageSize,PageUrl);			
			Response.Write("<table width=95% align=center height=40>");
			Response.Write("<tr><td align=center>");

			Response.Write(myPager.Text);
					
			Response.Write("</td></tr></table>");
		}
	}
}
