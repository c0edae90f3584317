namespace Infragistics.Win.UltraWinSpellChecker
{
    #region SpellCheckedEventHandler

    /// <summary>
    /// The event delegate used for receiving event notifications from a <see cref="UltraSpellChecker"/>
    /// </summary>
    /// <param name="sender">The <see cref="UltraSpellChecker"/> generating the event.</param>
    /// <param name="e">An event arg object containing information about the event.</param>
    public delegate void SpellCheckedEventHandler(object sender, SpellCheckedEventArgs e);

    #endregion //SpellCheckedEventHandler
}
