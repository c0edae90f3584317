using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.DB;

namespace Drabetro.TaskMerlin
{
  /// <summary>
  /// Definition of an ItemGridColumn class that displays a DGNumericUpDown.
  /// </summary>

  public class ItemGridColumn_NumericUpDown : ItemGridColumn
  {
    /// <summary>
    /// While set, OnCellEdited writes nothing; it is cleared by Abort and by every finished Commit.
    /// </summary>
    private bool EscapeFlag; //Set when esc is pressed

    internal DGNumericUpDown ColumnNumericUpDown = new DGNumericUpDown();
    internal ItemGridColumn_NumericUpDown(ItemFieldCpt fieldCpt) : base(fieldCpt)
    {
      ColumnNumericUpDown.Visible = false;
      ColumnNumericUpDown.OnProcessDialogKey += new ProcessDialogKeyHandler(ColumnNumericUpDown_SpecialKeySent);

      //LeaveHandler to commit from the NumericUpDown
      ColumnNumericUpDown.Leave += new EventHandler(ColumnNumericUpDown_Leave);
    }

    bool ColumnNumericUpDown_SpecialKeySent(Keys key, ref bool eventHandled)
    {
      bool suppressKey = false;
      switch (key)
      {
        case Keys.Return:
          DataGrid.EndEdit(this, _rowNum, false);
          DataGrid.BeginEdit(this, DataGrid.CurrentRowIndex);
          _isEditing = true;
          eventHandled = true;
          suppressKey = true;
          break;
        case Keys.Escape:
          EscapeFlag = true;
          break;
        default:
          break;
      }

      return suppressKey;
    }

    /// <summary>
    /// Leaving commits a pending value before hiding, like the text editor.
    /// </summary>
    private void ColumnNumericUpDown_Leave(object sender, EventArgs e)
    {
      //We do this in here as well
      if (_isEditing)
      {
        OnCellEdited(_rowNum);
        _isEditing = false;
        Invalidate();
      }
      ColumnNumericUpDown.Hide();
    }

    protected override void OnColumnEditModeChanged(bool editMode)
    {
      base.OnColumnEditModeChanged(editMode);
      //Only set the column NumericUpDown visible when the currency manager wants us to
      ColumnNumericUpDown.Visible = false;
    }

    //A cell was edited, Updates the Data Adapter
    protected void OnCellEdited(int rowNum)
    {
      //Get the row that is being edited
      DSDatabase.ItemRow Row = (DSDatabase.ItemRow)this.GetDataGridRow(rowNum);
      OnCellEdited(Row);
    }
    protected override void OnCellEdited(DSDatabase.ItemRow row)
    {
      //make sure a current cell is not committed when we abort the edits
      try
      {
        if (EscapeFlag) return;

        _isEditing = false;

        //Notify before the change
        NotifyBeforeCellEdited(row);

        // Stored as double; the spinner's decimal value is cast.
        row[FieldCpt.OriginFieldCpt.MappingName] = (double)ColumnNumericUpDown.Value;
        var ItemSize = new ItemTimeTracker(row, FieldCpt);
        // The linked time columns are updated after the field is stored and before listeners are
        // told of the change.
        ItemSize.LinkProgressToTime();

        //Notify of changes
        NotifyAfterCellEdited(row);

        SelectRow();
      }
      catch (Exception ex)
      {
        HandleException(ex, "Could not save changes to NumericUpDown");
      }
    }

    protected override void Abort(int rowNum)
    {
      _isEditing = false;
      ColumnNumericUpDown.ValueChanged -= new EventHandler(ColumnNumericUpDown_ValueChanged);
      EscapeFlag = false;
      //Don't let a messy currentcellchanged start processing because we are hiding the control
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
        // Moving the spinner to empty bounds takes it off the cell before the commit runs.
        ColumnNumericUpDown.Bounds = Rectangle.Empty;
        // Detached here and attached again only in Edit, so setting the value in code never marks
        // the cell dirty.
        ColumnNumericUpDown.ValueChanged -= new EventHandler(ColumnNumericUpDown_ValueChanged);

        if (!_isEditing)
        {
          EscapeFlag = false;
          SelectRow();
          Invalidate();
          return true; //True = successful commit
        }
        _isEditing = false;
        //Try to commit the change
        try
        {
          this.OnCellEdited(rowNum);
          EscapeFlag = false;
        }
        catch
        {
          this.Abort(rowNum);
          return false;
        }
        Invalidate();
        return true; //True = successful commit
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

      SelectRow();

      DataRow Row;
      // A nullable field holding DBNull is not edited, because the double cast below would throw.
      if (Field.IsNullable)
      {
        Row = GetDataGridRow(rowNum);
        if (Row == null)
          return;
        if (Row[FieldCpt.OriginFieldCpt.MappingName] == DBNull.Value)
          return;
      }
      // A null instantText is passed to the base as an empty string.
      base.Edit(source, rowNum, bounds, readOnly, instantText == null ? string.Empty : instantText, cellIsVisible);

      double Value = (double)GetColumnValueAtRow(source, rowNum);
      //When the cell is highlighted, we put this delicate NumericUpDown control over the top
      if (cellIsVisible)
      {
        ColumnNumericUpDown.Bounds = new System.Drawing.Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
        // Value throws if outside the spinner's Minimum and Maximum range.
        ColumnNumericUpDown.Value = (decimal)Value;
        ColumnNumericUpDown.Value = (decimal)Value;

        //Trump any textbox or combobox
        TextBox.Visible = false;

        ColumnNumericUpDown.Visible = true;
        ColumnNumericUpDown.BringToFront();
        ColumnNumericUpDown.Focus();
        // Attached after the value is set, so opening the editor does not count as an edit; and
        // once only, as Edit runs more than once per cell: a second handler outlived Commit's
        // detach, so the Leave that Mono's grid raises inside the commit stored the cell again and
        // its save moved the current row to the top.
        ColumnNumericUpDown.ValueChanged -= new EventHandler(ColumnNumericUpDown_ValueChanged);
        ColumnNumericUpDown.ValueChanged += new EventHandler(ColumnNumericUpDown_ValueChanged);
      }
      else
      {
        //Update the NumericUpDown for other cells
        ColumnNumericUpDown.Value = (decimal)Value;
        ColumnNumericUpDown.Visible = false;
        DataGrid.Focus();
      }

      //Repaint the cell under the visible NumericUpDown
      if (ColumnNumericUpDown.Visible)
      {
        this.DataGridTableStyle.DataGrid.Invalidate(bounds);
      }
    }
    /// <summary>
    /// Moves the spinner to the new grid's controls so it is never left parented to an old grid.
    /// </summary>
    protected override void SetDataGridInColumn(DataGrid val)
    {
      base.SetDataGridInColumn(val);
      if (ColumnNumericUpDown.Parent != null)
        ColumnNumericUpDown.Parent.Controls.Remove(ColumnNumericUpDown);
      if (val != null)
        val.Controls.Add(ColumnNumericUpDown);
    }

    private void ColumnNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      _isEditing = true;
      base.ColumnStartedEditing(sender as Control);
    }
  }
}
