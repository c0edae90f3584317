/*
 * Tracks whether a shared database has newer data than the explorer has loaded, shows that state
 * on the refresh toolbar button and menu item, and reloads when asked or when auto-refresh is due.
 * Timer ticks go through ProcessTimerTick into CheckForUpdates. That step counts items stamped by
 * other actors or computers since the item table was loaded, and stores the result in the
 * database's Refreshed flag. The refresh menu item and RefreshSource changes go to Reload instead.
 * Reload reloads only when the main form is the only open window, then offers to reset timestamps
 * that lie more than a day ahead. Initialize must run before events arrive, and Terminate detaches
 * the handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Drabetro.TaskMerlin.Utils;
using Drabetro.TaskMerlin.Images;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// Handles shared database timer events for the explorer and is
    /// used to refresh client data against the shared database
    /// </summary>
    internal class RefreshController
    {
        #region Private Variables
        /// <summary>
        /// Source of the main form controls, the status strip and the database layers; cleared on
        /// explicit dispose.
        /// </summary>
        private Drabetro.TaskMerlin.ExplorerController Explorer;
        private DBCptLayers DBLayers;

        private bool Disposed;
        /// <summary>
        /// Per-instance guard so a Reload started while another is still running (for example
        /// during its modal message boxes) returns at once.
        /// </summary>
        private bool ProgressActive;
        /// <summary>
        /// Static, so one timer check in progress blocks tick processing for every
        /// RefreshController instance, not just this one.
        /// </summary>
        private static bool TimerActive;
        #endregion


        #region Constructor / Destructor
        internal RefreshController(ExplorerController explorer)
        {
            Explorer = explorer;
            DBLayers = explorer.DBLayers;
        }

        /// <summary>
        /// Attaches the handlers first, then sets visibility, and that step already runs one update
        /// check. So the button state is correct before the user sees it.
        /// </summary>
        internal void Initialize()
        {
            LoadEventHandlers();

            UpdateVisibility();
            RefreshToolButton.Enabled = true;
        }

        internal void Terminate()
        {
            UnloadEventHandlers();
        }


        ~RefreshController()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            if (Disposed)
            {
                return; /* Already disposed */
            }

            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only an explicit Dispose clears the references; the finalizer path (disposing false)
        /// just marks the object disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return; /* Already disposed */
            }

            if (disposing)
            {
                Explorer = null;
                DBLayers = null;
            }

            Disposed = true;
        }
        #endregion Constructor / Destructor


        /*
         * Event Handling
         */
        #region Event Handling
        /// <summary>
        /// Loads the event handlers offered by the handler
        /// </summary>
        private void LoadEventHandlers()
        {
            /* Explorer Events */
            RefreshSource.Changed += new System.EventHandler(ALIChangeFilter);
            EditRefreshMenuItem.Click += new System.EventHandler(RefreshMenuItemClickFilter);
        }


        /// <summary>
        /// Unloads the event handlers offered by this handler
        /// </summary>
        private void UnloadEventHandlers()
        {
            /* Explorer Events */
            RefreshSource.Changed -= new System.EventHandler(ALIChangeFilter);
            // Removing a freshly created delegate works because delegate equality compares target
            // and method, so it matches the one added in LoadEventHandlers.
            EditRefreshMenuItem.Click -= new System.EventHandler(RefreshMenuItemClickFilter);
        }


        /// <summary>
        /// The count includes the main form itself, so a value of 1 means no child windows are
        /// open.
        /// </summary>
        private bool IsOnlyWindow()
        {
            return (Application.OpenForms.Count <= 1);
        }


        /// <summary>
        /// Reloads the explorer from the shared database, then checks for future-dated items. If
        /// child windows are open, it only reports on the status strip that a refresh is waiting.
        /// </summary>
        private void Reload()
        {
            if (ProgressActive)
                return;

            try
            {
                // Set inside the try so the finally clears it even when the shared-mode check
                // returns early.
                ProgressActive = true;

                if (!DBLayers.DBPort.IsSharedMode)
                {
                    return;
                }

                if (IsOnlyWindow())
                {
                    Explorer.Reload();

                    // Items stamped later than now plus one day are counted as future-dated. For
                    // example, at 10:00 on one day the cutoff is 10:00 the next day. This call
                    // also updates the database's Refreshed flag as a side effect.
                    DateTime oneDayInTheFuture = DateTime.Now.AddDays(1);
                    int timeActors = GetNumberOfItemsWithDateStampsInTheFuture(oneDayInTheFuture);
                    if (timeActors > 0)
                    {
                        DialogResult result = System.Windows.Forms.MessageBox.Show(timeActors.ToString()
                            + " item(s) have a timestamp of one day or more in the future. This\n"
                            + "could occur if a user connected to the database has an incorrect date\n"
                            + "setting on their PC.\n"
                            + "\n"
                            + "Would you like to fix the timestamps now?", "Data Validation Warning",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                        if (result != DialogResult.Yes)
                            return;

                        try
                        {
                            // Moves every item beyond the cutoff back to the database's current
                            // time, whoever stamped it, which is broader than the count, since
                            // that excluded this actor and computer.
                            string sql = "UPDATE Item SET DateStamp = NOW() WHERE (DateStamp > #" + Drabetro.TaskMerlin.Utils.Time.GetUniversalDateTime(oneDayInTheFuture) + "#)";
                            DBLayers.Database.ExecuteSQL(sql);

                            result = System.Windows.Forms.MessageBox.Show("The timestamps have been fixed. The database will now be reloaded.",
                                "Success", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                            // Cancel leaves the database updated but skips the second reload.
                            if (result == DialogResult.OK)
                            {
                                Explorer.Reload();
                            } 
                        }
                        catch (Exception ex)
                        {
                            // When the update fails and auto-refresh is on, the interval is raised
                            // to at least 15 minutes; for example 5 becomes 15, while 30 stays 30.
                            if (DBLayers.DBSettings.AutoRefresh.Enabled)
                            {
                                if (DBLayers.DBSettings.AutoRefresh.Interval < 15) DBLayers.DBSettings.AutoRefresh.Interval = 15;
                            }

                            System.Windows.Forms.MessageBox.Show(ex.Message, "Error Updating Timestamps",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                else
                {
                    // Refreshed is true when the last check found no newer items, so the message
                    // only differs in its wording and severity.
                    if (Explorer.DBLayers.Database.Refreshed)
                    {
                        Explorer.StatusStrip.Show("Close child windows to refresh data", Images.Index.MessageType.Information);
                    }
                    else
                    {
                        Explorer.StatusStrip.Show("New data is available (close child windows to refresh data)", Images.Index.MessageType.Warning);
                    }
                }
            }
            finally
            {
                ProgressActive = false;
            }
        }
        #endregion Event Handling

        /*
        * Event Handlers
        */
        #region Event Handlers
        /// <summary>
        /// Respond to the refresh source change event
        /// </summary>
        private void ALIChangeFilter(object sender, EventArgs e)
        {
            Reload();
        }

        /// <summary>
        /// Respond to the Refresh menu item click event
        /// </summary>
        private void RefreshMenuItemClickFilter(object sender, EventArgs e)
        {
            Reload();
        }
        #endregion Event Handlers

        /*
         * Properties
         */
        #region Properties
        internal ToolStripButton RefreshToolButton
        {
            get { return Explorer.MainForm.tbMainRefresh; }
        }

        internal ToolStripSeparator RefreshSeparator
        {
            get { return Explorer.MainForm.miEditRefreshSeparator; }
        }

        internal ToolStripMenuItem EditRefreshMenuItem
        {
            get { return Explorer.MainForm.miEditRefresh; }
        }

        private ActorCpt ActorCpt
        {
            get { return DBLayers.LoginCpt; }
        }

        private ComputerCpt ComputerCpt
        {
            get { return DBLayers.HostCpt; }
        }

        /// <summary>
        /// The explorer's view state object; its Changed event triggers Reload.
        /// </summary>
        internal RefreshSource RefreshSource
        {
            get { return Explorer.ViewState; }
        }
        #endregion Properties

        /*
         * Event Handling
         */
        #region Handling
        /// <summary>
        /// Handler that responds to the timer event
        /// </summary>
        internal void HandleTimerTick()
        {
            ProcessTimerTick();
        }


        /// <summary>
        /// Returns the number of items stamped after dateToCheck by a different actor or computer
        /// than the current one, or 0 when none match or the query throws. On success it also sets
        /// Refreshed to true only for a zero count; on failure it reports on the status strip and
        /// leaves Refreshed unchanged.
        /// </summary>
        private int GetNumberOfItemsWithDateStampsInTheFuture(DateTime dateToCheck)
        {
            try
            {
                DocDB database = DBLayers.Database;

                // Records when this check ran, even if the query below fails.
                database.RefreshCheckTime = DateTime.Now;

                string sql = "SELECT COUNT(*) FROM Item WHERE (DateStamp > #" + Drabetro.TaskMerlin.Utils.Time.GetUniversalDateTime(dateToCheck)
                             + "#) AND ((ActorIDStamp <> " + ActorCpt.ID + ") OR (ComputerIDStamp <> " + ComputerCpt.ID + "))";

                int count = database.ExecuteSQLScalarInt(sql);
                database.Refreshed = (count == 0);

                if (count > 0)
                {
                    return count;
                }
            }
            catch (Exception ex)
            {
                Explorer.StatusStrip.Show("Unable to determine refresh status: "
                           + ex.Message, Images.Index.MessageType.Critical);
            }

            return 0;
        }


        /// <summary>
        /// Quits quietly when there is no database, the login user is not in context, or the
        /// database is not shared. Otherwise it checks for changes newer than the last load and
        /// refreshes the indicators.
        /// </summary>
        private void CheckForUpdates()
        {
            if (DBLayers == null)
            {
                return;
            }

            if (DBLayers.Database == null)
            {
                return;
            }

            if (!DBLayers.LoginUser.InContext)
            {
                return;
            }

            if (!DBLayers.DBPort.IsSharedMode)
            {
                return;
            }

            // Passing the load time of the item table means the count covers only changes made
            // elsewhere since this client last loaded.
            GetNumberOfItemsWithDateStampsInTheFuture(DBLayers.Database.Tables.Item.Stats.LoadTime);

            UpdateProgressIndicator();

            if (!DBLayers.Database.Refreshed)
            {
                if (DBLayers.DBSettings.AutoRefresh.Enabled)
                {
                    // Auto-refresh is due once the interval in minutes has passed since the load.
                    // For example, with a load at 10:00 and an interval of 15, the first tick at
                    // or after 10:15 calls Reload.
                    DateTime time = DBLayers.Database.Tables.Item.Stats.LoadTime.AddMinutes(DBLayers.DBSettings.AutoRefresh.Interval);
                    if (DateTime.Now >= time)
                    {
                        Reload();
                    }
                }
            }
        }


        /// <summary>
        /// Wraps CheckForUpdates with the static guard and sends any exception to the message
        /// handler as a warning, so a failed check does not escape the timer.
        /// </summary>
        private void ProcessTimerTick()
        {
            if (TimerActive)
                return;

            try
            {
                TimerActive = true;

                CheckForUpdates();
            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Item Retrieve Failed", "", ex);
            }
            finally
            {
                TimerActive = false;
            }
        }

        /// <summary>
        /// Both the toolbar button and the menu item show the normal alert image when data is
        /// current and the bad alert image when newer data exists.
        /// </summary>
        private void UpdateProgressIndicator()
        {
            RefreshToolButton.Image = DBLayers.Database.Refreshed
                ? global::Drabetro.TaskMerlin.Resources.MainToolbar.MainToolbarImages.ama_AlertNormal
                : global::Drabetro.TaskMerlin.Resources.MainToolbar.MainToolbarImages.ama_AlertBad;

            EditRefreshMenuItem.Image = DBLayers.Database.Refreshed
                ? global::Drabetro.TaskMerlin.Resources.MainToolbar.MainToolbarImages.ama_AlertNormal
                : global::Drabetro.TaskMerlin.Resources.MainToolbar.MainToolbarImages.ama_AlertBad;

            Explorer.StatusStrip.UpdateProgressIndicator();
        }

        /// <summary>
        /// The refresh controls only apply to a shared database, so they are hidden otherwise.
        /// </summary>
        private void UpdateVisibility()
        {
            RefreshToolButton.Visible = DBLayers.DBPort.IsSharedMode;
            RefreshSeparator.Visible = DBLayers.DBPort.IsSharedMode;
            EditRefreshMenuItem.Visible = DBLayers.DBPort.IsSharedMode;

            ProcessTimerTick();
        }
        #endregion Event Handling
    }
}
