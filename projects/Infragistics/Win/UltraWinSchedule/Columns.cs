using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	#region InViewColumn Class
	/// <summary>
	/// Represents a single vertical column in an <see cref="UltraDayView"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <see cref="UltraDayView"/> calculates the required columns based on the dimensions of the control and the values of the <see cref="UltraDayView.ColumnSettings"/> and <see cref="UltraDayView.Layout"/> properties.  These calculated columns  are then populated into the <see cref="UltraDayView.InViewColumns"/> collection.</p>
	/// <p class="body">Unlike other collection-based objects in Infragistics controls, the InViewColumn object does not have an internal reference back to its collection.  This allows the <see cref="InViewColumnsCollection"/> to adjust its internal content as needed without having to be concerned about references and different states of the individual columns.  As such, instances of InViewColumn should not be held on to by user code as this value will no be longer relevant since the location of the column can change with scrolling.</p>
    /// <p class="body">The UltraDayView adjusts the dimensions of the columns it returns based on the zoom settings and other properties. In these cases the DisplayRangeStartLocogicalColumnIndex cannot be calculated simply by multiplying the index
    /// by the width of the columns. This would equate to a much simplier and faster calculation if columns were not being resized
    /// dynamically.</p>
	/// </remarks>
	public sealed class InViewColumn : SubObjectBase
	{
        private int index;

        private InViewColumnsCollection parentCollection = null;

		private bool showMoreItemsUpIndicator = false;
		private bool showMoreItemsDownIndicator = false;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentCollection">A reference to the parent collection</param>
		internal InViewColumn(InViewColumnsCollection parentCollection)
		{
            // The index field starts at 0, so the first Index call checks slot 0 before falling
            // back to a search.
            this.parentCollection = parentCollection;
        }

        #region Date
        /// <summary>
        /// Gets the date of this column.
        /// </summary>
        /// <value>The date relating to this column.</value>
        /// <para class="note">
        /// <b>Note:</b> When the <see cref="UltraDayView"/> is grouped by owner instead of date, then 
		/// the date represents the first date in view, not necessarily a date within the date column.
        /// </para>
        public DateTime Date
        {
            // The date is always derived from the logical index, so it follows scrolling. Nothing
            // date-related is stored in the column.
            get { return this.parentCollection.DayView.GetDateAtLogicalColumn(this.LogicalIndex); }
        }
        #endregion //Date

        #region Day
        /// <summary>
        /// Gets the <see cref="Day"/> associated with this column.
        /// </summary>
        /// <value>A reference to a <see cref="Day"/> object.</value>
        /// <seealso cref="Day"/>
        public Day Day
        {
            get
            {
                UltraCalendarInfo calendarInfo = this.DayView.CalendarInfo;

				// The true argument is passed to GetDay along with the column's date.
				return calendarInfo.GetDay(this.Date, true);
            }
        }
        #endregion //Day

        #region DayView
        /// <summary>
        /// Returns a reference to the containing <see cref="UltraDayView"/>.
        /// </summary>
        public UltraDayView DayView 
        {
            get { return this.parentCollection.DayView; }
        }
        #endregion //DayView

        #region Index
        /// <summary>
        /// Gets the visible index of the column as displayed in the user interface.
        /// </summary>
        /// <value>Index of the column relative to the collection.</value>
        /// <remarks>
        /// <p class="body">Since the visible columns returned by the control are just a portion of the entire dataset of columns available, this property provides a valid, zero-based index value relative to the actual InViewColumn instance within the InViewColumnsCollection.  Column 0 is the first visible column on the left side of the control the last visible column is the value of the  InViewColumnsCollection<see cref="Infragistics.Shared.DisposableObjectCollectionBase.Count"/>.</p>
        /// </remarks>
        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Index
        {
            get 
            {
                // The cached index is only a hint. It is used only while that slot still holds
                // this instance.
                if ( this.index >= 0 )
                    try
                    {
                        // if our cached index still points to us, then return it.
                        if ( this == this.parentCollection[ this.index ] )
                            return this.index;
                    }
                    catch(Exception)
                    {
                    }

               // The search result is cached for the next call. It can be -1 if this column is no
               // longer in the collection.
               this.index = this.parentCollection.IndexOf( this );

               return this.index;
            }
        }
        #endregion //Index	

        #region LogicalIndex
        /// <summary>
        /// Gets the index of the column relative to the dataset of available columns (displayed and hidden).
        /// </summary>
        /// <value>The index of the column relative to all the available columns.</value>
        /// <seealso cref="Index"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public int LogicalIndex
		{
            get
            {
                UltraDayView dayView = this.DayView;

				// When grouping is not enabled, columns across groups is very much the same as lining.
                if (dayView.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups || dayView.LogicalGroupCount == 1)
                    return dayView.ColumnScrollPosition + this.Index;

                // Grouped scrolling splits the visible columns evenly across the visible groups.
                // This relies on InViewGroupCount being nonzero.
                int groupCount = dayView.InViewGroupCount;
                int columnCount = dayView.InViewColumnCount;
                // Example: 6 visible columns in 2 groups gives 3 per group.
                int columnsPerGroup = columnCount / groupCount;

                int groupScroll = dayView.GroupScrollPosition;
                int columnScroll = dayView.ColumnScrollPosition;

                // Continuing the example, visible index 4 falls in group 1 at relative column 1.
                int actualGroup = this.Index / columnsPerGroup;
                int relativeColumn = this.index - (actualGroup * columnsPerGroup);

                // Group and column scroll offsets are added separately. With groupScroll 2 and
                // columnScroll 1, index 4 maps to group 3, column 2.
                int realGroup = groupScroll + actualGroup;
                int realColumn = columnScroll + relativeColumn;
                
                // The day view turns the group and column pair back into a single logical index.
                return dayView.GetLogicalColumnIndex(realGroup, realColumn);
            }

		}

		#endregion LogicalIndex
        
        #region Owner
        /// <summary>
        /// Gets the <see cref="Owner"/> associated with this column.
        /// </summary>
        /// <value>The Owner related to this column.</value>
        /// <para class="note">
        /// <b>Note:</b> When the <see cref="UltraDayView"/> is grouped by date instead of owner, then the 
		/// owner represents the first item in view, not necessarily an owner represented within this column.
        /// </para>
		/// <seealso cref="Owner"/>
        public Owner Owner
        {
            // The owner is derived from the logical index, the same way Date is.
            get { return this.parentCollection.DayView.GetOwnerAtLogicalColumn( this.LogicalIndex ); }
        }
        #endregion //Owner	

        #region ShowMoreItemsUpIndicator

		internal bool ShowMoreItemsUpIndicator
		{
			get
			{
				// A column without a parent collection has no day view. In that case the stored
				// flag is returned unchanged.
				UltraDayView dayView = this.parentCollection != null ? this.parentCollection.DayView : null;

				// The more-items indicators apply only to the Office2007 view style. Other styles
				// always report false, whatever was set.
				if ( dayView != null && dayView.ViewStyleResolved != ViewStyle.Office2007 )
					return false;

				return this.showMoreItemsUpIndicator;
			}
			set { this.showMoreItemsUpIndicator = value; }
		}

        #endregion //ShowMoreItemsUpIndicator	
    
        #region ShowMoreItemsDownIndicator

        internal bool ShowMoreItemsDownIndicator
		{
			get
			{
				// A column without a parent collection has no day view. In that case the stored
				// flag is returned unchanged.
				UltraDayView dayView = this.parentCollection != null ? this.parentCollection.DayView : null;

				// The more-items indicators apply only to the Office2007 view style. Other styles
				// always report false, whatever was set.
				if ( dayView != null && dayView.ViewStyleResolved != ViewStyle.Office2007 )
					return false;

				return this.showMoreItemsDownIndicator;
			}
			set { this.showMoreItemsDownIndicator = value; }
		}

        #endregion //ShowMoreItemsDownIndicator	
	
        #region IsInSameGroup
        /// <summary>
        /// Returns a value indicating if the column passed in is in the same group as this one.
        /// </summary>
        /// <remarks>
        /// <p class="body">Depending on the value of the DayView's <see cref="UltraDayView.GroupingStyle"/>, this has slightly different implications. 
        /// When the DayView is grouped by date within owner, a column is considered to be in the same group as another if they have the same owner.
        /// Similarly, if the grouping is by owner within date, then they column is considered grouped with another according to the date.
        /// If theDayView is not grouped, then this method will return true if supplied with ANY date/owner because there are no groups.
        /// </p>
        /// <p class="note"><b>Note:</b> The date for columns that represent empty columns (<see cref="UltraDayView.DateColumnsAlwaysVisible"/>/<see cref="UltraDayView.OwnerColumnsAlwaysVisible"/> = true) will return the first date (first owner) displayed on the screen. For example, if the date range begins at Wednesday, then out of view columns will be assigned the date of Wednesday because that is the date of the earliest day visible on the screen. These columns should be checked against <see cref="UltraDayView.InViewColumns"/> if it is important to know whether the column currently exists in the UI.</p>
        /// </remarks>
        public bool IsInSameGroup(InViewColumn column)
        {
            // The same instance is always in its own group, so the owner and date lookups are
            // skipped.
            if ( column == this )
                return true;

            // Only the grouped key is compared. Owner-based grouping compares owners, date-based
            // grouping compares dates.
            switch (this.DayView.GroupingStyle)
            {
                case DayViewGroupingStyle.DateWithinOwner:
                    return column.Owner == this.Owner;
                case DayViewGroupingStyle.OwnerWithinDate:
                    return column.Date == this.Date;
                default:
                    // Without grouping, every column belongs to one group.
                    return true;
            }
        }

        /// <summary>
        /// Returns a value indicating if the date and owner passed in are in the same group as this column.
        /// </summary>
        /// <param name="date">Date to test</param>
        /// <param name="owner">Owner to test</param>
        /// <returns>A boolean indicating whether the date and owner supplied are in the same group as this column.</returns>
        /// <remarks>
        /// <p class="note"><b>Note:</b> The date for columns that represent empty columns (<see cref="UltraDayView.DateColumnsAlwaysVisible"/>/<see cref="UltraDayView.OwnerColumnsAlwaysVisible"/> = true) will return the first date (first owner) displayed on the screen. For example, if the date range begins at Wednesday, then out of view columns will be assigned the date of Wednesday because that is the date of the earliest day visible on the screen. These columns should be checked against <see cref="UltraDayView.InViewColumns"/> if it is important to know whether the column currently exists in the UI.</p>
        /// </remarks>
        public bool IsInSameGroup(DateTime date, Owner owner)
        {
            // The date is ignored under DateWithinOwner, and the owner is ignored under
            // OwnerWithinDate.
            switch (this.DayView.GroupingStyle)
            {
                case DayViewGroupingStyle.DateWithinOwner:
                    return owner == this.Owner;
                case DayViewGroupingStyle.OwnerWithinDate:
                    return date == this.Date;
                default:
                    return true;
            }
        }
        #endregion //IsInSameGroup	
	
        #region IsAllDayEventInColumn
		
		/// <summary>
		/// This returns true when the all-day event overlaps this column's day and, if it is an
		/// appointment tied to owners, belongs to this column's owner.
		/// </summary>
		internal bool IsAllDayEventInColumn( AllDayEvent allDayEvent )
		{
            DateTime date = this.Date;

            Appointment appointment = allDayEvent.EventReference as Appointment;
            UltraDayView dayView = this.DayView;
            UltraCalendarInfo calendarInfo = dayView.CalendarInfo;

            // Logical-day handling applies only to appointments. Other event references use the
            // calendar-date test below.
            if ( calendarInfo.IsLogicalDayDifferent && appointment != null )
            {
                DateTime rangeMatch;
                DateTime rangeMatchEnd;

                // These are the calendar-day bounds. GetLogicalDayExtent replaces them on this
                // path.
                rangeMatch = UltraCalendarInfo.ForceEarliestTimeOfDay( date );
                rangeMatchEnd = UltraCalendarInfo.ForceLatestTimeOfDay( date );

                if ( calendarInfo.IsLogicalDayDifferent )
                    calendarInfo.GetLogicalDayExtent( date, out rangeMatch, out rangeMatchEnd );

                DateTime appointStart = appointment.StartDateTime;
                DateTime appointEnd = appointment.EndDateTime;

                // When dayview is assigned to logicalDayCalc, start should be normalized
                // to the logical day if the appointment is an AllDayEvent.
                if ( appointment.AllDayEvent )
                {
                    // For all-day appointments, the start and end are replaced by their all-day
                    // times.
                    appointment.GetAllDayEventTimes(out appointStart, out appointEnd);

                    DateTime rangeMatchForced = appointStart;
                    // Only rangeMatch, the logical start of the column's day, is kept from this
                    // call.
                    calendarInfo.GetLogicalDayExtent( date, out rangeMatch, out rangeMatchForced, false );

                    // 86399 seconds is one day less one second. A logical day starting at 06:00
                    // ends at 05:59:59 the next day.
                    rangeMatchEnd = rangeMatch.AddSeconds( 86399 );
                }

                // This is an inclusive overlap test. An appointment ending exactly at the range
                // start still counts.
                if ( appointStart > rangeMatchEnd || appointEnd < rangeMatch )
                    return false;
            }
            else
            {
                // The event's own date-range check must pass before the time check.
                if ( !allDayEvent.IsDateInRange( date ))
                    return false;

                // The start is compared by date only. Example: an event starting on the 3rd at
                // 14:00 passes for a column dated the 3rd.
                if( date >= allDayEvent.StartTime.Date && date <= allDayEvent.EndTimeAdjusted )
                {
                    // Non-appointment events are accepted here without an owner check.
                    if ( appointment == null )
                        return true; //time matches, eventreference isnt an appointment
                }
                else
                    return false; //if it didnt math the time or logicalcalc, then the loop continues
            }

            // if this is a associated with owners, it isn't in the column
            // if this column isnt the owner's column.
            Owner owner = this.Owner;

            // With no owner in view, such as without owner grouping, owners do not restrict the
            // column.
            if ( owner == null )
                return true;
			
            // Check whether the appointment is associated with the owner of this column.
            //
            if (appointment.IsAssociatedWithOwner(owner) == false)
                return false; 

            return true;
        }
        #endregion //IsAllDayEventInColumn
	}
	#endregion InViewColumn Class

	#region InViewColumnCollection Class
	/// <summary>
	/// Represents a collection of <see cref="InViewColumn"/> objects within an <see cref="UltraDayView"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">The InViewColumnsCollection represents a strongly typed collection of <see cref="InViewColumn"/> objects.  These objects are calculated everytime that the UltraDayView needs to populate its interface.  You can retrieve this collection via the <see cref="UltraDayView.InViewColumns"/> property.</p>
	/// <p class="note"><b>Note:</b> This collection is very similar to the <see cref="UltraDayView.Layout"/> collection of <see cref="InDayColumn"/> objects.  However, there are two major differences:
	/// <ul class="soft">
	/// <li>Plan/Day/Work-Week layouts only consist of one row of days regardless of how many weeks their date range spans.  This collection returns a value onlys for the LogicalGroupCount number of groups where LogicalGroupCount is the number of groups that will be displayed on the screen at any given time.  If Day grouping is turned on this equates to the number of dates and if Owner grouping is turned on this equates to the number of owners.  If grouping is not turned on, then it is set to 1 since everything is placed all in one big group.</li>
    ///  <li>Certain applications may wish to enlarge the <see cref="DayColumn.Width"/> of each column in the UI.  However, there may not be enough screen real estate to display every column side by side.  The InViewColumnsCollection is subject to Horizontal scrolling in most layout modes (ie. all layout modes except Month).  This allows the InViewColumnsCollection to return a smaller number of columns than in the Layout collection which is not subject to horizontal scrolling.</li>
	/// </ul></p>
	/// </remarks>
	/// <seealso cref="InViewColumn"/>
	public class InViewColumnsCollection : SubObjectsCollectionBase
	{
		private UltraDayView dayView;

		/// <summary>
		/// Initializes a new instance of the InViewColumnsCollection class
		/// </summary>
		internal InViewColumnsCollection( UltraDayView dayView )
		{
			this.dayView = dayView;
		}

		#region Count
		/// <summary>
		/// [non-browsable]Gets the number of items in the collection.
		/// </summary>
		public override int Count
		{
			get
			{
				// The collection is resized to match InViewColumnCount before any read, so Count
				// is always current.
				this.SynchronizeCount();
				return base.Count;
			}
		}
		#endregion Count
		
		#region GetItem
        /// <summary>
        /// Returns the item at the specified index
        /// </summary>
        /// <param name="index">Index of the item to return</param>
        /// <returns>The item at the specified index</returns>
		public override object GetItem(int index)
		{
			// The count is synchronized first, so an index valid for the current layout finds a
			// column.
			this.SynchronizeCount();

			return base.GetItem (index);
		}
		#endregion GetItem

        #region InitialCapacity
        /// <summary>
        /// [non-browsable]Gets the initial capacity of the collection.
        /// </summary>
        protected override int InitialCapacity
        {
            get { return 20; }
        }
        #endregion InitialCapacity

        #region IsReadOnly
        /// <summary>
        /// [non-browsable]Gets a value indicating whether the collection is read-only.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return true; }
        }
        #endregion IsReadOnly

        #region DayView
        /// <summary>
        /// Returns a reference to the parent <see cref="UltraDayView"/> instance.
        /// </summary>
        public UltraDayView DayView
		{
			get { return this.dayView; }
        }
		#endregion DayView

        #region Indexer
        /// <summary>
        /// Returns the column found at the specified index
        /// </summary>
        public InViewColumn this[int index]
        {
            // The as-cast returns null for any entry that is not an InViewColumn.
            get { return this.GetItem(index) as InViewColumn; }
        }
        #endregion

        #region Indexer

        /// <summary>
        /// Returns the column found at the column representing the passed in date and owner
        /// </summary>
        /// <remarks>
        /// <b>Note</b> The supplied date and owner must specify a column that currently exists in view. The 
        /// column returned will not be empty (see <see cref="UltraDayView.DateColumnsAlwaysVisible"/> and 
        /// <see cref="UltraDayView.OwnerColumnsAlwaysVisible"/> properties).
        /// </remarks>
        public InViewColumn this[DateTime date, Owner owner]
        {
            get 
            { 

                // IndexOf returns -1 when the date and owner are not in view. The indexer then
                // returns null rather than throwing.
                int index = this.IndexOf(date, owner);

                if( index < 0 )
                    return null;

                return this.GetItem( index ) as InViewColumn; 
	            }
        }
        #endregion

        #region Contains
        /// <summary>
        /// Returns a value indicating whether the collection contains an item matching supplied date and owner
        /// </summary>
        public bool Contains( DateTime date, Owner owner )
		{
            int index = this.IndexOf( date, owner );

            return (index >= 0);
        }
		#endregion Contains

		#region GetEnumerator
		/// <summary>
		/// Returns a typesafe enumerator for iterating through the collection.
		/// </summary>
		/// <returns>A <see cref="InViewColumnEnumerator "/></returns>
		new public InViewColumnEnumerator GetEnumerator()
		{
            this.SynchronizeCount();

			return new InViewColumnEnumerator( this );
		}
		#endregion GetEnumerator

        #region IndexOf
        /// <summary>
        /// Returns the index assoicates with the date and owner in the collection.
        /// </summary>
        /// <remarks>
        /// <b>Note</b> The supplied date and owner must specify a column that currently exists in view. The 
        /// column returned will not be empty (see <see cref="UltraDayView.DateColumnsAlwaysVisible"/> and 
        /// <see cref="UltraDayView.OwnerColumnsAlwaysVisible"/> properties).
        /// </remarks>
        public int IndexOf( DateTime date, Owner owner )
		{
            this.SynchronizeCount();

			// The logical index covers all columns, including ones scrolled out of view.
			int logicalIndex = this.dayView.GetLogicalColumnIndex( date, owner );

			// When grouping is not enabled, columns across groups is very much the same as lining.
            if ( this.dayView.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups || dayView.LogicalGroupCount == 1 )
            {
                // In linear scrolling the visible position is the logical index minus the scroll
                // offset. With logical 7 and scroll 5, the position is 2.
                int actualIndex = logicalIndex - dayView.ColumnScrollPosition;

                // Positions outside the visible range fall through and return -1.
                if ( actualIndex >= 0 && actualIndex < this.List.Count )
                    return actualIndex;
            }
            else
            {
                // In grouped scrolling, logical indices are not contiguous across groups, so each
                // visible column is checked.
                for ( int i = 0; i < this.List.Count; i++ )
                {
					// When scrolling is grouped we need to use the indexof of the actual item, not the whole collection
					//
					if ( this[ i ].LogicalIndex == logicalIndex  )
                        return i;
                }
            }

            return -1;
        }
        #endregion IndexOf

        #region SynchronizeCount
        /// <summary>
        /// Makes sure that the number of items in this collection is the same as the number of rows in
        /// the layout.
        /// </summary>
        private void SynchronizeCount()
		{
			int count = this.dayView.InViewColumnCount;
            int currentCount = this.List.Count;

            // Existing columns are reused. Columns hold no date or owner, so reusing them after
            // scrolling is valid.
            if ( count == currentCount ) return;

            if ( currentCount > count )
            {
                // Extra columns are removed from the end.
                this.List.RemoveRange( count, currentCount - count );
                return;
            }

            // Only the shortfall is created, and it is appended after the existing columns.
            InViewColumn [ ] cols = new InViewColumn[ count - currentCount ];
            
            for ( int i = 0; i < cols.Length; i++ )
                cols[i] = new InViewColumn( this );

            this.List.AddRange( cols );
        }
        #endregion SynchronizeCount
		
		#region ResetShowMoreItemsIndicators

		internal void ResetShowMoreItemsIndicators()
		{
			// Count synchronizes the collection, so every visible column is reset.
			int count = this.Count;

			for ( int i = 0; i < count; i++ )
			{
				InViewColumn column = this[ i ];

				column.ShowMoreItemsUpIndicator = false;
				column.ShowMoreItemsDownIndicator = false;
			}
		}

		#endregion //ResetShowMoreItemsIndicators

		#region InViewColumnEnumerator
		/// <summary>
		/// Type-safe enumerator.  Used for iterating through the InViewColumnsCollection.
		/// </summary>
		public class InViewColumnEnumerator : DisposableObjectEnumeratorBase
		{
			#region InViewColumnEnumerator
			internal InViewColumnEnumerator(InViewColumnsCollection owners) : base(owners)
			{
			}
			#endregion InViewColumnEnumerator

			#region Current
			/// <summary>
			/// Gets the current item in the enumeration.
			/// </summary>
			public InViewColumn Current
			{
				get { return (InViewColumn) ((System.Collections.IEnumerator)this).Current; }
			}
			#endregion Current
		}
		#endregion InViewColumnEnumerator
	}
	#endregion InViewColumnCollection Class
}
