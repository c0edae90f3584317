/*
 * Holds a form's current position, size and window state alongside its normal-state bounds, with
 * FirstTime starting out true.
 */
using Drabetro.ProductLib;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
    internal class WindowLayout
    {

        internal System.Drawing.Point Location;
        internal System.Drawing.Size Size;
        internal FormWindowState WindowState;
        internal System.Drawing.Point NormalLocation;
        internal System.Drawing.Size NormalSize;
        internal bool FirstTime = true;
    }

}
