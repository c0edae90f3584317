// 001's missing EditorWithTextDropDownControlBase, written from its callers (UltraComboEditor, UltraColorPicker,
// UltraCalculatorDropDown): the default size of a drop-down based editor control.
namespace Infragistics.Win.UltraWinEditors
{
	public abstract class EditorWithTextDropDownControlBase : TextEditorControlBase
	{
		internal const int defaultDropDownBasedControlWidth = 100;
		internal const int defaultDropDownBasedControlHeight = 21;
	}
}
