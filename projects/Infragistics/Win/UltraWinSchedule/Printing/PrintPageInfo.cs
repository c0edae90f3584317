/*
 * Carries the progress of a multi-page print job from one page to the next. It holds the dates and
 * appointments being printed, indexes into them, the text left over from a description split
 * across pages, the owner range on the current page and the last memo field printed. It also
 * counts physical pages within a logical page, running from 1 up to pagesPerLogicalPage and
 * wrapping back to 1 in IncrementLogicalPage. Clone and InitializeFrom copy every field, so one
 * instance can be saved and later copied back, but both copies share the same arrays.
 */
using System;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// Stores information about the output being constructed for the current page being printed.
	/// </summary>
	internal class PrintPageInfo : ICloneable
	{
		/// <summary>
		/// Starts on page 1 of the logical page, and pagesPerLogicalPage is not range-checked. With
		/// 0, IsLastPageInLogicalPage is never true and IncrementLogicalPage keeps counting up.
		/// </summary>
		internal PrintPageInfo( int pagesPerLogicalPage )
		{
			this.currentPageInLogicalPage	= 1;
			this.pagesPerLogicalPage		= pagesPerLogicalPage;
		}

        private DateTime[] datesToPrint;
        private int dateIndex;

        private Appointment[] appointments;
        private int appointmentIndex;
        private string appointmentDescriptionRemaining;

        /// <summary>
        /// Whether there are more pages needed to print the schedule information.
        /// </summary>
        private bool hasMorePagesToPrint = false;
				
        private int currentPageInLogicalPage;

        private int pagesPerLogicalPage;

        private DateTime currentPageStartDate;
        private DateTime currentPageEndDate;

		/// <summary>
		/// Snapshot of currentPageInLogicalPage taken by StorePageInProgress. Outside code can read
		/// it only through PageInProgress.
		/// </summary>
		private int pageInProgress;

		private int currentOwnerIndex;
		
		private int currentPageFirstOwnerIndex;
		private int currentPageLastOwnerIndex;

		// Saves the state of memo printing.
		private MemoField lastPrintedMemoField = MemoField.Description;

        #region DatesToPrint

        internal DateTime[] DatesToPrint
        {
            get
            {
                return this.datesToPrint;
            }
                
            set
            {
                this.datesToPrint = value;
            }
        }

        #endregion DatesToPrint

        #region DateIndex

        internal int DateIndex
        {
            get
            {
                return this.dateIndex;
            }

            set
            {
                this.dateIndex = value;
            }
        }

        #endregion DateIndex

        #region Appointments

        internal Appointment[] Appointments
        {
            get
            {
                return this.appointments;
            }

            set
            {
                this.appointments = value;
            }
        }

        #endregion Appointments

        #region AppointmentIndex

        internal int AppointmentIndex
        {
            get
            {
                return this.appointmentIndex;
            }

            set
            {
                this.appointmentIndex = value;
            }
        }

        #endregion AppointmentIndex

        #region AppointmentDescriptionRemaining

        internal string AppointmentDescriptionRemaining
        {
            get
            {
                return this.appointmentDescriptionRemaining;
            }

            set
            {
                this.appointmentDescriptionRemaining = value;
            }
        }

        #endregion AppointmentDescriptionRemaining

        #region HasMorePagesToPrint

        internal bool HasMorePagesToPrint
        {
            get
            {
                return this.hasMorePagesToPrint;
            }
            set
            {
                this.hasMorePagesToPrint = value;
            }
        }

        #endregion HasMorePagesToPrint

        #region CurrentPageInLogicalPage

        internal int CurrentPageInLogicalPage
        {
            get
            {
                return this.currentPageInLogicalPage;
            }
        }

        #endregion CurrentPageInLogicalPage

        #region PagesPerLogicalPage

        internal int PagesPerLogicalPage
        {
            get
            {
                return this.pagesPerLogicalPage;
            }
        }

        #endregion PagesPerLogicalPage

        #region IsLastPageInLogicalPage

        /// <summary>
        /// True once the counter reaches pagesPerLogicalPage, for example page 3 of 3. With one
        /// page per logical page, every page is the last.
        /// </summary>
        internal bool IsLastPageInLogicalPage
        {
            get
            {
                return this.pagesPerLogicalPage == this.currentPageInLogicalPage;
            }
        }

        #endregion IsLastPageInLogicalPage

        #region CurrentPageStartDate

        internal DateTime CurrentPageStartDate
        {
            get
            {
                return this.currentPageStartDate;
            }

            set
            {
                this.currentPageStartDate = value;
            }
        }

        #endregion CurrentPageStartDate

        #region CurrentPageEndDate

        internal DateTime CurrentPageEndDate
        {
            get
            {
                return this.currentPageEndDate;
            }

            set
            {
                this.currentPageEndDate = value;
            }
        }

        #endregion CurrentPageEndDate

		#region PageInProgress

		internal int PageInProgress
		{
			get { return this.pageInProgress; }
		}

		#endregion //PageInProgress

		#region CurrentOwnerIndex

		internal int CurrentOwnerIndex
		{
			get { return this.currentOwnerIndex; }
			set { this.currentOwnerIndex = value; }
		}

		#endregion //CurrentOwnerIndex

		#region CurrentPageFirstOwnerIndex

		internal int CurrentPageFirstOwnerIndex
		{
			get { return this.currentPageFirstOwnerIndex; }
			set { this.currentPageFirstOwnerIndex = value; }
		}

		#endregion //CurrentPageFirstOwnerIndex

		#region CurrentPageLastOwnerIndex

		internal int CurrentPageLastOwnerIndex
		{
			get { return this.currentPageLastOwnerIndex; }
			set { this.currentPageLastOwnerIndex = value; }
		}

		#endregion //CurrentPageLastOwnerIndex

		#region LastPrintedMemoField

		internal MemoField LastPrintedMemoField
		{
			get { return this.lastPrintedMemoField; }
			set { this.lastPrintedMemoField = value; }
		}

		#endregion //LastPrintedMemoField

        /// <summary>
        /// Copies every field by plain assignment, so both instances refer to the same dates and
        /// appointment arrays. Changing an element through one instance shows in the other.
        /// </summary>
        internal void InitializeFrom( PrintPageInfo source ) 
		{
			this.datesToPrint = source.datesToPrint;
			this.dateIndex = source.dateIndex;

			this.appointments = source.appointments;
			this.appointmentIndex = source.appointmentIndex;
			this.appointmentDescriptionRemaining = source.appointmentDescriptionRemaining;

			this.hasMorePagesToPrint = source.hasMorePagesToPrint;

			this.currentPageInLogicalPage = source.currentPageInLogicalPage;
			this.pagesPerLogicalPage	  = source.pagesPerLogicalPage;

			this.currentPageEndDate = source.currentPageEndDate;
			this.currentPageStartDate = source.currentPageStartDate;

			this.pageInProgress = source.pageInProgress;

			this.currentOwnerIndex = source.currentOwnerIndex;
			this.currentPageFirstOwnerIndex = source.currentPageFirstOwnerIndex;
			this.currentPageLastOwnerIndex = source.currentPageLastOwnerIndex;

			this.lastPrintedMemoField = source.lastPrintedMemoField;
        }


        /// <summary>
        /// Advances DateIndex past the current date and past any later dates earlier than
        /// nextEarliestDate. It always moves by at least one and can end at DatesToPrint.Length.
        /// For example, with dates [Jan 1, Jan 2, Jan 5], index 0 and Jan 4, it stops at index 2.
        /// DatesToPrint must be set first.
        /// </summary>
        internal void MoveIndexTo( DateTime nextEarliestDate )
        {
            int i = this.DateIndex + 1;

            while ( i < this.DatesToPrint.Length && this.DatesToPrint[ i ] < nextEarliestDate )
                i++;

            this.DateIndex = i;
        }

        /// <summary>
        /// Wraps from the last page back to 1, so with 2 pages per logical page the counter goes 1,
        /// 2, 1, 2.
        /// </summary>
        internal void IncrementLogicalPage( )
        {
            if ( this.currentPageInLogicalPage == this.pagesPerLogicalPage )
            {
                this.currentPageInLogicalPage = 1;
            }
            else
            {
                this.currentPageInLogicalPage++;
            }
        }

        internal void StorePageInProgress( )
        {
            this.pageInProgress = this.currentPageInLogicalPage;
        }

		#region ICloneable Members

		/// <summary>
		/// The constructor resets the page counter to 1, and InitializeFrom then overwrites every
		/// field, including that counter, with this instance's values.
		/// </summary>
		public object Clone()
		{
            PrintPageInfo clone = new PrintPageInfo( this.pagesPerLogicalPage );

			clone.InitializeFrom( this );

			return clone;
		}

		#endregion
	}
}
