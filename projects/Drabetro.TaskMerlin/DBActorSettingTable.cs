/*
 * Stores per-actor named settings as text rows keyed by actor ID and setting name, and builds the
 * OLE DB adapter that loads and saves them. CreateAdapter wires positional insert, update and
 * delete commands whose parameter arrays must follow the order of the ? marks; update and delete
 * match the key plus the three stamp columns as they were originally read. The public Get methods
 * read through FindSetting, which falls back to a default and repairs a fixed marker value treated
 * as corrupt. The Set methods all go through SetSetting, which adds a missing row or modifies an
 * existing one and retries once on failure.
 */
namespace Drabetro.TaskMerlin
{
	using System;
	using System.Windows.Forms;
    using System.Data;
    using System.Data.Common;
    using System.Data.OleDb;
	using Drabetro.TaskMerlin.Columns;
	using Drabetro.TaskMerlin.Attributes;
	using Drabetro.TaskMerlin.DB;
	using Drabetro.TaskMerlin.Cpts.Attribute;
    using static WinAPIEngine;

    public class DBActorSettingTable : DBTable
	{
		/// <summary>
		/// Values of the Name key column; each Get/Set pair below uses one of these names.
		/// </summary>
		public const string Setting_Options = "Options";
		public const string Setting_State = "State";
		public const string Setting_Columns = "Columns";
		public const string Setting_Filters = "Filters";
		internal const string SettingCustomItemTypes = "CustomItemTypes";
		internal const string SettingCustomStatuses = "CustomStatuses";
		internal const string SettingCustomPriorities = "CustomPriorities";
		internal const string SettingCustomImpacts = "CustomImpacts";
		internal const string SettingCustomContexts = "CustomContexts";
		public const string Setting_QuickNotes = "QuickNotes";

		/// <summary>
		/// Binds to the typed ActorSetting table of the database's dataset and to a matching column
		/// collection.
		/// </summary>
		internal DBActorSettingTable(DocDB database)
			: base(database, database.DSDatabase.ActorSetting, new DBActorSettingColumnCollection(database))
		{
		}

		/// <summary>
		/// Builds a new adapter on each call, and all four commands share Database.Port.Connection.
		/// </summary>
		protected override OleDbDataAdapter CreateAdapter()
		{
			OleDbConnection connection = Database.Port.Connection;
			OleDbDataAdapter adapter = new OleDbDataAdapter();
			OleDbCommand deleteCommand = new OleDbCommand();
			OleDbCommand insertCommand = new OleDbCommand();
			OleDbCommand selectCommand = new OleDbCommand();
			OleDbCommand updateCommand = new OleDbCommand();

			adapter.DeleteCommand = deleteCommand;
			adapter.InsertCommand = insertCommand;
			adapter.SelectCommand = selectCommand;
			adapter.UpdateCommand = updateCommand;

			// Maps the default source table name "Table" to the dataset table ActorSetting with
			// one-to-one column names, so Fill and Update need no further mapping.
			adapter.TableMappings.AddRange(new DataTableMapping[] {
				new DataTableMapping("Table", "ActorSetting", new DataColumnMapping[] {
					new DataColumnMapping("ActorID", "ActorID"),
					new DataColumnMapping("Name", "Name"),
					new DataColumnMapping("Data", "Data"),
					new DataColumnMapping("ComputerIDStamp", "ComputerIDStamp"),
					new DataColumnMapping("ActorIDStamp", "ActorIDStamp"),
					new DataColumnMapping("DateStamp", "DateStamp")
				})
			});

			// Matches the row as it was read: the key columns plus each stamp column. The IsNull
			// flag lets a null original match a null in the database, since = never matches NULL.
			// Data is not compared. The eight ? marks are filled from OriginalParameters in order.
			deleteCommand.CommandText = "DELETE FROM `ActorSetting` WHERE ((`ActorID` = ?) AND (`Name` = ?) AND ((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND ((? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND ((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))";
			deleteCommand.Connection = connection;
			deleteCommand.Parameters.AddRange(OriginalParameters());

			// Six ? marks in column order, filled from the current row values.
			insertCommand.CommandText = "INSERT INTO `ActorSetting` (`ActorID`, `Name`, `Data`, `ComputerIDStamp`, `ActorIDStamp`, `DateStamp`) VALUES (?, ?, ?, ?, ?, ?)";
			insertCommand.Connection = connection;
			insertCommand.Parameters.AddRange(CurrentParameters());

			// Loads every actor's settings; columns are matched by name through the table mapping.
			selectCommand.CommandText = "SELECT * FROM ActorSetting";
			selectCommand.Connection = connection;

			// Fourteen ? marks: six SET values from CurrentParameters, then eight WHERE values
			// from OriginalParameters, so the two AddRange calls below must stay in this order.
			// ActorID and Name can be changed by SET, while the WHERE still uses the original key.
			updateCommand.CommandText = "UPDATE `ActorSetting` SET `ActorID` = ?, `Name` = ?, `Data` = ?, `ComputerIDStamp` = ?, `ActorIDStamp` = ?, `DateStamp` = ? WHERE ((`ActorID` = ?) AND (`Name` = ?) AND ((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND ((? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND ((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))";
			updateCommand.Connection = connection;
			updateCommand.Parameters.AddRange(CurrentParameters());
			updateCommand.Parameters.AddRange(OriginalParameters());

			return adapter;
		}

		// Parameters holding the current values of a row
		private static OleDbParameter[] CurrentParameters()
		{
			// A new array is built on each call because one parameter object cannot sit in two
			// commands' collections. Size 0 leaves the size to the value, and each parameter reads
			// the Current version of its source column.
			return new OleDbParameter[] {
				new OleDbParameter("ActorID", OleDbType.Integer, 0, "ActorID"),
				new OleDbParameter("Name", OleDbType.WChar, 0, "Name"),
				new OleDbParameter("Data", OleDbType.LongVarWChar, 0, "Data"),
				new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"),
				new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
				new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp")
			};
		}

		// Parameters matching the original values of a row
		private static OleDbParameter[] OriginalParameters()
		{
			// Order mirrors the WHERE clause: the key columns first, then for each stamp an IsNull
			// flag before its value.
			return new OleDbParameter[] {
				OriginalParameter("ActorID", OleDbType.Integer),
				OriginalParameter("Name", OleDbType.WChar),
				IsNullParameter("ComputerIDStamp"),
				OriginalParameter("ComputerIDStamp", OleDbType.Integer),
				IsNullParameter("ActorIDStamp"),
				OriginalParameter("ActorIDStamp", OleDbType.Integer),
				IsNullParameter("DateStamp"),
				OriginalParameter("DateStamp", OleDbType.Date)
			};
		}

		/// <summary>
		/// Binds the Original version of the column, so the WHERE sees the value as read from the
		/// database even after the row has been edited.
		/// </summary>
		private static OleDbParameter OriginalParameter(string column, OleDbType type)
		{
			return new OleDbParameter("Original_" + column, type, 0, ParameterDirection.Input,
				false, 0, 0, column, DataRowVersion.Original, null);
		}

		/// <summary>
		/// With SourceColumnNullMapping set to true, ADO.NET supplies 1 when the original value is
		/// null and 0 otherwise, which feeds the ? = 1 test.
		/// </summary>
		private static OleDbParameter IsNullParameter(string column)
		{
			return new OleDbParameter("IsNull_" + column, OleDbType.Integer, 0, ParameterDirection.Input,
				0, 0, column, DataRowVersion.Original, true, null);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		// Object Access
		public new Drabetro.TaskMerlin.DB.DSDatabase.ActorSettingDataTable DSTable
		{
			// Hides the base property with the typed ActorSetting table; the cast assumes the base
			// field holds the table passed to the constructor.
			get { return (Drabetro.TaskMerlin.DB.DSDatabase.ActorSettingDataTable)_DSTable; }
		}
    
		public new DBActorSettingColumnCollection Columns
		{
			get { return (DBActorSettingColumnCollection)_Columns; }
		}

		/// <summary>
		/// Wraps a dataset row in a DBActorSettingRow; the cast throws if the row is not an
		/// ActorSettingRow.
		/// </summary>
		internal override DBRow NewRow(System.Data.DataRow row)
		{
			return new DBActorSettingRow(this, (Drabetro.TaskMerlin.DB.DSDatabase.ActorSettingRow)row);
		}

		// Operations
		public DBActorSettingRow FindDBRow(int actorID, string settingName)
		{
			// Rows.Find takes its values in primary key order, so this relies on the table's key
			// being ActorID then Name; a table without a primary key makes Find throw.
			object[] findTheseVals = new object[2];

			findTheseVals[0] = actorID;
			findTheseVals[1] = settingName;

			Drabetro.TaskMerlin.DB.DSDatabase.ActorSettingRow ar
				= (Drabetro.TaskMerlin.DB.DSDatabase.ActorSettingRow)DSTable.Rows.Find(findTheseVals);

			// No match returns null. A match is wrapped in a new DBActorSettingRow on every call,
			// so two calls give different wrappers over the same row.
			if (ar == null)
				return null;

			return new DBActorSettingRow(this, ar);
		}

		private string FindSetting(int actorID, string settingName, string settingDefault)
		{
			DBActorSettingRow ar = FindDBRow(actorID, settingName);
			if (ar == null)
				return settingDefault;

			// A Data value equal to this fixed marker is treated as corrupt: the user is told, the
			// row is overwritten with the default using stamps 1 and 1, and the default is
			// returned.
			if (ar.Data == "################")
			{
				MessageBox.Show(ForegroundWindow.Instance,
					"Repairing corrupted data in the Actor Setting table: Actor " + actorID + ", \"" + settingName + "\"", "FindSetting Warning");
				SetSetting(actorID, settingName, settingDefault, 1, 1);
				return settingDefault;
			}

			return ar.Data;
		}

		private void SetSetting(int actorID, string settingName, string settingValue, 
					int actorIDStamp, int computerIDStamp)
		{
			DBActorSettingRow ar;
			// Negative IDs are rejected with a message box and nothing is written; zero is
			// accepted.
			if (actorID < 0)
			{
				MessageBox.Show(ForegroundWindow.Instance, "Invalid Actor ID in SetSetting: Actor " + actorID + ", \"" + settingName + "\"",
					"SetSetting Error");
				return;
			}

			ar = FindDBRow(actorID, settingName);
			// With no row yet, the key and Data are set before Add, and the method returns without
			// taking the retry path below.
			if (ar == null)
			{
				ar = new DBActorSettingRow(
					this,
					DSTable.NewActorSettingRow());
				ar.ActorID = actorID;
				ar.Name = settingName;
				ar.Data = settingValue;
				ar.Add(actorIDStamp, computerIDStamp);
				return;
			}

			ar.Data = settingValue;

			ar.Modify(actorIDStamp, computerIDStamp);
			// On failure MakeOK is called, Data is set again, and the write is retried by state. A
			// Stale row is modified again and a Defunct row is added again. Any other state is not
			// retried but is still checked, and a second failure is shown through ShowError.
			if (ar.OK == false)
			{
				ar.MakeOK();
				ar.Data = settingValue;

				if (ar.State == DBRowState.Stale)
				{
					ar.Modify(actorIDStamp, computerIDStamp);
				}
				else if (ar.State == DBRowState.Defunct )
				{
					ar.Add(actorIDStamp, computerIDStamp);
				}
				if (ar.OK == false)
				{
					ar.ShowError();
				}
			}
		}
	
		public string GetActorOptions(int actorID)
		{
			return FindSetting(actorID, Setting_Options, string.Empty);
		}
		
		public void SetActorOptions(int actorID, string settingValue, int actorIDStamp, int computerIDStamp)
		{
			SetSetting(actorID, Setting_Options, settingValue, actorIDStamp, computerIDStamp);
		}
		
		public string GetActorState(int actorID)
		{
			return FindSetting(actorID, Setting_State, string.Empty);
		}
		
		public void SetActorState(int actorID, string settingValue, int actorIDStamp, int computerIDStamp)
		{
			SetSetting(actorID, Setting_State, settingValue, actorIDStamp, computerIDStamp);
		}
		
		public string GetActorColumns(int actorID)
		{
			string retVal;

			// The column layout falls back to the default from ItemColumnUtils. CR and LF are
			// removed from the stored or default value, so "a\r\nb" comes back as "ab".
			retVal = FindSetting(actorID, Setting_Columns, ItemColumnUtils.GetDefaultItemColumns());
			retVal = retVal.Replace("\r", string.Empty);
			retVal = retVal.Replace("\n", string.Empty);
			return retVal;
		}
		
		public void SetActorColumns(int actorID, string settingValue, int actorIDStamp, int computerIDStamp)
		{
			SetSetting(actorID, Setting_Columns, settingValue, actorIDStamp, computerIDStamp);
		}
		
		public string GetActorFilters(int actorID, string defaultFilters)
		{
			string retVal;

			// Unlike the other getters, this one takes its default filters from the caller.
			retVal = FindSetting(actorID, Setting_Filters, defaultFilters);
			retVal = retVal.Replace("\r", string.Empty);
			retVal = retVal.Replace("\n", string.Empty);
			return retVal;
		}
		
		public void SetActorFilters(int actorID, string settingValue, int actorIDStamp, int computerIDStamp)
		{
			SetSetting(actorID, Setting_Filters, settingValue, actorIDStamp, computerIDStamp);
		}

		public string GetActorViewOfItemTypes(int actorID)
		{
			string retVal;

			// The five view getters below share one pattern: a default list from Attributes.Utils,
			// then CR and LF stripped.
			retVal = FindSetting(actorID, SettingCustomItemTypes, Drabetro.TaskMerlin.Attributes.Utils.GetItemTypeList());
			retVal = retVal.Replace("\r", string.Empty);
			retVal = retVal.Replace("\n", string.Empty);
			return retVal;
		}

		public void SetActorViewOfItemTypes(int actorID, string settingValue, int actorIDStamp, int computerIDStamp)
		{
			SetSetting(actorID, SettingCustomItemTypes, settingValue, actorIDStamp, computerIDStamp);
		}

		public string GetActorViewOfStatuses(int actorID)
		{
			string retVal;

			retVal = FindSetting(actorID, SettingCustomStatuses, Drabetro.TaskMerlin.Attributes.Utils.GetStatusTypeList());
			retVal = retVal.Replace("\r", string.Empty);
			retVal = retVal.Replace("\n", string.Empty);
			return retVal;
		}

		public void SetActorViewOfStatuses(int actorID, string settingValue, int actorIDStamp, int computerIDStamp)
		{
			SetSetting(actorID, SettingCustomStatuses, settingValue, actorIDStamp, computerIDStamp);
		}

		public string GetActorViewOfPriorities(int actorID)
		{
			string retVal;

			retVal = FindSetting(actorID, SettingCustomPriorities, Drabetro.TaskMerlin.Attributes.Utils.GetPriorityList());
			retVal = retVal.Replace("\r", string.Empty);
			retVal = retVal.Replace("\n", string.Empty);
			return retVal;
		}

		public void SetActorViewOfPriorities(int actorID, string settingValue, int actorIDStamp, int computerIDStamp)
		{
			SetSetting(actorID, SettingCustomPriorities, settingValue, actorIDStamp, computerIDStamp);
		}

		public string GetActorViewOfImpacts(int actorID)
		{
			string retVal;

			retVal = FindSetting(actorID, SettingCustomImpacts, Drabetro.TaskMerlin.Attributes.Utils.GetImpactList());
			retVal = retVal.Replace("\r", string.Empty);
			retVal = retVal.Replace("\n", string.Empty);
			return retVal;
		}

		public void SetActorViewOfImpacts(int actorID, string settingValue, int actorIDStamp, int computerIDStamp)
		{
			SetSetting(actorID, SettingCustomImpacts, settingValue, actorIDStamp, computerIDStamp);
		}

		public string GetActorViewOfContexts(int actorID)
		{
			string retVal;

			retVal = FindSetting(actorID, SettingCustomContexts, Drabetro.TaskMerlin.Attributes.Utils.GetContextList());
			retVal = retVal.Replace("\r", string.Empty);
			retVal = retVal.Replace("\n", string.Empty);
			return retVal;
		}

		public void SetActorViewOfContexts(int actorID, string settingValue, int actorIDStamp, int computerIDStamp)
		{
			SetSetting(actorID, SettingCustomContexts, settingValue, actorIDStamp, computerIDStamp);
		}
		
		/// <summary>
		/// Quick notes are returned as stored, line breaks included, unlike the column, filter and
		/// view getters.
		/// </summary>
		public string GetActorQuickNotes(int actorID)
		{
			return FindSetting(actorID, Setting_QuickNotes, string.Empty);
		}
		
		public void SetActorQuickNotes(int actorID, string settingValue, int actorIDStamp, int computerIDStamp)
		{
			SetSetting(actorID, Setting_QuickNotes, settingValue, actorIDStamp, computerIDStamp);
		}
	}
}
