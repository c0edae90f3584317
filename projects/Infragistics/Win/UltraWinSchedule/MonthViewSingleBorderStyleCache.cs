/*
 * Extends the base border style cache with two more fields, for day-of-week headers and week
 * headers, which Reset returns to Default.
 */
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	#region MonthViewSingleBorderStyleCache
	internal class MonthViewSingleBorderStyleCache : UltraMonthViewSingleBase.MonthViewSingleBaseBorderStyleCache
	{
		#region Data Members

		public UIElementBorderStyle borderStyleDayOfWeekHeader;

		public UIElementBorderStyle borderStyleWeekHeader;

		#endregion Data Members
		#region Methods

		#region Reset

		public override void Reset()
		{
			// Calling the base first resets the inherited fields as well, so a single Reset clears
			// both levels.
			base.Reset();
			this.borderStyleDayOfWeekHeader = UIElementBorderStyle.Default;
			this.borderStyleWeekHeader = UIElementBorderStyle.Default;
		}
		#endregion Reset
		#endregion Methods
	}
	#endregion MonthViewSingleBorderStyleCache
}
