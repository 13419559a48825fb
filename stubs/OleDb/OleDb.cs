// Stand-in for System.Data.OleDb, which Mono does not implement ("OleDb is not implemented").
// It declares only the types and members the project calls and hands the work to
// Mono.Data.Sqlite. The SQL passes through as it is, except what SQLite lacks:
// "select top N ..." becomes "select ... limit N", "BACKUP DATABASE <name> TO DISK = '<path>'"
// becomes "VACUUM INTO '<path>'" (over an existing file; an empty path is refused), and
// positional "?" parameters become SQLite parameters.
using System.Collections;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>
	/// Holds only two members, with the values the real OleDbType gives them.
	/// </summary>
	public enum OleDbType
	{
		Binary = 128,
		VarChar = 200
	}

	public sealed class OleDbConnection : DbConnection
	{
		internal readonly SqliteConnection Inner;

		public OleDbConnection()
			: this("")
		{
		}

		/// <summary>
		/// The string goes to SQLite unchanged; the real class hands it to the OLE DB provider
		/// named in it.
		/// </summary>
		public OleDbConnection(string connectionString)
		{
			Inner = new SqliteConnection(connectionString);
		}

		public override string ConnectionString
		{
			get { return Inner.ConnectionString; }
			set { Inner.ConnectionString = value; }
		}

		public override string Database { get { return Inner.Database; } }
		public override string DataSource { get { return Inner.DataSource; } }
		public override string ServerVersion { get { return Inner.ServerVersion; } }
		public override ConnectionState State { get { return Inner.State; } }

		public override void ChangeDatabase(string databaseName)
		{
			Inner.ChangeDatabase(databaseName);
		}

		public override void Open()
		{
			Inner.Open();
		}

		public override void Close()
		{
			Inner.Close();
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return Inner.BeginTransaction(isolationLevel);
		}

		protected override DbCommand CreateDbCommand()
		{
			return new OleDbCommand("", this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Inner.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	public sealed class OleDbParameter : DbParameter
	{
		public OleDbParameter(string name, OleDbType type, int size)
		{
			ParameterName = name;
			OleDbType = type;
			Size = size;
		}

		/// <summary>
		/// OleDbType and Size are stored but never used when binding. Setting OleDbType doesn't
		/// change DbType here, as it does in the real class.
		/// </summary>
		public OleDbType OleDbType { get; set; }
		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; }
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override object Value { get; set; }

		public override void ResetDbType()
		{
		}
	}

	public sealed class OleDbParameterCollection : DbParameterCollection
	{
		private readonly ArrayList items = new ArrayList();

		public OleDbParameter Add(string name, OleDbType type, int size)
		{
			OleDbParameter parameter = new OleDbParameter(name, type, size);
			items.Add(parameter);
			return parameter;
		}

		public override int Count { get { return items.Count; } }
		public override object SyncRoot { get { return items.SyncRoot; } }

		/// <summary>
		/// Accepts any object; the real collection throws unless it is given an OleDbParameter.
		/// </summary>
		public override int Add(object value)
		{
			return items.Add(value);
		}

		public override void AddRange(Array values)
		{
			items.AddRange(values);
		}

		public override void Clear()
		{
			items.Clear();
		}

		public override bool Contains(object value)
		{
			return items.Contains(value);
		}

		public override bool Contains(string value)
		{
			return IndexOf(value) >= 0;
		}

		public override void CopyTo(Array array, int index)
		{
			items.CopyTo(array, index);
		}

		public override IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		public override int IndexOf(object value)
		{
			return items.IndexOf(value);
		}

		public override int IndexOf(string parameterName)
		{
			for (int i = 0; i < items.Count; i++)
			{
				if (((DbParameter)items[i]).ParameterName == parameterName)
				{
					return i;
				}
			}
			return -1;
		}

		public override void Insert(int index, object value)
		{
			items.Insert(index, value);
		}

		public override void Remove(object value)
		{
			items.Remove(value);
		}

		public override void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public override void RemoveAt(string parameterName)
		{
			items.RemoveAt(IndexOf(parameterName));
		}

		protected override DbParameter GetParameter(int index)
		{
			return (DbParameter)items[index];
		}

		protected override DbParameter GetParameter(string parameterName)
		{
			return (DbParameter)items[IndexOf(parameterName)];
		}

		protected override void SetParameter(int index, DbParameter value)
		{
			items[index] = value;
		}

		protected override void SetParameter(string parameterName, DbParameter value)
		{
			items[IndexOf(parameterName)] = value;
		}
	}

	public sealed class OleDbCommand : DbCommand
	{
		private static readonly Regex Top = new Regex(@"^\s*select\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
		private static readonly Regex Backup = new Regex(@"^\s*BACKUP\s+DATABASE\s+\S+\s+TO\s+DISK\s*=\s*('(?:[^']|'')*')\s*;?\s*$", RegexOptions.IgnoreCase);

		private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();
		private OleDbConnection connection;

		public OleDbCommand()
		{
		}

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			CommandText = cmdText;
			this.connection = connection;
		}

		public override string CommandText { get; set; }
		public override int CommandTimeout { get; set; }
		/// <summary>
		/// CommandTimeout starts at 0 rather than 30, and CommandType at no defined member rather
		/// than Text; neither value reaches SQLite.
		/// </summary>
		public override CommandType CommandType { get; set; }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }

		public new OleDbConnection Connection
		{
			get { return connection; }
			set { connection = value; }
		}

		public new OleDbParameterCollection Parameters
		{
			get { return parameters; }
		}

		protected override DbConnection DbConnection
		{
			get { return connection; }
			set { connection = (OleDbConnection)value; }
		}

		protected override DbParameterCollection DbParameterCollection
		{
			get { return parameters; }
		}

		/// <summary>
		/// The transaction is kept here but never passed to the SQLite command.
		/// </summary>
		protected override DbTransaction DbTransaction { get; set; }

		/// <summary>Rewrites what SQLite lacks and binds the positional parameters.</summary>
		private SqliteCommand CreateInner()
		{
			string sql = CommandText;
			Match top = Top.Match(sql);
			if (top.Success)
			{
				// For example, "select top 5 * from T order by Id desc;" becomes "select * from T
				// order by Id desc limit 5".
				sql = "select " + sql.Substring(top.Length).TrimEnd().TrimEnd(';') + " limit " + top.Groups[1].Value;
			}
			Match backup = Backup.Match(sql);
			if (backup.Success)
			{
				// SQL Server refuses an empty file name and writes into a file that exists; VACUUM INTO
				// takes the first for a temporary file and refuses the second.
				string path = backup.Groups[1].Value.Substring(1, backup.Groups[1].Length - 2).Replace("''", "'");
				if (path.Trim().Length == 0)
				{
					throw new SqliteException("BACKUP DATABASE needs a file name");
				}
				if (File.Exists(path))
				{
					File.Delete(path);
				}
				sql = "VACUUM INTO " + backup.Groups[1].Value;
			}
			// A null connection throws NullReferenceException here, where the real command throws
			// InvalidOperationException.
			SqliteCommand inner = new SqliteCommand(NameParameters(sql), connection.Inner);
			for (int i = 0; i < parameters.Count; i++)
			{
				object value = parameters[i].Value;
				inner.Parameters.Add(new SqliteParameter("@p" + i, value ?? DBNull.Value));
			}
			return inner;
		}

		/// <summary>Turns each "?" outside quotes into @p0, @p1, ... in order.</summary>
		private static string NameParameters(string sql)
		{
			StringBuilder named = new StringBuilder();
			bool quoted = false;
			int n = 0;
			foreach (char c in sql)
			{
				if (c == '\'')
				{
					quoted = !quoted;
				}
				if (c == '?' && !quoted)
				{
					named.Append("@p").Append(n++);
				}
				else
				{
					named.Append(c);
				}
			}
			return named.ToString();
		}

		/// <summary>
		/// Does nothing, unlike the real Cancel.
		/// </summary>
		public override void Cancel()
		{
		}

		public override int ExecuteNonQuery()
		{
			using (SqliteCommand inner = CreateInner())
			{
				return inner.ExecuteNonQuery();
			}
		}

		public override object ExecuteScalar()
		{
			using (SqliteCommand inner = CreateInner())
			{
				return inner.ExecuteScalar();
			}
		}

		public new OleDbDataReader ExecuteReader()
		{
			return ExecuteReader(CommandBehavior.Default);
		}

		public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			return new OleDbDataReader(CreateInner().ExecuteReader(behavior));
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			return ExecuteReader(behavior);
		}

		/// <summary>
		/// Does nothing; the real Prepare prepares the command on the provider.
		/// </summary>
		public override void Prepare()
		{
		}

		protected override DbParameter CreateDbParameter()
		{
			return new OleDbParameter("", OleDbType.VarChar, 0);
		}
	}

	public sealed class OleDbDataReader : DbDataReader
	{
		private readonly SqliteDataReader inner;

		internal OleDbDataReader(SqliteDataReader inner)
		{
			this.inner = inner;
		}

		public override object this[int ordinal] { get { return inner.GetValue(ordinal); } }
		public override object this[string name] { get { return inner.GetValue(GetOrdinal(name)); } }
		public override int Depth { get { return inner.Depth; } }
		public override int FieldCount { get { return inner.FieldCount; } }
		public override bool HasRows { get { return inner.HasRows; } }
		public override bool IsClosed { get { return inner.IsClosed; } }
		public override int RecordsAffected { get { return inner.RecordsAffected; } }

		/// <summary>Column names match without regard to case, as OLE DB's do.</summary>
		public override int GetOrdinal(string name)
		{
			for (int i = 0; i < inner.FieldCount; i++)
			{
				if (string.Equals(inner.GetName(i), name, StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			throw new IndexOutOfRangeException(name);
		}

		public override bool Read() { return inner.Read(); }
		public override bool NextResult() { return inner.NextResult(); }
		public override void Close() { inner.Close(); }
		public override DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
		public override bool GetBoolean(int ordinal) { return inner.GetBoolean(ordinal); }
		public override byte GetByte(int ordinal) { return inner.GetByte(ordinal); }
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override char GetChar(int ordinal) { return inner.GetChar(ordinal); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
		public override DateTime GetDateTime(int ordinal) { return inner.GetDateTime(ordinal); }
		public override decimal GetDecimal(int ordinal) { return inner.GetDecimal(ordinal); }
		public override double GetDouble(int ordinal) { return inner.GetDouble(ordinal); }
		public override Type GetFieldType(int ordinal) { return inner.GetFieldType(ordinal); }
		public override float GetFloat(int ordinal) { return inner.GetFloat(ordinal); }
		public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
		public override short GetInt16(int ordinal) { return inner.GetInt16(ordinal); }
		/// <summary>
		/// Converts any value, for example a SQLite long or the text "12"; the real reader throws
		/// InvalidCastException unless the column holds a 32-bit integer.
		/// </summary>
		public override int GetInt32(int ordinal) { return Convert.ToInt32(inner.GetValue(ordinal)); }
		public override long GetInt64(int ordinal) { return inner.GetInt64(ordinal); }
		public override string GetName(int ordinal) { return inner.GetName(ordinal); }
		/// <summary>
		/// A null column gives "" here, where the real reader throws.
		/// </summary>
		public override string GetString(int ordinal) { return Convert.ToString(inner.GetValue(ordinal)); }
		public override object GetValue(int ordinal) { return inner.GetValue(ordinal); }
		public override int GetValues(object[] values) { return inner.GetValues(values); }
		public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
		public override IEnumerator GetEnumerator() { return ((IEnumerable)inner).GetEnumerator(); }
	}

	public sealed class OleDbDataAdapter : DbDataAdapter
	{
		public OleDbDataAdapter()
		{
		}

		public OleDbDataAdapter(OleDbCommand selectCommand)
		{
			SelectCommand = selectCommand;
		}

		public new OleDbCommand SelectCommand
		{
			get { return (OleDbCommand)((IDbDataAdapter)this).SelectCommand; }
			set { ((IDbDataAdapter)this).SelectCommand = value; }
		}
	}
}
