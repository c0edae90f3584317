/*
 * Cancelable event data raised before the month view performs an action. It exposes the action
 * fixed at construction, and handlers can set the inherited Cancel flag.
 */
using System;



namespace Infragistics.Win.UltraWinSchedule
{
    public class BeforeMonthViewSinglePerformActionEventArgs : System.ComponentModel.CancelEventArgs
    {
        private MonthViewSingle.UltraMonthViewSingleAction action;
        public BeforeMonthViewSinglePerformActionEventArgs(MonthViewSingle.UltraMonthViewSingleAction action)
        {
            this.action = action;
        }

        public MonthViewSingle.UltraMonthViewSingleAction Action
        {
            get { return this.action; }
        }

    }
}
