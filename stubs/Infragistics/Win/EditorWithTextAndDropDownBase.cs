// Stand-in for the base of the text editors with a drop-down control of the missing Infragistics.Win core, with
// the members the fragments call. Dropping down readies the derived editor's control; closing up commits that
// control's value when the editor says so. No pop-up window is shown by the stand-in.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract class EditorWithTextAndDropDownUIElementBase : EmbeddableUIElementBase
	{
		protected EditorWithTextAndDropDownUIElementBase(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip) : base(parent, owner, editor, ownerContext)
		{
		}
	}

	public abstract class EditorWithTextAndDropDownBase : EditorWithText
	{
		protected EditorWithTextAndDropDownBase()
		{
		}

		protected EditorWithTextAndDropDownBase(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
		}

		protected abstract Control ControlToDrop { get; }

		protected abstract object ControlToDropValue { get; }

		protected virtual bool ShouldCommitControlToDropValue { get { return true; } }

		protected abstract void InitControlToDropValue();

		protected abstract EditorWithTextAndDropDownUIElementBase CreateEmbeddableUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip);

		protected override EmbeddableUIElementBase CreateEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return this.CreateEmbeddableUIElement(parent, owner, ownerContext, true, true, true, false);
		}

		public override Type GetEmbeddableElementType()
		{
			return typeof(EditorWithTextAndDropDownUIElementBase);
		}

		// The value the editor last took.
		public object EditorValue { get { return base.Value; } }

		public void InitializeFrom(EmbeddableEditorBase source)
		{
			this.DataFilter = source.DataFilter;
		}

		public override bool SupportsDropDown { get { return true; } }

		protected override bool DoDropDown()
		{
			this.InitControlToDropValue();
			return true;
		}

		protected override void DoCloseUp()
		{
			if (this.ShouldCommitControlToDropValue)
			{
				this.Value = this.ControlToDropValue;
				this.TextBox.Text = Convert.ToString(this.ControlToDropValue);
			}
		}

		// The edited text converted for the owner's data type.
		public object GetDataFilteredDestinationValue(ConversionDirection direction, ref bool success, EmbeddableEditorOwnerBase owner, object ownerContext, ref string error)
		{
			Type dataType = owner == null ? null : owner.GetDataType(ownerContext);
			return this.GetAutoConvertedDestinationValue(direction, this.CurrentEditText, dataType, out success, owner, ownerContext);
		}
	}
}
