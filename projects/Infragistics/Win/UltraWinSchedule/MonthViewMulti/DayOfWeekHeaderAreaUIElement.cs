using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    /// <summary>
    /// Displays the portion of the month view for the day of week header area.
    /// </summary>
    public class DayOfWeekHeaderAreaUIElement : UIElement
    {
        /// <summary>
        /// Holds a reference to the MonthViewMulti control
        /// </summary>
        private UltraMonthViewMultiBase monthViewMulti = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The UIElement that is the parent of this UIElement</param>
        public DayOfWeekHeaderAreaUIElement( UIElement parent ) : base( parent )
        {
            monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
        }

        /// <summary>
        /// Positions the child elements of this element
        /// </summary>
        protected override void PositionChildElements()
        {
            // Existing headers are kept aside and the collection cleared, so headers can be
            // extracted and reused by type.
            UIElementsCollection nochildern = this.ChildElements;

			this.childElementsCollection = null;

            DaysOfWeekCollection daysOfWeek	= this.monthViewMulti.CalendarInfo.DaysOfWeek;

            DayOfWeek currentDayOfWeek = monthViewMulti.GetFirstVisibleDay();

            if (currentDayOfWeek == null)
                return;

            DayOfWeek	firstVisibleDay		= currentDayOfWeek;

            UltraMonthViewMultiBase.MetricInfo _MVMetricInfo = this.monthViewMulti.MonthSizeInfo;
            Size						daySize				= _MVMetricInfo.DaySize;
            Rectangle					elementRect			= this.RectInsideBorders;
            Rectangle					childElementRect	= elementRect; 
            // Headers take the area's height, not the day cell height.
            daySize.Height									= childElementRect.Height;
            bool						weekNumbersVisible	= _MVMetricInfo.ShowWeekNumberArea && monthViewMulti.WeekNumbersVisible;
            Size						headerAreaSize;
            if(_MVMetricInfo.ShowWeekNumberArea)
            {
                headerAreaSize					= _MVMetricInfo.WeekNumberSize;
                if(weekNumbersVisible)
                {
                    // Shifts by one pixel less than the week number width so the first header's
                    // border overlaps the week number column's border.
                    childElementRect.X				+= headerAreaSize.Width - 1; //border overlap
                }
                else
                {
                    childElementRect.X				+= headerAreaSize.Width;
                }						
            }

            int count = 0;
            do
            {

                DayOfWeekHeaderUIElement dayHeaderElement	= (DayOfWeekHeaderUIElement)UIElement.ExtractExistingElement(nochildern,typeof(DayOfWeekHeaderUIElement),true);
                if( dayHeaderElement == null)
                {
                    dayHeaderElement					= new DayOfWeekHeaderUIElement( this, currentDayOfWeek );
                }
                else
                {
                    dayHeaderElement.Reset(currentDayOfWeek);
                }


                currentDayOfWeek					= monthViewMulti.GetNextVisibleDay(currentDayOfWeek.DayOfTheWeek);

                // The last visible column is clipped to the area, so it cannot extend past the
                // right edge when week numbers are shown.
                if(currentDayOfWeek == firstVisibleDay && _MVMetricInfo.ShowWeekNumberArea && monthViewMulti.WeekNumbersVisible)
                {
                    dayHeaderElement.Rect				= new Rectangle(childElementRect.Location,Rectangle.Intersect(childElementRect,elementRect).Size);
                }
                else if(count == 0 && weekNumbersVisible == true)
                {
                    dayHeaderElement.Rect				= new Rectangle(childElementRect.Location.X,
                        childElementRect.Location.Y,daySize.Width + 1,daySize.Height);
                }
                else
                {
                    dayHeaderElement.Rect				= new Rectangle(childElementRect.Location,daySize);
                }

                this.ChildElements.Add( dayHeaderElement );

                childElementRect.X += daySize.Width;

                if(count == 0)
                {
                    if(weekNumbersVisible)
                    {
                        // Matches the extra pixel given to the first header, so later headers stay
                        // aligned with the day columns below. Example: width 20 gives the first
                        // header 21 and the next header starts 21 further right.
                        childElementRect.X += 1; //border space
                    }
                }

                count++;

            } while(currentDayOfWeek != firstVisibleDay);
        }

        /// <summary>
        /// Draws the background color of the element
        /// </summary>
        /// <param name="drawParams">The parameters used to resolve the appearance and the rectangle with which to draw</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // We don't want to draw the dow backcolor, as this will paint it over its child elements (which have their own backcolor)
        }
    }
}
