// Stand-in for the UltraWinSchedule classes and interfaces part 004 names but does not hold, with the members its files call.

using System;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	public class ActivityBase : KeyedSubObjectBase
	{
	}

	public class ApptDisplayInfo
	{
	}

	public class DateTimeIntervalsCollection
	{
	}

	public class DaySizeAndPositionInfo
	{
	}

	public interface IActivity
	{
	}

	public interface IDataBoundItem
	{
	}

	public interface IEditableActivity
	{
	}

	public interface IEmbeddableEditorOwner
	{
	}

	public interface IProvideCustomColumns
	{
	}

	public interface ISelectionManager
	{
	}

	public interface ISilentTextBoxOwner
	{
	}

	public interface ITaskPropertyOverride
	{
	}

	public interface IUltraSchedulePrintDocument
	{
	}

	public class LogicalDayDurationTypeConverter : System.ComponentModel.ExpandableObjectConverter
	{
	}

	public class LogicalDayDurationTypeEditor
	{
	}

	public class LogicalDayOffsetTypeConverter : System.ComponentModel.ExpandableObjectConverter
	{
	}

	public class LogicalDayOffsetTypeEditor
	{
	}

	public class Margins
	{
	}

	public class MonthViewSingleAccessibleObjectBase
	{
	}

	public class MonthViewSingleBaseActivitiesAccessibleObjectBase
	{
	}

	public class Project : KeyedSubObjectBase
	{
	}

	public class SubObjectsDictionaryBase
	{
	}

	public class TimeSlot
	{
	}

	public class TimeSlotsCollection
	{
	}

	public class UltraCalendarCombo : UltraMonthViewMultiBase
	{
	}

	public class UltraMonthViewMultiBase : UltraScheduleControlBase
	{
	}

	public class UltraMonthViewSingleBase : ControlWithActivityBase
	{
	}

	public class UnassignedProject
	{
	}
}

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	public class DayHeaderUIElement : UIElement
	{
	}

	public class GroupsMetricBox
	{
	}

	public class GroupsSubMetricBox
	{
	}
}

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	public class DayUIElement : UIElement
	{
	}
}

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	public class PrintManager
	{
	}
}

namespace Infragistics.Win.UltraWinSchedule.Timeline
{
	public interface ITimelineControl
	{
	}
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	public class ActivityAreaUIElement : UIElement
	{
	}
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
	public interface IUIActionNotifier
	{
	}
}
