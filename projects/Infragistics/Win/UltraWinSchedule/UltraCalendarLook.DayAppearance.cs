using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using System.Drawing.Design;
using System.Configuration;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.Win.UltraWinSchedule {
    /// <summary>
    /// A component that can be used to define the common look of the elements of several UltraCalendarInfo controls.  Specific settings can be made on ultra calendar controls using this component or they can use their individual look settings.</summary>
    /// <remarks>
    /// <para class="body">Use an <b>UltraCalendarLook</b> component to control the look of all the <b>UltraCalendarInfo</b> instances in an application or just a group of them. You adjust the appearance of all the parts of the calendar at your discretion. The <b>UltraCalendarLook</b> component is unbound so you can assign it to as many <b>UltraCalendarInfo</b> controls as you like. For example, several calendars in your application can all share a calendar look that specifies a common appearance for weekends in the label for the current day.</para>
    /// <para class="body">After you have placed an <b>UltraCalendarInfo</b> component on a form, you select the <b>UltraCalendarLook</b> from the list of available <b>CalendarLook</b> controls. If you set the <b>UltraCalendarInfo</b> look to an <b>UltraCalendarLook</b> component, the look of the control specified in <b>UltraCalendarInfo's</b> look takes over the look for the full calendar. You define the look of the elements that define a calendar by setting the appropriate <b>Appearance</b> object. For example, to change the way the label for the current day appears, she sets the <b>TodayAppearance</b> then assigns the new look to the appropriate calendar control(s). You can use the object browser to dynamically change the definition of a look and all the calendar controls that have that look assigned to them are automatically updated to reflect the changes. </para>
    /// </remarks>
	public partial class UltraCalendarLook : System.ComponentModel.Component
												 , IUltraLicensedComponent
																, System.Configuration.IPersistComponentSettings
	{
		#region ResolveDayAppearance
        /// <summary>
        /// Resolves the appearance of a specific day based on the assd current day being selected and having focus or contains an Activity 
        /// as well as any related appearances on the calendar and look)
        /// </summary>
        /// <param name="componentRole">The cach childe AppStyling role for the current component</param>
        /// <param name="date">The date to resolve the appearance for</param>
        /// <param name="appearance">The Appearance object to which to merge the resolved appearance</param>
        /// <param name="requestedPropFlags">The appearance properties to resolve</param>
        /// <param name="selected">Whether the specified day is selected</param>
        /// <param name="active">Whether the specified day has focus</param>
        /// <param name="trailing">If true, specifies that the date doesn't fall in the specified month of the specified year</param>
        /// <param name="alternateMonth">Specifies whether the date is in the previous or following month displayed in the calendar</param>
        /// <param name="calendarInfo">The UltraCalendarInfo instance that identifies the year, month and day info for days displayed in the calendar</param>
        public void ResolveDayAppearance(UltraScheduleControlRoleBase componentRole, DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, bool active, bool trailing, bool alternateMonth, UltraCalendarInfo calendarInfo)
        {
            this.ResolveDayAppearance(componentRole, date, ref appearance, ref requestedPropFlags, selected, active, trailing, alternateMonth, calendarInfo, true, DefaultableBoolean.Default, null);
        }

        /// <summary>
        /// Resolves the appearance of a specific day based on the assd current day being selected and having focus or contains an Activity 
        /// as well as any related appearances on the calendar and look)
        /// </summary>
        /// <param name="componentRole">The cach childe AppStyling role for the current component</param>
        /// <param name="date">The date to resolve the appearance for</param>
        /// <param name="appearance">The Appearance object to which to merge the resolved appearance</param>
        /// <param name="requestedPropFlags">The appearance properties to resolve</param>
        /// <param name="selected">Whether the specified day is selected</param>
        /// <param name="active">Whether the specified day has focus</param>
        /// <param name="trailing">If true, specifies that the date doesn't fall in the specified month of the specified year</param>
        /// <param name="alternateMonth">Specifies whether the date is in the previous or following month displayed in the calendar</param>
        /// <param name="calendarInfo">The UltraCalendarInfo instance that identifies the year, month and day info for days displayed in the calendar</param>
        /// <param name="completelyResolve">Determines if default appearances must be merged in after the calendar, if so the variable must be set to False when calling the function</param>
        public void ResolveDayAppearance(UltraScheduleControlRoleBase componentRole, DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, bool active, bool trailing, bool alternateMonth, UltraCalendarInfo calendarInfo, bool completelyResolve)
        {
            this.ResolveDayAppearance(componentRole, date, ref appearance, ref requestedPropFlags, selected, active, trailing, alternateMonth, calendarInfo, completelyResolve, DefaultableBoolean.Default, null);
        }

        /// <summary>
        /// Resolves the appearance of a specific day based on the assd current day being selected and having focus or contains an Activity 
        /// as well as any related appearances on the calendar and look)
        /// </summary>
        /// <param name="componentRole">The cach childe AppStyling role for the current component</param>
        /// <param name="date">The date to resolve the appearance for</param>
        /// <param name="appearance">The Appearance object to which to merge the resolved appearance</param>
        /// <param name="requestedPropFlags">The appearance properties to resolve</param>
        /// <param name="selected">Whether the specified day is selected</param>
        /// <param name="active">Whether the specified day has focus</param>
        /// <param name="trailing">If true, specifies that the date doesn't fall in the specified month of the specified year</param>
        /// <param name="alternateMonth">Specifies whether the date is in the previous or following month displayed in the calendar</param>
        /// <param name="calendarInfo">The UltraCalendarInfo instance that identifies the year, month and day info for days displayed in the calendar</param>
        /// <param name="defaultAppData">The resolved default appearance for merged with the non-resolved appearance</param>
        public void ResolveDayAppearance(UltraScheduleControlRoleBase componentRole, DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, bool active, bool trailing, bool alternateMonth, UltraCalendarInfo calendarInfo, ref AppearanceData defaultAppData)
        {
            this.ResolveDayAppearance(componentRole, date, ref appearance, ref requestedPropFlags, selected, active, trailing, alternateMonth, calendarInfo, ref defaultAppData, null);
        }

        /// <summary>
        /// Resolves the appearance of a specific day based on the assd current day being selected and having focus or contains an Activity 
        /// as well as any related appearances on the calendar and look)
        /// </summary>
        /// <param name="componentRole">The cach childe AppStyling role for the current component</param>
        /// <param name="date">The date to resolve the appearance for</param>
        /// <param name="appearance">The Appearance object to which to merge the resolved appearance</param>
        /// <param name="requestedPropFlags">The appearance properties to resolve</param>
        /// <param name="selected">Whether the specified day is selected</param>
        /// <param name="active">Whether the specified day has focus</param>
        /// <param name="trailing">If true, specifies that the date doesn't fall in the specified month of the specified year</param>
        /// <param name="alternateMonth">Specifies whether the date is in the previous or following month displayed in the calendar</param>
        /// <param name="calendarInfo">The UltraCalendarInfo instance that identifies the year, month and day info for days displayed in the calendar</param>
        /// <param name="defaultAppData">The resolved default appearance for merged with the non-resolved appearance</param>
        /// <param name="owner">The <b>Owner</b> of the day (e.g. a CalendarMonth object)</param>
        public void ResolveDayAppearance(UltraScheduleControlRoleBase componentRole, DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, bool active, bool trailing, bool alternateMonth, UltraCalendarInfo calendarInfo, ref AppearanceData defaultAppData, Owner owner)
        {
            // Resolve appearance from the look and cal, not from the defaults
            this.internalResolveDayAppearance(componentRole, date, ref appearance, ref requestedPropFlags,
                selected, active, trailing, alternateMonth, calendarInfo, DefaultableBoolean.Default, owner);

            if (requestedPropFlags == AppearancePropFlags.None)
                return;

            // Combine the non-resolved values with the Default appearance data
            AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

            if (requestedPropFlags == AppearancePropFlags.None)
                return;

            // Resolve the remaining appearance props with non-conditional defaults
            this.ResolveRemainingDayAppearance(ref appearance, ref requestedPropFlags, trailing, alternateMonth);
        
        }

        /// <summary>
        /// Resolves the appearance of a specific day based on the assd current day being selected and having focus or contains an Activity 
        /// as well as any related appearances on the calendar and look)
        /// </summary>
        /// <param name="componentRole">The cach childe AppStyling role for the current component</param>
        /// <param name="date">The date to resolve the appearance for</param>
        /// <param name="appearance">The Appearance object to which to merge the resolved appearance</param>
        /// <param name="requestedPropFlags">The appearance properties to resolve</param>
        /// <param name="selected">Whether the specified day is selected</param>
        /// <param name="active">Whether the specified day has focus</param>
        /// <param name="trailing">If true, specifies that the date doesn't fall in the specified month of the specified year</param>
        /// <param name="alternateMonth">Specifies whether the date is in the previous or following month displayed in the calendar</param>
        /// <param name="calendarInfo">The UltraCalendarInfo instance that identifies the year, month and day info for days displayed in the calendar</param>
        /// <param name="completelyResolve">Indicates that all appearance properties should be resolved before returning</param>
        /// <param name="hasActivity">Indicates that the given date has Activity</param>
        /// <param name="owner">The <b>Owner</b> of the day (e.g. a CalendarMonth object)</param>
        internal void ResolveDayAppearance(UltraScheduleControlRoleBase componentRole, DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, bool active, bool trailing, bool alternateMonth, UltraCalendarInfo calendarInfo, bool completelyResolve, DefaultableBoolean hasActivity, Owner owner)
        {
            // When completelyResolve is false, only the look and calendar layers are merged. Any
            // flags left over are returned to the caller to resolve, for example against its own
            // defaults.
            if (completelyResolve)
            {
                // Resolve appearance from the look and cal, not from the defaults
                this.internalResolveDayAppearance(componentRole, date, ref appearance, ref requestedPropFlags,
                    selected, active, trailing, alternateMonth, calendarInfo, hasActivity, owner);

                if (requestedPropFlags == AppearancePropFlags.None)
                    return;

                // Resolve the remaining appearance props with non-conditional defaults
                this.ResolveRemainingDayAppearance(ref appearance, ref requestedPropFlags, trailing, alternateMonth);

            }
            else
                this.internalResolveDayAppearance(componentRole, date, ref appearance, ref requestedPropFlags,
                    selected, active, trailing, alternateMonth, calendarInfo, hasActivity, owner);
        }

        /// <summary>
        /// Resolves the appearance of a specific day based on the assd current day being selected and having focus or contains an Activity 
        /// as well as any related appearances on the calendar and look)
        /// </summary>
        /// <param name="componentRole">The cach childe AppStyling role for the current component</param>
        /// <param name="date">The date to resolve the appearance for</param>
        /// <param name="appearance">The Appearance object to which to merge the resolved appearance</param>
        /// <param name="requestedPropFlags">The appearance properties to resolve</param>
        /// <param name="selected">Whether the specified day is selected</param>
        /// <param name="active">Whether the specified day has focus</param>
        /// <param name="trailing">If true, specifies that the date doesn't fall in the specified month of the specified year</param>
        /// <param name="alternateMonth">Specifies whether the date is in the previous or following month displayed in the calendar</param>
        /// <param name="calendarInfo">The UltraCalendarInfo instance that identifies the year, month and day info for days displayed in the calendar</param>
        /// <param name="completelyResolve">Determines if default appearances must be merged in after the calendar</param>
        /// <param name="owner">The <b>Owner</b> of the day (e.g. a CalendarMonth object)</param>
        public void ResolveDayAppearance(UltraScheduleControlRoleBase componentRole, DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, bool active, bool trailing, bool alternateMonth, UltraCalendarInfo calendarInfo, bool completelyResolve, Owner owner)
        {
            this.ResolveDayAppearance(componentRole, date, ref appearance, ref requestedPropFlags, selected, active, trailing, alternateMonth, calendarInfo, completelyResolve, DefaultableBoolean.Default, owner);
        }

        /// <summary>
        /// Merges layers from most specific to least: the active, selected, activity, today and
        /// trailing states, then looks for the exact day, week, day of month, month, day of year,
        /// day of week and year, then the owner, alternate month, MonthDayAppearance and
        /// DayAppearance. MergeData only fills properties still requested, so an earlier layer
        /// always beats a later one. The method returns as soon as no requested flags remain.
        /// System defaults are never applied here; the callers do that.
        /// </summary>
        private void internalResolveDayAppearance(UltraScheduleControlRoleBase componentRole, DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, bool active, bool trailing, bool alternateMonth, UltraCalendarInfo calendarInfo, DefaultableBoolean doesDayHaveActivity, Owner owner)
        {
            // A calendar info is needed for activity and week-number lookups, so null is rejected
            // before any layer is merged.
            if (calendarInfo == null)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_53"));

            int iYear = date.Year;
            int iMonth = date.Month;
            int iDay = date.Day;
            // Activity styling applies when the caller passes True, or when it passes Default and
            // the calendar reports visible activity on that date. False skips the layer.
            bool bHasActivity = doesDayHaveActivity == DefaultableBoolean.True || (doesDayHaveActivity == DefaultableBoolean.Default && calendarInfo.DoesDateRangeHaveVisibleActivity(date));
            // The time of day is removed first, so a date such as today at 15:30 still counts as
            // today.
            bool today = UltraCalendarInfo.RemoveTime(date) == DateTime.Today;

            bool normalOnly = false;
            bool applyDayNodes = false;
            bool applySelfNodes = true;
            Infragistics.Win.AppStyling.RoleState state = Infragistics.Win.AppStyling.RoleState.Normal;
            Infragistics.Win.AppStyling.UIRole subRole = null;

            // With no component role, subRole stays null and both style flags stay false, so only
            // the look's own appearances are merged.
            if (componentRole != null)
            {
                Infragistics.Win.AppStyling.ResolutionOrderInfo order = componentRole.GetResolutionOrderInfo();

                // The role's resolution order decides where styling sits against this component's
                // own appearances. UseStyleBefore lets the styled role win over the look's
                // settings, and UseStyleAfter makes the role a fallback behind them.
                // UseControlInfo turns the look's own appearances on or off as a whole.
                normalOnly = order.UseStyleBefore;
                applySelfNodes = order.UseControlInfo;
                applyDayNodes = order.UseStyleAfter;

                // The sub-role is picked from two facts: whether the day is trailing and whether
                // it is today. A trailing date that is also today gets its own role, so styling
                // can treat it apart from other trailing days.
                if (trailing)
                    subRole = today ? componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleTrailingCurrentDay) : componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleTrailingDay);
                else
                    subRole = today ? componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleCurrentDay) : componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleDay);
            }

            // Each state block checks the state's role before the look's appearance when the
            // style-before flag is set, and after it when the style-after flag is set. The order
            // of the blocks sets precedence: active, then selected, then activity.
            if (active)
            {
                state = Infragistics.Win.AppStyling.RoleState.Active;

                if (normalOnly)
                    ApplicationStylingUtilities.ResolveAppearance(subRole, state, ref appearance, ref requestedPropFlags);

                if (applySelfNodes && this.HasActiveDayAppearance)
                    this.ActiveDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if (applyDayNodes)
                    ApplicationStylingUtilities.ResolveAppearance(subRole, state, ref appearance, ref requestedPropFlags);

                if (requestedPropFlags == AppearancePropFlags.None)
                    return;
            }

            if (selected)
            {
                state = Infragistics.Win.AppStyling.RoleState.Selected;

                if (normalOnly)
                    ApplicationStylingUtilities.ResolveAppearance(subRole, state, ref appearance, ref requestedPropFlags);

                if (applySelfNodes && this.HasSelectedDayAppearance)
                    this.SelectedDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if (applyDayNodes)
                    ApplicationStylingUtilities.ResolveAppearance(subRole, state, ref appearance, ref requestedPropFlags);

                if (requestedPropFlags == AppearancePropFlags.None)
                    return;
            }

            if (bHasActivity)
            {
                state = Infragistics.Win.AppStyling.RoleState.DayWithActivity;

                if (normalOnly)
                    ApplicationStylingUtilities.ResolveAppearance(subRole, state, ref appearance, ref requestedPropFlags);

                if (applySelfNodes && this.HasDayWithActivityAppearance)
                    this.DayWithActivityAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if (applyDayNodes)
                    ApplicationStylingUtilities.ResolveAppearance(subRole, state, ref appearance, ref requestedPropFlags);

                if (requestedPropFlags == AppearancePropFlags.None)
                    return;
            }

            if (today)
            {
                // Today has no role state of its own; it reuses Normal against the current-day
                // sub-role chosen above. That sub-role already reflects today.
                state = Infragistics.Win.AppStyling.RoleState.Normal;

                if (normalOnly)
                    ApplicationStylingUtilities.ResolveAppearance(subRole, state, ref appearance, ref requestedPropFlags);

                // The early return sits inside this block, so when the look has no TodayAppearance
                // the role's after-style still runs before the trailing layer.
                if (applySelfNodes && this.HasTodayAppearance)
                {
                    this.TodayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                    if (requestedPropFlags == AppearancePropFlags.None)
                        return;
                }

                if (applyDayNodes)
                    ApplicationStylingUtilities.ResolveAppearance(subRole, state, ref appearance, ref requestedPropFlags);

            }

            if (trailing)
            {
                state = Infragistics.Win.AppStyling.RoleState.Normal;

                if (normalOnly)
                    ApplicationStylingUtilities.ResolveAppearance(subRole, state, ref appearance, ref requestedPropFlags);

                if (applySelfNodes && this.HasTrailingDayAppearance)
                {
                    this.TrailingDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                    if (requestedPropFlags == AppearancePropFlags.None)
                        return;
                }

                if (applyDayNodes)
                    ApplicationStylingUtilities.ResolveAppearance(subRole, state, ref appearance, ref requestedPropFlags);
            }

            if (applySelfNodes)
            {
                YearLook year = null;
                MonthLook month = null;
                DayLook day = null;

                if (this.YearExists(iYear))
                {
                    year = this.GetYearLook(iYear);

                    // A month look is read only through an existing year look. A month with looks
                    // in a year that has none is never reached here.
                    if (year.MonthsOfYear.Exists(iMonth))
                    {
                        month = year.MonthsOfYear[iMonth];
                        // The false argument is taken to mean lookup only. A missing day yields
                        // null and creates no entry, so resolving does not grow the collections.
                        day = month.DaysOfMonth.GetDayLook(iDay, false);
                    }
                }

                // The exact day look is the most specific layer, so it is merged before any week,
                // month or year look.
                if (day != null && day.HasAppearance)
                {
                    day.Appearance.MergeData(ref appearance, ref requestedPropFlags);

                    if (requestedPropFlags == AppearancePropFlags.None)
                        return;
                }

                // The week number comes from the calendar info, not the date alone, so the same
                // date can match different WeeksOfYear entries under different week rules.
                int iWeekNumber = calendarInfo.GetWeekNumberForDate(date);
                WeekLook week = null;

                // The year-specific week look is checked before the look-wide WeeksOfYearLook, so
                // a week set for one year overrides the same week number set for all years.
                if (year != null && year.WeeksOfYear.Exists(iWeekNumber))
                    week = year.WeeksOfYear[iWeekNumber];

                if (week != null && week.HasDayAppearance)
                {
                    week.DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                    if (requestedPropFlags == AppearancePropFlags.None)
                        return;
                }

                // Each look-wide collection is tested through its field for null before use. The
                // collection may never have been created, and the check keeps the read from
                // creating it. WeeksOfYearLook is read through the property only after the field
                // is known to hold the entry.
                if (this.weeksOfYearLook != null && this.weeksOfYearLook.Exists(iWeekNumber) && this.weeksOfYearLook[iWeekNumber].HasDayAppearance)
                {
                    this.WeeksOfYearLook[iWeekNumber].DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                    if (requestedPropFlags == AppearancePropFlags.None)
                        return;
                }

                if (this.daysOfMonthLook != null && this.daysOfMonthLook.Exists(iDay) && this.daysOfMonthLook[iDay].HasAppearance)
                {
                    this.daysOfMonthLook[iDay].Appearance.MergeData(ref appearance, ref requestedPropFlags);

                    if (requestedPropFlags == AppearancePropFlags.None)
                        return;
                }

                if (month != null && month.HasDayAppearance)
                {
                    month.DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                    if (requestedPropFlags == AppearancePropFlags.None)
                        return;
                }

                // The month number doubles as a YearMonthEnum value, for example month 3 casts to
                // the third enum member, so the enum's values must line up with calendar months 1
                // to 12.
                if (this.monthsOfYearLook != null && this.monthsOfYearLook.Exists(iMonth) && this.monthsOfYearLook[(YearMonthEnum)iMonth].HasDayAppearance)
                {
                    this.monthsOfYearLook[(YearMonthEnum)iMonth].DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                    if (requestedPropFlags == AppearancePropFlags.None)
                        return;
                }

                DayLook tempDay = null;

                if (this.daysOfYearLook != null)
                {
                    // Day-of-year looks are keyed by month and day rather than by the date's real
                    // day of year. A given month and day therefore maps to one entry in every
                    // year, whether or not it is a leap year.
                    tempDay = this.daysOfYearLook.GetDayLook(
                        DayOfYearIndexFromMonthAndDay(iMonth, iDay), false);
                }

                if (tempDay != null)
                {
                    if (tempDay.HasAppearance)
                    {
                        tempDay.Appearance.MergeData(ref appearance, ref requestedPropFlags);

                        if (requestedPropFlags == AppearancePropFlags.None)
                            return;
                    }
                }

                // The cast relies on DayOfWeekEnum matching System.DayOfWeek, where Sunday is 0
                // and Saturday is 6.
                DayOfWeekEnum dayOfWeek = (DayOfWeekEnum)((int)date.DayOfWeek);

                if (this.daysOfWeekLook != null
                    && this.daysOfWeekLook.Exists((int)dayOfWeek)
                    && this.daysOfWeekLook[dayOfWeek].HasAppearance)
                {
                    this.daysOfWeekLook[dayOfWeek].Appearance.MergeData(ref appearance, ref requestedPropFlags);

                    if (requestedPropFlags == AppearancePropFlags.None)
                        return;
                }

                // The year's day appearance is the broadest date-based layer. It sits below every
                // week, month and day-of-week look.
                if (year != null && year.HasDayAppearance)
                {
                    year.DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                    if (requestedPropFlags == AppearancePropFlags.None)
                        return;
                }

                // Owner appearances have no early return after them. The alternate-month and day
                // layers that follow still see any flags left over.
                if (owner != null)
                {
                    // For an alternate-month day, the owner's alternate-month appearance is merged
                    // before its plain day appearance, so it wins where both set a property.
                    if (alternateMonth && owner.HasAlternateMonthDayAppearance)
                        owner.AlternateMonthDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                    if (owner.HasDayAppearance)
                        owner.DayAppearance.MergeData(ref appearance, ref requestedPropFlags);
                }

            }

            if (alternateMonth)
            {
                // This state marks a date shown in the grid but belonging to a month other than
                // the one being viewed. The state is reset to Normal afterwards so the base layers
                // below use the normal state.
                state = Infragistics.Win.AppStyling.RoleState.DayInDisplayedButNotViewedMonth;

                if (normalOnly)
                    ApplicationStylingUtilities.ResolveAppearance(subRole, state, ref appearance, ref requestedPropFlags);

                if (applySelfNodes && this.HasAlternateMonthDayAppearance)
                {
                    this.AlternateMonthDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                    if (requestedPropFlags == AppearancePropFlags.None)
                        return;
                }

                if (applyDayNodes)
                    ApplicationStylingUtilities.ResolveAppearance(subRole, state, ref appearance, ref requestedPropFlags);

                // reset
                state = Infragistics.Win.AppStyling.RoleState.Normal;
            }

            // MonthDayAppearance applies to every day, after the alternate-month styling, so it
            // fills only what the earlier layers left open.
            if (applySelfNodes && this.HasMonthDayAppearance)
            {
                this.MonthDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if (requestedPropFlags == AppearancePropFlags.None)
                    return;
            }

            // reset
            state = Infragistics.Win.AppStyling.RoleState.Normal;

            // The base pass uses the Normal state with whichever sub-role was chosen, so trailing
            // and current days still pick up their own role's normal styling here.
            if (normalOnly)
                ApplicationStylingUtilities.ResolveAppearance(subRole, state, ref appearance, ref requestedPropFlags);

            if (applySelfNodes && this.HasDayAppearance)
            {
                this.DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if (requestedPropFlags == AppearancePropFlags.None)
                    return;
            }

            if (applyDayNodes)
                ApplicationStylingUtilities.ResolveAppearance(subRole, state, ref appearance, ref requestedPropFlags);

        }

        /// <summary>
        /// Header defaults use control colours: ControlText on Control, with left image alignment.
        /// Properties not covered here fall through to the general defaults.
        /// </summary>
        private void ResolveRemainingDayOfWeekHeaderAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            #region ForeColor
            if (0 != ((long)AppearancePropFlags.ForeColor & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                appData.ForeColor = System.Drawing.SystemColors.ControlText;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
            #endregion //ForeColor
            #region BackColor
            if (0 != ((long)AppearancePropFlags.BackColor & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appData.BackColor = System.Drawing.SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
            #endregion //BackColor
            #region BorderColor
            if (0 != ((long)AppearancePropFlags.BorderColor & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appData.BorderColor = System.Drawing.SystemColors.ControlText;
                requestedProps &= ~AppearancePropFlags.BorderColor;

            }
            #endregion //BorderColor
            #region ImageHAlign
            if (0 != ((long)AppearancePropFlags.ImageHAlign & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
            {
                appData.ImageHAlign = HAlign.Left;
                // This toggles the bit off. That matches clearing only because the check above
                // proved the bit was set.
                requestedProps ^= AppearancePropFlags.ImageHAlign;
            }
            #endregion //ImageHAlign

            if (requestedProps == AppearancePropFlags.None)
                return;

            this.ResolveRemainingDefaults(ref appData, ref requestedProps);
        }

        /// <summary>
        /// These are the last-resort system defaults. A property is set only if it was requested
        /// and not set by an earlier tier, and its flag is then cleared so callers can see what is
        /// still open.
        /// </summary>
        private void ResolveRemainingDefaults(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            if (requestedProps == AppearancePropFlags.None)
                return;

            #region ForeColor
            if (0 != ((long)AppearancePropFlags.ForeColor & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                appData.ForeColor = System.Drawing.SystemColors.WindowText;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
            #endregion //ForeColor
            #region BackColor
            if (0 != ((long)AppearancePropFlags.BackColor & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appData.BackColor = System.Drawing.SystemColors.Window;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
            #endregion //BackColor
            #region BorderColor
            if (0 != ((long)AppearancePropFlags.BorderColor & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appData.BorderColor = System.Drawing.SystemColors.WindowFrame;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
            #endregion //BorderColor
            #region ImageBackgroundAlpha
            if (0 != ((long)AppearancePropFlags.ImageBackgroundAlpha & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundAlpha))
            {
                appData.ImageBackgroundAlpha = Alpha.Opaque;
                requestedProps &= ~AppearancePropFlags.ImageBackgroundAlpha;
            }
            #endregion //ImageBackgroundAlpha
            #region ImageBackgroundStyle
            if (0 != ((long)AppearancePropFlags.ImageBackgroundStyle & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundStyle))
            {
                appData.ImageBackgroundStyle = ImageBackgroundStyle.Centered;
                requestedProps &= ~AppearancePropFlags.ImageBackgroundStyle;
            }
            #endregion //ImageBackgroundStyle
            #region AlphaLevel
            // AlphaLevel is defaulted to 255, which is fully opaque, only while the stored level
            // is still 0. A nonzero level that was never flagged as set is left as it is.
            if (0 != ((long)AppearancePropFlags.AlphaLevel & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.AlphaLevel) &&
                0 == appData.AlphaLevel)
            {
                appData.AlphaLevel = 255;
                requestedProps &= ~AppearancePropFlags.AlphaLevel;
            }
            #endregion //AlphaLevel
            #region BackColorAlpha
            if (0 != ((long)AppearancePropFlags.BackColorAlpha & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha))
            {
                appData.BackColorAlpha = Alpha.Default;
                requestedProps &= ~AppearancePropFlags.BackColorAlpha;
            }
            #endregion //BackColorAlpha
            #region BorderAlpha
            if (0 != ((long)AppearancePropFlags.BorderAlpha & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.BorderAlpha))
            {
                appData.BorderAlpha = Alpha.Opaque;
                requestedProps &= ~AppearancePropFlags.BorderAlpha;
            }
            #endregion //BorderAlpha
            #region ForegroundAlpha
            if (0 != ((long)AppearancePropFlags.ForegroundAlpha & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.ForegroundAlpha))
            {
                appData.ForegroundAlpha = Alpha.Opaque;
                requestedProps &= ~AppearancePropFlags.ForegroundAlpha;
            }
            #endregion //ForegroundAlpha
            #region ImageAlpha
            if (0 != ((long)AppearancePropFlags.ImageAlpha & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.ImageAlpha))
            {
                appData.ImageAlpha = Alpha.Opaque;
                requestedProps &= ~AppearancePropFlags.ImageAlpha;
            }
            #endregion //ImageAlpha
            #region ImageHAlign
            if (0 != ((long)AppearancePropFlags.ImageHAlign & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
            {
                appData.ImageHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.ImageHAlign;
            }
            #endregion //ImageHAlign
            #region ImageVAlign
            if (0 != ((long)AppearancePropFlags.ImageVAlign & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
            {
                appData.ImageVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.ImageVAlign;
            }
            #endregion //ImageVAlign
            #region TextHAlign
            if (0 != ((long)AppearancePropFlags.TextHAlign & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
            {
                appData.TextHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }
            #endregion //TextHAlign
            #region TextVAlign
            if (0 != ((long)AppearancePropFlags.TextVAlign & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
            {
                appData.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }
            #endregion //TextVAlign
            #region BackColorDisabled
            if (0 != ((long)AppearancePropFlags.BackColorDisabled & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
            {
                // The disabled back colour copies the back colour, whether resolved earlier or set
                // just above in this method. Because BackColor is handled first, it already holds
                // a real value by this point.
                appData.BackColorDisabled = appData.BackColor;
                requestedProps &= ~AppearancePropFlags.BackColorDisabled;
            }
            #endregion //BackColorDisabled
            #region BackColorDisabled (2)
            if (0 != ((long)AppearancePropFlags.BackColorDisabled & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
            {
                appData.BackColorDisabled = System.Drawing.SystemColors.GrayText;
                requestedProps &= ~AppearancePropFlags.BackColorDisabled;
            }
            #endregion //BackColorDisabled (2)
        }

        /// <summary>
        /// Day defaults differ from the general ones in three ways. Trailing days use GrayText for
        /// the fore colour, alternate-month days use ControlLight for the back colour, and text is
        /// right-aligned. Everything else is left to ResolveRemainingDefaults.
        /// </summary>
        private void ResolveRemainingDayAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool trailing, bool alternateMonth)
        {
            if (requestedProps == AppearancePropFlags.None)
                return;

            #region ForeColor
            if (0 != ((long)AppearancePropFlags.ForeColor & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                if (trailing)
                    appData.ForeColor = System.Drawing.SystemColors.GrayText;
                else
                    appData.ForeColor = System.Drawing.SystemColors.WindowText;

                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
            #endregion //ForeColor
            #region BackColor
            if (0 != ((long)AppearancePropFlags.BackColor & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                if (alternateMonth)
                    appData.BackColor = SystemColors.ControlLight;
                else
                    appData.BackColor = System.Drawing.SystemColors.Window;

                requestedProps &= ~AppearancePropFlags.BackColor;
            }
            #endregion //BackColor
            #region BorderColor
            if (0 != ((long)AppearancePropFlags.BorderColor & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appData.BorderColor = System.Drawing.SystemColors.WindowFrame;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
            #endregion //BorderColor
            #region TextHAlign
            if (0 != ((long)AppearancePropFlags.TextHAlign & (long)requestedProps) &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
            {
                appData.TextHAlign = HAlign.Right;
                // The toggle clears the bit, because the condition above guarantees it was set.
                requestedProps ^= AppearancePropFlags.TextHAlign;
            }
            #endregion //TextHAlign

            this.ResolveRemainingDefaults(ref appData, ref requestedProps);
        }

		#endregion // ResolveDayAppearance

    }
}
