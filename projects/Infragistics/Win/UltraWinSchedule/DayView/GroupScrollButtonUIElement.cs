using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// A UI Element that represents the button displayed next to the date headers to indicate or change the portion of
	/// the group that is being displayed.
	/// </summary>
	public class GroupScrollButtonUIElement : ScrollButtonUIElement
	{
		/// <summary>
		/// Gap in pixels kept on each side of a group scroll button; the width reported back to the
		/// caller counts it twice.
		/// </summary>
		internal const int PADDING = 1;

		/// <summary>
		/// Upper bound on the button's side length, so a tall header still gets a button no bigger
		/// than 16 pixels square.
		/// </summary>
		internal const int MAXHEIGHT = 16;

		/// <summary>
		/// Initializes a new instance of <see cref="GroupScrollButtonUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/>.</param>
		/// <param name="scrollButtonType">A <see cref="ScrollButton"/> that specifies the direction the arrow will point.</param>
		public GroupScrollButtonUIElement( UIElement parent, ScrollButton scrollButtonType )
			: base( parent, scrollButtonType )
		{
		}

		/// <summary>
		/// Prevents the element from drawing a back color.
		/// </summary>
		/// <param name="drawParams">Information about the element being rendered (Read-Only).</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// Prevents the element from drawing a background image.
		/// </summary>
		/// <param name="drawParams">Information about the element being rendered (Read-Only).</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// Prevents the element from using the OS theme for custom drawing.
		/// </summary>
		/// <param name="drawParams">Information about the element being rendered.</param>
		/// <returns>Always <b>false</b>.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			return false;
		}

		/// <summary>
		/// Invoked when the element is clicked.
		/// </summary>
		protected override void OnClick()
		{
			base.OnClick();

			// Use a local variable for thread safety
			UltraDayView dayView = this.Control as UltraDayView;

			if ( dayView != null )
			{
				// Any button that is not Left counts as the forward button. The change goes
				// through GroupScrollPosition, so any limits that property applies still hold.
				if ( this.ScrollButtonType == ScrollButton.Left )
					dayView.GroupScrollPosition--;
				else
					dayView.GroupScrollPosition++;
			}
		}

		/// <summary>
		/// The buton style to be used when drawing the element.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// Use a local variable for thread safety
				UltraDayView dayView = this.Control as UltraDayView;
				// With no day view attached, the button falls back to the borderless popup style.
				bool office2007Style = dayView != null ? dayView.ViewStyleResolved == ViewStyle.Office2007 : false;

				if ( !office2007Style )
					return UIElementButtonStyle.PopupBorderless;
				else
					return UIElementButtonStyle.Office2007ScrollbarButton;
			}
		}

		/// <summary>
		/// Utility method to add a scroll button to an element's child elements collection.
		/// </summary>
		/// <param name="parent">The element that the scroll button is to be added to.</param>
		/// <param name="oldElements">The collection of old child elements.</param>
		/// <param name="rectInsideBorders">The element's area inside its border.</param>
		/// <param name="isFirstVisibleHeader">True to add a left button at the start of the area; false to add a right button at its end.</param>
		/// <returns>The width taken up by the scroll button, including its padding.</returns>
		internal static int AddScrollButton( UIElement parent, UIElementsCollection oldElements, Rectangle rectInsideBorders, bool isFirstVisibleHeader )
		{
			// Use a local variable for thread safety
			UltraDayView dayView = parent.Control as UltraDayView;

			if ( dayView == null )
				return 0;

			// Determine enabled state
			bool isEnabled;

			// Initialize scroll button rectangle
			Rectangle rectScrollButton = rectInsideBorders;

			// The button is square: its side is the smaller of MAXHEIGHT and the inner height less
			// both paddings. For an inner height of 30 the side is 16; for an inner height of 12
			// it is 10.
			int height = Math.Min( GroupScrollButtonUIElement.MAXHEIGHT, rectInsideBorders.Height - ( 2 * GroupScrollButtonUIElement.PADDING ) );

			rectScrollButton.Width = height;
			rectScrollButton.Height = height;

			// Center on header
			rectScrollButton.Y += ( rectInsideBorders.Height - height ) / 2;

			if ( isFirstVisibleHeader )
			{
				// The left button can only scroll back while the position is above zero, the first
				// group.
				isEnabled = dayView.GroupScrollPosition > 0;

				// Setup rectangles
				rectScrollButton.X += GroupScrollButtonUIElement.PADDING;

				// rectInsideBorders is a copy, so shrinking it here only changes the local value;
				// the space actually given up is what this method returns.
				rectInsideBorders.Width -= rectScrollButton.Width + ( 2 * GroupScrollButtonUIElement.PADDING );
				rectInsideBorders.X += rectScrollButton.Width + ( 2 * GroupScrollButtonUIElement.PADDING );
			}
			else
			{
				// The right button can only scroll forward while the position is below
				// LargestGroupScrollPosition.
				isEnabled = dayView.GroupScrollPosition < dayView.LargestGroupScrollPosition;

				// Setup rectangles
				rectScrollButton.X = rectInsideBorders.Right - ( rectScrollButton.Width + GroupScrollButtonUIElement.PADDING );

				rectInsideBorders.Width -= rectScrollButton.Width + ( 2 * GroupScrollButtonUIElement.PADDING );
			}

			// Create scroll button UI element
			GroupScrollButtonUIElement scrollButton = (GroupScrollButtonUIElement)UIElement.ExtractExistingElement( oldElements, typeof( GroupScrollButtonUIElement ), true );
			// An element recycled from the old collection keeps the direction it was created with,
			// so it is only reused when that direction matches isFirstVisibleHeader.
			if ( scrollButton == null || scrollButton.ScrollButtonType != ( isFirstVisibleHeader ? ScrollButton.Left : ScrollButton.Right ) )
				scrollButton = new GroupScrollButtonUIElement( parent, isFirstVisibleHeader ? ScrollButton.Left : ScrollButton.Right );

			// Configure scroll button UI element
			scrollButton.DrawFilledScrollArrow = isEnabled;
			// A disabled button draws a hollow arrow, so the arrow fill and the enabled state
			// always agree.
			scrollButton.Enabled = isEnabled;
			scrollButton.Rect = rectScrollButton;

			// Add to child elements collection
			parent.ChildElements.Add( scrollButton );

			// Return the amount of space that was taken up by the scroll button
			return rectScrollButton.Width + ( 2 * GroupScrollButtonUIElement.PADDING );
		}
	}
}
