/*
 * Declares enumerations for how activities are displayed, the kinds of activity, scrolling of the
 * all-day area, appointment actions, and appointment drag and resize behavior. It also declares an
 * internal bit mask of appointment properties. Two of the enums are flag sets; the rest are plain
 * sequential values.
 */
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
	[Flags]
	public enum ActivityDisplayStyleEnum
	{
		None = 0,
		Appointments = 1,
		Notes = 2,
		Holidays = 4,
		/// <summary>
		/// All is 1 | 2 | 4 = 7.
		/// </summary>
		All = Appointments | Notes | Holidays,
		/// <summary>
		/// Reserved is ~All: every bit outside the three defined flags, which is -8 as an int. It
		/// is hidden from designers and from IntelliSense.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		Reserved = ~All,
	}

	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum ActivityTypeEnum
	{
		Appointment = 0,
		Holiday = 1,
		Note = 2,
	}

	public enum AllDayEventAreaScrolling
	{
		None = 0,
		ScrollButtons = 1,
		ScrollBar = 2,
		/// <summary>
		/// The value 3 equals ScrollButtons | ScrollBar numerically, although this enum is not
		/// marked with Flags.
		/// </summary>
		ScrollButtonsAndScrollBar = 3,
	}

	public enum AppointmentActionType
	{
		ExecuteProgram = 0,
		LinkToURL = 1,
	}

	public enum AppointmentDragPhase
	{
		Beginning = 0,
		Moving = 1,
		CopyStatusChanging = 2,
		Ending = 3,
	}

	[Flags]
	internal enum AppointmentPropIds : uint
	{
		None = 0x0,
		AllDayEvent = 0x1,
		BarColor = 0x2,
		DataKey = 0x4,
		Description = 0x8,
		EndDateTime = 0x10,
		Location = 0x20,
		Locked = 0x40,
		StartDateTime = 0x80,
		Subject = 0x100,
		Visible = 0x200,
		Action_Command = 0x400,
		Action_Enabled = 0x800,
		Action_Parameters = 0x1000,
		Action_Type = 0x2000,
		Reminder_Enabled = 0x4000,
		Reminder_DisplayInterval = 0x8000,
		Reminder_DisplayIntervalUnits = 0x10000,
		Owner = 0x20000,
		OwnerKey = 0x40000,
		OriginalStartDateTime = 0x80000,
		Tag = 0x100000,
		Recurrence = 0x200000,
		RecurrenceId = 0x400000,
		Appearance = 0x800000,
		Reminder_SnoozeInfo = 0x1000000,
		All = 0xFFFFFFFF,
	}

	public enum AppointmentResizePhase
	{
		Beginning = 0,
		Moving = 1,
		Ending = 2,
	}

	public enum AppointmentResizeSelectionAction
	{
		ClearExistingSelection = 0,
		PreserveExistingSelection = 1,
		SelectOnlyThisAppointment = 2,
	}

	public enum AppointmentResizeType
	{
		AdjustStartDateTime = 0,
		AdjustEndDateTime = 1,
	}
}
