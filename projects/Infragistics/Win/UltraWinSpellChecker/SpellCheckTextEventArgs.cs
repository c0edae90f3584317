using System.Diagnostics;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Base class for event arguments that have to do with spell checking texts.
	/// </summary>
	public abstract class SpellCheckTextEventArgs : SpellCheckTargetEventArgs
	{
		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
		private int length;
		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
		private int offset;
		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
		private string text;

		/// <summary>
		/// Creates a new SpellCheckTextEventArgs instance.
		/// </summary>
		/// <param name="text">The text being checked.</param>
		/// <param name="offset">The index the check starts at.</param>
		/// <param name="length">The number of chars to scan.</param>
		/// <param name="spellCheckTarget">The source of the event.</param>
		protected SpellCheckTextEventArgs( string text, int offset, int length, object spellCheckTarget )
			: base( spellCheckTarget )
		{
			// Offset and length are stored as given with no range check against the text, so
			// consumers should not assume they fit it.
			this.text = text;
			this.offset = offset;
			// For example, text "a cat sat" with offset 2 and length 3 marks "cat" as the range to
			// scan.
			this.length = length;
		}

		/// <summary>
		/// Returns the character count for the texts to check.
		/// </summary>
		public int Length{ get{ return this.length; } }
		
		/// <summary>
		/// Returns the target character index for the texts to check.
		/// </summary>
		public int Offset{ get{ return this.offset; } }

		/// <summary>
		/// Returns the text that will be processed by the UltraSpellChecker.
		/// </summary>
		public string Text{get{ return this.text; }}
	}
}
