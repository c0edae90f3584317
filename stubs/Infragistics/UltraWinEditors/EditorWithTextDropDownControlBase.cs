// UltraWinEditors' missing EditorWithTextDropDownControlBase, written from its callers (UltraComboEditor, UltraColorPicker,
// UltraCalculatorDropDown): a text editor control with a drop-down, whose value the derived control keeps.
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinEditors
{
	public abstract class EditorWithTextDropDownControlBase : TextEditorControlBase
	{
		internal const int defaultDropDownBasedControlWidth = 100;
		internal const int defaultDropDownBasedControlHeight = 21;

		private DropDownStyle dropDownStyle = DropDownStyle.DropDown;

		public virtual event EventHandler SelectionChanged;
		public virtual event EventHandler SelectionChangeCommitted;

		protected EditorWithTextDropDownControlBase()
		{
			this.mainElement = new EditorWithTextDropDownControlUIElement(this);
		}

		protected override ControlUIElementBase ControlUIElement { get { return (ControlUIElementBase)this.mainElement; } }

		public virtual DropDownStyle DropDownStyle { get { return this.dropDownStyle; } set { this.dropDownStyle = value; } }

		// The value, kept by the editor unless the derived control keeps it; false when it is not taken.
		internal virtual bool InternalSetValue(object newVal)
		{
			this.ControlEditor.Value = newVal;
			return true;
		}

		internal virtual bool InternalGetValue(out object val)
		{
			val = this.ControlEditor.Value;
			return true;
		}

		public object Value
		{
			get
			{
				object val;
				return this.InternalGetValue(out val) ? val : null;
			}
			set
			{
				if (!this.InternalSetValue(value))
					throw new ArgumentException(null, "value");
			}
		}

		protected virtual void OnBeforeDropDown(CancelEventArgs args)
		{
		}
	}

	// Holds the control's editor element inside its borders.
	public class EditorWithTextDropDownControlUIElement : ControlUIElementBase
	{
		public EditorWithTextDropDownControlUIElement(EditorWithTextDropDownControlBase control) : base(control, control)
		{
		}

		protected override void PositionChildElements()
		{
			TextEditorControlBase control = (TextEditorControlBase)this.Control;
			this.PositionEditorElement(control.ControlEditor, control.Owner);
		}
	}
}
