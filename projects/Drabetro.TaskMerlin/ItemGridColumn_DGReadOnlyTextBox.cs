/*
 * Shows a cell's text in a read-only text box laid over the grid cell, so it can be selected and
 * copied but is never written back to the row. Edit builds the text from the row's item and field,
 * then places this box where the base class's TextBox sits and hides that TextBox. Commit and
 * Abort only reset state and repaint, and OnCellEdited does nothing. The _committing flag sends a
 * nested Commit call straight to the base class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.DB;


namespace Drabetro.TaskMerlin
{
  /// <summary>
  /// Definition of an ItemGridColumn class that displays a DGTextBox.
  /// Readonly column.
  /// </summary>

  public class ItemGridColumn_DGReadOnlyTextBox : ItemGridColumn
  {
    internal DGTextBox ColumnTextBox;

    //constructor
    internal ItemGridColumn_DGReadOnlyTextBox(ItemFieldCpt fieldCpt)
      : base(fieldCpt)
    {
      ColumnTextBox = new DGTextBox();
      ColumnTextBox.ReadOnly = true;
      ColumnTextBox.BorderStyle = BorderStyle.None;

      //LeaveHandler to hide the textbox
      ColumnTextBox.Leave += new EventHandler(ColumnTextBox_Leave);
    }

    private void ColumnTextBox_Leave(object sender, EventArgs e)
    {
      ColumnTextBox.Hide();
      // Clears any selection the user made, so the box holds no highlighted text once it is
      // hidden.
      ColumnTextBox.SelectionLength = 0;
    }

    protected override void OnCellEdited(DSDatabase.ItemRow row)
    {
      //Readonly!
    }

    protected override void OnColumnEditModeChanged(bool editMode)
    {
      base.OnColumnEditModeChanged(editMode);
      //Only set the column textbox visible when the currency manager wants us to
      ColumnTextBox.Visible = false;
    }

    protected override void Abort(int rowNum)
    {
      _isEditing = false;
      ColumnTextBox.Hide();
      SelectRow();

      Invalidate();
    }
    bool _committing = false;
    protected override bool Commit(CurrencyManager dataSource, int rowNum)
    {
      if (_committing)
        return base.Commit(dataSource, rowNum);
      try
      {
        _committing = true;
        if (!this.InEditMode) return base.Commit(dataSource, rowNum);
        if (!_isEditing)
        {
          SelectRow();
          Invalidate();
          return true;
        }
        // Both branches return true because nothing is ever saved; this one also clears
        // _isEditing.
        _isEditing = false;
        SelectRow();
        Invalidate();
        return true;
      }
      finally
      {
        _committing = false;
      }
    }

    protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, Boolean readOnly, string instantText, Boolean cellIsVisible)
    {
      if (!InEditMode) return;
      if (SuppressEdit) return;
      if (IsSystemRow(rowNum)) return;

      // The shown text comes from ItemCellDetails for the row's item, not from the grid's own
      // TextBox.
      DSDatabase.ItemRow Row = (DSDatabase.ItemRow)GetDataGridRow(rowNum);
      ItemCpt Cpt = Database.Tables.Item.Cpt(Row);
      ItemCellDetails Details = new ItemCellDetails(Cpt, FieldCpt);

      SelectRow();
      this.TextBox.ForeColor = System.Drawing.Color.White;
      // A null instantText is passed on as an empty string.
      base.Edit(source, rowNum, bounds, false, instantText == null ? string.Empty : instantText, cellIsVisible);
      // Copying the base TextBox's parent, location and size puts this box exactly over the cell.
      this.ColumnTextBox.Parent = TextBox.Parent;
      this.ColumnTextBox.Location = TextBox.Location;
      this.ColumnTextBox.Size = TextBox.Size;
      this.ColumnTextBox.Text = Details.Text;

      TextBox.Visible = false;
      ColumnTextBox.Visible = true;
      ColumnTextBox.BringToFront();

      ColumnTextBox.Focus();
    }

  }
}
