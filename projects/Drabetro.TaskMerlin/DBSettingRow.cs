/*
 * Wraps one row of the Setting table as a DBRow. Name, Data and the three stamps read and write
 * the current dataset row, while the Fresh* stamps go to the fresh row copy held by the base
 * class. RowDescription, KeyCondition and RowLabel supply the text the base class uses to describe
 * and locate the row.
 */
using System;



namespace Drabetro.TaskMerlin
{
    public class DBSettingRow : DBRow
    {
        internal DBSettingRow(DBSettingTable table, DB.DSDatabase.SettingRow row)
            : base(table, row)
        {
        }
    
        #region ---------------------------- default overloads

        public DBSettingTable Table
        {
            get
            {
                return (DBSettingTable)_Table;
            }
        }
        public DB.DSDatabase.SettingRow DSRow
        {
            get
            {
                return (DB.DSDatabase.SettingRow)_DSRow;
            }
        }
        /// <summary>
        /// This casts the base class's fresh row to the Setting row type; the Fresh* stamp
        /// overrides below go through it.
        /// </summary>
        internal DB.DSDatabase.SettingRow FreshDSRow
        {
            get
            {
                return (DB.DSDatabase.SettingRow)_DSFreshRow;
            }
        }
        #endregion

        public string Name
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
        public string Data
        {
            get
            {
                return DSRow.Data;
            }
            set
            {
                DSRow.Data = value;
            }
        }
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

        /// <summary>
        /// These read and write the fresh row rather than DSRow, so the stamps of the two copies
        /// are kept separately.
        /// </summary>
        protected override int FreshComputerIDStamp
        {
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
                // For a setting named Main this gives: Setting "Main".
                return "Setting \"" + Name + "\"";
            }
        }
        protected override string KeyCondition
        {
            get
            {
                // The row is located by Name alone. For example, Name Main gives the condition
                // Name="Main", with the name inserted between double quotes exactly as stored.
                return "Name=\"" + Name + "\"";
            }
        }
        protected override string RowLabel
        {
            get
            {
                return "settings";
            }
        }
    }
}
