namespace Infragistics.Win.UltraWinSpellChecker
{
    #region SpellErrorEventHandler

    /// <summary>
    /// The event delegate used for receiving event notifications from a <see cref="UltraSpellChecker"/>
    /// </summary>
    /// <param name="sender">The <see cref="UltraSpellChecker"/> generating the event.</param>
    /// <param name="e">An event arg object containing information about the event.</param>
    public delegate void SpellErrorEventHandler(object sender, SpellErrorEventArgs e);

    #endregion //SpellErrorEventHandler
}
