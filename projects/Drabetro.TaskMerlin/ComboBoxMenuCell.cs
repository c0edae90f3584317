using System;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin
{
#region ComboBoxMenuCell
public class ComboBoxMenuCell : DGV_ItemCell
{
    // Private members
    //
    private DBCptLayer Layer = null;

    protected ComboBoxMenuEditingControl EditingControl
    {
        get { return _EditingControl as ComboBoxMenuEditingControl; }
    }

    public ComboBoxMenuCell(ItemCptContext view, ItemFieldCpt fieldCpt)
                            : base(view, fieldCpt)
    {
        // Only these seven fields are supported; any other field throws while the cell is being
        // constructed.
        switch (FieldCpt.ID)
        {
            // Item attributes (attribute layer)
            case Columns.ItemColumn.ItemTypeName:
            case Columns.ItemColumn.Context:
            case Columns.ItemColumn.Status:
            case Columns.ItemColumn.Impact:
            case Columns.ItemColumn.Priority:

                Layer = DBLayers.Attributes.GetLayer(fieldCpt);
                break;

            // Actor attributes (actor layer - based on Select Filter)
            case Columns.ItemColumn.AssignedTo:
            case Columns.ItemColumn.OwnedBy:
            case Columns.ItemColumn.Contact:

                Layer = DBLayers.Actor;
                break;

            default: throw new Exception("Invalid type");
        }
    }

    protected override void Dispose(Boolean disposing)
    {
        base.Dispose(disposing);
    }

    protected override void OnCptLoaded()
    {
        base.OnCptLoaded();

        // If there is no cpt, return the not found item (-1)
        //
        if (CurrentCpt == null)
        {
            // -1 stands for no item; Paint still draws the background and border for it but no
            // icon or name.
            Value = -1;
            return;
        }

        // Get the status type, impact type, object type, priority type
        //
        ItemCellDetails details = new ItemCellDetails(CurrentCpt, FieldCpt);
        if (FieldCpt.ID == Columns.ItemColumn.ItemTypeName)
        {
            // A system item's type is locked, though the ReadOnly setter can still keep the cell
            // locked for other reasons.
            ReadOnly = details.Cpt.IsSystem;
        }

        Value = details.Cpt.DBRow.DSRow[FieldCpt.OriginFieldCpt.MappingName];
    }

    protected override void OnCptSave()
    {
        base.OnCptSave();

        if (EditingControl.SelectedItem == null) return;

        // Each menu item's Tag is expected to hold a DBCpt; its ID is written into the row as the
        // new value.
        DBCpt cpt = (DBCpt)EditingControl.SelectedItem.Tag;
        int id = cpt.ID;
        CurrentCpt.DBRow.DSRow[FieldCpt.OriginFieldCpt.MappingName] = id;
    }

    protected override Boolean IsDirty
    {
        get 
        {
            // If nothing has changed, don't save
            //
            if (EditingControl.SelectedItem == null) return false;

            DBCpt cpt = (DBCpt)EditingControl.SelectedItem.Tag;
            int id = cpt.ID;
            // The stored value is cast to int, so a null or DBNull in that column throws here.
            return !((int)CurrentCpt.DBRow.DSRow[FieldCpt.OriginFieldCpt.MappingName] == id);
        }
    }

    // Load menu - called by DataGridView whenever cell is to be edited (EditingControl has focus)
    //
    public override void InitializeEditingControl(Int32 rowIndex, Object initialFormattedValue,
                                                  DataGridViewCellStyle dataGridViewCellStyle)
    {
        base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        // Without a cpt the menu is not built, so the editor stays empty.
        if (CurrentCpt == null) return;   // Value gets hidden

        // First, create the menu for the layer
        //
        CreateMenu(Layer, EditingControl);

        // Select the item specified in the menu - reflect the column's cpt
        //
        SelectMenuItem(EditingControl, CurrentCpt);
    }

#region Create and Initialize Menu
    // Create a menu for the layer, using the display style specified for the column.
    //
    private void CreateMenu(DBCptLayer layer, ComboBoxMenu cbMenu)
    {
        Boolean ShowVClasses = true;
        Boolean ShowOrigation = true;
        Boolean LimitRadialType = false;

        Utils.DisplayStyle Style = Field.DisplayStyle;

        if (layer is AttributeCptLayer)
        {
            AttributeCptLayer al = layer as AttributeCptLayer;
            Boolean RadioOnly = false;
            Cpts.Attribute.Control.PopulateComboBoxMenu(al, cbMenu, ShowVClasses, ShowOrigation,
                                           LimitRadialType, Style, RadioOnly);
            return;
        }

        // Actor menu...
        //
        // Use the allocation tree matching the field to specify which actors to show
        // in the drop down menu
        //
        string pre = "+(";  // Start with allocations
        // Each actor field picks its own allocation tree, so the filter becomes "+(" followed by
        // that tree and ")".
        if (Field.NameFieldID == Columns.ItemColumn.OwnedBy) pre += layer.DBLayers.Actor.CanOwnByTree;
        if (Field.NameFieldID == Columns.ItemColumn.AssignedTo) pre += layer.DBLayers.Actor.CanAssignToTree;
        if (Field.NameFieldID == Columns.ItemColumn.Contact) pre += layer.DBLayers.Actor.CanContactTree;
        pre += ")";

        Boolean RadioOnly2 = false;
        Cpts.Control.PopulateComboBoxMenu(layer.DBLayers.Actor, cbMenu, ShowVClasses, ShowOrigation,
                                          LimitRadialType, Style, RadioOnly2, pre);
    }

    private void SelectMenuItem(ComboBoxMenu cbMenu, ItemCpt cpt)
    {
        int id = (int)cpt.DBRow.DSRow[FieldCpt.OriginFieldCpt.MappingName];

        DBCpt type = Layer.FindCptByID(id);
        // Leaves the menu unselected when the stored ID matches no cpt, such as after that
        // attribute was deleted.
        if (type == null) return;     // In case custom attribute deleted without changing cell ref

        Cpts.Control.SelectComboBoxMenuCpt(cbMenu, type);
    }
    #endregion

    // Control to edit in cell
    //
    public override Type EditType { get { return typeof(ComboBoxMenuEditingControl); } }

    // Save value as data type
    //
    public override Type ValueType { get { return typeof(System.Int32); } }

    // Draw the Cpt's icon and name
    //
    // Notes: May call Paint() multiple times - once for on-screen, and other times to
    //        calculate column bounds.
    //
    protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds,
                          Int32 rowIndex, DataGridViewElementStates elementState, Object value,
                          Object formattedValue, String errorText, DataGridViewCellStyle cellStyle,
                          DataGridViewAdvancedBorderStyle advancedBorderStyle,
                          DataGridViewPaintParts paintParts)
    {
        // With no formatted text the base draws only fill and border, and the icon and name are
        // drawn below.
        formattedValue = null;      // Force to draw cell colors (border, fill) ourselves
        base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, 
                    formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

        // If there's no item associated with this position, display ""
        if ((value == null) || value.GetType() != typeof(int)) return;

        int id = (int)value;
        DBCpt cpt = Layer.FindCptByID(id);
        if (cpt == null) return;     // In case attribute deleted without changing cell ref

        Rectangle rect = cellBounds;
        rect.Height -= 2;

        int x = rect.X + 2;
        int y = rect.Y + 2;

        // Pad area to contain icon
        x += 17;

        // Draw the text
        using (SolidBrush brush = new SolidBrush((Selected) ? cellStyle.SelectionForeColor : cellStyle.ForeColor))
        {
            graphics.DrawString(cpt.Name, cellStyle.Font, brush, x, y);
        }

        // Draw the icon
        graphics.DrawImage(cpt.ImageCopy, (rect.X) + 1, rect.Y, 16, 16);
    }
}
#endregion
}
