/*
 * Mirrors a TextBox in a hidden TextBox for undo: closing a context replaces the mirror's whole
 * text through SelectedText, which it records as an undoable edit; Undo reverts the mirror and
 * copies its text back.
 */
#region Using directives

using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

#endregion

namespace Infragistics.Win.UltraWinSpellChecker
{
	internal class TextBoxUndoManager : UndoManager
	{
		
		private TextBox textBox;
		private TextBox internalTextBox;

		public TextBoxUndoManager( TextBox textBox ) : base( textBox ) 
		{
			this.internalTextBox = new TextBox( );
			this.internalTextBox.MaxLength = textBox.MaxLength;
			this.textBox = textBox;
			this.internalTextBox.SelectAll();
			this.internalTextBox.SelectedText = this.textBox.Text;
			// Drops the initial copy so it cannot be undone.
			this.internalTextBox.ClearUndo();
		}

		public override void CloseUndoContext() 
		{
			this.internalTextBox.SelectAll();		
			this.internalTextBox.SelectedText = this.textBox.Text;
			base.CloseUndoContext( );
		}

		public override void Undo() 
		{
			this.internalTextBox.Undo();		
			this.textBox.Text = this.internalTextBox.Text;
		}

		public override bool CanUndo
		{
			get
			{
				return this.internalTextBox.CanUndo;
			}
		}
	}
}
