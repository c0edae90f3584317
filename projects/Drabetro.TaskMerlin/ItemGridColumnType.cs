namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The grid column (and cell editor) an item field is shown with. The Ci names are the same
	/// editors under the names the preview pane uses.
	/// </summary>
	public enum ItemGridColumnType
	{
		None,
		DGTextBox,
		DGReadOnlyTextBox,
		ComboBoxMenu,
		DateTimePicker,
		NumericUpDown,
		CheckBox,
		CheckBoxNumericUpDown,
		ColorPicker,
		CiEditBox = DGTextBox,
		CiReadOnly = DGReadOnlyTextBox,
		CiComboBox = ComboBoxMenu,
		CiDateTimePicker = DateTimePicker,
		CiUpDown = NumericUpDown,
		CiTickBox = CheckBox,
		CiNumTickBox = CheckBoxNumericUpDown,
		CiWinColor = ColorPicker
	}
}
