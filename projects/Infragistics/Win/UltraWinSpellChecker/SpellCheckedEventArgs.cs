using System.Diagnostics;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// The event parameters passed to the <see cref="UltraSpellChecker.SpellChecked"/> event.
	/// </summary>
	/// <seealso cref="UltraSpellChecker.SpellChecked"/>
	[ DebuggerDisplay( "Errors found: {errors.Count}" ) ]
	public class SpellCheckedEventArgs : SpellCheckTextEventArgs
	{
		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
		private ErrorCollection errors;

		/// <summary>
		/// Creates a spell checked event arguments instance.
		/// </summary>
		/// <param name="text">The text the check was run on.</param>
		/// <param name="offset">The position to check from.</param>
		/// <param name="length">The amount of characters to check.</param>
		/// <param name="errors">The errors collection filled with spelling errors.</param>
		/// <param name="spellCheckTarget">The event source.</param>
		public SpellCheckedEventArgs( string text, int offset, int length, ErrorCollection errors, object spellCheckTarget )
			: base( text, offset, length, spellCheckTarget )
		{
			// The collection is stored by reference, so handlers see and can change the same
			// errors the checker produced.
			this.errors = errors;
		}

		/// <summary>
		/// Returns a collection of <see cref="Error"/> objects.
		/// </summary>
		public ErrorCollection Errors
		{
			// May be empty when the range had no misspellings; it is returned exactly as passed to
			// the constructor.
			get { return this.errors; }
		}
	}
}
