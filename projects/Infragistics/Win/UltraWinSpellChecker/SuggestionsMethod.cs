namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// Specifies the method used to find suggestions for a misspelled word.
    /// </summary>
    public enum SuggestionsMethod
    {
        /// <summary>
        /// Suggestions are found by hashing.
        /// </summary>
        HashingSuggestions = 0,

        /// <summary>
        /// Suggestions are found phonetically.
        /// </summary>
        PhoneticSuggestions = 1
    }
}
