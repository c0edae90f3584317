using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// Specifies the behavior associated with a spell error.
    /// </summary>
    /// <see cref="UltraSpellChecker.SpellError"/>
    /// <seealso cref="UltraSpellChecker.SpellError"/>
    /// <seealso cref="UltraSpellChecker.SpellCheck"/>
    /// <seealso cref="UltraSpellChecker.SpellCheckTrim"/>
    public enum SpellErrorAction
    {
        /// <summary>
        /// Indicates that the spell error should be ignored and that no further action should be taken for this instance.
        /// </summary>
        Ignore = 0,

        /// <summary>
        /// Indicates that the text indicated in the error should be replaced by the text specified by the <b>CorrectedWordResolved</b> property of the event.
        /// </summary>
        Replace = 1,

        /// <summary>
        /// Indicates that the error arg (use <b>SpellErrorEventArgs.ErrorResolved</b>) represents an error and that the underline (squiggle) should be drawn.
        /// </summary>
        MarkAsError = 2,

        /// <summary>
        /// This value has been deprecated. Use <see cref="Ignore"/> instead.
        /// </summary>
        [Obsolete("This value has been deprecated. Use SpellErrorAction.Ignore instead.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		None = Ignore
    }
}
