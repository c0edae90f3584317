using System;
using System.Windows.Forms;
using System.Data;

namespace Drabetro.TaskMerlin
{

#region DataGridColumnEx     (Child class)
public abstract class DataGridColumnEx : DataGridTextBoxColumn
{
    protected DocDB Database = null;
    protected DBCptLayers DBLayers = null;
    public ItemFieldCpt FieldCpt = null;

    internal DataGridColumnEx(ItemFieldCpt fieldCpt) : base()
    {
        // The field's layer must be a DBCptLayer, or this cast throws in the constructor.
        Database = ((DBCptLayer)fieldCpt.Layer).DBLayers.Database;
        DBLayers = ((DBCptLayer)fieldCpt.Layer).DBLayers;
        FieldCpt = fieldCpt;
    }

    public DataGrid DataGrid { get { return DataGridTableStyle.DataGrid; } }
    private DataView DataView
    {
        get
        {
            if (DataGrid == null) return null;

            // Get the DataView from the BindingManagerBase
            BindingManagerBase binding = DataGrid.BindingContext[DataGrid.DataSource,
                                                                 DataGrid.DataMember];
            // Returns null when there is no binding or its position is outside 0..Count-1, for
            // example for an empty source.
            if ((binding == null) || (binding.Position < 0) ||
                (binding.Position >= binding.Count)) return null;

            // Get the current datarow to alter
            DataRowView row = (DataRowView)binding.Current;
            if (row == null) return null;

            // Get the DataView from the DataRowView
            return row.DataView;
        }
    }

    // rowNum - 0 (first visible row) to [up to column view manager row count]
    protected DataRow GetDataGridRow(Int32 rowNum)
    {
        DataView view = DataView;
        if (view == null) return null;
        // A row number past the end gives null rather than an exception; a negative number is not
        // checked.
        if (rowNum >= view.Count) return null;
        return view[rowNum].Row;
    }
}
#endregion
}
