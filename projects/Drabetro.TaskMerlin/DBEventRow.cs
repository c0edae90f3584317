/*
 * Wraps a typed DSDatabase.EventRow so that event data can be read and written through the DBRow
 * base class. Each property casts a base-class field to its event-specific type and forwards to
 * the matching column. Stamp properties come in two sets: one set reads and writes the current
 * row, and the Fresh set reads and writes a separate fresh row. The final overrides give DBRow the
 * text that identifies this row by its EventID.
 */
using System;
using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// Represents an event row.
    /// </summary>
    public class DBEventRow : DBRow
    {
        /// <summary>
        /// Internal, so only code in this assembly can create the wrapper.
        /// </summary>
        internal DBEventRow(DBEventTable table, DSDatabase.EventRow row)
            : base(table, row)
        {
        }

        /// <summary>
        /// Hides the base Table with the typed event table, cast from the base field.
        /// </summary>
        public new DBEventTable Table
        {
            get { return (DBEventTable)this._Table; }
        }

        public new DSDatabase.EventRow DSRow
        {
            get { return (DSDatabase.EventRow)this._DSRow; }
        }

        internal DSDatabase.EventRow FreshRow
        {
            get { return (DSDatabase.EventRow)this._DSFreshRow; }
        }

        public int EventID
        {
            get { return DSRow.EventID; }
            set { DSRow.EventID = value; }
        }

        /// <summary>
        /// The column holds an int, and the enum cast does not check it, so an undefined number
        /// comes back as an unnamed enum value.
        /// </summary>
        public DBEvent.EventType EventTypeID
        {
            get { return (DBEvent.EventType)DSRow.EventTypeID; }
            set { DSRow.EventTypeID = (int)value; }
        }

        public int OwnedByID
        {
            get { return DSRow.OwnedByID; }
            set { DSRow.OwnedByID = value; }
        }

        public int ItemID
        {
            get { return DSRow.ItemID; }
            set { DSRow.ItemID = value; }
        }

        public DateTime EventDate
        {
            get { return DSRow.EventDate; }
            set { DSRow.EventDate = value; }
        }

        public int Flags
        {
            get { return DSRow.Flags; }
            set { DSRow.Flags = value; }
        }

        public override int ComputerIDStamp
        {
            get { return DSRow.ComputerIDStamp; }
            set { DSRow.ComputerIDStamp = value; }
        }

        public override int ActorIDStamp
        {
            get { return DSRow.ActorIDStamp; }
            set { DSRow.ActorIDStamp = value; }
        }

        public override DateTime DateStamp
        {
            get { return DSRow.DateStamp; }
            set { DSRow.DateStamp = value; }
        }

        /// <summary>
        /// Unlike the public stamps, these go to FreshRow rather than DSRow, so the two sets can
        /// hold different values.
        /// </summary>
        protected override int FreshComputerIDStamp
        {
            get { return FreshRow.ComputerIDStamp; }
            set { FreshRow.ComputerIDStamp = value; }
        }

        protected override int FreshActorIDStamp
        {
            get { return FreshRow.ActorIDStamp; }
            set { FreshRow.ActorIDStamp = value; }
        }

        protected override DateTime FreshDateStamp
        {
            get { return FreshRow.DateStamp; }
            set { FreshRow.DateStamp = value; }
        }  
 
        #region class DBEventRow overrides
        #region overrides to DBRow which allow logging of concurrency violations
        /// <summary>
        /// For EventID 42 this gives "Event #42".
        /// </summary>
        protected override string RowDescription
        {
            get { return "Event #" + EventID.ToString(); }
        }

        /// <summary>
        /// For EventID 42 this gives "EventID=42", a condition on the key column.
        /// </summary>
        protected override string KeyCondition
        {
            get { return "EventID=" + EventID.ToString(); }
        }

        protected override string RowLabel
        {
            get { return "event"; }
        }
        #endregion overrides to DBRow which allow logging of concurrency violations
        #endregion class DBEventRow overrides
    }
    
}
