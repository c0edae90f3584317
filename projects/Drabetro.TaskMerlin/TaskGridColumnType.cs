/*
 * Kinds of editing control a task grid column can use, including text boxes, pickers and check
 * boxes.
 */
namespace Drabetro.TaskMerlin
{
	public enum TaskGridColumnType
	{
		None,
		DGTextBox,
		DGReadOnlyTextBox,
		ComboBoxMenu,
		DateTimePicker,
		NumericUpDown,
		CheckBox,
		ColorPicker,
		CheckBoxNumericUpDown
	}
}
