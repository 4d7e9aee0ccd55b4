/*
 * Upgrades an existing database schema from a web page: the click handler runs a fixed sequence of
 * schema and update statements over one OleDb connection, then swaps the visible panels. Page_Load
 * hides the completion panel, so it shows only on the postback that ran the upgrade.
 */
namespace Article
{
	using System;
	public class Upgrade1:BasePage
	{
		public System.Web.UI.WebControls.Panel Over;
		public System.Web.UI.WebControls.Panel Readme;
		public void Page_Load(Object sender,EventArgs e)
		{
			Over.Visible=false;
		}
		public void Submit_OnClick(Object sender,EventArgs e)
		{
			System.Data.OleDb.OleDbConnection conn=new System.Data.OleDb.OleDbConnection(myConst.ConnString);
			System.Data.OleDb.OleDbCommand cmd=new System.Data.OleDb.OleDbCommand();
			cmd.Connection=conn;
			conn.Open();
			// Steps run in order with no transaction, so if any statement throws, later steps and
			// the panel switch are skipped while earlier changes remain.
			cmd.CommandText="CREATE TABLE Atopic(topicid int IDENTITY(1,1) PRIMARY KEY CLUSTERED,topic varchar(50) null,topictime datetime null default now(),classid int null default 0,newsnum int null default 0)";
			cmd.ExecuteNonQuery();
			cmd.CommandText="create index classid on Atopic(classid)";
			cmd.ExecuteNonQuery();
			cmd.CommandText="alter table Aclass drop column imgnews";
			cmd.ExecuteNonQuery();
			cmd.CommandText="alter table Aclass add imgNewsNum int null default 0";
			cmd.ExecuteNonQuery();
			cmd.CommandText="alter table Aclass add topicNum int null default 0";
			cmd.ExecuteNonQuery();
			cmd.CommandText="create index classid on Anclass (classid)";
			cmd.ExecuteNonQuery();
			cmd.CommandText="alter table article add topicid int null default 0";
			cmd.ExecuteNonQuery();
			// Runs after the topicid column is added, so existing rows get 0 rather than null
			// before the index on it is built.
			cmd.CommandText="update article set topicid=0 where topicid is null";
			cmd.ExecuteNonQuery();
			cmd.CommandText="update article set imgnews=0 where imgnews is null";
			cmd.ExecuteNonQuery();
			cmd.CommandText="update article set titleimg='' where titleimg is null";
			cmd.ExecuteNonQuery();
			cmd.CommandText="create index classid on article (classid)";
			cmd.ExecuteNonQuery();
			cmd.CommandText="create index imgnews on article (imgnews) ";
			cmd.ExecuteNonQuery();
			cmd.CommandText="create index topicid on article (topicid)";
			cmd.ExecuteNonQuery();
			cmd.CommandText="alter table remark add ip varchar(20) null ";
			cmd.ExecuteNonQuery();
			conn.Close();
			// Reached only when every statement succeeded.
			Over.Visible=true;
			Readme.Visible=false;
		}
	}
}
