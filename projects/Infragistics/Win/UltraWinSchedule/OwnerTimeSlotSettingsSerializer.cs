using System;

namespace Infragistics.Win.UltraWinSchedule
{
    #region OwnerTimeSlotSettingsSerializer Class
    /// <summary>
    /// Captures only the date, day-of-week and recurring-date settings of one owner that differ
    /// from their defaults, so they can be written out and read back as one unit.
    /// </summary>
    [Serializable()]
    internal class OwnerTimeSlotSettingsSerializer : System.Runtime.Serialization.ISerializable
    {
        #region Member Variables

        private OwnerDateSettingsCollection dateSettings;
        private DayOfWeekSettingsCollection dayOfWeekSettings;
        private OwnerRecurringDateSettingsCollection recurringDateSettings;

        #endregion
        // End of Member Variables

        #region Constructors

        internal OwnerTimeSlotSettingsSerializer(Owner owner)
        {
            // A null owner is rejected here, so every field below reflects a real owner's state.
            if (owner == null)
                throw new ArgumentNullException("owner");

            // A collection that should not be serialized is kept as null rather than empty;
            // GetObjectData then writes no entry for it and the matching property stays null after
            // a round trip.
            this.dateSettings = owner.ShouldSerializeDateSettings() ? owner.DateSettings : null;
            this.dayOfWeekSettings = owner.ShouldSerializeDayOfWeekSettings() ? owner.DayOfWeekSettings : null;
            this.recurringDateSettings = owner.ShouldSerializeRecurringDateSettings() ? owner.RecurringDateSettings : null;
        }

        #endregion
        // End of Constructors

        #region Properties

        public OwnerDateSettingsCollection DateSettings
        {
            get { return this.dateSettings; }
        }

        /// <summary>
        /// Null when the owner had nothing to serialize for day-of-week settings, so callers must
        /// check before use.
        /// </summary>
        public DayOfWeekSettingsCollection DayOfWeekSettings
        {
            get { return this.dayOfWeekSettings; }
        }

        public OwnerRecurringDateSettingsCollection RecurringDateSettings
        {
            get { return this.recurringDateSettings; }
        }

        #endregion
        // End of Properties

        #region Constructor

        /// <summary>
        /// Non-public constructor used for serialization.
        /// </summary>
        /// <param name="info">The SerializationInfo class stores all the data that will be serialized for this class.</param>
        /// <param name="context">This class defines the source and target of a given serialized stream.</param>
        protected OwnerTimeSlotSettingsSerializer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Loop through our SerializationInfo collection
            foreach (System.Runtime.Serialization.SerializationEntry serializationEntry in info)
            {
                // Entries are matched by name, so a missing entry leaves its field null and an
                // unknown name is ignored.
                switch (serializationEntry.Name)
                {
                    // Restore the DateSettings property
                    case "DateSettings":
                        // The current field is passed as the fallback, which is null at this point
                        // since nothing else has set it.
                        this.dateSettings = (OwnerDateSettingsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(serializationEntry, typeof(OwnerDateSettingsCollection), this.dateSettings);
                        break;

                    // Restore the DayOfWeekSettings property
                    case "DayOfWeekSettings":
                        this.dayOfWeekSettings = (DayOfWeekSettingsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(serializationEntry, typeof(DayOfWeekSettingsCollection), this.dayOfWeekSettings);
                        break;

                    // Restore the RecurringDateSettings property
                    case "RecurringDateSettings":
                        this.recurringDateSettings = (OwnerRecurringDateSettingsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(serializationEntry, typeof(OwnerRecurringDateSettingsCollection), this.recurringDateSettings);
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
            // Null fields are skipped, so the stream only carries the collections that the
            // constructor chose to keep.
            if (this.dateSettings != null)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "DateSettings", this.dateSettings);

            if (this.dayOfWeekSettings != null)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "DayOfWeekSettings", this.dayOfWeekSettings);

            if (this.recurringDateSettings != null)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "RecurringDateSettings", this.recurringDateSettings);
        }
        #endregion // GetObjectData
    }
    #endregion
    // End of OwnerTimeSlotSettingsSerializer Class
}
