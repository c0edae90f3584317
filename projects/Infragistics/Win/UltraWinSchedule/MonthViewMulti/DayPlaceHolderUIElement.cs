using System;
using System.Windows.Forms;
namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	/// <summary>
	/// A UIElement that represents a square (of a month view) containing an area of placeholder info.
	/// </summary>
	public class DayPlaceHolderUIElement : UIElement
	{
		private UltraMonthViewMultiBase monthViewMulti;
		/// <summary>
		/// Column index within the week row; 0 is the leftmost column.
		/// </summary>
		private int position;
		private int visibleWeek;

		/// <summary>
		/// Initializes a new instance of the element.
		/// </summary>
        /// <param name="parent">The UIElement that is the parent of this UIElement.</param>
        /// <param name="position">Index of these days in collection of days in the current <see cref="UIElement.PrimaryContext"/> <see cref="VisibleMonth"/>.</param>
        /// <param name="visibleWeek">Index of this week in the visible month's <see cref="VisibleMonth.Weeks"/> collection.</param>
        public DayPlaceHolderUIElement(UIElement parent, int position, int visibleWeek)
            : base(parent)
        {
            this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
            this.position = position;
            this.visibleWeek = visibleWeek;
        }

        internal void Reset(int position, int visibleWeek)
        {
            this.position = position;
            this.visibleWeek = visibleWeek;
        }
		/// <summary>
		/// Returns which border style should be drawn around this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.monthViewMulti.BorderStyleDayResolved;
			}
		}
		/// <summary>
		/// The sides of the element which are drawn (only if the border type is not UIElementBorderStyle.None).
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return this.CalculateBorderSides();
			}
		}

		private Border3DSide CalculateBorderSides()
		{
            // Without partial day borders every side is drawn. With them, each cell draws only
            // right and bottom, plus top or left where no neighbor supplies that edge.
            if (this.monthViewMulti.MonthSizeInfo.IsPartialDayBorder == false)
                return Border3DSide.All;

            Border3DSide result = Border3DSide.Right;

            VisibleMonth visibleMonth = this.VisibleMonth;

            // The top edge is drawn only on the first row when there is no day of week header
            // above to supply it.
            if (this.visibleWeek == 0 && visibleMonth.HasDayOfWeekHeader == false)
				result |= Border3DSide.Top;

			// The left edge is drawn only in the first column when no week number column sits to
			// its left.
			if(this.monthViewMulti.WeekNumbersVisible == false && this.position == 0)
				result |= Border3DSide.Left;
		
			return result | Border3DSide.Bottom;
		}
		private VisibleMonth VisibleMonth
		{
			get
			{
				return this.GetContext(typeof(VisibleMonth),true) as VisibleMonth;
			}
		}
	}
}
