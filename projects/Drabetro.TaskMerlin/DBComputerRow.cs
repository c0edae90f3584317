/*
 * Typed row for a computer record: it wraps a DSDatabase.ComputerRow held by the DBCptRow base and
 * exposes its columns as properties that read and write that row directly. The base's generic ID,
 * ParentID, Name and stamp members map onto the computer columns. The Fresh members read the same
 * stamp columns from a second, fresh row kept by the base. The remaining overrides supply the text
 * the base uses to describe and label this row and to build its key condition.
 */
using System;

using Drabetro.TaskMerlin.DB;

using DSComputerRow = Drabetro.TaskMerlin.DB.DSDatabase.ComputerRow;

namespace Drabetro.TaskMerlin
{
    public class DBComputerRow : DBCptRow
    {
        /// <summary>
        /// Created in the constructor from this row, so it is set for every constructed instance.
        /// </summary>
        public DBComputerRowData Data;

        // constructor
        internal DBComputerRow(DBComputerTable table, DSDatabase.ComputerRow row)
            : base(table, row)
        {
            Data = new DBComputerRowData(this);
        }

        /// <summary>
        /// Hides the base Table with the computer table type; the cast relies on the
        /// DBComputerTable passed to the constructor being what the base stores.
        /// </summary>
        new public DBComputerTable Table
        {
            get
            {
                return (DBComputerTable)_Table;
            }
        }
        new public DSComputerRow DSRow
        {
            get
            {
                return (DSComputerRow)_DSRow;
            }
        }
        /// <summary>
        /// A second ComputerRow alongside DSRow; only the Fresh stamp properties below use it.
        /// </summary>
        new internal DSComputerRow FreshDSRow
        {
            get
            {
                return (DSComputerRow)_DSFreshRow;
            }
        }

        /// <summary>
        /// ID and ParentID are views of ComputerID and ParentComputerID, so setting either writes
        /// straight into DSRow.
        /// </summary>
        public override int ID
        {
            get
            {
                return this.ComputerID;
            }
            set
            {
                this.ComputerID = value;
            }
        }
        public override int ParentID
        {
            get
            {
                return this.ParentComputerID;
            }
            set
            {
                this.ParentComputerID = value;
            }
        }
        public override string Name
        {
            get
            {
                return DSRow.Name;
            }
            set
            {
                DSRow.Name = value;
            }
        }
        /// <summary>
        /// Computers have no image of their own: ImageID always reads 0 and any assignment is
        /// discarded.
        /// </summary>
        public override int ImageID
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        public string Address
        {
            get
            {
                return DSRow.Address;
            }
            set
            {
                DSRow.Address = value;
            }
        }
        public int Flags
        {
            get
            {
                return DSRow.Flags;
            }
            set
            {
                DSRow.Flags = value;
            }
        }

        public int ComputerID
        {
            get
            {
                return DSRow.ComputerID;
            }
            set
            {
                DSRow.ComputerID = value;
            }
        }
        public int ParentComputerID
        {
            get
            {
                return DSRow.ParentComputerID;
            }
            set
            {
                DSRow.ParentComputerID = value;
            }
        }
        /// <summary>
        /// These three stamp properties hold the computer ID, actor ID and date stamp columns of
        /// the working row; the Fresh versions below hold the same columns on the fresh row.
        /// </summary>
        public override int ComputerIDStamp
        {
            get
            {
                return DSRow.ComputerIDStamp;
            }
            set
            {
                DSRow.ComputerIDStamp = value;
            }
        }
        public override int ActorIDStamp
        {
            get
            {
                return DSRow.ActorIDStamp;
            }
            set
            {
                DSRow.ActorIDStamp = value;
            }
        }
        public override DateTime DateStamp
        {
            get
            {
                return DSRow.DateStamp;
            }
            set
            {
                DSRow.DateStamp = value;
            }
        }


        // ----------------------
        //  Protected Properties
        // ----------------------

        protected override int FreshComputerIDStamp
        {
            // Reads and writes FreshDSRow rather than DSRow, so its value is separate from
            // ComputerIDStamp above.
            get
            {
                return FreshDSRow.ComputerIDStamp;
            }
            set
            {
                FreshDSRow.ComputerIDStamp = value;
            }
        }

        protected override int FreshActorIDStamp
        {
            get
            {
                return FreshDSRow.ActorIDStamp;
            }
            set
            {
                FreshDSRow.ActorIDStamp = value;
            }
        }

        protected override DateTime FreshDateStamp
        {
            get
            {
                return FreshDSRow.DateStamp;
            }
            set
            {
                FreshDSRow.DateStamp = value;
            }
        }

        protected override string RowDescription
        {
            get
            {
                // For ComputerID 7 this gives "Computer #7", and KeyCondition gives "ComputerID=7".
                return "Computer #" + this.ComputerID;
            }
        }

        /// <summary>
        /// Only the ComputerID column forms the key; ParentComputerID and the other columns are not
        /// part of it.
        /// </summary>
        protected override string KeyCondition
        {
            get
            {
                return "ComputerID=" + this.ComputerID;
            }
        }

        /// <summary>
        /// A fixed lower-case noun for the record type, unlike RowDescription, which also includes
        /// the ID.
        /// </summary>
        protected override string RowLabel
        {
            get
            {
                return "computer";
            }
        }

    }
}
