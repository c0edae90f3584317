/*
 * Bundles two rectangles, an integer position and a ResolvedTaskSettings reference into one
 * mutable object, with every field public and all four set together by the constructor.
 */
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGanttView.Views;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
	// Internal class used to encapsulate the position info of a task in a GanttViewElem
	internal class TaskPositionInfo
	{
		public Rectangle                actualRect = Rectangle.Empty;
		public Rectangle                rowRect = Rectangle.Empty;
		/// <summary>
		/// These initial values last only until the constructor body runs; the sole constructor
		/// assigns every field, so the initial values are always overwritten.
		/// </summary>
		public int                      visiblePosition = -1;
		public ResolvedTaskSettings     resolvedTaskSettings;

		internal TaskPositionInfo(Rectangle actualRect, Rectangle rowRect, int visiblePosition, ResolvedTaskSettings resolvedTaskSettings)
		{
			this.actualRect = actualRect;
			this.rowRect = rowRect;
			this.visiblePosition = visiblePosition;
			this.resolvedTaskSettings = resolvedTaskSettings;
		}
	}	
}
