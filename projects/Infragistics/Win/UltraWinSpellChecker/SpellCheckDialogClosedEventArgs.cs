using System.Diagnostics;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// The event arguments passed to the <see cref="UltraSpellChecker.SpellCheckDialogClosed"/> event.
	/// </summary>
	/// <seealso cref="UltraSpellChecker.SpellCheckDialogClosed"/>
	/// <seealso cref="SpellCheckDialogOpeningEventArgs"/>
	public class SpellCheckDialogClosedEventArgs : SpellCheckTargetEventArgs
	{
		/// <summary>
		/// Values are fixed at construction; handlers can read but not change the result or the
		/// dialog.
		/// </summary>
		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private DialogResult dialogResult;
        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private SpellCheckDialogBase spellCheckDialog;

		/// <summary>
		/// Creates an instance of SpellCheckDialogClosedEventArgs.
		/// </summary>
		/// <param name="dialogResult">Reason the dialog was closed.</param>
		/// <param name="spellCheckDialog">The dialog that was closed.</param>
		/// <param name="spellCheckTarget">See <see cref="SpellCheckTargetEventArgs.SpellCheckTarget"/> for more information.</param>
		public SpellCheckDialogClosedEventArgs( DialogResult dialogResult, SpellCheckDialogBase spellCheckDialog, object spellCheckTarget )
			: base( spellCheckTarget )
		{
			this.dialogResult = dialogResult;
			// The same dialog instance that was shown is passed through, so handlers can inspect
			// its state after closing.
			this.spellCheckDialog = spellCheckDialog;
		}

		/// <summary>
		/// Retrieves the <see cref="DialogResult"/> value returned by the dialog.
		/// </summary>
		public DialogResult DialogResult
		{
			// Reports how the dialog ended, which lets a handler tell a completed check from a
			// cancelled one.
			get { return this.dialogResult; }
		}

		/// <summary>
		/// Retrieves the <see cref="SpellCheckDialogBase"/> that was closed.
		/// </summary>
		public SpellCheckDialogBase SpellCheckDialog
		{
			get { return this.spellCheckDialog; }
		}
	}
}
