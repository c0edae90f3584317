/*
 * Handles the main window's Windows messages and decides whether to show, hide or minimize the
 * app. The handler creates the account, tray, hot key and screen controllers around the form and
 * disposes them in reverse order. WndProc first lets CustomWinAPI claim its custom messages, then
 * reacts to window-position, system-command and hot key messages. ShowApp, MinimizeApp and
 * ToggleShowApp act on the main form when Screen reports a login and on the login form otherwise.
 * They share LastRestoredState so a minimized form comes back in its earlier state.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Drabetro.TaskMerlin.App;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin
{
    #region MainFormHandler

    [DoNotObfuscateAttribute]
    internal class MainFormHandler
    {
        private const int WM_WINDOWPOSCHANGING = 0x0046;
        private const int WM_SYSCOMMAND = 0x0112;
        private const int WM_HOTKEY = 0x0312;
        private const int SC_CLOSE = 0xF060;
        private const int SC_MINIMIZE = 0xF020;
        private const int MOD_SHIFT = 0x0004;

        internal MainApp App;
        internal MainForm MainForm;
        internal AccountController Account;
        internal TrayIconController Tray;
        internal HotKeyHandler HotKey;
        internal MainFormScreen Screen;
        private bool Disposed;

        internal MainFormHandler(MainApp app, MainForm mainForm, DBCptLayers dbLayers)
        {
            App = app;
            MainForm = mainForm;
            MainForm.Icon = Product.AppIcon;
            Account = new AccountController(this);
            Tray = new TrayIconController(this, dbLayers);
            HotKey = new HotKeyHandler(this, dbLayers);
            Screen = new MainFormScreen(this, dbLayers);
        }
        /// <summary>
        /// The finalizer passes false, so the controllers are left alone and only the Disposed flag
        /// is set.
        /// </summary>
        ~MainFormHandler() { Dispose(false); }
        public void Dispose()
        {
            if (Disposed) { return; }
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// With disposing true, the controllers are released in reverse of their construction order
        /// and their fields are set to null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (Disposed) { return; }
            if (disposing)
            {
                Screen.Dispose(); Screen = null;
                HotKey.Dispose(); HotKey = null;
                Tray.Dispose(); Tray = null;
                Account.Dispose(); Account = null;
            }
            Disposed = true;
        }

        internal event EventHandler CmdMinimize;
        /// <summary>
        /// Returns true only when a custom message was consumed; the standard messages handled
        /// below still return false so normal processing continues.
        /// </summary>
        internal bool WndProc(ref Message msg)
		{
            object o = null;
            int mutex = App.Mutex.mutexHandle;
            if (CustomWinAPI.HandleTest(ref msg, mutex)) { return true; }
            
            if (CustomWinAPI.HandleRenameItem(ref msg, ref o))
            {
                // HandleRenameItem supplies the tree view in o. A failed cast or rename is shown
                // in a message box, and the message still counts as handled.
                try { ItemCptTreeView tv = (ItemCptTreeView)o; Cpts.Item.Edit.Rename(tv, tv.GetSelectedCpt()); }
                catch (Exception ex) { MessageBox.Show(ex.Message, "Unable to rename item"); }
                return true;
            }
            
            if (CustomWinAPI.HandleShowRemoteApp(ref msg, mutex))
            { try { ShowApp(); } catch (Exception ex) { MessageBox.Show(ex.Message, "Unable to display main window"); } return true; }
            if (CustomWinAPI.HandleCloseRemoteApp(ref msg))
            { try { CloseApp(); } catch (Exception ex) { MessageBox.Show(ex.Message, "Unable to close main window"); } return true; }            

            if (msg.Msg == WM_WINDOWPOSCHANGING)
            {
                // For WM_WINDOWPOSCHANGING, LParam points to the new window position, which is
                // read here into a CaretHelper.WindowPosition.
                CaretHelper.WindowPosition wp = (CaretHelper.WindowPosition)Marshal.PtrToStructure(msg.LParam, typeof(CaretHelper.WindowPosition));
                // Windows parks minimized top-level windows at (-32000, -32000). The current state
                // is saved before CmdMinimize is raised, so a Maximized form is restored as
                // Maximized.
                if (wp.x == -32000 && wp.y == -32000)
                {
                    //in this situation form is usually minimizing         
                    if (MainForm.WindowState != FormWindowState.Minimized) { LastRestoredState = MainForm.WindowState; }
                    if (CmdMinimize != null) { CmdMinimize(this, EventArgs.Empty); }
                }
            }

            else if (msg.Msg == WM_SYSCOMMAND)
            {
                if ((int)msg.WParam == SC_CLOSE)
                {
                    // Only flags the tray controller that the close came from the close command;
                    // the close itself goes ahead through default processing.
                    Tray.CloseButtonPressed = true;                    
                }
                else if ((int)msg.WParam == SC_MINIMIZE)
                {
                }
            }

            else if (msg.Msg == WM_HOTKEY)
            {
                // For WM_HOTKEY, the low word of LParam carries the modifier flags. With Shift
                // pressed a new item is created; otherwise the window is toggled.
                if (((int)msg.LParam & MOD_SHIFT) > 0)
                {
                    Screen.NewItem();
                }
                else
                {
                    ToggleShowApp();
                }
            }

            return false;
        }
        internal void ShowApp()
        {
            if (Screen.IsLoggedIn) 
            { 
                MainForm.Show(); 
                // Restores LastRestoredState instead of Normal, which keeps a form that was
                // maximized before minimizing maximized.
                if (MainForm.WindowState == FormWindowState.Minimized) { MainForm.WindowState = LastRestoredState; }
                UiHelper.BringToFront(MainForm);
                UiHelper.ActivateForm(MainForm);
            }
            else { Account.ShowLoginForm(); }
        }
        internal void CloseApp() { MainForm.Close(); }
        private void MinimizeApp()
        {
            // With a tray icon the window is hidden entirely; without one it is minimized to the
            // taskbar.
            if (Tray.IsIconVisible)
            {
                if (Screen.IsLoggedIn) { MainForm.Hide(); }
                else { Account.HideLoginForm(); }
            }
            else
            {
                if (Screen.IsLoggedIn) 
                {
                    //an open item editor is closed first
                    if (ItemEditor.IsOpen)
                    {
                        ItemEditor.Close();
                        // IsOpen is checked again after Close because the editor may stay open,
                        // and in that case the minimize is abandoned.
                        if (ItemEditor.IsOpen)
                        {
                            return;//the editor refused to close. do nothing
                        }
                    }
                    MainForm.WindowState = FormWindowState.Minimized;
                }
                else { Account.MinimizeLoginForm(); }
            }
        }
        /// <summary>
        /// Returns true when a window was shown and false when one was minimized. A visible main
        /// form behind another window is brought forward, not minimized.
        /// </summary>
        internal bool ToggleShowApp()
        {
            bool result = false;
            if (Screen.IsLoggedIn)
            {
                if (MainForm.Visible && WinAPIEngine.IsForegroundWindow(MainForm))
                {
                    if (MainForm.WindowState == FormWindowState.Minimized) { ShowApp(); result = true; }
                    else { MinimizeApp(); }
                }
                else { ShowApp(); result = true; }
            }
            else if (Account.LoginForm.Visible)
            {
                if (Account.LoginForm.WindowState == FormWindowState.Minimized) { Account.ShowLoginForm(); result = true; }
                else { Account.MinimizeLoginForm(); }
            }
            else { Account.ShowLoginForm(); result = true; }
            return result;
        }
        /// <summary>
        /// Normal covers the case where no minimize has been seen yet.
        /// </summary>
        private FormWindowState LastRestoredState = FormWindowState.Normal;
    }
    
    #endregion
    

}
