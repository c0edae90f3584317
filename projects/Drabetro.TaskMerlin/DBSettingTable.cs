/*
 * Stores named text settings, one row per name, in a typed dataset table and writes them to the
 * `Setting` database table through an OLE DB adapter. CreateAdapter builds commands whose updates
 * and deletes only succeed when the stored stamp columns still match the values loaded. FindRow
 * reads a setting by name from the in-memory table, and SaveSetting either adds a new row or
 * modifies the existing one, with one retry for non-recoverable failures. The public Get/Set pairs
 * fix the setting name, and FindRow updates the shared LookupPending flag on each read.
 */
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using Drabetro.TaskMerlin.DB;


namespace Drabetro.TaskMerlin {
	public class DBSettingTable : DBTable {
		/// <summary>
		/// Set true at the start of every FindRow and cleared only when the name is found, so after
		/// a miss it stays true until a later successful lookup.
		/// </summary>
		internal bool LookupPending;
		
		/// <summary>
		/// Binds the base table to the dataset's Setting table and a Setting-specific column
		/// collection.
		/// </summary>
		internal DBSettingTable(DocDB database)
			: base(
				database,
				database.DSDatabase.Setting,
				new DBSettingColumnCollection(database)) {
			
		}


		
		/// <summary>Creates the adapter.</summary>
		protected override OleDbDataAdapter CreateAdapter() {
			OleDbConnection					connection = Database.Port.Connection;
			OleDbDataAdapter				adapter = new OleDbDataAdapter();
			OleDbCommand					deleteCommand = new OleDbCommand();
			OleDbCommand					insertCommand = new OleDbCommand();
			OleDbCommand					selectCommand = new OleDbCommand();
			OleDbCommand					updateCommand = new OleDbCommand();


			adapter.DeleteCommand = deleteCommand;
			adapter.InsertCommand = insertCommand;
			adapter.SelectCommand = selectCommand;
			adapter.UpdateCommand = updateCommand;
			// Maps the adapter's default source table name "Table" onto the dataset table
			// "Setting"; the column names are identical on both sides.
			adapter.TableMappings.AddRange(new DataTableMapping[] { new DataTableMapping("Table", "Setting", new DataColumnMapping[] {
						new DataColumnMapping("Name", "Name"),
						new DataColumnMapping("Data", "Data"),
						new DataColumnMapping("ComputerIDStamp", "ComputerIDStamp"),
						new DataColumnMapping("ActorIDStamp", "ActorIDStamp"),
						new DataColumnMapping("DateStamp", "DateStamp")})});
			// Optimistic concurrency: the row is matched by Name plus the original value of each
			// stamp column, while Data is not compared. For each nullable stamp, the IsNull
			// parameter is 1 when the original value was null, so `? = 1 AND col IS NULL` matches
			// it; otherwise the equality test applies. If no row matches, the adapter reports a
			// concurrency violation.
			deleteCommand.CommandText = "DELETE FROM `Setting` WHERE ((`Name` = ?) AND ((? = 1 AND `ComputerIDStamp` IS" +
				" NULL) OR (`ComputerIDStamp` = ?)) AND ((? = 1 AND `ActorIDStamp` IS NULL) OR (`" +
				"ActorIDStamp` = ?)) AND ((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))" +
				"";
			deleteCommand.Connection = connection;
			// OLE DB binds `?` placeholders by position, not name, so this array must follow the
			// order of the placeholders in the command text.
			deleteCommand.Parameters.AddRange(new OleDbParameter[] {
								new OleDbParameter("Original_Name", OleDbType.WChar, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", DataRowVersion.Original, null),
								new OleDbParameter("IsNull_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ComputerIDStamp", DataRowVersion.Original, true, null),
								new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ComputerIDStamp", DataRowVersion.Original, null),
								new OleDbParameter("IsNull_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ActorIDStamp", DataRowVersion.Original, true, null),
								new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ActorIDStamp", DataRowVersion.Original, null),
								new OleDbParameter("IsNull_DateStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "DateStamp", DataRowVersion.Original, true, null),
								new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "DateStamp", DataRowVersion.Original, null)});
			// Inserts use the current version of all five mapped columns.
			insertCommand.CommandText = "INSERT INTO `Setting` (`Name`, `Data`, `ComputerIDStamp`, `ActorIDStamp`, `Date" +
				"Stamp`) VALUES (?, ?, ?, ?, ?)";
			insertCommand.Connection = connection;
			insertCommand.Parameters.AddRange(new OleDbParameter[] {
								new OleDbParameter("Name", OleDbType.WChar, 0, "Name"),
								new OleDbParameter("Data", OleDbType.LongVarWChar, 0, "Data"),
								new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"),
								new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
								new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp")});
			// Selects every column; the mapping above assumes the table's column names match the
			// dataset's.
			selectCommand.CommandText = "SELECT * FROM Setting";
			selectCommand.Connection = connection;
			updateCommand.CommandText = "UPDATE `Setting` SET `Name` = ?, `Data` = ?, `ComputerIDStamp` = ?, `ActorIDStamp" +
				"` = ?, `DateStamp` = ? WHERE ((`Name` = ?) AND ((? = 1 AND `ComputerIDStamp` I" +
				"S NULL) OR (`ComputerIDStamp` = ?)) AND ((? = 1 AND `ActorIDStamp` IS NULL) OR " +
				"(`ActorIDStamp` = ?)) AND ((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)" +
				"))";
			updateCommand.Connection = connection;
			// The first five parameters fill SET with current values, and the last seven repeat
			// the delete command's original-value WHERE parameters in the same order.
			updateCommand.Parameters.AddRange(new OleDbParameter[] {
								new OleDbParameter("Name", OleDbType.WChar, 0, "Name"),
								new OleDbParameter("Data", OleDbType.LongVarWChar, 0, "Data"),
								new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"),
								new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
								new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp"),
								new OleDbParameter("Original_Name", OleDbType.WChar, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", DataRowVersion.Original, null),
								new OleDbParameter("IsNull_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ComputerIDStamp", DataRowVersion.Original, true, null),
								new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ComputerIDStamp", DataRowVersion.Original, null),
								new OleDbParameter("IsNull_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ActorIDStamp", DataRowVersion.Original, true, null),
								new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ActorIDStamp", DataRowVersion.Original, null),
								new OleDbParameter("IsNull_DateStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "DateStamp", DataRowVersion.Original, true, null),
								new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "DateStamp", DataRowVersion.Original, null)});
			return adapter;
		}
		
		/// <summary>
		/// Only forwards to the base class.
		/// </summary>
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
		}
		
		/// <summary>Specialized DataTable, provides access to columns directly.</summary>
		public DSDatabase.SettingDataTable DSTable {
			get {
				return (DSDatabase.SettingDataTable)_DSTable;
			}
		}
		
		/// <summary>Provides a strongly-typed collection of columns.</summary>
		public DBSettingColumnCollection Columns {
			get {
				return (DBSettingColumnCollection)_Columns;
			}
		}

		/// <summary>Creates a new row.</summary>
		internal override DBRow NewRow(System.Data.DataRow row) {
			// Wraps a raw dataset row; the cast fails for any row that is not a SettingRow.
			return new DBSettingRow(this, (DSDatabase.SettingRow)row);
		}
		
		/// <summary>
		/// Searches only the in-memory dataset by primary key, with no database query. A missing
		/// name returns an empty string, which callers can tell apart from a stored empty value
		/// only through LookupPending.
		/// </summary>
		private string FindRow(string settingName) {
			LookupPending = true;
			DSDatabase.SettingRow			row = (DSDatabase.SettingRow)DSTable.Rows.Find(new object[] {settingName});
			
			if (row == null) {
				return "";
			}
			LookupPending = false;
			return row.Data;
		}
		
		/// <summary>
		/// Convenience overload that shows errors.
		/// </summary>
		private bool SaveSetting(string settingName, string data, int computerID, int actorID) {
			return SaveSetting(settingName, data, computerID, actorID, true);
		}
		
		/// <summary>
		/// Returns true when the add or modify leaves the row OK.
		/// </summary>
		private bool SaveSetting(string settingName, string data, int computerID, int actorID, bool showErrors) {
			DSDatabase.SettingRow		dsRow = (DSDatabase.SettingRow)DSTable.Rows.Find(new object[] {settingName});
	
			if (dsRow == null) {
				DBSettingRow		row = new DBSettingRow(this, DSTable.NewSettingRow());
				
				row.Name = settingName;
				row.Data = data;
				row.Add(computerID, actorID);
				
				// When showErrors is false, the failure is returned without being displayed.
				if (!row.OK) {
					if (!showErrors) {
						return false;
					}
					row.ShowError();
					return false;
				}
			} else {
				DBSettingRow		row = new DBSettingRow(this, dsRow);
				
				row.Data = data;
				row.Modify(computerID, actorID);
				// With showErrors false, any failure returns at once, so the recovery path below
				// never runs.
				if (!row.OK) {
					if (!showErrors) {
						return false;
					}
					// A recoverable error is shown and ends the save without a retry.
					if (row.RecoverableError) {
						row.ShowError();
						return false;
					} else {
						// Resets the row's error, reapplies the data, and retries according to the
						// row's new state: a Stale row is modified again, and a Defunct row is
						// re-added as new. For any other state, no second write happens before the
						// OK check.
						row.MakeOK();
						row.Data = data;
						if (row.State == DBRowState.Stale) {
							row.Modify(computerID, actorID);
						} else if (row.State == DBRowState.Defunct) {
							row.Add(computerID, actorID);
						}
						if (!row.OK) {
							row.ShowError();
							return false;
						}
					}
				}
			}
			return true;
		}

		internal string GetDbOptions() {
			return FindRow("DBOptions");
		}
		
		internal void SetDbOptions(string data, int computerID, int actorID) {
			// The save result is discarded, so callers get no failure signal.
			SaveSetting("DBOptions", data, computerID, actorID);
		}

		internal string GetConnectionStatus() {
			return FindRow("Status_Connection");
		}
		
		internal bool SetConnectionStatus(string data, int computerID, int actorID) {
			return SaveSetting("Status_Connection", data, computerID, actorID);
		}

		internal string GetRecurStatus() {
			return FindRow("Status_Recur");
		}
		
		internal bool SetRecurStatus(string data, int computerID, int actorID) {
			// Passes false, so a failed status save returns false silently and skips the retry.
			return SaveSetting("Status_Recur", data, computerID, actorID, false);
		}
	}
}
