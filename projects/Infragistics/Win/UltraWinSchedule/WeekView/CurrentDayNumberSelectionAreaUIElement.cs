using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using System.Drawing.Drawing2D;


namespace Infragistics.Win.UltraWinSchedule.WeekView
{
	/// <summary>
	/// Child element of the element that is used by the UltraWeekView to display the day number. 
	/// </summary>
	public class CurrentDayNumberSelectionAreaUIElement : UIElement
	{
		private string text = string.Empty;

		/// <summary>
		/// Creates a new CurrentDayNumberSelectionAreaUIElement element.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		/// <param name="text">The text to display.</param>
		public CurrentDayNumberSelectionAreaUIElement( UIElement parent, string text ) : base( parent )
		{
			this.Initialize( text );
		}

		internal void Initialize( string text )
		{
			this.text = text;
		}
		
		/// <summary>
		/// Creates and positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			// Cleared before rebuilding so only the reused or new text element stays as a child.
			childElementsCollection = null;
			
			// Reuse the existing text element if there is one.
			//
			TextUIElement textUIElement = UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true ) as TextUIElement;
			if ( null == textUIElement )
				textUIElement = new TextUIElement( this, this.text );
			else
				textUIElement.Text = this.text;
			
			// The text fills the area inside this element's borders, and the parent sets this
			// element's rect to the measured width of the day number.
			textUIElement.Rect = this.RectInsideBorders;
			base.ChildElements.Add( textUIElement );
		}

		/// <summary>
		/// Internal method for initializing the AppearanceData inherited from Week appearance
		/// plus propagated overrides.
		/// </summary>
		/// <param name="appearance">Appearance data to initialize.</param>
		/// <param name="requestedProps">Properties that are requested from this element.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraWeekView ultraWeekView = this.Control as UltraWeekView;
			// Always resolves with today's date, because this element is only created for today's
			// day number.
			ultraWeekView.ResolveSelectedDayHeaderAppearance( DateTime.Today, ref appearance, ref requestedProps );
		}
	}
}
