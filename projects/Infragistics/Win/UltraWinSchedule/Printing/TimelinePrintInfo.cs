/*
 * Holds the page-layout state for printing one resource in the Timeline style. That state is the
 * full date range, the list of date ranges printed one per page, the zero-based index of the
 * current range, and the one-based owner page with its page count. As a struct, a copy carries its
 * own counters, while any copies share the same PrintRanges list.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
    /// <summary>
    /// Holds information about layout of pages for Timeline printing for single resource.
    /// </summary>
    internal struct TimelinePrintInfo
    {
        #region Members

        public DateTimeRange FullRange;
        public List<DateTimeRange> PrintRanges;

        public bool PageInfoCalculated;
        public int CurrentPageIndex;
        public int CurrentOwnerPage;
        public int OwnerPageCount;

        #endregion //Members

        #region Constructor

        internal TimelinePrintInfo(DateTime rangeStart, DateTime rangeEnd)
        {
            this.PrintRanges = null;
            this.FullRange = new DateTimeRange(rangeStart, rangeEnd);
            this.PageInfoCalculated = false;
            this.CurrentPageIndex = 0;
            this.CurrentOwnerPage = 1;
            this.OwnerPageCount = 1;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Returns null when no ranges exist or the index is out of range; otherwise it returns the
        /// range for CurrentPageIndex.
        /// </summary>
        public DateTimeRange CurrentPrintRange
        {
            get
            {
                if (this.PrintRanges == null || this.PrintRanges.Count == 0)
                    return null;

                if (this.CurrentPageIndex < 0 || this.CurrentPageIndex >= this.PrintRanges.Count)
                    return null;

                return this.PrintRanges[this.CurrentPageIndex];
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Converts the one-based owner page into the index of its first owner. For example, page 3
        /// with 4 owners per view gives 8.
        /// </summary>
        public int GetTopOwnerIndex(int maxOwnersInView)
        {
            return (this.CurrentOwnerPage - 1) * maxOwnersInView;
        }

        #endregion Methods
    }
}
