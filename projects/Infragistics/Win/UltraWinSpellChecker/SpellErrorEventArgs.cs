using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// The event arguments passed to the <see cref="UltraSpellChecker.SpellingErrorFound"/> event.
	/// </summary>
	/// <seealso cref="UltraSpellChecker.SpellingErrorFound"/>
	[ DebuggerDisplay( "SpellingError.CheckWord = {spellingError.CheckedWord}, Action = {action}" ) ]
	public class SpellErrorEventArgs : SpellCheckTargetEventArgs
	{
		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
		private SpellErrorAction action;
		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
		private Error spellingError;
		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
		private string replaceWord;

		/// <summary>
		/// Creates a spell error event arguments instance.
		/// </summary>
		/// <param name="spellingError">An instance of SpellingError that contains the spelling error information.</param>
		/// <param name="action">An instance of SpellErrorAction that indicates how the spelling error will be handled.</param>
		/// <param name="spellCheckTarget">The event source.</param>
		public SpellErrorEventArgs( Error spellingError, SpellErrorAction action, object spellCheckTarget )
			: base( spellCheckTarget )
		{
			// A spelling error is required because ReplaceWord is seeded from it on the next
			// lines.
			if ( spellingError == null )
				throw new ArgumentNullException( "spellingError" );

			this.spellingError = spellingError;
			// ReplaceWord starts as the misspelled word, so a Replace action with no new word
			// keeps the text unchanged.
			this.replaceWord = this.spellingError.CheckedWord;

			// The action may be overwritten by handlers; the value given here is only the default.
			this.action = action;
		}

		/// <summary>
		/// Determines how the spelling error will be handled.
		/// </summary>
		/// <remarks>
		/// Default action will indicate AutoCorrect, Ignore, or a Replace if the word is a misspelling in the AutoCorrectReplacements word list.
		/// </remarks>
		public SpellErrorAction Action
		{
			get { return this.action; }
			set { this.action = value; }
		}

		/// <summary>
		/// Determines the word which will be used to replace the misspelled word in Replace action.
		/// </summary>
		/// <remarks>
		/// <para>
		/// Default value will be misspelled word. When set, will replace the word with the specified word.
		/// This replacement word will also be checked for spelling (and capitalization errors) before the text is replaced.
		/// </para>
		/// </remarks>
		public string ReplaceWord
		{
			get { return this.replaceWord; }
			// Any string, including null, is accepted here; the setter does no validation.
			set { this.replaceWord = value; }
		}

		/// <summary>
		/// Returns a <see cref="Error"/> instance with information about the misspelled word.
		/// </summary>
		public Error SpellingError
		{
			get { return this.spellingError; }
		}
	}
}
