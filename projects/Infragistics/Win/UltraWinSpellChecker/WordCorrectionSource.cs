namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// Indicates where a word correction came from.
    /// </summary>
    public enum WordCorrectionSource
    {
        /// <summary>
        /// The word was corrected via the spell check dialog.
        /// </summary>
        SpellCheckDialog = 0,

        /// <summary>
        /// The word was corrected via the SpellError event.
        /// </summary>
        SpellErrorEvent = 1,

        /// <summary>
        /// The word was corrected via the context menu.
        /// </summary>
        ContextMenu = 2
    }
}
