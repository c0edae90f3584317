using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// SpellCheckerEventIds enumeration
    /// </summary>
    public enum SpellCheckerEventIds
    {
        #region Generated Code

        /// <summary>
        /// Enables NoErrorsFound event if true
        /// </summary>
        NoErrorsFound = 0,

        /// <summary>
        /// Enables SpellCheckDialogClosed event if true
        /// </summary>
        SpellCheckDialogClosed,

        /// <summary>
        /// Enables SpellCheckDialogOpening event if true
        /// </summary>
        SpellCheckDialogOpening,

        /// <summary>
        /// Enables SpellChecked event if true
        /// </summary>
        SpellChecked,

        /// <summary>
        /// Enables SpellChecking event if true
        /// </summary>
        SpellChecking,

        /// <summary>
        /// Enables SpellError event if true
        /// </summary>
        SpellError,

        /// <summary>
        /// Enables WordCorrected event if true
        /// </summary>
        WordCorrected,

        /// <summary>
        /// Marks the last event id value. This should always be set to the last event id plus one.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		LastEventId,

        #endregion //Generated Code
    }
}
