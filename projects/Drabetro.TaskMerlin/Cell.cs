using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

namespace Drabetro.TaskMerlin
{
#region ControlCell   (Base class)
[DoNotObfuscate]
public abstract class ControlCell : DataGridViewTextBoxCell
{
    internal ControlCell() : base()
    {
    }
}
#endregion

#region DGV_ItemCell    (Base class)
// Notes: The "original" field layer/field are what goes into the database, and
//          the "displayed" field layer/field are what the user sees. Typically
//          these are the same thing, but not always. the original field layer/field
//          can have a SQL definition to display.
//          The "VisibleValue" is what's written to the database and will be a string
//          with the value of the icon's cpt's fullname (which may have what it's rooted
//          at appended).
//        Remember that "ReadOnly" means that you can't edit the cell, while WRITABLE means
//          that you can't edit the cell OR write the information (need to be able to do
//          this with versions/Actuals).
//          We ignore WRITABLE on the original field.
//
[DoNotObfuscate]
public abstract class DGV_ItemCell : ControlCell, IDisposable
{
    // Private vars and methods
    //
#pragma warning disable 0169
    protected Control _EditingControl = null;
#pragma warning restore 0169
    /// <summary>
    /// The view is kept after Dispose so that UnloadEventHandlers can still detach from it.
    /// </summary>
    private ItemCptContext View = null;
    protected DBCptLayers DBLayers = null;
    protected ItemFieldCpt FieldCpt = null;

    protected Control EditingControl { get { return _EditingControl; } }
    protected TMItemFieldSettings Field { get { return FieldCpt.DBRow.Data.TMField; } }

    protected ItemCpt CurrentCpt {
        // Yields null when the layers are gone or the view has no cpt in context, so callers must
        // check for null before using it.
        get { return ((DBLayers != null) && View.InContext) ? View.Cpt : null; } }

    // Copied from GridView - just use to determine read-only based on field
    private bool IsWritable { get { return FieldCpt.IsWritable; } }
    /// <summary>
    /// False when no cpt is loaded, so an empty cell is not forced read-only by this check.
    /// </summary>
    private bool IsSystem { get { return (CurrentCpt != null) && CurrentCpt.IsSystem; } }

    protected abstract bool IsDirty { get; }

#region Constructor, Init, Cleanup, and Destroy
    internal DGV_ItemCell(ItemCptContext view, ItemFieldCpt fieldCpt) : base()
    {
        View = view;
        FieldCpt = fieldCpt;
        // The field's layer must be a DBCptLayer, or this cast throws when the cell is built.
        DBLayers = FieldCpt.Layer.DBLayers;

        // The handlers are attached in the constructor, so every cell created must be disposed to
        // detach them; otherwise the view and layers keep calling it.
        LoadEventHandlers();
    }

    // Mono's DataGridViewCell.Dispose() does nothing; disposing through IDisposable detaches on both
    void IDisposable.Dispose() { Dispose(true); }

    protected override void Dispose(Boolean disposing)
    {
        if (disposing)
        {
            // This must run before DBLayers is cleared, because detaching reads DBLayers.
            UnloadEventHandlers();

            _EditingControl = null;
            DBLayers = null;
            FieldCpt = null;
        }
        base.Dispose(disposing);
    }
#endregion

#region Event Handling
    private void LoadEventHandlers()
    {
        View.CptContextualized += View_CptContextualized;
        View.CptDecontextualizing += View_CptDecontextualizing;

        // Item changes only reload the value, while actor and attribute changes also repaint the
        // cell.
        DBLayers.Item.CptRowModified += Item_CptRowModified;
        DBLayers.Actor.CptRowModified += Actor_CptRowModified;
        DBLayers.Attributes.ItemType.CptRowModified += Attribute_CptRowModified;
        DBLayers.Attributes.Context.CptRowModified += Attribute_CptRowModified;
        DBLayers.Attributes.StatusType.CptRowModified += Attribute_CptRowModified;
        DBLayers.Attributes.Priority.CptRowModified += Attribute_CptRowModified;
        DBLayers.Attributes.Impact.CptRowModified += Attribute_CptRowModified;
    }

    private void UnloadEventHandlers()
    {
        View.CptContextualized -= View_CptContextualized;
        View.CptDecontextualizing -= View_CptDecontextualizing;

        DBLayers.Item.CptRowModified -= Item_CptRowModified;
        DBLayers.Actor.CptRowModified -= Actor_CptRowModified;
        DBLayers.Attributes.ItemType.CptRowModified -= Attribute_CptRowModified;
        DBLayers.Attributes.Context.CptRowModified -= Attribute_CptRowModified;
        DBLayers.Attributes.StatusType.CptRowModified -= Attribute_CptRowModified;
        DBLayers.Attributes.Priority.CptRowModified -= Attribute_CptRowModified;
        DBLayers.Attributes.Impact.CptRowModified -= Attribute_CptRowModified;
    }

    private void Item_CptRowModified(Object sender, CptEventArgs e)
    {
        OnCptLoaded();
    }

    private void Actor_CptRowModified(Object sender, CptEventArgs e)
    {
        UpdateCell();
    }

    private void Attribute_CptRowModified(Object sender, CptEventArgs e)
    {
        UpdateCell();
    }


    // Force the cell to recalculate it's value
    //
    private void UpdateCell()
    {
        OnCptLoaded();
        if (DataGridView != null)
        {
            // A cell detached from a grid has no grid to repaint, so only its value is reloaded.
            DataGridView.UpdateCellValue(ColumnIndex, RowIndex);
        }
    }

    public override Boolean ReadOnly
    {
        set
        {
            // Any requested value is widened: a cell stays read-only while the field is not
            // writable or the current cpt is a system cpt, even when false is passed.
            base.ReadOnly = (value || (!IsWritable) || IsSystem);
        }
    }

    private void View_CptContextualized(Object sender, CptEventArgs e)
    {
        // Read-only is cleared before loading so that OnCptLoaded can set it again, for example
        // for system item types.
        ReadOnly = false;
        OnCptLoaded();
    }

    private void View_CptDecontextualizing(Object sender, CptEventArgs e)
    {
        // Subclasses are told first, while the cpt is still in context, then the value is cleared
        // and editing blocked until the next cpt arrives.
        OnCptUnloaded();
        Value = null;
        ReadOnly = true;
    }

    protected virtual void OnCptLoaded()
    {
    }

    protected virtual void OnCptUnloaded()
    {
    }

    protected virtual void OnCptSave()
    {
    }
#endregion

#region Save Support
    // This function will write the cpt (current value of control) to the DB.
    //
    protected void SaveCpt()
    {
        // Can't edit in this context...
        //
        if (ReadOnly) return;

        // Can't save a cpt that's not loaded...
        //
        ItemCpt cpt = CurrentCpt;
        if (cpt == null) return;

        // Can't write if the editing control isn't loaded...
        //
        if (EditingControl == null) return;

        // Don't write if nothing has changed...
        //
        if (!IsDirty) return;

        // Don't save system cpts...
        //
        if (cpt.IsSystem) return;

        // Subclasses copy the edited value into the row before the edit stamp is written and the
        // row is passed to API.Item.Modify.
        OnCptSave();
        cpt.DBRow.BeginEdit();
        // The editor is recorded as the login cpt of the layers that own the saved cpt, not of
        // this cell's layers.
        cpt.DBRow.ModifiedByID = cpt.Layer.DBLayers.LoginCpt.ID;
        cpt.DBRow.DateModified = DateTime.Now;
        API.Item.Modify(cpt, false);
    }
#endregion

#region DataGridView event handlers
    protected override void OnLeave(Int32 rowIndex, Boolean throughMouseClick)
    {
        base.OnLeave(rowIndex, throughMouseClick);
    }

    // Override to hook the editting control's leave event.
    //
    public override void InitializeEditingControl(Int32 rowIndex, Object initialFormattedValue, 
                                                  DataGridViewCellStyle dataGridViewCellStyle)
    {
        // Mono's text box cell puts a text box of its own in place of the grid's editing control,
        // so only cells edited in that text box call it.
        if (EditType == typeof(DataGridViewTextBoxEditingControl))
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        // The grid reuses its editing control, so the reference is taken again every time editing
        // starts.
        _EditingControl = DataGridView.EditingControl;
        _EditingControl.Leave += EditingControl_Leave;
    }

    private void EditingControl_Leave(Object sender, EventArgs e)
    {
        // The handler unhooks itself so that each editing session saves at most once, even though
        // the grid reuses the control.
        if (_EditingControl != null) _EditingControl.Leave -= EditingControl_Leave;

        Boolean changes = false;
        try
        {
            // A failed save is reported as a warning and not rethrown, so leaving the cell always
            // goes on to deselect it.
            SaveCpt();
        }
        catch (Exception ex)
        {
            DBLayers.MsgHandler.Warning("Unable to save Item Preview Details changes.",
                                        "", ex);
        }

        try
        {
            if (changes && (!ReadOnly))  // Reload if changed...
            {
                ReadOnly = true;
                OnCptLoaded();
                ReadOnly = false;
            }

            this.Selected = false;
        }
        catch (Exception ex)
        {
            DBLayers.MsgHandler.Warning("Error leaving Item Preview Details.",
                                        "", ex);
        }
    }
#endregion

#region DataGridView overrides
    public override Object DefaultNewRowValue { get { return null; } }

    protected override void Paint(Graphics graphics, Rectangle clipBounds,
					Rectangle cellBounds, Int32 rowIndex,
					DataGridViewElementStates elementState, Object value,
					Object formattedValue, String errorText, 
					DataGridViewCellStyle cellStyle, 
					DataGridViewAdvancedBorderStyle advancedBorderStyle, 
					DataGridViewPaintParts paintParts)
    {
        base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value,
                    formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
    }
    
    protected override void PaintBorder(Graphics graphics, Rectangle clipBounds, 
                    Rectangle bounds, DataGridViewCellStyle cellStyle, 
                    DataGridViewAdvancedBorderStyle advancedBorderStyle)
    {
        base.PaintBorder(graphics, clipBounds, bounds, cellStyle, advancedBorderStyle);

        // Right and bottom edges are redrawn in the control colour to give the cell its own grid
        // lines.
        using (Pen pen = new Pen(SystemBrushes.Control))
        {
            graphics.DrawLine(pen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
            graphics.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
        }
    }

    public override Object ParseFormattedValue(Object formattedValue, DataGridViewCellStyle cellStyle, 
                                               TypeConverter formattedValueTypeConverter, 
                                               TypeConverter valueTypeConverter)
    {
        // The formatted value is stored unchanged; for combo cells that is the cpt ID returned by
        // the editing control.
        return formattedValue;
    }
#endregion
}
#endregion


#region NoneColumn
class NoneColumn : DataGridViewColumn
{
    internal NoneColumn() : base(new NoneCell())
    {
    }

    public override DataGridViewCell CellTemplate
    {
        get { return base.CellTemplate; }
        set
        {
            // Only NoneCells may serve as the template
            if ((value != null) && !value.GetType().IsAssignableFrom(typeof(NoneCell)))
            {
                throw new InvalidCastException("Must be a None");
            }
            base.CellTemplate = value;
        }
    }
}
#endregion


#region NoneCell
[DoNotObfuscate]
public class NoneCell : DataGridViewCell
{
    public NoneCell() : base()
    {
    }

    protected override void Dispose(Boolean disposing)
    {
        base.Dispose(disposing);
    }

    public override Boolean ReadOnly
    {
        set
        {
            // The requested value is ignored, so a NoneCell is always read-only.
            base.ReadOnly = true;
        }
    }

    #region DataGridViewCell overrides
    public override Type ValueType { get { return typeof(System.String); } }

    protected override void Paint(Graphics graphics, Rectangle clipBounds,
                                  Rectangle cellBounds, Int32 rowIndex,
                                  DataGridViewElementStates elementState, Object value,
                                  Object formattedValue, String errorText,
                                  DataGridViewCellStyle cellStyle,
                                  DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                  DataGridViewPaintParts paintParts)
    {
        // Always render gray
        Style.BackColor = SystemColors.Control;
        // These style values are set on the cell's own Style every time it is painted, so changes
        // made elsewhere do not survive a repaint.
        Style.SelectionForeColor = SystemColors.WindowText;
        Style.SelectionBackColor = SystemColors.Control;
        Style.ForeColor = SystemColors.ControlDark;

        base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value,
                    formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

        // Always render some background as a null-op fill, so we don't get other rendering
        // effects - we force gray again b/c of hohw the rendering works.
        if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
        {
            // Fills after the base paint with the style handed in, covering whatever the base drew
            // inside the cell.
            using (SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor))
            {
                graphics.FillRectangle(cellBackground, cellBounds);
            }
        }
    }

    protected override void PaintBorder(Graphics graphics, Rectangle clipBounds,
                                        Rectangle bounds, DataGridViewCellStyle cellStyle,
                                        DataGridViewAdvancedBorderStyle advancedBorderStyle)
    {
        base.PaintBorder(graphics, clipBounds, bounds, cellStyle, advancedBorderStyle);

        using (Pen pen = new Pen(SystemBrushes.Control))
        {
            graphics.DrawLine(pen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
            graphics.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
        }
    }
    #endregion
}
#endregion
}
