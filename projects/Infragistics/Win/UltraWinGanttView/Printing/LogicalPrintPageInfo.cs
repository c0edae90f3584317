/*
 * Pairs one horizontal slice with one vertical slice to identify a single printed page. PrintInfo
 * builds a fresh instance each time the current page is requested, and only when both slices
 * exist. The constructor stores both references as given, without checking them.
 */
namespace Infragistics.Win.UltraWinGanttView.Printing
{
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinGanttView;
	using Infragistics.Shared;

	internal class LogicalPrintPageInfo
	{
		#region Private Members

		private HorizontalPrintPageInfo horizontalPrintPageInfo;
		private VerticalPrintPageInfo verticalPrintPageInfo;

		#endregion Private Members

		#region Constructor

		#region Internal

		internal LogicalPrintPageInfo(
			HorizontalPrintPageInfo horizontalPrintPageInfo,
			VerticalPrintPageInfo verticalPrintPageInfo )
		{
			this.horizontalPrintPageInfo = horizontalPrintPageInfo;
			this.verticalPrintPageInfo = verticalPrintPageInfo;
		}

		#endregion //Internal

		#endregion Constructor

		#region Properties

		#region Public

		public HorizontalPrintPageInfo HorizontalPrintPageInfo
		{
			get { return this.horizontalPrintPageInfo; }
		}

		public VerticalPrintPageInfo VerticalPrintPageInfo
		{
			get { return this.verticalPrintPageInfo; }
		}

		#endregion //Public
		
		#endregion Properties
	}
}
