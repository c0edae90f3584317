/*
 * Manages the item layer: the tree of item components loaded from the item table, the special
 * folders (desktop, archives, bin, inbox, calendar inbox), and the rules applied when items are
 * saved. Loading creates every component under the root, then moves each to its stored parent,
 * repairs missing or cyclic parent links, and walks the tree to derive archive, deletion, owner
 * and date columns. On validation, new items are placed last among their siblings, the parent is
 * made a folder, and RuleCheck applies user rules for folders, completion, recurrence and e-mail
 * notification. Moves set DefaultOrder and, for an explicit index, renumber the siblings from 1.
 */
using System;
using System.Data;
using Drabetro.TaskMerlin.Attributes;
using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.DB;
using static Drabetro.TaskMerlin.DB.DSDatabase;

namespace Drabetro.TaskMerlin
{
  public class ItemCptLayer : DBCptLayer 
  {
    public ItemFieldCptLayer Field;
    /// <summary>
    /// Holds the special folders found in OnLoadComponents; they are cleared in OnUnloadComponents
    /// and the holder is disposed with this layer.
    /// </summary>
    public ItemInvariantCpts InvariantCpts;

    public ItemCpt FindCptByID(int ID) 
    {
      return (ItemCpt) base.FindCptByID(ID);
    }

    /// <summary>
    /// Resolves the folder that completed items are moved to from the login user's rules; null when
    /// there is no login, when the ID matches no loaded item, or when that item isn't marked as a
    /// folder.
    /// </summary>
    internal ItemCpt CompletionMoveTarget 
    {
      get 
      {
        if (DBLayers.LoginCpt == null) 
        {
          return null;
        }

        ItemCpt cpt = FindCptByID(DBLayers.LoginCpt.Settings.Rules.MoveToItemIDOnComplete);
        if (cpt != null && cpt.DBRow.Folder) 
        {
          return cpt;
        }
        return null;
      }
    }

    public event CptLayerEventHandler RemindersChanged;
    private void NotifyRemindersChanged() 
    {
      Notify(RemindersChanged);
    }

    /// <summary>
    /// Lets outside code raise RemindersChanged through the layer's Notify.
    /// </summary>
    public void RefreshRemindersChanged() 
    {
      NotifyRemindersChanged();
    }

    public event CptLayerEventHandler RecurrenceChanged;
    private void NotifyRecurrenceChanged() 
    {
      Notify(RecurrenceChanged);
    }

    public void RefreshRecurrenceChanged() 
    {
      NotifyRecurrenceChanged();
    }

    public bool CanUpdate 
    { get { return DBLayers.Features.Item.CanUpdate(); } }

    public bool HandleUpdate() 
    {
      return DBLayers.Features.Item.HandleUpdate();
    }

    /// <summary>
    /// Binds the layer to the database's item table and creates the field sub-layer and the
    /// special-folder holder; Dispose releases both before the base.
    /// </summary>
    internal ItemCptLayer(DBCptLayers dbLayers) : base(dbLayers, dbLayers.Database.Tables.Item) 
    {
      Field = new ItemFieldCptLayer(DBLayers);
      InvariantCpts = new ItemInvariantCpts(this);
    }

    protected override void Dispose(bool disposing) 
    {
      if (disposing) 
      {
        InvariantCpts.Dispose();
        InvariantCpts = null;

        Field.Dispose();
        Field = null;
      }
      base.Dispose(disposing);
    }

    public DBItemTable DBTable 
    { get { return (DBItemTable) _DBTable; } }

    public ItemCpt Root 
    { 
      get { return (ItemCpt) _Root; }
    }

    public override string ShortTypeName 
    { get { return "Item"; } }

    public override string TypeName 
    { get { return "Item"; } }

    /// <summary>
    /// Walks the children in ChildList order and rewrites DefaultOrder to 1, 2, 3 and so on; only
    /// rows whose value differs are edited and saved. For example, orders 1, 3, 4 become 1, 2, 3,
    /// with two rows written.
    /// </summary>
    private void RenumberChildren(ItemCpt parentCpt) 
    {
      // Throws on null instead of returning, so callers must pass an attached parent.
      if (parentCpt == null) 
      {
        throw new Exception("Folder not specified");
      }

      int order = 1;
      foreach (ItemCpt cpt in parentCpt.ChildList) 
      {
        if (cpt.DBRow.DefaultOrder != order) 
        {
          cpt.DBRow.BeginEdit();
          cpt.DBRow.DefaultOrder = order;
          cpt.DBRow.EndEdit();
          try 
          {
            ModifyComponentRow(cpt);
          } 
          catch (ItemCptRowException ex) 
          {
            // A save failure that the handler can't resolve ends the walk, leaving the remaining
            // children with their old orders.
            ItemCpt handled = HandleCptRowException(ex);
            if (handled == null) 
            {
              return;
            }
          }
        }
        order++;
      }
    }

    /// <summary>
    /// destChildIndex is 0-based while DefaultOrder is 1-based, so index 2 gives order 3. An index
    /// of -1 appends: the order becomes one past the parent's highest, e.g. 7 when the maximum is
    /// 6, and no renumbering follows.
    /// </summary>
    protected override void OnMove(Cpt cpt, Cpt destParentCpt, int destChildIndex) 
    {
      ItemCpt item = (ItemCpt) cpt;
      int destinationOrder = destChildIndex + 1;
      if (destChildIndex == -1) 
      {
        destinationOrder = DBTable.Utils.GetMaxItemOrder(((ItemCpt) destParentCpt).ID) + 1;
      }
      // The order is set before the base move runs and is saved with the move by
      // ModifyComponentRow below.
      item.DBRow.DefaultOrder = destinationOrder;
      base.OnMove(item, destParentCpt, destChildIndex);
      try 
      {
        ModifyComponentRow(item);
      } 
      catch (ItemCptRowException ex) 
      {
        // If saving fails, the handler may return a replacement component, which is used from here
        // on; null abandons the move without renumbering or recalculation.
        item = HandleCptRowException(ex);
        if (item == null) 
        {
          return;
        }
      }

      // Inserting at an index can give the item the same order as an existing sibling, so all
      // siblings are renumbered; appending already picks an unused order.
      if (destChildIndex != -1) 
      {
        RenumberChildren(item.Parent);
      }

      // Derived columns are recomputed and the in-memory changes accepted, as PostProcess does
      // after validation.
      item.CalculateColumns(Calculation.General);
      item.Layer.DBTable.AcceptChanges();
    }

    /// <summary>
    /// A default new item gets the default item type and goes in the inbox.
    /// </summary>
    protected override Clip OnCreateClip() 
    {
      // Clip a new Item
      return CreateClip(DBLayers.Attributes.ItemType.DefaultCpt.ID, 
        InvariantCpts.InboxCpt);
    }

    internal ClipItem CreateClip() 
    {
      return (ClipItem) base.CreateClip();
    }

    /// <summary>
    /// Builds the field values for a new item under parentCpt. An unknown itemTypeID falls back to
    /// the default type; the folder flag comes from the type, and owner-item needs both folder and
    /// owner-item type flags. Status, context, priority and impact take their layers' defaults.
    /// Owner, assignee and contact inherit from the parent or take the login's defaults, depending
    /// on the login's settings, so neither parentCpt nor the login may be null.
    /// </summary>
    public ClipItem CreateClip(int itemTypeID, ItemCpt parentCpt) 
    {
      ClipItem clip = new ClipItem();
      clip.ParentItemID = parentCpt.ID;

      AttributeCptLayers attributes = DBLayers.Attributes;
      AttributeCpt typeCpt = attributes.ItemType.FindCptByID(itemTypeID);
      if (typeCpt == null) 
      {
        typeCpt = attributes.ItemType.DefaultCpt;
      }
      clip.ItemTypeID = typeCpt.ID;
      if (typeCpt.DBRow.Flags_Folder) 
      {
        clip.Folder = true;
      }

      if (typeCpt.DBRow.Flags_Folder && typeCpt.DBRow.Flags_OwnerItem) 
      {
        clip.IsOwnerItem = true;
      }
      clip.StatusID = attributes.StatusType.DefaultCpt.ID;
      clip.ContextID = attributes.Context.DefaultCpt.ID;
      clip.PriorityID = attributes.Priority.DefaultCpt.ID;
      clip.ImpactID = attributes.Impact.DefaultCpt.ID;

      ActorCpt login = DBLayers.LoginCpt;
      clip.OwnedByID = login.Settings.InheritOwnedBy ? parentCpt.OwnedByCpt.ID : login.DefaultOwnedByCpt.ID;
      clip.AssignedToID = login.Settings.InheritAssignedTo ? parentCpt.AssignedToCpt.ID : login.DefaultAssignedToCpt.ID;
      clip.ContactID = login.Settings.InheritContact ? parentCpt.ContactCpt.ID : login.DefaultContactCpt.ID;
      clip.CreatedByID = clip.ModifiedByID = login.ID;

      clip.Summary = "<new item>";
      return clip;
    }

    internal ClipItem CreateClip(ItemCpt cpt) 
    {
      return (ClipItem) base.CreateClip(cpt);
    }

    protected ItemCpt LoadComponent(ItemCpt parentCpt, ItemRow row) 
    { 
      return (ItemCpt) base.LoadComponent(parentCpt, row);
    }

    /// <summary>
    /// Runs before validation: a component not yet persisted gets the next order under its parent,
    /// e.g. 5 when the highest sibling is 4, so new items land last.
    /// </summary>
    protected override void PreValidate(DBCpt cpt) 
    {
      ItemCpt item = (ItemCpt) cpt;
      if (!item.Persistent) 
      {
        int maxOrder = DBTable.Utils.GetMaxItemOrder(item.DBRow.ParentID);
        item.DBRow.DefaultOrder = maxOrder + 1;
      }
    }

    /// <summary>
    /// After validation the parent is made a folder if it isn't one and saved; a failed save is
    /// shown as an error but doesn't stop the item. RuleCheck then applies user rules, and if it
    /// changed the row, the row is modified with the current login and host IDs, and any failure is
    /// thrown as a row error.
    /// </summary>
    protected override void PostValidate(DBCpt cpt) 
    {
      ItemCpt item = (ItemCpt) cpt;

      ItemCpt parent = item.Parent;
      if (!parent.DBRow.Folder) 
      {
        parent.DBRow.Folder = true;
        ModifyComponentRow(parent);
        if (!parent.DBRow.OK) 
        {
          parent.DBRow.ShowError("Unable to change parent item to be a folder.");
        }
      }

      bool rowEdited = RuleCheck(item);
      if (rowEdited) 
      {
        DBCptRow row = item.DBRow;
        row.Modify(DBLayers.SafeLoginCptID, DBLayers.SafeHostCptID);
        if (!row.OK) 
        {
          item.ThrowRowError("Component row could not be modified (rules)"); 
        }
      }
    }

    /// <summary>
    /// Runs once the item has been stored: recomputes general derived columns and accepts the
    /// in-memory changes.
    /// </summary>
    protected override void PostProcess(DBCpt cpt) 
    {
      ItemCpt item = (ItemCpt) cpt;
      item.CalculateColumns(Calculation.General);
      item.Layer.DBTable.AcceptChanges();
    }

    protected override void OnDeleteComponentRow(Cpt cpt) 
    {
      // Items linked to this one are unlinked first, in the database too; the Item_LinkedTo
      // relation would otherwise delete them with it in memory only.
      DBTable.ModifyRows(DBTable.ResetIDReferences(DBTable.DSTable.LinkedToItemIDColumn, cpt.ID, (int) DBItemInvariants.LinkedToNone), DBLayers.SafeLoginCptID, DBLayers.SafeHostCptID);
      base.OnDeleteComponentRow(cpt);
    }

    public ItemCpt HandleCptRowException(ItemCptRowException ex) 
    {
      return (ItemCpt) base.HandleCptRowException(ex);
    }

    /// <summary>
    /// These wrappers forward to the base layer and cast the results back to ItemCpt.
    /// </summary>
    internal ItemCpt LoadComponent(ItemCpt parentCpt, ClipItem clip) 
    { return (ItemCpt) base.LoadComponent(parentCpt, clip); }

    internal void UnloadComponent(ItemCpt cpt) 
    { base.UnloadComponent(cpt); }

    internal ItemCpt CreateComponent(ItemCpt parentCpt, ClipItem clip) 
    { return (ItemCpt) base.CreateComponent(parentCpt, clip); }

    public ItemCpt ModifyComponentRow(ItemCpt cpt) 
    { return (ItemCpt) base.ModifyComponentRow(cpt); }

    internal void DestroyComponent(ItemCpt cpt) 
    { base.DestroyComponent(cpt); }

    public void TestComponentRow(ItemCpt cpt) 
    { base.TestComponentRow(cpt); }

    public ItemCpt RefreshComponentRow(ItemCpt cpt) 
    { return (ItemCpt) base.RefreshComponentRow(cpt); }

    /// <summary>
    /// Compares the item's current type, status, priority, due date, owner and assignee with its
    /// cached last-seen values, applies the matching user rules, updates the caches, and returns
    /// true when the item's row was changed and needs saving. Touching the parent or owner item's
    /// times and sending e-mails don't affect the result.
    /// </summary>
    private bool RuleCheck(ItemCpt cpt) 
    {
      bool modified = false;

      TMDBSettings db = DBLayers.DBSettings;
      ActorCpt login = DBLayers.LoginCpt;
      UserSettings user = login.Settings;

      // When these rules are on, the parent and owner item are touched on every rule check, not
      // only when something changed.
      if (user.Rules.SetParentItemModifiedTime) 
      {
        cpt.Parent.DBRow.Touch(DBLayers.LoginCpt, DBLayers.HostCpt.ID);
        cpt.Parent.CalculateColumns(Calculation.ShortDates);
      }

      if (user.Rules.SetOwnerItemModifiedTime) 
      {
        cpt.OwnerItemCpt.DBRow.Touch(DBLayers.LoginCpt, DBLayers.HostCpt.ID);
        cpt.OwnerItemCpt.CalculateColumns(Calculation.ShortDates);
      }

      // Runs only when the type changed since the last check. A non-folder item given a folder
      // type either asks the user, who can opt to assume it from then on, or is made a folder
      // silently; any other FolderAction leaves it alone.
      if (cpt.CachedItemTypeCpt != cpt.ItemTypeCpt)
      {
        if (cpt.DBRow.Folder == false && cpt.ItemTypeCpt.DBRow.Flags_Folder) 
        {
          if (user.Rules.FolderAction == FolderRuleAction.AskUser) 
          {
            System.Windows.Forms.DialogResult info =
              MessageBoxImg.Show("Normally, this type of item is used to contain other items.\n\nClick on OK to set the Folder attribute for this item.",
              "Folder Preference", System.Windows.Forms.MessageBoxButtons.OKCancel,
              MessageBoxImgIcon.Warning, "Automatically set the Folder attribute in the future");
            if (info == System.Windows.Forms.DialogResult.OK) 
            {
              cpt.DBRow.Folder = true;
              modified = true;
              if (MessageBoxImg.OptionChecked) 
              {
                user.Rules.FolderAction = FolderRuleAction.Assume;
              }
            }
          } 
          else if (user.Rules.FolderAction == FolderRuleAction.Assume) 
          {
            cpt.DBRow.Folder = true;
            modified = true;
          }
        }

        // Owner-item status follows the type only for folders, and is only ever set here, never
        // cleared.
        if (cpt.DBRow.Folder && !cpt.DBRow.IsOwnerItem) 
        {
          if (cpt.ItemTypeCpt.DBRow.Flags_OwnerItem) 
          {
            cpt.DBRow.IsOwnerItem = true;
            modified = true;
          }
        }
        cpt.CachedItemTypeCpt = cpt.ItemTypeCpt;
      }

      bool completed = false;
      bool statusChanged = false;
      // On a status change, closing stamps the completion time and records the folder the item was
      // completed in; reopening resets the date to Utils.Time.MaxDate and the folder to -1. The
      // data is written back before ApplyCompletion runs.
      if (cpt.CachedStatusTypeCpt != cpt.StatusTypeCpt) 
      {
        statusChanged = true;
        cpt.CachedStatusTypeCpt = cpt.StatusTypeCpt;
        if (cpt.StatusTypeCpt.DBRow.Flags_Closed) 
        {
          cpt.DBRow.Data.Item.DateCompleted = DateTime.Now;
          cpt.DBRow.Data.Item.CompletedFolderID = cpt.DBRow.ParentID;
          completed = true;
        }
        else 
        {
          cpt.DBRow.Data.Item.DateCompleted = Utils.Time.MaxDate;
          cpt.DBRow.Data.Item.CompletedFolderID = -1;
        }
        cpt.DBRow.Data.Write();
        modified = true;
        cpt.ApplyCompletion();

        // Closing statuses trigger further rules: progress to 100 and, with progress and time
        // linked, remaining time to 0 when both time values exist; clearing owner and assignee;
        // and moving to the completion folder.
        if (cpt.StatusTypeCpt.DBRow.Flags_Closed) 
        {
          if (user.Rules.Progress100OnComplete) 
          {
            cpt.Cells.Progress.AdminValue = 100.0;
            if (user.Rules.LinkProgressAndTime) 
            {
              double? ts = cpt.Cells.TimeSpent.AdminValue;
              if (ts.HasValue) 
              {
                double? tr = cpt.Cells.TimeRemaining.AdminValue;
                if (tr.HasValue) 
                {
                  cpt.Cells.TimeRemaining.AdminValue = 0;
                }
              }
            }
            modified = true;
          }
          if (user.Rules.ClearOwnedByOnComplete) 
          {
            cpt.Cells.OwnedByID.AdminValue = 2;
            modified = true;
          }
          if (user.Rules.ClearAssignedToOnComplete) 
          {
            cpt.Cells.AssignedToID.AdminValue = 2;
            modified = true;
          }
          // MoveToItem resolves the target again and skips the move when the item is already in
          // that folder, yet modified is set either way.
          if (CompletionMoveTarget != null) 
          {
            MoveToItem(cpt);
            modified = true;
          }
        }
      }

      // A completion-period recurrence is rescheduled only when this check closed the item, not on
      // every save of an item that is already closed.
      if (completed && cpt.DBRow.Data.Item.Recurrence.Type == RecurrenceType.CompletionPeriod)
      {
        Drabetro.TaskMerlin.Cpts.Item.Recurrence.CalculateNextDate(cpt, true);
        cpt.DBRow.Data.Write();
        modified = true;
        cpt.CalculateRecurrenceColumnForCptOnly();
      }

      // Priority and due-date changes are only detected here; they drive the notifications below.
      bool priorityChanged = false;
      if (cpt.CachedPriorityCpt != cpt.PriorityCpt) 
      {
        priorityChanged = true;
        cpt.CachedPriorityCpt = cpt.PriorityCpt;
      }

      bool dateDueChanged = false;
      if (cpt.CachedDateDue != cpt.DBRow.DateDue) 
      {
        dateDueChanged = true;
        cpt.CachedDateDue = cpt.DBRow.DateDue;
      }

      // EMail Notification //

      bool emailedOwnedBy = false;
      // The two emailed flags allow at most one message to the owner and one to the assignee per
      // check, and when both are the same actor, a message to one counts for the other. For
      // example, if owner and assignee both change to the same actor with e-mail on own and on
      // assign enabled, only one message goes out.
      bool emailedAssignedTo = false;
      bool neverOwn = false;
      // neverOwn and neverAssign suppress mail to the login user when the database setting
      // excludes them, but the emailed flags are still set as if mail were sent, so later triggers
      // in the same check don't try again.
      if (db.EMail.EMailExceptLoginUser && cpt.OwnedByCpt == login) 
      {
        neverOwn = true;
      }
      bool neverAssign = false;
      if (db.EMail.EMailExceptLoginUser && cpt.AssignedToCpt == login) 
      {
        neverAssign = true;
      }

      // Owned By Changes
      if (cpt.LastOwnedByCpt != cpt.OwnedByCpt) 
      {
        // The last-seen owner is updated whether or not a message goes out; the assignee block
        // below does the same.
        cpt.LastOwnedByCpt = cpt.OwnedByCpt;
        if (db.EMail.EMailOnOwn
          && emailedOwnedBy == false) 
        {
          if (!neverOwn)
          {
            SendEMail(cpt, cpt.OwnedByCpt);       
          }
          emailedOwnedBy = true;
          if (cpt.OwnedByCpt == cpt.AssignedToCpt) 
          {
            emailedAssignedTo = true;
          }
        }
      }

      // Assigned To Changes
      if (cpt.LastAssignedToCpt != cpt.AssignedToCpt) 
      {
        cpt.LastAssignedToCpt = cpt.AssignedToCpt;
        if (db.EMail.EMailOnAssign
          && emailedAssignedTo == false) 
        {
          if (!neverAssign)
          {
            SendEMail(cpt, cpt.AssignedToCpt);
          }
          emailedAssignedTo = true;
          if (cpt.OwnedByCpt == cpt.AssignedToCpt) 
          {
            emailedOwnedBy = true;
          }
        }
      }

      // Owned By/Assigned To and Status Changed
      if (statusChanged) 
      {
        // A status change notifies the owner first, then the assignee, each under its own setting;
        // priority and due-date changes below follow the same pattern.
        if (db.EMail.EMailOnOwnStatusChange
          && emailedOwnedBy == false) 
        {
          if (!neverOwn)
          {
            SendEMail(cpt, cpt.OwnedByCpt);       
          }
          emailedOwnedBy = true;
          if (cpt.OwnedByCpt == cpt.AssignedToCpt) 
          {
            emailedAssignedTo = true;
          }
        }
        if (db.EMail.EMailOnStatusChange
          && emailedAssignedTo == false) 
        {
          if (!neverAssign)
          {
            SendEMail(cpt, cpt.AssignedToCpt);
          }
          emailedAssignedTo = true;
          if (cpt.OwnedByCpt == cpt.AssignedToCpt) 
          {
            emailedOwnedBy = true;
          }
        }
      }

      // Owned By/Assigned To and Priority Changed
      if (priorityChanged) 
      {
        if (db.EMail.EMailOnOwnPriorityChange
          && emailedOwnedBy == false)
        {
          if (!neverOwn)
          {
            SendEMail(cpt, cpt.OwnedByCpt);       
          }
          emailedOwnedBy = true;
          if (cpt.OwnedByCpt == cpt.AssignedToCpt) 
          {
            emailedAssignedTo = true;
          }
      }
        if (db.EMail.EMailOnPriorityChange && emailedAssignedTo == false) 
        {
          if (!neverAssign)
          {
            SendEMail(cpt, cpt.AssignedToCpt);
          }
          emailedAssignedTo = true;
          if (cpt.OwnedByCpt == cpt.AssignedToCpt) 
          {
            emailedOwnedBy = true;
          }
        }
      }

      // Owned By/Assigned To and DateDue Changed
      if (dateDueChanged)
      {
        if (db.EMail.EMailOnOwnDateDueChange
          && emailedOwnedBy == false)
        {
          if (!neverOwn)
          {
            SendEMail(cpt, cpt.OwnedByCpt);
          }
          emailedOwnedBy = true;
          if (cpt.OwnedByCpt == cpt.AssignedToCpt)
          {
            emailedAssignedTo = true;
          }
        }
        if (db.EMail.EMailOnDateDueChange && emailedAssignedTo == false)
        {
          if (!neverAssign)
          {
            SendEMail(cpt, cpt.AssignedToCpt);
          }
          emailedAssignedTo = true;
          if (cpt.OwnedByCpt == cpt.AssignedToCpt)
          {
            emailedOwnedBy = true;
          }
        }
      }

      return modified;
    }

    /// <summary>
    /// Builds the subject and message from the database's default templates for this item, copies
    /// the login user when their CCMe setting is on, and hands the mail to EMail.SendAsync. An
    /// invalid recipient address skips sending without notice; an exception thrown by the send call
    /// is shown as a warning status message rather than passed on.
    /// </summary>
    private void SendEMail(ItemCpt cpt, ActorCpt a) 
    {
      TMDBSettings db = DBLayers.DBSettings;

      ActorCpt login = DBLayers.LoginCpt;
      UserSettings myUser = login.Settings;

      string to = a.DBRow.EMailAddress;
      string cc = myUser.EMail.CCMe ? login.DBRow.EMailAddress : string.Empty;

      string subject = Drabetro.TaskMerlin.Cpts.Item.EMail.Parse(cpt, db.EMail.DefaultSubject);
      string message = Drabetro.TaskMerlin.Cpts.Item.EMail.Parse(cpt, db.EMail.DefaultMessage);

      if (!Drabetro.TaskMerlin.Cpts.Item.EMail.IsValidAddress(to))
      {
        return;
      }

      try
      {
        Drabetro.TaskMerlin.Cpts.Item.EMail.SendAsync(cpt, login, to, cc, subject, message, db.EMail.AttachItem);
      }
      catch
      {
        StatusMessage(cpt, "Error sending e-mail", Drabetro.TaskMerlin.Images.Index.MessageType.Warning);
      }
    }

    /// <summary>
    /// Moves through the API only when the target folder exists and differs from the current
    /// parent.
    /// </summary>
    private void MoveToItem(ItemCpt item) 
    {
      ItemCpt folder = CompletionMoveTarget;
      if (folder == null) 
      {
        return;
      }

      if (folder != item.Parent) 
      {
        Drabetro.TaskMerlin.API.Item.Move(item, folder);
      }
    }

    /// <summary>
    /// Loading makes two passes over the rows sorted by default order. The first creates every
    /// component under the root, so in the second each row can find its parent's component through
    /// the component column whatever the row order; the second moves each item to its stored parent
    /// and records the first archives, bin, inbox and calendar-inbox items found.
    /// </summary>
    protected override void OnLoadComponents() 
    {
      // Field components are loaded and the database helper reset before any item row is read and
      // possibly repaired.
      Field.LoadComponents();
      DBLayers.Database.Helper.Reset();

      InvariantCpts.DesktopCpt = LoadRootCpt();
      InvariantCpts.DesktopCpt.IsSystem = true;

      DataView view = new DataView(DBTable.DSTable);
      // An empty filter includes every row, the root too; LoadItemRow returns the existing root
      // for it.
      view.RowFilter = string.Empty;
      view.Sort = DBTable.Columns.BKDefaultOrderColumnName;
      foreach (DataRowView rowView in view) {
        ItemRow row = (ItemRow) rowView.Row;
        LoadItemRow(row);
      }

      foreach (DataRowView rowView in view) {
        DataRow row = rowView.Row;
        ItemCpt cpt = (ItemCpt) row[DBTable.Columns.CptColumn];
        AttachToParent(cpt);

        // Make sure archive, bin, inbox and calendar inbox are set
        ItemType type = (ItemType) cpt.DBRow.ItemTypeID;
        if (InvariantCpts.ArchivesCpt == null && type == ItemType.Archives) {
          InvariantCpts.ArchivesCpt = cpt;
          InvariantCpts.ArchivesCpt.IsSystem = true; 
        }
        if (InvariantCpts.BinCpt == null && type == ItemType.Bin) {
          InvariantCpts.BinCpt = cpt;
          InvariantCpts.BinCpt.IsSystem = true;
        }
        if (InvariantCpts.InboxCpt == null && type == ItemType.Inbox) {
          InvariantCpts.InboxCpt = cpt;
        }
        if (InvariantCpts.CalendarInboxCpt == null && type == ItemType.CalendarInbox) {
          InvariantCpts.CalendarInboxCpt = cpt;
        }
      }
      view.Dispose();
      view = null;

      // The tree walk starts only after every item is attached, because it passes archived and
      // deleted flags down from parents to children.
      ProcessItemTree(Root);
      DBTable.AcceptChanges();

      // A missing inbox falls back to the desktop, and a missing calendar inbox to the inbox, so
      // neither is null after loading.
      if (InvariantCpts.InboxCpt == null) {
        InvariantCpts.InboxCpt = InvariantCpts.DesktopCpt;
      }
      if (InvariantCpts.CalendarInboxCpt == null) {
        InvariantCpts.CalendarInboxCpt = InvariantCpts.InboxCpt;
      }
      
      // Desktop, archives and bin are required; the exception carries a bit mask of those missing,
      // 1 for desktop, 2 for archives, 4 for bin, e.g. 6 when archives and bin are both absent.
      if (InvariantCpts.DesktopCpt == null 
        || InvariantCpts.ArchivesCpt == null 
        || InvariantCpts.BinCpt == null) 
      {
        int error = 0;
        if (InvariantCpts.DesktopCpt == null) 
        {
          error |= 0x01;
        }
        if (InvariantCpts.ArchivesCpt == null) 
        {
          error |= 0x02;
        }
        if (InvariantCpts.BinCpt == null) 
        {
          error |= 0x04;
        }
        
        throw new Exception("Core item components not found in database (" + error.ToString() + ")");
      }
    }

    /// <summary>
    /// The root row must exist and have the desktop type, or loading fails. Its edit ends right
    /// after loading, while LoadItemRow leaves the other rows in edit until ProcessItemTree ends
    /// it.
    /// </summary>
    private ItemCpt LoadRootCpt() 
    {
      ItemRow row = DBTable.FindRow(DBTable.RootID);
      if (row == null) 
      {
        throw new Exception("Cannot find desktop component");
      }
      if ((ItemType) row.ItemTypeID != ItemType.Desktop) 
      {
        throw new Exception("Desktop component incorrectly configured");
      }
      row.BeginEdit();
      _Root = LoadComponent(null, row);
      row.EndEdit();
      return Root;
    }

    /// <summary>
    /// Every non-root component is first created under the root; AttachToParent moves it to its
    /// stored parent in the second pass.
    /// </summary>
    private ItemCpt LoadItemRow(ItemRow row) 
    {
      if (row.ItemID == Root.ID) 
      {
        return Root;
      }

      row.BeginEdit();
      ItemCpt parent = Root;
      ItemCpt cpt = LoadComponent(parent, row);

      return cpt;
    }

    /// <summary>
    /// A parent ID with no row is repaired through the helper and the item falls back to the root.
    /// A direct self-parent, or a parent that already has the item as an ancestor, is repaired too,
    /// and such an item is left under the root where the first pass put it.
    /// </summary>
    private void AttachToParent(ItemCpt item) 
    {
      if (item.IsRoot) 
      {
        return;
      }

      int parentID = item.DBRow.ParentItemID;

      ItemRow parentRow = DBTable.FindRow(parentID);

      if (parentRow == null) 
      {
        string s = "An invalid Parent ID has been found in Item #" + item.ID.ToString() + ".";
        DBLayers.Database.Helper.FixParentItemId(item.DBRow, s);
        parentRow = Root.DBRow.DSRow;
      }
      // A parent row without a component in its component column can't take children, so loading
      // stops.
      if (parentRow[DBTable.Columns.CptColumn] == DBNull.Value) 
      {
        throw new Exception("Can't find parent component (" + parentID.ToString() + 
          ", " + item.ID.ToString() + ")");
      }
      ItemCpt parent = (ItemCpt) parentRow[DBTable.Columns.CptColumn];

      if (!parent.IsRoot && parent.DBRow.ID == item.DBRow.ID) 
      {
        string s = "A cyclic dependency has been found in Item #" + item.ID.ToString() + ".";
        DBLayers.Database.Helper.FixParentItemId(item.DBRow, s);
        return;
      }
      
      if (parent.HasAncestor(item))
      {
        string s = "An indirect cyclic dependency has been found in Item #" + item.ID.ToString() + ".";
        DBLayers.Database.Helper.FixParentItemId(item.DBRow, s);
        return;
      }

      // Store child with parent (to be ordered later)
      item.Parent.DetachChild(item);
      parent.AttachChild(item);
    }

    /// <summary>
    /// Recurses from parent to children: an item under archives or the bin, or whose parent is
    /// archived or deleted, is marked the same, which spreads these flags through whole subtrees;
    /// then owner item, short dates, completion, recurrence, repeat and tree-order columns are
    /// derived. Any failure is rethrown naming the item, and the row edit opened at load is ended
    /// in every case.
    /// </summary>
    private void ProcessItemTree(ItemCpt item) 
    {
      try {
        if (item.Parent == item.Layer.InvariantCpts.ArchivesCpt 
          || item.Parent.DBRow.Archived) 
        {
          item.DBRow.Archived = true;
        }
        if (item.Parent == item.Layer.InvariantCpts.BinCpt 
          || item.Parent.DBRow.Deleted) 
        {
          item.DBRow.Deleted = true;
        }
        item.DBRow.OwnerItemID = item.CalculateOwnerItemID();
        item.DBRow.UpdateShortDates();
        item.ApplyCompletion();
        item.CalculateRecurrenceColumnForCptOnly();
        item.CalculateRepeatColumnForCptOnly();
        item.CalculateTreeOrderColumnForCptOnly();
        foreach (ItemCpt child in item.ChildList) {
          ProcessItemTree(child);
        }
      } 
      catch (Exception ex) 
      {
        throw new Exception("An error occurred while processing item #" + item.ID.ToString(), ex);
      } 
      finally {
        item.DBRow.EndEdit();
      }
    }

    /// <summary>
    /// A clip becomes a new table row, which is then loaded the same way as a stored row.
    /// </summary>
    protected override Cpt OnLoadComponent(Cpt parentCpt, Clip clip) 
    {
      base.OnLoadComponent(parentCpt, clip);

      ClipItem clipItem = (ClipItem) clip;
      ItemRow row = DBTable.NewItemRow(clipItem);
      return OnLoadComponent(parentCpt, row);
    }

    protected override Cpt OnLoadComponent(Cpt parentCpt, DataRow row) 
    {
      ItemCpt parent = (ItemCpt) parentCpt;
      ItemRow newRow = (ItemRow) row;

      // A null parent falls back to the inbox component.
      if (parent == null) 
      {
        parent = InvariantCpts.InboxCpt;
      }

      DBItemRow dbRow = new DBItemRow(DBTable, newRow);
      ItemCpt cpt = new ItemCpt(this, parent, dbRow);
      return cpt;
    }

    /// <summary>
    /// Special-folder references are cleared before the base unloads the components, and the field
    /// layer unloads last.
    /// </summary>
    protected override void OnUnloadComponents()
    {
      InvariantCpts.CalendarInboxCpt = InvariantCpts.InboxCpt = 
        InvariantCpts.DesktopCpt = InvariantCpts.ArchivesCpt = 
        InvariantCpts.BinCpt = null;
      base.OnUnloadComponents();
      Field.UnloadComponents();
    }
  }
}
