/*
 * Starts the application. Main first compares Product.Version with CptCoreVersion, then builds a
 * MainApp whose Run calls Initialize once and RunSession repeatedly. Initialize loads the
 * registration and configuration files, handles the one-shot command-line modes, checks the
 * license, chooses a database and takes the single-instance lock; returning false ends the
 * program. Each RunSession loads a MainData, runs the main form, unloads, saves configuration and
 * returns MsgHandler.DoRestart, so Run loops again only when a restart was requested. The Mutex
 * opened in Initialize is re-ensured in every session and closed in Run's finally block.
 */
using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
    public sealed class MainApp
    {
        /// <summary>
        /// Holds the depth last returned by ApplyVisualStyles: Depth8Bit by default, or Depth32Bit
        /// when visual styles and alpha blending are both active.
        /// </summary>
        internal System.Windows.Forms.ColorDepth ColorDepth
        {
            get
            {
                return this.imageColorDepth;
            }
        }

        /// <summary>
        /// STAThread is required for Windows Forms dialogs. The catch covers the version check and
        /// the MainApp constructor, because Run handles its own exceptions.
        /// </summary>
        [System.STAThread]
        private static void Main()
        {
            try
            {
                Drabetro.TaskMerlin.App.Product.IsBeta = false;
                if (Drabetro.TaskMerlin.App.Product.Version.ToString() != Drabetro.TaskMerlin.App.Product.CptCoreVersion)
                {
                    System.Windows.Forms.MessageBox.Show("A component version conflict has been detected with the installation. To resolve this problem, uninstall TaskMerlin using Add/Remove Programs on the Control Panel, and install it again.", "TaskMerlin Component Version Conflict", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
                else
                {
                    // SetCompatibleTextRenderingDefault must be called before the first window is
                    // created, so it runs before MainApp and any form exist.
                    System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
                    Drabetro.TaskMerlin.MainApp mainApp = new Drabetro.TaskMerlin.MainApp();
                    mainApp.Run();
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Unable to initialize TaskMerlin", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        internal Drabetro.TaskMerlin.AppOptions Options;
        /// <summary>
        /// Opened in Initialize, re-ensured at the start of each RunSession and closed in Run's
        /// finally block.
        /// </summary>
        internal Drabetro.TaskMerlin.App.SingleInstanceLock Mutex;
        internal Drabetro.TaskMerlin.App.AppLauncher Launcher;
        internal Drabetro.TaskMerlin.AppMsgHandler MsgHandler;
        internal Drabetro.TaskMerlin.ItemCpt Catalog;
        private System.Windows.Forms.ColorDepth imageColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;


        /// <summary>
        /// Options is created first because the AppMsgHandler constructor takes it.
        /// </summary>
        internal MainApp()
        {
            this.Options = new Drabetro.TaskMerlin.AppOptions();
            this.Mutex = new Drabetro.TaskMerlin.App.SingleInstanceLock();
            this.Launcher = new Drabetro.TaskMerlin.App.AppLauncher();

            this.MsgHandler = new Drabetro.TaskMerlin.AppMsgHandler(this.Options);
        }
        /// <summary>
        /// firstRun is true only for the first RunSession call. Later iterations run only while
        /// RunSession returns true. If reporting an error through MsgHandler itself throws, both
        /// messages are joined into a plain message box. The Mutex is closed even when Initialize
        /// returned false before opening it.
        /// </summary>
        private void Run()
        {
            try
            {
                bool flag = this.Initialize();
                if (flag)
                {
                    bool flag2 = true;
                    bool flag3;
                    do
                    {
                        flag3 = this.RunSession(flag2);
                        flag2 = false;
                    } while (flag3);
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    this.MsgHandler.Warning("Initialization Error", "", ex);
                }
                catch (System.Exception ex2)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message + "\n\n" + ex2.Message, "Application Initialization Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
            }
            finally
            {
                this.Mutex.Close();
            }
        }

        /// <summary>
        /// The registration file is initialized and read before anything else, so /? help is shown
        /// without touching the configuration file. Every early exit returns false, which makes Run
        /// skip the session loop.
        /// </summary>
        private bool Initialize()
        {
            string registrationFile = Drabetro.TaskMerlin.App.StartupSettings.Ax;
            bool result;
            if (!this.Options.TMRegHandler.Initialize(registrationFile))
            {
                result = false;
            }
            else
            {

                this.Options.TMRegHandler.Read();

                bool showHelp = Drabetro.TaskMerlin.App.StartupSettings.ShowHelp;
                string configFile = Drabetro.TaskMerlin.App.StartupSettings.ConfigFile;
                string text = Drabetro.TaskMerlin.App.StartupSettings.Database;
                bool compact = Drabetro.TaskMerlin.App.StartupSettings.Compact;
                bool clearLocks = Drabetro.TaskMerlin.App.StartupSettings.ClearLocks;
                bool compactOption = Drabetro.TaskMerlin.App.StartupSettings.CompactQuiet;
                if (showHelp)
                {
                    this.ShowCommandLineHelp();
                    result = false;
                }
                else if (!this.Options.TMConfigHandler.Initialize(configFile))
                {
                    result = false;
                }
                else
                {
                    this.Options.TMConfigHandler.Read();

                    this.imageColorDepth = this.ApplyVisualStyles();
                    // A database named on the command line replaces the configured one. It is
                    // split into a server and a path before being applied.
                    if (text != string.Empty)
                    {
                        Drabetro.TaskMerlin.App.DatabaseConnector.SetCurrentDatabase(this.Options, Drabetro.TaskMerlin.Utils.DatabasePathParser.GetServer(text), Drabetro.TaskMerlin.Utils.DatabasePathParser.GetPath(text));
                    }

                    // Compact takes precedence over clear-locks when both are given. Both modes
                    // finish before the license check and return false, so no main window opens.
                    if (compact)
                    {
                        Drabetro.TaskMerlin.App.LockManager.CompactDatabase(this.Options.General.DatabasePath, compactOption);
                        result = false;
                    }
                    else if (clearLocks)
                    {
                        Drabetro.TaskMerlin.DefaultApplication cpt = new Drabetro.TaskMerlin.DefaultApplication(Drabetro.TaskMerlin.ApplicationID.TaskMerlin, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);
                        Drabetro.TaskMerlin.SimpleDBPort simpleDBPort = new Drabetro.TaskMerlin.SimpleDBPort();
                        simpleDBPort.Filename = this.Options.General.DatabasePath;
                        Drabetro.TaskMerlin.SimpleMsgHandler handler = new Drabetro.TaskMerlin.SimpleMsgHandler();
                        Drabetro.TaskMerlin.TMImagesHandler hand = new Drabetro.TaskMerlin.TMImagesHandler();
                        Drabetro.TaskMerlin.DefaultFeatures dFeat = new Drabetro.TaskMerlin.DefaultFeatures();
                        Drabetro.TaskMerlin.DBCptLayers dBCptLayers = new Drabetro.TaskMerlin.DBCptLayers(cpt, simpleDBPort, handler, hand, dFeat);

                        // Empties Data in every Computer row and in the Status_Recur setting. The
                        // layers are disposed before the confirmation box appears.
                        dBCptLayers.Database.ExecuteSQL("UPDATE Computer SET Data = ''");
                        dBCptLayers.Database.ExecuteSQL("UPDATE Setting SET Data = '' WHERE Name = 'Status_Recur'");

                        dBCptLayers.Dispose();
                        dBCptLayers = null;

                        System.Windows.Forms.MessageBox.Show("Locks have been cleared for \"" + this.Options.General.DatabasePath + "\"", "TaskMerlin Clear Locks", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        result = false;
                    }
                    else if (!Drabetro.TaskMerlin.App.LicenseChecker.Check(this.Options))
                    {
                        result = false;
                    }
                    else
                    {
                        Drabetro.TaskMerlin.App.CustomWinAPI.RegisterApp();
                        // When aki is true the RForm dialog is shown modally. Any result other
                        // than OK ends startup. After OK, Check runs again, so the updated
                        // registration must pass before the app continues.
                        if (Drabetro.TaskMerlin.App.LicenseChecker.aki(this.Options.TMReg))
                        {
                            Drabetro.TaskMerlin.RForm rForm = new Drabetro.TaskMerlin.RForm(this.Options);

                            System.Windows.Forms.DialogResult dialogResult = rForm.ShowDialog();
                            rForm.Dispose();
                            if (dialogResult != System.Windows.Forms.DialogResult.OK)
                            {
                                result = false;
                                return result;
                            }

                            if (!Drabetro.TaskMerlin.App.LicenseChecker.Check(this.Options))
                            {
                                result = false;
                                return result;
                            }
                        }
                        // A database is chosen here only when none came from the command line. The
                        // wizard's selection is read before the form is disposed, and it is saved
                        // to the configuration file. Without the wizard, the configured
                        // StartupDatabase is used if OpenStartupDatabase is set; otherwise the
                        // current database is left as it is.
                        if (text == string.Empty)
                        {
                            if (this.Options.General.ShowDatabaseWizard)
                            {
                                Drabetro.TaskMerlin.App.WelcomeForm welcomeForm = new Drabetro.TaskMerlin.App.WelcomeForm(this.Options);

                                System.Windows.Forms.DialogResult dialogResult2 = welcomeForm.ShowDialog();
                                System.String server = welcomeForm.SelectedDatabaseServer;
                                System.String path = welcomeForm.SelectedDatabasePath;
                                welcomeForm.Dispose();

                                if (dialogResult2 != System.Windows.Forms.DialogResult.OK)
                                {
                                    result = false;
                                    return result;
                                }

                                Drabetro.TaskMerlin.App.DatabaseConnector.SetCurrentDatabase(this.Options, server, path);

                                this.Options.TMConfigHandler.Write();
                            }
                            else if (this.Options.General.OpenStartupDatabase)
                            {
                                Drabetro.TaskMerlin.App.DatabaseConnector.SetCurrentDatabase(this.Options, this.Options.TMConfig.StartupDatabase);
                            }
                        }
                        // When NoDatabase is set the instance lock is skipped. Otherwise a failed Open
                        // brings the instance that holds the lock to the front, and this one
                        // exits.
                        if (!this.Options.General.NoDatabase && !this.Mutex.Open(this.Options.General.ServerName, this.Options.General.DatabasePath))
                        {
                            Drabetro.TaskMerlin.App.CustomWinAPI.ShowRemoteApp(this.Mutex.LockKey);
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Visual styles are re-applied at the start of every session, so changes to
        /// AllowVisualStyles or AllowAlphaBlending take effect on restart.
        /// </summary>
        private bool RunSession(bool firstRun)
        {
            this.imageColorDepth = this.ApplyVisualStyles();

            // Failure throws, and the exception is reported by Run's catch through
            // MsgHandler.Warning.
            if (!this.Options.General.NoDatabase && !this.Mutex.EnsureOpen(this.Options.General.ServerName, this.Options.General.DatabasePath))
            {
                throw new System.Exception("Unable to recreate mutex");
            }

            // Resets the restart flag so that DoRestart reflects only requests made during this
            // session.
            this.MsgHandler.ClearRestart();
            try
            {
                if (this.Options.TMConfig.SplashScreen.ShowOnStartup)
                {
                    this.MsgHandler.StartupBegin("Loading TaskMerlin...");
                }
                Drabetro.TaskMerlin.MainData mainData = new Drabetro.TaskMerlin.MainData(this);

                try
                {
                    mainData.LoadData();
                    // A restart requested while loading returns at once without showing the main
                    // form. The finally block still ends the startup and shutdown displays.
                    if (this.MsgHandler.DoRestart)
                    {
                        return this.MsgHandler.DoRestart;
                    }
                    Drabetro.TaskMerlin.DBCptLayers dBLayers = mainData.DBLayers;
                    // A null DBLayers is let through to the main form. Only an existing but
                    // disconnected one ends the loop with false.
                    if (dBLayers != null && !dBLayers.DBPort.IsConnected)
                    {
                        return false;
                    }
                }
                catch (System.Exception ex)
                {
                    this.MsgHandler.StartupEnd();
                    // After a load failure, ShowDatabaseWizard is saved as true so the next start
                    // offers the wizard. Errors from disconnecting are swallowed so that
                    // CriticalError is still reported.
                    this.Options.General.ShowDatabaseWizard = true;
                    this.Options.TMConfigHandler.Write();
                    try
                    {
                        Drabetro.TaskMerlin.DBCptLayers dBLayers2 = mainData.DBLayers;
                        if (dBLayers2 != null && dBLayers2.DBPort.IsConnected)
                        {
                            dBLayers2.DBPort.Disconnect();
                        }
                    }
                    catch
                    {
                    }
                    this.MsgHandler.CriticalError("An error occurred while starting TaskMerlin", "", ex);
                    return this.MsgHandler.DoRestart;
                }
                // Blocks until the main form closes.
                this.RunMainForm(mainData);
                try
                {
                    // An error while unloading only produces a warning, so Dispose, the pending
                    // action and the configuration save still run.
                    mainData.UnloadData();
                }
                catch (System.Exception ex2)
                {
                    this.MsgHandler.Warning("An error occurred while closing TaskMerlin", "", ex2);
                }
                mainData.Dispose();
                mainData = null;
                // Runs after the data has been disposed. The current database is then added to the
                // recent list, and the configuration is written.
                this.Launcher.RunPendingAction(this.Options, null);
                this.Options.TMConfigHandler.XmlFile.AddCurrentToRecent();
                this.Options.TMConfigHandler.Write();
            }
            finally
            {
                // Runs on every exit path, including the early returns above.
                this.MsgHandler.StartupEnd();
                this.MsgHandler.ShutdownEnd();
            }
            return this.MsgHandler.DoRestart;
        }
        /// <summary>
        /// The form is attached to MsgHandler before its message loop starts. DetachForm runs even
        /// if the form throws.
        /// </summary>
        private void RunMainForm(Drabetro.TaskMerlin.MainData data)
        {
            try
            {
                Drabetro.TaskMerlin.MainForm mainForm = new Drabetro.TaskMerlin.MainForm(this, data.DBLayers);
                this.MsgHandler.AttachForm(mainForm);
                System.Windows.Forms.Application.Run(mainForm);
                mainForm = null;
            }
            finally
            {
                this.MsgHandler.DetachForm();
            }
        }

        private void ShowCommandLineHelp()
        {
            string text = Drabetro.TaskMerlin.App.Product.Name + " " + Drabetro.TaskMerlin.App.Product.DisplayVersion + "    " + Drabetro.TaskMerlin.App.Product.Copyright;
            System.Windows.Forms.MessageBox.Show(text + "\n\n/cfg:<filename>\nSpecifies the configuration file. If the file does not exist, it is created.\n\n/reg:<filename>\nSpecifies the license file. If the file does not exist, it is created.\n\n/db:<filename>\nSpecifies the database (instead of using the current database in the configuration file).\n\n/compact\nCompacts or repairs the current database and then closes TaskMerlin (note: ensure that no other users are connected to the database).\n\n/clearlocks\nClears database locks (note: ensure that no other users are connected to the database).\n\n/edit:<#itemid|itempath>\nOpens the specified item for editing (#ID or full path using a backslash as a folder separator).\n\n/?\nDisplays this help screen.", "TaskMerlin Command Line Arguments", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// Returns Depth8Bit unless AllowVisualStyles is set, styles actually become enabled and
        /// AllowAlphaBlending is set; only then does it return Depth32Bit. If enabling throws,
        /// AllowVisualStyles is turned off and saved, so later sessions skip the attempt and get
        /// Depth8Bit.
        /// </summary>
        private System.Windows.Forms.ColorDepth ApplyVisualStyles()
        {
            System.Windows.Forms.ColorDepth result = System.Windows.Forms.ColorDepth.Depth8Bit;

            if (this.Options.TMConfig.AllowVisualStyles)
            {
                try
                {
                    Drabetro.Riverview.Utils.EnableVisualStyles();
                    if (Drabetro.Riverview.Utils.IsVisualStylesEnabled && this.Options.TMConfig.AllowAlphaBlending)
                    {
                        result = System.Windows.Forms.ColorDepth.Depth32Bit;
                    }
                }
                catch (System.Exception ex)
                {
                    this.MsgHandler.Warning("Windows Visual Styles could not be enabled.", "", ex);
                    this.Options.TMConfig.AllowVisualStyles = false;
                    this.Options.TMConfigHandler.Write();
                }
            }

            return result;
        }
    }
}
