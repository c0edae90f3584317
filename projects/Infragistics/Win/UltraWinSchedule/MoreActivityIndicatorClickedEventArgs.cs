/*
 * Event data for a click on the indicator for more activities on a date. It stores the control and
 * the date, and Day looks the day up from the control's calendar info on every read instead of
 * storing it.
 */
using System;



namespace Infragistics.Win.UltraWinSchedule
{
    public class MoreActivityIndicatorClickedEventArgs : System.EventArgs
    {
        private UltraMonthViewSingleBase control = null;	
        private System.DateTime date = DateTime.MinValue;

        public MoreActivityIndicatorClickedEventArgs( UltraMonthViewSingleBase control, System.DateTime date )
        {
            this.control = control;
            this.date = date;
        }

        public Day Day
        {
            get
            {
                return this.control.CalendarInfo.GetDay( this.date, true );
            }
        }
    }
}
