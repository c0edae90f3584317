using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Drawing.Design;
using System.Reflection.Emit;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using Infragistics.Win;



using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.Win.UltraWinSchedule
{
    #region Day Class

    /// <summary>
    /// Represents a unit in a calendar.
    /// </summary>
	[Serializable()]
    public class Day : 
	Infragistics.Shared.SubObjectBase,
	System.Runtime.Serialization.ISerializable,
	ISelectableItem
    {
		#region Constants

		/// <summary>
		/// Only a value other than this default is serialized.
		/// </summary>
		private const bool enabledDefault = true;
		
		/// <summary>
		/// The name of the assembly.
		/// </summary>
		internal const string Name = "Infragistics.Win.UltraWinSchedule";

		#endregion // Constants
	
		#region Private Members

        /// <summary>
        /// Null on a deserialized day until InitCalendarInfo runs, so members that read it will
        /// fail before then.
        /// </summary>
        private UltraCalendarInfo	owningCalendarInfo;
		private Month				owningMonth;
		private DateTime			date;
		private AppointmentsSubsetCollection appointments;
		private HolidaysSubsetCollection holidays;
		private NotesSubsetCollection notes;
		private	bool				enabled;		

		// Now that we are allowing navigation during the day, we have a proxy
		// to allow for navigating directly to a day (i.e. date)
		private DaySelectableItemProxy daySelectableItemProxy;
		
		/// <summary>
		/// Ensures InitializeDay fires at most once per instance until the flag is reset.
		/// </summary>
		private bool wasInitializeEventInvoked;

		#endregion // Private Members

        #region Constructor

		/// <summary>
		/// Throws if the day does not exist in the owning month, for example 30 in February.
		/// </summary>
		internal Day(
			UltraCalendarInfo	owningCalendarInfo,
			Month				owningMonth,
			int					day)
		{
            this.owningCalendarInfo = owningCalendarInfo;
            this.owningMonth = owningMonth;
            // The date is midnight of the given day; the month's year and number must already be
            // set.
            this.date = new DateTime(this.owningMonth.Year.YearNumber, this.owningMonth.MonthNumber, day);
            // Reset notifies the calendar info of the enabled state, so owningCalendarInfo must be
            // set first.
            this.Reset();
        }

		#endregion Constructor

		#region Reset

		/// <summary>
		/// Restores persistable properties to their default values.
		/// </summary>
        public void Reset()
		{
			// Keeps the InitializeDay flag, so a plain reset does not raise the event again.
			this.Reset( false );
		}
		internal void Reset(bool resetInitializedFlag)
		{
			// Runs through the Enabled setter, which only notifies when the value changes; the
			// explicit notification below covers the unchanged case.
			this.ResetEnabled();
			this.ResetTag();

			// If there was a plus subscription to the InitializeDay event, it now has been invoked 
			// for this day but presumably not for the same instance of the day object. The flag 
			// should be set so that we will raise it again.
			if (resetInitializedFlag)
				this.wasInitializeEventInvoked = false;

			// Notify the calendar info that the enabled state may have changed
			//
			if (this.owningCalendarInfo != null)
				this.owningCalendarInfo.ProcessDayEnabledStateChanged(this.date, this.enabled);
        }
		#endregion // Reset

        #region InitCalendarInfo

        /// <summary>
        /// Attaches a deserialized day to its calendar; owningCalendarInfo must not be null here.
        /// </summary>
        internal void InitCalendarInfo(UltraCalendarInfo owningCalendarInfo, Month owningMonth)
        {
            this.owningCalendarInfo = owningCalendarInfo;
            this.owningMonth = owningMonth;

			// Notify the calendar info that the enabled state may have changed
			//
			this.owningCalendarInfo.ProcessDayEnabledStateChanged(this.date, this.enabled);
        }
        #endregion // InitCalendarInfo

        #region Constructor

        /// <summary>
        /// Non-public constructor used for serialization.
        /// </summary>
        /// <param name="info">The SerializationInfo class stores all the data that will be serialized for this class.</param>
        /// <param name="context">This class defines the source and target of a given serialized stream.</param>
        protected Day(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Reset our members so they are not null
            this.Reset();

            // Loop through our SerializationInfo collection
            foreach (System.Runtime.Serialization.SerializationEntry serializationEntry in info)
            {
                // Entries are matched by name, so a missing one keeps the value Reset gave it.
                switch (serializationEntry.Name)
                {
                    // Restore the Date property
                    case "Date":
                        // The date restored here has no owning calendar yet, so no enabled-state
                        // notification is sent.
                        this.date = (System.DateTime)Infragistics.Shared.Serialization.Utils.DeserializeProperty(serializationEntry, typeof(System.DateTime), this.date);
                        break;

                    // Restore the Enabled property
                    case "Enabled":
                        // Written straight to the field so that no calendar notification is
                        // attempted before InitCalendarInfo.
                        this.enabled = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(serializationEntry, typeof(bool), this.enabled);
                        break;

                    // Restore the Tag property
                    case "Tag":
                        this.DeserializeTag(serializationEntry);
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
            // Serialize our Enabled property
            if (this.ShouldSerializeEnabled())
            {
                // Enabled is only written when it differs from true.
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Enabled", this.enabled);
            }
            
            // Serialize the Tag property
            this.SerializeTag(info);

            // Serialize the Date property
            Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Date", this.date);
        }

        /// <summary>
        /// The date alone does not make a day worth saving; only a non-default Enabled or Tag does.
        /// </summary>
        internal bool ShouldSerialize()
        {
            return this.ShouldSerializeEnabled() || this.ShouldSerializeTag();
        }
        #endregion // GetObjectData

		#region Properties

        /// <summary>
        /// Day number in the month.
        /// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public int DayNumber
		{
			get
			{
				return this.date.Day;
			}
		}

        /// <summary>
        /// Day as a DateTime.
        /// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public DateTime Date
		{
			get
			{
				return this.date;
			}
		}

        /// <summary>
        /// Day of the week from the current Calendar instance.
        /// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public DayOfWeek DayOfWeek
		{
			get
			{
				// Maps the System.DayOfWeek value to this calendar's own DayOfWeek object.
				return this.CalendarInfo.DaysOfWeek[this.date.DayOfWeek];
			}
		}

        /// <summary>
        /// Day of the year.
        /// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public int DayOfYear
		{
			get
			{
				return this.date.DayOfYear;
			}
		}
		
        /// <summary>
        /// the parent object, returns a Month object
        /// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public Month Month
		{
			get
			{
				return this.owningMonth;
			}
		}

        /// <summary>
        /// week that this day belongs to, returns a Week object
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Week Week
		{
			get
			{
				// Looked up on each call rather than cached, and needs an owning calendar.
				return this.owningCalendarInfo.GetWeek(this.date);
			}
		}

        /// <summary>
        /// Gets the collection of appointments pertaining to this day.
        /// </summary>
		[LocalizedDescription("LD_Day_P_Appointments")]
		[LocalizedCategory("LC_Data")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public AppointmentsSubsetCollection Appointments
		{
			// A cached subset is discarded once the calendar's logical-day version moves on, such
			// as after a change to the logical day range.
			get
			{
				// Cache the schedule version so we don't have to keep walking up the ownership chain
				if ( this.appointments != null &&
					this.appointments.LogicalDayVersion != this.CalendarInfo.LogicalDayVersion )
				{
					// Disposed before dropping it so the old subset releases whatever it holds.
					this.appointments.Dispose();
					this.appointments = null;
				}

				if ( this.appointments == null )
				{
					// A logical day can differ from midnight to midnight, so the range comes from
					// the calendar, not from the date.
					this.CalendarInfo.GetLogicalDayExtent( this.date, out DateTime	rangeBegin, out DateTime rangeEnd );

					this.appointments = new AppointmentsSubsetCollection( this.owningCalendarInfo,
						rangeBegin,
						rangeEnd,
						false );

					
				}

				return this.appointments;
			}
		}


        /// <summary>
        /// Gets the collection of holidays pertaining to this day.
        /// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_Day_P_Holidays")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public HolidaysSubsetCollection Holidays
		{
			get
			{
				if (this.holidays == null)
				{
					// Holidays and notes use the plain date as both ends and are cached until
					// ResetActivitySubsets clears them.
					this.holidays = new HolidaysSubsetCollection(this.owningCalendarInfo,
						this.date,
						this.date);
				}
					
				return this.holidays;
			}
		}

        /// <summary>
        /// Gets the collection of notes pertaining to this day.
        /// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_Day_P_Notes")]
		public NotesSubsetCollection Notes
		{
			get
			{
				if (this.notes == null)
				{
					this.notes = new NotesSubsetCollection(this.owningCalendarInfo,
						this.date,
						this.date);
				}
					
				return this.notes;
			}
		}
		
        /// <summary>
        /// this indicates whether the cells of this day will get displayed or not.
        /// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Day_P_Enabled")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
				
			set
			{
				// No notification when the value is unchanged.
				if ( value != this.enabled )
				{
					this.enabled = value;
					// Calendar info is told before the property change, so listeners see a
					// calendar that is already up to date.
					if (this.owningCalendarInfo != null)
						this.owningCalendarInfo.ProcessDayEnabledStateChanged(this.date, this.enabled);
					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

		protected bool ShouldSerializeEnabled()
		{
			return this.enabled != Day.enabledDefault;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled()
		{
			this.Enabled = Day.enabledDefault;
		}
		
        /// <summary>
        /// indicates whether this day contains appointments or not
        /// </summary>
		[ Browsable( false ),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasActivity
		{
	
			get
			{
				// Reading this creates all three subset collections if they do not exist yet.
				return this.Appointments.Count > 0
					|| this.Holidays.Count > 0
					|| this.Notes.Count > 0;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[ Browsable( false ),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.owningCalendarInfo;
			}
		}


		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Day_P_EnabledResolved")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool EnabledResolved
		{
			get
			{
				// Resolved by the calendar, which can disable a day even when this day's own
				// Enabled is true.
				return this.CalendarInfo.IsDateEnabled(this.date);
			}
		}

		/// <summary>
		/// Gets or sets a boolean indicating whether the day object should be marked as selected or not.
		/// </summary>
		public virtual bool Selected
		{
			get
			{
				// A disabled day always reports unselected, even when its date is still in the
				// selected ranges.
				if (!this.EnabledResolved)
					return false;
				
				return this.CalendarInfo.SelectedDateRanges.Exists(this.date);
			}
			set
			{
				if (value)
				{
					// The existence checks keep the range collection from getting duplicates or
					// failing removals.
					if (!this.CalendarInfo.SelectedDateRanges.Exists(this.date))
						this.CalendarInfo.SelectedDateRanges.Add(this);
				}
				else
				{
					if (this.CalendarInfo.SelectedDateRanges.Exists(this.date))
                        this.CalendarInfo.SelectedDateRanges.Remove(this);
				}


				// No need to notify - this is handled by the collection
			}
		}
        #region SelectedInAlternateDateRanges

        /// <summary>
        /// Gets or sets a boolean indicating whether the day object should be marked as selected in the alternate daterange or not.
        /// </summary>
		public virtual bool SelectedInAlternateDateRanges
		{
			get
			{
				if (!this.EnabledResolved)
					return false;
				
				return this.CalendarInfo.AlternateSelectedDateRanges.Exists(this.date);
			}
			set
			{
				if (value)
				{
					if (!this.CalendarInfo.AlternateSelectedDateRanges.Exists(this.date))
						this.CalendarInfo.AlternateSelectedDateRanges.Add(this);
				}
				else
				{
					if (this.CalendarInfo.AlternateSelectedDateRanges.Exists(this.date))
		   		        this.CalendarInfo.AlternateSelectedDateRanges.Remove(this);
				}
	   			       
	   			
				// No need to notify - this is handled by the collection
			}
		}

        #endregion //SelectedInAlternateDateRanges
 
		/// <summary>
		/// Gets or sets a boolean indicating whether the day object should be activated.
		/// </summary>
		public virtual bool Activated
		{
			get
			{
				// Compares by reference, so a different Day instance for the same date is not
				// active.
				if (this == this.CalendarInfo.ActiveDay)
					return true;
				else
					return false;
			}
			// Setting false does nothing; a day is only deactivated by making another day active.
			set
			{


				if (this != this.CalendarInfo.ActiveDay)
					this.CalendarInfo.ActiveDay = this;

				// No need to notify - this is handled by the setter
			}
		}


		#region ISelectableItem Interface

		bool ISelectableItem.IsSelectable
		{
			get
			{
				// The day is selectable while the count does not exceed MaxSelectedDays, and the
				// date must be enabled and within MinDate..MaxDate inclusive.
				if (this.CalendarInfo.SelectedDateRanges.SelectedDaysCount <= this.CalendarInfo.MaxSelectedDays &&
					this.EnabledResolved && this.Date <= this.CalendarInfo.MaxDate && this.Date >= this.CalendarInfo.MinDate)
				{
					return true;
				}
				return false;
			}
		}

		bool ISelectableItem.IsTabStop
		{
			get
			{
				return Day.supportsTabStop;
			}
		}

		bool ISelectableItem.IsDraggable
		{
			get
			{
				return Day.supportsDragging;
			}
		}

		bool ISelectableItem.IsSelected
		{
			get
			{
				return this.Selected;
			}
		}

		#endregion //ISelectableItem Interface


        #region IsInMinDateMaxDateRange

        /// <summary>
        /// Returns whether the date portion of the Day object falls within the Max/MinDate range of the owning UltraScheduleControlBase
        /// </summary>
        /// <returns></returns>
        internal bool IsInMinDateMaxDateRange()
        {
            // Drops the time part before comparing; the bounds are inclusive.
            DateTime dateOnly = new DateTime(this.Date.Year, this.Date.Month, this.Date.Day);
            if (dateOnly >= this.CalendarInfo.MinDate && dateOnly <= this.CalendarInfo.MaxDate)
            {
                return true;
            }
            return false;
        }
        #endregion


        #endregion Properties	

        #region Methods 

		/// <summary>
		/// Returns the name of this object.
		/// </summary>
		/// <returns>The name of this object.</returns>
		public override string ToString()
		{
			return this.GetType().Name + " {Date = " + this.date.ToString() + "}";
		}


		internal bool WasInitializeEventInvoked
		{
			get { return this.wasInitializeEventInvoked; }
			set { this.wasInitializeEventInvoked = value; }
		}

		internal void VerifyInitializeEventWasInvoked()
		{
			// Nothing is raised while the day is unattached, and the flag stays false so it can
			// fire once attached.
			if ( this.wasInitializeEventInvoked == false && this.owningCalendarInfo != null )
			{
				// Set before the event is raised so a handler that re-enters cannot raise it a
				// second time.
				this.wasInitializeEventInvoked = true;
				this.owningCalendarInfo.FireInitializeDay(new InitializeDayEventArgs(this));
			}
		}

		/// <summary>
		/// Returns whether this Day is selected in a specific Control.
		/// </summary>
		/// <returns>Returns True if the Day is selected in the specified Control.</returns>
		public bool IsSelectedInControl(UltraScheduleControlBase control)
		{
			if (control == null) return false;

			// Each control reads either the main or the alternate selection, never both.
			if (control.UseAlternateSelectedDateRanges)
			{
				return this.SelectedInAlternateDateRanges;
			}
			else
			{
				return this.Selected;
			}
		}

		// Now that we are allowing the calendar day to be navigated with the keyboard, we'll need to allow
		// the user to navigate directly to a particular date instead of just keeping within the calendar day
		// itself.  NOTE: We originally implemented this to use the Date itself as a possible selectable item,
		// however, when the Day and the Date were flagged as the selected item, the day would be drawn as 
		// selected (e.g. as if in a mouse-capture state).  Thus, we took the approach of using a proxy so that 
		// we are not conflating the underlying object with the Date itself.
		#region AlternateSelectableItem
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ISelectableItem AlternateSelectableItem
		{
			get
			{
				// Created lazily and then reused, so the same proxy is returned every time.
				if (this.daySelectableItemProxy == null)
					this.daySelectableItemProxy = new DaySelectableItemProxy(this);

				return this.daySelectableItemProxy;
			}
		}
		#endregion //AlternateSelectableItem

		#region ResetActivitySubsets
		internal void ResetActivitySubsets(ActivityTypeEnum activityType)
		{
			// Clears the subsets for the given activity type so they are rebuilt on next access.
			UltraCalendarInfo.ResetActivitySubset(
				activityType,
				ref this.appointments,
				ref this.holidays,
				ref this.notes );
		}
		#endregion //ResetActivitySubsets
		#endregion Methods

		#region ISelectableItem

		#region Constants

		/// <summary>
		/// Shared by Day and its proxy so both report the same tab-stop and drag behavior.
		/// </summary>
		internal static readonly bool supportsTabStop = true;
		internal static readonly bool supportsDragging = false;
		#endregion Constants

		#endregion //ISelectableItem
	}
	#endregion Day Class

	#region DaySelectableItemProxy Class

	/// <summary>
	/// Proxy class implementing implementing the <see cref="ISelectableItem"/> so the day object can be selected.
	/// </summary>
	/// <seealso cref="Day.AlternateSelectableItem"/>
	public class DaySelectableItemProxy : ISelectableItem
	{
		#region Member Variables

		private Day day;
		#endregion //Member Variables

		#region Constructor
		internal DaySelectableItemProxy(Day day)
		{
			this.day = day;
		}
		#endregion //Constructor

		#region Properties

		#region Day
		/// <summary>
		/// Returns the Day associated with this proxy.
		/// </summary>
		public Day Day
		{
			get { return this.day; }
		}
		#endregion //Day

		#endregion //Properties

		#region ISelectableItem Members

		bool ISelectableItem.IsSelectable
		{
			get
			{
				// Same rules as Day, but checked against the alternate ranges and
				// MaxAlternateSelectedDays.
				if (this.day.CalendarInfo.AlternateSelectedDateRanges.SelectedDaysCount <= this.day.CalendarInfo.MaxAlternateSelectedDays &&
					this.day.EnabledResolved && this.day.Date <= this.day.CalendarInfo.MaxDate && this.day.Date >= this.day.CalendarInfo.MinDate)
				{
					return true;
				}
				return false;
			}
		}

		bool ISelectableItem.IsTabStop
		{
			get { return Day.supportsTabStop; }
		}

		bool ISelectableItem.IsDraggable
		{
			get { return Day.supportsDragging; }
		}

		bool ISelectableItem.IsSelected
		{
			// Unlike Day.Selected, this ignores EnabledResolved.
			get { return this.day.CalendarInfo.AlternateSelectedDateRanges.Exists(this.day.Date); }
		}

		#endregion
	}
	#endregion //DaySelectableItemProxy Class
}
