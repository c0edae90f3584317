using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.CalcEngine;
using Infragistics.Shared.Serialization;




namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Appearance and positioning look for an UltraCalendarInfo component.
	/// </summary>
	/// <remarks>
	/// <p><seealso cref="YearsOfCenturyLookCollection"/>, <seealso cref="YearLook"/>, <seealso cref="MonthLook"/>, and <seealso cref="DayLook"/> together constitute the look options for UltraCalendarInfo.</p>
	/// </remarks>
	public partial class UltraCalendarLook
	{
		#region Methods

		#region ResolveDayHeaderAppearance
		/// <summary>
		/// Merges the day-header layers in a fixed priority order: hot-tracked, active, selected,
		/// busy, today, the user's year/month/week/day looks, alternate month, the general header
		/// and the day cell. Each MergeData or ResolveAppearance call only fills properties that
		/// are still requested, and it clears their flags. So an earlier layer always wins over a
		/// later one. Whenever no flags are left, the method returns early. No built-in defaults
		/// are applied here; the public overloads add them.
		/// </summary>
		private void internalResolveDayHeaderAppearance(
			UltraScheduleControlRoleBase	componentRole,
			DateTime date,			
			ref AppearanceData				appearance,
			ref AppearancePropFlags			requestedPropFlags,
			bool							selected,
			bool							active,
			bool							alternateMonth,
			bool							hotTracking,
			UltraCalendarInfo				calendarInfo
			)
		{
			// calendarInfo is needed later for the busy check and the week number, so a null value
			// is rejected up front rather than failing partway through.
			if(calendarInfo == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_53"));

			int year = date.Year;
			int month = date.Month;
			int day = date.Day;
			// Only the date part is compared with DateTime.Today, so any time of day on today's
			// date still counts as today.
			bool today = UltraCalendarInfo.RemoveTime(date) == DateTime.Today;

			// Order value to represent whether or not to merge in any AppStyling prior to incrementing the current index.
			bool useStyleBefore = false;
			// Order value to represent whether or not to use AppStyling at all.
			bool useControlInfo = true;
			// Order value to represent whether or not to merge in any AppStyling at after incrementing the current index.
			bool useStyleAfter = false;

			Infragistics.Win.AppStyling.UIRole uiRoleToday = null;

			// Selecting the proper UIRole for the header status.
			if (componentRole != null)
			{
				Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrderInfo = componentRole.GetResolutionOrderInfo();
				useStyleBefore = resolutionOrderInfo.UseStyleBefore;
				useControlInfo = resolutionOrderInfo.UseControlInfo;
				useStyleAfter = resolutionOrderInfo.UseStyleAfter;

				// One role is chosen for the whole method: the current-day header role for today,
				// the plain day header role otherwise. Every state merge below (hot-tracked,
				// active, selected, busy, alternate month, normal) resolves against this same
				// role.
				uiRoleToday = today ? 
					componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleCurrentDayHeader) : 
					componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleDayHeader);
			}

			RoleState roleState = RoleState.Normal;
			// The IncrementPropType request is captured once here. It is stripped before merging
			// appearances that are not header-specific and restored afterwards, so only
			// header-level appearances see it. Every strip must be paired with a restore before
			// the method ends, or the caller's flags come back changed.
			bool isIncrementPropTypeFlag = AppearancePropFlags.IncrementPropType == (requestedPropFlags & AppearancePropFlags.IncrementPropType);

			#region HotTracking

			// If the header is being hot-tracked, use the HotTrackingAppearance
			if (hotTracking)
			{
				// The roleState values below select the AppStyling state. They do not decide which
				// user appearance is merged; the Has... checks do that.
				roleState = RoleState.HotTracked;

				if (useStyleBefore)
					ApplicationStylingUtilities.ResolveAppearance(uiRoleToday, roleState, ref appearance, ref requestedPropFlags);

				if (useControlInfo && this.HasDayHeaderHotTrackingAppearance)
				{
					if (isIncrementPropTypeFlag)
						StripPropFlag(ref requestedPropFlags, AppearancePropFlags.IncrementPropType);

					this.DayHeaderHotTrackingAppearance.MergeData(ref appearance, ref requestedPropFlags);

					if (isIncrementPropTypeFlag)
						RestorePropFlag(ref appearance, ref requestedPropFlags, AppearancePropFlags.IncrementPropType);
				}

				if (useStyleAfter)
					ApplicationStylingUtilities.ResolveAppearance(uiRoleToday, roleState, ref appearance, ref requestedPropFlags);				

				if (requestedPropFlags == AppearancePropFlags.None)
					return;
			}

			#endregion //HotTracking

			#region Active
			
            // If the header is active, use the active-appearance
			if (active && (!(selected)))
			{
				roleState = RoleState.Active;
			
				if(useStyleBefore)
					ApplicationStylingUtilities.ResolveAppearance(uiRoleToday, roleState, ref appearance, ref requestedPropFlags);

				if(useControlInfo && this.HasActiveDayAppearance)
				{
					if(isIncrementPropTypeFlag)
						StripPropFlag(ref requestedPropFlags, AppearancePropFlags.IncrementPropType);

					this.ActiveDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

					if(isIncrementPropTypeFlag)
						RestorePropFlag(ref appearance, ref requestedPropFlags, AppearancePropFlags.IncrementPropType);    
				}
							
				if(useStyleAfter)
					ApplicationStylingUtilities.ResolveAppearance(uiRoleToday, roleState, ref appearance, ref requestedPropFlags);


				if (requestedPropFlags == AppearancePropFlags.None)
					return;
			}

			#endregion //Active
			
			#region Selected

			// If header is selected, use selected appearance
			if( selected )
			{
				roleState = RoleState.Selected;

				if (useStyleBefore)
					ApplicationStylingUtilities.ResolveAppearance(uiRoleToday, roleState, ref appearance, ref requestedPropFlags);

				if (useControlInfo && this.HasSelectedDayAppearance)
				{
					if (isIncrementPropTypeFlag)
						StripPropFlag(ref requestedPropFlags, AppearancePropFlags.IncrementPropType);

					this.SelectedDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

					if (isIncrementPropTypeFlag)
						RestorePropFlag(ref appearance, ref requestedPropFlags, AppearancePropFlags.IncrementPropType);

					// This early return sits inside the user-appearance block. When the selected
					// appearance satisfies every request, the style-after pass for Selected is
					// skipped.
					if (requestedPropFlags == AppearancePropFlags.None)
						return;
				}

				if (useStyleAfter)
					ApplicationStylingUtilities.ResolveAppearance(uiRoleToday, roleState, ref appearance, ref requestedPropFlags);
			}
			#endregion //Selected

			#region HasActivity
			// A selected day skips the busy look entirely, so selection hides activity
			// highlighting.
			if (!(selected))
			{
				roleState = RoleState.HasActivity;

				bool appStylingHasAppearance = false;
				// DoesDateRangeHaveVisibleActivity is only called when either AppStyling or the
				// control offers a busy appearance. Without one, the result could not change
				// anything and the lookup is skipped.
				if (useStyleBefore || useStyleAfter)
					appStylingHasAppearance = ApplicationStylingUtilities.HasAppearance(uiRoleToday, roleState);

				if (appStylingHasAppearance == false)
					if (useControlInfo)
						appStylingHasAppearance = HasDayWithActivityAppearance;

				bool hasVisibleActivity = appStylingHasAppearance ? calendarInfo.DoesDateRangeHaveVisibleActivity(date) : false;
				if (hasVisibleActivity)
				{
					if (useStyleBefore)
						ApplicationStylingUtilities.ResolveAppearance(uiRoleToday, roleState, ref appearance, ref requestedPropFlags);

					if (useControlInfo && this.HasDayWithActivityAppearance)
					{
						if (isIncrementPropTypeFlag)
							StripPropFlag(ref requestedPropFlags, AppearancePropFlags.IncrementPropType);

						this.DayWithActivityAppearance.MergeData(ref appearance, ref requestedPropFlags);

						if (isIncrementPropTypeFlag)
							RestorePropFlag(ref appearance, ref requestedPropFlags, AppearancePropFlags.IncrementPropType);
					}

					if (useStyleAfter)
						ApplicationStylingUtilities.ResolveAppearance(uiRoleToday, roleState, ref appearance, ref requestedPropFlags);					
				}

				// This check runs even when the day has no visible activity, because the earlier
				// layers may already have satisfied every request.
				if (requestedPropFlags == AppearancePropFlags.None)
					return;
			}
			#endregion

			#region Today

			// If header is of today, use the today-appearance
			if ( today ) 
			{
				// The today header appearance is merged even for a selected day and without
				// stripping IncrementPropType, unlike the non-header TodayAppearance below.
				if (useControlInfo && this.HasTodayHeaderAppearance)
				{
					this.TodayHeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

					if (requestedPropFlags == AppearancePropFlags.None)
						return;
				}

				// Only apply the TodayAppearance if it is not selected. 
				// If the date is selected, the SelectedDayAppearance has already been applied above.
				if (selected == false)
				{
					if (useControlInfo && this.HasTodayAppearance)
					{
						if (isIncrementPropTypeFlag)
							StripPropFlag(ref requestedPropFlags, AppearancePropFlags.IncrementPropType);

						this.TodayAppearance.MergeData(ref appearance, ref requestedPropFlags);

						if (isIncrementPropTypeFlag)
							RestorePropFlag(ref appearance, ref requestedPropFlags, AppearancePropFlags.IncrementPropType);

						if (requestedPropFlags == AppearancePropFlags.None)
							return;
					}
				}
			}

			#endregion //Today

			
			//  Apply the day then day's look's appearance, and finally
			//  if the day looks's text is not default, use it.		
			//  
			if (useControlInfo)
			{
				// Declare some placeholder variables to make the ifs simpler
				YearLook yrLook		= null;
				MonthLook monLook	= null;
				DayLook dayLook		= null;

				// A day look inside a specific year only exists when both the year and the month
				// look exist. Otherwise yrLook or monLook stays null and the later checks skip it.
				if (this.YearExists(year))
				{
					yrLook	= this.GetYearLook(year);

					if (yrLook.MonthsOfYear.Exists(month))
					{
						monLook		= yrLook.MonthsOfYear[month];
						// The false argument is passed so that a missing day look comes back as
						// null and is not created just by being read.
						dayLook		= monLook.DaysOfMonth.GetDayLook(day, false);
					}
				}
	
				if (dayLook != null && dayLook.HasHeaderAppearance)
				{
					dayLook.HeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

					if (requestedPropFlags == AppearancePropFlags.None)
						return;
				}

				// IncrementPropType is stripped before the non-header day, weekday and week
				// appearances. It is restored before the next header appearance.
				if (isIncrementPropTypeFlag)
					StripPropFlag(ref requestedPropFlags, AppearancePropFlags.IncrementPropType);

				// Merge the day of specific month appearance if exists.
				if( !selected && dayLook != null && dayLook.HasAppearance )
				{
					dayLook.Appearance.MergeData( ref appearance, 
						ref requestedPropFlags );
			
					if( requestedPropFlags == AppearancePropFlags.None )
						return;
				}

				// Merge the days of week appearance.
				DayOfWeekEnum dayOfWeek = (DayOfWeekEnum)date.DayOfWeek;

				// The DayOfWeek value is cast straight to DayOfWeekEnum, so the two enums are
				// assumed to share numbering.
				if( !selected && daysOfWeekLook != null && daysOfWeekLook.Exists( (int)dayOfWeek ) &&
					daysOfWeekLook[dayOfWeek].HasAppearance )
				{
					this.daysOfWeekLook[dayOfWeek].Appearance.MergeData( ref appearance, 
						ref requestedPropFlags );
			
					if( requestedPropFlags == AppearancePropFlags.None )
						return;
				}


				// Merge the week of year appearance.
				int weekOfYear = calendarInfo.GetWeekNumberForDate( date );
				WeekLook weekLook = null;
				
				if( yrLook != null && yrLook.WeeksOfYear.Exists( weekOfYear ) )
					weekLook = yrLook.WeeksOfYear[ weekOfYear ];

				if( !selected && weekLook != null && weekLook.HasDayAppearance )
				{
					weekLook.DayAppearance.MergeData( ref appearance, 
						ref requestedPropFlags );
			
					if( requestedPropFlags == AppearancePropFlags.None )
						return;
				}

				// The week look of any year is consulted after the year-specific one, so a look
				// set for one year overrides the general week look.
				if ( !selected && this.weeksOfYearLook != null && this.weeksOfYearLook.Exists(weekOfYear) &&
					this.weeksOfYearLook[weekOfYear].HasDayAppearance)
				{
					this.WeeksOfYearLook[ weekOfYear ].DayAppearance.MergeData( ref appearance, 
						ref requestedPropFlags );
			
					if( requestedPropFlags == AppearancePropFlags.None )
						return;
				}

				// Restored so the any-month day header appearance below receives
				// IncrementPropType.
				if( isIncrementPropTypeFlag )
					RestorePropFlag( ref appearance, ref requestedPropFlags, AppearancePropFlags.IncrementPropType );

				// Merge header appearances next.
		
				// Merge day header appearance if exists.
				if( this.daysOfMonthLook != null && this.daysOfMonthLook.Exists( day ) &&
					daysOfMonthLook[day].HasHeaderAppearance )
				{
					daysOfMonthLook[day].HeaderAppearance.MergeData( ref appearance, 
						ref requestedPropFlags );
			
					if( requestedPropFlags == AppearancePropFlags.None )
						return;
				}

				// Stripped again for the plain day and month appearances.
				if( isIncrementPropTypeFlag )
					StripPropFlag( ref requestedPropFlags, AppearancePropFlags.IncrementPropType );

				// Merge day appearance.
				if( !selected && this.daysOfMonthLook != null && this.daysOfMonthLook.Exists( day ) &&
					daysOfMonthLook[day].HasAppearance )
				{
					daysOfMonthLook[day].Appearance.MergeData( ref appearance, 
						ref requestedPropFlags );
			
					if( requestedPropFlags == AppearancePropFlags.None )
						return;
				}

				if( !selected && monLook != null && monLook.HasDayAppearance)
				{
					monLook.DayAppearance.MergeData( ref appearance, ref requestedPropFlags );
			
					if( requestedPropFlags == AppearancePropFlags.None )
						return;
				}

				if( !selected && this.monthsOfYearLook != null && monthsOfYearLook.Exists(month) &&
					this.monthsOfYearLook[(YearMonthEnum)month].HasDayAppearance )
				{
					this.monthsOfYearLook[ (YearMonthEnum)month ].DayAppearance.MergeData( ref appearance, 
						ref requestedPropFlags );
			
					if( requestedPropFlags == AppearancePropFlags.None )
						return;
				}

				// Restored before the day-of-year header appearance.
				if( isIncrementPropTypeFlag )
					RestorePropFlag( ref appearance, ref requestedPropFlags, AppearancePropFlags.IncrementPropType );

				// merge day of year header appearance if exists
				DayLook dayOfYearLook = null;
				if( daysOfYearLook != null )
					dayOfYearLook = daysOfYearLook.GetDayLook( DayOfYearIndexFromMonthAndDay(month, day), false );

				if( dayOfYearLook != null && dayOfYearLook.HasHeaderAppearance )
				{
					dayOfYearLook.HeaderAppearance.MergeData( ref appearance, 
						ref requestedPropFlags );
			
					if( requestedPropFlags == AppearancePropFlags.None )
						return;
				}
				// Stripped for the day-of-year and year day appearances. It is restored once that
				// group is done.
				if( isIncrementPropTypeFlag )
					StripPropFlag( ref requestedPropFlags, AppearancePropFlags.IncrementPropType );

				// merge day of year appearance if exists
				if( !selected && dayOfYearLook != null && dayOfYearLook.HasAppearance )
				{
					dayOfYearLook.Appearance.MergeData( ref appearance, 
						ref requestedPropFlags );
			
					if( requestedPropFlags == AppearancePropFlags.None )
						return;
				}

				// merge year day appearance if exists
				if( !selected && yrLook != null && yrLook.HasDayAppearance )
				{
					yrLook.DayAppearance.MergeData( ref appearance, 
						ref requestedPropFlags );
			
					if( requestedPropFlags == AppearancePropFlags.None )
						return;
				}


				if( isIncrementPropTypeFlag )
					RestorePropFlag( ref appearance, ref requestedPropFlags, AppearancePropFlags.IncrementPropType );

			}

			#region AlternateMonth
			// Next, if day is of a month alternative from the one displayed in the day view, 
			// use the alternative-month-appearance
			if (alternateMonth)
			{
				// Alternate month means the day lies outside the month being shown.
				roleState = RoleState.AlternateMonth;

				if (useStyleBefore)
					ApplicationStylingUtilities.ResolveAppearance(uiRoleToday, roleState, ref appearance, ref requestedPropFlags);

				if ( useControlInfo && this.HasAlternateMonthDayHeaderAppearance )
				{
					this.AlternateMonthDayHeaderAppearance.MergeData( ref appearance, 
						ref requestedPropFlags ); ;

					if( requestedPropFlags == AppearancePropFlags.None )
						return;
				}

				if (useStyleAfter)
					ApplicationStylingUtilities.ResolveAppearance(uiRoleToday, roleState, ref appearance, ref requestedPropFlags);

				// The state is put back to Normal so the general header pass below resolves the
				// Normal role state.
				roleState	= RoleState.Normal;
			}
			#endregion

			// Next, store the default day heading appearance if exists.
			#region Calendar Day Header

			if (selected == false)
			{
				roleState = RoleState.Normal;

				if (useStyleBefore)
					ApplicationStylingUtilities.ResolveAppearance(uiRoleToday, roleState, ref appearance, ref requestedPropFlags);

				if (useControlInfo && this.HasDayHeaderAppearance)
				{
					this.DayHeaderAppearance.MergeData(ref appearance,
						ref requestedPropFlags);

					if( requestedPropFlags == AppearancePropFlags.None )
						return;
				}

				if (useStyleAfter)
					ApplicationStylingUtilities.ResolveAppearance(uiRoleToday, roleState, ref appearance, ref requestedPropFlags);
			}

			// Stripped for the remaining non-header appearances: alternate month day, month day
			// and day cell. It is restored at the end.
			if(isIncrementPropTypeFlag)
				StripPropFlag( ref requestedPropFlags, AppearancePropFlags.IncrementPropType );

			if (!selected && alternateMonth)
			{
				if (useControlInfo && this.HasAlternateMonthDayAppearance)
				{
					this.AlternateMonthDayAppearance.MergeData(ref appearance,
						ref requestedPropFlags);

					if (requestedPropFlags == AppearancePropFlags.None)
						return;
				}
			}
            #endregion //Calendar Day Header

            // But if a MonthDayAppearance is defined, apply it..
            // In the ODP, this maps to the day cell appearance, which is aggregated
            // through Alarms, Events, and Tasks.
            if (useControlInfo && (!selected) && this.HasMonthDayAppearance)
            {
                this.MonthDayAppearance.MergeData(ref appearance,
                    ref requestedPropFlags);

                if (requestedPropFlags == AppearancePropFlags.None)
                    return;
            }

            #region Calendar Day Cell

            // The day-cell layer resolves against a separate role, the current-day role for today
            // and the day role otherwise. It does not use the header role chosen above.
            if (!selected)
            {
                roleState = RoleState.Normal;

                // Use the ScheduleCurrentDay role for today and the ScheduleDay role otherwise.
                UIRole dayCell_AppStylingRole = null;

                if (today)
                    dayCell_AppStylingRole = componentRole != null ? componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleCurrentDay) : null;
                else
                    dayCell_AppStylingRole = componentRole != null ? componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleDay) : null;

                // The day-cell role can be null when no componentRole was given, so the AppStyling
                // calls are guarded here as well.
                if (useStyleBefore && dayCell_AppStylingRole != null)
                {
                    ApplicationStylingUtilities.ResolveAppearance(dayCell_AppStylingRole, roleState,
                        ref appearance, ref requestedPropFlags);
                }

                if (useControlInfo && this.HasDayAppearance)
                {
                    this.DayAppearance.MergeData(ref appearance,
                        ref requestedPropFlags);

                    if (requestedPropFlags == AppearancePropFlags.None)
                        return;
                }

                if (useStyleAfter && dayCell_AppStylingRole != null)
                {
                    ApplicationStylingUtilities.ResolveAppearance(dayCell_AppStylingRole, roleState,
                        ref appearance, ref requestedPropFlags);
                }
            }

            #endregion // Calendar Day Cell

			// Having gone though all the look merging, be sure to restore the prop flags
			if(isIncrementPropTypeFlag)
				RestorePropFlag( ref appearance, ref requestedPropFlags, AppearancePropFlags.IncrementPropType );
		}

		/// <summary>
		/// Resolves the appearance of a Day's heading.
		/// </summary>
		/// <param name="componentRole">AppStylist Component Role</param>
		/// <param name="date">Date to resolve.</param>
		/// <param name="appearance">Appearance to resolve.</param>
		/// <param name="requestedPropFlags">Properties to resolve.</param>
		/// <param name="selected">Flag that indicates whether or not the day is selected.</param>
		/// <param name="active">Flag that indicates whether or not the day is active.</param>
		/// <param name="alternateMonth">Flag that indicates whether or nor the day is in an alternate month.</param>
		/// <param name="calendarInfo">UltraCalendarInfo object.</param>
		/// <param name="completelyResolve">Flag that indicates whether or not the entire 'heirachy' of appearances is resolved.</param>
		/// <remarks>
		/// <p class="note"><b>Note: </b>If parameter completelyresolve is true, then the 
		/// rest of the parameters are not used.</p> 
		/// </remarks>
		public void ResolveDayHeaderAppearance(
			UltraScheduleControlRoleBase	componentRole,
			DateTime date,			
			ref AppearanceData				appearance,
			ref AppearancePropFlags			requestedPropFlags,
			bool							selected,
			bool							active,
			bool							alternateMonth,
			UltraCalendarInfo				calendarInfo,
			bool							completelyResolve)
		{
			// With completelyResolve, the call goes to the overload that also applies the built-in
			// header defaults. Otherwise only the layered lookup runs and unresolved flags are
			// left for the caller.
			if(completelyResolve)
			{
				this.ResolveDayHeaderAppearance( componentRole, date, ref appearance, 
					ref requestedPropFlags, selected, active, alternateMonth, calendarInfo );

				return;
			}

			// Hot tracking is never applied through this overload.
			internalResolveDayHeaderAppearance( componentRole, date, ref appearance, ref requestedPropFlags,
				selected, active, alternateMonth, false, calendarInfo);
		}

		/// <summary>
		/// Resolves the appearance of a Day's heading.
		/// </summary>
		/// <param name="componentRole">AppStylist Component Role</param>
		/// <param name="date">Date to resolve.</param>
		/// <param name="appearance">Appearance to resolve.</param>
		/// <param name="requestedPropFlags">Properties to resolve.</param>
		/// <param name="selected">Flag that indicates whether or not the day is selected.</param>
		/// <param name="active">Flag that indicates whether or not the day is active.</param>
		/// <param name="alternateMonth">Flag that indicates whether or nor the day is in an alternate month.</param>
		/// <param name="calendarInfo">UltraCalendarInfo object.</param>
		public void ResolveDayHeaderAppearance(
			UltraScheduleControlRoleBase	componentRole,
			DateTime date,			
			ref AppearanceData				appearance,
			ref AppearancePropFlags			requestedPropFlags,
			bool							selected,
			bool							active,
			bool							alternateMonth,
			UltraCalendarInfo				calendarInfo)
		{
			// This overload has no hot tracking and passes false.
			internalResolveDayHeaderAppearance( componentRole, date, ref appearance, ref requestedPropFlags,
				selected, active, alternateMonth, false, calendarInfo);

			if( requestedPropFlags == AppearancePropFlags.None )
				return;

			// The fallback here is the same set of header defaults used by the overloads that take
			// defaultAppData.
			this.ResolveRemainingDayHeaderAppearance( ref appearance, ref requestedPropFlags, alternateMonth );
		}

		/// <summary>
		/// Resolves the appearance of a Day's heading.
		/// </summary>
		/// <param name="componentRole">AppStylist Component Role</param>
		/// <param name="date">Date to resolve.</param>
		/// <param name="appearance">Appearance to resolve.</param>
		/// <param name="requestedPropFlags">Properties to resolve.</param>
		/// <param name="selected">Flag that indicates whether or not the day is selected.</param>
		/// <param name="active">Flag that indicates whether or not the day is active.</param>
		/// <param name="alternateMonth">Flag that indicates whether or nor the day is in an alternate month.</param>
		/// <param name="calendarInfo">UltraCalendarInfo object.</param>
		/// <param name="defaultAppData">Default appearance if properties are not completely resolved.</param>
		public void ResolveDayHeaderAppearance(
			UltraScheduleControlRoleBase	componentRole,
			DateTime date,			
			ref AppearanceData				appearance,
			ref AppearancePropFlags			requestedPropFlags,
			bool							selected,
			bool							active,
			bool							alternateMonth,
			UltraCalendarInfo				calendarInfo,
			ref AppearanceData				defaultAppData)
		{
			internalResolveDayHeaderAppearance( componentRole, date, ref appearance, ref requestedPropFlags,
				selected, active, alternateMonth, false, calendarInfo);

			if( requestedPropFlags == AppearancePropFlags.None)
				return;

			// The caller's default appearance fills whatever the layers left open. This happens
			// before the built-in header defaults, so caller defaults win over the built-in ones.
			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			if( requestedPropFlags == AppearancePropFlags.None )
				return;

			this.ResolveRemainingDayHeaderAppearance( ref appearance, ref requestedPropFlags, alternateMonth );
		}

		/// <summary>
		/// Resolves the appearance of a Day's heading.
		/// </summary>
		/// <param name="componentRole">AppStylist Component Role</param>
		/// <param name="date">Date to resolve.</param>
		/// <param name="appearance">Appearance to resolve.</param>
		/// <param name="requestedPropFlags">Properties to resolve.</param>
		/// <param name="selected">Flag that indicates whether or not the day is selected.</param>
		/// <param name="active">Flag that indicates whether or not the day is active.</param>
		/// <param name="alternateMonth">Flag that indicates whether or nor the day is in an alternate month.</param>
		/// <param name="hotTracking">Flag that indicates whether or not the day is being hot tracked.</param>
		/// <param name="calendarInfo">UltraCalendarInfo object.</param>
		/// <param name="defaultAppData">Default appearance if properties are not completely resolved.</param>
		public void ResolveDayHeaderAppearance(
			UltraScheduleControlRoleBase	componentRole,
			DateTime date,			
			ref AppearanceData				appearance,
			ref AppearancePropFlags			requestedPropFlags,
			bool							selected,
			bool							active,
			bool							alternateMonth,
			bool							hotTracking,
			UltraCalendarInfo				calendarInfo,
			ref AppearanceData				defaultAppData)
		{
			internalResolveDayHeaderAppearance( componentRole, date, ref appearance, ref requestedPropFlags,
				selected, active, alternateMonth, hotTracking, calendarInfo);

			if( requestedPropFlags == AppearancePropFlags.None)
				return;

			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			if( requestedPropFlags == AppearancePropFlags.None )
				return;

			this.ResolveRemainingDayHeaderAppearance( ref appearance, ref requestedPropFlags, alternateMonth );
		}

		/// <summary>
		/// Built-in header defaults are only used for properties that are still requested and not
		/// already set. Examples are WindowText text, Window background (ControlLight for an
		/// alternate month), a WindowFrame border and right-aligned text. Anything left over goes
		/// to ResolveRemainingDefaults.
		/// </summary>
		private void ResolveRemainingDayHeaderAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool alternateMonth )
		{
			if( requestedProps == AppearancePropFlags.None )
				return;
			
			if ( ((requestedProps & AppearancePropFlags.ForeColor) != 0) && !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( ((requestedProps & AppearancePropFlags.BackColor) != 0) && !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				if( alternateMonth )
					appData.BackColor = SystemColors.ControlLight;
				else
					appData.BackColor = SystemColors.Window;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ((requestedProps & AppearancePropFlags.BorderColor) != 0) && !appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appData.BorderColor = SystemColors.WindowFrame;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( ((requestedProps & AppearancePropFlags.TextHAlign) != 0) && !appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appData.TextHAlign = HAlign.Right;
				// XOR clears the bit here because the check above has just shown it is set. It has
				// the same effect as the &= ~ used for the other properties.
				requestedProps ^= AppearancePropFlags.TextHAlign;
			}

			this.ResolveRemainingDefaults( ref appData, ref requestedProps );

		}

		/// <summary>
		/// Resolves the znd-user appearance of a day header.
		/// </summary>
		/// <param name="date">Day heading to resovle.</param>
		/// <param name="appearance">Reference to aggregate appearance.</param>
		/// <param name="requestedPropFlags">Flags that indicate which properties to resolve.</param>
		internal void ResolveDayViewDayHeaderAppearance(
			DateTime date,			
			ref AppearanceData				appearance,
			ref AppearancePropFlags			requestedPropFlags)
		{
			// This covers the day view header, using only user looks in the order
			// day-of-specific-month, then day-of-year, then day-of-month. No AppStyling, state or
			// default is applied, so the caller must resolve any remaining flags.
			int year = date.Year;
			int month = date.Month;
			int day = date.Day;
			

			// Declare some placeholder variables to make the ifs simpler
			YearLook yrLook		= null;
			MonthLook monLook	= null;
			DayLook dayLook		= null;

			if (this.YearExists(year))
			{
				yrLook	= this.GetYearLook(year);

				if (yrLook.MonthsOfYear.Exists(month))
				{
					monLook		= yrLook.MonthsOfYear[month];
					dayLook		= monLook.DaysOfMonth.GetDayLook(day, false);
				}
			}
	
			if (dayLook != null && dayLook.HasHeaderAppearance)
			{
				dayLook.HeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if (requestedPropFlags == AppearancePropFlags.None)
					return;
			}

			// daysOfYearLook is looked up by month and day here, while the method above uses an
			// index built from the same pair.
			if( this.daysOfYearLook != null && this.daysOfYearLook.Exists(month, day) )
			{
				dayLook = this.daysOfYearLook[month, day];

				if( dayLook != null && dayLook.HasHeaderAppearance )
				{
					dayLook.HeaderAppearance.MergeData( ref appearance, 
						ref requestedPropFlags );
				}

				// The return is checked after each collection, whether or not its look had a
				// header appearance.
				if( requestedPropFlags == AppearancePropFlags.None )
					return;
				
			}

			if( this.daysOfMonthLook != null && this.daysOfMonthLook.Exists( day ) )
			{
				dayLook = this.daysOfMonthLook[day];

				if( dayLook != null && dayLook.HasHeaderAppearance )
				{
					dayLook.HeaderAppearance.MergeData( ref appearance, 
						ref requestedPropFlags );
				}

				if( requestedPropFlags == AppearancePropFlags.None )
					return;
				
			}

		}
		
		#endregion //ResolveDayHeaderAppearance

		#region ResolveWeekHeaderAppearance

		/// <summary>
		/// Order for week headers: hot-tracked state, then the week look in a given year, then the
		/// week of any year, then the Normal AppStyling state and WeekHeaderAppearance. Defaults
		/// are left to the caller.
		/// </summary>
		private void internalResolveWeekHeaderAppearance(
												UltraScheduleControlRoleBase	componentRole,
												int								week,			
												int								year,
												ref AppearanceData				appearance,
												ref AppearancePropFlags			requestedPropFlags,
												bool							hotTracking)
		{
			// Order value to represent whether or not to merge in the AppStyling before attemtping to use any appearance values.
			bool					useStyleBefore	= false;
			// Order value to represent whether or not to use any appearance values , if any, provided by the container.
			bool					useControlInfo	= true;
			// Order value to represent whether or not to merge in any AppStyling after the resolving any appearance values, if provided.
			bool					useStyleAfter	= false;

			// AppStyling UIROle
            UIRole					componentRoleToMergeIn = null;
            // The UIRole state
            RoleState				roleState = RoleState.Normal;

			// Selecting the proper UIRole for the header status.
			//
			if (componentRole != null)
			{
                ResolutionOrderInfo resolutionOrderInfo = componentRole.GetResolutionOrderInfo();
                useStyleBefore = resolutionOrderInfo.UseStyleBefore;
                useControlInfo = resolutionOrderInfo.UseControlInfo;
                useStyleAfter = resolutionOrderInfo.UseStyleAfter;
                componentRoleToMergeIn = componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleWeekHeader);
			}

			// If the header is being hot-tracked, use the HotTrackingAppearance
			if (hotTracking)
			{
				// HotTracked is resolved only against the week header role. After this, the state
				// is always Normal.
				roleState = RoleState.HotTracked;

				if (useStyleBefore)
					ApplicationStylingUtilities.ResolveAppearance(componentRoleToMergeIn, roleState, ref appearance, ref requestedPropFlags);

				if (useControlInfo && this.HasWeekHeaderHotTrackingAppearance)
				{
					this.WeekHeaderHotTrackingAppearance.MergeData(ref appearance, ref requestedPropFlags);
				}
									
				if (useStyleAfter)
					ApplicationStylingUtilities.ResolveAppearance(componentRoleToMergeIn, roleState, ref appearance, ref requestedPropFlags);

				if (requestedPropFlags == AppearancePropFlags.None)
					return;
			}

			// Set the role to Normal from this point forward
			roleState = RoleState.Normal;
			
            // Merge in specific view under this year
			if (useControlInfo && week > 0)
			{
				// The year must fit within DateTime's range. A year outside it throws, but only
				// when user info is used and week is above zero.
				if (year < DateTime.MinValue.Year || year > DateTime.MaxValue.Year)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_54"), year, SR.GetString("LE_ArgumentOutOfRangeException_56"));

				// GetYearLook is only reached after YearExists succeeds, so a missing year never
				// reaches it.
				if ( YearExists(year) && GetYearLook(year).WeeksOfYear.Exists(week) && GetWeekLook(week, year).HasHeaderAppearance)
				{
					GetWeekLook(week, year).HeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

					if (requestedPropFlags == AppearancePropFlags.None)
						return;
				}

				#region Weeks of Year Merge

				// Carve out block for Week of Year look
				if ( weeksOfYearLook != null && weeksOfYearLook.Exists(week) && weeksOfYearLook[week].HasHeaderAppearance)
				{
					// This is consulted after the year-specific week look, so a look for a
					// particular year takes precedence.
					WeeksOfYearLook[week].HeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

					if (requestedPropFlags == AppearancePropFlags.None)
						return;
				}
				#endregion //Weeks of Year Merge
			}

			// Resolve AppStyling before appearance
			if (useStyleBefore)
				ApplicationStylingUtilities.ResolveAppearance(componentRoleToMergeIn, roleState, ref appearance, ref requestedPropFlags);

			#region Merge in Normal

			// Merge calendar week header appearnce if exists.
			if ( useControlInfo && this.HasWeekHeaderAppearance )
			{
				this.WeekHeaderAppearance.MergeData( ref appearance, ref requestedPropFlags ); ;

				if( requestedPropFlags == AppearancePropFlags.None )
					return;
			}
			#endregion //Merge in Normal

			// Resolve AppStyling after appearance
			if (useStyleAfter)
				ApplicationStylingUtilities.ResolveAppearance(componentRoleToMergeIn, roleState, ref appearance, ref requestedPropFlags);
		}

		/// <summary>
		/// Resolves the appearance of a WeekHeader.
		/// </summary>
		/// <param name="componentRole">AppStylist Component Role</param>
		/// <param name="week">Week index (week of the year).</param>
		/// <param name="year">The year containing the week.</param>
		/// <param name="appearance">Reference to the appearance to apply.</param>
		/// <param name="requestedPropFlags">Properties to resolve.</param>
		/// <param name="completelyResolve">Flag that indicates whether or not the entire 'heirachy' of appearances is resolved.</param>
		/// <remarks>
		/// <p class="note"><b>Note: </b>If parameter completelyresolve is true, then the 
		/// rest of the parameters are not used.</p> 
		/// </remarks>
		public void ResolveWeekHeaderAppearance(
			UltraScheduleControlRoleBase	componentRole,
			int								week,			
			int								year,
			ref AppearanceData				appearance,
			ref AppearancePropFlags			requestedPropFlags,
			bool							completelyResolve)
		{
			// With completelyResolve, the call goes to the overload that adds the built-in
			// defaults. Hot tracking is false on both paths.
			if(completelyResolve)
			{
				this.ResolveWeekHeaderAppearance( componentRole, week, year, ref appearance, ref requestedPropFlags );
				return;
			}
			internalResolveWeekHeaderAppearance( componentRole, week, year, ref appearance, ref requestedPropFlags, false );
		}

		/// <summary>
		/// Resolves the appearance of a WeekHeader.
		/// </summary>
		/// <param name="componentRole">AppStylist Component Role</param>
		/// <param name="week">Week index (week of the year).</param>
		/// <param name="year">The year containing the week.</param>
		/// <param name="appearance">Reference to the appearance to apply.</param>
		/// <param name="requestedPropFlags">Properties to resolve.</param>
		public void ResolveWeekHeaderAppearance(
			UltraScheduleControlRoleBase	componentRole,
			int								week,			
			int								year,
			ref AppearanceData				appearance,
			ref AppearancePropFlags			requestedPropFlags)
		{
			internalResolveWeekHeaderAppearance( componentRole, week, year, ref appearance, ref requestedPropFlags, false );

			if( requestedPropFlags == AppearancePropFlags.None )
				return;

			ResolveRemainingWeekHeaderAppearance( week, year, ref appearance, ref requestedPropFlags );
		}

		/// <summary>
		/// Only the background has a week-header-specific default. Everything else falls back to
		/// ResolveRemainingDefaults.
		/// </summary>
		private void ResolveRemainingWeekHeaderAppearance( int week, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{
			// Make the back color transparent instead of setting it the dialog back color
			// by default. This way we don't need to call ResolveAppearance before drawing
			// the week header.
			//
			// ------------------------------------------------------------------------------------
			if ( ( AppearancePropFlags.BackColor & requestedPropFlags ) != 0 )
			{
				appearance.BackColor = Color.Transparent;
				requestedPropFlags &= ~AppearancePropFlags.BackColor;
			}
			// ------------------------------------------------------------------------------------

			this.ResolveRemainingDefaults( ref appearance, ref requestedPropFlags );
		}

		/// <summary>
		/// Resolves the appearance of a WeekHeader.
		/// </summary>
		/// <param name="componentRole">AppStylist Component Role</param>
		/// <param name="week">Week index (week of the year).</param>
		/// <param name="year">The year containing the week.</param>
		/// <param name="appearance">Reference to the appearance to apply.</param>
		/// <param name="requestedPropFlags">Properties to resolve.</param>
		/// <param name="defaultAppData">Default appearance to use if properties are not completely resolved.</param>
		public void ResolveWeekHeaderAppearance(
			UltraScheduleControlRoleBase	componentRole,
			int								week,			
			int								year,
			ref AppearanceData				appearance,
			ref AppearancePropFlags			requestedPropFlags,
			ref AppearanceData				defaultAppData)
		{
			this.internalResolveWeekHeaderAppearance( componentRole, week, year, ref appearance, ref requestedPropFlags, false );

			if( requestedPropFlags == AppearancePropFlags.None )
				return;

			// The caller's defaults come before the transparent background, so a caller-supplied
			// BackColor wins.
			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			if( requestedPropFlags == AppearancePropFlags.None )
				return;

			ResolveRemainingWeekHeaderAppearance( week, year, ref appearance, ref requestedPropFlags );
		}

		/// <summary>
		/// Resolves the appearance of a WeekHeader.
		/// </summary>
		/// <param name="componentRole">AppStylist Component Role</param>
		/// <param name="week">Week index (week of the year).</param>
		/// <param name="year">The year containing the week.</param>
		/// <param name="appearance">Reference to the appearance to apply.</param>
		/// <param name="requestedPropFlags">Properties to resolve.</param>
		/// <param name="defaultAppData">Default appearance to use if properties are not completely resolved.</param>
		/// <param name="hotTracking">Flag that indicates whether or not the weekheader is being hot tracked.</param>
		public void ResolveWeekHeaderAppearance(
			UltraScheduleControlRoleBase	componentRole,
			int								week,			
			int								year,
			ref AppearanceData				appearance,
			ref AppearancePropFlags			requestedPropFlags,
			ref AppearanceData				defaultAppData,
			bool							hotTracking)
		{
			internalResolveWeekHeaderAppearance( componentRole, week, year, ref appearance, ref requestedPropFlags, hotTracking );

			if( requestedPropFlags == AppearancePropFlags.None )
				return;

			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			if( requestedPropFlags == AppearancePropFlags.None )
				return;

			ResolveRemainingWeekHeaderAppearance( week, year, ref appearance, ref requestedPropFlags );
		}
		#endregion // ResolveWeekHeaderAppearance
		
		#region ResolveWeekAppearance
		/// <summary>
		/// This has the same layering as the week header, but uses the week role and the plain
		/// Appearance properties, with no hot tracking.
		/// </summary>
		private void internalResolveWeekAppearance(
			UltraScheduleControlRoleBase	componentRole,
			int								week,			
			int								year,
			ref AppearanceData				appearance,
			ref AppearancePropFlags			requestedPropFlags
			)
		{
			// Order value to represent whether or not to merge in the AppStyling before attemtping to use any appearance values.
			bool					useStyleBefore		= false;
			// Order value to represent whether or not to use any appearance values , if any, provided by the container.
			bool					useControlInfo		= true;
			// Order value to represent whether or not to merge in any AppStyling after the resolving any appearance values, if provided.
			bool					useStyleAfter		= false;

            // AppStyling UIRole
            UIRole					componentRoleToMergeIn = null;
            // The UIRole state
            RoleState				roleState = RoleState.Normal;

			// Selecting the proper UIRole for the header status.
			//
			if (componentRole != null)
			{
				ResolutionOrderInfo resolutionOrderInfo = componentRole.GetResolutionOrderInfo();
				useStyleBefore = resolutionOrderInfo.UseStyleBefore;
				useControlInfo = resolutionOrderInfo.UseControlInfo;
				useStyleAfter = resolutionOrderInfo.UseStyleAfter;
				componentRoleToMergeIn = componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleWeek);
			}

			// Set the role to Normal from this point forward
			roleState = RoleState.Normal;

			// Merge in specific view under this year
			if (useControlInfo)
			{
				// There is no week > 0 guard here, so the year is validated whenever user info is
				// used.
				if (year < DateTime.MinValue.Year || year > DateTime.MaxValue.Year)
					throw new ArgumentOutOfRangeException ( SR.GetString("LE_ArgumentOutOfRangeException_54"), year, SR.GetString("LE_ArgumentOutOfRangeException_56") );
				
				if ( YearExists(year) && GetYearLook(year).WeeksOfYear.Exists(week) && GetWeekLook(week, year).HasAppearance)
				{
					GetWeekLook(week, year).Appearance.MergeData(ref appearance, ref requestedPropFlags);

					if (requestedPropFlags == AppearancePropFlags.None)
						return;
				}
			
				// Carve out block for Week of Year look
				if ( weeksOfYearLook != null && weeksOfYearLook.Exists(week) && weeksOfYearLook[week].HasAppearance)
				{
					WeeksOfYearLook[week].Appearance.MergeData(ref appearance, ref requestedPropFlags);

					if (requestedPropFlags == AppearancePropFlags.None)
						return;
				}
			}

			// Resolve AppStyling before appearance
			if (useStyleBefore)
				ApplicationStylingUtilities.ResolveAppearance(componentRoleToMergeIn, roleState, ref appearance, ref requestedPropFlags);
			
			// Merge calendar week appearnce if exists.
			if ( useControlInfo && this.HasWeekAppearance )
			{
				this.WeekAppearance.MergeData( ref appearance, ref requestedPropFlags ); ;

				if( requestedPropFlags == AppearancePropFlags.None )
					return;
			}

			// Resolve AppStyling after appearance
			if (useStyleAfter)
				ApplicationStylingUtilities.ResolveAppearance(componentRoleToMergeIn, roleState, ref appearance, ref requestedPropFlags);
		}

		/// <summary>
		/// Resolves the appearance of a week header in a calendar view.
		/// </summary>
		/// <param name="componentRole">AppStylist Component Role</param>
		/// <param name="week">Week index (week of the year).</param>
		/// <param name="year">The year containing the week.</param>
		/// <param name="appearance">Reference to the appearance to apply.</param>
		/// <param name="requestedPropFlags">Properties to resolve.</param>
		public void ResolveWeekAppearance(
			UltraScheduleControlRoleBase	componentRole,
			int								week,
			int								year,
			ref AppearanceData				appearance,
			ref AppearancePropFlags			requestedPropFlags )
		{
			this.internalResolveWeekAppearance( componentRole, week, year, ref appearance, ref requestedPropFlags );

			if( requestedPropFlags == AppearancePropFlags.None )
				return;

			ResolveRemainingWeekAppearance( week, year, ref appearance, ref requestedPropFlags );
		}

		private void ResolveRemainingWeekAppearance( int week, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{
			// Weeks have no week-specific defaults. The week and year values are not used here.
			this.ResolveRemainingDefaults( ref appearance, ref requestedPropFlags );			
		}

		/// <summary>
		/// Resolves the appearance of a week header in a calendar view.
		/// </summary>
		/// <param name="componentRole">AppStylist Component Role</param>
		/// <param name="week">Week index (week of the year).</param>
		/// <param name="year">The year containing the week.</param>
		/// <param name="appearance">Reference to the appearance to apply.</param>
		/// <param name="requestedPropFlags">Properties to resolve.</param>
		/// <param name="completelyResolve">Flag that indicates whether or not the entire 'heirachy' of appearances is resolved.</param>
		/// <remarks>
		/// <p class="note"><b>Note: </b>If parameter completelyresolve is true, then the 
		/// rest of the parameters are not used.</p> 
		/// </remarks>
		public void ResolveWeekAppearance(
			UltraScheduleControlRoleBase	componentRole,
			int								week,
			int								year,
			ref AppearanceData				appearance,
			ref AppearancePropFlags			requestedPropFlags,
			bool							completelyResolve )
		{
			// Without completelyResolve, unresolved flags are left for the caller.
			if( completelyResolve )
			{
				this.ResolveWeekAppearance( componentRole, week, year, ref appearance, ref requestedPropFlags );

				return;
			}
			this.internalResolveWeekAppearance( componentRole, week, year, ref appearance, ref requestedPropFlags );
		}
		#endregion //ResolveWeekAppearance
		#endregion Methods
	}
}
