using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Infragistics.Win.AppStyling;


using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// This is the base class for a full spell check dialog.
	/// </summary>
	public abstract class SpellCheckDialogBase : System.Windows.Forms.Form, IOwnedForm
	{
		#region Nested Types

		#region ReevaluateTempInfo

		// Stores info between a reevaluate text call 
		private class ReevaluateTempInfo
		{
			/// <summary>
			/// Character position of the current error before the text was re-checked; error
			/// indexes change across a re-check, positions survive better.
			/// </summary>
			public int oldCharIndexOfCurrentError;
			public ReevaluateTempInfo()
			{
			}
		}

		#endregion // ReevaluateTempInfo

		#region UndoAction

		/// <summary>
		/// One reversible piece of a dialog command; several make up one undo step in
		/// SpellCheckDialogUndoContext.
		/// </summary>
		internal abstract class UndoAction
		{
			private SpellCheckDialogBase owner;

			protected UndoAction( SpellCheckDialogBase owner )
			{
				this.owner = owner;
			}

			protected SpellCheckDialogBase Owner
			{
				get { return this.owner; }
			}

			public abstract void Undo();
		}

		#endregion UndoAction

		#region ChangedCurrentErrorIndex

		private class ChangedCurrentErrorIndex : UndoAction
		{
			private int oldErrorIndex;
			public ChangedCurrentErrorIndex( int oldErrorIndex, SpellCheckDialogBase owner )
				: base( owner )
			{
				this.oldErrorIndex = oldErrorIndex;
			}

			public override void Undo()
			{
				// Sets the field directly so undoing does not record a new
				// ChangedCurrentErrorIndex.
				base.Owner.currentErrorIndex = this.oldErrorIndex;
				base.Owner.OnCurrentErrorIndexChanged();
			}
		}

		#endregion // ChangedCurrentErrorIndex

		#region ChangedSpellCheckText

		private class ChangedSpellCheckText : UndoAction
		{
			private string originalText;
			public ChangedSpellCheckText( string originalText, SpellCheckDialogBase owner )
				: base( owner )
			{
				this.originalText = originalText;
			}

			public override void Undo()
			{
				base.Owner.spellCheckedText = this.originalText;
			}
		}

		#endregion // ChangedSpellCheckText

		#region ErrorCorrected

		private class ErrorCorrected : UndoAction
		{
			private string correctedWord;
			private int errorIndex;
			public ErrorCorrected( int errorIndex, string correctedWord, SpellCheckDialogBase owner )
				: base( owner )
			{
				this.correctedWord = correctedWord;
				this.errorIndex = errorIndex;
			}

			public override void Undo()
			{
				Error correctedError = base.Owner.Errors[this.errorIndex];

				// Reverses the shift ReplaceError applied to later errors: replacing "teh" by
				// "these" moved them by +2, so this moves them back by 2. The Error object still
				// holds the old CheckedWord, which makes the length difference available here.
				for ( int i = this.errorIndex + 1; i < base.Owner.Errors.Count; i++ )
					base.Owner.Errors[i].StartIndex -= ( this.correctedWord.Length - correctedError.CheckedWord.Length );
			}
		}

		#endregion // ErrorCorrected

		#region ReplacedTextOnTarget

		private class ReplacedTextOnTarget : UndoAction
		{
			public ReplacedTextOnTarget( SpellCheckDialogBase owner )
				: base( owner )
			{
			}

			public override void Undo()
			{
				// Marks the change as the dialog's own so SpellCheckTarget_TextChanged does not
				// deactivate the dialog.
				base.Owner.isChangingTargetText = true;

				if ( base.Owner.SpellCheckTargetImplementation.CanUndo )
					base.Owner.SpellCheckTargetImplementation.Undo();

				base.Owner.isChangingTargetText = false;
			}
		}

		#endregion // ReplacedTextOnTarget

		#region SetIgnoreErrorValueTrue

		private class SetIgnoreErrorValueTrue : UndoAction
		{
			private int errorIndex;
			private bool ignoredInTarget;
			public SetIgnoreErrorValueTrue( int errorIndex, bool ignoredInTarget, SpellCheckDialogBase owner )
				: base( owner )
			{
				this.errorIndex = errorIndex;
				this.ignoredInTarget = ignoredInTarget;
			}

			public override void Undo()
			{
				base.Owner.IgnoredErrors[this.errorIndex] = false;
				if ( this.ignoredInTarget )
				{
					Error error = base.Owner.Errors[this.errorIndex];
					// Errors ignored in the target must be rechecked there so the target shows
					// them again.
					base.Owner.SpellChecker.RecheckText( base.Owner.SpellCheckTarget, error.StartIndex, error.EndIndex );
				}
			}
		}

		#endregion // SetIgnoreErrorValueTrue

		#region TextReevaluated

		private class TextReevaluated : UndoAction
		{
			private int currentErrorIndex;
			private ErrorCollection errors;
			private bool[] ignoredErrors;
			public TextReevaluated( SpellCheckDialogBase owner )
				: base( owner )
			{
				// Stores references; ReevaluateText replaces errors and ignoredErrors with new
				// objects rather than changing these, so the snapshot stays intact.
				this.currentErrorIndex = owner.currentErrorIndex;
				this.ignoredErrors = owner.ignoredErrors;
				this.errors = owner.Errors;
			}

			public override void Undo()
			{
				base.Owner.currentErrorIndex = this.currentErrorIndex;
				base.Owner.ignoredErrors = this.ignoredErrors;
				base.Owner.errors = this.errors;
				base.Owner.OnCurrentErrorIndexChanged();
			}
		}

		#endregion // TextReevaluated

		#region WordAddedToIgnoreAllList

		private class WordAddedToIgnoreAllList : UndoAction
		{
			private string word;
			public WordAddedToIgnoreAllList( string word, SpellCheckDialogBase owner )
				: base( owner )
			{
				this.word = word;
			}

			public override void Undo()
			{
				this.Owner.SpellChecker.UndoIgnoreAll( this.word );
			}
		}

		#endregion // WordAddedToIgnoreAllList

		#region WordAddedToIgnoreList

		private class WordAddedToIgnoreList : UndoAction
		{
			private string word;
			private IgnoredWordsCollection ignoreList;
			public WordAddedToIgnoreList( string word, IgnoredWordsCollection ignoreList, SpellCheckDialogBase owner )
				: base( owner )
			{
				this.word = word;
				this.ignoreList = ignoreList;
			}

			public override void Undo()
			{
				this.ignoreList.Remove( this.word );
			}
		}

		#endregion // WordAddedToIgnoreList

		#region WordAddedToUserDictionary

		private class WordAddedToUserDictionary : UndoAction
		{
			private string word;
			public WordAddedToUserDictionary( string word, SpellCheckDialogBase owner )
				: base( owner )
			{
				this.word = word;
			}

			public override void Undo()
			{
				try
				{
					// The word may already have left the dictionary; the ArgumentException is
					// swallowed so the remaining actions of the step still run.
					base.Owner.SpellChecker.RemoveWordFromUserDictionary( this.word );
				}
				catch ( ArgumentException ) { }
			}
		}

		#endregion // WordAddedToUserDictionary

		#endregion // Nested Types 

		#region Events

		/// <summary>
		/// Event triggered after a correction has been finished through user interaction.
		/// </summary>
		public event WordCorrectedEventHandler WordCorrected;

		#endregion Events

		#region Members

		private bool active = true;
		private bool loaded;
		private int currentErrorIndex;
		private bool[] ignoredErrors;
		private IgnoredWordsCollection temporaryIgnoredWords = new IgnoredWordsCollection();
		private UltraSpellChecker spellChecker;
		private object spellCheckTarget;
		private ISpellCheckTarget spellCheckTargetImplementation;
		private bool isChangingTargetText;
		private ErrorCollection errors;
		private string spellCheckedText;
		private SpellCheckDialogUndoContext undoContext;
		private string styleLibraryName = string.Empty;
		private string styleSetName;
		private bool useAppStyling = true;

		#endregion Members

		#region Constructors

		/// <summary>
		/// Custom constructor that lets the caller specify the target object and <see cref="UltraSpellChecker"/> object whose text
		/// and errors need to be displayed in the dialog.
		/// </summary>
		/// <param name="spellCheckTarget">Object whose text should be displayed in the dialog.</param>
		/// <param name="spellChecker">The spell checker that checks the text of the target.</param>
		protected SpellCheckDialogBase( object spellCheckTarget, UltraSpellChecker spellChecker )
		{
			this.spellChecker = spellChecker;
			this.spellCheckTarget = spellCheckTarget;
			this.spellCheckedText = this.SpellCheckTargetImplementation.Text;
			this.undoContext = new SpellCheckDialogUndoContext();

			// Lets external edits to the target deactivate the dialog; Dispose removes this
			// handler again.
			this.SpellCheckTargetImplementation.Control.TextChanged += this.SpellCheckTarget_TextChanged;
		}

		#endregion Constructors

		#region Base Class Overrides

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.SpellCheckTargetImplementation.Control.TextChanged -= this.SpellCheckTarget_TextChanged;
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Raises the Load event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			// Starts at the first error at or after the caret in the target.
			SetCurrentErrorOnOrAfterCharIndex( this.SpellCheckTargetImplementation.SelectionStart );

			// Synch
			this.SynchAppStyleSettingsOnChildControls();
			this.loaded = true;
		}

		#endregion Base Class Overrides

		#region Virtual Methods to Overide

		/// <summary>
		/// When you change this, CheckErrorEvent should fire.
		/// </summary>
		protected abstract void OnCurrentErrorIndexChanged();

		#endregion Virtual Methods to Overide

		#region Public Methods

		internal virtual Control[] GetControlToNotSyncStyleSetName()
		{
			return null;
		}

		/// <summary>
		/// Adds a word to the temporategy ignore list.
		/// </summary>
		/// <param name="ignoredWord">The word to add to the ignore list.</param>
		private void AddTemporaryIgnoredWord( string ignoredWord )
		{
			try
			{
				// Records undo only when Add reports the word as new, so undo never removes a word
				// that was already there.
				if ( this.temporaryIgnoredWords.Add( ignoredWord ) )
					this.undoContext.AddAction( new WordAddedToIgnoreList( ignoredWord, this.temporaryIgnoredWords, this ) );
			}
			catch ( ArgumentException ) { }
		}

		/// <summary>
		/// Attempt to apply the info in the ReevaluateTempInfo class to the dialog... gets it back to a state similar as before ReevaluateText was called.
		/// </summary>
		/// <param name="tempInfo"></param>
		private void ApplyTempInfo( ReevaluateTempInfo tempInfo )
		{
			// Errors were rebuilt, so the position is mapped back to the error at or after the old
			// character index.
			this.SetCurrentErrorOnOrAfterCharIndex( tempInfo.oldCharIndexOfCurrentError );

			// Determine if the error you were on is still around
			foreach ( Error error in this.Errors )
			{
				// Errors are in ascending StartIndex order, which allows the early break below.
				if ( error.StartIndex == tempInfo.oldCharIndexOfCurrentError )
				{
					// If it is still around, OnCurrentErrorIndexChanged should be sufficient
					this.OnCurrentErrorIndexChanged();
					return;
				}
				else if ( error.StartIndex > tempInfo.oldCharIndexOfCurrentError )
				{
					// If its greater than the character index we were on, and we never found the same error, must have been corrected.
					// No need to search the rest since the errors are arranged in order.
					break;
				}
			}

			if ( this.currentErrorIndex < 0 )
			{
				// Start from the end and work backwards, act as though we are at error index -1
				// Then use NextError to loop through the other direction
				this.currentErrorIndex = this.Errors.Count - 1;
				this.NextError();
				return;
			}

			this.OnCurrentErrorIndexChanged();
		}

		/// <summary>
		/// Get an object that stores some information about the dialog's current position, so if
		/// the text is reevaluated, the important information can be restored.
		/// </summary>
		/// <returns></returns>
		private ReevaluateTempInfo GetTempInfo()
		{
			ReevaluateTempInfo tempInfo = new ReevaluateTempInfo();
			// Requires a valid current error; an index of -1 or out of range throws here.
			tempInfo.oldCharIndexOfCurrentError = this.Errors[this.currentErrorIndex].StartIndex;

			return tempInfo;
		}

		/// <summary>
		/// Ignores a given error once.
		/// </summary>
		/// <param name="errorIndex">The current error index.</param>
		private void IgnoreOnce( int errorIndex, bool ignoreInTarget )
		{
			// Records only a false-to-true change inside an open step, so undo never clears an
			// error that was already ignored.
			if ( this.undoContext.IsOpen && false == this.IgnoredErrors[errorIndex] )
				this.undoContext.AddAction( new SetIgnoreErrorValueTrue( errorIndex, ignoreInTarget, this ) );

			this.IgnoredErrors[errorIndex] = true;	// Mark this error as ignored.

			if ( ignoreInTarget )
				this.spellChecker.IgnoreError( this.spellCheckTarget, this.Errors[errorIndex] );
		}

		/// <summary>
		/// Go to the next error.
		/// </summary>
		private void NextError()
		{
			if ( this.Errors.Count > 0 )
			{
                // Continue to loop through the text so long as you haven't already looped once.
                int oldErrorIndex = this.currentErrorIndex;

				while ( true )
				{
					// Move to the next position, if there is no text left, move to position 0.
					if ( ++this.currentErrorIndex == this.Errors.Count )
						this.currentErrorIndex = 0;

					// Once you get back to where you started, stop.
                    if ( this.currentErrorIndex == oldErrorIndex )
                    {
                        // -1 means a full lap found nothing left to show.
                        this.currentErrorIndex = -1;
					    break;
                    }

					// If this error hasn't been ignored ( updated to match text )
					else if ( false == this.IgnoredErrors[this.currentErrorIndex] )
					{
						// And this error isn't added to the ignore list
						if ( false == this.temporaryIgnoredWords.Contains( this.Errors[this.currentErrorIndex].CheckedWord ) )
							break;
						else
							this.IgnoreOnce( this.currentErrorIndex, false );
					}

				}

				// Error index will be -1 only if the search exausted the entire error list).
				if ( this.currentErrorIndex >= 0 )
				{
					// The index move is recorded only when an error was found.
					if ( this.undoContext.IsOpen )
						this.undoContext.AddAction( new ChangedCurrentErrorIndex( oldErrorIndex, this ) );

					this.OnCurrentErrorIndexChanged();
					return;
				}
			}

			// There were no more errors, so tell the form result is Ok and close the form if its modal
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			if ( false == this.Modal )
				this.Close();
		}

		/// <summary>
		/// Causes this dialog to reevaluate the text being displayed.  
		/// </summary> 
		/// <param name="originalText">The text as it was before the correction was made.</param>
		private void ReevaluateText( string originalText )
		{
			ReevaluateTempInfo tempInfo = this.GetTempInfo();

			if ( this.undoContext.IsOpen )
			{
				// Undo pops in reverse, so the old text is restored before the old errors and
				// index are put back.
				this.undoContext.AddAction( new TextReevaluated( this ) );
				this.undoContext.AddAction( new ChangedSpellCheckText( originalText, this ) );
			}

			// Text may be changed, so get the new text from spell checker
			this.spellCheckedText = this.SpellCheckTargetImplementation.Text;

			// Try to get the errors from the target object (in case it has the option of holding the errors)
			this.errors = this.SpellChecker.GetErrors( this.spellCheckTarget );

			// No errors held by the target object... perform a seperate spell check to get the errors
			if ( null == this.errors )
				this.errors = this.SpellChecker.CheckText( this.spellCheckedText );

			// Create a new ignored errors list for the new errors
			this.ignoredErrors = new bool[this.Errors.Count];

			this.ApplyTempInfo( tempInfo );
		}

		/// <summary>
		/// Replaces an error with a new string.
		/// </summary>
		/// <param name="errorIndex">The error to replace's index.</param>
		/// <param name="correctedWord">The new word to use instead of the word with the error.</param>
		private void ReplaceError( int errorIndex, string correctedWord )
		{
			// Guards the Replace call below so the target's TextChanged does not deactivate the
			// dialog.
			this.isChangingTargetText = true;

			Error error = this.Errors[ errorIndex ];

			if ( this.undoContext.IsOpen )
			{
				this.undoContext.AddAction( new ChangedSpellCheckText( this.spellCheckedText, this ) );
				this.undoContext.AddAction( new ErrorCorrected( errorIndex, correctedWord, this ) );

				// During BeginUpdate batches the caller adds a single ReplacedTextOnTarget for the
				// whole batch instead of one per word.
				if ( false == this.SpellCheckTargetImplementation.IsUpdating )
					this.undoContext.AddAction( new ReplacedTextOnTarget( this ) );
			}

			this.SpellCheckTargetImplementation.Replace( error.StartIndex, error.CheckedWord.Length, correctedWord );
			this.spellCheckedText = ReplaceErrorInText( this.spellCheckedText, error, correctedWord );

			// Move the start index for all the other words because the word that was here earlier 
			// was the exact number of characters as the word in this CheckedWord error.
			for ( int i = errorIndex + 1; i < this.Errors.Count; i++ )
				this.Errors[i].StartIndex += ( correctedWord.Length - error.CheckedWord.Length );

			// Use the old error instead of the newly constructed error, 
			// since I would like to display the exact word that was misspelled and corrected.
			this.OnWordCorrected( new WordCorrectedEventArgs( error.CheckedWord, correctedWord, WordCorrectionSource.SpellCheckDialog, this.SpellCheckTarget ) );

			this.isChangingTargetText = false;
		}

		private static string ReplaceErrorInText( string text, Error error, string correctedWord )
		{
			// EndIndex is inclusive: for "teh" at StartIndex 4, EndIndex is 6 and the rest of the
			// text starts at 7.
			string newText = text.Substring( 0, error.StartIndex ) + correctedWord;

			if ( text.Length > error.EndIndex + 1 )
				newText += text.Substring( error.EndIndex + 1 );

			return newText;
		}

		/// <summary>
		/// Move the current error to the first error that is on or after the given character index.
		/// </summary>
		/// <param name="index">Character index in the text.</param>
		private void SetCurrentErrorOnOrAfterCharIndex( int index )
		{
			if ( this.Errors.Count > 0 )
			{
				this.currentErrorIndex = 0;

				for ( int i = 0; i < this.Errors.Count; ++i )
				{
					Error errorItem = this.Errors[i];

					// Matches an error that starts at the index or spans it, so a caret inside a
					// word selects that word.
					if ( errorItem.StartIndex >= index || errorItem.EndIndex >= index )
					{
						this.currentErrorIndex = i;
						break;
					}
				}

				this.OnCurrentErrorIndexChanged();
			}
			else
			{
				// -1 marks that there is no current error.
				this.currentErrorIndex = -1;
			}
		}

		/// <summary>
		/// Sets the Errors collection to read only since this should typically only be set internally from a call to UltraSpellChecker.GetErrors.
		/// </summary>
		/// <param name="errorsCollection"></param>
		internal void SetErrors( ErrorCollection errorsCollection )
		{
			this.errors = errorsCollection;
		}

		private void SynchAppStyleSettingsOnChildControls()
		{
			Control[] dontSync = this.GetControlToNotSyncStyleSetName();
			StyleUtilities.SynchronizeComponentRoleSettingsOnChildren( this, this.useAppStyling, this.styleSetName, true, this.styleLibraryName, dontSync );

			if ( dontSync != null )
			{
				foreach ( Control control in dontSync )
				{
					ISupportAppStyling supportAppStyling = control as ISupportAppStyling;
					if ( supportAppStyling != null )
					{
						supportAppStyling.ComponentRole.Enabled = this.useAppStyling;
						supportAppStyling.ComponentRole.StyleLibraryName = this.styleLibraryName;
					}
				}
			}
		}

		#endregion Public Methods

		#region Protected Methods

		/// <summary>
		/// Ignores the current error and adds it to the UltraSpellChecker's user dictionary.
		/// </summary>	
		protected void AddCurrentErrorToUserDictionary()
		{
			try
			{
				this.undoContext.Open();

				string addedWord = this.Errors[this.currentErrorIndex].CheckedWord;
				try
				{
					if ( this.SpellChecker.AddWordToUserDictionary( addedWord ) )
						this.undoContext.AddAction( new WordAddedToUserDictionary( addedWord, this ) );
				}
				catch ( ArgumentException ) { }

				// Marks other occurrences of the word in this dialog as ignored, as well as adding
				// it to the dictionary.
				this.AddTemporaryIgnoredWord( addedWord );
				this.IgnoreOnce( this.currentErrorIndex, false );
				this.NextError();
			}
			finally
			{
				// Closing in finally bundles every recorded action into one undo step even if an
				// exception is thrown.
				this.undoContext.Close();
			}
		}

		/// <summary>
		/// Changes all word in the ErrorCollection that have the same given word.
		/// </summary>
		/// <param name="changedWord"></param>
		protected void ChangeAllMatchingCurrentError( string changedWord, bool isNewWordKnownToBeCorrect )
		{
			bool textChanged = false;
			try
			{
				string originalSpellCheckText = this.spellCheckedText;

				this.undoContext.Open();

				this.SpellCheckTargetImplementation.BeginUpdate();

				string errorToChange = this.Errors[this.currentErrorIndex].CheckedWord;

				int firstErrorIndex = this.currentErrorIndex;
				// Starts at the current error and wraps around, so each error is visited exactly
				// once.
				int errorIndex = this.currentErrorIndex;

				// Loop through the collection checking if each word matches the word in the current error.
				do
				{
					// But only try to correct the error if it hasn't been ignored ( isn't up to date with current text )
					if ( false == this.IgnoredErrors[errorIndex] && errorToChange == this.Errors[errorIndex].CheckedWord )
					{
						this.ReplaceError( errorIndex, changedWord );

						if ( isNewWordKnownToBeCorrect )
							this.IgnoreOnce( errorIndex, false );

						textChanged = true;
					}

					// Move to the next position, if there is no text left, move to position 0.
					if ( ++errorIndex >= this.Errors.Count )
						errorIndex = 0;

					// If you get back to where you started, stop.
				} while ( errorIndex != firstErrorIndex );

				// Recheck spelling if needed, this will update the current error 
				// Otherwise move to the next error now
				if ( false == isNewWordKnownToBeCorrect )
					this.ReevaluateText( originalSpellCheckText );
				else
					this.NextError();
			}
			finally
			{
				// Added last, so when the step is undone the target's own undo runs first, once
				// for the whole batch.
				if ( textChanged )
					this.undoContext.AddAction( new ReplacedTextOnTarget( this ) );

				this.undoContext.Close();

				// EndUpdate runs after Close so that a failure between BeginUpdate and here still
				// ends the batch.
				this.SpellCheckTargetImplementation.EndUpdate();
			}
		}

		/// <summary>
		/// Changes the current error to the changedWord in the spell checker.
		/// </summary>
		/// <param name="changedWord"></param>
		protected void ChangeCurrentError( string changedWord, bool isNewWordKnownToBeCorrect )
		{
			try
			{
				string originalSpellCheckText = this.spellCheckedText;

				this.undoContext.Open();

				this.ReplaceError( this.currentErrorIndex, changedWord );

				if ( false == isNewWordKnownToBeCorrect )
					this.ReevaluateText( originalSpellCheckText );
				else
				{
					this.IgnoreOnce( this.currentErrorIndex, false );
					this.NextError();
				}

			}
			finally
			{
				this.undoContext.Close();
			}
		}

		/// <summary>
		/// Tells the form, now that the user has given it focus, to put itself into an Active state
		/// where it updates the information in the UI whenever the underlying text changes.
		/// </summary>
		protected virtual void EnterActiveState()
		{
			this.active = true;
			// The target text may have changed while the dialog was inactive, so errors are
			// rebuilt from it.
			this.ReevaluateText( this.spellCheckedText );
			this.SetCurrentErrorOnOrAfterCharIndex( this.SpellCheckTargetImplementation.SelectionStart );
			// Earlier undo steps refer to the old text and error positions, so the history is
			// discarded.
			this.undoContext = new SpellCheckDialogUndoContext();
		}

		/// <summary>
		/// Tells the form, now that the user is no longer using it, to deactivate itself so the underlying 
		/// side effects of corrections don't continually affect its information.
		/// </summary>
		protected virtual void EnterDeactiveState()
		{
			this.active = false;
		}

		/// <summary>
		/// Ignores all instances of the current error in the Errors collection.
		/// </summary>
		protected void IgnoreAllMatchingCurrentError()
		{
			try
			{
				this.undoContext.Open();

				string errorToIgnore = this.Errors[this.currentErrorIndex].CheckedWord;

				try
				{
					if ( this.SpellChecker.IgnoreAll( errorToIgnore ) )
						this.undoContext.AddAction( new WordAddedToIgnoreAllList( errorToIgnore, this ) );
				}
				catch ( ArgumentException ) { }

				this.AddTemporaryIgnoredWord( errorToIgnore );
				this.IgnoreOnce( this.currentErrorIndex, true );

				// Go to the next error
				this.NextError();
			}
			finally
			{
				this.undoContext.Close();
			}
		}

		/// <summary>
		/// Ignores the current error.
		/// </summary>
		protected void IgnoreCurrentError()
		{
			try
			{
				this.undoContext.Open();

				this.IgnoreOnce( this.currentErrorIndex, true );
				this.NextError();
			}
			finally
			{
				this.undoContext.Close();
			}
		}

		/// <summary>
		/// Raises the WordCorrected event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnWordCorrected( WordCorrectedEventArgs e )
		{
			System.Diagnostics.Debug.Assert( null != e );

			if ( null != this.WordCorrected )
				this.WordCorrected( this, e );
		}

		#endregion Protected Methods

		#region Protected Properties

		/// <summary>
		/// The current error index ( or the error index you want to be.. Since some things depend on the user clicking stuff, this won't always be correct )
		/// </summary>
		protected int CurrentErrorIndex
		{
			get
			{
				return this.currentErrorIndex;
			}
		}

		/// <summary>
		/// Gets a list of all the errors that the spell checker generated.
		/// </summary>
		protected ErrorCollection Errors
		{
			get
			{
				if ( null == this.errors )
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_6" ) );

				return this.errors;
			}
		}

		/// <summary>
		/// Get the ignored errors list.  
		/// </summary>
		protected bool[] IgnoredErrors
		{
			get
			{
				if ( null == this.ignoredErrors )
					this.ignoredErrors = new bool[this.Errors.Count];

				return this.ignoredErrors;
			}
		}

		/// <summary>
		/// Returns true if the form is active and should continue updating its information whenever the underlying text changes.
		/// </summary>
		protected bool IsActive
		{
			get
			{
				return this.active;
			}
		}

		protected internal ISpellCheckTarget SpellCheckTargetImplementation
		{
			get
			{
				if ( null == this.spellCheckTargetImplementation )
					this.spellCheckTargetImplementation = this.spellChecker.ResolveSpellCheckTargetImplementation( this.spellCheckTarget );

				return this.spellCheckTargetImplementation;
			}
		}

		/// <summary>
		/// Gets the cached spell checked text that this dialog has when initializing.
		/// </summary>
		protected string SpellCheckedText
		{
			get
			{
				return this.spellCheckedText;
			}
		}

		/// <summary>
		/// Gets the undo context object for this dialog.
		/// </summary>
		protected SpellCheckDialogUndoContext UndoContext
		{
			get { return this.undoContext; }
		}

		#endregion Protected Properties

		#region Public Properties

		/// <summary>
		/// Gets the <see cref="UltraSpellChecker"/> that was used to initialize this dialog.
		/// </summary>
		public UltraSpellChecker SpellChecker
		{
			get
			{
				return this.spellChecker;
			}
		}

		/// <summary>
		/// Gets the object that has the properties that represent the text being spell checked.
		/// </summary>
		public object SpellCheckTarget
		{
			get
			{
				return this.spellCheckTarget;
			}
		}

		#region StyleLibraryName

		/// <summary>
		/// Gets or sets the library name for style information.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_P_StyleLibraryName" )]
		[DefaultValue( "" )]
		public virtual string StyleLibraryName
		{
			get
			{
				return this.styleLibraryName;
			}
			set
			{
				if ( null == value )
					value = string.Empty;

				if ( value != this.styleLibraryName )
				{
					this.styleLibraryName = value;

					// Before OnLoad the child controls are synchronized there, so nothing is done
					// here yet.
					if ( this.loaded )
						this.SynchAppStyleSettingsOnChildControls();
				}
			}
		}

		#endregion // StyleLibraryName

		#region StyleSetName

		/// <summary>
		/// Gets or sets the style set to use.
		/// </summary>
		/// <remarks>
		/// <para class="body">By specifying this value you are indicating that cell, element or object styling should
		/// pick up its appearance settings from the style set that matches the tag specified. Note, this property is 
		/// ignored if <see cref="UseAppStyling"/> property is false.</para>
		/// <para class="body">Note: if the <i>AppStyling.StyleSet</i> is not set then specifying a tag for this 
		/// property will have no effect on the UI element as you are telling the style library to look for 
		/// a style that does not exist.</para>
		/// <para class="body">If <see cref="UseAppStyling"/> is false then this property is ignored.</para>
		/// </remarks>
		/// <seealso cref="UseAppStyling"/>
		/// <seealso cref="Infragistics.Win.AppStyling.AppStyling.Role(IWin32Window)"/>
		/// <seealso cref="Infragistics.Win.AppStyling.AppStyling.ApplyStyleSet(IWin32Window, string, string)"/>
		/// <seealso cref="Infragistics.Win.AppStyling.AppStyling.ApplyStyleSet(System.Windows.Forms.Control)"/>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_SpellCheckForm_P_StyleSetName" )]
		[DefaultValue( null )]
		public virtual string StyleSetName
		{
			get
			{
				return this.styleSetName;
			}
			set
			{
				if ( this.styleSetName != value )
				{
					// Save the new setting
					//
					this.styleSetName = value;

					// Only synchronize if we have been loaded
					//
					if ( this.loaded )
						this.SynchAppStyleSettingsOnChildControls();
				}
			}
		}

		#endregion StyleSetName

		#region UseAppStyling

		/// <summary>
		/// Determines if the various components should receive appearance information from the <see cref="Infragistics.Win.AppStyling.AppStyling.Role(ISupportAppStyling)"/> object.
		/// </summary>	
		/// <remarks>
		/// <para class="body">If this property is <b>false</b> then the <see cref="StyleSetName"/> property is ignored.</para>
		/// </remarks>
		/// <seealso cref="StyleSetName"/>
		/// <seealso cref="Infragistics.Win.AppStyling.AppStyling.ApplyStyleSet(System.Windows.Forms.Control)"/>
		/// <seealso cref="Infragistics.Win.AppStyling.AppStyling.Role(IWin32Window)"/>
		/// <seealso cref="Infragistics.Win.AppStyling.AppStyling.ApplyStyleSet(IWin32Window, string, string)"/>
		/// <seealso cref="Infragistics.Win.AppStyling.AppStyling.ApplyStyleSet(System.Windows.Forms.Control)"/>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_SpellCheckForm_P_UseAppStyling" )]
		[DefaultValue( true )]
		public virtual bool UseAppStyling
		{
			get
			{
				return this.useAppStyling;
			}
			set
			{
				if ( this.useAppStyling != value )
				{
					// Save the new setting
					//
					this.useAppStyling = value;

					// Only synchronize if we have been loaded
					//
					if ( this.loaded )
						this.SynchAppStyleSettingsOnChildControls();
				}
			}
		}

		#endregion UseAppStyling

		#endregion Public Properties

		#region Event Callbacks

		private void SpellCheckTarget_TextChanged( object sender, EventArgs e )
		{
			// Only edits made outside the dialog deactivate it; the dialog's own replacements set
			// isChangingTargetText first.
			if ( !this.isChangingTargetText && active )
				this.EnterDeactiveState();
		}

		#endregion Event Callbacks

		#region IOwnedForm Interface

		Control IOwnedForm.Owner
		{
			get
			{
				return this.SpellChecker.ContainingControl;
			}
		}
		#endregion //IOwnedForm Interface
	}
}
