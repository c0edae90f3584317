/*
 * Layout record for one all-day event area row: its Top offset, found by summing earlier row
 * heights, its Height, and the index of the first event placed in it. As a struct, an array
 * element is changed in place, while a read returns a copy.
 */
using System;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Stores information describing an all-day event area row.
    /// </summary>
    internal struct AllDayEventRow
    {
        #region Member variables

        private int height;
        private int top;
        private int firstEventIndex;

        #endregion //Member Variables

        #region Properties

        public int Top
        {
            get { return this.top; }
            set { this.top = value; }
        }

        public int Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        public int FirstEventIndex
        {
            get { return this.firstEventIndex; }
            set { this.firstEventIndex = value; }
        }
        #endregion //Properties

        public override string ToString()
        {
            return String.Format("Top = {0}; Height = {1}", this.Top, this.Height);
        }
    }
}
