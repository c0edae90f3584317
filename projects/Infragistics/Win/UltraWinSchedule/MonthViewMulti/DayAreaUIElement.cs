using System;
using System.Drawing;
namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    /// <summary>
    /// Displays the portion of the month view for the customizable days area, where the days of the month are displayed. 
    /// </summary>
    public class DayAreaUIElement : UIElement
    {
        /// <summary>
        /// Index into the visible month's Weeks array; 0 means the first week, which may hold
        /// leading days of the previous month.
        /// </summary>
        private int							visibleWeekNumber;
        private UltraMonthViewMultiBase		monthViewMulti;
        private static readonly long		TicksMaxValue;

        /// <summary>
        /// Caches the date-only ticks of DateTime.MaxValue so the day loop can stop before
        /// AddDays(1) would throw past the last representable date.
        /// </summary>
        static DayAreaUIElement()
        {
            TicksMaxValue = DateTime.MaxValue.Date.Ticks;
        }

        /// <summary>
        /// Initializes a new instance of the element.
        /// </summary>
        /// <param name="parent">The UIElement that is the parent of this UIElement.</param>
        /// <param name="visibleWeekNumber">Index of this week in the visible month's <see cref="VisibleMonth.Weeks"/> collection.</param>
        public DayAreaUIElement(UIElement parent,int visibleWeekNumber) : base(parent)
        {
            this.visibleWeekNumber	= visibleWeekNumber;
            this.monthViewMulti		= (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
        }

        /// <summary>
        /// Lets a recycled element be reused for another week without reconstructing it; the
        /// control reference set in the constructor is kept.
        /// </summary>
        internal void Reset(int visibleWeekNumber)
        {
            this.visibleWeekNumber	= visibleWeekNumber;
        }

        private VisibleMonth VisibleMonth
        {
            get
            {
                return this.GetContext(typeof(VisibleMonth),true) as VisibleMonth;
            }
        }
        private Week Week
        {
            get
            {
                return ((WeekUIElement)this.GetAncestor(typeof(WeekUIElement))).Week;
            }
        }

        /// <summary>
        /// Positions the child elements of this element.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Old children are held aside and the collection cleared, so matching elements can be
            // pulled back out and reused instead of reallocated.
            UIElementsCollection existingElements		= this.ChildElements;
			this.childElementsCollection				= null;
			
            VisibleMonth	visibleMonth			= this.VisibleMonth;
            // A week index outside the Weeks array leaves the element with no children rather than
            // throwing.
            if(this.visibleWeekNumber > visibleMonth.Weeks.GetUpperBound(0) ||
				this.visibleWeekNumber < visibleMonth.Weeks.GetLowerBound(0))
            {
                return;
            }
            // Declarations
            //
            UltraMonthViewMultiBase		monthViewMulti		= (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
            UltraCalendarInfo		calendarInfo		= monthViewMulti.CalendarInfo;
			
			Rectangle				elementsRect	= this.RectInsideBorders;
			Week					week			= this.Week;
			DateTime				currentDate		= week.FirstDate;
			Size					daySize			= monthViewMulti.MonthSizeInfo.DaySize;
			int						visibleMonthNumber		= visibleMonth.Month.MonthNumber;
			// Leading and trailing month numbers start equal to the visible month, so by default
			// only that month's days get real day cells.
			int						leadingMonthNumber		= visibleMonthNumber;
			int						trailingMonthNumber		= visibleMonthNumber;
			if(this.visibleWeekNumber == 0 && visibleMonth.ShowsLeadingDays) // this is the first week of this visible month
			{
				// In the first week with leading days shown, the accepted month becomes the month
				// of the week's first date, so days before the 1st get real cells.
				visibleMonthNumber		= currentDate.Month;
			}
			else if(visibleMonth.ShowsTrailingDays)
			{
				// Wraps December to January, so trailing days of a December view are accepted as
				// month 1.
				++trailingMonthNumber;
				if(trailingMonthNumber > 12)
					trailingMonthNumber = 1;
			}

            DayOfWeek currentDayOfWeek = monthViewMulti.GetFirstVisibleDay();

            // With no visible day of week there are no columns to lay out, so the row stays empty.
            if (currentDayOfWeek == null)
                return;

            DayOfWeek				firstVisibleDay		= currentDayOfWeek;

            int daysElementCount = 0;

			// Loop through each visible day of the week.
			//
			do
			{
				// skip to the next day in the right day of the week column.
				while( (int)currentDate.DayOfWeek != (int)currentDayOfWeek.DayOfTheWeek )
				{
					// Stops before AddDays(1) would go past the last representable date and throw.
					if(currentDate.Ticks >= TicksMaxValue)
						return;

					currentDate = currentDate.AddDays(1);
				}
				
				// Dates in an accepted month get a real day cell; others become a placeholder, or
				// nothing at all when placeholders are hidden.
				if( currentDate.Month == visibleMonthNumber || 
					currentDate.Month == trailingMonthNumber ||
					currentDate.Month == leadingMonthNumber ) // is the current day within the range of the current month.
				{
					// create an instance of DayUIElementBase to represent the day
					//
					DayUIElement dayElement		= (DayUIElement)UIElement.ExtractExistingElement(existingElements,typeof(DayUIElement),true );
                    if (dayElement == null)
                    {
                        dayElement = new DayUIElement(this, currentDate, this.visibleWeekNumber);
                    }
                    else
                    {
                        dayElement.Reset(currentDate, visibleWeekNumber);
                    }

					// When the 1st is not in the first visible column and no placeholder or
					// leading day sits to its left, the cell is widened one pixel left so its left
					// border is still drawn with partial day borders.
					if(	visibleWeekNumber == 0 
						&& currentDate.Day == 1 
						&& !monthViewMulti.PlaceHoldersVisible 
						&& visibleMonth.ShowsLeadingDays == false 
						&& currentDate.DayOfWeek != monthViewMulti.MonthSizeInfo.FirstVisibleDayOfWeek
						&& monthViewMulti.MonthSizeInfo.IsPartialDayBorder)
					{
						dayElement.Rect			= new Rectangle(elementsRect.Location.X - 1,elementsRect.Location.Y,
							daySize.Width + 1,elementsRect.Height);
					}
					else
					{
						dayElement.Rect			= new Rectangle(elementsRect.Location.X,elementsRect.Location.Y,
							daySize.Width,elementsRect.Height);
					}
					this.ChildElements.Add(dayElement);
				}
				else if (monthViewMulti.PlaceHoldersVisible)
				{
					// create an instance of DayPlaceHolderUIElement to represent the day
					//
					DayPlaceHolderUIElement dayElement		= (DayPlaceHolderUIElement)UIElement.ExtractExistingElement(existingElements,typeof(DayPlaceHolderUIElement),true );
                    if (dayElement == null)
                    {
                        dayElement = new DayPlaceHolderUIElement(this, daysElementCount, this.visibleWeekNumber);
                    }
                    else
                    {
                        dayElement.Reset(daysElementCount, this.visibleWeekNumber);
                    }

					dayElement.Rect			= new Rectangle(elementsRect.Location.X,elementsRect.Location.Y,
						daySize.Width,elementsRect.Height);
	
					this.ChildElements.Add(dayElement);
				}
				// Counts every column, including skipped ones, so placeholders receive their
				// column index.
				++daysElementCount;
				// Move the rect into where the next day element should go.
				//
				elementsRect.X += daySize.Width;
				if(currentDate.Ticks >= TicksMaxValue)
					break;
				
				currentDate = currentDate.AddDays(1);
                currentDayOfWeek = monthViewMulti.GetNextVisibleDay(currentDayOfWeek.DayOfTheWeek);

                // Ends the row once all visible weekdays have wrapped back to the first, even if
                // dates remain in the week.
                if (currentDayOfWeek == firstVisibleDay)
                    break;

            } while (currentDate <= week.LastDate);  // Is the current day still within the week?

        }

        /// <summary>
        /// The item of data represented by this item. 
        /// </summary>
        public override Infragistics.Shared.ISelectableItem SelectableItem
        {
            get
            {
                Day day	= null;

                VisibleMonth	visibleMonth	= this.VisibleMonth;

                // For the first week this resolves to the first date shown: the week's first date
                // when leading days appear, otherwise the 1st of the month. Later weeks use the
                // last date shown.
                if(this.visibleWeekNumber == 0)
                {
                    if(visibleMonth.ShowsLeadingDays == true)
                    {
                        day	= monthViewMulti.CalendarInfo.GetDay(this.Week.FirstDate,true);
                    }
                    else
                    {
                        System.DateTime firstDayThisMonth	= new System.DateTime(visibleMonth.Month.Year.YearNumber,visibleMonth.Month.MonthNumber,1);

                        day	= monthViewMulti.CalendarInfo.GetDay(firstDayThisMonth,true);
                    }
                }
                else if(visibleMonth.ShowsTrailingDays)
                {
                    day	= monthViewMulti.CalendarInfo.GetDay(this.Week.LastDate,true);
                }
                else
                {
                    System.DateTime lastDayThisMonth	= new System.DateTime(visibleMonth.Month.Year.YearNumber,visibleMonth.Month.MonthNumber,visibleMonth.Month.DaysInMonth);

                    day	= monthViewMulti.CalendarInfo.GetDay(lastDayThisMonth,true);
                }

                UltraScheduleControlBase ultraSchedule	= this.Control as UltraScheduleControlBase;

                // Returns the day's alternate selectable item when the control uses alternate
                // selected date ranges; this dereferences the day directly.
                if(ultraSchedule != null && ultraSchedule.UseAlternateSelectedDateRanges == true)
                {
                    return day.AlternateSelectableItem;
                }

                return day;
            }
        }

        /// <summary>
        /// Draws the background color of the element. 
        /// </summary>
        /// <param name="drawParams">The parameters used to resolve the appearance and the rectangle with which to draw</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // We don't want to draw the DayArea's backcolor, as this will paint it over its child elements
        }
    }
}
