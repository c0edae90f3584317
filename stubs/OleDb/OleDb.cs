// Stand-in for System.Data.OleDb with the Jet provider: Mono's OleDb classes throw in every
// constructor, and Jet cannot be had here. These source types take the framework's place in the
// program's assembly (warning CS0436) and hand the work to SQLite through Mono.Data.Sqlite.
// Only the members the program calls are here; the SQL is translated by JetSql.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public enum OleDbType
	{
		Empty = 0, SmallInt = 2, Integer = 3, Single = 4, Double = 5, Currency = 6, Date = 7, BSTR = 8,
		Boolean = 11, Variant = 12, Decimal = 14, TinyInt = 16, BigInt = 20, Guid = 72, Binary = 128,
		Char = 129, WChar = 130, Numeric = 131, DBDate = 133, DBTime = 134, DBTimeStamp = 135,
		VarChar = 200, LongVarChar = 201, VarWChar = 202, LongVarWChar = 203, VarBinary = 204, LongVarBinary = 205
	}

	public sealed class OleDbError
	{
		internal OleDbError(string sqlState, string message)
		{
			SQLState = sqlState;
			Message = message;
		}

		public string SQLState { get; private set; }
		public string Message { get; private set; }
	}

	public sealed class OleDbErrorCollection : IEnumerable
	{
		readonly List<OleDbError> errors = new List<OleDbError>();

		internal void Add(OleDbError error) { errors.Add(error); }
		public int Count { get { return errors.Count; } }
		public OleDbError this[int index] { get { return errors[index]; } }
		public IEnumerator GetEnumerator() { return errors.GetEnumerator(); }
	}

	public sealed class OleDbException : System.Runtime.InteropServices.ExternalException
	{
		readonly OleDbErrorCollection errors = new OleDbErrorCollection();

		internal OleDbException(string message, int errorCode, string sqlState, Exception inner)
			: base(message, inner)
		{
			HResult = errorCode;
			errors.Add(new OleDbError(sqlState, message));
		}

		public override int ErrorCode { get { return HResult; } }
		public OleDbErrorCollection Errors { get { return errors; } }
	}

	public sealed class OleDbConnection : DbConnection
	{
		internal SqliteConnection Inner;
		string connectionString = string.Empty;

		public OleDbConnection()
		{
		}

		public OleDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public override string ConnectionString
		{
			get { return connectionString; }
			set
			{
				connectionString = value ?? string.Empty;
				if (Inner != null)
				{
					Inner.Dispose();
					Inner = null;
				}
			}
		}

		/// <summary>
		/// The value of one key of a connection string, without quotes; null when absent.
		/// </summary>
		internal static string Get(string connectionString, string key)
		{
			foreach (string part in connectionString.Split(';'))
			{
				int equals = part.IndexOf('=');
				if (equals > 0 && string.Equals(part.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
					return part.Substring(equals + 1).Trim().Trim('"');
			}
			return null;
		}

		/// <summary>
		/// The database file of a connection string; Jet's Windows paths become this system's.
		/// </summary>
		internal static string FilePath(string connectionString)
		{
			return (Get(connectionString, "Data Source") ?? string.Empty).Replace('\\', System.IO.Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// Like Jet, a missing file is an error and is not created, and a file that is no database
		/// or is locked fails here. Share Exclusive locks the file for this connection until it
		/// closes.
		/// </summary>
		public override void Open()
		{
			if (Inner == null)
				Inner = new SqliteConnection("Data Source=" + FilePath(connectionString) + ";Version=3;FailIfMissing=True");
			bool exclusive = (Get(connectionString, "Mode") ?? string.Empty).IndexOf("Exclusive", StringComparison.OrdinalIgnoreCase) >= 0;
			try
			{
				Inner.Open();
				using (SqliteCommand command = new SqliteCommand(exclusive ? "PRAGMA locking_mode=EXCLUSIVE; BEGIN EXCLUSIVE; COMMIT" : "SELECT COUNT(*) FROM sqlite_master", Inner))
					command.ExecuteNonQuery();
			}
			catch (SqliteException e)
			{
				Inner.Close();
				throw JetSql.Error(e);
			}
		}

		public override void Close()
		{
			if (Inner != null)
				Inner.Close();
		}

		public override ConnectionState State
		{
			get { return Inner == null ? ConnectionState.Closed : Inner.State; }
		}

		public override string DataSource { get { return Get(connectionString, "Data Source"); } }
		public override string Database { get { return string.Empty; } }
		/// <summary>
		/// A fixed text, where the real connection reads the version from the provider and throws
		/// while closed.
		/// </summary>
		public override string ServerVersion { get { return "04.00.0000"; } }

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns SQLite's own transaction rather than an OleDbTransaction, and fails with a null
		/// reference before the first Open, where the real connection throws
		/// InvalidOperationException while closed.
		/// </summary>
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return Inner.BeginTransaction(isolationLevel);
		}

		protected override DbCommand CreateDbCommand()
		{
			return new OleDbCommand(string.Empty, this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && Inner != null)
			{
				Inner.Dispose();
				Inner = null;
			}
			base.Dispose(disposing);
		}
	}

	public sealed class OleDbParameter : DbParameter
	{
		OleDbType type = OleDbType.VarWChar;
		bool typeSet;

		public OleDbParameter()
		{
		}

		public OleDbParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}

		public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn)
		{
			ParameterName = name;
			OleDbType = dataType;
			Size = size;
			SourceColumn = srcColumn;
		}

		/// <summary>
		/// Precision and scale are taken but not stored by either of these constructors, unlike the
		/// real OleDbParameter, which sets its Precision and Scale from them.
		/// </summary>
		public OleDbParameter(string parameterName, OleDbType dbType, int size, ParameterDirection direction, bool isNullable,
			byte precision, byte scale, string srcColumn, DataRowVersion srcVersion, object value)
			: this(parameterName, dbType, size, srcColumn)
		{
			Direction = direction;
			IsNullable = isNullable;
			SourceVersion = srcVersion;
			Value = value;
		}

		public OleDbParameter(string parameterName, OleDbType dbType, int size, ParameterDirection direction,
			byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, bool sourceColumnNullMapping, object value)
			: this(parameterName, dbType, size, sourceColumn)
		{
			Direction = direction;
			SourceVersion = sourceVersion;
			SourceColumnNullMapping = sourceColumnNullMapping;
			Value = value;
		}

		public OleDbType OleDbType
		{
			get { return type; }
			set { type = value; typeSet = true; }
		}

		/// <summary>
		/// Only Integer, Double, Boolean, Date or DBDate and Variant map to a DbType of their own;
		/// every other type reads as String, and any other DbType that is set becomes VarWChar,
		/// unlike the real parameter, which maps each type, such as BigInt to Int64.
		/// </summary>
		public override DbType DbType
		{
			get
			{
				switch (type)
				{
					case OleDbType.Integer: return DbType.Int32;
					case OleDbType.Double: return DbType.Double;
					case OleDbType.Boolean: return DbType.Boolean;
					case OleDbType.Date: case OleDbType.DBDate: return DbType.DateTime;
					case OleDbType.Variant: return DbType.Object;
					default: return DbType.String;
				}
			}
			set
			{
				OleDbType = value == DbType.Int32 ? OleDbType.Integer : value == DbType.Double ? OleDbType.Double
					: value == DbType.Boolean ? OleDbType.Boolean : value == DbType.DateTime ? OleDbType.Date
					: value == DbType.Object ? OleDbType.Variant : OleDbType.VarWChar;
			}
		}

		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
		public override object Value { get; set; }

		public override void ResetDbType()
		{
			type = OleDbType.VarWChar;
			typeSet = false;
		}

		/// <summary>
		/// The value converted as the provider converts it for the declared type; dates are stored
		/// as the text NOW() gives, booleans as 1 and 0.
		/// </summary>
		internal object SqliteValue()
		{
			object value = Value;
			if (value == null || value is DBNull)
				return DBNull.Value;
			if (typeSet)
			{
				switch (type)
				{
					case OleDbType.Integer: value = Convert.ToInt32(value); break;
					case OleDbType.Double: value = Convert.ToDouble(value); break;
					case OleDbType.Boolean: value = Convert.ToBoolean(value); break;
					case OleDbType.Date: case OleDbType.DBDate: value = Convert.ToDateTime(value); break;
				}
			}
			if (value is DateTime)
				return ((DateTime)value).ToString(JetSql.DateFormat, CultureInfo.InvariantCulture);
			if (value is bool)
				return (bool)value ? 1 : 0;
			return value;
		}
	}

	public sealed class OleDbParameterCollection : DbParameterCollection
	{
		readonly List<OleDbParameter> items = new List<OleDbParameter>();

		public OleDbParameter Add(OleDbParameter value)
		{
			items.Add(value);
			return value;
		}

		public void AddRange(OleDbParameter[] values) { items.AddRange(values); }

		public new OleDbParameter this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		/// <summary>
		/// A name that is not in the list makes IndexOf give -1 and the list throw
		/// ArgumentOutOfRangeException, where the real collection throws IndexOutOfRangeException.
		/// </summary>
		public new OleDbParameter this[string parameterName]
		{
			get { return items[IndexOf(parameterName)]; }
			set { items[IndexOf(parameterName)] = value; }
		}

		public override int Count { get { return items.Count; } }
		public override object SyncRoot { get { return items; } }
		public override int Add(object value) { items.Add((OleDbParameter)value); return items.Count - 1; }
		public override void AddRange(Array values) { foreach (object value in values) Add(value); }
		public override void Clear() { items.Clear(); }
		public override bool Contains(object value) { return items.Contains(value as OleDbParameter); }
		public override bool Contains(string value) { return IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
		public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		public override int IndexOf(object value) { return items.IndexOf(value as OleDbParameter); }
		public override int IndexOf(string parameterName) { return items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)); }
		public override void Insert(int index, object value) { items.Insert(index, (OleDbParameter)value); }
		public override void Remove(object value) { items.Remove(value as OleDbParameter); }
		public override void RemoveAt(int index) { items.RemoveAt(index); }
		public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
		protected override DbParameter GetParameter(int index) { return items[index]; }
		protected override DbParameter GetParameter(string parameterName) { return this[parameterName]; }
		protected override void SetParameter(int index, DbParameter value) { items[index] = (OleDbParameter)value; }
		protected override void SetParameter(string parameterName, DbParameter value) { this[parameterName] = (OleDbParameter)value; }
	}

	public sealed class OleDbCommand : DbCommand
	{
		readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand()
		{
		}

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			CommandText = cmdText;
			Connection = connection;
		}

		public override string CommandText { get; set; }
		/// <summary>
		/// The timeout and command type are stored only and never reach SQLite, so every text runs
		/// as SQL; the real command passes the timeout to the provider and also runs
		/// StoredProcedure and TableDirect commands.
		/// </summary>
		public override int CommandTimeout { get; set; } = 30;
		public override CommandType CommandType { get; set; } = CommandType.Text;
		public new OleDbConnection Connection { get; set; }
		public new OleDbParameterCollection Parameters { get { return parameters; } }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.None;

		protected override DbConnection DbConnection
		{
			get { return Connection; }
			set { Connection = (OleDbConnection)value; }
		}

		protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
		/// <summary>
		/// The transaction set here is stored only, and commands run in whatever transaction their
		/// SQLite connection has, unlike the real command, which throws when its connection has a
		/// pending transaction that the command does not carry.
		/// </summary>
		protected override DbTransaction DbTransaction { get; set; }

		/// <summary>
		/// Cancel and Prepare do nothing here, unlike the real command, which passes both to the
		/// provider.
		/// </summary>
		public override void Cancel()
		{
		}

		public override void Prepare()
		{
		}

		protected override DbParameter CreateDbParameter()
		{
			return new OleDbParameter();
		}

		/// <summary>
		/// The translated command, with as many parameters bound by position as the text has
		/// markers: the text may have been cut shorter than its parameter list.
		/// </summary>
		SqliteCommand Build()
		{
			string text = CommandText ?? string.Empty;
			SqliteCommand command = new SqliteCommand(JetSql.Translate(text), Connection.Inner);
			int markers = JetSql.CountMarkers(text);
			for (int i = 0; i < markers && i < parameters.Count; i++)
				command.Parameters.Add(new SqliteParameter { Value = parameters[i].SqliteValue() });
			return command;
		}

		public override int ExecuteNonQuery()
		{
			using (SqliteCommand command = Build())
			{
				try
				{
					return command.ExecuteNonQuery();
				}
				catch (SqliteException e)
				{
					throw JetSql.Error(e);
				}
			}
		}

		public override object ExecuteScalar()
		{
			using (SqliteCommand command = Build())
			{
				try
				{
					return JetSql.Narrow(command.ExecuteScalar());
				}
				catch (SqliteException e)
				{
					throw JetSql.Error(e);
				}
			}
		}

		public new OleDbDataReader ExecuteReader()
		{
			return (OleDbDataReader)ExecuteDbDataReader(CommandBehavior.Default);
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			SqliteCommand command = Build();
			try
			{
				return new OleDbDataReader(command.ExecuteReader(behavior), command);
			}
			catch (SqliteException e)
			{
				command.Dispose();
				throw JetSql.Error(e);
			}
		}
	}

	/// <summary>
	/// Reads through SQLite's reader, giving Int32 where SQLite gives Int64; closing it also ends
	/// its command.
	/// </summary>
	public sealed class OleDbDataReader : DbDataReader
	{
		readonly DbDataReader reader;
		readonly SqliteCommand command;

		internal OleDbDataReader(DbDataReader reader, SqliteCommand command)
		{
			this.reader = reader;
			this.command = command;
		}

		public override object this[int ordinal] { get { return GetValue(ordinal); } }
		public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
		public override int Depth { get { return reader.Depth; } }
		public override int FieldCount { get { return reader.FieldCount; } }
		public override bool HasRows { get { return reader.HasRows; } }
		public override bool IsClosed { get { return reader.IsClosed; } }
		public override int RecordsAffected { get { return reader.RecordsAffected; } }

		public override void Close()
		{
			reader.Close();
			command.Dispose();
		}

		public override Type GetFieldType(int ordinal)
		{
			Type type = reader.GetFieldType(ordinal);
			return type == typeof(long) ? typeof(int) : type;
		}

		public override object GetValue(int ordinal) { return JetSql.Narrow(reader.GetValue(ordinal)); }

		public override int GetValues(object[] values)
		{
			int count = reader.GetValues(values);
			for (int i = 0; i < count; i++)
				values[i] = JetSql.Narrow(values[i]);
			return count;
		}

		public override bool GetBoolean(int ordinal) { return reader.GetBoolean(ordinal); }
		public override byte GetByte(int ordinal) { return reader.GetByte(ordinal); }
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override char GetChar(int ordinal) { return reader.GetChar(ordinal); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override string GetDataTypeName(int ordinal) { return reader.GetDataTypeName(ordinal); }
		public override DateTime GetDateTime(int ordinal) { return reader.GetDateTime(ordinal); }
		public override decimal GetDecimal(int ordinal) { return reader.GetDecimal(ordinal); }
		public override double GetDouble(int ordinal) { return reader.GetDouble(ordinal); }
		public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
		public override float GetFloat(int ordinal) { return reader.GetFloat(ordinal); }
		public override Guid GetGuid(int ordinal) { return reader.GetGuid(ordinal); }
		public override short GetInt16(int ordinal) { return reader.GetInt16(ordinal); }
		/// <summary>
		/// Converts whatever the column holds, so text or a double is turned into an int, where the
		/// real reader throws InvalidCastException for a column that is not Int32.
		/// </summary>
		public override int GetInt32(int ordinal) { return Convert.ToInt32(reader.GetValue(ordinal)); }
		public override long GetInt64(int ordinal) { return reader.GetInt64(ordinal); }
		public override string GetName(int ordinal) { return reader.GetName(ordinal); }
		public override int GetOrdinal(string name) { return reader.GetOrdinal(name); }
		public override DataTable GetSchemaTable() { return reader.GetSchemaTable(); }
		public override string GetString(int ordinal) { return reader.GetString(ordinal); }
		public override bool IsDBNull(int ordinal) { return reader.IsDBNull(ordinal); }
		public override bool NextResult() { return reader.NextResult(); }
		public override bool Read() { return reader.Read(); }
	}

	public sealed class OleDbRowUpdatedEventArgs : RowUpdatedEventArgs
	{
		public OleDbRowUpdatedEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
			: base(dataRow, command, statementType, tableMapping)
		{
		}

		public new OleDbCommand Command { get { return (OleDbCommand)base.Command; } }
	}

	public delegate void OleDbRowUpdatedEventHandler(object sender, OleDbRowUpdatedEventArgs e);

	public sealed class OleDbDataAdapter : DbDataAdapter
	{
		public event OleDbRowUpdatedEventHandler RowUpdated;

		public new OleDbCommand SelectCommand
		{
			get { return (OleDbCommand)base.SelectCommand; }
			set { base.SelectCommand = value; }
		}

		public new OleDbCommand InsertCommand
		{
			get { return (OleDbCommand)base.InsertCommand; }
			set { base.InsertCommand = value; }
		}

		public new OleDbCommand UpdateCommand
		{
			get { return (OleDbCommand)base.UpdateCommand; }
			set { base.UpdateCommand = value; }
		}

		public new OleDbCommand DeleteCommand
		{
			get { return (OleDbCommand)base.DeleteCommand; }
			set { base.DeleteCommand = value; }
		}

		protected override RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
		{
			return new OleDbRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);
		}

		protected override void OnRowUpdated(RowUpdatedEventArgs value)
		{
			if (RowUpdated != null)
				RowUpdated(this, (OleDbRowUpdatedEventArgs)value);
		}
	}
}
