using System;
using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
    /// <summary>
    /// The element that represents the resize handle the appointment edge.
    /// </summary>
    public class ResizableAllDayEventUIElement : AdjustableUIElement
    {
        #region Private Vars

        /// <summary>
        /// The Appointment being resized
        /// </summary>
        private object allDayEvent;
        /// <summary>
        /// Static, so it is shared across all instances. It is set only while Initialize
        /// re-captures the mouse, which keeps the capture handoff from being handled as an aborted
        /// resize.
        /// </summary>
        private static bool isTransitioningCapture;
        #endregion // Private Vars

        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="ResizableAllDayEventUIElement"/> class.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        /// <param name="allDayEvent">This can either be an appointment or a holiday.</param>
        public ResizableAllDayEventUIElement(UIElement parent, object allDayEvent)
            : base(parent, true, false)
        {
            this.Initialize(allDayEvent);
        }
        #endregion //Constructor

        #region ElementCursor

        /// <summary>
        /// Returns true if, at the specified point, the UIElement is in an area where WantsAdjustableCursor() should be called to determine a non-default cursor. Used to prevent a redundant GetHitTest(), if the value is true, the element has no other way of knowing about a specific element point.
        /// </summary>
        /// <param name="point">The underlying physical element that the mouse is over</param>
        /// <remarks></remarks>
        public override bool PointInAdjustableArea(Point point)
        {
            // Holidays cannot be resized, so they never report an adjustable area and never get
            // the resize cursor.
            if (this.allDayEvent is Holiday)
                return false;

            return this.PointInLeftAdjustableArea(point) || this.PointInRightAdjustableArea(point);
        }

        protected bool PointInLeftAdjustableArea(Point point)
        {
            if (this.allDayEvent is Holiday)
                return false;

            // An edge is grabbable only if that side has a border. The hit zone covers 3 pixels on
            // either side of the edge across the full height. For example, with Left at 100, X
            // from 97 through 103 counts as a hit.
            bool hasLeft = (this.BorderSides & Border3DSide.Left) == Border3DSide.Left;

            if (!hasLeft)
                return false;

            if (point.X >= this.Rect.Left - 3
                    && point.X <= this.Rect.Left + 3
                    && point.Y >= this.Rect.Top
                    && point.Y <= this.Rect.Bottom)
            {
                return true;
            }

            return false;
        }

        protected bool PointInRightAdjustableArea(Point point)
        {
            if (this.allDayEvent is Holiday)
                return false;

            bool hasRight = (this.BorderSides & Border3DSide.Right) == Border3DSide.Right;

            if (!hasRight)
                return false;

            if (point.X >= this.Rect.Right - 3
                && point.X <= this.Rect.Right + 3
                && point.Y >= this.Rect.Top
                && point.Y <= this.Rect.Bottom)
            {
                return true;
            }

            return false;
        }

        public override bool Adjustable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns true if the underlying element should change its cursor to reflect something different when in a certain UI state; used instead of always implementing the AdjustableCursor property. WantsAdjustableCursor is always queried BEFORE ElementCursor.
        /// </summary>
        /// <param name="point">The underlying physical element that the mouse is over</param>
        /// <returns>A non-null object that implements ICursor OR a cursor that was loaded from a file or is a system-defined cursor</returns>
        public override Cursor GetAdjustableCursor(Point point)
        {
            UltraDayView dayView = this.DayView;
            // With one visible day or fewer, there is no other day to drag an edge to, so the
            // normal cursor is kept.
            if (null == dayView || dayView.VisibleDays.Count <= 1)
                return Cursors.Default;

            return Cursors.SizeWE;
        }
        #endregion // ElementCursor

        #region OnCaptureAborted

        /// <summary>
        /// Invoked when element is not captured any more. This could happen when user presses Esc key or if mouse is captured by another element. 
        /// </summary>
        protected override void OnCaptureAborted()
        {
            // Capture lost while an element re-captures in Initialize is not a real abort, so the
            // appointment keeps its resized dates.
            if(isTransitioningCapture)
                return;

            UltraDayView cntrl = this.Control as UltraDayView;

            if (cntrl != null && cntrl.allDayEventResizeInfo != null)
            {
                // A real capture loss, such as Esc or another element taking the mouse, puts back
                // the dates saved when the resize began.
                cntrl.allDayEventResizeInfo.RestoreOriginalAppointmentInfo();
            }
        }
        #endregion // OnCaptureAborted

        #region CancelCaptureOnEscape

        /// <summary>
        /// Determines whether this element should be released when user hits the escape key.
        /// </summary>
        public override bool CancelCaptureOnEscape
        {
            get
            {
                return true;
            }
        }
        #endregion // CancelCaptureOnEscape

        #region IsRightResize
        
        /// <summary>
        /// Determines whether the element is a right side resize element
        /// </summary>
        public bool IsRightResize
        {
            get 
            {
                // This reads the control-wide resize state, so it reports the drag direction even
                // for an element whose appointment is not the one being resized.
                return this.DayView != null &&
                    this.DayView.allDayEventResizeInfo != null && 
                    this.DayView.allDayEventResizeInfo.IsRightResize;
            }
        }
        #endregion IsRightResize

        #region IsLeftResize
        
        /// <summary>
        /// Determines whether the element is a left side resize element
        /// </summary>
        public bool IsLeftResize
        {
            get 
            {
                return this.DayView != null &&
                    this.DayView.allDayEventResizeInfo != null && 
                    this.DayView.allDayEventResizeInfo.IsLeftResize;

            }
        }
        #endregion IsLeftResize

        #region IsAppointmentBeingResized

        /// <summary>
        /// Returns true if the appointment is being resized.
        /// </summary>
        public bool IsResizing
        {
            get 
            {
                return this.DayView != null &&
                    this.DayView.allDayEventResizeInfo != null &&
                    this.DayView.allDayEventResizeInfo.AppointmentBeingResized == this.Appointment;
            }
        }
        #endregion //IsAppointmentBeingResized

        #region Appointment

        /// <summary>
        /// Returns the <see cref="Appointment"/> if one is being referenced; <see langword="Null" /> otherwise.
        /// </summary>
        internal Appointment Appointment
        {
            get
            {
                return this.allDayEvent as Appointment;
            }
        }
        #endregion // Appointment

        #region Control

        internal UltraDayView DayView
        {
            get { return this.Control as UltraDayView; }
        }
        #endregion // Control

        #region OnMouseDown


        /// <summary>
        /// Called when a <see cref="UIElement"/> receives the MouseDown event.
        /// </summary>
        /// <param name="args">Arguments used for the event.</param>
        /// <param name="adjustableArea">Indicates whether the mouse is in the element's adjustable area or not.</param>
        /// <returns><b>True</b> if further processing on this event should be cancelled in ComponentBase</returns>        
        protected override bool OnMouseDown(MouseEventArgs args, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            if(this.allDayEvent is Holiday)
                return base.OnMouseDown(args, adjustableArea, ref captureMouseForElement);

            UltraDayView cntrl = this.Control as UltraDayView;
            int count = cntrl == null ? 0 : cntrl.VisibleDays.Count;

            // Returning true on an edge with fewer than two visible days swallows the press, so no
            // resize starts and no base handling runs.
            if (adjustableArea && count < 2)
                return true;

            if (adjustableArea && cntrl != null && cntrl.EditorInfoProvider.IsActivityInEditMode(this.Appointment))
            {
                // The in-place editor is closed before a resize starts. If it stays open, for
                // example because its exit was refused, the press is not handled and no resize
                // begins.
                cntrl.EditorInfoProvider.ExitEditMode(false, true);

                if (cntrl.EditorInfoProvider.IsInEditMode)
                {
                    return false;
                }
            }

            if (args.Button == MouseButtons.Left)
            {
                if (adjustableArea)
                {
                    Appointment appointment = this.Appointment;

                    if (appointment == null)
                        return base.OnMouseDown(args, adjustableArea, ref captureMouseForElement);
                    
                    captureMouseForElement = this;
                    DateTime originalResizeLimit = DateTime.MinValue;

                    ResizeDirection dir = ResizeDirection.Undefined;
                    
                    Point point = new Point(args.X, args.Y);

                    // Any press in the adjustable area outside the right zone is taken as a
                    // left-edge resize.
                    if(this.PointInRightAdjustableArea(point))
                    {
                        dir = ResizeDirection.Right;
                        // The limit passed to the Beginning notification is the date of the edge
                        // being dragged: the end date for the right edge, the start date for the
                        // left.
                        originalResizeLimit = this.Appointment.EndDateTime.Date;
                    }
                    else
                    {
                        dir = ResizeDirection.Left;
                        originalResizeLimit = this.Appointment.StartDateTime.Date;

                    }

                    VisibleDay day = cntrl.GetVisibleDayFromPoint(args.X, args.Y);

                    // Without a visible day under the pointer there is nothing to anchor the
                    // resize to, so it falls back to base handling. captureMouseForElement stays
                    // set to this element.
                    if(day == null)
                        return base.OnMouseDown(args, adjustableArea, ref captureMouseForElement);

                    this.DayView.allDayEventResizeInfo = new AllDayEventResizeInfo( appointment, dir );
                    // LastResizeDate starts at the pressed day, so a move only changes the
                    // appointment once the pointer reaches a different day.
                    this.DayView.allDayEventResizeInfo.LastResizeDate = day.Date.Date;

                    if (cntrl != null && cntrl.VisibleDays.Count > 1)
                    {
                        bool continueResize = cntrl.FireAppointmentResizingHelper(originalResizeLimit, AppointmentResizePhase.Beginning, true);
                        if(!continueResize)
                        {
                            // If host code refuses to start, the resize state is cleared and the
                            // original dates are restored before normal press handling.
                            this.CancelResize();
                            return base.OnMouseDown(args, adjustableArea, ref captureMouseForElement);
                        }
                    }
                    
                    return true;
                }
            }
            return base.OnMouseDown(args, adjustableArea, ref captureMouseForElement);
        }
        #endregion // OnMouseDown

        #region OnMouseMove

        /// <summary>
        /// Called when a <see cref="UIElement"/> receives the MouseMove event.
        /// </summary>
        /// <param name="args">Arguments used for the event.</param>            
        protected override void OnMouseMove(MouseEventArgs args)
        {
            if(this.allDayEvent is Holiday || !this.IsResizing)
            {
                base.OnMouseMove(args);
                return;
            }

            UltraDayView dayView = this.Control as UltraDayView;

            // A pointer outside every visible day is ignored, and LastResizeDate is not updated
            // either.
            VisibleDay visDay = dayView.GetVisibleDayFromPoint(args.X, args.Y);

            if(visDay == null)
                return;

            DateTime date = visDay.Date.Date;
            
            if (dayView.GroupingStyle != DayViewGroupingStyle.None)
            {
                Owner owner = dayView.GetOwnerFromPoint(args.X, args.Y);
                // With grouping, dragging over another owner's column is ignored, so the resize
                // stays in the appointment's own owner.
                if (owner != null && owner != this.Appointment.Owner)
                    return;
            }

            if (date.Date != this.DayView.allDayEventResizeInfo.LastResizeDate)
            {
                Appointment activity = this.Appointment;
                
                DateTime potentialStart = this.IsLeftResize ? date.Date : activity.StartDateTime;

                // The new end is midnight after the hovered day, because the end is exclusive. For
                // example, dropping on the 5th gives an end of the 6th at 00:00.
                DateTime potentialEnd = this.IsRightResize 
                                        ? date.Date.AddDays(1)
                                        : activity.EndDateTime;
                
                // Support logical day blackout regions by adjusting the resized date to be on the
                // logical day boundary
                UltraCalendarInfo ci = this.DayView.CalendarInfo;
                // When the logical day is not the calendar day, the dragged edge snaps to the
                // hovered day's logical start or end instead of midnight.
                if (ci.IsLogicalDayDifferent)
                {
                    DateTime logicalDay = date;
                    if (this.IsLeftResize)
                        ci.GetLogicalDayExtent(date, out potentialStart, out logicalDay, false);
                    else
                        ci.GetLogicalDayExtent(date, out logicalDay, out potentialEnd, false);
                }

                BeforeAppointmentResizedEventArgs e = new BeforeAppointmentResizedEventArgs(activity, potentialStart, potentialEnd);
                dayView.FireEvent(DayViewEventIds.BeforeAppointmentResized, e);

                // determine if we are resizing the start or end of the appointment
                DateTime resizeDateTime = this.IsRightResize ? potentialEnd : potentialStart;

                // Either a cancel in BeforeAppointmentResized or a refusal from the Moving
                // notification ends the whole resize, not just this step.
                bool cancel = e.Cancel ||
                              !dayView.FireAppointmentResizingHelper(resizeDateTime, AppointmentResizePhase.Moving, true);

                if (!cancel)
                {
                    // wasMoved tells mouse-up that dates changed, so the Ending notification and
                    // AppointmentResized are raised only after a real change.
                    this.DayView.allDayEventResizeInfo.wasMoved = true;

                    if (this.IsRightResize)
                    {
                        activity.EndDateTime = potentialEnd;
                    }
                    else
                    {
                        activity.StartDateTime = potentialStart;
                    }

                    AppointmentEventArgs eventargs = new AppointmentEventArgs(activity);

                    dayView.FireEvent(DayViewEventIds.AfterAppointmentResized, eventargs);

                    // Re-layout lets the bar follow the new dates while dragging. The rebuilt
                    // element takes capture back in Initialize.
                    dayView.UIElement.DirtyChildElements(true);
                }
                else
                {
                    this.CancelResize();
                }
            }
            // Checked again because CancelResize above may have cleared the resize state.
            if(this.DayView.allDayEventResizeInfo != null)
                this.DayView.allDayEventResizeInfo.LastResizeDate = visDay.Date.Date;
        }
        #endregion // OnMouseMove

        #region OnMouseUp

        /// <summary>
        /// Called when a <see cref="UIElement"/> receives the MouseUp event.
        /// </summary>
        /// <param name="args">Arguments used for the event.</param>
        /// <returns>True if further processing on this event should be cancelled in ComponentBase</returns>        
        protected override bool OnMouseUp(MouseEventArgs args)
        {
            if(this.allDayEvent is Holiday)
            {
                base.OnMouseUp(args);
                return false;
            }

            UltraDayView dayView = this.Control as UltraDayView;

            if (dayView != null && dayView.allDayEventResizeInfo != null)
            {
                Appointment activity = this.Appointment;

                bool fireEvent = false;

                // determine if we resized the app and need to fire the e
                if (dayView.allDayEventResizeInfo != null &&
                    dayView.allDayEventResizeInfo.wasMoved)
                {
                    DateTime resizeDateTime = this.IsRightResize ? activity.EndDateTime : activity.StartDateTime;

                    AppointmentResizeType type = this.IsRightResize ? AppointmentResizeType.AdjustEndDateTime : AppointmentResizeType.AdjustStartDateTime;

                    // The host can still refuse at release. The dates then go back to the values
                    // saved at the start.
                    bool cancel = !dayView.FireAppointmentResizingHelper(resizeDateTime, AppointmentResizePhase.Ending, true);
                    if (cancel)
                    {
                        this.CancelResize();
                    }
                    else
                    {
                        // Check if we have to change the duration of the activity to convert it to an all-day event.
                        if (activity.StartDateTime == activity.StartDateTime.Date &&    // Start date must be date
                            activity.EndDateTime == activity.EndDateTime.Date &&        // End date must be date
                            !activity.AllDayEvent)                                      // It was created as not all day
                        {           
                            activity.AllDayEvent = true;
                        }

                        // The resize state is cleared before the layout is dirtied, so rebuilt
                        // elements no longer report a resize in progress and do not re-capture the
                        // mouse.
                        dayView.allDayEventResizeInfo = null;

                        dayView.AllDayEventManager.Dirty();
 
                        dayView.UIElement.DirtyChildElements(true);

                        AppointmentResizedEventArgs e1 = new AppointmentResizedEventArgs(activity, type);

                        dayView.FireEvent(ControlWithActivityBaseEventIds.AppointmentResized, e1);

                        // Edit mode is entered only after the resize state is cleared, and only if
                        // a handler asked for it.
                        fireEvent = e1.EnterEditMode;
                    }

                    // Reached on both paths, so a finished or cancelled drag never leaves resize
                    // state behind. A release with no movement is cleared after this block.
                    dayView.allDayEventResizeInfo = null;
                }
                dayView.allDayEventResizeInfo = null;
                if(fireEvent)
                {
                    dayView.EnterEditMode(activity, typeof(AllDayEventUIElement));
                }
            }

            return base.OnMouseUp(args);
        }

        #endregion // OnMouseUp

        #region Initialize

        /// <summary>
        /// Initializes an existing UIElement
        /// </summary>
        /// <param name="allDayEvent"></param>
        public void Initialize(object allDayEvent)
        {
            this.allDayEvent = allDayEvent;

            try
            {
                // A reused element handed a resize that is already in progress takes the mouse
                // capture back. The flag makes OnCaptureAborted ignore the capture release that
                // this handoff may raise, so the original dates are not restored. The finally
                // block clears the flag even if capture throws.
                isTransitioningCapture = true;
                if(this.IsResizing)
                    this.ControlElement.CaptureMouseForElement(this);
            }
            finally
            {
                isTransitioningCapture = false;
            }
        }
        #endregion //Initialize

        #region Selected

        /// <summary>
        /// Returns true if the appointment this element is for is selected
        /// </summary>
        internal bool Selected
        {
            get
            {
                Appointment appt = this.Appointment;
                if (null != appt)
                    return appt.Selected;

                Holiday holiday = this.allDayEvent as Holiday;
                if ( null == holiday )
                    return false;

                return holiday.Selected;
            }
        }
        #endregion //Selected

        #region CancelResize

        private void CancelResize()
        {
            UltraDayView scheduler = this.DayView;
            if (scheduler != null)
            {
                if (scheduler.allDayEventResizeInfo != null)
                    scheduler.allDayEventResizeInfo.RestoreOriginalAppointmentInfo();

                // The state is cleared even if it was already null, so later moves and releases
                // see no resize in progress.
                scheduler.allDayEventResizeInfo = null;
            }
        }
        #endregion //CancelResize

        #region OnElementAdjustmentAborted

        /// <summary>
        /// Called when the adjustment mode of an element has ended abnormally. This can occur if the user presses ESC to abort the adjustment. Derived classes should perform any adjustment cleanup on this method it should be called from OnCaptureAborted().
        /// </summary>
        /// <remarks>
        /// Called when the adjustment mode of an element has ended abnormally. This can occur if the user presses ESC to abort the adjustment. Derived classes should perform any adjustment cleanup on this method it should be called from OnCaptureAborted().
        /// </remarks>
        public override void OnElementAdjustmentAborted()
        {
            base.OnElementAdjustmentAborted();
            // An aborted adjustment, such as Esc, restores the original dates and ends the resize.
            this.CancelResize();
        }
        #endregion //OnElementAdjustmentAborted
    }
}
