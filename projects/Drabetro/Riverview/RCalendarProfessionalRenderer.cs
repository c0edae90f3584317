/*
 * Builds calendar rendering colors from the Krypton palette attached to the calendar. The
 * constructor reads colors from several ribbon, border and background styles of that palette, then
 * picks the four header colors by comparing the palette against three of KryptonManager's shared
 * palettes. It fills the inherited color table and sets the selected item border width and item
 * corner roundness. Colors are read once, in the constructor, and stored as values.
 */
namespace Drabetro.Riverview
{
	using System.Drawing;
	using System.Windows.Forms;
	using System.Windows.Forms.Calendar;
	using System.Drawing.Drawing2D;

	using ComponentFactory.Krypton.Toolkit;

	public class RCalendarProfessionalRenderer : CalendarProfessionalRenderer
	{
	    public RCalendarProfessionalRenderer(RCalendar calendar) : base(calendar)
        {
			Color bb = Color.Black;
			// The palette must not be null, since the first Get call below would then throw a
			// NullReferenceException.
			IPalette p = calendar.Palette;

			Color ribCol1 = p.GetRibbonBackColor4(PaletteRibbonBackStyle.HeaderForm, PaletteState.Normal);
			Color ribCol2 = p.GetRibbonMinimizeBarLight(PaletteState.Normal);

			Color ribCol3 = p.GetRibbonBackColor3(PaletteRibbonBackStyle.HeaderDockInactive, PaletteState.Normal);
			Color ribCol4 = p.GetBorderColor2(PaletteBorderStyle.FormApplicationBorderActive, PaletteState.Normal);

			Color col5 = p.GetBackColor1(PaletteBackStyle.RibbonQATClosedBack, PaletteState.Normal);
			Color col6 = p.GetBorderColor2(PaletteBorderStyle.InputControlFormMenu3Top, PaletteState.Normal);
			Color col16 = p.GetBackColor1(PaletteBackStyle.PanelToolTip, PaletteState.Normal);
			// Several locals are aliases of one another: col4 equals col16, and col12 equals col8,
			// so each call here can feed more than one color table entry.
			Color col4 = col16;
			Color col7 = p.GetBorderColor1(PaletteBorderStyle.InputControlListItemGroupSeparator, PaletteState.Normal);
			Color col8 = p.GetBorderColor1(PaletteBorderStyle.InputControlListItemGroupSeparator, PaletteState.Normal);
			Color col12 = col8;
			Color col17 = p.GetRibbonBackColor4(PaletteRibbonBackStyle.HeaderForm, PaletteState.Normal);
			Color col18 = col17;
			Color col19 = p.GetBorderColor1(PaletteBorderStyle.ToolTip, PaletteState.Normal);
			Color col20 = col19;
			Color col21 = p.GetRibbonBackColor3(PaletteRibbonBackStyle.HeaderDockInactive, PaletteState.Normal);
			Color col22 = col21;
			Color col23 = p.GetRibbonBackColor2(PaletteRibbonBackStyle.HeaderQATOverflow, PaletteState.Tracking);
			Color col24 = col23;
			Color col25 = p.GetRibbonMinimizeBarLight(PaletteState.Normal);
			Color col26 = col25;

			// This light grey is always used for unavailable days and, under the system palette,
			// also replaces col6 and col26.
			Color col27 = System.Windows.Forms.Calendar.CalendarProfessionalRenderer.FromHex("#E0E0E0");

			// These are reference comparisons on the palette interface, so only KryptonManager's
			// shared instances match; any other palette takes the final branch.
			if (p == KryptonManager.PaletteOffice2007Black)
			{
				this.HeaderA = col16;
				this.HeaderB = col16;
				this.HeaderC = col18;
				this.HeaderD = col18;
			}
			else if (p == KryptonManager.PaletteOffice2010Black)
			{
				this.HeaderA = col16;
				this.HeaderB = col16;
				this.HeaderC = ribCol4;
				this.HeaderD = ribCol4;
			}
			else if (p == KryptonManager.PaletteProfessionalSystem)
			{
				Color pb = System.Windows.Forms.Calendar.CalendarProfessionalRenderer.FromHex("#F0F0F0");

				this.HeaderA = pb;
				this.HeaderB = pb;
				this.HeaderC = pb;
				this.HeaderD = pb;

				// These reassignments must come before the color table is filled, because col6
				// feeds DayBackgroundEven, DayTopBackground and TimeUnitBorderDark, and col26
				// feeds TimeUnitBorderLight, all of which then become #E0E0E0.
				col6 = col27;
				col26 = col27;

			}
			else
			{
				// Other palettes take each header color from a separate ribbon or border style
				// instead of pairing them.
				this.HeaderA = ribCol1;
				this.HeaderB = ribCol2;
				this.HeaderC = ribCol3;
				this.HeaderD = ribCol4;
			}

			this.ColorTable.Background = col5;
			this.ColorTable.DayBackgroundEven = col6;
			this.ColorTable.DayBackgroundOdd = Color.White;
			this.ColorTable.DayBackgroundSelected = col16;
			this.ColorTable.DayBorder = col12;
			this.ColorTable.DayHeaderBackground = col18;
			this.ColorTable.DayHeaderText = bb;
			this.ColorTable.DayHeaderSecondaryText = bb;
			this.ColorTable.DayTopBorder = col12;
			this.ColorTable.DayTopSelectedBorder = col12;
			this.ColorTable.DayTopBackground = col6;
			this.ColorTable.DayTopSelectedBackground = col20;
			this.ColorTable.DayUnavailableBackground = col27;
			this.ColorTable.ItemBorder = col12;
			// Highlight borders use fixed colors whatever the palette, so they stay distinct from
			// the themed ones.
			this.ColorTable.ItemBorderHighlight = Color.DarkOrange;
			this.ColorTable.ItemBorderAltHighlight = Color.LightGreen;
			this.ColorTable.ItemBorderBrightHighlight = Color.Red;

			this.ColorTable.ItemBackground = col22;
			this.ColorTable.ItemText = bb;
			this.ColorTable.ItemSecondaryText = col20;
			this.ColorTable.ItemSelectedBorder = bb;
			this.ColorTable.ItemSelectedBackground = col22;
			this.ColorTable.ItemSelectedText = bb;

			this.ColorTable.WeekHeaderBackground = col18;
			this.ColorTable.WeekHeaderBorder = col12;
			this.ColorTable.WeekHeaderText = col12;

			this.ColorTable.TodayBorder = col24;
			this.ColorTable.TodayTopBackground = col24;

			this.ColorTable.TimeScaleLine = col7;
			this.ColorTable.TimeScaleHours = col7;
			this.ColorTable.TimeScaleMinutes = col7;
			this.ColorTable.TimeUnitBackground = col4;
			this.ColorTable.TimeUnitHighlightedBackground = Color.White;
			this.ColorTable.TimeUnitSelectedBackground = col20;
			this.ColorTable.TimeUnitBorderLight = col26;
			this.ColorTable.TimeUnitBorderDark = col6;
			this.ColorTable.WeekDayName = col8;


			this.SelectedItemBorder = 2f;
			this.ItemRoundness = 5;
        }
    }
}
