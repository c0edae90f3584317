using System;

using Infragistics.Win;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// Represents the element where all day events for a specified owner are displayed.
	/// </summary>
	public class AllDayEventAreaDayUIElement : UIElement
	{
		#region Private Varaibles

		private int visibleDayIndex;
		private MouseButtons lastMouseDownButton;
		private Owner owner;

		// These determine which borders are drawn.
		private bool isFirstVisibleDay;
		private bool isLastVisibleDay;



		#endregion		// Private Varaibles

		/// <summary>
		/// Creates an instance of an AllDayEventArea object given a parent element, owner, and a day index.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="visibleDayIndex">An integer that corresponds to the visible day index.</param>
		/// <param name="owner">The owner.</param>
		/// <param name="isFirstVisibleDay">Flag that indicates if this is the first visible day.</param>
		/// <param name="isLastVisibleDay">Flag that indicates if this is the last visible day.</param>
		public AllDayEventAreaDayUIElement( UIElement parent, int visibleDayIndex, Owner owner, bool isFirstVisibleDay, bool isLastVisibleDay ) : base( parent )
		{
			this.isFirstVisibleDay = isFirstVisibleDay;
			this.isLastVisibleDay  = isLastVisibleDay;

			// Store the VisibleDayIndex of the control
			//
			this.visibleDayIndex  = visibleDayIndex;
			// The visible day becomes the primary context, which other code uses to identify this
			// element. The index must be within VisibleDays or the indexer fails here.
			this.PrimaryContext = this.DayView.VisibleDays[ visibleDayIndex ];

			// Store the owner.
			//
			this.owner = owner;
		}

		/// <summary>
		/// The borders that should be displayed for this element.
		/// </summary>
		public override Border3DSide BorderSides	
		{ 	
			get
			{
				// Use this.DayView.ViewStyleResolved to determine
				// what UI Look to draw with.
				if (this.DayView.ViewStyleResolved == ViewStyle.Office2007)
				{
                    // Office2007 draws left, right and bottom on every day. Otherwise each day
                    // draws only its left edge, and the last day adds the right edge so the row is
                    // closed.
                    return Border3DSide.Left | Border3DSide.Right | Border3DSide.Bottom;
				}

                Border3DSide borderSides = Border3DSide.Left;

                // On the last visible day we also draw the right border.
                if (this.isLastVisibleDay)
                    borderSides |= Border3DSide.Right;

                return borderSides;				
			}
		}

		/// <summary>
		/// Defines the element's border style as solid.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Solid;
			}
		}

		/// <summary>
		/// Draws the Backcolor for the AllDayEventAreaDayUIElement element.
		/// </summary>
		/// <param name="drawParams">An UIElementDrawParams structure that stores information regarding clipRect, cache, element's rect, the parent element's rect, etc.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Use this.DayView.ViewStyleResolved to determine
			// what UI Look to draw with.
			if ( this.DayView.ViewStyleResolved == ViewStyle.Office2007 )
			{
				base.DrawBackColor( ref drawParams );
				return;
			}

			// Outside Office2007 the back colour is painted only while selected. Otherwise the
			// parent's background shows through.
			if ( this.DisplayAsSelected )
			{
				drawParams.DrawBackColor( this.RectInsideBorders );
			}
		}

		/// <summary>
		/// Draws the borders for the AllDayEventAreaDayUIElement element.
		/// </summary>
		/// <param name="drawParams">An UIElementDrawParams structure that stores information regarding clipRect, cache, element's rect, the parent element's rect, etc.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// Use this.DayView.ViewStyleResolved to determine
			// what UI Look to draw with.
			if ( this.DayView.ViewStyleResolved == ViewStyle.Office2007 )
			{
				base.DrawBorders( ref drawParams );
				return;
			}

			// The first day draws no left line, because that edge already coincides with the
			// area's own border.
			if (this.isFirstVisibleDay)
				return;
			
			Rectangle rect = this.Rect;

			// Draw a line on the left side of any all day event area.
			//
			Pen pen = drawParams.GetPen( DrawCache.PenType.ElementBorders, drawParams.AppearanceData.BorderColor );

			// The bottom point is Bottom - 1 because Rectangle.Bottom is exclusive. This keeps the
			// line inside the element's rectangle.
			drawParams.Graphics.DrawLine( pen, new Point( rect.Left, rect.Top ), new Point( rect.Left, rect.Bottom - 1 ) );
		}

		/// <summary>
		/// Draws the foreground for the AllDayEventAreaDayUIElement element.
		/// </summary>
		/// <param name="drawParams">An UIElementDrawParams structure that stores information regarding clipRect, cache, element's rect, the parent element's rect, etc.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// Retrieves a context from the underlying cache or queries for an
		/// element with the specified context if not found by doing
		/// a cache lookup.
		/// </summary>
		/// <param name="type">Type object</param>
		/// <param name="checkParentElementContexts">When true the call returns the first non-null reference</param>
		/// <returns>Returns an instance of the specifed type if the specified type exists in one of the elements in the hierarchy; otherwise null.</returns>
		public override Object GetContext(Type type, bool checkParentElementContexts)
		{
			if (typeof(Owner).IsAssignableFrom(type))
			{
				// With no owner stored, the request falls through to the DateTime check and then
				// to the base lookup.
				if (this.owner != null)
					return this.owner;
			}

			if( typeof( DateTime ).IsAssignableFrom( type ) )
			{
				UltraDayView dayView = this.DayView;

				// Make sure the visible day index is still valid for this element.
				//
				if( this.visibleDayIndex >= 0 && this.visibleDayIndex < dayView.VisibleDays.Count )
					return dayView.VisibleDays[ this.visibleDayIndex ].Date;
				
				// If the index is now invalid, just return null.
				//
				return null;
			}

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>
		/// Sets the element's appearance with this element's properties
		/// </summary>
		/// <param name="appearance">Appearance information that should be applied to the element.</param>
		/// <param name="requestedProps">A struct that describes any appearance attributes that will be modified.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraDayView dayView = this.DayView;
			DateTime date = dayView.VisibleDays[ this.visibleDayIndex ].Date;

			bool displayAsSelected = this.DisplayAsSelected;
			dayView.ResolveAllDayEventAreaAppearance( ref appearance, ref requestedProps, date, this.owner, displayAsSelected );
		}

		/// <summary>
		/// Called when the mouse is double-clicked.
		/// </summary>
		/// <param name="adjustableArea">Flag to indicate whether the mouse is over an adjustable region of the element.</param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			this.OnDoubleClickHelper( adjustableArea, true );
		}

		// 8/6/04 - NAS 6.2 Accessibility
		// We need to differentiate between an automation based call where the button would
		// not be set or where it would be set if the operation was preceeded by what amounts 
		// to a select. This was done to facilitate grid accessibility. When an appointment
		// is added, the dateelement selects the appropriate appointment etc.
		//
		internal void OnDoubleClickHelper( bool adjustableArea, bool verifyLastMouseButtonDown )
		{
			// The base double-click runs first, even when no appointment dialog follows.
			base.OnDoubleClick(adjustableArea);

			UltraDayView dayView = this.DayView;

			// Creation is allowed after a left-button press. It is also allowed when the caller
			// skips the button check, which is how the accessibility default action reaches this
			// without a real mouse press.
			bool createAppt = ( this.lastMouseDownButton == MouseButtons.Left )  || !verifyLastMouseButtonDown;

			if (dayView.AutoAppointmentDialog)
			{
				if (createAppt)
				{
					// No need to bring up the dialog if the owner is locked.
					//
					if(this.owner != null && owner.Locked)
						return;

					// End the edit before clicking the new row.
					//

					// We don't need to validate since we are navigating elsewhere.
					// Also, we don't want to advance any pending operations prior
					// to the navigation to a new element.
					//
					dayView.InPlaceApptEditManager.EndCurrentEdit( false, true );

					// EndCurrentEdit may leave an edit open, for example when ending it is
					// cancelled. Opening the dialog then would start a second edit on top of the
					// first, so stop here.
					if (dayView.InPlaceApptEditManager.EditInProgress)
						return;

					// The new appointment is all-day, starting at midnight of this element's
					// visible day and ending 30 minutes later. For example, a day of 2:00 AM start
					// gives 12:00 AM to 12:30 AM.
					dayView.CalendarInfo.DisplayAppointmentDialog(
						this.DayView.VisibleDays[ this.VisibleDayIndex ].Date, 
						this.DayView.VisibleDays[ this.VisibleDayIndex ].Date.AddMinutes( 30 ), //	30 minutes
						true,
						this.owner);
				}
			}
		}

		/// <summary>
		/// Called when the mouse is pressed down.
		/// </summary>
		/// <param name="e">Event information about the mouse.</param>
		/// <param name="adjustableArea">A flag to indicate whether the mouse is over an adjustable region of the element.</param>
		/// <param name="captureMouseForElement">The element using mouse capturing.</param>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			bool value = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			// Remember which button went down so a following double-click can tell a left-button
			// double-click from others.
			this.lastMouseDownButton = e.Button;

			return value;
		}

		// Enables mouse panning functionality for the all day event area.
		//
		/// <summary>
		/// Called when dragging mousing beyond the borders of the element in vertical direction.
		/// </summary>
		/// <param name="delta">Delta defines how many pixels past the borders the mouse has been dragged.</param>
		protected override void OnMousePanVertical( int delta )
		{
			// A zero delta carries no direction, so nothing is scrolled.
			if ( 0 == delta )
				return;

			AllDayEventManager areaScrollBar = this.DayView.AllDayEventManager;

			int newPos = areaScrollBar.ScrollPos;

				// Don't know how many rows to scroll. Just scroll one.
				//
			newPos += delta < 0 ? -1 : 1;
			areaScrollBar.ScrollManager.SetScrollPos( newPos );
		}

		// Return true if panning is possible for this particular element, false not. If you 
		// return true, then you must override OnMousePanVertical.
		//
		/// <summary>
		/// Determines whether the element supports mouse panning in the vertical direction
		/// </summary>
		protected override bool SupportsVerticalMousePanning
		{
			get
			{
				AllDayEventManager sb = this.DayView.AllDayEventManager;
				// Panning is allowed only when there is a scrollbar or scroll buttons, both an
				// owner and a date context exist, and the area can still scroll up or down for
				// that owner and day.
				if ( ! sb.HasScrollBarOrScrollButtons )
					return false;

				Owner ownerContext = this.GetContext( typeof( Owner ) ) as Owner;
				object dayContext = this.GetContext( typeof( DateTime ) );
				// A null date context means the visible day index is stale, as GetContext returns
				// null in that case.
				if ( null == ownerContext || null == dayContext )
					return false;
				DateTime day = (DateTime)dayContext;

				if ( sb.ScrollManager.CanScrollUp( ownerContext, day ) || sb.ScrollManager.CanScrollDown( ownerContext, day ) )
					return true;

				return base.SupportsVerticalMousePanning;
			}
		}

		#region DayView

		internal UltraDayView DayView
		{ 	
			get
			{
				return (UltraDayView)this.Control;
			}
		}

		#endregion

		#region DisplayAsSelected
		internal bool DisplayAsSelected
		{	
			get
			{
				UltraDayView dayView = this.DayView;

				// Group logic.
				//
				if(dayView.HideSelection)
				{
					return false;
				}
				// When grouping by owner, only the active owner's column shows the selection, even
				// if the day itself is selected.
				if (dayView.GroupingStyle != DayViewGroupingStyle.None && this.DayView.ActiveOwner != this.owner)
				{
					return false;
				}

				// Make sure the visible day index is still valid for this element.
				//
				if( this.visibleDayIndex < 0 || this.visibleDayIndex >= dayView.VisibleDays.Count )
					return false;

				return ((ISelectableItem)dayView.VisibleDays[ this.visibleDayIndex ]).IsSelected;
			}
		}
		#endregion // DisplayAsSelected

		#region VisibleDayIndex
		internal int VisibleDayIndex
		{ 	
			get
			{
				return this.visibleDayIndex;
			}
		}
		#endregion // VisibleDayIndex

		#region Owner

		// This is internal since we are storing this element in services
		// and this is the only way to ensure that all of its properties are reset.
		//
		internal Owner Owner
		{
			get
			{
				return this.owner;
			}
		}

		#endregion // Owner

		#region Date

		internal DateTime Date
		{
			get
			{
				UltraDayView dayView = this.DayView;

				if (dayView == null)
					return DateTime.MinValue;

				return dayView.VisibleDays[ this.visibleDayIndex ].Date;
			}
		}

		#endregion // Date

		/// <summary>
		/// Re-targets an element that is being reused for another day or owner. Every per-instance
		/// field is reset so nothing carries over from its previous use. That includes the cached
		/// accessible object, whose name and description embed the old date and owner.
		/// </summary>
		internal void Initialize( int visibleDayIndex, Owner owner, bool isFirstVisibleDay, bool isLastVisibleDay )
		{
			// Dropping the cache forces AccessibilityInstance to rebuild its text for the new day
			// and owner.
			this.accessibleInstance = null;
			this.isFirstVisibleDay = isFirstVisibleDay;
			this.isLastVisibleDay  = isLastVisibleDay;

			// Store the VisibleDayIndex of the control
			//
			this.visibleDayIndex  = visibleDayIndex;
			// Same index rule as the constructor: it must address an existing visible day.
			this.PrimaryContext = this.DayView.VisibleDays[ visibleDayIndex ];

			// Store the owner.
			//
			this.owner = owner;
		
		}

		/// <summary>
		/// Called after the element has been looking at by the mouse pointer for a set amount of time.
		/// </summary>
		protected override void OnMouseHover()
		{
			base.OnMouseHover();

			UltraDayView dayView = this.DayView;
			DateTime date = dayView.VisibleDays[ this.visibleDayIndex ].Date;

			// A ClickToAddIndicatorUIElement should only be displayed ONLY in a timeslot where an appointment can be added.
			// This should only be shown if the element that has the mouse within it is actually THIS element.
			// 
			if ( dayView.ShouldDisplayClickToAddAppointmentUIElement( dayView.ShowClickToAddIndicatorResolved, date, this.owner, true ) )
			{
				System.Drawing.Point mousePosition = dayView.PointToClient( Control.MousePosition );

				ControlUIElementBase ctrlElem = this.ControlElement;

				// The hint is added only when this element is the topmost one under the cursor. A
				// child element such as an all-day event covering the point suppresses it.
				if ( ctrlElem.ElementFromPoint( mousePosition ) == this )
				{
					Rectangle myBounds = this.RectInsideBorders;

					Rectangle indicatorRect = myBounds;
					int indicatorHeight = dayView.Metrics.ClickToAddIndicatorHeight;
					
					indicatorRect.Height = indicatorHeight;
					indicatorRect.Inflate( -AllDayEventAreaUIElement.ALLDAYEVENT_SIDE_PADDING, 0 );
					// The hint is anchored to the bottom inside the borders, one pixel up, with
					// side padding removed. For example, with bounds from Y 10 to 40 and a hint
					// height of 12, the hint spans Y 27 to 39.
					indicatorRect.Y = myBounds.Bottom - indicatorHeight - 1;

					UltraScheduleControlBase.AddClickToAddAppointmentUIElement( this, indicatorRect, true, true );
				}
			}
		}

		/// <summary>
		/// Lets an element specify if it wants to get the OnMouseHover event.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				// Hover notifications are requested only while the indicator is enabled, which
				// makes OnMouseHover a no-op otherwise.
				return this.DayView.ShowClickToAddIndicatorResolved;
			}
		}

		/// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();

			// Whatever the hover added is removed when the mouse leaves, so no hint is left behind
			// on an element the mouse is no longer over.
			UltraScheduleControlBase.RemoveClickToAddAppointmentUIElement( this, true );
		}

		#region Accessibility

		#region GetAssociatedElement

		internal UIElement GetAssociatedElement( Type typeOfElement )
		{
			if ( typeOfElement == null )
				return null;

			UltraDayView dayView = this.DayView;
			if ( null == dayView )
				return null;

			bool useDateElement = dayView.IsAppointmentGroupingInEffect;
			DateTime date = this.Date;
			Owner owner = this.Owner;

			// Under appointment grouping the matching element is searched within this element's
			// group. Otherwise the whole control is searched.
			UIElement parentElement = useDateElement 
				? this.GetAncestor( typeof( GroupUIElement ) )
				: this.ControlElement;

			if ( null != parentElement )
			{
				object[] parms;

				// Owner headers are matched by owner alone. Other elements are matched by date and
				// owner under grouping, or by date alone otherwise.
				bool getOwnerHeader = typeOfElement == typeof( OwnerHeaderUIElement ) ||
					typeOfElement.IsSubclassOf( typeof( OwnerHeaderUIElement ) );

				if ( getOwnerHeader )
					parms = new object[] { owner };
				else if ( useDateElement )
					parms = new object[] { date, owner };
				else
					parms = new object[] { date };

				// First check in the parents descendants for the DateUIElement.
				//
				UIElement oRetValue = parentElement.GetDescendant( typeOfElement, parms );
				return oRetValue;
			}

			return null;
		}

		#endregion // GetAssociatedElement

		/// <summary>
		/// Gets the accessibility object assigned to this element.
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				// The accessible object is built once and cached. Its name and description text
				// are fixed at creation, which is why Initialize clears the cache.
				if ( null == this.accessibleInstance )
				{
					AccessibleRole role = UltraDayView.DayViewAccessibleObject.AccessibleRole_AllDayEventAreaDayUIElement;
					Owner owner = this.owner;
					string groupNameString = owner != null
						? string.Format( " [{0}]", owner.NameResolved )
						: string.Empty;

					UltraDayView dayView = this.DayView;
					VisibleDay visibleDay = dayView.VisibleDays[ this.visibleDayIndex ];
					string name = SR.GetString( "AllDayEventAreaDayUIElementAccessibleObject_DisplayName" );

					string description = string.Format( "{0}: {1}{2}", name, visibleDay.Date.ToShortDateString(), groupNameString );
					string help = visibleDay.Date.ToLongDateString();
					
					// Note the argument order: the long date is passed into the constructor's name
					// parameter, and the short date with the owner name goes into description.
					this.accessibleInstance = new AllDayEventAreaDayUIElementAccessibleObject(  this, role, help, description );
				}

				return this.accessibleInstance.AccessibleObject;
			}
		}

		internal class AllDayEventAreaDayUIElementAccessibleObject : UIElementAccessibleObject
		{
			private AllDayEventAreaDayUIElement allDayEventAreaDayElement;

			public AllDayEventAreaDayUIElementAccessibleObject( AllDayEventAreaDayUIElement allDayEventAreaDayElement, AccessibleRole role, string name, string description )
				: base( allDayEventAreaDayElement, role, name, description )
			{
				if ( null == allDayEventAreaDayElement )
					throw new ArgumentNullException( "allDayEventAreaDayElement" );

				this.allDayEventAreaDayElement = allDayEventAreaDayElement;
			}

			public override AccessibleObject GetChild( int index )
			{
				int count; 
				UIElement[] childElements;
				this.GetAccessibleChildrenHelper( out childElements, out count );

				// An out-of-range index yields null rather than an exception.
				UIElement child = index >= 0 && index < count ? childElements[index] : null;

				return null != child ? child.AccessibilityInstance : null;
			}

			public override int GetChildCount()
			{
				int count;
				UIElement[] childElements;
				this.GetAccessibleChildrenHelper( out childElements, out count );
				System.Diagnostics.Debug.Assert( childElements.Length == count, "Array length is not the same as count of items within it." );
				return count;
			}

			private void GetAccessibleChildrenHelper( out UIElement[] elements, out int count )
			{
				// Children are the all-day events of the whole area that start on this element's
				// date. Events starting on other days are excluded even if they span this one.
				AllDayEventAreaUIElement areaElement = this.allDayEventAreaDayElement.GetAncestor( typeof( AllDayEventAreaUIElement ) ) as AllDayEventAreaUIElement;
				ArrayList descendants = UltraDayView.DayViewAccessibleObject.GetChildUIElements( areaElement, typeof( AllDayEventUIElement ) );
				DateTime adaStartDate = this.allDayEventAreaDayElement.Date;

				// The loop walks backwards so that RemoveAt does not shift elements that are still
				// to be visited.
				for ( int i = descendants.Count - 1; i >= 0; i-- )
				{
					AllDayEventUIElement allDayElement = descendants[i] as AllDayEventUIElement;
					if ( allDayElement.StartDate != adaStartDate )
						descendants.RemoveAt( i );
				}

				elements = descendants.ToArray( typeof( UIElement ) ) as UIElement[];
				
				count = elements.Length;
			}

			public override AccessibleObject GetFocused()
			{
				// Focus and selection are reported only for this object itself, never for a child.
				bool isFocused = ( this.State & AccessibleStates.Focused ) == AccessibleStates.Focused;
				return isFocused ? this.AccessibleObject : null;
			}

			public override AccessibleObject GetSelected()
			{
				bool isSelected = ( this.State & AccessibleStates.Selected ) == AccessibleStates.Selected;
				return isSelected ? this.AccessibleObject : null;
			}

			public override AccessibleObject Parent
			{
				get
				{
					UltraDayView dayView = this.allDayEventAreaDayElement.DayView;
					bool useDateElement = dayView.IsAppointmentGroupingInEffect;

					if ( useDateElement )
					{
						GroupUIElement dateElement = this.allDayEventAreaDayElement.GetAncestor( typeof( GroupUIElement ) ) as GroupUIElement;

						return null != dateElement ? dateElement.AccessibilityInstance : null;
					}
					
					return dayView.AccessibilityObject;
				}
			}

			public override void Select( AccessibleSelection flags )
			{
				UltraDayView dayView = this.allDayEventAreaDayElement.DayView;
				if ( null == dayView )
					return;

				ISelectionManager selectionManager = dayView;
				ISelectableItem item = dayView.VisibleDays[ this.allDayEventAreaDayElement.VisibleDayIndex ];
				UltraDayView.DayViewAccessibleObject.ProcessSelection( selectionManager, item, flags );
			}

			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					UltraDayView dayView = this.allDayEventAreaDayElement.DayView;
					if ( null == dayView )
						return state;

					VisibleDay visibleDay = dayView.VisibleDays[ this.allDayEventAreaDayElement.VisibleDayIndex ];
					bool isSelected = ((ISelectableItem)visibleDay).IsSelected;

					state |= AccessibleStates.Selectable;
					state |= AccessibleStates.Focusable;

					if ( false == dayView.Visible )
						state |= AccessibleStates.Invisible;

					if ( isSelected )
						state |= AccessibleStates.Selected;

					object item = dayView.GetFocusableItem( DayViewFocusableItem.VisibleDay );
					// Focused when the view's focused visible day is the same VisibleDay instance
					// this element shows.
					if ( null != item && item as VisibleDay == dayView.VisibleDays[ this.allDayEventAreaDayElement.VisibleDayIndex ] )
						state |= AccessibleStates.Focused;

					// An empty bounds rectangle means the element is not laid out on screen.
					if ( this.Bounds.IsEmpty )
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}

			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				UltraDayView dayView 	= this.allDayEventAreaDayElement.DayView;
				if ( null == dayView || null == dayView.UIElement )
					return null;

				UIElement ctrlElement = dayView.UIElement;
				if ( null == ctrlElement )
					return null;
                
				UIElement retElement = null;

				switch ( navdir )
				{
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
					{
						ArrayList colDayEventAreaDayElements = new ArrayList( );
						UltraDayView.DayViewAccessibleObject.GetDescendantUIElements( ctrlElement, typeof( AllDayEventAreaDayUIElement ), ref colDayEventAreaDayElements, true );
						int curElementIndex = colDayEventAreaDayElements.IndexOf( this.allDayEventAreaDayElement );
						// Left and right step through every day area in the control in the order
						// it was collected, so moving from one owner's last day continues into the
						// next collected area.
						int newIndex = AccessibleNavigation.Left == navdir ? curElementIndex - 1 : curElementIndex + 1;
						if ( newIndex >= 0 && newIndex < colDayEventAreaDayElements.Count )
							retElement = colDayEventAreaDayElements[newIndex] as AllDayEventAreaDayUIElement;
						break;
					}
					case AccessibleNavigation.Up:
						DayViewGroupingStyle groupingStyle = dayView.GroupingStyle;
						// Moving up goes to the owner header when owners sit within dates.
						// Otherwise it goes to the day header.
						Type navigateElementType = groupingStyle == DayViewGroupingStyle.OwnerWithinDate 
							? typeof( OwnerHeaderUIElement )
							: typeof( DayHeaderUIElement );
						
						retElement = this.allDayEventAreaDayElement.GetAssociatedElement( navigateElementType );
						break;
					case AccessibleNavigation.Down:
						retElement = this.allDayEventAreaDayElement.GetAssociatedElement( typeof( DayUIElement ) ) as DayUIElement;
						break;
				}

				return null != retElement ? retElement.AccessibilityInstance : null;
			}	// Navigate

			public override string DefaultAction
			{
				get
				{
					UltraDayView dayView = this.allDayEventAreaDayElement.DayView;
					// The default action is described as a double-click only while the automatic
					// appointment dialog is on, matching what DoDefaultAction performs.
					bool doubleClickEnabled = null != dayView && dayView.AutoAppointmentDialog;
					if ( doubleClickEnabled )
					{
						string defaultAction = SR.GetString( "WinScheduleAccessibleObject_DefaultAction_DoubleClick" );
						return defaultAction;
					}

					return base.DefaultAction;
				}
			}

			public override void DoDefaultAction()
			{
				UltraDayView dayView = this.allDayEventAreaDayElement.DayView;
				bool doubleClickEnabled = null != dayView && dayView.AutoAppointmentDialog;
				if ( doubleClickEnabled )
				{

					// Select the date element in order to select this day and prepare
					// the dayview such that things like in place edit just works.
					//
					this.Select( AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection );

					// Now have element display the editor
					//
					allDayEventAreaDayElement.OnDoubleClickHelper( false, false );

					return;
				}

				base.DoDefaultAction();
			}		
		}
		private AllDayEventAreaDayUIElementAccessibleObject accessibleInstance;

		/// <summary>
		/// Indicates whether the element will be exposed to accessibility clients.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		

		#endregion Accessibility
	
	}
}
