// Stand-in for System.Data.SqlClient (no SQL Server here): only the members that the shop and
// the domain site call, handing on to SQLite (SqliteBridge.cs). The database name of the
// connection string ("Initial Catalog" or "database") is a file of that name in the
// application's App_Data folder; server, user and password are ignored.
using System.Collections.Generic;
using System.IO;
using System.Web;
using Stubs.Sqlite;

namespace System.Data.SqlClient
{
	public class SqlConnection : BridgeConnection
	{
		public SqlConnection(string connectionString)
			: base(Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", Part(connectionString, "Initial Catalog", "database")))
		{
		}
	}

	public class SqlParameter : BridgeParameter
	{
		public SqlParameter(string name, object value) : base(name, value)
		{
		}
	}

	public class SqlParameterCollection : List<SqlParameter>
	{
		public SqlParameter AddWithValue(string name, object value)
		{
			SqlParameter p = new SqlParameter(name, value);
			Add(p);
			return p;
		}

		public SqlParameter Add(string name, SqlDbType type)
		{
			return AddWithValue(name, null);
		}
	}

	public class SqlDataReader : BridgeReader
	{
		internal SqlDataReader(Mono.Data.Sqlite.SqliteCommand cmd) : base(cmd)
		{
		}
	}

	public class SqlCommand : BridgeCommand
	{
		public readonly SqlParameterCollection Parameters = new SqlParameterCollection();

		public SqlCommand(string sql, SqlConnection conn)
		{
			CommandText = sql;
			Conn = conn;
		}

		public SqlConnection Connection
		{
			get { return (SqlConnection)Conn; }
			set { Conn = value; }
		}

		internal override IEnumerable<BridgeParameter> Bound
		{
			get { return Parameters; }
		}

		internal override bool Named
		{
			get { return true; }
		}

		public SqlDataReader ExecuteReader()
		{
			return new SqlDataReader(Build());
		}

		public SqlDataReader ExecuteReader(CommandBehavior behavior)
		{
			SqlDataReader r = ExecuteReader();
			if (behavior == CommandBehavior.CloseConnection) r.CloseWith = Conn;
			return r;
		}
	}

	public class SqlDataAdapter : BridgeAdapter
	{
		public SqlCommand SelectCommand;

		public SqlDataAdapter(string sql, SqlConnection conn)
		{
			SelectCommand = new SqlCommand(sql, conn);
		}

		internal override BridgeCommand Select
		{
			get { return SelectCommand; }
		}
	}
}
