/*
 * Declares public delegate types for schedule control events. Each takes the raising object as
 * sender and an event-argument object as e, in the standard .NET event pattern. Most delegates
 * have their own argument type named after the delegate. A few share AppointmentEventArgs or use
 * plain EventArgs, which is why System is imported. The file holds only type declarations, so
 * there is no shared state and no required call order.
 */
using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// ActiveOwnerChanging and ActiveOwnerChanged form a before and after pair by name only; the
	/// two delegate types carry no link to each other.
	/// </summary>
	public delegate void ActiveOwnerChangedHandler(object sender, ActiveOwnerChangedEventArgs e);
	public delegate void ActiveOwnerChangingHandler(object sender, ActiveOwnerChangingEventArgs e);
	public delegate void ActivitiesDragCompleteEventHandler(object sender, ActivitiesDragCompleteEventArgs e);
	public delegate void ActivityScrollButtonClickedHandler(object sender, ActivityScrollButtonClickedEventArgs e);
	public delegate void ActivityScrollButtonToolTipDisplayingHandler(object sender, ActivityScrollButtonToolTipDisplayingEventArgs e);
	public delegate void AfterActiveDayChangedEventHandler(object sender, AfterActiveDayChangedEventArgs e);
	public delegate void AfterActiveOwnerChangedEventHandler(object sender, AfterActiveOwnerChangedEventArgs e);
	/// <summary>
	/// These after-the-fact notifications for deleted activities and appointments pass a plain
	/// EventArgs, as does AfterTimeSlotSelectionChanged, so handlers receive no data through e.
	/// </summary>
	public delegate void AfterActivitiesDeletedEventHandler(object sender, EventArgs e);
	public delegate void AfterAppointmentEditEventHandler(object sender, AfterAppointmentEditEventArgs e);
	/// <summary>
	/// AfterAppointmentEdited, AfterAppointmentResized and AppointmentEventHandler all take
	/// AppointmentEventArgs. One handler method with that signature can therefore be attached to
	/// any of the three.
	/// </summary>
	public delegate void AfterAppointmentEditedEventHandler(object sender, AppointmentEventArgs e);
	public delegate void AfterAppointmentResizedEventHandler(object sender, AppointmentEventArgs e);
	public delegate void AfterAppointmentsDeletedEventHandler(object sender, EventArgs e);
	public delegate void AfterAppointmentsMovedEventHandler(object sender, AfterAppointmentsMovedEventArgs e);
	public delegate void AfterCalendarComboPerformActionEventHandler(object sender, AfterCalendarComboPerformActionEventArgs e);
	public delegate void AfterDayViewPerformActionEventHandler(object sender, AfterDayViewPerformActionEventArgs e);
	public delegate void AfterDayViewScrollEventHandler(object sender, AfterDayViewScrollEventArgs e);
	public delegate void AfterDisplayMonthPopupEventHandler(object sender, AfterDisplayMonthPopupEventArgs e);
	public delegate void AfterMonthViewMultiPerformActionEventHandler(object sender, AfterMonthViewMultiPerformActionEventArgs e);
	public delegate void AfterMonthViewSinglePerformActionEventHandler(object sender, AfterMonthViewSinglePerformActionEventArgs e);
	public delegate void AfterNoteEditEventHandler(object sender, AfterNoteEditEventArgs e);
	public delegate void AfterRecurringAppointmentDeletedEventHandler(object sender, AfterRecurringAppointmentDeletedEventArgs e);
	public delegate void AfterScrollEventHandler(object sender, AfterScrollEventArgs e);
	public delegate void AfterSpinEventHandler(object sender, AfterSpinEventArgs e);
	public delegate void AfterTimeSlotSelectionChangedEventHandler(object sender, EventArgs e);
	public delegate void AfterWeekViewPerformActionEventHandler(object sender, AfterWeekViewPerformActionEventArgs e);
	public delegate void AppointmentDataErrorEventHandler(object sender, AppointmentDataErrorEventArgs e);
	public delegate void AppointmentDataInitializedEventHandler(object sender, AppointmentDataInitializedEventArgs e);
	/// <summary>
	/// The edit-mode delegates come in entering/entered and exiting/exited pairs, each with its own
	/// argument type. Resizing and resized form a similar pair.
	/// </summary>
	public delegate void AppointmentEditModeEnteredHandler(object sender, AppointmentEditModeEnteredEventArgs e);
	public delegate void AppointmentEditModeExitedHandler(object sender, AppointmentEditModeExitedEventArgs e);
	public delegate void AppointmentEnteringEditModeHandler(object sender, AppointmentEnteringEditModeEventArgs e);
	public delegate void AppointmentEventHandler(object sender, AppointmentEventArgs e);
	public delegate void AppointmentExitingEditModeHandler(object sender, AppointmentExitingEditModeEventArgs e);
	public delegate void AppointmentResizedHandler(object sender, AppointmentResizedEventArgs e);
	public delegate void AppointmentResizingHandler(object sender, AppointmentResizingEventArgs e);
	public delegate void AppointmentToolTipDisplayingHandler(object sender, AppointmentToolTipDisplayingEventArgs e);
}
