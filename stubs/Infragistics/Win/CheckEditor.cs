// Stand-in for the check-box editor and glyph types of the missing Infragistics.Win core, with the members the
// fragments call. The editor keeps a CheckState: toggling asks BeforeCheckStateChanged and ValidateCheckState,
// sets the state and raises AfterCheckStateChanged.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public enum EditCheckStyle
	{
		CheckBox,
		Button,
	}

	public enum GlyphStyle
	{
		Default,
		Standard,
		Office2007,
	}

	public enum GlyphType
	{
		CheckBox,
		Image,
	}

	public enum ConversionDirection
	{
		EditorToDisplay,
		DisplayToEditor,
		OwnerToEditor,
		EditorToOwner,
	}

	public enum CheckEditorPropertyIds
	{
		Appearance,
		CheckAlign,
		Style,
		ThreeState,
		Text,
	}

	// How a glyph (check box, radio button) is drawn; the stand-in knows its size.
	public class GlyphInfoBase
	{
		private Size glyphSize;

		public GlyphInfoBase(Size glyphSize)
		{
			this.glyphSize = glyphSize;
		}

		public Size GlyphSize { get { return this.glyphSize; } }
	}

	public class ValidateCheckStateEventArgs : EventArgs
	{
		private CheckState checkState;
		private bool isValid = true;

		public ValidateCheckStateEventArgs(CheckState checkState)
		{
			this.checkState = checkState;
		}

		public CheckState CheckState { get { return this.checkState; } set { this.checkState = value; } }
		public bool IsValid { get { return this.isValid; } set { this.isValid = value; } }
	}

	public class CheckEditor : EmbeddableEditorButtonBase
	{
		public delegate void BeforeCheckStateChangedHandler(object sender, CancelEventArgs e);
		public delegate void AfterCheckStateChangedHandler(object sender, EventArgs e);
		public delegate void ValidateCheckStateHandler(object sender, ValidateCheckStateEventArgs e);

		private CheckState checkState;
		private ContentAlignment checkAlign = ContentAlignment.MiddleLeft;
		private EditCheckStyle style = EditCheckStyle.CheckBox;
		private bool threeState;
		private string text;
		private AppearanceHolder checkedAppearance = new AppearanceHolder();
		private AppearanceHolder indeterminateAppearance = new AppearanceHolder();
		private AppearanceHolder hotTrackingAppearance = new AppearanceHolder();

		public event BeforeCheckStateChangedHandler BeforeCheckStateChanged;
		public event AfterCheckStateChangedHandler AfterCheckStateChanged;
		public event ValidateCheckStateHandler ValidateCheckState;

		public CheckState CheckState
		{
			get { return this.checkState; }
			set
			{
				if (value == this.checkState)
					return;
				CancelEventArgs before = new CancelEventArgs();
				if (this.BeforeCheckStateChanged != null)
					this.BeforeCheckStateChanged(this, before);
				if (before.Cancel)
					return;
				ValidateCheckStateEventArgs validate = new ValidateCheckStateEventArgs(value);
				if (this.ValidateCheckState != null)
					this.ValidateCheckState(this, validate);
				if (!validate.IsValid)
					return;
				this.checkState = validate.CheckState;
				if (this.AfterCheckStateChanged != null)
					this.AfterCheckStateChanged(this, EventArgs.Empty);
			}
		}

		// The value is the check state as a bool, or DBNull when indeterminate.
		public override object Value
		{
			get { return this.checkState == CheckState.Indeterminate ? (object)DBNull.Value : this.checkState == CheckState.Checked; }
			set { this.CheckState = value is bool ? ((bool)value ? CheckState.Checked : CheckState.Unchecked) : CheckState.Indeterminate; }
		}

		public ContentAlignment CheckAlign { get { return this.checkAlign; } set { this.checkAlign = value; this.NotifyPropChange(CheckEditorPropertyIds.CheckAlign); } }
		public EditCheckStyle Style { get { return this.style; } set { this.style = value; this.NotifyPropChange(CheckEditorPropertyIds.Style); } }
		public bool ThreeState { get { return this.threeState; } set { this.threeState = value; this.NotifyPropChange(CheckEditorPropertyIds.ThreeState); } }
		public string Text { get { return this.text; } set { this.text = value; this.NotifyPropChange(CheckEditorPropertyIds.Text); } }

		public AppearanceBase CheckedAppearance { get { return this.checkedAppearance.Appearance; } set { this.checkedAppearance.Appearance = value; } }
		public AppearanceBase IndeterminateAppearance { get { return this.indeterminateAppearance.Appearance; } set { this.indeterminateAppearance.Appearance = value; } }
		public AppearanceBase HotTrackingAppearance { get { return this.hotTrackingAppearance.Appearance; } set { this.hotTrackingAppearance.Appearance = value; } }
		public bool HasCheckedAppearance { get { return this.checkedAppearance.HasAppearance; } }
		public bool HasIndeterminateAppearance { get { return this.indeterminateAppearance.HasAppearance; } }
		public bool HasHotTrackingAppearance { get { return this.hotTrackingAppearance.HasAppearance; } }
		public bool ShouldSerializeCheckedAppearance() { return this.checkedAppearance.ShouldSerialize(); }
		public bool ShouldSerializeIndeterminateAppearance() { return this.indeterminateAppearance.ShouldSerialize(); }
		public bool ShouldSerializeHotTrackingAppearance() { return this.hotTrackingAppearance.ShouldSerialize(); }
		public void ResetCheckedAppearance() { this.checkedAppearance.Reset(); }
		public void ResetIndeterminateAppearance() { this.indeterminateAppearance.Reset(); }
		public void ResetHotTrackingAppearance() { this.hotTrackingAppearance.Reset(); }

		// Space toggles the state.
		public override bool IsInputKey(Keys keyData)
		{
			return keyData == Keys.Space;
		}

		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase owner)
		{
			CheckEditor clone = (CheckEditor)base.Clone(owner);
			clone.BeforeCheckStateChanged = null;
			clone.AfterCheckStateChanged = null;
			clone.ValidateCheckState = null;
			return clone;
		}

		protected override EmbeddableUIElementBase CreateEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return new EmbeddableCheckUIElement(parent, owner, this, ownerContext);
		}
	}

	public class EmbeddableCheckUIElement : EmbeddableUIElementBase
	{
		public EmbeddableCheckUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent, owner, editor, ownerContext)
		{
		}
	}
}
