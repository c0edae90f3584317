/*
 * Cancelable event data for deleting a recurring appointment: it carries the appointment and a
 * RecurrenceEditType that handlers may overwrite.
 */
using System;
using System.Text;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	public class BeforeRecurringAppointmentDeletedEventArgs : CancelableAppointmentEventArgs
	{
		private RecurrenceEditType recurrenceEditType;

		public BeforeRecurringAppointmentDeletedEventArgs( Appointment appointment, RecurrenceEditType recurrenceEditType )
			: base( appointment )
		{
			// Rejecting an appointment with no recurring root here lets Recurrence dereference
			// RecurringAppointmentRoot without its own null check.
			if ( appointment == null || appointment.RecurringAppointmentRoot == null )
				throw new Exception( SR.GetString( "RecurrenceEditTypeDialog_Exception_InvalidAppointment" ) );

			this.recurrenceEditType = recurrenceEditType;
		}

		public RecurrenceEditType RecurrenceEditType { get { return this.recurrenceEditType; } set { this.recurrenceEditType = value; } }

		public AppointmentRecurrence Recurrence { get { return this.Appointment.RecurringAppointmentRoot.Recurrence; } }
	}
}
