/*
 * Carries one read-only flag, set at construction, that tells handlers whether the finished drag
 * of activities was canceled.
 */
using System;



namespace Infragistics.Win.UltraWinSchedule
{
    public class ActivitiesDragCompleteEventArgs : System.EventArgs
    {
        private bool canceled = false;

        public ActivitiesDragCompleteEventArgs( bool canceled )
        {
            this.canceled = canceled;
        }

        public bool Canceled
        {
            get { return this.canceled; }
        }
    }
}
