/*
 * Wraps a list of horizontal page slices that is built elsewhere and exposes how many slices there
 * are, the last one, and the unused width summed over all of them. The sum is computed on first
 * read and then cached. Changes to the list or its pages after that read are not reflected in
 * TotalRemainingPageWidth.
 */
namespace Infragistics.Win.UltraWinGanttView.Printing
{
	using System.Collections.Generic;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinGanttView;
	using Infragistics.Shared;

	internal class HorizontalPageInfoHolder
	{
		#region Private Members

		List<HorizontalPrintPageInfo> horizontalPageInfos;
		/// <summary>
		/// -1 means not yet computed. A real total cannot be -1, because each page's remaining
		/// width is kept at zero or above.
		/// </summary>
		private int totalRemainingPageWidth = -1;

		#endregion //Private Members
		
		#region Constructor

		#region Internal

		internal HorizontalPageInfoHolder( List<HorizontalPrintPageInfo> horizontalPageInfos )
		{
			this.horizontalPageInfos = horizontalPageInfos;
		}

		#endregion //Internal
		
		#endregion //Constructor

		#region Properties

		#region Internal

		internal List<HorizontalPrintPageInfo> HorizontalPageInfos
		{
			get { return this.horizontalPageInfos; }
		}

		internal int TotalRemainingPageWidth
		{
			get 
			{
				if( this.totalRemainingPageWidth == -1 )
				{
					this.totalRemainingPageWidth = HorizontalPrintPageInfo.CalculateTotalRemainingPageWidth( this.horizontalPageInfos );
				}

				return this.totalRemainingPageWidth; 
			}
		}
	
		internal int PageCount
		{
			get { return this.horizontalPageInfos.Count; }
		}

		/// <summary>
		/// Returns null for an empty list rather than throwing, so callers must check for null.
		/// </summary>
		public HorizontalPrintPageInfo LastPage
		{
			get 
			{ 
				if( this.HorizontalPageInfos.Count > 0 )
				{
					return HorizontalPageInfos[HorizontalPageInfos.Count-1];
				}

				return null; 
			}
		}
	
		#endregion //Internal

		#endregion //Properties
	}
}
