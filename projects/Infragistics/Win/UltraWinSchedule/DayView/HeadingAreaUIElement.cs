using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// A UI Element that represents the area that contains the column headings.
	/// </summary>
	public class HeadingAreaUIElement : UIElement
	{
		/// <summary>
		/// Initializes a new instance of <see cref="HeadingAreaUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/>.</param>
		public HeadingAreaUIElement( UIElement parent )
			: base( parent )
		{
		}

		#region Base Class Overrides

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

		#region DrawBackColor

		/// <summary>
		/// Prevents the element from drawing a back color.
		/// </summary>
		/// <param name="drawParams">Information about the element being rendered (Read-Only).</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawBackColor

		#region PositionChildElements

		/// <summary>
		/// Invoked when all of the element's child elements should be positioned.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraDayView dayView = this.DayView;

			// Get the collection of old child elements.
			UIElementsCollection oldElements = base.ChildElements;

			// Use a null collection to defeat element recycling since we already have 
			// this element in the position where we want it.
            childElementsCollection = null;

			// Extract the old day header
			DayHeaderAreaUIElement dayHeaderArea = (DayHeaderAreaUIElement)UIElement.ExtractExistingElement( oldElements, typeof( DayHeaderAreaUIElement ), true );

			if ( dayHeaderArea == null )
				dayHeaderArea = new DayHeaderAreaUIElement( this );

			Rectangle rectSelf = this.RectInsideBorders;
			Rectangle rectDayHeaderArea = rectSelf;
			// The day header strip is tall enough for both the day header and the owner header
			// rows.
			rectDayHeaderArea.Height = dayView.Metrics.DayHeaderHeight + dayView.Metrics.OwnerHeaderHeight;

			dayHeaderArea.Rect = rectDayHeaderArea;

			// Add the day header element
			this.ChildElements.Add( dayHeaderArea );

			// See if we need to add the all day event area.
			// And if so add onto child element
			if ( dayView.CalendarInfo.AllowAllDayEvents )
			{
				// Extract the all day event area
				AllDayEventAreaUIElement allDayEventArea = (AllDayEventAreaUIElement)UIElement.ExtractExistingElement( oldElements, typeof( AllDayEventAreaUIElement ), true );

				if ( allDayEventArea == null )
					allDayEventArea = new AllDayEventAreaUIElement( this );

				// Position the all day event area element
				Rectangle rectAllDayEventArea = rectSelf;
				// The all-day area takes everything under the header strip. When all-day events
				// are not allowed, that space has no child element.
				rectAllDayEventArea.Y += rectDayHeaderArea.Height;
				rectAllDayEventArea.Height -= rectDayHeaderArea.Height;

				allDayEventArea.Rect = rectAllDayEventArea;

				// Add the AllDayEventArea element
				this.ChildElements.Add( allDayEventArea );
			}
		}

		#endregion // PositionChildElements

		#endregion // Base Class Overrides

		#region Public Properties

		#region DayView

		internal UltraDayView DayView
		{
			get
			{
				// This cast assumes the element is always hosted in an UltraDayView, and throws if
				// it is not.
				return (UltraDayView)this.Control;
			}
		}

		#endregion // DayView
		
		#endregion // Public Properties
	}
}
