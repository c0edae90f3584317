namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// Specifies when a check will be performed.
    /// </summary>
    public enum SpellCheckingMode
    {
        /// <summary>
        /// This mode is used if you are using the methods of the <see cref="UltraSpellChecker"/> directly. This means that no checking will be performed automatically.
        /// </summary>
        None,

        /// <summary>
        /// Checks automatically as text is modified (typed, pasted, deleted, etc) in the <see cref="UltraSpellChecker.TextBoxControl"/>
        /// </summary>
        AsYouType,

        /// <summary>
        /// Checks when focus is about to leave the <see cref="UltraSpellChecker.TextBoxControl"/> via the spell check dialog.
        /// </summary>
        DialogOnValidating,

        /// <summary>
        /// Checks automatically as text is modified (typed, pasted, deleted, etc) in the <see cref="UltraSpellChecker.TextBoxControl"/> and checks when focus is about to leave the <see cref="UltraSpellChecker.TextBoxControl"/> via the spell check dialog.
        /// </summary>
        DialogOnValidatingAndAsYouType

    }
}
