// Members the calendar combo (stubs/Infragistics/Schedule/UltraCalendarCombo.cs and 004's CalendarCombo/ files) needs on UltraMonthViewMultiBase, which helper "mvm" writes in full; these keep the same signatures and give way to that version (kept under Schedule/, which only the 004 build takes in).

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;

namespace Infragistics.Win.UltraWinSchedule
{
	public abstract partial class UltraMonthViewMultiBase
	{
		private Control monthCalendarControl;
		private VisibleMonths visibleMonths;
		private MetricInfo monthSizeInfo;
		private bool accessibilityNotifyReorder;
		private UIElementButtonStyle buttonStyle;

		// The sizes the month calendar's layout works with; the stand-in measures nothing.
		public class MetricInfo
		{
			private UltraMonthViewMultiBase control;

			public MetricInfo(UltraMonthViewMultiBase control)
			{
				this.control = control;
			}

			protected UltraMonthViewMultiBase Control { get { return this.control; } }

			public Size MonthHeaderPadding { get { return Size.Empty; } }

			public Size ScrollButtonSize { get { return Size.Empty; } }

			public Size MaxMonthAreaSize { get { return Size.Empty; } }

			public Size SizeToShowAllMonths { get { return Size.Empty; } }

			public Size BorderWidth(UIElementBorderStyle borderStyle, bool includeBothSides)
			{
				return Size.Empty;
			}
		}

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

		public MetricInfo MonthSizeInfo
		{
			get
			{
				if (this.monthSizeInfo == null)
					this.monthSizeInfo = this.CreateMetricInfo();
				return this.monthSizeInfo;
			}
		}

		protected virtual MetricInfo CreateMetricInfo()
		{
			return new MetricInfo(this);
		}

		public Size MonthDimensionsResolved { get { return new Size(1, 1); } }

		public UIElementButtonStyle ButtonStyle { get { return this.buttonStyle; } set { this.buttonStyle = value; } }

		internal bool AccessibilityNotifyReorder { get { return this.accessibilityNotifyReorder; } set { this.accessibilityNotifyReorder = value; } }

		internal bool MonthScrollButtonsVisibleResolved { get { return true; } }

		internal bool YearScrollButtonsVisibleResolved { get { return false; } }

		internal bool ScrollButtonsVisibleResolved { get { return this.MonthScrollButtonsVisibleResolved || this.YearScrollButtonsVisibleResolved; } }

		internal UIElementBorderStyle BorderStyleMonthHeaderResolved { get { return UIElementBorderStyle.None; } }

		protected internal virtual AccessibleObject CreateAccessibilityInstance(UIElement element)
		{
			return null;
		}

		internal AccessibleObject ActiveDayAccessibleObject { get { return null; } }

		internal AccessibleObject LeftMonthScrollButtonAccessibleObject { get { return null; } }

		internal AccessibleObject RightMonthScrollButtonAccessibleObject { get { return null; } }

		internal void InternalEnsureVisible(Month month)
		{
		}
	}
}
