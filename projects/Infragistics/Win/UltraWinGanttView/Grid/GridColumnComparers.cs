/*
 * Three comparers that sort grid columns or task column settings for layout. Each one treats
 * nulls, and in two of them hidden or invisible items, as equal to each other and places them
 * after every real item. The remaining items are ordered by a numeric position: the resolved
 * row-layout X origin, a caller-supplied position map, or the settings' VisiblePosition.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGanttView.UIElements;

namespace Infragistics.Win.UltraWinGanttView.Grid
{
	internal class GridColumnOriginXComparer : IComparer<UltraGridColumn>
	{
		#region IComparer<UltraGridColumn> Members

		public int Compare( UltraGridColumn x, UltraGridColumn y )
		{
			// When y is null or hidden, a visible x comes first (-1). When both are null or hidden
			// they compare equal, so hidden columns collect at the end.
			if ( y == null || y.HiddenResolved )
			{
				if ( x == null || x.HiddenResolved)
					return 0;
				return -1;
			}

			if ( x == null || x.HiddenResolved )
			{
				// y isn't null due to last if above
				return 1;
			}

			// Both columns are visible here, so a column at OriginX 2 sorts before one at OriginX
			// 5.
			return x.RowLayoutColumnInfo.OriginXResolved.CompareTo( y.RowLayoutColumnInfo.OriginXResolved );
		}

		#endregion
	}

    internal class GridColumnNewVisiblePositionComparer : IComparer<UltraGridColumn>
    {
        #region IComparer<UltraGridColumn> Members

        private Dictionary<UltraGridColumn, int> newVisiblePositions;

        /// <summary>
        /// The map is held by reference, not copied, and supplies the position for each column
        /// being compared.
        /// </summary>
        public GridColumnNewVisiblePositionComparer( Dictionary<UltraGridColumn, int> newVisiblePositions )
        {
            this.newVisiblePositions = newVisiblePositions;
        }

        public int Compare( UltraGridColumn x, UltraGridColumn y )
        {
            if ( y == null )
            {
                if ( x == null )
                    return 0;
                return -1;
            }

            if ( x == null )
                return 1;

            // Both columns must be keys in the map; the Dictionary indexer throws
            // KeyNotFoundException for a missing column.
            int x1 = newVisiblePositions[x];
            int x2 = newVisiblePositions[y];
            return x1.CompareTo( x2 );
        }

        #endregion
    }

    internal class TaskColumnSettingsVisiblePositionComparer : IComparer<TaskColumnSettings>
    {
        #region IComparer<TaskColumnSettings> Members

        public int Compare( TaskColumnSettings x, TaskColumnSettings y )
        {
            if ( y == null || !y.VisibleResolved )
            {
                if ( x == null || !x.VisibleResolved )
                    return 0;
                return -1;
            }

            // An invisible x sorts after a visible y, which keeps visible settings first and
            // ordered by VisiblePosition.
            if ( x == null || !x.VisibleResolved )
                return 1;

            return x.VisiblePosition.CompareTo( y.VisiblePosition );
        }

        #endregion
    }
}
