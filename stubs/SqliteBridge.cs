// Stand-in support for System.Data.OleDb and System.Data.SqlClient, which can't be had here
// (Mono's OleDb is not implemented, and there is no SQL Server): the classes in OleDb.cs and
// SqlClient.cs hand on to SQLite through Mono.Data.Sqlite. This file holds what they share:
// the translation of Access / SQL Server SQL into SQLite's, and a reader that returns values in
// the types that the code casts to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Stubs.Sqlite
{
	public abstract class BridgeConnection
	{
		internal SqliteConnection Inner;

		protected BridgeConnection(string file)
		{
			Inner = new SqliteConnection("Data Source=" + file);
		}

		public ConnectionState State
		{
			get { return Inner.State; }
		}

		public void Open()
		{
			Inner.Open();
		}

		public void Close()
		{
			Inner.Close();
		}

		internal static string Part(string connectionString, params string[] keys)
		{
			foreach (string pair in connectionString.Split(';'))
			{
				int eq = pair.IndexOf('=');
				if (eq < 0) continue;
				string key = pair.Substring(0, eq).Trim();
				foreach (string k in keys)
					if (string.Equals(key, k, StringComparison.OrdinalIgnoreCase))
						return pair.Substring(eq + 1).Trim();
			}
			return null;
		}
	}

	public class BridgeParameter
	{
		public string ParameterName;
		public object Value;

		public BridgeParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}
	}

	public abstract class BridgeCommand : IDisposable
	{
		public string CommandText;
		internal BridgeConnection Conn;
		internal abstract IEnumerable<BridgeParameter> Bound { get; }
		// OleDb binds "?" by position, SqlClient binds "@name" by name.
		internal abstract bool Named { get; }

		internal SqliteCommand Build()
		{
			SqliteCommand cmd = Conn.Inner.CreateCommand();
			// Unlike the real providers, which send the text as written, this rewrites the SQL for
			// SQLite first; for inserts Translate reads the table's columns through the
			// connection, so the connection must already be open.
			cmd.CommandText = SqlTranslator.Translate(CommandText, Conn.Inner);
			foreach (BridgeParameter p in Bound)
			{
				SqliteParameter sp = new SqliteParameter();
				if (Named) sp.ParameterName = p.ParameterName;
				sp.Value = p.Value ?? DBNull.Value;
				cmd.Parameters.Add(sp);
			}
			return cmd;
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand cmd = Build())
				return cmd.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			using (BridgeReader r = new BridgeReader(Build()))
				return r.Read() ? r.GetValue(0) : null;
		}

		/// <summary>
		/// The body is empty, unlike the real commands' Dispose; each SqliteCommand from Build is
		/// disposed by the reader or by the ExecuteNonQuery that used it.
		/// </summary>
		public void Dispose()
		{
		}
	}

	/// <summary>Fills DataSets and DataTables from a command, as the data adapters do.</summary>
	public abstract class BridgeAdapter
	{
		internal abstract BridgeCommand Select { get; }

		public int Fill(DataSet ds)
		{
			return Fill(ds, "Table");
		}

		public int Fill(DataSet ds, string table)
		{
			if (!ds.Tables.Contains(table)) ds.Tables.Add(table);
			return Fill(ds.Tables[table]);
		}

		public int Fill(DataTable dt)
		{
			BridgeCommand c = Select;
			bool wasClosed = c.Conn.State != ConnectionState.Open;
			if (wasClosed) c.Conn.Open();
			int n = 0;
			using (BridgeReader r = new BridgeReader(c.Build()))
			{
				for (int i = 0; i < r.FieldCount; i++)
					if (!dt.Columns.Contains(r.GetName(i)))
						dt.Columns.Add(r.GetName(i), r.GetFieldType(i));
				while (r.Read())
				{
					DataRow row = dt.NewRow();
					for (int i = 0; i < r.FieldCount; i++)
						row[r.GetName(i)] = r.GetValue(i);
					dt.Rows.Add(row);
					n++;
				}
			}
			if (wasClosed) c.Conn.Close();
			return n;
		}
	}

	/// <summary>
	/// Reads SQLite rows as Access / SQL Server gave them: int for integers, DateTime for date
	/// columns. The rows are read at once, so a reader that the code leaves open holds no lock.
	/// </summary>
	public class BridgeReader : DbDataReader
	{
		private string[] names;
		private string[] declared;
		private Type[] types;
		private readonly List<object[]> rows = new List<object[]>();
		private int affected;
		private int current = -1;
		private bool closed;
		// the connection that Close() closes too (CommandBehavior.CloseConnection)
		internal BridgeConnection CloseWith;

		public BridgeReader(SqliteCommand cmd)
		{
			using (cmd)
			using (SqliteDataReader inner = cmd.ExecuteReader())
				Load(inner);
		}

		private void Load(SqliteDataReader inner)
		{
			int n = inner.FieldCount;
			names = new string[n];
			declared = new string[n];
			types = new Type[n];
			for (int i = 0; i < n; i++)
			{
				names[i] = inner.GetName(i);
				declared[i] = inner.GetDataTypeName(i);
			}
			while (inner.Read())
			{
				object[] row = new object[n];
				for (int i = 0; i < n; i++)
				{
					row[i] = Value(inner, i);
					if (types[i] == null && row[i] != DBNull.Value) types[i] = row[i].GetType();
				}
				rows.Add(row);
			}
			for (int i = 0; i < n; i++)
				if (types[i] == null) types[i] = Declared(inner, i);
			affected = inner.RecordsAffected;
		}

		private static object Value(SqliteDataReader inner, int i)
		{
			object v;
			try
			{
				v = inner.GetValue(i);
			}
			catch (FormatException)
			{
				// a date column holding text that DateTime.ToString() wrote
				string s = inner.GetString(i);
				DateTime d;
				if (!DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
					d = DateTime.Parse(s, CultureInfo.InvariantCulture);
				return d;
			}
			// SQLite gives every integer as a long; one in int range, such as 42, comes back as an
			// int, while 3000000000 stays a long.
			if (v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue)
				return (int)(long)v;
			return v;
		}

		private static Type Declared(SqliteDataReader inner, int i)
		{
			try
			{
				Type t = inner.GetFieldType(i);
				return t == typeof(long) ? typeof(int) : t;
			}
			catch (Exception)
			{
				return typeof(string);
			}
		}

		public override object GetValue(int i) { return rows[current][i]; }
		public override Type GetFieldType(int i) { return types[i]; }
		public override bool Read() { return ++current < rows.Count; }
		public override void Close() { closed = true; if (CloseWith != null) CloseWith.Close(); }
		/// <summary>
		/// Only the first result set is loaded, so this always answers false, where the real
		/// readers step to the next result set of a batch.
		/// </summary>
		public override bool NextResult() { return false; }
		public override int FieldCount { get { return names.Length; } }
		public override bool HasRows { get { return rows.Count > 0; } }
		public override bool IsClosed { get { return closed; } }
		public override int RecordsAffected { get { return affected; } }
		public override int Depth { get { return 0; } }
		public override object this[int i] { get { return GetValue(i); } }
		public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
		public override string GetName(int i) { return names[i]; }
		public override string GetDataTypeName(int i) { return declared[i]; }
		/// <summary>
		/// Schema tables, GetBytes and GetChars throw here, though the real readers provide them.
		/// </summary>
		public override DataTable GetSchemaTable() { throw new NotSupportedException(); }
		public override bool IsDBNull(int i) { return GetValue(i) == DBNull.Value; }
		public override bool GetBoolean(int i) { return Convert.ToBoolean(GetValue(i)); }
		public override byte GetByte(int i) { return Convert.ToByte(GetValue(i)); }
		public override char GetChar(int i) { return Convert.ToChar(GetValue(i)); }
		public override DateTime GetDateTime(int i) { return Convert.ToDateTime(GetValue(i)); }
		public override decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
		public override double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
		public override float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
		public override Guid GetGuid(int i) { return (Guid)GetValue(i); }
		public override short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
		/// <summary>
		/// The typed getters convert with Convert instead of requiring the stored type, as the real
		/// readers do, so a text "12" gives 12 from GetInt32.
		/// </summary>
		public override int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
		public override long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
		public override string GetString(int i) { return (string)GetValue(i); }
		public override long GetBytes(int i, long o, byte[] b, int bo, int l) { throw new NotSupportedException(); }
		public override long GetChars(int i, long o, char[] b, int bo, int l) { throw new NotSupportedException(); }
		public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

		public override int GetOrdinal(string name)
		{
			for (int i = 0; i < names.Length; i++)
				if (string.Equals(names[i], name, StringComparison.OrdinalIgnoreCase)) return i;
			throw new IndexOutOfRangeException(name);
		}

		public override int GetValues(object[] values)
		{
			int n = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < n; i++) values[i] = GetValue(i);
			return n;
		}
	}

	/// <summary>Rewrites what SQLite does not take of the Access and SQL Server SQL in the code.</summary>
	public static class SqlTranslator
	{
		private const RegexOptions I = RegexOptions.IgnoreCase;

		public static string Translate(string sql, SqliteConnection conn)
		{
			sql = AllToMin(sql);
			sql = TopToLimit(sql);
			sql = Regex.Replace(sql, @"^\s*delete\s+(?!from\b)(\w+)", "delete from $1", I);
			sql = Regex.Replace(sql, @"(\w+)\s+int\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)[^,)]*?PRIMARY\s+KEY(\s+CLUSTERED)?", "$1 integer primary key autoincrement", I);
			sql = Regex.Replace(sql, @"default\s+now\(\)", "default (datetime('now','localtime'))", I);
			sql = Regex.Replace(sql, @"^\s*create\s+index\s+(\w+)\s+on\s+(\w+)", "create index $2_$1 on $2", I);
			return InsertWithoutIdentity(sql, conn);
		}

		// "x<all(select top K c from …)": x below every value of the subquery
		private static string AllToMin(string sql)
		{
			Match m;
			while ((m = Regex.Match(sql, @"([\w.]+)\s*<\s*all\s*\(", I)).Success)
			{
				int open = m.Index + m.Length - 1;
				int close = Closing(sql, open + 1);
				string sub = sql.Substring(open + 1, close - open - 1);
				string col = Regex.Match(sub, @"select\s+(?:top\s+\d+\s+)?([\w.]+)", I).Groups[1].Value;
				col = col.Substring(col.LastIndexOf('.') + 1);
				// For example, x<all(select top 3 id from t) becomes x < (select coalesce(min(id),
				// 9223372036854775807) from (select top 3 id from t)), and TopToLimit then turns
				// the top into limit 3. The coalesce keeps an empty subquery true for any smaller
				// x, as ALL is over no rows.
				sql = sql.Substring(0, m.Index) + m.Groups[1].Value + " < (select coalesce(min(" + col + "), 9223372036854775807) from (" + sub + "))" + sql.Substring(close + 1);
			}
			return sql;
		}

		// "select top N …" becomes "select … limit N", at the end of its own (sub)query
		private static string TopToLimit(string sql)
		{
			Match m;
			while ((m = Regex.Match(sql, @"select\s+top\s+(\d+)\s+", I)).Success)
			{
				int end = Closing(sql, m.Index + m.Length);
				string rest = sql.Substring(m.Index + m.Length, end - m.Index - m.Length).TrimEnd();
				if (rest.EndsWith(";")) rest = rest.Substring(0, rest.Length - 1);
				sql = sql.Substring(0, m.Index) + "select " + rest + " limit " + m.Groups[1].Value + sql.Substring(end);
			}
			return sql;
		}

		// index of the ")" that closes the level at start, or the end of the text
		private static int Closing(string sql, int start)
		{
			int depth = 0;
			bool quoted = false;
			for (int i = start; i < sql.Length; i++)
			{
				char c = sql[i];
				if (c == '\'') quoted = !quoted;
				else if (quoted) continue;
				else if (c == '(') depth++;
				else if (c == ')' && depth-- == 0) return i;
			}
			return sql.Length;
		}

		// "insert into T values(…)" that leaves out T's identity column (its primary key)
		private static string InsertWithoutIdentity(string sql, SqliteConnection conn)
		{
			Match m = Regex.Match(sql, @"^\s*insert\s+into\s+(\w+)\s+values\s*\(", I);
			if (!m.Success) return sql;
			int close = Closing(sql, m.Index + m.Length);
			int values = 1;
			int depth = 0;
			bool quoted = false;
			for (int i = m.Index + m.Length; i < close; i++)
			{
				char c = sql[i];
				if (c == '\'') quoted = !quoted;
				else if (quoted) continue;
				else if (c == '(') depth++;
				else if (c == ')') depth--;
				else if (c == ',' && depth == 0) values++;
			}
			List<string> columns = new List<string>();
			string identity = null;
			using (SqliteCommand cmd = conn.CreateCommand())
			{
				cmd.CommandText = "pragma table_info(" + m.Groups[1].Value + ")";
				using (SqliteDataReader r = cmd.ExecuteReader())
					while (r.Read())
					{
						columns.Add(r.GetString(1));
						if (Convert.ToInt32(r.GetValue(5)) > 0) identity = r.GetString(1);
					}
			}
			// For example, T(id primary key, a, b) with values(1,2) counts 2 values against 3
			// columns and becomes insert into T (a,b) values(1,2); any other count is left as
			// written.
			if (columns.Count != values + 1 || identity == null) return sql;
			columns.Remove(identity);
			return sql.Substring(0, m.Index) + "insert into " + m.Groups[1].Value + " (" + string.Join(",", columns.ToArray()) + ") values(" + sql.Substring(m.Index + m.Length);
		}
	}
}
