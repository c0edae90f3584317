using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;
using Infragistics.Win.AppStyling;
using System.Drawing.Drawing2D;


namespace Infragistics.Win.UltraWinSchedule.WeekView
{
	/// <summary>
	/// Specialized element that is used by the UltraWeekView to display the day number.
	/// </summary>
	public class DayNumberUIElement : HotTrackableUIElementBase
	{
		private string displayString = "";

		/// <summary>
		/// Creates a new DayNumberUIElement element.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		/// <param name="displayString">String to display.</param>
		public DayNumberUIElement( UIElement parent, string displayString ) : base(parent)
		{
			this.displayString = displayString;
		}

		internal void ReInitializeElement( string displayString )
		{
			this.displayString = displayString;
		}

		/// <summary>
		/// Draws in the foreground of the element.
		/// </summary>
		/// <param name="drawParams">Paint parameters.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraWeekView ultraWeekView = this.Control as UltraWeekView;

			// For the other styles a line is drawn under the day header. No line is drawn
			// in the standard and office2007 styles, or when the BorderStyleDayHeader is set,
			// since it would end up looking cluttered.
			//
			UltraCalendarLook calendarLook = ultraWeekView.CalendarLook;
			ViewStyle viewStyle = ultraWeekView.ViewStyleResolved;
			if ( viewStyle == ViewStyle.Standard || viewStyle == ViewStyle.Office2007 )
				return;

			bool borderStyleDayHeaderSet;
			ultraWeekView.GetBorderStyleDayHeaderResolved( out borderStyleDayHeaderSet );
			if ( borderStyleDayHeaderSet )
				return;

			DayUIElement dayElem = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
			// Compares only the date part, so the time of day on the element's date does not
			// affect the today check.
			bool isToday = dayElem.Date.Date == DateTime.Today;

			// Always draw in dark border color. When there is no border, we end up getting
			// a 3d line.
			//
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.BorderColor;
			// BorderColor is always requested so a colour comes back even when none was set.
			ultraWeekView.ResolveDayHeaderAppearance( dayElem.Date, ref appearance, ref flags, this.Owner, this.IsHotTracking );

			
			// The line is drawn one pixel above the bottom of the inner rectangle, so it stays
			// inside the element's borders.
			Rectangle innerDayHeaderRect = this.RectInsideBorders;
			// Use AppearancePropFlags.BorderColor property flag to always get the color
			// irrespective of whether the BorderColor has been set or not. If not set,
			// then default color is used.
			//
			Pen pen = Utilities.CreatePen( appearance.BorderColor );

			// When the day is today's date then draw right under the border.
			// Otherwise draw inset by 2 pixels horizontally on both sides to leave enough
			// room for the diagonal line, if the BorderStyleDayLabels is set to dotted 
			// on the control.
			//
			if ( isToday )
				drawParams.Graphics.DrawLine( pen, new Point( innerDayHeaderRect.Left, innerDayHeaderRect.Bottom - 1 ), 
					new Point( innerDayHeaderRect.Right - 1, innerDayHeaderRect.Bottom - 1 ) );
			else
				drawParams.Graphics.DrawLine( pen, new Point( innerDayHeaderRect.Left + 2, innerDayHeaderRect.Bottom - 1 ), 
				new Point( innerDayHeaderRect.Right - 3, innerDayHeaderRect.Bottom - 1 ) );
			
			// The pen comes from CreatePen and is released here, once per paint.
			pen.Dispose( );
			
		}

		/// <summary>
		/// Returns whether the focus rect is drawn.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraWeekView ultraWeekView = (UltraWeekView)this.Control;

				// This cast assumes the direct parent is a DayUIElement; any other parent throws.
				DayUIElement thisDayUIElement = (DayUIElement)this.Parent;

				// Draw the selection and focus rect(s) only in certain conditions.
				//
				Day day = null;
				// Passing false for the second argument, so day can be null; the null check below
				// then leaves the focus rect undrawn.
				day = ultraWeekView.CalendarInfo.GetDay( thisDayUIElement.Date, false );
				if ( null != day && day.Activated && this.ShouldDrawSelection )
					return true;

				return false;
			}
		}

		/// <summary>
		/// Returns the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraWeekView ultraWeekView = (UltraWeekView)this.Control;
				// Office2007 always uses a raised border, whatever the day header border setting
				// resolves to.
				if ( ultraWeekView.ViewStyleResolved == ViewStyle.Office2007 )
					return UIElementBorderStyle.Raised;

				bool isBorderStyleDayHeaderSet = false;
				// Only the returned style is used here; whether it was explicitly set is ignored.
				return ultraWeekView.GetBorderStyleDayHeaderResolved( out isBorderStyleDayHeaderSet );
			}
		}

		/// <summary>
		/// Override the ClipChildren property and return true so the CurrentDayNumberSelectionAreaUIElement 
		/// can properly position itself.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Overridden. We need to always position our children.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The current children are kept so AddChildUIElements can reuse their text elements
			// instead of creating new ones.
			UIElementsCollection oldElements = this.ChildElements;
			// Clearing the collection before rebuilding means children left unreused in
			// oldElements are dropped.
			childElementsCollection = null;

			this.AddChildUIElements( oldElements );
		}

		/// <summary>
		/// Indicates if a CurrentDayNumberSelectionAreaUIElement needs to be added as a child UI Element.
		/// </summary>
		private bool ShouldAddCurrentDayNumberSelectionAreaElement
		{
			get
			{
				UltraWeekView ultraWeekView = this.Control as UltraWeekView;

				UltraCalendarLook calendarLook = ultraWeekView.CalendarLook;
				ViewStyle viewStyle = ultraWeekView.ViewStyleResolved;

				DayUIElement thisDayUIElement = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;

				// Only for misc styles.
				//
				if ( viewStyle == ViewStyle.Office2003 || viewStyle == ViewStyle.VisualStudio2005 )
				{
					// The highlight element is only used for today's date, when it is selected and
					// its owner is active.
					if ( thisDayUIElement.Date.Date == DateTime.Today && ultraWeekView.IsDateSelected( thisDayUIElement.Date ) )
					{
						return this.ShouldDrawSelection;
					}
				}

				return false;
			}
		}

		internal bool ShouldDrawSelection
		{
			get
			{
				UltraMonthViewSingleBase ultraMonthViewSingleBase = this.Control as UltraMonthViewSingleBase;
				// With no owner ancestor the selection is always drawn; otherwise only for the
				// control's active owner.
				if ( null == this.Owner || this.Owner == ultraMonthViewSingleBase.ActiveOwner )
					return true;

				return false;
			}
		}

		internal Owner Owner
		{
			get
			{
				OwnerUIElement elem = this.GetAncestor( typeof( OwnerUIElement ) ) as OwnerUIElement;
				// Returns null when the element is not inside an OwnerUIElement.
				return null == elem ? null : elem.Owner;
			}
		}

		/// <summary>
		/// Creates and positions child elements.
		/// </summary>
		/// <param name="oldElements">List of old child elements.</param>
		private void AddChildUIElements( UIElementsCollection oldElements )
		{
			UltraWeekView ultraWeekView = (UltraWeekView)this.Control;

			DayUIElement dayElem = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
			DateTime dt;

			if ( ultraWeekView.ViewStyleResolved == ViewStyle.Office2007 )
			{
				dt = dayElem.Date;
				// Office2007 hands all child layout to the shared day header helper and skips the
				// image and text layout below.
				ScheduleDrawUtility.PositionChildElementsOffice2007DayHeader( this, oldElements, dt, this.Owner, string.Empty );
				return;
			}
			
			// We are assuming the CurrentDayNumberSelectionAreaUIElement will position itself correctly.
			//
			Rectangle rectInsideBorders = this.RectInsideBorders;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRenderAndCursor;

			this.InitAppearance( ref appearance, ref flags );  

			ImageUIElement imageUIElement = null;
			Image image;
		
			if ( appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				image = (Image)appearance.Image;
				if ( null != image )
				{
					imageUIElement = new ImageUIElement( this, image );

					// The image element is added and aligned only when an image was resolved.
					base.ChildElements.Add( imageUIElement );

					ultraWeekView.AlignImageUIElement( imageUIElement, ultraWeekView.ConvertHAlignVAlignToContentAlignment( appearance.ImageHAlign, appearance.ImageVAlign ) );
				}
			}

			Font font = ultraWeekView.Font;
			Font newFont = null;
			if ( appearance.HasFontData )
			{
				newFont = appearance.CreateFont( font );
				if ( null != newFont )
					font = newFont;
			}

			Rectangle rect = rectInsideBorders;
			if ( null == imageUIElement )
			{
				rect = rectInsideBorders;
				// Bold or italic right-aligned text is moved 5 pixels in from the right edge. For
				// example, a 40 pixel wide header gives a 35 pixel text rect.
				if ( ( font.Bold || font.Italic ) && appearance.TextHAlign == HAlign.Right )
					rect = new Rectangle(rectInsideBorders.Left, rectInsideBorders.Top,
										 rectInsideBorders.Width - 5, rectInsideBorders.Height);
			}
			else
			{
				int left = rectInsideBorders.Left, 
					top = rectInsideBorders.Top,
					width = rectInsideBorders.Width,
					height = rectInsideBorders.Height;

				// The text rect gets narrower by the image width on the side where the image sits.
				// Centred images leave it unchanged.
				if ( appearance.ImageHAlign == HAlign.Left )
				{
					left += imageUIElement.Rect.Width;
					width -= imageUIElement.Rect.Width;
				}
				else if ( appearance.ImageHAlign == HAlign.Right )
				{
					width -= imageUIElement.Rect.Width;
				}
				
				rect = new Rectangle( left, top, width, height );
			}

			// See if we need to add CurrentDayNumberSelectionAreaUIElement as a child element.
			//
			if ( this.ShouldAddCurrentDayNumberSelectionAreaElement )
			{
				// Width is measured with dayElem, not with the font resolved above, so it may not
				// match the rendered text exactly.
				int displayStringWidth = ultraWeekView.MeasureString( this.displayString, dayElem ).Width;
				
				Rectangle rectCurrentDayNumRect = rect;
				rectCurrentDayNumRect.Width = displayStringWidth;
				
				// Adjust the horizontal position of the rect.
				//
				if ( appearance.TextHAlign == HAlign.Center )
					rectCurrentDayNumRect.X = rectInsideBorders.X + rectInsideBorders.Width / 2 - displayStringWidth / 2;
				else if ( appearance.TextHAlign == HAlign.Right )
					rectCurrentDayNumRect.X = rect.Right - displayStringWidth;

				// Reduce the height by the bottom border under the day header.
				//
				rectCurrentDayNumRect.Height -= 1;

				CurrentDayNumberSelectionAreaUIElement currentDayNumberSelectionAreaUIElement =
					UIElement.ExtractExistingElement( oldElements, typeof( CurrentDayNumberSelectionAreaUIElement ), true ) 
					as CurrentDayNumberSelectionAreaUIElement;

				if ( null == currentDayNumberSelectionAreaUIElement )
					currentDayNumberSelectionAreaUIElement = new CurrentDayNumberSelectionAreaUIElement( this, this.displayString );
				else
					currentDayNumberSelectionAreaUIElement.Initialize( this.displayString );

				currentDayNumberSelectionAreaUIElement.Rect = rectCurrentDayNumRect;
				base.ChildElements.Add( currentDayNumberSelectionAreaUIElement );
			}
			else
			{
				TextUIElement textUIElement = UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true ) 
					as TextUIElement;

				if ( null == textUIElement )
					textUIElement = new TextUIElement( this, this.displayString );
				else
					textUIElement.Text = this.displayString;

				textUIElement.Rect = rect;
				base.ChildElements.Add( textUIElement );
			}

			// The font made from the appearance is only needed for the measurements above, so it
			// is disposed here.
			if ( null != newFont )
				newFont.Dispose();
		}

		/// <summary>
		/// Internal method for initializing the AppearanceData inherited from Week appearance
		/// plus propagated overrides.
		/// </summary>
		/// <param name="appearance">Appearance data to initialize.</param>
		/// <param name="requestedProps">Properties that are requested from this element.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			DayUIElement dayElem = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
			
			UltraWeekView ultraWeekView = (UltraWeekView)this.Control;

			// Check for hot tracking and handle it here.
			//
			bool isHotTracking = this.IsHotTracking;

			bool isOffice2007 = ultraWeekView.ViewStyleResolved == ViewStyle.Office2007;

			// Selected appearance is skipped for Office2007, when HideSelection is on, or when the
			// owner is not active.
			if ( !isOffice2007 && !ultraWeekView.HideSelection && ultraWeekView.IsDateSelected( dayElem.Date )
				&& this.ShouldDrawSelection )
			{
				if ( this.ShouldAddCurrentDayNumberSelectionAreaElement )
				{
					// When the highlight child is present, this element takes its rendering props
					// from the normal header appearance. The highlight child draws the selected
					// look, so the header itself does not.
					AppearancePropFlags allPropFlags = AppearancePropFlags.AllRenderingRelated;
					AppearancePropFlags tempFlags = allPropFlags;
					tempFlags = tempFlags & requestedProps;
					ultraWeekView.ResolveDayHeaderAppearance( dayElem.Date, ref appearance, ref tempFlags, this.Owner, isHotTracking );
					// The rendering flags are cleared so the selected appearance below can only
					// fill in the props that are left.
					requestedProps = requestedProps & ~allPropFlags;
				}

				ultraWeekView.ResolveSelectedDayHeaderAppearance( dayElem.Date, ref appearance, ref requestedProps );

				// We always only care about the rendering related props.
				return;
			}

			ultraWeekView.ResolveDayHeaderAppearance( dayElem.Date, ref appearance, ref requestedProps, this.Owner, isHotTracking );
		}

		/// <summary>
		/// Returns an enumeration that specifies which sides to display 3D borders.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				Border3DSide borderSides = Border3DSide.Bottom;

				// In office2007 style, the element also draws the border sides of its parent.
				//
				bool isOffice2007 = this.UltraScheduleControlBase.ViewStyleResolved == ViewStyle.Office2007;
				if ( isOffice2007 )
				{
					UIElement parent = this.Parent;
					// Office2007 adds the parent's sides to Bottom; with no parent, all sides are
					// drawn.
					borderSides = null != parent ? borderSides | parent.BorderSides : Border3DSide.All;
				}

				return borderSides;
			}
		}

		/// <summary>
		/// Overridden. Returns the role for the current day label if date is today, otherwise the role for the
		/// week day label, so the appropriate styles are applied to the elements.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraScheduleControlBase usc = this.Control as UltraScheduleControlBase;
				UltraScheduleControlRoleBase scheduleControlRole = null != usc ? usc.ScheduleControlRole : null;
				
				DayUIElement dayUIElement = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
				// Compares the full DateTime, unlike the date-only checks elsewhere, so a date
				// with a time part does not count as today.
				bool isToday = null != dayUIElement && dayUIElement.Date == DateTime.Today;

				ScheduleControlBaseApplicationStylingRole role = isToday ? ScheduleControlBaseApplicationStylingRole.CurrentDayLabel : ScheduleControlBaseApplicationStylingRole.WeekDayLabel;
				// Throws if the control is not an UltraScheduleControlBase, because
				// scheduleControlRole is then null.
				return scheduleControlRole.GetRole( role );
			}
		}
	}
}
