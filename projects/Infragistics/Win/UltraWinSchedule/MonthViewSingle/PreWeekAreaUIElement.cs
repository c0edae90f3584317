using System;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
    /// A <see cref="UIElement"/> that displays the Week Header where the Week Numbers will be displayed
	/// </summary>
    public class PreWeekAreaUIElement : UIElement
	{
		#region Constructor

		/// <summary>
        /// Initializes a new instance of the <see cref="PreWeekAreaUIElement"/> class.
		/// </summary>
		/// <param name="parent" type="UIElement">The parent <see cref="UIElement"/></param>
        public PreWeekAreaUIElement( UIElement parent ) : base( parent )
		{
		}
		#endregion // Constructor

        #region DrawBackColor
        
        /// <summary>
        /// Overridden to not draw the background.
        /// </summary>
        /// <param name="drawParams">The draw params.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // do not do anything in order to not cover up the grid lines
        } 
        #endregion // DrawBackColor

        #region PositionChildElements

        /// <summary>
		/// Adds the appropriate child elements to the elements collection.
		/// </summary>
		protected override void PositionChildElements() 
		{
			// Week number elements are rebuilt from scratch on every layout, not reused.
			if (null != this.childElementsCollection)
				this.childElementsCollection.Clear();

			this.AddWeekNumberUIElements();
		} 
		#endregion // PositionChildElements

        #region AddWeekNumberUIElements

        /// <summary>
        /// Adds the WeekNumberUIElements to the <see cref="UIElement.ChildElements"/> collection.
        /// </summary>
        private void AddWeekNumberUIElements()
        {
            // Assumes the control is an UltraMonthViewSingle; the cast throws for any other
            // control.
            UltraMonthViewSingle calendar = (UltraMonthViewSingle)this.Control;

            ViewStyle viewStyle = calendar.ViewStyleResolved;
            bool isOffice2007 = (viewStyle == ViewStyle.Office2007);

            Int32 visibleWeeks = calendar.VisibleWeeks;

            // validate that there is more than zero week
            if (visibleWeeks < 1)
                return;

            Rectangle rect = this.RectInsideBorders;
            
            Int32 weekRectWidth = rect.Width;
            // estimate how the number of pixel to give to each week
            Int32 weekRectHeight = ((rect.Height * 10) / visibleWeeks) / 10;
            Int32 verticalOffset = rect.Top;

            // estimate when the first week starts
            DateTime startDateTime = calendar.GetFirstVisibleDayAsDateTime();

            for (Int32 i = 0; i < visibleWeeks; i++)
            {
                Boolean isLastWeek = (i == visibleWeeks - 1);

                // The last week takes the remainder so the rows fill the height exactly: 100 -
                // 16*5 = 20 px.
                if (isLastWeek)
                    weekRectHeight = rect.Height - weekRectHeight * (visibleWeeks - 1);

                Int32 weekOfYear = calendar.CalendarInfo.GetWeek(startDateTime).WeekNumber;

                WeekNumberUIElement weekUIElement = new WeekNumberUIElement(this, weekOfYear, startDateTime, i);

                Rectangle elemRect = rect;
                elemRect.Y = verticalOffset;
                elemRect.Width = weekRectWidth;
                elemRect.Height = weekRectHeight;

                if (isOffice2007)
                {
                    // In Office2007 each number sits below that week's day header, indented 3 px
                    // and moved up 1 px so its border overlaps the row above.
                    Int32 dayHeaderHeight = calendar.GetDayHeaderHeight(startDateTime);

                    elemRect.X += 3; // Indent the week numbers
                    elemRect.Y += dayHeaderHeight;
                    elemRect.Height -= dayHeaderHeight;
                    elemRect.Y -= 1;

                    // Every week but the last grows by 1 px so adjacent borders overlap instead of
                    // doubling.
                    if (!isLastWeek)
                        elemRect.Height += 1;
                }

                weekUIElement.Rect = elemRect;
                this.ChildElements.Add(weekUIElement);

                // set the vertical offset
                verticalOffset += weekRectHeight;

                // advance the starting date at the beginning of the next week
                startDateTime = startDateTime.AddDays(7);
            }
        } 
        #endregion // AddWeekNumberUIElements

        internal bool CanMergeAdjacentBorders()
        {
            UltraMonthViewSingle calendar = (UltraMonthViewSingle)this.Control;

            UIElementBorderStyle borderStyle = calendar.BorderStyleWeekNumberResolved;

            // Only solid, dashed and dotted borders are reported as able to merge with
            // neighbouring borders.
            switch (borderStyle)
            {
                case UIElementBorderStyle.Dashed:
                case UIElementBorderStyle.Dotted:
                case UIElementBorderStyle.Solid:
                    return true;

                default:
                    return false;
            }
        }
	}
}
