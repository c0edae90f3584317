/*
 * Holds the measured sizes for the legend key area and derives per-item and total sizes from them.
 * Callers set the text and bar sizes, the row and column counts, and the HasCalculated flag. The
 * class never measures anything or sets that flag itself.
 */
namespace Infragistics.Win.UltraWinGanttView.Printing
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinGanttView;
	using Infragistics.Shared;

	internal class LegendMetrics
	{
		#region Private Members

		private int detailsAreaWidth;
		private Size keyTextSize;
		private Size keyBarSize;
		private int keyColumnCount;
		private int keyRowCount;
		private bool hasCalculated;

		#endregion //Private Members

		#region Constructor

		internal LegendMetrics()
		{
		}

		#endregion //Constructor
		
		#region Properties
		
		#region Public
		
		public int DetailsAreaWidth
		{
			get { return this.detailsAreaWidth; }
			set { this.detailsAreaWidth = value; }
		}

		/// <summary>
		/// The taller of the key text and the key bar. A text height of 14 and a bar height of 10
		/// give 14.
		/// </summary>
		public int ItemHeight
		{
			get	
			{ 
				Size textSize = this.KeyTextSize;
				return Math.Max( textSize.Height, this.KeyBarSize.Height ); 
			}
		}

		/// <summary>
		/// Text width, then one margin, then bar width. For example, 60 + margin 4 + 30 = 94.
		/// </summary>
		public int ItemWidth
		{
			get	
			{ 
				Size textSize = this.KeyTextSize;
				return textSize.Width + 
					KeyAreaSettings.leftRightMargin + 
					this.KeyBarSize.Width; 
			}
		}

		public bool HasCalculated
		{
			get { return this.hasCalculated; }
			set { this.hasCalculated = value; }
		}

		public Size KeyBarSize
		{
			get { return keyBarSize; }
			set { keyBarSize = value; }
		}

		public int KeyColumnCount
		{
			get { return keyColumnCount; }
			set { keyColumnCount = value; }
		}

		public int KeyRowCount
		{
			get { return keyRowCount; }
			set { keyRowCount = value; }
		}

		public Size KeyTextSize
		{
			get { return this.keyTextSize; }
			set { this.keyTextSize = value; }
		}

		/// <summary>
		/// One margin at the top, then each row adds its item height plus a margin. With ItemHeight
		/// 16, a margin of 4 and 3 rows, the height is 4 + 20 × 3 = 64. With zero rows only the
		/// margin remains.
		/// </summary>
		public int RequiredHeight
		{
			get
			{
				return KeyAreaSettings.topBottomMargin + 
					( ( this.ItemHeight + KeyAreaSettings.topBottomMargin ) * this.KeyRowCount );
			}
		}
 
		#endregion //Public
		
		#endregion //Properties
	}
}
