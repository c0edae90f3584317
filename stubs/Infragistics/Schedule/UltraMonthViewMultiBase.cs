// Stand-in for UltraMonthViewMultiBase, the base of UltraMonthViewMulti and UltraCalendarCombo, which part 004 names but does not hold, with the members its files call.

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	public abstract class UltraMonthViewMultiBase : UltraScheduleControlBase
	{
		protected virtual void AdjustSizeIfPossible()
		{
		}
		protected virtual UIElementBorderStyle CalendarControlBorderStyleResolved()
		{
			return default(UIElementBorderStyle);
		}
		internal protected virtual ControlUIElementBase CalendarControlUIElement()
		{
			return default(ControlUIElementBase);
		}
		protected virtual void CalendarInfoChanged( CalendarInfoChangedEventArgs e )
		{
		}
		protected virtual void CalendarLookChanged( CalendarLookChangedEventArgs e )
		{
		}
		protected virtual void DirtyCalendarElements()
		{
		}
		protected internal virtual void InitializeFontOverride(ref AppearanceData appearance)
		{
		}
		protected virtual void InvalidateCalendarControlUIElement()
		{
		}
		protected virtual void MetricsChanged()
		{
		}
		protected virtual void OnAfterDisplayMonthPopup(AfterDisplayMonthPopupEventArgs e)
		{
		}
		protected virtual void OnAfterMonthScroll(System.EventArgs e)
		{
		}
		protected virtual void OnBeforeDisplayDayToolTip(DayToolTipEventArgs e)
		{
		}
		protected virtual void OnBeforeDisplayMonthPopup(BeforeDisplayMonthPopupEventArgs e)
		{
		}
		protected virtual void OnBeforeMonthScroll(BeforeMonthScrollEventArgs e)
		{
		}
		protected virtual void OnVisibleMonthsChanged(System.EventArgs e)
		{
		}
		protected internal virtual void ResolveCalendarAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}
		protected virtual bool ShouldCalendarReceiveFocus()
		{
			return default(bool);
		}
		protected virtual void VerifyScrollButtonsEnabled()
		{
		}
	}
}
