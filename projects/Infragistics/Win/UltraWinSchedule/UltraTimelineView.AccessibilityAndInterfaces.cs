using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UltraWinSchedule.TimelineView.Section508;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSpellChecker;

namespace Infragistics.Win.UltraWinSchedule
{

	/// <summary>The UltraTimelineView control displays a series of horizontal rows and vertical columns of cells (the 'grid').  The rows contain a timeline (each cell represents a 'time slot' - default is 30 minutes) and then 'activities' (e.g. Appointments) are displayed inside these cells - scrolling both sideways and downwards as needed to fill the control.  Horizontal rows are exposed by the control as 'owners' and these correspond to the NetAdvantage Office Calendar Control's Owners collection - for handling appointments and other activities there.</summary>
	/// <remarks>
	/// <para class="body">Note: this help documentation is provided with the installation of NetAdvantage for Windows Forms.</para> 
	/// </remarks>
	public partial class UltraTimelineView : ControlWithActivityBase,
		Infragistics.Win.UltraWinSchedule.Timeline.ITimelineControl, IUltraLicensedComponent, ISelectionManager, System.ComponentModel.ISupportInitialize, IUIActionNotifier
		, IEmbeddableEditorOwner
	{
		#region Constants

		internal static readonly Size DefaultControlSize = new Size(300, 225);
		internal static readonly Size OwnerHeaderTextPadding = new Size(1, 1);
		internal static readonly Size ColumnHeaderTextPadding = new Size(1, 1);
		internal static readonly Size HeaderImagePadding = new Size(1, 1);
		internal static readonly Size DefaultImageSize = new Size(16, 16);
		internal static readonly Size ActivityTextPadding = new Size(1, 1);

		#endregion Constants
		
		#region Member Variables

		private static readonly object EVENT_SelectedDateTimeRangeChanging		= new object();
		private static readonly object EVENT_SelectedDateTimeRangeChanged		= new object();
        private static readonly object EVENT_AppointmentToolTipDisplaying		= new object();
        private static readonly object EVENT_HolidayToolTipDisplaying			= new object();
        private static readonly object EVENT_ColumnHeaderInitializing			= new object();
        private static readonly object EVENT_DateNavigationButtonClicked		= new object();
        private static readonly object EVENT_ActiveOwnerChanging                = new object();
        private static readonly object EVENT_ActiveOwnerChanged                 = new object();
        private static readonly object EVENT_PrimaryIntervalChanged             = new object();
        private static readonly object EVENT_VisibleDateTimeRangeChanged        = new object();        
        private static readonly object EVENT_DateTimeIntervalLabelToolTipDisplaying
                                                                                = new object();
        private static readonly object EVENT_ColumnHeaderToolTipDisplaying      = new object();
        private static readonly object EVENT_OwnerHeaderToolTipDisplaying       = new object();

        private static readonly object EVENT_ActivityScrollButtonToolTipDisplaying
                                                                                = new object();
		private static readonly object EVENT_ActivityScrollButtonClicked 		= new object();

        
        private static readonly object EVENT_AppointmentEnteringEditMode        = new object();
        private static readonly object EVENT_AppointmentExitingEditMode         = new object();
        private static readonly object EVENT_AppointmentEditModeEntered         = new object();
        private static readonly object EVENT_AppointmentEditModeExited          = new object();

        private static readonly object EVENT_SelectedAppointmentsDeleting       = new object();
        private static readonly object EVENT_SelectedAppointmentsDeleted        = new object();

		#endregion Member Variables

		#region UltraTimelineView

        #region TimelineViewAccessibleObject

        /// <summary>
        /// An object that implements System.Windows.Forms.AccessibleObject, 
        /// enabling accessibility tools to obtain information about an ultra timeline view.
        /// </summary>
        protected class TimelineViewAccessibleObject : UltraControlBase.UltraControlAccessibleObject
        {
            #region Member Variables

            private UltraTimelineView			timeLineView;

            #endregion Member Variables

            #region Constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="UltraTimelineView.TimelineViewAccessibleObject"/> class.
            /// </summary>
            /// <param name="timeLineView"></param>
            public TimelineViewAccessibleObject(UltraTimelineView timeLineView)
                : base(timeLineView)
            {
                this.timeLineView = timeLineView;
            }

            #endregion Constructor

            #region Methods

            #region Public

            #region GetChild

            /// <summary>
            /// Returns a child AccessibleObject based on the specified index.
            /// </summary>
            /// <param name="index">The zero-based index of the accessible child.</param>
            /// <returns></returns>
            public override AccessibleObject GetChild(int index)
            {
                // Children are ordered as all interval elements, then all owner elements, then up
                // to two scroll bars; this order must match the count from GetChildCount or
                // indices will point at the wrong element.
                int childCount = this.GetChildCount();

                if (index < 0 || index >= childCount)
                    return null;

                AccessibleObjectManager manager = this.timeLineView.AccessibleObjectManager;
                int numIntervals = manager.Intervals.Count;
                int numOwners = manager.Owners.Count;

                // If the index is within the interval range,
                // return the accessible object at that index.
                UIElement childElement = null;
                if (index < numIntervals)
                {
                    childElement = manager.Intervals[index];

                    if (childElement == null)
                        return null;

                    return childElement.AccessibilityInstance;
                }

                // Otherwise, subtract numIntervals from index.
                index -= numIntervals;

                // If the resulting index is  within the owners range,
                // return the accessible object at that index.
                if (index < numOwners)
                {
                    childElement = manager.Owners[index];

                    if (childElement == null)
                        return null;

                    return childElement.AccessibilityInstance;
                }
                else
                {
                    // At this point the index is relative to the scroll bar slots. For example,
                    // with 3 intervals and 2 owners, child 5 becomes scroll bar slot 0.
                    index -= numOwners;

                    bool hasHorizontalScrollbar = this.IsHorizontalScrollBarVisible;
                    bool hasVerticalScrollbar = this.IsVerticalScrollBarVisible;

                    if (hasHorizontalScrollbar || hasVerticalScrollbar)
                    {
                        ScrollBarUIElement horzScrollBarUIElement = this.timeLineView.AccessibleObjectManager.HScrollBarElement;
                        ScrollBarUIElement vertScrollBarUIElement = this.timeLineView.AccessibleObjectManager.VScrollBarElement;

                        ScrollBarUIElement scrollBarElement = null;
                        // Slot 0 goes to the horizontal scroll bar when there is one, and
                        // otherwise to the vertical one, so a lone vertical bar still sits at
                        // index 0. Slot 1 is only filled when both bars exist.
                        if (index == 0)
                            scrollBarElement = horzScrollBarUIElement != null ? horzScrollBarUIElement : vertScrollBarUIElement;
                        else if (index == 1)
                            scrollBarElement = vertScrollBarUIElement != null ? vertScrollBarUIElement :null;

                        if (scrollBarElement == null)
                            return null;

                        return scrollBarElement.AccessibilityInstance;
                    }

                    return null;
                }
            }

            #endregion GetChild

            #region GetChildCount

            /// <summary>
            /// Gets the number of children belonging to the timeline view control.
            /// </summary>
            /// <returns></returns>
            public override int GetChildCount()
            {
                int intervalsCount = this.timeLineView.AccessibleObjectManager.Intervals.Count;
                int ownersCount = this.timeLineView.AccessibleObjectManager.Owners.Count;

                int childControls = 0;

                if (this.IsHorizontalScrollBarVisible)
                    childControls++;

                if (this.IsVerticalScrollBarVisible)
                    childControls++;

                // The scroll bar count comes from the metrics and not from the element references,
                // so GetChild can return null for an index below this count if the element is
                // missing.
                return intervalsCount + ownersCount + childControls;
            }

            #endregion GetChildCount

            #region GetFocused

            /// <summary>
            /// Returns an object representing the child object that currently has focus.
            /// </summary>
            /// <returns></returns>
            public override AccessibleObject GetFocused()
            {
                // If the timeline view itself has focus, return this.
                if (this.TimelineView.Focused)
                    return this;

                return this.GetFocusedChildControl();
            }

            #endregion GetFocused

            #region GetSelected

            /// <summary>
            /// Returns an object representing the child object that is currently selected.
            /// </summary>
            /// <returns></returns>
            public override AccessibleObject GetSelected()
            {
                // No need to override this for the timeline view control, since its 
                // grid columns and cells are not selectable.
                return null;
            }

            #endregion GetSelected

            #region HitTest

            /// <summary>
            /// Returns the child object at a point using screen coordinates.
            /// </summary>
            /// <param name="x">The horizontal screen coordinate.</param>
            /// <param name="y">The vertical screen coordinate.</param>
            /// <returns></returns>
            public override AccessibleObject HitTest(int x, int y)
            {
                // Child controls such as scroll bars are tested before the element tree, so they
                // take precedence at a point where both exist.
                AccessibleObject childControlAccObj = this.GetChildControlAccessibleObject(x, y);
                if (childControlAccObj != null)
                    return childControlAccObj;

                UIElement mainUIElement = this.timeLineView.UIElement;
                if (mainUIElement == null)
                    return null;

                // Given mouse coordinates, returns a child object 
                // or `this`, if there is no child there.
                return mainUIElement.HitTest(x, y);
            }

            #endregion HitTest 

            #endregion Public

            #endregion Methods

            #region Properties

            #region Public

            #region Description

            /// <summary>
            /// Gets a text description of the timeline view.
            /// </summary>
            public override string Description
            {
                get
                {
                    return SR.GetString("LD_UltraTimelineView");
                }
            }

            #endregion Description

            #region Name

            /// <summary>
            /// Name - defines the name shown in tooltips on the Task Bar and by accessibility programs.
            /// </summary>
            public override string Name
            {
                get
                {
                    // The type name is always included, and the control's Name is appended in
                    // parentheses only when it is set. For example, with a Name of "tlv1" the
                    // result is "UltraTimelineView (tlv1)".
                    string name = this.timeLineView.GetType().Name;
                    string controlName = this.timeLineView.Name;

                    if (!String.IsNullOrEmpty(controlName))
                        return String.Format("{0} ({1})", name, controlName);
                    else
                        return name;
                }

                set
                {
                    base.Name = value;
                }
            }
            #endregion Name

            #region Role

            /// <summary>
            /// Returns the Role of the timeline view control.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.Table;
                }
            }
            #endregion Role

            #region State

            /// <summary>
            /// Returns the state of the timeline view control.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates states = AccessibleStates.None;

                    // A disabled control reports only Unavailable and never Focusable, even when
                    // it is visible.
                    if (!timeLineView.Enabled)
                    {
                        states |= AccessibleStates.Unavailable;
                    }
                    else if (timeLineView.Visible)
                    {
                        states |= AccessibleStates.Focusable;

                        if (timeLineView.ContainsFocus)
                            states |= AccessibleStates.Focused;
                    }
                    else
                    {
                        states |= AccessibleStates.Invisible;
                    }

                    // Offscreen is added separately, so it can be combined with any of the states
                    // above.
                    if (this.Bounds.IsEmpty)
                        states |= AccessibleStates.Offscreen;

                    return states;
                }
            }
            #endregion State

            #region TimelineView

            /// <summary>
            /// Returns the timeline view control.
            /// </summary>
            public UltraTimelineView TimelineView
            {
                get
                {
                    return this.timeLineView;
                }
            }
            #endregion TimelineView

			#endregion Public

			#region Private

            #region IsHorizontalScrollbarVisible

            /// <summary>
            /// Returns whether the horizontal scroll bar is visible or not.
            /// </summary>
            private bool IsHorizontalScrollBarVisible
            {
                get
                {
                    return this.TimelineView.Metrics.HasHorizontalScrollBar;
                }
            }
            #endregion IsHorizontalScrollbarVisible

            #region IsVerticalScrollbarVisible

            /// <summary>
            /// Returns whether the vertical scroll bar is visible or not.
            /// </summary>
            private bool IsVerticalScrollBarVisible
            {
                get
                {
                    return this.TimelineView.Metrics.HasVerticalScrollBar();
                }
            }
			#endregion IsVerticalScrollbarVisible 
				
			#endregion Private

			#endregion Properties
        }

        #endregion TimelineViewAccessibleObject

        #region AppointmentMeasurementContext

        // Context used to detect measuring of the appointment when calling
        // AppearanceManager.ResolveAppointmentAppearance.
        internal class AppointmentMeasurementContext
        {
            private static AppointmentMeasurementContext instance = null;

            private AppointmentMeasurementContext()
            {
            }

            /// <summary>
            /// The instance is created lazily without locking, which assumes it is used only on the
            /// UI thread.
            /// </summary>
            public static AppointmentMeasurementContext GetInstance()
            {
                if (instance == null)
                    instance = new AppointmentMeasurementContext();

                return instance;
            }
        }
        #endregion //AppointmentMeasurementContext

        #region _TabNavigationCache

        internal partial class _TabNavigationCache
		{
			#region Private Members

			private UltraTimelineView	control;
			private	ActivityList	activities;

			#endregion //Private Members

			#region Constructor

			internal _TabNavigationCache(UltraTimelineView control)
				: this(control, true) {
			}

			/// <summary>
			/// The single-argument constructor passes true for this flag.
			/// </summary>
			private bool excludeSmall = true;

			internal _TabNavigationCache(UltraTimelineView control, bool excludeSmall)
			{
				this.control = control;
				this.excludeSmall = excludeSmall;
			}
			#endregion //Constructor

			#region HasVisibleActivity

			public bool HasVisibleActivity
			{
				get
				{
					TimelineViewMetrics metrics = this.control.Metrics;

					int width = metrics.GetOwnerWidth();

					// The owner width is compared against an activity height. If the owner area is
					// narrower than one padded activity, no activity counts as visible, whatever
					// the list holds.
					int minWidth = metrics.ActivityHeightWithPadding;

					if (width < minWidth)
						return false;

					List<ActivityBase> activities = this.Activities;
					if (activities != null && activities.Count > 0)
						return true;

					return false;
				}
			} 
			#endregion //HasVisibleActivity

			#region Activities

			public ActivityList Activities
			{
				get
				{
					// The list is populated only once. After the visible activities change, Reset
					// must be called, or navigation will keep using the stale list.
					if (this.activities == null)
					{
						this.activities = new ActivityList();
						this.Populate(this.activities);								
					}

					return this.activities;
				}
			} 
			#endregion //Activities

			#region GetRange

			/// <summary>
			/// Returns the activities between start and end in list order, inclusive, whichever of
			/// the two comes first. Returns null when either end is null, when the two are of
			/// different activity types, or when nothing matches.
			/// </summary>
			public List<ActivityBase> GetRange(ActivityBase start, ActivityBase end)
			{
				if (null == start || null == end)
					return null;

				if (start.ActivityType != end.ActivityType)
					return null;

				ActivityList list = this.Activities;

				int index1 = list.IndexOfActivity(start);
				int index2 = list.IndexOfActivity(end);

				// The indices are swapped so the loop always runs forward. For example, indices 7
				// and 3 cover items 3 through 7.
				if (index1 > index2)
				{
					int hold = index2;
					index2 = index1;
					index1 = hold;
				}

				bool useOwnerMatch = control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate;

				// The capacity is computed before the bounds check. If an endpoint is not in the
				// list (index -1), the result stays empty and null is returned.
				List<ActivityBase> rangeActivities = new List<ActivityBase>(index2 - index1 + 1);
				if (index1 >= 0 && index1 < list.Count &&
					index2 >= 0 && index2 < list.Count)
				{
					for (int i = index1; i <= index2; ++i)
					{
						ActivityBase activity = list[i];

						// Items of a different activity type that lie between the endpoints are
						// skipped rather than ending the range.
						if (activity.ActivityType != start.ActivityType)
							continue;

						// In owner separate mode don't include activities not in the same owner
						if (useOwnerMatch && activity.Owner != start.Owner)
							continue;

						rangeActivities.Add(activity);
					}
				}

				// Only return an answer if at least one activity was found
				if (rangeActivities.Count <= 0 )
					return null;

				return rangeActivities;
			} 
			#endregion //GetRange

			#region Reset

			public void Reset()
			{
				this.activities = null;
			} 
			#endregion //Reset

			#region SelectNextOrPrevious

			public bool SelectNextOrPrevious(ActivityBase activity, bool next, bool wrap, UIAction uiAction)
			{
				// With a null activity, this starts from the first item, or the last item when
				// moving backwards.
				ActivityBase activityToSelect = this.GetNextOrPrevious(activity, next, wrap);

				bool retVal = false;

				// if an activity was found before or after the current one
				// then make it the active one and ensure that it is visible
				if (activityToSelect != null )
				{
					// Switch the active owner if we are moving to a different one
					if (activityToSelect.Owner != this.control.ActiveOwner)
						this.control.SetActiveOwnerHelper(activityToSelect.Owner, uiAction, DefaultableBoolean.True, true, true);

					// Since we are using the selection manager for drag and drop operations 
					// we need to select the appointment when the user presses the tab key
					SelectionManager selectionManager = this.control.SelectionManager;

					if ( selectionManager != null )
						retVal = selectionManager.Select(activityToSelect, true, uiAction);

					// The activity is brought into view only when the selection succeeded. A
					// cancelled selection leaves the scroll position unchanged.
					if (retVal)
					{
						ActivityUIElementBase activityElement = null;

						this.control.EnsureActivityVisible(activityToSelect, null, false, uiAction, out activityElement);
					}
				}

				return retVal;
			} 
			#endregion //SelectNextOrPrevious

			#region GetNextOrPrevious

			private ActivityBase GetNextOrPrevious(ActivityBase activity, bool next, bool wrap)
			{
				ActivityBase	result = null;
				ActivityList	activities = this.Activities;

				if (activities.Count == 0)
					return null;

				if (activity == null)
				{
					if (next == false)
						return activities[activities.Count - 1];
					

					return activities[0];
				}

				// get the position of the activity
				int index = activities.IndexOfActivity(activity);

				// An activity that is not in the cached list gives null rather than a neighbour,
				// so navigation stops.
				if (index < 0)
					return null;

				bool isFirst = index == 0;
				bool isLast = index == activities.Count - 1;

				// if wrapping return the first or last activity
				if (wrap)
				{
					if (next)
						result = isLast ? activities[0] : activities[index + 1];
					else
						result = isFirst ? activities[activities.Count - 1] : activities[index - 1];
				}
				else
				{
					if (next)
						result = isLast ? null : activities[index + 1];
					else
						result = isFirst ? null : activities[index - 1];
				}

				return result;
			}
			#endregion //GetNextOrPrevious
		}

		#endregion //_TabNavigationCache

        #region Event Handlers

        #region Selection Manager

		bool ISelectionManager.DoesDragNeedScrollHorizontal( Point mouseLocation, ref int timerInterval )
		{
			SelectionManager selectionManager = this.SelectionManager;

			if ( false == selectionManager.CanDrag )
				return false;

			Rectangle topLeftBounds = Rectangle.Empty;
			Rectangle bottomRightBounds = Rectangle.Empty;

			// Since selection manager logic is going to modify it use a 
			// temp variable
			int temp = 250;
			bool retVal = selectionManager.GetDragScrollBounds( Orientation.Horizontal, mouseLocation, out topLeftBounds, out bottomRightBounds, ref temp);

			timerInterval = temp;
			return retVal;
		}

		bool ISelectionManager.DoesDragNeedScrollVertical( Point mouseLocation, ref int timerInterval )
		{
			// Only do this if we are dragging and return false if the AppointmentDragManager is null
			if ( this.appointmentDragManager == null ||
				 this.appointmentDragManager.IsDragging == false )
				return false;

			Rectangle topLeftBounds = Rectangle.Empty;
			Rectangle bottomRightBounds = Rectangle.Empty;

			// Since selection manager logic is going to modify it use a 
			// temp variable
			int temp =  250;
			bool retVal = this.SelectionManager.GetDragScrollBounds( Orientation.Vertical, mouseLocation, out topLeftBounds, out bottomRightBounds, ref temp);

			timerInterval = temp;
			return retVal;
		}

		void ISelectionManager.EnterSnakingMode(ISelectableItem item)
		{
		}

		Control ISelectionManager.GetControl()
		{
			return this;
		}

		ISelectableItem ISelectionManager.GetPivotItem(ISelectableItem item)
		{
			// Time slots and activities keep separate pivots, so a range is anchored on the pivot
			// of the item's own kind.
			if ( item is TimeSlotDescriptor )
				return this.SelectionManager.PivotTimeSlot;

			if ( item is ActivityBase )
				return this.SelectionManager.PivotActivity as ISelectableItem;

			return null;
		}

		ISelectionStrategy ISelectionManager.GetSelectionStrategy(ISelectableItem item)
		{
			// first check if the item is an owner header, which does not support multi select
			if (item is OwnerUIElement)
			{
				if (this.ownerSelectionStrategy == null)
					this.ownerSelectionStrategy = new SelectionStrategyNone(this);

				return this.ownerSelectionStrategy;
			}

			// then check if the item is a timeslot, which does support multi-select
			if (item is TimeSlotDescriptor)
			{
				if (this.timeSlotSelectionStrategy == null)
					this.timeSlotSelectionStrategy = new SelectionStrategyContiguous(this);

				return this.timeSlotSelectionStrategy;
			}

			// then check for an activity
			if (item is ActivityBase)
				return this.SelectionManager.SelectionStrategyActivity;

			return null;
		}

		bool ISelectionManager.IsItemSelectableWithCurrentSelection(ISelectableItem item)
		{
			return this.SelectionManager.IsItemCompatibleWithPivot( item );
		}

		bool ISelectionManager.IsMaxSelectedItemsExceeded(ISelectableItem item)
		{
			// there is no maximum number of selected items for timelines
			return false;
		}

		ISelectableItem ISelectionManager.ItemNearestPoint(Point point, ISelectableItem item)
		{
			// we really only support timeslots
			if (item is ActivityBase)
				return null;

			// In Separate grouping the search is limited to the active owner's activity area.
			// Otherwise the first activity area is used, found with a null context.
			Owner activeOwner = this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate
				? this.ActiveOwner : null;

			UIElement mainUIElement = this.UIElement;
			ActivityAreaUIElement activityAreaElement = mainUIElement != null ? mainUIElement.GetDescendant(typeof(ActivityAreaUIElement), activeOwner) as ActivityAreaUIElement : null;

			TimeSlotUIElement nearestTimeSlotElement = activityAreaElement != null ? activityAreaElement.GetNearestTimeSlotElement(point) : null;

			if (nearestTimeSlotElement == null)
				return null;

			return nearestTimeSlotElement.TimeSlotDescriptor;
		}

		void ISelectionManager.OnDragEnd(bool canceled)
		{
            AppointmentDragManager dragManager = this.AppointmentDragManager;
			// AllowAppointmentDrag is checked first so that IsDragging is read only when dragging
			// is allowed.
			if ( this.AllowAppointmentDrag && 
				 dragManager.IsDragging )
			{
				// if the drag is canceled clean up the drag manager and exit
				if ( canceled )
				{
					dragManager.EndDrag( true );
					return;
				}

                // notify the drag manager that we are done
				dragManager.AppointmentsDraggingHelper( 
					AppointmentDragPhase.Ending, 
					UIAction.AppointmentDrag,
                    dragManager.LastDateTime, 
					dragManager.LastOwner);
			}
		}

		void ISelectionManager.OnDragMove(ref MouseMessageInfo msginfo)
		{
            AppointmentDragManager dragManager = this.AppointmentDragManager;
            if (this.AllowAppointmentDrag &&
                 dragManager.IsDragging)
            {
                Point point = new Point(msginfo.X, msginfo.Y);

                DateTime? newStart = this.DateTimeFromPoint(point);

                // When the pointer is not over a time, no Moving notification is sent, and the
                // drag image stays where it last was.
                if (newStart.HasValue)
                {
                    Owner newOwner = this.OwnerFromPoint(point);

                    // notify the drag manager that we are moving the drag which will 
                    // cause the drag image to follow the mouse
                    dragManager.AppointmentsDraggingHelper(AppointmentDragPhase.Moving, UIAction.AppointmentDrag, 
                            newStart.Value, newOwner);
                }
            }
		}

		bool ISelectionManager.OnDragStart(ISelectableItem item, Point mousePosition)
		{
            // Only appointments start a drag. Other activities and time slots return false and
            // fall back to selection behaviour.
            if (this.AllowAppointmentDrag && item is Appointment)
            {
                AppointmentDragManager dragManager = this.AppointmentDragManager;
				Owner owner =  this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate ? this.ActiveOwner : null;
                SelectedAppointmentsCollection original = this.CalendarInfo.SelectedAppointments;
                DateTime? beginning = this.DateTimeFromPoint(mousePosition);
                // A drag starts only when appointments are already selected and the mouse is over
                // a time. The whole selection is dragged, not just the clicked item.
                if (original.Count > 0 && beginning.HasValue)
                {
                    // notify the drag manage that a drag is begining and handle the case
                    // when drag/drop is scuccessfully started
                    bool success = dragManager.StartDrag(original, owner, beginning.Value);

					// Beginning is raised only after StartDrag succeeds. If the Beginning phase
					// fails, that failure is returned as well.
					if ( success )
                        success = dragManager.AppointmentsDraggingHelper( AppointmentDragPhase.Beginning, UIAction.AppointmentDrag, beginning.Value, owner);
					
					return success;
				}
			}

			return false;
		}

		void ISelectionManager.OnMouseUp(ref MouseMessageInfo msginfo)
		{
			// Make sure no modifier keys at all are pressed.
			if (Control.ModifierKeys == Keys.None)
			{
				Point point = new Point(msginfo.X, msginfo.Y);
				UIElement mainUIElement = this.UIElement;
				UIElement viewElement = mainUIElement != null ? mainUIElement.ElementFromPoint(point) : null;

				AppointmentUIElement appointmentElement = viewElement != null ? 
					viewElement.GetAncestor(typeof(AppointmentUIElement)) as AppointmentUIElement : null;

				Appointment appointment = appointmentElement != null ?
					appointmentElement.Appointment : null;

				if (appointment != null &&
					this.EmbeddableEditorManager.CanEnterEditMode(appointment))
				{
					this.EmbeddableEditorManager.EnterEditMode(
						appointment, 
						appointmentElement.GetDescendant(this.AppointmentEditorResolved.GetEmbeddableElementType()) as EmbeddableUIElementBase,
						false,
						UIAction.MouseClick);
				}
			}
		}

		bool ISelectionManager.SelectItem(ISelectableItem item, bool clearExistingSelection)
		{
			// Call the IsItemSelectableWithCurrentSelection method on us (nop call to
			// the selectionmanager to avoid doing this check twice
			ISelectionManager isel = this;
			// An item that is incompatible with the pivot returns true without being selected.
			// This reports the call as handled, so the caller does not try again.
			if ( isel.IsItemSelectableWithCurrentSelection(item) == false )
                return true;

            TimeSlotDescriptor tsd = item as TimeSlotDescriptor;
            // A time slot is checked first. Time slot selection ignores clearExistingSelection,
            // while activity selection honours it.
            ActivityBase hd = tsd == null ? item as ActivityBase : null;
            if (tsd != null)
                return this.SelectionManager.Select(tsd, UIAction.MouseActivation);
            else if (hd != null)
                return this.SelectionManager.Select(hd, clearExistingSelection, UIAction.MouseActivation);

			return false;
		}

		bool ISelectionManager.SelectRange(ISelectableItem item, bool clearExistingSelection)
		{
			// first make sure drag is permitted on a per-control basis
            SelectionManager selectionManager = this.SelectionManager;

            if (!selectionManager.CanDrag)
                return false;

            TimeSlotDescriptor tsd = item as TimeSlotDescriptor;
            ActivityBase hd = tsd == null ? item as ActivityBase : null;

            if (tsd != null)
                return selectionManager.SelectRange(tsd, UIAction.MouseActivation);
            else if (hd != null)
                return this.SelectionManager.SelectRange(hd, UIAction.MouseActivation);

			return false;
		}

		void ISelectionManager.SetInitialSelection(ISelectableItem item)
		{
			// no initial selection needed here
		}

		void ISelectionManager.SetPivotItem(ISelectableItem item, bool isRangeSelect)
		{
            // The pivot moves only on plain selects. Range selects keep the original anchor so
            // that later Shift clicks extend from the same place.
            if (!isRangeSelect)
            {
                TimeSlotDescriptor tsd = item as TimeSlotDescriptor;
                ActivityBase hd = tsd == null ? item as ActivityBase : null;

                if (tsd != null)
                    this.SelectionManager.PivotTimeSlot = tsd;
                else if (hd != null)
                    this.SelectionManager.PivotActivity = hd;
            }

			// no other logic need to set the pivot here
		}

		void ISelectionManager.TranslateItem(ref ISelectableItem item)
		{
			// do nothing as nothing needs to be translated
		}

		bool ISelectionManager.UnselectItem(ISelectableItem item, bool clearExisting)
		{
			ActivityBase activity = item as ActivityBase;

            // Only activities can be deselected here. Time slots return false.
            if (activity != null)
                return this.SelectionManager.Deselect(activity, UIAction.MouseActivation);

			return false;
		}

		bool ISelectionManager.UnselectRange(ISelectableItem item, bool clearExisting)
		{
			ActivityBase activity = item as ActivityBase;
			
            if (activity != null)
                return this.SelectionManager.Deselect (activity, UIAction.MouseActivation);

			return false;
		}

		#endregion // Selection Manager

		#region ISupportInitialize Members

		void ISupportInitialize.BeginInit()
		{
		}

		/// <summary>
		/// Layout is marked dirty only once initialisation has finished, so property changes made
		/// during designer initialisation are measured together.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			this.Metrics.DirtyAll();
			this.ScrollManager.DirtyMetrics();
		}

		#endregion // ISupportInitialize Members

        #region IUIActionNotifier

        #region Events

        /// <summary>
        /// These interface events are forwarded to the shared UIActionNotifier. Handlers added
        /// through either path are stored in one place, and removing one must go through the same
        /// notifier.
        /// </summary>
        event ColumnResizingHandler IUIActionNotifier.ColumnResizing
        {
            add
            {
                this.UIActionNotifier.ColumnResizing += value;
            }
            remove
            {
                this.UIActionNotifier.ColumnResizing -= value;
            }
        }

        event ColumnResizedHandler IUIActionNotifier.ColumnResized
        {
            add
            {
                this.UIActionNotifier.ColumnResized += value;
            }
            remove
            {
                this.UIActionNotifier.ColumnResized -= value;
            }
        }

        event ColumnAutoSizingHandler IUIActionNotifier.ColumnAutoSizing
        {
            add
            {
                this.UIActionNotifier.ColumnAutoSizing += value;
            }
            remove
            {
                this.UIActionNotifier.ColumnAutoSizing -= value;
            }
        }

        event ColumnAutoSizedHandler IUIActionNotifier.ColumnAutoSized
        {
            add
            {
                this.UIActionNotifier.ColumnAutoSized += value;
            }
            remove
            {
                this.UIActionNotifier.ColumnAutoSized -= value;
            }
        }

        event RowResizingHandler IUIActionNotifier.RowResizing
        {
            add
            {
                this.UIActionNotifier.RowResizing += value;
            }
            remove
            {
                this.UIActionNotifier.RowResizing -= value;
            }
        }

        event KeyActionPerformingHandler IUIActionNotifier.KeyActionPerforming
        {
            add
            {
                this.UIActionNotifier.KeyActionPerforming += value;
            }
            remove
            {
                this.UIActionNotifier.KeyActionPerforming -= value;
            }
        }

        event KeyActionPerformedHandler IUIActionNotifier.KeyActionPerformed
        {
            add
            {
                this.UIActionNotifier.KeyActionPerformed += value;
            }
            remove
            {
                this.UIActionNotifier.KeyActionPerformed -= value;
            }
        }

        event RowResizedHandler IUIActionNotifier.RowResized
        {
            add
            {
                this.UIActionNotifier.RowResized += value;
            }
            remove
            {
                this.UIActionNotifier.RowResized -= value;
            }
        }

        event ScrollHandler IUIActionNotifier.Scroll
        {
            add
            {
                this.UIActionNotifier.Scroll += value;
            }
            remove
            {
                this.UIActionNotifier.Scroll -= value;
            }
        }

        #endregion Events

        #region Properties

        int IUIActionNotifier.VerticalScrollPosition
        {
            get { return this.ScrollManager.VScrollValue; }
        }

        #endregion Properties

        #endregion IUIActionNotifier

		#region IEmbeddableEditorOwner
		// Note: we have a generic implementation of a lot of these methods
		// in the base, but we're duplicating them here so it's easier to
		// see that we're implementing the IEmbeddableEditorOwner interface (as opposed
		// to having several levels of inheritance, some of which implement this
		// interface and others that don't.
		//
		string IEmbeddableEditorOwner.GetActivityText(IEditableActivity activity)
		{
			Appointment appointment = activity as Appointment;

			// Non-appointment activities have no editable text and give an empty string.
			if ( null == appointment )
				return String.Empty;

			return appointment.Subject;
		}

		void IEmbeddableEditorOwner.ResolveEditAppearance(IEditableActivity activity, bool isInEditMode, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			Appointment appointment = activity as Appointment;

			RoleState roleState = isInEditMode ? RoleState.EditMode : RoleState.Normal;

			if (appointment != null)
			{
				this.AppearanceManager.ResolveAppointmentAppearance(appointment, roleState, ref appearance, ref requestedProps, AppointmentAppearanceResolutionContext.Subject);
				return;
			}

			// When there is no appointment, the default appointment appearance is resolved, with
			// the final flag set to true.
			this.AppearanceManager.ResolveAppointmentAppearance(null, roleState, ref appearance, ref requestedProps, true);
		}

		/// <summary>
		/// Resolves the appearance of the embeddable editor
		/// </summary>
		/// <param name="ownerContext">The owner context for the embeddable area (usually a UIElement - pass null if not used)</param>
		/// <param name="appearance">The appearance to update (overwrites existing values)</param>
		/// <param name="requestedProps">The missing properties that need to be resolved.</param>
		/// <param name="area">The embeddable editor area that the caret is over.</param>
		/// <param name="hotTracking">indicates whether there is hot tracking.</param>
		/// <param name="customArea">The custom area used to grab the embeddable editor from the manager.</param>
		/// <returns>Whether the object was resolved</returns>
		internal override bool ResolveEmbeddableEditorAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			Appointment appointment = ownerContext as Appointment;
			// A measuring pass passes the marker context, so appointment is null and the default
			// subject appearance is resolved with isMeasuring set.
			bool isMeasuring = ownerContext is AppointmentMeasurementContext;

			RoleState roleState = RoleState.Normal;
			// Role states combine, so an appointment can be in edit mode, selected and locked all
			// at once.
			if (appointment != null)
			{
				if (this.EmbeddableEditorManager.IsInEditMode(appointment))
					roleState |= RoleState.EditMode;

				if (appointment.Selected == true)
					roleState |= RoleState.Selected;

				if (appointment.LockedResolved)
					roleState |= RoleState.Locked;
			}

			// The appointment's resolved values are applied before base resolution, so they take
			// precedence over the base defaults.
			this.AppearanceManager.ResolveAppointmentAppearance(appointment, roleState, ref appearance, ref requestedProps, AppointmentAppearanceResolutionContext.Subject, isMeasuring);
			return base.ResolveEmbeddableEditorAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);
		}

		/// <summary>
		/// Tells the object to exit edit mode
		/// </summary>
		/// <param name="forceExit">Force exit and revert changes; you won't be asked if you want to revert changes or continue editing</param>
		/// <param name="applyChanges">whether to apply the changes being edited</param>
		/// <returns>A boolean indicating whether the item is no longer in edit mode</returns>
		bool IEmbeddableEditorOwner.ExitEditMode(bool forceExit, bool applyChanges)
		{
			return this.EmbeddableEditorManager.ExitEditMode(forceExit, applyChanges);
		}

		/// <summary>
		/// Enter edit mode on the specified item
		/// </summary>
		/// <param name="activity">The activity to enter edit mode on.</param>
		/// <param name="embeddableElement">The embeddable element that owns the embeddable editor.</param>
		void IEmbeddableEditorOwner.EnterEditModeOnActivity(IEditableActivity activity, EmbeddableUIElementBase embeddableElement)
		{
			// do nothing
			return;
		}

		/// <summary>
		/// Indicates whether the specified activity is multiline.
		/// </summary>
		bool IEmbeddableEditorOwner.IsActivityMultiline(IEditableActivity activity)
		{
			return false;
		}

		EmbeddableEditorBase IEmbeddableEditorOwner.GetEditor(IEditableActivity activity)
		{
			return this.AppointmentEditorResolved;
		}

		bool IEmbeddableEditorOwner.IsInEditMode
		{
			get
			{
				// Edit mode is tracked only by the manager's EditModeActivity. A null value means
				// no activity is being edited.
				return this.EmbeddableEditorManager.EditModeActivity != null;
			}
		}

		bool IEmbeddableEditorOwner.IsKeyMapped(Keys keyData)
		{
			// The current state is cast to long so that key mappings are checked against the
			// control's present state bits.
			return this.KeyActionMappings.IsKeyMapped(keyData, (long)this.CurrentState);
		}

		bool IEmbeddableEditorOwner.IsActivityInEditMode(IEditableActivity activity)
		{
			return this.EmbeddableEditorManager.EditModeActivity == activity;
		}

		bool IEmbeddableEditorOwner.OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, IEditableActivity activity)
		{
			// Nothing has yet to need us to cancel it at this point.
			return true;
		}

		void IEmbeddableEditorOwner.OnActivityDoubleClick(IEditableActivity activity)
		{
			UltraTimelineViewState state = this.CurrentState;

			// don't show appointment dialog if not active and DisallowActiveOwnerChange is set
			if ((UltraTimelineViewState.ActiveOwnerLocked & state) == UltraTimelineViewState.ActiveOwnerLocked)
				return;

			if (this.AutoAppointmentDialogResolved)
			{
				Appointment appointment = activity as Appointment;

				if (appointment != null)
					this.CalendarInfo.DisplayAppointmentDialog(appointment);
			}
		}

		bool IEmbeddableEditorOwner.WrapActivityText(IEditableActivity activity)
		{
			return false;
		}

		IUltraSpellChecker IEmbeddableEditorOwner.GetSpellChecker(IEditableActivity activity)
		{
			// Spell checking is offered only for appointment subjects. Other activities get null.
			if (!(activity is Appointment))
				return null;

			return this.CalendarInfo.SpellCheckerForAppointmentSubject;
		}

		IEditableActivity IEmbeddableEditorOwner.ActivityInEditMode 
		{ get {return this.EmbeddableEditorManager.EditModeActivity; } }

		/// <summary>
		/// Used by EmbeddableEditorManager to wrap an editor element around its corresponding UIElement.
		/// </summary>
		internal override void HookEditorEvents(EmbeddableEditorBase editor, bool unhook)
		{
			// unhook events
			bool bUnhook = unhook;

			this.EmbeddableEditorManager.HookEditorEvents(editor, bUnhook);
		}

		#endregion //IEmbeddableEditorOwner

		#endregion Event Handlers

		#endregion UltraTimelineView
    }
}
