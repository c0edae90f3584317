using System;
using System.ComponentModel;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Stores <see cref="IsWorkDay"/> and <see cref="WorkingHours"/> properties.
    /// </summary>
    [Serializable]
    public class TimeSlotSettings : SubObjectBase, ISerializable
    {
        #region Private Vars

        private DefaultableBoolean isWorkDay;
        private TimeRangesCollection workingHours;

        #endregion //Private Vars

        #region Constructors/Destructors

        internal TimeSlotSettings()
        {
        }

        #endregion //Constructors/Destructors

        #region Properties

        /// <summary>
        /// Determines whether the current date falls within the working hours.
        /// The default value is <b>Default</b>.
        /// </summary>
        public DefaultableBoolean IsWorkDay
        {
            get
            {
                return this.isWorkDay;
            }
            set
            {
                if (value != this.isWorkDay)
                {
                    this.isWorkDay = value;
                    this.NotifyPropChange(PropertyIds.IsWorkDay);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="IsWorkDay"/> property should be serialized.
        /// </summary>
        /// <returns></returns>
        internal bool ShouldSerializeIsWorkDay()
        {
            // Default means this level does not decide, so it is left out of serialization.
            return DefaultableBoolean.Default != this.isWorkDay;
        }

        /// <summary>
        /// Resets the <see cref="IsWorkDay"/> property to its default value.
        /// </summary>
        internal void ResetIsWorkDay()
        {
            this.IsWorkDay = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Defines the hours of the day during which work is conducted.
        /// </summary>
        public TimeRangesCollection WorkingHours
        {
            get
            {
                // The collection is created on first access, so reading this property never
                // returns null. Counting it through ShouldSerializeWorkingHours avoids creating
                // it.
                if (this.workingHours == null)
                {
                    this.workingHours = new TimeRangesCollection();
                    this.workingHours.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.workingHours;
            }
        }

        /// <summary>
        /// Returns true if the <see cref="WorkingHours"/> property should be serialized.
        /// </summary>
        /// <returns></returns>
        internal bool ShouldSerializeWorkingHours()
        {
            return this.workingHours != null
                && this.workingHours.Count > 0;
        }

        /// <summary>
        /// Resets the <see cref="WorkingHours"/> property to its default value.
        /// </summary>
        internal void ResetWorkingHours()
        {
            if (this.workingHours != null)
            {
                // Clears without a notification, then unhooks the handler, so a reset raises no
                // event from the child collection.
                this.workingHours.ClearHelper(false);
                this.workingHours.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.workingHours = null;
            }
        }
        #endregion //Properties

        #region Base Overrides
        ///<summary>
        /// Called when a property is changed on a contained object
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            PropertyIds id;

            // Any other source is forwarded as PropertyIds.NULL, with the original change
            // attached.
            if (propChange.Source == this.workingHours)
                id = PropertyIds.WorkingHours;
            else
                id = PropertyIds.NULL;

            this.NotifyPropChange(id, propChange);
        }

        ///<summary>
        ///Called when this is being disposed.
        ///</summary>
        protected override void OnDispose()
        {
            this.ResetWorkingHours();

            base.OnDispose();
        }
        #endregion //Base Overrides

        #region Methods

        #region Public

        /// <summary>
        /// Returns true if the property values should be serialized.
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024")]
        public virtual bool ShouldSerialize()
        {
            return this.ShouldSerializeIsWorkDay()
                || this.ShouldSerializeWorkingHours()
                || this.ShouldSerializeTag();
        }

        /// <summary>
        /// Resets all the properties and events back to their default property state.
        /// </summary>
        public virtual void Reset()
        {
            this.ResetIsWorkDay();
            this.ResetWorkingHours();
            this.ResetTag();
        }

        #endregion // Public

        #region Private\Internal
        /// <summary>
        /// Returns Default when no working hours are defined, so the caller can fall back to a
        /// broader setting. Otherwise it returns True if the slot overlaps any range and False if
        /// it overlaps none. The ref parameters are only read here.
        /// </summary>
        internal virtual DefaultableBoolean IsInWorkingHours(ref TimeSpan timeSlotStart, ref TimeSpan timeSlotEnd)
        {
            // Checked before WorkingHours is read so an empty lookup does not create the
            // collection.
            if (this.ShouldSerializeWorkingHours() == false)
                return DefaultableBoolean.Default;

            foreach (TimeRange range in this.WorkingHours)
            {
                if (range.IsInRange(timeSlotStart, timeSlotEnd))
                    return DefaultableBoolean.True;
            }
            
            return DefaultableBoolean.False;
        }

        /// <summary>
        /// Strips the time part, leaving the date at midnight.
        /// </summary>
        internal static void TrimDate(ref DateTime date)
        {
            if (date.TimeOfDay != TimeSpan.Zero)
                date = date.Date;
        }

        #endregion // Private\Internal

        #endregion Methods

        #region ISerializable Members

        ///<summary>
        /// Constructor (for deserialization).
        ///</summary>
        ///<param name="info"></param>
        ///<param name="context"></param>
        protected TimeSlotSettings(SerializationInfo info, StreamingContext context)
        {
            SerializationEntry entry; SerializationInfoEnumerator SIE = info.GetEnumerator();
            while (SIE.MoveNext())
            {
                entry = SIE.Current;
                switch(entry.Name)
                {
                    case "IsWorkDay":
                        this.isWorkDay = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.isWorkDay);
                        break;
                    case "WorkingHours":
                        // A deserialized collection is not hooked to SubObjectPropChangeHandler,
                        // so its changes are not forwarded the way those of a collection created
                        // by the getter are.
                        this.workingHours = (TimeRangesCollection)Utils.DeserializeProperty(entry, typeof(TimeRangesCollection), this.workingHours);
                        break;
                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                }
            }
        }
		
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        /// <summary>
        /// Writes the same entries that the ShouldSerialize methods check, so the on-disk format
        /// and the designer agree on what counts as default.
        /// </summary>
        internal virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (this.isWorkDay != DefaultableBoolean.Default)
                Utils.SerializeProperty(info, "IsWorkDay", this.isWorkDay);

            if (this.workingHours != null && this.workingHours.Count > 0)
                Utils.SerializeProperty(info, "WorkingHours", this.workingHours);

            if ( this.ShouldSerializeTag() )
                this.SerializeTag(info);
        }

        #endregion // ISerializable Members
    }
}
