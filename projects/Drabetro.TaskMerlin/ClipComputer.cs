/*
 * Holds one computer record as a serializable ClipDB, with its address, data, flags and audit
 * stamps. It maps the base class's Name, ID and ParentID onto _Name, ComputerID and
 * ParentComputerID, so writes through either name reach the same field.
 */
namespace Drabetro.TaskMerlin
{
    using System;

    [Serializable]
    [DoNotObfuscate]
    public class ClipComputer : ClipDB
    {
        public int ActorIDStamp;
        public string Address;
        public int ComputerID;
        public int ComputerIDStamp;
        public int ParentComputerID;
        public string Data;
        public DateTime DateStamp;
        private string _Name;
        public int Flags;

        /// <summary>
        /// A new record has ComputerID 0, parent 1 and both ID stamps set to 1. Its text fields
        /// hold empty strings rather than null, and DateStamp is the local time of construction.
        /// </summary>
        public ClipComputer()
        {
            this.ComputerID = 0;
            this.ParentComputerID = 1;
            this.Address = string.Empty;
            this.Name = string.Empty;
            this.Data = string.Empty;
            this.Flags = 0;
            this.ActorIDStamp = 1;
            this.ComputerIDStamp = 1;
            this.DateStamp = DateTime.Now;
        }

        public override string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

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
    }
}
