// Members the calendar combo (stubs/Infragistics/Schedule/UltraCalendarCombo.cs and 004's CalendarCombo/ files) needs on core types other stand-ins hold; each group names its type.

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win
{
	// How an element tree blends colours with alpha when drawn.
	public enum AlphaBlendMode
	{
	}
}
