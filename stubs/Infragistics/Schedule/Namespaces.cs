// Stand-in: the namespaces the UltraWinSchedule fragments' using lines name, declared so those lines resolve; the types in them are in the other stand-in files.
namespace Infragistics.Win.AppStyling.Descriptors
{
}
namespace Infragistics.Win.AppStyling.Styles
{
}
namespace Infragistics.Win.CalcEngine
{
}
namespace Infragistics.Win.Design
{
}
namespace Infragistics.Win.Editors
{
}
namespace Infragistics.Win.EmbeddableEditors
{
}
namespace Infragistics.Win.Layout
{
}
namespace Infragistics.Win.Operations
{
}
namespace Infragistics.Win.UltraMessageBox
{
}
namespace Infragistics.Win.UltraMonthViewBase
{
}
namespace Infragistics.Win.UltraWinGrid
{
}
namespace Infragistics.Win.UltraWinListView
{
}
namespace Infragistics.Win.UltraWinPopupMenu
{
}
namespace Infragistics.Win.UltraWinSchedule.CalendarSelectors
{
}
namespace Infragistics.Win.UltraWinSchedule.DaySelectors
{
}
namespace Infragistics.Win.UltraWinSchedule.Designers
{
}
namespace Infragistics.Win.UltraWinSchedule.Editors
{
}
namespace Infragistics.Win.UltraWinSchedule.EventBroadcastSupport
{
}
namespace Infragistics.Win.UltraWinSchedule.Internal
{
}
namespace Infragistics.Win.UltraWinSchedule.MonthView
{
}
namespace Infragistics.Win.UltraWinSchedule.MultiDayView
{
}
namespace Infragistics.Win.UltraWinSchedule.PrintUtilities
{
}
namespace Infragistics.Win.UltraWinSchedule.ScheduleSharedMethods
{
}
namespace Infragistics.Win.UltraWinSchedule.Storage
{
}
namespace Infragistics.Win.UltraWinSchedule.UIActionNotification
{
}
namespace Infragistics.Win.UltraWinToolTip
{
}
