/*
 * Bundles print brushes into one value handed to ProjectDetailsPreview, which fills the summary
 * header with SummaryBackBrush, writes its labels with SummaryTextBrush and draws grid lines from
 * GridColor.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using ComponentFactory.Krypton.Navigator;			// Krypton Components
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;
using Microsoft.Win32;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Drawing objects used for printing
	/// </summary>
	internal struct PrintBrushes
	{
        public Brush BorderBrush;
        public Brush LineBrush;

		// Header
        public Brush SummaryBackBrush;
        public Brush SummaryTextBrush;

        public Brush AlternateBrush;
        public Brush HighlightBrush;

		// Misc
        public Brush Text;
        /// <summary>
        /// Held as a brush, then wrapped in a Pen for row baselines and column separators.
        /// </summary>
        public Brush GridColor;
	}
}
