using System;

namespace Infragistics.Win.UltraWinGanttView.Printing
{
    /// <summary>
    /// Event arguments for the <see cref="UltraGanttViewPrintDocument.InitializeGanttView"/> event.
    /// </summary>
    public class InitializeGanttViewEventArgs : EventArgs
    {
        #region Private Members

        private UltraGanttView ganttView;

        #endregion // Private Members
    
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ganttView">The <see cref="UltraGanttView"/>.</param>
        public InitializeGanttViewEventArgs(UltraGanttView ganttView)
        {
            // The control is stored as given so event handlers can adjust it before printing.
            this.ganttView = ganttView;
        }

        #endregion // Constructor

        #region Public Properties

        #region GanttView

        /// <summary>
        /// Returns the <see cref="UltraGanttView"/> control.
        /// </summary>
        public UltraGanttView Control
        {
            // The property is named Control although the region and field say GanttView.
            get { return this.ganttView; }
        }

        #endregion // GanttView

        #endregion // Public Properties
    }
}
