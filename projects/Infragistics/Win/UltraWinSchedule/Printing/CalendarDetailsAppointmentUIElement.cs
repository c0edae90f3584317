using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// Represents a TextUIElement that displays the Description of
	/// the appointment. 
	/// </summary>
    public class CalendarDetailsAppointmentDetailsUIElement : TextUIElement
	{
		/// <summary>
		/// Initializes a new instance of CalendarDetailsAppointmentDetailsUIElement
		/// </summary>
		/// <param name="parent">The parent element</param>
		public CalendarDetailsAppointmentDetailsUIElement( CalendarDetailsAppointmentUIElement parent ) 
			: base( parent, string.Empty )
		{
			// Descriptions can be long, so this element wraps onto several lines within its
			// rectangle.
			this.WrapText = true;
			this.MultiLine = true;
		}

		private UltraSchedulePrintControl PrintControl
		{
			get
			{
				return this.Control as UltraSchedulePrintControl;
			}
		}

		/// <summary>
		/// Provides the opportunity to resolve the appearance of the element.
		/// </summary>
		/// <param name="appearance">The structure being initialized with the appearance.</param>
		/// <param name="requestedProps">A set of flags indicating the properties that are being requested.</param>
		/// <seealso cref="UIElement.InitAppearance"/>
		protected override void InitAppearance( ref AppearanceData appearance,
				ref AppearancePropFlags requestedProps )
		{
			// Throws if the element is not hosted in an UltraSchedulePrintControl, since
			// PrintControl would be null.
			PrintControl.PrintDocument.ResolveCalDetailApptDescAppearance( ref appearance, ref requestedProps );	
		}
	}


	/// <summary>
	/// Represents a TextUIElement that displays the additional info
	/// about the appointment (subject and location)
	/// </summary>
    public class CalendarDetailsAppointmentInfoUIElement : TextUIElement
	{
		/// <summary>
		/// Initializes a new instance of CalendarDetailsAppointmentInfoUIElement
		/// </summary>
		/// <param name="parent">The parent element</param>
		public CalendarDetailsAppointmentInfoUIElement( CalendarDetailsAppointmentUIElement parent ) 
			: base( parent, string.Empty )
		{
			this.WrapText = true;
			this.MultiLine = true;
		}

		private UltraSchedulePrintControl PrintControl
		{
			get
			{
				return this.Control as UltraSchedulePrintControl;
			}
		}

		/// <summary>
		/// Provides the opportunity to resolve the appearance of the element.
		/// </summary>
		/// <param name="appearance">The structure being initialized with the appearance.</param>
		/// <param name="requestedProps">A set of flags indicating the properties that are being requested.</param>
		/// <seealso cref="UIElement.InitAppearance"/>
		protected override void InitAppearance( ref AppearanceData appearance,
				ref AppearancePropFlags requestedProps )
		{
			// The info element shares the header appearance with the time element so the header
			// row looks uniform.
			PrintControl.PrintDocument.ResolveCalDetailApptHeaderAppearance( ref appearance, ref requestedProps );	
		}
    }


	/// <summary>
	/// Represents a TextUIElement that displays the time duration of
	/// the appointment. 
	/// </summary>
    public class CalendarDetailsAppointmentTimeUIElement : TextUIElement
	{
		/// <summary>
		/// Initializes a new instance of CalendarDetailsAppointmentTimeUIElement
		/// </summary>
		/// <param name="parent">The parent element</param>
		public CalendarDetailsAppointmentTimeUIElement( CalendarDetailsAppointmentUIElement parent ) 
			: base( parent, string.Empty )
		{
		}

		private UltraSchedulePrintControl PrintControl
		{
			get
			{
				return this.Control as UltraSchedulePrintControl;
			}
		}

		/// <summary>
		/// Provides the opportunity to resolve the appearance of the element.
		/// </summary>
		/// <param name="appearance">The structure being initialized with the appearance.</param>
		/// <param name="requestedProps">A set of flags indicating the properties that are being requested.</param>
		/// <seealso cref="UIElement.InitAppearance"/>
		protected override void InitAppearance( ref AppearanceData appearance,
				ref AppearancePropFlags requestedProps )
		{
			PrintControl.PrintDocument.ResolveCalDetailApptHeaderAppearance( ref appearance, ref requestedProps );	
		}
	}


    /// <summary>
    /// The ui element that represents an appointment in a printed calendar details layout.
    /// </summary>
    public class CalendarDetailsAppointmentUIElement : UIElement
    {
		#region Private Vars

		private CalendarDetailItem calendarDetail;

		private CalendarDetailsAppointmentTimeUIElement timeElement;
		private CalendarDetailsAppointmentInfoUIElement infoElement;
		private CalendarDetailsAppointmentDetailsUIElement detailsElement;

		#endregion // Private Vars

		#region Constructor

        internal CalendarDetailsAppointmentUIElement(UIElement parent)
			: base( parent )
		{
		}

		#endregion // Constructor

        #region Public Properties

        /// <summary>
        /// Returns the appointment that this element represents.
        /// </summary>
		public Appointment Appointment
		{
			get
			{
				if ( null != this.CalendarDetail )
					return this.CalendarDetail.Appointment;

				return null;
			}
		}

        internal CalendarDetailItem CalendarDetail
        {
            get { return this.calendarDetail; }
			set { this.calendarDetail = value; }
        }

        #endregion // Public Properties

		#region Private/Internal Properties

		private CalendarDetailsAppointmentTimeUIElement TimeElement
		{
			get
			{
				if (this.timeElement == null)
				{
					this.timeElement = new CalendarDetailsAppointmentTimeUIElement(this);
				}
				
				return this.timeElement;
			}
		}

		private CalendarDetailsAppointmentInfoUIElement InfoElement
		{
			get
			{
				if (this.infoElement == null)
				{
					this.infoElement = new CalendarDetailsAppointmentInfoUIElement(this);
				}
				
				return this.infoElement;
			}
		}

		private CalendarDetailsAppointmentDetailsUIElement DetailsElement
		{
			get
			{
				if (this.detailsElement == null)
				{
					this.detailsElement = new CalendarDetailsAppointmentDetailsUIElement(this);
				}
				
				return this.detailsElement;
			}
		}

		#endregion // Private/Internal Properties

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements of the element.
		/// </summary>
		/// <seealso cref="IUIElement.PositionChildElements"/>
		/// <seealso cref="PositionChildElements"/>
        protected override void PositionChildElements()
		{
			// clear the child elements.
			this.ChildElements.Clear();
			CalendarDetailItem item = this.CalendarDetail;
			if ( null == item )
				return;

			// first get our rectangle
			Rectangle rect = this.RectInsideBorders;
	
			// initialize the detail items and child
			// element list. if the header height is zero
			// then there will not be any header elements
			int apptDetailsWidth = rect.Width - item.AppointmentTimeRangeWidth - 2;
			// The header row is laid out only when both texts are present and it has height;
			// otherwise the details use the full height.
			if (null != item.TimeRange && null != item.AppointmentInfo && 0 < item.AppointmentHeaderHeight)
			{
				CalendarDetailsAppointmentTimeUIElement timeElement = this.TimeElement;
				timeElement.Text = item.TimeRange;
				// The time sits at the left edge and the info is right-aligned, so the gap falls
				// between them.
				timeElement.Rect = new Rectangle( rect.X, rect.Y, item.AppointmentTimeRangeWidth,item.AppointmentHeaderHeight );
				this.ChildElements.Add(timeElement);

				CalendarDetailsAppointmentInfoUIElement infoElement = this.InfoElement;
				infoElement.Text = item.AppointmentInfo;
				infoElement.Rect = new Rectangle( rect.Right - apptDetailsWidth,rect.Y,apptDetailsWidth,item.AppointmentHeaderHeight );
				this.ChildElements.Add(infoElement);
				// Moves below the header plus a 2 pixel gap; for example a 20 pixel header moves
				// the top down by 22.
				rect.Height -= item.AppointmentHeaderHeight + 2;
				rect.Y += item.AppointmentHeaderHeight + 2;
			}

			if (0 < item.AppointmentDetailsHeight)
			{
				CalendarDetailsAppointmentDetailsUIElement detailsElement = this.DetailsElement;
				detailsElement.Text = item.Description;
				// The details align under the info column rather than the time column, and take
				// all remaining height.
				detailsElement.Rect = new Rectangle( rect.Right - apptDetailsWidth, rect.Y, apptDetailsWidth, rect.Height );
				this.ChildElements.Add(detailsElement);
			}
		}

		#endregion // PositionChildElements
	}
}
