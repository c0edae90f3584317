/*
 * Cancelable event data wrapping one appointment, which is set in the constructor and read-only
 * afterward.
 */
namespace Infragistics.Win.UltraWinSchedule
{
	public class CancelableAppointmentEventArgs : System.ComponentModel.CancelEventArgs
	{
		private Appointment appointment;

		public CancelableAppointmentEventArgs( Appointment appointment )
		{
			this.appointment = appointment;
		}

		public Appointment Appointment
		{
			get
			{
				return this.appointment;
			}
		}
	}
}
