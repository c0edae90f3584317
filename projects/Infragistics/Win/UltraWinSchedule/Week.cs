using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Represents a work week. Work weeks are defined at the
    /// 'CalendarInfo' level and are shared among all UltraCalendarControls.
    /// </summary>
	[Serializable]
	public class Week : SubObjectBase, ISerializable, ISelectableItem
    {
		#region Constants

		private const bool enabledDefault = true;

		#endregion Constants

		#region Member Variables

		private UltraCalendarInfo owningCalendarInfo;
		private Year owningYear;
		private int week;
		private AppointmentsSubsetCollection appointments;
		private HolidaysSubsetCollection holidays;
		private NotesSubsetCollection notes;
		private bool enabled;
		private DateTime firstDate = firstDateDefault;
		private int weekVersion = -1;
		private static DateTime firstDateDefault = new DateTime( 1, 1, 1 );
		private WeekSelectableItemProxy weekSelectableItemProxy;
		private bool wasInitializeEventInvoked;
		
		internal static readonly bool supportsTabStop = true;
		internal static readonly bool supportsDragging = false;

		/// <summary>
		/// Latest first date from which adding six days still fits within DateTime.MaxValue.
		/// </summary>
		private static readonly long FirstDateMaxTicks = DateTime.MaxValue.Subtract( TimeSpan.FromDays( 6 ) ).Date.Ticks;

		#endregion Member Variables

		#region Constructor

        /// <summary>
        /// Standard Constructor.
        /// </summary>
		internal Week( UltraCalendarInfo owningCalendarInfo, Year owningYear, int week )
		{
			this.owningCalendarInfo = owningCalendarInfo;

            // Rejects week numbers that do not exist in the owning year before any state is set.
            if (false == this.owningCalendarInfo.IsWeekNumberValid(week, owningYear.YearNumber))
            {
                string error = owningCalendarInfo.WeekDoesNotExistErrorString(week, owningYear.YearNumber);

                throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_49"), error);
            }

            this.owningYear = owningYear;
            this.week = week;

            this.Reset();
        }

		/// <summary>
		/// Resets all properties on this instance.
		/// </summary>
		public void Reset()
		{
			this.Reset( false );
		}

		internal void Reset( bool resetInitializedFlag )
		{
			ResetEnabled();
		
			this.ResetTag();

			if ( resetInitializedFlag )
				this.wasInitializeEventInvoked = false;
		}

		#region Serialization Methods
		
		// serialization constructor
		//
		protected Week( SerializationInfo info, StreamingContext context )
		{
			// Resets to defaults before reading, so any entry absent from the stream keeps its
			// default. The calendar info and year are attached afterwards through
			// InitCalendarInfo.
			this.Reset();

			SerializationEntry serEntry;
			SerializationInfoEnumerator serInfoEnum = info.GetEnumerator();

			while( serInfoEnum.MoveNext() )
			{
				serEntry = serInfoEnum.Current;

				switch( serEntry.Name )
				{
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty( serEntry, typeof( bool ), this.enabled );
						break;
					
					case "Tag":
						this.DeserializeTag( serEntry );
						break;
					
					case "WeekNumber":
                        this.week = (int)Utils.DeserializeProperty(serEntry, typeof(int), this.week);
						break;

					default:
						break;
				}
			}
		}

		// this is the custon GetObjectData method
		[SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter ) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Enabled is written only when it is false; the default value true is left out of the
			// stream.
			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty( info, "Enabled", this.enabled );
		
			this.SerializeTag( info );

		 	// The week number is always written, because the object cannot be rebuilt without it.
		 	Utils.SerializeProperty( info, "WeekNumber", this.week );
		}

		#endregion // Serialization Methods

		internal void InitCalendarInfo( UltraCalendarInfo owningCalendarInfo, Year owningYear )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.owningYear = owningYear;
		}

		internal bool ShouldSerialize()
		{
			return this.ShouldSerializeEnabled() ||
				   this.ShouldSerializeTag();
		}

		#endregion // Constructor

		#region Properties

        #region Public Non-Browsable

		#region Appointments

		/// <summary>
		/// Returns an UltraCalendarInfo AppointmentsSubsetCollection representing
		/// the set of Appointments that occur during the Week that this
		/// WorkWeek instance represents.
		/// <para/>
		/// This collection is constructed on demand whenever the Appointments
		/// property is accessed and is always up-to-date.
		/// </summary>
		[ LocalizedDescription("LD_Week_P_Appointments"),
		LocalizedCategory( "LC_Data" ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public AppointmentsSubsetCollection Appointments
		{
			get
			{
                // If the appointmentsSubset is not null and is invalid, dispose the collection and create the new one
                if (this.appointments != null && appointments.LogicalDayVersion != owningCalendarInfo.LogicalDayVersion)
                {
                    appointments.Dispose();
                    appointments = null;
                }
                
                if (this.appointments == null)
				{
					DateTime firstDate = this.FirstDate;
					DateTime lastDate = this.LastDate;

                    if (this.owningCalendarInfo != null)
                    {
                        // With a shifted logical day, the start moves by the offset and the end
                        // stretches to the end of the last date's logical day.
                        if (this.owningCalendarInfo.IsLogicalDayDifferent)
                        {
                            this.owningCalendarInfo.ApplyLogicalDayOffset(ref firstDate);

                            DateTime firstDateInSameDay;
                            this.owningCalendarInfo.GetLogicalDayExtent(lastDate, out firstDateInSameDay, out lastDate);
                        }
                    }

                    this.appointments = new AppointmentsSubsetCollection(this.owningCalendarInfo, firstDate, lastDate, true);
				}

				return this.appointments;
			}
		}

		#endregion Appointments

		#region Holidays

		/// <summary>
		/// Returns an UltraCalendarInfo HolidaysSubsetCollection representing
		/// the set of Holidays that occur during the Week that this
		/// WorkWeek instance represents.
		/// <para/>
		/// This collection is constructed on demand whenever the Holidays
		/// property is accessed and is always up-to-date.
		/// </summary>
		[ LocalizedDescription("LD_Week_P_Holidays"),
		LocalizedCategory( "LC_Data" ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public HolidaysSubsetCollection Holidays
		{
			get
			{
				// Unlike Appointments, holidays and notes are cached without a version check; they
				// are rebuilt only after ResetActivitySubsets clears them.
				if ( this.holidays == null )
					this.holidays = new HolidaysSubsetCollection( this.owningCalendarInfo, this.FirstDate, this.LastDate );

				return this.holidays;
			}
		}

		#endregion Holidays

		#region Notes

		/// <summary>
		/// Returns an UltraCalendarInfo NotesSubsetCollection representing
		/// the set of Notes that occur during the Week that this
		/// WorkWeek instance represents.
		/// <para/>
		/// This collection is constructed on demand whenever the Notes
		/// property is accessed and is always up-to-date.
		/// </summary>
		[ LocalizedDescription("LD_Week_P_Notes"),
		LocalizedCategory( "LC_Data" ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public NotesSubsetCollection Notes
		{
			get
			{
				if ( this.notes == null )
					this.notes = new NotesSubsetCollection( this.owningCalendarInfo, this.FirstDate, this.LastDate );

				return this.notes;
			}
		}

		#endregion Notes

        #endregion Public Non-Browsable

        #region Non-Browsable

        #region Enabled
        [ LocalizedDescription("LD_Week_P_Enabled"),
		LocalizedCategory( "LC_Behavior" ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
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

					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

		/// <summary>
		/// This method is the ShouldSerialize implementation for the Enabled property
		/// </summary>
		/// <returns>True if the Enabled property should be serialized</returns>
		protected bool ShouldSerializeEnabled()
		{
			return this.enabled != true;
		}

		/// <summary>
		/// This method is used to reset the Enabled property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled()
		{
			this.Enabled = true;
		}

        #endregion Enabled

        #region WeekNumber

		/// <summary>
		/// the week number representing the period of time in YearView grid.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int WeekNumber
		{
			get
			{
				return this.week;
			}
		}

		#endregion //Week Index
        #region HasActivity
        [ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasActivity
		{
			get
			{
				// Building the subsets is lazy, so checking activity can create the appointment,
				// holiday and note collections.
				return this.Appointments.Count > 0 ||
					   this.Holidays.Count > 0 ||
					   this.Notes.Count > 0;
			}
		}

        #endregion //HasActivity
        #region FirstDate (HARD Calculation)

		/// <summary>
		/// Returns the DateTime that represents the first date that occurs in Week represented by this Week instance.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public DateTime FirstDate
		{
			get
			{
				// Recomputes when the calendar's week version changes or nothing has been cached
				// yet. The default date 1/1/1 doubles as the "not cached" marker.
				if ( this.weekVersion != this.owningCalendarInfo.WeekVersion || this.firstDate == firstDateDefault )
				{
					// cache off the first date
					this.firstDate = owningCalendarInfo.GetDateForFirstDayOfWeek( this.week, this.owningYear.YearNumber );
				}
				return this.firstDate;
			}
		}

		#endregion //FirstDate
        #region LastDate

		/// <summary>
		/// Returns the DateTime that represents the last date that occurs in Week that this instance represents.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public DateTime LastDate
		{
			get
            {
                DateTime firstDate = this.FirstDate;
                // Near the upper limit, adding six days would overflow, so the last date is
                // clamped to DateTime.MaxValue.
                if (firstDate.Ticks < FirstDateMaxTicks)
                {
                    // LastDate must not go past DateTime.MaxValue
                    return this.FirstDate.AddDays(6);
                }
                return DateTime.MaxValue;
            }
		}

		#endregion //LastDate
        #region EnabledResolved (HARD Calculation)

		[ LocalizedDescription("LD_Week_P_EnabledResolved"),
		LocalizedCategory( "LC_Behavior" ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool EnabledResolved
		{
			get
			{
				return this.owningCalendarInfo.IsWeekEnabled( this.week, this.owningYear.YearNumber );
			}
		}

		#endregion Enabled

        #region Year

		/// <summary>
		/// Returns the UltraCalendarInfo Year instance which this instance represents.
		/// </summary>
		public Year Year
		{
			get
			{
				return this.owningYear;
			}
		}
		#endregion //Year

        #region ISelectableItem Members

        bool ISelectableItem.IsTabStop
        {
            get { return Week.supportsTabStop; }
        }

        bool ISelectableItem.IsDraggable
        {
            get { return Week.supportsDragging; }
        }

        bool ISelectableItem.IsSelectable
        {
            get { return this.EnabledResolved; }
        }

        bool ISelectableItem.IsSelected
        {
            get
            {
                if (false == this.EnabledResolved)
                    return false;

                return this.IsSelectedHelper(this.owningCalendarInfo.SelectedDateRanges);
            }
        }

        #endregion //ISelectableItem Members

        #region ToString (Overridden)

        /// <summary>
        /// Returns a string that represents the state of this instance.
        /// </summary>
        /// <returns>A string</returns>
        public override string ToString()
        {
            return this.GetType().Name + " {WeekNumber = " + this.WeekNumber.ToString() + "}";
        }

        #endregion //ToString (Overridden)

        #region WasInitializeEventInvoked

        internal bool WasInitializeEventInvoked { get { return this.wasInitializeEventInvoked; } set { this.wasInitializeEventInvoked = value; } }

        /// <summary>
        /// Fires InitializeWeek at most once until Reset(true) clears the flag. Nothing is fired
        /// while no calendar info is attached.
        /// </summary>
        internal void VerifyInitializeEventWasInvoked()
		{
            if (!this.wasInitializeEventInvoked && this.owningCalendarInfo != null)
            {
                this.wasInitializeEventInvoked = true;
                this.owningCalendarInfo.FireInitializeWeek(new InitializeWeekEventArgs(this));
            }
        }

		#endregion WasInitializeEventInvoked
        
        #region IsSelectedInControl

        /// <summary>
		/// Returns a value indicating if this week is selected in the yearViewNavigator used in the control specified.
		/// </summary>
		/// <returns>True or false</returns>
		public bool IsSelectedInControl( UltraScheduleControlBase control )
		{
			if ( null == control )
				return false;

			if ( control.UseAlternateSelectedDateRanges )
				return this.IsSelectedHelper( this.owningCalendarInfo.AlternateSelectedDateRanges );

			return this.IsSelectedHelper( this.owningCalendarInfo.SelectedDateRanges );
		}

		#endregion IsSelectedInControl

		#region IsSelectedHelper ( Private )

		internal bool IsSelectedHelper( SelectedDateRanges selectedDateRanges )
		{
			DateTime date = this.FirstDate;

			// A week counts as selected only when all seven days from FirstDate are in the ranges;
			// a single missing day returns false.
			for( int i = 0; i < 7; i++ )
			{
				if ( false == selectedDateRanges.Exists( date, false ) )
					return false;

				date = date.AddDays( 1 );
			}

			return true;
		}

		#endregion IsSelectedHelper ( Private )

		#region CalendarInfo

		internal UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.owningCalendarInfo;
			}
		}
		#endregion CalendarInfo

		#region AlternateSelectableItem

		/// <summary>
		/// Returns a Week instance which can be used to interact with the areas of the UI which manage
		/// selection of alternate selectable items.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public ISelectableItem AlternateSelectableItem
		{
			get
			{
				// One proxy is created lazily and reused for later calls.
				if ( null == this.weekSelectableItemProxy )
					this.weekSelectableItemProxy = new WeekSelectableItemProxy( this );

				return this.weekSelectableItemProxy;
			}
		}
		#endregion

		#endregion Non-Browsable

		#endregion Properties

		#region Methods

		#region Internal Methods
		internal void ResetActivitySubsets(ActivityTypeEnum activityType)
		{
			UltraCalendarInfo.ResetActivitySubset( activityType, ref this.appointments, ref this.holidays, ref this.notes );
		}
		#endregion Internal Methods
		#endregion Methods
	}

	/// <summary>
	/// Exposes the alternate selection state of a Week.
	/// </summary>
	public class WeekSelectableItemProxy : ISelectableItem
	{
		#region Private Vars

		private Week week;

		#endregion Private Vars
	
		#region Constructor

		internal WeekSelectableItemProxy( Week week )
		{
			this.week = week;
		}

		#endregion Constructor

		#region Properties

		#region Week

		/// <summary>
		/// Exposes the Week associated with this instance of WeekSelectableItemProxy.
		/// </summary>
		public Week Week
		{
			get
			{
				return this.week;
			}
		}

		#endregion Week
		#endregion Properties

		#region ISelectableItem Members

		bool ISelectableItem.IsTabStop
		{
			get
			{
				return Week.supportsTabStop;
			}
		}

		bool ISelectableItem.IsDraggable
		{
			get
			{
				return Week.supportsDragging;
			}
		}
		
		bool ISelectableItem.IsSelectable
		{
			get
			{
				return this.week.EnabledResolved;
			}
		}

		/// <summary>
		/// Same rule as Week.IsSelected, but read against the alternate selected ranges.
		/// </summary>
		bool ISelectableItem.IsSelected
		{
			get
			{
				if ( false == this.week.EnabledResolved )
					return false;
				return this.week.IsSelectedHelper( this.week.CalendarInfo.AlternateSelectedDateRanges );
			}
		}

		#endregion ISelectableItem Members
	}

	
}
