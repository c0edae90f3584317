/*
 * Owns the in-memory DataSet and OLE DB plumbing for one database file, and offers helpers for
 * pings, locks, raw SQL and file maintenance. DocDB is built with a port and a message handler.
 * Initialize then creates the DataSet, the DBTables set, the parameter types, negative
 * auto-increment keys and RowUpdated handlers for six tables; Terminate undoes these steps and
 * releases what they created. Ping and lock methods store time strings through the Setting table,
 * and the backup and compact methods close the port's connection while they work on the file.
 * AttributeCptLayers bundles five attribute layers over one DBCptLayers and maps an item field to
 * its layer.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Xml.Serialization;

using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Utils;
using Drabetro.TaskMerlin.Columns;





namespace Drabetro.TaskMerlin
{
	#region public class DocDB

	public class DocDB : IDisposable
	{

		internal	DBMsgHandler				MsgHandler;
		public		DSDatabase					DSDatabase;
		internal	OleDbCommand				IdentityCommand;
		public		DBTables					Tables;
		internal    DataValidator				Helper;
		public		bool						RDSError = false;
		public		bool						Refreshed = true;
		public		bool						Repaired = false;
		public		bool						RestartRequired = false;
		/// <summary>
		/// LoadTime and RefreshCheckTime are both set from a single DateTime.Now in
		/// DBTables.LoadData.
		/// </summary>
		public		DateTime					LoadTime;
		public		DateTime					RefreshCheckTime;
		public		string						XMailer = string.Empty;
		public		int							NumberOfUsersLoggedIn = 0;
		public		DBPort						Port;
		private		bool						disposed;



		#region Initialization

		/// <summary>
		/// Only stores the port and the handler; Initialize must run before Tables, DSDatabase or
		/// IdentityCommand can be used.
		/// </summary>
		internal DocDB(DBPort port, DBMsgHandler msgHandler)
		{
			Port			= port;
			MsgHandler		= msgHandler;
		}

		#endregion


		#region Finalization

		~DocDB()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			if (disposed == true)
				return;
		
			Dispose(true);

			GC.SuppressFinalize(this);				
		}

		/// <summary>
		/// Errors from Terminate are swallowed so that disposal still completes and the flag is
		/// set. The finalizer path skips Terminate and only marks the object disposed.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposed == true)
				return;

			if (disposing)
			{
				try
				{
					Terminate();
				}
				catch { }

				Port = null;						
			}

			disposed = true;
		}

		#endregion


	
		#region Initialize / Terminate

		
		/// <summary>
		/// IncludeSchema makes serialization of the DataSet carry its schema along with the data.
		/// </summary>
		private DSDatabase GetDSDatabase()
		{
			DSDatabase ds = new DSDatabase();
			
			ds.DataSetName				= "DSDatabase";
			ds.SchemaSerializationMode	= SchemaSerializationMode.IncludeSchema;

			return ds;
		}

		/// <summary>
		/// Order matters here. Tables must exist before SetTablesParameters reads its adapters, and
		/// IdentityCommand uses Port.Connection, so the port must already hold a connection. The
		/// six tables given negative auto-increment keys are the same six whose RowUpdated events
		/// get handlers below.
		/// </summary>
		internal void Initialize()
		{
			DSDatabase			= GetDSDatabase();
			DSDatabase.Locale	= System.Threading.Thread.CurrentThread.CurrentCulture;

			Tables		= new DBTables(this);
			Helper		= new DataValidator(this);


			SetTablesParameters();

			IdentityCommand = new OleDbCommand("SELECT @@IDENTITY", Port.Connection);

			// With seed -1 and step -1, rows added locally get the keys -1, -2, -3 and so on.
			SetColumnAutoIncrementParameters(DSDatabase.Actor.ActorIDColumn);
			SetColumnAutoIncrementParameters(DSDatabase.Item.ItemIDColumn);
			SetColumnAutoIncrementParameters(DSDatabase.Filter.FilterIDColumn);
			SetColumnAutoIncrementParameters(DSDatabase.Event.EventIDColumn);
			SetColumnAutoIncrementParameters(DSDatabase.Permission.PermissionIDColumn);
			SetColumnAutoIncrementParameters(DSDatabase.Computer.ComputerIDColumn);


			//Create an event handler to come in after the adapter has updated a row.
			#region Register event handler

			Tables.Actor.Adapter.RowUpdated += new OleDbRowUpdatedEventHandler(Tables.Actor.HandleRowUpdated);
			Tables.Item.Adapter.RowUpdated += new OleDbRowUpdatedEventHandler(Tables.Item.HandleRowUpdated);
			Tables.Filter.Adapter.RowUpdated += new OleDbRowUpdatedEventHandler(Tables.Filter.HandleRowUpdated);
			Tables.Event.Adapter.RowUpdated += new OleDbRowUpdatedEventHandler(Tables.Event.HandleRowUpdated);
			Tables.Permission.Adapter.RowUpdated += new OleDbRowUpdatedEventHandler(Tables.Permission.HandleRowUpdated);
			Tables.Computer.Adapter.RowUpdated += new OleDbRowUpdatedEventHandler(Tables.Computer.HandleRowUpdated);

			#endregion


			// The handler is given the database only after setup completes; Terminate clears it
			// first.
			MsgHandler.SetDatabase(this);
		}

		/// <summary>
		/// Undoes Initialize in reverse. Removing handlers with a new delegate works because
		/// delegates compare equal when they point to the same method on the same target. Calling
		/// this without a prior Initialize throws on the null Tables.
		/// </summary>
		internal void Terminate()
		{
			MsgHandler.ClearDatabase(); 


			//Unregister event handler
			#region Unregister event handler

			Tables.Actor.Adapter.RowUpdated -= new OleDbRowUpdatedEventHandler(Tables.Actor.HandleRowUpdated);
			Tables.Item.Adapter.RowUpdated -= new OleDbRowUpdatedEventHandler(Tables.Item.HandleRowUpdated);
			Tables.Filter.Adapter.RowUpdated -= new OleDbRowUpdatedEventHandler(Tables.Filter.HandleRowUpdated);
			Tables.Event.Adapter.RowUpdated -= new OleDbRowUpdatedEventHandler(Tables.Event.HandleRowUpdated);
			Tables.Permission.Adapter.RowUpdated -= new OleDbRowUpdatedEventHandler(Tables.Permission.HandleRowUpdated);
			Tables.Computer.Adapter.RowUpdated -= new OleDbRowUpdatedEventHandler(Tables.Computer.HandleRowUpdated);

			IdentityCommand.Dispose();
			IdentityCommand = null;

			Helper			= null;
			Tables.Dispose();
			Tables			= null;

			DSDatabase.Dispose();
			DSDatabase		= null;

			#endregion
		}

		/// <summary>
		/// Throws if the item insert command types DateCreated as DBDate, which carries a date
		/// without a time of day. The remaining lines switch the listed text and data parameters to
		/// Variant on both the insert and the update command, so any change to a column here must
		/// be made in both.
		/// </summary>
		private void SetTablesParameters()
		{
			if (Tables.Item.Adapter.InsertCommand.Parameters[DSDatabase.Item.DateCreatedColumn.ColumnName].OleDbType == OleDbType.DBDate)
				throw new Exception("Incorrect Date type configured");

			Tables.Item.Adapter.InsertCommand.Parameters[DSDatabase.Item.SummaryColumn.ColumnName].OleDbType				= OleDbType.Variant;
			Tables.Item.Adapter.UpdateCommand.Parameters[DSDatabase.Item.SummaryColumn.ColumnName].OleDbType				= OleDbType.Variant;
			Tables.Item.Adapter.InsertCommand.Parameters[DSDatabase.Item.ContentColumn.ColumnName].OleDbType				= OleDbType.Variant;
			Tables.Item.Adapter.UpdateCommand.Parameters[DSDatabase.Item.ContentColumn.ColumnName].OleDbType				= OleDbType.Variant;
			Tables.Item.Adapter.InsertCommand.Parameters[DSDatabase.Item.ContentTextColumn.ColumnName].OleDbType			= OleDbType.Variant;
			Tables.Item.Adapter.UpdateCommand.Parameters[DSDatabase.Item.ContentTextColumn.ColumnName].OleDbType			= OleDbType.Variant;
			Tables.Item.Adapter.InsertCommand.Parameters[DSDatabase.Item.TagColumn.ColumnName].OleDbType					= OleDbType.Variant;
			Tables.Item.Adapter.UpdateCommand.Parameters[DSDatabase.Item.TagColumn.ColumnName].OleDbType					= OleDbType.Variant;
			Tables.Filter.Adapter.InsertCommand.Parameters[DSDatabase.Filter.NameColumn.ColumnName].OleDbType				= OleDbType.Variant;
			Tables.Filter.Adapter.UpdateCommand.Parameters[DSDatabase.Filter.NameColumn.ColumnName].OleDbType				= OleDbType.Variant;
			Tables.Filter.Adapter.InsertCommand.Parameters[DSDatabase.Filter.DescriptionColumn.ColumnName].OleDbType		= OleDbType.Variant;
			Tables.Filter.Adapter.UpdateCommand.Parameters[DSDatabase.Filter.DescriptionColumn.ColumnName].OleDbType		= OleDbType.Variant;
			Tables.Filter.Adapter.InsertCommand.Parameters[DSDatabase.Filter.QueryColumn.ColumnName].OleDbType				= OleDbType.Variant;
			Tables.Filter.Adapter.UpdateCommand.Parameters[DSDatabase.Filter.QueryColumn.ColumnName].OleDbType				= OleDbType.Variant;
			Tables.Filter.Adapter.InsertCommand.Parameters[DSDatabase.Filter.SortByColumn.ColumnName].OleDbType				= OleDbType.Variant;
			Tables.Filter.Adapter.UpdateCommand.Parameters[DSDatabase.Filter.SortByColumn.ColumnName].OleDbType				= OleDbType.Variant;
			Tables.Filter.Adapter.InsertCommand.Parameters[DSDatabase.Filter.SortByTemplateColumn.ColumnName].OleDbType		= OleDbType.Variant;
			Tables.Filter.Adapter.UpdateCommand.Parameters[DSDatabase.Filter.SortByTemplateColumn.ColumnName].OleDbType		= OleDbType.Variant;
			Tables.Filter.Adapter.InsertCommand.Parameters[DSDatabase.Filter.TemplateColumn.ColumnName].OleDbType			= OleDbType.Variant;
			Tables.Filter.Adapter.UpdateCommand.Parameters[DSDatabase.Filter.TemplateColumn.ColumnName].OleDbType			= OleDbType.Variant;
			Tables.Setting.Adapter.InsertCommand.Parameters[DSDatabase.Setting.DataColumn.ColumnName].OleDbType				= OleDbType.Variant;
			Tables.Setting.Adapter.UpdateCommand.Parameters[DSDatabase.Setting.DataColumn.ColumnName].OleDbType				= OleDbType.Variant;
			Tables.ActorSetting.Adapter.InsertCommand.Parameters[DSDatabase.ActorSetting.DataColumn.ColumnName].OleDbType	= OleDbType.Variant;
			Tables.ActorSetting.Adapter.UpdateCommand.Parameters[DSDatabase.ActorSetting.DataColumn.ColumnName].OleDbType	= OleDbType.Variant;
			Tables.Permission.Adapter.InsertCommand.Parameters[DSDatabase.Permission.DataColumn.ColumnName].OleDbType		= OleDbType.Variant;
			Tables.Permission.Adapter.UpdateCommand.Parameters[DSDatabase.Permission.DataColumn.ColumnName].OleDbType		= OleDbType.Variant;
			Tables.ItemField.Adapter.InsertCommand.Parameters[DSDatabase.ItemField.DataColumn.ColumnName].OleDbType			= OleDbType.Variant;
			Tables.ItemField.Adapter.UpdateCommand.Parameters[DSDatabase.ItemField.DataColumn.ColumnName].OleDbType			= OleDbType.Variant;
			Tables.Actor.Adapter.InsertCommand.Parameters[DSDatabase.Actor.PasswordColumn.ColumnName].OleDbType				= OleDbType.Variant;
			Tables.Actor.Adapter.UpdateCommand.Parameters[DSDatabase.Actor.PasswordColumn.ColumnName].OleDbType			= OleDbType.Variant;
			Tables.Computer.Adapter.InsertCommand.Parameters[DSDatabase.Computer.NameColumn.ColumnName].OleDbType			= OleDbType.Variant;
			Tables.Computer.Adapter.UpdateCommand.Parameters[DSDatabase.Computer.NameColumn.ColumnName].OleDbType			= OleDbType.Variant;
			Tables.Computer.Adapter.InsertCommand.Parameters[DSDatabase.Computer.AddressColumn.ColumnName].OleDbType		= OleDbType.Variant;
			Tables.Computer.Adapter.UpdateCommand.Parameters[DSDatabase.Computer.AddressColumn.ColumnName].OleDbType		= OleDbType.Variant;
			Tables.Computer.Adapter.InsertCommand.Parameters[DSDatabase.Computer.DataColumn.ColumnName].OleDbType			= OleDbType.Variant;
			Tables.Computer.Adapter.UpdateCommand.Parameters[DSDatabase.Computer.DataColumn.ColumnName].OleDbType			= OleDbType.Variant;

		}

		private void SetColumnAutoIncrementParameters(DataColumn column)
		{
			column.AutoIncrementSeed = -1;
			column.AutoIncrementStep = -1;
		}

		#endregion





		/// <summary>
		/// Closes and then reopens the port's connection; any exception gives false, and no error
		/// is reported.
		/// </summary>
		internal bool TryReconnect()
		{
			try
			{
				Port.Connection.Close();
				Port.Connection.Open();
				return true;
			}
			catch 
			{
			}

			return false;
		}

		/// <summary>
		/// Performs the same reconnect as TryReconnect, but a failure goes through
		/// HandleDatabaseError. That method rethrows errors it cannot classify, so this method can
		/// still throw instead of returning false.
		/// </summary>
		public bool RestoreConnection()
		{
			try
			{
				Port.Connection.Close();
				Port.Connection.Open();
				return true;
			}
			catch (Exception e)
			{
				DBError error = HandleDatabaseError(e);
				
				return false;
			}
		}

		/// <summary>
		/// Classifies the exception with DBErrors. Unknown is rethrown as is; any other kind is
		/// passed to network recovery, and the possibly changed kind is returned.
		/// </summary>
		private DBError HandleDatabaseError(Exception error)
		{
			DBError implementedError = DBErrors.DetermineDBError(error);

			if (implementedError == DBError.Unknown)
				throw (error);
			
			implementedError = DBErrors.ApplyNetworkRecovery(implementedError, this);

			return implementedError;
		}

		/// <summary>
		/// Null before Initialize and after Terminate, since both leave Tables null.
		/// </summary>
		public Version Version
		{
			get
			{
				if (Tables == null)
					return null;
				else
					return Tables.Information.DBVersion;
			}
		}



		#region Ping

		/// <summary>
		/// Local time formatted with Time.UniversalDateTimeFormat; the ping and lock values are
		/// written in this form.
		/// </summary>
		private string CurrentTimeString
		{
			get { return DateTime.Now.ToString(Time.UniversalDateTimeFormat); }
		}

		/// <summary>
		/// Writes the current time with the actor and computer stamps; a failure is shown as a
		/// warning and gives false.
		/// </summary>
		public bool Ping(int actorIDStamp, int computerIDStamp)
		{
			try
			{
				return Tables.Setting.SetConnectionStatus(CurrentTimeString, actorIDStamp, computerIDStamp);
			}
			catch (Exception e)
			{
				MsgHandler.Warning("Unable to write to the database.", "Ping Failed", e);				
				return false;
			}

		}

		/// <summary>
		/// Turns off retries and error messages through static flags for the duration of the write.
		/// The finally block sets them back to fixed values, not to what they were before. Because
		/// the flags are static, they also affect any other database work running in the meantime.
		/// </summary>
		public bool PingQuietly(int actorIDStamp, int computerIDStamp)
		{
			try
			{
				DBErrors.RetryEnabled		= false;
				DBErrors.HandleErrorQuietly	= true;
				DBRow.HandleErrorQuietly	= true;
				return Tables.Setting.SetConnectionStatus(CurrentTimeString, actorIDStamp, computerIDStamp);
			}
			catch
			{
				return false;
			}
			finally
			{
				DBRow.HandleErrorQuietly	= false;
				DBErrors.HandleErrorQuietly = false;
				DBErrors.RetryEnabled		= true;
			}
		}

		/// <summary>
		/// Parses the stored ping string with Convert.ToDateTime; read or parse errors reach the
		/// caller.
		/// </summary>
		public DateTime GetPingDateTime()
		{
			string	pingTime = Tables.Setting.GetConnectionStatus();
			DateTime	pingDateTime = Convert.ToDateTime(pingTime);
			return pingDateTime;
		}

		#endregion

		/// <summary>
		/// Locking writes the current time, and unlocking writes an empty string; any exception
		/// gives false.
		/// </summary>
		public bool SetRecurLock(int actorIDStamp, int computerIDStamp, bool setLock)
		{
			try
			{
				string	lockTime = (setLock) ? CurrentTimeString : string.Empty;
				return Tables.Setting.SetRecurStatus(lockTime, actorIDStamp, computerIDStamp);
			}
			catch (Exception)
			{
				return false;
			}

		}

		/// <summary>
		/// The lock counts as held only if its time is less than one day old. A lock stamped 30
		/// hours ago is earlier than DateTime.Now minus 24 hours, so it gives false. Empty or
		/// unparsable values also give false.
		/// </summary>
		public bool GetRecurLock()
		{
			try
			{
				string	lockTime	= Tables.Setting.GetRecurStatus();
				if (lockTime == string.Empty)
					return false;

				DateTime	lockDateTime	= Convert.ToDateTime(lockTime);
				return lockDateTime > (DateTime.Now.AddDays(-1));
			}
			catch (Exception)
			{
				return false;
			}
		}


		/// <summary>
		/// Returns the affected row count from ExecuteNonQuery.
		/// </summary>
		public int ExecuteSQL(string sqlText)
		{
			OleDbCommand	command		= new OleDbCommand(sqlText, Port.Connection);
			command.CommandType			= CommandType.Text;
			int				result		= command.ExecuteNonQuery();
			command.Dispose();
			return result;
		}

		/// <summary>
		/// OLE DB binds parameters by position, so the single parameter fills the first placeholder
		/// in the text, whatever its name.
		/// </summary>
		public int ExecuteSQL(string sqlText, string parameterName, string parameterData)
		{
			OleDbCommand	command		= new OleDbCommand(sqlText, Port.Connection);
			command.CommandType			= CommandType.Text;

			OleDbParameter	parameter	= new OleDbParameter(parameterName, parameterData);
			command.Parameters.Add(parameter);

			int				result		= command.ExecuteNonQuery();
			command.Dispose();
			return result;
		}

		public object ExecuteSQLScalar(string sqlText)
		{
			OleDbCommand	command		= new OleDbCommand(sqlText, Port.Connection);

			object			result		= command.ExecuteScalar();
			return result;
		}

		/// <summary>
		/// DBNull becomes 0, as from SUM over no rows; a null result with no rows also gives 0,
		/// since Convert.ToInt32 maps null to 0.
		/// </summary>
		public int ExecuteSQLScalarInt(string sqlText)
		{
			object	result	= ExecuteSQLScalar(sqlText);
			if (result == DBNull.Value)
				return 0;

			int		count	= Convert.ToInt32(result);
			return count;
		}

		/// <summary>
		/// An empty part yields the other part unchanged. Otherwise both are parenthesized: "A=1"
		/// and "B=2" give "(A=1) AND (B=2)", so any OR inside either part keeps its meaning.
		/// </summary>
		public string JoinQueries(string query1, string query2)
		{
			if (query1 == string.Empty)
				return query2;
				
			if (query2 == string.Empty)
				return query1;

			return "(" + query1 + ") AND (" + query2 + ")";
		}

		/// <summary>
		/// Follows the same rule as JoinQueries but joins with OR; for example, "A=1" and "" give
		/// "A=1".
		/// </summary>
		public string OrQueries(string query1, string query2)
		{
			if (query1 == string.Empty)
				return query2;
				
			if (query2 == string.Empty)
				return query1;

			return "(" + query1 + ") OR (" + query2 + ")";
		}


		#region Database file operations

		/// <summary>
		/// Copies the file to a unique name derived with a .backup suffix. An open connection is
		/// closed for the copy and reopened afterwards. If the copy throws, the connection stays
		/// closed and only the message text is carried into the new exception.
		/// </summary>
		internal void BackupDatabase()
		{
			try
			{
				if (Port.Filename == string.Empty)
					throw new Exception("Filename not specified for backup");

				bool	wasConnected	= Port.IsConnected;
				if (wasConnected)
					Port.Connection.Close();

				string	backupFilename	= File.UniqueFilename(Port.Filename, ".backup");
				System.IO.File.Copy(Port.Filename, backupFilename, true);

				if (wasConnected)
					Port.Connection.Open();
			}
			catch (Exception e)
			{
				throw new Exception("Could not backup database: " + e.Message);
			}
		}

		/// <summary>
		/// Moves the original file aside, then compacts that moved copy back into the original
		/// path. On success the moved copy is left on disk, and the connection is reopened if it
		/// was open before. On failure the original is put back when possible, and the final
		/// exception wraps whatever was thrown.
		/// </summary>
		internal void CompactDatabase()
		{
			try
			{
				if (Port.Filename == string.Empty)
					throw new Exception("Filename not specified for compact");

				bool	wasConnected	= Port.IsConnected;
				if (wasConnected)
					Port.Connection.Close();

				string backupFilename	= string.Empty;
				try
				{
					backupFilename	= File.UniqueFilename(Port.Filename, ".backup");
					System.IO.File.Move(Port.Filename, backupFilename);
				}
				catch (Exception e)
				{
					throw e;
				}

				try
				{
					Database.CompactAndRepair(backupFilename, Port.Filename);
				}
				catch(Exception e)
				{
					// Any partial output is removed first; a failed restore is added to the error.
					try
					{
						if (System.IO.File.Exists(Port.Filename))
							System.IO.File.Delete(Port.Filename);
						System.IO.File.Move(backupFilename, Port.Filename);
					}
					catch (Exception e2)
					{
						// The message names where the original file now sits, so it can be
						// recovered by hand.
						throw new Exception(e.Message + "\n\nThe original database could not be restored and remains at\n\"" + backupFilename + "\"\n\n" + e2.Message, e);
					}
					throw e;
				}
				
				if (wasConnected)
					Port.Connection.Open();
			}
			catch (Exception e)
			{
				throw new Exception("Could not compact database", e);
			}
		}

		#endregion

		/// <summary>
		/// Called both before and after the tables load in DBTables.LoadData.
		/// </summary>
		internal void PrepareForLoad()
		{
			DatabaseVersionChecker.EnsureDatabaseVersion(this);
		}
	}
	#endregion



















	#region public class AttributeCptLayers

	/// <summary>
	/// Holds the five attribute layers, all built over the same DBCptLayers, and loads or unloads
	/// their components together in one fixed order.
	/// </summary>
	public class AttributeCptLayers : IDisposable
	{
		public DBCptLayers			DBLayers;
		public ItemTypeCptLayer		ItemType;
		public ContextCptLayer		Context;
		public StatusCptLayer		StatusType;
		public PriorityCptLayer		Priority;
		public ImpactCptLayer		Impact;
		private bool				disposed;

#region Initialization

		internal AttributeCptLayers(DBCptLayers dbLayers)
		{
			DBLayers			= dbLayers;
			ItemType			= new ItemTypeCptLayer(dbLayers);
			Context				= new ContextCptLayer(dbLayers);
			StatusType			= new StatusCptLayer(dbLayers);
			Priority			= new PriorityCptLayer(dbLayers);
			Impact				= new ImpactCptLayer(dbLayers);
		}
#endregion


		#region Finalization

		~AttributeCptLayers()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			if (disposed == true)
				return;
		
			Dispose(true);

			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Each layer is disposed and released in turn; an exception stops the sequence and is
		/// swallowed.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposed == true)
				return;

			if (disposing)
			{
				try
				{
					ItemType.Dispose();
					ItemType			= null;
					Context.Dispose();
					Context				= null;
					StatusType.Dispose();
					StatusType			= null;
					Priority.Dispose();
					Priority			= null;
					Impact.Dispose();
					Impact				= null;
				}
				catch {}
			}

			disposed = true;
		}

		#endregion

	
		internal void EnableLayers()
		{
			ItemType.LoadComponents();
			Context.LoadComponents();
			StatusType.LoadComponents();
			Priority.LoadComponents();
			Impact.LoadComponents();
		}

		internal void DisableLayers()
		{
			ItemType.UnloadComponents();
			Context.UnloadComponents();
			StatusType.UnloadComponents();
			Priority.UnloadComponents();
			Impact.UnloadComponents();
		}

		/// <summary>
		/// Maps an item field, by the ID of its origin field, to the matching layer. The layer is
		/// read through DBLayers.Attributes rather than this instance's own fields. Fields other
		/// than the five attribute columns give null.
		/// </summary>
		public AttributeCptLayer GetLayer(ItemFieldCpt fieldCpt)
		{
			switch (fieldCpt.OriginFieldCpt.ID)
			{
				case ItemColumn.ItemTypeID:		return DBLayers.Attributes.ItemType;
				case ItemColumn.ContextID:		return DBLayers.Attributes.Context;
				case ItemColumn.StatusID:		return DBLayers.Attributes.StatusType;
				case ItemColumn.PriorityID:		return DBLayers.Attributes.Priority;
				case ItemColumn.ImpactID:		return DBLayers.Attributes.Impact;
			}

			return null;
		}
	}

	#endregion
	
}
