using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// Draws only a solid frame around a selected appointment; it never reports a hit, so mouse
	/// input passes through to the elements beneath it.
	/// </summary>
	public class AppointmentSelectedUIElement : UIElement
	{ 
		private Appointment                 appointment;
		private UltraMonthViewSingleBase	scheduleControl;

		/// <summary>
		/// Initializes a new <see cref="AppointmentSelectedUIElement"/>
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="appointment"></param>
		public AppointmentSelectedUIElement(UIElement parent,Appointment appointment):base(parent)
		{
			this.Initialize( appointment );			
		}

		public void Initialize (Appointment appointment)		
		{
			this.appointment = appointment;
		}

		/// <summary>
		/// Does not draw an image background.
		/// <seealso cref="UIElement.DrawBackColor"/>
		/// <seealso cref="UIElement.DrawBackColorHelper"/>
		/// <seealso cref="UIElement.DrawBorders"/>
		/// <seealso cref="UIElement.DrawImageBackground"/>
		/// <seealso cref="UIElement.InitAppearance"/>
		/// </summary>
		/// <param name="drawParams">Parameters and context used for drawing.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// don't do anything in the base because we don't want to draw a focus rect
		}

		/// <summary>
		/// Returns the <see cref="UIElementBorderStyle"/>.
		/// <seealso cref="UIElement.BorderStyle"/>
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				return UIElementBorderStyle.Solid;
			}
		}

		/// <summary>
		/// Returns the <see cref="System.Windows.Forms.Border3DSide"/> used for the borders.
		/// <seealso cref="UIElement.BorderSides"/>
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return System.Windows.Forms.Border3DSide.All;
			}
		}

		/// <summary>
		/// Returns the appearance for the current UIElement.
		/// <seealso cref="UIElement.InitAppearance"/>
		/// </summary>
		/// <param name="appearance">Appearance for the current mouse state.</param>
		/// <param name="requestedProps">Flags specifying the needed properties.</param>		
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			appearance.BackColor = Color.White;

			requestedProps &= ~AppearancePropFlags.BackColor;
			// Only border colours are resolved from the appointment. The back colour was set to
			// white above and removed from the request, so nothing can override it.
			requestedProps &= ( AppearancePropFlags.BorderColor | AppearancePropFlags.BorderColor3DBase );		
			ScheduleControl.ResolveAppointmentAppearance( appointment, ref appearance, ref requestedProps );
			// The border colour falls back to the window-frame colour only when it was still
			// requested and the appointment appearance left it unset.
			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) &&
				! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = SystemColors.WindowFrame;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Is not used.
		/// </summary>
		/// <param name="point">In client coordinates.</param>
		/// <param name="ignoreClipping">If true, ignore the clipping.</param>
		/// <returns></returns>
		public override bool Contains( Point point, bool ignoreClipping )
		{
			// Returns false so hit testing never lands on the selection frame.
			return false;
		}
		
		/// <summary>
		/// Returns the control being painted if it is of type UltraMonthViewSingleBase
		/// </summary>
		protected UltraMonthViewSingleBase ScheduleControl
		{
			get
			{
				// The cast result is cached. If the control is not a month view, this stays null
				// and the cast is tried again on each read.
				if ( null == this.scheduleControl )
					this.scheduleControl = this.Control as UltraMonthViewSingleBase;
				
				return this.scheduleControl;
			}
		}
		/// <summary>
		/// Computes a square grab handle centred on the left or right edge of the appointment. For
		/// example, with a handle size of 6 and an appointment rect of (10,20,100,16), the left
		/// handle is at (7,25) and the right handle is at (106,25).
		/// </summary>
		internal static Rectangle GetRect( AppointmentUIElement appointmentElement, bool leftSide )
		{
			int handleSize = ScheduleDrawUtility.OFFICE2007_APPOINTMENT_GRAB_HANDLE_SIZE;

			int grabToHandlesOverhangOnLeftTop = handleSize / 2;

			Rectangle rectGrabHandle;

			Rectangle appointmentRect = appointmentElement.Rect;

			rectGrabHandle = new Rectangle( Point.Empty, new Size( handleSize, handleSize ) );

			rectGrabHandle.X = leftSide ? appointmentRect.Left   - grabToHandlesOverhangOnLeftTop :
										  appointmentRect.Right  - grabToHandlesOverhangOnLeftTop - 1;
			rectGrabHandle.Y = appointmentRect.Top + appointmentRect.Height / 2 - grabToHandlesOverhangOnLeftTop;
			return rectGrabHandle;
		}
	}
}
