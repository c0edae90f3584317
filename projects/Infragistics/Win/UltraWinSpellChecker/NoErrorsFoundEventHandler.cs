namespace Infragistics.Win.UltraWinSpellChecker
{
    #region NoErrorsFoundEventHandler

    /// <summary>
    /// The event delegate used for receiving event notifications from a <see cref="UltraSpellChecker"/>
    /// </summary>
    /// <param name="sender">The <see cref="UltraSpellChecker"/> generating the event.</param>
    /// <param name="e">An event arg object containing information about the event.</param>
    public delegate void NoErrorsFoundEventHandler(object sender, NoErrorsFoundEventArgs e);

    #endregion //NoErrorsFoundEventHandler
}
