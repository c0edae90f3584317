/*
 * Keeps the reminder parts of the UI in step with the item table. It counts current and all
 * reminders into menu captions and bell images, switches the item grid between the current and all
 * reminder filters, and keeps at most one reminder popup form open. On each timer tick it looks
 * for reminders newer than the previous check, sends the configured e-mails, starts the configured
 * program and shows the popup. Initialize hooks the menu, toolbar, view and RemindersChanged
 * events and is paired with Terminate, which unhooks them. The dtPrevious timestamp carries the
 * time of the previous check from one ShowDueReminders call to the next.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Toolkit;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Utils;
using Object = System.Object;
using String = System.String;
using Drabetro.TaskMerlin.App;
using Drabetro.TaskMerlin.Resources.Program;
using Cpts = Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Cpts;

namespace Drabetro.TaskMerlin
{
  internal class ReminderManager: IDisposable
  {
    #region Declarations

    private ExplorerController Explorer;
    Boolean Disposed;

    /// <summary>
    /// Null whenever no popup is open; OnReminderFormClosed clears it when the form closes.
    /// </summary>
    private ReminderForm Form;
    Boolean IsVisible { get { return (this.Form != null); } }

    private DBCptLayers DBLayers { get { return this.Explorer.DBLayers; } }
    private ActorCpt ActorCpt { get { return this.DBLayers.LoginCpt; } }

    private ItemCptDataGridEx TaskGrid { get { return this.Explorer.ItemGridPane.ItemDataGrid; } }

    private ToolStripMenuItem miViewReminderPopup { get { return this.Explorer.MainForm.miViewReminderPopup; } }
    private ToolStripButton tbMainReminderPopup { get { return this.Explorer.MainForm.tbMainReminderPopup; } }

    private ToolStripSplitButton tbiReminders { get { return this.Explorer.MainForm.ItemGridControl.tbiReminders; } }
    private ToolStripMenuItem miCurrentReminders { get { return this.Explorer.MainForm.ItemGridControl.miCurrentReminders; } }
    private ToolStripMenuItem miAllReminders { get { return this.Explorer.MainForm.ItemGridControl.miAllReminders; } }
    private ToolStripMenuItem miReminders { get { return this.Explorer.MainForm.ItemGridControl.miReminders; } }
    private ToolStripMenuItem miNotifyReminders { get { return this.Explorer.MainForm.miNotifyReminders; } }

    /// <summary>
    /// Reminders dated after this moment count as new. It is set from the logout time at login and
    /// to the current time after each full scan.
    /// </summary>
    private DateTime dtPrevious;

    #endregion Declarations
    #region Constructors

    internal ReminderManager(ExplorerController explorer)
    {
      this.Explorer = explorer;
    }

    #endregion Constructors
    #region Interface

    /// <summary>
    /// Hooks events before counting, so later RemindersChanged events keep the captions current.
    /// </summary>
    internal void Initialize()
    {
      this.LoadEventHandlers();

      this.UpdateMenuCounts();
    }
    internal void Terminate()
    {
      this.UnloadEventHandlers();
    }

    #endregion Interface
    #region Dispose

    public void Dispose()
    {
      if (this.Disposed)
        return;

      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Hide closes any open popup, whose Closed handler clears Form, before the explorer reference
    /// is dropped.
    /// </summary>
    protected virtual void Dispose(Boolean disposing)
    {
      if (this.Disposed) return;

      if (disposing)
      {
        this.Hide();
        this.Explorer = null;
      }

      this.Disposed = true;
    }

    #endregion Dispose
    #region EventHandlers

    private void LoadEventHandlers()
    {
      this.miViewReminderPopup.Click += new EventHandler(this.OnShowPopUp);
      this.tbMainReminderPopup.Click += new EventHandler(this.OnTbMainPopUp);
      this.miNotifyReminders.Click += new EventHandler(this.OnShowPopUp);

      this.miCurrentReminders.Click += new EventHandler(this.OnMiCurrentReminders);
      this.miAllReminders.Click += new EventHandler(this.OnMiAllReminders);
      this.miReminders.Click += new EventHandler(this.OnMiReminders);

      this.Explorer.ItemGridPane.ItemGridControl.SelectedViewChanged += new EventHandler(this.OnSelectedViewChanged);
      this.DBLayers.Item.RemindersChanged += new CptLayerEventHandler(this.OnRemindersChanged);
    }
    /// <summary>
    /// Must mirror LoadEventHandlers; removing a new delegate works because delegates compare equal
    /// by target and method.
    /// </summary>
    private void UnloadEventHandlers()
    {
      this.miViewReminderPopup.Click -= new EventHandler(this.OnShowPopUp);
      this.tbMainReminderPopup.Click -= new EventHandler(this.OnTbMainPopUp);
      this.miNotifyReminders.Click -= new EventHandler(this.OnShowPopUp);

      this.miCurrentReminders.Click -= new EventHandler(this.OnMiCurrentReminders);
      this.miAllReminders.Click -= new EventHandler(this.OnMiAllReminders);
      this.miReminders.Click -= new EventHandler(this.OnMiReminders);

      this.Explorer.ItemGridPane.ItemGridControl.SelectedViewChanged -= new EventHandler(this.OnSelectedViewChanged);
      this.DBLayers.Item.RemindersChanged -= new CptLayerEventHandler(this.OnRemindersChanged);
    }

    private void OnSelectedViewChanged(Object sender, EventArgs ea)
    {
      // While the reminders split button's drop-down is pressed, the view change is left as it is.
      // Otherwise every view change switches the grid to the current-reminders filter.
      if (this.tbiReminders.DropDownButtonPressed)
      {
        return;
      }

      SelectFilter(false);
    }
    private void OnMiCurrentReminders(Object sender, EventArgs ea)
    {
      SelectFilter(false);
    }
    private void OnMiAllReminders(Object sender, EventArgs ea)
    {
      SelectFilter(true);
    }

    private void OnShowPopUp(Object sender, EventArgs ea)
    {
      this.ShowPopUp(ViewAction.View);
    }
    private void OnTbMainPopUp(Object sender, EventArgs ea)
    {
      this.OnShowPopUp(sender, ea);
    }
    private void OnMiReminders(Object sender, EventArgs ea)
    {
      this.OnShowPopUp(sender, ea);
    }

    #endregion EventHandlers
    #region Worker Methods

    internal void HandleTimerTick()
    {
      this.Refresh();
    }

    /// <summary>
    /// Updates the counts and runs a scan. If the scan found new reminders while the
    /// current-reminders view is shown, the filter is applied again. Failures, including a bad row
    /// filter from GetReminderCount, become a warning rather than an exception.
    /// </summary>
    private void Refresh()
    {
      try
      {
        UpdateMenuCounts();
        Boolean refresh = ShowDueReminders(false);
        if (refresh && this.DBLayers.ViewManager.InCurrentReminders)
        {
          SelectFilter(false);
        }
      }
      catch(Exception ex)
      {
        this.DBLayers.MsgHandler.Warning("Item Reminders Failed", String.Empty, ex);
      }
    }

    /// <summary>
    /// Reuses the open form and passes the reason to RefreshData, or creates a new one and watches
    /// its Closed event; in both cases the form is brought to the front.
    /// </summary>
    private void ShowPopUp(ViewAction reason)
    {
      if (this.Form != null)
      {
        this.Form.RefreshData(reason);
      }
      else
      {
        this.Form = new ReminderForm(this.Explorer, DBLayers, this.Explorer.ItemGridPane.Columns);
        this.Form.Closed += new EventHandler(this.OnReminderFormClosed);
      }

      this.Form.Show();
      this.Form.Activate();
      this.Form.Focus();
    }
    private void Hide()
    {
      if (this.Form != null)
      {
        this.Form.Close();
      }
    }

    /// <summary>
    /// Does nothing when no popup is open.
    /// </summary>
    internal void RefreshData()
    {
      if (this.Form != null)
      {
        this.Form.RefreshData(ViewAction.Refresh);
      }
    }

    private void OnReminderFormClosed(Object sender, EventArgs ea)
    {
      this.Form.Closed -= new EventHandler(this.OnReminderFormClosed);
      this.Form = null;
    }

    /// <summary>
    /// Returns true only when the popup was shown; Refresh uses that to decide whether to reapply
    /// the current-reminders filter.
    /// </summary>
    internal Boolean ShowDueReminders(Boolean justLoggedIn)
    {
      Boolean Result = false;
      ViewAction reason = 0;

      // At login, Result is already true, so the popup can open with reason View even when no
      // reminder is newer than the last logout.
      if (justLoggedIn)
      {
        Result = true;
        reason = ViewAction.View;

        try
        {
          this.dtPrevious = DateTime.Now;
          // Starts from the logout time when one is recorded and moves back 10 seconds. A logout
          // at 09:00:00 gives 08:59:50, so a reminder at 08:59:55 still counts as new.
          if (this.DBLayers.LoginCpt.State.Logout.Time != null) this.dtPrevious = (DateTime)this.DBLayers.LoginCpt.State.Logout.Time;
          this.dtPrevious = this.dtPrevious.AddSeconds(-10);
        }
        catch (Exception Ex)
        {
          MessageBox.Show("Unable to determine previous connection time.\n\n" + Ex.Message);
          this.dtPrevious = DateTime.Now;
        }
      }
      // With no current reminders it returns before dtPrevious is advanced.
      if (this.GetReminderCount(true) == 0) return false;

      DataView dv = new DataView(this.DBLayers.Item.DBTable.DSTable);
      // Uses the same filter as the current-reminders count.
      dv.RowFilter = this.DBLayers.Filter.InvariantCpts.CurrentRemindersCpt.RowFilter;

      foreach (DataRowView drv in dv)
      {
        DSDatabase.ItemRow ir = (DSDatabase.ItemRow)drv.Row;
        ItemCpt ic = this.DBLayers.Item.DBTable.Cpt(ir);

        if (ic != null)
        {
          //check that we have not reminded the user of this event before...
          if (ic.DBRow.DateReminder != null)
          {
            // Only reminders newer than the previous check send mail or start the program, and
            // they change the popup reason to Tick.
            if (ic.DBRow.DateReminder > this.dtPrevious)
            {
              Result = true;
              reason = ViewAction.Tick;

              if (this.ActorCpt.Settings.Reminders.SendEMail || this.ActorCpt.Settings.Reminders.SendEMailToAssignedToUser || this.ActorCpt.Settings.Reminders.SendEMailToOwnedByUser)
              {
                // Any exception while building or sending the mails is swallowed, so the program
                // launch and the remaining rows still run.
                try
                {
                  TMDBSettings dbSettings = this.DBLayers.DBSettings;
                  String subject = "Reminder: " + Cpts.Item.EMail.Parse(ic, dbSettings.EMail.DefaultSubject);
                  String body = Cpts.Item.EMail.Parse(ic, dbSettings.EMail.DefaultMessage);
                  Boolean attach = dbSettings.EMail.AttachItem;

                  // A recipient counts only if its setting is on and its address is not empty.
                  Boolean sendToMe = this.ActorCpt.Settings.Reminders.SendEMail && this.ActorCpt.DBRow.EMailAddress != String.Empty;
                  Boolean sendToAssignedTo = this.ActorCpt.Settings.Reminders.SendEMailToAssignedToUser && ic.AssignedToCpt.DBRow.EMailAddress != String.Empty;
                  Boolean sendToOwnedBy = this.ActorCpt.Settings.Reminders.SendEMailToOwnedByUser && ic.OwnedByCpt.DBRow.EMailAddress != String.Empty;

                  if (sendToMe)
                  {
                    String EMailAddress = this.ActorCpt.DBRow.EMailAddress;

                    // Drops a second mail when the logged-in actor is also the assignee or owner;
                    // an actor who owns and is assigned the item gets one mail.
                    if (this.ActorCpt == ic.AssignedToCpt) sendToAssignedTo = false;
                    if (this.ActorCpt == ic.OwnedByCpt) sendToOwnedBy = false;

                    if(EMailAddress !=String.Empty) Drabetro.TaskMerlin.Cpts.Item.EMail.SendAsync(ic, this.ActorCpt, EMailAddress, "", subject, body, attach);
                  }
                  if (sendToAssignedTo)
                  {
                    String EMailAddress = ic.AssignedToCpt.DBRow.EMailAddress;

                    // Likewise, an assignee who is also the owner receives one mail.
                    if (ic.AssignedToCpt == ic.OwnedByCpt) sendToOwnedBy = false;

                    if(EMailAddress !=String.Empty)Drabetro.TaskMerlin.Cpts.Item.EMail.SendAsync(ic, this.ActorCpt, EMailAddress, "", subject, body, attach);
                  }
                  if (sendToOwnedBy)
                  {
                    String EMailAddress = ic.OwnedByCpt.DBRow.EMailAddress;
                    if(EMailAddress !=String.Empty) Drabetro.TaskMerlin.Cpts.Item.EMail.SendAsync(ic, this.ActorCpt, EMailAddress, "", subject, body, attach);
                  }
                }
                catch { }
              }

              // RunProgram is an optional command line run for each new reminder; errors from
              // parsing or starting it are swallowed.
              String fileName = this.ActorCpt.Settings.Reminders.RunProgram;
              fileName = fileName.Trim();
              if (fileName != String.Empty)
              {
                //http://msdn.microsoft.com/en-us/library/ms404308.aspx
                try
                {
                  String cmdLine = String.Empty;
                  Int32 position = 0;
                  // A leading quote makes the text up to the closing quote the file name: "My
                  // App.exe" /q gives My App.exe with arguments /q. Without a closing quote, the
                  // rest becomes the file name with no arguments.
                  if (fileName[0] == '\"')
                  {
                    fileName = fileName.Substring(1);
                    position = fileName.IndexOf('\"');
                    if (position > 0)
                    {
                      cmdLine = fileName.Substring(position + 1);
                      fileName = fileName.Substring(0, position);
                    }
                  }
                  else
                  {
                    // Unquoted, the first space or slash ends the file name: notify.exe /q gives
                    // notify.exe with arguments /q. A slash at position 0 leaves the whole text as
                    // the file name.
                    position = fileName.IndexOfAny(new Char[] { ' ', '/' });
                    if (position > 0)
                    {
                      cmdLine = fileName.Substring(position);
                      fileName = fileName.Substring(0, position);
                    }
                  }
                  fileName = fileName.Trim();
                  cmdLine = cmdLine.Trim();
                  // Arguments go through the same Parse as the mail subject and body, with the
                  // item.
                  cmdLine = Cpts.Item.EMail.Parse(ic, cmdLine);
                  System.Diagnostics.Process.Start(fileName, cmdLine);
                }
                catch { }
              }
            }
          }
        }
      }

      // After the scan, the check time moves to now, so the same reminders are not treated as new
      // on the next tick.
      dv.Dispose();
      this.dtPrevious = DateTime.Now;

      // The popup also needs the actor's ShowPopup setting; when it is off, the method returns
      // false even when reminders fired.
      if (!Result) return false;
      if (!this.ActorCpt.Settings.Reminders.ShowPopup) return false;

      this.ShowPopUp(reason);
      return true;
    }

    /// <summary>
    /// Counts rows of the item table under the current or the all reminder filter.
    /// </summary>
    private Int32 GetReminderCount(Boolean currentReminders)
    {
      DataView dv = new DataView(this.DBLayers.Item.DBTable.DSTable);
      String rowFilter = currentReminders ? this.DBLayers.Filter.InvariantCpts.CurrentRemindersCpt.RowFilter : this.DBLayers.Filter.InvariantCpts.AllRemindersCpt.RowFilter;

      try
      {
        dv.RowFilter = rowFilter;
        return dv.Count;
      }
      catch (Exception Ex)
      {
        // The row filter text is added to the message; Refresh turns this into a warning.
        throw new Exception("Unable to count reminders: " + rowFilter, Ex);
      }
      finally
      {
        dv.Dispose();
      }
    }
    /// <summary>
    /// Sets the drop-down caption, the two menu counts and the bell image on four controls, inside
    /// a layout suspension of the main form.
    /// </summary>
    internal void UpdateMenuCounts()
    {
      FilterCpt ic = this.DBLayers.Filter.InvariantCpts.CurrentRemindersCpt;
      // Returns before counting when the current-reminders filter is missing.
      if (ic == null) return;

      Int32 count = this.GetReminderCount(true);
      Int32 totalCount = this.GetReminderCount(false);

      this.Explorer.MainForm.SuspendLayout();
      // Zero clears the button caption; 3 gives "3 Reminder" followed by the result of Plural(3).
      if (count == 0)
      {
        this.tbiReminders.Text = "";
      }
      else
      {
        this.tbiReminders.Text = count.ToString() + " Reminder" + Drabetro.TaskMerlin.Utils.String.Plural(count);
      }

      Bitmap bitmap = count == 0 ? Resources.Program.Program.Bell : Resources.Program.Program.BellInformation;
      this.miCurrentReminders.Text = "Current Reminders (" + count + ")";
      this.miAllReminders.Text = "All Reminders (" + totalCount + ")";
      this.tbiReminders.Image = bitmap;
      this.miReminders.Image = bitmap;
      this.miViewReminderPopup.Image = bitmap;
      this.tbMainReminderPopup.Image = bitmap;

      this.Explorer.MainForm.ResumeLayout();
    }
    /// <summary>
    /// The grid selection is kept only when a reminders view is already shown, because only then do
    /// the rows likely carry over.
    /// </summary>
    private void SelectFilter(Boolean all)
    {
      CptList cl = null;
      if (this.DBLayers.ViewManager.InReminders) cl = this.TaskGrid.SelectedCpts;

      this.Explorer.ShowFilter(all ? this.DBLayers.Filter.InvariantCpts.AllRemindersCpt : this.DBLayers.Filter.InvariantCpts.CurrentRemindersCpt);
      if (cl != null) this.TaskGrid.SelectedCpts = cl;
    }
    /// <summary>
    /// Updates the counts, applies the current-reminders filter again when it is shown, and
    /// refreshes any open popup.
    /// </summary>
    private void OnRemindersChanged(Object sender, CptLayerEventArgs ea)
    {
      this.UpdateMenuCounts();

      if (this.DBLayers.ViewManager.InCurrentReminders)
      {
        this.Explorer.ShowFilter(this.DBLayers.Filter.InvariantCpts.CurrentRemindersCpt);
      }

      this.RefreshData();
    }

    #endregion Worker Methods
  }
}
