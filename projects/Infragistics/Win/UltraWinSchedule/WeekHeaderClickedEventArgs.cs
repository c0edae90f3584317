/*
 * Event data for a click on a week header. It exposes the clicked week and a SelectWeek flag that
 * starts as true and that handlers may change.
 */
using System;

namespace Infragistics.Win.UltraWinSchedule
{
    public class WeekHeaderClickedEventArgs : EventArgs
	{
        private Week week;
        private bool selectWeek = true;

        public WeekHeaderClickedEventArgs(Week week)
        {
            this.week = week;
        }

        public Week Week
        {
            get { return this.week; }
        }

        public bool SelectWeek
        {
            get { return this.selectWeek; }
            set { this.selectWeek = value; }
        }
	}
}
