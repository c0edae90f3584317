/*
 * Static Windows Forms helpers that toggle context menu items, switch cursors, raise and activate
 * forms, scale minimum sizes, convert control positions, find the process main window form and
 * force garbage collection. The members keep no shared state, and each acts only on the arguments
 * it is given.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.Utils
{
    internal class UiHelper
    {
        #region Variables
        #endregion
        #region Destructors and constructors
        #endregion
        #region Interface to Application
        #region Interface to WinAPI
        internal static void Sleep(int duration)
        {
            // Blocks the calling thread, so when called on the UI thread the forms stop repainting
            // and taking input for the whole duration.
            System.Threading.Thread.Sleep(duration);
        }
        #endregion
        #region Methods
        internal static void SetMenuItemsEnabled(ContextMenuStrip contextMenu, bool enabled)
        {
            // Only top-level items are changed; items inside submenus keep their own Enabled
            // state.
            foreach (ToolStripItem item in contextMenu.Items)
            {
                item.Enabled = enabled;
            }
        }

        internal static void SetWaitCursor(System.Windows.Forms.Control control, bool wait)
        {
            if (wait)
            {
                control.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            }
            else
            {
                control.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        internal static void BringToFront(System.Windows.Forms.Form form)
        {
            //
            // Bring the form forward without keeping it on top
            //
            if (form != null)
            {
                form.TopMost = true;
                // Setting TopMost to true raises the window above the others, and resetting it
                // right away leaves it raised without pinning it on top.
                form.TopMost = false;
            }
        }
        internal static void ActivateForm(System.Windows.Forms.Form form)
        {
            if (form != null)
            {
                form.Activate();
            }
        }
        internal static void ScaleMinimumSize(System.Windows.Forms.Form form)
        {
            //
            // Set the minimum size to the current scaling
            //
            form.MinimumSize = new System.Drawing.Size(Riverview.Utils.ScaledX(form.MinimumSize.Width), Riverview.Utils.ScaledY(form.MinimumSize.Height));
        }
        internal static System.Drawing.Point FormLocation(System.Windows.Forms.Form form, System.Windows.Forms.Control control)
        {
            //
            // Use to get the form position relative to the control
            //
            System.Drawing.Point point = control.PointToScreen(System.Drawing.Point.Empty);
            // For a form at (100,100) and a control at (10,20) whose client origin is at screen
            // (120,150), the result is (10+20, 20+50) = (30,70).
            return control.Location + (System.Drawing.Size)(point - (System.Drawing.Size)form.Location);
        }
        internal static System.Windows.Forms.Form GetMainWindowForm()
        {
            // Returns null when the process has no main window or the handle belongs to no
            // control, and the cast throws if that control is not a Form.
            return (System.Windows.Forms.Form)System.Windows.Forms.Control.FromHandle(Process.GetCurrentProcess().MainWindowHandle);
        }
        #endregion
        #region Procedures
        /// <summary>
        /// Forces the garbage collector to run
        /// </summary>
        internal static void CollectGarbage()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // The second pass reclaims objects whose finalizers ran during the wait.
            GC.Collect();
        }
        #endregion
        #endregion
    }
}
