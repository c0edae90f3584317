// The members of UltraCalendarInfo that its parts (UltraCalendarInfo.cs, UltraCalendarInfo.*.cs)
// use but none declares: the fields behind its properties, the delegate fields behind its events, and the
// events that its On... methods raise. Each type is the one the parts store into or read from the member.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSpellChecker;

namespace Infragistics.Win.UltraWinSchedule
{
	public delegate void InitializeDayEventHandler(object sender, InitializeDayEventArgs e);
	public delegate void InitializeWeekEventHandler(object sender, InitializeWeekEventArgs e);
	public delegate void InitializeMonthEventHandler(object sender, InitializeMonthEventArgs e);
	public delegate void InitializeYearEventHandler(object sender, InitializeYearEventArgs e);
	public delegate void BeforeActiveDayChangedEventHandler(object sender, BeforeActiveDayChangedEventArgs e);
	public delegate void BeforeSelectedAppointmentsEventHandler(object sender, BeforeSelectedAppointmentsEventArgs e);
	public delegate void BeforeSelectedHolidaysEventHandler(object sender, BeforeSelectedHolidaysEventArgs e);
	public delegate void BeforeSelectedNotesEventHandler(object sender, BeforeSelectedNotesEventArgs e);
	public delegate void ValidateAppointmentEventHandler(object sender, ValidateAppointmentEventArgs e);
	public delegate void DisplayAppointmentDialogEventHandler(object sender, DisplayAppointmentDialogEventArgs e);

	public partial class UltraCalendarInfo
	{
		public event InitializeDayEventHandler InitializeDay;
		public event InitializeWeekEventHandler InitializeWeek;
		public event InitializeMonthEventHandler InitializeMonth;
		public event InitializeYearEventHandler InitializeYear;
		public event BeforeActiveDayChangedEventHandler BeforeActiveDayChanged;
		public event AfterActiveDayChangedEventHandler AfterActiveDayChanged;
		public event CancelableAppointmentEventHandler BeforeAppointmentAdded;
		public event AppointmentEventHandler AfterAppointmentAdded;
		public event DisplayAppointmentDialogEventHandler BeforeDisplayAppointmentDialog;
		public event AppointmentEventHandler AfterCloseAppointmentDialog;
		public event CancelableAppointmentEventHandler BeforeDisplayReminderDialog;
		public event EventHandler AfterCloseReminderDialog;
		public event CancelableAppointmentEventHandler BeforeInvokeAppointmentAction;
		public event AppointmentEventHandler AfterInvokeAppointmentAction;
		public event BeforeSelectedAppointmentsEventHandler BeforeSelectedAppointmentsChange;
		public event EventHandler AfterSelectedAppointmentsChange;
		public event BeforeSelectedHolidaysEventHandler BeforeSelectedHolidaysChange;
		public event EventHandler AfterSelectedHolidaysChange;
		public event BeforeSelectedNotesEventHandler BeforeSelectedNotesChange;
		public event EventHandler AfterSelectedNotesChange;
		public event ValidateAppointmentEventHandler ValidateAppointment;

		// The controls that show this calendar listen here for its changes.
		internal event CalendarInfoChangedEventHandler CalendarInfoChanged
		{
			add { this.calendarInfoChanged += value; }
			remove { this.calendarInfoChanged -= value; }
		}

		private CalendarInfoChangedEventHandler calendarInfoChanged;
		private CancelableAppointmentEventHandler beforeAppointmentRemoved;
		private EventHandler afterAppointmentRemoved;
		private CancelableHolidayEventHandler beforeHolidayAdded;
		private HolidayEventHandler afterHolidayAdded;
		private CancelableHolidayEventHandler beforeHolidayRemoved;
		private EventHandler afterHolidayRemoved;
		private CancelableNoteEventHandler beforeNoteAdded;
		private NoteEventHandler afterNoteAdded;
		private CancelableNoteEventHandler beforeNoteRemoved;
		private EventHandler afterNoteRemoved;
		private BeforeSelectedDateRangeChangeEventHandler beforeSelectedDateRangeChange;
		private EventHandler afterSelectedDateRangeChange;
		private AppointmentDataInitializedEventHandler appointmentDataInitialized;
		private OwnerDataInitializedEventHandler ownerDataInitialized;
		private AppointmentDataErrorEventHandler appointmentDataError;
		private OwnerDataErrorEventHandler ownerDataError;
		private DisplayAppointmentRecurrenceDialogEventHandler beforeDisplayAppointmentRecurrenceDialog;
		private AppointmentEventHandler afterCloseAppointmentRecurrenceDialog;
		private BeforeRecurringAppointmentDeletedEventHandler beforeRecurringAppointmentDeleted;
		private AfterRecurringAppointmentDeletedEventHandler afterRecurringAppointmentDeleted;
		private NoteDataInitializedEventHandler noteDataInitialized;
		private NoteDataErrorEventHandler noteDataError;
		private BeforeSelectedDateRangeChangeEventHandler beforeAlternateSelectedDateRangeChange;
		private EventHandler afterAlternateSelectedDateRangeChange;
		private ValidateAppointmentRecurrenceEventHandler validateAppointmentRecurrence;
		private TaskDataInitializedHandler taskDataInitialized;
		private TaskDataErrorHandler taskDataError;
		private ProjectDataInitializedHandler projectDataInitialized;
		private ProjectDataErrorHandler projectDataError;
		private TaskConstraintViolationHandler taskConstraintViolation;
		private TaskWorkingHourViolationHandler taskWorkingHourViolation;

		private UltraLicense license;
		private IContainer container;
		private object tagValue;
		private bool isDisposed;
		private bool isDisposing;
		private bool designerChangeNotificationSuppressed;
		private bool loadingDeserializedProps;
		private bool isResettingYears;
		private bool saveSettings;
		private SaveSettingsFormat saveSettingsFormat;
		private UltraCalendarInfo.UltraCalendarInfoApplicationSettings settings;
		private Infragistics.Win.UltraWinSchedule.Serialization.Binder deserializationBinder;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		private AppointmentsCollection appointments;
		private OwnersCollection owners;
		private VisibleOwnersCollection visibleOwners;
		private HolidaysCollection holidays;
		private NotesCollection notes;
		private RootTasksCollection tasks;
		private ProjectsCollection projects;
		private TaskColumnsCollection customTaskColumns;
		private AppearancesCollection appearances;
		private CalendarDateSettingsCollection dateSettings;
		private AppointmentsDataBinding dataBindingsForAppointments;
		private OwnersDataBinding dataBindingsForOwners;
		private NotesDataBinding dataBindingsForNotes;
		private TasksDataBinding dataBindingsForTasks;
		private ProjectsDataBinding dataBindingsForProjects;

		private Day activeDay;
		private bool allowRecurringAppointments;
		private FirstDayOfWeek firstDayOfWeek = FirstDayOfWeek.Default;
		private DateTime minDate = minDateDefault;
		private DateTime maxDate = maxDateDefault;

		// The default of MaxSelectedDays and MaxAlternateSelectedDays, as their fields start.
		internal const int maxSelectedDaysDefault = 500;
		private Hashtable disabledDates;
		private Hashtable yearHash;
		private DaysOfWeekCollection daysOfWeek;
		private DaysOfMonthCollection daysOfMonth;
		private DaysOfYearCollection daysOfYear;
		private WeeksOfYearCollection weeksOfYear;
		private MonthsOfYearCollection monthsOfYear;
		private int weekVersion;
		private int logicalDayVersion;

		private Form dialogOwner;
		private ReminderDialog reminderDialog;
		private Image reminderImage;
		private Outlook2007ColorSchemeManager colorSchemeManager;
		private IUltraSpellChecker spellCheckerForActivityDescription;
		private IUltraSpellChecker spellCheckerForAppointmentSubject;
		private TaskWorkingHourMode taskWorkingHourMode;
		private ValueList taskContraintValueList;
		private ValueList taskContraintValueListSummary;
		private ValueList taskDependencyTypeValueList;
	}
}
