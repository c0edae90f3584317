// Stand-in for the UltraWinSchedule enums its fragments name but do not hold; the constants are the ones their files use.

using System;

namespace Infragistics.Win.UltraWinSchedule
{
	public enum ViewStyle
	{
		Default,
		None,
		Office2003,
		VisualStudio2005,
		Office2007,
		Standard,
	}

	public enum PropertyIds
	{
		Action,
		ActiveDay,
		ActiveDayAppearance,
		ActiveOwner,
		AdditionalTimeZoneLabel,
		AdditionalTimeZoneUtcOffset,
		AdditionalTimeZoneVisible,
		AllDayEvent,
		AllDayEventAppearance,
		AllDayEventAreaAppearance,
		AllDayEventAreaPreferredMaxHeight,
		AllDayEventAreaScrolling,
		AllDayEventMember,
		AllPropertiesMember,
		AllPropertiesMemberSerializationMode,
		AllowAllDayEvents,
		AllowColumnResizing,
		AllowFocus,
		AllowRecurringAppointments,
		AlternateMonthAppearance,
		AlternateMonthDayAppearance,
		AlternateMonthDayHeaderAppearance,
		AlternateMonthHeaderAppearance,
		AlternateSelectTypeDay,
		AlternateSelectedDateRanges,
		AlternateSelectedDays,
		Appearance,
		Appearances,
		Appointment,
		AppointmentActionsEnabled,
		AppointmentAppearance,
		AppointmentEditor,
		AppointmentEditorComponent,
		AppointmentShadowVisible,
		Appointments,
		AutoAppointmentCreate,
		AutoAppointmentDialog,
		BarColor,
		BindingContext,
		BindingContextControl,
		BorderStyle,
		CalendarAlign,
		CalendarDetailsBreakMode,
		CalendarDetailsDescriptionAppearance,
		CalendarDetailsHeaderAppearance,
		CalendarInfo,
		CalendarInfoStreamer,
		CalendarLook,
		CalendarLookStreamer,
		ColumnScrolling,
		Command,
		CompressWeekends,
		CreationFilter,
		CurrentTimeIndicatorVisible,
		CurrentTimeZoneLabel,
		CustomTaskColumns,
		DataBindingsForAppointments,
		DataBindingsForOwners,
		DataKey,
		DataKeyMember,
		DataMember,
		DataSource,
		Date,
		DateButton,
		DateButtonAction,
		DateButtonCaption,
		DateButtonType,
		DateDeserializationMode,
		DateHeaderAreaAppearance,
		DateHeaderCaptionStyle,
		DateHeaderDayAppearance,
		DateMember,
		DateMembersDeserializationMode,
		DateMembersSerializationMode,
		DateRange,
		DateSerializationMode,
		DateSettings,
		DateTimeFormatInfo,
		DateTimeFormatString,
		Day,
		DayAppearance,
		DayHeaderAppearance,
		DayHeaderHotTrackingAppearance,
		DayLook,
		DayOfMonth,
		DayOfWeek,
		DayOfWeekHeaderAppearance,
		DayOfWeekLook,
		DayOfWeekSettings,
		DayOfYear,
		DayTextFormat,
		DayWithActivityAppearance,
		DaysOfMonth,
		DaysOfMonthLook,
		DaysOfWeek,
		DaysOfWeekLook,
		DaysOfYear,
		DaysOfYearLook,
		DefaultReminderImage,
		Description,
		DescriptionMember,
		DialogText,
		DisplayInterval,
		DisplayIntervalUnits,
		DrawFilter,
		EditAppearance,
		EmailAddress,
		EmailAddressMember,
		Enabled,
		EndDate,
		EndDateTime,
		EndDateTimeMember,
		EndTime,
		ExcludeNonWorkingDays,
		FirstDayOfWeek,
		FirstVisibleTimeSlot,
		GroupingStyle,
		HeaderAppearance,
		HideTimeSlotDescriptorArea,
		Holiday,
		HolidayAppearance,
		Holidays,
		Id,
		IdleTimeBarColor,
		IncludeBlankNotesArea,
		IncludeCalendarInfoNotesArea,
		IncludeDateHeaderArea,
		IncludeLinedNotesArea,
		Index,
		IsRemoved,
		IsWorkDay,
		KeyMember,
		Location,
		Locked,
		LogicalDayDuration,
		LogicalDayOffset,
		LongDescription,
		MaxAlternateSelectedDays,
		MaxDate,
		MaxSelectedDays,
		MaximumPagesPerDay,
		MaximumPagesPerMonth,
		MaximumPagesPerWeek,
		MaximumVisibleDays,
		MemoBreakMode,
		MemoFieldLabelAppearance,
		MemoFieldValueAppearance,
		MemoTitleAppearance,
		MinDate,
		MinimumColumnWidth,
		MinimumVisibleTimeSlots,
		Month,
		MonthAppearance,
		MonthDayAppearance,
		MonthHeaderAppearance,
		MonthLook,
		MonthOfYear,
		MonthPopupAppearance,
		MonthlyLayoutStyle,
		MonthsOfYear,
		MonthsOfYearLook,
		NULL,
		Name,
		NameMember,
		NonWorkingHourTimeSlotAppearance,
		None,
		Note,
		NoteAppearance,
		Notes,
		NotesAreaAppearance,
		NotesAreaHeaderAppearance,
		NumberOfDays,
		OccurrenceDuration,
		OccurrenceStartTime,
		OriginalStartDateTimeMember,
		Outlook2007ColorScheme,
		Outlook2007ColorSchemes,
		Owner,
		OwnerHeaderAppearance,
		OwnerKeyMember,
		OwnerRecurringDateSettingsCollection,
		Owners,
		Parameters,
		PatternDayOfMonth,
		PatternDaysOfWeek,
		PatternFrequency,
		PatternInterval,
		PatternMonthOfYear,
		PatternOccurrenceOfDayInMonth,
		PatternType,
		PreferredColumnWidth,
		PreferredInViewColumnCount,
		PreferredInViewGroupCount,
		PrintRange,
		PrintStyle,
		Projects,
		RangeEndDate,
		RangeLimit,
		RangeMaxOccurrences,
		RangeStartDate,
		Recurrence,
		RecurrenceIdMember,
		RecurrenceMember,
		RecurringDateSettings,
		Reminder,
		ReminderEnabledMember,
		ReminderIntervalMember,
		ReminderUnitsMember,
		ResizeMode,
		ScrollBarLook,
		ScrollButtonAppearance,
		ScrollbarVisible,
		SelectTypeActivity,
		SelectTypeDay,
		SelectedAppointmentAppearance,
		SelectedAppointments,
		SelectedDateRanges,
		SelectedDayAppearance,
		SelectedDays,
		SelectedHolidayAppearance,
		SelectedHolidays,
		SelectedNoteAppearance,
		SelectedNotes,
		SelectedTimeSlotAppearance,
		SelectedVisibleDayAppearance,
		ShortDescription,
		ShowClickToAddIndicator,
		ShowEditorButtons,
		ShowOwnerHeader,
		SnoozeInterval,
		SnoozeIntervalUnits,
		SnoozeTime,
		Snoozed,
		SpinWrap,
		StartDate,
		StartDateTime,
		StartDateTimeMember,
		StartTime,
		StyleLibraryName,
		StyleSetName,
		Subject,
		SubjectMember,
		TabNavigation,
		Tag,
		Task,
		TaskDurationWorkingTimePerDay,
		TaskWorkingHourMode,
		Tasks,
		TemplateDateHeaderMonthViewMulti,
		TemplateDayView,
		TemplateMonthViewMulti,
		TemplateMonthViewSingle,
		TemplateTimelineView,
		TemplateWeekView,
		Text,
		TimeRangeAppearances,
		TimeRangeAppearancesCollection,
		TimeRangesCollection,
		TimeSlotDescriptorAppearance,
		TimeSlotDescriptorLabelStyle,
		TimeSlotInterval,
		TimeSlots,
		TodayAppearance,
		TodayHeaderAppearance,
		ToolTip,
		TrailingDayAppearance,
		TriFoldLayoutStyle,
		TriFoldStyleCenter,
		TriFoldStyleLeft,
		TriFoldStyleRight,
		Type,
		UseAlternateSelectedDateRanges,
		UseAppStyling,
		ViewStyle,
		Visible,
		VisibleDays,
		VisibleMember,
		VisibleOwners,
		Week,
		WeekAppearance,
		WeekHeaderAppearance,
		WeekHeaderDisplayStyle,
		WeekHeaderHotTrackingAppearance,
		WeekLook,
		WeekOfYear,
		WeekRule,
		WeeklyLayoutStyle,
		WeeksOfYear,
		WeeksOfYearLook,
		WorkDayEndTime,
		WorkDayStartTime,
		WorkingHourTimeSlotAppearance,
		WorkingHours,
		YearLook,
		YearsList,
		BorderStyleCalendar,
		BorderStyleDay,
		BorderStyleMonthHeader,
		ButtonStyle,
		DayDisplayStyle,
		DayOfWeekCaptionStyle,
		DayOfWeekDisplayStyle,
		MinimumDaySize,
		MonthDimensions,
		MonthHeaderCaptionStyle,
		MonthHeaderPadding,
		MonthHeadersVisible,
		MonthOrientation,
		MonthPadding,
		MonthScrollButtonsVisible,
		OverrideFontSettings,
		PlaceHoldersVisible,
		TrailingDaysVisible,
		UseAlternateMonthAppearances,
		WeekNumbersVisible,
		YearScrollButtonsVisible,
		StartTimeOnTimeline,
		PositionLinksBarEdgeDirectly,
		PrintAutoEnlargeRowHeight,
		RowConnectorSettingsAppearance,
		LinkLineHighlightMargin,
		Settings,
	}

	public enum AppointmentsDataBindingPropertyId
	{
		// In the order of AppointmentsDataBinding's notification mapping; the property ids name the same slots.
		StartDateTimeMember,
		EndDateTimeMember,
		SubjectMember,
		DescriptionMember,
		AllDayEventMember,
		ReminderEnabledMember,
		ReminderIntervalMember,
		ReminderUnitsMember,
		OwnerKeyMember,
		DataKeyMember,
		RecurrenceMember,
		RecurrenceIdMember,
		OriginalStartDateTimeMember,
		AllPropertiesMember,
		StartDateTime = StartDateTimeMember,
		EndDateTime = EndDateTimeMember,
		Subject = SubjectMember,
		Description = DescriptionMember,
		AllDayEvent = AllDayEventMember,
		ReminderEnabled = ReminderEnabledMember,
		ReminderDisplayInterval = ReminderIntervalMember,
		ReminderDisplayIntervalUnits = ReminderUnitsMember,
		OwnerKey = OwnerKeyMember,
		DataKey = DataKeyMember,
		Recurrence = RecurrenceMember,
		RecurrenceId = RecurrenceIdMember,
		OriginalStartDateTime = OriginalStartDateTimeMember,
	}

	[Flags]
	public enum BarDragActions
	{
		None = 0,
		Default = 1,
		All = 2,
		Deadline = 4,
		EndDateTime = 8,
		PercentComplete = 16,
		StartDateTime = 32,
		StartTime = 64,
		Duration = 128,
	}

	public enum CalendarComboApplicationStylingRole
	{
		CalendarComboDateButton,
		CalendarComboDateButtonArea,
		CalendarComboDropDown,
		CalendarComboControlArea,
		CalendarComboDropDownButton,
	}

	public enum CalendarComboEventGroups
	{
		AllEvents,
		BeforeEvents,
		AfterEvents,
	}

	public enum CalendarComboEventIds
	{
		AfterCloseUp,
		AfterDropDown,
		AfterSpin,
		AfterPerformAction,
		AfterEnterEditMode,
		AfterExitEditMode,
		ValueChanged,
		DateValidationError,
		TextChanged,
		BeforeCloseUp,
		BeforeDropDown,
		BeforeSpin,
		BeforePerformAction,
		BeforeEnterEditMode,
		BeforeExitEditMode,
	}

	[Flags]
	public enum CalendarComboState
	{
		None = 0,
		MonthPopupDisplayed = 1,
		ActiveDay = 2,
		VisibleMonths = 4,
		DroppedDown = 8,
		ActiveDayIsFirstVisibleDayInMonth = 16,
		ActiveDayIsLastVisibleDayInMonth = 32,
		AutoCloseUp = 64,
	}

	public enum CalendarComboValueType
	{

	}

	public enum CalendarDetailsBreakMode
	{
		None,
	}

	[Flags]
	public enum CalendarInfoCategories
	{
		None = 0,
		General = 1,
		AppearancesCollection = 2,
		Appointments = 4,
		Years = 8,
		DaysOfWeek = 16,
		DaysOfMonth = 32,
		DaysOfYear = 64,
		DateSettings = 128,
		WeeksOfYear = 256,
		MonthsOfYear = 512,
		Holidays = 1024,
		Notes = 2048,
		Owners = 4096,
		Tasks = 8192,
		Projects = 16384,
	}

	public enum CalendarInfoEventGroups
	{
		AllEvents,
		BeforeEvents,
		AfterEvents,
	}

	public enum CalendarInfoEventIds
	{
		OwnerDataInitialized,
		AppointmentDataError,
		OwnerDataError,
		NoteDataError,
		NoteDataInitialized,
		BeforeAlternateSelectedDateRangeChange,
		AfterAlternateSelectedDateRangeChange,
		BeforeSelectedHolidaysChange,
		BeforeSelectedNotesChange,
		TaskDataInitialized,
		ProjectDataInitialized,
		TaskDataError,
		ProjectDataError,
		TaskConstraintViolation,
		TaskWorkingHourViolation,
		CalendarInfoChanged,
		InitializeDay,
		InitializeWeek,
		InitializeMonth,
		InitializeYear,
		AfterActiveDayChanged,
		BeforeActiveDayChanged,
		BeforeDisplayAppointmentDialog,
		AfterCloseAppointmentDialog,
		BeforeDisplayAppointmentRecurrenceDialog,
		AfterCloseAppointmentRecurrenceDialog,
		BeforeDisplayReminderDialog,
		AfterCloseReminderDialog,
		BeforeSelectedDateRangeChange,
		BeforeSelectedAppointmentsChange,
		BeforeInvokeAppointmentAction,
		AfterInvokeAppointmentAction,
		AfterSelectedNotesChange,
		AfterSelectedHolidaysChange,
		AfterSelectedAppointmentsChange,
		BeforeAppointmentAdded,
		AfterAppointmentAdded,
		BeforeAppointmentRemoved,
		AfterAppointmentRemoved,
		BeforeNoteAdded,
		AfterNoteAdded,
		BeforeNoteRemoved,
		AfterNoteRemoved,
		BeforeHolidayAdded,
		AfterHolidayAdded,
		BeforeHolidayRemoved,
		AfterHolidayRemoved,
		AfterSelectedDateRangeChange,
		ValidateAppointment,
		BeforeRecurringAppointmentDeleted,
		AfterRecurringAppointmentDeleted,
		ValidateAppointmentRecurrence,
		AppointmentDataInitialized,
	}

	[Flags]
	public enum CalendarLookCategories
	{
		None = 0,
		All = 1,
		AppearancesCollection = 2,
		Years = 4,
		DaysOfWeekLook = 8,
		DaysOfMonthLook = 16,
		DaysOfYearLook = 32,
		MonthsOfYearLook = 64,
		WeeksOfYearLook = 128,
		General = 256,
	}

	public enum CalendarLookEventGroups
	{
		AllEvents,
		BeforeEvents,
		AfterEvents,
	}

	public enum CalendarLookEventIds
	{
		CalendarLookChanged,
	}

	public enum CalendarSectionStyle
	{
		DayView,
		WeekView,
		MonthViewSingle,
		MonthViewMulti,
		TimelineView,
	}

	// Flags: GetClosestSelectableDate tests the day itself (CurrentDay) and each direction (Before, After) by bit;
	// MaxDate and MinDate look toward that end of the range from the day on.
	[Flags]
	public enum ClosestDayToReturn
	{
		Before = 1,
		After = 2,
		BeforeOrAfter = Before | After,
		CurrentDay = 4,
		OnOrBefore = CurrentDay | Before,
		OnOrAfter = CurrentDay | After,
		BeforeOnOrAfter = Before | CurrentDay | After,
		MinDate = OnOrBefore,
		MaxDate = OnOrAfter,
	}

	public enum ControlWithActivityBaseEventIds
	{
		AppointmentsDragging,
		AppointmentResized,
		AppointmentsDragDrop,
		AppointmentResizing,
	}

	public enum DateButtonAction
	{
		SelectDay,
	}

	public enum DateButtonType
	{
		Today,
		ActiveDay,
		MinDate,
		MaxDate,
		NullDate,
		Custom,
	}

	public enum DateDeserializationMode
	{
		Default,
		IgnoreDateTimeKind,
	}

	public enum DateHeaderCaptionStyle
	{
		Default,
		Primary,
		DateRange,
	}

	public enum DateHeaderSection
	{
		Daily,
		Monthly,
		Weekly,
		Yearly,
		CalendarDetails,
		Timeline,
	}

	public enum DateIntervalUnits
	{
		Days,
		Months,
		Years,
		Weeks,
	}

	public enum DateNavigationDirection
	{
		None,
		Forward,
		Next,
		Previous,
		Backward,
	}

	public enum DateSerializationMode
	{
		SerializeDatesAsLocalTime,
		SerializeDatesAsUniversalTime,
	}

	public enum DateValidationError
	{
		UnableToParseValue,
	}

	public enum DayDisplayStyleEnum
	{
		Default,
		Auto,
		Full,
		Medium,
		Short,
		ApplicationDefault,
	}

	public enum DayOfWeekDisplayStyle
	{
		None,
		FirstRow,
		AllMonths,
	}

	public enum DayOfWeekEnum
	{
		Sunday,
		Monday,
		Tuesday,
		Wednesday,
		Thursday,
		Friday,
		Saturday,
	}

	public enum DayViewApplicationStylingRole
	{
		DayViewTimeSlotWorkingHour,
		DayViewTimeSlotNonWorkingHour,
		DayViewControlArea,
		DayViewTimeSlotDescriptor,
		DayViewAllDayEventArea,
		DayViewTimeSlotBase,
		DayViewAllDayEventAreaScrollButton,
	}

	public enum DayViewColumnScrolling
	{
		None,
		Default,
		ColumnsAcrossGroups,
		ColumnsAndGroupsSeparately,
		GroupScrollButtonsOnly,
		GroupScrollbarOnly,
		ColumnsWithinGroupsOnly,
	}

	public enum DayViewEventGroups
	{
		AllEvents,
		BeforeEvents,
		AfterEvents,
	}

	public enum DayViewEventIds
	{
		BeforeScroll,
		AfterScroll,
		BeforeAppointmentsMoved,
		AfterAppointmentsMoved,
		BeforeTimeSlotSelectionChanged,
		AfterTimeSlotSelectionChanged,
		AppointmentsDragComplete,
		BeforePerformAction,
		AfterPerformAction,
		BeforeAppointmentsDeleted,
		AfterAppointmentsDeleted,
		InitializeVisibleDay,
		AfterAppointmentEdited,
		BeforeAppointmentResized,
		AfterAppointmentResized,
		BeforeAppointmentEdited,
		BeforeAppointmentToolTipDisplayed,
		BeforeHolidayToolTipDisplayed,
		BeforeActiveOwnerChanged,
		AfterActiveOwnerChanged,
		AfterCalendarInfoChanged,
		AfterAppointmentDataChanged,
		AfterResourceCalendarChanged,
		AfterResourceDayChanged,
		AfterDateSelected,
		AfterVisibleTimeRangeChanged,
		BeforeCalendarInfoChanged,
		BeforeAppointmentDataChanged,
		BeforeResourceCalendarChanged,
		BeforeResourceDayChanged,
		BeforeDateSelected,
		BeforeVisibleTimeRangeChanged,
	}

	public enum DayViewFocusableItem
	{
		SelectableTimeSlot,
		Appointment,
		Holiday,
		VisibleDay,
	}

	public enum DayViewGroupingStyle
	{
		None,
		OwnerWithinDate,
		DateWithinOwner,
		NoGrouping,
		Day,
	}

	public enum DayViewInvertColumnsOption
	{
		Default,
	}

	[Flags]
	public enum DayViewMetric
	{
		AdjustedFirstVisibleRowIndex = 1,
		ValidRowTotal = 2,
		DayHeaderHeight = 4,
		AllDayEventAreaMaxHeight = 8,
		All = 16,
		Resize = 32,
		TimeSlotHeight = 64,
		TimeSlotAreaHeight = 128,
		OwnerHeaderHeight = 256,
		ColumnScrollbarHeight = 512,
		TimeSlotDescriptorAreaHeight = 1024,
		TimeSlotDescriptorAreaWidth = 2048,
		AllDayEventAreaHeight = 4096,
		TimeSlotDescriptorSize = 8192,
		UseDesiredHeightForDayArea = 16384,
	}

	public enum DayViewScrollType
	{
		Column,
		Group,
		TimeSlot,
	}

	public enum DisplayIntervalUnits
	{
		Minutes,
		Days,
		Hours,
		Months,
	}

	public enum FirstDayOfWeek
	{
		Sunday,
		Monday,
		Tuesday,
		Wednesday,
		Thursday,
		Friday,
		Saturday,
		Default,
	}

	public enum HeaderAdjustmentSupport
	{
		None,
		Right,
		Bottom,
	}

	public enum HolidayAppearanceResolutionContext
	{
		EndDate,
		StartDate,
		Holiday,
		Name,
		DateTimeStart,
		DateTimeEnd,
	}

	public enum MemoBreakMode
	{
		NoExtraBreaks,
	}

	public enum MemoField
	{
		Description,
	}

	public enum MonthViewMultiApplicationStylingRole
	{
		MonthViewMultiControlArea,
	}

	public enum MonthViewMultiBaseApplicationStylingRole
	{
		MonthViewMultiMonthPopup,
		MonthViewMultiMonthPopupItem,
		MonthViewMultiScrollButton,
		MonthViewMultiMonthScrollButton,
		MonthViewMultiYearScrollButton,
		MemberCount,
	}

	public enum MonthViewMultiEventGroups
	{
		AllEvents,
		BeforeEvents,
		AfterEvents,
	}

	public enum MonthViewMultiEventIds
	{
		BeforeMonthScroll,
		BeforeDisplayDayToolTip,
		AfterMonthScroll,
		VisibleMonthsChanged,
		BeforeDisplayMonthPopup,
		AfterDisplayMonthPopup,
		BeforeDisplayContextMenu,
		AfterDisplayContextMenu,
		AfterPerformAction,
		BeforePerformAction,
		AfterExitEditMode,
		AfterMonthRowColChanged,
		AfterMonthViewMultiPerformAction,
		BeforeEnterEditMode,
		BeforeExitEditMode,
		BeforeMonthViewMultiPerformAction,
	}

	public enum MonthViewMultiScrollButtonType
	{
		Year,
		Month,
	}

	public enum MonthViewSingleApplicationStylingRole
	{
		MonthViewSingleControlArea,
	}

	public enum MonthlyLayoutStyle
	{
		FiveWeeksPerPage,
	}

	// Bits: the bound values still to be read from the data source.
	[Flags]
	public enum NotePropIds
	{
		None = 0,
		Description = 1,
		Date = 2,
		OwnerKey = 4,
		DataKey = 8,
		All = Description | Date | OwnerKey | DataKey,
	}

	public enum NotesDataBindingPropertyId
	{
		// In the order of NotesDataBinding's notification mapping; the binding keeps a slot for each name but four.
		AllPropertiesMember,
		DateMember,
		DescriptionMember,
		OwnerKeyMember,
		DataKeyMember,
		Date = DateMember,
		Description = DescriptionMember,
		OwnerKey = OwnerKeyMember,
		DataKey = DataKeyMember,
	}

	// Bits: the bound values still to be read from the data source.
	[Flags]
	public enum OwnerBindablePropIds
	{
		None = 0,
		Key = 1,
		EmailAddress = 2,
		Name = 4,
		Visible = 8,
		All = Key | EmailAddress | Name | Visible,
	}

	public enum OwnersDataBindingPropertyId
	{
		// In the order of OwnersDataBinding's notification mapping.
		KeyMember,
		NameMember,
		EmailAddressMember,
		VisibleMember,
		AllPropertiesMember,
	}

	public enum PercentCompleteBarAlignment
	{
		Default,
		Center,
		Bottom,
		Snap,
		FromLeft,
	}

	[Flags]
	public enum ProjectBoundPropertyIds
	{
		None = 0,
		Id = 1,
		Key = 2,
		Name = 4,
		StartDate = 8,
		All = Id | Key | Name | StartDate,
	}

	public enum ProjectsDataBindingPropertyIds
	{
		// No slot: the members are the binding's slots from 0.
		None = -1,
		AllPropertiesMember,
		StartDateMember,
		NameMember,
		IdMember,
		KeyMember,
	}

	public enum RecurrenceDialogResult
	{
		Cancel,
		RemoveRecurrence,
		Ok,
	}

	public enum RecurrenceEditType
	{
		Unknown,
		Series,
		UserSelect,
		Occurrence,
	}

	public enum RecurrenceEditTypeDialogResult
	{
		Cancel,
		Occurrence,
		Series,
	}

	public enum RecurrenceEditTypeDialogType
	{
		Open,
		Delete,
	}

	public enum RecurrenceEngineTaskType
	{
		QueryHasActivity,
		PopulateList,
		CalculateRangeEndDate,
		GetNextOccurrence,
		GetOccurrences,
	}

	[Flags]
	public enum RecurrencePatternDaysOfWeek
	{
		None = 0,
		Sunday = 1,
		Monday = 2,
		Tuesday = 4,
		Wednesday = 8,
		Thursday = 16,
		Friday = 32,
		Saturday = 64,
		AllWeekdays = Monday | Tuesday | Wednesday | Thursday | Friday,
		AllWeekendDays = Sunday | Saturday,
		All = AllWeekdays | AllWeekendDays,
	}

	public enum RecurrencePatternFrequency
	{
		Daily,
		Weekly,
		Monthly,
		Yearly,
	}

	public enum RecurrencePatternOccurrenceOfDayInMonth
	{
		None,
		First,
		Second,
		Third,
		Fourth,
		Last,
	}

	public enum RecurrencePatternType
	{
		Explicit,
		Calculated,
	}

	public enum RecurrenceRangeLimit
	{
		NoLimit,
		LimitByNumberOfOccurrences,
		LimitByDate,
	}

	public enum ScheduleControlBaseApplicationStylingRole
	{
		ScheduleCurrentDayHeader,
		ScheduleDayHeader,
		ScheduleOwnerHeader,
		ScheduleCurrentDay,
		ScheduleDay,
		ScheduleAllDayEvent,
		ScheduleAppointment,
		ScheduleHoliday,
		ScheduleNote,
		ClickToAddIndicatorAllDayAppointment,
		ClickToAddIndicatorAppointment,
		ScheduleWeekHeader,
		ScheduleWeek,
		ScheduleClickToAddAllDayEvent,
		ScheduleClickToAddAppointment,
		ScheduleMonth,
		ScheduleMonthHeader,
		ScheduleDayOfWeekHeader,
		ScheduleDayBase,
		ScheduleWorkingDay,
		ScheduleNonWorkingDay,
		ScheduleTrailingDay,
		ScheduleTrailingCurrentDay,
		ScheduleOwner,
		ScheduleActivity,
		ScheduleMoreActivityIndicatorBase,
		ScheduleMoreActivityIndicatorUp,
		ScheduleMoreActivityIndicatorDown,
		MemberCount,
		ScheduleTodayTrailing,
		ScheduleDayTrailing,
		ScheduleToday,
		CurrentDayHeader,
		DayHeader,
		ScheduleAllDayAppointment,
		ScheduleRegularAppointment,
		AllDayAppointment,
		Appointment,
		DayOfWeekUITodayDay,
		DayOfWeekUI,
		CurrentDayLabel,
		WeekDayLabel,
		ScheduleBarAppointment,
		DayViewCalendarWorkDayBackground,
		DayViewCalendarTodayInWorkDayBackground,
		MoreItemsIndicatorUp,
		MoreItemsIndicatorDown,
		Holiday,
	}

	public enum SchedulePlaceHolderType
	{
		DayView,
		WeekView,
		MonthViewSingle,
		MonthViewMulti,
		MonthViewMultiDateHeader,
		TimelineView,
	}

	public enum SchedulePrintRange
	{
		Selection,
		AlternateSelection,
		SpecifiedDateRange,
	}

	public enum SchedulePrintStyle
	{
		Daily,
		TriFold,
		Weekly,
		Monthly,
		Timeline,
		Yearly,
		CalendarDetails,
		Memo,
	}

	public enum SelectType
	{
		None,
		Single,
		SingleAutoDrag,
		ExtendedAutoDrag,
		Extended,
	}

	public enum SelectableTimeSlotType
	{
		TimeSlotSelection,
		AppointmentResizing,
		Normal,
	}

	public enum SnoozeIntervalUnits
	{
		Minutes,
		Days,
		DaysBefore,
		Hours,
		HoursBefore,
		MinutesBefore,
		Months,
		MonthsBefore,
	}

	public enum SortableTaskField
	{
		Name,
		Custom,
	}

	public enum TabNavigation
	{
		Default,
		NextControlOnLastActivity,
		NextControl,
		NextActivity,
	}

	// Bits: the bound values still to be read from the data source.
	[Flags]
	public enum TaskBoundPropertyIds
	{
		None = 0,
		Duration = 1,
		Name = 2,
		StartDateTime = 4,
		ParentTaskId = 8,
		ProjectKey = 16,
		Constraint = 32,
		ConstraintDateTime = 64,
		Deadline = 128,
		Milestone = 256,
		Notes = 512,
		PercentComplete = 1024,
		Id = 2048,
		All = Duration | Name | StartDateTime | ParentTaskId | ProjectKey | Constraint | ConstraintDateTime | Deadline | Milestone | Notes | PercentComplete | Id,
	}

	public enum TaskColumnsCollectionChangeType
	{
		Add,
		Remove,
		Change,
	}

	public enum TaskConstraint
	{
		None,
		AsLateAsPossible,
		AsSoonAsPossible,
		StartNoEarlierThan,
		StartNoLaterThan,
		FinishNoEarlierThan,
		FinishNoLaterThan,
		MustStartOn,
		MustFinishOn,
	}

	public enum TaskConstraintViolationAction
	{
		Override,
		Reject,
		Cancel,
		CancelAssignment,
	}

	public enum TaskConstraintViolationReason
	{
		None,
		DependencyConflict,
		StartDateTimeConflict,
		ProjectStartDateConflict,
		SummaryConflict,
		SubTaskConflict,
	}

	public enum TaskField
	{
		Custom,
		Dependencies,
		Duration,
		EndDateTime,
		Name,
		Resources,
		StartDateTime,
		Constraint,
		ConstraintDateTime,
		Deadline,
		Milestone,
		Notes,
		PercentComplete,
		RowNumber,
		BarText,
		TaskNumber,
		Task,
		StartDate,
		EndDate,
		Predecessors,
		Successors,
		AssignedTo,
		Constraintdate,
		Cost,
		Effort,
		Id,
		WorkStartTime,
		WorkEndTime,
		TaskPredecessors,
		Owners,
	}

	public enum TaskPropertyIds
	{
		None,
		Duration,
		AnchoredSpanStart,
		AnchoredSpanEnd,
		StartDateTime,
		Tasks,
		SortedFields,
		Expanded,
		Constraint,
		DependencyType,
		AllowedUIActions,
		ConstraintDateTime,
		Deadline,
		EndDateTime,
		Milestone,
		Name,
		Notes,
		PercentComplete,
		Project,
		RowHeight,
		Task,
		Dependencies,
		GridSettings,
		TaskSettings,
		TimelineSettings,
		Level,
		ParentTaskId,
		CustomColumnValue,
		CustomColumn,
		Resources,
		BarAppearance,
		BarHeight,
		BarTextInside,
		StartIndicatorAppearance,
		StartIndicatorVisible,
		PercentCompleteBarAppearance,
		PercentCompleteBarHeight,
		PercentCompleteBarAlignment,
		BarVisible,
		PercentCompleteBarVisible,
		BarTextDateTimeFormat,
		BarTextLeft,
		BarTextRight,
		BarTextAppearance,
		DeadlineIndicatorAppearance,
		DeadlineIndicatorVisible,
		IndicatorSize,
		EndIndicatorAppearance,
		EndIndicatorVisible,
		ShowPlusMinus,
		ModifyStart,
		ModifyDuration,
		ModifyDeadline,
		CompleteThrough,
		ModifyDates,
		TaskDependencyType,
	}

	[Flags]
	public enum TaskUIActions
	{
		None = 0,
		All = 1,
		DragDeadline = 2,
		DragDuration = 4,
		DragProgress = 8,
		DragMove = 16,
	}

	public enum TaskWorkingHourMode
	{
		None,
		AutoAdjust,
		AllHours,
		Manual,
		Absolute,
		WorkingAndNonWorkingHours,
	}

	public enum TaskWorkingHourViolationAction
	{
		None,
		Adjust,
		Cancel,
	}

	public enum TaskWorkingHourViolationReason
	{
		AddedToCollection,
		EndDateTime,
		StartDateTime,
	}

	public enum TasksCollectionChangeType
	{
		SortCriteriaChanged,
		Refresh,
		ExpandAll,
		CollapseAll,
		Remove,
		Add,
		TaskAdded,
		TaskRemoved,
		Clear,
		ProjectRemoved,
		ProjectAdded,
		SubTaskAdded,
		SubTaskRemoved,
		Sort,
		ProjectChanged,
		Expand,
		Collapse,
		Reset,
		Move,
		MoveDescendant,
	}

	public enum TasksDataBindingPropertyIds
	{
		// No slot: the members are the binding's slots from 0; the name is slot 0 (Task's validation takes the
		// default value as the required name).
		None = -1,
		NameMember,
		AllPropertiesMember,
		ConstraintDateTimeMember,
		ConstraintMember,
		DeadlineMember,
		MilestoneMember,
		NotesMember,
		PercentCompleteMember,
		IdMember,
		ParentTaskIdMember,
		ProjectKeyMember,
		DurationMember,
		StartDateTimeMember,
	}

	public enum TimeIntervalUnits
	{
		Minutes,
		Hours,
	}

	public enum TimeScaleResolution
	{
		Day,
		Week,
		Month,
		Year,
		Minute,
		Hour,
		Undefined,
		HalfHour,
		Days,
		Quarter,
	}

	public enum TimeSlotDescriptorLabelStyle
	{
		Default,
		HourOnly,
		EveryTimeSlot,
		Alternating,
	}

	// The length of a day view time slot in minutes.
	public enum TimeSlotInterval
	{
		/// <summary>
		/// Holds only three intervals in this stub, unlike Infragistics, whose enum also has the
		/// lengths between them, such as ThirtyMinutes, the day view's default.
		/// </summary>
		OneMinute = 1,
		FifteenMinutes = 15,
		SixtyMinutes = 60,
	}

	public enum TimelineAppearance
	{
		Main,
		DateTimeIntervalColumnHeader,
		TimeSlotWorkingHour,
		TimeSlotNonWorkingHour,
	}

	public enum TimelineViewActivityScrollButtonVisibility
	{
		Hide,
		Show,
	}

	public enum TimelineViewActivityToolTipVisibility
	{
		Default,
		OnlyWhenNeeded,
		Always,
		Never,
	}

	public enum TimelineViewApplicationStylingRole
	{
		TimelineViewControlArea,
		TimelineViewColumnHeaderDays,
		TimelineViewColumnHeaderWeeks,
		TimelineViewColumnHeaderMonths,
		TimelineViewColumnHeaderYears,
		TimelineViewTimeSlotBase,
		TimelineViewTimeSlotWorkingHour,
		TimelineViewTimeSlotNonWorkingHour,
		TimelineViewColumnHeaderBase,
		TimelineViewColumnHeaderPrimaryInterval,
		TimelineViewColumnHeaderMinutes,
		TimelineViewColumnHeaderHours,
		TimelineViewColumnHeaderDateNavigationButton,
		TimelineViewActivityScrollButtonBase,
		TimelineViewActivityScrollButtonDown,
		TimelineViewActivityScrollButtonUp,
		TimelineViewDateTimeIntervalLabel,
		TimelineViewOwnerActivityAreaScrollButtonDown,
		TimelineViewOwnerActivityAreaScrollButtonUp,
		TimelineViewOwnerHeader,
		ScrollDownButtonElement,
		ScrollUpButtonElement,
	}

	public enum TimelineViewAppointmentDragMode
	{
		Default,
		AcrossOwners,
		NotAllowed,
	}

	public enum TimelineViewAppointmentTimeVisibility
	{
		None,
		StartDateTime,
		BothSeparate,
		BothOnLeft,
		EndDateTime,
		BothOnRight,
	}

	public enum TimelineViewAppointmentVisibility
	{
		Default,
		HideAllDayEvents,
		Show,
		Hide,
	}

	public enum TimelineViewBarColorIndicatorVisibility
	{
		ShowOnTop,
		None,
	}

	public enum TimelineViewColumnAutoSizing
	{
		None,
		AllVisibleIntervals,
		PrimaryIntervalOnly,
		SizeToHeader,
		VisibleColumns,
	}

	public enum TimelineViewColumnScrollBarVisibility
	{
		Hide,
		Show,
	}

	[Flags]
	public enum TimelineViewColumnSizing
	{
		Header = 1,
		Column = 2,
		AutoSize,
	}

	public enum TimelineViewDateNavigationButtonAction
	{
		None,
		Default,
		ScrollByPage,
		ScrollByInterval,
	}

	public enum TimelineViewDateNavigationButtonVisibility
	{
		Default,
		Hide,
		ShowOnAllHeaders,
		ShowOnFirstAndLastHeader,
		Show,
	}

	[Flags]
	public enum TimelineViewDateTimeContinuationIndicatorVisibility
	{
		From = 1,
		To = 2,
		Both = 3,
		None = 0,
	}

	public enum TimelineViewEventGroups
	{
		AllEvents,
		BeforeEvents,
		AfterEvents,
	}

	public enum TimelineViewEventIds
	{
		ActiveOwnerChanged,
		ActiveOwnerChanging,
		AppointmentToolTipDisplaying,
		HolidayToolTipDisplaying,
		ColumnHeaderInitializing,
		DateNavigationButtonClicked,
		PrimaryIntervalChanged,
		SelectedDateTimeRangeChanged,
		SelectedDateTimeRangeChanging,
		ColumnHeaderToolTipDisplaying,
		OwnerHeaderToolTipDisplaying,
		DateTimeIntervalLabelToolTipDisplaying,
		ActivityScrollButtonToolTipDisplaying,
		ActivityScrollButtonClicked,
		AppointmentEnteringEditMode,
		AppointmentExitingEditMode,
		AppointmentEditModeEntered,
		AppointmentEditModeExited,
		SelectedAppointmentsDeleting,
		SelectedAppointmentsDeleted,
		VisibleDateTimeRangeChanged,
	}

	public enum TimelineViewHeaderTextFormatStyle
	{
		Default,
		FullRange,
		RangeStart,
		FullRangeAdjusted,
		Short,
	}

	public enum TimelineViewHolidayVisibility
	{
		ShowForUnassignedOwner,
		ShowForAllOwners,
	}

	public enum TimelineViewOwnerGroupingStyle
	{
		Default,
		Merged,
		Separate,
	}

	public enum TimelineViewOwnerScrollBarVisibility
	{
		Hide,
		ShowOnlyWhenNeeded,
		ShowIfNecessary,
		ShowAlways,
	}

	[Flags]
	public enum TimelineViewOwnerSizing
	{
		None = 0,
		HeaderOrRow = 1,
		Header = 2,
	}

	public enum TimelineViewPropertyIds
	{
		None,
		Appearance,
		ColumnHeaderAppearance,
		OwnerHeaderAppearance,
		NonWorkingHourAppearance,
		SelectedDateTimeRangeAppearance,
		WorkingHourAppearance,
		ActiveOwnerHeaderAppearance,
		AlignActivityWithPrimaryInterval,
		ActivityHeight,
		AllowAppointmentResize,
		AppointmentDragMode,
		OwnerHeaderImageVisible,
		OwnerHeadersVisible,
		OwnerHeaderTextOrientation,
		MaximumOwnersInView,
		MinimumActivityDuration,
		MinimumAppointmentResizeDuration,
		MinimumColumnResizeWidth,
		MinimumRowResizeHeight,
		OwnerScrollBarVisibility,
		OwnerSizing,
		PrimaryInterval,
		SynchronizeWithActiveDay,
		ActivityScrollButtonVisibility,
		IntervalUnits,
		SynchronizingDate,
		DateTimeInterval_InitializeFrom,
		DateTimeRange,
		AppointmentToolTipVisibility,
		AppointmentVisibility,
		AutoAppointmentCreate,
		AutoAppointmentDialog,
		ColumnAutoSizing,
		ColumnHeaderImageSize,
		ColumnHeaderImageVisible,
		ColumnScrollBarVisibility,
		ColumnSizing,
		ColumnWidth,
		HolidayToolTipVisibility,
		HolidayVisibility,
		OwnerGroupingStyle,
		OwnerHeaderImageSize,
		TimeZone,
		HeaderAppearance,
		HeaderHotTrackingAppearance,
		LabelAppearance,
		DateNavigationButtonAppearance,
		HeaderTextFormat,
		HeaderTextFormatStyle,
		HeaderTextOrientation,
		Visible,
		Interval,
		LabelText,
		LabelToolTipText,
		DateNavigationButtonVisibility,
		DateNavigationButtonAction,
		SelectedDateTimeRange,
		AdditionalIntervals,
		AppointmentDisplaySettings,
		HorizontalScrollSettings,
		BarColorIndicatorHeight,
		BarColorIndicatorVisibility,
		ReminderIndicatorVisibility,
		RecurrenceIndicatorVisibility,
		DateTimeContinuationIndicatorVisibility,
		DisplayAppearanceImage,
		DisplaySubject,
		DisplayLocation,
		TimeVisibility,
		SmallChange,
		LargeChange,
		SmallChangeMonth,
		LargeChangeMonth,
		SmallChangeYear,
		LargeChangeYear,
		DateTimeFormatInfoAssigned,
		CalendarInfo,
		DisplayDateTimeFormatInfo,
		VisibleDateTimeRange,
		VisibleDateTimeRangeActual,
		AdvancedImagesVisible,
		SecondaryInterval,
		ViewStyle,
		NonWorkingDays,
		LabelFormat,
	}

	public enum TimelineViewRecurrenceIndicatorVisibility
	{
		None,
		Left,
		Right,
	}

	public enum TimelineViewReminderIndicatorVisibility
	{
		None,
		Left,
	}

	public enum TriFoldLayoutStyle
	{
		PagePerDate,
	}

	public enum TriFoldSectionStyle
	{
		BlankNotesArea,
		Daily,
		Weekly,
		LinedNotesArea,
		CalendarInfoNotesArea,
		Monthly,
		Yearly,
	}

	public enum UltraDayViewAction
	{
		ScrollAllDayEventAreaUp,
		ScrollAllDayEventAreaDown,
		SameTimeSlotsNextDayForSelectedAppointments,
		SameTimeSlotsPreviousDayForSelectedAppointments,
		SameTimeSlotNextDay,
		SameTimeSlotPreviousDay,
		PreviousTimeSlot,
		PreviousTimeSlotForFirstSelectedAppointment,
		NextTimeSlot,
		NextTimeSlotForLastSelectedAppointment,
		FirstWorkingHourTimeSlot,
		LastWorkingHourTimeSlot,
		PageUp,
		PageDown,
		NextVisibleDay,
		PreviousVisibleDay,
		DeleteSelectedAppointments,
		EndCurrentEditSaveChanges,
		EndCurrentEditDiscardChanges,
		EnterEditMode,
		NextColumn,
		PreviousColumn,
		SameTimeSlotNextColumn,
		SameTimeSlotPreviousColumn,
		CreateAppointmentAndEnterEditMode,
	}

	[Flags]
	public enum UltraDayViewState
	{
		None = 0,
		AppointmentInEdit = 1,
		VisibleDaySelected = 2,
		CanScrollAllDayEventAreaUp = 4,
		CanScrollAllDayEventAreaDown = 8,
		Grouping = 16,
		ActiveOwnerLocked = 32,
		AppointmentsSelected = 64,
		NextDayIsInMinMaxRange = 128,
		PreviousDayIsInMinMaxRange = 256,
		TimeSlotSelected = 512,
		DraggingAppointments = 1024,
		ResizingAppointment = 2048,
		AutoAppointmentCreate = 4096,
		SelectingTimeSlots = 8192,
	}

	public enum UltraMonthViewSingleEventGroups
	{
		AllEvents,
		BeforeEvents,
		AfterEvents,
	}

	public enum UltraMonthViewSingleEventIds
	{
		DayOfWeekHeaderClicked,
		WeekHeaderClicked,
		AfterPerformAction,
		BeforePerformAction,
		BeforeScroll,
		AfterScroll,
		MoreActivityIndicatorClicked,
		BeforeActivitiesDeleted,
		AfterActivitiesDeleted,
	}

	[Flags]
	public enum UltraMonthViewSingleState
	{
		None = 0,
		ActiveDay = 1,
		InEditMode = 2,
		PivotItemIsActivity = 4,
		PivotItemIsDay = 8,
		ActiveDayIsFirstVisibleDay = 16,
		ActiveDayIsFirstVisibleDayInWeek = 32,
		ActiveDayIsLastVisibleDay = 64,
		PivotDayIsCompressedSaturday = 128,
		PivotDayIsCompressedSunday = 256,
		AppointmentsSelected = 512,
		NoActivitiesSelected = 1024,
		AutoAppointmentDialog = 2048,
		ActivityLocked = 4096,
		NextDayInMinMaxRange = 8192,
		PreviousDayInMinMaxRange = 16384,
		AppointmentInEditMode = 32768,
		NoteInEditMode = 65536,
		ActivityInEditMode = 131072,
		Day = 262144,
		NextDayIsInMinMaxRange = 524288,
		PreviousDayIsInMinMaxRange = 1048576,
		DayFirstInWeek = 2097152,
		ActivityIsLocked = 4194304,
		SelectedAppointments = 8388608,
		AutoAppointmentDialogEnabled = 16777216,
		NoSelectedActivities = 33554432,
	}

	[Flags]
	public enum UltraTimelineViewState
	{
		None = 0,
		ActiveOwnerLocked = 1,
		AppointmentEditing = 2,
		MultipleOwners = 4,
		NonVisibleOwners = 8,
		ActivitySelected = 16,
		DateTimeRangeSelected = 32,
		AutoAppointmentCreate = 64,
		SingleAppointmentSelected = 128,
		AutoAppointmentDialog = 256,
		OnlyAppointmentsSelected = 512,
		TabKeyNavigatesNext = 1024,
		TabKeyNavigatesPrevious = 2048,
		ActiveOwner = 4096,
		AppointmentResizing = 8192,
	}

	public enum VisibleDateTimeRangeChangedReason
	{
		ColumnWidth,
		ScrollPosition,
	}

	public enum WeekDisplayMode
	{
		FirstHalf,
		SecondHalf,
		AllVisibleDays,
	}

	public enum WeekHeaderDisplayStyle
	{
		None,
		Default,
		WeekNumber,
		DateRange,
	}

	public enum WeekViewApplicationStylingRole
	{
		WeekViewControlArea,
	}

	public enum WeekendDisplayStyleEnum
	{
		Default,
		Full,
		Compressed,
	}

	public enum WeeklyLayoutStyle
	{
		WeekView,
		DayView,
		MonthView,
	}

	public enum YearDisplayStyleEnum
	{
		FirstDayOfYear,
	}

	public enum YearMonthEnum
	{
		January = 1,
		February,
		March,
		April,
		May,
		June,
		July,
		August,
		September,
		October,
		November,
		December,
	}
}

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	public enum CalendarComboAction
	{
		PreviousDayKeepSelection,
		PreviousDay,
		NextDayKeepSelection,
		NextDay,
		SameDayInPreviousWeekKeepSelection,
		SameDayInPreviousWeek,
		SameDayInNextWeekKeepSelection,
		SameDayInNextWeek,
		FirstVisibleDayOfWeekKeepSelection,
		FirstVisibleDayOfWeek,
		LastVisibleDayOfWeekKeepSelection,
		LastVisibleDayOfWeek,
		FirstDayOfMonthKeepSelection,
		LastDayOfMonthKeepSelection,
		SameDayInPreviousMonthKeepSelection,
		SameDayInPreviousMonth,
		SameDayInNextMonthKeepSelection,
		SameDayInNextMonth,
		FirstVisibleDayKeepSelection,
		FirstVisibleDay,
		LastVisibleDayKeepSelection,
		LastVisibleDay,
		CloseUp,
		PreviousControl,
		NextControl,
		ToggleDaySelection,
		CloseMonthPopup,
		CancelCloseUp,
		SpinUp,
		SpinDown,
		ToggleDropDown,
		UpdateValue,
		FirstDayOfMonth,
		LastDayOfMonth,
		ScrollPrevious,
		ScrollNext,
		DropDown,
	}
}

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	public enum MonthViewMultiAction
	{
		None,
		FirstVisibleDayKeepSelection,
		FirstVisibleDay,
		LastVisibleDayKeepSelection,
		LastVisibleDay,
		FirstDayOfMonth,
		FirstDayOfMonthKeepSelection,
		LastDayOfMonth,
		LastDayOfMonthKeepSelection,
		FirstVisibleDayOfWeekKeepSelection,
		FirstVisibleDayOfWeek,
		LastVisibleDayOfWeek,
		LastVisibleDayOfWeekKeepSelection,
		PreviousControl,
		NextControl,
		PreviousDayKeepSelection,
		NextDayKeepSelection,
		PreviousDay,
		NextDay,
		SameDayInPreviousWeekKeepSelection,
		SameDayInPreviousWeek,
		SameDayInNextWeek,
		SameDayInNextWeekKeepSelection,
		ScrollPrevious,
		ScrollNext,
		SameDayInPreviousMonth,
		SameDayInPreviousMonthKeepSelection,
		SameDayInNextMonth,
		SameDayInNextMonthKeepSelection,
		CloseMonthPopup,
		ToggleDaySelection,
	}

	[Flags]
	public enum MonthViewMultiState
	{
		None = 0,
		MonthPopupDisplayed = 1,
		VisibleMonths = 2,
		ActiveDay = 4,
	}
}

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	public enum UltraMonthViewSingleAction
	{
		ScrollDownByLargeChange,
		ScrollUpByLargeChange,
		NextActivityByTab,
		PreviousActivityByTab,
		EnterEditMode,
		ExitEditModeAndSaveChanges,
		ExitEditModeAndCancelChanges,
		RemoveSelectedActivities,
		DisplayAppointmentDialog,
		AddNewAppointment,
		ToggleDaySelection,
		NextDay,
		PreviousDay,
		SameDayOfWeekInNextWeek,
		SameDayOfWeekInPreviousWeek,
		FirstDayInWeek,
		LastDayInWeek,
	}
}

namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
	public enum BarTextField
	{
		Default,
		ConstraintDateTime,
		StartDateTime,
		Deadline,
		EndDateTime,
		Name,
		PercentComplete,
		ResourceNames,
		None,
		Resources,
	}
}

namespace Infragistics.Win.UltraWinSchedule.Timeline
{
	public enum AppointmentAppearanceResolutionContext
	{
		Subject,
		Appointment,
		StartAndEndTime,
		StartTime,
		EndTime,
		Location,
	}

	public enum TimeSlotAppearanceResolutionContext
	{
		None,
		TimeSlotNonWorkingHour,
		TimeSlotWorkingHour,
		WorkDay,
		NonWorkDay,
		Week,
		Month,
		Year,
	}
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	public enum AppointmentHitTestArea
	{
		None,
		Location,
		StartAndEndTime,
		StartTime,
		EndTime,
		ContinuationFrom,
		ContinuationTo,
		Reminder,
		Recurrence,
		AdjustableArea,
		DateTimeContinuationIndicatorFrom,
		DateTimeContinuationIndicatorTo,
		Start,
		End,
		StartAndEnd,
	}

	public enum HolidayHitTestArea
	{
		None,
		ContinuationFrom,
		ContinuationTo,
		SelectionArea,
		DateTimeContinuationIndicatorFrom,
		DateTimeContinuationIndicatorTo,
		DateTimeStart,
		DateTimeEnd,
	}
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView.Section508
{
	public enum NavigationTargetType
	{
		Interval,
		Owner,
	}
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
	public enum TimelineViewAdjustableElementResizingPhase
	{
		Beginning,
		Continuing,
		Canceling,
		Ending,
	}
}

namespace Infragistics.Win.UltraWinSchedule.WeekView
{
	public enum UltraWeekViewAction
	{
		NextDay,
		PreviousDay,
		DayToTheLeft,
		DayToTheRight,
		FirstDayInWeek,
		LastDayInWeek,
		ToggleDaySelection,
		ScrollDownByLargeChange,
		ScrollUpByLargeChange,
		NextActivityByTab,
		PreviousActivityByTab,
		EnterEditMode,
		ExitEditModeAndSaveChanges,
		ExitEditModeAndCancelChanges,
		RemoveSelectedActivities,
		DisplayAppointmentDialog,
		AddNewAppointment,
	}

	[Flags]
	public enum UltraWeekViewState
	{
		DayActive = 1,
		IsInEditMode = 2,
		ActiveItemIsDay = 4,
		ActiveItemIsActivity = 8,
		FirstVisibleDayIsActive = 16,
		LastVisibleDayIsActive = 32,
		ActiveDayIsAtTopOfRow = 64,
		ActiveDayIsAtBottomOfRow = 128,
		AppointmentsSelected = 256,
		DaysSelected = 512,
		CanDisplayAppointmentDialog = 1024,
		ActiveActivityIsLocked = 2048,
		NextDayWithinMinMaxRange = 4096,
		PreviousDayWithinMinMaxRange = 8192,
		EditModeActivityIsAppointment = 16384,
		EditModeActivityIsNote = 32768,
		ActivityInEditMode = 65536,
		Day = 131072,
		NextDayIsInMinMaxRange = 262144,
		PreviousDayIsInMinMaxRange = 524288,
		DayFirst = 1048576,
		ActivityIsLocked = 2097152,
		PivotItemIsDay = 4194304,
		PivotItemIsActivity = 8388608,
		SelectedAppointments = 16777216,
		AutoAppointmentDialogEnabled = 33554432,
		NoteInEditMode = 67108864,
		NoSelectedActivities = 134217728,
	}
}

namespace Infragistics.Win.UltraWinSchedule
{
	public enum DayDisplayStyle
	{
		AppearanceData,
		Image,
	}

	public enum FontDataPropIds
	{
		FontSize,
		FontName,
		Name,
		SizeInPoints,
		BoldAsDefault,
	}

	public enum TaskColumnPropertyIds
	{
		AddTaskColumn,
		RemoveTaskColumn,
		DataType,
		DefaultValue,
		IsPersisted,
	}

	public enum TaskGridSettingsPropertyIds
	{
		CellSettings,
		RowAppearance,
	}

	public enum TimeDisplayStyleEnum
	{
		None,
		Clock,
		Time12Hour,
		Time24Hour,
		UseSystemSetting,
		StandardFormat,
	}

	public enum TimelineSettingsPropertyIds
	{
		BarSettings,
		BarSettingsMilestone,
		AllowedDragActions,
		BarSettingsSummary,
	}

	[Flags]
	public enum TipStyleActivity
	{
		Appointments = 1,
		Notes = 2,
		Holidays = 4,
	}
}

namespace Infragistics.Win.UltraWinSchedule
{
	[Flags]
	public enum DateTimeIntervalResolution
	{
		Day,
	}

	public enum DayOfWeekCaptionStyle
	{
		ShortDescription,
	}

	public enum GridSettingsPropertyIds
	{
		AllowColumnMoving,
		AllowChangeIndentation,
		RowSelectorHeaderStyle,
		SelectionOverlayColor,
		SelectionOverlayBorderColor,
		SelectionOverlayBorderThickness,
		CellAppearance,
		ColumnHeaderAppearance,
		RowAppearance,
		RowSelectorAppearance,
		RowSelectorHeaderAppearance,
		ColumnSettings,
	}

	public enum MonthCalendarAction
	{
		FirstVisibleDayKeepSelection,
		FirstVisibleDay,
		LastVisibleDayKeepSelection,
		LastVisibleDay,
		FirstDayOfMonth,
		FirstDayOfMonthKeepSelection,
		LastDayOfMonth,
		LastDayOfMonthKeepSelection,
		FirstVisibleDayOfWeekKeepSelection,
		FirstVisibleDayOfWeek,
		LastVisibleDayOfWeek,
		LastVisibleDayOfWeekKeepSelection,
		PreviousControl,
		NextControl,
		PreviousDayKeepSelection,
		NextDayKeepSelection,
		PreviousDay,
		NextDay,
		SameDayInPreviousWeekKeepSelection,
		SameDayInPreviousWeek,
		SameDayInNextWeek,
		SameDayInNextWeekKeepSelection,
		ScrollPrevious,
		ScrollNext,
		SameDayInPreviousMonth,
		SameDayInPreviousMonthKeepSelection,
		SameDayInNextMonth,
		SameDayInNextMonthKeepSelection,
		CloseMonthPopup,
		ToggleDaySelection,
	}

	public enum MonthOrientation
	{
		VerticalDownFirst,
	}

	public enum OwnerDisplayStyle
	{
		Merged,
		Separate,
	}

	[Flags]
	public enum OwnerNavigationStyle
	{
		None = 0,
		ScrollButtons = 1,
		DropDownList = 2,
		DropDownAndScrollbar = 4,
	}

	public enum SelectTypeDay
	{
		None,
	}

	public enum TaskCellSettingsPropertyIds
	{
		Appearance,
	}

	public enum TaskColumnSettingsAppearanceIndex
	{
		Cell,
		Header,
	}

	public enum TaskColumnSettingsPropertyIds
	{
		CellMultiLine,
		Editor,
		Format,
		FormatInfo,
		ImeMode,
		Text,
		ValueList,
		Visible,
		VisiblePosition,
		Width,
		CellAppearance,
		HeaderAppearance,
	}

	public enum TaskFieldSettingsBasePropertyIds
	{
		Enabled,
		ReadOnly,
	}

	public enum TaskSettingsPropertyIds
	{
		AllowAddNew,
		AllowDelete,
		AllowEditDeadline,
		AllowEditDuration,
		AllowEditPercentComplete,
		AllowEditStartDateTime,
		Enabled,
		ReadOnly,
		Expanded,
	}
}
