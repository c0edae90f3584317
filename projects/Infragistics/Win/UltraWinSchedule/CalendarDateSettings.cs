using System;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Reflection.Emit;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule
{
    #region CalendarDateSettings Class
    /// <summary>
    /// Time-slot settings tied to a single calendar date; the time of day is always dropped.
    /// </summary>
    [Serializable()]
    public class CalendarDateSettings : TimeSlotSettings, System.Runtime.Serialization.ISerializable
    {
        #region Member Variables

        /// <summary>
        /// Overwritten by every constructor, so this value only survives a deserialization stream
        /// that has no "Date" entry.
        /// </summary>
        private DateTime date = DateTime.MinValue;

        #endregion
        // End of Member Variables

        #region Constructors

        public CalendarDateSettings(DateTime date)
        {
            // Only the date part is stored, so 3 March 2:30 PM and 3 March 9:00 AM give equal
            // settings dates.
            this.date = date.Date;
        }

        #endregion
        // End of Constructors

        #region Properties

        public DateTime Date
        {
            get { return this.date; }
        }

        #endregion
        // End of Properties
		
        #region Methods

        public override string ToString()
        {
            // Owning collections use this text as the serialization entry name, so the format must
            // stay unique per date for the current culture.
            return this.date.ToShortDateString();
        }

        #endregion
        // End of Methods

        #region Constructor

        /// <summary>
        /// Non-public constructor used for serialization.
        /// </summary>
        /// <param name="info">The SerializationInfo class stores all the data that will be serialized for this class.</param>
        /// <param name="context">This class defines the source and target of a given serialized stream.</param>
        protected CalendarDateSettings(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Loop through our SerializationInfo collection
            foreach (System.Runtime.Serialization.SerializationEntry serializationEntry in info)
            {
                // Base settings are restored by the base constructor; only the date is read here
                // and other names are left to it.
                switch (serializationEntry.Name)
                {
                    case "Date":
                        // The stored value is not trimmed again; it is taken as written by
                        // GetObjectData, which already held a date-only value.
                        this.date = (System.DateTime)Infragistics.Shared.Serialization.Utils.DeserializeProperty(serializationEntry, typeof(System.DateTime), this.date);
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion // Constructor

        #region GetObjectData

        /// <summary>
        /// Method called when the serialization of the object has begun.
        /// </summary>
        /// <param name="info">The SerializationInfo class stores all the data that will be serialized for this class.</param>
        /// <param name="context">This class defines the source and target of a given serialized stream.</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The date is written before the base data; entry names must not collide with names
            // the base class writes.
            Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Date", this.date);

            // Call the base implementation so its serialization data gets added to the SerializationInfo object
            base.GetObjectData(info, context);
        }
        #endregion // GetObjectData
    }
    #endregion
    // End of CalendarDateSettings Class
}
