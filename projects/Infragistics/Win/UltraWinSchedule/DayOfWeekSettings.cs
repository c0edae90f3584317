using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{	
	/// <summary>
	/// Represents settings for a day of the week
	/// </summary>
    [TypeConverter(typeof(DayOfWeekSettings.DayOfWeekSettingsTypeConverter))]
    [Serializable()]
	public class DayOfWeekSettings : OwnerTimeSlotSettings, System.Runtime.Serialization.ISerializable
	{
		#region Constants
        // Values match the property names when deserializing

        private const string serializeTag = "Tag";
        /// <summary>
        /// Entry names are persisted data; renaming a constant breaks reading of streams written
        /// with the old name.
        /// </summary>
        private const string serializeDayOfTheWeek = "DayOfTheWeek";
        private const string serializeWorkDayStartTime = "WorkDayStartTime";
		private const string serializeWorkDayEndTime = "WorkDayEndTime";

		// PublicizedMissingDeserializeCtor
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public DayOfWeekSettings(System.DayOfWeek dayOfTheWeek) : base()
		{
			// Public constructor used by design-time generated code; the owner stays null until
			// InitOwner is called, so CalendarInfo returns null until then.
			this.dayOfTheWeek = dayOfTheWeek;
		}
		#endregion //Constants

		#region Private Member Variables

		private System.DayOfWeek dayOfTheWeek;
		/// <summary>
		/// Held as boxed object so null means "not set": the getter then falls back to the calendar
		/// default and nothing is serialized.
		/// </summary>
		private object workDayStartTime;
		private object workDayEndTime;
        private Owner owner;

		#endregion // Private Member Variables

		#region Constructor/Destructor

		/// <summary>
		/// The owner can be null; every use of it here goes through CalendarInfo, which checks for
		/// null.
		/// </summary>
		internal DayOfWeekSettings( Owner owner, System.DayOfWeek dayOfTheWeek ) : base()
		{
			this.owner = owner;
			this.dayOfTheWeek = dayOfTheWeek;
		}

		#endregion // Constructor/Destructor

		#region Private/Internal Properties/Methods
        
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Owner Owner { get { return this.owner; } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public UltraCalendarInfo CalendarInfo { get { return (this.owner == null) ? null : this.owner.CalendarInfo; } }

		#endregion // Private/Internal Properties/Methods

		#region Base Override - OwnerTimeSlotSettings

		#region LocaleSetting

		#endregion // LocaleSetting
			
		#endregion // Base Override - OwnerTimeSlotSettings

		#region Data Properties/Methods

		#region DayOfTheWeek

		/// <summary>
		/// Gets a value indicating the day this object associates with
		/// </summary>
		[LocalizedDescription("LD_P_DayOfWeekSettings_DayOfTheWeek")]
		[LocalizedCategory("LC_Data")]
		public System.DayOfWeek DayOfTheWeek 
		{
			get
			{
				return this.dayOfTheWeek;
			}
        }
		#endregion // DayOfTheWeek

		#region WorkDayStartTime

		/// <summary>
		/// Gets or sets a value indicating the work day start time.
		/// </summary>
        /// <remarks>This time is used when resetting the day to default (via ResetDay), when creating appointments for this day and also indicates the start time whenever the calendar is set to display the whole working day. </remarks>
		[LocalizedDescription("LD_P_DayOfWeekSettings_WorkDayStartTime")]
		[LocalizedCategory("LC_Behavior")]
        [TypeConverter(typeof(TimeTypeConverter))]
        [Editor(typeof(TimeUIEditorDropdown), typeof(System.Drawing.Design.UITypeEditor))]
        public DateTime WorkDayStartTime 
		{
			get
			{
				// An unset value reads as UltraCalendarInfo.workDayStartTimeDefault but is still
				// not serialized.
				if ( null != this.workDayStartTime )
					return (DateTime)this.workDayStartTime;

				return UltraCalendarInfo.workDayStartTimeDefault;
			}
			set
			{
				// Only the time of day is kept, so two values on different dates with the same
				// clock time compare equal.
				DateTime newTimeValue = UltraCalendarInfo.RemoveDate( value );

				// The first assignment always goes through, even when it equals the default, so
				// setting the default explicitly marks the value for serialization.
				if ( null == this.workDayStartTime || newTimeValue != (DateTime)this.workDayStartTime )
				{
                    UltraCalendarInfo calendarInfo = this.CalendarInfo;
                    bool isLogicalDayDifferent = (null != calendarInfo) && calendarInfo.IsLogicalDayDifferent;

                    // With a shifted logical day the start may lie after the end, so no ordering
                    // is forced here. Instead a time outside every logical day is moved to the
                    // logical day's start.
                    if(isLogicalDayDifferent)
                    {
                        // Only today's logical day extent is used to choose the replacement time;
                        // its date part is stripped afterwards.
                        DateTime now = DateTime.Today;
                        DateTime logicalStart, logicalEnd;
                        calendarInfo.GetLogicalDayExtent(now, out logicalStart, out logicalEnd);

                        if(!calendarInfo.DoesDateIntersectWithAnyLogicalDay(newTimeValue))
                            newTimeValue = UltraCalendarInfo.RemoveDate(logicalStart);
                    }
                    else
                    {
                        // Ensure the start time is not later than the end time.
                        if ( null != this.workDayEndTime && newTimeValue > (DateTime)this.workDayEndTime )
                            this.workDayEndTime = newTimeValue;
                    }

					// This store happens after the end-time adjustment, so listeners notified
					// below already see a consistent pair.
					this.workDayStartTime = newTimeValue;

					// Notify a property change
                    this.NotifyPropChange(PropertyIds.WorkDayStartTime);
				}
			}
		}

		/// <summary>
		/// Returns true if the WorkDayStartTime property needs to be serialized
		/// </summary>
		/// <returns>True if the WorkDayStartTime property needs to be serialized</returns>
		public bool ShouldSerializeWorkDayStartTime()
		{
			return null != this.workDayStartTime;
		}

		/// <summary>
		/// Resets the WorkDayStartTime property to it's default value
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWorkDayStartTime()
		{
			if ( null != this.workDayStartTime )
			{
				// Clearing back to null also removes the value from serialization, not just
				// restores the default reading.
				this.workDayStartTime = null;

				// Notify a property change
                this.NotifyPropChange(PropertyIds.WorkDayStartTime);
			}
		}
		#endregion // WorkDayStartTime 

		#region WorkDayEndTime

		/// <summary>
		/// Gets or sets a value indicating the work day end time.
		/// </summary> 
		/// <remarks>This time is used when resetting the day to default (via ResetDay), when creating appointments for this day and also indicates the end time whenever the calendar is set to display the whole working day. </remarks>
        [TypeConverter(typeof(TimeTypeConverter))]
        [LocalizedCategory("LC_Behavior")]
        [Editor(typeof(TimeUIEditorDropdown), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_P_DayOfWeekSettings_WorkDayEndTime")]
        public DateTime WorkDayEndTime 
		{
			get
			{
				if ( null != this.workDayEndTime )
					return (DateTime)this.workDayEndTime;

				return UltraCalendarInfo.workDayEndTimeDefault;
			}
			set
			{
				DateTime newTimeValue = UltraCalendarInfo.RemoveDate( value );

				if ( null == this.workDayEndTime || newTimeValue != (DateTime)this.workDayEndTime )
				{
                    UltraCalendarInfo calendarInfo = this.CalendarInfo;
                    bool isLogicalDayDifferent = (null != calendarInfo) && calendarInfo.IsLogicalDayDifferent;

                    if(isLogicalDayDifferent)
                    {
                        DateTime now = DateTime.Today;
                        DateTime logicalStart, logicalEnd;
                        calendarInfo.GetLogicalDayExtent(now, out logicalStart, out logicalEnd);

                        // A time that misses every logical day is moved to the end of today's
                        // logical day.
                        if(!calendarInfo.DoesDateIntersectWithAnyLogicalDay(newTimeValue))
                            newTimeValue = UltraCalendarInfo.RemoveDate(logicalEnd);
                    }
                    else
                    {
                        // Ensure the start time is not later than the end time.
                        if ( null != this.workDayStartTime && newTimeValue < (DateTime)this.workDayStartTime )
                            this.workDayStartTime = newTimeValue;
                    }

					this.workDayEndTime = newTimeValue;

					// Notify a property change
                    this.NotifyPropChange(PropertyIds.WorkDayEndTime);
				}
			}
		}

		/// <summary>
		/// Returns true if the WorkDayEndTime property needs to be serialized
		/// </summary>
		/// <returns>True if the WorkDayEndTime property needs to be serialized</returns>
		public bool ShouldSerializeWorkDayEndTime()
		{
			return null != this.workDayEndTime;
		}

		/// <summary>
		/// Resets the WorkDayEndTime property to it's default value
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWorkDayEndTime()
		{
			if ( null != this.workDayEndTime )
			{
				this.workDayEndTime = null;

				// Notify a property change
                this.NotifyPropChange(PropertyIds.WorkDayEndTime);
			}
		}
		#endregion // WorkDayEndTime 

        #region ShouldSerialize
        
        /// <summary>
        /// Returns a boolean indicating if any properties of the object need to be serialized
        /// </summary>
        /// <returns>True if any properties need to be serialized</returns>
        public override bool ShouldSerialize()
        {
            // Tag is included so a day that only carries a Tag is still persisted.
            return base.ShouldSerialize() ||
                this.ShouldSerializeWorkDayStartTime() ||
                this.ShouldSerializeWorkDayEndTime() ||
                base.ShouldSerializeTag();
        }
        #endregion //ShouldSerialize
        
        #region Reset

        /// <summary>
        /// Resets the object's properties to their default values.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.ResetWorkDayStartTime();
            this.ResetWorkDayEndTime();
            base.ResetTag();
        }
		#endregion // Reset

		#endregion // Data Properties/Methods

        #region InitOwner
        internal void InitOwner(Owner owner)
        {
            this.owner = owner;
        }
		#endregion // InitOwner
		
		#region ToString

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>The string representation of the object</returns>
		public override string ToString()
		{
            return string.Format("[{0}] - {1}", ((int)DayOfTheWeek).ToString( "d1" ), DayOfTheWeek.ToString() );
		}

		#endregion // ToString
		
        #region IsInWorkingHours
        internal override DefaultableBoolean IsInWorkingHours(ref TimeSpan timeSlotStart, ref TimeSpan timeSlotEnd)
        {
            // An explicit True or False from the base settings wins. Only Default falls through to
            // this day's work hours.
            DefaultableBoolean isInWorkingHours = base.IsInWorkingHours(ref timeSlotStart, ref timeSlotEnd);

            if (isInWorkingHours != DefaultableBoolean.Default)
                return isInWorkingHours;

            TimeSpan dayStart, dayEnd;
            // The getters are used rather than the fields so that unset times fall back to the
            // calendar defaults.
            dayStart = this.WorkDayStartTime.TimeOfDay;
            dayEnd = this.WorkDayEndTime.TimeOfDay;
            
            isInWorkingHours = TimeRange.IsTimeSpanInRange(timeSlotStart, timeSlotEnd, dayStart, dayEnd)
                ? DefaultableBoolean.True
                : DefaultableBoolean.False;

            return isInWorkingHours;
        }
		#endregion //IsInWorkingHours

        #region DayOfWeekSettings Constructor (for Deserialization)

        /// <summary>
        /// Entries are matched by name, so their order in the stream does not matter. An entry that
        /// is missing leaves its field at the constructor default.
        /// </summary>
        protected DayOfWeekSettings(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        : base(info, context)
        {
            // Iterate through the SerializationInfo, setting object fields.
            foreach (SerializationEntry entry in info)
            {
                switch(entry.Name)
                {
                    
                    case DayOfWeekSettings.serializeTag:
                    {
						this.DeserializeTag( entry );
						break;
					}
                    	
                    case DayOfWeekSettings.serializeDayOfTheWeek:
                    {
                        this.dayOfTheWeek = (System.DayOfWeek)Utils.DeserializeProperty( entry, typeof( System.DayOfWeek ), this.dayOfTheWeek );
                        break;
                    }
                    
                    case DayOfWeekSettings.serializeWorkDayStartTime:
                    {
						this.workDayStartTime = Utils.DeserializeProperty( entry, typeof(object), this.workDayStartTime );
						break;
					}
                        
                    case DayOfWeekSettings.serializeWorkDayEndTime:
                    {
						this.workDayEndTime = Utils.DeserializeProperty( entry, typeof(object), this.workDayEndTime );
						break;
					}

                    // These names are accepted and dropped silently so that older streams carrying
                    // them still load without tripping the assert below.
                    case "IsWorkDay":
                    case "WorkingHours":
                    case "TimeRangeAppearances":
                        break;

                    default:
                    {
                        // In release builds an unknown entry is skipped, not rejected.
                        Debug.Assert( false, "Invalid entry in DayOfWeekSettings de-serialization ctor");
                        break;
                    }
                }
            }		
        }
		#endregion //WorkingHours Constructor (for Deserialization)

		#region ISerializable Members

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData (SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

            // The day is always written, because the constructor used for design-time code needs
            // it even when nothing else differs from the default.
            Utils.SerializeProperty(info, DayOfWeekSettings.serializeDayOfTheWeek, dayOfTheWeek);
            
            this.SerializeTag(info);

			// The start and end times are written only when set. On reading, their absence leaves
			// them null, which keeps the default fallback working.
			if ( this.ShouldSerializeWorkDayStartTime() )
			{
				Utils.SerializeProperty(info, DayOfWeekSettings.serializeWorkDayStartTime, this.workDayStartTime);
			}

			if ( this.ShouldSerializeWorkDayEndTime() )
			{
				Utils.SerializeProperty(info, DayOfWeekSettings.serializeWorkDayEndTime, this.workDayEndTime);
			}
		}

		#endregion
        
        #region DayOfWeekSettingsTypeConverter Class
        /// <summary>
		/// Converts the object into an InstanceDescriptor for design-time code generation
		/// </summary>
        public sealed class DayOfWeekSettingsTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			///  Returns whether this converter can convert the object to the specified type, using the specified context.
			/// </summary>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
            public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
			{
                if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
                    return true;
                
                return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// Converts the given value object to the specified destination type.
			/// </summary>
			/// <param name="value">The Object to convert</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
			{
				// Argument check required by the TypeConverter contract.
				if ( destinationType == null )
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_28"));
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
                    value is DayOfWeekSettings)
				{
					DayOfWeekSettings instance = (DayOfWeekSettings)value;

                    // This must match the public DayOfWeekSettings(DayOfWeek) constructor. If that
                    // signature changes, ctor becomes null and conversion falls back to the base
                    // converter.
                    System.Type[] types = new System.Type[] { typeof(System.DayOfWeek)};
                    System.Reflection.ConstructorInfo ctor =
                        typeof(DayOfWeekSettings).GetConstructor(types);
					if ( ctor != null )
					{
                        object[] objs = new object[] { instance.dayOfTheWeek };
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(
                            ctor, objs, false );
					}
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
			
		}
		#endregion //DayOfWeekTypeConverter Class

    }

}
