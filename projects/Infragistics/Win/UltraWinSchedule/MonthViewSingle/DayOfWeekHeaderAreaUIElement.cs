using System;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// This element contains the header display of the days of the week which are visible.
	/// If more than 1 week is being displayed, the days of the week header will still be 
	/// displayed only once.
	/// </summary>
	public class DayOfWeekHeaderAreaUIElement : UIElement
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="DayOfWeekHeaderAreaUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent of this object.</param>
        public DayOfWeekHeaderAreaUIElement(UIElement parent) : base(parent) { }

		/// <summary>
		/// No background will be drawn because the day of the week header area is transparent.
		/// </summary>
        /// <param name="drawParams">The UIElementDrawParams.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams) { }

		/// <summary>
		/// Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Headers are rebuilt each time rather than reused; clearing first stops them from
			// piling up.
			if (this.childElementsCollection != null)
				this.childElementsCollection.Clear();

			this.AddDayOfWeekHeaderUIElements();
		}

		private void AddDayOfWeekHeaderUIElements()
		{
			UltraMonthViewSingle monthView = (UltraMonthViewSingle)this.Control;
			
			// determine the number of day of week headers to display.
            //
			int numberVisibleHeaders = monthView.GetNumberOfVisibleHeaders();

			if ( numberVisibleHeaders < 1 )
				return;

			Rectangle rect = this.RectInsideBorders;
			int height = rect.Height;

			// determine the first header to be displayed
			System.DayOfWeek day = monthView.GetFirstVisibleDayAsDateTime().DayOfWeek;
			Infragistics.Win.UltraWinSchedule.DayOfWeek dayAsDayOfWeek = monthView.CalendarInfo.DaysOfWeek[(Infragistics.Win.UltraWinSchedule.DayOfWeekEnum)day];
			// With no DaysOfWeek entry for the first visible day, no headers are created.
			if ( dayAsDayOfWeek == null )
				return;

			// BR15595
			// If WeekendDisplayStyle is set to Compressed and the first visible day is Saturday or Sunday,
			// one would have passed through the GetSubcontrolSize method if the Saturday and Sunday
			// day of week headers were displayed. So we need to get the first
			// non-compressed day to match the Saturday or Sunday.
			//
			if ( monthView.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Compressed )
			{
				if ( dayAsDayOfWeek.DayOfTheWeek == DayOfWeekEnum.Saturday || dayAsDayOfWeek.DayOfTheWeek == DayOfWeekEnum.Sunday )
				{
					// When weekends are compressed and the first day is Saturday or Sunday, the
					// first visible day from Monday on is used instead. The loop stops at the
					// first visible one; if none is found, the last day checked is kept.
					for ( int i = 1; i < 7; i++ )
					{
						dayAsDayOfWeek = monthView.CalendarInfo.DaysOfWeek[(Infragistics.Win.UltraWinSchedule.DayOfWeekEnum)i];
						if ( monthView.IsDayOfWeekVisible( dayAsDayOfWeek ) )
							break;
					}
				}
			}

			int left = rect.Left;
			int totalVisibleHeaders = numberVisibleHeaders;

			//************************************************************************
			//  WeekDisplayMode related code START...
			//************************************************************************
			int firstHeader = 0, lastHeader = 0;
			
			// This narrows the range of indexes to place for FirstHalf or SecondHalf mode.
			// numberVisibleHeaders becomes the count in that half, and that count sets the width.
			GetVisibleHeaderInfo( monthView.WeekDisplayMode, ref numberVisibleHeaders, out firstHeader, out lastHeader);
			
			//************************************************************************
			//  WeekDisplayMode related code END
			//************************************************************************


			// Use the width of the week headers and buttons, etc. rather than 5%
			// of the area width. This way, the day of week headers will line up
			// nicely on top of the day borders.
			//
			int weekHeaderWidth			= monthView.GetPreWeekAreaWidth();
			int rectWidth				= rect.Width - weekHeaderWidth;
			// Multiplying by ten and dividing by ten again still gives the integer quotient. For
			// example, 700 / 7 = 100, and 705 * 10 / 7 = 1007, then / 10 = 100.
			int width					= rectWidth * 10 / numberVisibleHeaders;
			width						/= 10;

			// The remainder starts at the full width, including the pre-week area, so the last
			// header also absorbs any width lost to rounding.
			int widthRemainingToBeAllocated = rect.Width;

			for ( int i = 0; i < totalVisibleHeaders; i++ )
			{
				//************************************************************************
				//  WeekDisplayMode related code START...
				//************************************************************************
				if ( i >= firstHeader && i <= lastHeader )
				{
					if(i == lastHeader)
					{
						// The last header takes all the remaining width, so the headers always
						// fill the area exactly.
						width = widthRemainingToBeAllocated;
					}
					//************************************************************************
					//  WeekDisplayMode related code END
					//************************************************************************

					// create the element which contains a singe day of week string
					DayOfWeekHeaderUIElement dayOfWeekUI = new DayOfWeekHeaderUIElement( this, ref dayAsDayOfWeek, i );

					// For the first header of the visible headers, set the
					// width of the header larger to match the button header.
					//
					Rectangle dayOfWeekRect = new Rectangle( left, rect.Top, 
						( i == firstHeader ) ? width + weekHeaderWidth: width , height );

					dayOfWeekUI.Rect = dayOfWeekRect;

					// add the element to the collection
					this.ChildElements.Add( dayOfWeekUI );

					// get the left edge where the next header will be positioned
					left += dayOfWeekRect.Width;

					widthRemainingToBeAllocated -= dayOfWeekRect.Width;
				}

				// get the next visible day of week
				dayAsDayOfWeek = monthView.GetNextVisibleDay( dayAsDayOfWeek.DayOfTheWeek );

				// handle the compressed weekend display style by skipping right passed Sunday
				// for display
				if ( monthView.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Compressed &&
					dayAsDayOfWeek.DayOfTheWeek == DayOfWeekEnum.Sunday )
					dayAsDayOfWeek = monthView.GetNextVisibleDay( dayAsDayOfWeek.DayOfTheWeek );
			}
		}

		#region CanMergeAdjacentBorders

		// This method returns true if the adjacent borders can be merged. This only occurs
		// if the border style is dashed, dotted or solid.
		internal bool CanMergeAdjacentBorders()
		{
			UltraMonthViewSingle month = (UltraMonthViewSingle)this.Control;

			UIElementBorderStyle dayOfWeekHeaderBorderStyle = month.BorderStyleDayOfWeekHeaderResolved;

			// Only line styles can share a single edge between neighbours; 3D and other styles
			// keep all their sides.
			if ( dayOfWeekHeaderBorderStyle == UIElementBorderStyle.Dashed			||
				 dayOfWeekHeaderBorderStyle == UIElementBorderStyle.Dotted			||
				 dayOfWeekHeaderBorderStyle == UIElementBorderStyle.Solid)
				return true;

            return false;
		}

		#endregion CanMergeAdjacentBorders
		#region GetVisibleHeaderInfo

		/// <summary>
		/// Determines the indexes of the header cells given the value of WeekDisplayMode.
		/// AllVisibleDays - the first and last indexes span all the visible headers.
		/// FirstHalf and SecondHalf - the headers are limited to the first or the second
		/// half of the visible headers.
		/// </summary>
		/// <param name="weekDisplayMode"></param>
		/// <param name="numVisibleHeaders"></param>
		/// <param name="firstHeader"></param>
		/// <param name="lastHeader"></param>
		internal static void GetVisibleHeaderInfo(WeekDisplayMode weekDisplayMode, ref int numVisibleHeaders, out int firstHeader, out int lastHeader)
		{
			firstHeader = 0;
			lastHeader = numVisibleHeaders -1;

			//************************************************************************
			//  WeekDisplayMode related code STARTS...
			//  FirstHalf, SecondHalf, or AllVisibleDays
			//************************************************************************
			if(numVisibleHeaders > 1)
			{
				switch (weekDisplayMode)
				{
					case WeekDisplayMode.FirstHalf:
						// firstHeader is always column 0 for FirstHalf
						firstHeader = 0;
						// For odd counts the first half gets the smaller part. For example, 7
						// headers give 0 to 2 for FirstHalf and 3 to 6 for SecondHalf.
						lastHeader = (numVisibleHeaders / 2) - 1;

						// reset the numvisibleheaders to the number indicated by the half
						numVisibleHeaders = lastHeader - firstHeader + 1;
						break;

					case WeekDisplayMode.SecondHalf:
						firstHeader = numVisibleHeaders / 2;
						lastHeader = numVisibleHeaders-1;

						// reset the numvisibleheaders to the number indicated by the half
						numVisibleHeaders = lastHeader - firstHeader + 1;						
						break;
				}
			}
			//************************************************************************
			//  WeekDisplayMode related code ENDS
			//************************************************************************
		}

		#endregion GetVisibleHeaderInfo
	}
}
