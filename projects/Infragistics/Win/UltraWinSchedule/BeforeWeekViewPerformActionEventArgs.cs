using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinSchedule.WeekView;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Provides data for the event raised before a week view action is performed.
    /// </summary>
    public class BeforeWeekViewPerformActionEventArgs : CancelEventArgs
    {
        /// <summary>
        /// This is set once by the constructor and is read-only afterwards. Setting Cancel tells
        /// the control not to perform the action.
        /// </summary>
        private UltraWeekViewAction action;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="action">The action that is going to be performed.</param>
        public BeforeWeekViewPerformActionEventArgs(UltraWeekViewAction action)
        {
            this.action = action;
        }

        /// <summary>
        /// Returns the current action.
        /// </summary>
        public UltraWeekViewAction Action
        {
            get { return this.action; }
        }
    }
}
