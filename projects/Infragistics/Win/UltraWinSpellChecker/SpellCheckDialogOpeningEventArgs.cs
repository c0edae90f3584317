using System.Diagnostics;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// The event arguments passed to the <see cref="UltraSpellChecker.SpellCheckDialogOpening"/> event.
	/// </summary>
	/// <seealso cref="UltraSpellChecker.SpellCheckDialogOpening"/>	
	/// <seealso cref="SpellCheckDialogClosedEventArgs"/>
	[ DebuggerDisplay( "Cancel = {cancel}" ) ]
	public class SpellCheckDialogOpeningEventArgs : SpellCheckTargetEventArgs
	{
		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
		private UltraSpellChecker spellChecker;
		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private bool cancel;
        /// <summary>
        /// Internal so the spell checker can read the chosen dialog without triggering the lazy
        /// creation in the getter.
        /// </summary>
        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        internal SpellCheckDialogBase spellCheckDialog;

		/// <summary>
		/// Creates an instance of SpellCheckDialogOpenningEventArgs.
		/// </summary>
        /// <param name="spellChecker"><see cref="UltraSpellChecker"/> instance which requests the spellCheckDialog.</param>
		/// <param name="spellCheckTarget">See <see cref="SpellCheckTargetEventArgs.SpellCheckTarget"/></param>
		public SpellCheckDialogOpeningEventArgs( UltraSpellChecker spellChecker, object spellCheckTarget )
			: base( spellCheckTarget )
		{
			this.spellChecker = spellChecker;
		}

		/// <summary>
		/// Set to True to cancel displaying the dialog.
		/// </summary>
		/// <remarks>
		/// <para>If Cancel is set to False the spell check operation will go ahead and display
		/// the dialog. In order for the check to be able to complete processing the text, it must
		/// wait until the dialog is closed before iterating. Therefore, if you need to take some action
		/// after the user has finished correcting a misspelled word, use the <see cref="UltraSpellChecker.SpellCheckDialogClosed"/>
		/// event.</para>
		/// <para>Note: The <see cref="UltraSpellChecker.SpellCheckComplete"/> event will still fire after the entire operation is complete,
		/// even if the dialog is canceled or never displayed.</para>
		/// </remarks>
		/// <seealso cref="UltraSpellChecker.SpellCheckComplete"/>
		public bool Cancel
		{
			get { return this.cancel; }
			set { this.cancel = value; }
		}

		/// <summary>
		/// Allows custom spell checker dialogs or changing which tabs are visible.
		/// </summary>
		/// <remarks>
		/// <para>Set SpellCheckDialog to a new instance of <see cref="SpellCheckDialogBase"/> derived dialog to display (such as <see cref="SpellCheckForm"/>, <see cref="SpellCheckUserControl"/>) to use a custom dialog.
		/// </para>
		/// </remarks>
		public SpellCheckDialogBase SpellCheckDialog
		{
			get 
			{ 
				// The default dialog is created lazily on first read, so handlers that only set
				// Cancel or assign their own dialog never build one.
				if ( this.spellCheckDialog == null )
					this.spellCheckDialog = this.spellChecker.CreateSpellCheckDialog( this.SpellCheckTarget );

				return this.spellCheckDialog; 
			}
			set 
			{ 
				// Assigning the same instance again is a no-op, so the current dialog is not
				// disposed while still held.
				if ( !object.ReferenceEquals( this.spellCheckDialog, value ) )
				{
					// Only a replaced SpellCheckForm is disposed here; other SpellCheckDialogBase
					// types that are replaced are left for their owner to dispose.
					if ( this.spellCheckDialog != null && this.spellCheckDialog is SpellCheckForm )
						this.spellCheckDialog.Dispose();

					// Setting null clears the dialog, and the next read creates a fresh default
					// one.
					this.spellCheckDialog = value; 
				}
			}
		}
	}
}
