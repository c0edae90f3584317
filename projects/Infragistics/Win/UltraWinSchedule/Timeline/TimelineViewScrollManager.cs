using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UltraWinScrollBar;
using System.Windows.Forms;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinSchedule.Timeline
{
    /// <summary>
    /// Scrolls the timeline view's owner rows vertically, one owner per scroll unit, and keeps
    /// remembered activity scroll offsets, per owner when owners are separated or a single
    /// control-wide value when they are merged.
    /// </summary>
    internal class TimelineViewScrollManager : TimelineScrollManagerBase
    {
        #region Private Vars

        /// <summary>
        /// Kept in its own field because the base only knows the control as a general type, and the
        /// owner counts and metrics used here come from the timeline view itself.
        /// </summary>
        private UltraTimelineView control;
        private ScrollBarInfo vScrollBar;
        /// <summary>
        /// Starts as true so the first read of VScrollBarInfo sizes the scroll bar from the current
        /// owner counts.
        /// </summary>
        private bool vScrollDirty = true;
        private Dictionary<Owner, int> ownerActivityScrollPositions;
        private int controlActivityScrollPosition;

        #endregion //Private Vars

        #region Constructor
        /// <summary>
        /// The horizontal sync with DateTime.Today runs inside the constructor, so the view starts
        /// out anchored on the current day before any scrolling takes place.
        /// </summary>
        internal TimelineViewScrollManager(UltraTimelineView control) : base(control)
        {
            this.control = control;

            // Trigger initial and horz scroll sync.
            SynchronizeHScroll(DateTime.Today, true, false);
        }
        #endregion //Constructor

        #region Internal Properties

        internal ScrollBarInfo VScrollBarInfo
        {
            get
            {
                if (this.vScrollBar == null)
                {
                    // Created on first use. The Scroll and ValueChanged handlers are attached only
                    // here, so they are hooked up exactly once per instance.
                    this.vScrollBar = new ScrollBarInfo(this.control, Orientation.Vertical, this.control.Appearances);
                    this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(OnScroll_Vertical);
                    this.vScrollBar.ValueChanged += new EventHandler(OnVerticalScrollValueChanged);
                }

                // Verify the vertical metrics before returning the scroll bar info object.
                this.VerifyVerticalMetrics();

                return this.vScrollBar;
            }
        }
        #endregion //Internal Properties		

        #region Internal Methods

        internal override void OnVerticalScroll(ScrollEventArgs args)
        {
            // Clamping args.NewValue before the scroll bar applies it means a drag can never leave
            // empty rows below the last owner.
            int newValue = Math.Min(args.NewValue, this.VScrollBarInfo.MaximumDragValue);
            args.NewValue = newValue;

            // dirty the caches when done
            this.DirtyView();
        }

        /// <summary>
        /// Handles value changed for the vertical scrollbar by verifying the scroll value
        /// and dirtying the view.
        /// </summary>
        private void OnVerticalScrollValueChanged(object sender, EventArgs args)
        {
            // The handler is only attached to the vertical bar, so in practice this resolves to
            // Vertical. The check still keeps any other sender out of the vertical clamp.
            System.Windows.Forms.Orientation orientation = sender == this.vScrollBar ? Orientation.Vertical : Orientation.Horizontal;
            if (orientation == Orientation.Vertical)
            {
                this.VerifyScrollValue(orientation);
            }            
            DirtyView();
        }		

        /// <summary>
        /// Horizontal checks are left to the base class. Vertical checks only clamp the value down
        /// to MaximumDragValue and never raise it.
        /// </summary>
        internal override void VerifyScrollValue(Orientation orientation, ScrollEventArgs eventArgs)
        {
            switch (orientation)
            {
                case Orientation.Horizontal:
                    base.VerifyScrollValue(orientation, eventArgs);
                    return;
                case Orientation.Vertical:
                    {
                        ScrollBarInfo vInfo = this.VScrollBarInfo;
                        if (vInfo.Value > vInfo.MaximumDragValue)
                            vInfo.Value = vInfo.MaximumDragValue;

                        return;
                    }
            }
        }

        /// <summary>
        /// A wheel event that was already marked handled is ignored. Otherwise the wheel scrolls
        /// vertically, unless the pointer is over a horizontal scroll bar or the column header
        /// area, or no vertical bar exists.
        /// </summary>
        internal override void ProcessOnMouseWheel(MouseEventArgs e)
        {
            if (e is HandledMouseEventArgs && ((HandledMouseEventArgs)e).Handled)
                return;

            int mouseWheelDelta = System.Windows.Forms.SystemInformation.MouseWheelScrollDelta;
            // Clamped to at least 1 so the division below can never divide by zero.
            mouseWheelDelta = Math.Max(mouseWheelDelta, 1);
            // Example: a delta of 240, with a system delta of 120 and 3 lines per notch, gives 240
            // / 120 * 3 = 6 steps. Integer division means a partial notch, such as a delta of 60,
            // gives 0 steps.
            int steps = Math.Abs(e.Delta) / mouseWheelDelta * System.Windows.Forms.SystemInformation.MouseWheelScrollLines;
            int direction = (e.Delta >= 0) ? 1 : -1;

            Orientation orientation = Orientation.Vertical;
            ScrollBarInfo vInfo = this.VScrollBarInfo;

            // Workaround for the fact that the vertical scrollbar may not be on when serialized;
            // However, the hScrollBar may determine the vScrollBar's visibility
            bool vVisible = false;
            // The out value reports whether the bar is actually visible, which can differ from
            // whether the metrics call for one.
            bool vHasScrollbar = this.control.Metrics.HasVerticalScrollBar(out vVisible);

            // Only support horizontal wheel scrolling if the control has the horizontal scrollbars.
            bool hHasScrollbars = this.control.Metrics.HasHorizontalScrollBar;

            // Then mouse wheel events in horizontal scrollbar areas should always produce horizontal scrolling;
            // namely row, col, or cell (timeslot) headers
            // However, if not over a scrollbar, then maintain normal behavior
            if (hHasScrollbars)
            {
                // Hit-tests the wheel position so that wheeling over horizontal areas scrolls
                // horizontally.
                UIElement element = this.control.UIElement.ElementFromPoint(e.Location);
                ScrollBarUIElement scrollBarElem = (element != null) ? element.GetAncestor(typeof(ScrollBarUIElement)) as ScrollBarUIElement : null;
                TimelineView.ColumnHeaderAreaUIElement colAreaElem = (scrollBarElem == null && element != null) ? (element.GetAncestor(typeof(TimelineView.ColumnHeaderAreaUIElement)) as TimelineView.ColumnHeaderAreaUIElement) : null;

                // Check if the element is a horz sb or a colArea (fixed area of colDescriptors).
                if ((scrollBarElem != null && scrollBarElem.Orientation == Orientation.Horizontal) ||
                     colAreaElem != null)
                {
                    // The hInfo local is never used afterwards. The only effect of this branch is
                    // changing the orientation.
                    ScrollBarInfo hInfo = this.HScrollBarInfo;
                    orientation = Orientation.Horizontal;
                }
            }

            // By default, auto-configure to the only possible scroll direction based on visibility.
            if (!vHasScrollbar && !vVisible)
            {
                ScrollBarInfo hInfo = this.HScrollBarInfo;
                orientation = Orientation.Horizontal;
            }


            if ((vHasScrollbar && vVisible) || hHasScrollbars)
            {
                // A positive wheel delta, meaning the wheel rolled away from the user, maps to
                // SmallDecrement, which scrolls toward earlier rows or times.
                ScrollEventType scrollEvent = (direction < 0) ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement;
                this.Scroll(orientation, scrollEvent, UIAction.WheelScroll, steps);
            }

        }

        /// <summary>
        /// Used for drag-edge scrolling, where delta carries the direction. A non-negative delta
        /// scrolls by an increment.
        /// </summary>
        internal override void ProcessTaperedScroll(Orientation orientation, int delta, UIAction uiAction)
        {
            int direction = (delta >= 0) ? 1 : -1;
            ScrollEventType scrollEvent = (direction > 0) ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement;

            // Workaround for the fact that the vertical scrollbar may not be on when serialized;
            // However, the hScrollBar may determine the vScrollBar's visibility
            bool vVisible = false;
            bool vHasScrollbar = false;

            switch (orientation)
            {
                case Orientation.Horizontal:
                    // The horizontal case is delegated to the base class. Because vHasScrollbar
                    // stays false, the Scroll call below is skipped for horizontal, so it does not
                    // scroll twice.
                    base.ProcessTaperedScroll(orientation, delta, uiAction);
                    break;

                case Orientation.Vertical:
                    vVisible = false;
                    vHasScrollbar = this.control.Metrics.HasVerticalScrollBar(out vVisible);
                    break;
            }

            // Vertical tapered scrolling does nothing unless the vertical bar both exists and is
            // visible.
            if (vHasScrollbar && vVisible)
            {
                this.Scroll(orientation, scrollEvent, uiAction);
            }
        }

        /// <summary>
        /// Recomputes the vertical range only after DirtyVerticalMetrics has been called. The range
        /// covers one unit per visible owner, and LargeChange is the number of owners in view.
        /// </summary>
        internal override void VerifyVerticalMetrics()
        {
            if (this.vScrollDirty)
            {
                // mark that we have not had to recalculate vertical metrics.
                this.vScrollDirty = false;

                int ownersInDay = this.control.CalendarInfo.VisibleOwners.Count;
                int ownersInView = this.control.OwnersInView;

                ScrollBarInfo vScroll = this.VScrollBarInfo;
                vScroll.Minimum = 0;
                vScroll.LargeChange = ownersInView;
                // Example: with 10 visible owners and 4 in view, Maximum is 9 and LargeChange is
                // 4. That makes the last reachable top row 6, assuming MaximumDragValue is Maximum
                // minus LargeChange plus 1. With 0 owners, Maximum is -1.
                vScroll.Maximum = ownersInDay - 1;

                // Make sure that the current value is not past the maximum drag value                
                vScroll.Value = Math.Min(vScroll.Value, vScroll.MaximumDragValue);
            }
        }

        /// <summary>
        /// Only sets the flag. The recalculation happens lazily the next time VScrollBarInfo is
        /// read.
        /// </summary>
        public override void DirtyVerticalMetrics()
        {
            this.vScrollDirty = true;
        }

        #endregion //Internal Methods	

        #region Public Methods
        /// <summary>
        /// Returns the vertical scroll bar position in the timeline view.
        /// </summary>
        public int VScrollValue
        {
            get
            {
                return this.VScrollBarInfo.Value;
            }
        }

        /// <summary>
        /// Positions the specified owner within view.
        /// </summary>
        /// <param name="index">The index of the owner to make visible.</param>
        /// <param name="firstRow">True to make the owner visible in the first row, false otherwise.</param>
        public bool EnsureOwnerVisible(int index, bool firstRow)
        {
            // Get the list of visible owners.
            VisibleOwnersCollection owners = this.control.CalendarInfo.VisibleOwners;
            int ownersCount = owners.Count;

            // Trap out of range exceptions.
            if (index < 0 || index >= ownersCount)
                return false;

            int ownersInView = this.control.OwnersInView;
            int current = this.VScrollValue;

            // Scrolling up puts the owner in the top row. Otherwise the owner is placed in the
            // bottom row of the view. Example: index 9 with 4 in view gives a new value of 6.
            bool scrollUp = firstRow || index < current;
            int newValue = scrollUp ? index : index - (ownersInView - 1);

            bool visible = firstRow ?
                index == this.VScrollValue :
                     index >= this.VScrollValue && index < this.VScrollValue + ownersInView;

            // If the value is already visible, do nothing.
            if (visible)
                return true;

            // If the new Value is out of bounds then make it the bounds limit.
            newValue = Math.Min(newValue, this.vScrollBar.Maximum);
            newValue = Math.Max(newValue, this.vScrollBar.Minimum);
            // Setting the value fires ValueChanged, which clamps it to MaximumDragValue and
            // dirties the view.
            this.VScrollBarInfo.Value = newValue;

            this.DirtyView();

            return true;
        }

        /// <summary>
        /// Returns the current activity scroll position.  Null can be passed for owner if there are 
        /// no owners or the owner grouping style is merge.  Activity positions are stored per owner
        /// when the owner grouping style has the value 'Separate'.
        /// </summary>
        /// <param name="owner">The owner for which to get the activity scroll position.</param>
        /// <returns>The current activity scroll position for the owner.</returns>
        public int GetOwnerActivityScrollPosition(Owner owner)
        {
            // Retrieve the owner grouping style.
            bool separated = this.control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate;

            // If the activity values shouldn't be displayed then return 0.
            bool showValues = this.control.ActivityScrollButtonVisibility == TimelineViewActivityScrollButtonVisibility.Show;
            // When the activity scroll buttons are hidden, the position is always reported as 0,
            // whatever value is stored.
            if (!showValues)
                return 0;

            // If the owner is null...
            if (owner == null)
            {
                // ...and the owner grouping style is not separate then return the control activity scroll position.
                if (!separated)
                    return this.controlActivityScrollPosition;

                    // Otherwise we'll return 0 since we don't want to concern ourselves with any of the owner
                // scroll positions.
                else
                    return 0;
            }

            // If the view is not separated but we have an owner then return 0.  The activity scroll position
            // for this case should be stored separated from the other owners.
            if (!separated)
                return 0;

            // Instantiate an object to keep track of owner activity scroll buttons if it hasn't been
            // created yet.
            if (this.ownerActivityScrollPositions == null)
            {
                // Capacity is only a sizing hint. Owners that are added later still get entries on
                // demand.
                VisibleOwnersCollection owners = this.control.VisibleOwners;
                this.ownerActivityScrollPositions = new Dictionary<Owner, int>(owners.Count);
            }

            // If the dictionary doesn't contain a position for the owner yet, add it with a value of 0.
            if (!this.ownerActivityScrollPositions.ContainsKey(owner))
            {
                // Reading an unknown owner records a position of 0 for it, so a later read returns
                // the same value.
                this.ownerActivityScrollPositions.Add(owner, 0);
                return 0;
            }

            // Return the position for the owner.
            return this.ownerActivityScrollPositions[owner];
        }

        /// <summary>
        /// Stores the activity scroll position for the specified owner.  Null can be passed for owner if
        /// there are no owners or the owner grouping style is merge.  Activity positions are stored per owner
        /// when the owner grouping style has the value 'Separate'.
        /// </summary>
        /// <param name="owner">The owner for which to store the activity scroll position.</param>
        /// <param name="value">The activity scroll position to store.</param>
        /// <param name="verifyButtonVisibility">True to verify the button visibility.</param>
        public void SetOwnerActivityScrollPosition(Owner owner, int value, bool verifyButtonVisibility)
        {
            // Retrieve the owner grouping style.
            bool separated = this.control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate;

            // When verifyButtonVisibility is false, the value is stored even while the buttons are
            // hidden.
            if (verifyButtonVisibility)
            {
                // If the activity values shouldn't be displayed then return.
                bool showValues = this.control.ActivityScrollButtonVisibility == TimelineViewActivityScrollButtonVisibility.Show;
                if (!showValues)
                    return;
            }

            // If the owner is null...
            if (owner == null)
            {
                // ...and the owner grouping style is not separate then set the control activity scroll position.
                if (!separated)
                    this.controlActivityScrollPosition = value;
                // Otherwise we'll ignore the request since we don't want to concern ourselves with any of the owner
                // scroll positions.

                return;
            }

            // If the view is not separated but we have an owner then ignore the request.  The activity scroll
            // position for this case should be stored separated from the other owners.
            if (!separated)
                return;

            // Instantiate an object to keep track of owner activity scroll buttons if it hasn't been
            // created yet.
            if (this.ownerActivityScrollPositions == null)
            {
                VisibleOwnersCollection owners = this.control.VisibleOwners;
                this.ownerActivityScrollPositions = new Dictionary<Owner, int>(owners.Count);
            }

            // If the dictionary doesn't contain a position for the owner yet, add it.
            if (!this.ownerActivityScrollPositions.ContainsKey(owner))
            {
                this.ownerActivityScrollPositions.Add(owner, value);
                return;
            }

            // Store the position in the owner activity scroll positions collection.
            this.ownerActivityScrollPositions[owner] = value;
        }

        /// <summary>
        /// Destroys the collection containing the activity scroll positions per owner. This will cause the
        /// activity area to look smoothed out (and is more intuitive / expected by the user).
        /// </summary>
        internal void ClearAllActivityScrollPositions()
        {
            // Setting the dictionary to null resets every owner to 0 on the next read, because
            // entries are recreated lazily. The control-wide position is not affected.
            this.ownerActivityScrollPositions = null;
        }
        #endregion //Public Methods

        #region Internal Methods

        internal override void Notify(Orientation orientation, ScrollEventType scrollEventType, UIAction action)
        {
            // Reports user-driven scrolls through the UI action notifier. Programmatic scrolls are
            // filtered out by callers such as OnScroll_Vertical.
            TimelineView.UIActionNotification.ScrollEventArgs args = new TimelineView.UIActionNotification.ScrollEventArgs(
                action, orientation, scrollEventType);
            this.control.UIActionNotifier.FireEvent(TimelineView.UIActionNotification.TimelineViewUINotification.Scroll, args);
        }

        internal override void RaiseVisibleDateTimeRangeChanged(VisibleDateTimeRangeChangedReason reason, UIAction uiAction)
        {
            VisibleDateTimeRangeChangedEventArgs args = new VisibleDateTimeRangeChangedEventArgs(
                this.control.VisibleDateTimeRange,
                reason,
                uiAction);
            this.control.EventManager.FireEvent(TimelineViewEventIds.VisibleDateTimeRangeChanged, args);
        }

        #endregion //Internal Methods

        #region Overrides
        internal override UltraWinScrollBar.ScrollBarInfo GetScrollBarInfo(Orientation orientation)
        {
            switch (orientation)
            {
                case Orientation.Horizontal:
                    return this.HScrollBarInfo;
                case Orientation.Vertical:
                    return this.VScrollBarInfo;
            }

            // Only reached for an undefined orientation value, where it falls back to the vertical
            // bar.
            return this.VScrollBarInfo;
        }
        #endregion //Overrides

        #region Events

        private void OnScroll_Vertical(object sender, ScrollEventArgs e)
        {
            this.OnVerticalScroll(e);
            // EndScroll is not reported, so one drag does not produce an extra notification when
            // it finishes.
            if (!this.isScrollingProgrammatically && e.Type != ScrollEventType.EndScroll)
                this.Notify(Orientation.Vertical, e.Type, UIAction.ScrollBox);
        }
        #endregion
    }
}
