// Stand-in: the UltraWinGanttView delegates part 006 names and does not declare, and the members part 006 calls on the
// UltraGanttView stand-in (stubs/Infragistics/Gantt/UltraGanttView.cs) that need part 006's own types,
// and the grid override's selection types, which are UltraWinSchedule's SelectType in part 006's calls.
using System;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.UltraWinGanttView.Printing;
using Infragistics.Win.UltraWinGanttView.UIActionNotification;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGanttView
{
	public delegate void InitializeGanttViewEventHandler(object sender, InitializeGanttViewEventArgs e);
}

namespace Infragistics.Win.UltraWinGanttView.Internal
{
	internal delegate void ScrollBarValueChangedHandler(ScrollBarInfo sender, int firstRowIndex);

	internal delegate void TaskRemovedHandler(TaskManager sender, Infragistics.Win.UltraWinSchedule.Task task);

	internal delegate void TaskManagerPropertyChangedHandler(TaskManager sender, TaskManagerPropertyChangedEventArgs e);
}

namespace Infragistics.Win.UltraWinGanttView.Printing
{
	public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);
}

namespace Infragistics.Win.UltraWinGanttView.UIActionNotification
{
	public delegate void GridRowResizedHandler(object sender, GridRowResizedEventArgs e);

	public delegate void TaskHandler(object sender, TaskEventArgs e);
}

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridOverride
	{
		public Infragistics.Win.UltraWinSchedule.SelectType SelectTypeCell { get; set; }
		public Infragistics.Win.UltraWinSchedule.SelectType SelectTypeCol { get; set; }
		public Infragistics.Win.UltraWinSchedule.SelectType SelectTypeRow { get; set; }
	}
}
