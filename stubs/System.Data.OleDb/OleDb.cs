// Stand-in for System.Data.OleDb with the Jet/Access provider (provider=Microsoft.Jet.OLEDB.4.0),
// which Mono does not implement: the work is handed to SQLite through Mono.Data.Sqlite.
// Only the members the site calls exist. Where the site relies on Jet, it behaves as Jet does:
// the data source file must exist; `?` and `@name`
// markers take the parameters by position; `TOP n` works; year() works; integers come back as
// Int32; DATETIME columns come back as DateTime and are stored as 'yyyy-MM-dd HH:mm:ss' (bound
// values and quoted literals that are dates are rewritten so), so ORDER BY orders by time.
// Results are read in full when a command runs, so an open reader holds no SQLite lock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public enum OleDbType { Char, Date, DBDate, Integer, LongVarWChar, VarChar, VarWChar }

	public class OleDbException : Exception
	{
		public OleDbException(string message, Exception inner) : base(message, inner) { }
	}

	public class OleDbConnection
	{
		internal SqliteConnection Db;
		string file;

		static OleDbConnection() { SqliteFunction.RegisterFunction(typeof(JetYear)); }

		public OleDbConnection(string connectionString)
		{
			foreach (string part in connectionString.Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq > 0 && part.Substring(0, eq).Replace(" ", "").ToLowerInvariant() == "datasource")
					file = part.Substring(eq + 1).Trim().Replace('\\', '/');
			}
		}

		public void Open()
		{
			if (Db != null) return;
			string path = Path.GetFullPath(file);
			if (!File.Exists(path)) throw new OleDbException("Could not find file '" + file + "'.", null);
			Db = new SqliteConnection("Data Source=" + path);
			Db.Open();
			using (SqliteCommand c = Db.CreateCommand())
			{
				c.CommandText = "PRAGMA busy_timeout=30000";
				c.ExecuteNonQuery();
			}
		}

		public void Close()
		{
			if (Db != null) Db.Close();
			Db = null;
		}
	}

	public class OleDbParameter
	{
		public string ParameterName { get; set; }
		public object Value { get; set; }

		public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }
		public OleDbParameter(string name, OleDbType type) : this(name, (object)null) { }
		public OleDbParameter(string name, OleDbType type, int size) : this(name, (object)null) { }
		public OleDbParameter(string name, OleDbType type, int size, ParameterDirection direction, bool isNullable,
			byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value) : this(name, value) { }
	}

	public class OleDbParameterCollection : List<OleDbParameter>
	{
		public new OleDbParameter Add(OleDbParameter p) { base.Add(p); return p; }
		public OleDbParameter AddWithValue(string name, object value) { return Add(new OleDbParameter(name, value)); }
		public OleDbParameter this[string name]
		{
			get { return Find(p => string.Equals(p.ParameterName, name, StringComparison.OrdinalIgnoreCase)); }
		}
	}

	public class OleDbCommand
	{
		public string CommandText { get; set; }
		public CommandType CommandType { get; set; }
		public OleDbConnection Connection { get; set; }
		public OleDbParameterCollection Parameters { get; private set; }

		public OleDbCommand() : this(null, null) { }
		public OleDbCommand(string sql) : this(sql, null) { }
		public OleDbCommand(string sql, OleDbConnection connection)
		{
			CommandText = sql;
			Connection = connection;
			Parameters = new OleDbParameterCollection();
		}

		public int ExecuteNonQuery()
		{
			int affected;
			Run(0, 0, out affected);
			return affected;
		}

		public object ExecuteScalar()
		{
			int affected;
			DataTable t = Run(0, 0, out affected);
			return t.Rows.Count > 0 && t.Columns.Count > 0 ? t.Rows[0][0] : null;
		}

		public OleDbDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }

		public OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			int affected;
			DataTable t = Run(0, 0, out affected);
			return new OleDbDataReader(t, (behavior & CommandBehavior.CloseConnection) != 0 ? Connection : null);
		}

		public void Dispose() { }

		// Runs the statement (opening the connection for the time of it if it is closed) and reads
		// rows skip .. skip+take-1 (take 0: all) into a table.
		internal DataTable Run(int skip, int take, out int affected)
		{
			bool opened = Connection.Db == null;
			if (opened) Connection.Open();
			try
			{
				using (SqliteCommand c = Connection.Db.CreateCommand())
				{
					c.CommandText = Jet.Sql(CommandText, Parameters, c.Parameters);
					using (SqliteDataReader r = c.ExecuteReader())
					{
						DataTable t = Jet.Read(r, skip, take);
						affected = r.RecordsAffected;
						return t;
					}
				}
			}
			catch (SqliteException e) { throw new OleDbException(e.Message, e); }
			finally { if (opened) Connection.Close(); }
		}
	}

	// Rows already read in full; enumerable (as DataRowViews) so it can be a DataSource.
	public class OleDbDataReader : IEnumerable
	{
		DataTable table;
		OleDbConnection closeWith;
		int row = -1;

		internal OleDbDataReader(DataTable t, OleDbConnection closeWith) { table = t; this.closeWith = closeWith; }

		public bool Read() { return ++row < table.Rows.Count; }
		public bool HasRows { get { return table.Rows.Count > 0; } }
		public object this[string name] { get { return table.Rows[row][name]; } }
		public void Close() { if (closeWith != null) closeWith.Close(); }
		public IEnumerator GetEnumerator() { return table.DefaultView.GetEnumerator(); }
	}

	public class OleDbDataAdapter
	{
		public OleDbCommand SelectCommand { get; set; }

		public OleDbDataAdapter() { }
		public OleDbDataAdapter(OleDbCommand select) { SelectCommand = select; }
		public OleDbDataAdapter(string sql, OleDbConnection connection) { SelectCommand = new OleDbCommand(sql, connection); }

		public int Fill(DataSet ds, string table) { return Fill(ds, 0, 0, table); }

		public int Fill(DataSet ds, int start, int max, string table)
		{
			int affected;
			DataTable t = SelectCommand.Run(start, max, out affected);
			DataTable old = ds.Tables[table];
			if (old == null)
			{
				t.TableName = table;
				ds.Tables.Add(t);
			}
			else old.Merge(t, false, MissingSchemaAction.Add);
			return t.Rows.Count;
		}

		public void Dispose() { }
	}

	// Jet's Year(); it returns text, as the code compares it with quoted years: year(col)='2005'.
	[SqliteFunction(Name = "year", Arguments = 1, FuncType = FunctionType.Scalar)]
	class JetYear : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			DateTime d;
			return Jet.Date(Convert.ToString(args[0], CultureInfo.InvariantCulture), out d) ? d.Year.ToString(CultureInfo.InvariantCulture) : null;
		}
	}

	static class Jet
	{
		static readonly Regex DateText = new Regex(@"^\s*\d{1,4}[-/]\d{1,2}[-/]\d{1,4}(\s.*)?$", RegexOptions.Singleline);
		static readonly Regex Top = new Regex(@"\Gselect(\s+distinct)?\s+top\s+(\d+)\b", RegexOptions.IgnoreCase);

		internal static bool Date(string s, out DateTime d)
		{
			return DateTime.TryParse(s, out d) || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
		}

		// A DateTime, or a string holding a date, as 'yyyy-MM-dd HH:mm:ss'; anything else unchanged.
		static object Value(object v)
		{
			DateTime d;
			string s = v as string;
			if (s != null && DateText.IsMatch(s) && Date(s, out d)) v = d;
			return v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : v ?? DBNull.Value;
		}

		static bool Word(string q, int i) { return i >= 0 && (char.IsLetterOrDigit(q[i]) || q[i] == '_'); }

		// Jet SQL to SQLite: markers bound by position, TOP n to LIMIT n, date literals normalized.
		internal static string Sql(string q, List<OleDbParameter> ps, SqliteParameterCollection bind)
		{
			StringBuilder b = new StringBuilder();
			Dictionary<int, string> limit = new Dictionary<int, string>();
			int depth = 0, n = 0;
			string l;
			for (int i = 0; i < q.Length; i++)
			{
				char c = q[i];
				Match m;
				if (c == '\'')
				{
					int j = i + 1;
					while (j < q.Length && (q[j] != '\'' || j + 1 < q.Length && q[j + 1] == '\'')) j += q[j] == '\'' ? 2 : 1;
					if (j >= q.Length) { b.Append(q, i, q.Length - i); break; }
					string s = q.Substring(i + 1, j - i - 1), v = (string)Value(s);
					b.Append(v == s ? q.Substring(i, j - i + 1) : "'" + v + "'");
					i = j;
				}
				else if (c == '?' || c == '@')
				{
					if (c == '@') while (i + 1 < q.Length && (char.IsLetterOrDigit(q[i + 1]) || q[i + 1] == '_')) i++;
					if (n >= ps.Count) throw new OleDbException("No value given for one or more required parameters.", null);
					bind.AddWithValue("@p" + n, Value(ps[n].Value));
					b.Append("@p" + n++);
				}
				else if ((c == 's' || c == 'S') && !Word(q, i - 1) && (m = Top.Match(q, i)).Success)
				{
					b.Append("select").Append(m.Groups[1].Value).Append(' ');
					limit[depth] = m.Groups[2].Value;
					i += m.Length - 1;
				}
				else
				{
					if (c == '(') depth++;
					if (c == ')')
					{
						if (limit.TryGetValue(depth, out l)) { b.Append(" limit " + l); limit.Remove(depth); }
						depth--;
					}
					b.Append(c);
				}
			}
			return limit.TryGetValue(0, out l) ? b.ToString().TrimEnd(' ', '\t', '\r', '\n', ';') + " limit " + l : b.ToString();
		}

		// The rows as a table: integer values as Int32, DATETIME columns as DateTime, REAL as Double.
		internal static DataTable Read(SqliteDataReader r, int skip, int take)
		{
			int n = r.FieldCount;
			bool[] date = new bool[n];
			for (int k = 0; k < n; k++)
			{
				string decl = r.GetDataTypeName(k).ToUpperInvariant();
				date[k] = decl.Contains("DATE") || decl.Contains("TIME");
			}
			List<object[]> rows = new List<object[]>();
			for (int i = 0; (take == 0 || i < skip + take) && r.Read(); i++)
			{
				if (i < skip) continue;
				object[] row = new object[n];
				for (int k = 0; k < n; k++)
				{
					DateTime d;
					string s = null;
					if (r.IsDBNull(k)) row[k] = DBNull.Value;
					else if (!date[k]) row[k] = r.GetValue(k);
					else
					{
						try { s = r.GetString(k); } catch (InvalidCastException) { }
						row[k] = s != null && Date(s, out d) ? (object)d : DBNull.Value;
					}
				}
				rows.Add(row);
			}
			DataTable t = new DataTable();
			for (int k = 0; k < n; k++)
			{
				Type type = null;
				bool ints = true;
				foreach (object[] row in rows)
				{
					object v = row[k];
					if (v == DBNull.Value) continue;
					if (!(v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue)) ints = false;
					type = type == null || type == v.GetType() ? v.GetType() : typeof(object);
				}
				string decl = r.GetDataTypeName(k).ToUpperInvariant();
				if (date[k]) type = typeof(DateTime);
				else if (ints && (type != null || decl.Contains("INT"))) type = typeof(int);
				else if (type == typeof(float)) type = typeof(double);
				string name = r.GetName(k);
				while (t.Columns.Contains(name)) name += "1";
				t.Columns.Add(name, type ?? typeof(string));
			}
			foreach (object[] row in rows) t.Rows.Add(row);
			return t;
		}
	}
}
