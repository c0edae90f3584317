namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// The event arguments passed to the <see cref="UltraSpellChecker.NoErrorsFound"/> event.
	/// </summary>
	/// <seealso cref="UltraSpellChecker.NoErrorsFound"/>
	public class NoErrorsFoundEventArgs : SpellCheckTargetEventArgs
	{
		/// <summary>
		/// Creates a spell error event arguments instance.
		/// </summary>
		public NoErrorsFoundEventArgs( object spellCheckTarget )
			: base( spellCheckTarget )
		{
		}
	}
}
