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
        Database = fieldCpt.Layer.DBLayers.Database;
        DBLayers = fieldCpt.Layer.DBLayers;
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
            // Returns null when there is no binding. The view is the binding's list: Mono's grid
            // paints while the position is still -1 after a new filter.
            if (binding == null) return null;

            return ((CurrencyManager)binding).List as DataView;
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
