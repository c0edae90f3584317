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
		private bool acceptsTab;
		private bool multiline;
		private bool wordWrap = true;
		private char passwordChar;
		private System.Windows.Forms.ScrollBars scrollbars;
		private Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker spellChecker;

		public UltraTextEditor()
		{
			this.mainElement = new ControlUIElementBase(this, this);
		}

		protected override ControlUIElementBase ControlUIElement { get { return (ControlUIElementBase)this.mainElement; } }

		public UIElement UIElement { get { return this.mainElement; } }

		public virtual bool AcceptsReturn { get { return this.acceptsReturn; } set { this.acceptsReturn = value; } }

		public virtual bool Multiline { get { return this.multiline; } set { this.multiline = value; } }

		public virtual bool AcceptsTab { get { return this.acceptsTab; } set { this.acceptsTab = value; } }

		public virtual bool WordWrap { get { return this.wordWrap; } set { this.wordWrap = value; } }

		public virtual char PasswordChar { get { return this.passwordChar; } set { this.passwordChar = value; } }

		public virtual System.Windows.Forms.ScrollBars Scrollbars { get { return this.scrollbars; } set { this.scrollbars = value; } }

		public virtual Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker SpellChecker { get { return this.spellChecker; } set { this.spellChecker = value; } }

		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChangeInfo)
		{
			this.OnSubObjectPropChange(propChangeInfo);
		}

		protected virtual void OnSubObjectPropChange(Infragistics.Shared.PropChangeInfo propChangeInfo)
		{
			base.OnSubObjectPropChanged(propChangeInfo);
		}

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
