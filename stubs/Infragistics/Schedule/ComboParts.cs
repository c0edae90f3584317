// Members the calendar combo (stubs/Infragistics/Schedule/UltraCalendarCombo.cs and 004's CalendarCombo/ files) needs on schedule types other helpers hold (kept under Schedule/, which only the 004 build takes in); each group names its type.

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;

namespace Infragistics.Win.UltraWinSchedule
{
	// UltraMonthViewMultiBase: the calendar the combo drops down.
	public abstract partial class UltraMonthViewMultiBase
	{
		private Control monthCalendarControl;
		private VisibleMonths visibleMonths;
		private MetricInfo monthSizeInfo;
		private bool accessibilityNotifyReorder;
		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;
		private Size monthDimensions = new Size(1, 1);

		// The control the months are drawn in.
		internal Control MonthCalendarControl { get { return this.monthCalendarControl; } set { this.monthCalendarControl = value; } }

		public VisibleMonths VisibleMonths
		{
			get
			{
				if (this.visibleMonths == null)
					this.visibleMonths = new VisibleMonths(this);
				return this.visibleMonths;
			}
		}

		internal MetricInfo MonthSizeInfo
		{
			get
			{
				if (this.monthSizeInfo == null)
					this.monthSizeInfo = new MetricInfo();
				return this.monthSizeInfo;
			}
		}

		public Size MonthDimensionsResolved { get { return this.monthDimensions; } }

		public UIElementButtonStyle ButtonStyle { get { return this.buttonStyle; } set { this.buttonStyle = value; } }

		internal bool AccessibilityNotifyReorder { get { return this.accessibilityNotifyReorder; } set { this.accessibilityNotifyReorder = value; } }

		public AlphaBlendMode AlphaBlendMode { get { return default(AlphaBlendMode); } }

		internal bool MonthScrollButtonsVisibleResolved { get { return true; } }

		internal bool YearScrollButtonsVisibleResolved { get { return false; } }

		internal bool ScrollButtonsVisibleResolved { get { return this.MonthScrollButtonsVisibleResolved || this.YearScrollButtonsVisibleResolved; } }

		internal UIElementBorderStyle BorderStyleMonthHeaderResolved { get { return UIElementBorderStyle.None; } }

		internal AccessibleObject ActiveDayAccessibleObject { get { return null; } }

		internal AccessibleObject LeftMonthScrollButtonAccessibleObject { get { return null; } }

		internal AccessibleObject RightMonthScrollButtonAccessibleObject { get { return null; } }

		internal void InternalEnsureVisible(Month month)
		{
		}

		// The sizes the month calendar's layout works with.
		internal class MetricInfo
		{
			internal Size SizeToShowAllMonths { get { return Size.Empty; } }

			internal Size ScrollButtonSize { get { return Size.Empty; } }

			internal Size MonthHeaderPadding { get { return Size.Empty; } }

			internal Size BorderWidth(UIElementBorderStyle borderStyle, bool includeSpacing)
			{
				return Size.Empty;
			}
		}
	}
}

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	// DayUIElement: the day cells the drop-down reports to accessibility.
	public partial class DayUIElement
	{
		// The whole cell shows in its control.
		internal bool IsFullyVisible
		{
			get { return this.Control != null && this.Control.ClientRectangle.Contains(this.Rect); }
		}
	}
}
