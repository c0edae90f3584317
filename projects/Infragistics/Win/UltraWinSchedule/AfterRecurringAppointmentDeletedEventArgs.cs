/*
 * Carries a recurring appointment's deletion details: the appointment plus two flags, set once in
 * the constructor and read-only after. One flag tells whether it was a variance, the other whether
 * it was the recurrence root.
 */
namespace Infragistics.Win.UltraWinSchedule
{
	public class AfterRecurringAppointmentDeletedEventArgs : AppointmentEventArgs
	{
		bool isVariance;
		bool isRecurringAppointmentRoot;

		public AfterRecurringAppointmentDeletedEventArgs( Appointment appointment, bool isVariance, bool isRecurringAppointmentRoot )
			: base( appointment )
		{
			this.isVariance = isVariance;
			this.isRecurringAppointmentRoot = isRecurringAppointmentRoot;
		}

		public bool IsVariance
		{
			get
			{
				return this.isVariance;
			}
		}

		public bool IsRecurringAppointmentRoot
		{
			get
			{
				return this.isRecurringAppointmentRoot;
			}
		}

	}
}
