/*
 * Represents one item row as a node in the item tree, holding its cell values and resolving actor,
 * attribute and linked-item references by looking up the IDs stored in its cells. The constructor
 * captures several related records into Last and Cached fields, and Dispose clears them and
 * disposes the cells. Tree-wide results such as accessibility, folder counts, time, EVM and
 * progress totals come from recursing over ChildList or walking up Parent. Many calculations are
 * delegated to static helpers under Cpts.Item, which receive this node.
 */
using System;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Attributes;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// A class for representing all the cells (columns) of an item with a reference to the item's CptLayer
    /// </summary>
    public class ItemCpt : DBCpt
	{
        public bool IsSystem;
        public ItemCptCells Cells;
        /// <summary>
        /// These Last and Cached fields are set once in the constructor, and nothing in this class
        /// updates them afterwards, so they keep the values from construction unless other code
        /// assigns them.
        /// </summary>
        public ActorCpt LastOwnedByCpt;
        public ActorCpt LastAssignedToCpt;
        internal AttributeCpt CachedItemTypeCpt;
        internal AttributeCpt CachedStatusTypeCpt;
        internal AttributeCpt CachedPriorityCpt;
        internal DateTime? CachedDateDue = null;

        internal ItemCpt(ItemCptLayer layer, ItemCpt parentCpt, DBItemRow dbRow) : base(layer, parentCpt,  dbRow)
		{
            // Cells must be created first: every lookup that follows reads an ID from Cells and
            // would fail on a null reference if moved above this line.
            Cells = new ItemCptCells(layer.Field.InvariantCpts, this);
            LastOwnedByCpt = OwnedByCpt;
            LastAssignedToCpt = AssignedToCpt;
            CachedStatusTypeCpt = StatusTypeCpt;
            CachedPriorityCpt = PriorityCpt;
            // The due date is taken from the row directly, not resolved through the cells like the
            // other cached values.
            CachedDateDue = dbRow.DateDue;
            CachedItemTypeCpt = ItemTypeCpt;
        }

        protected override void Dispose(bool disposing)
        {
            // References are released and the cells disposed only on an explicit dispose; the base
            // class is disposed last in both cases.
            if (disposing)
            {
                LastOwnedByCpt = null;
                LastAssignedToCpt = null;
                CachedStatusTypeCpt = null;
                CachedPriorityCpt = null;
                CachedDateDue = null;
                CachedItemTypeCpt = null;
                Cells.Dispose();
                Cells = null;
            }

            base.Dispose(disposing);
        }
        protected override void OnThrowCptRowException(string message)
        {
            // The base class's row errors surface as an item-specific exception that carries this
            // item.
            throw new ItemCptRowException(this, message);
        }

        internal object Cell(ItemFieldCpt fieldCpt)
        {
            return Cells.Cell(fieldCpt);
        }
        public ItemCptLayer Layer
        {
            get{return (ItemCptLayer)_Layer;}
        }
        public ItemCpt Parent
        {
            get { return (ItemCpt)_Parent; }
        }
        public DBItemRow DBRow
        {
            get { return (DBItemRow)_DBRow; }
        }

        internal string ItemColumnName(Drabetro.TaskMerlin.Columns.ItemColumn itemColumn)
        {
            return Drabetro.TaskMerlin.Columns.ItemColumns.Name(itemColumn);
        }
        /// <summary>
        /// Returns the itemFilter for the child items of this item
        /// </summary>
        public override string RowFilter
        {
            get
            {
                // Column names come from ItemColumns, so the filter follows the table's actual
                // column names.
                string idName = ItemColumnName(Drabetro.TaskMerlin.Columns.ItemColumn.ItemID);
                string parentIDName = ItemColumnName(Drabetro.TaskMerlin.Columns.ItemColumn.ParentItemID);
                string queryString = string.Empty;

                if (this.IsRoot)
                {
                    // For the root the extra clause keeps a row that is its own parent out of its
                    // own children; for example, with ID 1 the filter is "<parent> = 1 AND <id> <>
                    // <parent>".
                    queryString = parentIDName + " = " + ID.ToString() + " AND " + idName + " <> " + parentIDName;
                }
                else
                {
                    queryString = parentIDName + " = " + ID.ToString();
                }

                // The login actor's permission filter is joined on, and the joined query is then
                // passed through ProcessFilter with the login actor.
                queryString = JoinQueries(queryString, Layer.DBLayers.LoginCpt.PermissionCpt.RowFilter);

                queryString = Cpts.Filter.Utils.ProcessFilter(queryString, Layer.DBLayers.LoginCpt);

                return queryString;
            }
        }
        private ActorCpt LoginActor
        {
            // Get the login actor
            get
            {
                // Every member that needs the login actor, including PermissionCpt, reminders and
                // colors, throws here when no login actor is set.
                if (Layer.DBLayers.LoginCpt == null)
                {
                    throw new Exception("User not defined");
                }
                else
                {
                    return Layer.DBLayers.LoginCpt;
                }
            }
        }
        private PermissionCpt PermissionCpt
        {
            get
            {
                return LoginActor.PermissionCpt;
            }
        }
        public ActorCpt AssignedToCpt
        {
            // Each actor property looks up the ID currently held in its cell, so it reflects edits
            // made to the cell rather than the value cached at construction.
            get { return Layer.DBLayers.Actor.FindCptByID(Cells.AssignedToID.Value); ; }
        }
        public ActorCpt OwnedByCpt
        {
            get { return Layer.DBLayers.Actor.FindCptByID(Cells.OwnedByID.Value); ; }
        }
        public ActorCpt ContactCpt
        {
            get { return Layer.DBLayers.Actor.FindCptByID(Cells.ContactID.Value); ; }
        }
        public ActorCpt CreatedByCpt
        {
            get { return Layer.DBLayers.Actor.FindCptByID(Cells.CreatedByID.Value); ; }
        }
        public ActorCpt ModifiedByCpt
        {
            get { return Layer.DBLayers.Actor.FindCptByID(Cells.ModifiedByID.Value); ; }
        }

        internal ActorCpt ActorCptForField(ItemFieldCpt fieldCpt)
        {
            // The switch uses the origin field's ID, so a field derived from one of these columns
            // resolves to the same actor; any other column yields null.
            switch (fieldCpt.OriginFieldCpt.ID)
            {
                case Drabetro.TaskMerlin.Columns.ItemColumn.AssignedToID:
                    return AssignedToCpt;
                case Drabetro.TaskMerlin.Columns.ItemColumn.OwnedByID:
                    return OwnedByCpt;
                case Drabetro.TaskMerlin.Columns.ItemColumn.ContactID:
                    return ContactCpt;
                case Drabetro.TaskMerlin.Columns.ItemColumn.CreatedByID:
                    return CreatedByCpt;
                case Drabetro.TaskMerlin.Columns.ItemColumn.ModifiedByID:
                    return ModifiedByCpt;
                default:
                    return null;
            }
        }

        public AttributeCpt ItemTypeCpt
        {
            get { return Layer.DBLayers.Attributes.ItemType.FindCptByID(Cells.ItemTypeID.Value); }
        }
        public AttributeCpt ContextCpt
        {
            get { return Layer.DBLayers.Attributes.Context.FindCptByID(Cells.ContextID.Value); }
        }
        public AttributeCpt StatusTypeCpt
        {
            get { return Layer.DBLayers.Attributes.StatusType.FindCptByID(Cells.StatusID.Value); }
        }
        public AttributeCpt PriorityCpt
        {
            get { return Layer.DBLayers.Attributes.Priority.FindCptByID(Cells.PriorityID.Value); }
        }
        public AttributeCpt ImpactCpt
        {
            get { return Layer.DBLayers.Attributes.Impact.FindCptByID(Cells.ImpactID.Value); }
        }
        internal AttributeCpt AttributeCptForField(ItemFieldCpt fieldCpt)
        {
            // Same mapping as ActorCptForField but for attribute columns; for example, a field
            // whose origin is PriorityID returns PriorityCpt, and a non-attribute column returns
            // null.
            switch (fieldCpt.OriginFieldCpt.ID)
            {
                case Drabetro.TaskMerlin.Columns.ItemColumn.ItemTypeID:
                    return ItemTypeCpt;
                case Drabetro.TaskMerlin.Columns.ItemColumn.ContextID:
                    return ContextCpt;
                case Drabetro.TaskMerlin.Columns.ItemColumn.StatusID:
                    return StatusTypeCpt;
                case Drabetro.TaskMerlin.Columns.ItemColumn.PriorityID:
                    return PriorityCpt;
                case Drabetro.TaskMerlin.Columns.ItemColumn.ImpactID:
                    return ImpactCpt;
                default:
                    return null;
            }
        }
        public ItemCpt LinkedToItemCpt
        {
            get { return Layer.DBTable.FindCpt(Cells.LinkedToItemID.Value); }
        }
        public ItemCpt OwnerItemCpt
        {
            get { return Layer.DBTable.FindCpt(Cells.OwnerItemID.Value); }
        }
        protected override bool IsShown
        {
            get
            {
                // An item passes this test when the folder view shows all items or the item is
                // itself a folder. For example, a plain item with ShowItemsInFolderView off is
                // hidden regardless of its status.
                if (LoginActor.Settings.ShowItemsInFolderView || Cells.Folder.Value)
                {
                    // The status record is read only when checked items are hidden; a
                    // closed-status item is then hidden.
                    if (LoginActor.Settings.ShowCheckedItemsInFolderView || !StatusTypeCpt.DBRow.Flags_Closed)
                    {
                        return IsAccessible;
                    }
                }

                return false;
            }
        }
        // Whether this item is a permitted node in the current permissions tree
        public bool IsAccessible  
        {
            get
            {
                // Check if this is a permitted node
                DBCptLayers dBLayers = Layer.DBLayers;

                // With permissions disabled every item is accessible. Otherwise a missing
                // permission record throws, and AllItems grants access to everything.
                if (!dBLayers.DBSettings.Permissions.Enabled)
                {
                    return true;
                }
                else
                {
                    PermissionCpt permissionCpt = this.PermissionCpt;

                    if (permissionCpt == null)
                    {
                        throw new Exception("Invalid permission settings found for user \"" + this.LoginActor.Name + "\"");
                    }

                    if (permissionCpt.DBRow.Data.TMPermissions.AllItems)
                    {
                        return true;
                    }
                    else
                    {
                        // Folders are tested against the excluded-items tree; items that are not
                        // folders take their parent's result. The walk goes up until the root or
                        // the first excluded folder, so an item under an excluded folder is
                        // inaccessible even though the item itself is not listed.
                        if (this.DBRow.Folder)
                        {
                            bool isExcludedFolder = Layer.IsInTree(permissionCpt.DBRow.Data.TMPermissions.ExcludedItems, ID);
                            if (IsRoot)
                            {
                                return !isExcludedFolder;
                            }
                            else if (isExcludedFolder)
                            {
                                return false;
                            }
                            else
                            {
                                return Parent.IsAccessible;
                            }
                        }
                        else
                        {
                            return Parent.IsAccessible;
                        }
                    }
                }
            }
        }
        public bool IsStartEndCalendarItem
        {
            get
            {
                // Both a start and an end date are required; either one alone does not make this a
                // start-end calendar item.
                return DBRow.DateStart != null && DBRow.DateEnd != null;
            }
        }
        public bool DueToRecur()
        {
            return Cpts.Item.Recurrence.DueToRecur(this);
        }
        public bool DueToRepeat()
        {
            return Cpts.Item.Repeat.DueToRepeat(this);
        }

        public bool SetReminderEvent(DateTime instant)
        {
           // Without an actor argument the reminder is set for the login actor.
           return SetReminderEvent(instant, LoginActor);
        }
        public bool SetReminderEvent(DateTime instant, ActorCpt actorCpt)
        {
            // The login actor's ID is always passed as the final argument, even when the reminder
            // is saved for another actor, along with the host ID.
            return Layer.DBLayers.Database.Tables.Event.SaveReminder(actorCpt.ID, ID, instant, Layer.DBLayers.HostCpt.ID, LoginActor.ID);
        }
        public bool ClearReminderEvent()
        {
             // Clears the login actor's reminder; like SetReminderEvent, the other overload still
             // passes the login actor's ID.
             return ClearReminderEvent(LoginActor);
       }

        public bool ClearReminderEvent(ActorCpt actorCpt)
        {
            return Layer.DBLayers.Database.Tables.Event.DeleteReminder(actorCpt.ID, ID, Layer.DBLayers.HostCpt.ID, LoginActor.ID);
        }

        /**********************************************************************************/
        // OwnerItemID calculation   
        public int CalculateOwnerItemID()
        {
            return Cpts.Item.IsOwnerItem.CalculateOwnerItemID(this);
        }
        public void SetChildOwnerItemIDs()
        {
            Cpts.Item.IsOwnerItem.SetChildOwnerItemIDs(this);
        }
        /**********************************************************************************/
        // Item colors

        private int DefaultForegroundColor { get { return LoginActor.Settings.ItemGridFontAndColor.ForegroundColor; } }
        private int DefaultBackgroundColor { get { return LoginActor.Settings.ItemGridFontAndColor.BackgroundColor; } }

        internal int GetForegroundColor()
        {
            // The boolean chooses foreground (true) or background (false), and the login actor's
            // item-grid color is passed as the fallback.
            return Cpts.Item.Color.ResolveInheritedColor(this, true, DefaultForegroundColor);
        }
        internal int GetBackgroundColor()
        {
            return Cpts.Item.Color.ResolveInheritedColor(this, false, DefaultBackgroundColor);
        }
        internal int GetForegroundColorFromTree()
        {
            // Same choice of foreground or background and the same fallback as the inherited pair
            // above, but resolved through ResolveItemColor.
            return Cpts.Item.Color.ResolveItemColor(this, true, DefaultForegroundColor);
        }
        internal int GetBackgroundColorFromTree()
        {
            return Cpts.Item.Color.ResolveItemColor(this, false, DefaultBackgroundColor);
        }
        internal void SetColors(int defaultItemForeColor, int defaultItemBackColor)
        {
            // The caller provides the default colors here rather than taking them from the login
            // actor's settings.
            Cpts.Item.Color.PropagateDisplayedColors(this, defaultItemForeColor, defaultItemBackColor);
        }
        /**********************************************************************************/
        public void CalculateColumns(Calculation calculation)
        {
            Cpts.Item.ItemColumnCalculator.CalculateColumns(this, calculation);
        }      
        public void CalculateReminderForCptOnly()
        {
            Cpts.Item.Reminder.CalculateReminderForCptOnly(LoginActor, this);
        }
        public void CalculateRecurrenceColumnForCptOnly()
        {
            Cpts.Item.Recurrence.CalculateRecurrenceColumnForCptOnly(this);
        }
        internal void ApplyCompletion()
        {
            Cpts.Item.Completion.ApplyCompletion(this);
        }
        public void CalculateRepeatColumnForCptOnly()
        {
            Cpts.Item.Repeat.CalculateRepeatColumnForCptOnly(this);
        }

        public void CalculateTreeOrderColumnForCptOnly()
        {
            string indexFormat = "000";

            // Tree order is built from the parent's stored tree order. A parent with empty order
            // gives "001"; otherwise, for a parent "001" and a child whose ChildIndex is 2, the
            // result is "001.003". The "000" format pads to at least three digits.
            string treeOrder = Parent.DBRow.TreeOrder;

            if (treeOrder == string.Empty)
            {
                treeOrder = (1).ToString(indexFormat);
            }
            else
            {
                treeOrder = treeOrder + "." + (Parent.ChildIndex(this) + 1).ToString(indexFormat);
            }

            this.DBRow.TreeOrder = treeOrder;
        }
        internal int NumberOfDescendentFolders
        {
            get
            {
                // Counts folders among all descendants at any depth; this item itself is not
                // counted.
                int descendentFolders = 0;

                foreach (ItemCpt cpt in ChildList)
                {
                    if (cpt.DBRow.Folder) { descendentFolders++; }

                    descendentFolders += cpt.NumberOfDescendentFolders;
                }
                return descendentFolders;
            }
        }
        public int NumberOfAccessibleDescendentFolders
        {
            get
            {
                int descendentFolders = 0;

                foreach (ItemCpt cpt in ChildList)
                {
                    // Only accessible folders are counted, but the recursion still descends into
                    // inaccessible folders and counts accessible folders beneath them.
                    if (cpt.DBRow.Folder && cpt.IsAccessible) { descendentFolders++; }

                    descendentFolders += cpt.NumberOfAccessibleDescendentFolders;
                }
                return descendentFolders;
            }
        }
        public double GetFullTime(Drabetro.TaskMerlin.Columns.ItemColumn timeField, Drabetro.TaskMerlin.Columns.ItemColumn unitsField)
        {
            DBCptLayers dBLayers = Layer.DBLayers;
            // The result is in minutes: each time is converted to seconds and divided by 60, so a
            // child whose time converts to 3600 seconds adds 60. Only descendants are summed,
            // never this item itself.
            double fullTime = 0.0;

            // For TotalTime, each descendant contributes its time spent plus its time remaining,
            // and unitsField is ignored; any other column is summed together with the given unit
            // column.
            if (timeField == Drabetro.TaskMerlin.Columns.ItemColumn.TotalTime)
            {
                foreach (ItemCpt cpt in ChildList)
                {
                    // The casts assume the spent and remaining cells are ItemCptCell<double?> and
                    // ItemCptCell<int?>; a different cell type throws an InvalidCastException.
                    ItemCptCell<double?> timeSpentCell = (ItemCptCell<double?>)cpt.Cell(dBLayers.Item.Field.FieldCpt(Drabetro.TaskMerlin.Columns.ItemColumn.TimeSpent));
                    ItemCptCell<int?> timeSpentUnitsCell = (ItemCptCell<int?>)cpt.Cell(dBLayers.Item.Field.FieldCpt(Drabetro.TaskMerlin.Columns.ItemColumn.TimeSpentUnits));

                    // A value without a unit, or a unit without a value, is skipped instead of
                    // counted as zero.
                    if (timeSpentCell.Value != null && timeSpentUnitsCell.Value != null)
                    {
                        double timeSpentInSeconds = Drabetro.TaskMerlin.Utils.Time.TimeInSeconds(timeSpentCell.Value, timeSpentUnitsCell.Value);
                        fullTime += timeSpentInSeconds / 60.0;
                    }

                    ItemCptCell<double?> timeRemainingCell = (ItemCptCell<double?>)cpt.Cell(dBLayers.Item.Field.FieldCpt(Drabetro.TaskMerlin.Columns.ItemColumn.TimeRemaining));
                    ItemCptCell<int?> timeRemainingUnitsCell = (ItemCptCell<int?>)cpt.Cell(dBLayers.Item.Field.FieldCpt(Drabetro.TaskMerlin.Columns.ItemColumn.TimeRemainingUnits));

                    if (timeRemainingCell.Value != null && timeRemainingUnitsCell.Value != null)
                    {
                        double timeRemainingInSeconds = Drabetro.TaskMerlin.Utils.Time.TimeInSeconds(timeRemainingCell.Value, timeRemainingUnitsCell.Value);
                        fullTime += timeRemainingInSeconds / 60.0;
                    }

                    // recursive call on children of cpt
                    fullTime += cpt.GetFullTime(timeField, unitsField);
                }
            }
            else
            {
                foreach (ItemCpt cpt in ChildList)
                {
                    ItemCptCell<double?> timeCell = (ItemCptCell<double?>)cpt.Cell(dBLayers.Item.Field.FieldCpt(timeField));
                    ItemCptCell<int?> unitsCell = (ItemCptCell<int?>)cpt.Cell(dBLayers.Item.Field.FieldCpt(unitsField));

                    // As above, a descendant missing either the time or the unit adds nothing of
                    // its own, but its children are still summed.
                    if (timeCell.Value != null && unitsCell.Value != null)
                    {
                        double timeInSeconds = Drabetro.TaskMerlin.Utils.Time.TimeInSeconds(timeCell.Value, unitsCell.Value);
                        fullTime += timeInSeconds / 60.0;
                    }

                    // recursive call on children of cpt
                    fullTime += cpt.GetFullTime(timeField, unitsField);
                }
            }

            return fullTime;
        }

        public double GetFullEVM(Drabetro.TaskMerlin.Columns.ItemColumn evmField)
        {
            DBCptLayers dBLayers = Layer.DBLayers;
            // Values are summed as stored, with no unit conversion; null cells are skipped and the
            // recursion covers every descendant.
            double fullEVM = 0.0;

            foreach (ItemCpt cpt in ChildList)
            {
                ItemCptCell<double?> evmCell = (ItemCptCell<double?>)cpt.Cell(dBLayers.Item.Field.FieldCpt(evmField));

                if (evmCell.Value != null)
                {
                    fullEVM += evmCell.Value.Value;
                }
                // recursive call on children of cpt
                fullEVM += cpt.GetFullEVM(evmField);
            }

            return fullEVM;
        }

        public double GetAverageProgress()
        {
            double fullProgress = GetFullProgress();

            // The divisor is descendants minus descendant folders, which matches GetFullProgress
            // skipping folders. For example, with three descendants, one of them a folder, and
            // progress values 50 and 100, the result is 150 / 2 = 75. With no non-folder
            // descendants the result is 0, avoiding a division by zero.
            int validDescandants = this.NumberOfDescendents - NumberOfDescendentFolders;
            double averageProgress = 0.0;

            if (validDescandants > 0)
            {
                averageProgress = fullProgress / validDescandants;
            }

            return averageProgress;
        }
        private double GetFullProgress()
        {
            DBCptLayers dBLayers = Layer.DBLayers;
            double fullProgress = 0.0;

            foreach (ItemCpt cpt in ChildList)
            {
                // A folder's own progress is left out, but the recursion still adds the progress
                // of items inside it.
                if (!cpt.DBRow.Folder)
                {
                    fullProgress += cpt.DBRow.Progress;
                }
                // recursive call on children of cpt
                fullProgress += cpt.GetFullProgress();
            }

            return fullProgress;
        }
    }
}
