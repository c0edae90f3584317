using System;
using System.Drawing;
using System.Windows.Forms.Calendar;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.Riverview
{
	/// <summary>
	/// Month view in the colours of the current global Krypton palette.
	/// </summary>
	public class RMonthView : MonthView
	{
		/// <summary>
		/// Takes the month title, arrow and selection colours from the current global palette; the
		/// day colours stay as they are set.
		/// </summary>
		public void SetColors()
		{
			IPalette p = KryptonManager.CurrentGlobalPalette;
			if (p == null)
				return;
			MonthTitleColor = p.GetRibbonBackColor4(PaletteRibbonBackStyle.HeaderForm, PaletteState.Normal);
			MonthTitleColorInactive = p.GetRibbonBackColor3(PaletteRibbonBackStyle.HeaderDockInactive, PaletteState.Normal);
			MonthTitleTextColor = ForeColor;
			MonthTitleTextColorInactive = ForeColor;
			ArrowsColor = p.GetBorderColor1(PaletteBorderStyle.ToolTip, PaletteState.Normal);
			ArrowsSelectedColor = p.GetRibbonBackColor2(PaletteRibbonBackStyle.HeaderQATOverflow, PaletteState.Tracking);
			DaySelectedBackgroundColor = p.GetBackColor1(PaletteBackStyle.PanelToolTip, PaletteState.Normal);
			DaySelectedTextColor = ForeColor;
			Invalidate();
		}
	}
}
