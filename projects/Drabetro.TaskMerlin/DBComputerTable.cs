/*
 * Maps the Computer table of the program's OLE DB database onto the typed in-memory
 * ComputerDataTable and wraps its rows as computer objects for the rest of the program. The base
 * class uses the adapter from CreateAdapter to move rows between the table and the database. Its
 * insert lets the database assign ComputerID, and RDSUpdateText supplies the query that reads that
 * ID back. Its update and delete commands only touch a row whose stored values still equal the
 * row's original values. The typed Find and Cpt members cast base results. Rows are copied out to
 * ClipComputer objects by CreateClip and rebuilt from them by NewComputerRow, which leaves out
 * ComputerID.
 */
namespace Drabetro.TaskMerlin
{
	using System;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.Common;
	using System.Data.OleDb;

	using Drabetro.TaskMerlin.DB;
	using ComputerDataTable = Drabetro.TaskMerlin.DB.DSDatabase.ComputerDataTable;
	using ComputerRow = Drabetro.TaskMerlin.DB.DSDatabase.ComputerRow;

	/// <summary>
	/// Represents the table object in the database that represents the computers for that database.
	/// </summary>
	public class DBComputerTable : DBCptTable
	{
		/// <summary>
		/// Used by NewDefaultRow as the ParentComputerID of every new default computer, so such
		/// rows start directly under this root.
		/// </summary>
		public readonly int				RootID = 1;		//the id of the root computer.

		////////////////////////////////////////////////////////////////////////////////

		// CONSTRUCTOR / DESTRUCTOR

		internal DBComputerTable(DocDB database) : base(database, database.DSDatabase.Computer, new DBComputerColumnCollection(database))
		{
		}

		////////////////////////////////////////////////////////////////////////////////

		// IMPLEMENTATION METHODS

		protected override OleDbDataAdapter CreateAdapter()
		{
			// All four commands share the port's connection, so they run on whatever connection
			// the port set up.
			OleDbConnection	connection = Database.Port.Connection;
			OleDbDataAdapter	adapter = new OleDbDataAdapter();
			OleDbCommand	deleteCommand = new OleDbCommand();
			OleDbCommand	insertCommand = new OleDbCommand();
			OleDbCommand	updateCommand = new OleDbCommand();

			adapter.DeleteCommand = deleteCommand;
			adapter.InsertCommand = insertCommand;
			adapter.UpdateCommand = updateCommand;

			// Fill names its first result set "Table", and this mapping sends it into the Computer
			// DataTable with each column under the same name.
			adapter.TableMappings.AddRange(new DataTableMapping[] {
				new DataTableMapping("Table", "Computer",
				new DataColumnMapping[] {
											new DataColumnMapping("ComputerID", "ComputerID"),
											new DataColumnMapping("ParentComputerID", "ParentComputerID"),
											new DataColumnMapping("Name", "Name"),
											new DataColumnMapping("Address", "Address"),
											new DataColumnMapping("Data", "Data"),
											new DataColumnMapping("Flags", "Flags"),
											new DataColumnMapping("ComputerIDStamp", "ComputerIDStamp"),
											new DataColumnMapping("ActorIDStamp", "ActorIDStamp"),
											new DataColumnMapping("DateStamp", "DateStamp")})});

			//
			// insertCommand
			//

			insertCommand.CommandText = "INSERT INTO `Computer` (`ParentComputerID`, `Name`, `Address`, `Data`, `Flags`, `ComputerIDStamp`, `ActorIDStamp`, `DateStamp`) VALUES (?, ?, ?, ?, ?, ?, ?, ?)";
			// OLE DB matches ? placeholders by position, not by name, so the parameters below must
			// keep the order of the column list. ComputerID is left out because the database
			// generates it.
			insertCommand.Connection = connection;
			// Each parameter names a source column and takes no row version, so the adapter reads
			// the row's current value when inserting.
			insertCommand.Parameters.AddRange(new OleDbParameter[] {
																	   new OleDbParameter("ParentComputerID", OleDbType.Integer, 0, "ParentComputerID"),
																	   new OleDbParameter("Name", OleDbType.LongVarWChar, 0, "Name"),
																	   new OleDbParameter("Address", OleDbType.LongVarWChar, 0, "Address"),
																	   new OleDbParameter("Data", OleDbType.LongVarWChar, 0, "Data"),
																	   new OleDbParameter("Flags", OleDbType.Integer, 0, "Flags"),
																	   new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"),
																	   new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
																	   new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp")});


			//
			// selectCommand
			//
			OleDbCommand	selectCommand = new OleDbCommand();

			// The result columns are placed by the column mappings above.
			selectCommand.CommandText = "SELECT * FROM Computer";
			selectCommand.Connection = connection;
			adapter.SelectCommand = selectCommand;

			//
			// updateCommand
			//

			updateCommand.CommandText = @"UPDATE `Computer` SET `ParentComputerID` = ?, `Name` = ?, `Address` = ?, `Data` = ?, `Flags` = ?, `ComputerIDStamp` = ?, `ActorIDStamp` = ?, `DateStamp` = ? WHERE ((`ComputerID` = ?) AND ((? = 1 AND `ParentComputerID` IS NULL) OR (`ParentComputerID` = ?)) AND ((? = 1 AND `Flags` IS NULL) OR (`Flags` = ?)) AND ((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND ((? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND ((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))";
			// The WHERE clause has one pair of placeholders per checked column: an IsNull flag and
			// the original value. For example, if ParentComputerID was originally null the flag is
			// 1 and the IS NULL branch matches; if it was 5 the flag is 0 and only
			// ParentComputerID = 5 matches. Name, Address and Data are not part of the check. If
			// no row matches, the adapter reports a concurrency failure rather than overwriting
			// the row.
			updateCommand.Connection = connection;
			// There are 19 parameters in placeholder order: 8 current values for SET, then
			// Original_ComputerID, then an IsNull and Original pair for each of the five checked
			// columns. The IsNull parameters have SourceColumnNullMapping set, so they send 1 when
			// the original value is DBNull and 0 otherwise.
			updateCommand.Parameters.AddRange(new OleDbParameter[] {
																		new OleDbParameter("ParentComputerID", OleDbType.Integer, 0, "ParentComputerID"),
																		new OleDbParameter("Name", OleDbType.LongVarWChar, 0, "Name"),
																		new OleDbParameter("Address", OleDbType.LongVarWChar, 0, "Address"),
																		new OleDbParameter("Data", OleDbType.LongVarWChar, 0, "Data"),
																		new OleDbParameter("Flags", OleDbType.Integer, 0, "Flags"),
																		new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"),
																		new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
																		new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp"),
																		new OleDbParameter("Original_ComputerID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ComputerID", DataRowVersion.Original, null),
																		new OleDbParameter("IsNull_ParentComputerID", OleDbType.Integer, 0, ParameterDirection.Input, ((System.Byte)(0)), ((System.Byte)(0)), "ParentComputerID", DataRowVersion.Original, true, null),
																		new OleDbParameter("Original_ParentComputerID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ParentComputerID", DataRowVersion.Original, null),
																		new OleDbParameter("IsNull_Flags", OleDbType.Integer, 0, ParameterDirection.Input, ((System.Byte)(0)), ((System.Byte)(0)), "Flags", DataRowVersion.Original, true, null),
																		new OleDbParameter("Original_Flags", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Flags", DataRowVersion.Original, null),
																		new OleDbParameter("IsNull_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((System.Byte)(0)), ((System.Byte)(0)), "ComputerIDStamp", DataRowVersion.Original, true, null),
																		new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ComputerIDStamp", DataRowVersion.Original, null),
																		new OleDbParameter("IsNull_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((System.Byte)(0)), ((System.Byte)(0)), "ActorIDStamp", DataRowVersion.Original, true, null),
																		new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ActorIDStamp", DataRowVersion.Original, null),
																		new OleDbParameter("IsNull_DateStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((System.Byte)(0)), ((System.Byte)(0)), "DateStamp", DataRowVersion.Original, true, null),
																		new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DateStamp", DataRowVersion.Original, null)});

			//
			// deleteCommand
			//

			deleteCommand.CommandText = @"DELETE FROM `Computer` WHERE ((`ComputerID` = ?) AND ((? = 1 AND `ParentComputerID` IS NULL) OR (`ParentComputerID` = ?)) AND ((? = 1 AND `Flags` IS NULL) OR (`Flags` = ?)) AND ((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND ((? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND ((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))";
			// Uses the same WHERE clause as the update, so a row changed by someone else since it
			// was loaded is not deleted.
			deleteCommand.Connection = connection;
			// Gives the same 11 original-value parameters, in the same order as the update's WHERE
			// part, with no SET values before them.
			deleteCommand.Parameters.AddRange(new OleDbParameter[] {
																		new OleDbParameter("Original_ComputerID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ComputerID", DataRowVersion.Original, null),
																		new OleDbParameter("IsNull_ParentComputerID", OleDbType.Integer, 0, ParameterDirection.Input, ((System.Byte)(0)), ((System.Byte)(0)), "ParentComputerID", DataRowVersion.Original, true, null),
																		new OleDbParameter("Original_ParentComputerID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ParentComputerID", DataRowVersion.Original, null),
																		new OleDbParameter("IsNull_Flags", OleDbType.Integer, 0, ParameterDirection.Input, ((System.Byte)(0)), ((System.Byte)(0)), "Flags", DataRowVersion.Original, true, null),
																		new OleDbParameter("Original_Flags", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Flags", DataRowVersion.Original, null),
																		new OleDbParameter("IsNull_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((System.Byte)(0)), ((System.Byte)(0)), "ComputerIDStamp", DataRowVersion.Original, true, null),
																		new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ComputerIDStamp", DataRowVersion.Original, null),
																		new OleDbParameter("IsNull_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((System.Byte)(0)), ((System.Byte)(0)), "ActorIDStamp", DataRowVersion.Original, true, null),
																		new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ActorIDStamp", DataRowVersion.Original, null),
																		new OleDbParameter("IsNull_DateStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((System.Byte)(0)), ((System.Byte)(0)), "DateStamp", DataRowVersion.Original, true, null),
																		new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DateStamp", DataRowVersion.Original, null)});

			// Returns the adapter without opening it; the base class is the caller and decides
			// when it runs.
			return adapter;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>		
				
		protected override void Dispose(bool disposing)
		{
			// This class holds no resources of its own, so it only passes the call on.
			base.Dispose(disposing);
		}


		////////////////////////////////////////////////////////////////////////////////

		// INTERNAL PROPERTIES

		/// <summary>
		/// The table containing the data about the computers in a taskdocDocument.
		/// </summary>

		public DB.DSDatabase.ComputerDataTable DSTable
		{
			get
			{
				// The constructor passed database.DSDatabase.Computer to the base as this table,
				// so the cast matches what was stored.
				return (ComputerDataTable)_DSTable;
			}
		}

		/// <summary>
		/// ComputerID is filled by the database on insert; the value is read back with the query
		/// from RDSUpdateText.
		/// </summary>
		internal override DataColumn AutoIdColumn
		{
			get
			{
				return DSTable.ComputerIDColumn;
			}
		}

		////////////////////////////////////////////////////////////////////////////////

		// PUBLIC PROPERTIES

		public DBComputerColumnCollection Columns
		{
			get
			{
				// Casts the collection that the constructor created and passed to the base.
				return (DBComputerColumnCollection)_Columns;
			}
		}

		////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// The data column to use to find the computer's ID number.
		/// </summary>

		public override DataColumn IDColumn
		{
			get
			{
				return DSTable.ComputerIDColumn;
			}
		}

		/// <summary>
		/// Together with IDColumn, this column links each computer to its parent, with RootID at
		/// the top.
		/// </summary>
		public override DataColumn ParentIDColumn
		{
			get
			{
				return DSTable.ParentComputerIDColumn;
			}
		}

		public override DataColumn NameColumn
		{
			get
			{
				return DSTable.NameColumn;
			}
		}

		////////////////////////////////////////////////////////////////////////////////

		// INTERNAL METHODS

		/// <summary>
		/// Create a new DBRow object to represent the specified dat arow.
		/// </summary>

		internal override DBRow NewRow(DataRow row)
		{
			// The row must be a ComputerRow, or the cast throws InvalidCastException.
			return new DBComputerRow(this, (ComputerRow)row);
		}

		/// <summary>
		/// Get the computer associated with a given row.
		/// </summary>

		public ComputerCpt Cpt(ComputerRow row)
		{
			// Typed view of the base lookup; if the base returns null, the cast also gives null.
			return (ComputerCpt)base.Cpt(row);
		}

		/// <summary>
		/// Find the data row with the specified id.
		/// </summary>
		public ComputerRow FindRow(int ID)
		{
			// The base does the lookup by ID; this only narrows the type.
			return (ComputerRow)base.FindRow(ID);
		}

		/// <summary>
		/// Find the computer with the specified id.
		/// </summary>

		public ComputerCpt FindCpt(int ID)
		{
			// Same lookup as FindRow, but returns the computer object tied to the row.
			return (ComputerCpt)base.FindCpt(ID);
		}

		/// <summary>
		/// Find the computer row with the specified id.
		/// </summary>

		public DBComputerRow FindDBRow(int ID)
		{
			// Returns the wrapper row object rather than the raw data row.
			return (DBComputerRow)base.FindDBRow(ID);
		}

		/// <summary>
		/// Called after a row update to get the database-assigned ID; it takes the highest
		/// ComputerID in the table as the new row's ID.
		/// </summary>
		protected override string RDSUpdateText(OleDbRowUpdatedEventArgs e)
		{
			//refresh the computerid column
			return "SELECT MAX(ComputerID) FROM Computer";
		}

		////////////////////////////////////////////////////////////////////////////////

		// INTERNAL METHODS

		/// <summary>
		/// Find the data row based on the given computer name.
		/// </summary>

		internal ComputerRow FindRowByName(string Name)
		{
			// Scans every row in order and compares names with ToUpper, so "server01" matches
			// "SERVER01". The first match wins and the cost grows with the row count. Name must
			// not be null, since ToUpper is called on it.
			foreach (ComputerRow row in DSTable)
			{
				if (row.Name.ToUpper() == Name.ToUpper())
				{
					return row;
				}
			}

			// Null means no row matched, and callers must check for it.
			return null;
		}

		/// <summary>
		/// Create a data object for an unidentified computer.
		/// </summary>

		internal ComputerRow NewDefaultRow()
		{
			// The new row is detached: it is not in DSTable until the caller adds it. The stamp
			// columns are not set here.
			ComputerRow		row = DSTable.NewComputerRow();

			// Puts the unidentified computer directly under the root computer.
			row.ParentComputerID = RootID;
			row.Address = String.Empty;
			row.Name = String.Empty;
			row.Data = String.Empty;
			row.Flags = 0;

			return row;
		}

		/// <summary>
		/// Create a new computer row based on the clipcomputer information
		/// </summary>

		public ComputerRow NewComputerRow(ClipComputer data)
		{
			// Copies every field except ComputerID, so a pasted or restored computer gets a new ID
			// from the database when it is inserted. Like NewDefaultRow, the row is returned
			// detached.
			ComputerRow		row = DSTable.NewComputerRow();

			row.ParentComputerID = data.ParentComputerID;
			row.Address = data.Address;
			row.Name = data.Name;
			row.Data = data.Data;
			row.Flags = data.Flags;
			row.ActorIDStamp = data.ActorIDStamp;
			row.ComputerIDStamp = data.ComputerIDStamp;
			row.DateStamp = data.DateStamp;

			return row;
		}

		////////////////////////////////////////////////////////////////////////////////

		internal override Clip CreateClip(DBRow row)
		{
			// Lets base-class code that only has a DBRow reach the typed overload. It throws if
			// the row is not a DBComputerRow.
			return CreateClip((DBComputerRow)row);
		}

		/// <summary>
		/// Create a clipboard computer object that holds the data for the specified row
		/// </summary>

		public ClipComputer CreateClip(DBComputerRow row)
		{
			// Copies ComputerID as well, which NewComputerRow ignores. Data is copied as its
			// RawData text, which NewComputerRow writes straight back into the row's Data column,
			// so the two methods round-trip the same value.
			ClipComputer	clip = new ClipComputer();

			clip.ComputerID = row.ComputerID;
			clip.ParentComputerID = row.ParentComputerID;
			clip.Address = row.Address;
			clip.Name = row.Name;
			clip.Data = row.Data.RawData;
			clip.Flags = row.Flags;
			clip.ActorIDStamp = row.ActorIDStamp;
			clip.ComputerIDStamp = row.ComputerIDStamp;
			clip.DateStamp = row.DateStamp;

			return clip;
		}
	}
}
