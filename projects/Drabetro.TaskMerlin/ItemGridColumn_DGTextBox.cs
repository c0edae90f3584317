using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Images;
using Drabetro.TaskMerlin.DB;

namespace Drabetro.TaskMerlin
{
  /// <summary>
  /// Definition of an ItemGridColumn class that displays a DGTextBox.
  /// </summary>

  public class ItemGridColumn_DGTextBox : ItemGridColumn
  {
    /// <summary>
    /// Editor shown over the active cell in place of the grid's own TextBox, which is hidden while
    /// editing.
    /// </summary>
    internal DGTextBox ColumnTextBox;
    private bool EscapeFlag;

    //constructor
    internal ItemGridColumn_DGTextBox(ItemFieldCpt fieldCpt) : base(fieldCpt)
    {
      ColumnTextBox = new DGTextBox();
      ColumnTextBox.BorderStyle = BorderStyle.None;
      ColumnTextBox.SpecialKeySent += new PreProcessKeyHandler(ColumnTextBox_SpecialKeySent);
      ColumnTextBox.VisibleChanged += new EventHandler(OnTextBoxVisibleChanged);

      //________________________The text has changed
      ColumnTextBox.TextChanged += new EventHandler(ColumnTextBox_TextChanged);

      //________________________A key press starts editing
      ColumnTextBox.KeyPress += new KeyPressEventHandler(ColumnTextBox_KeyPress);


      //________________________LeaveHandler to commit fro textbox
      ColumnTextBox.Leave += new EventHandler(ColumnTextBox_Leave);
      //If we are inserting metadata tags, configure the control to use an AutoCompleteCustomSource
      if (FieldCpt.ID == ItemColumn.Tag)
      {
        string[] Tags = Database.Tables.Item.Utils.GetTags();
        ColumnTextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        ColumnTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
        ColumnTextBox.AutoCompleteCustomSource.AddRange(Tags);
      }

    }

    /// <summary>
    /// Return commits the current cell and reopens the editor on the grid's current row; Escape
    /// only marks the edit so the later commit writes nothing.
    /// </summary>
    bool ColumnTextBox_SpecialKeySent(Keys key, ref bool eventHandled)
    {
      bool suppressKey = false;
      switch (key)
      {
        case Keys.Return:
          // EndEdit runs Commit before the flag is set again, so the reopened cell starts as
          // dirty; set after BeginEdit, as Mono's grid commits once more when the reopened row is
          // selected, which wrote the old text to the row a sort or filter had moved there.
          DataGrid.EndEdit(this, _rowNum, false);
          DataGrid.BeginEdit(this, DataGrid.CurrentRowIndex);
          _isEditing = true;
          // Setting both outputs stops the Return key from reaching the grid and moving the row.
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

    private void ColumnTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      _isEditing = true;
      base.ColumnStartedEditing(sender as Control);
    }

    //*******************************************************************************************
    /// <summary>
    /// OnTextBoxVisibleChanged - The textbox visibility has changed.  NOTE we could control the visibility of this from the edit events in MyBase.
    /// </summary>
    internal void OnTextBoxVisibleChanged(object sender, EventArgs e)
    {
      DoCellEditModeChanged(ColumnTextBox.Visible);
    }
    /// <summary>
    /// Any text change, including typing, marks the cell dirty so Leave and Commit write it back.
    /// </summary>
    void ColumnTextBox_TextChanged(object sender, EventArgs e)
    {
      _isEditing = true;
    }
    /// <summary>
    /// Leaving the editor writes a pending change before hiding, so focus moving elsewhere does not
    /// lose the text.
    /// </summary>
    private void ColumnTextBox_Leave(object sender, EventArgs e)
    {
      if (_isEditing)
      {
        OnCellEdited(_rowNum);
        _isEditing = false;
        Invalidate();
      }
      ColumnTextBox.Hide();
      ColumnTextBox.SelectionLength = 0;
    }

    protected override void OnColumnEditModeChanged(bool editMode)
    {
      base.OnColumnEditModeChanged(editMode);
      //Only set the column textbox visible when the currency manager wants us to
      ColumnTextBox.Visible = false;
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

        // After Escape nothing is written and no notifications fire; Abort or Commit clears the
        // flag afterwards.
        if (EscapeFlag) return;

        _isEditing = false;

        //Notify before the change
        NotifyBeforeCellEdited(row);

        //Set the value of the underlying Datatable
        row[FieldCpt.OriginFieldCpt.MappingName] = ColumnTextBox.Text;

        //Notify of changes
        NotifyAfterCellEdited(row);

        SelectRow();
      }
      catch (Exception ex)
      {
        HandleException(ex, "Could not save changes to DataGrid TextBox");
      }
    }

    protected override void Abort(int rowNum)
    {
      _isEditing = false;
      ColumnTextBox.Hide();
      EscapeFlag = false;
      SelectRow();

      Invalidate();
    }
    /// <summary>
    /// Guards against Commit re-entering itself, for example through SelectRow or the hide inside
    /// it.
    /// </summary>
    bool _committing = false;
    protected override bool Commit(CurrencyManager dataSource, int rowNum)
    {
      // A nested call falls through to the base behaviour instead of writing the cell twice.
      if (_committing)
        return base.Commit(dataSource, rowNum);
      try
      {
        _committing = true;
        if (!this.InEditMode) return base.Commit(dataSource, rowNum);
        // Nothing was typed, so the commit succeeds without touching the row.
        if (!_isEditing)
        {
          EscapeFlag = false;
          SelectRow();
          Invalidate();
          return true;
        }
        _isEditing = false;
        // A failure here rolls the cell back through Abort and reports the commit as failed.
        try { this.OnCellEdited(rowNum); EscapeFlag = false; }
        catch { this.Abort(rowNum); return false; }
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
      // Edits are ignored outside edit mode, while suppressed, and on system rows.
      if (!InEditMode) return;
      if (SuppressEdit) return;
      if (IsSystemRow(rowNum)) return;
      SelectRow();
      this.TextBox.ForeColor = System.Drawing.Color.White;
      // readOnly is forced to false so the base always places its TextBox, which is used only for
      // size and position.
      base.Edit(source, rowNum, bounds, false, instantText, cellIsVisible);
      this.ColumnTextBox.Parent = TextBox.Parent;
      this.ColumnTextBox.Location = TextBox.Location;
      this.ColumnTextBox.Size = TextBox.Size;

      //Avoid triggering textbox changed event when we just reset existing text
      ColumnTextBox.TextChanged -= new EventHandler(ColumnTextBox_TextChanged);
      // Copying the text with the handler detached keeps opening the editor from counting as a
      // change.
      this.ColumnTextBox.Text = this.TextBox.Text;
      ColumnTextBox.TextChanged += new EventHandler(ColumnTextBox_TextChanged);

      TextBox.Visible = false;
      ColumnTextBox.Visible = true;
      ColumnTextBox.BringToFront();

      ColumnTextBox.Focus();
    }

  }
}
