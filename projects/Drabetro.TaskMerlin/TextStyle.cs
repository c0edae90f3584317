using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;
using Microsoft.Win32;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Cpts.Item;
using Drabetro.TaskMerlin.Columns;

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
        Underline = 4,
        // Link run modes of the hyperlink controller: with OpenByDefault a click edits the link
        // (Shift opens it), AllowCpt lets item links open, Bold lets web links open.
        OpenByDefault = 8,
        AllowCpt = 16,
        ItemPreview = Bold | AllowCpt,
        ItemPreviewEditing = ItemPreview | OpenByDefault
    }
    #endregion
}
