// Stand-in for UltraCalendarCombo, the calendar drop-down control, which part 004 names but does not hold, with the members its files call.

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
	public class UltraCalendarCombo : UltraMonthViewMultiBase
	{
		private Infragistics.Win.UltraWinSchedule.CalendarCombo.UltraCalendarComboUIElement controlUIElement;

		// The control's main element, made on first use as UltraMonthViewMulti makes its own.
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.controlUIElement == null)
					this.controlUIElement = new Infragistics.Win.UltraWinSchedule.CalendarCombo.UltraCalendarComboUIElement(this);
				return this.controlUIElement;
			}
		}

		protected internal override UIRole ControlAreaRole
		{
			get { return ((UltraCalendarComboRole)this.ComponentRole).GetRole(CalendarComboApplicationStylingRole.CalendarComboControlArea); }
		}
	}
}
