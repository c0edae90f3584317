/*
 * Lists spell checker property identifiers as an enum with no explicit values, so each member's
 * number is its position from zero: Dictionary is 0 and SuggestSplitWords is 19, and inserting a
 * member shifts every later number.
 */
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// Used to identify properites associated with a spell checker.
    /// </summary>
    public enum PropertyIds
    {
        #region Generated Code
        Dictionary,
        Mode,
        ShowDialogsModal,
        UnderlineSpellingErrorColor,
        UnderlineSpellingErrorStyle,
        UserDictionary,
        AllowCapitalizedWords,
        AllowCaseInsensitiveSuggestions,
        AllowMixedCase,
        AllowWordsWithDigits,
        AllowXml,
        CheckCompoundWords,
        CheckHyphenatedText,
        ConsiderationRange,
        IncludeUserDictionaryInSuggestions,
        LanguageParser,
        SeparateHyphenWords,
        SplitWordThreshold,
        SuggestionMethod,
        SuggestSplitWords,
        #endregion // Generated Code
    }
}
