using System;
using System.Text;
using System.ComponentModel;
using System.Collections;
using System.Globalization;
using Infragistics.Shared;
using System.Drawing.Design;
using Infragistics.Shared.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinSchedule
{
    #region Holiday Class
	/// <summary>
	/// The Holiday object represents a non-working day within the calendar.
	/// </summary>
    [Serializable()]
    public class Holiday : ActivityBase, ISerializable, ISelectableItem, IDeserializationCallback, IActivity
    {
		#region Member Variables

		private const int numberOfDaysDefault = 1;
		private const string nameDefault = "New Holiday";
		private const bool visibleDefault = true;

		// Reference to the calendar
		private UltraCalendarInfo owningCalendarInfo;

		// Appearance
		private AppearanceHolder appearanceHolder;

		// OM Property Day
		private Day day;

		// OM Property StartDate

		private DateTime startDate;

		// OM Property NumberOfDays
		private int numberOfDays;

		// OM Property Name
		private string name;

		// OM Property Visible
		private bool visible;

		private int originalIndex ;

		#endregion //Member Variables	

		#region Constructor
        
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="startDate">The DateTime that holiday begins</param>
		public Holiday(DateTime startDate)
		{			
            // The public constructor skips Reset. Name, NumberOfDays and Visible are set to their
            // declared defaults directly.
            this.startDate = startDate.Date;
            this.name = nameDefault;
            this.numberOfDays = numberOfDaysDefault;
            this.visible = visibleDefault;
		}

		/// <summary>
		/// Reset runs first and fires property-change notifications while no owner is set yet. The
		/// fields assigned afterwards override the defaults without raising further notifications.
		/// </summary>
		internal Holiday(UltraCalendarInfo owningCalendarInfo, DateTime startDate, int numberOfDays, string name)
		{
            this.Reset();

            this.owningCalendarInfo = owningCalendarInfo;
			
			// Only the date part is kept, so two holidays on the same day compare equal on
			// StartDate.
			this.startDate = UltraCalendarInfo.RemoveTime(startDate);

			// A negative length is turned positive rather than rejected, so -3 becomes 3. A length
			// of 0 is kept, unlike the NumberOfDays setter, which rejects values below 1.
			this.numberOfDays = Math.Abs(numberOfDays);
			this.name = name;
		}

        /// <summary>
        /// Resets all properties to their default value.
        /// </summary>
        public void Reset()
        {
            this.ResetAppearance();
            this.ResetDay();
            this.ResetStartDate();
            this.ResetName();
            this.ResetVisible();
        }
		#endregion Constructor

        #region ShouldSerialize
        /// <summary>
        /// Returns true if any of its properties is different from default value
        /// </summary>
        public bool ShouldSerialize() 
        { 
            return  this.ShouldSerializeAppearance() ||
                    this.ShouldSerializeName() ||
                    this.ShouldSerializeTag();
        }
        #endregion // ShouldSerialize

        #region Serialization

        /// <summary>
        /// Constructor used during deserialization.
        /// </summary>
        protected Holiday(SerializationInfo info, StreamingContext context)
        {
            // Reset applies the defaults first, so entries missing from the stream keep their
            // default values. Tag is restored through DeserializeTag.
            this.Reset();

            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "OriginalIndex":
                        this.originalIndex = (int)Utils.DeserializeProperty( entry, typeof(int), this.OriginalIndex);
                        break;
                    case "Appearance":
                        this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.appearanceHolder); 
                        break;
                    case "Name":
                        this.name = (string)Utils.DeserializeProperty(entry, typeof(string), this.name);
                        break;
                    case "StartDate":
                        // The time part is removed again on read, so data stored with a time still
                        // yields a date-only start.
                        this.startDate = UltraCalendarInfo.RemoveTime( (DateTime)Utils.DeserializeProperty(entry, typeof(DateTime), this.startDate));
                        break;
                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                    case "NumberOfDays":
                        // NumberOfDays is read without the greater-than-zero check that the
                        // property setter applies.
                        this.numberOfDays = (int)Utils.DeserializeProperty(entry, typeof(int), this.numberOfDays);
                        break;
                }
            }
        }
        /// <summary>
        /// ISerializable.GetObjectData implementation
        /// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void System.Runtime.Serialization.ISerializable.GetObjectData( SerializationInfo info, StreamingContext context ) 
        {
            if (this.ShouldSerializeAppearance())
            {
                Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);
            }
            if (this.ShouldSerializeName())
            {
                Utils.SerializeProperty(info, "Name", this.name);
            }
            this.SerializeTag(info);

            // StartDate, NumberOfDays and OriginalIndex are always written. OriginalIndex is
            // needed so the collection can keep tie order when it re-sorts after deserialization.
            Utils.SerializeProperty(info, "StartDate", this.startDate);
            Utils.SerializeProperty(info, "NumberOfDays", this.numberOfDays);
            Utils.SerializeProperty(info, "OriginalIndex", this.OriginalIndex);

            // The protected virtual hook runs last, so derived classes can add their own entries.
            this.GetObjectData(info, context);
        }

        void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
        {
            // The change handler is attached again after deserialization, so edits to a restored
            // appearance keep raising Appearance notifications.
            if (this.appearanceHolder != null)
                this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }
        #endregion // Serialization

		#region InitCalendarInfo

		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.owningCalendarInfo = calendarInfo;

            if (this.owningCalendarInfo != null && this.appearanceHolder != null)
                this.appearanceHolder.Collection = this.CalendarInfo.Appearances;
		}

		#endregion InitCalendarInfo

        #region Appearance
        /// <summary>
        /// Returns an Appearance used for rendering elements of the Holiday object as well as for Day objects that fall on this Holiday
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase Appearance
        {
            get
            {
				if ( this.appearanceHolder == null )
				{
					// Created on first access, with the change handler attached, so that reading
					// Appearance always returns an object.
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged +=  this.SubObjectPropChangeHandler;
				}

				// Bound to the owner's Appearances each time, so a holiday that gets an owner
				// later picks up the shared collection.
				if ( null != this.CalendarInfo )
					this.appearanceHolder.Collection = this.CalendarInfo.Appearances;

				return this.appearanceHolder.Appearance;
            }

            set
            {
				// Assigns when there is no holder, when the holder has no appearance, or when the
				// value differs.
				if ( null == this.appearanceHolder ||
					false == this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged +=  this.SubObjectPropChangeHandler;
					}

					if ( null != this.CalendarInfo )
						this.appearanceHolder.Collection = this.CalendarInfo.Appearances;

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}
            }
        }

		/// <summary>
		/// Returns true if there is an instance of an Appearance object in the Appearance property. This property is read-only at run-time.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get 
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Returns true if the Appearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAppearance() 
		{ 
			// HasAppearance is checked first so the holder is never touched while it is null.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

        #endregion //Appearance

        #region Name

        /// <summary>
        /// Returns or sets the name for the Holiday.
        /// </summary>
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
        public string Name
        {
            get 
            { 
                return this.name; 
            }

			set 
			{ 
				if (value!=this.name)
				{
					this.name=value;
					this.NotifyPropChange(PropertyIds.Name);
				}
			}
        }

		/// <summary>
		/// Returns if serialize name property.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeName() 
		{ 
			// Need to return false for the default value.
			return this.name != nameDefault;
		}

		/// <summary>
		/// Resets the name to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetName()
		{
			this.Name = nameDefault;
		}

		#endregion // Name

        #region Day

		/// <summary>
		/// Returns or sets the day that the holiday starts on.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public Day Day
		{
			get
			{
				if ( this.day == null )
				{
                    if (this.CalendarInfo == null)
                        return null;

					// The day is resolved lazily from the owner and cached. Without an owner the
					// result is null and nothing is cached.
					this.day = this.CalendarInfo.GetDay( this.startDate, true );
				}

				return this.day;
			}

			set 
			{ 
				if ( value == null )
					throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_21" ), SR.GetString("LE_ArgumentNullException_9") );

				// The second condition can only matter when the cached day is null, because value
				// is not null. In that case the first condition already holds.
				if ( this.day != value ||
					( this.day == null && this.startDate.Date != value.Date) )
				{
					this.day = value;
					// StartDate is taken from the day, but the cached day is kept instead of being
					// cleared as the StartDate setter does.
					this.startDate = value.Date;
					this.NotifyPropChange( PropertyIds.Day );
				}
			}
		}

        #region Obsolete

        /// <summary>
        /// Obsolete - Not used.
        /// </summary>
		/// <returns>Returns False</returns>
        protected bool ShouldSerializeDay() { return false; }

		#endregion // Obsolete

		/// <summary>
		/// Resets the day which the Holiday starts on to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDay()
		{
			this.StartDate = DateTime.Today;
		}

		#endregion // Day

        #region StartDate

		/// <summary>
		/// Returns or sets the date that the holiday begins.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public DateTime StartDate
		{
			get 
			{ 
				return this.startDate; 
			}

			set 
			{ 
				DateTime newStartDate = UltraCalendarInfo.RemoveTime(value);

				if ( this.startDate != newStartDate )
				{
					this.startDate = newStartDate;
					// The cached Day is cleared so that the next Day read resolves the new date.
					this.day = null;
					this.NotifyPropChange( PropertyIds.StartDate );
				}
			}
		}

		/// <summary>
		/// Resets the start date to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStartDate()
		{
			this.StartDate = DateTime.Today;
		}

		#endregion // StartDate

        #region NumberOfDays

		/// <summary>
		/// Returns or sets the number of days the Holiday will last.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
        public int NumberOfDays 
		{
			get 
			{
				return this.numberOfDays;
			}

			set
			{
				if ( value != this.numberOfDays )
				{
					// Values below 1 are rejected, but only when they differ from the current
					// value. The constructor and deserialization bypass this check.
					if ( value < 1 )
					{						
						StringBuilder detailedMessage = new StringBuilder();
						detailedMessage.Append("The value supplied for NumberOfDays must be greater than zero.");

						throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_9"), detailedMessage.ToString());
					}
						
					this.numberOfDays = value;
					this.NotifyPropChange( PropertyIds.NumberOfDays );
				}					
			}
		}

		/// <summary>
		/// Returns true if the number of days differs from its default value.
		/// </summary>
		protected bool ShouldSerializeNumberOfDays() { return this.numberOfDays != numberOfDaysDefault; }

		/// <summary>
		/// Resets the number of days to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNumberOfDays()
		{
            this.NumberOfDays = numberOfDaysDefault;
		}
		#endregion // NumberOfDays

		#region EndDate

		internal DateTime EndDate
		{
			get
			{
				// The start is rebuilt from its date parts, so the time is dropped. The end is
				// inclusive: a start on the 5th with 3 days gives an EndDate of the 7th, and 1 day
				// gives the start date itself.
				DateTime end =new DateTime(this.startDate.Year, this.startDate.Month, this.startDate.Day);
				end = end.AddDays( this.numberOfDays - 1 );

				return end;
			}
		}
		#endregion EndDate

		#region CalendarInfo

		/// <summary>
		/// Returns a reference to the associated UltraCalendarInfo object if the Holiday currently has an owner; otherwise returns null. This property is read-only at run-time.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public UltraCalendarInfo CalendarInfo
		{
			get {	return this.owningCalendarInfo;	}
		}

		#endregion CalendarInfo

		#region IsSelected

		/// <summary>
		/// Returns true if the holiday is in the collection that is accessible through the <see cref="UltraCalendarInfo.SelectedHolidays"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsSelected
		{
            get
            {
                // Dereferences the owner directly, so it throws when the holiday has no calendar
                // info.
                return this.owningCalendarInfo.SelectedHolidays.Exists(this);
            }
		}

		#endregion IsSelected

		#region Visible

		/// <summary>
		/// Returns or sets a boolean value determining whether the Holiday will be visible.
		/// </summary>
		/// <remarks>
		/// <para class="body">Holidays that are not visible may not be selected either through the UI or through code. This property is useful for filtering Holidays using the FilterHoliday event.</para>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override bool Visible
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
		/// Returns true if serialize visible property.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeVisible() { return !this.visible; }

		/// <summary>
		/// Resets visible to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisible()
		{
			this.Visible = visibleDefault;
		}

		#endregion Visible

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a subobject is modified.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
		}
		#endregion //OnSubObjectPropChanged

		#region OffsetDate

        /// <summary>
        /// Calls the AddDays method on the StartDate property adding timeChange parameter into its values.
        /// </summary>
        public void OffsetDate(TimeSpan timeChange)
        {
            try
            {
                // The offset is rounded to whole days, since holidays are whole-day items.
                // Example: 1.6 days moves the start by 2 days. An ArgumentException from AddDays,
                // such as a date out of range, is rethrown as a general Exception.
                this.StartDate = this.startDate.AddDays(Math.Round(timeChange.TotalDays));
            }
            catch (ArgumentException exc)
            {
                throw new Exception(SR.GetString("LE_Exception_10"), exc);
            }
        }
		#endregion //OffsetDate

        #region Selection

        #region Selected

        /// <summary>
        /// Gets or sets a value indicating whether this holiday is contained in the <see cref="SelectedHolidaysCollection"/> or not.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Selected
        {
            get
            {
                // Requires an owner, like IsSelected. The setter checks membership first so that
                // adding and removing never duplicate.
                return this.CalendarInfo.SelectedHolidays.Exists(this);
            }

            set
            {
                if (value)
                {
                    if (!this.CalendarInfo.SelectedHolidays.Exists(this))
                        this.CalendarInfo.SelectedHolidays.Add(this);
                }
                else
                {
                    if (this.CalendarInfo.SelectedHolidays.Exists(this))
                        this.CalendarInfo.SelectedHolidays.Remove(this);
                }
            }
        }

        #endregion //Selected

        #region ISelectableItem Interface implementtation

        bool Infragistics.Shared.ISelectableItem.IsSelectable

        {
            get
            {
                // Only visible holidays can be selected.
                if (this.Visible)
                    return true;
                return false;
            }
        }

        bool Infragistics.Shared.ISelectableItem.IsTabStop
        {
            get
            {
                // Holidays should be tab stops. Thus returning always true.
                return true;
            }
        }

        bool Infragistics.Shared.ISelectableItem.IsDraggable
        {
            get
            {
                return true;
            }
        }

        bool Infragistics.Shared.ISelectableItem.IsSelected
        {
            get
            {
                return this.Selected;
            }
        }

        #endregion //ISelectableItem Interface implemnetation

        #endregion //Selection

        #region OriginalIndex

        internal int OriginalIndex
        {
            get
            {
                return this.originalIndex;
            }

            set
            {
                this.originalIndex = value;
            }
        }
        #endregion //OriginalIndex

        #region GetObjectData

		/// <summary>
		/// Populates a SerializationInfo with the data  needed to serialize the target object.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data</param>
		/// <param name="context">The destination for this serialization.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        #endregion //GetObjectData

        #region IActivity Implementation

        DateTime IActivity.Start
        {
            get
            {
                return this.StartDate;
            }
        }

        DateTime IActivity.End
        {
            get 
            {
                // Extends the inclusive end date to the latest time of that day, so range checks
                // include the whole last day.
                return UltraCalendarInfo.ForceLatestTimeOfDay(this.EndDate.Date);
            }
        }

        bool IActivity.IsMultiDay
        {
            get
            {
                // True when the holiday spans more than one day. With 1 day EndDate equals
                // StartDate, and with 0 days EndDate falls the day before the start.
                return this.StartDate != this.EndDate;
            }
        }

        Owner IActivity.Owner
        {
            get
            {
                return null;
            }
        }

        bool IActivity.HasAppearance
        {
            get
            {
                return this.HasAppearance;
            }
        }
        #endregion //IActivity Implementation

        #region IsInRange

        internal bool IsInRange(DateTime rangeStart, DateTime rangeEnd)
        {
            IActivity activity = this;
            return UltraCalendarInfo.DoDateRangesIntersect(activity.Start, activity.End, rangeStart, rangeEnd);
        }
        #endregion //IsInRange

        #region ActivityBase Overrides
        
        #region Owner

        /// <summary>
        /// This property is read-only and always returns null. No owner is available for holidays because they are not shown in any Owner view portion.
        /// </summary>
        [Browsable(false)]        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Owner Owner
        {
            get { return null; }
            // Holidays never have an owner, so setting one is not supported.
            set { throw new NotSupportedException(); }
        }
        #endregion //Owner

        #region Start

        /// <summary>
        /// Returns the start date time of this activity.
        /// </summary>
        /// <remarks>
        /// <para class="body">Note, this property is irrelevant for holidays since they are depicted using a calendar date range.</para>
        /// </remarks>
        [Browsable(false)]        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override DateTime Start
        {
            get
            {
                return this.StartDate;
            }
        }
        #endregion //Start

        #region End

        /// <summary>
        /// Returns the end date time for this activity.
        /// </summary>
        /// <remarks>
        /// <para class="body">Note, this property is irrelevant for holidays since they are depicted using a calendar date range.</para>
        /// </remarks>
        [Browsable(false)]        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override DateTime End
        {
            get
            {
                DateTime endDate = this.StartDate;
                // Unlike EndDate, this adds the full number of days, so the end falls on the day
                // after the last holiday day.
                ActivityBase.Add(ref endDate, TimeSpan.FromDays(this.NumberOfDays), true);
                return endDate;
            }
        }
        #endregion //End

        #region Text

        /// <summary>
        /// Returns the Name of the Holiday.
        /// </summary>
        public override string Text
        {
            get
            {
                return this.Name;
            }
        }
        #endregion //Text

        #region SortWeight

        internal override int SortWeight
        {
            get
            {
                // Holidays share the lowest sort weight among activities.
                return 0;
            }
        }
        #endregion //SortWeight

        #region IsAllDayEvent

        internal override DefaultableBoolean IsAllDayEvent
        {
            get
            {
                // Holidays are always full day events.
                return DefaultableBoolean.True;
            }
        }
        #endregion //IsAllDayEvent

        #region GetSelectionCollection

        internal override SelectedActivitiesCollectionBase GetSelectionCollection(UltraCalendarInfo calendarInfo)
        {
            // Null when there is no owner.
            return calendarInfo != null ? calendarInfo.SelectedHolidays : null;
        }
        #endregion //GetSelectionCollection

        #region ActivityType
        internal override ActivityTypeEnum ActivityType
        {
            get { return ActivityTypeEnum.Holiday; }
        }
        #endregion //ActivityType

        #endregion //ActivityBase Overrides

        #region TypeConverter

        /// <summary>
        /// TypeConverter for the Holiday class
        /// </summary>
		public sealed class HolidayTypeConverter : TypeConverter 
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type, using the specified context.
			/// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context. </param>
            /// <param name="destinationType">A Type that represents the type you want to convert to. </param>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
				{
					return true;
				}
				return base.CanConvertTo(context,destinationType);
			}

			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="culture">A CultureInfo object. If null is passed, the current culture is assumed. </param>
            /// <param name="destinationType">The Type to convert the object to. </param>
            /// <param name="context">An ITypeDescriptorContext that provides a format context. </param>
			/// <param name="value">The Object to convert. </param>
			/// <returns>Object</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
			{
                if (destinationType == null)
                    throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_28"));

				if (destinationType==typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is Infragistics.Win.UltraWinSchedule.Holiday) 
				{
                    Holiday holiday = (Holiday)value;

					Type		type = value.GetType();
					System.Reflection.ConstructorInfo constructor;

					// Design-time code generation uses only the DateTime constructor. The other
					// properties are emitted separately as visible designer properties.
					constructor= type.GetConstructor(new Type[] {typeof(DateTime)});

					if (constructor != null)
					{
						// The last argument marks the instance as incomplete, so the designer also
						// serializes the remaining properties.
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor(constructor, new object[] {holiday.startDate} , false);
					}
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion //TypeConverter

        #region HolidayAccessibleObject Class

        /// <summary>
        /// Provides accessible information for a <see cref="Holiday"/> object in an 
        /// <see cref="UltraCalendar"/> control.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This class allows assistance technologies, such as screen readers, to identify 
        /// a Holiday object in an UltraCalendar. For a list of all members of this type, 
        /// see <see cref="Infragistics.Win.UltraWinSchedule.Holiday.HolidayAccessibleObject"/> 
        /// </para>
        /// </remarks>
        public class HolidayAccessibleObject : AccessibleObjectWrapper
        {
            private Control marshallingControl;
            private Holiday holiday;
            private AccessibleObject parent;
            private int index = -1;

            /// <summary>
            /// Initializes a new instance of the HolidayAccessibleObject class.
            /// </summary>
            /// <param name="holiday">
            /// A Holiday object used to provide information about an object used in a document.
            /// </param>
            /// <param name="marshallingControl">
            /// The Control that hosts the element for which accessible information is being sent.
            /// </param>
            /// <param name="parent">The AccessibleObject representing the holidays collection.</param>
            /// <param name="index">
            /// The index of this holiday in the list of displayed holidays in the calendar.
            /// </param>
            public HolidayAccessibleObject(Holiday holiday, Control marshallingControl, AccessibleObject parent, int index)
            {
                if (holiday == null)
                    throw new ArgumentNullException("holiday");

                if (marshallingControl == null)
                    throw new ArgumentNullException("marshallingControl");

                if (parent == null)
                    throw new ArgumentNullException("parent");

                this.holiday = holiday;
                this.marshallingControl = marshallingControl;
                this.parent = parent;
                this.index = index;
            }
            
            /// <summary>
            /// Returns the control to marshal calls back to.
            /// </summary>
            protected override Control GetMarshallingControl()
            {
                return this.marshallingControl;
            }

            /// <summary>
            /// Gets or sets the display name for the holiday.
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = base.Name;

                    // A name set explicitly takes precedence. Otherwise the holiday's own name is
                    // used.
                    if (name != null && name.Length > 0)
                        return name;

                    return this.holiday.Name;
                }

                set
                {
                    base.Name = value;
                }
            }

            /// <summary>
            /// Gets the object that is navigated to in the specified direction relative to the Calendar.
            /// </summary>
            /// <param name="navdir">
            /// One of the AccessibleNavigation values indicating the direction 
            /// in which to navigate.
            /// </param>
            /// <returns>
            /// An AccessibleObject relative to the specified direction or null 
            /// if there is no object in that direction.
            /// </returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                switch (navdir)
                {
                    case AccessibleNavigation.Previous:
                        // Moves to the sibling at the neighboring index in the parent. It returns
                        // null at the first and last child.
                        if (this.index > 0)
                            return this.parent.GetChild(this.index - 1);
                        break;
                    case AccessibleNavigation.Next:
                        if (this.index < this.parent.GetChildCount() - 1)
                            return this.parent.GetChild(this.index + 1);
                        break;
                }

                return null;
            }

            /// <summary>
            /// Gets the parent of an accessible object.
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    return this.parent;
                }
            }

            /// <summary>
            /// Gets the accessible role of the holidays object.
            /// </summary>
            public override AccessibleRole Role
            {
                get { return AccessibleRole.StaticText; }
            }

            /// <summary>
            /// Gets the state of the holiday object.
            /// </summary>
            public override AccessibleStates State
            {
                get 
                {
                    AccessibleStates states = AccessibleStates.None;
                    // Always reported as offscreen.
                    states |= AccessibleStates.Offscreen;
                    return states;
                }
            }

            /// <summary>
            /// Gets or sets the value of an accessible object.
            /// </summary>
            public override string Value
            {
                get
                {
                    return this.holiday.Name;
                }

                set
                {
                    // value is readonly
                }
            }
        } 
        #endregion // HolidayAccessibleObject Class
	}

	#endregion // Holiday Class

	#region HolidaysCollection Class

	/// <summary>
	/// The collection class that contains all of the Holiday objects.
	/// </summary>
    [Serializable()]
    public class HolidaysCollection : SubObjectsCollectionBase, ISerializable , IComparer, IDeserializationCallback
    {
		#region Private Variables

		private UltraCalendarInfo owningCalendarInfo;
        private ArrayList deserializedItems;

		/// <summary>
		/// The default capacity when no capacity was given. A deserialized Count can raise it but
		/// never lower it.
		/// </summary>
		private int initialCapacity = 50;
        private int collectionVersion = 1;
        private int sortVersion = -1;

        /// <summary>
        /// Starts at Int32.MinValue so that the full int range is available for OriginalIndex
        /// values before the counter saturates.
        /// </summary>
        private int internalCounter = Int32.MinValue;

		#endregion // Private Variables

		#region Constructors

		/// <summary>
		/// This constructor sets no owner. Add and Remove then need InitCalendarInfo to be called
		/// first.
		/// </summary>
		internal HolidaysCollection(int initialCapacity) 
		{
			this.initialCapacity = initialCapacity;
		}

        internal HolidaysCollection(UltraCalendarInfo owningCalendarInfo)
            : base()
        {
            this.owningCalendarInfo = owningCalendarInfo;
        }
		#endregion // Constructors

        #region Serialization



        /// <summary>
        /// Constructor used during deserialization.
        /// </summary>
        protected HolidaysCollection(SerializationInfo info, StreamingContext context)
        {
            // Holidays are gathered into deserializedItems rather than added now. Adding them goes
            // through AddHolidayHelper, which is deferred to OnDeserialization.
            foreach (SerializationEntry entry in info)
            {
                // every entry holding a holiday is deserialized
                if (entry.ObjectType == typeof(Holiday) || entry.ObjectType.IsSubclassOf(typeof(Holiday)))
                {
                    Holiday holiday = (Holiday)Utils.DeserializeProperty(entry, typeof(Holiday), null);

                    if (null != holiday)
                    {
                        if (this.deserializedItems == null)
                            this.deserializedItems = new ArrayList(this.initialCapacity);

                        this.deserializedItems.Add(holiday);
                    }
                }
                else
                {
                    switch (entry.Name)
                    {
                        case "Count":
                            // Count is used only to size the list, and never to shrink it below
                            // the current capacity.
                            this.initialCapacity =  Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));
                            break;
                        case "Tag":
                            this.DeserializeTag(entry);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// ISerializable.GetObjectData implementation
        /// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The holidays are written under their index strings in sorted order, because the
            // indexer sorts before each read.
            Utils.SerializeProperty(info, "Count", this.Count);

            for (int i = 0; i < this.Count; i++)
            {
                Utils.SerializeProperty(info, i.ToString(), this[i]);
            }

            this.SerializeTag(info);
        }
        #endregion // Serialization

        #region Internal Methods

        internal int Version
        {
            get { return this.collectionVersion; }
        }

        private void CollectionChanged()
        {
            #region Method Body: causes the collection to be re-sorted

            // Wraps to Int32.MinValue instead of overflowing, so the version keeps changing after
            // Int32.MaxValue. It only has to differ from the last sorted version; it does not need
            // to keep growing. Sort compares versions for equality only, so a wrapped value still
            // marks the list as unsorted.
            if (this.collectionVersion == Int32.MaxValue)
            {
                this.collectionVersion = Int32.MinValue;
                return;
            }

            this.collectionVersion++;

            #endregion Method Body: causes the collection to be re-sorted
        }

		/// <summary>
		/// Sets the owner for the collection and for every holiday in it, which also ties each
		/// appearance to the owner's Appearances collection.
		/// </summary>
		internal void InitCalendarInfo(UltraCalendarInfo calendarInfo)
		{
			owningCalendarInfo = calendarInfo;

			foreach (Holiday Holiday in this)
			{
				Holiday.InitCalendarInfo(calendarInfo);
			}
		}
        #endregion //Internal Methods

        #region Base class overrides

		#region Indexer

		/// <summary>
		/// Indexer for the HolidaysCollection.
		/// </summary>
		public Holiday this[int index]
		{
			get
			{
                // Every read through the indexer sorts first, so indexes always refer to date
                // order and not to insertion order.
                this.Sort();
				return (Holiday)this.GetItem(index);
			}
		}
		#endregion Indexer

		#region ToString

		/// <summary>
		/// Overriden.  Core ToString() implementation.
		/// </summary>
		public override string ToString()
		{
			return "Count: " + this.Count;
		}
		#endregion ToString

		#region InitialCapacity

		/// <summary>
		/// Returns the initial capacity of the collection.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int InitialCapacity
		{
			get
			{ 
				return this.initialCapacity;
			}
		}
		#endregion InitialCapacity

		#region CalendarInfo

		/// <summary>
		/// Returns a reference to the associated UltraCalendarInfo object if the current HolidaysCollection currently has an owner; otherwise returns null. This property is read-only at run-time.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced)]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable(false)]
		public UltraCalendarInfo CalendarInfo
		{
			get {	return this.owningCalendarInfo;	}
		}

		#endregion CalendarInfo

		#region Add

        /// <summary>
        /// Adds a Holiday object to the collection with only a start date and name and a default duration of one day.
        /// </summary>
        /// <param name="startDate">The start date of the Holiday</param>
        /// <param name="name">The name of the Holiday</param>
        /// <returns>A Holiday object that represents the added holiday</returns>
        public Holiday Add(DateTime startDate, string name)
        {
            // A one-day holiday.
            return this.Add(startDate, 1, name);
        }

        /// <summary>
        /// Returns a reference to a new Holiday object with no additional formatting
        /// </summary>
		public Holiday Add( DateTime startDate, int numberOfDays, string name )
		{
            // The holiday is created before the cancelable event so that handlers can inspect it.
            // If the add is canceled it is disposed and null is returned. This requires
            // owningCalendarInfo to be set, otherwise the Fire call throws.
            Holiday Holiday = new Holiday(this.owningCalendarInfo, startDate, numberOfDays, name);

            CancelableHolidayEventArgs cancelArgs = new CancelableHolidayEventArgs(Holiday);

            this.owningCalendarInfo.FireBeforeHolidayAdded(cancelArgs);

            if (cancelArgs.Cancel)
            {
                Holiday.Dispose();
                return null;
            }
            else
            {
                this.AddHolidayHelper(Holiday);

                HolidayEventArgs args = new HolidayEventArgs(Holiday);

                this.owningCalendarInfo.FireAfterHolidayAdded(args);

                return Holiday;
            }			
		}
		#endregion

		#region AddHolidayHelper

		internal int AddHolidayHelper(Holiday Holiday)
		{
			Holiday.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			int index = this.InternalAdd(Holiday);

            // Assigned after InternalAdd. Once the counter reaches Int32.MaxValue it stops
            // increasing, so later additions all share that value and their tie order depends only
            // on the sort.
            Holiday.OriginalIndex = this.internalCounter;
            if (this.internalCounter < Int32.MaxValue)
                this.internalCounter++;

			// Bumps the version so the next indexed read, enumeration or IndexOf re-sorts the list
			// with the new item in place.
			this.CollectionChanged();
			this.NotifyPropChange(PropertyIds.Holiday);

			return index;			
		}
		#endregion // AddHolidayHelper

		#region Clear

		/// <summary>
		/// Clears all Holiday objects from the collection.
		/// </summary>
		public void Clear()
		{
			// Indexing sorts on each pass, but the version does not change inside the loop, so
			// only the first read actually sorts.
			for (int i=0;i<this.Count;i++)
			{
				if (this[i].CalendarInfo != null && this[i].Disposed == false && this[i].Selected)
					this[i].Selected = false;

				this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this[i].Dispose();
			}

			this.InternalClear();
			this.CollectionChanged();

			this.NotifyPropChange(PropertyIds.Holiday);
		}

		#endregion // Clear

        #region RemoveAt

		/// <summary>
		/// Removes the Holiday object from the HolidaysCollection at the specified index.
		/// </summary>
		/// <param name="index">The index to specify where to remove the Holiday object</param>
		public void RemoveAt(int index)
        {			
            // The index is taken in sorted order, so it means the same as the indexer.
            this.Remove(this[index]);
        }
        #endregion // RemoveAt

        #region Remove

		/// <summary>
		/// Removes the specified Holiday object in the HolidaysCollection.
		/// </summary>
		/// <param name="value">The Holiday object to remove</param>
		public void Remove(Holiday value)
        {
            #region Argument validation
			if (value == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_5"));
            #endregion // Argument validation

			CancelableHolidayEventArgs cancelArgs = new CancelableHolidayEventArgs(value);

			// If a handler cancels, the collection, the selection and the holiday all stay
			// unchanged.
			owningCalendarInfo.FireBeforeHolidayRemoved(cancelArgs);

			if (cancelArgs.Cancel)
			{
				return;
			}

			// A holiday is deselected before removal so that SelectedHolidays does not keep a
			// reference to a disposed item.
			if (value.Disposed == false && value.Selected)
			{
				value.Selected = false;
			}

			// Unregister from notifications before disposing the item 
			value.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// Removal happens before Dispose, and the version is bumped after it so that later
			// reads re-sort without the removed item.
			this.InternalRemove(value);
            value.Dispose();

			this.CollectionChanged();

			this.NotifyPropChange(PropertyIds.Holiday);

			EventArgs args = new EventArgs();

			owningCalendarInfo.FireAfterHolidayRemoved(args);
		}
		#endregion // Remove

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator that provides access to the members of the HolidaysCollection.
		/// </summary>
		public HolidayEnumerator GetEnumerator()
		{
            // Sorts before enumeration begins so that items are visited in date order.
            this.Sort();

            return new HolidayEnumerator(this);
		}
		#endregion // GetEnumerator

		#region IsReadOnly

		/// <summary>
		/// Returns true if the HolidaysCollection is read-only.  For this collection, the value is always false.
		/// </summary>
		public override bool IsReadOnly
		{
			get 
			{ 
				// Since we added an indexer, this collection should no longer be read-only.
				return false;
			}
		}
		#endregion // IsReadOnly		

		#region Property-Change Notifications/Events

		/// <summary>
		/// OnSubPropChanged is the notification method, called when a SubObject property changes.
		/// Derived classes can override this to be notified of such changes on the SubObject.
		/// </summary>
		/// <param name="propChangeInfo">The notification object. Contains the initial cause of the property change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            if (propChangeInfo.PropId is PropertyIds)
            {
                PropertyIds propId = (PropertyIds)propChangeInfo.PropId;

                switch (propId)
                {
                    // Only a StartDate change bumps the version here. The comparer also looks at
                    // EndDate, which depends on NumberOfDays, and a change to that property does
                    // not trigger a re-sort through this path.
                    case PropertyIds.StartDate:
                        this.CollectionChanged();
                        break;
                }
            }

			// Every sub-object change is forwarded as a Holiday change, whatever its property id.
			this.NotifyPropChange(PropertyIds.Holiday, propChangeInfo);
        }

		#endregion // Property-Change Notifications/Events

		#endregion // Base class overrides

        #region IComparer Members

        /// <summary>
        /// Orders holidays by StartDate ascending. On the same start, the one ending later comes
        /// first. Example: a 3-day holiday and a 1-day holiday both on the 5th sort with the 3-day
        /// one first. Any remaining tie is broken by OriginalIndex, which makes the order
        /// deterministic for holidays with the same dates.
        /// </summary>
        int System.Collections.IComparer.Compare(object x, object y)
        {
            if (x == null && y == null)
                return 0;

            if (x == null)
                return -1;

            if (y == null)
                return 1;

            Holiday xAsHoliday = x as Holiday;
            Holiday yAsHoliday = y as Holiday;

            // Two references to the same holiday compare equal here, before the type check below.
            if (xAsHoliday == yAsHoliday)
                return 0;

            // Non-Holiday items cannot be ordered, so the comparer throws rather than guessing an
            // order.
            if (xAsHoliday == null || yAsHoliday == null)
                throw new ArgumentException(SR.GetString("LE_ArgumentException_11"));

            if (xAsHoliday.StartDate < yAsHoliday.StartDate)
                return -1;

            if (xAsHoliday.StartDate > yAsHoliday.StartDate)
                return 1;

            // Note - the end times should be sorted in descending order.
            if (xAsHoliday.EndDate < yAsHoliday.EndDate)
                return 1;

            if (xAsHoliday.EndDate > yAsHoliday.EndDate)
                return -1;

            // The default order is in the order of entry into the collection
            return xAsHoliday.OriginalIndex.CompareTo(yAsHoliday.OriginalIndex);
        }

        #endregion //IComparer Members

        #region Sort
        internal void Sort()
        {
            // The list is sorted lazily. It is re-sorted only when an add, remove, clear or
            // StartDate change has bumped collectionVersion since the last sort. sortVersion
            // starts at -1 and collectionVersion at 1, so the first read always sorts.
            if (sortVersion == collectionVersion)
                return;

            this.List.Sort(this);

            this.sortVersion = collectionVersion;
        }
        #endregion //Sort

        #region CopyTo
        /// <summary>
        /// Copies the elements of the collection to an array, starting at a particular array index.
        /// </summary>
        /// <param name="array">The destination array.</param>
        /// <param name="index">The zero-based index in <paramref name="array"/> at which copying begins. </param>
        public override void CopyTo(Array array, int index)
        {
            // Sorts first so that the copied array is in date order.
            this.Sort();

            base.CopyTo(array, index);
        }

        #endregion // CopyTo


        #region CreateArray
        /// <summary>
        /// Creates an array of <see cref="SubObjectBase"/>.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException">
        /// The <see cref="HolidaysCollection"/> cannot be converted to an array because 
        /// it contains none-<see cref="SubObjectBase"/> items.
        /// </exception>
        protected override object[] CreateArray()
        {
            return new Holiday[this.Count];
        }
        #endregion // CreateArray

        #region All
        /// <summary>
        /// Gets an array of all the objects in the collection.
        /// </summary>
        public override object[] All
        {
            get
            {
                // Sorts first so that the array is in date order. Assigning to All is not
                // supported.
                this.Sort();

                return base.All;
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        #endregion // All

        #region IndexOf

        /// <summary>
        /// Determines the index of a Holiday owned by the HolidaysCollection.
        /// </summary>
        /// <param name="obj">A Holiday whose index in the collection is to be determined</param>
        /// <returns>Returns an integer index corresponding to the zero-relative placement of the specified Holiday in the collection</returns>
        public override int IndexOf(object obj)
        {
            // Sorting first makes the returned index match what the indexer returns.
            this.Sort();

            return this.List.IndexOf(obj);
        }
        #endregion // IndexOf

        #region CopyTo

		/// <summary>
        /// Copies the elements of the collection to an array, starting at a particular array index.
        /// </summary>
        /// <param name="array">The destination array.</param>
        /// <param name="index">The zero-based index in <paramref name="array"/> at which copying begins. </param>
        public void CopyTo(Holiday[] array, int index)
        {
            this.CopyTo((Array)array, index);
        }

        #endregion // CopyTo


        #region IDeserializationCallback Members

        void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
        {
            if (this.deserializedItems != null)
            {
                // Sorting before re-adding assigns fresh OriginalIndex values in sorted order. The
                // old "OriginalIndex" entries still take part in the tie-break of this sort, so
                // holidays with equal dates keep their relative order.
                this.deserializedItems.Sort(this);

                foreach (object item in this.deserializedItems)
                {
                    // Re-adding through AddHolidayHelper hooks up change notifications and bumps
                    // the version. The owner is not set here; InitCalendarInfo is needed for that.
                    this.AddHolidayHelper(item as Holiday);
                }

                this.deserializedItems = null;
            }
        }

        #endregion
    }

	#endregion // HolidaysCollection Class

	#region HolidayEnumerator Class

    /// <summary>
    /// This class defines an enumerator for the Holidays within the HolidaysCollection.  This class is used internally by the HolidaysCollection to cycle through the elements of this container.
    /// </summary>
	public class HolidayEnumerator : DisposableObjectEnumeratorBase
	{
		internal HolidayEnumerator( HolidaysCollection holidays ) : base( holidays ) {}

        internal HolidayEnumerator(SelectedHolidaysCollection holidays)
            : base(holidays) { }

		/// <summary>
		/// Returns a strongly typed version of the Current object.
		/// </summary>
		public Holiday Current
		{ 
			// Casts the base enumerator's Current to Holiday. This enumerator also serves
			// SelectedHolidaysCollection.
			get{ return (Holiday)( ( (IEnumerator)this ).Current ); }
		}
	}

	#endregion // HolidayEnumerator Class
}
