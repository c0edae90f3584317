using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	#region AppointmentSelectedUIElement Class

	/// <summary>
	/// Draws the borders around an appointment that is selected or that has focus.
	/// </summary>
	public class AppointmentSelectedUIElement : UIElement
	{
		#region Private Members

		private Appointment appointment;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="appointment"></param>
		public AppointmentSelectedUIElement( UIElement parent,
			Appointment appointment )
			: base( parent )
		{
			this.appointment = appointment;
		}

		#endregion // Constructor

		#region Overrides

		/// <summary>
		/// Overridden. Draws the background.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// Do nothing, we just want to draw borders. Since BorderStyle property
			// is overridden to return a valid border style (not UIElementBorderStyle.None)
			// the default implementation was drawing the border.
			// Do nothing. We just want to draw borders. Since BorderSides property 
			// is overridden to return a valid Infragistics.Win.Border3DSides (not Infragistics.Win.Border3DSides.None)
			// the default implementation was drawing the border and filling up
			// the background. So we need to override this and don't let the base draw
			// the background.
		}

		/// <summary>
		/// Overridden. Returns the appropriate border style.
		/// </summary>
        public override UIElementBorderStyle BorderStyle
		{
			get
			{
                return UIElementBorderStyle.Solid;
			}
		}

        /// <summary>
        /// Overridden. Returns the appropriate border sides  
        ///  (flags specifying how to draw borders on the element.&nbsp;Gets or sets the flags specifying how to draw borders on the element).
        /// </summary>
        public override Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.All;
			}
		}

		/// <summary>
		/// Overridden. Initializes the appearance of this element. The resolved properties are returned in the resolved appearance
		/// bitmask by reference.
		/// </summary>
		/// <param name="appearance">The resolved values are passed back to the caller by reference in this parameter.</param>
		/// <param name="requestedProps">Flag that specifies what properties need to be resolved. Implementors of the InitAppearance method
		/// are expected to strip off the flags as they resolve those properties (so there is no need to resolve those properties and
		/// call this base class implementation).</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // Office2007 style draws a white fill and limits which properties are resolved below.
            bool isOffice2007 = ViewStyle.Office2007 == this.DayView.ViewStyleResolved;

            appearance.BackColor = isOffice2007 ? Color.White : this.appointment.BarColor; 

			// BackColor is settled here, so its flag is stripped before the day view resolves the
			// rest.
			requestedProps = requestedProps & ~AppearancePropFlags.BackColor;

            // Do not resolve the forecolor since it causes us to draw inefficiently.
            // 
            if ( isOffice2007 )
                requestedProps = requestedProps & ( AppearancePropFlags.BorderColor | (AppearancePropFlags)0x40000L );
            

			// Fills in whatever the day view's appointment appearance supplies for the flags still
			// requested.
			this.DayView.ResolveAppointmentAppearance( this.appointment, ref appearance, ref requestedProps );

			// If the border color is not set then use the window frame color.
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor )
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = SystemColors.WindowFrame;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}

			// The base implementation resolves only the flags left over after the steps above.
			base.InitAppearance( ref appearance, ref requestedProps );
		}


		/// <summary>
		/// Overridden. Returns true of the element contains the specified point.
		/// </summary>
		/// <param name="point">In client coordinates of the control.</param>
		/// <param name="ignoreClipping">True to ignore the clipping rectangle, else false.</param>
		/// <returns></returns>
		public override bool Contains(Point point, bool ignoreClipping)
		{
            // Under Office2007 style this element never takes hits; otherwise the base decides.
            return this.DayView.ViewStyleResolved != ViewStyle.Office2007 && base.Contains( point, ignoreClipping );
		}

		#endregion // Overrides

		#region Properties


		internal UltraDayView DayView
		{
			get
			{
				// Assumes the owning control is an UltraDayView; any other control makes this cast
				// throw.
				return (UltraDayView)this.Control;
			}
		}

		internal Appointment Appointment
		{
			get { return this.appointment; }
			set { this.appointment = value; }
		}

		#endregion // Properties
	}

	#endregion // AppointmentSelectedUIElement Class
}
