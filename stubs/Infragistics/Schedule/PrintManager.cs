// Stand-in for the printing PrintManager, which part 004 names but does not hold, with the members its files call.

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

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	public class PrintManager
	{
	}
}
