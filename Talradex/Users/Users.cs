/*
 * Checks a username and password against the admin table over OleDb and, if a row matches, marks
 * the object as admin with that row's flag as Class. All state is set in the constructor; the
 * properties only read it.
 */
using System;

namespace Talradex.Users
{
 /// <summary>网站管理员读写权限管理类</summary>
	public class Users
	{
		static public readonly string UserID="新闻系统.Net免费版";
		private bool _IsAdmin=false;
		private int _class=0;
		private string _username="";
		private string _password="";
		private string _copyright="示例作者(author@vendor.example)、示例软件(vendor.example)版权所有";
		public string Copyright{
			get{return(_copyright);}
		}
		public bool IsAdmin
		{
			get{return(_IsAdmin);}
		}
		public int Class
		{
			get{return(_class);}
		}
		public string Username
		{
			get{return(_username);}
		}
		public string Password
		{
			get{return(_password);}
		}
		/// <summary>构造函数</summary>
		public Users(string username,string password,string _connString)
		{
            
            // Blank input returns before any database access, leaving the defaults: not admin,
            // class 0.
            if (username=="" || password=="")
        		return;
			string sql="select flag from admin where username=? and password=?";
            System.Data.OleDb.OleDbConnection conn= new System.Data.OleDb.OleDbConnection(_connString);
			System.Data.OleDb.OleDbCommand cmd= new System.Data.OleDb.OleDbCommand(sql,conn);
			// OleDb binds ? placeholders by position, so these two calls must stay in this order.
			cmd.Parameters.AddWithValue("@username",(object)username ?? DBNull.Value);
			cmd.Parameters.AddWithValue("@password",(object)password ?? DBNull.Value);
			conn.Open();
            System.Data.OleDb.OleDbDataReader myReader=cmd.ExecuteReader();
			if (myReader.Read())
			{
				_IsAdmin=true;
				_username=username;
				_password=password;
				// Only the first matching row is read.
				_class=myReader.GetInt32(0);
			}
			myReader.Close();
			conn.Close();
		}
	}
}
