using System.Diagnostics;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// The event arguments passed to the <see cref="UltraSpellChecker.SpellChecking"/> event.
	/// </summary>
	/// <seealso cref="UltraSpellChecker.SpellChecking"/>
	[ DebuggerDisplay( "Cancel = {cancel}" ) ]
	public class SpellCheckingEventArgs : SpellCheckTextEventArgs
	{
		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
		private bool cancel;

		/// <summary>
		/// Creates a before check event arguments instance.
		/// </summary>
		/// <param name="text">The text to be checked.</param>
		/// <param name="offset">The position to start the check from.</param>
		/// <param name="length">The amount of characters to check.</param>
		/// <param name="spellCheckTarget">The event source.</param>
		public SpellCheckingEventArgs( string text, int offset, int length, object spellCheckTarget )
			: base( text, offset, length, spellCheckTarget )
		{			
		}

		/// <summary>
		/// Set to True to cancel the check.
		/// </summary>
		public bool Cancel
		{
			get{ return this.cancel; }
			// Setting this true in a SpellChecking handler asks the checker to skip the range; the
			// flag starts false so checking proceeds by default.
			set{ this.cancel = value; }
		}
	}
}
