using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
// Notes:
//   ComboBoxMenuColumn should be used instead of ComboBoxMenu when using DataGridViewColumns
//     but only works on DataGridView, NOT on DataGrid.
//
class ComboBoxMenuColumn : DataGridViewColumn
{
    /// <summary>
    /// The cell passed to the base becomes the column's template, so every new row in this column
    /// is cloned from a ComboBoxMenuCell bound to this view and field.
    /// </summary>
    internal ComboBoxMenuColumn(ItemCptContext view, ItemFieldCpt fieldCpt)
        : base(new ComboBoxMenuCell(view, fieldCpt))
    {
    }

    public override DataGridViewCell CellTemplate
    {
        get
        {
            return base.CellTemplate;
        }

        set
        {
            // Ensure that the cell used for the template is a ComboBoxMenuCell
            if (value != null &&
                !value.GetType().IsAssignableFrom(typeof(ComboBoxMenuCell)))
            {
                // A null template is accepted and passed through; only a non-null cell of another
                // type is rejected here.
                throw new InvalidCastException("Must be a ComboBoxMenu");
            }
            base.CellTemplate = value;
        }
    }
}
}
