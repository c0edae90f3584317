/*
 * Drives the interactive dragging of a task in a Gantt timeline, changing its start, duration,
 * deadline or percent complete. StartDrag copies the task's current values into a TaskDragInfo,
 * runs the Beginning phase, then installs this manager as the task's PropertyOverride and listens
 * for Escape. Each ProcessDragMove snaps the cursor to a TimeSlot and runs TaskDragHelper, which
 * changes only the pending values in TaskDragInfo. While the override is installed, the
 * ITaskPropertyOverride members hand those pending values to the task for display. ProcessDragEnd
 * either discards them through EndDrag(true) or writes them into the task through ApplyChanges,
 * and Reset clears all per-drag state in both cases. NeedsDragScrollHorizontal and
 * DoHorizontalDragScroll handle scrolling while the cursor sits in a 16-pixel band at either edge
 * of the task area.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics;

namespace Infragistics.Win.UltraWinGanttView
{
    /// <summary>
    /// While assigned to Task.PropertyOverride, this object supplies the task's pending dragged
    /// values through the ITaskPropertyOverride members, so the bar is drawn at its dragged
    /// position before anything is committed.
    /// </summary>
    internal class TaskDragManager : Infragistics.Win.UltraWinSchedule.ITaskPropertyOverride
    {
        /// <summary>
        /// Pixel width of the band inside each horizontal edge of the task area that triggers drag
        /// scrolling; the task area bounds are shrunk by this amount on both sides.
        /// </summary>
        private const int DragScrollAreaWidth = 16;
        private UltraGanttView                          control;
        private TaskSelectableItem                      item;
        private TaskDragInfo                            taskDragInfo;
        /// <summary>
        /// Slot most recently applied during the Moving phase; moves that stay inside it are
        /// ignored, and it is the slot replayed by the Ending phase.
        /// </summary>
        private TimeSlot                                lastSlot    = TimeSlot.Empty;
        private TimeSlot                                initialSlot = TimeSlot.Empty;
        /// <summary>
        /// Set once a Moving phase gets past the same-slot check; it decides whether Ending commits
        /// and fires events and whether EndDrag sends ModifyDates.
        /// </summary>
        private bool                                    dragMoved;
        /// <summary>
        /// Becomes true only after the Beginning phase runs without its event being canceled;
        /// ProcessDragMove and ProcessDragEnd do nothing while it is false.
        /// </summary>
        private bool                                    isDragging;
        private TimeSpan                                dragPointOffset = TimeSpan.Zero;
        /// <summary>
        /// Cached snap increment: null means not yet computed. Reset clears it, and the dragging
        /// event's arguments can replace it during a drag.
        /// </summary>
        private TimeSpan?								dragIncrement = null;

        #region Constructor

        internal TaskDragManager(UltraGanttView control)
        {
            this.control    = control;
        }
        #endregion //Constructor

        #region Properties

            #region Item

        /// <summary>
        /// Null outside a drag, because Reset clears it.
        /// </summary>
        internal TaskSelectableItem Item 
        {
            get 
            {
                return this.item;
            }
        }
            #endregion //Item

            #region IsDragging

        internal bool IsDragging 
        {
            get 
            {
                return this.isDragging;
            }
        }
            #endregion //IsDragging

            #region DragIncrement

        /// <summary>
        /// Snap step for cursor positions. It is zero unless the timeline uses proportional task
        /// positioning, and a zero step makes TimeSlot use whole time-slot elements. Otherwise it
        /// is computed once per drag and then cached: the positive TaskDragIncrement if one is set,
        /// else a value derived from the primary interval's resolution.
        /// </summary>
        public TimeSpan DragIncrement
        {
            get
            {
                Infragistics.Win.UltraWinGanttView.Timeline timeline = this.control.TimelineSettings;
                if (timeline == null || timeline.TaskPositioning != UltraWinSchedule.TimelineTaskPositioning.Proportional)
                    return TimeSpan.Zero;

                if (this.dragIncrement == null)
                {
                    // A zero or negative configured increment counts as unset and falls through to
                    // CalculateDragIncrement.
                    TimeSpan increment = timeline.TaskDragIncrement;
                    if (increment > TimeSpan.Zero)
                        this.dragIncrement = increment;
                    else
                    {
                        this.dragIncrement = this.CalculateDragIncrement(timeline);
                    }
                }
                // Caps the increment at one primary-interval column, so a snapped slot never spans
                // more than a column; for example, a 2-hour setting on an hourly scale becomes 1
                // hour. The cap is checked on every read, including after the event replaces the
                // cached value.
                if (this.dragIncrement > timeline.PrimaryInterval.NormalSpan)
                    this.dragIncrement = timeline.PrimaryInterval.NormalSpan;

                return this.dragIncrement.Value;
            }
        }

        /// <summary>
        /// Picks a default snap step from the primary interval's resolution: a week for a quarter
        /// scale, a day for week and month scales, an hour for a day scale and 15 minutes for an
        /// hour scale.
        /// </summary>
        private TimeSpan CalculateDragIncrement(UltraWinGanttView.Timeline timeline)
        {
            UltraWinSchedule.DateTimeInterval primaryInterval = timeline.PrimaryInterval;
            UltraWinSchedule.TimeScaleResolution resolution   = primaryInterval.TimeScaleResolution;
            switch (resolution)
            {
                case Infragistics.Win.UltraWinSchedule.TimeScaleResolution.Quarter:
                    return TimeSpan.FromDays(7.0d);

                case Infragistics.Win.UltraWinSchedule.TimeScaleResolution.Week:
                case Infragistics.Win.UltraWinSchedule.TimeScaleResolution.Month:
                    return TimeSpan.FromDays(1.0d);

                case Infragistics.Win.UltraWinSchedule.TimeScaleResolution.Day:
                    return TimeSpan.FromHours(1.0d);

                case Infragistics.Win.UltraWinSchedule.TimeScaleResolution.Hour:
                    return TimeSpan.FromMinutes(15.0d);

                default:
                    // The cast truncates any fractional minutes of the column span.
                    int minutes = (int)primaryInterval.NormalSpan.TotalMinutes;
                    // Finer scales snap to a quarter of the column using integer division: a
                    // 30-minute column gives 30 / 4 = 7 minutes. Columns shorter than 10 minutes
                    // snap to 1 minute.
                    if (minutes >= 10)
                        return TimeSpan.FromMinutes(minutes / 4);

                    return TimeSpan.FromMinutes(1.0d);
            }
        }
            #endregion //DragIncrement

            #region PixelsPerMinute

        /// <summary>
        /// Horizontal pixels per minute of the primary interval. For example, a 60-pixel column for
        /// a one-hour interval gives 60 / 60 = 1.0; TimeSlot uses this to turn the increment into a
        /// pixel width.
        /// </summary>
        public double PixelsPerMinute
        {
            get
            {
                UltraWinGanttView.Timeline timeline      = this.control.TimelineSettings;
                int                       columnWidth   = timeline.ColumnWidthResolved;
                int                       totalMinutes  = (int)timeline.PrimaryInterval.NormalSpan.TotalMinutes;

                // An interval with no whole minutes returns 0 instead of dividing by zero.
                if (totalMinutes <= 0)
                    return 0.0d;

                return (double)columnWidth / totalMinutes;
            }
        }
            #endregion //PixelsPerMinute

        #endregion // Properties

        #region Methods

            #region Private Methods

                #region TimeSlotElementFromPoint
        /// <summary>
        /// Hit-tests the timeline for the time slot under the cursor. When nothing is hit but the
        /// cursor lies in a left or right scroll band, it returns the first or last time slot of
        /// the task area, so a drag past the visible edge clamps to the edge column; otherwise it
        /// returns null.
        /// </summary>
        private UltraWinSchedule.TimelineView.TimeSlotUIElement TimeSlotElementFromPoint(Point cursorPos)
        {
            UltraWinSchedule.TimelineView.TimeSlotUIElement timeSlotElement = null;

            // first try the item from the pos
            this.control.DateTimeFromPoint(cursorPos, out timeSlotElement);

            // if still null, use first or last timeslot if cursor is to the left/right
            // this could be done if external drag scrolling found that its reached the start/end of range
            if (timeSlotElement == null)
            {
                bool    dragScrolled    = false,
                        inLeft          = false,
                        inRight         = false;
                int     delta           = 0,
                        timerInterval;
                UltraWinGanttView.UIElements.TaskAreaUIElement taskAreaElem = null;

                // Uses the six-output overload because it also needs the task area element, in
                // order to read its first and last slots.
                this.NeedsDragScrollHorizontal(cursorPos, out inLeft, out inRight, out delta, out timerInterval, out taskAreaElem);
                dragScrolled = inLeft || inRight;

                if (dragScrolled)
                {
                    if (taskAreaElem != null)
                        timeSlotElement = inLeft ? taskAreaElem.FirstTimeSlot : taskAreaElem.LastTimeSlot;
                }
            }
            return timeSlotElement;
        }
                #endregion TimeSlotElementFromPoint

                #region NeedsDragScrollHorizontal
        
        
        /// <summary>
        /// Convenience overload for callers that only need to know whether to scroll and at what
        /// timer interval; the side flags and distance are discarded.
        /// </summary>
        internal bool NeedsDragScrollHorizontal(Point cursorPos, out int timerInterval)
        {
            bool[] outValue ;
            int divisionDistance;
            outValue = new bool[2]; 
            divisionDistance = 0;
            return NeedsDragScrollHorizontal(cursorPos, out outValue[0], out outValue[1], out divisionDistance, out timerInterval);
        
        }
        /// <summary>
        /// Overload that discards the task area element.
        /// </summary>
        internal bool NeedsDragScrollHorizontal(Point cursorPos, out bool inLeft, out bool inRight, out int delta, out int timerInterval)
        {
            UltraWinGanttView.UIElements.TaskAreaUIElement taskAreaElement = null;
            return NeedsDragScrollHorizontal(cursorPos, out inLeft, out inRight, out delta, out timerInterval, out taskAreaElement);
        }
        /// <summary>
        /// Finds whether the cursor is within DragScrollAreaWidth pixels of the task area's left or
        /// right edge, and outputs the side, a signed distance and a scroll timer interval. All
        /// outputs except the element are zero or false when there is no task area or no scroll is
        /// needed.
        /// </summary>
        internal bool NeedsDragScrollHorizontal(Point cursorPos, out bool inLeft, out bool inRight, out int delta, out int timerInterval, out UltraWinGanttView.UIElements.TaskAreaUIElement taskAreaElement)
        {
            inLeft          = inRight   = false;
            delta           = timerInterval = 0;

            UIElement mainElement = this.control.UIElement;
            taskAreaElement       = mainElement != null ? mainElement.GetDescendant(typeof(UltraWinGanttView.UIElements.TaskAreaUIElement)) as UltraWinGanttView.UIElements.TaskAreaUIElement : null;

            if (taskAreaElement == null)
                return false;

            UltraWinSchedule.TimelineView.TimeSlotUIElement firstTimeSlot = taskAreaElement.FirstTimeSlot;
            UltraWinSchedule.TimelineView.TimeSlotUIElement lastTimeSlot = taskAreaElement.LastTimeSlot;

            if (firstTimeSlot != null && lastTimeSlot != null)
            {
                // If the drag is on the left edge of the first time slot, or the right edge of the last time slot,
                // and the edge time slot is older or newer than the MinDate/MaxDate of the CalendarInfo, we should
                // not drag scroll, since the dates would be invalid.
                if ((cursorPos.X < firstTimeSlot.Rect.Right && IsOutsideMinMaxRange(firstTimeSlot.StartTime, firstTimeSlot))
                    || (cursorPos.X > lastTimeSlot.Rect.Left && IsOutsideMinMaxRange(lastTimeSlot.StartTime, lastTimeSlot)))
                {
                    // The side flags, delta and timer interval keep their reset values here, but
                    // taskAreaElement has already been assigned.
                    return false;
                }
            }

            // For example, a task area at X = 100 with width 500 shrinks to inner bounds 116 to
            // 584.
            Rectangle bounds  = taskAreaElement.Rect;
            bounds.Inflate(-DragScrollAreaWidth, 0);

            inLeft  = cursorPos.X < bounds.X;
            // The !inLeft test lets the left side win when the area is narrower than two bands, in
            // which case the shrunken width is negative and both tests could pass.
            inRight = !inLeft && cursorPos.X > bounds.Right;

            // Negative to the left and positive to the right, measured from the inner bounds:
            // cursor X 110 gives (116 - 110) * -1 = -6, and cursor X 590 gives 590 - 584 = 6.
            delta   = inLeft ? (bounds.X - cursorPos.X) * -1 : inRight ? cursorPos.X - bounds.Right : 0;

            // The scroll timer interval depends on how far into the band the cursor is, relative
            // to the inner width; it is zero whenever no scroll is needed.
            timerInterval = delta != 0 ? UltraWinSchedule.Timeline.TimelineScrollManagerBase.GetDragScrollTimerInterval(System.Windows.Forms.Orientation.Horizontal, bounds.Width, System.Math.Abs(delta)) : 0;

            return inLeft || inRight;
        }
                #endregion // NeedsDragScrollHorizontal

                #region DoHorizontalDragScroll

        /// <summary>
        /// Scrolls horizontally by the signed delta from NeedsDragScrollHorizontal, then dirties
        /// the view so elements are regenerated for the newly visible range.
        /// </summary>
        internal void DoHorizontalDragScroll(int delta)
        {
            GanttViewScrollManager scrollManager = this.control.ScrollManager;

            scrollManager.ProcessTaperedScroll( System.Windows.Forms.Orientation.Horizontal, 
                                                delta, 
                                                Infragistics.Win.UIActionNotification.UIAction.TaskDragScroll);
            
            scrollManager.DirtyView();
        }
                #endregion // DoHorizontalDragScroll

            #endregion // Private Methods

            #region Internal Methods

                #region ProcessDragMove
        /// <summary>
        /// Returns false when no drag is active or no time slot can be found under the cursor.
        /// Otherwise it snaps the position and runs the Moving phase, which also returns true for
        /// moves it ignores, such as staying in the same increment or falling outside the calendar
        /// range.
        /// </summary>
        internal bool ProcessDragMove(Point cursorPos)
        {
            if (!this.IsDragging)
                return false;

            UltraWinSchedule.TimelineView.TimeSlotUIElement timeSlotElement = 
                this.TimeSlotElementFromPoint(cursorPos);

            if (timeSlotElement == null)
                return false;

            // The cursor X picks the snap increment within the time slot element.
            TimeSlot timeSlot = new TimeSlot(this, timeSlotElement, cursorPos.X);

            return this.TaskDragHelper(TaskDragPhase.Moving, timeSlot, cursorPos.X);
        }
                #endregion // ProcessDragMove

                #region ProcessDragEnd

        /// <summary>
        /// Canceling skips the Ending phase, so no values are committed and no completion event
        /// fires. A normal end replays the last applied slot as the Ending phase, and its x
        /// argument of 0 has no effect on the helper. EndDrag then removes the override, and by
        /// then the task holds the committed values.
        /// </summary>
        internal void ProcessDragEnd(bool canceled)
        {
            if (!this.IsDragging)
                return;

            if (canceled)
            {
                this.EndDrag(true);
                return;
            }

            this.TaskDragHelper(TaskDragPhase.Ending, this.lastSlot, 0);
            this.EndDrag(false);
        }
                #endregion // ProcessDragEnd

                #region TaskDragHelper
        /// <summary>
        /// Handles one drag phase. Moving updates pending values and fires the dragging event,
        /// Beginning only fires the event, and Ending commits and fires both dragging and complete
        /// events when the drag moved. Returns false when there is nothing to drag or the event was
        /// canceled.
        /// </summary>
        internal bool TaskDragHelper(TaskDragPhase phase, TimeSlot timeSlot, int x)
        {
            if (timeSlot.IsEmpty || this.Item == null || this.taskDragInfo == null)
                return false;

            UltraWinSchedule.Task task                  = this.Item?.Task;
            if (task is null)
                return false;

            // True when the new slot's start or end falls inside the last applied slot, meaning
            // the cursor is still in the same snapped increment. During Beginning lastSlot equals
            // the initial slot, so this is true.
            bool hasMouseMoved    = timeSlot.IntersectsWith(this.lastSlot);
            UltraWinSchedule.UltraCalendarInfo calInfo  = this.control.CalendarInfo;

            if (phase == TaskDragPhase.Moving)
            {
                // A slot that does not overlap the last one marks the drag as moved. A slot that
                // overlaps it is normally ignored, except in the case described by the comment
                // below.
                if (hasMouseMoved)
                {
                    // we want to verify if user has started dragging by at least
                    // pixel within this time slot if the first minute or so
                    // of the drag is not in this timeslot because it would
                    // cause the end date to move into the previous day and the 
                    // ++ button would show up in the 1st column
                    if (!this.dragMoved)
                    {
                        // Only duration drags get this check: if the task's resolved end lies
                        // outside the current slot, the move is applied even though the slot has
                        // not changed.
                        if (this.Item.DragType == TaskDragType.Duration)
                        {
                            DateTime checkDt = task.EndDateTimeResolved;
                            if (checkDt < timeSlot.Start || checkDt > timeSlot.End)
                                hasMouseMoved = false;
                        }
                    }
                }
                else
                    this.dragMoved = true;

                // The cursor is still within the same increment, so the move is reported as
                // handled without any change or event.
                if (hasMouseMoved)
                    return true;
            }

            // Duration drags follow the slot's end, whose last second is inclusive; other drag
            // types follow its start. The chosen time is passed through ActivityBase.Ceiling
            // before use.
            DateTime dateTimeAtCursor = this.item.DragType == TaskDragType.Duration ? timeSlot.End : timeSlot.Start;
            dateTimeAtCursor          = Infragistics.Win.UltraWinSchedule.ActivityBase.Ceiling(dateTimeAtCursor);

            // Positions outside the calendar's min/max range are ignored while moving. The
            // Beginning and Ending phases continue regardless.
            if (this.IsOutsideMinMaxRange(dateTimeAtCursor, timeSlot.Element) && phase == TaskDragPhase.Moving)
            {
                return true;
            }

            // The first Moving phase that reaches here marks the drag as moved.
            if (dragMoved == false)
                dragMoved = phase == TaskDragPhase.Moving;

            bool fireEvent      = false;
            bool commitChanges  = false;
            bool sendNotif      = false;
            switch (phase)
            {
                case TaskDragPhase.Beginning:
                    fireEvent = true;
                    break;

                // hasMouseMoved is always false at this point in the Moving phase, because true
                // returned earlier, so every applied move fires the event. ApplyChanges runs
                // first, so the event arguments already carry the new pending values.
                case TaskDragPhase.Moving:
                    fireEvent     = !hasMouseMoved;
                    this.lastSlot = timeSlot;
                    this.ApplyChanges(dateTimeAtCursor, false);
                    break;

                // A press and release with no real move ends with no commit and no events.
                case TaskDragPhase.Ending:
                    commitChanges = sendNotif = fireEvent = dragMoved;
                    break;
            }

            // The arguments are built from the pending TaskDragInfo values, plus the snapped slot
            // start as the cursor time.
            TaskElementDraggingEventArgs e = null;
            if (fireEvent)
            {
                // send event indicating a drag is about to occur
                e = new TaskElementDraggingEventArgs(this.Item.Task,
                                                            phase,
                                                            this.Item.DragType,
                                                            this.taskDragInfo.StartDateTime,
                                                            this.taskDragInfo.Duration,
                                                            this.taskDragInfo.Deadline,
                                                            this.taskDragInfo.GetPercentComplete(UltraWinSchedule.Task.DisplayArea.TaskArea),
                                                            timeSlot.Start);

                this.control.EventManager.FireEvent(GanttViewEventIds.TaskElementDragging, e);

                // refresh the drag increment since the user could've updated it in the event
                if (e.HasDragIncrement)
                    this.dragIncrement = e.DragIncrement;
            }

            // if the drag was cancelled, just abort any immediate changes
            if (e != null && e.Cancel)
            {
                // A cancel in any phase ends the drag and drops the pending values. During
                // Beginning this makes StartDrag return false, before the override or key handler
                // is installed.
                this.EndDrag(true);
                return false;
            }

            // Set only after the Beginning event was not canceled.
            if (phase == TaskDragPhase.Beginning)
                this.isDragging = true;

            // apply any outstanding changes requested through the task drag manager
            if (commitChanges)
                this.ApplyChanges(dateTimeAtCursor, true);

            // The completion event goes out after the commit, so handlers see the task's stored
            // values.
            if (sendNotif)
            {
                // send event indicating a drag completed
                TaskElementDragCompleteEventArgs completeArgs = new TaskElementDragCompleteEventArgs(task, this.Item.DragType);
                this.control.EventManager.FireEvent(GanttViewEventIds.TaskElementDragComplete, completeArgs);
            }

            return true;
        }
                #endregion TaskDragHelper

                #region ApplyChanges
        /// <summary>
        /// In preview mode (commit false) it stores the time at the point into TaskDragInfo, whose
        /// setters send property-change notifications. In commit mode it writes the pending values
        /// into the task, ignoring dateTimeAtPoint except for duration. Either way it then dirties
        /// the elements, and preview mode also repaints immediately.
        /// </summary>
        private void ApplyChanges(DateTime dateTimeAtPoint, bool commit)
        {
            if (this.taskDragInfo == null)
                return;

            TaskSelectableItem  item = this.Item;
            if (item == null)
                return;

            UltraWinSchedule.Task       task     = item.Task;
            if (task is null)
                return;

            UltraWinSchedule.UltraCalendarInfo calInfo= this.control.CalendarInfo;
            // True when TaskWorkingHourMode is None. In that case the committed duration is the
            // raw span from start to the point; otherwise the end is moved back to working time
            // and the duration is recomputed by Task.CalculateDuration. The override is cleared
            // before a commit so that reads of the task during it see stored rather than pending
            // values.
            bool                                useWorkingTimeOnly = calInfo.TaskWorkingHourMode == UltraWinSchedule.TaskWorkingHourMode.None;

            // clear property override before committing changes 
            if (commit)
                task.PropertyOverride = null;

            // Each drag type edits a single property of the task; other drag types change nothing
            // but still cause a redraw.
            TaskDragType dragType = item.DragType;
            switch (dragType)
            {
                case TaskDragType.Duration:
                case TaskDragType.PercentComplete:
                    // A PercentComplete commit writes the pending CompleteThrough in its task-area
                    // form, which follows working time when that mode applies.
                    if (commit)
                    {
                        if (dragType == TaskDragType.Duration)
                        {
                            DateTime  start                 = task.StartDateTime;
                            // For example, a start of 9:00 and a point of 12:00 give 3 hours; a
                            // point before the start is clamped to zero.
                            TimeSpan  duration              = dateTimeAtPoint.Subtract(start);

                            if (duration < TimeSpan.Zero)
                                duration = TimeSpan.Zero;

                            TimeSpan rawDuration = duration;

                            if (useWorkingTimeOnly == false)
                            {
                                // Steps back one second so that the search for the previous
                                // working time starts inside the last dragged moment instead of
                                // exactly on the boundary.
                                DateTime closestEndDateTime  = dateTimeAtPoint.Subtract(Infragistics.Win.UltraWinSchedule.ActivityBase.OneSecond);
                                Infragistics.Win.UltraWinSchedule.Task.GetClosestWorkTime(calInfo, Infragistics.Win.UltraWinSchedule.DateNavigationDirection.Previous, closestEndDateTime, out closestEndDateTime);

                                UltraWinSchedule.Task.CalculateDuration(calInfo, start, closestEndDateTime, task.DurationFormat, out duration, out rawDuration);
                            }

                            // Both the adjusted and the raw duration are passed; with no
                            // working-time adjustment they are equal.
                            task.SetDurationExplicit(duration, rawDuration);
                        }
                        else
                            task.CompleteThrough = this.taskDragInfo.GetCompleteThrough(UltraWinSchedule.Task.DisplayArea.TaskArea);
                    }
                    else 
                    {
                        // DateTime.MinValue means no usable time at the cursor, so the pending
                        // value is left unchanged.
                        if (dateTimeAtPoint > DateTime.MinValue)
                        {
  
                            dateTimeAtPoint = Infragistics.Win.UltraWinSchedule.ActivityBase.Ceiling(dateTimeAtPoint);
                            DateTime  start = task.StartDateTime;
                            // For duration this is the preview span from the stored start, e.g.
                            // 9:00 to 11:00 gives 2 hours; for percent complete the point itself
                            // becomes the complete-through time.
                            TimeSpan value  = dateTimeAtPoint.Subtract(start);

                            if (dragType == TaskDragType.Duration)
                            {
                                if (value < TimeSpan.Zero)
                                    value = TimeSpan.Zero;

                                this.taskDragInfo.Duration = value;
                            }
                            else 
                            {
                                // SetCompleteThrough clamps the value to the task's start and end.
                                this.taskDragInfo.SetCompleteThrough(dateTimeAtPoint);
                            }
                        }
                    }
                    break;
                
                case TaskDragType.StartDateTime:
                    if (commit)
                    {
                            // The committed start is the pending value from the last applied move,
                            // not the slot passed to the Ending phase.
                            DateTime    newStartDate = this.taskDragInfo.StartDateTime;
                            bool        isMilestone  = this.IsMilestoneWithDuration(task);

                            if (isMilestone && item.DragType == TaskDragType.StartDateTime)
                            {
                                // for milestones with duration, setting the end date will set the duration to 0 and make the regular milestone
                                task.EndDateTime = newStartDate;
                            }
                            else
                            {
                                task.StartDateTime = newStartDate;
                            }
                    }
                    else
                    {
                        // The preview start follows the snapped slot start.
                        if (dateTimeAtPoint > DateTime.MinValue)
                            this.taskDragInfo.StartDateTime = dateTimeAtPoint;
                    }
                    break;

                case TaskDragType.Deadline:
                    if (commit)
                    {
                        // Commits the pending deadline from the last applied move.
                        task.Deadline = this.taskDragInfo.Deadline;
                    }
                    else
                    {
                        if (dateTimeAtPoint > DateTime.MinValue)
                            this.taskDragInfo.Deadline = dateTimeAtPoint;
                    }
                    break;
                
                default:
                    break;
            }

            // Clears cached derived times so the task recomputes them from the newly committed
            // values.
            if (commit)
                UltraWinSchedule.Task.ClearCachedTimeProperties(task, null, true);

            // Dirtying the child elements lets the bars rebuild; the synchronous Update gives
            // immediate feedback while the mouse moves, and a commit relies on the next regular
            // paint.
            UIElement frameElem = this.control.UIElement;
            if (frameElem != null)
            {
                frameElem.DirtyChildElements(true);

                if (commit == false)
                    this.control.Update();
            }
        }
                #endregion // ApplyChanges

                #region StartDrag
        /// <summary>
        /// Reset runs first, so state and the override left from an earlier drag are removed before
        /// a new one starts. Returns false if no time slot is under the cursor or the Beginning
        /// event is canceled.
        /// </summary>
        internal bool StartDrag(TaskSelectableItem item, Point cursorPos)
        {         		
            this.Reset();

            UltraWinSchedule.TimelineView.TimeSlotUIElement timeSlotElement = this.TimeSlotElementFromPoint(cursorPos);

            if (timeSlotElement == null)
                return false;

            // Both slots start equal, so a move that stays in the starting increment is ignored.
            this.initialSlot    = new TimeSlot(this, timeSlotElement, cursorPos.X);
            this.lastSlot       = this.initialSlot;
            this.item           = item;
            // TaskDragInfo has to exist before the Beginning phase, because TaskDragHelper returns
            // false without it.
            this.taskDragInfo   = TaskDragInfo.Create(item.Task);

            bool canDrag = this.TaskDragHelper(TaskDragPhase.Beginning, this.initialSlot, cursorPos.X);

            if (canDrag)
            {
                // The override and the Escape handler are installed only after the drag is
                // accepted; EndDrag removes the handler.
                this.item.Task.PropertyOverride = this;
                this.control.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            }

            return canDrag;
        }
                #endregion // StartDrag

                #region EndDrag

        /// <summary>
        /// Sends a ModifyDates notification when the drag moved, clears per-drag state including
        /// the override, releases mouse capture and redraws. It also unhooks Escape, which does
        /// nothing if the handler was never attached.
        /// </summary>
        internal void EndDrag(bool canceled)
        {
            // The task must be read before Reset, which nulls the item.
            UltraWinSchedule.Task task = this.item != null ? this.item.Task : null;

            if (task != null && this.dragMoved)
                task.SendPropChangeNotification(UltraWinSchedule.TaskPropertyIds.ModifyDates);

            this.Reset();
            this.isDragging = false;

            UltraWinGanttView.UIElements.UltraGanttViewUIElement frameElement = this.control.UIElement;
            if (frameElement != null)
            {
                frameElement.TerminateCapture();
                frameElement.DirtyChildElements(true);
            }

            // Removing a newly created delegate works because delegates compare equal by target
            // and method.
            this.control.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
        }
        #endregion // EndDrag

                #region Reset

        /// <summary>
        /// Removes this manager as the task's override so the task shows its stored values again,
        /// then clears all per-drag state, including the cached increment so the next drag
        /// recomputes it. isDragging and the key handler are left to EndDrag.
        /// </summary>
        private void Reset()
        {
            if (this.item != null && this.item.Task != null)
                this.item.Task.PropertyOverride = null;

            this.taskDragInfo   = null;
            this.lastSlot       = TimeSlot.Empty;
            this.initialSlot    = TimeSlot.Empty;
            this.dragMoved      = false;
            this.item           = null;
            this.dragPointOffset= TimeSpan.Zero;
            this.dragIncrement  = null;
        }
        #endregion // Reset

                #region Dispose
        /// <summary>
        /// Clears any drag state and the task override; the key handler is not unhooked here.
        /// </summary>
        public void Dispose()
        {
            this.Reset();
        }
        #endregion // Dispose

                #region OnControlKeyDown

        /// <summary>
        /// Escape cancels an active drag without committing; other keys are ignored.
        /// </summary>
        private void OnControlKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape :
                    this.EndDrag(true);
                    break;  
            }
        }
        #endregion // OnControlKeyDown

                #region IsOutsideMinMaxRange

        /// <summary>
        /// True when the value is earlier than the calendar's minimum date, or when the slot
        /// element ends after the maximum date taken at its latest time of day.
        /// </summary>
        private bool IsOutsideMinMaxRange(DateTime value, UltraWinSchedule.TimelineView.TimeSlotUIElement timeSlotElement)
        {
            UltraWinSchedule.UltraCalendarInfo ci = control.CalendarInfo;
            DateTime min = UltraWinSchedule.UltraScheduleControlBase.GetMinDate(ci);
            DateTime max = UltraWinSchedule.UltraCalendarInfo.ForceLatestTimeOfDay(UltraWinSchedule.UltraScheduleControlBase.GetMaxDate(ci));

            UltraWinSchedule.ActivityBase.Ceiling(timeSlotElement.EndTime.Subtract(timeSlotElement.StartTime));

            if (value < min || timeSlotElement.EndTime > max)
            {
                return true; // outside valid date range
            }

            return false;
        }
        #endregion

        #region IsMilestoneWithDuration

		/// <summary>
		/// True for a non-summary milestone whose duration from its start is positive. Start drags
		/// on such a task are shown and committed as a move of its end, which collapses it into a
		/// plain milestone.
		/// </summary>
		internal bool IsMilestoneWithDuration(UltraWinSchedule.Task task)
        {
            if (task.MilestoneResolved == false)
                return false;

            if (task.IsSummary)
                return false;

			// GetDuration creates a copy, so this general usage is inefficient. Here, we only need the TimeSpan, not the FormattedTimeSpan.
            TimeSpan duration = task.GetDurationHelper( task.StartDateTime, false, false );
            return duration > TimeSpan.Zero;
        }
        #endregion IsMilestoneWithDuration

            #endregion // Internal Methods

        #endregion // Methods
        
        #region ITaskPropertyOverride Members

        /// <summary>
        /// Each override member returns null when no drag is active or a different property is
        /// being dragged, so only the property under the cursor gets a pending value.
        /// </summary>
        Nullable<DateTime> Infragistics.Win.UltraWinSchedule.ITaskPropertyOverride.Deadline
        {
            get 
            {
                if ( this.taskDragInfo == null )
                    return null;

                if (this.item == null || this.item.DragType != TaskDragType.Deadline)
                    return null;

                return this.taskDragInfo.Deadline;
            }
        }

        /// <summary>
        /// Returns the pending duration during a duration drag. The bar area always gets the raw
        /// span; other areas get a working-time-adjusted span when workingTimeOnly is requested.
        /// </summary>
        Nullable<TimeSpan> Infragistics.Win.UltraWinSchedule.ITaskPropertyOverride.GetDuration(DateTime start, bool workingTimeOnly, UltraWinSchedule.Task.DisplayArea displayArea)
        {
            if (this.taskDragInfo == null)
                return null;

            if (this.item != null && this.item.DragType == TaskDragType.Duration)
            {
                TimeSpan duration = this.taskDragInfo.Duration;

                // if the display area is not the task area, dont adjust
                if (displayArea == UltraWinSchedule.Task.DisplayArea.BarArea)
                    workingTimeOnly = false;
                        
                if (workingTimeOnly)
                    return UltraWinSchedule.Task.GetAdjustedDuration(this.control.CalendarInfo, start, duration, item.Task.DurationFormat);
                else
                    return duration;
            }

            return null;
        }

        /// <summary>
        /// Returns the pending percent complete only during a percent-complete drag.
        /// </summary>
        Nullable<float> Infragistics.Win.UltraWinSchedule.ITaskPropertyOverride.GetPercentComplete(UltraWinSchedule.Task.DisplayArea displayArea)
        {
            if (this.taskDragInfo == null)
                return null;

            if (this.item == null || this.item.DragType != TaskDragType.PercentComplete)
                return null;

            return this.taskDragInfo.GetPercentComplete(displayArea);
        }

        /// <summary>
        /// Returns the pending start during a start drag. In the task area, with
        /// WorkingAndNonWorkingHours mode, the start moves forward to the next working time.
        /// </summary>
        Nullable<DateTime> Infragistics.Win.UltraWinSchedule.ITaskPropertyOverride.GetStartDateTime(UltraWinSchedule.Task.DisplayArea displayArea)
        {
            if (this.taskDragInfo == null)
                return null;

            if (this.item == null || this.item.DragType != TaskDragType.StartDateTime)
                return null;

            UltraWinSchedule.Task task                  = this.item.Task;
            UltraWinSchedule.UltraCalendarInfo calInfo  = task.CalendarInfo;

            bool modifyForWorkingTime = calInfo.TaskWorkingHourMode == UltraWinSchedule.TaskWorkingHourMode.WorkingAndNonWorkingHours && displayArea == UltraWinSchedule.Task.DisplayArea.TaskArea;

            DateTime start = this.taskDragInfo.StartDateTime;
            if ( modifyForWorkingTime )
            {
                DateTime startDate = start;
                UltraWinSchedule.Task.GetClosestWorkTime(calInfo, Infragistics.Win.UltraWinSchedule.DateNavigationDirection.Next, start, out startDate);
                start = startDate;
            }
            
            return start;
        }

        /// <summary>
        /// For a milestone with a duration being start-dragged, the end equals the pending start,
        /// so it is drawn as a plain milestone. For a duration drag the end is the stored start
        /// plus the pending duration minus one second, e.g. 9:00 plus 3 hours gives 11:59:59. In
        /// task-area working mode that end moves back to working time.
        /// </summary>
        Nullable<DateTime> Infragistics.Win.UltraWinSchedule.ITaskPropertyOverride.GetEndDateTime(UltraWinSchedule.Task.DisplayArea displayArea)
        {
            if (this.taskDragInfo == null)
                return null;
            if (this.item == null )
                return null;

            UltraWinSchedule.Task task = this.item.Task;
            
            bool isMilestone = this.IsMilestoneWithDuration(task);

            if (isMilestone && this.item.DragType == TaskDragType.StartDateTime)
            {
                return this.taskDragInfo.StartDateTime;
            }
            
            if (this.item.DragType != TaskDragType.Duration)
                return null;

            UltraWinSchedule.UltraCalendarInfo calInfo  = task.CalendarInfo;

            bool modifyForWorkingTime = calInfo.TaskWorkingHourMode == UltraWinSchedule.TaskWorkingHourMode.WorkingAndNonWorkingHours && displayArea == UltraWinSchedule.Task.DisplayArea.TaskArea;
            TimeSpan duration = this.taskDragInfo.Duration;
            // The one-second step makes the end inclusive; a zero duration leaves end equal to
            // start.
            if (duration > TimeSpan.Zero)
                duration = duration.Subtract(Infragistics.Win.UltraWinSchedule.ActivityBase.OneSecond);

            DateTime start = task.StartDateTime;
            DateTime end   = start.Add(duration);
            if (modifyForWorkingTime)
            {
                DateTime endDate = end;
                UltraWinSchedule.Task.GetClosestWorkTime(calInfo, Infragistics.Win.UltraWinSchedule.DateNavigationDirection.Previous, end, out endDate);
                end = endDate;
            }

            return end;
        }


        /// <summary>
        /// Returns the pending complete-through time only during a percent-complete drag, in the
        /// form for the given display area.
        /// </summary>
        Nullable<DateTime> Infragistics.Win.UltraWinSchedule.ITaskPropertyOverride.GetCompleteThrough(UltraWinSchedule.Task.DisplayArea displayArea)
        {
            if (this.taskDragInfo == null)
                return null;

            if (this.item == null || this.item.DragType != TaskDragType.PercentComplete)
                return null;

            return this.taskDragInfo.GetCompleteThrough(displayArea); 
        }

        #endregion

        #region TimeSlot struct
        /// <summary>
        /// A span of time within one timeline column, either the whole column or one snap increment
        /// of it, together with its pixel bounds. Empty (the default value) has empty bounds, and
        /// TaskDragHelper treats it as having no slot.
        /// </summary>
        internal struct TimeSlot
        {
            public TimeSlot(TaskDragManager manager, UltraWinSchedule.TimelineView.TimeSlotUIElement element, int x)
            {
                this.element = element;

                // first try to snap-to drag increment
                TimeSpan increment  = manager.DragIncrement;
                int dragMinutes     = (int)increment.TotalMinutes;

                // With a zero increment (non-proportional positioning) the slot is the whole
                // element with its own times and bounds.
                if (dragMinutes == 0)
                {
                    // if we couldnt snap create standard slot
                    this.start  = element.StartTime;
                    this.end    = element.EndTime;
                    this.bounds = element.Rect;
                    return;
                }

                /////////////////////////////////////////////
                // implementation assumes drag increment is a valid proportional value, e.g. 15, 30, 60 minutes
                ///////////////////////////////////////////

                double totalMinutesInSlot = (this.element.EndTime.Subtract(this.element.StartTime))
                                                .Add(Infragistics.Win.UltraWinSchedule.ActivityBase.OneSecond).TotalMinutes;
                // The element's EndTime is its last second, so one second is added back: an hour
                // column from 9:00 to 9:59:59 gives 60 minutes, and with a 15-minute increment
                // that is 4 slots.
                int totalSlotsInColumn   = (int)(totalMinutesInSlot / dragMinutes);

                int   width              = this.element.Rect.Width,
                      relativeX          = x - this.element.Rect.X;

                double pixelsPerMinute   = manager.PixelsPerMinute;
                // With 15 minutes at 1.0 pixel per minute each increment is 15 pixels wide; the
                // minimum of one pixel stops the division below from dividing by zero.
                int    incrementWidth    = (int)(dragMinutes * pixelsPerMinute);
                
                // verify at least one pixel
                incrementWidth = Math.Max(1, incrementWidth);

                // For example, a cursor 40 pixels into the column gives index 40 / 15 = 2, so the
                // slot covers 9:30 to 9:44:59.
                int    slotIndex         = relativeX / incrementWidth;
                int    slotWidth         = 0;

                // fix aspect where dragging to just past the last minute caused it to jump
                // into the new zero-th minute of the next hour
                int journey = this.element.Rect.X;
                // Integer rounding can leave extra pixels after the last full increment. For
                // example, with a 62-pixel column, X 61 gives index 4, which is clamped to 3; the
                // bounds then start 60 pixels in and are 2 pixels wide.
                if (slotIndex >= totalSlotsInColumn)
                {
                    slotIndex = totalSlotsInColumn - 1;
                    journey += totalSlotsInColumn * incrementWidth;
                    slotWidth = this.element.Rect.Right - journey;
                }
                else                
                {
                    journey = slotIndex * incrementWidth;
                }

                // Rectangle.IsEmpty is true only when all four values are zero, and the width here
                // is at least one pixel, so a snapped slot is never empty.
                this.bounds = new Rectangle(journey, 0, slotWidth > 0 ? slotWidth : incrementWidth, 0);

                // set the start time
                DateTime adjustedStart = this.element.StartTime;
                int minutes            = dragMinutes * slotIndex;

                this.start             = adjustedStart.AddMinutes(minutes);
                // The end is inclusive, one second before the next increment begins.
                this.end               = this.start.AddMinutes(dragMinutes).Subtract(Infragistics.Win.UltraWinSchedule.ActivityBase.OneSecond);
            }

            private UltraWinSchedule.TimelineView.TimeSlotUIElement element;

            private DateTime start;
            private DateTime end;
            private Rectangle bounds;

            /// <summary>
            /// Based on the bounds, so Empty and the default value report true.
            /// </summary>
            public bool IsEmpty
            {
                get
                {
                    return this.bounds.IsEmpty;
                }
            }

            public DateTime Start
            {
                get
                {
                    return this.start;
                }
            }

            public DateTime End
            {
                get
                {
                    return this.end;
                }
            }

            public Rectangle Bounds
            {
                get
                {
                    return this.bounds;
                }
            }

            public UltraWinSchedule.TimelineView.TimeSlotUIElement Element
            {
                get
                {
                    return this.element;
                }
            }

            public static readonly TimeSlot Empty = new TimeSlot();

            /// <summary>
            /// True when either end of the other slot lies inside this slot's inclusive time range.
            /// </summary>
            public bool IntersectsWith(TimeSlot timeSlot)
            {
                return IntersectsWith(timeSlot.Start) || IntersectsWith(timeSlot.End);
            }

            public bool IntersectsWith(DateTime dateTime)
            {
                return dateTime >= this.start && dateTime <= this.end;
            }

            /// <summary>
            /// Half-open pixel test: the left edge is included and the right edge is not.
            /// </summary>
            public bool IntersectsWith(int x)
            {
                return x >= this.bounds.Left && x < this.bounds.Right;
            }

        }
        #endregion TimeSlot struct

        #region TaskDragInfo class
        /// <summary>
        /// Holds the pending values of a drag. Each setter notifies the task only when the value
        /// actually changes, which lets the override-driven display refresh.
        /// </summary>
        internal class TaskDragInfo
        {
            // construction should go through static Create method so this can return null if the task
            // state is such that a drag should not even be attempted
            private TaskDragInfo(UltraWinSchedule.Task task)
            {
                // MinValue marks an unset value. GetDragPropertyInfo fills in start, duration and
                // deadline by reference; completeThrough is not passed, so it stays MinValue until
                // SetCompleteThrough.
                this.startDateTime              = DateTime.MinValue;
                this.duration                   = TimeSpan.MinValue;
                this.deadline                   = DateTime.MinValue;
                this.completeThrough            = DateTime.MinValue;
                this.task                       = task;
                float percentComplete           = 0;

                // initialize values following this pattern
                task.GetDragPropertyInfo(ref this.startDateTime, ref this.duration, ref this.deadline, ref percentComplete);
            }

            private UltraWinSchedule.Task task;
            private DateTime startDateTime;
            private TimeSpan duration;
            private DateTime deadline;
            private DateTime completeThrough;

            /// <summary>
            /// Returns a new instance for any task.
            /// </summary>
            internal static TaskDragInfo Create(UltraWinSchedule.Task task)
            {
                return new TaskDragInfo(task);
            }

            public DateTime StartDateTime
            {
                get
                {
                    return this.startDateTime;
                }

                set
                {
                    if (value != this.startDateTime)
                    {
                        this.startDateTime = value;

                        if (this.task != null)
                            this.task.SendPropChangeNotification(UltraWinSchedule.TaskPropertyIds.ModifyStart);
                    }
                }
            }

            /// <summary>
            /// A negative value is stored as zero; the equality check runs before clamping, so
            /// setting a negative value when the stored value is already zero still sends a
            /// notification.
            /// </summary>
            public TimeSpan Duration
            {
                get
                {
                    return this.duration;
                }

                set
                {
                    if (value != this.duration)
                    {
                        if (value < TimeSpan.Zero)
                            value = TimeSpan.Zero;

                        this.duration = value;

                        if (this.task != null)
                            this.task.SendPropChangeNotification(UltraWinSchedule.TaskPropertyIds.ModifyDuration);
                    }
                }
            }


            public DateTime Deadline
            {
                get
                {
                    return this.deadline;
                }

                set
                {
                    if (value != this.deadline)
                    {
                        this.deadline = value;

                        if (this.task != null)
                            this.task.SendPropChangeNotification(UltraWinSchedule.TaskPropertyIds.ModifyDeadline);
                    }
                }
            }

            /// <summary>
            /// Percentage of the task's duration that lies between its start and the bar-area
            /// complete-through time. For example, 9:00 to 10:30 on a 3-hour task gives 90 / 180 *
            /// 100 = 50. In task-area working mode, non-working time is removed from both spans
            /// first; the result then goes through VerifyPercentComplete.
            /// </summary>
            public float GetPercentComplete( UltraWinSchedule.Task.DisplayArea displayArea )
            {
                UltraWinSchedule.UltraCalendarInfo calInfo      = task.CalendarInfo;
                bool                               useWorkTime  = calInfo.TaskWorkingHourMode == UltraWinSchedule.TaskWorkingHourMode.WorkingAndNonWorkingHours && displayArea == UltraWinSchedule.Task.DisplayArea.TaskArea;
                DateTime                           startDt      = task.StartDateTime;
                DateTime                           completeThru = this.GetCompleteThrough( UltraWinSchedule.Task.DisplayArea.BarArea);
                TimeSpan                           duration     = task.GetDuration(false).TimeSpan;
                TimeSpan                           completed    = completeThru.Subtract(startDt);
                
                if ( useWorkTime )
                {
                    TimeSpan diff = UltraWinSchedule.Task.GetNonWorkingTime(calInfo, startDt, completeThru);
                    completed = completed.Subtract(diff);
                    diff      = UltraWinSchedule.Task.GetNonWorkingTime(calInfo, startDt, task.EndDateTime);
                    duration  = duration.Subtract(diff);
                }

                float percent       = (float)((double)completed.TotalMinutes / (double)duration.TotalMinutes)*100;
                
                UltraWinSchedule.Task.VerifyPercentComplete(ref percent);       
                
                return percent;
            }

            /// <summary>
            /// In task-area working mode the stored time moves back to the previous working time;
            /// otherwise it is returned as stored.
            /// </summary>
            public DateTime GetCompleteThrough(UltraWinSchedule.Task.DisplayArea displayArea)
            {
                UltraWinSchedule.UltraCalendarInfo calInfo      = task.CalendarInfo;
                bool                               useWorkTime  = calInfo.TaskWorkingHourMode == UltraWinSchedule.TaskWorkingHourMode.WorkingAndNonWorkingHours && displayArea == UltraWinSchedule.Task.DisplayArea.TaskArea;

                if (useWorkTime == false)
                    return this.completeThrough;

                DateTime result = this.completeThrough;
                UltraWinSchedule.Task.GetClosestWorkTime(calInfo, Infragistics.Win.UltraWinSchedule.DateNavigationDirection.Previous, this.completeThrough, out result);
    
                return result;
            }

            /// <summary>
            /// Clamps the value to the task's stored range: with a task from 9:00 to 12:00, 13:00
            /// becomes 12:00 and 8:00 becomes 9:00. The CompleteThrough notification is sent only
            /// when the incoming value differs from the stored one.
            /// </summary>
            public void SetCompleteThrough(DateTime value)
            {
                if (value != this.completeThrough)
                {
                    DateTime start = this.task.StartDateTime;
                    if (value < start)
                        value = start;

                    DateTime end = this.task.EndDateTime;
                    if (value > end)
                        value = end;

                    this.completeThrough = value;


                    if (this.task != null)
                        this.task.SendPropChangeNotification(UltraWinSchedule.TaskPropertyIds.CompleteThrough);
                }
            }
        }
        #endregion
    }

}
