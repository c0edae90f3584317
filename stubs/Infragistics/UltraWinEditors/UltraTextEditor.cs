// Stand-in for the missing UltraTextEditor control: a TextEditorControlBase with a plain EditorWithText, with the
// members the fragments call.
using System;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraTextEditor : TextEditorControlBase
	{
		private bool acceptsReturn;
		private bool multiline;

		public UltraTextEditor()
		{
			this.mainElement = new ControlUIElementBase(this, this);
		}

		protected override ControlUIElementBase ControlUIElement { get { return (ControlUIElementBase)this.mainElement; } }

		public virtual bool AcceptsReturn { get { return this.acceptsReturn; } set { this.acceptsReturn = value; } }

		public virtual bool Multiline { get { return this.multiline; } set { this.multiline = value; } }

		protected override ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraTextEditor);
		}

		protected override EmbeddableEditorOwnerBase CreateOwner()
		{
			return new TextEditorControlOwnerBase(this);
		}

		protected override EditorWithText CreateEditorWithText()
		{
			return new EditorWithText();
		}

		protected override EditorWithText CreateEditorWithText(EmbeddableEditorOwnerBase owner)
		{
			return new EditorWithText(owner);
		}
	}
}
