using System.Diagnostics;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// The event arguments passed as part of the <see cref="UltraSpellChecker.WordCorrected"/> event.
	/// </summary>
	/// <seealso cref="UltraSpellChecker.WordCorrected"/>
	[ DebuggerDisplay( "OriginalWord = {originalWord} CorrectedWord = {correctedWord}" ) ]
	public class WordCorrectedEventArgs : SpellCheckTargetEventArgs
	{
		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
		private string originalWord;
		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
		private string correctedWord;
		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
		private WordCorrectionSource source;

		/// <summary>
		/// Creates a word corrected event arguments instance.
		/// </summary>
		/// <param name="originalWord">The origal misspelled word.</param>
		/// <param name="correctedWord">The correctly spelled replacement.</param>
		/// <param name="source">Identifies whether the correction was made by the AutoCorrect or by the spellchecker.</param>
		/// <param name="spellCheckTarget">The event source.</param>
		public WordCorrectedEventArgs( string originalWord, string correctedWord, WordCorrectionSource source, object spellCheckTarget )
			: base( spellCheckTarget )
		{
			// Original and corrected words are stored as given, with no check that they differ.
			this.originalWord = originalWord;
			this.correctedWord = correctedWord;
			// All three values are fixed at construction and exposed read-only to handlers.
			this.source = source;
		}

		/// <summary>
		/// The replacement word.
		/// </summary>
		public string CorrectedWord
		{
			get{ return this.correctedWord; }
		}

		/// <summary>
		/// The original misspelled word.
		/// </summary>
		public string OriginalWord
		{
			get{ return this.originalWord; }
		}

		/// <summary>
		/// Identifies whether the correction was made by the AutoCorrect or by the spellchecker.
		/// </summary>
		public WordCorrectionSource Source
		{
			get{ return this.source; }
		}
	}
}
