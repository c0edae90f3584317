/*
 * Binds the Permission data table to an OLE DB adapter whose delete and update commands succeed
 * only while each row's stored original values still match the database. It also turns rows into
 * DBPermissionRow wrappers, PermissionCpt objects and ClipPermission copies, and builds new
 * unattached rows either with defaults or from clip data. DBItemFieldRowData wraps an item-field
 * row's Data string. It parses that string into XmlItemFieldSettings and exposes the parsed
 * settings as TMField. If parsing fails, it overwrites Data with the serialized current settings
 * and parses again.
 */
using System.Data;
using System.Windows.Forms;
using Drabetro.TaskMerlin.DB;
using System.Data.OleDb;

namespace Drabetro.TaskMerlin
{
    // **************************
    // DBPermissionTable
    // **************************

    public class DBPermissionTable : DBCptTable
    {
        /// <summary>
        /// Parent ID given to rows made by CreateDefaultRow, so new permissions start directly
        /// under this entry.
        /// </summary>
        public readonly int RootID = 1;
        
        internal DBPermissionTable(DocDB database)
            : base(database, database.DSDatabase.Permission, new DBPermissionColumnCollection(database))
        {
        }

        /// <summary>
        /// All four commands share Database.Port.Connection, so the adapter uses whatever
        /// connection state the port holds when it runs.
        /// </summary>
        protected override OleDbDataAdapter CreateAdapter()
        {
            OleDbConnection connection = Database.Port.Connection;

            OleDbDataAdapter oleDbDataAdapter;
            OleDbCommand oleDbCommand = new OleDbCommand();
            OleDbCommand oleDbCommand2 = new OleDbCommand();
            OleDbCommand oleDbCommand3 = new OleDbCommand();
            OleDbCommand oleDbCommand4 = new OleDbCommand();

            oleDbDataAdapter = new OleDbDataAdapter();
            oleDbDataAdapter.DeleteCommand = oleDbCommand;
            oleDbDataAdapter.InsertCommand = oleDbCommand2;
            oleDbDataAdapter.SelectCommand = oleDbCommand3;
            oleDbDataAdapter.UpdateCommand = oleDbCommand4;

            // Maps the adapter's default source name "Table" onto the Permission data table, with
            // each column mapped to the column of the same name.
            oleDbDataAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[]
			{
				new System.Data.Common.DataTableMapping("Table", "Permission", new System.Data.Common.DataColumnMapping[]
				{
					new System.Data.Common.DataColumnMapping("PermissionID", "PermissionID"),
					new System.Data.Common.DataColumnMapping("ParentPermissionID", "ParentPermissionID"),
					new System.Data.Common.DataColumnMapping("Name", "Name"),
					new System.Data.Common.DataColumnMapping("Data", "Data"),
                    new System.Data.Common.DataColumnMapping("ComputerIDStamp", "ComputerIDStamp"),
                    new System.Data.Common.DataColumnMapping("ActorIDStamp", "ActorIDStamp"),
                    new System.Data.Common.DataColumnMapping("DateStamp", "DateStamp")
				})
			}
            );

            // Each nullable column is checked with a pair of placeholders: a flag that is 1 when
            // the original value was null, and the original value itself. For example, an original
            // Name of null sends 1 and matches `Name IS NULL`. Data is not compared, so edits to
            // Data alone never block the delete. When no row matches, the adapter treats the
            // delete as a concurrency conflict.
            oleDbCommand.CommandText = "DELETE FROM `Permission` WHERE ((`PermissionID` = ?) AND ((? = 1 AND `ParentPermissionID` IS NULL) OR (`ParentPermissionID` = ?)) AND ((? = 1 AND `Name` IS NULL) OR (`Name` = ?)) AND ((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND ((? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND ((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))";
            oleDbCommand.Connection = connection;

            // OLE DB placeholders are positional, so this order must match the ? marks in the text
            // exactly; the parameter names do not drive binding.
            oleDbCommand.Parameters.AddRange(new OleDbParameter[]
			{
				new OleDbParameter("Original_PermissionID", OleDbType.Integer, 0, ParameterDirection.Input, false,  0, 0, "PermissionID", DataRowVersion.Original, null),
				new OleDbParameter("IsNull_ParentPermissionID", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ParentPermissionID", DataRowVersion.Original, true, null),
				new OleDbParameter("Original_ParentPermissionID", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ParentPermissionID", DataRowVersion.Original, null),
				new OleDbParameter("IsNull_Name", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "Name", DataRowVersion.Original, true, null),
				new OleDbParameter("Original_Name", OleDbType.VarWChar, 0, ParameterDirection.Input, false, 0, 0, "Name", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ComputerIDStamp", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ComputerIDStamp", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ActorIDStamp", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ActorIDStamp", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_DateStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "DateStamp", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, 0, 0, "DateStamp", DataRowVersion.Original, null)
			});

            // PermissionID is never set, only matched, because it is the auto-assigned key; the
            // WHERE clause repeats the delete command's concurrency check.
            oleDbCommand4.CommandText = "UPDATE `Permission` SET `ParentPermissionID` = ?, `Name` = ?, `Data` = ?, `ComputerIDStamp` = ?, `ActorIDStamp` = ?, `DateStamp` = ? WHERE ((`PermissionID` = ?) AND ((? = 1 AND `ParentPermissionID` IS NULL) OR (`ParentPermissionID` = ?)) AND ((? = 1 AND `Name` IS NULL) OR (`Name` = ?)) AND ((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND ((? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND ((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))";
            oleDbCommand4.Connection = connection;

            // The first six bind current row values for SET, and the remaining eleven repeat the
            // delete parameters in the same order for WHERE.
            oleDbCommand4.Parameters.AddRange(new OleDbParameter[]
			{
				new OleDbParameter("ParentPermissionID", OleDbType.Integer, 0, "ParentPermissionID"),
				new OleDbParameter("Name", OleDbType.VarWChar, 0, "Name"),
				new OleDbParameter("Data", OleDbType.LongVarWChar, 0, "Data"),
                new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"),
                new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
                new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp"),
                new OleDbParameter("Original_PermissionID", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "PermissionID", DataRowVersion.Original, null),
				new OleDbParameter("IsNull_ParentPermissionID", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ParentPermissionID", DataRowVersion.Original, true, null),
				new OleDbParameter("Original_ParentPermissionID", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ParentPermissionID", DataRowVersion.Original, null),
				new OleDbParameter("IsNull_Name", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "Name", DataRowVersion.Original, true, null),
				new OleDbParameter("Original_Name", OleDbType.VarWChar, 0, ParameterDirection.Input, false, 0, 0, "Name", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ComputerIDStamp", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ComputerIDStamp", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ActorIDStamp", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ActorIDStamp", DataRowVersion.Original, null),
                new OleDbParameter("IsNull_DateStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "DateStamp", DataRowVersion.Original, true, null),
                new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, 0, 0, "DateStamp", DataRowVersion.Original, null)
			});

            // PermissionID is omitted so the database assigns it; RDSUpdateText supplies the query
            // used to read a key back.
            oleDbCommand2.CommandText = "INSERT INTO `Permission` (`ParentPermissionID`, `Name`, `Data`, `ComputerIDStamp`, `ActorIDStamp`, `DateStamp`) VALUES (?, ?, ?, ?, ?, ?)";
            oleDbCommand2.Connection = connection;

            oleDbCommand2.Parameters.AddRange(new OleDbParameter[]
			{
				new OleDbParameter("ParentPermissionID", OleDbType.Integer, 0, "ParentPermissionID"),
				new OleDbParameter("Name", OleDbType.VarWChar, 0, "Name"),
                new OleDbParameter("Data", OleDbType.LongVarWChar, 0, "Data"),
                new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"),
                new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
                new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp")
			});

            // Returns every column; the table mapping above aligns them with the data table by
            // name.
            oleDbCommand3.CommandText = "SELECT * FROM Permission";
            oleDbCommand3.Connection = connection;

            return oleDbDataAdapter;
        }

        /// <summary>
        /// Adds no cleanup of its own; all disposal happens in the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Typed view of the base table; the cast holds because the constructor passes the
        /// Permission table.
        /// </summary>
        public DB.DSDatabase.PermissionDataTable DSTable
        { get{ return (DB.DSDatabase.PermissionDataTable)_DSTable; }}

        /// <summary>
        /// The auto-numbered key column, filled by the database on insert rather than by client
        /// code.
        /// </summary>
        internal override System.Data.DataColumn AutoIdColumn
        { get{ return DSTable.PermissionIDColumn; }}

        public DBPermissionColumnCollection Columns
        { get{ return (DBPermissionColumnCollection)_Columns; }}

        public override DataColumn IDColumn
        { get { return DSTable.PermissionIDColumn; } }

        /// <summary>
        /// The parent link lets permissions form a tree whose top-level entries point at RootID.
        /// </summary>
        public override DataColumn ParentIDColumn
        { get { return DSTable.ParentPermissionIDColumn; } }

        public override DataColumn NameColumn
        { get { return DSTable.NameColumn; } }

        /// <summary>
        /// Throws an invalid-cast exception if given a row from any table other than Permission.
        /// </summary>
        internal override DBRow NewRow(DataRow row)
        { return new DBPermissionRow(this, (DB.DSDatabase.PermissionRow)row); }
        
        /// <summary>
        /// The typed lookups below only cast what the base methods return, so their missing-ID
        /// behaviour is the base class's.
        /// </summary>
        public PermissionCpt Cpt(DB.DSDatabase.PermissionRow row)
        { return (PermissionCpt)base.Cpt(row); }

        public DB.DSDatabase.PermissionRow FindRow(int ID)
        {
            return (DB.DSDatabase.PermissionRow)base.FindRow(ID);
        }
        
        public PermissionCpt FindCpt(int ID)
        {
            return (PermissionCpt)base.FindCpt(ID);
        }

        public DBPermissionRow FindDBRow(int ID)
        {
            return (DBPermissionRow)base.FindDBRow(ID);
        }

        /// <summary>
        /// Ignores the event data and gives the same text for every row: a query for the largest
        /// PermissionID in the table.
        /// </summary>
        protected override string RDSUpdateText(OleDbRowUpdatedEventArgs e)
        {
            return "SELECT MAX(PermissionID) FROM Permission";
        }

        /// <summary>
        /// The row is created but not added to the table, and the stamp columns are left unset.
        /// </summary>
        internal DB.DSDatabase.PermissionRow CreateDefaultRow()
        {
            DB.DSDatabase.PermissionRow row = DSTable.NewPermissionRow();
            row.ParentPermissionID = RootID;
            row.Name = string.Empty;
            row.Data = string.Empty;
            return row;
        }

        /// <summary>
        /// Copies every field except PermissionID, which the database assigns on insert; the caller
        /// must still add the row to the table.
        /// </summary>
        public DB.DSDatabase.PermissionRow NewPermissionRow(ClipPermission data)
        {
            DB.DSDatabase.PermissionRow row = DSTable.NewPermissionRow();
            row.ParentPermissionID = data.ParentPermissionID;
            row.Name = data.Name;
            row.Data = data.Data;
            row.ActorIDStamp = data.ActorIDStamp;
            row.ComputerIDStamp = data.ComputerIDStamp;
            row.DateStamp = data.DateStamp;
            return row;
        }

        /// <summary>
        /// Throws if the row is not a DBPermissionRow.
        /// </summary>
        internal override Clip CreateClip(DBRow row)
        {
            return CreateClip((DBPermissionRow)row);
        }

        /// <summary>
        /// Unlike NewPermissionRow, this keeps PermissionID. Data is copied as the raw string, not
        /// as its parsed wrapper.
        /// </summary>
        public ClipPermission CreateClip(DBPermissionRow row)
        {
            ClipPermission data = new ClipPermission();
            data.PermissionID = row.PermissionID;
            data.ParentPermissionID = row.ParentPermissionID;
            data.Name = row.Name;
            data.Data = row.Data.RawData;
            data.ActorIDStamp = row.ActorIDStamp;
            data.ComputerIDStamp = row.ComputerIDStamp;
            data.DateStamp = row.DateStamp;
            return data;
        }
    }

    // **************************
    // DBItemFieldRowData
    // **************************

    public class DBItemFieldRowData
    {
        /// <summary>
        /// Row whose DSRow.Data string holds the serialized settings.
        /// </summary>
        private DBItemFieldRow DBRow;
        /// <summary>
        /// Parsed form of Data; Write serializes this object back into the row.
        /// </summary>
        private XmlItemFieldSettings Field;
        public TMItemFieldSettings TMField; // Read-only source of ItemField information.

        /// <summary>
        /// Reads at once, so TMField is ready after construction unless the row has no DSRow.
        /// </summary>
        internal DBItemFieldRowData(DBItemFieldRow row)
        {
            DBRow = row;
            Field = new XmlItemFieldSettings();
            Read();
        }

        /// <summary>
        /// Reads and writes the stored string directly, with no parsing; TMField stays stale until
        /// Read runs again.
        /// </summary>
        internal string RawData
        {
            get { return DBRow.DSRow.Data; }
            set { DBRow.DSRow.Data = value; }
        }

        /// <summary>
        /// On a null DSRow the method returns before the last line, so TMField keeps its earlier
        /// value, which is null on first use.
        /// </summary>
        internal void Read() // Read that won't crash if data is corrupted
        {
            try
            {
                if (DBRow.DSRow == null) { return; }
                Field.Read(DBRow.DSRow.Data);
            }
            catch
            {
                // Overwrites the unreadable Data with the serialized current settings, then parses
                // again. The second parse is outside any try, so a failure there reaches the
                // caller.
                Write();
                Field.Read(DBRow.DSRow.Data);
            }
            // Refreshed only after a successful parse, so TMField always reflects what Data last
            // held.
            TMField = Field.TMItemFieldSettings;
        }

        /// <summary>
        /// Needs a non-null DSRow and replaces whatever Data held before.
        /// </summary>
        internal void Write()
        {
            DBRow.DSRow.Data = Field.Write();
        }
    }
}
