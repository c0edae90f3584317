namespace Infragistics.Win.UltraWinSchedule
{
    using System.Collections;


    /// <summary>
	///  Used to store which rows are in use when laying out the <see cref="AllDayEvent"/>s.
	/// </summary>
	internal class LogicalColumnHelper
	{
		private BitArray rowsUsed;
		
		internal LogicalColumnHelper()
		{
		}
		
		internal void InitRowsUsed(int count)
		{
			// All bits start false, meaning no rows are taken; calling this again discards the
			// previous state.
			this.rowsUsed = new BitArray(count);
		}

		internal BitArray RowsUsed
		{
			get 
			{
				return this.rowsUsed; 
			}
		}


	}
}
