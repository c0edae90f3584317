using System;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Stores <see cref="OwnerTimeSlotSettings"/> properties specific to the owner and date specified.
    /// </summary>
    [Serializable]
    public class OwnerDateSettings : OwnerTimeSlotSettings, ISerializable
    {
        #region Private Vars

        /// <summary>
        /// MinValue only lasts until a constructor runs; the public constructor always overwrites
        /// it.
        /// </summary>
        private DateTime date = DateTime.MinValue;

        #endregion //Private Vars

        #region Constructors/Destructors

        /// <summary>
        /// Constructs an instance of <see cref="OwnerDateSettings"/> with the specified date.
        /// </summary>
        public OwnerDateSettings(DateTime date) 
        {
            // The time part is dropped, so two settings for the same day compare by date alone.
            this.date = date.Date;
        }

        #endregion //Constructors/Destructors

        #region Properties
        /// <summary>
        /// Returns the date.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return this.date;
            }
        }
        #endregion //Properties

        #region Base Overrides
        ///<summary>
        /// Converts this instance to a string representation
        ///</summary>
        ///<returns></returns>
        public override string ToString()
        {
            return this.date.ToShortDateString();
        }

        #endregion //Base Overrides

        #region ISerializable Members

        ///<summary>
        /// Constructor (for deserialization).
        ///</summary>
        ///<param name="info"></param>
        ///<param name="context"></param>
        protected OwnerDateSettings(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            SerializationEntry entry; SerializationInfoEnumerator SIE = info.GetEnumerator();
            while (SIE.MoveNext())
            {
                entry = SIE.Current;
                switch (entry.Name)
                {
                    case "Date":
                        // The loaded value is stored as read, without the .Date truncation the
                        // public constructor applies.
                        this.date = (DateTime)Utils.DeserializeProperty(entry, typeof(DateTime), this.date);
                        break;
                }
            }
        }
		
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Date is always written, even when the other settings are default, because it
            // identifies the entry.
            Utils.SerializeProperty(info, "Date", this.date);
            
            base.GetObjectData(info, context);
        }

        #endregion // ISerializable Members
    }
}
