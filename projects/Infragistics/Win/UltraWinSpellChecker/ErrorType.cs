namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// Indicates the source of a spell error.
    /// </summary>
    /// <see cref="UltraSpellChecker.SpellError"/>
    /// <see cref="Error.ErrorType"/>
    public enum ErrorType
    {
        /// <summary>
        /// Indicates that the error is a spelling error.
        /// </summary>
        Spelling,
    }
}
