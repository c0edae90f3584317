using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Text;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Reflection;
using System.Configuration;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using System.Globalization;
using Infragistics.Shared;
using System.ComponentModel.Design;
using System.Drawing.Imaging;
using Infragistics.Win.UltraWinSchedule;
using System.Runtime.CompilerServices;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraCalendarInfo

	public partial class UltraCalendarInfo : System.ComponentModel.Component
		, Infragistics.Shared.IUltraLicensedComponent
		, System.Configuration.IPersistComponentSettings
		, IProvideCustomColumns
		, IUltraComponent
	{
		#region Public Properties
		/// <summary>
		/// The ends are put in order first, so callers may pass the range in either direction. When
		/// useTime is false, the range is widened to run from the earliest time of the first day to
		/// the latest time of the last day, which makes the check inclusive by whole days.
		/// </summary>
		internal bool DoesDateRangeHaveActivityHelper( System.DateTime startDateTime, System.DateTime endDateTime, bool useTime, bool includeHidden )
		{
			System.DateTime firstDate, lastDate;
			if ( startDateTime < endDateTime )
			{ 
				firstDate = useTime ? startDateTime : ForceEarliestTimeOfDay( startDateTime );
				lastDate = useTime ? endDateTime : ForceLatestTimeOfDay( endDateTime );
			}
			else
			{
				firstDate = useTime ? endDateTime : ForceEarliestTimeOfDay( endDateTime );
				lastDate = useTime ? startDateTime : ForceLatestTimeOfDay( startDateTime );
			}

			// The search returns at the first match, in this order: appointments, then holidays,
			// then notes. A null collection has never been created through its property getter, so
			// it is skipped instead of being built just to be searched.
			if ( appointments != null 
				&& appointments.DoesDateRangeHaveActivity( firstDate, lastDate, includeHidden ) )
				return true;

			if ( holidays != null )
			{
				foreach ( Holiday holiday in holidays )
				{
					// Hidden holidays count only when includeHidden is set. The public
					// DoesDateRangeHaveActivity passes true, while the visible-activity overloads
					// pass false.
					if ( holiday.IsInRange( firstDate, lastDate ) )
						if ( includeHidden || holiday.Visible )
							return true;
				}
			}

			if ( notes != null )
			{
				foreach ( Note note in notes )
				{
					// A note matches on its Date alone, inclusive at both ends. With useTime
					// false, a note dated at any time on the last day still falls inside the
					// range.
					if ( note.Date >= firstDate && note.Date <= lastDate )
						if ( includeHidden || note.Visible )
							return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns whether there is any activity on the specifed date.
		/// </summary>
		/// <param name="startAndEndDate"></param>
		/// <returns></returns>
		internal bool DoesDateRangeHaveVisibleActivity( System.DateTime startAndEndDate )
		{
			// This is a single-day check that reuses the day-level helper. The start and end are
			// the same date.
			return DoesDayHaveActivityHelper( startAndEndDate, false );
		}

		/// <summary>
		/// Returns whether there is any activity during the specifed dates.  Since this is a day
		/// level check, the time of both the start date and end date are ignored
		/// </summary>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <returns></returns>
		internal bool DoesDateRangeHaveVisibleActivity(System.DateTime startDate, System.DateTime endDate )
		{
			return DoesDateRangeHaveVisibleActivity( startDate, endDate, false );
		}


		/// <summary>
		/// Returns whether there is activity during the specifed dates.  If useTime is false, this
		/// behaves as a day level check, the time of both the start date and end date are ignored
		/// </summary>
		/// <param name="startDateTime"></param>
		/// <param name="endDateTime"></param>
		/// <param name="useTime"></param>
		/// <returns></returns>
		internal bool DoesDateRangeHaveVisibleActivity( System.DateTime startDateTime, System.DateTime endDateTime, bool useTime )
		{
			return this.DoesDateRangeHaveActivityHelper( startDateTime, endDateTime, useTime, false );
		}

		/// <summary>
		/// Allows one to determine if there is any activity between the start and end (inclusively)
		/// on the discovery dates
		/// </summary>
		/// <param name="startDateTime"></param>
		/// <param name="endDateTime"></param>
		/// <param name="useTime">True if you want to compare exact dates, false if you just want to compare
		/// ann dates in the range inclusively based on their month, day and year. If useTime is false,
		/// the times specified on the dates in the date range are ignored.</param>
		/// <returns></returns>
		public bool DoesDateRangeHaveActivity( System.DateTime startDateTime, System.DateTime endDateTime, bool useTime )
		{
			return this.DoesDateRangeHaveActivityHelper( startDateTime, endDateTime, useTime, true );
		}

		/// <summary>
		/// Returns whether a date is normal work date (taking into account the DaysOfWeek collection)
		/// </summary>
		public bool IsWorkDay( System.DateTime date )
		{
			return this.IsWorkDay( date, null );
		}

		/// <summary>
		/// Returns whether a date is normal work date (taking into account the DaysOfWeek collection)
		/// </summary>
		public bool IsWorkDay( System.DateTime date, Owner owner )
		{
			bool isWorkDay, isInWorkingHours;
			// Passing null times skips every working-hours lookup, so only the work-day precedence
			// is evaluated.
			this.IsInWorkingHoursHelper( date, null, null, owner, out isWorkDay, out isInWorkingHours );
			return isWorkDay;
		}

		/// <summary>
		/// Indicates whether the specified date and time is in the user working hours of the specified context.
		/// </summary>
		/// <param name="date">Only the date portion of the date is examined; the time portion is ignored.</param>
		/// <param name="startTime">The starting time of day in the working hours</param>
		/// <param name="endTime">The end time of day in the working hours</param>
		/// <returns></returns>
		public bool IsInWorkingHours( System.DateTime date, System.TimeSpan startTime, System.TimeSpan endTime  )
		{
			return this.IsInWorkingHours( date, startTime, endTime, null );
		}

		/// <summary>
		/// Indicates whether the specified date and time is in the user working hours of the specified context.
		/// </summary>
		/// <param name="date">Only the date portion of the date is examined; the time portion is ignored.</param>
		/// <param name="startTime">The starting time of day in the working hours</param>
		/// <param name="endTime">The end time of day in the working hours</param>
		/// <returns></returns>
		public bool IsInWorkingHours( System.DateTime date, System.TimeSpan startTime, System.TimeSpan endTime, Owner owner  )
		{
			bool isWorkDay, isInWorkingHours;
			this.IsInWorkingHoursHelper( date, startTime, endTime, owner, out isWorkDay, out isInWorkingHours );
			return isInWorkingHours;
		}

		/// <summary>
		/// Resolves the work-day and working-hours flags by precedence: owner DateSettings, then
		/// this component's DateSettings, then the owner's recurring settings, then the owner's
		/// DayOfWeekSettings, and finally this component's DaysOfWeek entry. The first level that
		/// gives a non-Default answer wins, and later levels only fill in what is still undecided.
		/// </summary>
		internal void IsInWorkingHoursHelper( System.DateTime date, System.Nullable<System.TimeSpan> _startTime, System.Nullable<System.TimeSpan> _endTime, Owner owner, out bool isWorkDay, out bool isInWorkingHours  )
		{
			// The date is trimmed before it is used as a key into DateSettings and DayOfWeek, so
			// the time of day never affects which settings are found.
			TimeSlotSettings.TrimDate( ref date );

			// Both outputs start false because every early return below leaves them untouched. A
			// day that any level marks as a non-work day therefore reports false for both flags.
			isWorkDay = isInWorkingHours = false;
			bool? determinedWorkDay = null;
			bool? determinedInWorkingHours = null;
			// When no times are given, the range becomes TimeRange.MinValue to TimeRange.MaxValue.
			// In that case includeWorkingHours is false and no working-hours lookup runs at any
			// level.
			System.TimeSpan startTime = _startTime.HasValue ? _startTime.Value : TimeRange.MinValue;
			System.TimeSpan endTime = _endTime.HasValue ? _endTime.Value : TimeRange.MaxValue;
			bool includeWorkingHours = _startTime.HasValue;

			TimeSlotSettings settings = null;
			Infragistics.Win.DefaultableBoolean isWorkDayTriState, isInWorkingHoursTriState;

			if ( owner != null )
			{
				// Owner DateSettings are read only when the owner reports that they should
				// serialize. This avoids creating or indexing an empty collection for an owner
				// with no per-date settings.
				settings = owner.ShouldSerializeDateSettings() ? owner.DateSettings[ date ] : null;
				if ( settings != null )
				{
					if ( settings.IsWorkDay != Infragistics.Win.DefaultableBoolean.Default )
						determinedWorkDay = settings.IsWorkDay == Infragistics.Win.DefaultableBoolean.True;

					// A non-work day at this level ends the lookup at once. Lower levels cannot
					// turn the day back into a work day or add working hours.
					if ( determinedWorkDay .HasValue && determinedWorkDay.Value == false )
					{
						determinedInWorkingHours = false;
						return;
					}

					// ignore the penalty if the caller didnt specify a time entirely OR if we havent determined 
					if ( includeWorkingHours )
					{
						// The settings may narrow the time range through ref. Any narrowed
						// startTime and endTime carry on to the lower levels that are checked
						// later.
						isInWorkingHoursTriState = settings.IsInWorkingHours( ref startTime, ref endTime );
						if ( isInWorkingHoursTriState != Infragistics.Win.DefaultableBoolean.Default )
							determinedInWorkingHours = isInWorkingHoursTriState == Infragistics.Win.DefaultableBoolean.True;
					}
				}
			}


			// next check and see what the DateSettings specify
			settings = this.ShouldSerializeDateSettings() ? DateSettings[date] : null;
			if ( settings != null )
			{
				// This component's own date settings only supply IsWorkDay if the owner's date
				// settings left it undecided.
				if ( determinedWorkDay .HasValue == false )
				{
					if ( settings.IsWorkDay != Infragistics.Win.DefaultableBoolean.Default )
						determinedWorkDay = settings.IsWorkDay == Infragistics.Win.DefaultableBoolean.True;
				}
					
				if ( determinedWorkDay .HasValue && determinedWorkDay.Value == false )
				{
					determinedInWorkingHours = false;
					return;
				}
				else if ( determinedInWorkingHours.HasValue == false )
				{
					// ignore the penalty if the caller didnt specify a time entirely OR if we havent determined 
					if ( includeWorkingHours )
					{
						isInWorkingHoursTriState = settings.IsInWorkingHours( ref startTime, ref endTime );
						if ( isInWorkingHoursTriState != Infragistics.Win.DefaultableBoolean.Default )
							determinedInWorkingHours = isInWorkingHoursTriState == Infragistics.Win.DefaultableBoolean.True;
					}
				}
			}

			List<OwnerRecurringDateSettings>recurringSettings;
			if ( owner != null && owner.ShouldSerializeRecurringDateSettings() )
			{
				recurringSettings = owner.RecurringDateSettings.GetDateSettings( date );

				// The tri-state is combined from every recurring setting that matches the date.
				// Default means none of them decides, so the next level is consulted.
				isWorkDayTriState = OwnerRecurringDateSettingsCollection.IsWorkDay( recurringSettings );
				if ( determinedWorkDay.HasValue == false && isWorkDayTriState != Infragistics.Win.DefaultableBoolean.Default )
					determinedWorkDay = isWorkDayTriState == Infragistics.Win.DefaultableBoolean.True;

				if ( determinedWorkDay .HasValue && determinedWorkDay.Value == false )
				{
					determinedInWorkingHours = false;
					return;
				}

				// ignore the penalty if the caller didnt specify a time entirely OR if we havent determined 
				else if ( determinedInWorkingHours.HasValue == false )
				{
					// ignore the penalty if the caller didnt specify a time entirely OR if we havent determined 
					if ( includeWorkingHours )
					{
						isInWorkingHoursTriState = OwnerRecurringDateSettingsCollection.IsInWorkingHours( ref startTime, ref endTime, recurringSettings );
						if ( isInWorkingHoursTriState != Infragistics.Win.DefaultableBoolean.Default )
							determinedInWorkingHours = isInWorkingHoursTriState == Infragistics.Win.DefaultableBoolean.True;
					}
				}
			}

			if ( owner != null && owner.ShouldSerializeDayOfWeekSettings() )
			{
				// The tri-state is read before the null check that follows, so the order of these
				// two lines matters if the indexer can return null.
				settings = owner.DayOfWeekSettings[ date.DayOfWeek ];
				isWorkDayTriState = settings.IsWorkDay;
				if ( settings != null )
				{
					if ( determinedWorkDay .HasValue == false && isWorkDayTriState != Infragistics.Win.DefaultableBoolean.Default )
						determinedWorkDay = isWorkDayTriState == Infragistics.Win.DefaultableBoolean.True;

					if ( determinedWorkDay .HasValue && determinedWorkDay.Value == false )
					{
						determinedInWorkingHours = false;
						return;
					}
					else if ( determinedInWorkingHours.HasValue == false )
					{
						// ignore the penalty if the caller didnt specify a time entirely OR if we havent determined 
						if ( includeWorkingHours )
						{
							isInWorkingHoursTriState = settings.IsInWorkingHours( ref startTime, ref endTime );
							if ( isInWorkingHoursTriState != Infragistics.Win.DefaultableBoolean.Default )
								determinedInWorkingHours = isInWorkingHoursTriState == Infragistics.Win.DefaultableBoolean.True;
						}
					}
				}
			}

			// This component's DaysOfWeek entry is the final fallback. It is used with a plain
			// bool IsWorkDay, so after this step determinedWorkDay always has a value.
			DayOfWeek dayOfWeek = DaysOfWeek[ date.DayOfWeek ];

			if ( determinedWorkDay .HasValue == false )
				determinedWorkDay = dayOfWeek.IsWorkDay;
			if ( determinedWorkDay .HasValue && determinedWorkDay.Value == false )
			{
				determinedInWorkingHours = false;
				return;
			}
			else if ( determinedInWorkingHours.HasValue == false )
			{
				// ignore the penalty if the caller didnt specify a time entirely OR if we havent determined 
				if ( includeWorkingHours )
				{
					// treat start/end date as not set
					isInWorkingHoursTriState = dayOfWeek.IsInWorkingHours( ref startTime, ref endTime, true, true, true );
					// At this last level a Default answer counts as not in working hours. Only an
					// explicit True makes the time fall inside working hours.
					determinedInWorkingHours = ! ( ( isInWorkingHoursTriState == Infragistics.Win.DefaultableBoolean.False ) || ( isInWorkingHoursTriState == Infragistics.Win.DefaultableBoolean.Default ) );
				}
			}

			if ( determinedWorkDay.HasValue)
				isWorkDay = determinedWorkDay.Value;

			// If no level decided working hours, which always happens when no times were passed,
			// the result follows the work-day flag. For example, IsWorkDay alone on a Monday
			// marked as a work day yields isInWorkingHours = true.
			if ( determinedInWorkingHours.HasValue )
				isInWorkingHours = determinedInWorkingHours.Value;
			else
				isInWorkingHours = isWorkDay;
		}

		#endregion Public Properties

		#region Appearances

		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_Appearances") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( this.appearances == null )
				{
					this.appearances = new AppearancesCollection( null );
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.appearances;
			}
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeAppearances()
		{
			if ( null != this.appearances && this.appearances.Count > 0 )
				return true;

			return false;
		}

		/// <summary>
		/// Resets Property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearances()
		{
			if ( null != this.appearances )
			{
				// The change handler is detached before the collection is dropped. The next
				// Appearances read then builds a fresh collection with its own subscription.
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearances = null;

				// This propert notification was missing.
				// 
				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.Appearances );
			}		
	
		}
		#endregion Appearances

		#region MinDate 
		/// <summary>
		/// Specfies the minimum date that can be initialized. Min Date also has a doc comment reference to this doc.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarInfo_P_MinDate") ]
		[ LocalizedCategory("LC_Behavior") ]
		public System.DateTime MinDate
		{
			get 
			{
				return this.minDate;
			}
			set
			{
				if ( value != this.minDate )
				{
					// BR04904
					// Consider the bizarro case, where the caller sets the max date before it
					// sets the min date and the min date is larger than the max date because
					// the min date is set to the default value (31st December, 1899). In such case
					// we should adjust the max date and not max min date (implicitly). The following
					// if inside the if's in following lines of code. It may better to explicitly
					// set the MaxDate property here, but we will preserve the orginal way of doing
					// what the implicit getters did.
					// 
					if ( value > this.maxDate )
						this.maxDate = value;
					
					this.minDate = value;

					// The active day is re-checked after the bound changes, because it may now lie
					// outside the allowed range.
					this.VerifyActiveDay();

					// Added preliminary support for design-time change notification
					//
					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.MinDate );
				}
			}
		}

		/// <summary>
		/// Returns or sets a value indicating whether the MinDate property should be persisted by the designer.
		/// </summary>
		protected bool ShouldSerializeMinDate( )
		{
			return this.minDate != UltraCalendarInfo.minDateDefault;
		}
	
		/// <summary>
		/// Resets the MinDate property to its default value.
		/// </summary>
		// Overrode the default Reset method becaue we need it to fire NotifyProperyChange.
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMinDate( ) 
		{
			this.MinDate = UltraCalendarInfo.minDateDefault;
		}
		#endregion MinDate
	
		#region MaxDate
		/// <summary>
		/// Specfies the maximum date that can be initialized. Max Date also has a doc comment reference to this doc.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_MaxDate") ]
		public System.DateTime MaxDate
		{
			get 
			{
				// An unset backing field holding DateTime.MinValue reads as maxDateDefault, so the
				// getter never reports DateTime.MinValue as the maximum.
				return this.maxDate > System.DateTime.MinValue ? this.maxDate : maxDateDefault;
			}
			set
			{
				if ( value != this.maxDate )
				{
					// BR04904
					// Consider the bizarro case, in which the caller sets the min date before
					// setting the max date and the max date is smaller than the min date by
					// setting the max date to the default value (31st December, 2099). In such
					// case we should adjust the min date and not max date. The following lines
					// of code may be implemented better by setting the MinDate property explicitly
					// here, but we will just preserve the way the implicit getters worked in 
					// previous versions.
					// 
					if ( value < this.minDate )
						this.minDate = value;
					
					this.maxDate = value; 
	
					this.VerifyActiveDay( );

					// Added preliminary support for design-time change notification
					//
					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.MaxDate );
				}
			}
		}

		/// <summary>
		/// Returns or sets a value indicating whether the MaxDate property should be persisted by the designer.
		/// </summary>
		protected bool ShouldSerializeMaxDate( )
		{
			// Compares the raw field rather than the getter. An unset field equal to
			// DateTime.MinValue therefore counts as non-default and is serialized.
			return this.maxDate != UltraCalendarInfo.maxDateDefault;
		}

		/// <summary>
		/// Resets the MaxDate property to its default value.
		/// </summary>
		// Overrode the default Reset method becaue we need it to fire NotifyProperyChange.
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMaxDate( ) 
		{
			this.MaxDate = UltraCalendarInfo.maxDateDefault;
		}
		#endregion MaxDate

		#region MaxSelectedDays
		/// <summary>
		/// Specifies the maximum number of days that can be selected. If set to 0, this number is unlimited, 
		/// but limited by memory/resources, of course.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarInfo_P_MaxSelectedDays") ]
		[ LocalizedCategory("LC_Behavior") ]
		public int MaxSelectedDays
		{
			get 
			{	
				return this.maxSelectedDays; 
			}
			set
			{
				if ( value != this.maxSelectedDays )
				{
					// Zero means unlimited, so only negative values are rejected.
					if ( value < 0 )
					{
						System.Text.StringBuilder sb = new System.Text.StringBuilder( 100 );
						sb.Append( "The value supplied for MaxSelectedDays must be 0 or greater (0 = unlimited)" );
						throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_40"), sb.ToString( ) );
					}

					// The limit cannot change while a BeforeSelectedDateRangeChange handler is
					// running. Changing it then could invalidate the selection that is being
					// validated.
					if ( this.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedDateRangeChange ) )
					 throw new NotSupportedException( SR.GetString("LE_NotSupportedException_41") ); 

					// The limit cannot drop below the number of days already selected. For
					// example, with 5 days selected, 3 throws but 0 is accepted because 0 means
					// unlimited.
					if ( value < this.SelectedDateRanges.SelectedDaysCount && value != 0 )
					 throw new System.NotSupportedException( SR.GetString("LE_NotSupportedException_42") ); 

					this.maxSelectedDays = value;
					
					// Added preliminary support for design-time change notification
					//
					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.MaxSelectedDays );
				}
			}
		}
		
		protected bool ShouldSerializeMaxSelectedDays( )
		{
			return !( this.maxSelectedDays == maxSelectedDaysDefault );
		}
		
		/// <summary>
        /// Resets MaxSelectedDays property value to its default
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMaxSelectedDays( )
		{
			this.MaxSelectedDays = maxSelectedDaysDefault;
		}
		#endregion MaxSelectedDays

		#region WeekRule

		/// <summary>
		/// Maintains the culture info's calendar week rule. Only Valid Week, first five day week and complete week are supported as
		/// ScheduleInfo can only have on week as its functionality.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_WeekRule") ]
		public CalendarWeekRule WeekRule
		{
			// Added backing field for this property instead of using Culture Info's WeekRule
			// property.
			// 
			get { return this.weekRule; }

			set
			{
				if ( value != this.weekRule )
				{
					// The value is range-checked because an enum property accepts any integer cast
					// to the type.
					if (!Enum.IsDefined(typeof(CalendarWeekRule), value))
						throw new ArgumentException();

					this.weekRule = value;
					// Bumping weekVersion marks week-based calculations as out of date.
					// FirstDayOfWeek does the same when it changes.
					this.weekVersion ++;

					// Added preliminary support for design-time change notification
					//
					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.WeekRule );
				}
			}
		}

		/// <summary>
		/// Returns or sets a value indicating whether the WeekRule property should be persisted by the designer.
		/// </summary>
		protected bool ShouldSerializeWeekRule( )
		{
			// The default follows the current culture, so whether this value is serialized can
			// differ between machines with different culture settings.
			return !( this.weekRule == System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule );
		}

		/// <summary>
		/// Resets the WeekRule property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetWeekRule()
		{
			this.WeekRule = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule;
		}
		#endregion WeekRule

		#region FirstDayOfWeek

		// Implement override of DateTimeFormat functionality
		// Added property to override what is stored in DateTimeFormatInfo
		//
		/// <summary>
		/// Gets the first day of the week based on the local overridden value or the DateTimeFormatInfo if overriden.
		/// </summary>
		[ System.ComponentModel.Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public DayOfWeekEnum FirstDayOfWeekResolved
		{
			get	
			{ 
				// Default defers to the current culture's first day of the week. Any other value
				// is cast directly, which relies on the two enums sharing numeric values for the
				// days.
				if ( FirstDayOfWeek.Default == this.firstDayOfWeek )
					return (DayOfWeekEnum)DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek;
				else
					return (DayOfWeekEnum)this.firstDayOfWeek;
			}
		}


		/// <summary>
		/// Maintains the culture info's first day of week.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_FirstDayOfWeek") ]
		public FirstDayOfWeek FirstDayOfWeek
		{
			get	
			{ 
				return this.firstDayOfWeek; 
			}
			set
			{
				if ( value != this.firstDayOfWeek )
				{
					if (!Enum.IsDefined(typeof(FirstDayOfWeek), value))
						throw new ArgumentException();

					this.firstDayOfWeek = value;
					this.weekVersion ++;

					// Added preliminary support for design-time change notification
					//
					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.FirstDayOfWeek );
				}
			}
		}
	
		/// <summary>
		/// Returns or sets a value indicating whether the FirstDayOfWeek property should be persisted by the designer.
		/// </summary>
		protected bool ShouldSerializeFirstDayOfWeek( )
		{
			return !( this.firstDayOfWeek == Infragistics.Win.UltraWinSchedule.FirstDayOfWeek.Default );
		}

		/// <summary>
		/// Resets the FirstDayOfWeek property to its default value.
		/// </summary>
		// Overrode the default Reset method becaue we need it to fire NotifyProperyChange.
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetFirstDayOfWeek( ) 
		{
			this.FirstDayOfWeek = Infragistics.Win.UltraWinSchedule.FirstDayOfWeek.Default;
		}

		#endregion FirstDayOfWeek

		#region ExtendedDatesSelected

		/// <summary>
		/// Maintains the behavior for selecting days when one is dragging over
		/// a list of dates.
		/// By default it handles effecting a rectangular crop range selection.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_SelectTypeActivity") ] 
		public SelectType SelectTypeActivity
		{
			get { return this.selectTypeActivity; }
			set
			{
				if ( value != this.selectTypeActivity )
				{
					if (!Enum.IsDefined(typeof(SelectType), value))
						throw new ArgumentException();

					// The selection type cannot change while any Before-selection-change event for
					// appointments, notes or holidays is in progress.
					if ( this.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedAppointmentsChange ) )
						throw new NotSupportedException( SR.GetString("LE_NotSupportedException_43") ); 
					if ( this.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedNotesChange ) )
						throw new NotSupportedException( SR.GetString("LE_NotSupportedException_44") ); 
					if ( this.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedHolidaysChange ) )
						throw new NotSupportedException( SR.GetString("LE_NotSupportedException_45") ); 

					this.selectTypeActivity = value;

					// Added preliminary support for design-time change notification
					//
					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.SelectTypeActivity );
				}
			}
		}

		/// <summary>
		/// Returns or sets a value indicating whether the SelectTypeActivity property should be persisted by the designer.
		/// </summary>
		protected bool ShouldSerializeSelectTypeActivity( )
		{
			return !( this.selectTypeActivity == SelectType.ExtendedAutoDrag );
		}

		/// <summary>
		/// Resets the SelectTypeActivity property to its default value.
		/// </summary>
		// Overrode the default Reset method becaue we need it to fire NotifyProperyChange.
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectTypeActivity( ) 
		{
			this.SelectTypeActivity = SelectType.ExtendedAutoDrag;
		}

		#endregion ExtendedDatesSelected

		#region SelectTypeDay

		/// <summary>
		/// Determines the maximum number of days that can be selected in the days pane 
		/// Default is Extended, meaning any number can be selected at once (limited by MaxSelectedDays property
		/// Choices are None (no days can be selected, Single (only one day at a time)    
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_SelectTypeDay") ] 
		public SelectType SelectTypeDay
		{
			get{ return this.selectTypeDay; }
			set
			{
				if ( value != this.selectTypeDay )
				{
					if (!Enum.IsDefined(typeof(SelectType), value))
						throw new ArgumentException();

					if ( this.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedDateRangeChange ) )
					 throw new NotSupportedException( SR.GetString("LE_NotSupportedException_46") ); 
				
					#region Check if the selecttype can be changed to value

					// The selection type can only be narrowed if the current selection already
					// fits. None requires no selected days, and Single allows at most one.
					switch ( value )
					{
						case SelectType.None:
							if ( this.SelectedDateRanges.SelectedDaysCount > 0 )
							 throw new System.NotSupportedException( SR.GetString("LE_NotSupportedException_47") ); 

							break;
						case SelectType.Single:

							if ( this.SelectedDateRanges.SelectedDaysCount > 1 )
							 throw new System.NotSupportedException( SR.GetString("LE_NotSupportedException_48") ); 
				
							break;
					}
	
					#endregion Check if the selecttype can be changed to value
					this.selectTypeDay = value ;

					// Added preliminary support for design-time change notification
					//
					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.SelectTypeDay );
				}
			}
		}
		
		/// <summary>
		/// Returns or sets a value indicating whether the SelectTypeDay property should be persisted by the designer.
		/// </summary>
		protected bool ShouldSerializeSelectTypeDay( )
		{
			return !( this.selectTypeDay == SelectType.Extended );
		}

		/// <summary>
		/// Resets the SelectTypeDay property to its default value.
		/// </summary>
		// Overrode the default Reset method becaue we need it to fire NotifyProperyChange.
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectTypeDay( ) 
		{
			this.SelectTypeDay = SelectType.Extended;
		}
		#endregion SelectTypeDay 
	
		#region Appointments
		/// <summary>
		/// Maintains the collection of appointment objects. Every appointment has a scheduled range.
		/// and a short id. An appointment indicates a unit of time for booking events.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public AppointmentsCollection Appointments
		{ 
			get
			{
				if( this.appointments == null )
				{
					this.appointments = new AppointmentsCollection( this );
					this.appointments.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				// UWA190
				// Added to call SyncCallback method only once per OnBindingListChanged call in
				// the data binding object. The caller should not access the members lists directly.
				//
				if ( this.dataBindingsForAppointments != null && ! this.dataBindingsForAppointments.IsInOnBindingListChanged )
					this.dataBindingsForAppointments.SyncCallback( );

				return this.appointments;	
			}	

		}

		protected bool ShouldSerializeAppointments()
		{
			if( this.appointments != null && this.appointments.Count > 0 )return true;

			return false;
		}

		/// <summary>
		/// Resets the collection of appointments. The collection is cleared of all appointments
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppointments()
		{
			if( this.appointments != null )
			{
				// Reset clears the collection but keeps the instance and its event subscription,
				// unlike ResetAppearances, which discards the collection.
				this.appointments.Clear();

				// Added preliminary support for design-time change notification
				//
				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.Appointments );
			}
		}
		#endregion Appointments

		#region AllowAllDayEvents
		/// <summary>
		/// Maintains the behavior for allowing all day events or not. By Default user is
		/// allowed to create all day events. All day events are the events that run all day
		/// 24 hours, not the one that used to run but no more.   
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_AllowAllDayEvents") ] 
		public bool AllowAllDayEvents
		{
			get{ return this.allowAllDayEvents; }
			set
			{
				if ( value != this.allowAllDayEvents )
				{
					this.allowAllDayEvents = value;

					// Added preliminary support for design-time change notification
					//
					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.AllowAllDayEvents );
				}
			}
		}
		
		/// <summary>
		/// Returns or sets a value indicating whether the AllowAllDayEvents property should be persisted by the designer.
		/// </summary>
		protected bool ShouldSerializeAllowAllDayEvents( )
		{
			// The default is true, so only false is serialized.
			return !this.allowAllDayEvents;
		}

		/// <summary>
		/// Resets the AllowAllDayEvents property to its default value.
		/// </summary>
		// Overrode the default Reset method becaue we need it to fire NotifyProperyChange.
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAllowAllDayEvents( ) 
		{
			this.AllowAllDayEvents = true;
		}
		#endregion AllowAllDayEvents

		#region Holidays

		/// <summary>
		/// Maintains a collection of Holiday objects. Each holiday specifies whether the date is a holiday and holds
		/// the description and other items.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public HolidaysCollection Holidays 
		{ 
			get
			{	
				if ( this.holidays == null )
				{
					this.holidays = new HolidaysCollection( this );
					this.holidays.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.holidays;	
			}
		}

		protected bool ShouldSerializeHolidays()
		{
			if( this.holidays != null && this.holidays.Count > 0 )return true;

			return false;
		}
	
		/// <summary>
		/// Resets the Holidays collection. Clears the collection of any holidays
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHolidays()
		{
			if( this.holidays != null )
			{
				this.holidays.Clear();
				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.Holidays );
			}
		}

		#endregion Holidays 

		#region Notes

		/// <summary>
		/// Maintains a collection of Note objects. A note indicates a string and a date where the 
		/// string is to be displayed.
		/// </summary>
		[ Browsable(false) ]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_Notes") ]
		[ LocalizedCategory("LC_Data") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public NotesCollection Notes 
		{ 
			get
			{	
				if ( this.notes == null )
				{
					this.notes = new NotesCollection( this );
					this.notes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// UWA190
				// Added to call SyncCallback method only once per OnBindingListChanged call in
				// the data binding object. The caller should not access the members lists directly.
				//
				if ( this.dataBindingsForNotes != null && ! this.dataBindingsForNotes.IsInOnBindingListChanged )
					this.dataBindingsForNotes.SyncCallback( );

				return this.notes;	
			}
			
		}

		protected bool ShouldSerializeNotes()
		{
			if( this.notes != null && this.notes.Count > 0 )return true;

			return false;
		}

		/// <summary>
		/// Resets the Notes collection. Clears the collection of any notes
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNotes()
		{
			if( this.notes != null )
			{
				this.notes.Clear();

				// Added preliminary support for design-time change notification
				//
				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.Notes );
			}
		}
		#endregion Notes 

		#region DaysOfWeek

		/// <summary>
		/// Maintains a collection of DayOfWeek objects. 
		/// </summary>
    
		[ LocalizedCategory("LC_Data") ]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_DaysOfWeek") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public DaysOfWeekCollection DaysOfWeek
		{ 
			get
			{
				if ( this.daysOfWeek == null )
				{
					this.daysOfWeek = new DaysOfWeekCollection(this);
					this.daysOfWeek.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.daysOfWeek; 
			}
		}
	
		/// <summary>
		/// Returns or sets a value indicating whether the DaysOfWeek property should be persisted by the designer.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeDaysOfWeek( )
		{
			return this.daysOfWeek != null && this.daysOfWeek.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the DaysOfWeek property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDaysOfWeek() 
		{
			if ( null != this.daysOfWeek )
			{
				this.daysOfWeek.ResetExistingItems();

				// Added preliminary support for design-time change notification
				//
				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.DaysOfWeek );
			}
		}
	
		#endregion DaysOfWeek

		#region DaysOfMonth

		/// <summary>
		/// Maintains a collection of DayOfMonth objects. 
		/// </summary>
    
		[ LocalizedCategory("LC_Data") ]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_DaysOfMonth") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public DaysOfMonthCollection DaysOfMonth
		{ 
			get
			{
				if ( this.daysOfMonth == null )
				{
					this.daysOfMonth = new DaysOfMonthCollection( this );
					this.daysOfMonth.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.daysOfMonth; 
			}
		}
	
		/// <summary>
		/// Returns or sets a value indicating whether the DaysOfMonth property should be persisted by the designer.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeDaysOfMonth( )
		{
			return this.daysOfMonth != null && this.daysOfMonth.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the DaysOfMonth property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDaysOfMonth() 
		{
			// Optimizations
			// Just iterate per existing items in the collection rather than iterating
			// all the items in the collection.
			// 
			if ( null != this.daysOfMonth )
			{
				// The indexes are 1-based and inclusive of Count. Only existing entries are reset,
				// so reading the indexer does not create new items.
				for( int i = 1; i <= this.daysOfMonth.Count; i++ )
				{
					if ( this.daysOfMonth.Exists( i ) )
						this.daysOfMonth[i].Reset( );
				}

				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.DaysOfMonth );
			}
		}

		#endregion DaysOfMonth

		#region DaysOfYear

		/// <summary>
		/// Maintains a collection of DayOfYear objects. 
		/// </summary>
    
		[ LocalizedCategory("LC_Data") ]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_DaysOfYear") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public DaysOfYearCollection DaysOfYear
		{ 
			get
			{
				if ( this.daysOfYear == null )
				{
					this.daysOfYear = new DaysOfYearCollection( this );
					this.daysOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.daysOfYear; 
			}
		}
	
		/// <summary>
		/// Returns or sets a value indicating whether the DaysOfYear property should be persisted by the designer.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeDaysOfYear( )
		{
			return this.daysOfYear != null && this.daysOfYear.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the DaysOfYear property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDaysOfYear() 
		{
			// Optimizations
			// Just iterate per existing items in the collection rather than iterating
			// all the items in the collection.
			// 
			if ( null != this.daysOfYear )
			{
				// This reads DaysOfYear through the property rather than the field. The field was
				// already checked for null, so the getter does not create a new collection here.
				for( int i = 1; i <= this.DaysOfYear.Count; i++ )
				{
					if ( this.daysOfYear.Exists( i ) )
						this.daysOfYear[i].Reset( );
				}

				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.DaysOfYear );
			}
		}

		#endregion DaysOfYear

		#region MonthsOfYear

		/// <summary>
		/// Maintains a collection of MonthOfYear objects. 
		/// </summary>
    
		[ LocalizedCategory("LC_Data") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_MonthsOfYear") ]
		public MonthsOfYearCollection MonthsOfYear
		{ 
			get
			{
				if ( this.monthsOfYear == null )
				{
					this.monthsOfYear = new MonthsOfYearCollection( this );
					this.monthsOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.monthsOfYear; 
			}
		}
	
		/// <summary>
		/// Returns or sets a value indicating whether the MonthsOfYear property should be persisted by the designer.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeMonthsOfYear( )
		{
			return this.monthsOfYear != null && this.monthsOfYear.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the MonthsOfYear property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMonthsOfYear() 
		{
			if ( null != this.monthsOfYear )
			{
				this.monthsOfYear.ResetExistingItems();

				// Added preliminary support for design-time change notification
				//
				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.MonthsOfYear );
			}
		}

		#endregion MonthsOfYear

		#region WeeksOfYear

		/// <summary>
		/// Maintains a collection of WeeksOfYear objects. 
		/// </summary>
    
		[ LocalizedCategory("LC_Data") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_WeeksOfYear") ]
		public WeeksOfYearCollection WeeksOfYear
		{ 
			get
			{
				if ( this.weeksOfYear == null )
				{
					this.weeksOfYear = new WeeksOfYearCollection( this );
					this.weeksOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.weeksOfYear; 
			}
		}
	
		/// <summary>
		/// Returns or sets a value indicating whether the WeeksOfYear property should be persisted by the designer.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeWeeksOfYear( )
		{
			return this.weeksOfYear != null && this.weeksOfYear.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the WeeksOfYear property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetWeeksOfYear() 
		{
			if ( null != this.weeksOfYear )
			{
				this.weeksOfYear.ResetExistingItems();

				// Added preliminary support for design-time change notification
				//
				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.WeeksOfYear );
			}
		}

		#endregion WeeksOfYear
	}
	#endregion UltraCalendarInfo
}
