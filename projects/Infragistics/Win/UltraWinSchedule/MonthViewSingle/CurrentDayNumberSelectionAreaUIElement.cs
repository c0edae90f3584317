using System;
using System.Windows.Forms;
using Infragistics.Win;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// Summary description for CurrentDayNumberSelectionAreaUIElement.
	/// </summary>
	public class CurrentDayNumberSelectionAreaUIElement : UIElement
	{
		private string text = String.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="CurrentDayNumberSelectionAreaUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent of this UI element.</param>
		/// <param name="text"></param>
		public CurrentDayNumberSelectionAreaUIElement(UIElement parent, string text) : base(parent)
		{
			// The text is only stored here; the child TextUIElement takes it up when
			// PositionChildElements runs.
			this.Initialize( text );
		}
		internal void Initialize( string text )
		{
			this.text = text;
		}
		/// <summary>
		/// Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// save the old child elements before we clear it
			UIElementsCollection oldElements = this.ChildElements;
			// by setting it to null, we'll get a new collection next time we access it
			this.childElementsCollection = null;
			// this way we can reuse them below as appropriate...

			TextUIElementBase text = UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true ) as TextUIElement;
			if ( text == null )
				text = new TextUIElement( this, this.text );
			else
				text.Text = this.text;

			// The text fills the whole area; the parent has already sized this element to the
			// measured text width.
			text.Rect = this.RectInsideBorders;

			this.ChildElements.Add( text );
		}

		/// <summary>
		/// Initializes appearance if resolvedProps. Called by ResolveAppearance.
		/// </summary>
		/// <param name="appearance">Appearance to initialize.</param>
		/// <param name="requestedProps">Resolution order to use.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraMonthViewSingle monthView = (UltraMonthViewSingle)this.Control;
			// The element only exists for today while today is selected, so DateTime.Today is
			// resolved and not a date taken from a parent.
			monthView.ResolveSelectedDayHeaderAppearance( DateTime.Today, ref appearance, ref requestedProps );
		}
	}

}
