// Stand-in: namespaces the UltraWinGanttView fragments' using lines name without using a type from them, declared so those lines resolve.
namespace Infragistics.Win.UltraWinGanttView.Dialogs
{
}

namespace Infragistics.Win.UltraWinGanttView.Views
{
}

namespace Infragistics.Win.UltraWinTabControl.Resources
{
}

namespace Infragistics.Win.UltraWinSchedule.Storage
{
}

namespace Infragistics.Win.UltraWinSchedule.Editors
{
}

namespace Infragistics.Win.UltraWinSchedule.Timeline.UIActionNotification
{
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
}

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
}
