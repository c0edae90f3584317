#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;


#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    #region MultiDayAppointmentTimeUIElement

	/// <summary>
	/// UIElement that displays the
	/// start/end time of a multi-day appointment.
	/// </summary>
    public class MultiDayAppointmentTimeUIElement : UIElement
	{
		#region Private Vars

		/// <summary>
		/// Defaults to the start time; only the two-argument constructor can switch it to the end
		/// time, and the one-argument constructor leaves the rect unset.
		/// </summary>
		private bool isStartTime = true;

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="MultiDayAppointmentTimeUIElement"/>.
		/// </summary>
		/// <param name="parent"><see cref="MultiDayAppointmentUIElement"/> that is parenting this element.</param>
        public MultiDayAppointmentTimeUIElement( UIElement parent )
			: base( parent )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="MultiDayAppointmentTimeUIElement"/>.
		/// </summary>
		/// <param name="parent"><see cref="MultiDayAppointmentUIElement"/> that is parenting this element.</param>
		/// <param name="isStartTime">Whether this element shows the start time (true) or end time (false).</param>
        public MultiDayAppointmentTimeUIElement( UIElement parent, bool isStartTime )
			: base( parent )
		{
			this.isStartTime = isStartTime;

            // The control and the parent are cast directly, so this element must be built inside
            // an UltraMonthViewSingleBase under a MultiDayAppointmentUIElement, otherwise the cast
            // throws.
            UltraMonthViewSingleBase scheduleControl = (UltraMonthViewSingleBase)this.Control;

			// Set up the Rect
			int clockImageSize = scheduleControl.GetClockImageSizeConst();
			int padding = scheduleControl.AppointmentPadding;
            MultiDayAppointmentUIElement parentMultiDayActivityElement = (MultiDayAppointmentUIElement)this.Parent;

			// Width stays 0 and timeSize stays empty when a TimeDisplayStyle other than the three
			// text styles or Clock is in effect, leaving only the padding as the element's width.
			int width = 0;
			Size timeSize = new Size();

			if ( scheduleControl.TimeDisplayStyle != TimeDisplayStyleEnum.Clock )
			{

				DateTime appointmentTime;
				if ( this.isStartTime )
					appointmentTime = parentMultiDayActivityElement.Appointment.StartDateTime;
				else
					appointmentTime = parentMultiDayActivityElement.Appointment.EndDateTime;

				if ( scheduleControl.TimeDisplayStyle == TimeDisplayStyleEnum.StandardFormat )
				{

					timeSize = scheduleControl.MeasureString
						( scheduleControl.GetTimeWithAMPMDesignator( appointmentTime, true ), this.Parent );
				}
				else if ( scheduleControl.TimeDisplayStyle == TimeDisplayStyleEnum.Time24Hour )
				{


					timeSize = scheduleControl.MeasureString( appointmentTime.ToString("HH:mm"), this.Parent );
				}
				else if (scheduleControl.TimeDisplayStyle == TimeDisplayStyleEnum.UseSystemSetting)
				{
					// The second argument is true when this is the end-time element, so the
					// system-format text matches the side being shown.
					timeSize = scheduleControl.MeasureString(UltraScheduleControlBase.GetFormattedAppointmentTime(parentMultiDayActivityElement.Appointment, this.isStartTime == false), this.Parent);
				}


				width = timeSize.Width;
			}
			else
				width = clockImageSize;

			// Height is at least the clock image size, so text rows and clock rows line up at the
			// same height whichever style is used.
			int height = Math.Max( timeSize.Height, clockImageSize );

			// Position. Inside the MultiDayAppointmentUIElement always.
			int horizPos = 0;
			// The start time hugs the left inner edge and the end time the right inner edge, each
			// inset by half the padding; the end position subtracts the width first so the
			// element's left edge lands inside the parent.
			if ( this.isStartTime )
				horizPos = parentMultiDayActivityElement.RectInsideBorders.Left + padding / 2;
			else
				horizPos = parentMultiDayActivityElement.RectInsideBorders.Right - width - padding / 2;

			int newHeight = height + padding;
			// Both divisions are integer divisions done before the cast to double, so Math.Ceiling
			// has no effect; for example a height of 17 and a clock size of 15 give 8 - 7 + 1 = 2
			// pixels below the top.
			int vertPos = parentMultiDayActivityElement.RectInsideBorders.Top +
				(int)(Math.Ceiling((double)( parentMultiDayActivityElement.RectInsideBorders.Height / 2 ) ) - Math.Ceiling( (double)( clockImageSize / 2 ) ) ) + 1;
			// The padding is added to width and height only after positioning, so the end-time
			// element can extend past the parent's right inner edge by half the padding.
			this.Rect = new Rectangle( horizPos, vertPos, width + padding, newHeight );
        }

		#endregion // Constructor

		#region DrawBackColor

		/// <summary>
		/// Prevents the backcolor from being drawn since it is drawn by the parent multiday UIElements.
		/// </summary>
		/// <param name="drawParams">Draw parameters.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawBackColor	

		#region BorderStyle

		/// <summary>
		/// Returns None so that no border is drawn around the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyle

		#region ClipChildren

		/// <summary>
		/// Returns true so that the child elements are clipped to this element.
		/// </summary>
        protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		#endregion // ClipChildren

		#region PositionChildElements

        /// <summary>
        /// Positions child elements.
        /// </summary>
		protected override void PositionChildElements()
		{
			// Clear the child element collection.
			if ( this.childElementsCollection != null
				&& this.childElementsCollection.Count > 0 )
				this.childElementsCollection.Clear();

			// Add up the items.
			this.AddChildUIElements();
		}

		#endregion // PositionChildElements

		#region Cursor

		/// <summary>
		/// Gets the appointment's Cursor property if it has been set.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				UltraMonthViewSingleBase dateRangeViewControl = (UltraMonthViewSingleBase)this.Control;
                MultiDayAppointmentUIElement dateRangeAppointmentElement = (MultiDayAppointmentUIElement)this.Parent;

				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.Cursor;
				dateRangeViewControl.ResolveAppointmentAppearance(
					dateRangeAppointmentElement.Appointment, ref appData, ref flags );

				if ( appData.Cursor != null )
					return appData.Cursor;

				// If no cursor specified, default to SizeAll since appointments are moveable.
				return Cursors.SizeAll;
			}
		}

		#endregion // Cursor

		#region AddChildUIElements

		/// <summary>
		/// Adds the time text or the clock image as a child element of this element.
		/// </summary>
		private void AddChildUIElements()
		{
			// Must produce the same text as the constructor's measurement, or the text will not
			// fit the rect sized there.
			UltraMonthViewSingleBase dateRangeViewControl = (UltraMonthViewSingleBase)this.Control;
            MultiDayAppointmentUIElement dateRangeAppointmentElement = (MultiDayAppointmentUIElement)this.Parent;

			if ( dateRangeViewControl.TimeDisplayStyle != TimeDisplayStyleEnum.Clock )
			{
				// Add the time text.
				DateTime appointmentTime;
				if ( this.isStartTime )
					appointmentTime = dateRangeAppointmentElement.Appointment.StartDateTime;
				else
					appointmentTime = dateRangeAppointmentElement.Appointment.EndDateTime;

				string timetext = "";

				if ( dateRangeViewControl.TimeDisplayStyle == TimeDisplayStyleEnum.StandardFormat )
				{
					timetext = dateRangeViewControl.GetTimeWithAMPMDesignator( appointmentTime, true );
				}
				else if ( dateRangeViewControl.TimeDisplayStyle == TimeDisplayStyleEnum.Time24Hour )
				{
					timetext = appointmentTime.ToString("HH:mm");
				}
				else if (dateRangeViewControl.TimeDisplayStyle == TimeDisplayStyleEnum.UseSystemSetting)
				{
					timetext = UltraScheduleControlBase.GetFormattedAppointmentTime(dateRangeAppointmentElement.Appointment, this.isStartTime == false);
				}


				TextUIElement time = new TextUIElement( this, timetext );
				this.ChildElements.Add( time );
				time.Rect = this.RectInsideBorders;
			}
			else
			{
				// Add the clock image.
                MultiDayAppointmentUIElement parentMultiDayAppointmentUIElement = (MultiDayAppointmentUIElement)this.Parent;
                Appointment appointment = parentMultiDayAppointmentUIElement.Appointment;

				// Resolve appearance to get image back.
				AppearanceData resolvedData = new AppearanceData();
				// All render properties are requested because the clock image is drawn from the
				// resolved appearance, not only its colors.
				AppearancePropFlags propFlags = AppearancePropFlags.AllRender;
				dateRangeViewControl.ResolveAppointmentAppearance( appointment, ref resolvedData, ref propFlags );

				DateTime clockTime;
				if ( this.isStartTime )
					clockTime = appointment.StartDateTime;
				else
					clockTime = appointment.EndDateTime;

				ImageUIElement clock = new ImageUIElement( this,
					Clock.GetClockImage( clockTime, resolvedData ) );
				this.ChildElements.Add( clock );
				clock.Rect = this.RectInsideBorders;
			}
		}
        #endregion // AddChildUIElements
    }

	#endregion // MultiDayAppointmentTimeUIElement
}
