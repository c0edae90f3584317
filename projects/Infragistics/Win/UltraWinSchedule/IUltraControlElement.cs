using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Summary description for IUltraControlElement.
	/// </summary>
	public interface IUltraControlElement 
	{
		/// <summary>
		/// Returns the control that hosts this element; the editor owner locates the embedded
		/// editor through MainUIElement rather than this method.
		/// </summary>
		Control GetControl();
		/// <summary>
		/// May be null; callers such as GetEditorElement check for null before searching its
		/// descendants.
		/// </summary>
		UIElement MainUIElement { get; }

        /// <summary>
        /// Resolves the ToolTipCtx to the specified tooltip info structure.
        /// </summary>
        /// <param name="toolTipInfo">The tooltip info structure to resolve to.</param>
        /// <returns>True if the tooltip info was resolved.</returns>
        bool ResolveToolTipCtx(ref ToolTipInfo toolTipInfo);

        bool IsAppearanceCachingEnabled();
    }
}
