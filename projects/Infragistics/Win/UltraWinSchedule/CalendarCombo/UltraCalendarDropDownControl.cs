using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.EmbeddableEditors;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;
using Infragistics.Shared;
using Infragistics.Win;


namespace  Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// UltraCalendar Dropdown control.
	/// </summary>
	/// <remarks>
	/// The underlying UltraCalendarDropDownControl for the CalendarComboEditor.
	/// </remarks>
	[ToolboxItem( false )]
	public class UltraCalendarDropDownControl : Control, Infragistics.Win.IUltraControlElement
	{
		#region Private Members

		private UltraCalendarCombo calendarComboControl;

		#endregion Private Members

		#region Constructor

		internal UltraCalendarDropDownControl( UltraCalendarCombo owningControl ) : base()
		{
			// The owning combo is required, because painting, the cursor and accessibility all
			// read from it.
			if ( owningControl == null )
				throw new ArgumentNullException( );

			this.BackColor = SystemColors.Window;
			this.calendarComboControl = owningControl;

			// Set some overridable styles
			//
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			// The drop-down is not selectable, so focus stays with the combo.
			this.SetStyle( ControlStyles.Selectable, false );

			// Double buffering is turned off, and OnPaint passes its inverse to Draw, so the
			// element does its own buffering.
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );

			this.SetStyle( ControlStyles.StandardClick, true );
			this.SetStyle( ControlStyles.StandardDoubleClick, false );
			this.SetStyle( ControlStyles.ContainerControl, false);
			this.SetStyle( ControlStyles.CacheText, false);
		}

		#endregion Constructor

		#region Methods

		#region Protected Methods

		/// <summary>
		/// Overridable method to perform desktop OnPaint
		/// </summary>
		protected override void OnPaint( PaintEventArgs pe )
		{
			if ( this.calendarComboControl == null )
				return;

			// Painting is skipped while the combo is updating, so partial state is never drawn.
			if ( this.calendarComboControl.IsUpdating )
				return;

			this.calendarComboControl.CalendarDropDownUIElement.Draw(  pe.Graphics, pe.ClipRectangle, ! this.GetStyle( ControlStyles.OptimizedDoubleBuffer ), this.calendarComboControl.AlphaBlendMode, true );

			// A pending reorder notice is sent once after the drop-down paints, then the flag is
			// cleared so it is not repeated.
			if ( this.UltraCalendarCombo.AccessibilityNotifyReorder )
			{
				this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
				this.UltraCalendarCombo.AccessibilityNotifyReorder = false;
			}
		}

		/// <summary>
		/// Overriden. Empty implementaion in order to suppress flickering.
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaintBackground( PaintEventArgs pe )
		{
		}

		/// <summary>
		/// Creates the accessible object for the calendar dropdown control.
		/// </summary>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new CalendarDropDownAccessibleObject( this );
		}

		#endregion Protected Methods

		#endregion Methods	

		#region Properties

		#region Public Properties

		#region Cursor

		/// <summary>
		/// Returns or sets the mouse cursor that is displayed when the mouse pointer is over control.
		/// </summary>
		/// <remarks>
		/// <p class="body">If not set, property returns a resolved cursor based on the current mouse position. If set, property returns a current cursor as specified.</p>
		/// </remarks>
		/// <returns>A Cursor object that represents the mouse cursor that is displayed when the mouse pointer is over the control.</returns>
		public override Cursor Cursor
		{
			get
			{
				if ( this.calendarComboControl != null )
				{
					// A cursor chosen by the element under the mouse wins; the cursor set on the
					// control is only the fallback.
					Cursor c = this.calendarComboControl.CalendarDropDownUIElement.CurrentCursor;
										
					if ( null != c )
						return c;
				}

				return base.Cursor;
			}
			set { base.Cursor = value; }
		}

		/// <summary>
		/// Returns a Cursor object that represents the mouse cursor that is displayed when the mouse pointer is over the control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Cursor BaseCursor
		{
			// This exposes the cursor set on the control, without the element-resolved override
			// applied by Cursor.
			get { return base.Cursor; }
		}

		#endregion Cursor
		#endregion Public Properties

		#region Internal Properties and Methods

		#region UltraCalendarDropDownControl

		ControlUIElementBase Infragistics.Win.IUltraControlElement.MainUIElement
		{
			get { return this.calendarComboControl.CalendarDropDownUIElement; }
		}

		#endregion UltraCalendarDropDownControl		
		#endregion Internal Properties and Methods
		#region UltraCalendarCombo

		internal UltraCalendarCombo UltraCalendarCombo
		{
			get { return this.calendarComboControl; }
		}

		#endregion UltraCalendarCombo
		#endregion Properties

			#region CalendarDropDownAccessibleObject

		/// <summary>
		/// Calendar dropdown accessible object.
		/// </summary>
		protected class CalendarDropDownAccessibleObject : ControlAccessibleObject
		{
			#region Private Members

			private UltraCalendarDropDownControl calendarDropDown = null;

			#endregion Private Members

			#region Constructor

			/// <summary>
			/// Creates a new accessible object for the specified calendar dropdown control.
			/// </summary>
			/// <param name="calendarDropDown"></param>
			public CalendarDropDownAccessibleObject( UltraCalendarDropDownControl calendarDropDown ) : base(calendarDropDown)
			{
				this.calendarDropDown = calendarDropDown;
			}

			#endregion Constructor

			#region Methods
			#region Public Methods

			#region GetChild			

			/// <summary>
			/// Retrives the accessible child corresponding to the specified index. 
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public override AccessibleObject GetChild( int index )
			{
				// Child order is: active day first, then the left month scroll button if scroll
				// buttons show, then the visible months, then the date buttons, with the right
				// scroll button last.
				int childCount = this.GetChildCount();

				//-1 is sometime sent to us (VS2003 Control always returns null).
				if ( index < 0 || index >= childCount )
					return null;

				// Index 0 falls back to this object when no active day exists and the drop-down
				// has focus; otherwise it can be null.
				if ( index == 0 )
				{
					AccessibleObject accObj = null;

					accObj = this.UltraCalendarCombo.ActiveDayAccessibleObject;

					if ( accObj == null && this.CalendarDropDown.Focused )
						accObj = this;

					return accObj;
				}

				// If month buttons are visible, then return those.
				if ( this.UltraCalendarCombo.ScrollButtonsVisibleResolved)
				{
					if ( index == 1 )
						return this.UltraCalendarCombo.LeftMonthScrollButtonAccessibleObject;

					if ( index == childCount - 1 )
						return this.UltraCalendarCombo.RightMonthScrollButtonAccessibleObject;

					// This removes the active day and the left scroll button from the index.
					// Without scroll buttons only the active day is removed.
					index -= 2;
				}
				else
					index--;

				// If the visible months are retrieved return them.
				int visibleMonths = this.UltraCalendarCombo.VisibleMonths.Count;

				if ( index < visibleMonths )
				{
					VisibleMonth visibleMonth = this.UltraCalendarCombo.VisibleMonths[ index ];

					if ( visibleMonth != null )
						return visibleMonth.AccessibilityObject;
				}
				// Otherwise, the date button area is visible.
				else if ( this.UltraCalendarCombo.DateButtonAreaVisible )
				{
					DateButtonsCollection dateButtons = this.UltraCalendarCombo.DateButtons;
					int dateButtonCount = dateButtons.Count;					
					
					// The index is checked against months plus date buttons, then rebased. For
					// example, with 2 months and 3 buttons, index 3 maps to date button 1.
					if ( dateButtonCount > 0 && index < visibleMonths + dateButtonCount )
					{
						index -= visibleMonths;
						return dateButtons[ index ].AccessibilityObject;
					}
				}

				// Didn't find requested child, return null.
				return null;
			}

			#endregion GetChild			

			#region GetChildCount

			/// <summary>
			/// Gets the number of the accessible children in the object.
			/// </summary>
			public override int GetChildCount()
			{
				UltraCalendarCombo combo = this.UltraCalendarCombo;

				// Count all the visible days and month scroll buttons (if visible)
				// in all the visible months.
				//
				int childCount = combo.VisibleMonths.Count;

				// The month buttons.
				childCount += ( combo.MonthScrollButtonsVisibleResolved ) ? 2 : 0;

				// The year buttons.
				childCount += ( combo.YearScrollButtonsVisibleResolved ) ? 2 : 0;

				// If the date buttons are visible, then count those.
				childCount += ( combo.DateButtonAreaVisible ) ? combo.DateButtons.Count : 0;

				// Add today button.
				childCount++;

				// Return total child count.
				return childCount;
			}

			#endregion GetChildCount
			#region GetFocused

			/// <summary>
			/// The currently selected child/control.
			/// </summary>
			public override AccessibleObject GetFocused()
			{
				AccessibleObject focusedObject = null;

				// If this control has focus, then return this object.
				if ( this.CalendarDropDown.Focused )
					focusedObject = this;

				// Otherwise, return whatever is returned by the GetSelected() method.
				else
					focusedObject = this.GetSelected();

				return focusedObject;
			}

			#endregion GetFocused
			#region GetSelected

			/// <summary>
			/// Returns the currently selected child.
			/// </summary>
			public override AccessibleObject GetSelected()
			{
				AccessibleObject selectedObject = null;

				// Cache the calendar info.
				UltraCalendarInfo calendarInfo = this.UltraCalendarCombo.CalendarInfo;

				if ( calendarInfo == null)
					return null;
				
				if ( calendarInfo.ActiveDay != null )
				{
					DayUIElement activeDayElement = this.UltraCalendarCombo.CalendarControlUIElement().GetDescendant( typeof( DayUIElement ), calendarInfo.ActiveDay ) as DayUIElement;

					// A day that is only partly visible is not reported as selected.
					if ( activeDayElement != null && activeDayElement.IsFullyVisible )
						selectedObject = activeDayElement.AccessibilityInstance;
				}

				return selectedObject;
			}

			#endregion GetSelected

			#region HitTest

			/// <summary>
			/// Returns the child acc.. object at the specified coordinates.
			/// </summary>
			/// <param name="x">The X coordinate (screen coordiantes) to test for a child element.</param>
			/// <param name="y">The Y coordinate (screen coordiantes) to test for a child element.</param> 
			public override AccessibleObject HitTest( int x, int y )
			{
				// See if we hit a child control first.
				if ( !this.Owner.IsDisposed && !this.Owner.Disposing )
				{
					// HitTest gets screen coordinates, so they are converted to client coordinates
					// for the child-control lookup.
					Point pt = this.Owner.PointToClient( new Point( x, y ) );

					Control childControl = this.Owner.GetChildAtPoint( pt );

					if ( ( childControl != null ) && childControl.Visible )
						return GetChildControlAccessibleObject( childControl );
				}

				// Get the base class implementation.
				AccessibleObject accObj = base.HitTest(x, y);

				// If it is a descdendant, then return.
				if ( accObj != this )
					return accObj;

				// Get the accessibility object of the UI Element. Then test for hit test
				UIElement uiElem = this.UltraCalendarCombo.CalendarControlUIElement( );

				if ( uiElem == null )
					return null;

				return uiElem.HitTest( x, y );
			}
		
			#endregion HitTest

			#region Navigate

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values.</param>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				// If the child node is navigate to, then return the 2nd element.
				if ( navdir == AccessibleNavigation.FirstChild)
					return this.GetChild( 1 );

				return base.Navigate(navdir);
			}

			#endregion Navigate

			#endregion Public Methods
			#region Protected Methods
			#endregion Protected Methods
			#endregion Methods

			#region Properties
			#region Public Properties
			#region Bounds

			/// <summary>
			/// Returns the bounds of the calendar dropdown control.
			/// </summary>
			public override Rectangle Bounds
			{
				get { return base.Bounds; }
			}

			#endregion Bounds
			#region Role

			/// <summary>
			/// Returns the AccessibleRole for the calendar dropdown control.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					// If the user specified a role, then return that.
					if ( this.CalendarDropDown.AccessibleRole != AccessibleRole.Default )
						return base.Role;
					
					return AccessibleRole.Table;
				}
			}

			#endregion Role
			#region State

			/// <summary>
			/// Returns the AccessibleState for the calendar dropdown control.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					// Cache the combo control.
					UltraCalendarCombo combo = this.UltraCalendarCombo;

					// The states come from the combo rather than the drop-down, so disabled,
					// hidden and focus follow the owning control.
					if ( !combo.Enabled)
						state |= AccessibleStates.Unavailable;

					else if (  combo.Visible )
					{
						if ( combo.CanFocus )
							state |= AccessibleStates.Focusable;

						if ( combo.Focused)
							state |= AccessibleStates.Focused;
					}
					else
						state |= AccessibleStates.Invisible;

					// If required, then return that this object is offscreen.
					if ( this.Bounds.IsEmpty )
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}

			#endregion State
			#region Name

			/// <summary>
			/// Returns or sets the name.
			/// </summary>
			public override string Name
			{
				get
				{
					// Return the user settign for the name
					string name = base.Name;

					// Return the control's name.
					if ( name == null)
						return this.UltraCalendarCombo.Name;

					// Return the user specified name.
					return name;
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion Name

			#endregion Public Properties

			#region Internal Properties
			#region CalendarDropDown

			internal UltraCalendarDropDownControl CalendarDropDown
			{	
				get { return this.calendarDropDown; }
			}

			#endregion CalendarDropDown
			#region UltraCalendarCombo

			internal UltraCalendarCombo UltraCalendarCombo
			{
				get { return this.CalendarDropDown.UltraCalendarCombo; }
			}

			#endregion UltraCalendarCombo

			#endregion Internal Properties

			#region Private Properties
			#endregion Private Properties

			#endregion Properties
		
			#region Private Methods

			private AccessibleObject GetChildControlAccessibleObject( Control child )
			{
				// Get the accessible object of the child.
				return child.AccessibilityObject.Parent;
			}

			#endregion Private Methods
		}

			#endregion CalendarDropDownAccessibleObject
		#region AccessibilityNotifyClientsInternal

		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID )
		{
			// Notifications are skipped without a live handle, because sending them needs a
			// created, undisposed window.
			if ( this.IsDisposed || this.Disposing || this.IsHandleCreated == false )
				return;

			this.AccessibilityNotifyClients( accEvent, childID );
		}

		#endregion AccessibilityNotifyClientsInternal
		}
}
