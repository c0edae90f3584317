// UltraWinEditors' own missing pieces around TextEditorControlBase, written from their callers: the property ids its
// controls notify, the re-entrancy flags and the embeddable-editor owner that answers for the control.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public enum PropertyID
	{
		AlwaysInEditMode,
		Appearance,
		AutoCompleteMode,
		AutoSize,
		AutoSuggestFilterMode,
		BorderStyle,
		ButtonAppearance,
		ButtonStyle,
		CharacterCasing,
		CheckAlign,
		CheckState,
		Checked,
		CheckedAppearance,
		CheckedIndex,
		CheckedItem,
		CheckedListSettings,
		CheckedValue,
		DataFilter,
		DataMember,
		DataSource,
		DisplayMember,
		DisplayStyle,
		DropDownButtonAlignment,
		DropDownButtonDisplayStyle,
		DropDownListAlignment,
		DropDownListWidth,
		DropDownResizeHandleStyle,
		DropDownStyle,
		DroppedDown,
		FocusedIndex,
		Format,
		FormatInfo,
		GlyphInfo,
		GlyphStyle,
		HasMRUList,
		HideSelection,
		HotTrackingAppearance,
		ImageTransparentColor,
		IndeterminateAppearance,
		ItemAppearance,
		ItemOrigin,
		ItemSpacingHorizontal,
		ItemSpacingVertical,
		LimitToList,
		LocaleIdProperty,
		MRUList,
		MaxColumnWidth,
		MaxDropDownItems,
		MaxLength,
		MaxMRUItems,
		MaxValue,
		MinColumnWidth,
		MinValue,
		Modified,
		NullText,
		NullTextAppearance,
		Nullable,
		Other,
		OverflowIndicatorImage,
		ReadOnly,
		ScrollBars,
		SelectedIndex,
		SelectedItem,
		SelectedText,
		SelectionLength,
		SelectionStart,
		ShadowCursorStart,
		ShowOverflowIndicator,
		SortStyle,
		SpinButtonAlignment,
		SpinButtonVisible,
		SpinWrap,
		Style,
		SyncWithCurrencyManager,
		TabNavigation,
		Text,
		TextIndentation,
		ThreeState,
		TimeSpan,
		UseMnemonics,
		Value,
		ValueList,
		ValueMember,
	}

	internal struct MethodInProgressFlags
	{
		internal bool inOnEnter;
		internal bool inOnLeave;
		internal bool inTextPropertySet;
	}

	// Answers the editor's questions from the control it belongs to.
	public class TextEditorControlOwnerBase : EmbeddableEditorOwnerBase
	{
		private TextEditorControlBase control;

		public TextEditorControlOwnerBase(TextEditorControlBase control)
		{
			this.control = control;
		}

		public override object GetValue(object ownerContext)
		{
			return this.control.Text;
		}

		public override Type GetDataType(object ownerContext)
		{
			return typeof(string);
		}

		public virtual object GetMinValue(object ownerContext)
		{
			return null;
		}

		public virtual object GetMaxValue(object ownerContext)
		{
			return null;
		}

		public virtual bool IsKeyMapped(Keys keyData, EmbeddableUIElementBase element)
		{
			return false;
		}
	}
}
