using System.ComponentModel;

namespace Infragistics.Win.UltraWinGanttView.Printing
{
    /// <summary>
    /// Event arguments for use with the <see cref="UltraGanttViewPrintDocument.Error"/> event.
    /// </summary>
    public class ErrorEventArgs : CancelEventArgs
    {
        #region Member Variables

        private string errorTitle;
        private string errorDescription;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="errorTitle">The Error Title</param>
        /// <param name="errorDescription">The Error Description</param>
        public ErrorEventArgs(string errorTitle, string errorDescription)
        {
            // Both strings are kept as passed and either may be null.
            this.errorTitle = errorTitle;
            this.errorDescription = errorDescription;
        }

        #endregion Constructor

        #region Public Methods

        #region ErrorTitle

        /// <summary>
        /// Error title
        /// </summary>
        public string ErrorTitle
        {
            get { return this.errorTitle; }
            // Settable so a handler can change the text that is reported; Cancel comes from
            // CancelEventArgs.
            set { this.errorTitle = value; }
        }

        #endregion ErrorTitle

        #region Error Description

        /// <summary>
        /// Detailed error description
        /// </summary>
        public string ErrorDescription
        {
            get { return this.errorDescription; }
            set { this.errorDescription = value; }
        }

        #endregion ErrorDescription

        #endregion Public Methods

    }
}
