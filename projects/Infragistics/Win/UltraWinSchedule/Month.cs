#region Using directives

using System;
using System.Collections;


using Infragistics.Win;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region Month
	/// <summary>
	/// A class representing a month in a year for month information.
	/// </summary>
	/// <remarks>
	/// <p class="body">The month object is a lightweight object and is used as a 
	/// layer on top of the underlying data structures to simplify month based
	/// operations.</p>
	/// </remarks>
	/// <seealso cref="Year"/>
	/// <seealso cref="Day"/>
	/// <seealso cref="Week"/>
	/// <seealso cref="Appointment"/>
	/// <seealso cref="Holiday"/>
	/// <seealso cref="Note"/>
	[Serializable]
	public class Month : SubObjectBase, ISerializable, Infragistics.Shared.ISelectableItem
	{
		private const bool							enabledDefault = true;
		private UltraCalendarInfo					owningCalendarInfo;		// the weeks collection's owner
		private Year								owningYear;				// year owner
		private int									month;					// the month this object is for
		/// <summary>
		/// Always 31 slots; only the first DaysInMonth are ever filled, so month length never needs
		/// a resize.
		/// </summary>
		private Day[]								days = new Day[31];
		private AppointmentsSubsetCollection		appointments = null;	// created based off the calendar info's activities subset collection
		private HolidaysSubsetCollection			holidays = null;		// created based off the calendar info's holidays subset collection
		private NotesSubsetCollection				notes = null;			// created based off the calendar info's notes subset collection
		private bool								enabled;
		private bool								wasInitializeEventInvoked;

		internal static readonly bool supportsDragging = false;

		internal static readonly bool supportsTabStop = true;
		private MonthSelectableItemProxy monthSelectableItemProxy = null;

		// This ended up being used by the printing when we are looking for
		// activity from day to day. Originally it seemed easier just to perform the work
		// on demand but we had to resort to using this table instead.
		//
		private ActivityInfo activityInfo = null;

		internal Month( UltraCalendarInfo owningCalendarInfo, Year owningYear, int month )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.owningYear = owningYear;
			this.month = month; 

			// set the default properties.
			this.Reset();
		}

		/// <summary>
		/// Restores the month back to its default settings.
		/// </summary>
      	public void Reset()
		{
			Reset( false );
		}


		/// <summary>
		/// Passing true also clears the initialize flags, so the initialize events fire again on
		/// next access to this month and its days.
		/// </summary>
		internal void Reset( bool resetInitializedFlag )
		{
			this.ResetEnabled();
			this.ResetTag();
			
			if ( resetInitializedFlag )
				this.wasInitializeEventInvoked = false;

			this.ResetDays( resetInitializedFlag );
		}

		private void ResetDays( bool resetInitializedFlag )
		{
			for (int i = 0; i < this.days.Length ; i++)
			{
				if (this.days[i] != null)
				{
					this.days[i].Reset( resetInitializedFlag );

					if ( resetInitializedFlag )
						this.days[i].WasInitializeEventInvoked = false;
				}
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraCalendarInfo CalendarInfo
		{
			get
            {
                return this.owningCalendarInfo;
            }
		}

		/// <summary>
		/// Returns null for a day without activity unless createIfNull is true; only days that
		/// exist or have activity get a Day object. Throws for a day outside the month's real
		/// length.
		/// </summary>
		internal Day GetDay(int day, bool createIfNull)
		{
			// Gregorian rules decide month length, so February is 28 or 29 days.
			GregorianCalendar gregorianCalendar = new GregorianCalendar();

			if ( day < 1 || day > gregorianCalendar.GetDaysInMonth(this.owningYear.YearNumber, this.month) )
			{
				StringBuilder sb = new StringBuilder( 100 );
				sb.Append( "Invalid value '" );
				sb.Append( day );
				sb.Append( "' supplied for month number.  Must be in the range 1-" );
				sb.Append( gregorianCalendar.GetDaysInMonth(this.owningYear.YearNumber, this.month).ToString() );
				sb.Append( "." );

				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_12"), sb.ToString() );
			}

			if ( null == this.days[day - 1] )
			{
				DateTime startDate = new DateTime(this.owningYear.YearNumber, month, day);
				DateTime endDate = startDate;

				// make sure we include activity (such as holidays might cross days)
				this.owningCalendarInfo.GetLogicalDayExtent( startDate, out startDate, out endDate );

				if ( createIfNull || this.owningCalendarInfo.DoesDateRangeHaveActivity(startDate, endDate, true) )
				{
					this.days[day-1] = new Day( this.owningCalendarInfo, this, day );
					// Subscribing here lets a Day's property changes bubble up through this month.
					this.days[day-1].SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				}
			}

			// Ok, postpone firing initialize until they actually ask for the object.
			//
			if ( null != this.days[day-1] )
				this.days[day-1].VerifyInitializeEventWasInvoked();
			
			return this.days[day-1];
		}

		/// <summary>
		/// The Year object that contains this month.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Year Year 
		{
			get
			{
				return this.owningYear;
			}
		}

		/// <summary>
		/// Returns the number of this month in a year.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public int MonthNumber 
		{
			get
			{
				return this.month;
			}
		}

		/// <summary>
		/// Reattaches the month and its existing days to an owner, as needed after deserialization;
		/// day handlers are subscribed again here.
		/// </summary>
		internal void InitCalendarInfo(  UltraCalendarInfo owningCalendarInfo, Year owningYear )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.owningYear			= owningYear;

			for ( int i = 0; i < 31; i++ )
			{
				if ( null != this.days[i] )
				{
					this.days[i].InitCalendarInfo( owningCalendarInfo, this );
					this.days[i].SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				}
			}
		}

		/// <summary>
		/// Contains the ISerializable implementation.
		/// </summary>
		protected Month( SerializationInfo info, StreamingContext context )
		{
			// Reset first so any value absent from the stream keeps its default.
			this.Reset();
			
			foreach (SerializationEntry entry in info)
			{
				if ( typeof(Day) == entry.ObjectType )
				{
					// Day entries are named by day number, so name 1 lands in slot 0.
					this.days[int.Parse(entry.Name) - 1] = (Day)Utils.DeserializeProperty(entry, typeof(Day) , this.days[int.Parse(entry.Name) - 1]);
					continue;
				}

				switch (entry.Name)
				{
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty(entry, typeof(bool) , this.enabled);
						break;
					case "MonthNumber":
						this.month = (int)Utils.DeserializeProperty(entry, typeof(int) , this.month);
						break;
					case "Tag":
					
						this.DeserializeTag( entry );

						break;
				}
			}
		}

		[ SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter) ]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only days that hold non-default state are written, keyed by day number.
			for (int i = 0; i < 31 ; i++)
			{
				if ( (null != this.days[i]) && this.days[i].ShouldSerialize() )
					Utils.SerializeProperty(info, this.days[i].DayNumber.ToString(), this.days[i] );
			}

			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty(info, "Enabled", this.enabled);

			this.SerializeTag(info);	

			// MonthNumber is always written, even when nothing else is.
			Utils.SerializeProperty( info, "MonthNumber", this.month );
		}

		/// <summary>
		/// True when the month or any created day differs from the defaults; MonthNumber alone does
		/// not count.
		/// </summary>
		internal bool ShouldSerialize()
		{
			if ( this.ShouldSerializeEnabled() || this.ShouldSerializeTag() )
				return true;

			for (int i = 0; i < 31 ; i++)
			{
				if ( (null != this.days[i]) && this.days[i].ShouldSerialize() )
					return true;
			}

			return false;
		}

		/// <summary>
		/// A collection of activity that falls into the month.
		/// </summary>
		/// <remarks>
		/// <p class="body">The Appointments collection provides information about the appointments that fall into the month.</p>
		/// <p class="body">Alternatively you could use the <see cref="UltraCalendarInfo.DoesDateRangeHaveActivity"/> method to 
		/// find out if a particular date range has any activity. </p>
		/// </remarks>
		/// <seealso cref="Day.Appointments"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[LocalizedDescription("LD_Month_P_Appointments")]
		[LocalizedCategory("LC_Data")]
		public AppointmentsSubsetCollection Appointments 
		{
			get
			{
				// If the logical day has changed then dispose off the appointments subset collection
				// and we'll recreate it later on.
				// 
				if ( null != this.appointments && this.appointments.LogicalDayVersion != owningCalendarInfo.LogicalDayVersion )
				{
					this.appointments.Dispose( );
					this.appointments = null;

					// clear our cache and it'll be rebuilt when needed the next time around
					if ( null != this.activityInfo )
					{
						this.activityInfo.Dispose();
						this.activityInfo = null;
					}
				}

				if (null == this.appointments)
				{
					// The range runs from the first to the last day of the month; the subset
					// constructor's last argument is passed through as is.
					DateTime start = new DateTime(this.owningYear.YearNumber, month, 1);
					DateTime end = new DateTime(this.owningYear.YearNumber, month, DaysInMonth);

					// Apply logical day offsetting.
					// 
					if ( null != owningCalendarInfo && owningCalendarInfo.IsLogicalDayDifferent )
					{
						// With a logical day offset, the start shifts and the end extends to the
						// end of the last day's logical extent.
						owningCalendarInfo.ApplyLogicalDayOffset( ref start );
						owningCalendarInfo.GetLogicalDayExtent( end, out _, out end );
					}

					this.appointments = new AppointmentsSubsetCollection( owningCalendarInfo, 
						start,
						end, true ); 
				}

				return this.appointments;
			}
		}

		/// <summary>
		/// A readonly collection of holiday objects representing the Holidays that occur in the month.
		/// </summary>
		/// <seealso cref="Holidays"/>
		/// <seealso cref="Day.Holidays"/>
		[ LocalizedCategory("LC_Data") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[LocalizedDescription("LD_Month_P_Holidays")]
		public HolidaysSubsetCollection Holidays
		{
			get
			{
				if (this.holidays == null)
				{
					this.holidays = new HolidaysSubsetCollection( owningCalendarInfo,  
						new DateTime(this.owningYear.YearNumber, month, 1),
						new DateTime(this.owningYear.YearNumber, month, DaysInMonth) ); 

					// A new subset invalidates per-day activity derived from the old one.
					if ( null != this.activityInfo )
					{
						this.activityInfo.Dispose();
						this.activityInfo = null;
					}
				}

				return this.holidays;
			}
		}

		/// <summary>
		/// A readonly collection of note objects representing the notes that occur in the month.
		/// </summary>
		/// <seealso cref="Holidays"/>
		/// <seealso cref="Day.Holidays"/>
		[ LocalizedCategory("LC_Data") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[LocalizedDescription("LD_Month_P_Notes")]
		public NotesSubsetCollection Notes
		{
			get
			{
				if (this.notes == null)
				{
					this.notes = new NotesSubsetCollection( owningCalendarInfo,  
						new DateTime(this.owningYear.YearNumber, month, 1),
						new DateTime(this.owningYear.YearNumber, month, DaysInMonth) ); 

					if ( null != this.activityInfo )
					{
						this.activityInfo.Dispose();
						this.activityInfo = null;
					}
				}

				return this.notes;
			}
		}

		/// <summary>
		/// Indicates if the month is enabled. See the <see cref="Month.EnabledResolved"/> property for more information about resolving this value. Default is true.
		/// </summary>
		/// <seealso cref="Day.Enabled"/>
		/// <seealso cref="Week.Enabled"/>
		[ LocalizedCategory("LC_Behavior") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedDescription("LD_Month_P_Enabled")]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set 
			{ 
				if ( value!= this.enabled )
				{
					this.enabled = value;
					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}
		
		/// <summary>
		/// Returns true when the enabled property should be serialized.
		/// </summary>
		protected bool ShouldSerializeEnabled()
		{
			// Only the non-default value false is persisted.
			return this.enabled == false;
		}
		/// <summary>
		/// Resets the <see cref="Enabled"/> property to its default value of true.
		/// </summary>        
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetEnabled()
		{
			this.Enabled = enabledDefault;
		}

		/// <summary>
		/// Indicates if the month has activity. This checks both visible and invisible items.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable(false) ]
		public bool HasActivity
		{
			get
			{
				return this.Appointments.Count > 0 || this.Holidays.Count > 0 || this.Notes.Count > 0;
			}
		}

		/// <summary>
		/// Returns the number of days in the given month.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int DaysInMonth
		{
			get
			{
				GregorianCalendar gregorianCalendar = new GregorianCalendar();
				
				return gregorianCalendar.GetDaysInMonth(this.owningYear.YearNumber, this.month);
			}
		}

		/// <summary>
		/// Indicates if the object is enabled based off this object and the calendar info object that owns it.
		/// </summary>
		/// <seealso cref="Day.EnabledResolved"/>
		/// <seealso cref="Week.EnabledResolved"/>
		[ LocalizedCategory("LC_Behavior") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[LocalizedDescription("LD_Month_P_EnabledResolved")]
		public bool EnabledResolved
		{ 
			get
			{
				return this.owningCalendarInfo.IsMonthEnabled(this.month, this.owningYear.YearNumber);

			}
		}

		/// <summary>
		/// Handler for subobject prop changes.
		/// </summary>
		/// <param name="propChange">Contains information about the prop change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange )
		{
			// Only notifications coming from Day children are forwarded as a Day change.
			if ( propChange.Source.GetType() == typeof(Day) )
			{
				this.NotifyPropChange( PropertyIds.Day, propChange );
			}
		}

		/// <summary>
		/// Returns a string containing the name of this month object.
		/// </summary>
  		public override string ToString()
		{
			string description = DateTimeFormatInfo.CurrentInfo.MonthNames[this.MonthNumber-1].ToString();
			
			// The bracketed index is zero-based, so January shows as [0].
			return this.GetType().Name + " [" + (this.MonthNumber-1).ToString("d1") + "] - " + description;
		}

		bool Infragistics.Shared.ISelectableItem.IsTabStop
		{
			get
			{
				return supportsTabStop;
			}
		}

		bool Infragistics.Shared.ISelectableItem.IsDraggable
		{
			get
			{
				return supportsDragging;
			}
		}

		bool Infragistics.Shared.ISelectableItem.IsSelectable
		{
			get	
			{
				return this.EnabledResolved;
			}
		}

		bool Infragistics.Shared.ISelectableItem.IsSelected
		{
			get
			{
				// A disabled month never reports as selected, whatever the selection holds.
				if ( !this.EnabledResolved )
					return false;

				return this.IsSelectedHelper( this.owningCalendarInfo.SelectedDateRanges );
			}
		}

		/// <summary>
		/// Returns true if the left month comes after the month on the right.
		/// </summary>
		/// <param name="m1">The first month object to compare.</param>
		/// <param name="m2">The second month object to compare.</param>
		/// <returns>Boolean indicating if the comparison is true.</returns>
		public static bool operator >(Month m1, Month m2) 
		{
			// Compares by year then month number; the operands must not be null.
			return m1.Year.YearNumber > m2.Year.YearNumber ||
				(m1.Year.YearNumber == m2.Year.YearNumber && m1.MonthNumber > m2.MonthNumber );
		}

		/// <summary>
		/// Returns true if the month object on the left comes before the month object on the right.
		/// </summary>
		/// <param name="m1">The first month object to compare.</param>
		/// <param name="m2">The second month object to compare.</param>
		/// <returns>Boolean indicating if the comparison is true.</returns>
		public static bool operator <( Month m1, Month m2 ) 
		{
			return m1.Year.YearNumber < m2.Year.YearNumber ||
				(m1.Year.YearNumber == m2.Year.YearNumber && m1.MonthNumber < m2.MonthNumber );
		}

		/// <summary>
		/// Returns true if the month on the left equals the month to the right or comes before it.
		/// </summary>
		/// <param name="m1">The first month object to compare.</param>
		/// <param name="m2">The second month object to compare.</param>
		/// <returns>Boolean indicating if the comparison is true.</returns>
		public static bool operator <=( Month m1, Month m2 ) 
		{
			return	(m1.Year.YearNumber == m2.Year.YearNumber && m1.MonthNumber == m2.MonthNumber) ||
				m1 < m2;
		}

		/// <summary>
		/// Returns true if the month on the left equals the month to the right or comes after it.
		/// </summary>
		/// <param name="m1">The first month object to compare.</param>
		/// <param name="m2">The second month object to compare.</param>
		/// <returns>Boolean indicating if the comparison is true.</returns>
		public static bool operator >=( Month m1, Month m2 ) 
		{
			return	(m1.Year.YearNumber == m2.Year.YearNumber && m1.MonthNumber == m2.MonthNumber) ||
				m1 > m2;
		}

		/// <summary>
		/// <see cref="Month.operator&gt;(Month,Month)"/>
		/// </summary>
		/// <param name="m1">The first month object to compare.</param>
		/// <param name="m2">The second month object to compare.</param>
		/// <returns>Boolean indicating if the comparison is true.</returns>
		public static bool GreaterThan(Month m1, Month m2) 
		{
			return m1 > m2;
		}

		/// <summary>
		/// <see cref="Month.operator&gt;=(Month,Month)"/>
		/// </summary>
		/// <param name="m1">The first month object to compare.</param>
		/// <param name="m2">The second month object to compare.</param>
		/// <returns>Boolean indicating if the comparison is true.</returns>
		public static bool GreaterThanOrEqual(Month m1, Month m2) 
		{
			return m1 >= m2;
		}

		/// <summary>
		/// <see cref="Month.operator&lt;(Month,Month)"/>
		/// </summary>
		/// <param name="m1">The first month object to compare.</param>
		/// <param name="m2">The second month object to compare.</param>
		/// <returns>Boolean indicating if the comparison is true.</returns>
		public static bool LessThan(Month m1, Month m2) 
		{
			return m1 < m2;
		}

		/// <summary>
		/// <see cref="Month.operator&lt;=(Month,Month)"/>
		/// </summary>
		/// <param name="m1">The first month object to compare.</param>
		/// <param name="m2">The second month object to compare.</param>
		/// <returns>Boolean indicating if the comparison is true.</returns>
		public static bool LessThanOrEqual(Month m1, Month m2) 
		{
			return m1 <= m2;
		}

		internal bool WasInitializeEventInvoked
		{
			get { return this.wasInitializeEventInvoked; }
			set { this.wasInitializeEventInvoked = value; }
		}

		/// <summary>
		/// Fires InitializeMonth at most once until the flag is cleared by Reset(true).
		/// </summary>
		internal void VerifyInitializeEventWasInvoked()
		{
			if ( this.wasInitializeEventInvoked == false && owningCalendarInfo != null )
			{
				this.wasInitializeEventInvoked = true;

				this.owningCalendarInfo.FireInitializeMonth( new InitializeMonthEventArgs(this) );
			}
		}

			#region IsSelectedInControl

		/// <summary>
		/// Determines if the month is considered selected for a given scheduler control
		/// </summary>
		/// <param name="control">The scheduler control for which the state is being checked</param>
		/// <returns>True if the month is selected</returns>
		public bool IsSelectedInControl( UltraScheduleControlBase control )
		{
			if ( control == null )
				return false;

			if ( control.UseAlternateSelectedDateRanges )
				return this.IsSelectedHelper( this.owningCalendarInfo.AlternateSelectedDateRanges );

			return this.IsSelectedHelper( this.owningCalendarInfo.SelectedDateRanges );
		}

			#endregion //IsSelectedInControl

		/// <summary>
		/// Selected only when every day of the month is in the given ranges; one missing day fails
		/// it.
		/// </summary>
		internal bool IsSelectedHelper( SelectedDateRanges selectedDateRanges )
		{
			int monthNumber = this.MonthNumber;

			// Walks day by day until the month number changes, covering exactly this month's days.
			for ( DateTime day = new DateTime( this.Year.YearNumber, monthNumber, 1 ); day.Month == monthNumber; day = day.AddDays( 1 ) )
			{
				if ( selectedDateRanges.Exists( day, false ) == false )
					return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the ISelectableItem interface for this month
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Infragistics.Shared.ISelectableItem AlternateSelectableItem
		{
			// Created once and reused; the proxy reports selection against the alternate ranges.
			get
			{
				if ( this.monthSelectableItemProxy == null )
					this.monthSelectableItemProxy = new MonthSelectableItemProxy( this );

				return this.monthSelectableItemProxy;
			}
		}

		/// <summary>
		/// Answers from the cached per-day table, which is rebuilt when calendar versions change.
		/// </summary>
		internal bool DoesDayHaveActivity( DateTime date, bool includeHidden  )
		{
			if ( null == this.activityInfo )
				this.activityInfo = new ActivityInfo( this );

			return this.activityInfo.HasActivity( date.Day, includeHidden );
		}

		// This will reset the collections to look for subsets of items.
		// 
		internal void ResetActivitySubsets( ActivityTypeEnum activityType  )
		{
			// Resets the month's subsets for the given type, then the same for each created day.
			UltraCalendarInfo.ResetActivitySubset( activityType, ref this.appointments, ref this.holidays, ref this.notes );

			if ( null != this.days )
			{
				for (int i = 0; i < days.Length;i++)
				{
					Day day = this.days[i];

					if ( null != day )
						day.ResetActivitySubsets( activityType );
				}
			}
		}
		#region ActivityInfo class

		// This class is used to track whether a day has activity
		//
		internal class ActivityInfo
		{
			private Month owningMonth;

			// this table maps the activity we need to the hashtable.
			// the map is indexed with 0 being the first day and n-1 being
			// the last day of the month. The value for each index is a
			// boolean indicating whether the day has activity
			//
			private Hashtable activityTable;
			private Hashtable visibleActivityTable;


			// here we'll track the versions of the container collections to
			// allow us to ensure we are up to date with items
			private int appointmentsVersion;
			private int notesVersion;
			private int holidaysVersion;

			// this indicates the version of the general visibility settings
			private int visibilityVersion;
			
			internal ActivityInfo( Month owningMonth )
			{
				this.owningMonth = owningMonth;
			}

			private Hashtable ActivityTable
			{
				get
				{
					if ( null == this.activityTable )
					{
						int daysInMonth = this.owningMonth.DaysInMonth;

						this.activityTable = new Hashtable( daysInMonth );
						ResetTable( this.activityTable );
					}

					return this.activityTable;
				}
			}

			private Hashtable VisibleActivityTable 
			{
				get
				{
					if ( null == this.visibleActivityTable )
					{
						int daysInMonth = this.owningMonth.DaysInMonth;

						this.visibleActivityTable = new Hashtable( daysInMonth );
						ResetTable( this.visibleActivityTable );
					}

					return this.visibleActivityTable;
				}
			}

			private void ResetTable( Hashtable activityTable )
			{
				if ( null == activityTable )
					return;

				int daysInMonth = this.owningMonth.DaysInMonth;

				activityTable.Clear();

				// Every day index gets an entry up front, so lookups in HasActivity never find a
				// missing key.
				for ( int i = 0; i < daysInMonth; i++ )
					activityTable.Add( i, false );
			}

			internal bool HasActivity( int dayNumber, bool includeHidden )
			{
				// Out-of-range days report no activity instead of throwing.
				if ( dayNumber < 1 || dayNumber > this.owningMonth.DaysInMonth )
					return false;

				this.VerifyContents();

				if ( includeHidden )
					return (bool)this.ActivityTable[ dayNumber - 1 ];

				return (bool)this.VisibleActivityTable[ dayNumber - 1 ];
			}

			private void VerifyContents()
			{
				UltraCalendarInfo calInfo = this.owningMonth.CalendarInfo;

				// sanity check to avoid getting disposed object tracking exception
				if ( null == calInfo )
					return;

				int calInfoVisibilityVersion = calInfo.VisibleActivityVersion;
				int currentApptVersion = calInfo.Appointments.Version;
				int currentNoteVersion = calInfo.Notes.Version;
				int currentHolidayVersion = calInfo.Holidays.Version;

				bool isVisibilityDifferent = this.visibilityVersion != calInfoVisibilityVersion;
				bool isApptVersionDifferent = this.appointmentsVersion != currentApptVersion;
				bool isNoteVersionDifferent = this.notesVersion != currentNoteVersion;
				bool isHolidayVersionDifferent = this.holidaysVersion != currentHolidayVersion;

				// if something is different...
				if ( isVisibilityDifferent || isApptVersionDifferent || isNoteVersionDifferent || isHolidayVersionDifferent )
				{
					// Versions are stored before rebuilding so a change during the rebuild shows
					// on the next check.
					this.visibilityVersion = calInfoVisibilityVersion;
					this.appointmentsVersion = currentApptVersion;
					this.notesVersion = currentNoteVersion;
					this.holidaysVersion = currentHolidayVersion;

					// reset both tables
					this.ResetTable( this.ActivityTable );
					this.ResetTable( this.VisibleActivityTable );

					// go get the subsets we need and use them
					AppointmentsSubsetCollection appointments = this.owningMonth.Appointments;
					int appointmentCount  = appointments.Count;

					NotesSubsetCollection notes = this.owningMonth.Notes;
					int noteCount = notes.Count;

					HolidaysSubsetCollection holidays = this.owningMonth.Holidays;
					int holidayCount = holidays.Count;

					for ( int i = 0; i < appointmentCount; i++ )
					{
						Appointment appointment = appointments[ i ];

						this.ProcessDateRangeWithActivity( appointment.StartDateTime, appointment.EndDateTime, appointment.VisibleResolved );
					}

					for ( int i = 0; i < noteCount; i++ )
					{
						Note note = notes[ i ];

						this.ProcessDateRangeWithActivity( note.Date, note.Date, note.VisibleResolved );
					}

					for ( int i = 0; i < holidayCount; i++ )
					{
						Holiday holiday = holidays[ i ];

						this.ProcessDateRangeWithActivity( holiday.StartDate, holiday.EndDate, holiday.Visible );
					}
				}
			}

			internal void ProcessDateRangeWithActivity( DateTime start, DateTime end, bool isVisible )
			{
				int year = this.owningMonth.Year.YearNumber;
				int month = this.owningMonth.MonthNumber;

				// normalize off the ranges
				DateTime monthStart = new DateTime( year, month, 1 );
				DateTime monthEnd = UltraCalendarInfo.ForceLatestTimeOfDay( new DateTime( year, month, this.owningMonth.DaysInMonth ) );
				// Clamp the activity to this month so days outside it are never marked.
				start = start < monthStart ? monthStart : start;
				end = end > monthEnd ? monthEnd : end;

				// ignore the one second difference
				if ( end > start )
					end = end.Subtract( ActivityBase.OneSecond );

				int endDay = end.Day;

				Hashtable activityTable = this.ActivityTable;
				Hashtable visibleActivityTable = this.VisibleActivityTable;

				// set these values
				for ( int i = start.Day - 1; i < endDay; i++ )
				{
					activityTable[ i ] = true;

					if ( isVisible )
						visibleActivityTable[ i ] = true;
				}
			}

			internal void Dispose()
			{
				if ( null != this.activityTable )
				{
					this.activityTable.Clear();
					this.activityTable = null;
				}

				if ( null != this.visibleActivityTable )
				{
					this.visibleActivityTable.Clear();
					this.visibleActivityTable = null;
				}
			}
		}
		#endregion //ActivityInfo class
	}
	#endregion Month
	
	#region MonthSelectableItemProxy class

	/// <summary>
	/// Represents selectable Month object that supports dragging
	/// </summary>
	public class MonthSelectableItemProxy : Infragistics.Shared.ISelectableItem
	{
		private Month month;

		internal MonthSelectableItemProxy( Month month )
		{
			this.month = month;
		}
		 
		/// <summary>
		/// Returns the month to which this object corresponds
		/// </summary>
		public Month Month 
		{ 
			get { return this.month; } 
		}  

		bool Infragistics.Shared.ISelectableItem.IsTabStop { get { return Month.supportsTabStop; } }
		bool Infragistics.Shared.ISelectableItem.IsDraggable { get { return Month.supportsDragging; } }
		bool Infragistics.Shared.ISelectableItem.IsSelectable { get { return this.month.EnabledResolved; } }

		bool Infragistics.Shared.ISelectableItem.IsSelected
		{
			get
			{
				if ( this.month.EnabledResolved == false )
					return false;

				return this.month.IsSelectedHelper( this.month.CalendarInfo.AlternateSelectedDateRanges );
			}
		}
	}

	#endregion //MonthSelectableItemProxy class
}
