// Stand-in for the UltraWinSchedule delegates its fragments name but do not hold.

using System;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.Printing;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;

namespace Infragistics.Win.UltraWinSchedule
{
	public delegate void AppointmentsDragCompleteEventHandler(object sender, AppointmentsDragCompleteEventArgs e);

	public delegate void AppointmentsDragDropHandler(object sender, AppointmentsDragDropEventArgs e);

	public delegate void AppointmentsDraggingHandler(object sender, AppointmentsDraggingEventArgs e);

	public delegate void BeforeActiveOwnerChangedEventHandler(object sender, BeforeActiveOwnerChangedEventArgs e);

	public delegate void BeforeAppointmentEditedEventHandler(object sender, EventArgs e);

	public delegate void BeforeAppointmentResizedEventHandler(object sender, BeforeAppointmentResizedEventArgs e);

	public delegate void BeforeAppointmentToolTipDisplayedEventHandler(object sender, BeforeAppointmentToolTipDisplayedEventArgs e);

	public delegate void BeforeAppointmentsDeletedEventHandler(object sender, BeforeAppointmentsDeletedEventArgs e);

	public delegate void BeforeAppointmentsMovedEventHandler(object sender, EventArgs e);

	public delegate void BeforeDayViewPerformActionEventHandler(object sender, BeforeDayViewPerformActionEventArgs e);

	public delegate void BeforeDayViewScrollEventHandler(object sender, BeforeDayViewScrollEventArgs e);

	public delegate void BeforeDisplayDayToolTipEventHandler(object sender, EventArgs e);

	public delegate void BeforeDisplayMonthPopupEventHandler(object sender, BeforeDisplayMonthPopupEventArgs e);

	public delegate void BeforeHolidayToolTipDisplayedEventHandler(object sender, BeforeHolidayToolTipDisplayedEventArgs e);

	public delegate void BeforeMonthScrollEventHandler(object sender, BeforeMonthScrollEventArgs e);

	public delegate void BeforeMonthViewMultiPerformActionEventHandler(object sender, BeforeMonthViewMultiPerformActionEventArgs e);

	public delegate void BeforeMonthViewSinglePerformActionEventHandler(object sender, BeforeMonthViewSinglePerformActionEventArgs e);

	public delegate void BeforeRecurringAppointmentDeletedEventHandler(object sender, BeforeRecurringAppointmentDeletedEventArgs e);

	public delegate void BeforeSelectedDateRangeChangeEventHandler(object sender, BeforeSelectedDateRangeChangeEventArgs e);

	public delegate void BeforeTimeSlotSelectionChangedEventHandler(object sender, BeforeTimeSlotSelectionChangedEventArgs e);

	public delegate void BeforeWeekViewPerformActionEventHandler(object sender, BeforeWeekViewPerformActionEventArgs e);

	public delegate void CalendarInfoChangedEventHandler(object sender, CalendarInfoChangedEventArgs e);

	public delegate void CalendarLookChangedEventHandler(object sender, CalendarLookChangedEventArgs e);

	public delegate void CancelableAppointmentEventHandler(object sender, CancelableAppointmentEventArgs e);

	public delegate void CancelableHolidayEventHandler(object sender, CancelableHolidayEventArgs e);

	public delegate void CancelableNoteEventHandler(object sender, CancelableNoteEventArgs e);

	public delegate void CancelableUIElementEventHandler(object sender, CancelableUIElementEventArgs e);

	public delegate void ColumnHeaderInitializingHandler(object sender, ColumnHeaderInitializingEventArgs e);

	public delegate void ColumnHeaderToolTipDisplayingHandler(object sender, ColumnHeaderToolTipDisplayingEventArgs e);

	public delegate void DateNavigationButtonClickedHandler(object sender, DateNavigationButtonClickedEventArgs e);

	public delegate void DateTimeIntervalLabelToolTipDisplayingHandler(object sender, DateTimeIntervalLabelToolTipDisplayingEventArgs e);

	public delegate void DayOfWeekHeaderClickedEventHandler(object sender, DayOfWeekHeaderClickedEventArgs e);

	public delegate void DisplayAppointmentRecurrenceDialogEventHandler(object sender, DisplayAppointmentRecurrenceDialogEventArgs e);

	public delegate void HolidayEventHandler(object sender, HolidayEventArgs e);

	public delegate void HolidayToolTipDisplayingHandler(object sender, HolidayToolTipDisplayingEventArgs e);

	public delegate void InitializeDayViewEventHandler(object sender, InitializeDayViewEventArgs e);

	public delegate void InitializeMonthViewMultiEventHandler(object sender, InitializeMonthViewMultiEventArgs e);

	public delegate void InitializeMonthViewSingleEventHandler(object sender, InitializeMonthViewSingleEventArgs e);

	public delegate void InitializeTimelineViewEventHandler(object sender, InitializeTimelineViewEventArgs e);

	public delegate void InitializeVisibleDayEventHandler(object sender, EventArgs e);

	public delegate void InitializeWeekViewEventHandler(object sender, InitializeWeekViewEventArgs e);

	public delegate void KeyActionPerformedHandler(object sender, KeyActionPerformedEventArgs e);

	public delegate void KeyActionPerformingHandler(object sender, KeyActionPerformingEventArgs e);

	public delegate void NoteDataErrorEventHandler(object sender, NoteDataErrorEventArgs e);

	public delegate void NoteDataInitializedEventHandler(object sender, NoteDataInitializedEventArgs e);

	public delegate void NoteEventHandler(object sender, NoteEventArgs e);

	public delegate void OwnerDataErrorEventHandler(object sender, OwnerDataErrorEventArgs e);

	public delegate void OwnerDataInitializedEventHandler(object sender, OwnerDataInitializedEventArgs e);

	public delegate void OwnerHeaderToolTipDisplayingHandler(object sender, OwnerHeaderToolTipDisplayingEventArgs e);

	public delegate void PrimaryIntervalChangedHandler(object sender, PrimaryIntervalChangedEventArgs e);

	public delegate void ProjectDataErrorHandler(object sender, ProjectDataErrorEventArgs e);

	public delegate void ProjectDataInitializedHandler(object sender, ProjectDataInitializedEventArgs e);

	public delegate void RowResizedHandler(object sender, RowResizedEventArgs e);

	public delegate void ScrollHandler(object sender, ScrollEventArgs e);

	public delegate void SelectedAppointmentsDeletedHandler(object sender, SelectedAppointmentsDeletedEventArgs e);

	public delegate void SelectedAppointmentsDeletingHandler(object sender, SelectedAppointmentsDeletingEventArgs e);

	public delegate void SelectedDateTimeRangeChangedHandler(object sender, SelectedDateTimeRangeChangedEventArgs e);

	public delegate void SelectedDateTimeRangeChangingHandler(object sender, SelectedDateTimeRangeChangingEventArgs e);

	internal delegate void TaskColumnsCollectionChangedHandler(TaskColumnsCollection sender, TaskColumnsCollectionChangedEventArgs e);

	public delegate void TaskConstraintViolationHandler(object sender, TaskConstraintViolationEventArgs e);

	public delegate void TaskDataErrorHandler(object sender, TaskDataErrorEventArgs e);

	public delegate void TaskDataInitializedHandler(object sender, TaskDataInitializedEventArgs e);

	public delegate void TaskWorkingHourViolationHandler(object sender, TaskWorkingHourViolationEventArgs e);

	internal delegate void TasksCollectionChangedHandler(RootTasksCollection sender, TasksCollectionChangedEventArgs e);

	internal delegate void TimeElapsedEventHandler(object sender, TimeElapsedEventArgs e);

	public delegate void ValidateAppointmentRecurrenceEventHandler(object sender, ValidateAppointmentRecurrenceEventArgs e);

	public delegate void VisibleDateTimeRangeChangedHandler(object sender, VisibleDateTimeRangeChangedEventArgs e);

	public delegate void WeekHeaderClickedEventHandler(object sender, WeekHeaderClickedEventArgs e);
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	public delegate void RectDelegate(System.Drawing.Rectangle rect);
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
	public delegate void RowResizingHandler(object sender, RowResizingEventArgs e);

	public delegate void ColumnAutoSizedHandler(object sender, ColumnAutoSizedEventArgs e);

	public delegate void ColumnAutoSizingHandler(object sender, ColumnAutoSizingEventArgs e);

	public delegate void ColumnResizedHandler(object sender, ColumnResizedEventArgs e);

	public delegate void ColumnResizingHandler(object sender, ColumnResizingEventArgs e);
}
