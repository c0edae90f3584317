/*
 * Static entry points that change task items in an ItemCptLayer: they write fields, toggle flag
 * bits, shift dates, and create, move and delete items. Field writers check the field's write
 * permission and stage the value on the item's data row after BeginEdit. They then stamp who made
 * the change and when, and pass the item to Modify. Modify hands the row to the layer and, when
 * that throws, recovers through the layer's exception handler. The CptList overloads apply the
 * single-item version to each entry in turn, so an exception from one item stops the loop for the
 * rest. Permanent deletions unbind relations around the layer's destroy calls and rebind
 * afterwards.
 */
using System;
using System.Windows.Forms;

using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin.API
{
    public class Item
    {
        /// <summary>
        /// Reloads all layers through DBCptLayers.Reload, passing null as its only argument.
        /// </summary>
        public static void Reload(DBCptLayers dbLayers)
        {
            dbLayers.Reload(null);
        }

        /// <summary>
        /// A write to a field whose permission is not writable is skipped silently, with no
        /// exception, so callers cannot tell a skipped write from a done one.
        /// </summary>
        public static void SetField(ItemCpt cpt, ItemFieldCpt fieldCpt, object value, int modifiedByID)
        {
            if (!fieldCpt.PermissionFieldCpt.IsWritable)
            {
                return;
            }

            SetLiteralField(cpt, fieldCpt, value, modifiedByID);
        }

        /// <summary>
        /// Shared writer behind SetField and SetFlagField; it does no permission check of its own,
        /// so callers must do that first. Changing the item type is refused when the item's current
        /// type is a system type, and that return comes before BeginEdit, so nothing is staged,
        /// stamped or modified.
        /// </summary>
        static void SetLiteralField(
            ItemCpt cpt,
            ItemFieldCpt fieldCpt,
            object value,
            int modifiedByID)
        {
            if (fieldCpt.OriginFieldCpt.ID == ItemColumn.ItemTypeID)
            {
                if (cpt.ItemTypeCpt.DBRow.Flags_System)
                {
                    return;
                }
            }

            // The edit is opened on the row before any value is assigned, and the change is then
            // passed on through Modify below.
            cpt.DBRow.BeginEdit();
            // A completion date also records the folder the item was completed in. Clearing it
            // resets the date to Time.MaxDate and the folder to -1.
            if (fieldCpt.OriginFieldCpt.ID == ItemColumn.DateCompleted
                || fieldCpt.OriginFieldCpt.ID == ItemColumn.ShortDateCompleted)
            {
                if (value != DBNull.Value)
                {
                    cpt.DBRow.Data.Item.DateCompleted = (DateTime)value;
                    // The folder recorded is the item's parent at the moment the completion date
                    // is set.
                    cpt.DBRow.Data.Item.CompletedFolderID = cpt.DBRow.ParentID;
                }
                else
                {
                    cpt.DBRow.Data.Item.DateCompleted = Time.MaxDate;
                    cpt.DBRow.Data.Item.CompletedFolderID = -1;
                }
                // Completion values go through the row's Data object and its Write call rather
                // than straight into DSRow like every other field.
                cpt.DBRow.Data.Write();
            }
            else
            {
                // The column is keyed by the origin field's MappingName, not by the field object
                // passed in.
                cpt.DBRow.DSRow[fieldCpt.OriginFieldCpt.MappingName] = value;
            }
            // Each write that gets this far stamps the modifying actor and the local time before
            // Modify passes the row on.
            cpt.DBRow.ModifiedByID = modifiedByID;
            cpt.DBRow.DateModified = System.DateTime.Now;
            Modify(cpt);
        }

        /// <summary>
        /// Sets an item's status by writing the status attribute's ID into its StatusID field
        /// through SetField, so the usual permission check applies.
        /// </summary>
        public static void Check(ItemCpt cpt, AttributeCpt statusCpt, int modifiedByID)
        {
            SetField(cpt, cpt.Cells.StatusID.FieldCpt, statusCpt.ID, modifiedByID);
        }

        public static void Check(CptList cpts, AttributeCpt statusCpt, int modifiedByID)
        {
            foreach (ItemCpt cpt in cpts)
            {
                Check(cpt, statusCpt, modifiedByID);
            }
        }

        public static void SetField(CptList cpts, ItemFieldCpt fieldCpt, object value, int modifiedByID)
        {
            foreach (ItemCpt cpt in cpts)
            {
                SetField(cpt, fieldCpt, value, modifiedByID);
            }
        }

        /// <summary>
        /// Sets or clears one bit in the item's Flags column and writes the whole new integer.
        /// Example: stored flags 6 with flag 4 give 6 | 4 = 6 when setting, and 6 &amp; (255 - 4) =
        /// 6 &amp; 251 = 2 when clearing. Permission is checked on the field passed in, but the
        /// value is written through the item's own Flags field.
        /// </summary>
        internal static void SetFlagField(ItemCpt cpt, ItemFieldCpt fieldCpt, DBItemRow.FlagFields flag, bool value, int modifiedByID)
        {
            string columnMappingName = fieldCpt.Layer.InvariantCpts.Flags.MappingName;
            object newValue;
            if (value)
            {
                newValue = Convert.ToInt32(cpt.DBRow.DSRow[columnMappingName]) | (int)flag;
            }
            else
            {
                newValue = Convert.ToInt32(cpt.DBRow.DSRow[columnMappingName]) & (255 - (int)flag);
            }
            if (!fieldCpt.PermissionFieldCpt.IsWritable)
            {
                return;
            }
            SetLiteralField(cpt, cpt.Cells.Flags.FieldCpt, newValue, modifiedByID);
        }

        public static void SetFlagField(CptList cpts, ItemFieldCpt fieldCpt, DBItemRow.FlagFields flag, bool value, int modifiedByID)
        {

            foreach (ItemCpt cpt in cpts)
            {
                SetFlagField(cpt, fieldCpt, flag, value, modifiedByID);
            }
        }

        /// <summary>
        /// True is written to every item; false is written only to items without children, so an
        /// item that still holds children keeps its folder value.
        /// </summary>
        public static void SetFolderField(CptList cpts, ItemFieldCpt fieldCpt, bool value, int modifiedByID)
        {
            foreach (ItemCpt cpt in cpts)
            {
                if (value || !cpt.HasChildren)
                {
                    SetField(cpt, fieldCpt, value, modifiedByID);
                }
            }
        }

        /// <summary>
        /// Moves a stored date by a whole number of days; negative values move it earlier, so -3
        /// gives the date three days before. Shifting a completion date also records the item's
        /// current parent as the completed folder, as SetLiteralField does.
        /// </summary>
        public static void ShiftDateField(ItemCpt cpt, ItemFieldCpt fieldCpt, int value, int modifiedByID)
        {
            if (!fieldCpt.PermissionFieldCpt.IsWritable)
            {
                return;
            }
            cpt.DBRow.BeginEdit();
            object dataValue = cpt.DBRow.DSRow[fieldCpt.OriginFieldCpt.MappingName];

            // An empty date has nothing to shift: the method returns before stamping the row or
            // calling Modify.
            if (dataValue == DBNull.Value)
            {
                return;
            }

            DateTime newValue = ((DateTime)dataValue).AddDays(value);

            if (fieldCpt.OriginFieldCpt.ID == ItemColumn.DateCompleted
                || fieldCpt.OriginFieldCpt.ID == ItemColumn.ShortDateCompleted)
            {
                cpt.DBRow.Data.Item.DateCompleted = newValue;
                cpt.DBRow.Data.Item.CompletedFolderID = cpt.DBRow.ParentID;
                cpt.DBRow.Data.Write();
            }
            else
            {
                cpt.DBRow.DSRow[fieldCpt.OriginFieldCpt.MappingName] = newValue;
            }

            cpt.DBRow.ModifiedByID = modifiedByID;
            cpt.DBRow.DateModified = System.DateTime.Now;
            Modify(cpt);
        }

        public static void ShiftDateField(CptList cpts, ItemFieldCpt fieldCpt, int value, int modifiedByID)
        {
            foreach (ItemCpt cpt in cpts)
            {
                ShiftDateField(cpt, fieldCpt, value, modifiedByID);
            }
        }

        public static ClipItem CreateClip(ItemCptLayer layer, AttributeCpt itemTypeCpt, ItemCpt parentCpt)
        {
            return layer.CreateClip(itemTypeCpt.ID, parentCpt);
        }

        public static ClipItem CreateClip(ItemCptLayer layer, ItemCpt cpt)
        {
            return layer.CreateClip(cpt);
        }

        public static ItemCpt Load(ItemCptLayer layer, ItemCpt parentCpt, ClipItem clip)
        {
            return layer.LoadComponent(parentCpt, clip);
        }

        public static void Unload(ItemCptLayer layer, ItemCpt cpt)
        {
            layer.UnloadComponent(cpt);
        }

        public static ItemCpt Create(ItemCptLayer layer, ItemCpt parentCpt, ClipItem clip)
        {
            return layer.CreateComponent(parentCpt, clip);
        }

        /// <summary>
        /// Builds a clip of the given type under the parent, sets the parent ID and summary on it,
        /// then creates the item from that clip.
        /// </summary>
        public static ItemCpt Create(ItemCptLayer layer, ItemCpt parentCpt, AttributeCpt itemTypeCpt, string summary)
        {
            ClipItem clip = layer.CreateClip(itemTypeCpt.ID, parentCpt);
            clip.ParentItemID = parentCpt.ID;
            clip.Summary = summary;
            return Create(layer, parentCpt, clip);
        }

        /// <summary>
        /// Creates the item in the layer's inbox with the default item type.
        /// </summary>
        public static ItemCpt Create(ItemCptLayer layer, string summary)
        {
            return Create(layer, layer.InvariantCpts.InboxCpt, layer.DBLayers.Attributes.ItemType.DefaultCpt, summary);

        }

        public static ItemCpt Modify(ItemCpt cpt)
        {
            return Modify(cpt, true);
        }

        /// <summary>
        /// Throws if cpt is null. On ItemCptRowException, reloadOnError is passed to the layer's
        /// handler through the exception. If the handler returns no item, a general exception
        /// replaces the original one. The returned item can be the handler's result rather than the
        /// one passed in.
        /// </summary>
        public static ItemCpt Modify(ItemCpt cpt, bool reloadOnError)
        {
            if (cpt == null)
            {
                throw new Exception("Modify: No source item has been specified");
            }

            DBCptLayers dbData = cpt.Layer.DBLayers;

            ItemCptLayer layer = cpt.Layer;
            ItemCpt modifiedCpt = null;
            try
            {
                modifiedCpt = layer.ModifyComponentRow(cpt);
            }
            catch (ItemCptRowException ex)
            {
                ex.ReloadOnError = reloadOnError;
                modifiedCpt = layer.HandleCptRowException(ex);
                if (modifiedCpt == null)
                {
                    throw new Exception("Modify: Item could not be modified");
                }
            }
            return modifiedCpt;

        }

        /// <summary>
        /// Passes -1 as the child index when no position is given.
        /// </summary>
        public static void Move(ItemCpt srcCpt, ItemCpt destParentCpt)
        {
            Move(srcCpt, destParentCpt, -1);
        }

        public static void Move(ItemCpt srcCpt, ItemCpt destParentCpt, int destChildIndex)
        {
            CptAPI.Move(srcCpt, destParentCpt, destChildIndex);
        }

        /// <summary>
        /// Deleting to the bin is only a move under the layer's bin item; nothing is destroyed.
        /// </summary>
        public static void DeleteToBin(ItemCpt cpt)
        {
            if (cpt == null)
            {
                throw new Exception("Delete to Bin: No item has been specified");
            }
            Move(cpt, cpt.Layer.InvariantCpts.BinCpt);
        }

        public static void DeletePermanently(ItemCpt cpt)
        {
            if (cpt == null)
            {
                throw new Exception("Delete Permanently: No item has been specified");
            }
            DBCptLayers dbData = cpt.Layer.DBLayers;
            // Relations are unbound only when the item has children, and rebound in the finally
            // block, so a destroy that throws still restores the binding.
            bool hasChildren = cpt.HasChildren;
            if (hasChildren)
            {
                dbData.UnBind(BindLevel.Relations);
            }
            try
            {
                cpt.Layer.DestroyComponent(cpt);
            }
            finally
            {
                if (hasChildren)
                {
                    dbData.Bind();
                }
            }
        }

        /// <summary>
        /// Unlike DeletePermanently, relations are unbound whatever the child count, even when
        /// ChildList is empty.
        /// </summary>
        public static void DeleteChildrenPermanently(ItemCpt cpt)
        {
            if (cpt == null)
            {
                throw new Exception("Delete Children Permanently: No item has been specified");
            }
            DBCptLayers dbData = cpt.Layer.DBLayers;
            dbData.UnBind(BindLevel.Relations);
            try
            {
                cpt.Layer.DestroyChildComponents(cpt.ChildList);
            }
            finally
            {
                dbData.Bind();
            }
        }

    }
}
