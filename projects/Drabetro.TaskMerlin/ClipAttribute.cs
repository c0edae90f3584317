/* ClipAttribute is an interface object representing a single attribute from the
 * MEDIA_ATTRIBUTE table. We try to keep a 1:1 correspondence between
 * interface object properties and TM4 table columns.
 */
using System;

namespace Drabetro.TaskMerlin
{
    [Serializable]
    [DoNotObfuscate]
    public class ClipAttribute : ClipDB
    {
        // *** Class Data.
        // Note attention to case.
        internal Int32 AttributeID;
        internal Int32 ParentAttributeID;
        private String _Name;
        internal Int32 ImageID;
        internal String Tag;
        internal Int32 DefaultOrder;
        internal Int32 Flags;
        internal Int32 ActorIDStamp;
        internal Int32 ComputerIDStamp;
        internal DateTime DateStamp;
        
        /// <summary>
        /// The base ID reads and writes the AttributeID field, so the two always agree.
        /// </summary>
        public override int ID
        {
            get { return AttributeID;}
            set { AttributeID = value;}
        }

        public override int ParentID
        {
            get { return ParentAttributeID;}
            set { ParentAttributeID = value; }
        }

        public override string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        
        /// <summary>
        /// This runs after the ClipDB constructor, so these values replace what it wrote through
        /// the overrides. A new record gets the name "&lt;new type&gt;".
        /// </summary>
        public ClipAttribute()
        {
            AttributeID = 0;
            ParentAttributeID = 0;
            Name = "<new type>";
            ImageID = 0;
            Tag = String.Empty;
            DefaultOrder = 1;
            Flags = 0;
            ActorIDStamp = 1;
            ComputerIDStamp = 1;
            // Local time, not UTC.
            DateStamp = System.DateTime.Now;
        }
    }
}
