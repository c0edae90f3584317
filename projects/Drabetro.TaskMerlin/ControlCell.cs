/*
 * Abstract DataGridView text-box cell base that adds only an internal constructor.
 */
namespace Drabetro.TaskMerlin
{
    using System.Windows.Forms;

    [DoNotObfuscate]
    internal abstract class ControlCell : DataGridViewTextBoxCell
    {
        internal ControlCell()
        {
        }
    }
}
