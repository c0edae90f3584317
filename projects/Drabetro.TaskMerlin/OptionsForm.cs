/*
 * Adds three private boolean flags to the options form, each starting as false.
 */
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin
{
    internal partial class OptionsForm : KryptonForm
    {
        private bool InLoadFontAndColor = false;
        private bool InSaveFontAndColor = false;

        private bool DBDescChanged = false;
    }
}
