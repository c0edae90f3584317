using System;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Reflection.Emit;
using System.Security.Permissions;
using System.Collections;
using System.Collections.Generic;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule
{
    #region CalendarDateSettingsCollection Class
    /// <summary>
    /// Calendar-wide settings keyed by date only; the dictionary is shared with the base class and
    /// lookups trim the time portion.
    /// </summary>
    [Serializable()]
    public class CalendarDateSettingsCollection : TimeSlotSettingsCollectionBase, IEnumerable<CalendarDateSettings>, System.Runtime.Serialization.ISerializable
    {
        #region Constructor

        internal CalendarDateSettingsCollection(UltraCalendarInfo calendarInfo)
            : base(calendarInfo)
        {
        }

        #endregion // Constructor

        #region Indexer

        public CalendarDateSettings this[DateTime date]
        {
            get
            {
                TimeSlotSettings timeSlotSettings = null;
                // The key is trimmed, so any time on the same day finds the same settings.
                this.Dictionary.TryGetValue(date.Date, out timeSlotSettings);

                // A missing date yields null rather than an exception.
                return timeSlotSettings as CalendarDateSettings;
            }
        }

        #endregion //
        // End of Indexer

        #region Methods

        #region Add

        public CalendarDateSettings Add(DateTime date)
        {
            // Always trim date as only date portions are allowed
            TimeSlotSettings.TrimDate(ref date);

            // The date is already trimmed, so the key and the new item's Date agree.
            CalendarDateSettings calendarDateSettings = new CalendarDateSettings(date);
            this.AddHelper(calendarDateSettings, date, true);

            return calendarDateSettings;
        }

        public void Add(CalendarDateSettings dateSettings)
        {
            // Keyed by the item's own Date, which its constructor has trimmed to midnight.
            this.AddHelper(dateSettings, dateSettings.Date, true);
        }

        #endregion // Add
		
        #region Remove

        public void Remove(DateTime date)
        {
            // The last argument to the helper is true here and false while deserializing.
            this.RemoveHelper(date, true);
        }
        #endregion // Remove

        #endregion //
        // End Of Methods

        #region Base Class Overrides

        #region All

        public override object[] All
        {
            get
            {
                // Avoids creating the dictionary just to report that the collection is empty.
                if (this.HasDictionaryBeenCreated)
                {
                    Dictionary<DateTime, TimeSlotSettings> dictionary = this.Dictionary;
                    if (dictionary.Count > 0)
                    {
                        CalendarDateSettings[] items = new CalendarDateSettings[dictionary.Count];
                        int index = 0;
                        foreach (TimeSlotSettings item in dictionary.Values)
                            items[index++] = item as CalendarDateSettings;

                        return items;
                    }

                }

                // Empty or never-used collections return an empty typed array, never null.
                return new CalendarDateSettings[] { };
            }
            set
            {
                // Items can only be changed through Add and Remove.
                throw new NotSupportedException();
            }
        }

        #endregion // All

        #endregion // Base Class Overrides

        #region IEnumerable<CalendarDateSettings> Members

        /// <summary>
        /// Touches Dictionary, which may create it; order follows dictionary order, not date order.
        /// </summary>
        IEnumerator<CalendarDateSettings> IEnumerable<CalendarDateSettings>.GetEnumerator()
        {
            // Loop through the inner dictionary that implements our collection using CalendarDateSettings-typed enumerator
            foreach (TimeSlotSettings dateSettings in this.Dictionary.Values)
            {
                CalendarDateSettings calendarDateSettings = dateSettings as CalendarDateSettings;
                yield return calendarDateSettings;
            }
            yield break;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Non-public constructor used for serialization.
        /// </summary>
        /// <param name="info">The SerializationInfo class stores all the data that will be serialized for this class.</param>
        /// <param name="context">This class defines the source and target of a given serialized stream.</param>
        protected CalendarDateSettingsCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Loop through our SerializationInfo collection
            foreach (System.Runtime.Serialization.SerializationEntry serializationEntry in info)
            {
                // Settings entries are found by value type, because their names are date strings
                // that cannot be matched by a fixed case.
                if (serializationEntry.Value is CalendarDateSettings)
                {
                    // Create a new instance of the CalendarDateSettings
                    CalendarDateSettings dateSettings = Infragistics.Shared.Serialization.Utils.DeserializeProperty(serializationEntry, typeof(CalendarDateSettings), null) as CalendarDateSettings;

                    // Add it to our Calenar Date Settings collection
                    this.AddHelper(dateSettings, dateSettings.Date, false);
                }
                else
                {
                    switch (serializationEntry.Name)
                    {
                        case "Count":
                            // The count only sizes the new dictionary; the items themselves come
                            // from the settings entries.
                            int count = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(serializationEntry, typeof(int), 0);

                            // In the event that our collection was created, reuse it, otherwise create a new one
                            if (!this.HasDictionaryBeenCreated)
                            {
                                // If settings entries came before "Count", the dictionary already
                                // holds them and must not be replaced.
                                this.dictionary = new Dictionary<System.DateTime, TimeSlotSettings>(count);
                            }
                            break;

                        // Other non-settings names are ignored.
                        case "Tag":
                            this.DeserializeTag(serializationEntry);
                            break;
                    }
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
            // Serialize our number of stored instances of CalendarDateSettings
            int count = this.Count;
            // Count is written first so a reader can size the dictionary before the items arrive.
            Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Count", count);

            // Loop through our collection and serialize each CalendarDateSettings
            foreach (CalendarDateSettings dateSettings in this as IEnumerable<CalendarDateSettings>)
            {
                // Each item's entry name is its short date text, so two items with the same short
                // date text would clash.
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, dateSettings.ToString(), dateSettings);
            }

            // Serialize our Tag
            if (this.ShouldSerializeTag())
                this.SerializeTag(info);
        }
        #endregion // GetObjectData
    }
    #endregion
    // End of CalendarDateSettingsCollection Class
}
