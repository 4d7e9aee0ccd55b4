/*
 * Gives the pages ADO.NET access to the SQL Server database named by the "bribevex" connection
 * string: existence checks, single-value reads, non-query execution, and DataSet/DataTable fills.
 * Each method builds its own SqlConnection from constr, so no connection is shared between calls.
 * The reader-based methods open and close the connection themselves, and the adapter-based ones
 * leave opening and closing to Fill. readrow is the exception: it returns an open reader on the
 * first row, and that connection closes only when the reader is closed.
 */
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

/// <summary>
/// DataAccess 的摘要说明。
/// </summary>
public class DataAccess
{

	public DataAccess()
	{
	}

	public string DbPath()
	{
		return System.Configuration.ConfigurationManager.ConnectionStrings["bribevex"].ConnectionString;
	}
	/// <summary>
	/// Each read creates a new DataAccess and looks up the connection string again; every method
	/// below connects through this property.
	/// </summary>
	public static string constr// 连接串SQL
	{
		get{return new DataAccess().DbPath();}
	}
	//带一个true 或false 类型的的返回值，用来判断是否存在该记录
	public bool datareader(string sql)
	{
		SqlConnection conn =new SqlConnection(constr);
		SqlCommand cmd=new SqlCommand(sql,conn);
		cmd.Connection.Open();
		SqlDataReader reader=cmd.ExecuteReader();
		bool flag;
		// Only whether a first row exists matters: one or more rows gives true, zero rows gives
		// false, and no column value is read.
		if(reader.Read())
			flag=true;
		else
			flag=false;
		cmd.Connection.Close();
		cmd.Dispose(); 
		return flag;
	}
	//带参数的查询,用来判断是否存在该记录
	public bool datareader(string sql,params SqlParameter[] args)
	{
		SqlConnection conn =new SqlConnection(constr);
		SqlCommand cmd=new SqlCommand(sql,conn);
		// Each parameter is added to this command's collection, and a SqlParameter can belong to
		// only one collection, so callers build new instances for every call.
		foreach(SqlParameter p in args)
			cmd.Parameters.Add(p);
		cmd.Connection.Open();
		SqlDataReader reader=cmd.ExecuteReader();
		bool flag=reader.Read();
		cmd.Connection.Close();
		cmd.Dispose(); 
		return flag;
	}
	//数据库更新修改，创建,用于执行修改的sql语句
	public void moddata(string sql)
	{
		SqlConnection conn=new SqlConnection(constr);
		SqlCommand cmd = new SqlCommand(sql,conn);
		cmd.Connection.Open();
		cmd.ExecuteNonQuery();
		cmd.Connection.Close();
		cmd.Dispose(); 
	}
	//dataset绑定
	public DataSet dbbind(string sql)
	{
		SqlConnection conn=new SqlConnection(constr); 
		SqlDataAdapter adapter=new SqlDataAdapter(sql,conn);
		DataSet ds=new DataSet();
		// The result table is always named "mytable"; frst and index read it back by that name.
		adapter.Fill(ds,"mytable");
		return ds;
	}
	//数据库某行读取，返回某行
	public SqlDataReader readrow(string sql)//读取行
	{
		SqlConnection conn=new SqlConnection(constr);          
		SqlCommand cmd=new SqlCommand(sql,conn);
		cmd.Connection.Open();
		// CloseConnection ties the connection to the reader, so the caller must close the returned
		// reader; a null return means no row matched and everything is already closed.
		SqlDataReader reader=cmd.ExecuteReader(CommandBehavior.CloseConnection);
		if(reader.Read())
		{
			cmd.Dispose(); 
			return reader;
		}
		else
		{
			reader.Close();
			cmd.Dispose(); 
			return null;
		}
	}
	public DataTable rdtable(string sql)//datatable获取
	{
		SqlConnection conn=new SqlConnection(constr);                        
		SqlDataAdapter adapter=new SqlDataAdapter(sql,conn);
		DataTable dt=new DataTable();
		adapter.Fill(dt);
		return dt;
	}

	//from数据库中读取某个值,获得一个字符串值
	public string readout(string sql,int num)
	{
		string ctr;

		SqlConnection conn=new SqlConnection(constr);                        
		SqlCommand cmd=new SqlCommand(sql,conn);
		cmd.Connection.Open();
		SqlDataReader reader=cmd.ExecuteReader();
		if(reader.Read())
		{
			// num is a zero-based column index into the first row only; the value goes through
			// ToString, so a DBNull comes back as an empty string.
			ctr=reader.GetValue(num).ToString();
			cmd.Connection.Close();
			cmd.Dispose(); 
			return ctr;
		}
		else
		{
			cmd.Connection.Close();
			cmd.Dispose(); 
			// When no row matches, this fixed text is returned instead of null; getpasw calls
			// datareader first so it never takes this path.
			return "没有该记录";
		}	
	}
	//带参数的查询,获得一个字符串值
	public string readout(string sql,int num,params SqlParameter[] args)
	{
		string ctr;

		SqlConnection conn=new SqlConnection(constr);                        
		SqlCommand cmd=new SqlCommand(sql,conn);
		foreach(SqlParameter p in args)
			cmd.Parameters.Add(p);
		cmd.Connection.Open();
		SqlDataReader reader=cmd.ExecuteReader();
		if(reader.Read())
		{
			ctr=reader.GetValue(num).ToString();
			cmd.Connection.Close();
			cmd.Dispose(); 
			return ctr;
		}
		else
		{
			cmd.Connection.Close();
			cmd.Dispose(); 
			return "没有该记录";
		}	
	}

}
