/*
 * Cancelable event data raised before an appointment is edited. Handlers can read the appointment,
 * which is fixed at construction, and can set the Cancel flag inherited from CancelEventArgs.
 */
namespace Infragistics.Win.UltraWinSchedule
{
    public class BeforeAppointmentEditEventArgs : System.ComponentModel.CancelEventArgs
    {
        private UltraMonthViewSingleBase control = null;
        private Appointment appointment = null;

        public BeforeAppointmentEditEventArgs( UltraMonthViewSingleBase control, Appointment appointment )
        {
            this.control = control;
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
