using System;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.DB;

namespace Drabetro.TaskMerlin
{
  /// <summary>
  /// Definition of a ItemGridColumn class that displays a DataGridComboBoxMenu.
  /// </summary>

  public class ItemGridColumn_ComboBoxMenu : ItemGridColumn
  {
    internal DGComboBoxMenu ColumnComboBoxMenu;
    /// <summary>
    /// Cleared by callers while they set the value in code, so no change event or dirty flag
    /// follows.
    /// </summary>
    internal bool IsValueChangeEnabled = true; //Prevent fireing event when we change value in the control

    //MenuItem editing
    protected ComboValueChanged _valueChanging;

    //Escape
    private bool EscapeFlag;

    //constructor
    internal ItemGridColumn_ComboBoxMenu(ItemFieldCpt fieldCpt) : base(fieldCpt)
    {
      ColumnComboBoxMenu = new DGComboBoxMenu(fieldCpt.Layer.SimpleImageList);
      ColumnComboBoxMenu.DropDownStyle = ComboBoxStyle.DropDown;

      ColumnComboBoxMenu.SpecialKeySent += new PreProcessKeyHandler(ColumnComboBoxMenu_SpecialKeySent);
      // Losing focus commits a pending selection before the menu is hidden.
      ColumnComboBoxMenu.Leave += (sender, e) => { if (_isEditing) { OnCellEdited(_rowNum); _isEditing = false; Invalidate(); } ColumnComboBoxMenu.Hide(); };
      ColumnComboBoxMenu.SelectedValueChanged += new EventHandler(ColumnComboBoxMenu_SelectedValueChanged);

      ColumnComboBoxMenu.VisibleChanged += new EventHandler(ColumnComboBoxMenu_VisibleChanged);
    }

    /// <summary>
    /// Return commits and reopens on the current row; Escape makes the next commit write nothing.
    /// </summary>
    bool ColumnComboBoxMenu_SpecialKeySent(Keys key, ref bool eventHandled)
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
    /// ColumnComboBoxMenu_VisibleChanged - The combobox visibility has changed.  NOTE we could control the visibility of this from the edit events in MyBase.
    /// </summary>
    void ColumnComboBoxMenu_VisibleChanged(object sender, EventArgs e)
    {
      DoCellEditModeChanged(ColumnComboBoxMenu.Visible);
    }

    /// <summary>
    /// ColumnComboBoxMenu_SelectedValueChanged - Notify any listeners that the combobox value has changed
    /// </summary>
    private void ColumnComboBoxMenu_SelectedValueChanged(object sender, System.EventArgs e)
    {
      // A user selection notifies any value-changing listener with the row and shown text, then
      // marks the cell dirty.
      if (IsValueChangeEnabled)
      {
        if (_valueChanging != null)
        {
          _valueChanging(_rowNum, ColumnComboBoxMenu.Text);
        }
        _isEditing = true;
      }
    }

    protected override void OnColumnEditModeChanged(bool editMode)
    {
      base.OnColumnEditModeChanged(editMode);
      //Only set the column combobox visible when the currency manager wants us to
      ColumnComboBoxMenu.Visible = false;

      //Recreate the drop-down menu
      if (editMode)
      {
        // A fresh drop-down menu is built on each entry to edit mode; the old one is disposed so
        // it does not leak handles.
        if (ColumnComboBoxMenu.DropDownMenu != null)
          ColumnComboBoxMenu.DropDownMenu.Dispose();
        ColumnComboBoxMenu.DropDownMenu = new ImageContextMenu(this.FieldCpt.Layer.SimpleImageList);
      }
    }

    //A cell was edited, Updates the Data Adapter
    protected void OnCellEdited(int rowNum)
    {
      //Get the row that is being edited
      DSDatabase.ItemRow Row = (DSDatabase.ItemRow)this.GetDataGridRow(rowNum);
      OnCellEdited(Row);
    }
    //Pass changes up to the DataGrid
    protected override void OnCellEdited(DSDatabase.ItemRow row)
    {
      //make sure a current cell is not committed when we abort the edits
      try
      {
        // After Escape the stored value is left untouched.
        if (EscapeFlag) return;

        _isEditing = false;

        //Notify before the change
        NotifyBeforeCellEdited(row);

        //Set the value
        int SetValue = 0;
        // When the field has components, the selected item's tag holds a DBCpt and its ID is
        // stored; otherwise the tag itself is converted to an int.
        if (Field.CptAvailable)
        {
          // A null SelectedItem makes this throw, and the exception is caught and reported below.
          DBCpt IncludedCpt = (DBCpt)ColumnComboBoxMenu.SelectedItem.Tag; //we have been saving Cpts
          SetValue = IncludedCpt.ID;
        }
        else
          SetValue = Convert.ToInt32(ColumnComboBoxMenu.SelectedItem.Tag);
        row[FieldCpt.OriginFieldCpt.MappingName] = SetValue;

        //Notify of changes
        NotifyAfterCellEdited(row);

        SelectRow();
      }
      catch (Exception ex)
      {
        HandleException(ex, "Could not save changes to ComboBoxMenu");
      }
    }

    //When a cell edit begins, get the textbox
    protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, Boolean readOnly, string instantText, Boolean cellIsVisible)
    {
      if (!InEditMode) return;
      if (SuppressEdit) return;
      if (IsSystemRow(rowNum)) return;

      SelectRow();

      base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);

      this.ColumnComboBoxMenu.Parent = TextBox.Parent;

      // Shifted 1 px left and 3 px up and made 2 px wider, so the combo border covers the cell
      // edges.
      this.ColumnComboBoxMenu.Location = new Point(TextBox.Location.X - 1, TextBox.Location.Y - 3);
      this.ColumnComboBoxMenu.Size = new Size(TextBox.Size.Width + 2, ColumnComboBoxMenu.Size.Height);

      // The current value is selected with the handler detached so opening the editor is not taken
      // as a user change.
      ColumnComboBoxMenu.SelectedValueChanged -= new EventHandler(ColumnComboBoxMenu_SelectedValueChanged);
      // The menu item is found from the cell's displayed text.
      ColumnComboBoxMenu.SelectedItem = ColumnComboBoxMenu.FindMenuItem(TextBox.Text, true);
      ColumnComboBoxMenu.SelectedValueChanged += new EventHandler(ColumnComboBoxMenu_SelectedValueChanged);

      TextBox.Visible = false;
      ColumnComboBoxMenu.Visible = true;
      ColumnComboBoxMenu.BringToFront();

      ColumnComboBoxMenu.Focus();
    }

    protected override void Abort(int rowNum)
    {
      _isEditing = false;
      ColumnComboBoxMenu.Hide();
      EscapeFlag = false;
      //Don't let a messy currentcellchanged start processing because we are hiding the control
      SelectRow();

      Invalidate();
    }
    bool _committing = false;
    protected override bool Commit(CurrencyManager dataSource, int rowNum)
    {
      //Dont let this method be called twice
      if (_committing)
        return base.Commit(dataSource, rowNum);
      try
      {
        _committing = true;
        if (!this.InEditMode) return base.Commit(dataSource, rowNum);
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
          // A write failure rolls back the edit and reports the commit as failed.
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
  }
}
