/*
 * Lets a ComboBoxMenu act as a DataGridView cell editor. The grid supplies its own reference and
 * the row index, then passes in a cpt ID through EditingControlFormattedValue, which selects the
 * menu item tagged with that ID. GetEditingControlFormattedValue turns the selection back into a
 * cpt ID. Changing the selection marks the control as changed and tells the grid that its current
 * cell is dirty.
 */
using System;
using System.Windows.Forms;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin
{
#region ComboBoxMenuEditingControl     (Public Child class)
[DoNotObfuscate]
public class ComboBoxMenuEditingControl : ComboBoxMenu, IDataGridViewEditingControl
{
    private DataGridView DataGridView = null;
    private Boolean ValueChanged = false;
    private Int32 RowIndex = 0;

    public ComboBoxMenuEditingControl() : base()
    {
    }

    #region IDataGridViewEditingControl Members

    public DataGridView EditingControlDataGridView
    {
        get { return DataGridView; }
        set { DataGridView = value; }
    }

    // We use the object's EditingControlFormattedValue.
    //
    public Object EditingControlFormattedValue
    {
        // The getter returns the control itself, not an ID; the grid reads the ID from
        // GetEditingControlFormattedValue.
        get { return this; }
        set
        {
            // A cpt ID, as a number or a string of digits (Mono's grid hands back the ID that
            // GetEditingControlFormattedValue gave when editing begins).
            SelectedItem = Cpts.Control.FindMenuItemWithTagCptID(DropDownMenu.Items, Convert.ToInt32(value));
        }
    }

    public Int32 EditingControlRowIndex
    {
        get { return RowIndex; }
        set { RowIndex = value; }
    }

    public Boolean EditingControlValueChanged
    {
        get { return ValueChanged; }
        set { ValueChanged = value; }
    }

    public Cursor EditingPanelCursor
    {
        get { return Cursor; }
    }

    public Boolean RepositionEditingControlOnValueChange
    {
        get { return false; }
    }

    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
    {
        Font = dataGridViewCellStyle.Font;
    }

    public Boolean EditingControlWantsInputKey(Keys key, Boolean dataGridViewWantsInputKey)
    {
        // Paging, Home/End and arrow keys stay with the menu whatever the grid wants; any other
        // key goes to the control only when the grid doesn't claim it.
        switch (key & Keys.KeyCode)
        {
            case Keys.Prior:
            case Keys.Next:
            case Keys.End:
            case Keys.Home:
            case Keys.Left:
            case Keys.Up:
            case Keys.Right:
            case Keys.Down:
                return true;

            default:
                return (!dataGridViewWantsInputKey);
        }
    }

    // Return the data associated with the control
    //
    public Object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
    {
        // Returns -1 when nothing is selected or the item has no cpt tag. For example, an item
        // tagged with the cpt whose ID is 7 yields 7.
        if (SelectedItem == null) return -1;
        DBCpt cpt = (DBCpt)SelectedItem.Tag;
        if (cpt == null) return -1;
        return cpt.ID;
    }

    public void PrepareEditingControlForEdit(Boolean selectAll) { }
    #endregion

    protected override void OnSelectedValueChanged(EventArgs e)
    {
        base.OnSelectedValueChanged(e);
        ValueChanged = true;
        // The grid reference is null until the grid assigns it, so the change flag is still
        // recorded without a notification.
        if (DataGridView != null) DataGridView.NotifyCurrentCellDirty(true);
    }

    #region Events (for debugging)
    protected override void OnLeave(EventArgs e)
    {
        base.OnLeave(e);
    }
    #endregion
}
#endregion
}
