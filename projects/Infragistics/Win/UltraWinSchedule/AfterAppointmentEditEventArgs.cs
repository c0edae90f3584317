/*
 * Event data for after an appointment is edited. It holds the appointment and the string value
 * from before the edit, both set once in the constructor and exposed read-only.
 */
using System;



namespace Infragistics.Win.UltraWinSchedule
{
    public class AfterAppointmentEditEventArgs : System.EventArgs
    {
        private UltraMonthViewSingleBase control = null;
        private Appointment appointment = null;
        /// <summary>
        /// Starts as an empty string, but the constructor replaces it with whatever value is
        /// passed, null included.
        /// </summary>
        private string oldValue = "";

        public AfterAppointmentEditEventArgs( UltraMonthViewSingleBase control, Appointment appointment, string oldValue )
        {
            this.control = control;
            this.appointment = appointment;
            this.oldValue = oldValue;
        }

        public Appointment Appointment
        {
            get
            {
                return this.appointment;
            }
        }

        public string OldValue
        {
            get
            {
                return this.oldValue;
            }
        }
    }
}
