using System;
using Infragistics.Win;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// Displays single day appointment time range
	/// </summary>
	public class SingleDayAppointmentTimeRangeUIElement : UIElement
	{
		/// <summary>
		/// Set by AddChildUIElements when the full time range cannot be shown; read by the parent
		/// to decide whether to show a tooltip.
		/// </summary>
		private bool needsTooltip;
		
		/// <summary>
		/// Initializes a new <see cref="SingleDayAppointmentTimeRangeUIElement"/>.
		/// </summary>
		/// <param name="parent"></param>
		public SingleDayAppointmentTimeRangeUIElement(UIElement parent) : base(parent)
		{
			// The constructor sizes this element from the parent's inner rect, so the parent must
			// already have its rect and be a SingleDayAppointmentUIElement.
			UltraMonthViewSingleBase scheduleControl = (UltraMonthViewSingleBase)this.Control;
			
			int clockSize = scheduleControl.GetClockImageSizeConst();

			int appointmentPadding = scheduleControl.AppointmentPadding;
			
			SingleDayAppointmentUIElement apptEl = (SingleDayAppointmentUIElement)this.Parent;
					
			int timeElementWidth = 0;
			
			// if we are drawing time as text, we need a texual string
			if ( scheduleControl.TimeDisplayStyle != TimeDisplayStyleEnum.Clock )
			{
				// appointment will just display start time
				// confirmation will display start time and end time				
				Size size = scheduleControl.MeasureString( apptEl.GetTimeRangeDisplayString( false ), this.Parent );
				
				timeElementWidth = size.Width;
			}
			else
				{
					// if the appointment end time is visible, we are allowed to add a second clock.
					if ( scheduleControl.AppointmentEndTimeVisible && apptEl.RectInsideBorders.Width > ( clockSize * 4 ) )
					{
						// For example, a clock size of 12 with padding 4 gives 26 for two clocks
						// and 14 for one.
						timeElementWidth = (clockSize * 2) + appointmentPadding / 2;
					}
					else
						timeElementWidth = clockSize + appointmentPadding / 2;					
				}

			this.Rect = new Rectangle( apptEl.RectInsideBorders.Left, apptEl.RectInsideBorders.Top, timeElementWidth, apptEl.RectInsideBorders.Height );	
		}

		/// <summary>
		/// Appointments don't need their own colors because they share the color of the day they are on.
		/// This should save some memory by not computing it when it is not needed.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{			
		}

		/// <summary>
		/// Returns the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}		
		
		/// <summary>
		/// Indicates to the Infragistics.Win.UIElement base class that the value of the
		/// Infragistics.Win.UIElement.ChildElements property should be clipped to draw within the
		/// bounds of the element.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		/// <summary>		
		/// Creates child elements.
		/// 
		/// <para class="body">
		/// Causes the infrastructure to re-assemble the screen. This does not regenerate the actual
		/// UIElment objects so even after this call, the forground and other information on the
		/// elements will refer to the older values. For example, even after you change an appearance
		/// appearance of a UIElement (say a RowCellUIElement), the RowCellUIElement will continue to have
		/// the old color.
		/// </para>
		/// 
		/// <para class="body">
		/// Permits an object derived from UIElement to override the
		/// PositionChildElements() method of the
		/// base class. This method is typically called by the PopulateChildElements() method
		/// of the base UIElement class after it has called the PrepareToPopulateChildElements()
		/// method.
		/// </para>
		/// 
		/// <para class="body">
		/// Permits the overridden method to perform custom layout and positioning
		/// operations after the base class's PositionChildElements() method is
		/// invoked. The overridden method should call the base class's
		/// PositionChildElements() and then implement the necessary functionality.
		/// </para>
		/// </summary>
		protected override void PositionChildElements()
		{
			// The children are cleared and rebuilt every layout, since the text and clock images
			// depend on the current width and time.
			if ( null != childElementsCollection )
				childElementsCollection.Clear();

			this.AddChildUIElements();
		}
		
		/// <summary>
		/// Gets the cursor which should be displayed when the mouse is over this UIElement.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				UltraMonthViewSingleBase scheduleControl = (UltraMonthViewSingleBase)this.Control;
				SingleDayAppointmentUIElement parentElement = (SingleDayAppointmentUIElement)this.Parent;

				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProperties = AppearancePropFlags.Cursor;

				scheduleControl.ResolveAppointmentAppearance( parentElement.Appointment, ref appearance, ref requestedProperties );
				
				// Falls back to the move cursor when the appointment appearance sets none.
				if(appearance.Cursor != null)
					return appearance.Cursor;
				else
					return Cursors.SizeAll;
			}
		}

		/// <summary>
		/// Will add child elements for single day appointments.
		/// </summary>
		private void AddChildUIElements()
		{
			UltraMonthViewSingleBase scheduleControl = (UltraMonthViewSingleBase)this.Control;
			
			SingleDayAppointmentUIElement apptEl = (SingleDayAppointmentUIElement)this.Parent;
			
			AppearanceData appearanceData = new AppearanceData();
			
			AppearancePropFlags requiredProperties;
			
			requiredProperties = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.TextTrimming;
			
			scheduleControl.ResolveAppointmentAppearance( apptEl.Appointment, ref appearanceData, ref requiredProperties );

			//Get the elements inside borders to create text element
			Rectangle r = this.RectInsideBorders;

			// get font for drawing
			Font printFont = scheduleControl.Font;
		
			Font selectedFont = null;
			if( appearanceData.HasFontData )
			{
				selectedFont = appearanceData.CreateFont( printFont ) ;

				// if our new font is ok, we need to draw with it
				if( selectedFont != null )
					printFont = selectedFont;
			}

			if ( scheduleControl.TimeDisplayStyle != TimeDisplayStyleEnum.Clock )
			{
				// text contains the text to display, initially full text including end time
				string startTime = string.Empty;
				string endTime = string.Empty;
				string text = apptEl.GetTimeRangeDisplayString( false, out startTime, out endTime );
				
				// if the space is too small to display the end time, just show start time
				if ( r.Width < (int)Math.Ceiling(	(double)scheduleControl.MeasureString(text, this.Parent).Width )
					|| ! scheduleControl.AppointmentEndTimeVisible )
					text = startTime;
				
				TextUIElement textElement = new TextUIElement( this, text );

				this.ChildElements.Add( textElement );

				// let our regular text element handle the alignment
				Size fullTimeRangeTextSize = scheduleControl.MeasureString( apptEl.GetTimeRangeDisplayString( false ), this.Parent );

                scheduleControl.AlignTextUIElement( textElement, printFont, 
                    scheduleControl.ConvertHAlignVAlignToContentAlignment(appearanceData.TextHAlign, appearanceData.TextVAlign) );

				// With end times hidden, the tooltip is always needed to show the full range.
				needsTooltip = !scheduleControl.AppointmentEndTimeVisible;

				// We need to check whether the start/end time is too long to even fit within the bounds, and give up on trying
				// to draw both.
				Rectangle textRect = textElement.RectInsideBorders;
				// The full range is compared with the text element's own inner rect after
				// alignment, not with this element.
				if ( fullTimeRangeTextSize.Width > textRect.Width 
					|| fullTimeRangeTextSize.Height > textRect.Height ) 
				{
					needsTooltip = true;
				}
			}
			else // we use two clock images
				{					
					int clockSize = scheduleControl.GetClockImageSizeConst();
			
					Appointment appointment = apptEl.Appointment;
				
					// AppearanceData is a struct, so this assignment copies it. Changes to
					// clockAppData leave appearanceData untouched.
					AppearanceData clockAppData = appearanceData;				
					// For afternoon start times with a transparent back colour, the day's back
					// colour is resolved so the clock image is drawn on a solid colour.
					if ( clockAppData.BackColor == Color.Transparent 
                        && appointment.StartDateTime.Hour >= 12 )
					{
						// if the background is transparent, we need to draw over what is there
						AppearancePropFlags flags = AppearancePropFlags.BackColor;
						clockAppData.BackColor = System.Drawing.Color.Empty;

						scheduleControl.ResolveDayAppearance( appointment.StartDateTime.Date, ref clockAppData, ref flags, appointment.Owner );
					}
					
					Image clockImage = Clock.GetClockImage( appointment.StartDateTime, clockAppData );

					// add the start time element
					ImageUIElement fromClockElement = new ImageUIElement( this, clockImage );

					this.ChildElements.Add( fromClockElement );						

					// we need to decide if we have enough room to put in the end time clock
					// if we don't we won't draw it
					ImageUIElement toClockElement = null;

					if ( scheduleControl.AppointmentEndTimeVisible )
					{
						//only draw if enough width
						Rectangle r2 = apptEl.RectInsideBorders;

						// Uses the same four-clock-width threshold as the constructor.
						if ( r2.Width > ( clockSize * 4 ) )   // size + some roon for end time clock
						{							
							Image clockImage2 = Clock.GetClockImage( appointment.EndDateTime, clockAppData );

							toClockElement = new ImageUIElement( this, clockImage2 );

							this.ChildElements.Add( toClockElement );
						}
					}
					
					Rectangle innerRect = this.RectInsideBorders;
					int x = innerRect.Left + scheduleControl.AppointmentPadding/2;
					// The clock is centred vertically and then nudged down one pixel. The end
					// clock sits one pixel to the right of the start clock.
					int y = innerRect.Top + ( innerRect.Height/2 - clockSize/2 ) + 1;

					fromClockElement.Rect = new Rectangle( x, y, clockSize, clockSize );	
					
					if ( toClockElement != null ) 
					{
                        toClockElement.Rect = new Rectangle( fromClockElement.Rect.Right + 1, y, clockSize, clockSize );
					}
				}
			
			if( selectedFont != null ) selectedFont.Dispose( );
		}

		/// <summary>
		/// Returns whether a tooltip is needed to show the full time range.
		/// </summary>
		internal bool NeedsTooltip
		{
			get
			{
				return this.needsTooltip;
			}
		}
	}
}
