/*
 * Event data passed after the month view performs an action. It holds the single action value
 * given at construction and exposes it read-only, so handlers can tell which action was performed.
 */
using System;



namespace Infragistics.Win.UltraWinSchedule
{
    public class AfterMonthViewSinglePerformActionEventArgs : EventArgs
    {
        private MonthViewSingle.UltraMonthViewSingleAction action;
        public AfterMonthViewSinglePerformActionEventArgs(MonthViewSingle.UltraMonthViewSingleAction action)
        {
            this.action = action;
        }

        public MonthViewSingle.UltraMonthViewSingleAction Action
        {
            get { return this.action; }
        }
    }
}
