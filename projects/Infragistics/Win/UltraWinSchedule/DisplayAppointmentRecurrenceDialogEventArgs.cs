/*
 * Cancelable event data for showing an appointment's recurrence dialog, with a settable
 * AllowNoEndDate flag.
 */
namespace Infragistics.Win.UltraWinSchedule
{
	public class DisplayAppointmentRecurrenceDialogEventArgs : CancelableAppointmentEventArgs
	{
		/// <summary>
		/// Defaults to true, so the one-argument constructor permits a recurrence with no end date.
		/// </summary>
		private bool allowNoEndDate = true;

		public DisplayAppointmentRecurrenceDialogEventArgs( Appointment appointment )
			: base( appointment )
		{
		}

		public DisplayAppointmentRecurrenceDialogEventArgs( Appointment appointment, bool allowNoEndDate )
			: base( appointment )
		{
			this.allowNoEndDate = allowNoEndDate;
		}

		public bool AllowNoEndDate
		{
			get
			{
				return this.allowNoEndDate;
			}

			set
			{
				this.allowNoEndDate = value;
			}
		}

		/// <summary>
		/// Specifies whether or not the Appointment already has a recurrence defined.
		/// </summary>
		public bool IsExistingRecurrence
		{
			get
			{
				// Also true for an appointment that has no Recurrence of its own but is tied to a
				// series through RecurringAppointmentRoot.
				return this.Appointment.Recurrence != null || this.Appointment.RecurringAppointmentRoot != null;
			}
		}
	}
}
