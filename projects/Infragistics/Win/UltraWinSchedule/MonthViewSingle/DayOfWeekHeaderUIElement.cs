using System;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// Summary description for DayOfWeekHeaderUIElement.
	/// </summary>
	public class DayOfWeekHeaderUIElement : UIElement
	{
        DayOfWeek dayOfWeek;
		int visiblePosition = -1;

		/// <summary>
        /// Initializes a new instance of the <see cref="DayOfWeekHeaderUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element.</param>
        public DayOfWeekHeaderUIElement(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DayOfWeekHeaderUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent of this object.</param>
		/// <param name="dayOfWeek">The day of the week to be rendered.</param>
		/// <param name="visiblePosition">The visible position of this header.</param>
		public DayOfWeekHeaderUIElement(UIElement parent, ref Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek, int visiblePosition) : base(parent)
		{
			this.dayOfWeek = dayOfWeek;
			this.visiblePosition  = visiblePosition;

			// use the enabled flag to indicate whether the day of week can be
			// clicked. If it is disabled, remove
			if ( !this.dayOfWeek.Enabled )
				this.Enabled = false;
		}
		/// <summary>
		/// The visible position int.
		/// </summary>
		public int VisiblePosition
		{
			get
			{
				return this.visiblePosition;
			}
		}

		/// <summary>
		/// The day of the week.
		/// </summary>
		public DayOfWeek DayOfWeek{ get{ return this.dayOfWeek; } }

		/// <summary>
		/// Called when the element is clicked. Fires DayOfWeekHeaderClicked event.
		/// </summary>
		protected override void OnClick()
		{
			// create the DayOfWeekHeaderClickedEventArgs
			UltraMonthViewSingle monthView = (UltraMonthViewSingle)this.Control;
			DayOfWeekHeaderClickedEventArgs e = new DayOfWeekHeaderClickedEventArgs(monthView, this.DayOfWeek);
			// A click raises DayOfWeekHeaderClicked on the month view with this header's day of
			// week.
			monthView.OnDayOfWeekHeaderClicked( e );
		}
		#region BorderSides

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
				if ( this.BorderStyle == UIElementBorderStyle.None )
					return (Border3DSide)0;

				// override this functionality...
				return this.GetBorderSides();
			}
		}

		#endregion BorderSides
		#region BorderStyle

        /// <summary>
        /// Gets border style of this UIElement.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraMonthViewSingle monthcontrol = (UltraMonthViewSingle)this.Control;
				return monthcontrol.BorderStyleDayOfWeekHeaderResolved;
			}
		}

		#endregion BorderStyle
		#region DrawBorders

		/// <summary>
		/// Draws borders.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// use base unless this is a solid bordered Office2007 header after the first one
			UltraMonthViewSingle control = this.Control as UltraMonthViewSingle;
			// Office2007 solid headers after the first draw only a left separator line, starting
			// one pixel below the top.
			if (this.visiblePosition > 0
				&& control.ViewStyleResolved == ViewStyle.Office2007
				&& this.BorderStyle == UIElementBorderStyle.Solid
				)
			{
			    // have to do it outselfs.
				Color color = drawParams.AppearanceData.BorderColor;
				Pen pen = drawParams.GetPen( DrawCache.PenType.LineColor, color );
				Rectangle rect = this.Rect;
				Point p1 = new Point(rect.Left, rect.Top + 1);
				Point p2 = new Point(rect.Left, rect.Bottom);
                drawParams.Graphics.DrawLine( pen, p1, p2);
			}
			else
				base.DrawBorders( ref drawParams );
		}

		#endregion DrawBorders
		#region ClipChildren

		/// <summary>
		/// Returns true. Indicates whether this UIElement clips it's child elements.
		/// </summary>
		protected override bool ClipChildren{ get{ return true; } }

		#endregion ClipChildren
		#region PositionChildElements

		/// <summary>
		/// Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// so we don't just keep adding them, get rid of the previous
			// collection first
			if (this.childElementsCollection != null)
				this.childElementsCollection.Clear();
                
			UltraMonthViewSingle monthControl = (UltraMonthViewSingle)this.Control;
			AppearanceData resolvedAppearance = new AppearanceData();
			AppearancePropFlags requestedPropFlags = 0;
			// All rendering props are resolved, but only the image is used here; the text element
			// resolves its own appearance.
			requestedPropFlags = AppearancePropFlags.AllRenderingProps;

			monthControl.ResolveDayOfWeekHeaderAppearance( ref this.dayOfWeek, ref resolvedAppearance, ref requestedPropFlags, this.Owner );

			// allocate rectangle for the image
			if ( resolvedAppearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				ImageUIElement imageElement = null;
				Image image = (Image)resolvedAppearance.Image;
				if ( image != null )
				{
					imageElement = new ImageUIElement( this, image );

					this.ChildElements.Add ( imageElement );

					monthControl.AlignImageUIElement( imageElement, monthControl.ConvertHAlignVAlignToContentAlignment( resolvedAppearance.ImageHAlign, resolvedAppearance.ImageVAlign ) );
				}
			}

			// BR19500
			// If weekheadersvisible is set to true, and this is the first header, adjust
			// the text rect so that this day of week header only covers the area for the
			// days and none of the week buttons
			//
			TextUIElement text = new TextUIElement( this, this.GetDisplayString() );
			this.ChildElements.Add( text );

			Rectangle firstTextRect = this.RectInsideBorders;

			// The first header's rectangle was widened over the week headers, so its text is moved
			// back to start over the first day column.
			if ( monthControl.WeekHeadersVisibleResolved && this.visiblePosition == 0 )
			{
				int weekButtonWidth	= monthControl.GetPreWeekAreaWidth();
				firstTextRect.X		+= weekButtonWidth;
				firstTextRect.Width -= weekButtonWidth;
			}

			text.Rect = firstTextRect;
		}

		#endregion PositionChildElements
		#region InitAppearance

		/// <summary>
		/// Initializes appearance if resolvedProps. Called by ResolveAppearance.
		/// </summary>
		/// <param name="appearance">Appearance to initialize.</param>
		/// <param name="requestedProps">Resolution order to use.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraMonthViewSingle monthControl = (UltraMonthViewSingle)this.Control;
			monthControl.ResolveDayOfWeekHeaderAppearance( ref this.dayOfWeek, ref appearance, ref requestedProps, this.Owner );
		}
		#endregion InitAppearance
		#region GetDisplayString
		private string GetDisplayString()
		{
			UltraMonthViewSingle monthView = (UltraMonthViewSingle)this.Control;
			DayDisplayStyleEnum dayOfWeekHeaderDisplayStyle = monthView.DayOfWeekHeaderDisplayStyle;

			return this.GetDisplayString( dayOfWeekHeaderDisplayStyle, true );
		}

		private string GetDisplayString(DayDisplayStyleEnum dayOfWeekHeaderDisplayStyle, bool useShortDescriptionsForCompressedDays )
		{
			UltraMonthViewSingle monthListControl = (UltraMonthViewSingle)this.Control;
			// BR15595
			// If WeekendDisplayStyle is set to Compressed and this day of week is Saturday, conbine the
			// Saturday and Sunday day of week descriptions
			if ( monthListControl.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Compressed && 
				this.dayOfWeek.DayOfTheWeek == DayOfWeekEnum.Saturday )
			{
				// In compressed weekend mode the Saturday header always shows the combined weekend
				// string, whatever the display style.
				return this.GetCompressedDisplayString( useShortDescriptionsForCompressedDays );
			}

			// If Day of the week header display style is default, compare the width of the
			// widest visible day of week description with the area available for each header.
			// Use the long descriptions if they fit, else the short descriptions if they fit,
			// else the first character of the long description.
			//
			if ( dayOfWeekHeaderDisplayStyle == DayDisplayStyleEnum.Default )
			{
				AppearanceData resolvedAppearance = new AppearanceData();
				AppearancePropFlags requestedPropFlags = 0;
				requestedPropFlags = AppearancePropFlags.FontData;

				monthListControl.ResolveDayOfWeekHeaderAppearance( ref this.dayOfWeek, ref resolvedAppearance, 
					ref requestedPropFlags, this.Owner );

				Font font = monthListControl.Font;
				Font itemFont = null;
				if ( resolvedAppearance.HasFontData )
				{
					// Create a new font from this appearances font data and
					// pass that in to the GetWidthOfWidestDayOfWeek call.
					// We don't want to use this appearance on the actual
					// text as the resole appearance for the text occurs 
					// in the TextUIElement.
					itemFont = resolvedAppearance.CreateFont( font );
					if ( itemFont != null )
						font = itemFont;
				}

			    int numVisibleHeaders = monthListControl.GetNumberOfVisibleHeaders();
			    int weekButtonWidth = monthListControl.GetPreWeekAreaWidth();
			    // The available width is the area minus the pre-week width, divided by the number
			    // of visible headers, without the half-mode reduction. A zero header count would
			    // divide by zero.
			    int availableAreaWidth = ( this.Parent.RectInsideBorders.Width - weekButtonWidth ) / numVisibleHeaders;

                // The widest visible name decides, so all headers shorten together and never mix
                // long and short forms.
                if ( this.GetWidthOfWidestDayOfWeek( font, false ) < availableAreaWidth )
				{
					if ( itemFont != null )
						itemFont.Dispose();

                    return this.dayOfWeek.LongDescriptionResolved;
				}
			    if ( this.GetWidthOfWidestDayOfWeek( font, true ) < availableAreaWidth )
				{
					if ( itemFont != null )
						itemFont.Dispose();

                    return this.dayOfWeek.ShortDescriptionResolved;
				}

				if ( itemFont != null )
					itemFont.Dispose();

			    // The fallback is the first letter of the long name; an empty long name would
			    // throw here.
			    return this.dayOfWeek.LongDescriptionResolved.Substring( 0, 1 );
			}
			else if ( dayOfWeekHeaderDisplayStyle == DayDisplayStyleEnum.Full )
			{
				return this.dayOfWeek.LongDescriptionResolved;
			}
			else if (dayOfWeekHeaderDisplayStyle == DayDisplayStyleEnum.Medium )
			{
				return this.dayOfWeek.ShortDescriptionResolved;
			}
			else if ( dayOfWeekHeaderDisplayStyle == DayDisplayStyleEnum.Short )
			{
				// Short style takes the first letter of the short name, which is different from
				// the Default fallback.
				return this.dayOfWeek.ShortDescriptionResolved.Substring( 0, 1 );
			}

			// Any other display style gives an empty header.
			return "";
		}
		#endregion GetDisplayString
		#region GetCompressedDisplayString

		private string GetCompressedDisplayString()
		{
			return this.GetCompressedDisplayString(true);
		}

		//  BR05735
		//  Added bool to state whether to use short descriptions for the 
		//  compressed item.
		//
		/// <summary>
		/// Concatenates the day header names for Saturday and Sunday (in that order)
		/// and returns a string for display in the Saturday column.
		/// </summary>
		/// <param name="useShortDescriptionsForCompressedDays"></param>
		/// <returns></returns>
		private string GetCompressedDisplayString(bool useShortDescriptionsForCompressedDays)
		{
			UltraMonthViewSingle monthView = (UltraMonthViewSingle)this.Control;

			// BR05735
			// If WeekendDisplayStyle is set to Compressed and this day of week is Saturday, conbine the
			// Saturday and Sunday day of week descriptions
			if ( monthView.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Compressed && 
					this.dayOfWeek.DayOfTheWeek == DayOfWeekEnum.Saturday )
			{
				string saturdaySunday;
				// The weekend string is Saturday then Sunday joined by "/". For example, "Sat" and
				// "Sun" become "Sat/Sun".
				saturdaySunday = useShortDescriptionsForCompressedDays ? monthView.CalendarInfo.DaysOfWeek[DayOfWeekEnum.Saturday].ShortDescriptionResolved : monthView.CalendarInfo.DaysOfWeek[DayOfWeekEnum.Saturday].LongDescriptionResolved;
				saturdaySunday += "/";
				saturdaySunday += useShortDescriptionsForCompressedDays ? monthView.CalendarInfo.DaysOfWeek[DayOfWeekEnum.Sunday].ShortDescriptionResolved : monthView.CalendarInfo.DaysOfWeek[DayOfWeekEnum.Sunday].LongDescriptionResolved;

				return saturdaySunday;
			}

			// Outside compressed mode, or for a day other than Saturday, the string is empty.
			return "";
		}

		#endregion GetCompressedDisplayString
		#region GetWidthOfWidestDayOfWeek

		private int GetWidthOfWidestDayOfWeek(Font font, bool shortDesc)
		{
			UltraMonthViewSingle monthView = (UltraMonthViewSingle)this.Control;
			Graphics graphics = monthView.GetCachedGraphics();

			int widthSoFar = 0;
			for(int i=0; i<7; i++)
			{
				// BR15595
				// Ignore days of the week that are not visible
				DayOfWeek day = monthView.CalendarInfo.DaysOfWeek[(DayOfWeekEnum)i];
				// Only visible days count, so hidden days never force shorter names.
				if ( day != null && monthView.IsDayOfWeekVisible(day) )
				{
					string dayOfWeek;
					dayOfWeek = shortDesc ? day.ShortDescriptionResolved : day.LongDescriptionResolved;

					int measureStringWidth = monthView.MeasureString( dayOfWeek,
						day).Width;

					if (measureStringWidth > widthSoFar)
						widthSoFar = monthView.MeasureString( dayOfWeek,
							day).Width;
				}
			}

			// The cached graphics is released before returning; this method never uses it
			// directly.
			monthView.ReleaseCachedGraphics( graphics );
			return widthSoFar;
		}

		#endregion GetWidthOfWidestDayOfWeek
		#region GetBorderSides

		// NAS 5.2 Extended Style Properties
		// Added GetBorderSides method so we can take into acount merging of adjacent
		// borders when deciding which sides need to be drawn.
		// 
		private Border3DSide GetBorderSides( )
		{
			UltraMonthViewSingle monthView = (UltraMonthViewSingle)this.Control;

			DayOfWeekHeaderAreaUIElement parent = (DayOfWeekHeaderAreaUIElement)this.Parent;

			Border3DSide retVal = Border3DSide.All;

			// Borders that cannot be merged are drawn on all sides.
			if ( ! parent.CanMergeAdjacentBorders( ) )
				return retVal;

			// If the view style is Office2007, then the first draws no border and
			// all the others just draw the left one.
			if(ViewStyle.Office2007 == monthView.ViewStyleResolved)
			{
				// In Office2007 the first header draws no border at all; the other headers draw
				// only a left edge, which DrawBorders draws itself.
				if ( this.visiblePosition == 0 )
					retVal = 0;
				else
					retVal = Border3DSide.Left;
			}
			else
			{
				// the first header drops its left border, and the right border
				// is never drawn since the adjacent header draws it
				if ( this.visiblePosition == 0 
					&& monthView.BorderStyle != UIElementBorderStyle.None )
					retVal &= ~Border3DSide.Left;

				// The right edge is always dropped, because the next header's left edge covers it.
				retVal &= ~Border3DSide.Right;

				if ( monthView.BorderStyle != UIElementBorderStyle.None )
					retVal &= ~Border3DSide.Top;
			}

			return retVal;
		}

		#endregion // GetBorderSides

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

				ScheduleControlBaseApplicationStylingRole applicationStylingRole = ScheduleControlBaseApplicationStylingRole.ScheduleDayOfWeekHeader;
				// Assumes a schedule control with a role; if there is none, scheduleControlRole is
				// null here.
				return scheduleControlRole.GetRole(applicationStylingRole);
			}
		}

		#endregion //UIRole

		#region Owner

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

		#endregion Owner
	}
}
