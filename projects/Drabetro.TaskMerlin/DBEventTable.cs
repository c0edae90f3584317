/*
 * Gives the program's event table its database plumbing and its reminder operations. The
 * constructor binds the base table to the typed Event data table and a column collection, and
 * CreateAdapter builds the OleDb adapter whose commands write changed rows back through the shared
 * connection. FindRow, GetEventDate and HasReminder read only the in-memory typed table.
 * SaveReminder and DeleteReminder find the reminder for one owner and item, change it through a
 * DBEventRow wrapper, and retry once after MakeOK when the wrapper reports a failure.
 */
using System;
using System.Data;

namespace Drabetro.TaskMerlin
{
    public class DBEventTable : DBTable
    {

        #region Construction/Destruction

        /// <summary>
        /// Internal, so instances come from DocDB. The base receives the typed Event table from the
        /// database's data set and a new column collection for the same database, which DSTable and
        /// Columns later cast back.
        /// </summary>
        internal DBEventTable(DocDB database)
            : base(database, database.DSDatabase.Event, new DBEventColumnCollection(database))
        { return;  }

        /// <summary>
        /// Each call builds a new adapter whose four commands share Database.Port.Connection, which
        /// is only referenced here and not opened. OleDb binds ? markers by position, so every
        /// parameter list below must stay in the same order as the markers in its SQL text.
        /// </summary>
        protected override System.Data.OleDb.OleDbDataAdapter CreateAdapter()
        {
            // 
            // DBEventAdapter
            //
            System.Data.OleDb.OleDbConnection connection = Database.Port.Connection;
            // Each command object is created first and attached to the adapter; its text,
            // connection and parameters are filled in below.
            System.Data.OleDb.OleDbDataAdapter sqlDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
            System.Data.OleDb.OleDbCommand oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
            System.Data.OleDb.OleDbCommand sqlInsertCommand1 = new System.Data.OleDb.OleDbCommand();
            System.Data.OleDb.OleDbCommand sqlSelectCommand1 = new System.Data.OleDb.OleDbCommand();
            System.Data.OleDb.OleDbCommand sqlUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
            sqlDataAdapter1.DeleteCommand = oleDbDeleteCommand1;
            sqlDataAdapter1.InsertCommand = sqlInsertCommand1;
            sqlDataAdapter1.SelectCommand = sqlSelectCommand1;
            sqlDataAdapter1.UpdateCommand = sqlUpdateCommand1;
            // Maps the default source table name "Table" onto the Event data table, with each
            // column mapped to the same name, so Fill and Update line up with the typed table.
            sqlDataAdapter1.TableMappings.AddRange(
                new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "Event", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("EventID", "EventID"),
                        new System.Data.Common.DataColumnMapping("EventTypeID", "EventTypeID"),
                        new System.Data.Common.DataColumnMapping("OwnedByID", "OwnedByID"),
                        new System.Data.Common.DataColumnMapping("ItemID", "ItemID"),
                        new System.Data.Common.DataColumnMapping("EventDate", "EventDate"),
                        new System.Data.Common.DataColumnMapping("Flags", "Flags"),
                        new System.Data.Common.DataColumnMapping("ComputerIDStamp", "ComputerIDStamp"),
                        new System.Data.Common.DataColumnMapping("ActorIDStamp", "ActorIDStamp"),
                        new System.Data.Common.DataColumnMapping("DateStamp", "DateStamp")
                    })});

            // 
            // sqlDeleteCommand1
            // 
            oleDbDeleteCommand1.CommandText = "DELETE FROM `Event` WHERE ((`EventID` = ?) AND " + 
                "((? = 1 AND `EventTypeID` IS NULL) OR (`EventTypeID` = ?)) AND " +
                "((? = 1 AND `OwnedByID` IS NULL) OR (`OwnedByID` = ?)) AND " +
                "((? = 1 AND `ItemID` IS NULL) OR (`ItemID` = ?)) AND " +
                "((? = 1 AND `EventDate` IS NULL) OR (`EventDate` = ?)) AND " +
                "((? = 1 AND `Flags` IS NULL) OR (`Flags` = ?)) AND " +
                "((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND " +
                "((? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND " +
                "((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))";
            oleDbDeleteCommand1.Connection = connection;
            // The delete matches EventID plus the original value of every other column, so a row
            // changed elsewhere since it was loaded is not deleted, and the adapter reports that
            // zero-row result as a concurrency violation. Each IsNull_ parameter uses
            // source-column null mapping and is 1 when the original value is null, 0 otherwise: an
            // original EventTypeID of null gives 1 and (1 = 1 AND EventTypeID IS NULL) matches,
            // while an original 5 gives 0 and only (EventTypeID = 5) can match.
            oleDbDeleteCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                new System.Data.OleDb.OleDbParameter("Original_EventID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "EventID", System.Data.DataRowVersion.Original, null),
                new System.Data.OleDb.OleDbParameter("IsNull_EventTypeID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, 0, "EventTypeID", System.Data.DataRowVersion.Original, true, null),
                new System.Data.OleDb.OleDbParameter("Original_EventTypeID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "EventTypeID", System.Data.DataRowVersion.Original, null),
                new System.Data.OleDb.OleDbParameter("IsNull_OwnedByID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, 0, "OwnedByID", System.Data.DataRowVersion.Original, true, null),
                new System.Data.OleDb.OleDbParameter("Original_OwnedByID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "OwnedByID", System.Data.DataRowVersion.Original, null),
                new System.Data.OleDb.OleDbParameter("IsNull_ItemID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, 0, "ItemID", System.Data.DataRowVersion.Original, true, null),
                new System.Data.OleDb.OleDbParameter("Original_ItemID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ItemID", System.Data.DataRowVersion.Original, null),
                new System.Data.OleDb.OleDbParameter("IsNull_EventDate", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, 0, "EventDate", System.Data.DataRowVersion.Original, true, null),
                new System.Data.OleDb.OleDbParameter("Original_EventDate", System.Data.OleDb.OleDbType.Date, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "EventDate", System.Data.DataRowVersion.Original, null),
                new System.Data.OleDb.OleDbParameter("IsNull_Flags", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, 0, "Flags", System.Data.DataRowVersion.Original, true, null),
                new System.Data.OleDb.OleDbParameter("Original_Flags", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Flags", System.Data.DataRowVersion.Original, null),
                new System.Data.OleDb.OleDbParameter("IsNull_ComputerIDStamp", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, 0, "ComputerIDStamp", System.Data.DataRowVersion.Original, true, null),
                new System.Data.OleDb.OleDbParameter("Original_ComputerIDStamp", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ComputerIDStamp", System.Data.DataRowVersion.Original, null),
                new System.Data.OleDb.OleDbParameter("IsNull_ActorIDStamp", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, 0, "ActorIDStamp", System.Data.DataRowVersion.Original, true, null),
                new System.Data.OleDb.OleDbParameter("Original_ActorIDStamp", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ActorIDStamp", System.Data.DataRowVersion.Original, null),
                new System.Data.OleDb.OleDbParameter("IsNull_DateStamp", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, 0, "DateStamp", System.Data.DataRowVersion.Original, true, null),
                new System.Data.OleDb.OleDbParameter("Original_DateStamp", System.Data.OleDb.OleDbType.Date, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "DateStamp", System.Data.DataRowVersion.Original, null)
                });

            // 
            // sqlInsertCommand1
            // 
            sqlInsertCommand1.CommandText = "INSERT INTO `Event` (`EventTypeID`, `OwnedByID`, `ItemID`, `EventDate`, " +
                "`Flags`, `ComputerIDStamp`, `ActorIDStamp`, `DateStamp`) " +
                "VALUES (?, ?, ?, ?, ?, ?, ?, ?)";
            sqlInsertCommand1.Connection = connection;
            // EventID is left out of the insert, so the database assigns it, and AutoIdColumn
            // names that column to the base class. These parameters read current row values in the
            // order of the eight markers.
            sqlInsertCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                new System.Data.OleDb.OleDbParameter("EventTypeID", System.Data.OleDb.OleDbType.Integer, 0, "EventTypeID"),
                new System.Data.OleDb.OleDbParameter("OwnedByID", System.Data.OleDb.OleDbType.Integer, 0, "OwnedByID"),
                new System.Data.OleDb.OleDbParameter("ItemID", System.Data.OleDb.OleDbType.Integer, 0, "ItemID"),
                new System.Data.OleDb.OleDbParameter("EventDate", System.Data.OleDb.OleDbType.Date, 0, "EventDate"),
                new System.Data.OleDb.OleDbParameter("Flags", System.Data.OleDb.OleDbType.Integer, 0, "Flags"),
                new System.Data.OleDb.OleDbParameter("ComputerIDStamp", System.Data.OleDb.OleDbType.Integer, 0, "ComputerIDStamp"),
                new System.Data.OleDb.OleDbParameter("ActorIDStamp", System.Data.OleDb.OleDbType.Integer, 0, "ActorIDStamp"),
                new System.Data.OleDb.OleDbParameter("DateStamp", System.Data.OleDb.OleDbType.Date, 0, "DateStamp")
        });

            // 
            // sqlSelectCommand1
            // 
            sqlSelectCommand1.CommandText = "SELECT * FROM Event";
            // The select reads every column; the mappings above expect the nine named ones.
            sqlSelectCommand1.Connection = connection;

            // 
            // sqlUpdateCommand1
            // 
            sqlUpdateCommand1.CommandText = "UPDATE `Event` SET `EventTypeID` = ?, `OwnedByID` = ?, `ItemID` = ?, `EventDate` = ?, " +
                "`Flags` = ?, `ComputerIDStamp` = ?, `ActorIDStamp` = ?, `DateStamp` = ? " +    
                "WHERE ((`EventID` = ?) AND " +
                "((? = 1 AND `EventTypeID` IS NULL) OR (`EventTypeID` = ?)) AND " +
                "((? = 1 AND `OwnedByID` IS NULL) OR (`OwnedByID` = ?)) AND " +
                "((? = 1 AND `ItemID` IS NULL) OR (`ItemID` = ?)) AND " +
                "((? = 1 AND `EventDate` IS NULL) OR (`EventDate` = ?)) AND " +
                "((? = 1 AND `Flags` IS NULL) OR (`Flags` = ?)) AND " +
                "((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND " +
                "((? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND " +
                "((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))";
            sqlUpdateCommand1.Connection = connection;
            // The first eight parameters take current values for the SET list. The remaining
            // seventeen take original values for the WHERE clause, in the same order and with the
            // same null handling as the delete, so a row edited elsewhere after loading matches
            // nothing and is not overwritten.
            sqlUpdateCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                new System.Data.OleDb.OleDbParameter("EventTypeID", System.Data.OleDb.OleDbType.Integer, 0, "EventTypeID"),
                new System.Data.OleDb.OleDbParameter("OwnedByID", System.Data.OleDb.OleDbType.Integer, 0, "OwnedByID"),
                new System.Data.OleDb.OleDbParameter("ItemID", System.Data.OleDb.OleDbType.Integer, 0, "ItemID"),
                new System.Data.OleDb.OleDbParameter("EventDate", System.Data.OleDb.OleDbType.Date, 0, "EventDate"),
                new System.Data.OleDb.OleDbParameter("Flags", System.Data.OleDb.OleDbType.Integer, 0, "Flags"),
                new System.Data.OleDb.OleDbParameter("ComputerIDStamp", System.Data.OleDb.OleDbType.Integer, 0, "ComputerIDStamp"),
                new System.Data.OleDb.OleDbParameter("ActorIDStamp", System.Data.OleDb.OleDbType.Integer, 0, "ActorIDStamp"),
                new System.Data.OleDb.OleDbParameter("DateStamp", System.Data.OleDb.OleDbType.Date, 0, "DateStamp"),
                new System.Data.OleDb.OleDbParameter("Original_EventID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "EventID", System.Data.DataRowVersion.Original, null),
                new System.Data.OleDb.OleDbParameter("IsNull_EventTypeID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, 0, "EventTypeID", System.Data.DataRowVersion.Original, true, null),
                new System.Data.OleDb.OleDbParameter("Original_EventTypeID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "EventTypeID", System.Data.DataRowVersion.Original, null),
                new System.Data.OleDb.OleDbParameter("IsNull_OwnedByID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, 0, "OwnedByID", System.Data.DataRowVersion.Original, true, null),
                new System.Data.OleDb.OleDbParameter("Original_OwnedByID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "OwnedByID", System.Data.DataRowVersion.Original, null),
                new System.Data.OleDb.OleDbParameter("IsNull_ItemID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, 0, "ItemID", System.Data.DataRowVersion.Original, true, null),
                new System.Data.OleDb.OleDbParameter("Original_ItemID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ItemID", System.Data.DataRowVersion.Original, null),
                new System.Data.OleDb.OleDbParameter("IsNull_EventDate", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, 0, "EventDate", System.Data.DataRowVersion.Original, true, null),
                new System.Data.OleDb.OleDbParameter("Original_EventDate", System.Data.OleDb.OleDbType.Date, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "EventDate", System.Data.DataRowVersion.Original, null),
                new System.Data.OleDb.OleDbParameter("IsNull_Flags", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, 0, "Flags", System.Data.DataRowVersion.Original, true, null),
                new System.Data.OleDb.OleDbParameter("Original_Flags", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Flags", System.Data.DataRowVersion.Original, null),
                new System.Data.OleDb.OleDbParameter("IsNull_ComputerIDStamp", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, 0, "ComputerIDStamp", System.Data.DataRowVersion.Original, true, null),
                new System.Data.OleDb.OleDbParameter("Original_ComputerIDStamp", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ComputerIDStamp", System.Data.DataRowVersion.Original, null),
                new System.Data.OleDb.OleDbParameter("IsNull_ActorIDStamp", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, 0, "ActorIDStamp", System.Data.DataRowVersion.Original, true, null),
                new System.Data.OleDb.OleDbParameter("Original_ActorIDStamp", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ActorIDStamp", System.Data.DataRowVersion.Original, null),
                new System.Data.OleDb.OleDbParameter("IsNull_DateStamp", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, 0, "DateStamp", System.Data.DataRowVersion.Original, true, null),
                new System.Data.OleDb.OleDbParameter("Original_DateStamp", System.Data.OleDb.OleDbType.Date, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "DateStamp", System.Data.DataRowVersion.Original, null)
                });
            return (sqlDataAdapter1);
        } //CreateAdapter

        /// <summary>
        /// Adds no cleanup of its own and only forwards to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            return;
        } //Dispose

        #endregion Construction/Destruction

        /// <summary>
        /// Casts the base table field back to the typed Event table given in the constructor.
        /// </summary>
        public Drabetro.TaskMerlin.DB.DSDatabase.EventDataTable DSTable { get { return ((Drabetro.TaskMerlin.DB.DSDatabase.EventDataTable)this._DSTable); } }
        internal override DataColumn AutoIdColumn { get { return this.DSTable.EventIDColumn; } }
        public DBEventColumnCollection Columns { get { return ((DBEventColumnCollection)this._Columns); } }

        /// <summary>
        /// Wraps a data row in a DBEventRow; a row from any other typed table fails the cast with
        /// InvalidCastException.
        /// </summary>
        internal override DBRow NewRow(DataRow row)
        {
            return (new DBEventRow(this, (Drabetro.TaskMerlin.DB.DSDatabase.EventRow)row));
        } //NewRow

        public Drabetro.TaskMerlin.DB.DSDatabase.EventRow FindRow(int EventID)
        {
            Drabetro.TaskMerlin.DB.DSDatabase.EventRow row;

            // Rows.Find searches the table's primary key and returns null when no row has this
            // EventID; casting null is allowed, so callers get null.
            row = (Drabetro.TaskMerlin.DB.DSDatabase.EventRow)this.DSTable.Rows.Find(EventID);
            return (row);
        } //FindRow

        /// <summary>
        /// Finds the reminder event for one owner and item in memory. When several rows match, only
        /// the first row in the view is returned and any others are ignored.
        /// </summary>
        public Drabetro.TaskMerlin.DB.DSDatabase.EventRow FindRow(int actorID, int itemID)
        {
            DataView view;
            string filter;    //we need to filter on OwnerID, ItemID, and the reminder event type.

            // A DataView with the default row state filter shows current rows only, so rows
            // deleted but not yet written back are not found.
            view = new DataView(this.DSTable);
            // Concatenating a DataColumn yields its column name, and the integers are written in
            // as literals: actorID 3 and itemID 42 give OwnedByID = 3 AND ItemID = 42 AND
            // EventTypeID = followed by the integer value of the reminder type.
            filter = this.DSTable.OwnedByIDColumn + " = " + actorID.ToString() + " AND " + this.DSTable.ItemIDColumn + " = " +
                    itemID.ToString() + " AND " + this.DSTable.EventTypeIDColumn + " = " + 
                    ((int)DBEvent.EventType.Reminder).ToString();
            view.RowFilter = filter;
            if (view.Count == 0)
            {
                return (null);
            }
            else
            {
                // view[0].Row is the underlying typed row itself, so edits made to it change the
                // table.
                return ((Drabetro.TaskMerlin.DB.DSDatabase.EventRow)view[0].Row);
            } //if
        } //FindRow

        /// <summary>
        /// Builds a query for the highest EventID stored under the OwnedByID of the row carried by
        /// the update event.
        /// </summary>
        protected override string RDSUpdateText(System.Data.OleDb.OleDbRowUpdatedEventArgs e)
        {
            return "SELECT MAX(EventID) FROM Event WHERE OwnedByID = " + e.Row[this.DSTable.OwnedByIDColumn].ToString();
        } //RDSUpdateText

        /// <summary>
        ///     Return nothing if no date
        /// </summary>
        internal DateTime? GetEventDate(int actorID, int itemID)
        {
            Drabetro.TaskMerlin.DB.DSDatabase.EventRow eventRow;

            // Null comes back both when no reminder exists and when it has no date, so callers
            // cannot tell these apart from the result.
            eventRow = this.FindRow(actorID, itemID);
            if (eventRow == null)
            {
                return(null);
            }
            else if (eventRow.IsEventDateNull())
            {
                // The typed EventDate getter throws on a null value, which is why IsEventDateNull
                // is checked before it is read.
                return (null);
            }
            else
            {
                return (eventRow.EventDate);
            } //if
        } //GetEventDate

        internal bool HasReminder(int actorID, int itemID)
        {
            Drabetro.TaskMerlin.DB.DSDatabase.EventRow eventRow;

            eventRow = this.FindRow(actorID, itemID);
            // A reminder with no date still counts, so this can be true while GetEventDate returns
            // null.
            return (eventRow != null);
        } //HasReminder

        /// <summary>
        /// Creates a detached typed row, wraps it and begins editing, filling in the reminder type,
        /// owner, item, date and zero flags; the stamp columns are not set here. The row is not
        /// placed in the table, so every caller follows with Add.
        /// </summary>
        private DBEventRow AddBrandNewReminder(int actorID, int itemID, DateTime eventDate)
        {
            DBEventRow dbEventRow;

            dbEventRow = new DBEventRow(this, this.DSTable.NewEventRow());
            dbEventRow.BeginEdit();
            dbEventRow.EventTypeID = DBEvent.EventType.Reminder;
            dbEventRow.OwnedByID = actorID;
            dbEventRow.ItemID = itemID;
            dbEventRow.EventDate = eventDate;
            dbEventRow.Flags = 0;
            return (dbEventRow);
        } //AddBrandNewReminder

        /// <summary>
        /// Creates or moves the reminder for an owner and item, and returns whether the final write
        /// was reported OK. On failure the wrapper shows its error and false is returned. A failed
        /// Modify gets one recovery attempt after MakeOK.
        /// </summary>
        internal bool SaveReminder(int actorID, int itemID, DateTime eventDate, int computerID, int userID)
        {
            DBEventRow dbEventRow;
            Drabetro.TaskMerlin.DB.DSDatabase.EventRow eventRow;

            //Truncate date to the minute.
            eventDate = Utils.Time.DateTimeWithoutSeconds(eventDate);
            dbEventRow = null;
            eventRow = this.FindRow(actorID, itemID);
            if (eventRow == null)
            {
                // No reminder exists yet, so a new one is built and added with the user and
                // computer ids passed through.
                dbEventRow = this.AddBrandNewReminder(actorID, itemID, eventDate);
                dbEventRow.Add(userID, computerID);
            }
            else
            {
                // An existing reminder keeps its row, and only its date changes.
                dbEventRow = new DBEventRow(this, eventRow);
                dbEventRow.BeginEdit();
                dbEventRow.EventDate = eventDate;
                dbEventRow.Modify(userID, computerID);
                if (!dbEventRow.OK)
                {
                    // After MakeOK the row state chooses the recovery. Defunct starts a brand new
                    // reminder, and Stale repeats the date change and Modify once. Any other state
                    // gets no retry, and the check below decides the result.
                    dbEventRow.MakeOK();
                    if (dbEventRow.State == DBRowState.Defunct)
                    {
                        dbEventRow = this.AddBrandNewReminder(actorID, itemID, eventDate);
                        dbEventRow.Add(userID, computerID);
                    }
                    else if (dbEventRow.State == DBRowState.Stale)
                    {
                        dbEventRow.EventDate = eventDate;
                        dbEventRow.Modify(userID, computerID);
                    } //if
                } //if
            } //if
            // Checks whichever wrapper is current, so after the Defunct branch the new row's
            // outcome counts, not the failed one.
            if (!dbEventRow.OK)
            {
                dbEventRow.ShowError(); 
                return (false);
            } //if

            return (true);
        } //SaveReminder

        /// <summary>
        /// Returns false both when no reminder exists and when deletion still fails after one
        /// MakeOK and retry; only the second case shows an error.
        /// </summary>
        internal bool DeleteReminder(int actorID, int itemID, int computerID, int userID)
        {
            Drabetro.TaskMerlin.DB.DSDatabase.EventRow eventRow;
            DBEventRow dbEventRow;

            eventRow = this.FindRow(actorID, itemID);
            if (eventRow == null)
            {
                return(false);
            } //if
            dbEventRow = new DBEventRow(this, eventRow);
            dbEventRow.Delete(userID, computerID);
            if (!dbEventRow.OK)
            {
                // The single recovery is MakeOK followed by a repeat of the delete on the same
                // wrapper; unlike SaveReminder, the row state is not consulted.
                dbEventRow.MakeOK();
                dbEventRow.Delete(userID, computerID);
                if (!dbEventRow.OK)
                {
                    dbEventRow.ShowError();
                    return (false);
                } //if
            } //if
            return (true);
        } //DeleteReminder

    } //DBEventTable
} //namespace
