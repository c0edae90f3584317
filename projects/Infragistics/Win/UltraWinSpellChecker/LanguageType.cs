namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// An enumeration of all <a href="http://msdn2.microsoft.com/en-us/library/system.globalization.cultureinfo.twolettterisolanguagename.aspx">two-letter ISO (alpha2)</a> language codes supported by the <see cref="UltraSpellChecker"/>
    /// </summary>
    public enum LanguageType
    {
        /// <summary>
        /// The <a href="http://msdn2.microsoft.com/en-us/library/ms776260.aspx">alpha2 language code</a> for all regional dialects of English.
        /// </summary>
        English = 0,
        /// <summary>
        /// The <a href="http://msdn2.microsoft.com/en-us/library/ms776260.aspx">alpha2 language code</a> for Dutch.
        /// </summary>
        Dutch,
        /// <summary>
        /// The <a href="http://msdn2.microsoft.com/en-us/library/ms776260.aspx">alpha2 language code</a> for French.
        /// </summary>
        French,
        /// <summary>
        /// The <a href="http://msdn2.microsoft.com/en-us/library/ms776260.aspx">alpha2 language code</a> for German.
        /// </summary>
        German,
        /// <summary>
        /// The <a href="http://msdn2.microsoft.com/en-us/library/ms776260.aspx">alpha2 language code</a> for Italian.
        /// </summary>
        Italian,
        /// <summary>
        /// The <a href="http://msdn2.microsoft.com/en-us/library/ms776260.aspx">alpha2 language code</a> for Brazilian Portuguese.
        /// </summary>
        Portuguese,
        /// <summary>
        /// The <a href="http://msdn2.microsoft.com/en-us/library/ms776260.aspx">alpha2 language code</a> for regional dialects of Spanish.
        /// </summary>
        Spanish
    }
}
