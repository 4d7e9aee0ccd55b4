// Stand-in for System.Data.OleDb (Mono's throws "OleDb is not implemented"): only the members
// that the news site calls, handing on to SQLite (SqliteBridge.cs). "Data Source" names the
// database file; backslashes in it are read as slashes.
using System.Collections.Generic;
using System.IO;
using Stubs.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection : BridgeConnection
	{
		/// <summary>
		/// Only Data Source is read, and its path is resolved against the process's current
		/// directory; Provider and every other key are ignored, where the real class hands them to
		/// its provider.
		/// </summary>
		public OleDbConnection(string connectionString)
			: base(Path.GetFullPath(Part(connectionString, "Data Source").Replace('\\', '/')))
		{
		}
	}

	public class OleDbParameter : BridgeParameter
	{
		public OleDbParameter(string name, object value) : base(name, value)
		{
		}
	}

	public class OleDbParameterCollection : List<OleDbParameter>
	{
		public OleDbParameter AddWithValue(string name, object value)
		{
			OleDbParameter p = new OleDbParameter(name, value);
			Add(p);
			return p;
		}
	}

	public class OleDbDataReader : BridgeReader
	{
		internal OleDbDataReader(Mono.Data.Sqlite.SqliteCommand cmd) : base(cmd)
		{
		}
	}

	public class OleDbCommand : BridgeCommand
	{
		public readonly OleDbParameterCollection Parameters = new OleDbParameterCollection();

		public OleDbCommand()
		{
		}

		public OleDbCommand(string sql, OleDbConnection conn)
		{
			CommandText = sql;
			Conn = conn;
		}

		public OleDbConnection Connection
		{
			get { return (OleDbConnection)Conn; }
			set { Conn = value; }
		}

		internal override IEnumerable<BridgeParameter> Bound
		{
			get { return Parameters; }
		}

		internal override bool Named
		{
			get { return false; }
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(Build());
		}
	}

	public class OleDbDataAdapter : BridgeAdapter
	{
		public OleDbCommand SelectCommand;

		public OleDbDataAdapter()
		{
		}

		public OleDbDataAdapter(string sql, OleDbConnection conn)
		{
			SelectCommand = new OleDbCommand(sql, conn);
		}

		internal override BridgeCommand Select
		{
			get { return SelectCommand; }
		}
	}
}
