/*
 * Wraps one appointment as event data; it is set once in the constructor and is read-only
 * afterward.
 */
using System;

namespace Infragistics.Win.UltraWinSchedule
{
	public class AppointmentEventArgs : EventArgs
	{
		private Appointment appointment;

		public AppointmentEventArgs( Appointment appointment )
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
