// Stand-in: the UltraWinGanttView enums its fragments use and do not declare, with the values their code names.
namespace Infragistics.Win.UltraWinGanttView
{
	public enum GanttViewContextMenuAction
	{
		None,
		InsertTask,
		AddSubTask,
		RemoveTask,
		IndentTask,
		OutdentTask,
		InvertTaskExpandedState,
		ShowDialog,
	}

	public enum GanttViewEventIds
	{
		ContextMenuInitializing,
		ResourceParseError,
		TaskAdded,
		TaskAdding,
		TaskDeleted,
		TaskDeleting,
		TaskElementDragComplete,
		TaskElementDragging,
		TaskToolTipDisplaying,
		TimelineColumnHeaderInitializing,
		TimelineColumnHeaderToolTipDisplaying,
		TimelineDateNavigationButtonClicked,
		TimelinePrimaryIntervalChanged,
		TimelineVisibleDateTimeRangeChanged,
		VerticalSplitterDragged,
		VerticalSplitterDragging,
	}

	public enum GanttViewEventGroups
	{
		AllEvents,
		BeforeEvents,
		AfterEvents,
	}

	public enum TaskDragType
	{
		StartDateTime,
		Duration,
		PercentComplete,
		Deadline,
	}

	public enum TaskDragPhase
	{
		Beginning,
		Moving,
		Ending,
	}

	public enum GanttViewSplitterDragPhase
	{
		Beginning,
		Moving,
		Ending,
	}

	public enum TaskElement
	{
		TaskBar,
		PercentCompleteBar,
		StartIndicator,
		EndIndicator,
		MilestoneIndicator,
		DeadlineIndicator,
		BarTextInside,
		BarTextLeft,
		BarTextRight,
		LinkLine,
		LinkArrowLeft,
		LinkArrowRight,
	}

	public enum ShowLegend
	{
		Never,
		OnEveryPage,
		OnTheLegendPage,
		OnBottomOfLastVerticalPage,
	}

	public enum AutoSizeGrid
	{
		SizeColumnsToContent,
		SizeRowsToContent,
		SizeColumnsAndRowsToContent,
	}

	public enum AutoSizeTimelineColumns
	{
		Optimized,
	}
}

namespace Infragistics.Win.UltraWinGanttView.Internal
{
	public enum TaskManagerPropertyChangedType
	{
		CalendarInfoAttached,
		RowHeight,
		ColumnHeaderAreaHeight,
		ExpandedStateChanged,
	}

	public enum TaskManagerPropertyChangedTrigger
	{
		Code,
	}
}

namespace Infragistics.Win.UltraWinGanttView.Grid
{
	public enum GanttViewGridAction
	{
		ExpandTask,
		CollapseTask,
		ShowDefaultContextMenu,
	}
}

namespace Infragistics.Win.UltraWinGanttView.UIActionNotification
{
	public enum GanttViewUINotification
	{
		Expanded,
		Collapsed,
		TaskExpanded,
		TaskCollapsed,
		TaskIndented,
		TaskOutdented,
		IndentedOneLevel,
		OutdentedOneLevel,
		GridRowResized,
		ColumnResizing,
		ColumnResized,
		ColumnAutoSizing,
		ColumnAutoSized,
	}
}

namespace Infragistics.Win.UltraWinSchedule
{
	public enum TimelineTaskPositioning
	{
		Proportional,
		FillTimeSlots,
		BothEdges,
	}
}
