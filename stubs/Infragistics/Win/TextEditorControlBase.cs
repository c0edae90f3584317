// Transitional stand-in: 001's TextEditorControlBase.cs is the real class, but it stays excluded until the editor
// core it rests on (EditorButtonControlBase, EditorWithText, EmbeddableEditorOwnerBase...) is in the stand-in
// (issue 12). Until then this declares the members 003 calls; delete this file when 001's copy builds.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public abstract class TextEditorControlBase : Control, ISupportInitialize
	{
		public bool IsInEditMode { get { return this.ContainsFocus; } }

		public virtual EmbeddableEditorBase Editor { get { return null; } }

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}
}
