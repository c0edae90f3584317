// Stand-in for the masked-edit types of the missing Infragistics.Win core (EditorWithMask and its enums), with
// the members the fragments call. The editor edits its value as text; no mask is applied. Also the serialization
// helper and the empty namespaces the fragments name.
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum MaskedEditTabNavigation
	{
		NextControl,
	}

	[Flags]
	public enum MaskedEditState
	{
		None = 0,
		InEditMode = 0x1,
	}

	public enum MaskedEditAction
	{
		None,
	}

	public enum ButtonDisplayStyle
	{
		Always,
		OnMouseEnter,
	}

	public class EditorWithMaskEmbeddableUIElement : EmbeddableUIElementBase
	{
		public EditorWithMaskEmbeddableUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent, owner, editor, ownerContext)
		{
		}
	}

	public class EditorWithMask : EditorWithText
	{
		private Infragistics.Win.UltraWinMaskedEdit.KeyActionMappings keyActionMappings = new Infragistics.Win.UltraWinMaskedEdit.KeyActionMappings();

		public EditorWithMask()
		{
		}

		public EditorWithMask(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
		}

		private bool spinWrap;
		private object spinIncrement;

		private ButtonDisplayStyle spinButtonDisplayStyle;

		public ButtonDisplayStyle SpinButtonDisplayStyle { get { return this.spinButtonDisplayStyle; } set { this.spinButtonDisplayStyle = value; } }

		public object SpinIncrement { get { return this.spinIncrement; } set { this.spinIncrement = value; } }

		protected override EmbeddableUIElementBase CreateEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return new EditorWithMaskEmbeddableUIElement(parent, owner, this, ownerContext);
		}

		// The stand-in applies no mask, so every mask suits every data type.
		public static bool IsMaskValidForDataType(Type dataType, string mask, System.Globalization.CultureInfo culture)
		{
			return true;
		}

		private MaskedEditTabNavigation tabNavigation;

		public bool SpinWrap { get { return this.spinWrap; } set { this.spinWrap = value; } }

		public MaskedEditTabNavigation TabNavigation { get { return this.tabNavigation; } set { this.tabNavigation = value; } }

		public void Copy()
		{
			this.TextBox.Copy();
		}

		public void Cut()
		{
			this.TextBox.Cut();
		}

		public void Paste()
		{
			this.TextBox.Paste();
		}

		// No mask is applied, so every mode gives the text as it stands.
		public string GetText(Infragistics.Win.UltraWinMaskedEdit.MaskMode maskMode)
		{
			return this.CurrentEditText;
		}

		public void SetText(string text)
		{
			if (this.IsInEditMode)
				this.TextBox.Text = text;
			else
				this.Value = text;
		}

		public Infragistics.Win.UltraWinMaskedEdit.KeyActionMappings KeyActionMappings { get { return this.keyActionMappings; } }

		public MaskedEditState CurrentState { get { return this.IsInEditMode ? MaskedEditState.InEditMode : MaskedEditState.None; } }

		// No key action is mapped, so no action is performed.
		public bool PerformAction(MaskedEditAction actionCode, bool shift, bool control)
		{
			return false;
		}
	}
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum MaskMode
	{
		IncludeLiterals,
		IncludeBoth,
	}

	public class KeyActionMappings : System.Collections.CollectionBase
	{
	}
}

namespace Infragistics.Shared.Serialization
{
	public static partial class Utils
	{
		// The value's text in the invariant culture when asked, else the current one.
		public static string ConvertToString(object value, bool invariant)
		{
			if (value == null || value is DBNull)
				return string.Empty;
			return Convert.ToString(value, invariant ? System.Globalization.CultureInfo.InvariantCulture : System.Globalization.CultureInfo.CurrentCulture);
		}
	}
}

// Namespaces the fragments name in using directives without using a type from them.
namespace Infragistics.Win.Layout
{
}

namespace Infragistics.Win.UltraWinToolTip
{
}
