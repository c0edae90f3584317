/*
 * Shared constants for vertical padding, default normal, summary and percent-complete bar heights,
 * and an 11 by 11 default indicator size.
 */
using System.Drawing;

namespace Infragistics.Win.UltraWinGanttView
{
	internal static class TaskMetrics
	{
		public const int VerticalPadding = 4;
		public const int DefaultBarHeight = 9;
		public const int DefaultPercentCompleteBarHeight = 5;
		public const int DefaultBarHeightSummary = 6;
		public static readonly Size DefaultIndicatorSize = new Size( 11, 11 );
	}
}
