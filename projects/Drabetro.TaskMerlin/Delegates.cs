/*
 * Declares the delegate signatures the controls share for cell edits, combo value changes,
 * component events, edit mode changes, row selection, and creating a grid cell for a component.
 */
using System.Windows.Forms;
namespace Drabetro.TaskMerlin
{
	public delegate void CellEditedEventHandler(object sender, ItemCpt cpt);
	public delegate void ComboValueChanged(int changingRow, object newValue);
	public delegate void CptControlEventHandler(object sender, Cpt cpt);
	public delegate void EditModeChangedEventHandler(object sender, bool editMode);
	public delegate void RowSelectionEventHandler(DataGridEx sender, int row);
}
namespace Drabetro.TaskMerlin.Cpts
{
	public delegate DataGridViewCell CptDataGridViewCellMethod(Cpt cpt);
}
