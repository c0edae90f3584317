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
			add { this.bx += value; }
			// Removal takes off the last matching occurrence only, so a handler added twice needs
			// two removals. Removing a handler that was never added, or null, leaves the field
			// unchanged. Once the last handler is removed the field becomes null again.
			remove { this.bx -= value; }
		}

		/// <summary>
		/// Occurs after an appointment has been deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterAppointmentRemoved")]
		public event System.EventHandler AfterAppointmentRemoved
		{
			// The After event is stored apart from its Before counterpart, so handlers on one
			// never run for the other.
			add { this.bz += value; }
			remove { this.bz -= value; }
		}

		/// <summary>
		/// Occurs before a holiday is added.  The operation can be canceled.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeHolidayAdded")]
		public event CancelableHolidayEventHandler BeforeHolidayAdded
		{
			// Before-add and after-add holiday events are distinct fields. A handler on
			// BeforeHolidayAdded does not see AfterHolidayAdded.
			add { this.ca += value; }
			remove { this.ca -= value; }
		}

		/// <summary>
		/// Occurs after a holiday has been added.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterHolidayAdded")]
		public event HolidayEventHandler AfterHolidayAdded
		{
			add { this.cb += value; }
			remove { this.cb -= value; }
		}

		/// <summary>
		/// Occurs before a holiday is deleted.  The operation can be canceled.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeHolidayRemoved")]
		public event CancelableHolidayEventHandler BeforeHolidayRemoved
		{
			add { this.cc += value; }
			remove { this.cc -= value; }
		}

		/// <summary>
		/// Occurs after a holiday has been deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterHolidayRemoved")]
		public event System.EventHandler AfterHolidayRemoved
		{
			add { this.cd += value; }
			remove { this.cd -= value; }
		}

		/// <summary>
		/// Occurs before a note is added.  The operation can be canceled.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeNoteAdded")]
		public event CancelableNoteEventHandler BeforeNoteAdded
		{
			// Notes follow the same four-field layout as holidays: before-add, after-add,
			// before-remove and after-remove each have their own field.
			add { this.ce += value; }
			remove { this.ce -= value; }
		}

		/// <summary>
		/// Occurs after a note has been added.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterNoteAdded")]
		public event NoteEventHandler AfterNoteAdded
		{
			add { this.cf += value; }
			remove { this.cf -= value; }
		}

		/// <summary>
		/// Occurs before a note is deleted.  The operation can be canceled.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeNoteRemoved")]
		public event CancelableNoteEventHandler BeforeNoteRemoved
		{
			add { this.cg += value; }
			remove { this.cg -= value; }
		}

		/// <summary>
		/// Occurs after a note has been deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterNoteRemoved")]
		public event System.EventHandler AfterNoteRemoved
		{
			add { this.ch += value; }
			remove { this.ch -= value; }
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
			add { this.ci += value; }
			remove { this.ci -= value; }
		}

		/// <summary>
		/// Occurs after the primary selected date range has been modified.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterSelectedDateRangeChange")]
		public event System.EventHandler AfterSelectedDateRangeChange
		{
			add { this.cj += value; }
			remove { this.cj -= value; }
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
			add { this.ck += value; }
			remove { this.ck -= value; }
		}

		/// <summary>
		/// Occurs after the Owner data for the UltraCalendarInfo has been initialized
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_OwnerDataInitialized")]
		public event OwnerDataInitializedEventHandler OwnerDataInitialized
		{
			add { this.cl += value; }
			remove { this.cl -= value; }
		}

		/// <summary>
		/// Occurs when an error occurred when initializing the Appointment data
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AppointmentDataError")]
		public event AppointmentDataErrorEventHandler AppointmentDataError
		{
			add { this.cm += value; }
			remove { this.cm -= value; }
		}

		/// <summary>
		/// Occurs when an error occurred when initializing the Owner data
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_OwnerDataError")]
		public event OwnerDataErrorEventHandler OwnerDataError
		{
			add { this.cn += value; }
			remove { this.cn -= value; }
		}
		
		/// <summary>
		/// Occurs before the Recurrence Dialog is displayed for an appointment.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeDisplayAppointmentRecurrenceDialog")]
		public event DisplayAppointmentRecurrenceDialogEventHandler BeforeDisplayAppointmentRecurrenceDialog
		{
			// The before-display and after-close recurrence dialog events are stored separately. A
			// handler attached to only one of them sees just that side of the dialog.
			add { this.co += value; }
			remove { this.co -= value; }
		}

		/// <summary>
		/// Occurs after the change Appointment recurrence dialog has been closed.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterCloseAppointmentRecurrenceDialog")]
		public event AppointmentEventHandler AfterCloseAppointmentRecurrenceDialog
		{
			add { this.cp += value; }
			remove { this.cp -= value; }
		}

		/// <summary>
		/// Occurs before a recurring set of Appointments are deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeRecurringAppointmentDeleted")]
		public event BeforeRecurringAppointmentDeletedEventHandler BeforeRecurringAppointmentDeleted
		{
			// Before and after recurring-deletion events use different handler types and different
			// fields.
			add { this.cq += value; }
			remove { this.cq -= value; }
		}

		/// <summary>
		/// Occurs after a recurring set of Appointments are deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterRecurringAppointmentDeleted")]
		public event AfterRecurringAppointmentDeletedEventHandler AfterRecurringAppointmentDeleted
		{
			add { this.cr += value; }
			remove { this.cr -= value; }
		}

		/// <summary>
		/// Occurs after the Note data for the UltraCalendarInfo has been initialized
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_NoteDataInitialized")]
		public event NoteDataInitializedEventHandler NoteDataInitialized
		{
			add { this.cs += value; }
			remove { this.cs -= value; }
		}

		/// <summary>
		/// Occurs when an error occurred when initializing the Note data
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_NoteDataError")]
		public event NoteDataErrorEventHandler NoteDataError
		{
			add { this.ct += value; }
			remove { this.ct -= value; }
		}

		/// <summary>
		/// Occurs before the alternate selected date range has been modified as a result of user interaction.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeAlternateSelectedDateRangeChange")]
		public event BeforeSelectedDateRangeChangeEventHandler BeforeAlternateSelectedDateRangeChange
		{
			// The alternate range mirrors the primary range events declared above, with its own
			// pair of fields.
			add { this.cu += value; }
			remove { this.cu -= value; }
		}

		/// <summary>
		/// Occurs after the alternate selected date range has been modified.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterAlternateSelectedDateRangeChange")]
		public event System.EventHandler AfterAlternateSelectedDateRangeChange
		{
			add { this.cv += value; }
			remove { this.cv -= value; }
		}

		/// <summary>
		/// Occurs for VCalendar based Appintment when the VCALENDAR object specifies a specific recurrence pattern, but one or more VEVENT components also define different recurrence patterns
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_ValidateAppointmentRecurrence")]
		public event ValidateAppointmentRecurrenceEventHandler ValidateAppointmentRecurrence
		{
			// ValidateAppointmentRecurrence has a single field and no before/after pair.
			add { this.cw += value; }
			remove { this.cw -= value; }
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
			add { this.cx += value; }
			remove { this.cx -= value; }
		}

		/// <summary>
		/// Occurs when an error occurred when initializing the Task data
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_TaskDataError")]
		public event TaskDataErrorHandler TaskDataError
		{
			add { this.cy += value; }
			remove { this.cy -= value; }
		}


		#endregion //Event Declarations	
    }

    #endregion //UltraCalendarInfo
}
