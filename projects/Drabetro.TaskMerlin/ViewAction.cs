/*
 * Names the actions a view can be told to perform, each pinned to an explicit int value.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;
using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Resources;
using Drabetro.TaskMerlin.Utils;
using System.Windows;
using Microsoft.VisualBasic;

namespace Drabetro.TaskMerlin
{
    #region Enums
    /// <summary>
    /// View actions
    /// </summary>
    internal enum ViewAction : int
    {

        /// <summary>
        /// Zero, so a default-initialised ViewAction means no action.
        /// </summary>
        None = 0,
        Refresh = 1,
        View = 2,
        Edit = 3,
        Delete = 4,
        Export = 5,
        Tick = 6		// the reminder timer found new reminders
    }

    #endregion
}
