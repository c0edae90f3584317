/*
 * Extends the base time slot settings with an owner-level collection of time range appearances.
 * The collection is created on the first read of TimeRangeAppearances and hooked into change
 * notification, so any edit to it is reported as a TimeRangeAppearances change. Resetting that
 * property, Reset and disposal all go through one path that disposes, unhooks and drops the
 * collection. ResolveTimeSlotAppearance hands the slot bounds, the appearance and the requested
 * flags by reference to each appearance in turn. Serialization writes the collection only when it
 * holds items, and the base entries follow.
 */
using System;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Stores owner-specific <see cref="TimeSlotSettings"/> properties.
    /// </summary>
    [Serializable]
    public class OwnerTimeSlotSettings : TimeSlotSettings
    {
        #region Private Vars
        
        /// <summary>
        /// Stays null until the getter or deserialization fills it; null and an empty collection
        /// are both treated as having nothing to save or resolve.
        /// </summary>
        private TimeRangeAppearancesCollection timeRangeAppearances;

        #endregion //Private Vars

        #region Constructors/Destructors

        internal OwnerTimeSlotSettings()
        {
        }

        #endregion //Constructors/Destructors

        #region Properties

        /// <summary>
        /// Determines the TimeSlotAppearance based on a time range.
        /// </summary>
        public TimeRangeAppearancesCollection TimeRangeAppearances
        {
            get
            {
                if (this.timeRangeAppearances == null)
                {
                    this.timeRangeAppearances = new TimeRangeAppearancesCollection();
                    // The subscription routes the collection's own change events into
                    // OnSubObjectPropChanged below, which re-raises them as a TimeRangeAppearances
                    // change.
                    this.timeRangeAppearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.timeRangeAppearances;
            }
        }

        /// <summary>
        /// Returns true if the <see cref="TimeRangeAppearances"/> property should be serialized.
        /// </summary>
        /// <returns></returns>
        internal bool ShouldSerializeTimeRangeAppearances()
        {
            // Reads the field rather than the property, so asking does not create an empty
            // collection as a side effect.
            return this.timeRangeAppearances != null 
                && this.timeRangeAppearances.Count > 0;
        }

        /// <summary>
        /// Resets the <see cref="TimeRangeAppearances"/> property to its default value.
        /// </summary>
        internal void ResetTimeRangeAppearances()
        {
            if (this.timeRangeAppearances != null)
            {
                // The collection is disposed before it is unhooked and dropped; the next read of
                // the property builds a new, hooked, empty one.
                this.timeRangeAppearances.Dispose();
                this.timeRangeAppearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.timeRangeAppearances = null;
            }
        }

        #endregion //Properties

        #region Base Overrides
        ///<summary>
        /// Notification that a contained subobject has changed
        ///</summary>
        ///<param name="propChange"></param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Any other source goes to the base, which reports WorkingHours changes and passes the
            // rest on as NULL.
            if (propChange.Source == this.timeRangeAppearances)
                this.NotifyPropChange(PropertyIds.TimeRangeAppearances, propChange);
            else
                base.OnSubObjectPropChanged(propChange);
        }

        ///<summary>
        ///Called when this is being disposed.
        ///</summary>
        protected override void OnDispose()
        {
            this.ResetTimeRangeAppearances();

            base.OnDispose();
        }
        #endregion //Base Overrides

        #region Methods

        internal void ResolveTimeSlotAppearance(ref TimeSpan timeSlotStart, ref TimeSpan timeSlotEnd, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // With no appearances the ref arguments come back untouched, and skipping the property
            // read avoids creating an empty collection.
            if (this.ShouldSerializeTimeRangeAppearances() == false)
                return;

            TimeRangeAppearancesCollection trappearances = this.TimeRangeAppearances;
            if (trappearances != null)
            {
                // All appearances get the same ref arguments in collection order, so whatever one
                // writes into appearance or requestedProps is what the next one receives.
                foreach (TimeRangeAppearance tsAppearance in trappearances)
                    tsAppearance.ResolveAppearance(ref timeSlotStart, ref timeSlotEnd, ref appearance, ref requestedProps);
            }
        }

        /// <summary>
        /// Returns true if the property values should be serialized.
        /// </summary>
        /// <returns></returns>
        public override bool ShouldSerialize()
        {
            // True when the base has a non-default IsWorkDay, working hours or a tag, or when at
            // least one appearance exists.
            return base.ShouldSerialize()
                || this.ShouldSerializeTimeRangeAppearances();
        }

        /// <summary>
        /// Resets all the properties and events back to their default property state.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.ResetTimeRangeAppearances();
        }

        #endregion //Methods

        #region ISerializable Members

        ///<summary>
        /// Constructor (for deserialization).
        ///</summary>
        ///<param name="info"></param>
        ///<param name="context"></param>
        protected OwnerTimeSlotSettings(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            SerializationEntry entry; SerializationInfoEnumerator SIE = info.GetEnumerator();
            while (SIE.MoveNext())
            {
                entry = SIE.Current;
                switch (entry.Name)
                {
                    case "TimeRangeAppearances":
                        // A deserialized collection is hooked for change notifications.
                        this.timeRangeAppearances = (TimeRangeAppearancesCollection)Utils.DeserializeProperty(entry, 
                                                        typeof(TimeRangeAppearancesCollection), this.timeRangeAppearances);
                        // The getter only hooks a collection it creates itself, so this
                        // subscription is the only one a deserialized collection gets.
                        if (this.timeRangeAppearances != null)
                            this.timeRangeAppearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        break;
                }
            }
        }
		
        /// <summary>
        /// The explicit ISerializable implementation in TimeSlotSettings calls this virtual, so
        /// owner entries are written first and the base's after them; an empty collection is
        /// skipped, so on load the field stays null.
        /// </summary>
        internal override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (this.timeRangeAppearances != null && this.timeRangeAppearances.Count > 0)
                Utils.SerializeProperty(info, "TimeRangeAppearances", this.timeRangeAppearances);

            base.GetObjectData(info, context);
        }

        #endregion // ISerializable Members
    }
}
