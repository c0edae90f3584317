using System;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.Misc; 
using System.Security.Permissions;


namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// Summary description for DayNumberUIElement.
	/// </summary>
	public class DayNumberUIElement : HotTrackableUIElementBase
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="DayNumberUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent of this UI element.</param>
		public DayNumberUIElement(UIElement parent):base(parent)
		{
		}

		private string text = "";

		internal void InitText(string text)
		{
			this.text = text;
		}

		/// <summary>
		/// Draws element's foreground.
		/// </summary>
        /// <param name="drawParams">Defines various parameters affecting element drawing.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// BR25970
			// The line drawn on today's date is not drawn for the Standard and Office2007 view styles

			UltraMonthViewSingle monthControl = drawParams.ControlElement.Control as UltraMonthViewSingle;
			UltraCalendarLook calendarLook = monthControl.CalendarLook;
			ViewStyle viewStyleResolved			= monthControl.ViewStyleResolved;

			if ( viewStyleResolved == ViewStyle.Standard ||
				viewStyleResolved == ViewStyle.Office2007 )
				return;

			DayUIElement parent = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;

			// The underline is only drawn for today's date; the time part of the day's date is
			// dropped before comparing.
			if ( parent.Date.Date != DateTime.Today )
				return;

			// BR25970
			// When themes are active, use the today border color
			//
			Color lineColor;
			// With themes on, the line uses the today border color; otherwise it uses the back
			// color resolved for the selected day on today.
			if ( monthControl.ThemesActive )
				lineColor = monthControl.TodayBorderColor;
			else
			{
				AppearancePropFlags requestedProps = AppearancePropFlags.BackColor;
				AppearanceData appearance = new AppearanceData();
				monthControl.ResolveSelectedDayAppearance( DateTime.Today, ref appearance, ref requestedProps );

				lineColor = appearance.BackColor;
			}

			Rectangle rectInsideBorders = this.RectInsideBorders;
			Pen pen = Utilities.CreatePen( lineColor );
			// The line sits on the last pixel row inside the borders; Right - 1 and Bottom - 1
			// keep it within the rectangle.
			drawParams.Graphics.DrawLine(pen, new Point(rectInsideBorders.Left, rectInsideBorders.Bottom - 1), new Point(rectInsideBorders.Right - 1, rectInsideBorders.Bottom - 1));
			// The pen comes from CreatePen and is disposed here, so it is not kept past this draw.
			pen.Dispose();
		}

        /// <summary>
        /// Returns true if this UIElement should draw focus rect.
        /// </summary>
        protected override bool DrawsFocusRect
		{
			get 
			{ 
				// A day that belongs to an owner other than the active one never draws the focus
				// rect.
				if (!this.ShouldDrawSelection)
		            return false; 
		        
				UltraMonthViewSingle ownerControl = (UltraMonthViewSingle)this.Control;
				DayUIElement parentUI = this.Parent as DayUIElement;
				if ( parentUI != null )
				{
					DateTime date = parentUI.Date;
					UltraCalendarInfo calendarInfo = ownerControl.CalendarInfo;
					// Only the active date gets the focus rect; when the parent is not a
					// DayUIElement, nothing is drawn.
					return calendarInfo.IsDateActive( date );
				}

				return false;
			}
		}

		/// <summary>
		/// Gets border style of this UIElement.
		/// </summary>
        public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraMonthViewSingle monthView = this.Control as UltraMonthViewSingle;
				ViewStyle viewStyleResolved = monthView.ViewStyleResolved;
				switch ( viewStyleResolved )
				{
					case ViewStyle.Office2007:
						return UIElementBorderStyle.Solid;
					default:
						return UIElementBorderStyle.None;
				}
		
			}
		}

        /// <summary>
        /// Sides that are to be drawn when the BorderStyle is set to 3D. 
        /// </summary>
        /// <remarks>
        /// <para class="body">If BorderSides is set to <b>None</b> then nothing is drawn even if the BorderStyle is set to <b>3D</b>.</para>
        /// </remarks>
		public override Border3DSide BorderSides
		{
            get
			{
				UltraMonthViewSingle monthView = this.Control as UltraMonthViewSingle;
				ViewStyle viewStyleResolved = monthView.ViewStyleResolved;
					
				switch ( viewStyleResolved )
				{
					case ViewStyle.Office2007:
						DayUIElement day = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
						// In Office2007 the sides of the enclosing day are reused and the top is
						// added, which separates the number strip from the day above.
						Border3DSide borderSides = day.BorderSides | Border3DSide.Top;
						return borderSides;
					default:
						return (Border3DSide)0;
				}
			}
		}

		/// <summary>
		/// Returns true. Indicates whether this UIElement clips it's child elements.
		/// </summary>
		protected override bool ClipChildren{ get{ return true; } }
      
		/// <summary>
		/// Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// save the old child elements before we clear it
			UIElementsCollection oldElements = this.ChildElements;
			// by setting it to null, we'll get a new collection next time we access it
			this.childElementsCollection = null;
			// Old children are passed in so that text and selection area elements can be reused
			// rather than created again.
			this.AddChildUIElements(oldElements);
		}

		private void AddChildUIElements( UIElementsCollection oldElements )
		{
			Rectangle rectInsideBorders = this.RectInsideBorders;

			UltraMonthViewSingle monthView = this.Control as UltraMonthViewSingle;
			DayUIElement parent = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
			AppearanceData resolvedAppearance = new AppearanceData();
			AppearancePropFlags requestedProp = 0;

			// BR95485
			// Added the ownerUI to the ResolveDayHeaderAppearance call.
			//
			requestedProp = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign |
				AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;
			// Image, alignment and text alignment are resolved with the day header appearance, so
			// image placement follows the hot-track state and the owner.
			this.InitAppearance(ref resolvedAppearance, ref requestedProp);
			monthView.ResolveDayHeaderAppearance( parent.Date, ref resolvedAppearance, ref requestedProp, 
				this.Owner, this.IsHotTracking );

			// allocate rectangle for the image
			ImageUIElement imageElement = null;

			if ( resolvedAppearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				Image image = (Image)resolvedAppearance.Image;
				if ( image != null )
				{
					imageElement = new ImageUIElement( this, image );

					this.ChildElements.Add ( imageElement );

					monthView.AlignImageUIElement( imageElement, monthView.ConvertHAlignVAlignToContentAlignment( resolvedAppearance.ImageHAlign, resolvedAppearance.ImageVAlign ) );
				}
			}

			// ok, now that the image is positioned, allocate the remaining area for the
			// date
			Rectangle rectRemaining = rectInsideBorders;
			if ( imageElement != null )
			{
				int left, top, width, height;
				left = rectInsideBorders.Left;
				top = rectInsideBorders.Top;
				width = rectInsideBorders.Width;
				height = rectInsideBorders.Height;

				// A left-aligned image moves the text to its right; a right-aligned image only
				// trims the width; a centered image leaves the whole area to the text.
				if ( resolvedAppearance.ImageHAlign == HAlign.Left )
				{
					left += imageElement.Rect.Width;
					width -= imageElement.Rect.Width;
				}
				else if ( resolvedAppearance.ImageHAlign == HAlign.Right )
				{
					width -= imageElement.Rect.Width;
				}

				rectRemaining = new Rectangle( left, top, width, height );
			}

			// Only measure the text if it will be used...it is an expensive operation
			if ( this.ShouldAddCurrentDayNumberSelectionAreaElement )
			{
				CurrentDayNumberSelectionAreaUIElement currentDayNumberSelectionArea;
				// The selection area is only as wide as the text. For example, a 14 px wide number
				// centered in a 60 px area starting at X 0 gets X 0 + 30 - 7 = 23.
				int width = monthView.MeasureString( this.text, parent ).Width;
				Rectangle textRect = rectRemaining;
				textRect.Width = width;

				if ( resolvedAppearance.TextHAlign == HAlign.Center )
					textRect.X = rectInsideBorders.X + rectInsideBorders.Width / 2 - width / 2;
				else if ( resolvedAppearance.TextHAlign == HAlign.Right )
					textRect.X = rectRemaining.Right - width;

				// minor adjustment to make room for the bottom border
				textRect.Height -= 1;

                currentDayNumberSelectionArea = UIElement.ExtractExistingElement( oldElements, typeof( CurrentDayNumberSelectionAreaUIElement ), true ) as CurrentDayNumberSelectionAreaUIElement;

				if ( currentDayNumberSelectionArea == null )
					currentDayNumberSelectionArea = new CurrentDayNumberSelectionAreaUIElement( this, this.text );
				else
					currentDayNumberSelectionArea.Initialize( this.text );

				currentDayNumberSelectionArea.Rect = textRect;

				this.ChildElements.Add( currentDayNumberSelectionArea );
				// When the selection area is added, no plain text element is added, since the
				// selection area draws the number itself.
				return;
			}

            TextUIElement text = UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true ) as TextUIElement;

			if ( text == null )
				text = new TextUIElement( this, this.text );
			else
				text.Text = this.text;
		
			text.Rect = rectRemaining;

			this.ChildElements.Add( text );
		}

		/// <summary>
		/// Initializes appearance if resolvedProps. Called by ResolveAppearance.
		/// </summary>
		/// <param name="appearance">Appearance to initialize.</param>
		/// <param name="requestedProps">Resolution order to use.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			DayUIElement parent = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
			UltraMonthViewSingle monthView = this.Control as UltraMonthViewSingle;
			bool isHotTracking = this.IsHotTracking;

			// Office2007 never uses the selected-day header appearance here; selection is not
			// reflected through this appearance.
			if ( monthView.ViewStyleResolved == ViewStyle.Office2007 )
			{
				monthView.ResolveDayHeaderAppearance( parent.Date, ref appearance, ref requestedProps, 
					this.Owner, isHotTracking );
			}
			else if (  !monthView.HideSelection && 
					monthView.IsDateSelected( parent.Date ) && this.ShouldDrawSelection )
			{
				if ( this.ShouldAddCurrentDayNumberSelectionAreaElement )
				{
					// we are getting passed in a possible set of values, but we want to prioritize 
					// them in a very specific order, so undefine all of these props...they will get
					// requested again later below.
					AppearancePropFlags flag;
					// These props are resolved first from the normal day header appearance, so the
					// font, colors and back fill stay those of today's header.
					flag = AppearancePropFlags.FontData | AppearancePropFlags.AlphaLevel | 
						AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 |
						AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle | 
						AppearancePropFlags.BackColorDisabled | AppearancePropFlags.BackColorDisabled2 | 
						AppearancePropFlags.BorderColor | AppearancePropFlags.ForeColor;

					AppearancePropFlags flagToAsk = flag;
					flagToAsk &= requestedProps;

					// flagToAsk is limited to the props the caller actually asked for, so nothing
					// extra is resolved.
					monthView.ResolveDayHeaderAppearance( parent.Date, ref appearance, ref flagToAsk, this.Owner, isHotTracking );

					// These props are removed from requestedProps after being resolved, so the
					// selected-day appearance below cannot override them.
					requestedProps &= ~flag;
				}
				monthView.ResolveSelectedDayHeaderAppearance( parent.Date, ref appearance, ref requestedProps );
			}
			else
				monthView.ResolveDayHeaderAppearance( parent.Date, ref appearance, ref requestedProps, this.Owner, isHotTracking );
		}

		private bool ShouldAddCurrentDayNumberSelectionAreaElement
		{
			get
			{
				UltraMonthViewSingle monthView = (this.Control as UltraMonthViewSingle);

				UltraCalendarLook calendarLook = monthView.CalendarLook;
				ViewStyle viewStyleResolved = monthView.ViewStyleResolved;

				DayUIElement parent = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;

				// in Office2003 and VisualStudio2005, we need an extra UIElement for drawing the
				// date currently selected if it is also today's date
				if ( viewStyleResolved == ViewStyle.Office2003 || viewStyleResolved == ViewStyle.VisualStudio2005 )
				{
					// The extra element is needed only for Office2003 and VisualStudio2005, when
					// today is also selected and selection is drawn for this owner.
					if ( parent.Date.Date == DateTime.Today && monthView.IsDateSelected( parent.Date ) )
						return this.ShouldDrawSelection;
				}

				return false;
			}
		}

		internal bool ShouldDrawSelection
		{
			get
			{
				// We're dealing w/ the UltraMonthViewSingleBase when
				// dealing w/the ultramaskedit, ultracalendarcombo, and
				// datechoosercontrol. However, this property is
				// also used when generating previews so cast the 
				// control to the Base class.
				UltraMonthViewSingleBase control = this.Control as UltraMonthViewSingleBase;
				// A null owner means no owner element is an ancestor, and selection is then always
				// drawn.
				if( this.Owner == null || this.Owner == control.ActiveOwner )
                    return true;

				return false;
			}
		}

		internal Owner Owner
		{
			get
			{
				OwnerUIElement element = this.GetAncestor( typeof( OwnerUIElement ) ) as OwnerUIElement;

				if ( element == null )
					return null;

				return element.Owner;
			}
		}

		#region UIRole [NEW v7.3]

		/// <summary>
		/// Gets the role of the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraScheduleControlBase scheduleControl = this.Control as UltraScheduleControlBase;
				UltraScheduleControlRoleBase scheduleControlRole = scheduleControl != null ? scheduleControl.ScheduleControlRole : null;

				DayUIElement dayElement = this.GetAncestor(typeof(DayUIElement)) as DayUIElement;
				// Unlike the underline check, this compares the full Date value with Today, so a
				// date carrying a time part is not treated as today.
				bool isToday = dayElement != null && (dayElement.Date == DateTime.Today);

				ScheduleControlBaseApplicationStylingRole applicationStylingRole = isToday
					? ScheduleControlBaseApplicationStylingRole.CurrentDayHeader
					: ScheduleControlBaseApplicationStylingRole.DayHeader;

				return scheduleControlRole.GetRole(applicationStylingRole);
			}
		}

		#endregion //UIRole
	}
}
