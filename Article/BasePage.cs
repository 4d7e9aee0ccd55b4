/*
 * Base pages for the news front end. OnInit takes the MyConst settings from the newsConst cache
 * entry, or else builds them from the news/data folder. It then picks the SQL or the plain
 * connection string, reads ClassID and opens one OleDb connection, which OnUnload closes. Derived
 * pages use myCommand and ClassDataTable between those two events.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Talradex.Consts;
using Talradex.Data;

namespace Article
{
	/// <summary>前台页面基类：设置、打开到请求结束的数据库命令、分类表</summary>
	public class BasePage : System.Web.UI.Page
	{
		public MyConst myConst;
		public string connString;
		public OleDbCommand myCommand;
		public OleDbDataReader myReader;
		public int classID;

		protected override void OnInit(EventArgs e)
		{
			myConst = (MyConst)Cache["newsConst"];
			if (myConst == null)
				myConst = new MyConst(MapPath("~/" + DataBase.pagepath + "/data"));
			connString = GetConnString(ref myConst);
			if (Request.QueryString["ClassID"] != null)
				classID = int.Parse(Request.QueryString["ClassID"]);
			myCommand = new OleDbCommand("", new OleDbConnection(connString));
			myCommand.Connection.Open();
			base.OnInit(e);
		}

		protected override void OnUnload(EventArgs e)
		{
			myCommand.Connection.Close();
			base.OnUnload(e);
		}

		public string GetConnString(ref MyConst c)
		{
			if (c.SqlVersion)
				return c.SqlConnString;
			return c.ConnString;
		}

		public void ClassDataTable(ref DataTable dt)
		{
			OleDbDataAdapter adapter = new OleDbDataAdapter("select classid, class from Aclass order by orderID", myCommand.Connection);
			adapter.Fill(dt);
		}
	}

	/// <summary>列表与搜索页面基类：另取 NclassID</summary>
	public class BasePageSearch : BasePage
	{
		public int nclassID;

		protected override void OnInit(EventArgs e)
		{
			// Read before base.OnInit runs, so nclassID is set before the connection opens.
			if (Request.QueryString["NclassID"] != null)
				nclassID = int.Parse(Request.QueryString["NclassID"]);
			base.OnInit(e);
		}
	}
}
