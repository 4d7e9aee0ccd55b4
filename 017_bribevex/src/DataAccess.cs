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
	public static string constr// 连接串SQL
	{
		get{DataAccess ballance=new DataAccess(); return ballance.DbPath();}
	}
	//带一个true 或false 类型的的返回值，用来判断是否存在该记录
	public bool datareader(string sql)
	{
		SqlConnection conn =new SqlConnection(constr);
		SqlCommand odbc=new SqlCommand(sql,conn);
		odbc.Connection.Open();
		SqlDataReader odr=odbc.ExecuteReader();
		bool flag;
		if(odr.Read())
			flag=true;
		else
			flag=false;
		odbc.Connection.Close();
		odbc.Dispose(); 
		return flag;
	}
	//带参数的查询,用来判断是否存在该记录
	public bool datareader(string sql,params SqlParameter[] args)
	{
		SqlConnection conn =new SqlConnection(constr);
		SqlCommand odbc=new SqlCommand(sql,conn);
		foreach(SqlParameter p in args)
			odbc.Parameters.Add(p);
		odbc.Connection.Open();
		SqlDataReader odr=odbc.ExecuteReader();
		bool flag=odr.Read();
		odbc.Connection.Close();
		odbc.Dispose(); 
		return flag;
	}
	//数据库更新修改，创建,用于执行修改的sql语句
	public void moddata(string sql)
	{
		SqlConnection ballance_conn=new SqlConnection(constr);
		SqlCommand odbc = new SqlCommand(sql,ballance_conn);
		odbc.Connection.Open();
		odbc.ExecuteNonQuery();
		odbc.Connection.Close();
		odbc.Dispose(); 
	}
	//dataset绑定
	public DataSet dbbind(string sql)
	{
		SqlConnection ballance_conn=new SqlConnection(constr); 
		SqlDataAdapter odbc=new SqlDataAdapter(sql,ballance_conn);
		DataSet ds=new DataSet();
		odbc.Fill(ds,"mytable");
		return ds;
	}
	//数据库某行读取，返回某行
	public SqlDataReader readrow(string sql)//读取行
	{
		SqlConnection ballance_conn=new SqlConnection(constr);          
		SqlCommand odbc=new SqlCommand(sql,ballance_conn);
		odbc.Connection.Open();
		SqlDataReader odr=odbc.ExecuteReader(CommandBehavior.CloseConnection);
		if(odr.Read())
		{
			odbc.Dispose(); 
			return odr;
		}
		else
		{
			odr.Close();
			odbc.Dispose(); 
			return null;
		}
	}
	public DataTable rdtable(string sql)//datatable获取
	{
		SqlConnection ballance_conn=new SqlConnection(constr);                        
		SqlDataAdapter odbc=new SqlDataAdapter(sql,ballance_conn);
		DataTable dt=new DataTable();
		odbc.Fill(dt);
		return dt;
	}

	//from数据库中读取某个值,获得一个字符串值
	public string readout(string sql,int num)
	{
		string ctr;

		SqlConnection ballance_conn=new SqlConnection(constr);                        
		SqlCommand odbc=new SqlCommand(sql,ballance_conn);
		odbc.Connection.Open();
		SqlDataReader odr=odbc.ExecuteReader();
		if(odr.Read())
		{
			ctr=odr.GetValue(num).ToString();
			odbc.Connection.Close();
			odbc.Dispose(); 
			return ctr;
		}
		else
		{
			odbc.Connection.Close();
			odbc.Dispose(); 
			return "没有该记录";
		}	
	}
	//带参数的查询,获得一个字符串值
	public string readout(string sql,int num,params SqlParameter[] args)
	{
		string ctr;

		SqlConnection ballance_conn=new SqlConnection(constr);                        
		SqlCommand odbc=new SqlCommand(sql,ballance_conn);
		foreach(SqlParameter p in args)
			odbc.Parameters.Add(p);
		odbc.Connection.Open();
		SqlDataReader odr=odbc.ExecuteReader();
		if(odr.Read())
		{
			ctr=odr.GetValue(num).ToString();
			odbc.Connection.Close();
			odbc.Dispose(); 
			return ctr;
		}
		else
		{
			odbc.Connection.Close();
			odbc.Dispose(); 
			return "没有该记录";
		}	
	}

}
