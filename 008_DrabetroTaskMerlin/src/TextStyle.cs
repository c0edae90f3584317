using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;
using Microsoft.Win32;
using Drabetro.Riverview;
using Drabetro.Calendar;
using Drabetro.TaskMerlin.Cpts.Item;
using Drabetro.TaskMerlin.Const;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Events;
using Drabetro.TaskMerlinControl;
using Drabetro.TaskMerlinEngine;

namespace Drabetro.TaskMerlin
{
    #region DataType
    //=============================================================================
    // Data Types
    //=============================================================================
    /// <summary>
    /// Enumeration of text style options. This is implemented as a bit-wise flags
	/// </summary>
    [Flags()]
    internal enum TextStyle
    {
        /// <summary>
        /// Combine values bitwise, for example Bold | Italic = 3; None means no styling.
        /// </summary>
        None = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4
    }
    #endregion
}
