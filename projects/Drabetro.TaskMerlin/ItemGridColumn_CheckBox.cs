using System;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Images;
using Drabetro.TaskMerlin.DB;
namespace Drabetro.TaskMerlin
{
  /// <summary>
  /// Definition of an ItemGridColumn class that displays a DGCheckBox.
  /// </summary>

  public class ItemGridColumn_CheckBox : ItemGridColumn
  {
    /// <summary>
    /// While set, OnCellEdited writes nothing; it is cleared by Abort and by every finished Commit.
    /// </summary>
    private bool EscapeFlag; //Set when esc is pressed

    /// <summary>
    /// The check box is a child of the grid itself, added in SetDataGridInColumn, not of the
    /// TextBox's parent.
    /// </summary>
    internal DGCheckBox ColumnCheckBox = new DGCheckBox();

    internal ItemGridColumn_CheckBox(ItemFieldCpt fieldCpt) : base(fieldCpt)
    {
      ColumnCheckBox.Visible = false;
      ColumnCheckBox.DialogKeyFilter += new PreProcessKeyHandler(ColumnCheckBox_SpecialKeySent);

      //LeaveHandler to hide the checkbox
      ColumnCheckBox.Leave += new EventHandler(ColumnCheckBox_Leave);
    }

    bool ColumnCheckBox_SpecialKeySent(Keys key, ref bool eventHandled)
    {
      bool suppressKey = false;
      switch (key)
      {
        case Keys.Return:
          DataGrid.EndEdit(this, _rowNum, false);
          _isEditing = true;
          DataGrid.BeginEdit(this, DataGrid.CurrentRowIndex);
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
    /// Leave only hides; the value is written later by Commit.
    /// </summary>
    private void ColumnCheckBox_Leave(object sender, EventArgs e)
    {
      ColumnCheckBox.Hide();
    }

    protected override void OnColumnEditModeChanged(bool editMode)
    {
      base.OnColumnEditModeChanged(editMode);
      //Only set the column checkbox visible when the currency manager wants us to
      ColumnCheckBox.Visible = false;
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

        // An item that cannot be resolved stops the edit after the before-notification but with no
        // after-notification.
        ItemCpt Item = Database.Tables.Item.Cpt(row);
        if (Item == null)
          return;

        if (FieldCpt.ID == ItemColumn.Folder)
        {
          // The folder flag may be changed freely only on items with no children.
          if (Item.NumberOfChildren == 0)
          {
            row[FieldCpt.OriginFieldCpt.MappingName] = ColumnCheckBox.Checked;

            //Notify of changes
            NotifyAfterCellEdited(row);
          }
          //The favorite edge case: we should not remove the checkmark if the folder is a parent
          else if (!ColumnCheckBox.Checked)
          {
            Item.Layer.StatusMessage(Item, "Folder column will remain checked because it contains child items", Images.Index.MessageType.Warning);
          }
        }
        else
        {
          row[FieldCpt.OriginFieldCpt.MappingName] = ColumnCheckBox.Checked;

          //Notify of changes
          NotifyAfterCellEdited(row);
        }

        SelectRow();
      }
      catch (Exception ex)
      {
        HandleException(ex, "Could not save changes to CheckBox");
      }
    }

    protected override void Abort(int rowNum)
    {
      _isEditing = false;
      // Detaching stops the value set on the next Edit from counting as a user change.
      ColumnCheckBox.CheckedChanged -= new EventHandler(ColumnCheckBox_CheckedChanged);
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
        // Moving the box to empty bounds takes it off the cell before the commit runs.
        ColumnCheckBox.Bounds = Rectangle.Empty;
        // Detached here and attached again only when a visible cell is edited.
        ColumnCheckBox.CheckedChanged -= new EventHandler(ColumnCheckBox_CheckedChanged);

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

      ColumnCheckBox.Text = FieldCpt.HeaderName;

      this.TextBox.ForeColor = System.Drawing.Color.White;
      base.Edit(source, rowNum, bounds, false, instantText, cellIsVisible);

      // A DBNull cell value makes this cast throw.
      bool Checked = (bool)this.GetColumnValueAtRow(source, rowNum);
      //When the cell is highlighted, we put this delicate checkbox control over the top
      if (cellIsVisible)
      {
        ColumnCheckBox.Bounds = new System.Drawing.Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
        ColumnCheckBox.Checked = Checked;

        //Trump any textbox or combobox
        TextBox.Visible = false;

        ColumnCheckBox.Visible = true;
        ColumnCheckBox.BringToFront();
        ColumnCheckBox.Focus();
        // Attached after Checked is set, so showing the editor does not mark the cell dirty.
        ColumnCheckBox.CheckedChanged += new EventHandler(ColumnCheckBox_CheckedChanged);
      }
      else
      {
        //Update the checkbox for other cells
        ColumnCheckBox.Checked = Checked;
        //Trump any textbox or combobox
        TextBox.Visible = false;
        ColumnCheckBox.Visible = false;
        DataGrid.Focus();
      }

      //Repaint the cell under the visible checkbox
      if (ColumnCheckBox.Visible)
      {
        this.DataGridTableStyle.DataGrid.Invalidate(bounds);
      }
    }

    /// <summary>
    /// Moves the check box to the new grid's controls so it is never left parented to an old grid.
    /// </summary>
    protected override void SetDataGridInColumn(DataGrid val)
    {
      base.SetDataGridInColumn(val);
      if (ColumnCheckBox.Parent != null)
        ColumnCheckBox.Parent.Controls.Remove(ColumnCheckBox);
      if (val != null)
        val.Controls.Add(ColumnCheckBox);
    }

    private void ColumnCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      _isEditing = true;
      base.ColumnStartedEditing(sender as Control);
    }

  }
}
