/*
 * Copies, backs up, compacts or repairs the database file. SaveAs, Backup and a confirmed Compact
 * with Added true do no file work: they record the paths and a PendingAction and set Restart.
 * RunPendingAction must then be called to carry out the queued action, after which Reset clears
 * every field. Compact with Added false runs at once after its confirmation. Compact and repair
 * move the live file to a unique .backup name, rebuild the database from it at the original path,
 * and try to move the backup back if the rebuild throws.
 */
namespace Drabetro.TaskMerlin.App
{
    using Drabetro.TaskMerlin.Utils;
    using System;
    using System.Windows.Forms;

    internal class DatabaseManager
    {
        /// <summary>
        /// Action queued by SaveAs, Backup or a confirmed deferred compact; None makes
        /// RunPendingAction do nothing.
        /// </summary>
        private PendingAction pendingAction;
        /// <summary>
        /// Set to true each time an action is queued, read through Restart and cleared only by
        /// Reset.
        /// </summary>
        private bool restart;
        /// <summary>
        /// Source file for save-as and backup; for compact and repair, the live database path that
        /// is rebuilt in place.
        /// </summary>
        private string DBPath = string.Empty;
        /// <summary>
        /// Copy destination for save-as and backup; for compact and repair, DoRepairOrCompact
        /// overwrites it with the unique .backup name the original is moved to.
        /// </summary>
        private string DBBackup = string.Empty;

        public DatabaseManager()
        {
        }

        internal enum PendingAction
        {
            None = 0,
            SaveAs = 1,
            Backup = 2,
            Compact = 3,
            Repair = 4
        }

        internal bool Restart
        {
            get
            {
                return this.restart;
            }
        }

        /// <summary>
        /// Returns the manager to idle, so a later RunPendingAction does nothing until something
        /// new is queued.
        /// </summary>
        private void Reset()
        {
            this.DBPath = string.Empty;
            this.DBBackup = string.Empty;
            this.pendingAction = PendingAction.None;
            this.restart = false;
        }

        /// <summary>
        /// Each Do method catches its own exceptions and shows them in a message box, so Reset runs
        /// after both success and failure. With None no case matches and the state is left
        /// untouched.
        /// </summary>
        internal void RunPendingAction(AppOptions appOptions, Form frmMain)
        {
            switch (this.pendingAction)
            {
                case PendingAction.SaveAs:
                    this.DoSaveAs(appOptions, frmMain);
                    this.Reset();
                    return;

                case PendingAction.Backup:
                    this.DoBackup(frmMain);
                    this.Reset();
                    return;

                case PendingAction.Compact:
                    // The flag only changes the wording of messages; the same CompactAndRepair
                    // call is made for both compact and repair.
                    this.DoRepairOrCompact(frmMain, false);
                    this.Reset();
                    return;

                case PendingAction.Repair:
                    this.DoRepairOrCompact(frmMain, true);
                    this.Reset();
                    return;
            }
        }

        /// <summary>
        /// Only queues a copy of strDBOld to strDBNew and asks for a restart; nothing touches the
        /// disk until RunPendingAction. frmMain is not used here.
        /// </summary>
        internal void SaveAs(Form frmMain, string strDBOld, string strDBNew)
        {
            this.DBPath = strDBOld;
            this.DBBackup = strDBNew;
            this.pendingAction = PendingAction.SaveAs;
            this.restart = true;
        }

        private void DoSaveAs(AppOptions appOptions, Form frmMain)
        {
            try
            {
                frmMain.Cursor = Cursors.WaitCursor;
                // The third argument lets the copy overwrite an existing file at the destination.
                System.IO.File.Copy(this.DBPath, this.DBBackup, true);
                frmMain.Cursor = Cursors.Default;
                // Reached only when the copy succeeded, so a failed save never becomes the
                // database the next session opens (and adds to the recent files).
                DatabaseConnector.SetCurrentDatabase(appOptions, string.Empty, this.DBBackup);
            }
            catch (Exception exception)
            {
                frmMain.Cursor = Cursors.Default;
                MessageBox.Show(frmMain, "Unable to save the current database as \"" + this.DBBackup + "\".\n\n" + exception.Message, "Save Database As Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Queues a copy like SaveAs does, but DoBackup does not switch the current database to the
        /// copy.
        /// </summary>
        internal void Backup(Form frmMain, string DBPath, string DBBackup)
        {
            this.DBPath = DBPath;
            this.DBBackup = DBBackup;
            this.pendingAction = PendingAction.Backup;
            this.restart = true;
        }

        private void DoBackup(Form frmMain)
        {
            try
            {
                frmMain.Cursor = Cursors.WaitCursor;
                System.IO.File.Copy(this.DBPath, this.DBBackup, true);
                frmMain.Cursor = Cursors.Default;
                // The success message is shown only after the copy returns, so it is never reached
                // when File.Copy throws.
                MessageBox.Show(frmMain, "The current database has been successfully backed up to:\n\n\"" + this.DBBackup + "\"", "Backup Database", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception exception)
            {
                frmMain.Cursor = Cursors.Default;
                MessageBox.Show(frmMain, "Unable to backup the current database to \"" + this.DBBackup + "\".\n\n" + exception.Message, "Error Backing Up Database", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Passes repair as false, so the compact wording is used. Added chooses between deferring
        /// the work to RunPendingAction and running it right away.
        /// </summary>
        internal void Compact(Form frmMain, string strDBTemp, bool Added)
        {
            this.RepairOrCompact(frmMain, false, strDBTemp, Added);
        }

        /// <summary>
        /// Stores strDBTemp as the database path and asks for confirmation. With Added true, OK
        /// only queues the action and sets Restart; with Added false, OK runs DoRepairOrCompact
        /// immediately. On Cancel no action is queued, but DBPath has already been overwritten.
        /// </summary>
        private void RepairOrCompact(Form frmMain, bool repair, string strDBTemp, bool Added)
        {
            // str is the verb used in sentences ("compact" + "ed" gives "compacted"). str2 is the
            // capitalised form used in titles, for example "Error " + "Compact" + "ing Database".
            string str = repair ? "repair" : "compact";
            string str2 = repair ? "Repair" : "Compact";
            try
            {
                frmMain.Cursor = Cursors.WaitCursor;
                this.DBPath = strDBTemp;
                if (Added)
                {
                    DialogResult result = MessageBox.Show(frmMain, "The current database will be " + str + "ed. Make sure\nno other users are currently accessing the database.\n\nTaskMerlin will restart during this operation.", str2 + " Database", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.OK)
                    {
                        this.pendingAction = repair ? PendingAction.Repair : PendingAction.Compact;
                        this.restart = true;
                    }
                }
                else
                {
                    DialogResult result2 = MessageBox.Show(frmMain, "Database \"" + this.DBPath + "\" will be " + str + "ed.", str2 + " Database", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (result2 == DialogResult.OK)
                    {
                        this.DoRepairOrCompact(frmMain, repair);
                    }
                }
            }
            catch (Exception exception)
            {
                frmMain.Cursor = Cursors.Default;
                MessageBox.Show(frmMain, exception.Message, "Error " + str2 + "ing Database", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // Restores the cursor on every path, including both Cancel paths where no other
                // line resets it.
                frmMain.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Works in two phases. First the file at DBPath is moved to a unique .backup name; if that
        /// fails, false is returned before any rebuild. Then the database is rebuilt from the
        /// backup into DBPath, and true is returned only if that succeeds. Both callers ignore the
        /// result.
        /// </summary>
        private bool DoRepairOrCompact(Form frmMain, bool repair)
        {
            string str = repair ? "repair" : "compact";
            string str2 = repair ? "Repair" : "Compact";
            try
            {
                frmMain.Cursor = Cursors.WaitCursor;
                // Moving the file instead of copying it leaves the original as the untouched
                // rebuild source and frees DBPath for the output.
                this.DBBackup = Drabetro.TaskMerlin.Utils.File.UniqueFilename(this.DBPath, ".backup");
                System.IO.File.Move(this.DBPath, this.DBBackup);
            }
            catch (Exception exception)
            {
                frmMain.Cursor = Cursors.Default;
                MessageBox.Show(frmMain, exception.Message, "Error " + str2 + "ing Database", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            try
            {
                // Reads the moved original and writes the result at the original path, so later
                // sessions open the same file name.
                Database.CompactAndRepair(this.DBBackup, this.DBPath);
                frmMain.Cursor = Cursors.Default;
                MessageBox.Show(frmMain, "The database has been successfully " + str + "ed.\n\nThe original database has been saved as\n\"" + this.DBBackup + "\"", str2 + " Database", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }
            catch (Exception exception2)
            {
                // Removes any partial output and tries to move the backup back into place. A failure
                // here is added to the compaction error that is shown.
                string restoreError = string.Empty;
                try
                {
                    // Removes any partly written output first, because File.Move throws when the
                    // destination already exists.
                    if (System.IO.File.Exists(this.DBPath))
                    {
                        System.IO.File.Delete(this.DBPath);
                    }
                    System.IO.File.Move(this.DBBackup, this.DBPath);
                }
                catch (Exception exception3)
                {
                    restoreError = "\n\nThe original database could not be restored and remains at\n\"" + this.DBBackup + "\"\n\n" + exception3.Message;
                }
                frmMain.Cursor = Cursors.Default;
                MessageBox.Show(frmMain, exception2.Message + restoreError, "Error " + str2 + "ing Database", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        /// <summary>
        /// Static form of the same move-and-rebuild, with no owner form and no wait cursor. Quiet
        /// hides only the success message; errors are still shown.
        /// </summary>
        internal static void CompactDatabase(string DBPath, bool Quiet)
        {
            string newFileName = string.Empty;
            try
            {
                newFileName = Drabetro.TaskMerlin.Utils.File.UniqueFilename(DBPath, ".backup");
                System.IO.File.Move(DBPath, newFileName);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Error Compacting Database", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            try
            {
                Database.CompactAndRepair(newFileName, DBPath);
                if (!Quiet)
                {
                    MessageBox.Show("The database has been successfully compacted.\n\nThe original database has been saved as\n\"" + newFileName + "\"", "Compact Database", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception exception2)
            {
                // Same restore as in DoRepairOrCompact: if moving the original back fails, its
                // location at newFileName is added to the error text.
                string restoreError = string.Empty;
                try
                {
                    if (System.IO.File.Exists(DBPath))
                    {
                        System.IO.File.Delete(DBPath);
                    }
                    System.IO.File.Move(newFileName, DBPath);
                }
                catch (Exception exception3)
                {
                    restoreError = "\n\nThe original database could not be restored and remains at\n\"" + newFileName + "\"\n\n" + exception3.Message;
                }
                MessageBox.Show(exception2.Message + restoreError, "Error Compacting Database", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }

}
