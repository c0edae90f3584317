using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    /// <summary>
    /// UI element for 'more' items indicator in the UltraMonthViewSingle control.
    /// </summary>
	public class Office2007MoreActivityIndicatorUIElement : Infragistics.Win.UltraWinSchedule.DayView.Office2007MoreItemsIndicatorUIElement
	{
		/// <summary>
		/// Constructor. Initializes a new instance of <see cref="Office2007MoreActivityIndicatorUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent element. This item will be added to its collection of child elements</param>
		/// <param name="date">The month's calendar date associated with the more items indicator.</param>
		public Office2007MoreActivityIndicatorUIElement( UIElement parent, System.DateTime date ) : base( parent, false, date ) 
        {
        }
        
		/// <summary>
		/// Initializes an instance of the element. 
		/// </summary>
		/// <param name="date">The month's calendar date associated with the more items indicator.</param>
		public void Initialize(DateTime date)
        {
            // Passes false for the same flag the constructor passes to the base, so reinitializing
            // matches construction.
            this.Initialize(false, date);
        }
        
		/// <summary>
		/// Always returns null since this element is not selectable.
		/// </summary>
        public override ISelectableItem SelectableItem
        {
            get
            {
                return null;
            }
        }
	}
}
