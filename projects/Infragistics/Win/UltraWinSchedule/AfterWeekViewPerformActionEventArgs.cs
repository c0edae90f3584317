using System;
using Infragistics.Win.UltraWinSchedule.WeekView;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Provides the data for the AfterWeekViewPerformAction events.				
    /// </summary>
    public class AfterWeekViewPerformActionEventArgs : EventArgs
    {
        /// <summary>
        /// Set once by the constructor; there is no setter, so handlers see the action exactly as
        /// it was raised.
        /// </summary>
        UltraWeekViewAction action;

        /// <summary>
        /// Initializes a new instance of the AfterWeekViewPerformActionEventArgs class 
        /// with the specified action.
        /// </summary>
        /// <param name="action"></param>
        public AfterWeekViewPerformActionEventArgs( UltraWeekViewAction action )
        {
            this.action = action;
        }

        /// <summary>
        /// The action performed.
        /// </summary>
        public UltraWeekViewAction Action
        {
            get
            {
                return this.action;
            }
        }
   
    }
}
