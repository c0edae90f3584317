namespace Infragistics.Win.UltraWinSchedule.DayView
{

    #region Using Directives

    using System;
    using System.Drawing;
    using Infragistics.Win;
    using System.Collections;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinSchedule;

    #endregion // Using Directives

	/// <summary>
	/// Represents a UIElement within a DayView that displays the schedule
	///  for a day.
	/// </summary>

    public class DayUIElement : AdjustableUIElement
    {

        #region Constants

        internal static readonly int MAX_TIME_SLOT_COLUMNS = 64;
        internal static readonly int INTER_APPT_SPACING = 4;

        #endregion // Constants

        #region Member Variables

        private bool isFirstVisibleDay;
		private Owner owner;

		private int origColumnCount;

		private int resizeColumnCount;

        private InViewColumn inViewColumn;

        private DayUIElement.DayUIElementAccessibleObject accessibleInstance;

        #endregion // Member Variables

        #region Nested Types

		private class ApptHelper
		{
			#region Member Variables

			internal UltraDayView DayView;
			internal Appointment Appt;
			internal int StartingTimeSlot;
			internal int EndingTimeSlot;
			internal int TotalTimeSlots;
			private int largestColumnCount;
			internal int StartTimeOffset;
			internal int EndTimeOffset;

			internal int TimeSlotColumn = -1;
			#endregion Member Variables

			#region Constructor
			internal ApptHelper(UltraDayView dayView, Appointment appt, DateTime date)
			{
				this.DayView = dayView;
				this.Appt = appt;
				this.SetStartingAndEndingTimeSlots(date);
				this.TotalTimeSlots = this.EndingTimeSlot - this.StartingTimeSlot + 1;
			}
			#endregion Constructor

			#region Private Methods

			private void SetStartingAndEndingTimeSlots(DateTime date)
			{
				// get the passed in date's index
				int startingIndex = 0;
				int endingIndex = 0;

				//  get the calendar info and get the index of the time slot
				// for this appointment
				UltraDayView dayView = this.DayView;
				UltraCalendarInfo ci = dayView.CalendarInfo;

				dayView.GetTimeSlotIndexForAppointmentOnDate(this.Appt, date, out startingIndex, out endingIndex);

				this.StartingTimeSlot = startingIndex;
				this.EndingTimeSlot = endingIndex;

				// store offsets since we need them to determine intersection ranges
				int startTimeOffset = 0;
				int endTimeOffset = 0;

				bool isOffice2007 = DayView.ViewStyleResolved == ViewStyle.Office2007;

				// Offsets are only computed for the Office 2007 style. In other styles both stay
				// 0, and the intersection tests there rely on column occupancy instead.
				if (isOffice2007)
				{
					// determine the starting offset for this appointment and its true endingTimeSlot
					DateTime dateStart = date.Add(ci.LogicalDayOffset);

					// Offsets are minutes from the logical day start, floored at 0, so an
					// appointment that started on an earlier day counts as starting at minute 0.
					// The end offset is inclusive, which is why one minute is taken off. For
					// example, 9:00–10:00 with a midnight day start gives 540 to 599.
					startTimeOffset = Math.Max(0, (int)this.Appt.StartDateTime.Subtract(dateStart).TotalMinutes);
					endTimeOffset = Math.Max(0, (int)(this.Appt.EndDateTime.Subtract(dateStart).TotalMinutes - 1));
				}

				this.StartTimeOffset = startTimeOffset;
				this.EndTimeOffset = endTimeOffset;
			} 


			#endregion Private Methods

			#region PublicMethods

			internal bool IsVisible
			{
				get
				{
					for (int i = this.StartingTimeSlot; i <= this.EndingTimeSlot; i++)
					{
						// An appointment is visible if any slot it spans is visible. This assumes
						// both slot indexes are valid indexes into TimeSlots.
						if (this.DayView.TimeSlots[i].IsVisible)
							return true;
					}

					return false;
				}
			}

			internal int LargestColumnCount { get { return this.largestColumnCount; } }

			internal bool SetLargestColumnCount(int value)
			{
				// The count only ever grows, and the return value tells whether it changed. That
				// return value drives the repeat loop in pass three.
				if (value > this.largestColumnCount)
				{
					this.largestColumnCount = value;
					return true;
				}
				return false;
			}
			#endregion Public Methods
		}

		private class TimeSlotHelper
		{
			#region Private Variables
			private ApptHelper[] appts;
			private int maxIndex;
			#endregion Private Variables

			#region Internal Variables

			internal ApptHelper[] Appts
			{
				get
				{
					if (this.appts == null)
					{
						// The column array is created on first use with a fixed size of 64
						// columns. AddAppt with an index of 64 or more would throw.
						this.appts = new ApptHelper[MAX_TIME_SLOT_COLUMNS];
					}
					return this.appts;
				}
			}


			internal void AddAppt(ApptHelper appt, int index)
			{
				// maxIndex is the highest column ever assigned in this slot, whether or not lower
				// columns are filled.
				if (index > this.maxIndex)
				{
					this.maxIndex = index;
				}

				this.Appts[index] = appt;
			}

			internal int GetMaxUsedColumn(ApptHelper apptHelper, bool isOffice2007)
			{
				// Office 2007 no longer relies upon which columns are in use, but
				// rather the how many appointments are displaced in the current timeslot
				// adjacent to the specified appointment's start/end.

				if (isOffice2007)
				{
					// get what this helper's column count is 
					int waypoints = 0;

					for (int i = 0; i < MAX_TIME_SLOT_COLUMNS; i++)
					{
                        // only count the appts that actually overlap the specified appt
                        if ( null != this.Appts[ i ] && this.Appts[ i ] != apptHelper &&
                             DoDateRangesIntersect( this.Appts[ i ], apptHelper ) )
                            waypoints++;
					}

					// This is capped at 63 so that the +1 added by callers stays within the
					// 64-column array when they index Appts.
					return Math.Min(waypoints, MAX_TIME_SLOT_COLUMNS - 1);
				}

				// otherwise, default to the prior approach...
				return this.maxIndex;
			}

			internal int GetFirstFreeColumn(ApptHelper apptHelper, bool isOffice2007)
			{
				if (this.appts == null)
					return 0;

				for (int i = 0; i < MAX_TIME_SLOT_COLUMNS; i++)
				{
					// An empty entry is always free. In the Office 2007 style, a taken entry also
					// counts as free when its appointment does not overlap in time, so
					// appointments that only touch can share a column. -1 means all 64 columns are
					// taken.
					if (this.appts[i] == null)
						return i;

					// office 2007 should only return a 'free' column if we are for certain that
					// we've found an appt that doesn't intersect.
					if (isOffice2007 && !DoDateRangesIntersect(this.appts[i], apptHelper))
						return i;
				}

				return -1;
			}

			#endregion Internal Variables

			#region Constructor

			internal TimeSlotHelper() {}

			#endregion Constructor

			#region Internal Methods

			internal static bool DoDateRangesIntersect(ApptHelper x, ApptHelper y)
			{
				if (x == null || y == null)
					return false;

				if (x == y)
					return false;

				UltraDayView view = x.DayView;

				int xStartOffset = x.StartTimeOffset;
				int xEndOffset = x.EndTimeOffset;

				int yStartOffset = y.StartTimeOffset;
				int yEndOffset = y.EndTimeOffset;

				// adjust each to consume more room than appointment range itself otherwise
				// end-time to start-time of each appointment will bubble into different thirds
				// of the landscape

				int overlap = (int)x.DayView.TimeSlotInterval - 1;

				int adj = xStartOffset + overlap;
				xEndOffset = Math.Max(xEndOffset, adj);

				adj = yStartOffset + overlap;
				yEndOffset = Math.Max(yEndOffset, adj);

				int dayStartOffset = 0, dayEndOffset = 0;
				GetLastTimeSlotOffsets(view, out dayStartOffset, out dayEndOffset);

				// starts within the last time slot are moved to the start of that slot
				if (xStartOffset > dayStartOffset && xStartOffset <= dayEndOffset)
					xStartOffset = dayStartOffset;

				if (yStartOffset > dayStartOffset && yStartOffset <= dayEndOffset)
					yStartOffset = dayStartOffset;

				// Two inclusive ranges overlap exactly when either one's start or end falls inside
				// the other. The four tests below check each of these cases.
				if (// circum hang downs
					yStartOffset >= xStartOffset &&
					yStartOffset <= xEndOffset)
					return true;

				if ( // hang-down
					yEndOffset >= xStartOffset &&
					yEndOffset <= xEndOffset)
					return true;

				if ( // circum hang-ups
					xStartOffset >= yStartOffset &&
					xStartOffset <= yEndOffset)
					return true;

				if ( // hang-up
					xEndOffset >= yStartOffset &&
					xEndOffset <= yEndOffset)
					return true;

				return false;
			}

			internal static void GetLastTimeSlotOffsets(UltraDayView dayView, out int startTime, out int endTime)
			{
				startTime = endTime = 0;

				UltraCalendarInfo ci = dayView.CalendarInfo;
				TimeSpan dayDur = ci.LogicalDayDuration;

				TimeSlotsCollection slots = dayView.TimeSlots;
				int count = slots.Count;

				// This assumes at least one time slot exists; an empty collection would make the
				// index -1 and throw.
				TimeSlot lastTimeSlot = slots[count - 1];
				TimeSpan lastSlotSpan = lastTimeSlot.TimeSpanned;
			
				// The result is in minutes from the logical day start, matching the offsets in
				// ApptHelper.
				endTime = (int)dayDur.TotalMinutes;
				startTime = endTime - (int)lastSlotSpan.TotalMinutes;
			}
				#endregion Internal Methods
		}

        internal class DayUIElementAccessibleObject : UIElementAccessibleObject
        {
            #region Private Members

            private DayUIElement dayElement;

            #endregion // Private Members

            #region Constructor

            public DayUIElementAccessibleObject(DayUIElement dayElement, AccessibleRole role, string name, string description)
                : base(dayElement, role, name, description)
            {
                if (null == dayElement)
                    throw new ArgumentNullException("dayElement");

                this.dayElement = dayElement;
            }

            #endregion // Constructor

            #region Base Overrides

            /// <summary>
            /// Returns the accessible child corresponding to the specified index
            /// </summary>
            /// <param name="index">The zero-based index of the child Accessible object to return</param>
            /// <returns>The requested AccessibleObject</returns>
            public override AccessibleObject GetChild(int index)
            {
                int count = 0;
                UIElement[] uiElements = null;

                this.GetAccessibleChildrenHelper(ref uiElements, out count);

                // Indexes outside the range give null instead of throwing. Children are ordered as
                // time slots, then appointments, then more-items indicators.
                UIElement uiElement = (index >= 0 && index < count) ? uiElements[index] : null;

                return (null != uiElement) ? uiElement.AccessibilityInstance : null;
            }

            /// <summary>
            /// Returns the number of children belonging to an accessible obbject
            /// </summary>
            /// <returns></returns>
            public override int GetChildCount()
            {
                int count = 0;
                UIElement[] uiElements = null;

                this.GetAccessibleChildrenHelper(ref uiElements, out count);

                return count;
            }

            private void GetAccessibleChildrenHelper(ref UIElement[] elements, out int count)
            {
                ArrayList timeSlots = UltraDayView.DayViewAccessibleObject.GetChildUIElements(this.dayElement, typeof(TimeSlotUIElement));
                ArrayList appointments = UltraDayView.DayViewAccessibleObject.GetChildUIElements(this.dayElement, typeof(AppointmentUIElement));
                ArrayList moreItemsIndicators = UltraDayView.DayViewAccessibleObject.GetChildUIElements(this.dayElement, typeof(Office2007MoreItemsIndicatorUIElement));

                ArrayList combined = new ArrayList(timeSlots.Count + appointments.Count + moreItemsIndicators.Count);
                combined.AddRange(timeSlots);
                combined.AddRange(appointments);
                combined.AddRange(moreItemsIndicators);

                elements = (UIElement[])combined.ToArray(typeof(UIElement));
                count = elements.Length;
            }

            /// <summary>
            /// Returns the Accessible object that has the keyboard focus
            /// </summary>
            /// <returns>null since a DayView does not contain keyboard focusable objects.</returns>
            public override AccessibleObject GetFocused()
            {
                return null;
            }

            /// <summary>
            /// Returns the Accessible object that is currently selected
            /// </summary>
            /// <returns>null</returns>
            public override AccessibleObject GetSelected()
            {
                return null;
            }

            /// <summary>
            /// Returns the Accessible object that is the parent of this object
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    UltraDayView dayView = this.dayElement.DayView;

                    if (null == dayView)
                        return null;

                    bool grouping = dayView.IsAppointmentGroupingInEffect;

                    UIElement parentElement = grouping ? this.dayElement.GetAncestor(typeof(GroupUIElement)) : this.dayElement.GetAncestor(typeof(UltraDayViewUIElement));

                    return (null != parentElement) ? parentElement.AccessibilityInstance : null;
                }
            }

            /// <summary>
            /// Modifies the selection or moves the keyboard focus of the Accessible object.
            /// </summary>
            /// <param name="flags"></param>
            public override void Select(AccessibleSelection flags)
            {
                // do nothing
            }

            /// <summary>
            /// Gets the state of this accessible object
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.None;

                    UltraDayView dayView = this.dayElement.DayView;

                    if (null == dayView)
                        return state;

                    if (!dayView.Visible)
                        state |= AccessibleStates.Invisible;

                    UltraCalendarInfo calendarInfo = dayView.CalendarInfo;

                    if (calendarInfo.IsDateDisabled(this.dayElement.Date))
                        state |= AccessibleStates.Unavailable;

                    if (this.dayElement.Adjustable)
                        state |= AccessibleStates.Sizeable;

                    if (this.Bounds.IsEmpty)
                        state |= AccessibleStates.Offscreen;

                    return state;
                }
            }

            /// <summary>
            /// Navigates to another accessible object.
            /// </summary>
            /// <param name="navdir"></param>
            /// <returns></returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                UltraDayView dayView = this.dayElement.DayView;

                if (null == dayView || null == dayView.UIElement)
                    return null;

                // get all the TimeSlotViewElements
                UIElement timeSlot = null;
                int idx = -1;
                switch (navdir)
                {
                    case AccessibleNavigation.FirstChild:
                    case AccessibleNavigation.LastChild:
                        ArrayList timeSlots = UltraDayView.DayViewAccessibleObject.GetChildUIElements(this.dayElement, typeof(TimeSlotUIElement));

                        if (null != timeSlots)
                        {
                            // An empty time slot list would make the LastChild index -1 and the
                            // cast below would throw.
                            idx = (navdir == AccessibleNavigation.FirstChild) ? 0 : timeSlots.Count - 1;
                            timeSlot = timeSlots[idx] as TimeSlotUIElement;
                        }
                        break;
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Right:
                    case AccessibleNavigation.Next:
                    case AccessibleNavigation.Previous:
                        // get all the child UIElements and find this UIElement based on the index
                        UIElement uiElement = dayView.UIElement;

                        if (null != uiElement)
                        {
                            // go through all the descendant ui elements and find the one we are
                            // interested in based on the navigation direction
                            // 
                            ArrayList descendantUIElements = new ArrayList();
                            UltraDayView.DayViewAccessibleObject.GetDescendantUIElements(uiElement, typeof(DayUIElement), ref descendantUIElements, true);

                            int myIdx = descendantUIElements.IndexOf(this.dayElement);
                            // Left and Previous move back and the other directions move forward
                            // among every DayUIElement under the view, in tree order. This means
                            // groups are crossed, and a move past either end returns null.
                            bool forward = (navdir == AccessibleNavigation.Left || navdir == AccessibleNavigation.Previous) ? false : true;

                            idx = (forward) ? myIdx + 1 : myIdx - 1;

                            if (idx >= 0 && idx < descendantUIElements.Count)
                            {
                                timeSlot = descendantUIElements[idx] as DayUIElement;
                            }
                        }
                        break;
                    case AccessibleNavigation.Up:
                        timeSlot = this.dayElement.AssociatedAllDayEventAreaDayElement;
                        break;
                }

                return (null != timeSlot) ? timeSlot.AccessibilityInstance : null;
            }

            #endregion // Base Overrides
        }

        #endregion // Nested Types

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The UI element that contains this element.</param>
        /// <param name="isFirstVisibleDay">True if this ui-element represents the first visible day in the calendar window.</param>
        /// <param name="date">The date that the day element corresponds to.</param>
        /// <param name="owner">The owner that this UI element is associated with.</param>
		public DayUIElement( UIElement parent, bool isFirstVisibleDay, DateTime date, Owner owner) 
			: base(parent, true, false)
		{
			this.isFirstVisibleDay = isFirstVisibleDay;
			this.PrimaryContext = date;
			this.owner = owner;
			
		}

        #endregion Constructor

		#region Draw BackColor 

		/// <summary>
		/// Draws the back color only when it has been explicitly set.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			if (drawParams.AppearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				base.DrawBackColor(ref drawParams);
		}
		#endregion Draw BackColor 

		#region BorderSides

		/// <summary>
		/// Returns the element's border sides for Office2007 style.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				if (this.DayView.ViewStyleResolved != ViewStyle.Office2007)
					return 0;

				return Border3DSide.All;
			}
		}
		#endregion

		#region BorderStyle

		/// <summary>
		/// Returns The element's border style. Depending on different view styles,
		/// we apply different styles.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if (this.DayView.ViewStyleResolved != ViewStyle.Office2007)
					return UIElementBorderStyle.None;

				return UIElementBorderStyle.Solid;
			}
		}
		#endregion

		#region Draw Foreground 

		/// <summary>
		/// Draws the element. We've overridden it so the adjustable 
		/// resize chrome isn't drawn.
		/// </summary>
		/// <param name="drawParams">A structure containing parameters that are commonly passed to some of the methods.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// don't draw the resizing chrome 
		}
		#endregion Draw Foreground 
		
		#region Adjustable

		/// <summary>
		/// Gets whether the element is adjustable.
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				UltraDayView dayView = this.DayView;

				if(!dayView.AllowColumnResizingResolved)
					return false;

				int currColCount = dayView.InViewColumnCount;

                // we can only resize it if we have either more than one column
                // or if we have less columns than the logical column count
                return currColCount > 1 || currColCount < dayView.LogicalColumnCount;
			}
		}
		#endregion Adjustable

		#region ApplyAdjustment

		/// <summary>
		/// Called when the element is adjusted by the user.
		/// </summary>
		/// <param name="delta">A point structure that represents the X and Y deltas that the user dragged the element</param>
		public override void ApplyAdjustment(Point delta)
		{
			UltraDayView dayView = this.DayView;

			// restore border chrome...
			//
			this.InvertColumnBorders();

			int totalColumns = this.CalculateTotalPossibleColumns(dayView.GetColumnWidth(0) + delta.X);
			// The preferred width is only applied when the drag would change how many columns fit.
			// Smaller drags are thrown away.
			if (totalColumns != this.origColumnCount)
			{
				DateTime date = this.Date;
				Owner owner = this.owner;

				dayView.PreferredColumnWidth = dayView.GetColumnWidth(0) + delta.X;

				// ivoke the logic to automatically mode, force timeslots out of hidden view.
				//
				dayView.EnsureColumnInView(date, owner, false);
			}
			// Resetting to zero makes any later InvertColumnBorders call do nothing until the next
			// drag starts.
			this.resizeColumnCount = 0;
			this.origColumnCount = 0;

		}
		#endregion ApplyAdjustment

		#region DrawAdjustmentBarWhileSizing

		/// <summary>
		/// Returns whether to draw the adjustment bar while sizing.
		/// </summary>
		protected override bool DrawAdjustmentBarWhileSizing
		{
			get
			{
				return false;
			}
		}
		#endregion DrawAdjustmentBarWhileSizing

		#region GetAdjustmentRange

		/// <summary>
		/// Get the range for the element given a point.
		/// </summary>
		/// <param name="point">The point in question when getting the ranges.</param>
		/// <param name="range">The UIElementAdjustmentRangeParams instance to fill in.</param>
		public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
		{
			UltraDayView dayView = this.DayView;

			// get the range that the user can drag the day element:
			// the column can shrink down to the minimum column width and
			// grow up to the right edge of the main element
			//
			
			MainUIElement main = this.GetAncestor(typeof(MainUIElement)) as MainUIElement;
			Rectangle tsaRect = this.Rect;
			range = new UIElementAdjustmentRangeParams();

			range.maxDeltaLeft = -Math.Max(0,  dayView.GetColumnWidth(0) - dayView.MinimumColumnWidth);// use positive numbers
			range.maxDeltaRight = Math.Max(0, main.RectInsideBorders.Right - tsaRect.Right);

			// Both counts start at the current column count. OnNewDeltaX can then spot a change,
			// and ApplyAdjustment can compare against where the drag began.
			this.origColumnCount = this.resizeColumnCount = this.CalculateTotalPossibleColumns(this.DayView.GetColumnWidth(0));
			
			UltraDayView dv = this.DayView;

			// ensure that the views have been properly sized by calling update
			//
			dv.Update();

			// draw the column border chrome for the adjustment
			//
			this.InvertColumnBorders();
		}
		#endregion GetAdjustmentRange

		#region GetContext
		/// <summary>
		/// Returns the Owner Context
		/// </summary>
		/// <param name="type"></param>
		/// <param name="checkParentElementContexts"></param>
		/// <returns></returns>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			if (typeof(Owner).IsAssignableFrom(type) && this.owner != null)
				return this.owner;

			return base.GetContext (type, checkParentElementContexts);
		}
		#endregion GetContext

		#region GetDescendant

		/// <summary>
		/// Walks the tree to find an element whose context matches (via GetContext) the specified type.
		/// </summary>
		/// <param name="type">The type of context to match</param>
		/// <param name="contexts">Can be used to specify additional contexts (such as a column or data row) to match.</param>
		/// <returns>An element whose context matches those specified.</returns>
		public override UIElement GetDescendant(Type type, object[] contexts)
		{
			if ( UIElement.IsContextOfType( this, type ) &&
				null != contexts && 2 == contexts.Length )
			{
				object ctx1 = contexts[0];
				object ctx2 = contexts[1];

				DateTime dt = ctx1 is DateTime ? (DateTime)ctx1 : ctx2 is DateTime ? (DateTime)ctx2 : DateTime.MinValue;
				Owner owner = ctx1 is Owner ? ctx1 as Owner : ctx2 as Owner;

				if ( DateTime.MinValue != dt && dt == this.Date && owner == this.Owner )
					return this;
			}

			return base.GetDescendant( type, contexts );
		}
		#endregion GetDescendant

		#region OnCaptureAborted

		/// <summary>
		/// Called when the mouse lost capture during adjusting
		/// </summary>
		protected override void OnCaptureAborted()
		{
			// revert the chrome border just in case the user got a lost capture
			this.InvertColumnBorders();
			base.OnCaptureAborted();
		}
		#endregion OnCaptureAborted

		#region OnDeltaXChanged

		/// <summary>
		/// Notification that the horizontal change amount has changed 
		/// </summary>
		/// <param name="newDeltaX"></param>
		protected override void OnNewDeltaX(int newDeltaX)
		{
			int newResizeValue = this.CalculateTotalPossibleColumns(this.DayView.GetColumnWidth(0) + newDeltaX);

			if (newResizeValue != this.resizeColumnCount)
			{
				// The old lines are erased by inverting them again before the count changes, and
				// the new ones are then drawn. Doing these in the other order would leave old
				// lines on screen.
				this.InvertColumnBorders();
				this.resizeColumnCount = newResizeValue;
				this.InvertColumnBorders();
			}
			base.OnNewDeltaX(newDeltaX);
		}
		#endregion OnDeltaXChanged

		#region GetAppearance
		
		/// <summary>
		/// Resolves the appearance for the element by 
		/// mering the element's appearance.
		/// </summary>
		/// <param name="appearance">The AppearanceData instance to fill in.</param>
		/// <param name="requestedProps">The requested properties.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Initialize the appearance from the day view so that theme and style lookup
			// is taken into account.
			//
			UltraDayView dayView = this.DayView;
			dayView.ResolveDayAppearance( ref appearance, ref requestedProps, this.Date, this.Owner );

			// Back color and gradient are cleared from the request before the base class runs. This
			// way only an explicitly resolved back color is painted, which matches the
			// DrawBackColor override.
			requestedProps &= ~AppearancePropFlags.BackGradientStyle;

			// Don't pass the backcolor resolvable appearance props to the base class. 
			//
			requestedProps &= ~AppearancePropFlags.BackColor;

			base.InitAppearance (ref appearance, ref requestedProps);
		}
		#endregion GetAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;

			// Clearing the collection lets the old children be reused by extracting them from
			// oldElements, rather than being appended to again. The order in which they are
			// created sets the z-order: time slots, then appointments, then indicators on top.
			this.childElementsCollection = null;

			// create the time slots
			//
			this.CreateTimeSlotElements(oldElements);

			// create the appointments
			//
			this.CreateAppointmentElements(oldElements);

			// create the more-item-indicators
			//
			this.CreateMoreActivityIndicatorElements(oldElements);
			
		}
		#endregion PositionChildElements

		#region CalculateTotalPossibleColumns

		/// <summary>
		/// Returns the maximum colcount given a column width
		/// </summary>
		/// <param name="columnWidth">The column width to be checked against.</param>
		/// <returns>The number of columns visible at a time given 'columnWidth'</returns>
		private int CalculateTotalPossibleColumns(int columnWidth)
		{
			UltraDayView drv = this.DayView;
			return drv.GetInViewColumnCount(columnWidth);
		}
		#endregion CalculateTotalPossibleColumns

		#region CreateTimeSlotElements

		/// <summary>
		/// Positions the ui elements for the time slots
		/// </summary>
		/// <param name="oldElements">The old set of elements</param>
		private void CreateTimeSlotElements(UIElementsCollection oldElements)
		{
			UltraDayView dayView = this.DayView;

			Rectangle rect = this.RectInsideBorders;

			int tsIndex = dayView.FirstVisibleTimeSlotIndex;

			for (int i = 0; i < dayView.TotalVisibleTimeSlots; i++)
			{
				TimeSlotUIElement tsElement = (TimeSlotUIElement) UIElement.ExtractExistingElement(oldElements, typeof(TimeSlotUIElement), true);

				// While time slots are being selected or appointments dragged, new time slot
				// elements are always made instead of reusing existing ones.
				if (tsElement == null || dayView.IsStateActive( UltraDayViewState.SelectingTimeSlots ) ||
					dayView.IsStateActive( UltraDayViewState.DraggingAppointments) )
					tsElement = new TimeSlotUIElement(this, tsIndex, i == 0 ? true : false, this.IsFirstVisibleDay);
				else
					tsElement.Initialize(tsIndex, i == 0 ? true : false, this.IsFirstVisibleDay);

				int tsHeight = dayView.Metrics.TimeSlotHeight;

				// set the rect of the element to the slot rect
				Rectangle slotRect = rect;
				slotRect.Y += i * tsHeight;

				slotRect.Height = tsHeight;

				tsElement.Rect = slotRect;

				this.ChildElements.Add(tsElement);
				tsIndex++;
			}
		}
		#endregion CreateTimeSlotElements

		#region CreateAppointmentElements 

		/// <summary>
		/// Positions the ui elements for the appointments
		/// </summary>
		/// <param name="oldElements">The old set of elements</param>
		private void CreateAppointmentElements(UIElementsCollection oldElements)
		{
			UltraDayView dayView = this.DayView;
			AppointmentsSubsetCollection appts;

			UltraCalendarInfo ci = dayView.CalendarInfo;
			DateTime date = (DateTime)this.PrimaryContext;
			DateTime startLogicalDay, endLogicalDay;
			ci.GetLogicalDayExtent(date, out startLogicalDay, out endLogicalDay);

			// Get the work area rect
			Rectangle rect = this.RectInsideBorders;

			bool isOffice2007 = dayView.ViewStyleResolved == ViewStyle.Office2007;

			// In printing, the logical day is moved to the printed time slot range so that
			// appointments are fetched for the printed hours. If the first slot's time of day is
			// earlier than the logical day start, the slot is taken to belong to the following
			// calendar date.
			if (dayView.IsPrint)
			{
				if (dayView.TotalVisibleTimeSlots == 0)
					return;

				// When printing, the time slot times need to be moved to the context of the logical date.
				//
				if (dayView.FirstVisibleTimeSlot.StartTime.TimeOfDay >= startLogicalDay.TimeOfDay)
					startLogicalDay = startLogicalDay.Date.Add(dayView.FirstVisibleTimeSlot.StartTime.TimeOfDay);
				else
					startLogicalDay = endLogicalDay.Date.Add(dayView.FirstVisibleTimeSlot.StartTime.TimeOfDay);

				TimeSlot ts = dayView.TimeSlots[dayView.LastVisibleTimeSlotIndex];
				if (ts.StartTime >= dayView.FirstVisibleTimeSlot.StartTime)
					endLogicalDay = startLogicalDay.Date.Add(ts.EndTime.TimeOfDay).Add(new TimeSpan(600000000));// add ten minutes
				else
					endLogicalDay = endLogicalDay.Date.Add(ts.EndTime.TimeOfDay).Add(new TimeSpan(600000000));// add ten minutes
			}

			bool grouping = dayView.GroupingStyle != DayViewGroupingStyle.NoGrouping;
			Owner owner = this.Owner;

			if (dayView.IsPrint)
			{
				appts = dayView.CalendarInfo.GetAppointmentsInRange(startLogicalDay, endLogicalDay);
			}
			else
			{
				var dayInfo = dayView.CalendarInfo.GetDay(date.Date, true);
				appts = dayInfo.Appointments;
			}
			
			int appointmentCount = 0;
			// There is one extra entry so the auto-created appointment can be added after the
			// regular ones.
			ApptHelper[] list = new ApptHelper[appts.Count + 1];

            Owner[] associatedOwners = { owner };

			foreach (Appointment appt in appts)
			{
				if (appt.VisibleResolved == false)
					continue;

				if (grouping && appt.IsAssociatedWithOwners(associatedOwners) == false)// grouping check for view to make sure we are in the right group
					continue;

				// We're only adding appointments to this day element
				// which are not displayed in the all day event area
				//
				if ( ! dayView.DisplayAppointmentInAllDayEventArea( appt ) )
				{
					list[appointmentCount] = new ApptHelper(dayView, appt, (DateTime)this.PrimaryContext);
					appointmentCount++;
				}

			}

            // Only the range fetched for printing is disposed here; in other cases the collection
            // comes from the DayInfo.
            if (dayView.IsPrint)
                appts.Dispose();

			// add the autocreated appointment if needed
			Appointment autoCreatedAppointment = dayView.AutoCreatedAppointment;

			// We're only adding the autoCreatedAppointment to this day element
			// if it overlaps the logical day
			//
			if (autoCreatedAppointment != null &&
				(grouping == false || autoCreatedAppointment.IsAssociatedWithOwners(associatedOwners)) &&
				dayView.DisplayAppointmentInAllDayEventArea(autoCreatedAppointment) == false &&
				!(startLogicalDay > autoCreatedAppointment.EndDateTime) &&
				!(endLogicalDay < autoCreatedAppointment.StartDateTime))
			{
				list[appointmentCount] = new ApptHelper(dayView, autoCreatedAppointment, (DateTime)this.PrimaryContext);
				appointmentCount++;
			}

			// If there are no appointments, none of the layout passes run. The more-items
			// indicator flags also stay as they are, because they are only set further down.
			if (appointmentCount == 0)
				return;

			#region Distribution Algorithm

			// create instances of TimeSlotHelper which will determine the appt columns
			// for all the time slots
			TimeSlotHelper[] timeSlotHelpers = new TimeSlotHelper[dayView.TimeSlots.Count];

			for (int i = 0; i < dayView.TimeSlots.Count; i++)
				timeSlotHelpers[i] = new TimeSlotHelper();

			#region PassOne

			// loop through all the appts determining the absolute max column

			for (int apptIdx = 0; apptIdx < appointmentCount; apptIdx++)
			{
				ApptHelper apptHelper = list[apptIdx];
				int absoluteMaxColIndex = 0;

				// pass one returns the max index expected in any one of the time slots represented by
				// this appointment
				//
				for (int j = apptHelper.StartingTimeSlot; j <= apptHelper.EndingTimeSlot; j++)
				{
					// Pass one places the appointment in one column index used for every slot it
					// spans: the highest first-free column found across those slots, so it never
					// lands on a column already taken in any of them. If no slot has a free
					// column, the -1 returned by GetFirstFreeColumn never raises the value above
					// zero, so the appointment goes to column 0.
					int maxForTimeSlot = timeSlotHelpers[j].GetFirstFreeColumn(apptHelper, (DayView.ViewStyleResolved == ViewStyle.Office2007));

					if (absoluteMaxColIndex < maxForTimeSlot)
						absoluteMaxColIndex = maxForTimeSlot;
				}

				// synchronize each of the time slots so that they will all point to the current apptIdx
				// as having the maxColIndex
				for (int k = apptHelper.StartingTimeSlot; k <= apptHelper.EndingTimeSlot; k++)
				{
					// Recording the appointment under the same column in every spanned slot is
					// what later lets pass two and pass three see it as a neighbour from any of
					// those slots.
					timeSlotHelpers[k].AddAppt(apptHelper, absoluteMaxColIndex);
					apptHelper.TimeSlotColumn = absoluteMaxColIndex;
				}
			}

			#endregion PassOne

			#region PassTwo

			// Pass two gives each appointment a column count of at least one more than the highest
			// column used in any slot it spans. Counting per slot keeps an appointment that only
			// briefly meets a crowded slot from being measured by one slot alone.
			for (int apptIdx = 0; apptIdx < appointmentCount; apptIdx++)
			{
				ApptHelper apptHelper = list[apptIdx];

				// Calculate LargestColumnCount for each time-slot separately rather
				// than assuming that each timeslot gets the LargestColumnCount of 
				// any one timeslot where appointment exists.
				//
				for (int timeSlotIndex = apptHelper.StartingTimeSlot; timeSlotIndex <= apptHelper.EndingTimeSlot; timeSlotIndex++)
				{
					// pass two sets the max cell count on the appt helper across all time slots
					apptHelper.SetLargestColumnCount(timeSlotHelpers[timeSlotIndex].GetMaxUsedColumn(apptHelper, (DayView.ViewStyleResolved == ViewStyle.Office2007)) + 1);
				}
			}

			#endregion PassTwo

			#region PassThree

			// Pass three repeats until nothing changes, so that a wider column count spreads
			// through chains of intersecting appointments. For example, if A overlaps B and B
			// overlaps C, a count of 3 on C reaches A in a later round. It always ends, because
			// counts only ever grow and no round can push one past the largest count already
			// present.
			bool worked = false;
			do
			{
				worked = false;

				// Do multiple passes as long as we find any apptHelper whose LargestColumnCount changes
				//
				for (int apptIdx = 0; apptIdx < appointmentCount; apptIdx++)
				{
					ApptHelper apptHelper = list[apptIdx];

					// pass three ensures that a given apptHelper's largest col count is also the largest
					// count of any ajacent appts
					for (int j = apptHelper.StartingTimeSlot; j <= apptHelper.EndingTimeSlot; j++)
					{
						TimeSlotHelper tsh = timeSlotHelpers[j];
						int maxCount = tsh.GetMaxUsedColumn(apptHelper, (DayView.ViewStyleResolved == ViewStyle.Office2007)) + 1;

						for (int k = 0; k < maxCount; k++)
						{
							ApptHelper otherApptHelper = tsh.Appts[k];

							// Only neighbours with a larger count matter here, so the appointment
							// itself, empty columns and equal or smaller counts are skipped.
							if (otherApptHelper == apptHelper ||
								otherApptHelper == null ||
								otherApptHelper.LargestColumnCount <= apptHelper.LargestColumnCount)
								continue;

							// Only increase the largest column count if the other apt helper's largest
							// column count is more than that of this one and the appts actually intersect.
							if (TimeSlotHelper.DoDateRangesIntersect(otherApptHelper, apptHelper))
								worked = apptHelper.SetLargestColumnCount(otherApptHelper.LargestColumnCount) || worked;
						}
					}
				}
			}
			while (worked);
			#endregion PassThree
			#endregion Distribution Algorithm

			InViewColumn viewColumn = this.InViewColumn;

            // determine if we are drawing the shadow chrome for the
            // apppointments
            //
            bool drawShadow = dayView.AppointmentShadowVisibleResolved;

			#region Create the AppointmentUIElements

			int AppointmentPadding = this.AppointmentPadding;

			// loop twice so that we draw the unselected appts first and the selected ones last in
			// order to assure proper order walking. We want the last subordinate appt to get focus if it exists
			// as opposed to the backing owner appt
			//
			for (int drawPass = 1; drawPass <= 2; drawPass++)
			{
				// The first pass walks forward and lays out unselected appointments; the second
				// walks backward and lays out selected ones. Selected elements are therefore added
				// last and sit on top in the child order.
				bool drawSelectedPass = (drawPass == 1) ? false : true;

				int apptIndex = (drawPass == 1) ? 0 : appointmentCount - 1;
				int apptEndIndex = (drawPass == 1) ? appointmentCount : - 1;
				int apptDir = (drawPass == 1) ? 1 : -1;

				for (int i=apptIndex; i != apptEndIndex; i += apptDir)
				{
					if (list[i].Appt.Selected != drawSelectedPass)
						continue;

					// A TimeSlotColumn of -1 means pass one never placed the appointment, so it
					// gets no element.
					if (list[i].IsVisible && list[i].TimeSlotColumn > -1)
					{
						AppointmentUIElement apptElement = null;

						// While an appointment is being resized, old elements are not reused, so
						// every appointment gets a fresh AppointmentUIElement.
						if (dayView.IsStateActive(UltraDayViewState.ResizingAppointment) == false)
							apptElement = (AppointmentUIElement)UIElement.ExtractExistingElement(oldElements, typeof(AppointmentUIElement), true);

						if (apptElement == null)
							apptElement = new AppointmentUIElement(this, list[i].Appt);
						else
							apptElement.Initialize(list[i].Appt);

						Rectangle apptRect = rect;

						// size each appointment based on the available width and the
						// number of conflicting appointments
						int[] columnWidths = this.GetAppointmentColumnWidths(apptRect.Width - AppointmentPadding, list[i].LargestColumnCount);

						if (list[i].TimeSlotColumn != 0)
							apptRect.X += this.GetWidthOfPreviousColumns( columnWidths, list[i].TimeSlotColumn );

						if (!isOffice2007)
						{
							// These are just magic numbers to make the outer appts line up 
							// with the visible time slots
							//
							apptRect.X += 1;				// spacing number #1
							apptRect.Width -= 1;			// spacing number #2
						}

						apptRect.Width = columnWidths[list[i].TimeSlotColumn];
						// Every column to the left adds a fixed 4-pixel gap. For example, column 2
						// moves right by the widths of columns 0 and 1 plus 8 pixels.
						apptRect.X += INTER_APPT_SPACING * list[i].TimeSlotColumn; // spacing number #3

						apptRect.Y += (list[i].StartingTimeSlot - dayView.FirstVisibleTimeSlotIndex) * dayView.Metrics.TimeSlotHeight;

						apptRect.Y -= 1;				// down spacing number #1

						// This starting value is overwritten by the out parameter before it is
						// ever read.
						int startingTimeSlotTopOffset = apptRect.Y;

						// The incoming top is overwritten through the out parameter. It is only
						// used as Y in the Office 2007 style, where GetAppointmentHeight works out
						// a minute-accurate top.
						apptRect.Height = this.GetAppointmentHeight(list[i], dayView, isOffice2007, out startingTimeSlotTopOffset);

						// For the office 2007 style, the Y has already been calculated
						// in GetAppointmentHeight.
						//
						if (isOffice2007)
							apptRect.Y = startingTimeSlotTopOffset;

						apptElement.Rect = apptRect;

						if (isOffice2007)
							if (drawShadow)
								this.CreateAppointmentShadowElements(oldElements, apptElement, isOffice2007);

						this.ChildElements.Add(apptElement);

						#region Grab Handles Creation

						// for appts that are selected, create negative space (selection chrome) effects near
						// the appt element's top and bottom edges
						if (list[i].Appt.Selected)
						{
							// In the Office 2007 style, locked appointments get no grab handles
							// because they cannot be resized. Other styles always draw them.
							bool drawGrabHandle = (!isOffice2007 || !list[i].Appt.LockedResolved);

							if (drawGrabHandle)
							{
								Border3DSide borders = apptElement.BorderSides;

								// A handle is added only on the sides where the appointment
								// element draws a border. An appointment cut off at the top or
								// bottom of the view therefore gets no handle there, and its
								// selection chrome cannot show up in two places.
								bool drawTopHalf = (borders & Border3DSide.Top) == Border3DSide.Top ? true : false;
								bool drawBottomHalf = (borders & Border3DSide.Bottom) == Border3DSide.Bottom ? true : false;

								AppointmentSelectedUIElement apptSelectedElement = (AppointmentSelectedUIElement)UIElement.ExtractExistingElement(oldElements, typeof(AppointmentSelectedUIElement), true);

								if (apptSelectedElement == null)
									apptSelectedElement = new AppointmentSelectedUIElement(this, list[i].Appt);
								else
									apptSelectedElement.Appointment = list[i].Appt;

								if( isOffice2007 )
								{
									apptRect = apptElement.Rect;
									apptRect.Y -= ScheduleDrawUtility.OFFICE2007_APPOINTMENT_GRAB_HANDLE_SIZE/2;
									apptRect.X = apptRect.X + ((apptElement.Rect.Width/2) - ScheduleDrawUtility.OFFICE2007_APPOINTMENT_GRAB_HANDLE_SIZE/2);
									apptRect.Width = ScheduleDrawUtility.OFFICE2007_APPOINTMENT_GRAB_HANDLE_SIZE;
									apptRect.Height = ScheduleDrawUtility.OFFICE2007_APPOINTMENT_GRAB_HANDLE_SIZE;
								}
								else
								{
									apptRect = apptElement.Rect;
									apptRect.Y -= TimeSlotUIElement.COLOR_BAR_WIDTH-1;
									apptRect.Height = TimeSlotUIElement.COLOR_BAR_WIDTH;
								}
								apptSelectedElement.Rect = apptRect;

								//  Only add the grab handle if we need to - otherwise there
								//  are scenarios where the selected appointment UI can be
								//  in two spots at the same time
								//
								if (drawTopHalf)
									this.ChildElements.Add(apptSelectedElement);

								// create a second grab handle for the bottom half
								apptSelectedElement = (AppointmentSelectedUIElement)UIElement.ExtractExistingElement(oldElements, typeof(AppointmentSelectedUIElement), true);

								if (apptSelectedElement == null)
									apptSelectedElement = new AppointmentSelectedUIElement(this, list[i].Appt);
								else
									apptSelectedElement.Appointment = list[i].Appt;
								if( isOffice2007 )
								{
									apptRect = apptElement.Rect;
									apptRect.Y = apptElement.Rect.Bottom - 1; // spacing number #2
									apptRect.Y -= ScheduleDrawUtility.OFFICE2007_APPOINTMENT_GRAB_HANDLE_SIZE/2;
									apptRect.X = apptRect.X + ((apptElement.Rect.Width/2) - ScheduleDrawUtility.OFFICE2007_APPOINTMENT_GRAB_HANDLE_SIZE/2);
									apptRect.Width = ScheduleDrawUtility.OFFICE2007_APPOINTMENT_GRAB_HANDLE_SIZE;
									apptRect.Height = ScheduleDrawUtility.OFFICE2007_APPOINTMENT_GRAB_HANDLE_SIZE;
								}
								else
								{
									apptRect = apptElement.Rect;
									// Overlap with the color bar area for grab handle. This allows for the resizing
									// to be more effective.
									// 
									apptRect.Y = apptRect.Bottom - 1;
									apptRect.Height = TimeSlotUIElement.COLOR_BAR_WIDTH;
								}

								apptSelectedElement.Rect = apptRect;

								//  Only add the grab handle if we need to - otherwise there
								//  are scenarios where the selected appointment UI can be
								//  in two spots at the same time
								//
								if (drawBottomHalf)
									this.ChildElements.Add(apptSelectedElement);
							}
						}
							// or, add shadow chrome for unselected appointments
						else if (drawShadow && !isOffice2007)
							this.CreateAppointmentShadowElements(oldElements, apptElement, false);
						#endregion Grab Handles Creation
					}

                    // If the appt is not visible we show the more items indicator
                    // in the direction of the appt
                    if ( !list[i].IsVisible )
                    {
                        if ( list[i].EndingTimeSlot < dayView.FirstVisibleTimeSlotIndex )
                        {
                            if ( isOffice2007 )
                                viewColumn.ShowMoreItemsUpIndicator = true;
                            else
					            dayView.ShowMoreItemsUpIndicator = true;
                        }
                        else
                        {
                            if ( isOffice2007 )
                                viewColumn.ShowMoreItemsDownIndicator = true;
                            else
					            dayView.ShowMoreItemsDownIndicator = true;
                        }
                    }

				}
			}

			#endregion Create the AppointmentUIElements
		}
		#endregion CreateAppointmentElements

		#region CreateAppointmentShadowElements

		/// <summary>
		/// Helper method that creates and adds the shadow chrome ui elements.
		/// </summary>
		/// <param name="oldElements">The collection of unused ui elements from the last recalc of it's ancestors.</param>
		/// <param name="appointmentElement">The appiontmentuielelement instance that the shadow will be positioned around.</param>
		/// <param name="isOffice2007">True if it's the office2007 style.</param>
		private void CreateAppointmentShadowElements(UIElementsCollection oldElements, AppointmentUIElement appointmentElement, bool isOffice2007)
		{
			Appointment appt = appointmentElement.Appointment;
			AppointmentShadowUIElement shadowElement;

			if (isOffice2007)
			{
				shadowElement = UIElement.ExtractExistingElement(oldElements, typeof(AppointmentShadowUIElement), true) as AppointmentShadowUIElement;

				if (shadowElement == null)
					shadowElement = new AppointmentShadowUIElement(this, appt, UIElementShadowPosition.BottomAndRightEdge);
				else
					shadowElement.Initialize(appt, UIElementShadowPosition.BottomAndRightEdge);

				shadowElement.Rect = AppointmentShadowUIElement.GetRect(appointmentElement, UIElementShadowPosition.BottomAndRightEdge);

				this.ChildElements.Add(shadowElement);
				return;
			}

			AppointmentShadowUIElement bottomEdgeShadowElement = UIElement.ExtractExistingElement(oldElements, typeof(AppointmentShadowUIElement), true) as AppointmentShadowUIElement;

			if (bottomEdgeShadowElement == null)
				bottomEdgeShadowElement = new AppointmentShadowUIElement(this, appt, UIElementShadowPosition.BottomEdge);
			else
				bottomEdgeShadowElement.Initialize(appt, UIElementShadowPosition.BottomEdge);

			AppointmentShadowUIElement rightEdgeShadowElement = UIElement.ExtractExistingElement(oldElements, typeof(AppointmentShadowUIElement), true) as AppointmentShadowUIElement;

			if (rightEdgeShadowElement == null)
				rightEdgeShadowElement = new AppointmentShadowUIElement(this, appt, UIElementShadowPosition.RightEdge);
			else
				rightEdgeShadowElement.Initialize(appt, UIElementShadowPosition.RightEdge);

			bottomEdgeShadowElement.Rect = AppointmentShadowUIElement.GetRect(appointmentElement, UIElementShadowPosition.BottomEdge);
			rightEdgeShadowElement.Rect = AppointmentShadowUIElement.GetRect(appointmentElement, UIElementShadowPosition.RightEdge);

			this.ChildElements.Add(bottomEdgeShadowElement);
			this.ChildElements.Add(rightEdgeShadowElement);
		}
		#endregion CreateAppointmentShadowElements

		#region GetAppointmentColumnWidths

		/// <summary>
		/// Returns an array of Ints containing the widths for given availWidth and totalColumns;
		/// </summary>
		/// <param name="totalAvailableWidth">Width</param>
		/// <param name="totalColumns">number of columns to be fit into the given availWidth.</param>
		/// <returns>Array containing width of the columns as Ints.</returns>
		private int[] GetAppointmentColumnWidths(int totalAvailableWidth, int totalColumns)
		{
			// The spacing between columns is taken off first, and the rest is split evenly.
			// Leftover pixels go one each to the first columns. For example, with 100 pixels and 3
			// columns, 100 - 8 = 92 is split into 31, 31 and 30.
			int[] columnWidths = new int[totalColumns];
			int availWidthMinusSpacing = (totalAvailableWidth - ((totalColumns-1)*INTER_APPT_SPACING));
			// Each column is at least 1 pixel wide even when the spacing uses up all the width, so
			// the appointments can then spill past the available width. A totalColumns of zero
			// would divide by zero; pass two always sets the count to at least 1.
			int colWidth = Math.Max(1, availWidthMinusSpacing / totalColumns);

			// initialize with the same value
			for(int i=0; i<totalColumns; i++)
			{
				columnWidths[i] = colWidth;
			}

			// After initializing, there maybe some extra pixels which should be adjusted in order to make every thing fit into screen.
			int remainderPixels = availWidthMinusSpacing % totalColumns;
			if ((remainderPixels)!=0)
			{
				// if remainder pixels are available, distribute them one by one among the first columns
				// so that we are not off by a few pixels.
				for (int i=0; i<remainderPixels; i++)
				{
					columnWidths[i]++;
				}
			}
			return columnWidths;
		}
		#endregion GetAppointmentColumnWidths

		#region GetWidthofPreviousColumns

		/// <summary>
		/// Returns Appointment start place which is the result of the widths of all the columns previous to the given column index.(currentColumn).
		/// </summary>
		/// <param name="columWidths">Array of individual column widths.</param>
		/// <param name="currentColumn">Current column index.</param>
		/// <returns>X coordinate of the Starting of the Appointment.</returns>
		private int GetWidthOfPreviousColumns(int[] columWidths, int currentColumn)
		{
			int width=0;
			for(int i=0; i<currentColumn; i++)
			{
				width += columWidths[i];
			}

			return width;
		}
		#endregion GetWidthofPreviousColumns

		#region InvertColumnBorders

		/// <summary>
		/// Draws the border lines during resizing columns.
		/// </summary>
		private void InvertColumnBorders()
		{
			// A count of zero means no resize is in progress, either because GetAdjustmentRange
			// has not run or ApplyAdjustment has already reset it. Nothing is drawn then.
			if (this.resizeColumnCount < 1 )
				return;

			UltraDayView dayView = this.DayView;

			// get the main portion of the DayView:
			MainUIElement main = this.GetAncestor(typeof(MainUIElement)) as MainUIElement;

			if( main == null)
				return;

			Rectangle myRect = this.Rect;
			Rectangle mainRect = main.RectInsideBorders;

			mainRect.X += DayView.Metrics.TimeSlotDescriptorAreaMetrics.ContainerWidth;
			mainRect.Width = DayView.Metrics.DayAreaWidth;

			// divide the day area width into the column count, and then we invert the colors
			myRect.Width = 2;
			myRect.Height = myRect.Bottom - mainRect.Top;
			myRect.Y = mainRect.Y;

			// This draws one 2-pixel inverted line at the right edge of each column that would
			// result from the resize. Inverting is its own undo, which is why every call must be
			// matched by a second call with the same resizeColumnCount.
			for (int i = 1; i <= this.resizeColumnCount; i++)
			{
				// The day area is split evenly. For example, with a width of 600 and 3 columns,
				// the lines sit 2 pixels before offsets 200, 400 and 600.
				myRect.X = mainRect.Left - 2 + ((mainRect.Width * i) / this.resizeColumnCount);

				this.InvertRect(myRect);
			}
		}
		#endregion InvertColumnBorders
	
		#region CreateMoreActivityIndicatorElements

		/// <summary>
		/// Creates the More-Activity indicators usually found in
		/// the bottom right and top right corners of a day view.
		/// </summary>
		/// <param name="oldElements"></param>
		private void CreateMoreActivityIndicatorElements(UIElementsCollection oldElements)
		{
			UltraDayView dv = this.DayView;

			if ( dv.ViewStyleResolved != ViewStyle.Office2007 )
				return;

			// indicators will be positioned in the far right corners
			//
			Rectangle rect = this.RectInsideBorders;

			InViewColumn viewColumn = this.InViewColumn;
			VisibleDay visDay = this.VisibleDay;

			Size indicatorSize = Office2007MoreItemsIndicatorUIElement.elementSize;

			int defaultTimeSlotSize = dv.Metrics.TimeSlotHeight;

			if (viewColumn.ShowMoreItemsUpIndicator)
			{
				Office2007MoreItemsIndicatorUIElement indicator = null;

                indicator = UIElement.ExtractExistingElement( oldElements, typeof( Office2007MoreItemsIndicatorUIElement ), true ) as
					Office2007MoreItemsIndicatorUIElement;

				if ( indicator == null )
					indicator = new Office2007MoreItemsIndicatorUIElement( this, true, visDay.Date );
				else
					indicator.Initialize( true, visDay.Date );

				Rectangle indicatorRect = rect;
				indicatorRect.Size = indicatorSize;
				indicatorRect.X = rect.Right - (indicatorSize.Width + 5);
				indicatorRect.Y = rect.Top + defaultTimeSlotSize / 2 - indicatorSize.Height / 2;

				indicator.Rect = indicatorRect;

				this.ChildElements.Add(indicator);
			}

			if (viewColumn.ShowMoreItemsDownIndicator)
			{
				Office2007MoreItemsIndicatorUIElement indicator = null;

				indicator = UIElement.ExtractExistingElement( oldElements, typeof( Office2007MoreItemsIndicatorUIElement ), true ) as
					Office2007MoreItemsIndicatorUIElement;

				if ( indicator == null )
					indicator = new Office2007MoreItemsIndicatorUIElement( this, false, visDay.Date );
				else
					indicator.Initialize( false, visDay.Date );

				Rectangle indicatorRect = rect;
				indicatorRect.Size = indicatorSize;
				indicatorRect.X = rect.Right - (indicatorSize.Width + 5);
				indicatorRect.Y = rect.Bottom - defaultTimeSlotSize / 2 - indicatorSize.Height / 2;

				indicator.Rect = indicatorRect;

				this.ChildElements.Add(indicator);
			}
		}
		#endregion CreateMoreActivityIndicatorElements

		#region GetAppointmentHeight
	
		/// <summary>
		/// Get the appointment's height.
		/// </summary>
		/// <param name="appointmentHelper">The helper describing the appointment and its time slots.</param>
		/// <param name="dayView">The dayview instance.</param>
		/// <param name="isOffice2007">A boolean value determining whether the view has Office2007 style.</param>
		/// <param name="top">The top offset.</param>
		/// <returns></returns>
		private int GetAppointmentHeight(
			ApptHelper appointmentHelper,
			UltraDayView dayView,
			bool isOffice2007,
			out int top)
		{
			top = 0;
			Appointment appt = appointmentHelper.Appt;

			if (appt == null)
				return 0;

			int height = 0;

			int size = dayView.Metrics.TimeSlotHeight;

			if (!isOffice2007)
			{
				if (appointmentHelper.EndingTimeSlot > dayView.LastVisibleTimeSlotIndex)
				{
					height = (dayView.LastVisibleTimeSlotIndex - appointmentHelper.StartingTimeSlot + 1) * size;
				}
				else
				{
					height = (appointmentHelper.EndingTimeSlot - appointmentHelper.StartingTimeSlot + 1) * size;
				}
			}
			else
			{
				// -- ratio between logical interval and time interval (the width of a time slot)
				int interval = (int)dayView.TimeSlotInterval;

				UltraCalendarInfo ci = dayView.CalendarInfo;

				DateTime beginning = appt.StartDateTime;
				DateTime ending = appt.EndDateTime;


				// -- TimeSlotInterval represents the unit within the LogicalDuration consumed by a timeslot

				double ratio = ((double)size / interval);
				
				TimeSlot tsStart = dayView.TimeSlots[appointmentHelper.StartingTimeSlot];

				TimeSlot firstSlotVis = dayView.FirstVisibleTimeSlot;
				TimeSlotUIElement firstSlotVisUI = this.GetDescendant(typeof(TimeSlotUIElement), firstSlotVis) as TimeSlotUIElement;

				TimeSlot lastSlotVis = dayView.TimeSlots[dayView.LastVisibleTimeSlotIndex];
				TimeSlotUIElement lastSlotVisUI = this.GetDescendant(typeof(TimeSlotUIElement), lastSlotVis) as TimeSlotUIElement;
								
				// if the start time lies within the first -> last visible time slots
				//
				bool startsWithinVisibleSlots = beginning >= firstSlotVisUI.StartDateTime
					&& beginning < lastSlotVisUI.EndDateTime;

				bool startsBeforeFirstVisibleSlot = !startsWithinVisibleSlots && beginning < firstSlotVisUI.StartDateTime;
				// A start before the first visible slot counts as the first day when it falls on
				// an earlier calendar date, or when the first visible slot is slot 0. Such an
				// appointment is drawn from the logical day start, which places its top above the
				// view.
				bool isFirstDay = (beginning.Date < firstSlotVisUI.StartDateTime.Date) ||
					(firstSlotVisUI != null && firstSlotVisUI.TimeSlotIndex == 0) && (beginning < firstSlotVisUI.StartDateTime);

				DateTime date = this.Date;
				DateTime startLogicalDate = date;
				DateTime endLogicalDate = date;
				ci.GetLogicalDayExtent(date, out startLogicalDate, out endLogicalDate);

				// startDiff is used to calculate the pixel distance for the start of the appt rect
				int startDiff = 0;

				if (isFirstDay)
				{
					if (firstSlotVisUI != null)
					{
						beginning = startLogicalDate;

						startDiff = (int)firstSlotVisUI.StartDateTime.Subtract(beginning).TotalMinutes;
						top = firstSlotVisUI.Rect.Top;
						top -= (int)((float)startDiff * ratio);
					}
				}
				else if (startsWithinVisibleSlots)
				{
					TimeSlotUIElement tse = this.GetDescendant(typeof(TimeSlotUIElement), tsStart) as TimeSlotUIElement;

					if (tse != null)
					{
						// -- record how far down to start drawing
						//
						startDiff = (int)appt.StartDateTime.Subtract(tse.StartDateTime).TotalMinutes;
						top = tse.Rect.Top;


						// An appointment starting in the last slot is pinned to that slot's top,
						// so an offset within the slot cannot push it below the work area.
						bool greaterThanLastTimeSlot = tsStart.Index == (dayView.TimeSlots.Count - 1);
						top += greaterThanLastTimeSlot ? 0 : 
							(int)( (float)startDiff * ratio );
					}
				}
				else if (startsBeforeFirstVisibleSlot)
				{
					if (firstSlotVisUI != null)
					{
						startDiff = (int)firstSlotVisUI.StartDateTime.Subtract(appt.StartDateTime).TotalMinutes;
						top = firstSlotVisUI.Rect.Top;
						top = top - (int)(startDiff * ratio);
					}
				}


				// With a 1-minute interval, an end one second past the logical day does not count
				// as crossing into the next day. Ends that are cut off are stretched to the bottom
				// of the work area below.
				bool cropEnd = (interval == 1)
					? ending.Subtract(ActivityBase.OneSecond) > endLogicalDate
					: ending > endLogicalDate;

				if (cropEnd)
				{
					ending = endLogicalDate;
				}

				double diffMinutes = ending.Subtract(beginning).TotalMinutes;

				// -- NUMBER of ticks at which new time slots are created. take into account if an extra minute is to be included
				// -- to cover off ticks
				int normalizedDiff = (interval == 1) 
					? (int)Math.Ceiling(diffMinutes) 
					: (int)diffMinutes;

				// -- Actual pixel diff
				int pixelHeight = (int)(normalizedDiff * ratio);

				if (cropEnd)
				{
					// end point should be at the bottom of the day area
					//
					Rectangle workArea = this.RectInsideBorders;
					pixelHeight = workArea.Bottom - top;
				}

				height = pixelHeight;
			}

			// The height is never less than one slot, so very short appointments stay visible and
			// can be clicked.
			height = Math.Max(height, size);

			return height;
		}

		#endregion GetAppointmentHeight

		#region GetTimeSlotTimes

		private void GetTimeSlotTimes(UltraDayView dayView, DateTime logicalDate, out DateTime firstSlotStartTime, out DateTime lastSlotEndTime)
		{
			UltraCalendarInfo ci = dayView.CalendarInfo;

			DateTime dayStart = logicalDate;
			ci.ApplyLogicalDayOffset(ref dayStart);

			DateTime dayEnd = dayStart.Add(ci.LogicalDayDuration);

			firstSlotStartTime = dayStart;
			lastSlotEndTime = dayEnd;
		}

		#endregion GetTimeSlotTimes
		
	    #region Internal Methods

		internal void SetPrimaryContext(object context)
		{
			this.PrimaryContext = context;
		}

		internal void Initialize(DateTime date, Owner owner)
		{
            // clear out the cached accessible object
            this.accessibleInstance = null;
            
            this.PrimaryContext = date;
			this.owner = owner;
		}

		internal bool IsXCoordinateInElement(int xCoordinate)
		{
			Rectangle r = this.Rect;
			
			return r.Contains ( xCoordinate, this.Rect.Top );
		}

		internal bool IsYCoordinateInElement(int yCoordinate)
		{
			Rectangle r = this.Rect;
			
			return r.Contains( this.Rect.Left, yCoordinate );
		}

        #endregion // Internal Methods

   		#region Properties

        #region Public Properties

        /// <summary>
        /// Returns the date of the UI element.
        /// </summary>
        public DateTime Date
        {
            get
            {
                // The time of day in the DateTime context is dropped, so comparisons against this
                // value are made by date only.
                return ((DateTime)this.GetContext(typeof(DateTime))).Date;
            }
        }

        /// <summary>
        /// Returns the owner of the UI element.
        /// </summary>
        public Owner Owner
        {
            get { return this.owner; }
        }

        #endregion // Public Properties

        #region Internal Properties

        internal UltraDayView DayView { get { return (UltraDayView)this.Control; } }

        internal bool IsFirstVisibleDay
		{
			get { return this.isFirstVisibleDay; }
            set { this.isFirstVisibleDay = value; }
		}

        internal VisibleDay VisibleDay
        {
            get
            {
                DateTime date = ((DateTime)this.GetContext(typeof(DateTime))).Date;
                
                return this.DayView.VisibleDays[date];
            }
        }

        internal InViewColumn InViewColumn
        {
            get { return this.inViewColumn; }
            set { this.inViewColumn = value; }
        }

        internal AllDayEventAreaDayUIElement AssociatedAllDayEventAreaDayElement
        {
            get
            {
                UltraDayView dayView = this.DayView;

                if (null == dayView)
                    return null;

                bool grouping = dayView.IsAppointmentGroupingInEffect;

                // access day element given the current date context and owner context
                DateTime date = this.Date;
                Owner owner = this.Owner;

                UIElement parentElement = grouping ? this.GetAncestor(typeof(GroupUIElement)) : this.ControlElement;

                if (null != parentElement)
                {
                    object[] contexts = !grouping ? new object[] { date } : new object[] { date, owner };

                    return parentElement.GetDescendant(typeof(AllDayEventAreaDayUIElement), contexts) as AllDayEventAreaDayUIElement;
                }

                return null;
            }
        } 
    
        #endregion // Internal Properties

        #endregion Properties

        #region Accessibility

        private int AppointmentPadding
        {
            get
            {
                if (this.DayView.ViewStyleResolved != ViewStyle.Office2007)
                    return TimeSlotUIElement.COLOR_BAR_WIDTH;
                else
                    return 8;
            }
        }

        /// <summary>
        /// Gets the AccessibleObject assigned to the object.
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                if (null == this.accessibleInstance)
                {
                    AccessibleRole role = UltraDayView.DayViewAccessibleObject.AccessibleRole_DayUIElement;
                    Owner owner = this.Owner;
                    // The owner's name is shown in brackets only when there is an owner; otherwise
                    // it is left out of the description.
                    string ownerName = (null != owner) ? string.Format(" [{0}]", owner.NameResolved) : string.Empty;
                    string dayName = Infragistics.Shared.SR.GetString("DayUIElementAccessibleObject_DisplayName");
                    string name, description;

                    string shortDate = this.Date.ToShortDateString();

                    name = this.Date.ToLongDateString();
                    description = string.Format("{0}: {1} {2}", dayName, shortDate, ownerName);

                    // The accessible object is cached until Initialize clears it, since both the
                    // date and the owner feed into its name.
                    this.accessibleInstance = new DayUIElementAccessibleObject(this, role, name, description);
                }

                return this.accessibleInstance.AccessibleObject;
            }
        }

        /// <summary>
        /// Returns true if this element is exposed through the AccessbilityObject. false indicates the element is skipped in the accessibility 'tree'
        /// </summary>
        public override bool IsAccessibleElement
        {
            get
            {
                return true;
            }
        }

        #endregion Accessibility

        #region UIRole

        /// <summary>
        /// Role being applied to this UIElement, instance that implements Infragistics.Win.AppStyling.IUIRole
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraScheduleControlBase ownerControl = this.Control as UltraScheduleControlBase;
                UltraScheduleControlRoleBase role = null != ownerControl ? ownerControl.ScheduleControlRole : null;
                // Today gets its own styling role; every other date uses the regular work-day
                // background role.
                ScheduleControlBaseApplicationStylingRole elementRole = this.Date != DateTime.Today ? ScheduleControlBaseApplicationStylingRole.DayViewCalendarWorkDayBackground : ScheduleControlBaseApplicationStylingRole.DayViewCalendarTodayInWorkDayBackground;

                return role.GetRole(elementRole);
            }
        }

        #endregion // UIRole
    }
}
