using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinSchedule.Timeline;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	#region TimeSlotUIElement Class

	/// <summary>
	/// TimeSlot UI Element
	/// </summary>
	/// <remarks>
	/// <para class="importantNote">This object should <b>not</b> be created in user code.  The Element is
	/// used internally by the control.  The members are exposed so that there can be communication between
	/// the classes in the library and because they may be exposed in the future.</para>
	/// </remarks>
    public class TimeSlotUIElement : AdjustableUIElement
    {
        #region Member variables

        /// <summary>
        /// startTime and endTime stay at DateTime.MinValue until Initialize runs; the constructor
        /// always calls it, so a built element never keeps these defaults.
        /// </summary>
        private System.DateTime startTime = DateTime.MinValue;
        private System.DateTime endTime = DateTime.MinValue;
        /// <summary>
        /// A visible index of 0 marks the first slot, which draws no left border; -1 only holds
        /// until Initialize assigns the real index.
        /// </summary>
        private int visibleIndex = -1;	  
        
        // Cache DateTimeRange.
        // 
        private DateTimeRange range;

        // Since some of the events associated with resizing like TimelineViewColumnResizing
        // are cancelable, keep track of whether canceling was done programmatically or the
        // user pressed ESC key.
        // 
        private bool isCancelingResizeProgrammatically;

        // Keep track of the resize width of the column so that we can fire the Resized event
        // at the time the user finished resizing.
        // 
        private int lastResizeWidth;

        /// <summary>
        /// Created lazily by the TimeSlotDescriptor property and dropped by Initialize, so a reused
        /// element never hands out a descriptor with stale owner or times.
        /// </summary>
        private TimeSlotDescriptor timeSlotDescriptor;

        #endregion // Member variables

        #region Constructor
		
		/// <summary>
		/// Constructor for the <see cref="TimeSlotUIElement"/> Element
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="startTime">Start time of the TimeSlotUIElement</param>
		/// <param name="endTime">End time of the TimeSlotUIElement</param>
		/// <param name="visibleIndex">Visible index</param>
		public TimeSlotUIElement( UIElement parent, 
			System.DateTime startTime, 
			System.DateTime endTime, 
			int visibleIndex ) : base(parent, true, false)
		{
			// The base is given true and false so the element takes part in adjustment; all state
			// setup is left to Initialize so the same code serves construction and reuse.
			this.Initialize( startTime, endTime, visibleIndex );
		}

		#endregion Constructor

		#region Initialize

		/// <summary>
		/// Initializes the element with the specified time range and visible index.
		/// </summary>
		/// <param name="startTime">Start time of the TimeSlotUIElement</param>
		/// <param name="endTime">End time of the TimeSlotUIElement</param>
		/// <param name="visibleIndex">Visible index</param>
		public void Initialize(
			System.DateTime startTime, 
			System.DateTime endTime, 
			int visibleIndex  )
		{
			// Initialize can be called again on a live element when the view recycles slots, so
			// every cached value derived from the old times must be refreshed or cleared below.
			this.startTime = startTime;
			this.endTime = endTime;
			this.visibleIndex = visibleIndex;

            // Cache DateTimeRange.
            // 
            if ( null != this.range )
                this.range.Modify( this.startTime, this.endTime, false );

            // Clearing the descriptor here makes the next TimeSlotDescriptor read rebuild it from
            // the new owner and times.
            this.timeSlotDescriptor = null;

            // Enabled is recomputed from the new range each time, so a recycled slot that moves
            // out of or into an allowed date range changes state with it.
            this.Enabled = ElementUtilities.EnabledStateFromDateRange( this.TimelineView, this.startTime, this.endTime, true );
		}

		#endregion // Initialize

		#region TimelineView

		/// <summary>
		/// Returns the <see cref="UltraTimelineView"/> control.
		/// </summary>
        public UltraTimelineView TimelineView
		{
			get
			{
				return this.Control as UltraTimelineView;
			}
        }

        #endregion // TimelineView

        #region Owner

        /// <summary>
        /// Returns the associated <see cref="Owner"/>.
        /// </summary>
        public Owner Owner
        {
            // Returns null in grouped styles even when an Owner context exists, so callers that
            // pass this on (appointment dialog, working hours, appearance) treat the slot as
            // owner-less there.
            get
            {
                // Only return the owner when the orientation is the same as OwnerGroupingStyle. This way 
                // when it's vertical and owners are grouped by cells we can switch owners rapidly while the 
                // time slot is left intact.
                // 
                UltraTimelineView timelineView = this.Control as UltraTimelineView;
				// A control that is not an UltraTimelineView skips this check and falls through to
				// the context lookup.
				if ( timelineView != null && timelineView.OwnerGroupingStyleResolved != TimelineViewOwnerGroupingStyle.Separate )
					return null;

				return this.GetContext(typeof(Owner)) as Owner;

            }
        }

        #endregion // Owner

		#region DateTimeRange

		/// <summary>
		/// Returns the associated <see cref="DateTimeRange"/>.
		/// </summary>
		public DateTimeRange DateTimeRange
		{
			// The cached range is updated in place by Initialize rather than replaced, so anyone
			// holding the returned object sees the new times after the element is reused.
			get
			{
                // Cache DateTimeRange as it will be constantly accessed while dragging/displaying ghost 
                // images while dragging appointments.
                // 
				if ( null == this.range )
					this.range = new DateTimeRange( this.startTime, this.endTime );

                return this.range;
			}
        }

        #endregion // DateTimeRange

        #region StartTime

        internal System.DateTime StartTime
		{
			get
			{
				return this.startTime;
			}
		}

        #endregion // StartTime

        #region EndTime

        internal System.DateTime EndTime
		{
			get
			{
				return this.endTime;
			}
		}

        #endregion // EndTime

        #region VisibleIndex

        internal int VisibleIndex
		{
			get
			{
				return this.visibleIndex;
			}
		}

		#endregion // VisibleIndex

		#region BorderSides

		/// <summary>
		/// The sides of the element to draw a border on.  This property returns/sets a value that is composed of constants from 
		/// the <see cref="System.Windows.Forms.Border3DSide"/> enumeration. By default, the value of this property is 
		/// <b>Border3DSide.None</b>. <b>Border3DSide.None</b> does not exclude any other enum values.
		/// </summary>
        public override Border3DSide BorderSides
		{
			get
            {
                // Only slots after the first draw a left border, which acts as the divider between
                // neighbours; the first slot leans on the container edge, so a row of n slots
                // draws n - 1 dividers.
                if (this.visibleIndex != 0)
                    return Border3DSide.Left;

                return 0;
			}
			set
			{
				// The sides come from the visible index alone, so setting them is rejected rather
				// than ignored.
				throw new System.NotSupportedException();
			}
		}

		#endregion // BorderSides

        #region BorderStyle

        /// <summary>
        /// Gets/sets the border style
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // The getter ignores any value stored through the setter; the style is always
                // Solid.
                return UIElementBorderStyle.Solid;
            }
            set
            {
                base.BorderStyle = value;
            }
        }

        #endregion BorderStyle

		#region InitAppearance

		/// <summary>
		/// Called by BorderUIElement to initialize the appearance.
		/// </summary>
		/// <param name="appearance">AppearanceData structure</param>
		/// <param name="requestedProps">AppearancePropFlags enumeration</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// With a control that is not an ITimelineControl nothing is resolved and the
			// appearance is left as passed in.
			ITimelineControl timelineControl = this.Control as ITimelineControl;
			
			if ( timelineControl != null )
			{
                // Selection is OR-ed into the role state so the appearance manager can combine
                // Selected with the slot's own role.
                RoleState timeSlotRoleState = RoleState.Normal;

				UltraTimelineView timelineView = timelineControl as UltraTimelineView;

                // Set the Selected role state if the time slot was selected.
                // 
                if ( null != timelineView && timelineView.SelectionManager.IsTimeSlotSelected( this ) )
                    timeSlotRoleState |= RoleState.Selected;

				// Pass in the roleState so the part element returns its own role.
				// 
				timelineControl.AppearanceManager.ResolveTimeSlotAppearance( this.Owner,
					this.UIRole, this.startTime, this.endTime, ref appearance, ref requestedProps, timeSlotRoleState );
			}
		}

		#endregion // InitAppearance

		#region GetContext

		/// <summary>
		/// Returns the context of the specified type.
		/// </summary>
		/// <param name="type">Type to retrieve the context for</param>
		/// <param name="checkParentElementContexts">If true, the parent element contexts are also checked</param>
		/// <returns>UI element keeps track of certain contexts. If it is of the type <see cref="TimelineUIElementBase.Context"/> then
		/// returns that. Otherwise checks if the type is time or date relevant and returns that info accordingly if it is.</returns>
		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
			// The control is cast before the null check on type because only the interval branch
			// needs it.
			ITimelineControl timelineControl = this.Control as ITimelineControl;

			// A null type gets a null context rather than being passed to the base.
			if ( type == null )
				return null;

			// IsAssignableFrom also matches object and the interfaces DateTime implements, so
			// asking for typeof(object) yields the start time and not the base context.
			if ( type == typeof( DateTime ) || type.IsAssignableFrom( typeof( DateTime ) ) )
				return this.startTime;
			
			// Checks run in a fixed order: DateTime, then range, then interval, then the base; a
			// type that matched earlier never reaches a later branch.
			if ( type == typeof( DateTimeRange ) || type.IsSubclassOf( typeof( DateTimeRange ) ) )
				return this.DateTimeRange;
			
			if ( type == typeof( DateTimeInterval ) || type.IsSubclassOf( typeof( DateTimeInterval ) ) )
			{
				if ( null == timelineControl )
					return null;

                // The interval comes from the control, not the element, so every slot in the view
                // reports the same interval.
                return timelineControl.PrimaryInterval;
            }

            return base.GetContext( type, checkParentElementContexts );
        }
        
        #endregion 
		
		#region Adjustable

		/// <summary>
		/// Returns if the element is adjustable.
		/// </summary>
        public override bool Adjustable
        {
            get
            {
                ITimelineControl timelineControl = this.Control as ITimelineControl;

				if ( timelineControl == null )
					return false;

				// Only the Column flag has to be set; other bits in ColumnSizing may be set too,
				// so the mask test is needed instead of an equality test.
				return null != timelineControl && ( timelineControl.ColumnSizing & TimelineViewColumnSizing.Column ) == TimelineViewColumnSizing.Column;
			}
        }

		#endregion // Adjustable

        #region EndResize

        // Does the cleanup since with the cancelable events the EndAdjustment may not be able to be called.
        // 
        internal void EndResize( bool canceled )
        {
            // Remove the focus indicator and the ghost image.
            //
            this.InvertResizeRect(this.lastResizeWidth);
            // Zeroed after the erase because InvertRect is an XOR-style toggle; a second EndResize
            // with the old width would draw the indicator again.
            this.lastResizeWidth = 0;

            // A normal finish leaves the capture alone, since the adjustment is already ending;
            // only a cancel has to break the capture.
            if (canceled)
            {
                try
                {
                    // The flag tells OnCaptureAborted, which TerminateCapture can trigger, that
                    // this abort came from code, so it does not raise a second Canceling
                    // notification.
                    this.isCancelingResizeProgrammatically = true;
                    // Reset in finally so that an exception from TerminateCapture cannot leave
                    // later user-driven aborts treated as programmatic.
                    this.ControlElement.TerminateCapture();
                }
                finally
                {
                    this.isCancelingResizeProgrammatically = false;
                }
            }
        }

        internal bool IsCancelingResizeProgrammatically
        {
            get
            {
                return this.isCancelingResizeProgrammatically;
            }
        }

        #endregion // EndResize

        #region OnElementAdjusting

        // Use the base's method so we can make use of all the helper methods to easily
        // interact with the base.
        // 
        protected override void OnElementAdjustmentStart( bool isUpDownAdjustment,
            bool initialUpDownAdjustmentPointInBottomBorder, 
            bool isLeftRightAdjustment,
            bool initialLeftRightAdjustmentPointInRightBorder )
        {
            // Starts the tracked width at the current width so the first indicator is drawn at the
            // right edge; for example, a 120-pixel slot starts its indicator at Rect.X + 120.
            this.lastResizeWidth = this.Rect.Width;

            // The helper receives the drawing routine as a delegate so it can erase and redraw the
            // indicator without knowing the element.
            RectDelegate rectDelegate = new RectDelegate( delegate( Rectangle rect ) { this.InvertRect( rect ); } ) ;

			ITimelineControl control = this.Control as ITimelineControl;
			// Without a timeline control there is no helper to consult, and lastResizeWidth is
			// left holding the start width.
			if ( control == null )
				return;

            // Use the UltraTimelineView's ColumnResizingHelper method.
            // 
			bool success = UltraTimelineView.ColumnResizingHelper(
				control, this, rectDelegate,
                UIActionNotification.TimelineViewAdjustableElementResizingPhase.Beginning,
                Infragistics.Win.UIActionNotification.UIAction.ResizingBegin, this.lastResizeWidth, this.lastResizeWidth );

            // If the event was cancelled then kill the adjustment.
            //
            if (success == false)
                this.EndResize(true);
        }
        #endregion OnElementAdjusting

        #region OnElementAdjusted

        /// <summary>
        /// Called when this element has been moved or resized.
        /// </summary>
		/// <param name="delta">Amount the element has been adjusted</param>
        /// <remarks>
        /// <para class="body">This notification is called after this element has been adjusted where its actions cannot be canceled. Your 
        /// implementation can respond to this notification in creative ways.</para>
        /// </remarks>
        public override void OnElementAdjusted(Point delta)
        {
            // Clears the indicator and resets the width before the base handles the adjustment.
            this.EndResize( false );

			base.OnElementAdjusted( delta );
        }

        #endregion OnElementAdjusted

        #region OnCaptureAborted

        /// <summary>
        /// Called when a capture has been aborted for the element.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> If the UIElement does not have capture an <see cref="ArgumentException" />. If the 
        /// UIElement does not have capture context when the capture is aborted an exception is raised.</para>
        /// <para></para>
        /// <para class="note"><b>Note: </b>If a capture has not yet begun this member will have no effect.</para>
        /// </remarks>
        protected override void OnCaptureAborted()
        {
            // Only an abort that was not started by EndResize raises the Canceling notification,
            // such as when the user presses ESC; the programmatic path has already told the
            // helper.
            if ( false == this.IsCancelingResizeProgrammatically )
            {
				RectDelegate rectDelegate = new RectDelegate( delegate( Rectangle rect ) { this.InvertRect( rect ); } );

                this.TimelineView.ColumnResizingHelper( this, rectDelegate, 
                    UIActionNotification.TimelineViewAdjustableElementResizingPhase.Canceling,
                    Infragistics.Win.UIActionNotification.UIAction.ResizingCanceled, null, null );
            }

            // Runs for both kinds of abort so the indicator is always erased; when EndResize
            // started the abort, lastResizeWidth is already 0 here.
            this.EndResize(true);

			base.OnCaptureAborted();
        }
        
        #endregion // OnCaptureAborted

		#region OnNewDeltaX

		/// <summary>
		/// Raised when the mouse has been moved during a capture operation.
		/// </summary>
        /// <param name="newDeltaX">Will be equal to the ( current mouse X coordinate - previous mouse X coordinate )</param>
        protected override void OnNewDeltaX(int newDeltaX)
        {
            // No helper can be called without a timeline control, so the move is dropped and the
            // width is left unchanged.
            ITimelineControl control = this.Control as ITimelineControl;
			if ( control == null )
				return;

            // newDeltaX is applied to the element's current Rect width, not to lastResizeWidth;
            // for example, a Rect width of 100 and a delta of 15 gives 115.
            int newWidth = this.Rect.Width + newDeltaX;

            RectDelegate rectDelegate = new RectDelegate(delegate(Rectangle rect) 
			{ 
				this.InvertRect(rect); 
			});

            // Use the ColumnResizingHelper helper method.
            //
            bool success = UltraTimelineView.ColumnResizingHelper(
				control, this, rectDelegate,
                UIActionNotification.TimelineViewAdjustableElementResizingPhase.Continuing,
                Infragistics.Win.UIActionNotification.UIAction.Resizing, this.lastResizeWidth, newWidth);

            // The tracked width only moves when the helper accepts the new width, so the indicator
            // erased later is the one last drawn.
            if ( success )
                this.lastResizeWidth = newWidth;

            // Canceled resize in not successful.
            //
            if (success == false)
                this.EndResize(true);
        }

		#endregion // OnNewDeltaX

		#region ApplyAdjustment

		/// <summary>
		/// Called when the element starts getting adjusted.
		/// </summary>
		/// <param name="delta">Amount the element should be adjusted</param>
		public override void ApplyAdjustment(Point delta)
        {
            // This Ending call passes lastResizeWidth as both the old and the new width, so the
            // width reported is the last one accepted during the drag.
            ITimelineControl control = this.Control as ITimelineControl;
			if ( control == null )
				return;

			// This delegate has the same shape as the ones built in the other phases, so every
			// phase draws with InvertRect.
			RectDelegate rectDelegate = new RectDelegate( delegate( Rectangle rect ) { this.InvertRect( rect ); } );

            UltraTimelineView.ColumnResizingHelper( control, this, rectDelegate,
                UIActionNotification.TimelineViewAdjustableElementResizingPhase.Ending,
                Infragistics.Win.UIActionNotification.UIAction.ResizingEnd, this.lastResizeWidth, this.lastResizeWidth );
        }

		#endregion ApplyAdjustment

        #region GetAdjustmentRange

		/// <summary>
		/// Called to get the valid ranges in all directions
		/// </summary>
        /// <param name="cursorPos">Mouse position</param>
        /// <param name="range">Valid range in all directions</param>
        public override void GetAdjustmentRange(Point cursorPos, out UIElementAdjustmentRangeParams range)
        {
			// Initialize the range structure or else adjustment can use uninitialized values.
			// 
			range = new UIElementAdjustmentRangeParams( );

            // Constraint by the actual amount of space available.
            // 
            ITimelineControl control = this.Control as ITimelineControl;
			// With no control the range stays all zero from the line above, which allows no
			// movement in any direction.
			if ( control == null )
				return;
            
            // Metrics give the header resize area, and its right edge caps how far a column can
            // grow.
            TimelineMetricsBase metrics = control.Metrics;

            Rectangle resizeArea = metrics.TimelineColumnHeaderResizeArea;

			// Use the minimum column width of the timeline control as the user might have
			// changed it.
			// 
			range.maxDeltaLeft = ( this.Rect.Width - control.MinimumColumnResizeWidthResolved ) * -1;
			// The right limit runs from the cursor to the right edge of the resize area; for
			// example, the cursor at x=300 with the area's right edge at 450 allows growth of 150.
			range.maxDeltaRight = resizeArea.Right - cursorPos.X;

            // Column resizing is horizontal only, so vertical movement is locked to zero.
            range.maxDeltaUp = 0;
            range.maxDeltaDown = 0;
        }
        
        #endregion // GetAdjustmentRange

		#region SupportsLeftRightAdjustmentsFromLeftBorder

		/// <summary>
		/// Returns false as the column resizing can only be done from the bottom, right or lower right.
		/// </summary>
		protected override bool SupportsLeftRightAdjustmentsFromLeftBorder 
        {
            get
            {
                // With no left-border adjustment, a drag from a slot resizes that slot by its
                // right edge.
                return false;
            }
        }

		#endregion // SupportsLeftRightAdjustmentsFromLeftBorder

        #region InvertResizeRect

        private void InvertResizeRect(int resizeWidth)
        {
            ITimelineControl control = this.Control as ITimelineControl;
			if ( control == null )
				return;

            TimelineMetricsBase metrics = control.Metrics;

            Rectangle resizeArea = metrics.TimelineColumnHeaderResizeArea;

            // The indicator is a one-pixel vertical line at the slot's left plus the width,
            // spanning the whole header resize area; for example, X=40 and a width of 120 put it
            // at x=160.
            Rectangle indicator = new Rectangle(this.Rect.X + resizeWidth, resizeArea.Top, 1, resizeArea.Height );

            // Draw the inverted rectangle.
            //
            this.InvertRect(indicator);
        }
        
        #endregion // InvertResizeRect

		#region OnDoubleClick

        /// <summary>
        /// Called when the element has been doubled clicked.
        /// </summary>
        /// <param name="adjustableArea">Whether area was the adjustable area.</param>
        protected override void OnDoubleClick( bool adjustableArea )
        {
            // With no timeline view there is no dialog to open, so the base handles the
            // double-click.
            UltraTimelineView view = this.TimelineView;
            if ( null == view )
            {
                base.OnDoubleClick(adjustableArea);
                return;
            }

            // Double-clicks on the resize border, in a view with the automatic dialog turned off,
            // or on a disabled slot fall to the base.
            if ( false == adjustableArea 
                && view.AutoAppointmentDialogResolved 
				&& this.Enabled )
            {
				DateTime start = this.startTime;
				// At day resolution or coarser the end is passed as-is and flagged for truncation;
				// below day, the end is rounded up with ActivityBase.Ceiling.
				int timeScaleResolution = (int)view.PrimaryInterval.TimeScaleResolution;
				bool truncateEndTime = timeScaleResolution >= (int)DateTimeIntervalResolution.Day;
				DateTime end = truncateEndTime ? this.endTime : ActivityBase.Ceiling( this.endTime );

				// If ActivityDuration is not zero then make sure that the range strictly meets the activity duration.
				// Use < comparison instead of nonequality just to make sure we never encounter strange bugs. 
				// If it's less than then use the activity duration.
				// 
				TimeSpan minActivityDuration = view.MinimumActivityDurationResolved;
				// A zero or negative minimum leaves the range alone; otherwise a slot shorter than
				// the minimum is widened from its start, for example a 15-minute slot with a
				// 30-minute minimum ends 30 minutes after start after rounding.
				if ( minActivityDuration > TimeSpan.Zero )
				{
					TimeSpan len = end.Subtract( start );
					if ( len < minActivityDuration )
						end = start.Add( ActivityBase.Ceiling( minActivityDuration ) );
				}

                // Owner is null when the owners are grouped, so the dialog then gets no owner.
                view.CalendarInfo.DisplayAppointmentDialog( start, end, truncateEndTime, this.Owner );

            }
            else
                base.OnDoubleClick(adjustableArea);
        }

        #endregion // OnDoubleClick

        #region SelectableItem

        /// <summary>
        /// Object that implements the ISelectableItem that corresponds to this element.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> Not all elements will have an associated <see cref="ISelectableItem"/>.
        /// This property returns null if there isn't one associated.</para>
        /// </remarks>
        public override Infragistics.Shared.ISelectableItem SelectableItem
        {
            get
            {
                // The selectable item is the lazily built descriptor, which is null when the
                // control is not an UltraTimelineView.
                return this.TimeSlotDescriptor;
            }
        }

        internal TimeSlotDescriptor TimeSlotDescriptor
        {
            get
            {
                // Without a timeline view no descriptor is built, and none is cached for later
                // calls.
                UltraTimelineView view = this.TimelineView;
                if ( null == view )
                    return null;

                // Create TimeSlotDescriptor object if we haven't created one.
                //
                if ( null == this.timeSlotDescriptor )
                    this.timeSlotDescriptor = new TimeSlotDescriptor( view, this.Owner, this.startTime, this.endTime );

                return this.timeSlotDescriptor;
            }
        }

        #endregion // SelectableItem

        #region UIRole

        /// <summary>
        /// Returns the ui-role that should be used to resolve the appearance.
        /// </summary>
        /// <value>Returns the ui-role.</value>
        /// <remarks>
        /// <para class="body">All elements have an associated ui-role. The appearance manager relies on ui-roles
        /// to resolve the appearance.</para>
        /// </remarks>
        public override UIRole UIRole
        {
            get
            {
                // timelineControl is used without a null check further down, so this getter
                // assumes the control is an ITimelineControl.
                ITimelineControl timelineControl = this.Control as ITimelineControl;

                // Determine the UI Role from the context in the same fashion the AppearanceManager
                // resolves the appearance.
                // 
                UltraTimelineView timelineView = this.Control as UltraTimelineView;
                // Passes the owner only in the Separate style, matching the check in the Owner
                // property, so role and appearance are resolved with the same context.
                bool isVertical = timelineView != null && timelineView.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate;
				Owner ownerContext = isVertical ? this.Owner : null;

                DateTimeInterval interval = timelineControl.PrimaryInterval;
				
				TimeSlotAppearanceResolutionContext context = interval.
					GetTimeSlotAppearanceResolutionContext( ownerContext, this.startTime, this.endTime );

				// Whether the slot is the current day comes from its start time alone.
				bool isCurrentDay = TimelineControlAppearanceManagerBase.IsCurrentDay(
					context, interval, this.startTime );

				return TimelineControlAppearanceManagerBase.GetUIRole(
                    timelineControl, context, isCurrentDay);
            }
        }

        #endregion // UIRole

        #region IsInWorkingHours

        /// <summary>
        /// Returns a value indicating whether the timespan represented by the time slot lies within working hours.
        /// </summary>
        public bool IsInWorkingHours
        {
            get
            {
				ITimelineControl control = this.Control as ITimelineControl;
				// Without a timeline control the slot counts as outside working hours.
				if ( null == control )
					return false;

                DateTimeInterval interval = control.PrimaryInterval;
                // At resolutions that are always working time, the calendar is not asked at all.
                if ( null != interval && DateTimeInterval.IsAlwaysInWorkingHours( interval.TimeScaleResolution ) )
                    return true;

                bool hasWorkingHours = false, isInWorkingHours = false;
				
				// Only the date part of the start is used, so every slot on the same day and owner
				// gets the same answer.
				if ( null != control )
					control.CalendarInfo.IsInWorkingHoursHelper( this.startTime.Date, null, null, this.Owner, out hasWorkingHours, out isInWorkingHours );

                // A day with no working hours defined counts as outside working hours.
                return hasWorkingHours ? isInWorkingHours : false;
            }
        }

        #endregion // IsInWorkingHours
    }

	#endregion TimeSlotUIElement Class
}
