using System;
using System.ComponentModel;
using System.Windows.Forms;



using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
    #region UltraCalendarInfo

    /// <summary>
    /// Component that manages items and their display in a UltraCalendarRuler.
    /// </summary>
    public partial class UltraCalendarInfo : System.ComponentModel.Component, 
        Infragistics.Shared.IUltraLicensedComponent, 
        System.Configuration.IPersistComponentSettings, 
		IProvideCustomColumns,
		IUltraComponent
    {
        #region Event Declarations

		
		/// <summary>
		/// Occurs before an appointment is deleted.  The operation can be canceled.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeAppointmentRemoved")]
		public event CancelableAppointmentEventHandler BeforeAppointmentRemoved
		{
			// Explicit accessors keep subscribers in a private delegate field instead of a
			// compiler-generated one. The same pattern repeats for every event below, each with
			// its own field, so subscribing to one event never affects another. Adding a null
			// handler leaves the field unchanged. Adding the same handler twice means it is called
			// twice per raise.
			add { this.beforeAppointmentRemoved += value; }
			// Removal takes off the last matching occurrence only, so a handler added twice needs
			// two removals. Removing a handler that was never added, or null, leaves the field
			// unchanged. Once the last handler is removed the field becomes null again.
			remove { this.beforeAppointmentRemoved -= value; }
		}

		/// <summary>
		/// Occurs after an appointment has been deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterAppointmentRemoved")]
		public event System.EventHandler AfterAppointmentRemoved
		{
			// The After event is stored apart from its Before counterpart, so handlers on one
			// never run for the other.
			add { this.afterAppointmentRemoved += value; }
			remove { this.afterAppointmentRemoved -= value; }
		}

		/// <summary>
		/// Occurs before a holiday is added.  The operation can be canceled.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeHolidayAdded")]
		public event CancelableHolidayEventHandler BeforeHolidayAdded
		{
			// Before-add and after-add holiday events are distinct fields. A handler on
			// BeforeHolidayAdded does not see AfterHolidayAdded.
			add { this.beforeHolidayAdded += value; }
			remove { this.beforeHolidayAdded -= value; }
		}

		/// <summary>
		/// Occurs after a holiday has been added.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterHolidayAdded")]
		public event HolidayEventHandler AfterHolidayAdded
		{
			add { this.afterHolidayAdded += value; }
			remove { this.afterHolidayAdded -= value; }
		}

		/// <summary>
		/// Occurs before a holiday is deleted.  The operation can be canceled.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeHolidayRemoved")]
		public event CancelableHolidayEventHandler BeforeHolidayRemoved
		{
			add { this.beforeHolidayRemoved += value; }
			remove { this.beforeHolidayRemoved -= value; }
		}

		/// <summary>
		/// Occurs after a holiday has been deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterHolidayRemoved")]
		public event System.EventHandler AfterHolidayRemoved
		{
			add { this.afterHolidayRemoved += value; }
			remove { this.afterHolidayRemoved -= value; }
		}

		/// <summary>
		/// Occurs before a note is added.  The operation can be canceled.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeNoteAdded")]
		public event CancelableNoteEventHandler BeforeNoteAdded
		{
			// Notes follow the same four-field layout as holidays: before-add, after-add,
			// before-remove and after-remove each have their own field.
			add { this.beforeNoteAdded += value; }
			remove { this.beforeNoteAdded -= value; }
		}

		/// <summary>
		/// Occurs after a note has been added.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterNoteAdded")]
		public event NoteEventHandler AfterNoteAdded
		{
			add { this.afterNoteAdded += value; }
			remove { this.afterNoteAdded -= value; }
		}

		/// <summary>
		/// Occurs before a note is deleted.  The operation can be canceled.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeNoteRemoved")]
		public event CancelableNoteEventHandler BeforeNoteRemoved
		{
			add { this.beforeNoteRemoved += value; }
			remove { this.beforeNoteRemoved -= value; }
		}

		/// <summary>
		/// Occurs after a note has been deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterNoteRemoved")]
		public event System.EventHandler AfterNoteRemoved
		{
			add { this.afterNoteRemoved += value; }
			remove { this.afterNoteRemoved -= value; }
		}

		/// <summary>
		/// Occurs before the primary selected date range has been modified as a result of user interaction.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeSelectedDateRangeChange")]
		public event BeforeSelectedDateRangeChangeEventHandler BeforeSelectedDateRangeChange
		{
			// The primary and alternate selection ranges share the
			// BeforeSelectedDateRangeChangeEventHandler type but use separate fields. A handler
			// must be attached to each event to hear both ranges.
			add { this.beforeSelectedDateRangeChange += value; }
			remove { this.beforeSelectedDateRangeChange -= value; }
		}

		/// <summary>
		/// Occurs after the primary selected date range has been modified.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterSelectedDateRangeChange")]
		public event System.EventHandler AfterSelectedDateRangeChange
		{
			add { this.afterSelectedDateRangeChange += value; }
			remove { this.afterSelectedDateRangeChange -= value; }
		}

		/// <summary>
		/// Occurs after the Appointment data for the UltraCalendarInfo has been initialized
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AppointmentDataInitialized")]
		public event AppointmentDataInitializedEventHandler AppointmentDataInitialized
		{
			// Data-initialized and data-error notifications for appointments, owners, notes and
			// tasks each have their own field. Subscribing to the initialized event alone does not
			// deliver errors.
			add { this.appointmentDataInitialized += value; }
			remove { this.appointmentDataInitialized -= value; }
		}

		/// <summary>
		/// Occurs after the Owner data for the UltraCalendarInfo has been initialized
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_OwnerDataInitialized")]
		public event OwnerDataInitializedEventHandler OwnerDataInitialized
		{
			add { this.ownerDataInitialized += value; }
			remove { this.ownerDataInitialized -= value; }
		}

		/// <summary>
		/// Occurs when an error occurred when initializing the Appointment data
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AppointmentDataError")]
		public event AppointmentDataErrorEventHandler AppointmentDataError
		{
			add { this.appointmentDataError += value; }
			remove { this.appointmentDataError -= value; }
		}

		/// <summary>
		/// Occurs when an error occurred when initializing the Owner data
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_OwnerDataError")]
		public event OwnerDataErrorEventHandler OwnerDataError
		{
			add { this.ownerDataError += value; }
			remove { this.ownerDataError -= value; }
		}
		
		/// <summary>
		/// Occurs before the Recurrence Dialog is displayed for an appointment.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeDisplayAppointmentRecurrenceDialog")]
		public event DisplayAppointmentRecurrenceDialogEventHandler BeforeDisplayAppointmentRecurrenceDialog
		{
			// The before-display and after-close recurrence dialog events are stored separately. A
			// handler attached to only one of them sees just that side of the dialog.
			add { this.beforeDisplayAppointmentRecurrenceDialog += value; }
			remove { this.beforeDisplayAppointmentRecurrenceDialog -= value; }
		}

		/// <summary>
		/// Occurs after the change Appointment recurrence dialog has been closed.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterCloseAppointmentRecurrenceDialog")]
		public event AppointmentEventHandler AfterCloseAppointmentRecurrenceDialog
		{
			add { this.afterCloseAppointmentRecurrenceDialog += value; }
			remove { this.afterCloseAppointmentRecurrenceDialog -= value; }
		}

		/// <summary>
		/// Occurs before a recurring set of Appointments are deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeRecurringAppointmentDeleted")]
		public event BeforeRecurringAppointmentDeletedEventHandler BeforeRecurringAppointmentDeleted
		{
			// Before and after recurring-deletion events use different handler types and different
			// fields.
			add { this.beforeRecurringAppointmentDeleted += value; }
			remove { this.beforeRecurringAppointmentDeleted -= value; }
		}

		/// <summary>
		/// Occurs after a recurring set of Appointments are deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterRecurringAppointmentDeleted")]
		public event AfterRecurringAppointmentDeletedEventHandler AfterRecurringAppointmentDeleted
		{
			add { this.afterRecurringAppointmentDeleted += value; }
			remove { this.afterRecurringAppointmentDeleted -= value; }
		}

		/// <summary>
		/// Occurs after the Note data for the UltraCalendarInfo has been initialized
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_NoteDataInitialized")]
		public event NoteDataInitializedEventHandler NoteDataInitialized
		{
			add { this.noteDataInitialized += value; }
			remove { this.noteDataInitialized -= value; }
		}

		/// <summary>
		/// Occurs when an error occurred when initializing the Note data
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_NoteDataError")]
		public event NoteDataErrorEventHandler NoteDataError
		{
			add { this.noteDataError += value; }
			remove { this.noteDataError -= value; }
		}

		/// <summary>
		/// Occurs before the alternate selected date range has been modified as a result of user interaction.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeAlternateSelectedDateRangeChange")]
		public event BeforeSelectedDateRangeChangeEventHandler BeforeAlternateSelectedDateRangeChange
		{
			// The alternate range mirrors the primary range events declared above, with its own
			// pair of fields.
			add { this.beforeAlternateSelectedDateRangeChange += value; }
			remove { this.beforeAlternateSelectedDateRangeChange -= value; }
		}

		/// <summary>
		/// Occurs after the alternate selected date range has been modified.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterAlternateSelectedDateRangeChange")]
		public event System.EventHandler AfterAlternateSelectedDateRangeChange
		{
			add { this.afterAlternateSelectedDateRangeChange += value; }
			remove { this.afterAlternateSelectedDateRangeChange -= value; }
		}

		/// <summary>
		/// Occurs for VCalendar based Appintment when the VCALENDAR object specifies a specific recurrence pattern, but one or more VEVENT components also define different recurrence patterns
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_ValidateAppointmentRecurrence")]
		public event ValidateAppointmentRecurrenceEventHandler ValidateAppointmentRecurrence
		{
			// ValidateAppointmentRecurrence has a single field and no before/after pair.
			add { this.validateAppointmentRecurrence += value; }
			remove { this.validateAppointmentRecurrence -= value; }
		}

		/// <summary>
		/// Occurs after the Task data for the UltraCalendarInfo has been initialized
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_TaskDataInitialized")]
		public event TaskDataInitializedHandler TaskDataInitialized
		{
			// TaskDataInitialized and TaskDataError use handler types named without the
			// EventHandler suffix that the other events use. Subscribers must match those delegate
			// signatures.
			add { this.taskDataInitialized += value; }
			remove { this.taskDataInitialized -= value; }
		}

		/// <summary>
		/// Occurs when an error occurred when initializing the Task data
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_TaskDataError")]
		public event TaskDataErrorHandler TaskDataError
		{
			add { this.taskDataError += value; }
			remove { this.taskDataError -= value; }
		}


		#endregion //Event Declarations	
    }

    #endregion //UltraCalendarInfo
}
