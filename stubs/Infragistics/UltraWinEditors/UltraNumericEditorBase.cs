// UltraWinEditors' missing UltraNumericEditorBase, NumericEditorOwnerBase and NumericType, written from their callers
// (UltraNumericEditor and its UI element): a masked control whose value is a number kept between a minimum and
// a maximum, edited in an EditorWithMask.
using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinEditors
{
	public enum NumericType
	{
		Integer,
		Double,
		Decimal,
	}

	public interface IEditType
	{
		Type EditType { get; }
	}

	// Answers the editor's questions from the numeric control.
	public abstract class NumericEditorOwnerBase : EmbeddableEditorOwnerBase
	{
		protected UltraNumericEditorBase control;

		protected NumericEditorOwnerBase(UltraNumericEditorBase control)
		{
			this.control = control;
		}

		public override object GetValue(object ownerContext)
		{
			return this.control.InternalValue;
		}
	}

	public abstract partial class UltraNumericEditorBase : UltraWinEditorMaskedControlBase
	{
		private const ButtonDisplayStyle defaultSpinButtonDisplayStyle = ButtonDisplayStyle.OnMouseEnter;

		protected object editorValue = 0;
		protected bool isProcessingEditorValueChanged;
		protected bool selectAllInGotFocus;
		protected bool isMinValueExplicitlySet;
		protected NumericEditorOwnerBase embeddableOwner;
		protected UIElement mainElement;
		private EditorWithMask editor;
		private EditorWithMask editorCopy;
		private string maskInput;
		private IFormatProvider formatProvider;
		private ButtonDisplayStyle spinButtonDisplayStyle = defaultSpinButtonDisplayStyle;
		private AppearanceHolder appearance;

		public event EventHandler ValueChanged;

		protected UltraNumericEditorBase()
		{
			this.mainElement = new UltraNumericEditorUIElement(this);
			this.CreateEmbeddableEditorOwner();
		}

		internal protected abstract bool ConvertStringToNumericValue(string stringVal, out object objectValue);

		internal protected abstract bool IsValueWithinMinMaxRange(object val);

		internal protected abstract void CreateEmbeddableEditorOwner();

		internal protected abstract NumericEditorOwnerBase Owner { get; }

		internal protected abstract object InternalValue { get; set; }

		internal protected abstract object InternalMinValue { get; }

		internal protected abstract object InternalMaxValue { get; }

		public virtual string MaskInput
		{
			get { return this.maskInput; }
			set
			{
				this.maskInput = value;
				this.NotifyPropChange(Infragistics.Win.UltraWinMaskedEdit.PropertyIds.MaskInput);
			}
		}

		public void ResetMaskInput()
		{
			this.MaskInput = null;
		}

		public IFormatProvider FormatProvider { get { return this.formatProvider; } set { this.formatProvider = value; } }

		public ButtonDisplayStyle SpinButtonDisplayStyle { get { return this.spinButtonDisplayStyle; } set { this.spinButtonDisplayStyle = value; this.mainElement.DirtyChildElements(); } }

		// The spin buttons are laid out again from the control's setting.
		internal void ResetEditorSpinButtonDisplayStyle()
		{
			this.EditorWithMask.SpinButtonDisplayStyle = this.spinButtonDisplayStyle;
		}

		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new AppearanceHolder();
				return this.appearance.Appearance;
			}
			set
			{
				if (this.appearance == null)
					this.appearance = new AppearanceHolder();
				this.appearance.Appearance = value;
			}
		}

		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.appearance != null && this.appearance.HasAppearance)
				this.appearance.Appearance.MergeData(ref appearance, ref requestedProps);
		}

		internal EditorWithMask EditorWithMask
		{
			get
			{
				if (this.editor == null)
				{
					this.editor = new EditorWithMask(this.Owner);
					this.editor.ValueChanged += this.OnEditorValueChanged;
					this.OnEditorCreated(this.editor, true);
				}
				return this.editor;
			}
		}

		public EmbeddableEditorBase Editor { get { return this.EditorWithMask; } }

		// The editor the control hands to other controls, a copy of its own.
		internal EditorWithMask EditorCopy
		{
			get
			{
				if (this.editorCopy == null)
					this.editorCopy = (EditorWithMask)this.EditorWithMask.Clone(this.Owner);
				return this.editorCopy;
			}
		}

		internal UIElement UIElement { get { return this.mainElement; } }

		// The value typed in the editor becomes the control's value.
		private void OnEditorValueChanged(object sender, EventArgs e)
		{
			this.isProcessingEditorValueChanged = true;
			try
			{
				this.InternalValue = this.editor.Value;
			}
			finally
			{
				this.isProcessingEditorValueChanged = false;
			}
			this.FireValueChanged(e);
		}

		internal void FireValueChanged(EventArgs e)
		{
			if (this.ValueChanged != null)
				this.ValueChanged(this, e);
		}

		protected override ControlUIElementBase ControlUIElement { get { return (ControlUIElementBase)this.mainElement; } }

		protected override EmbeddableEditorButtonBase InternalEditor { get { return this.EditorWithMask; } }

		protected override bool HasInternalEditor { get { return this.editor != null; } }

		protected override EmbeddableEditorButtonBase ExternalEditor { get { return this.EditorCopy; } }

		protected override bool HasExternalEditor { get { return this.editorCopy != null; } }

		protected override EmbeddableEditorOwnerBase EditorOwner { get { return this.Owner; } }

		protected internal override EditorWithMask GetEditor()
		{
			return this.EditorWithMask;
		}

		protected internal override MaskMode GetMaskDisplayMode()
		{
			return MaskMode.IncludeLiterals;
		}

		protected internal override void SetValue(object newVal)
		{
			this.InternalValue = newVal;
		}

		protected internal override UIElement GetUIElement()
		{
			return this.mainElement;
		}

		protected internal override EmbeddableEditorOwnerBase GetOwner()
		{
			return this.Owner;
		}

		internal override bool ShouldAutoSizeHeight(out int height)
		{
			height = -1;
			return false;
		}

		internal override bool EnterEditMode()
		{
			EmbeddableUIElementBase element = this.mainElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
			return element != null && this.EditorWithMask.EnterEditMode(element);
		}
	}
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum PropertyIds
	{
		MaskInput,
		MaxValue,
		MinValue,
		NullText,
		Nullable,
		NumericType,
		SpinIncrement,
		Value,
	}

	// Design-time editing of a mask; the stand-in edits it as plain text.
	public class MaskTypeConverter : StringConverter
	{
	}

	/// <summary>
	/// With no overrides, the base UITypeEditor offers no edit style and hands the value back
	/// unchanged, so the designer opens no mask dialog from this stub, unlike the library's mask
	/// editor.
	/// </summary>
	public class MaskUITypeEditor : System.Drawing.Design.UITypeEditor
	{
	}
}
