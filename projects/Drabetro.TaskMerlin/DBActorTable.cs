/*
 * Wraps the Actor table of the typed dataset for the task database. It builds the OleDb adapter
 * that loads and saves Actor rows, offers typed lookups by ID or short name, supplies filter
 * expressions for choosing actors, and converts rows to and from ClipActor copies. Most members
 * narrow the results of the DBCptTable base class to the Actor types by casting them. When the
 * database port uses RDS, each add, modify or delete is first passed to an ActorCommands object
 * made in the constructor, and only then to the base class. The adapter's commands share the
 * port's connection and use positional parameters, so their order must match the SQL text.
 */
#region Imports

using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Windows.Forms;
using Drabetro.TaskMerlin.DB;


#endregion

namespace Drabetro.TaskMerlin
{
	///	<summary>
	/// Provides data and access to a table of persons that are responsible for actions, and CCd on actions.
	///	</summary>
	public class DBActorTable : DBCptTable
	{
		#region Implementation

		/// <summary>
		/// Passes the base class the owning database, the typed Actor table of its DSDatabase, and
		/// a new Actor column collection; the RDS helper is built only after that base constructor
		/// has run.
		/// </summary>
		internal DBActorTable(DocDB database)
			: base(database, database.DSDatabase.Actor, new DBActorColumnCollection(database))
		{
			// ActorCommands is given this table; it is used only by the DoAddRow, DoModifyRow and
			// DoDeleteRow overrides, and only when the port reports UsesRDS.
			this.RDS = new ActorCommands(this);
		}

		/// <summary>
		/// Holds the RDS helper made in the constructor; Dispose sets it to null.
		/// </summary>
		ActorCommands RDS;

		/// <summary>
		/// Builds the adapter with separate select, insert, update and delete commands on the
		/// port's current connection. Delete and update use optimistic concurrency: a row is
		/// matched on its original ActorID and the original value of every other column except
		/// Password. If another writer changed one of those columns, the WHERE clause matches no
		/// row, and the adapter reports a concurrency failure instead of overwriting the change.
		/// </summary>
		protected override OleDbDataAdapter CreateAdapter()
		{
			OleDbConnection conn = this.Database.Port.Connection;
			OleDbDataAdapter da = new OleDbDataAdapter();
			OleDbCommand delC = new OleDbCommand();
			OleDbCommand insC = new OleDbCommand();
			OleDbCommand selC = new OleDbCommand();
			OleDbCommand updC = new OleDbCommand();
			da.DeleteCommand = delC;
			da.InsertCommand = insC;
			da.UpdateCommand = updC;
			da.SelectCommand = selC;
			// Maps the default source table name "Table" onto the dataset table "Actor", keeping
			// every column name as it is, so a fill lands in the typed Actor table.
			da.TableMappings.AddRange(new DataTableMapping[] {
				new DataTableMapping("Table", "Actor", new DataColumnMapping[] {
	                        new DataColumnMapping("ActorID", "ActorID"),
	                        new DataColumnMapping("ParentActorID", "ParentActorID"),
	                        new DataColumnMapping("ShortName", "ShortName"),
	                        new DataColumnMapping("LongName", "LongName"),
	                        new DataColumnMapping("EMailAddress", "EMailAddress"),
	                        new DataColumnMapping("Password", "Password"),
	                        new DataColumnMapping("Tag", "Tag"),
	                        new DataColumnMapping("Enabled", "Enabled"),
	                        new DataColumnMapping("AccountType", "AccountType"),
	                        new DataColumnMapping("PermissionID", "PermissionID"),
	                        new DataColumnMapping("ImageID", "ImageID"),
	                        new DataColumnMapping("Flags", "Flags"),
	                        new DataColumnMapping("ComputerIDStamp", "ComputerIDStamp"),
	                        new DataColumnMapping("ActorIDStamp", "ActorIDStamp"),
	                        new DataColumnMapping("DateStamp", "DateStamp")})});
			// Delete Command
			delC.CommandText = "DELETE FROM `Actor` WHERE ((`ActorID` = ?) AND ((? = 1 AND `ParentActorID` IS NULL) OR (`ParentActorID` = ?)) AND ((? = 1 AND `ShortName` IS NULL) OR (`ShortName` = ?)) AND ((? = 1 AND `LongName` IS NULL) OR (`LongName` = ?)) AND ((? = 1 AND `EMailAddress` IS NULL) OR (`EMailAddress` = ?)) AND ((? = 1 AND `Tag` IS NULL) OR (`Tag` = ?)) AND ((? = 1 AND `Enabled` IS NULL) OR (`Enabled` = ?)) AND ((? = 1 AND `AccountType` IS NULL) OR (`AccountType` = ?)) AND ((? = 1 AND `PermissionID` IS NULL) OR (`PermissionID` = ?)) AND ((? = 1 AND `ImageID` IS NULL) OR (`ImageID` = ?)) AND ((? = 1 AND `Flags` IS NULL) OR (`Flags` = ?)) AND ((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND ((? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND ((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))";
			delC.Connection = conn;
			// OleDb binds "?" markers by position, so these 27 parameters follow the SQL order:
			// first the original ActorID, then an IsNull_/Original_ pair for each of the 13
			// compared columns. Each IsNull_ parameter has source-column null mapping turned on,
			// so the adapter sends 1 when the original value is DBNull and 0 otherwise. For
			// example, with an original Tag of DBNull the test becomes "(1 = 1 AND Tag IS NULL)",
			// which matches; with Tag "x" it falls through to "Tag = 'x'".
			delC.Parameters.AddRange(new OleDbParameter[] {
                        new OleDbParameter("Original_ActorID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ActorID", DataRowVersion.Original, null),
                        new OleDbParameter("IsNull_ParentActorID", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ParentActorID", DataRowVersion.Original, true, null),
                        new OleDbParameter("Original_ParentActorID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ParentActorID", DataRowVersion.Original, null),
                        new OleDbParameter("IsNull_ShortName", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ShortName", DataRowVersion.Original, true, null),
                        new OleDbParameter("Original_ShortName", OleDbType.VarWChar, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ShortName", DataRowVersion.Original, null),
                        new OleDbParameter("IsNull_LongName", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "LongName", DataRowVersion.Original, true, null),
                        new OleDbParameter("Original_LongName", OleDbType.VarWChar, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "LongName", DataRowVersion.Original, null),
                        new OleDbParameter("IsNull_EMailAddress", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "EMailAddress", DataRowVersion.Original, true, null),
                        new OleDbParameter("Original_EMailAddress", OleDbType.VarWChar, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "EMailAddress", DataRowVersion.Original, null),
                        new OleDbParameter("IsNull_Tag", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "Tag", DataRowVersion.Original, true, null),
                        new OleDbParameter("Original_Tag", OleDbType.VarWChar, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Tag", DataRowVersion.Original, null),
                        new OleDbParameter("IsNull_Enabled", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "Enabled", DataRowVersion.Original, true, null),
                        new OleDbParameter("Original_Enabled", OleDbType.Boolean, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Enabled", DataRowVersion.Original, null),
                        new OleDbParameter("IsNull_AccountType", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "AccountType", DataRowVersion.Original, true, null),
                        new OleDbParameter("Original_AccountType", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AccountType", DataRowVersion.Original, null),
                        new OleDbParameter("IsNull_PermissionID", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "PermissionID", DataRowVersion.Original, true, null),
                        new OleDbParameter("Original_PermissionID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "PermissionID", DataRowVersion.Original, null),
                        new OleDbParameter("IsNull_ImageID", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ImageID", DataRowVersion.Original, true, null),
                        new OleDbParameter("Original_ImageID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ImageID", DataRowVersion.Original, null),
                        new OleDbParameter("IsNull_Flags", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "Flags", DataRowVersion.Original, true, null),
                        new OleDbParameter("Original_Flags", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Flags", DataRowVersion.Original, null),
                        new OleDbParameter("IsNull_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ComputerIDStamp", DataRowVersion.Original, true, null),
                        new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ComputerIDStamp", DataRowVersion.Original, null),
                        new OleDbParameter("IsNull_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ActorIDStamp", DataRowVersion.Original, true, null),
                        new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ActorIDStamp", DataRowVersion.Original, null),
                        new OleDbParameter("IsNull_DateStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "DateStamp", DataRowVersion.Original, true, null),
                        new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DateStamp", DataRowVersion.Original, null)});
			// Insert Command
			insC.CommandText = "INSERT INTO `Actor` (`ParentActorID`, `ShortName`, `LongName`, `EMailAddress`, `Passwo" + "rd`, `Tag`, `Enabled`, `AccountType`, `PermissionID`, `ImageID`, `Flags`, `ComputerIDS" + "tamp`, `ActorIDStamp`, `DateStamp`) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
			// The insert leaves out ActorID, so the database assigns it; RDSUpdateText below
			// supplies a query that reads it back afterwards.
			insC.Connection = conn;
			// These 14 parameters read the current row values, in the same order as the column
			// list of the INSERT text.
			insC.Parameters.AddRange(new OleDbParameter[] {
                        new OleDbParameter("ParentActorID", OleDbType.Integer, 0, "ParentActorID"),
                        new OleDbParameter("ShortName", OleDbType.VarWChar, 0, "ShortName"),
                        new OleDbParameter("LongName", OleDbType.VarWChar, 0, "LongName"),
                        new OleDbParameter("EMailAddress", OleDbType.VarWChar, 0, "EMailAddress"),
                        new OleDbParameter("Password", OleDbType.LongVarWChar, 0, "Password"),
                        new OleDbParameter("Tag", OleDbType.VarWChar, 0, "Tag"),
                        new OleDbParameter("Enabled", OleDbType.Boolean, 0, "Enabled"),
                        new OleDbParameter("AccountType", OleDbType.Integer, 0, "AccountType"),
                        new OleDbParameter("PermissionID", OleDbType.Integer, 0, "PermissionID"),
                        new OleDbParameter("ImageID", OleDbType.Integer, 0, "ImageID"),
                        new OleDbParameter("Flags", OleDbType.Integer, 0, "Flags"),
                        new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"),
                        new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
                        new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp")});
			// Select Command
			selC.CommandText = "SELECT * FROM Actor";
			// "SELECT *" returns the columns in the table's own order; the mappings above match
			// them by name, not by position.
			selC.Connection = conn;
			// Update Command
			updC.CommandText = "UPDATE `Actor` SET `ParentActorID` = ?, `ShortName` = ?, `LongName` = ?, `EMailAddr" + "ess` = ?, `Password` = ?, `Tag` = ?, `Enabled` = ?, `AccountType` = ?, `PermissionID" + "` = ?, `ImageID` = ?, `Flags` = ?, `ComputerIDStamp` = ?, `ActorIDStamp` = ?, `DateS" + "tamp` = ? WHERE ((`ActorID` = ?) AND ((? = 1 AND `ParentActorID` IS NULL) OR (`Parent" + "ActorID` = ?)) AND ((? = 1 AND `ShortName` IS NULL) OR (`ShortName` = ?)) AND ((? = 1" + " AND `LongName` IS NULL) OR (`LongName` = ?)) AND ((? = 1 AND `EMailAddress` IS NULL)" + " OR (`EMailAddress` = ?)) AND ((? = 1 AND `Tag` IS NULL) OR (`Tag` = ?)) AND ((? = 1 " + "AND `Enabled` IS NULL) OR (`Enabled` = ?)) AND ((? = 1 AND `AccountType` IS NULL) OR " + "(`AccountType` = ?)) AND ((? = 1 AND `PermissionID` IS NULL) OR (`PermissionID` = ?)) " + "AND ((? = 1 AND `ImageID` IS NULL) OR (`ImageID` = ?)) AND ((? = 1 AND `Flags` IS NUL" + "L) OR (`Flags` = ?)) AND ((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp" + "` = ?)) AND ((? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND ((? = 1" + " AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))";
			// Update shares the delete's concurrency test, and its text is split into chunks only
			// for line length; the joined string is one statement.
			updC.Connection = conn;
			// The first 14 parameters fill the SET list from current values; the remaining 27
			// repeat the delete's original-value checks in the same order, giving 41 markers in
			// all.
			updC.Parameters.AddRange(new OleDbParameter[] {
                new OleDbParameter("ParentActorID", OleDbType.Integer, 0, "ParentActorID"),
                new OleDbParameter("ShortName", OleDbType.VarWChar, 0, "ShortName"),
                new OleDbParameter("LongName", OleDbType.VarWChar, 0, "LongName"),
                new OleDbParameter("EMailAddress", OleDbType.VarWChar, 0, "EMailAddress"),
                new OleDbParameter("Password", OleDbType.LongVarWChar, 0, "Password"),
                new OleDbParameter("Tag", OleDbType.VarWChar, 0, "Tag"),
                new OleDbParameter("Enabled", OleDbType.Boolean, 0, "Enabled"),
                new OleDbParameter("AccountType", OleDbType.Integer, 0, "AccountType"),
                new OleDbParameter("PermissionID", OleDbType.Integer, 0, "PermissionID"),
                new OleDbParameter("ImageID", OleDbType.Integer, 0, "ImageID"),
                new OleDbParameter("Flags", OleDbType.Integer, 0, "Flags"),
                new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"),
                new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
                new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp"),
                new OleDbParameter("Original_ActorID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ActorID", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_ParentActorID", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ParentActorID", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_ParentActorID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ParentActorID", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_ShortName", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ShortName", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_ShortName", OleDbType.VarWChar, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ShortName", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_LongName", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "LongName", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_LongName", OleDbType.VarWChar, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "LongName", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_EMailAddress", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "EMailAddress", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_EMailAddress", OleDbType.VarWChar, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "EMailAddress", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_Tag", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "Tag", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_Tag", OleDbType.VarWChar, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Tag", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_Enabled", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "Enabled", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_Enabled", OleDbType.Boolean, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Enabled", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_AccountType", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "AccountType", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_AccountType", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AccountType", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_PermissionID", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "PermissionID", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_PermissionID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "PermissionID", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_ImageID", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ImageID", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_ImageID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ImageID", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_Flags", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "Flags", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_Flags", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Flags", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ComputerIDStamp", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ComputerIDStamp", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ActorIDStamp", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ActorIDStamp", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_DateStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "DateStamp", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DateStamp", DataRowVersion.Original, null)});
			// The commands are returned unexecuted; the base class decides when to fill or update
			// with them.
			return da;
		}

		/// <summary>
		/// When disposing managed state, drops the RDS helper and disposes the column collection
		/// before letting the base class release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				this.RDS = null;
				// _Columns is the field behind the Columns property, so after disposal Columns
				// returns null.
				_Columns.Dispose();
				_Columns = null;
			}
			
			base.Dispose (disposing);
		}

		/// <summary>
		/// Hides the base property with the typed Actor table by casting the base field _DSTable;
		/// the cast fails if that field holds a table of another type.
		/// </summary>
		public new DB.DSDatabase.ActorDataTable DSTable
		{
			get {return (DB.DSDatabase.ActorDataTable) _DSTable;}
		}

		/// <summary>
		/// The auto-assigned key and the identity column used by the base class are the same
		/// column, ActorID.
		/// </summary>
		internal override DataColumn AutoIdColumn
		  {get {return DSTable.ActorIDColumn;}}

		public new DBActorColumnCollection Columns
		  {get {return (DBActorColumnCollection) _Columns;}}

		/// <summary>
		/// IDColumn and ParentIDColumn together give the base class the parent-child link between
		/// actors through ParentActorID.
		/// </summary>
		public override DataColumn IDColumn
		  {get {return DSTable.ActorIDColumn;}}

		public override DataColumn ParentIDColumn
		  {get {return DSTable.ParentActorIDColumn;}}

		/// <summary>
		/// ShortName serves as the display name; the name-based lookups below also search on it.
		/// </summary>
		public override DataColumn NameColumn
		  {get {return DSTable.ShortNameColumn;}}

		/// <summary>
		/// Factory the base class uses to wrap a raw row; the row must be an ActorRow or the cast
		/// throws.
		/// </summary>
		internal override DBRow NewRow(DataRow row)
		{
			return new DBActorRow(this,  (DSDatabase.ActorRow) row);
		}

		/// <summary>
		/// Narrows the base class result to ActorCpt; a null result stays null through the cast.
		/// </summary>
		public ActorCpt Cpt(DB.DSDatabase.ActorRow row)
		{
			return (ActorCpt) base.Cpt(row);
		}

		/// <summary>
		/// FindRow, FindCpt and FindDBRow hide their base versions only to return Actor types, so
		/// lookup behaviour, including a null result for an unknown ID, is the base class's.
		/// </summary>
		public new DB.DSDatabase.ActorRow FindRow(int ID)
		{
			return (DB.DSDatabase.ActorRow) base.FindRow(ID);
		}

		public new ActorCpt FindCpt(int ID)
		{
			return (ActorCpt) base.FindCpt(ID);
		}

		public new DBActorRow FindDBRow(int ID)
		{
			return (DBActorRow) base.FindDBRow(ID);
		}

		/// <summary>
		/// Supplies the query that reads back the ActorID of a row just inserted. It picks the
		/// largest ActorID among rows with the inserted row's ShortName. Single quotes are doubled
		/// so the name stays inside the literal, for example a short name of O'Neil becomes
		/// 'O''Neil'.
		/// </summary>
		protected override string RDSUpdateText(OleDbRowUpdatedEventArgs e) 
		{
			return "SELECT MAX(ActorID) FROM Actor WHERE ShortName = '" + e.Row[this.DSTable.ShortNameColumn].ToString ().Replace("'", "''") + "'"; 
		}

		/// <summary>
		/// With RDS, the insert is sent through ActorCommands first, and the base class then
		/// completes the add; without RDS only the base path runs.
		/// </summary>
		protected override void DoAddRow(DataRow row)
		{
			if (Database.Port.UsesRDS)
			{
				RDS.InsertActor((DSDatabase.ActorRow) row);
			}

			base.DoAddRow (row);
		}

		/// <summary>
		/// Same order as DoAddRow: the RDS update runs before the base modify.
		/// </summary>
		protected override void DoModifyRow(DataRow row)
		{
			if (Database.Port.UsesRDS)
			{
				RDS.UpdateActor((DSDatabase.ActorRow) row);
			}

			base.DoModifyRow (row);
		}
		/// <summary>
		/// Narrows the base result to DBActorRow; the two stamp values are passed through to the
		/// base class unchanged.
		/// </summary>
		public new DBActorRow ModifyRows(DBRowList dbRows, int actorIDStamp, int computerIDStamp)
		{
			return (DBActorRow) base.ModifyRows(dbRows, actorIDStamp, computerIDStamp);
		}

		/// <summary>
		/// Same order as the other overrides: the RDS delete runs before the base delete.
		/// </summary>
		protected override void DoDeleteRow(DataRow row)
		{
			if (Database.Port.UsesRDS)
			{
				RDS.DeleteActor((DSDatabase.ActorRow) row);
			}
			base.DoDeleteRow(row);
		}

		//======================================================================
		#endregion

		#region Queries

		public string FindShortName(int actorID)
		{
			// Returns null when no actor has this ID, so callers must check before using the name.
			DB.DSDatabase.ActorRow row = FindRow(actorID);
			if (row == null)
				return null;
			else
				return row.ShortName;
		}
		internal string FindLongName(int ID)
		{
			DB.DSDatabase.ActorRow row = FindRow(ID);
			if (row == null)
			{return null;}
			else
			{return row.LongName;}
		}
		/// <summary>
		/// Returns 0 both when the actor is missing and when its ImageID is 0; callers can't tell
		/// the two cases apart.
		/// </summary>
		public int FindImageID(int actorID)
		{
			DB.DSDatabase.ActorRow row = FindRow(actorID);
			if (row == null) return 0;
			else return row.ImageID;
		}
		/// <summary>
		/// Walks the rows in table order and returns the first whose ShortName equals the argument
		/// exactly, with a case-sensitive comparison; returns null if none match.
		/// </summary>
		public DB.DSDatabase.ActorRow FindActorRow (string shortName)
		{
			foreach (DB.DSDatabase.ActorRow row in DSTable)
			{
				if (row.ShortName == shortName) return row;
			}
			return null;
		}
		/// <summary>
		/// Same scan as FindActorRow. When nothing matches it returns 0, which is also one of the
		/// IDs that IsPredefinedActor treats as predefined.
		/// </summary>
		public int FindActorID (string shortName)
		{
			foreach (DB.DSDatabase.ActorRow row in DSTable)
			{
				if (row.ShortName == shortName) return row.ActorID;
			}
			return 0;
		}
		/// <summary>
		/// Same scan again, returning the first match's ImageID, or 0 when nothing matches.
		/// </summary>
		public int FindImageID (string shortName)
		{
			foreach (DB.DSDatabase.ActorRow row in DSTable)
			{
				if (row.ShortName == shortName) return row.ImageID;
			}
			return 0;
		}

		/// <summary>
		/// Returns true if actorID is one of the predefined actors.
		/// </summary>
		public bool IsPredefinedActor(int actorID)
		{
			// IDs 0 to 3 are the predefined ones; every other value, negative ones included,
			// returns false.
			switch (actorID)
			{
				case 0:
				case 1:
				case 2:
				case 3:
					return true;
				default:
					return false;
			}
		}


		//======================================================================
		#endregion

		#region Editing

		public string EnabledFilter
		  {get {return "Enabled = TRUE";}}
		/// <summary>
		/// The lists 1,3,5,7 / 2,3,6,7 / 4,5,6,7 are the values from 0 to 7 with the 1, 2 or 4 bit
		/// set, so each filter tests one bit of Flags. For example, Flags = 7 from
		/// NewDefaultActorRow passes all three, Flags = 5 passes CanOwnBy and CanContact only, and
		/// any value above 7 passes none.
		/// </summary>
		public string CanOwnByFilter
			{get {return "(Enabled = TRUE) AND (Flags IN (1,3,5,7))";}}
		public string CanAssignToFilter
			{get {return "(Enabled = TRUE) AND (Flags IN (2,3,6,7))";}}
		public string CanContactFilter
			{get {return "(Enabled = TRUE) AND (Flags IN (4,5,6,7))";}}
		/// <summary>
		/// Only AccountType 1 or 2 passes, so a default actor, whose AccountType is 3, is excluded.
		/// </summary>
		public string CanLogonFilter
			{get {return "(Enabled = TRUE) AND (AccountType IN (1,2))";}}
		/// <summary>
		/// In filter expressions "*" is a wildcard, so any address containing "@" passes; the empty
		/// address given to a default actor does not.
		/// </summary>
		public string HasEMailAddressFilter
			{get {return "(Enabled = TRUE) AND (EMailAddress LIKE '*@*')";}}

		/// <summary>
		/// Creates a detached row with a value in every column, ready for the caller to edit and
		/// add; it is not yet in the table.
		/// </summary>
		internal DB.DSDatabase.ActorRow NewDefaultActorRow ()
		{
			DB.DSDatabase.ActorRow row = DSTable.NewActorRow();

			// The default parent is actor 1, one of the IDs IsPredefinedActor accepts.
			row.ParentActorID = 1;
			row.ShortName = string.Empty;
			row.LongName = string.Empty;
			row.EMailAddress = string.Empty;
			row.Password = string.Empty;
			row.Tag = string.Empty;
			row.Enabled = true;
			// AccountType 3 falls outside CanLogonFilter, and Flags 7 passes all three Flags
			// filters.
			row.AccountType = 3;
			// The permission comes from the Permission table's RootID, so that table must be
			// loaded before this is called.
			row.PermissionID = Database.Tables.Permission.RootID;
			row.ImageID = 0;
			row.Flags = 7;

			// Both stamps start at 1, and DateStamp takes local time, not UTC.
			row.ActorIDStamp = 1;
			row.ComputerIDStamp = 1;
			row.DateStamp = System.DateTime.Now;

			return row;
		}

		/// <summary>
		/// Rebuilds a detached row from clip data, copying every field except ActorID, so the new
		/// row gets its own key when it is added.
		/// </summary>
		public DB.DSDatabase.ActorRow NewActorRow(ClipActor data)
		{
			DB.DSDatabase.ActorRow row = DSTable.NewActorRow();

			row.ParentActorID = data.ParentActorID;
			row.ShortName = data.ShortName;
			row.LongName = data.LongName;
			row.EMailAddress = data.EMailAddress;
			row.Password = data.Password;
			row.Tag = data.Tag;
			row.Enabled = data.Enabled;
			row.AccountType = data.AccountType;
			row.PermissionID = data.PermissionID;
			row.ImageID = data.ImageID;
			row.Flags = data.Flags;

			row.ActorIDStamp = data.ActorIDStamp;
			row.ComputerIDStamp = data.ComputerIDStamp;
			row.DateStamp = data.DateStamp;
			return row;
		}

		/// <summary>
		/// Entry point for the base class; it casts to DBActorRow and throws for any other row
		/// type.
		/// </summary>
		internal override Clip CreateClip(DBRow row)
		{
			return CreateClip((DBActorRow) row);
		}

		/// <summary>
		/// Copies every column, including ActorID, into a new ClipActor; NewActorRow does the
		/// reverse but leaves ActorID out.
		/// </summary>
		public ClipActor CreateClip(DBActorRow row)
		{
			ClipActor clip = new ClipActor();
			
			clip.ActorID = row.ActorID;
			clip.ParentActorID = row.ParentActorID;
			clip.ShortName= row.ShortName;
			clip.LongName = row.LongName;
			clip.EMailAddress = row.EMailAddress;
			clip.Password = row.Password;
			clip.Tag = row.Tag;
			clip.Enabled = row.Enabled;
			// The row's AccountType is cast to int here, while NewActorRow assigns the clip's
			// value back directly.
			clip.AccountType =  (int) row.AccountType;
			clip.PermissionID = row.PermissionID;
			clip.ImageID = row.ImageID;
			clip.Flags = row.Flags;
			clip.ActorIDStamp = row.ActorIDStamp;
			clip.ComputerIDStamp = row.ComputerIDStamp;
			clip.DateStamp = row.DateStamp;
			return clip;
		}

		//======================================================================
		#endregion
	}
}
