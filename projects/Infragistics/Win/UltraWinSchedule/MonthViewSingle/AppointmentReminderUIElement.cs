#region Using directives

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;


#endregion //Using directives

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	#region AppointmentReminderUIElement Element class

	/// <summary>
	/// An element that displays the reminder indicator of an appointment.
	/// </summary>
	public class AppointmentReminderUIElement : UIElement
	{
		/// <summary>
		/// Contstructor for this class
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="appointment"></param>
		public AppointmentReminderUIElement(UIElement parent, Appointment appointment) : base(parent)			
		{
			this.appointment = appointment;
		}

		private Appointment appointment;

		/// <summary>
		/// Resolves the appearance of the element from the appointment.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// This cast assumes the hosting control is an UltraMonthViewSingleBase; any other
			// control throws InvalidCastException.
			UltraMonthViewSingleBase monthView = (UltraMonthViewSingleBase)this.Control;

			monthView.ResolveAppointmentAppearance(this.appointment, ref appearance, ref requestedProps);

			// The font is forced after appointment resolution, so it overrides any font the
			// appointment appearance supplied.
			appearance.FontData.Name = "MS Outlook";

			// Border colour is removed from the requested flags, so it is left for later
			// resolution, matching the element's fixed no-border style.
			requestedProps &= ~AppearancePropFlags.BorderColor;
		}

		/// <summary>
        /// Returns the BorderStyle of the given element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return Infragistics.Win.UIElementBorderStyle.None;
			}

		}

		/// <summary>
		/// Returns true so that child elements are clipped to this element.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Creates the text element that shows the reminder indicator.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Children are rebuilt on each layout, so the old collection is dropped and a single
			// new text element replaces it.
			if ( childElementsCollection != null )
			{
				childElementsCollection = null;
			}

			TextUIElement textElement = new TextUIElement( this, "A" );
			// The text element is given this element's full rectangle, and ClipChildren keeps its
			// drawing inside these bounds.
			textElement.Rect = this.Rect;
			this.ChildElements.Add(textElement);
		}

	}

		#endregion
}
