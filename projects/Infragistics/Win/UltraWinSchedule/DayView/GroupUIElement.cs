using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// A UI Element that represents an entire group of columns, including the headings and day areas.
	/// </summary>
	public class GroupUIElement : UIElement
	{
		#region Private Members

		private UltraDayView dayView;
		private DateTime firstColumnDate = DateTime.MinValue;
		private Owner firstColumnOwner;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="GroupUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/>.</param>
		/// <param name="dayView">The parent <see cref="UltraDayView"/>.</param>
		/// <param name="firstColumnDate">The date of the first column in the group.</param>
		/// <param name="firstColumnOwner">The owner of the first column in the group.</param>
		public GroupUIElement( UIElement parent, UltraDayView dayView, DateTime firstColumnDate, Owner firstColumnOwner )
			: base( parent )
		{
			// Initialize
			this.dayView = dayView;
			this.firstColumnDate = firstColumnDate;
			this.firstColumnOwner = firstColumnOwner;
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region DrawBackColor

		/// <summary>
		/// Prevents the element from drawing a back color.
		/// </summary>
		/// <param name="drawParams">Information about the element being rendered (Read-Only).</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Prevents the element from drawing a background image.
		/// </summary>
		/// <param name="drawParams">Information about the element being rendered (Read-Only).</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawImageBackground

		#region DrawBorders

		/// <summary>
		/// Prevents the element from drawing borders.
		/// </summary>
		/// <param name="drawParams">Information about the element being rendered (Read-Only).</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{  
		}

		#endregion // DrawBorders

		#region DrawForeground

		/// <summary>
		/// Prevents the element from drawing foreground data.
		/// </summary>
		/// <param name="drawParams">Information about the element being rendered (Read-Only).</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// Intentionally does nothing.
		}

		#endregion // DrawForeground

		#region PositionChildElements

		/// <summary>
		/// Invoked when all of the element's child elements should be positioned.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Convenient alias.
			UltraDayView dayView = this.DayView;

			// Get the area inside the group element.
			Rectangle rectSelf = base.RectInsideBorders;

			// Get the height of the column groups scroll bar
			int colGroupScrollBarHeight = dayView.ColumnGroupScrollBarHeight;

			// When columns scroll across groups, this group gets no horizontal scroll bar of its
			// own, so no height is kept back for one.
			if ( colGroupScrollBarHeight > 0
				&& dayView.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups )
				colGroupScrollBarHeight = 0;

			// Get the collection of child elements.
			UIElementsCollection oldElements = base.ChildElements;

			// Use a null collection to defeat element recycling because the element is already at the old location. 
            childElementsCollection = null;

			// Extract the old group header element.
			HeadingAreaUIElement headingArea = (HeadingAreaUIElement)UIElement.ExtractExistingElement( oldElements, typeof( HeadingAreaUIElement ), true );

			// The old children are searched for each piece before a new one is created. This keeps
			// the existing elements and their state across layouts.
			if ( headingArea == null )
				headingArea = new HeadingAreaUIElement( this );

			// Position heading area
			Rectangle rectHeaderArea = rectSelf;
			rectHeaderArea.Height = dayView.Metrics.HeadingAreaHeight;
			headingArea.Rect = rectHeaderArea;

			this.ChildElements.Add( headingArea );

			// Extract the old day area element
			DayAreaUIElement dayArea = (DayAreaUIElement)UIElement.ExtractExistingElement( oldElements, typeof( DayAreaUIElement ), true );

			if ( dayArea == null )
				dayArea = new DayAreaUIElement( this );

			// Position day area element
			Rectangle rectDayArea = rectSelf;
			// The day area starts right under the heading area and loses both the heading height
			// and any scroll bar height. The two areas plus the bar together fill rectSelf.
			rectDayArea.Y += rectHeaderArea.Height;
			rectDayArea.Height -= rectHeaderArea.Height + colGroupScrollBarHeight;

			dayArea.Rect = rectDayArea;

			this.ChildElements.Add( dayArea );

			// Extract the old horizontal scroll bar
			ScrollBarUIElement columnGroupsScrollBar;

			// The column group scroll bar only exists when height is kept back for it. A recycled
			// bar is configured again here, while a newly created one is not.
			if ( colGroupScrollBarHeight > 0 )
			{
				columnGroupsScrollBar = (ScrollBarUIElement)UIElement.ExtractExistingElement( oldElements, typeof( ScrollBarUIElement ), true );

				if ( columnGroupsScrollBar == null )
					columnGroupsScrollBar = new ScrollBarUIElement( this, dayView.ColumnGroupScrollBar );
				else
					dayView.ConfigureColumnGroupScrollBar( );

				// Position the scroll bar
				rectDayArea.Y = rectDayArea.Bottom;
				// The bar sits in the strip left under the day area's bottom edge.
				rectDayArea.Height = colGroupScrollBarHeight;
				columnGroupsScrollBar.Rect = rectDayArea;

				this.ChildElements.Add( columnGroupsScrollBar );
			}

			// The day area's children are checked after the scroll bar has been added, when every
			// sibling rectangle has been set.
			dayArea.VerifyChildElements( );
		}

		#endregion // PositionChildElements

		#endregion // Base Class Overrides

		#region Public Properties

		#region DayView

		/// <summary>
		/// The <see cref="UltraDayView"/> to which the element belongs.
		/// </summary>
		public UltraDayView DayView
		{
			get
			{
				return this.dayView;
			}
		}

		#endregion // DayView

		#region FirstColumn

		/// <summary>
		/// Returns the first day visible in the group.
		/// </summary>
		public InViewColumn FirstColumn
		{
			get
			{
				// Looks the column up by the date and owner saved when the group was made or last
				// re-initialized. The result changes if InViewColumns changes.
				return this.dayView.InViewColumns[this.firstColumnDate, firstColumnOwner];
			}
		}

		#endregion // FirstColumn

		#region FirstColumnDate

		internal DateTime FirstColumnDate
		{
			get
			{
				return this.firstColumnDate;
			}
		}

		#endregion // FirstColumnDate

		#region FirstColumnOwner

		internal Owner FirstColumnOwner
		{
			get
			{
				return this.firstColumnOwner;
			}
		}

		#endregion // FirstColumnOwner
			
		#endregion // Public Properties

		#region Internal Methods

		/// <summary>
		/// Recycling a group for a different first column must clear the cached accessible object,
		/// because its name and value were built from the old date or owner.
		/// </summary>
		internal void Initialize( DateTime firstColumnDate, Owner firstColumnOwner )
		{
            accessibleInstance = null;
            this.firstColumnDate = firstColumnDate;
            this.firstColumnOwner = firstColumnOwner;
		}

		#endregion //Internal Methods

		#region Accessibility

		private GroupUIElementAccessibleObject accessibleInstance;

		/// <summary>
		/// Returns the <see cref="AccessibleObject"/> for this element.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( this.accessibleInstance == null )
				{
					AccessibleRole accRole = UltraDayView.DayViewAccessibleObject.AccessibleRole_GroupUIElement;
					string accValue = string.Empty;
					string accName = string.Empty;
					string accDescription = string.Empty;

					// Only the field that defines the group is described: the date under
					// OwnerWithinDate and the owner under DateWithinOwner. Any other style leaves
					// the name and value empty.
					switch ( this.DayView.GroupingStyle )
					{
						case DayViewGroupingStyle.OwnerWithinDate:
						{
							DateTime date = FirstColumnDate;
							accDescription = Infragistics.Shared.SR.GetString( "GroupUIElementAccessibleObject_DisplayName_Date" );
							accName = string.Format( "{0}: {1}", accDescription, date.ToLongDateString( ) );
							accValue = date.ToLongDateString( );
							break;
						}
						case DayViewGroupingStyle.DateWithinOwner:
						{
							Owner owner = FirstColumnOwner;
							// A null owner gives an empty owner text, so the name ends in ": ".
							string ownerText = owner != null ? owner.NameResolved : string.Empty;
							accDescription = Infragistics.Shared.SR.GetString( "GroupUIElementAccessibleObject_DisplayName_Owner" );
							accName = string.Format( "{0}: {1}", accDescription, ownerText );
							accValue = ownerText;
							break;
						}
					}

					// The arguments go in the order value then name, which fills the constructor's
					// name and description parameters.
					this.accessibleInstance = new GroupUIElementAccessibleObject( this, accRole, accValue, accName );
				}

				return this.accessibleInstance.AccessibleObject;
			}
		}

		/// <summary>
		/// Returns true to indicate that this element should be returned by the accessibility children of the associated control.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		#endregion // Accessibility
		
		internal class GroupUIElementAccessibleObject : UIElementAccessibleObject
		{
			#region Private Members

			private GroupUIElement groupElement;

			#endregion // Private Members

			#region Constructor

			/// <summary>
			/// Initializes a new instance of the GroupUIElementAccessibleObject
			/// </summary>
			/// <param name="groupElement">The element associated with this object.</param>
			/// <param name="role">The accessible role.</param>
			/// <param name="name">The name of the object.</param>
			/// <param name="description">The accessible description.</param>
			public GroupUIElementAccessibleObject( GroupUIElement groupElement, AccessibleRole role, string name, string description )
				: base (groupElement, role, name, description )
			{
				if ( groupElement == null )
					throw new ArgumentNullException( "groupElement" );

				this.groupElement = groupElement;
			}

			#endregion // Constructor

			#region Base Overrides

			#region GetChild
			/// <summary>
			/// Retrieves the specified child accessible object.
			/// </summary>
			/// <param name="index">Index.</param>
			/// <returns>The specified child AccessibleObject.</returns>
			public override AccessibleObject GetChild(int index)
			{
				// The child list is rebuilt on every call, so the indexes follow the current
				// layout and nothing is cached between calls.
				int count = 0;
				UIElement[] elements = null;
				GetAccessibleChildrenHelper( out elements, out count );

				// An index outside 0..count-1 gives null instead of throwing.
				UIElement uiElement = ( index >= 0 && index < count ) ? elements[ index ] : null;

				if ( uiElement == null )
					return null;

				return uiElement.AccessibilityInstance;
			}
			#endregion // GetChild

			#region GetChildCount
			/// <summary>
			/// Retrieves the child count.
			/// </summary>
			/// <returns>Count.</returns>
			public override int GetChildCount()
			{
				int count = 0;
				UIElement[] elements = null;
				GetAccessibleChildrenHelper( out elements, out count );

				return count;
			}

			private void GetAccessibleChildrenHelper( out UIElement[] elements, out int count )
			{
				// get all the heading elements
				ArrayList headings = new ArrayList();
				UltraDayView.DayViewAccessibleObject.GetDescendantUIElements( this.groupElement, typeof( GroupColumnHeaderUIElementBase ), ref headings, true );

				// get the day area
				ArrayList allDayElements = new ArrayList();
				UltraDayView.DayViewAccessibleObject.GetDescendantUIElements( this.groupElement, typeof( AllDayEventAreaDayUIElement ), ref allDayElements, true );

				// get the columns
				ArrayList dayElements = new ArrayList();
				UltraDayView.DayViewAccessibleObject.GetDescendantUIElements( this.groupElement, typeof( DayUIElement ), ref dayElements, true );

				// combine the sub elements into one list
				ArrayList groupElements = new ArrayList( headings.Count + allDayElements.Count + dayElements.Count );
				// Child order is headings, then all-day areas, then days; the child indexes rely
				// on this order.
				groupElements.AddRange( headings );
				groupElements.AddRange( allDayElements );
				groupElements.AddRange( dayElements );

				// return the elements
				elements = (UIElement[])groupElements.ToArray( typeof( UIElement ) );
				count = elements.Length;
			}

			#endregion // GetChildCount

			#region GetFocused
			/// <summary>
			/// Retrieves the object that currently has the keyboard focus.
			/// </summary>
			/// <returns>Focused object.</returns>
			public override AccessibleObject GetFocused()
			{
				return null;
			}
			#endregion // GetFocused

			#region GetSelected
			/// <summary>
			/// Retrieves the currently selected object.
			/// </summary>
			/// <returns>Object currently selected, or null.</returns>
			public override AccessibleObject GetSelected()
			{
				return null;
			}
			#endregion // GetSelected

			#region Parent

			/// <summary>
			/// Retrieves the parent accessible object. This returns the UltraDayView's accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					UltraDayView dayView = this.groupElement.DayView;

					if ( dayView == null )
						return null;

					return dayView.AccessibilityObject;
				}
			}

			#endregion // Parent

			#region Select

			/// <summary>
			/// Select the item.
			/// </summary>
			/// <param name="flags">Flags.</param>
			public override void Select(AccessibleSelection flags)
			{
				// not implemented
			}
			#endregion // Select

			#region State

			/// <summary>
			/// Retrieves the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates flags = AccessibleStates.None;
					UltraDayView dayView = this.groupElement.DayView;
					if ( dayView == null )
						return flags;

					// add invisible state
					if ( !dayView.Visible )
						flags |= AccessibleStates.Invisible;

					// add offscreen state
					if ( this.Bounds.IsEmpty )
						flags |= AccessibleStates.Offscreen;

					return flags;
				}
			}

			#endregion // State

			#region Navigate

			/// <summary>
			/// Navigates to another object.
			/// </summary>
			/// <param name="navdir">Navigation flag.</param>
			/// <returns>Navigation object.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				UltraDayView dayView = this.groupElement.DayView;

				// Navigation needs the control's main element, so without it every direction
				// returns null.
				if ( dayView == null || dayView.UIElement == null )
					return null;

				// main element
				UIElement mainElement = dayView.UIElement;
				if ( mainElement == null )
					return null;

				UIElement returnElement = null;
				int index = -1;

				switch ( navdir )
				{
					case AccessibleNavigation.FirstChild:
					// FirstChild and LastChild both go to the first header of the kind that
					// matches the grouping style.
					case AccessibleNavigation.LastChild:
					{
						// return the first child element
						DayViewGroupingStyle groupingStyle = dayView.GroupingStyle;

						// return the first element based on the grouping style
						if ( groupingStyle == DayViewGroupingStyle.DateWithinOwner )
							returnElement = this.groupElement.GetDescendant( typeof( OwnerHeaderUIElement ) );
						else
							returnElement = this.groupElement.GetDescendant( typeof( DayHeaderUIElement ) );

						break;
					}
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:
					{
						// get all the groups
						ArrayList groupElements = new ArrayList();
						UltraDayView.DayViewAccessibleObject.GetDescendantUIElements( mainElement, typeof( GroupUIElement ), ref groupElements, true );

						// find the index of the current element
						int currentIndex = groupElements.IndexOf( groupElement );

						// return the previous or next element
						bool againstFlow = ( ( navdir == AccessibleNavigation.Left ) || ( navdir == AccessibleNavigation.Previous ) );
						// The current group's neighbor is found among all groups under the main
						// element. If this group is not in that list the index is -1, so Next
						// gives the first group and Previous gives nothing.
						index = ( againstFlow ) ? currentIndex - 1 : currentIndex + 1;

						if ( index >= 0 && index < groupElements.Count )
							returnElement = groupElements[index] as GroupUIElement;

						break;
					}
					// Up and Down both lead to the control's main element.
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					{
						// parent
						returnElement = mainElement;
						break;
					}
				}

				// return the UI element
				if ( returnElement == null )
					return null;

				// return the element accessibility instance
				return returnElement.AccessibilityInstance;
			}
			#endregion // Navigate
			#endregion // Base Overrides
		}
	}
}
