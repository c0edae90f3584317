/*
 * Partial UltraDayView code that scrolls the visible day columns or owner groups, drives
 * drag-resizing of appointments across time slots, hit-tests the control's UI elements, clamps
 * scroll positions, and resolves appearances for time slot descriptors and appointments. Resizing
 * keeps its state in AppointmentResizeData (pivot slot, original start and end, last slot count
 * spanned), or in allDayEventResizeInfo for all-day events. For each new slot reached,
 * ResizeAppointment fires BeforeAppointmentResized, then FireAppointmentResizingHelper, then
 * either AfterAppointmentResized or CancelAppointmentResize. Appearance resolution runs
 * application-style layers and control appearances in the role's resolution order, then fills each
 * property still requested and unset with a view-style-dependent default.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.DayView; 
using Infragistics.Shared;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraDayView

	public partial class UltraDayView : ControlWithActivityBase, IUltraLicensedComponent
	{
		#region Methods

                #region ScrollVisibleDays
        /// <summary>
        /// Moves the view one step forward or back, either by shifting ColumnScrollPosition or
        /// GroupScrollPosition, or, when already at the edge, by moving the selected dates past the
        /// visible range and reloading the visible days. The grouping style picks which scroll
        /// position is checked: OwnerWithinDate uses the group position, while NoGrouping and
        /// DateWithinOwner use the column position. UI refresh is skipped when updateUI is false,
        /// and Update is also skipped while initializing or updating.
        /// </summary>
        private void ScrollVisibleDays(bool forward, bool verifySelectedTimeSlotRange, bool updateUI)
        {
            bool needToReloadVisibleDays = false;

            // Raised for the whole date-changing block and cleared in the finally, so any code
            // that reads this flag while SelectedDateRanges changes sees the change as coming from
            // scrolling, even on the early returns below.
            this.selectedDaysChangeTriggeredInternally = true;
            try
            {
                // A grouping style not listed here leaves needToReloadVisibleDays false, so the
                // step falls through to the ColumnScrollPosition branch.
                switch (groupingStyle)
                {
                    case DayViewGroupingStyle.NoGrouping:
                    case DayViewGroupingStyle.DateWithinOwner:
                        if (forward)
                        {
                            // The edge test uses >= so a position at or past the largest allowed
                            // one triggers a reload; for example, with LargestColumnScrollPosition
                            // 3, position 3 reloads days while position 2 just becomes 3.
                            needToReloadVisibleDays = ColumnScrollPosition >= this.LargestColumnScrollPosition;
                        }
                        else
                        {
                            // Going back only reloads when already at the first position; any
                            // larger position is simply decremented below.
                            needToReloadVisibleDays = ColumnScrollPosition == 0;
                        }
                        break;
                    case DayViewGroupingStyle.OwnerWithinDate:
                        if (forward)
                        {
                            needToReloadVisibleDays = GroupScrollPosition >= this.LargestGroupScrollPosition;
                        }
                        else
                        {
                            needToReloadVisibleDays = GroupScrollPosition == 0;
                        }
                        break;
                }

                DateTime firstVisibleDay = DateTime.MinValue;
                DateTime lastVisibleDay = DateTime.MaxValue;
                if (forward)
                {
                    if (needToReloadVisibleDays)
                    {
                        // The search starts at the current last visible day and looks forward for
                        // the closest selectable date, which becomes the first day of the new
                        // range.
                        firstVisibleDay = VisibleDays.LastVisibleDay.Date.Date;
                        DateTime newFirstVisibleDay = this.GetNearestEnabledDate(firstVisibleDay.Date, true).Date;

                        // If the nearest enabled date is the current last visible day itself,
                        // there is nowhere further to go, so the method returns without reloading
                        // or redrawing.
                        if (newFirstVisibleDay != firstVisibleDay)
                        {
                            // The selection is rebuilt around the new first day; the current first
                            // visible day is passed as the date being replaced.
                            this.SelectedDateRanges.ExchangeDates(newFirstVisibleDay, VisibleDays.FirstVisibleDay.Date);
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (groupingStyle == DayViewGroupingStyle.OwnerWithinDate)
                        {
                            GroupScrollPosition++;
                        }
                        else
                        {
                            ColumnScrollPosition++;
                        }
                    }
                }
                else
                {
                    if (needToReloadVisibleDays)
                    {
                        // Mirror of the forward case: the search starts at the current first
                        // visible day and looks backward for the closest selectable date to end
                        // the new range.
                        lastVisibleDay = VisibleDays.FirstVisibleDay.Date;
                        DateTime oldLastVisibleDay = lastVisibleDay.Date;
                        DateTime newLastVisibleDay;
                        newLastVisibleDay = this.GetNearestEnabledDate(oldLastVisibleDay, false).Date;

                        if (newLastVisibleDay != oldLastVisibleDay)
                        {
                            this.SelectedDateRanges.ExchangeDates(newLastVisibleDay, VisibleDays.LastVisibleDay.Date);
                        }
                        else
                        {
                            // No earlier selectable date exists, so nothing changes and no reload
                            // or repaint happens.
                            return;
                        }
                    }
                    else
                    {
                        if (groupingStyle == DayViewGroupingStyle.OwnerWithinDate)
                        {
                            GroupScrollPosition--;
                        }
                        else
                        {
                            ColumnScrollPosition--;
                        }
                    }
                }
            }
            finally
            {
                this.selectedDaysChangeTriggeredInternally = false;
            }

            // A reload rebuilds the days from the new selection; otherwise only the scroll
            // position moved, so the in-place editor is ended and child elements are dirtied and
            // invalidated to redraw at the new offset.
            if (needToReloadVisibleDays)
            {
                this.ReloadVisibleDays(verifySelectedTimeSlotRange, updateUI);
            }
            else if (updateUI)
            {
                this.InPlaceApptEditManager.EndCurrentEdit(true, false);
                ((UltraDayViewUIElement)this.ControlUIElement).DirtyChildElements(false);
                ((UltraDayViewUIElement)this.ControlUIElement).Invalidate(true);
            }

            // Forces an immediate repaint only when the control is not in the middle of
            // initialization or a batched update.
            if (updateUI && !this.IsInitializing && !this.IsUpdating)
                this.Update();
        }
		#endregion // ScrollVisibleDays

            #region Private Methods

                #region GetNearestEnabledDate
        /// <summary>
        /// Returns the selectable date closest to the given date, searching forward or backward;
        /// candidateDay starts as the input date and is handed by ref to CalendarInfo, which may
        /// replace it.
        /// </summary>
        private DateTime GetNearestEnabledDate(DateTime date, bool directionForward)
        {
            DateTime candidateDay = date;
            // Forward maps to ClosestDayToReturn.MaxDate and backward to MinDate.
            this.CalendarInfo.GetClosestSelectableDate(date, directionForward ? ClosestDayToReturn.MaxDate : ClosestDayToReturn.MinDate, ref candidateDay);
            return candidateDay;
        }

		#endregion // GetNearestEnabledDate

                #region ResizeAppointment
        /// <summary>
        /// Called as the pointer reaches a time slot during a drag-resize; converts the slot into a
        /// new end time (resizing from the bottom) or start time (resizing from the top), asks
        /// listeners via events, and applies or cancels the change.
        /// </summary>
        private void ResizeAppointment(SelectableTimeSlot selectableTimeSlot)
        {
            // Does nothing unless a resize is in progress in AppointmentResizeData.
            if (!this.AppointmentResizeData.Resizing)
                return;

            int totalTimeSlotsSpanned;

            int timeSlotOverallPosition = selectableTimeSlot.OverallPosition;

            // Signed count of slots between the pivot and the slot under the pointer; with pivot
            // at overall position 10 and pointer at 13 this is 3, and at 8 it is -2.
            totalTimeSlotsSpanned = timeSlotOverallPosition - this.AppointmentResizeData.PivotTimeSlotOverallPosition;

            // Events fire only when the pointer has reached a different slot count than last time,
            // so moving within one slot does not refire them.
            if (totalTimeSlotsSpanned != this.AppointmentResizeData.LastTotalTimeSlotsSpanned)
            {

                if (this.AppointmentResizeData.ResizingFromBottom)
                {
                    #region Resizing from Bottom

                    // The new end is one minute after the slot's EndDateTime; a slot whose end
                    // reads 9:59 gives an end of 10:00.
                    DateTime appTimeSlotEndDateTime = 
                        selectableTimeSlot.EndDateTime.AddMinutes(1);
                    // Unchanged end means there is nothing to resize; this return also leaves
                    // LastTotalTimeSlotsSpanned untouched.
                    if (appTimeSlotEndDateTime == this.AppointmentResizeData.Appointment.EndDateTime)
                        return;

                    // fire event to see if we can resize
                    BeforeAppointmentResizedEventArgs before = new BeforeAppointmentResizedEventArgs(
                        this.AppointmentResizeData.Appointment,
                        this.AppointmentResizeData.OriginalAppointmentStartTime,
                        appTimeSlotEndDateTime);

                    // BeforeAppointmentResized carries the original start and the proposed end;
                    // setting Cancel skips the change but LastTotalTimeSlotsSpanned is still
                    // updated below.
                    this.FireEvent(DayViewEventIds.BeforeAppointmentResized, before);

                    if (before.Cancel == false)
                    {
                        // The AppointmentResizing event in the Moving phase gets the proposed end
                        // with seconds removed; a false result means a listener cancelled the
                        // resize.
                        bool resizeAppointment = this.FireAppointmentResizingHelper(
                            UltraCalendarInfo.RemoveSeconds(appTimeSlotEndDateTime),
                            AppointmentResizePhase.Moving, false);

                        if (resizeAppointment)
                        {
                            // Only after both events allow it is the appointment's end changed,
                            // followed by AfterAppointmentResized.
                            this.AppointmentResizeData.Appointment.EndDateTime =
                                appTimeSlotEndDateTime;
                            AppointmentEventArgs appEvent = new AppointmentEventArgs(
                                this.AppointmentResizeData.Appointment);
                            this.FireEvent(DayViewEventIds.AfterAppointmentResized, appEvent);
                        }
                        else
                        {
                            // A cancelled AppointmentResizing restores the original times and ends
                            // the whole resize, not just this step.
                            this.CancelAppointmentResize();
                        }
                    }
                    #endregion
                }
                else
                {
                    #region Resizing from Top

                    // The new start is the original start moved by whole slot intervals, with
                    // TimeSlotInterval cast to int used as minutes; for a 9:00 start, 30-minute
                    // slots and -2 slots, the start becomes 8:00.
                    DateTime appTimeSlotStartDateTime =
                        this.AppointmentResizeData.OriginalAppointmentStartTime.AddMinutes((int)this.TimeSlotInterval * totalTimeSlotsSpanned);

                    // Keeps the start from passing the original end; with an 11:00 end, 9:00
                    // start, 30-minute slots and +5 slots, 11:30 is clamped to 11:00.
                    if (appTimeSlotStartDateTime >= this.AppointmentResizeData.OriginalAppointmentEndTime)
                    {
                        appTimeSlotStartDateTime = this.AppointmentResizeData.OriginalAppointmentEndTime;
                    }

                    // Returns without firing events when the start would not change.
                    if (appTimeSlotStartDateTime == this.AppointmentResizeData.Appointment.StartDateTime)
                        return;

                    // fire event to see if we can resize
                    BeforeAppointmentResizedEventArgs before =
                        new BeforeAppointmentResizedEventArgs(
                        this.AppointmentResizeData.Appointment,
                        appTimeSlotStartDateTime,
                        this.AppointmentResizeData.OriginalAppointmentEndTime);

                    // BeforeAppointmentResized here carries the proposed start and the original
                    // end.
                    this.FireEvent(DayViewEventIds.BeforeAppointmentResized, before);

                    if (before.Cancel == false)
                    {
                        bool resizeAppointment =
                            this.FireAppointmentResizingHelper(
                            appTimeSlotStartDateTime,
                            AppointmentResizePhase.Moving, false);

                        if (resizeAppointment)
                        {
                            this.AppointmentResizeData.Appointment.StartDateTime =
                                appTimeSlotStartDateTime;

                            AppointmentEventArgs appEvent = new AppointmentEventArgs(
                                this.AppointmentResizeData.Appointment);
                            this.FireEvent(DayViewEventIds.AfterAppointmentResized, appEvent);
                        }
                        else
                        {
                            this.CancelAppointmentResize();
                        }
                    }
                    #endregion
                }

                // Recorded so the next call with the same slot count skips all of the above.
                this.AppointmentResizeData.LastTotalTimeSlotsSpanned = totalTimeSlotsSpanned;
            }
        }

		/// <summary>
		/// Fires AppointmentResizing for either a timed appointment (AppointmentResizeData) or an
		/// all-day event (allDayEventResizeInfo) and returns true unless a listener set Cancel.
		/// </summary>
		internal bool FireAppointmentResizingHelper(  DateTime newDateTime, AppointmentResizePhase phase, bool allDayEvent )
		{
			Appointment appointmentBeingResized = null;
			bool resizeFromBottom = false;
			DateTime origDateTime = DateTime.MinValue;


			// For all-day events a right-side resize is treated like resizing from the bottom, so
			// it adjusts the end time.
			if ( allDayEvent )
			{
				// No all-day resize in progress means there is nothing to report, so the resize is
				// treated as not allowed.
				if ( this.allDayEventResizeInfo == null )
					return false;
						
				appointmentBeingResized = this.allDayEventResizeInfo.AppointmentBeingResized;				
				resizeFromBottom = this.allDayEventResizeInfo.IsRightResize;
				origDateTime = resizeFromBottom ? this.allDayEventResizeInfo.originalEndDateTime : this.allDayEventResizeInfo.originalStartDateTime;
			}
			else
			{
				AppointmentResizeData arData = this.AppointmentResizeData;

				appointmentBeingResized = arData.Appointment;				
				resizeFromBottom = arData.ResizingFromBottom;
				origDateTime = resizeFromBottom ? arData.OriginalAppointmentEndTime : arData.OriginalAppointmentStartTime;
			}

			
			// The event reports the original value of whichever edge is moving and the proposed
			// new value.
			AppointmentResizeType type = resizeFromBottom ? AppointmentResizeType.AdjustEndDateTime : AppointmentResizeType.AdjustStartDateTime;
			AppointmentResizingEventArgs e =
				new AppointmentResizingEventArgs(
				phase,
				appointmentBeingResized,
				type,
				origDateTime,
				newDateTime);

			this.FireEvent( ControlWithActivityBaseEventIds.AppointmentResizing, e );

			if ( e.Cancel == false )
			{
				// When not cancelled, the Beginning phase applies the selection action chosen in
				// the event args, and the Moving phase marks the resize as having moved; other
				// phases do nothing extra here.
				switch ( phase )
				{
					case( AppointmentResizePhase.Beginning ):
						this.SelectOnAppointmentResizingHelper( appointmentBeingResized, e.SelectionAction );
						break;

					case( AppointmentResizePhase.Moving ):
						if ( allDayEvent )
							this.allDayEventResizeInfo.wasMoved = true;
						else
							this.AppointmentResizeData.WasMoved = true;
						
						break;
				}
			}

			// we need to tell our caller if we were cancelled
			return !e.Cancel;
		}

        /// <summary>
        /// Puts the appointment back to the start and end captured when the resize began, then ends
        /// the resize state.
        /// </summary>
        private void CancelAppointmentResize()
        {
            AppointmentResizeData arData = this.AppointmentResizeData;

            Appointment app = arData.Appointment;
            app.StartDateTime = arData.OriginalAppointmentStartTime;
            app.EndDateTime = arData.OriginalAppointmentEndTime;

            // end of resize
            arData.EndResize();
        }
		#endregion // ResizeAppointment

                #region GetAppointmentUIElementFromPoint
        /// <summary>
        /// Hit-tests the point and walks up the parent chain from the hit element, returning the
        /// first appointment element or all-day event element that represents an appointment;
        /// returns null when nothing is hit or no such ancestor exists.
        /// </summary>
        private UIElement GetAppointmentUIElementFromPoint(Point point)
        {
            UIElement tempElement = ((UltraDayViewUIElement)this.ControlUIElement).ElementFromPoint(point);

            if (tempElement != null)
            {
                // Checking ancestors lets a hit on text or an image inside an appointment still
                // resolve to the appointment element.
                for (UIElement currentElement = tempElement; currentElement != null; currentElement = currentElement.Parent)
                {
                    if (currentElement is AppointmentUIElement)
                        return currentElement;

                    if ((currentElement is AllDayEventUIElement) && (((AllDayEventUIElement)currentElement).IsAppointment))
                        return currentElement;
                }
            }

            return null;
        }

		#endregion // GetAppointmentUIElementFromPoint

                #region GetTimeSlotUIElementFromPoint
        /// <summary>
        /// Same hit-test and parent walk as above, but returns the nearest TimeSlotUIElement
        /// ancestor, or null.
        /// </summary>
        private TimeSlotUIElement GetTimeSlotUIElementFromPoint(Point point)
        {
            UIElement tempElement = ((UltraDayViewUIElement)this.ControlUIElement).ElementFromPoint(point);

            if (tempElement != null)
            {
                for (UIElement currentElement = tempElement; currentElement != null; currentElement = currentElement.Parent)
                {
                    if (currentElement is TimeSlotUIElement)
                    {
                        return (TimeSlotUIElement)currentElement;
                    }
                }
            }

            return null;
        }

		#endregion // GetTimeSlotUIElementFromPoint

                #region VerifyColumnGroupScrollPositions
        /// <summary>
        /// Clamps the stored column and group scroll positions so they do not exceed the largest
        /// start that still fills the view; it writes the backing fields directly.
        /// </summary>
        private void VerifyColumnGroupScrollPositions()
        {
            int inViewColumnCount = this.InViewColumnCount;
            int logicalColumnCount = this.LogicalColumnCount;
            int logicalGroupCount = this.LogicalGroupCount;

            // When columns scroll across groups or there is only one group, grouping does not
            // limit scrolling: the group position is reset to 0 and the column position is capped
            // at total minus visible columns, e.g. 14 logical and 5 visible columns give a cap of
            // 9.
            if (this.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups ||
                logicalGroupCount == 1)
            {
                this.groupScrollPosition = 0;
                this.columnScrollPosition = Math.Min(this.columnScrollPosition, logicalColumnCount - inViewColumnCount);

                return;
            }

            // if we're here, then we need to verify group and column scroll positions

            int numOfColumnsPerGroup = inViewColumnCount / this.InViewGroupCount;
            // Logical columns divided by logical groups, i.e. columns within one group; integer
            // division truncates.
            int totalColumnsForAllGroups = logicalColumnCount / logicalGroupCount;


            // For 3 groups of 7 columns (21 logical) with 2 groups and 10 columns in view, 5
            // columns per group are visible, so the group position is capped at 1 and the column
            // position at 2.
            this.groupScrollPosition = Math.Min(this.groupScrollPosition, logicalGroupCount - this.InViewGroupCount);
            this.columnScrollPosition = Math.Min(this.columnScrollPosition, totalColumnsForAllGroups - numOfColumnsPerGroup);
        }
		#endregion // VerifyColumnGroupScrollPositions

                #region ResolveTimeSlotDescriptorAppearance

        /// <summary>
        /// Fills the requested appearance properties for the time slot descriptor area: application
        /// style and control appearance layers first, then defaults for anything still requested
        /// and unset.
        /// </summary>
        internal void ResolveTimeSlotDescriptorAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
			bool useStyleBefore = false;
			bool useControlInfo = true;
			bool useStyleAfter = false;
			UIRole role = null;
			RoleState state = RoleState.Normal;


			// Without a day view role, only the control's own time slot descriptor appearance is
			// consulted and both style passes are skipped.
			UltraDayViewRole dayViewRole = this.ComponentRole as UltraDayViewRole;
			if (dayViewRole != null)
			{
				ResolutionOrderInfo order = dayViewRole.GetResolutionOrderInfo();
				useStyleBefore = order.UseStyleBefore;
				useControlInfo = order.UseControlInfo;
				useStyleAfter = order.UseStyleAfter;
				role = dayViewRole.GetRole(DayViewApplicationStylingRole.DayViewTimeSlotDescriptor);
			}

			// The role's resolution order decides whether the style is applied before the control
			// appearance, after it, or both.
			if (useStyleBefore)
				ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearanceData, ref requestedProps);

            if (useControlInfo && this.HasTimeSlotDescriptorAppearance)
                this.timeSlotDescriptorAppearanceHolder.Appearance.MergeData(ref appearanceData, ref requestedProps);

			if (useStyleAfter)
				ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearanceData, ref requestedProps);
                
            // Office 2007 view style takes its defaults from the default color scheme; scheme is
            // null otherwise and is only read in Office 2007 branches.
            bool isOffice2007ViewStyle = this.ViewStyleResolved == ViewStyle.Office2007;

            AppearancePropFlags requiredFlags;

            Outlook2007ColorScheme scheme = isOffice2007ViewStyle
                ? this.CalendarLook.Outlook2007ColorSchemes.DefaultScheme
                : null;

            // BorderColor
            requiredFlags = AppearancePropFlags.BorderColor;
            if (((requestedProps & requiredFlags) == requiredFlags) &&
                ((!appearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))))        // If not set - use default...
            {
                appearanceData.BorderColor = isOffice2007ViewStyle
                    ? scheme.ControlBorderColor
                    : SystemColors.ControlDark;

                // XOR clears the bit here because the if already checked it was set; clearing it
                // marks the property as resolved.
                requestedProps ^= requiredFlags;
            }

            // Only Office 2007 gives the descriptor text the scheme's border color; other view
            // styles leave ForeColor to the later default.
            if (isOffice2007ViewStyle)
            {
                // ForeColor
                requiredFlags = AppearancePropFlags.ForeColor;
                if (((requestedProps & requiredFlags) == requiredFlags) &&
                    ((!appearanceData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))))        // If not set - use default...
                {
                    appearanceData.ForeColor = scheme.ControlBorderColor;

                    requestedProps ^= requiredFlags;
                }
            }

            // These two flags are removed before ResolveControlAppearanceHelper runs, so that
            // helper never fills them for this area.
            if ((requestedProps & AppearancePropFlags.ImageBackground) != 0)
            {
                // This is handled in the base control.
                requestedProps &= ~AppearancePropFlags.ImageBackground;
            }

            if ((requestedProps & AppearancePropFlags.BackHatchStyle) != 0)
            {
                // This is handled in the base control.
                requestedProps &= ~AppearancePropFlags.BackHatchStyle;
            }

            // Lets the control-level appearance fill remaining properties before the
            // descriptor-specific defaults below.
            ResolveControlAppearanceHelper(ref appearanceData, ref requestedProps, this.ComponentRole as UltraDayViewRole);

            // BackColorAlpha
            requiredFlags = AppearancePropFlags.BackColorAlpha;
            // The alpha default is applied only when BackColor is also still requested and unset,
            // so an explicitly chosen back color keeps its own alpha setting.
            if ((requestedProps & requiredFlags) == requiredFlags &&
                !appearanceData.HasPropertyBeenSet(requiredFlags) &&
                (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor &&
                !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearanceData.BackColorAlpha = Alpha.UseAlphaLevel;

                requestedProps ^= requiredFlags;
            }

            // BackColor
            requiredFlags = AppearancePropFlags.BackColor;
            if ((requestedProps & requiredFlags) == requiredFlags &&
                  !appearanceData.HasPropertyBeenSet(requiredFlags))        // If not set - use default...
            {
                // If reading the control's BackColor throws, the system control color is used
                // instead; ForeColor below follows the same pattern.
                try
                {
                    appearanceData.BackColor = this.BackColor;
                }
                catch
                {
                    appearanceData.BackColor = SystemColors.Control;
                }

                requestedProps ^= requiredFlags;
            }

            // ForeColor
            requiredFlags = AppearancePropFlags.ForeColor;
            if ((requestedProps & requiredFlags) == requiredFlags &&
                  !appearanceData.HasPropertyBeenSet(requiredFlags))        // If not set - use default...
            {
                try
                {
                    appearanceData.ForeColor = this.ForeColor;
                }
                catch
                {
                    appearanceData.ForeColor = SystemColors.ControlText;
                }
                requestedProps ^= requiredFlags;
            }

            // FontName
            requiredFlags = AppearancePropFlags.FontName;
            // The remaining font properties default to the TimeSlotDescriptorUIElement large-font
            // constants.
            if (((requestedProps & requiredFlags) == requiredFlags) &&
                (!appearanceData.HasPropertyBeenSet(requiredFlags)))        // If not set - use default...
            {
                appearanceData.FontData.Name = TimeSlotDescriptorUIElement.LARGE_FONT_NAME;
                requestedProps ^= requiredFlags;
            }

            // FontSizeInPoint
            requiredFlags = AppearancePropFlags.FontSizeInPoints;
            if (((requestedProps & requiredFlags) == requiredFlags) &&
                (!appearanceData.HasPropertyBeenSet(requiredFlags)))        // If not set - use default...
            {
                appearanceData.FontData.SizeInPoints = TimeSlotDescriptorUIElement.LARGE_FONT_SIZE;
                requestedProps ^= requiredFlags;
            }

            // FontBold
            requiredFlags = AppearancePropFlags.FontBold;
            if (((requestedProps & requiredFlags) == requiredFlags) &&
                (!appearanceData.HasPropertyBeenSet(requiredFlags)))        // If not set - use default...
            {
                appearanceData.FontData.Bold = TimeSlotDescriptorUIElement.LARGE_FONT_BOLD;
                requestedProps ^= requiredFlags;
            }

            // FontItalic
            requiredFlags = AppearancePropFlags.FontItalic;
            if (((requestedProps & requiredFlags) == requiredFlags) &&
                (!appearanceData.HasPropertyBeenSet(requiredFlags)))        // If not set - use default...
            {
                appearanceData.FontData.Italic = TimeSlotDescriptorUIElement.LARGE_FONT_ITALIC;

                requestedProps ^= requiredFlags;
            }

            // FontStrikeOut
            requiredFlags = AppearancePropFlags.FontStrikeout;
            if (((requestedProps & requiredFlags) == requiredFlags) &&
                (!appearanceData.HasPropertyBeenSet(requiredFlags)))        // If not set - use default...
            {
                appearanceData.FontData.Strikeout = TimeSlotDescriptorUIElement.LARGE_FONT_STRIKEOUT;
                requestedProps ^= requiredFlags;
            }

            // FontUnderLine
            requiredFlags = AppearancePropFlags.FontUnderline;
            if (((requestedProps & requiredFlags) == requiredFlags) &&
                (!appearanceData.HasPropertyBeenSet(requiredFlags)))        // If not set - use default...
            {
                appearanceData.FontData.Underline = TimeSlotDescriptorUIElement.LARGE_FONT_UNDERLINE;
                requestedProps ^= requiredFlags;
            }
        }
	
		#endregion // ResolveTimeSlotDescriptorAppearance

                #region ResolveAppointmentAppearance

        #region BR27490

        /// <summary>
        /// Resolves the appointment appearance object.
        /// </summary>
        /// <param name="appointment">Appointment whose appearance you want to resolve.</param>
        /// <param name="appearance">Appearance object.</param>
        /// <param name="requestedProps">The requested properties.</param>
        /// <param name="isClickToAddIndicator">True if the appointment is the drawing with a ClickToAddIndicator border.</param>
        /// <param name="isSelected">If true, the appointment is considered selected.</param>
        internal void ResolveAppointmentAppearance(Appointment appointment,
            ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isClickToAddIndicator, bool isSelected)
        {
            // An appointment in edit mode gets the Edited layer, a selected one the Selected
            // layer, then the appointment's own appearance and the Normal layer; each layer is
            // consulted in that order before defaults fill what is left.
            bool inEdit = EditorInfoProvider.IsActivityInEditMode(appointment);
            UltraCalendarLook look = this.CalendarLook;
            UltraDayViewRole dayViewRole = this.ComponentRole as UltraDayViewRole;
            bool useStyleBefore = false;
            bool useControlInfo = true;
            bool useStyleAfter = false;
            UIRole role = null;
            RoleState state = RoleState.Normal;

            if (dayViewRole != null)
            {
                ResolutionOrderInfo order = dayViewRole.GetResolutionOrderInfo();
                useStyleBefore = order.UseStyleBefore;
                useControlInfo = order.UseControlInfo;
                useStyleAfter = order.UseStyleAfter;

                role = dayViewRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleAppointment);
            }

            // When printing with a positive print font size, that size is set first and its flag
            // removed, so no later layer or default changes it.
            if (this.IsPrint && printTimeSlotFontSize > 0 && ((requestedProps & AppearancePropFlags.FontSizeInPoints) != 0))
            {
                appearance.FontData.SizeInPoints = this.printTimeSlotFontSize;
                requestedProps &= ~AppearancePropFlags.FontSizeInPoints;
            }

            bool isOffice2007ViewStyle = this.ViewStyleResolved == ViewStyle.Office2007;

            // Office 2007 forces left text alignment early, before any layer is consulted, unless
            // it was already set.
            if (isOffice2007ViewStyle && (requestedProps & AppearancePropFlags.TextHAlign) == AppearancePropFlags.TextHAlign && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
            {
                appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            // Edit state uses the control's EditAppearance as the control-level layer.
            if (inEdit)
            {
                state = RoleState.Edited;

                if (useStyleBefore)
                    ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);

                if (useControlInfo && this.HasEditAppearance)
                    this.EditAppearance.MergeData(ref appearance, ref requestedProps);

                if (useStyleAfter)
                    ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);
            }

            // Selected state uses the calendar look's SelectedAppointmentAppearance; callers
            // decide isSelected, e.g. the override below honours HideSelection.
            if (isSelected)
            {
                state = RoleState.Selected;

                if (useStyleBefore)
                    ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);

                if (useControlInfo && look.HasSelectedAppointmentAppearance)
                    look.SelectedAppointmentAppearance.MergeData(ref appearance, ref requestedProps);

                if (useStyleAfter)
                    ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);
            }

            // The appointment's own appearance is resolved only when the resolution order allows
            // control information.
            if (useControlInfo)
                appointment.ResolveAppearance(ref appearance, ref requestedProps);

            state = RoleState.Normal;

            if (useStyleBefore)
                ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);

            // The Normal layer merges the calendar look's AppointmentAppearance between the two
            // style passes.
            if (look.HasAppointmentAppearance)
            {
                if (useControlInfo && look.HasAppointmentAppearance)
                    look.AppointmentAppearance.MergeData(ref appearance, ref requestedProps);
            }

            if (useStyleAfter)
                ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);

            AppearancePropFlags requiredFlags = AppearancePropFlags.None;

            Outlook2007ColorSchemeCollection colorSchemes = isOffice2007ViewStyle
                ? look.Outlook2007ColorSchemes
                : null;

            // With any grouping other than NoGrouping, the owner's resolved Office 2007 color
            // scheme is used; with no grouping or no owner, the default scheme is used.
            bool groupByOwner = this.GroupingStyle != DayViewGroupingStyle.NoGrouping;

            Owner ownerToFetchColorSchemeFor = groupByOwner ? appointment.Owner : null;

            Outlook2007ColorScheme scheme = isOffice2007ViewStyle
                ? (ownerToFetchColorSchemeFor != null
                    ? ownerToFetchColorSchemeFor.GetResolvedOutlook2007ColorScheme(colorSchemes)
                    : colorSchemes.DefaultScheme)
                : null;

            // BackColor
            requiredFlags = AppearancePropFlags.BackColor;
            if ((requestedProps & requiredFlags) == requiredFlags &&
                !appearance.HasPropertyBeenSet(requiredFlags))        // If not set - use default...
            {
                appearance.BackColor = isOffice2007ViewStyle
                    ? scheme.AppointmentBackColor
                    : SystemColors.Window;

                requestedProps ^= requiredFlags;
            }

            if (isOffice2007ViewStyle)
            {
                // BackColor2
                requiredFlags = AppearancePropFlags.BackColor2;
                if ((requestedProps & requiredFlags) == requiredFlags &&
                    !appearance.HasPropertyBeenSet(requiredFlags))        // If not set - use default...
                {
                    appearance.BackColor2 = scheme.AppointmentBackColor2;
                    requestedProps ^= requiredFlags;
                }
            }

            // BorderColor
            requiredFlags = AppearancePropFlags.BorderColor;
            if ((requestedProps & requiredFlags) == requiredFlags &&
                  !appearance.HasPropertyBeenSet(requiredFlags))     // If not set - use default...
            {
                // In Office 2007 a selected appointment's default border is black; otherwise it is
                // the scheme's appointment border color; other view styles use the window text
                // color.
                appearance.BorderColor = isOffice2007ViewStyle ?
                    (isSelected ? Color.Black : scheme.AppointmentBorderColor) : 
                    SystemColors.WindowText;

                requestedProps ^= requiredFlags;
            }

            if (isOffice2007ViewStyle)
            {
                // BackGradientStyle
                requiredFlags = AppearancePropFlags.BackGradientStyle;
                if ((requestedProps & requiredFlags) == requiredFlags &&
                    !appearance.HasPropertyBeenSet(requiredFlags))     // If not set - use default...
                {
                    // While editing, Office 2007 drops the vertical gradient so the edit area has
                    // no gradient by default.
                    appearance.BackGradientStyle = inEdit ? GradientStyle.None : GradientStyle.Vertical;
                    requestedProps ^= requiredFlags;
                }
            }

            // TextHAlign
            requiredFlags = AppearancePropFlags.TextHAlign;
            if ((requestedProps & requiredFlags) == requiredFlags &&
                  !appearance.HasPropertyBeenSet(requiredFlags))     // If not set - use default...
            {
                appearance.TextHAlign = HAlign.Left;
                requestedProps ^= requiredFlags;
            }

            // TextVAlign
            requiredFlags = AppearancePropFlags.TextVAlign;
            if ((requestedProps & requiredFlags) == requiredFlags &&
                !appearance.HasPropertyBeenSet(requiredFlags))     // If not set - use default...
            {
                // In Office 2007, an appointment spanning several time slots has its text at the
                // top, while a single-slot one is vertically centered.
                if ( isOffice2007ViewStyle )
                {
                    bool isOccupiesMultipleTimeSlots = SpansMultipleTimeSlots(appointment, this.TimeSlotInterval);
                    appearance.TextVAlign = isOccupiesMultipleTimeSlots ? VAlign.Top : VAlign.Middle;
                }
                else
                {
                    appearance.TextVAlign = VAlign.Top;
                }
                requestedProps ^= requiredFlags;
            }

            // ImageHAlign
            requiredFlags = AppearancePropFlags.ImageHAlign;
            if ((requestedProps & requiredFlags) == requiredFlags &&
                  !appearance.HasPropertyBeenSet(requiredFlags))     // If not set - use default...
            {
                appearance.ImageHAlign = Infragistics.Win.HAlign.Left;
                requestedProps ^= requiredFlags;
            }

            // ImageVAlign
            requiredFlags = AppearancePropFlags.ImageVAlign;
            if ((requestedProps & requiredFlags) == requiredFlags &&
                  !appearance.HasPropertyBeenSet(requiredFlags))     // If not set - use default...
            {
                appearance.ImageVAlign = VAlign.Top;
                requestedProps ^= requiredFlags;
            }

            // ImageBackground
            requiredFlags = AppearancePropFlags.ImageBackground;
            if ((requestedProps & requiredFlags) == requiredFlags &&
                  !appearance.HasPropertyBeenSet(requiredFlags))     // If not set - use default...
            {
                appearance.ImageBackground = null;
                requestedProps ^= requiredFlags;
            }

            // FontBold
            if (isOffice2007ViewStyle && (requestedProps & AppearancePropFlags.FontBold) == AppearancePropFlags.FontBold &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold))      // If not set - use default...
            {
                appearance.FontData.Bold = DefaultableBoolean.True;
                requestedProps ^= AppearancePropFlags.FontBold;
            }

            // BackHatchStyle
            requiredFlags = AppearancePropFlags.BackHatchStyle;
            // BackHatchStyle is marked resolved without assigning a value, so
            // ResolveControlAppearanceHelper does not fill it.
            if ((requestedProps & requiredFlags) == requiredFlags &&
                !appearance.HasPropertyBeenSet(requiredFlags))        // If not set - use default...
            {
                requestedProps ^= requiredFlags;
            }

            // Runs after the appointment-specific defaults above and before the font and fore
            // color defaults below, so those later defaults apply only where the helper left
            // properties unset.
            ResolveControlAppearanceHelper(ref appearance, ref requestedProps, dayViewRole);

            // FontName
            requiredFlags = AppearancePropFlags.FontName;
            if (((requestedProps & requiredFlags) == requiredFlags) &&
                (!appearance.HasPropertyBeenSet(requiredFlags)))        // If not set - use default...
            {
                appearance.FontData.Name = AppointmentUIElement.FONT_NAME;
                requestedProps ^= requiredFlags;
            }

            // FontSizeInPoint
            requiredFlags = AppearancePropFlags.FontSizeInPoints;
            if (((requestedProps & requiredFlags) == requiredFlags) &&
                (!appearance.HasPropertyBeenSet(requiredFlags)))        // If not set - use default...
            {
                appearance.FontData.SizeInPoints = AppointmentUIElement.FONT_SIZE;
                requestedProps ^= requiredFlags;
            }

            // ForeColor
            requiredFlags = AppearancePropFlags.ForeColor;
            if ((requestedProps & requiredFlags) == requiredFlags &&
                  !appearance.HasPropertyBeenSet(requiredFlags))        // If not set - use default...
            {
                appearance.ForeColor = SystemColors.WindowText;
                requestedProps ^= requiredFlags;
            }

            // TextTrimming
            requiredFlags = AppearancePropFlags.TextTrimming;
            // Ellipsis trimming is a default only in Office 2007; otherwise the flag stays
            // requested.
            if ((requestedProps & requiredFlags) == requiredFlags &&
                !appearance.HasPropertyBeenSet(requiredFlags))        // If not set - use default...
            {
                if (isOffice2007ViewStyle)
                {
                    appearance.TextTrimming = TextTrimming.EllipsisCharacter;

                    requestedProps ^= requiredFlags;
                }
            }

            // For an appointment being edited, the resolved font is passed to the in-place edit
            // manager with the editor's element, or null when there is no editor, to keep the text
            // fitting the editor.
            if (inEdit)
			{
				EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor(appointment);
				EmbeddableUIElementBase elementBeingEdited = editor != null ? editor.ElementBeingEdited : null;
				this.InPlaceApptEditManager.EnsureFontFitsInEditor(ref appearance, elementBeingEdited);
			}
        }
        #endregion // BR27490

        /// <summary>
        /// Derives the selected state from the appointment, treating it as unselected whenever
        /// HideSelection is on, and delegates to the five-argument overload.
        /// </summary>
        protected internal override void ResolveAppointmentAppearance(
            Appointment appointment, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isClickToAddIndicator)
        {
            #region BR27490

            bool isSelected = !this.HideSelection && appointment.IsSelected;
            this.ResolveAppointmentAppearance(appointment, ref appearance, ref requestedProps, 
                isClickToAddIndicator, isSelected);
            #endregion // BR27490
        }

        /// <summary>
        /// Convenience overload that forwards with true for includeEditAppearance.
        /// </summary>
        internal void ResolveAllDayEventAppearance(object allDayEvent, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.ResolveAllDayEventAppearance(allDayEvent, ref appearance, ref requestedProps, true);
        }

        /// <summary>
        /// Forwards to the five-argument overload with a local flags variable that is not read
        /// afterward.
        /// </summary>
        internal void ResolveAllDayEventAppearance(object allDayEvent, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool includeEditAppearance)
        {
            AppearancePropFlags unused = AppearancePropFlags.None;
            this.ResolveAllDayEventAppearance(allDayEvent, ref appearance, ref requestedProps, true, ref unused);
        }
        #endregion  // ResolveAppointmentAppearance

		#endregion // Private Methods

		#endregion // Methods
	}
	#endregion // UltraDayView
}
