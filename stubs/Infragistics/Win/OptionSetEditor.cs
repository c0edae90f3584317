// Stand-in for the option-set editor of the missing Infragistics.Win core, with the members the fragments call:
// its value is the checked item's data value; the rest lays the option buttons out.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum OptionSetEditorPropertyId
	{
		FocusedIndex,
		ItemSpacing,
		ItemOrigin,
		TextIndentation,
		ColumnWidth,
	}

	public enum ColorPickerEditorPropertyIds
	{
		Appearance,
	}

	public class OptionSetEditor : EmbeddableEditorButtonBase
	{
		private int focusedIndex = -1;
		private int horizontalItemSpacing;
		private int verticalItemSpacing;
		private int textIndentation;
		private Point itemOrigin;
		private int minColumnWidth;
		private int maxColumnWidth;

		/// <summary>
		/// The default owner passed in is dropped in this stub, unlike Infragistics, whose
		/// embeddable editors keep it as the owner they use when no other owner is given.
		/// </summary>
		public OptionSetEditor(EmbeddableEditorOwnerBase defaultOwner)
		{
		}

		public int FocusedIndex { get { return this.focusedIndex; } set { this.focusedIndex = value; this.NotifyPropChange(OptionSetEditorPropertyId.FocusedIndex); } }
		public int HorizontalItemSpacing { get { return this.horizontalItemSpacing; } set { this.horizontalItemSpacing = value; this.NotifyPropChange(OptionSetEditorPropertyId.ItemSpacing); } }
		public int VerticalItemSpacing { get { return this.verticalItemSpacing; } set { this.verticalItemSpacing = value; this.NotifyPropChange(OptionSetEditorPropertyId.ItemSpacing); } }
		public int TextIndentation { get { return this.textIndentation; } set { this.textIndentation = value; this.NotifyPropChange(OptionSetEditorPropertyId.TextIndentation); } }
		public Point ItemOrigin { get { return this.itemOrigin; } set { this.itemOrigin = value; this.NotifyPropChange(OptionSetEditorPropertyId.ItemOrigin); } }
		public int MinColumnWidth { get { return this.minColumnWidth; } set { this.minColumnWidth = value; this.NotifyPropChange(OptionSetEditorPropertyId.ColumnWidth); } }
		public int MaxColumnWidth { get { return this.maxColumnWidth; } set { this.maxColumnWidth = value; this.NotifyPropChange(OptionSetEditorPropertyId.ColumnWidth); } }

		public bool ShouldSerializeHorizontalItemSpacing() { return this.horizontalItemSpacing != 0; }
		public bool ShouldSerializeVerticalItemSpacing() { return this.verticalItemSpacing != 0; }
		public bool ShouldSerializeTextIndentation() { return this.textIndentation != 0; }
		public bool ShouldSerializeItemOrigin() { return !this.itemOrigin.IsEmpty; }

		// The arrow keys move between the options.
		public override bool IsInputKey(Keys keyData)
		{
			Keys key = keyData & Keys.KeyCode;
			return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right;
		}

		protected override EmbeddableUIElementBase CreateEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return new OptionSetEmbeddableUIElement(parent, owner, this, ownerContext);
		}
	}

	public class OptionSetEmbeddableUIElement : EmbeddableUIElementBase
	{
		public OptionSetEmbeddableUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent, owner, editor, ownerContext)
		{
		}
	}
}

namespace Infragistics.Win.Design
{
}
