using System;
using System.Text;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
    #region DayOfWeek Class

    /// <summary>
    /// Represents a day of week, and any settings associated with it.
    /// </summary>
	[Serializable]
	[TypeConverter(typeof(DayOfWeek.DayOfWeekTypeConverter))]
    public class DayOfWeek : SubObjectBase, ISerializable
	{
		#region Constants

		private const string serializeTag = "Tag";
		private const string serializeLongDesc = "LongDescription";
		private const string serializeShortDesc = "ShortDescription";
		private const string serializeDayOfWeek = "DayOfTheWeek";
		private const string serializeEnabled = "Enabled";
		private const string serializeVisible = "Visible";
		private const string serializeIsWorkDay = "IsWorkDay";
		private const string serializeWorkStartTime = "WorkStartTime";
		private const string serializeWorkEndTime = "WorkEndTime";

		#endregion //Constants

		#region Private Variables

		private UltraCalendarInfo owningCalendarInfo;

		private DayOfWeekEnum dayOfWeek;

		private string longDescription = longDescriptionDefault;
        private string shortDescription = shortDescriptionDefault;
		private bool enabled = enabledDefault;
		private bool visible = visibleDefault;
		private bool isWorkDay;
		private DateTime workDayStartTime = UltraCalendarInfo.workDayStartTimeDefault;
		private DateTime workDayEndTime = UltraCalendarInfo.workDayEndTimeDefault;
		
		private TimeRangesCollection workingHours;

		private static string longDescriptionDefault = string.Empty;
		private static string shortDescriptionDefault = string.Empty;
		private static bool enabledDefault = true;
		private static bool visibleDefault = true;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DayOfWeek"/> class.
		/// </summary>
		/// <param name="dayOfWeek">One of the <see cref="System.DayOfWeek"/> enumeration.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DayOfWeek(System.DayOfWeek dayOfWeek)
        {
            // The code casts between System.DayOfWeek and DayOfWeekEnum in both directions, so the
            // two enums are treated as sharing the same numeric value for each day.
            this.dayOfWeek = (DayOfWeekEnum)dayOfWeek;
            // The default depends on the day: Saturday and Sunday are non-working, every other day
            // is working.
            this.isWorkDay = IsWorkDayDefault(this.dayOfWeek);
        }

        internal DayOfWeek( UltraCalendarInfo owningCalendarInfo, DayOfWeekEnum dayOfWeek )
        {
            this.owningCalendarInfo = owningCalendarInfo;
            this.dayOfWeek = dayOfWeek;
			this.isWorkDay = IsWorkDayDefault(dayOfWeek);
        }

		/// <summary>
		/// Resets the object to a default state.
		/// </summary>
		public void Reset()
		{
			// Each reset goes through the property setter, so change notifications fire and the
			// start/end ordering rules apply. The start is reset before the end, so any end time
			// pushed by the start setter is then replaced by the end default.
			this.ResetLongDescription();
            this.ResetShortDescription();
			this.ResetTag();
			this.ResetEnabled();
			this.ResetVisible();
            this.ResetIsWorkDay();
            this.ResetWorkDayStartTime();
            this.ResetWorkDayEndTime();
            this.ResetWorkingHours();
        }

		/// <summary>
		/// Returns true if properties should be serialized.
		/// </summary>
		public bool ShouldSerialize()
		{
            // True if any single property differs from its default. A day left entirely at
            // defaults is not persisted.
            return 
                this.ShouldSerializeTag() 
                || this.ShouldSerializeLongDescription() 
                || this.ShouldSerializeShortDescription() 
                || this.ShouldSerializeEnabled() 
                || this.ShouldSerializeVisible() 
                || this.ShouldSerializeIsWorkDay()
                || this.ShouldSerializeWorkDayStartTime()
                || this.ShouldSerializeWorkDayEndTime()
                || this.ShouldSerializeWorkingHours();
		}
		#endregion // Constructor

		#region Serialization

        /// <summary>
        /// Initializes  a new instance of the DayOfWeek class during deserialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected DayOfWeek( SerializationInfo info, StreamingContext context )
        {
			bool hasSerializedIsWorkDay = false;

			// Every field is first put back to its default, because GetObjectData writes most
			// entries only when they differ from their default. Any entry missing from the stream
			// therefore keeps the default value.
			this.Reset();

            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case DayOfWeek.serializeTag:
                        this.DeserializeTag(entry);
                        break;

                    case DayOfWeek.serializeLongDesc:
                        this.longDescription = (string)Utils.DeserializeProperty(entry, typeof(string), this.longDescription);
                        break;

                    case DayOfWeek.serializeShortDesc:
                        this.shortDescription = (string)Utils.DeserializeProperty( entry, typeof( string ), this.shortDescription );
                        break;
                    case DayOfWeek.serializeDayOfWeek:
                        // A stored value that is not a defined DayOfWeekEnum member is ignored,
                        // and the day is left as it was before deserialization.
                        int enumValue = (int)Utils.DeserializeProperty( entry, typeof( DayOfWeekEnum), this.dayOfWeek );
                        if ( !Enum.IsDefined( typeof(DayOfWeekEnum), enumValue ) )
                            break;
                        this.dayOfWeek = (DayOfWeekEnum)enumValue;
                        break;

                    case DayOfWeek.serializeEnabled:
                        this.enabled = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.enabled);
                        break;

                    case DayOfWeek.serializeVisible:
                        this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.visible);
                        break;

                    case DayOfWeek.serializeIsWorkDay:
                        hasSerializedIsWorkDay = true;
                        this.isWorkDay = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.isWorkDay);
                        break;

                    case DayOfWeek.serializeWorkStartTime:
                        this.workDayStartTime = (DateTime)Utils.DeserializeProperty(entry, typeof(DateTime), this.workDayStartTime);
                        break;

                    case DayOfWeek.serializeWorkEndTime:
                        this.workDayEndTime = (DateTime)Utils.DeserializeProperty(entry, typeof(DateTime), this.workDayEndTime);
                        break;

                    // This key must match the literal written in GetObjectData, since no constant
                    // is shared between the two.
                    case "WorkingHours":
                        this.workingHours = (TimeRangesCollection)Utils.DeserializeProperty(entry, typeof(TimeRangesCollection), this.workingHours);
                        if (this.workingHours != null)
                            this.workingHours.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        break;
                }
            }

			// Because IsWorkDay was added after the serialization format was locked down, do not intialize IsWorkDay 
			// to false to preserve its defaults. 
			//
			if (!hasSerializedIsWorkDay)
				this.isWorkDay = DayOfWeek.IsWorkDayDefault(this.dayOfWeek);
        }

		[SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
            // The day is written unconditionally, unlike the other properties. The deserializing
            // constructor needs it to restore the day and to derive the IsWorkDay default.
            Utils.SerializeProperty(info, DayOfWeek.serializeDayOfWeek, this.dayOfWeek);
            this.SerializeTag(info);

			if (this.ShouldSerializeLongDescription())
				Utils.SerializeProperty(info, DayOfWeek.serializeLongDesc, this.longDescription);

            if (this.ShouldSerializeShortDescription())
                Utils.SerializeProperty(info, DayOfWeek.serializeShortDesc, this.shortDescription);

			if (this.ShouldSerializeEnabled())
				Utils.SerializeProperty(info, DayOfWeek.serializeEnabled, this.enabled);

			if (this.ShouldSerializeVisible())
				Utils.SerializeProperty(info, DayOfWeek.serializeVisible, this.visible);
        
			if (this.ShouldSerializeIsWorkDay())
				Utils.SerializeProperty(info, DayOfWeek.serializeIsWorkDay, this.isWorkDay);

            if (this.ShouldSerializeWorkDayStartTime())
                Utils.SerializeProperty(info, DayOfWeek.serializeWorkStartTime, this.workDayStartTime);

            if (this.ShouldSerializeWorkDayEndTime())
                Utils.SerializeProperty(info, DayOfWeek.serializeWorkEndTime, this.workDayEndTime);

            // This uses the same test as ShouldSerializeWorkingHours, so an empty or never-created
            // collection is not written.
            if (this.workingHours != null && this.workingHours.Count > 0)
                Utils.SerializeProperty( info, "WorkingHours", this.workingHours );
        }
		#endregion // Serialization

        /// <summary>
        /// This attaches an owner to instances built with the public constructor, which starts
        /// without one. Logical-day handling in the time setters depends on this owner.
        /// </summary>
        internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
        {
            this.owningCalendarInfo = calendarInfo;
        }

        /// <summary>
        /// Returns the UltraCalendarInfo for this DayOfWeek instance. May return null if this instance is not associated with an UltraCalendarInfo.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        [Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraCalendarInfo CalendarInfo { get { return this.owningCalendarInfo; } }
				
		#region LongDescription

        /// <summary>
        /// Descriptive text that may be shown in the UI instead of the day of week enum value.
        /// </summary>
        [LocalizedDescription("LD_DayOfWeek_P_LongDescription")]
		[Localizable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string LongDescription
		{
			get 
			{ 
				return this.longDescription; 
			}
			set 
			{
				// The notification fires only on a real change, so assigning the same text again
				// raises nothing.
				if (value != this.longDescription)
                {
                    this.longDescription = value;
                    this.NotifyPropChange(PropertyIds.LongDescription);
                }
			}
		}

		/// <summary>
		/// Returns true if the property LongDescription should be persisted.
		/// </summary>
		protected bool ShouldSerializeLongDescription() 
		{ 
			// A null description differs from the empty default and so counts as changed, even
			// though LongDescriptionResolved treats null and empty alike.
			return this.longDescription != DayOfWeek.longDescriptionDefault; 
		}

		/// <summary>
		/// Resets the LongDescription property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLongDescription() 
		{ 
			this.LongDescription = DayOfWeek.longDescriptionDefault; 
		}

		/// <summary>
		/// Returns the longDescription of the DayOfWeek, or a default DayName if no longDescription is available.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public string LongDescriptionResolved
		{
			get 
			{
                // A null or empty text falls back to the current culture's full day name, so the
                // result follows the culture at the time of the call.
                if (this.longDescription == null || this.longDescription.Length == 0)
				{
					return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName((System.DayOfWeek)this.dayOfWeek);	
				}

                return this.longDescription;
            }
        
        }
        #endregion // LongDescription

        #region ShortDescription

        /// <summary>
        /// Descriptive text that may be shown in the UI instead of the day of week enum value.
        /// </summary>
        [LocalizedDescription("LD_DayOfWeek_P_ShortDescription")]
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ShortDescription
        {
            get
            {
                return this.shortDescription;
            }
            set
            {
                if (value != this.shortDescription)
                {
                    this.shortDescription = value;
                    this.NotifyPropChange(PropertyIds.ShortDescription);
                }
            }
        }

        /// <summary>
        /// Returns true if the property ShortDescription should be persisted.
        /// </summary>
        protected bool ShouldSerializeShortDescription()
        {
            return this.shortDescription != DayOfWeek.shortDescriptionDefault;
        }

        /// <summary>
        /// Resets the ShortDescription property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShortDescription()
        {
            this.ShortDescription = DayOfWeek.shortDescriptionDefault;
        }

        /// <summary>
        /// Returns the shortDescription of the DayOfWeek, or a default DayName if no ShortDescription is available.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string ShortDescriptionResolved
        {
            get
            {
                // The fallback uses the culture's abbreviated day name, for example the short form
                // shown in column headers.
                if (this.shortDescription == null || this.shortDescription.Length == 0)
                {
                    return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName((System.DayOfWeek)this.dayOfWeek);
                }

                return this.shortDescription;
            }

        }
        #endregion // ShortDescription

		#region DayOfTheWeek

        /// <summary>
        /// Details the day of the week being represented by the value in the enumeration <see cref="DayOfWeekEnum"/> For example, Monday.
        /// </summary>
        [LocalizedDescription("LD_DayOfWeek_P_DayOfTheWeek")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DayOfWeekEnum DayOfTheWeek { get { return this.dayOfWeek; } }

		#endregion // DayOfTheWeek

		#region Enabled

        /// <summary>
        /// Determines whether or not the date range with in the object will be available for interaction.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_DayOfWeek_P_Enabled")]
		public bool Enabled
		{
			get 
			{
				return this.enabled;
			}
			set 
			{
				if (this.enabled != value)
                {
					this.enabled = value;

                    this.NotifyPropChange(PropertyIds.Enabled);
                }
			}
		}

		/// <summary>
		/// Returns true if the property Enabled should be persisted.
		/// </summary>
		protected bool ShouldSerializeEnabled() 
		{ 
			return (this.enabled != DayOfWeek.enabledDefault); 
		}

		/// <summary>
		/// Resets the Enabled property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled() 
		{ 
			this.Enabled = DayOfWeek.enabledDefault; 
		}

		#endregion // Enabled

		#region Visible

        /// <summary>
        /// Determines whether or not the day will be visible in the calendar date UI.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_DayOfWeek_P_Visible")]
		public bool Visible
		{
			get 
			{
				return this.visible;
			}
			set 
			{
				if (this.visible != value)
				{
					this.visible = value;

                    this.NotifyPropChange(PropertyIds.Visible);
				}
			}
		}

		/// <summary>
		/// Returns true if the property Visible should be persisted.
		/// </summary>
		protected bool ShouldSerializeVisible() 
		{ 
			return (this.visible != DayOfWeek.visibleDefault); 
		}

		/// <summary>
		/// Resets the Visible property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisible() 
		{ 
			this.Visible = DayOfWeek.visibleDefault; 
		}
		#endregion // Visible

		#region IsWorkDay

		/// <summary>
		/// Get/set if the DayOfWeek is a work day.
		/// </summary>
		[LocalizedDescription("LD_DayOfWeek_P_IsWorkDay")]
		public bool IsWorkDay
		{
			get 
			{
				return this.isWorkDay;
			}
			set 
			{
				if (this.isWorkDay != value)
				{
					this.isWorkDay = value;
                    this.NotifyPropChange(PropertyIds.IsWorkDay);
				}
			}
		}

		/// <summary>
		/// Returns true if the property IsWorkday should be persisted.
		/// </summary>
		protected bool ShouldSerializeIsWorkDay() 
		{ 
			// The comparison is against the default for this particular day, so a working Saturday
			// is persisted but a working Monday is not.
			return this.isWorkDay != IsWorkDayDefault(this.dayOfWeek); 
		}

		/// <summary>
		/// Resets the IsWorkday property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsWorkDay() 
		{ 
			IsWorkDay = IsWorkDayDefault(this.dayOfWeek);
		}

		#endregion // IsWorkday

        #region WorkingHours

        /// <summary>
        /// Contains <see cref="TimeRange"/> instances that define the working hours for this DayOfWeek.
        /// </summary>
        /// <seealso cref="ShouldSerializeWorkingHours"/>
        /// <seealso cref="ResetWorkingHours"/>
        /// <seealso cref="WorkDayStartTime"/>
        /// <seealso cref="WorkDayEndTime"/>
        public TimeRangesCollection WorkingHours
        {
            get
            {
                // The collection is created lazily on first read and hooked to the change handler,
                // so edits to its ranges are reported as changes of this object.
                if (this.workingHours == null)
                {
                    this.workingHours = new TimeRangesCollection();

                    this.workingHours.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.workingHours;
            }
        }

        /// <summary>
        /// Returns true if the WorkingHours property should be serialized.
        /// </summary>
        /// <seealso cref="WorkingHours"/>
        /// <seealso cref="ResetWorkingHours"/>
        /// <seealso cref="WorkDayStartTime"/>
        /// <seealso cref="WorkDayEndTime"/>
        /// <returns></returns>
        public bool ShouldSerializeWorkingHours()
        {
            return this.workingHours != null && this.workingHours.Count > 0;
        }

        /// <summary>
        /// Resets the WorkingHours collection to its default value.
        /// </summary>
        /// <seealso cref="WorkingHours"/>
        /// <seealso cref="ResetWorkingHours"/>
        /// <seealso cref="ResetWorkingHours"/>
        /// <seealso cref="WorkDayStartTime"/>
        /// <seealso cref="WorkDayEndTime"/>
        public void ResetWorkingHours()
        {
            // The handler is unhooked before the reference is dropped, so the old collection no
            // longer raises changes through this object. Leaving the field null makes
            // ShouldSerializeWorkingHours return false.
            if (this.workingHours != null)
            {
                this.workingHours.ClearHelper(false);

                this.workingHours.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.workingHours = null;
            }
        }

        /// <summary>
        /// Checks are applied in priority order. A non-working day is always False. When time is
        /// not observed, a working day is True. Next, a non-empty WorkingHours collection decides
        /// alone, even if the work-day range would match. Otherwise the start/end range decides
        /// when it is observed. If no check applies, the result is Default so the caller can
        /// choose.
        /// </summary>
        internal DefaultableBoolean IsInWorkingHours(ref TimeSpan timeSlotStart, ref TimeSpan timeSlotEnd,
            bool observeTime, bool observeWorkingHours, bool observeWorkDayRange)
        {
            if (!this.IsWorkDay)
                return DefaultableBoolean.False;

            if (!observeTime)
                return DefaultableBoolean.True;

            TimeRangesCollection wrkHours;
            // ShouldSerializeWorkingHours is used as an emptiness test here, so reading
            // WorkingHours does not create an empty collection as a side effect.
            if (observeWorkingHours && this.ShouldSerializeWorkingHours())
            {
                wrkHours = this.WorkingHours;
                foreach (TimeRange item in wrkHours)
                {
                    if (item.IsInRange(timeSlotStart, timeSlotEnd))
                        return DefaultableBoolean.True;
                }

                // With explicit working hours, a slot must fit inside one range. Being outside
                // every range gives False rather than falling back to the start/end times.
                return DefaultableBoolean.False;
            }

            if (observeWorkDayRange)
            {
                // Only the time of day is compared; the date part of the stored values plays no
                // role.
                TimeSpan workStartTs = this.WorkDayStartTime.TimeOfDay;
                TimeSpan workEndTs = this.WorkDayEndTime.TimeOfDay;

                if (TimeRange.IsTimeSpanInRange(timeSlotStart, timeSlotEnd, workStartTs, workEndTs))
                    return DefaultableBoolean.True;

                return DefaultableBoolean.False;
            }

            return DefaultableBoolean.Default;
        }
        #endregion // WorkingHours

        #region ToString

        /// <summary>
		/// ToString method. 
		/// </summary>
		public override string ToString()
		{
            // The "d1" format prints the enum number. For example, Monday gives "DayOfWeek [1] -
            // Monday" under an English culture.
            return string.Format("DayOfWeek [{0}] - {1}", ((int)this.DayOfTheWeek).ToString("d1"), this.LongDescriptionResolved);
        }
		#endregion // ToString

		#region IsWorkDayDefault
		internal static bool IsWorkDayDefault(DayOfWeekEnum dayOfWeek)
		{
			switch (dayOfWeek)
			{
				case DayOfWeekEnum.Sunday:
				case DayOfWeekEnum.Saturday:
					return false;
			}

			return true;
		}
		#endregion // IsWorkDayDefault

		#region WorkDayStartTime

		/// <summary>
		/// Start time used for work days.
		/// </summary>
		[TypeConverter(typeof(TimeTypeConverter))]
		[Editor(typeof(TimeUIEditorDropdown), typeof(System.Drawing.Design.UITypeEditor))]		
		public DateTime WorkDayStartTime 
		{
			get
			{
				return this.workDayStartTime;
			}
			set
			{
                // The date part is removed before comparing, so values that differ only in date
                // count as equal and raise no notification.
                DateTime newTime = UltraCalendarInfo.RemoveDate(value);

				if (newTime != this.workDayStartTime)
				{
					// If calendar has logical day set ...
					//
                    UltraCalendarInfo calendarInfo = this.CalendarInfo;
                    // Without an owning calendar (for example, one built through the public
                    // constructor before InitCalendarInfo runs), the logical-day branch is
                    // skipped.
                    bool logicalDays = calendarInfo != null && calendarInfo.IsLogicalDayDifferent;
                    if (logicalDays)
					{
						// Get dates in logical day
						DateTime now = DateTime.Today;
						// Only the logical-day start is used below. A time outside every logical
						// day is snapped to that start, and the end time is not adjusted in this
						// branch.
						DateTime nowLogStart = now, nowLogEnd = now;
						calendarInfo.GetLogicalDayExtent( now, out nowLogStart, out nowLogEnd );

						// If it doesn't intersect with any logical day, use the start of the logical day
                        if ( false == calendarInfo.DoesDateIntersectWithAnyLogicalDay( newTime ) )
							newTime = UltraCalendarInfo.RemoveDate(nowLogStart);
					}
					else if(newTime > this.workDayEndTime)
					{
						// Otherwise, if time is after end time, push back end time
						this.workDayEndTime = newTime;
					}
					this.workDayStartTime = newTime;
                    this.NotifyPropChange(PropertyIds.WorkDayStartTime);
				}
			}
		}

		/// <summary>
		/// Returns true if the property WorkDayStartTime should be persisted.
		/// </summary>
		public bool ShouldSerializeWorkDayStartTime() 
		{ 
			return this.workDayStartTime != UltraCalendarInfo.workDayStartTimeDefault; 
		}

		/// <summary>
		/// Resets the WorkDayStartTime property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWorkDayStartTime() 
		{ 
			this.WorkDayStartTime = UltraCalendarInfo.workDayStartTimeDefault; 
		}

		#endregion // WorkDayStartTime

		#region WorkDayEndTime

		/// <summary>
		/// End time used for work days.
		/// </summary>
		[TypeConverter(typeof(TimeTypeConverter))]
		[Editor(typeof(TimeUIEditorDropdown), typeof(System.Drawing.Design.UITypeEditor))]
		public DateTime WorkDayEndTime 
		{
			get
			{
				return this.workDayEndTime;
			}
			set
			{
				DateTime newTime = UltraCalendarInfo.RemoveDate(value);
				if (newTime != this.workDayEndTime)
				{
                    UltraCalendarInfo calendarInfo = this.CalendarInfo;
                    bool logicalDays = calendarInfo != null && calendarInfo.IsLogicalDayDifferent;
                    if (logicalDays)
                    {
						// Get dates in logical day
						DateTime now = DateTime.Today;
						DateTime nowLogStart = now, nowLogEnd = now;
						calendarInfo.GetLogicalDayExtent( now, out nowLogStart, out nowLogEnd );

						// Validate date 
                        if ( false == calendarInfo.DoesDateIntersectWithAnyLogicalDay( newTime ) )
							newTime = UltraCalendarInfo.RemoveDate( nowLogEnd );
                    }
					else if (newTime < this.workDayStartTime)
					{
						// If new time is before start time, push back StartTime.
						this.workDayStartTime = newTime;
					}

					this.workDayEndTime = newTime;
                    this.NotifyPropChange(PropertyIds.WorkDayEndTime);
				}
			}
		}

		/// <summary>
		/// Returns true if the property WorkDayEndTime should be persisted.
		/// </summary>
		public bool ShouldSerializeWorkDayEndTime() 
		{ 
			return this.workDayEndTime != UltraCalendarInfo.workDayEndTimeDefault; 
		}

		/// <summary>
		/// Resets the WorkDayEndTime property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWorkDayEndTime() 
		{ 
			this.WorkDayEndTime = UltraCalendarInfo.workDayEndTimeDefault; 
		}
		#endregion // WorkDayEndTime

		#region TypeConverter

		/// <summary>
		/// Extended the <see cref="ExpandableObjectConverter"/> class to allow for changing serialization of instance descriptors for DayOfWeek properties.
		/// </summary>
		public sealed class DayOfWeekTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Determines if the converter can convert from the specified context.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// InstanceDescriptor support lets the designer rebuild the day from generated code
				// by calling the public constructor.
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;

				return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// Handles the conversion for the specified context.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="culture"></param>
			/// <param name="value"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				// A null destination type is rejected before any comparison.
				if (destinationType == null)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_28"));

				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
					value is DayOfWeek)
				{
					DayOfWeek src = (DayOfWeek)value;
					// Only the day is passed to the constructor. The other properties are marked
					// Visible for designer serialization and are written as separate assignments.
					ConstructorInfo ci = typeof(DayOfWeek).GetConstructor(new Type[]{typeof(System.DayOfWeek)});
					if (ci != null)
					{
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[]{(System.DayOfWeek)src.dayOfWeek}, false);
					}
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion // TypeConverter
	}
	#endregion // DayOfWeek Class
}
