using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.UltraWinGanttView.UIElements;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using TaskUI = Infragistics.Win.UltraWinSchedule.TaskUI;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
    /// <summary>
    /// The task area UI element.
    /// </summary>
    public class TaskAreaUIElement : ContainerUIElementBase
    {
        #region Member Variables

        /// <summary>
        /// Index in ChildElements of the last time slot element. The value is -1 when no slots
        /// exist. Time slots always occupy positions 0 through this index, and every other element
        /// comes after it. The hit-testing methods rely on this split.
        /// </summary>
        private int indexOfLastTimeSlotElement = -1;

        #endregion Member Variables

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent"></param>
        public TaskAreaUIElement( TimelineAreaUIElement parent )
            : base( parent )
        {
        }
        #endregion Constructors

        #region Base Class Overrrides

        #region PositionChildElements

        internal override void PositionChildElements(UltraGanttView control, GanttViewMetrics metrics, Infragistics.Win.UIElementsCollection oldElements, Rectangle rectInsideBorders)
        {
            Timeline timelineSettings               = control.TimelineSettings;
            UltraCalendarInfo ci                    = control.CalendarInfo;
            GanttViewScrollManager scrollManager    = control.ScrollManager;
            GanttViewAppearanceManager appManager   = control.AppearanceManager;
            TaskManager taskManager                 = control.TaskManager;
            Rectangle containerRect                 = rectInsideBorders;
            Dictionary<Task, TaskPositionInfo> taskPositioningInfo = new Dictionary<Task, TaskPositionInfo>();

            // cache the primary interval
            DateTimeInterval primaryInterval = control.TimelineSettings.PrimaryInterval;

            // position the time slot elements
            this.childElementsCollection = null;
            // Reset before any early return below. Otherwise, hit testing after a layout that
            // produced no slots would read positions that no longer hold time slots.
            this.indexOfLastTimeSlotElement = -1;

            // Helpers are keyed by interval. Only the primary interval's list is used to build the
            // columns.
            Dictionary<DateTimeInterval, List<TimelineScrollManagerBase.ColumnPositioningHelper>> layoutHelpers =  scrollManager.GetColumnPositioningHelpers( containerRect );
            
            // Returning here leaves no children and the index at -1. Both point lookups then
            // return null.
            if (layoutHelpers == null || layoutHelpers.Count == 0)
            {
                // this can happen if the control is too small to display even one interval
                return;
            }

                // The Dictionary indexer throws KeyNotFoundException if the primary interval has
                // no entry. The null test only covers a present key with a null list.
                List<TimelineScrollManagerBase.ColumnPositioningHelper> headerHelpers = layoutHelpers[primaryInterval];
                if ( headerHelpers == null )
                    return;

                int helperCount = headerHelpers.Count;
                // Slots are laid edge to edge starting at the first helper's left. Each slot
                // advances X by its own width, so helpers of 40 and 50 pixels starting at X = 10
                // give slots at 10 and 50. The helpers' own X values after the first are not used.
                if ( helperCount > 0 )
                    containerRect.X = headerHelpers[0].Rect.Left;

                for ( int i = 0; i < helperCount; i++ )
                {
                    TimelineScrollManagerBase.ColumnPositioningHelper columnRectHelper = headerHelpers[i];
                    Rectangle tempRect = containerRect;
                    int width = columnRectHelper.Rect.Width;
                    tempRect.Width = width;

                    // Old elements are reused by type before any new one is created. The last
                    // argument to ExtractExistingElement asks for the match to be taken out of
                    // oldElements, so the same element is never reused twice.
                    TimeSlotUIElement timeSlotElement   = UIElement.ExtractExistingElement( oldElements, typeof( TimeSlotUIElement ), true ) as TimeSlotUIElement;
                    if ( timeSlotElement == null )
                        timeSlotElement = new TimeSlotUIElement( this, columnRectHelper.Start, columnRectHelper.End, i );
                    else
                        timeSlotElement.Initialize( columnRectHelper.Start, columnRectHelper.End, i ); 

                    timeSlotElement.Rect   = tempRect;
                    this.ChildElements.Add( timeSlotElement );

                    containerRect.X += width;
                }

            // save the index of the last time slot element in the child element collection
            // this will let us optimize mouse processing
            this.indexOfLastTimeSlotElement = this.ChildElements.Count - 1;

            // cache the row heights
            List<int> rowHeights = scrollManager.RowHeights;

            // Without row heights no rows can be placed. Only the time slots are shown.
            if ( rowHeights == null )
                return;

            // Cache the current vscroll position
            int rowIndex = scrollManager.VScrollBar.Value;

            // Cache the visible tasks in the taskManager
            List<Task> visibleTasks = taskManager.VisibleTasks;
            int visibleTaskCount    = visibleTasks.Count;

            // if the row heights do not exist yet we can safely bail out of 
            // this method
            if ( rowHeights.Count < visibleTaskCount )
                return;

            // if we have no tasks visible because they are filtered out
            // or sorted off the end of the array of tasks then bail
            if ( rowIndex != 0 && rowIndex >= visibleTaskCount )
                return;

            // Get the range of time that is enumerated with in the visible area
            DateTime rangeMin, rangeMax;
            scrollManager.GetVisibleDateTimeRange( out rangeMin, out rangeMax );

            // Get the resolved width of the column area's columns.
            int columnWidth = timelineSettings.ColumnWidthResolved;

            // Get the resolved width for the interval
            int minutesPerInterval = (int)primaryInterval.NormalSpan.TotalMinutes;

            // Calculate our ratio.
            // Wrap the calculation in a check for DivideByZeroException.
            // Hopefully this setting won't be 0. It would be cool to verify that
            // the column width is valid at this point, and not have to deal with
            // an exception.
            double pixelsPerMinute = minutesPerInterval > 0
                ? (double)columnWidth / minutesPerInterval
                : 0;

            // If the ratio is 0 then do not display the tasks, as it will throw
            // a devide by zero exception.
            if ( pixelsPerMinute <= 0 )
                return;

            // Cache vert scroll value and loop based on it
            int verticalOffset      = rectInsideBorders.Top;

            Rectangle taskRect      = rectInsideBorders;
            ResolvedBarSettings barSettings = null;
            ResolvedTaskSettings resolvedTasks = null;

            int lastRowIndex = rowIndex;

            // cache deadline indicator elements to be added after the tasks have been positioned
            List<TaskDeadlineIndicatorUIElement> deadlineIndicatorElements = null;
            bool isLogicalDayDifferent              = ci.IsLogicalDayDifferent;

            // Iterate through each of the rows ( or tasks in this case ), and create
            // TaskUIElement.
            for ( int i = rowIndex; i < visibleTaskCount; i++ )
            {
                // if we are below the visible area then break out
                if ( verticalOffset > rectInsideBorders.Bottom )
                    break;

                int currentRowHeight    = rowHeights[i];

                taskRect.Y              = verticalOffset;
                taskRect.Height         = currentRowHeight;

                verticalOffset          += currentRowHeight;

                Task task               = visibleTasks[i];

                // Records the last row that got a position. Dependency routing treats rows after
                // it as off the bottom.
                lastRowIndex            = i;

                DateTime start  = task.GetStartDateTime( Task.DisplayArea.Visible );
                DateTime end    = task.GetEndDateTimeResolved( Task.DisplayArea.Visible );

                bool isSummary  = task.IsSummary;
                bool isMilestone = task.MilestoneResolved;

                resolvedTasks   = control.GetResolvedTaskSettings( task );
                // barSettings is passed by ref, so one instance is resolved again for each task
                // rather than allocated per task.
                control.GetResolvedBarSettings( task, ref barSettings );

                TimeSpan approximateSpan        = start.Subtract(rangeMin);
                // Convert the gap between the visible range start and the task start into pixels.
                // For example, 2 days (2880 minutes) at 48 pixels per 1440-minute column gives 96
                // pixels.
                int approximateMinutesDiff      = (int)(approximateSpan.TotalMinutes*pixelsPerMinute);
                int approximateIndex            = 0;

                // calculate an approximate index to get to northern hemisphere faster based on the start wrt the range.
                if ( !isLogicalDayDifferent )
                {
                    // Turn the pixel offset into a column index and step back one column so
                    // rounding cannot skip the column that holds the start. 96 / 48 - 1 gives
                    // index 1. Math.Max stops tasks that start before the range from going
                    // negative.
                    approximateIndex            = approximateMinutesDiff / columnWidth - 1;
                    approximateIndex            = Math.Max( approximateIndex, 0 );
                }

                TimelineScrollManagerBase.ColumnPositioningHelper taskLeftHelper;
                TimelineScrollManagerBase.ColumnPositioningHelper taskRightHelper;
                bool leftSideIsVisible;
                bool rightSideIsVisible;

                // get the positioning helpers for our task start and end point - help adjust it for half-day differences
                ActivityPositioningCalculator.GetHelpers
                    (
                    start,
                    end,
                    approximateIndex,
                    headerHelpers, 
                    out taskLeftHelper,
                    out taskRightHelper,
                    out leftSideIsVisible,
                    out rightSideIsVisible
                    );
                
                Rectangle barRect               = Rectangle.Empty;
                // The task is laid out only when both edges map to a column and its span overlaps
                // the visible range. A task that ends exactly at rangeMin still counts, because
                // the test is end >= rangeMin.
                bool validInterval              = taskLeftHelper != null && taskRightHelper != null && start < rangeMax && end >= rangeMin;

                // A milestone is drawn at its end point, so a milestone whose end falls past the
                // visible range gets no bar even when its start is visible.
                if ( isMilestone && end > rangeMax )
                    validInterval               = false;

                if ( validInterval == true )
                {
                    TaskUIElement e = UIElement.ExtractExistingElement( oldElements, typeof( TaskUIElement ), true ) as TaskUIElement;

                    if ( e == null )
                        e = new TaskUIElement( this, task, barSettings );
                    else
                        e.Initialize( task, barSettings );

                    barRect = taskRect;

                    // calculate the pixels of the start and end indicators
                    int indicatorStartWidth = barSettings.StartIndicatorVisible ? barSettings.IndicatorSize.Width : 0;
                    int indicatorEndWidth   = barSettings.EndIndicatorVisible   ? barSettings.IndicatorSize.Width : 0;

                    this.CalculateTaskRect
                        ( 
                        rectInsideBorders,
                        timelineSettings.TaskPositioning, 
                        timelineSettings.GetResolvedMinimumTaskWidth( task ),
                        isMilestone, 
                        isSummary,
                        pixelsPerMinute, 
                        minutesPerInterval,
                        indicatorStartWidth,
                        indicatorEndWidth,
                        currentRowHeight, 
                        columnWidth, 
                        start, 
                        end, 
                        taskLeftHelper, 
                        taskRightHelper,
                        ref barRect
                        );

                    e.Rect              = barRect;

                    this.ChildElements.Add( e );

                    // Each task gets one position entry. Without this guard, Dictionary.Add would
                    // throw when the same task is reached twice.
                    if ( !taskPositioningInfo.ContainsKey( task ) )
                    {
                        TaskPositionInfo positionInfo = new TaskPositionInfo( barRect, new Rectangle( rectInsideBorders.X, taskRect.Y, rectInsideBorders.Width, taskRect.Height ), i, resolvedTasks );
                        taskPositioningInfo.Add( task, positionInfo );
                    }

                    // Computed after the bar rectangle, because the progress fill is measured
                    // inside it.
                    e.PercentCompleteBarRect = GetPercentCompleteBarRect( timelineSettings, headerHelpers, pixelsPerMinute, barSettings, task, start, end, barRect, approximateIndex );

                }
                else if ( !taskPositioningInfo.ContainsKey( task ) )
                {
                    // calculate the task rect for the task even though it's not visible so we
                    // calculate the location of the task properly in case there is a dependent task
                    barRect                 = TaskDrawingUtilities.GetTaskElementRect( ci,
                                                                                       timelineSettings.TaskPositioning,
                                                                                       timelineSettings.GetResolvedMinimumTaskWidth( task ), 
                                                                                       isMilestone,
                                                                                       start, 
                                                                                       end,
                                                                                       rangeMin, 
                                                                                       rangeMax,
                                                                                       pixelsPerMinute,
                                                                                       columnWidth,
                                                                                       headerHelpers, 
                                                                                       taskRect, 
                                                                                       rectInsideBorders,
                                                                                       resolvedTasks 
                                                                                       );

                    TaskPositionInfo info   = new TaskPositionInfo( barRect, new Rectangle( rectInsideBorders.X, taskRect.Y, rectInsideBorders.Width, taskRect.Height ), i, resolvedTasks );
                    taskPositioningInfo.Add( task, info );
                }

                // ---------------------------
                // DeadlineIndicator
                // ---------------------------
                DateTime deadLine = task.Deadline;
                // DateTime.MinValue means the task has no deadline, so no indicator is placed.
                if ( barSettings.DeadlineIndicatorVisible 
                    && deadLine > DateTime.MinValue )
                {
                    approximateSpan         = deadLine.Subtract(rangeMin);
                    approximateMinutesDiff  = (int)(approximateSpan.TotalMinutes*pixelsPerMinute);
                    // This uses the same column estimate as the task start. It is forced to 0 when
                    // the logical day differs from the calendar day.
                    approximateIndex        = isLogicalDayDifferent ? 0 : approximateMinutesDiff / columnWidth - 1;
                    approximateIndex        = Math.Max( approximateIndex, 0 ); 
                    
                    taskLeftHelper          = null;
                    taskRightHelper         = null;
                    leftSideIsVisible       = false;
                    rightSideIsVisible      = false;

                    // get the positioning helpers for our task start and end point
                    ActivityPositioningCalculator.GetHelpers
                        (
                        deadLine,
                        deadLine,
                        approximateIndex,
                        headerHelpers,
                        out taskLeftHelper,
                        out taskRightHelper,
                        out leftSideIsVisible,
                        out rightSideIsVisible
                        );
                    if ( taskLeftHelper != null )
                    {
                        // calculate where the deadline is
                        int minutesFromStart    = (int)deadLine.Subtract( taskLeftHelper.Start ).TotalMinutes;
                        int left                = taskLeftHelper.Rect.Left;
                        left                    += (int)(minutesFromStart * pixelsPerMinute);
                        // Shift left by half the indicator width so the indicator is centred on
                        // the deadline instant. An indicator 10 pixels wide moves 5 pixels left.
                        left                    -= barSettings.IndicatorSize.Width / 2;

                        TaskDeadlineIndicatorUIElement e = UIElement.ExtractExistingElement( oldElements, typeof( TaskDeadlineIndicatorUIElement ), true ) as TaskDeadlineIndicatorUIElement;

                        if ( e == null )
                            e = new TaskDeadlineIndicatorUIElement( this, task );
                        else
                            e.Initialize( task ); 

                        Rectangle rect      = TaskConstituentUIElementBase.GetBounds( taskRect, TaskElement.DeadlineIndicator, barSettings );
                        rect.X              = left;
                        e.Rect              = rect;

                        // cache the deadline indicator elements so they are put on top of the task bars
                        if ( deadlineIndicatorElements == null )
                            deadlineIndicatorElements = new List<TaskDeadlineIndicatorUIElement>();

                        // Indicators are held back and added after everything else. Later children
                        // are drawn over earlier ones, so this keeps deadlines on top of bars and
                        // dependency lines.
                        deadlineIndicatorElements.Add( e );
                    }
                }

                // ---------------------------
                // BarTextUIElement
                // ---------------------------
                TaskUI.BarTextField leftText    = resolvedTasks.BarTextLeft;
                TaskUI.BarTextField rightText   = resolvedTasks.BarTextRight;

                if ( leftText != TaskUI.BarTextField.None
                    || rightText != TaskUI.BarTextField.None )
                {
                    // barRect is still empty when the bar was not laid out in this pass. The
                    // rectangle is worked out here only so the side text has an anchor.
                    if ( barRect.IsEmpty )
                        barRect = TaskDrawingUtilities.GetTaskElementRect( ci,
                                                                           timelineSettings.TaskPositioning,
                                                                           timelineSettings.GetResolvedMinimumTaskWidth( task ), 
                                                                           isMilestone,
                                                                           start, 
                                                                           end,
                                                                           rangeMin, 
                                                                           rangeMax,
                                                                           pixelsPerMinute,
                                                                           columnWidth,
                                                                           headerHelpers, 
                                                                           taskRect, 
                                                                           rectInsideBorders,
                                                                           resolvedTasks 
                                                                           );

                    // The text rectangle always spans the full row, from the row top to the row
                    // height.
                    int offsetY     = 0;

                    barRect.Height  = currentRowHeight - offsetY;
                    barRect.Y       = taskRect.Top + offsetY;

                    Size textSize   = Size.Empty;
                    int width       = 0;
                    string text     = String.Empty;

                    if ( leftText != TaskUI.BarTextField.None )
                    {
                        text        = resolvedTasks.GetBarTextFieldText( TaskBarTextUIElement.BarTextFieldAlignment.Left );
                        textSize    = appManager.MeasureBarText( task, TaskElement.BarTextLeft, text );
                        width       = textSize.Width;

                        // The barTextRect is to the left of the task's bar
                        Rectangle barTextRect = barRect;

                        // The left text ends where the bar begins. With a bar at X = 200 and text
                        // 60 pixels wide, the text occupies 140 to 200.
                        barTextRect.X       -= width;
                        barTextRect.Width   = width;

                        // If the text is in the visible area, then create the TaskBarTextUIElement
                        if ( string.IsNullOrEmpty(text) == false &&
                             barTextRect.Right < rectInsideBorders.Right )
                        {
                            TaskBarTextUIElement el = UIElement.ExtractExistingElement( oldElements, typeof( TaskBarTextUIElement ), true ) as TaskBarTextUIElement;

                            if ( el == null )
                                el = new TaskBarTextUIElement( this, task, TaskBarTextUIElement.BarTextFieldAlignment.Left, leftText );
                            else
                                el.Initialize( task, TaskBarTextUIElement.BarTextFieldAlignment.Left, leftText ); 

                            el.Rect = barTextRect;

                            this.ChildElements.Add( el );
                        }
                    }

                    if ( rightText != TaskUI.BarTextField.None )
                    {
                        text        = resolvedTasks.GetBarTextFieldText( TaskBarTextUIElement.BarTextFieldAlignment.Right );
                        textSize    = appManager.MeasureBarText( task, TaskElement.BarTextRight, text );
                        width       = textSize.Width;

                        // The barTextRect is to the right of the task's bar
                        Rectangle barTextRect = barRect;

                        // The right text starts exactly at the bar's right edge. It is added only
                        // when that start lies inside the area.
                        barTextRect.X       = barRect.Right;
                        barTextRect.Width   = width;

                        // If the text is in the visible area, then create the TaskBarTextUIElement
                        if ( string.IsNullOrEmpty(text) == false &&
                             barTextRect.X < rectInsideBorders.Right )
                        {
                            TaskBarTextUIElement el = UIElement.ExtractExistingElement( oldElements, typeof( TaskBarTextUIElement ), true ) as TaskBarTextUIElement;

                            if ( el == null )
                                el = new TaskBarTextUIElement( this, task, TaskBarTextUIElement.BarTextFieldAlignment.Right, rightText );
                            else
                                el.Initialize( task, TaskBarTextUIElement.BarTextFieldAlignment.Right, rightText ); 

                            el.Rect = barTextRect;

                            this.ChildElements.Add( el );
                        }
                    }
                }

            } // for loop

            // Add dependency lines if we are to display them.
            if ( timelineSettings.DrawDependencyLines && taskPositioningInfo != null && taskPositioningInfo.Count > 0 )
                this.AddDependencyLineElements( control, metrics, oldElements, rectInsideBorders, rowHeights, visibleTasks, rangeMin, rangeMax, pixelsPerMinute, columnWidth, headerHelpers, rowIndex, lastRowIndex );

            // draw deadline indicators so they are on top of the tasks
            if ( deadlineIndicatorElements != null )
            {
                // These are appended last, so they come after the task elements in ChildElements.
                // TaskUIElementFromPoint skips them by type.
                for ( int j = 0;j < deadlineIndicatorElements.Count; j++ )
                {
                    this.ChildElements.Add( deadlineIndicatorElements[j] );
                }
            }
        }
        #endregion PositionChildElements
        #region GetPercentCompleteBarRect

        /// <summary>
        /// Returns the filled part of the bar. Progress is treated as a percentage. At 0, or when
        /// the fill is hidden or settings are missing, the result is Rectangle.Empty. At 100 or
        /// more, the fill keeps the full bar rectangle, trimmed only for the indicators.
        /// </summary>
        private Rectangle GetPercentCompleteBarRect(Timeline timeline, List<TimelineScrollManagerBase.ColumnPositioningHelper> positioningHelpers, double pixelsPerMinute, ResolvedBarSettings barSettings, Task task, DateTime start, DateTime end, Rectangle taskElementRect, int approximateIndex)
        {
            float ratio = task.PercentComplete;

            // Don't calcultate or position the PercentCompleteBar if the
			// property is not visible
			if ( barSettings == null ||
                    barSettings.PercentCompleteBarVisible == false 
                    || ratio == 0 )
				return Rectangle.Empty;

			// Make note of the IndicatorSize, because it will be used several times
            int indicatorWidth = barSettings.IndicatorSize.Width;

			// Calculate the Value
			DateTime interimResult = task.GetCompleteThrough( Task.DisplayArea.Visible );

			// Defaults to the whole bar. The branches below only shrink the width or move the left
			// edge when progress is below 100.
			int left   = taskElementRect.Left;
			int width  = taskElementRect.Width;
            double minutes;
            
			// Calculate the difference
			TimeSpan span = interimResult.Subtract( start );
			
            // Convert timespan to minutes
			minutes = span.TotalMinutes;

            if (ratio < 100)
            {
                // Outside proportional positioning, bars snap to whole columns. The fill is
                // therefore a share of the snapped span, not of the exact task duration.
                if (timeline == null 
                    || timeline.TaskPositioning != TimelineTaskPositioning.Proportional)
                {
                    TimelineScrollManagerBase.ColumnPositioningHelper firstFilled = null;
                    TimelineScrollManagerBase.ColumnPositioningHelper lastFilled = null;
                    bool leftVisible = false;
                    bool rightVisible = false;
                    ActivityPositioningCalculator.GetHelpers(start, end, approximateIndex, positioningHelpers, out firstFilled, out lastFilled, out leftVisible, out rightVisible);

                    // The fill is measured from the start of the first column the task touches.
                    if (firstFilled != null)
                        start = firstFilled.Start;
                    else
                    {
                        Rectangle r = this.Rect;
                        // When the start is off screen, the fill begins one indicator width before
                        // this element so its visible part reaches the left edge.
                        left = r.Left - indicatorWidth;
                    }

                    if (lastFilled != null)
                    {
                        // Example: 50 percent across two one-day columns is 2880 × 0.5 = 1440
                        // minutes. At 48 pixels per day that gives a 48-pixel fill.
                        double factor = ratio / 100.0f;
                        // The end is rounded up with ActivityBase.Ceiling, so a partly covered
                        // last column counts in full, matching the snapped bar.
                        end = ActivityBase.Ceiling(lastFilled.End);
                        minutes = end.Subtract(start).TotalMinutes;
                        minutes *= factor;

                        width = (int)(minutes * pixelsPerMinute);
                    }
                    else
                    {
                        // When the end is off screen, the fill runs one indicator width past this
                        // element's right edge.
                        int right = this.Rect.Right + indicatorWidth;
                        width = right - left;
                    }

                }
                else
                {
                    // Adjust the width based on our calculated total minutes.
                    width = (int)(minutes * pixelsPerMinute);
                }
            }

			// adjust result for start indicator, add adjusted result to the Left
			if ( barSettings.StartIndicatorVisible == true )
			{
				// The bar was widened by half a start indicator on the left, so the fill starts
				// half an indicator in to sit under the indicator's midpoint.
				left  += indicatorWidth / 2;
				width -= indicatorWidth / 2;
			}

			// adjust result for end indicator, add it to the Width, so that it is
			// drawn correctly.
			if ( barSettings.EndIndicatorVisible == true )
			{
				// Likewise, stop half an end indicator short so the fill ends at the end
				// indicator's midpoint.
				width -= indicatorWidth / 2;
			}

            // Vertical bounds come from the bar settings, and only X and Width are replaced.
            Rectangle rect   = TaskConstituentUIElementBase.GetBounds( taskElementRect, TaskElement.PercentCompleteBar, barSettings );
            rect.X      = left;
            rect.Width  = width;

            return rect;
        }

        #endregion GetPercentCompleteBarRect
        #region AddDependencyLineElements

        /// <summary>
        /// Builds the connector segments and arrows for every dependency whose two tasks are both
        /// in the visible list. Old line and arrow elements are reused in the order found. Whatever
        /// is not reused is not added back.
        /// </summary>
        private void AddDependencyLineElements( UltraGanttView control,
                                                GanttViewMetrics metrics,
                                                Infragistics.Win.UIElementsCollection oldElements, 
                                                Rectangle containerBounds, 
                                                List<int> rowHeights,
                                                List<Task> visibleTasks,
                                                DateTime rangeStart, 
                                                DateTime rangeEnd, 
                                                double pixelsPerMinute,
                                                int columnWidth,
                                                List<TimelineScrollManagerBase.ColumnPositioningHelper> positioningHelpers, 
                                                int scrollPos, 
                                                int lastVisibleTaskIndex )
        {
            // BEGIN: Configuration Variables (Should these be options added to the control?)
            Timeline ts             = control.TimelineSettings;
            // END: Configuration Variables

            Size arrowSize          = TaskDependencyArrowUIElement.ArrowSize;
            int arrowWidth          = arrowSize.Width;
            int lineWidth	        = 1;

            // Get the cached elements we can use
            List<TaskDependencyLineUIElement> cachedLines   = new List<TaskDependencyLineUIElement>();
            List<TaskDependencyArrowUIElement> cachedArrows = new List<TaskDependencyArrowUIElement>();

            foreach ( Infragistics.Win.UIElement element in oldElements ) 
            {
                TaskDependencyLineUIElement lineEl = element as TaskDependencyLineUIElement;
                
                // Handle the lines
                if ( lineEl != null )
                {
                    cachedLines.Add( lineEl );
                    continue;
                }

                TaskDependencyArrowUIElement arrowEl = element as TaskDependencyArrowUIElement;

                if ( arrowEl != null )
                {
                    cachedArrows.Add( arrowEl );
                }
            }

            // Build the row positions of all visible tasks.
            Dictionary<Task, Rectangle> visibleTaskRects = new Dictionary<Task, Rectangle>( visibleTasks.Count );

            {
                // iterate tasks to get our preliminary positions for tasks.
                int offsetY             = containerBounds.Top;
                int offsetEndY          = containerBounds.Bottom;
                 
                // Every visible task gets a row rectangle, including scrolled-off ones. Rows above
                // the scroll position sit just above the area, and rows past the last laid-out row
                // sit at its bottom. Lines to them then run off the matching edge.
                for ( int i = 0; i < visibleTasks.Count; i++ )
                {
                    Task t              = visibleTasks[i];
                    int index           = i;

                    Rectangle rect      = Rectangle.Empty;

                    // If we aren't in the visible interval, don't count it for positions.
                    if ( index < scrollPos  || index > lastVisibleTaskIndex )
                    {
                        int curRowHeight	= rowHeights[i];
                        // offsetY has not moved yet for rows above the view, so these rows sit at
                        // top - height - 1. All rows above share that spot. For example, with the
                        // top at 0 and a 20-pixel row, the row spans -21 to -1.
                        rect = new Rectangle( 0, index < scrollPos ? offsetY - curRowHeight - 1 : offsetEndY, 0, curRowHeight );
						visibleTaskRects.Add( t, rect );
                    }
                    else
                    {
                        rect = new Rectangle( 0, offsetY, 0, rowHeights[i] );

                        visibleTaskRects.Add( t, rect );

                        // Only on-screen rows advance the running Y, so on-screen rows stack
                        // exactly as in PositionChildElements.
                        offsetY	+= rowHeights[i];
                    }
                }

                // get a list of all our visible tasks with dependents
                List<Task> withDependents = new List<Task>( Math.Max( lastVisibleTaskIndex - scrollPos, 0 ) );

                // Get the definitive positions for our tasks. Paint any that have a
                // dependency line on the visible area
                Dictionary<Task, Rectangle> taskRects = new Dictionary<Task, Rectangle>( withDependents.Capacity );

                // Bar rectangles are computed once per task and shared by every connector that
                // uses it, whether as predecessor or dependent.
                for ( int i = 0; i < visibleTasks.Count; i++ )
                {
                    Task t          = visibleTasks[i];

                    // Is there any need to ant to determine this?
                    if ( t.HasDependents == false )
                        continue;

                    Rectangle rect      = Rectangle.Empty;
                    Rectangle visRect   = Rectangle.Empty;

                    // A predecessor missing from the visible list has no row, so no connector
                    // starts from it.
                    if ( visibleTaskRects.ContainsKey( t ) == false )
                        continue;

                    withDependents.Add( t );
                    visRect             = visibleTaskRects[t];

                    if ( taskRects.ContainsKey( t ) == false )
                    {
                        rect = GetTaskRect( t,
                                            ts.TaskPositioning,
                                            ts.GetResolvedMinimumTaskWidth( t ),
                                            rangeStart,
                                            rangeEnd, 
                                            pixelsPerMinute,
                                            visRect.Top,
                                            visRect.Height, 
                                            containerBounds,
                                            columnWidth,
                                            positioningHelpers,
                                            control.GetResolvedTaskSettings( t ) );

                        taskRects.Add( t, rect );
                    }

                    foreach ( TaskDependency.DependentTaskInfo depTaskInfo in t.Dependents )
                    {
                        Task dependentTask = depTaskInfo.Dependent;

                        // if we're not in the visible interval, we can skip this
                        if ( visibleTaskRects.ContainsKey( dependentTask ) == false )
                            continue;

                        if ( taskRects.ContainsKey( dependentTask ) == false )
                        {
                            // get the visual element bounds for top,height
                            visRect = visibleTaskRects[ dependentTask ];
                            rect    = GetTaskRect( dependentTask,
                                                   ts.TaskPositioning,
                                                   ts.GetResolvedMinimumTaskWidth( t ),
                                                   rangeStart, 
                                                   rangeEnd,
                                                   pixelsPerMinute, 
                                                   visRect.Top,
                                                   visRect.Height,
                                                   containerBounds, 
                                                   columnWidth,
                                                   positioningHelpers, 
                                                   control.GetResolvedTaskSettings( dependentTask ) );

                            taskRects.Add( dependentTask, rect );
                        }
                    }
                }

				Point endLeft = Point.Empty;
				Point endRight = Point.Empty;

                // Each segment is a one-pixel-thick rectangle. Segments are gathered per
                // dependent and emitted in the order built, so the path reads from the
                // predecessor toward the dependent.
                for ( int i = 0; i < withDependents.Count; i++ )
                {
                    Task dependsOn                                  = withDependents[i];
                    TaskDependency.DependentList dependents         = dependsOn.Dependents;
                    List<Rectangle> lineRects                       = new List<Rectangle>( taskRects.Count );

                    for ( int j = 0; j < dependents.Count; j++ )
                    {
                        TaskDependency.DependentTaskInfo depTaskInfo    = dependents[j];
                        Task dependTask                                 = depTaskInfo.Dependent;

                        // If the task we depend on does not exist, or is not displayed, skip it.
                        if ( visibleTaskRects.ContainsKey( dependTask ) == false )
                            continue;

                        TaskDependencyType depType  = depTaskInfo.DependencyType;

                        // Segments are built and emitted per dependent.
                        lineRects.Clear();

                        // Points of the tasks that need to be connected.
                        Rectangle dependsOnRect     = taskRects[ dependsOn ];
                        Rectangle dependsOnRectA    = taskRects[ dependTask ];

                        Rectangle startRectA        = dependsOnRect;
                        Rectangle endRectA          = dependsOnRectA;

                        // adjust our positions by a constant
                        startRectA.Inflate( arrowWidth, 0 );
                        // Both ends are widened by the arrow width. This leaves a horizontal stub
                        // beside each bar for the line to leave from and for the arrow to land in.
                        endRectA.Inflate( arrowWidth, 0 );
                        
                        // The line leaves from the predecessor's right edge for finish-based
                        // types, and from its left edge for start-based types.
                        bool isEndStart             = depType == TaskDependencyType.FinishToStart || depType == TaskDependencyType.FinishToFinish;
                        // The arrow enters the dependent's left edge for start-based types, and
                        // its right edge for finish-based types.
                        bool endsAtStart            = depType == TaskDependencyType.FinishToStart || depType == TaskDependencyType.StartToStart;

                        // Dependent task is below the task it depends on.
                        bool isDependNeg            = endRectA.Y > startRectA.Y;

                        // end point
                        Point centerPt              = TaskDrawingUtilities.GetDeadCenter( dependsOnRectA );
                        endLeft                     = new Point( endRectA.Left, centerPt.Y );
                        endRight                    = new Point( endRectA.Right, centerPt.Y );

                        Point first                 = endsAtStart
                                                            ? endLeft
                                                            : endRight;

                        Rectangle currentLineRect   = Rectangle.Empty;
                        Rectangle activityRect      = Rectangle.Empty;
                        
                        Point nextLocation          = Point.Empty;

                        // Calculate the dot for the our dependency line.

                        if ( isEndStart )
                        {
                            // distance from the task
                            centerPt                    = TaskDrawingUtilities.GetDeadCenter( dependsOnRect );
                            // First stub: one arrow width out from the predecessor's right edge at
                            // its vertical centre.
                            currentLineRect             = new Rectangle( dependsOnRect.Right, centerPt.Y, arrowWidth, lineWidth );
                            lineRects.Add( currentLineRect );

                            nextLocation                = new Point( currentLineRect.Right, currentLineRect.Y );

                        }
                        else
                        {
                            centerPt                    = TaskDrawingUtilities.GetDeadCenter( dependsOnRect );
                            // First stub for start-based types: from the widened left edge back to
                            // the bar, one arrow width long.
                            currentLineRect             = new Rectangle( startRectA.Left, centerPt.Y, arrowWidth, lineWidth );
                            lineRects.Add( currentLineRect );

                            nextLocation                = new Point( currentLineRect.Left, currentLineRect.Y );
                        }

                        // Current dependency line goes to a sibling
                        // of its parent.
                        bool itFinished         = false;
                        if ( isEndStart )
                        {
                            // Draw line entering from the side.
                            activityRect            = visibleTaskRects[ dependsOn ];
                            // When the target point is still to the right of the stub, one
                            // horizontal run reaches it and only a vertical drop remains.
                            if ( first.X > nextLocation.X )
                            {
                                currentLineRect     = new Rectangle( nextLocation.X - 1, nextLocation.Y, first.X - nextLocation.X + 1, lineWidth ); 
                                lineRects.Add( currentLineRect );

                                nextLocation        = new Point( currentLineRect.Right, currentLineRect.Y );

                                itFinished          = true;
                            }

                            // Line is drawn a priori
                            else if ( !isDependNeg )
                            {
                                // Otherwise the line turns toward the predecessor's row edge (its
                                // top or bottom) so the horizontal run back passes between rows
                                // and not through the bar.
                                currentLineRect     = new Rectangle( nextLocation.X, activityRect.Top, lineWidth, nextLocation.Y - activityRect.Top );
                                lineRects.Add( currentLineRect );

                                nextLocation        = new Point( currentLineRect.X, currentLineRect.Y );
                            }
                            // Line is drawn posterior
                            else
                            {
                                currentLineRect = new Rectangle( nextLocation.X, nextLocation.Y, lineWidth, activityRect.Bottom - nextLocation.Y );
                                lineRects.Add( currentLineRect );

                                nextLocation        = new Point( currentLineRect.X, currentLineRect.Bottom );
                            }
                        }
                        else
                        {
                            activityRect            = visibleTaskRects[ dependsOn ];
                            // Mirror of the finish case: when the target is left of the stub, one
                            // leftward run reaches it.
                            if ( first.X < nextLocation.X )
                            {
                                currentLineRect     = new Rectangle( first.X, nextLocation.Y, nextLocation.X - first.X + 1, lineWidth ); 
                                lineRects.Add( currentLineRect );

                                nextLocation        = new Point( currentLineRect.X, currentLineRect.Y );

                                itFinished          = true;
                            }

                            // Line is drawn a priori
                            else if ( !isDependNeg )
                            {
                                currentLineRect     = new Rectangle( nextLocation.X, activityRect.Top, lineWidth, nextLocation.Y - activityRect.Top );
                                lineRects.Add( currentLineRect );

                                nextLocation        = new Point( currentLineRect.X, currentLineRect.Y );
                            }
                            // Line is drawn posterior
                            else
                            {
                                currentLineRect     = new Rectangle( nextLocation.X, nextLocation.Y, lineWidth, activityRect.Bottom - nextLocation.Y );
                                lineRects.Add( currentLineRect );

                                nextLocation        = new Point( currentLineRect.X, currentLineRect.Bottom );
                            }
                        }

                        // Horizontal run along the row edge, over to the target column.
                        if ( itFinished == false )
                        {
                            if ( first.X > nextLocation.X )
                            {
                                currentLineRect = new Rectangle( nextLocation.X, nextLocation.Y, first.X - nextLocation.X, lineWidth );
                                lineRects.Add( currentLineRect );

                                nextLocation        = new Point( currentLineRect.Right, currentLineRect.Y );
                                itFinished          = true;
                            }
                            else if ( first.X < nextLocation.X )
                            {
                                currentLineRect = new Rectangle( first.X, nextLocation.Y, nextLocation.X - first.X, lineWidth );
                                lineRects.Add( currentLineRect );

                                nextLocation        = new Point( currentLineRect.X, currentLineRect.Y );
                                itFinished          = true;
                            }
                            else
                            {
                                itFinished  = true;
                                // When the columns already line up, the point moves one pixel
                                // toward the target row so the vertical segment below starts off
                                // the current point.
                                nextLocation.Y += isDependNeg ? -1 : 1;
                            }
                        }

                        // Final vertical segment to the dependent's centre line. When the
                        // dependent is above, the segment is built downward from the target, so
                        // the rectangle height stays non-negative.
                        if ( itFinished )
                        {
                            activityRect            = visibleTaskRects[ dependsOn ];
                            
                            if ( !isDependNeg ) 
                            {
                                currentLineRect = new Rectangle(first.X, first.Y, lineWidth, nextLocation.Y - first.Y);
                                lineRects.Add(currentLineRect);

                                nextLocation   = first;

                                itFinished = true;
                            }
                            else 
                            {
                                currentLineRect = new Rectangle(nextLocation.X, nextLocation.Y, lineWidth, first.Y - nextLocation.Y);
                                lineRects.Add(currentLineRect);

                                nextLocation = first;
                            }
                        }

                        // Draw the lines.
                        // Default to straight lines if we're trying to draw a dependency
                        // line that is straight vertical or horia==zontal.
                        foreach ( Rectangle rect in lineRects )
                        {
                            TaskDependencyLineUIElement line = null;

                            // USE STRAIGHT LINE
                            Orientation orientation      = rect.Width == 1
                                                            ? Orientation.Vertical
                                                            : Orientation.Horizontal;

                            // Create a new line or reuse an old one
                            if ( cachedLines.Count > 0 )
                            {
                                line = cachedLines[0];
                                cachedLines.RemoveAt( 0 );

                                line.Initialize( dependsOn, dependTask, depType, orientation );
                            }

                            if ( line == null )
                                line = new TaskDependencyLineUIElement( this, dependsOn, dependTask, depType, orientation );

                            Rectangle lineRect  = rect;

                            switch ( orientation )
                            {
                                case Orientation.Vertical:
                                    // The element is five line widths thick, wider than the
                                    // one-pixel line, which gives the mouse a larger target.
                                    lineRect.Width  = lineWidth * 5;
                                    break;
                                default:
                                    lineRect.Height = lineWidth * 5;
                                    break;
                            }

                            line.Rect   = lineRect;

                            ChildElements.Add(line);
                        }

                        // Draw the arrows.

                        // temporary center pt
                        centerPt            = TaskDrawingUtilities.GetDeadCenter( dependsOnRectA );
                        // The arrow sits in the gap left by the inflate. It ends at the
                        // dependent's left edge for start-based types and begins at its right edge
                        // otherwise, centred on the bar vertically.
                        Rectangle arrowRect =  endsAtStart
                                                ? new Rectangle( dependsOnRectA.Left - arrowWidth, 
                                                                 centerPt.Y - arrowSize.Height / 2, 
                                                                 arrowSize.Width, 
                                                                 arrowSize.Height )
                                                : new Rectangle( dependsOnRectA.Right, 
                                                                 centerPt.Y - arrowSize.Height / 2,
                                                                 arrowSize.Width, 
                                                                 arrowSize.Height );

                        TaskDependencyArrowUIElement arrow   = null;

                        if ( cachedArrows.Count > 0 )
                        {
                            arrow = cachedArrows[0];
                            cachedArrows.RemoveAt( 0 );

                            arrow.Initialize( dependsOn, dependTask, depType );
                        }

                        if ( arrow == null )
                            arrow = new TaskDependencyArrowUIElement( this, dependsOn, dependTask, depType );

                        arrow.Rect   = arrowRect;
                        ChildElements.Add(arrow);
                    }
                }
            }
        }
        #endregion AddDependencyLineElements

        #region GetTaskRect

		/// <summary>
		/// Horizontal bounds come from the task's dates. Only top and height are passed in, and the
		/// placeholder rectangle's X and Width of 0 are not used.
		/// </summary>
		private static Rectangle GetTaskRect( Task task,
											  TimelineTaskPositioning positioning,
											  int minWidth,
                                              DateTime rangeStart,
										      DateTime rangeEnd, 
                                              double pixelsPerMinute,
										      int top, 
                                              int height,
                                              Rectangle containerBounds, 
                                              int columnWidth,
                                              List<TimelineScrollManagerBase.ColumnPositioningHelper> positioningHelpers, 
                                              ResolvedTaskSettings resolvedTaskSettings)
        {
            UltraCalendarInfo ci        = task != null ? task.CalendarInfo : null;

            bool isMilestone            = task.MilestoneResolved;

            DateTime start              = task.GetStartDateTime( Task.DisplayArea.Visible );
            DateTime end                = task.GetEndDateTimeResolved( Task.DisplayArea.Visible );

            Rectangle elementRect       = TaskDrawingUtilities.GetTaskElementRect(  ci,
																		            positioning,
																				    minWidth,
                                                                                    isMilestone, 
                                                                                    start, 
                                                                                    end,
                                                                                    rangeStart, 
                                                                                    rangeEnd,
																				    pixelsPerMinute,
                                                                                    columnWidth,
																				    positioningHelpers,
                                                                                    new Rectangle(0, top, 0, height), 
                                                                                    containerBounds,
                                                                                    resolvedTaskSettings
																				    );

            return elementRect;
        }
        #endregion GetTaskRect
        #region TimeSlotUIElementFromPoint

        /// <summary>
        /// Returns the TimeSlotUIElement from a specified point, null if there is no element
        /// This point should be specified in screen coordinates.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public TimeSlotUIElement TimeSlotUIElementFromPoint( Point point )
        {
            UltraGanttView ganttView    = this.Control as UltraGanttView;
            Timeline settings           = ganttView != null ? ganttView.TimelineSettings : null;
            
            if ( settings == null )
                return null;

            // Calculate how far we are away from the main line
            Rectangle actualRect        = this.RectInsideBorders;
            
            // Cache this for speed
            int resolvedColumnWidth     = settings.ColumnWidthResolved;

            // Since we are skipping a few, we must subtract the amount by at least 1.
            int approximatedIndex       = point.X - actualRect.Left;

            // Start one column early so the element containing the point is not skipped.
            approximatedIndex           = Math.Max( approximatedIndex / resolvedColumnWidth - 1, 0 );

            UltraCalendarInfo ci        = settings.Control.CalendarInfo;
            // With a logical day different from the calendar day, column widths do not follow this
            // arithmetic, so every slot is searched.
            if ( ci != null && ci.IsLogicalDayDifferent == true )
                approximatedIndex       = 0;

            // Note that this is from the start of the child element
            // collection. We don't need to iterate all the elements. We
            // only need the time slot elements so we end our iteration when 
            // we reach the first task element
            UIElementsCollection elements = this.ChildElements;
            // The loop stops at the last slot. When no slots exist the bound is -1, so it does not
            // run and null is returned. If the estimate passes the last slot, null is also
            // returned.
            for ( int i = approximatedIndex; i <= this.indexOfLastTimeSlotElement; i++ )
            {
                TimeSlotUIElement e = elements[i] as TimeSlotUIElement;

                if ( e != null )
                {
                    if ( e.Rect.Contains( point ) )
                        return e;
                }
            }

            return null;
        }
        #endregion TimeSlotUIElementFromPoint
        #region TaskUIElementFromPoint

        /// <summary>
        /// Returns the TaskUIElement from a specified point, null if there is no element
        /// This point should be specified in screen coordinates.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public TaskUIElement TaskUIElementFromPoint( Point point )
        {
            // Note that this is from the start of the child element collection.
            // We don't need to iterate all the elements. We only need the 
            // task elements so we start our iteration where the time slot
            // elements ended
            UIElementsCollection elements = this.ChildElements;
            // Starts right after the slot block, so the time slots underneath bars are not tested.
            // Overlapping matches resolve to the first one added.
            for ( int i = this.indexOfLastTimeSlotElement + 1; i < elements.Count; i++ )
            {
                TaskUIElement e = elements[i] as TaskUIElement;

                if ( e != null )
                {
                    if ( e.Rect.Contains( point ) )
                        return e;
                }
            }

            return null;
        }
        #endregion TaskUIElementFromPoint
        #region ClipChildren
        // Set ClipChildren to true so when scrolling horizontally, the child elements don't
        // creep over object grid's column headers. This especially happens when printing.
        // 
        protected override bool ClipChildren
        {
            get
            {
                return true;
            }
        }
        #endregion ClipChildren

        #endregion Base Class Overrrides

        #region Misc

        #region CalculateTaskRect

        /// <summary>
        /// Determines the start and width positions of the RECT used to represent a
        /// task bar on the visible timeline.
        /// </summary>
		/// <param name="containerBounds"></param>
        /// <param name="positioning"></param>
        /// <param name="minWidth"></param>
        /// <param name="isMilestone"></param>
        /// <param name="isSummary"></param>
        /// <param name="pixelsPerMinute"></param>
		/// <param name="minutesPerInterval"></param>
        /// <param name="startIndicatorWidth"></param>
        /// <param name="endIndicatorWidth"></param>
        /// <param name="rowHeight"></param>
		/// <param name="columnWidth"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
		/// <param name="helperStart"></param>
        /// <param name="helperEnd"></param>
        /// <param name="taskElementRect"></param>
        private void CalculateTaskRect( Rectangle containerBounds, 
                                        TimelineTaskPositioning positioning, 
                                        int minWidth,
                                        bool isMilestone,
                                        bool isSummary,
                                        double pixelsPerMinute, 
										int minutesPerInterval,
                                        int startIndicatorWidth,
                                        int endIndicatorWidth,
                                        int rowHeight, 
                                        int columnWidth,
                                        DateTime start, 
                                        DateTime end, 
                                        TimelineScrollManagerBase.ColumnPositioningHelper helperStart, 
                                        TimelineScrollManagerBase.ColumnPositioningHelper helperEnd,
                                        ref Rectangle taskElementRect )
        {
            // Initialize our width and left for later.
            int left  = 0;
            // Works out the bar's left edge and width from the start and end columns. Milestones
            // that are not summaries are placed as a single indicator. All other bars are widened
            // for the start and end indicators.
            int width = 0;
			bool isProportionally = positioning == TimelineTaskPositioning.Proportional;
            Rectangle startPositionRect = helperStart.Rect;
            Rectangle endPositionRect   = helperEnd.Rect;

			// Replaces both rectangles with the positions that GetTaskPositionRects resolves for
			// the chosen positioning mode.
			TaskDrawingUtilities.GetTaskPositionRects( containerBounds,
													   columnWidth,
                                                       isMilestone && !isSummary, 
													   taskElementRect.Y,
													   taskElementRect.Height,
													   positioning,
													   start, 
													   end,
													   pixelsPerMinute,
													   helperStart, 
													   helperEnd,
													   out startPositionRect,
													   out endPositionRect );
                                                       

            // Calculate out left position
            if ( isMilestone && !isSummary )
            {
                // When calculating the task's left coordinate,
                // account for whether it's a milestone or not,
                // and if it's on the same interval. This helps
                // align the milestone over the point.
				left	= start == end || isProportionally
                            ? startPositionRect.X
					        : startPositionRect.Right;

                // subtract off the indicator width so midpoint
                // of milestone indicator hits the task line
                left -= endIndicatorWidth / 2;
            }
            else
            {
                // In other instances, if our task goes back beyond the visible center,
                // figure out how much time we are displaying.
                // (AKA your task starts at December 3, and the calculation center is Dec 31)
                if ( start < helperStart.Start )
                {
                    // For a start before the first visible column, the left edge is extended off
                    // screen by the hidden time. For example, one hidden day at 48 pixels per day
                    // puts left 48 pixels before the column.
                    TimeSpan span = helperStart.Start.Subtract( start );

                    // Truncated to whole minutes before converting, so any seconds in the start do
                    // not shift the bar.
                    int totalMinutes	= (int)span.TotalMinutes;
                    left				= startPositionRect.Left - (int)( totalMinutes * pixelsPerMinute );
                }
                else
                {
                    // If it's just in it's normal position, use the left from the Interval's
					// rectangle.
                    left  = startPositionRect.Left;
                }
            }

			taskElementRect.X = left;

            // calculate our total width from pixels per minute calculated outside the loop.
            // start off with just the minimum
            if ( isMilestone && !isSummary )
            {
                // Milestones are not as complex - they're as wide
                // as their end indicator.
                width = endIndicatorWidth;
            }
            else if (end > helperEnd.End )
            {
                // If we are beyond the calculation center, then determine the minutes between our start and the end of the calculation center.
                int minutes = (int)end.Subtract(start).TotalMinutes;
                // An end past the last mapped column is measured from the full duration in
                // minutes, not from column edges.
                width		= (int)(minutes * pixelsPerMinute); 
            }
            else
            {
                // if we are just in the interval, then only add in the 
                // difference between the start and the end of our position
				width = endPositionRect.Right - left;
            }

            // The minimum width applies after the date-based width, so very short tasks stay
            // visible and clickable.
            width = Math.Max( width, minWidth );
			taskElementRect.Width = width;

            // Set height to match our parents height
			taskElementRect.Height = rowHeight;

            // All non-milestone tasks have to extend an additional
            // half of the start and full width of the end indicator,
            // so that it displays correctly. This only pertains to
            // the width (AKA dependant on left)
            if (!isMilestone || isSummary)
            {
                // Example: with start and end indicators 10 pixels wide, X moves left by 5 and
                // Width grows by 10. Each indicator is then centred on its date.
                taskElementRect.X		-= startIndicatorWidth / 2;
                taskElementRect.Width	+= startIndicatorWidth / 2 + endIndicatorWidth / 2;
            }
        }
        #endregion CalculateTaskRect
        #region FirstTimeSlot
        internal TimeSlotUIElement FirstTimeSlot
        {
            get
            {
                return GetFirstLastTimeSlotHelper(true);
            }
        }
        #endregion FirstTimeSlot

        #region LastTimeSlot
        internal TimeSlotUIElement LastTimeSlot
        {
            get
            {
                return GetFirstLastTimeSlotHelper(false);
            }
        }
        #endregion LastTimeSlot

        #region GetFirstLastTimeSlotHelper
        internal TimeSlotUIElement GetFirstLastTimeSlotHelper(bool first)
        {
            // With the index at -1 the bounds test fails and null is returned. With no slots,
            // index 0 may hold another element type, and the as cast then gives null.
            int index = first ? 0 : this.indexOfLastTimeSlotElement;
            UIElementsCollection elements = this.ChildElements;
            TimeSlotUIElement timeSlot = index >= 0 && index < elements.Count ? elements[index] as TimeSlotUIElement : null;
            return timeSlot;
        }
        #endregion GetFirstLastTimeSlotHelper

        #endregion Misc
    }
}
