using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// A class representing the collection of free-form disjoint date ranges in the calendar component.
    /// </summary>
    public class SelectedDateRanges : Infragistics.Shared.SubObjectsCollectionBase
    {
        #region Private Members

        #region Constants

        // The initial capacity of the stack
        private const int initialCapacity = 10;

        #endregion // Constants

        #region Variables

        // Counter that stores the numbers of selected days that this collection of data ranges contains.
        private int selectedDaysCount;

        // Version that indicates if the selectedDaysCount Version is still valid
        private int selectedCountCollectionVersion = Int32.MinValue;

        // Set to a value that doesn't look like an empty selection.
        //
        private int collectionVersion = Int32.MinValue + 1;

        private UltraCalendarInfo owningCalendarInfo;

        // Indicates whether this is a clone or the original
        private bool isClone;

        // stack that contains old selection ranges
        private Stack oldDateRanges;

        // Reusable date ranges collection
        private SelectedDateRanges reusableSelectedDateRangesCollection;

        // True if this is the selection on headers
        private bool isAlternate = false;

        #endregion // Variables

        #endregion // Private Members

        #region Constructor

        internal SelectedDateRanges(UltraCalendarInfo owningCalendarInfo, bool isAlternate)
        {
            if (null == owningCalendarInfo)
                throw new ArgumentNullException();

            this.isAlternate = isAlternate;
            this.owningCalendarInfo = owningCalendarInfo;
            // Only the original subscribes to calendar changes. Clones never hook this event, so
            // snapshots stay frozen.
            this.owningCalendarInfo.CalendarInfoChanged += new CalendarInfoChangedEventHandler(this.OnCalendarInfoChanged);
        }

        private SelectedDateRanges(UltraCalendarInfo owningCalendarInfo, SelectedDateRanges collectionToClone)
        {
            this.isClone = true;

            this.owningCalendarInfo = owningCalendarInfo;

            // Cloone the dates from the collectionToClone. The reason we need to do this
            // here and can't wait until CreateSnapshot is called is that modifications
            // to this collection could happen before CreateSnapshot() is actually called.
            // For example, the same call stack in which BeforeSelectedDateRangeChange
            // event was fired could actually modify the same SelectedDateRanges collection.
            //
            if (null == collectionToClone)
                return;

            this.isAlternate = collectionToClone.IsAlternate;

            for (int i = 0; i < collectionToClone.Count; i++)
            {
                DateRange dr = collectionToClone.GetItem(i) as DateRange;
                // Items are created through this instance's own pool, so a clone never takes
                // DateRange objects from the source.
                this.InternalAdd(this.internalCreateItem(dr.StartDate, dr.EndDate));
            }
        }

        #endregion // Constructor

        #region Base Class Overrides

        #region InitialCapacity

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        protected override int InitialCapacity
        {
            get { return SelectedDateRanges.initialCapacity; }
        }

        #endregion // InitialCapacity

        #region IsReadOnly (base class override)

        /// <summary>
        /// Returns true if the collection is read-only.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return this.isClone; }
        }

        #endregion // IsReadOnly (base class override)

		#region CalendarInfo

        /// <summary>
        /// Returns the <see cref="UltraCalendarInfo"/> that owns this collection.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
        public UltraCalendarInfo CalendarInfo
        {
            get { return this.owningCalendarInfo; }
        }

        #endregion // CalendarInfo

        #endregion // Base Class Overrides

        #region Methods

        #region OnCalendarInfoChanged

        private void OnCalendarInfoChanged(object sender, CalendarInfoChangedEventArgs e)
        {
            this.OnCalendarInfoChanged(e);
        }

        /// <summary>
        /// Called when CalendarInfo.OnCalendarInfoChanged is called. 
        /// </summary>
        protected void OnCalendarInfoChanged(CalendarInfoChangedEventArgs e)
        {
            if ( this.isClone )
                return;

            // Only changes to the min/max dates, the days of week, and the Enabled flag on certain
            // date objects affect the selection. All other properties fall through without effect.
            switch ( (PropertyIds)e.PropChangeInfo.PropId )
            {
                case PropertyIds.MinDate:
                case PropertyIds.MaxDate:
                    {
                        // Clear out the selected date ranges that are outside the new
                        // min/max dates since those dates have disapeared.
                        // Remove() will automatically clip the range to the valid min/max.
						// 
						try
						{
							// Removing everything past the new bound drops the dates that can no
							// longer be shown. Remove clips the range to the min/max, and it may
							// throw ArgumentException, which is swallowed so the bound change
							// itself still succeeds.
							if ( (PropertyIds)e.PropChangeInfo.PropId == PropertyIds.MaxDate )
								this.Remove( this.CalendarInfo.MaxDate.AddDays( 1 ), DateTime.MaxValue );
							else
								this.Remove( DateTime.MinValue, this.CalendarInfo.MinDate.AddDays( -1 ) );
						}
						catch ( ArgumentException )
						{ 
						}

                        // Reset the selected day count
                        this.ClearSelectedDaysCollections();

                        // Notice that even though we call ClearSelectedDaysCollections on the date
                        // ranges, the date range won't fire the PropChanged events on its own since
                        // the DateRanges collection will not be the owner of the date range anymore.
                        // Therefore, we still need to manually call CollectionChanged.
                        //
                        this.CollectionChanged();
                    }
                    break;
                case PropertyIds.DaysOfWeek:
                    
                    // A DaysOfWeek change matters only when it carries a Visible or Enabled
                    // sub-change, because only those change which days are selectable.
                    if ( null == e.PropChangeInfo.FindPropId( PropertyIds.Visible ) 
                        && null == e.PropChangeInfo.FindPropId( PropertyIds.Enabled ) )
                        return;

                    // The version is bumped first so that the day count read by IsMaxItemsExceeded
                    // is recomputed for the new selectable days.
                    this.CollectionChanged();

                    // Enforce the max selected days since the selectable dates may have changed.
                    //
                    this.IsMaxItemsExceeded(true);
                    this.ClearSelectedDaysCollections();
                    break;

                case PropertyIds.FirstDayOfWeek:
                default:

                    // Catches Enabled changes from any source. The type test below keeps only the
                    // calendar and recurring-date objects whose Enabled state changes
                    // selectability.
                    PropChangeInfo prop_change = e.PropChangeInfo.FindPropId(PropertyIds.Enabled);

                    if (null == prop_change)        
					{
						break;
					}

					// Only do the following if the source is of certain type.
					// 
					Type sourceType = prop_change.Source.GetType( );
					// The type is compared exactly, so subclasses of these types do not trigger a
					// refresh.
					if ( sourceType != typeof( Day ) 
						&& sourceType != typeof( Week ) 
						&& sourceType != typeof( Month ) 
						&& sourceType != typeof( Year ) 

						// Also fire the CollectionChanged() if scheduling ranges changed.
						// 
						&& sourceType != typeof( DayOfWeek ) 
						&& sourceType != typeof( DayOfMonth ) 
						&& sourceType != typeof( DayOfYear ) 
						&& sourceType != typeof( MonthOfYear ) 
						&& sourceType != typeof( WeekOfYear )
						)
					{
						return;
					}

                    // The version is bumped before enforcement so the cached selected-day count is
                    // not reused after selectability changed.
                    this.CollectionChanged();

                    // Enforce the max selected days since the selectable dates may have changed.
                    //
                    this.IsMaxItemsExceeded(true);
                    this.ClearSelectedDaysCollections();
                    break;

                // MaxSelectedDays and the select-type changes trim the selection to what is
                // now allowed.
                case PropertyIds.MaxSelectedDays:
                    this.CollectionChanged();
                    this.IsMaxItemsExceeded(true);
                    break;

                case PropertyIds.SelectTypeDay:
                case PropertyIds.AlternateSelectTypeDay:
                    this.CollectionChanged();
                    this.IsMaxItemsExceeded(true);
                    break;
            }
        }
        #endregion // OnCalendarInfoChanged

        #region CreateSnapShot

        /// <summary>
        /// Creates a read-only snapshot of this collection in its current state.
        /// </summary>
        /// <returns>A read-only collection that is a snapshot or clone of this collection in its current
        /// state.</returns>
        /// <seealso cref="SelectedDateRanges.IsReadOnly"/>
        internal SelectedDateRanges CreateSnapShot()
        {
            // The copy is taken immediately so that handlers which modify this collection during
            // the before-change event do not alter the snapshot.
            return new SelectedDateRanges(this.CalendarInfo, this);
        }

        #endregion // CreateSnapShot

        #region Min

        internal DateTime Min(DateTime d1, DateTime d2)
        {
            return (d1 < d2) ? d1 : d2;
        }

        #endregion // Min

        #region Max

        internal DateTime Max(DateTime d1, DateTime d2)
        {
            return (d1 > d2) ? d1 : d2;
        }

        #endregion // Max

        #region DoesOverlappingDateRangeExist

        internal bool DoesOverlappingDateRangeExist(DateTime start, DateTime end)
        {
            // The bounds are ordered so callers may pass start and end in either order.
            DateTime validatedDateStart = (start < end) ? start : end;
            DateTime validatedDateEnd = (start < end) ? end : start;

            foreach (DateRange r in this)
            {
                // There are three overlap cases: the range starts inside the span, the range
                // strictly contains the span, or the range ends inside the span. Touching
                // endpoints count as overlap because the tests are inclusive.
                if ((r.StartDate >= validatedDateStart && r.StartDate <= validatedDateEnd) ||
                    (r.StartDate < validatedDateStart && r.EndDate > validatedDateEnd) ||
                    (r.EndDate >= validatedDateStart && r.EndDate <= validatedDateEnd))
                    return true;
            }
            return false;
        }

        #endregion // DoesOverlappingDateRangeExist

        #region ApplySelectionChange

        /// <summary>
        /// Entry point for interactive selection from a pivot date to the item under the pointer.
        /// It returns true when a handler cancels the change.
        /// </summary>
        internal bool ApplySelectionChange( SelectedDateRanges initialSelection, 
            DateTime pivotDate, DateTime selectItemDate, bool select, bool clearExistingSelection, 
			ref bool wouldHaveExceededMaxSelectedDays )
        {
            // For better performance. Not removing the time part from the dates results in ensuing
			// NormDateRanges calls to compare the dates by removing the time part individually.
			// 
			pivotDate = UltraCalendarInfo.RemoveTime( pivotDate );
			selectItemDate = UltraCalendarInfo.RemoveTime( selectItemDate );

			// For a deselect drag, pivotSize steps the pivot by one day toward the drag, so the
			// pivot day itself is excluded from removal. For example, with pivot Jan 5 and item
			// Jan 8, the removal starts on Jan 6. Selecting uses 0, so the pivot is included.
			int pivotSize = pivotDate <= selectItemDate ? 1 : -1;
			if ( select )
				pivotSize = 0;

            return this.ApplySelectionChange( initialSelection, pivotDate, selectItemDate, select, 
                clearExistingSelection, ref wouldHaveExceededMaxSelectedDays, pivotSize );
        }

		/// <summary>
		/// pivotSize is the day offset applied to the pivot before earlier selected days between
		/// the pivot and the item are removed.
		/// </summary>
		internal bool ApplySelectionChange( SelectedDateRanges initialSelection, 
            DateTime pivotDate, DateTime selectItemDate, bool select, bool clearExistingSelection, 
            ref bool wouldHaveExceededMaxSelectedDays, int pivotSize )
        {
            // Get a reusable selection collection.
            //
            SelectedDateRanges curSel = this.GetReusableSelectedDateRangesCollection( false, this.isAlternate );

            // Without clearing, the user's selection from before the drag is restored into the
            // scratch collection. The span being dragged is then removed so it can be reapplied.
            if ( ! clearExistingSelection && null != initialSelection )
            {
                // If not clearing the existing selection then make curSel a copy of the
                // initial selection.
                //
                SelectedDateRanges.CloneItems( initialSelection, curSel );

                // When deselecting, the pivot is offset by pivotSize. When selecting, the removal
                // uses the raw pivot.
                curSel.internalRemoveDates( select ? pivotDate : pivotDate.AddDays( pivotSize ), selectItemDate );

            }

			// This is reset before the select branch, so a deselect always reports that the
			// maximum was not exceeded.
			wouldHaveExceededMaxSelectedDays = false;

            // Select [pivotDate, selectItemDate] if select is true. Otherwise deselect.
            // Create the selection in the reusable collection curSel, so that we can apply
            // the new changes to this collection.
            //
            if ( select )
            {
                bool collectionModified;
                curSel.AddAndCombineRanges( pivotDate, selectItemDate, out collectionModified );
                if ( collectionModified )
                    curSel.CollectionChanged();

                // See if the number of selected days exceed the max selected days.
				// 
				wouldHaveExceededMaxSelectedDays = curSel.IsMaxItemsExceeded( true );
            }
            
            BeforeSelectedDateRangeChangeEventArgs args = new BeforeSelectedDateRangeChangeEventArgs(curSel, wouldHaveExceededMaxSelectedDays, wouldHaveExceededMaxSelectedDays);
			// Handlers receive the proposed selection and may cancel. Changes are applied to this
			// collection only afterwards.
			this.FireBeforeSelectedDateRangeChangeHelper( args );

            if ( args.Cancel )
            {
                return true;
            }

            // The warning appears only if a handler left DisplayMaxSelectedDaysErrorMsg set and
            // the maximum was actually exceeded.
            if ( args.DisplayMaxSelectedDaysErrorMsg && args.WasMaxSelectedDaysExceeded )
            {
                UltraMessageBox.UltraMessageBoxManager.Show( SR.GetString("MaxSelectedDaysExceededError"),  
                    SR.GetString("MaxSelectedDaysExceededError_MessageBoxCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }

				// Replaces the contents wholesale. CloneItems also bumps the version.
				SelectedDateRanges.CloneItems( curSel, this );

            this.NotifyPropChange( PropertyIds.DateRange );

            System.EventArgs eArgs = new System.EventArgs( );
                
			this.FireAfterSelectedDateRangeChangeHelper( eArgs );

            return false;
        }

        #endregion // ApplySelectionChange
        
        #region (Private/Internal) Methods

        #region IsMaxItemsExceeded

        /// <summary>
        /// This method determines whether the number of selected days in this collection exceed
        /// the max selected days.
        /// </summary>
        /// <param name="enforceMax"></param>
        /// <returns></returns>
        private bool IsMaxItemsExceeded(bool enforceMax)
        {
            // An empty selection can never exceed any maximum.
            if (this.Count == 0)
                return false;

            switch (this.SelectTypeDay)
            {
                // With no selection allowed, any selected day counts as exceeding the maximum.
                case SelectType.None:

                    // If no selection is allowed then nothing can be exceeded if there are no
                    // selected days.
                    //
                    if (0 == this.SelectedDaysCount)
                        return false;

                    break;

                // Single selection allows at most one selectable day.
                case SelectType.Single:

                    if (this.SelectedDaysCount <= 1)
                        return false;

                    break;

					case SelectType.ExtendedAutoDrag:
					default:

					// Make a quick test first which will tell us that the max can't be exceeded.
					//
					if ( this.EstimateSelectedItemCount() <= this.MaxSelectedDaysCount )
						return false;

					// Count the selectable days to find out whether the max is exceeded.
					//
					if ( this.SelectedDaysCount <= this.MaxSelectedDaysCount )
						return false;

					break;
            }

            // When enforceMax is true, the collection is trimmed as a side effect, and the method
            // still returns true.
            if (enforceMax)
                this.EnforceMaxSelectedDaysCount();

            return true;
        }

        #endregion // IsMaxItemsExceeded

        #region CloneItems

        /// <summary>
        /// The destination is cleared first, so source and destination must be different instances.
        /// Items are copied by value into the destination's own DateRange objects.
        /// </summary>
        private static void CloneItems( SelectedDateRanges source, SelectedDateRanges destination )
        {
            destination.internalClearItems();
            for ( int i = 0; i < source.Count; i++ )
            {
                DateRange dr = source.GetItem(i) as DateRange;
                destination.InternalAdd( destination.internalCreateItem( dr.StartDate, dr.EndDate ) );
            }

            destination.CollectionChanged();
        }

        #endregion // CloneItems

        #region GetReusableSelectedDateRangesCollection

        /// <summary>
        /// The reason for using a reusable selected date ranges collection is to prevent memory allocation
        /// on the heap everytime a selection takes place.
        /// </summary>
        /// <param name="copyCurrentItems"></param>
        private SelectedDateRanges GetReusableSelectedDateRangesCollection(bool copyCurrentItems, bool isAlternate )
        {
            if ( null == this.reusableSelectedDateRangesCollection )
            {
                // The constructor clones on first creation, and later calls reuse the instance
                // through CloneItems. Either way the scratch collection ends up a copy of this
                // one.
                if ( copyCurrentItems )
                    this.reusableSelectedDateRangesCollection = new SelectedDateRanges( this.CalendarInfo, this );
                else
                    this.reusableSelectedDateRangesCollection = new SelectedDateRanges( this.CalendarInfo, null );
            }
            else if ( copyCurrentItems )
                SelectedDateRanges.CloneItems( this, this.reusableSelectedDateRangesCollection );
            else
                this.reusableSelectedDateRangesCollection.internalClearItems( );

            // The scratch collection's max and select-type lookups follow IsAlternate, so it is
            // set on every call.
            this.reusableSelectedDateRangesCollection.IsAlternate = isAlternate;

            return this.reusableSelectedDateRangesCollection;
        }

        #endregion // GetReusableSelectedDateRangesCollection

        #region IsBeforeSelectedChangeFiring

        private bool IsBeforeSelectedChangeFiring
        {
            get
            {
                // True while a before-change handler is running. Public mutators throw in that
                // case to prevent reentrant changes.
                return this.owningCalendarInfo.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedDateRangeChange );
            }
        }

        #endregion IsBeforeSelectedChangeFiring

        #region CollectionChanged

        private void CollectionChanged()
        {
            // The version wraps to Int32.MinValue instead of overflowing, so incrementing never
            // throws in a checked context and never stops changing.
            if (this.collectionVersion == Int32.MaxValue)
            {
                // On overflow set it to the lowest value instead of 0.
                // 
                this.collectionVersion = Int32.MinValue;
            }
            else
                this.collectionVersion++;

            // Zero is reserved for empty selections.
            //
            if (this.collectionVersion == 0)
                this.collectionVersion = 1;
        }
        
        #endregion // CollectionChanged

        #region ClearSelectedDaysCollections

        // This method clears the selected days collection in each of the date ranges.
        // This is called when the min/max date or first-day changes.
        //
        private void ClearSelectedDaysCollections()
        {
            // DateRange caches its day objects. They are dropped so they are rebuilt against the
            // changed calendar settings.
            foreach (DateRange dr in this)
                dr.ClearDaysCollection();
        }

        #endregion // ClearSelectedDaysCollections

        #region GetRangeFromDate

        private DateRange GetRangeFromDate(DateTime date)
        {
            // The date ranges are sorted and disjoint, so stop searching once a range that
            // starts after the date is reached.
            //
            for (int i = 0; i < this.Count; i++)
            {
                DateRange dr = (DateRange)this.GetItem(i);
                if (dr.IsDateInRange(date))
                    return dr;

                // An early exit is possible because ranges are kept sorted by start date and
                // disjoint.
                if (dr.StartDate > date)
                    return null;
            }

            return null;
        }

        #endregion // GetRangeFromDate

        #region CountSelectedItems

        // Counts the number of selectable days in the date ranges.
        //
        private int CountSelectedItems()
        {
            // The cached count is reused only while the collection version is unchanged. Any add,
            // remove or sub-object change moves the version and forces a full recount.
            if (this.Version == this.selectedCountCollectionVersion)
                return this.selectedDaysCount;

            int count = 0;
            for (int i = 0; i < this.Count; i++)
            {
				DateRange dr = (DateRange)GetItem( i );

                count += CountSelectedDaysInDateRange( dr );
            }

            this.selectedDaysCount = count;
            this.selectedCountCollectionVersion = this.Version;

            return count;
        }

        #endregion // CountSelectedItems

        #region CountSelectedDaysInDateRange

        private int CountSelectedDaysInDateRange( DateRange dr )
        {
            DateTime currentDate = dr.StartDate;
            DateTime endDate = dr.EndDate;

            // A do-while loop is needed for the case where the start and end
            // dates are the same.
            //
            int count = 0;
            // Selectability is tested day by day, so the cost grows with the range length. The
            // loop body runs at least once, so a single-day range counts 0 or 1.
            do
            {
				if ( this.CalendarInfo.IsDateSelectable( currentDate ) )
					count++;

				currentDate = currentDate.AddDays( 1 );
			}
            while ( currentDate <= endDate );

            return count;
        }

        #endregion // CountSelectedDaysInDateRange

        #region EstimateSelectedItemCount

        private int EstimateSelectedItemCount()
		{
			int count = 0;
			foreach ( DateRange dr  in this )
			{
				// The estimate counts whole calendar days inclusively. For example, Mar 1 to Mar 3
				// gives 2 + 1 = 3 days.
				TimeSpan ts = dr.EndDate.Subtract( dr.StartDate );
				count += (int)ts.TotalDays + 1;
			}

			return count;
		}

        #endregion // EstimateSelectedItemCount

        #region EnforceMaxSelectedDaysCount

        // This makes sure that the selected item count is less than or equal to MaxSelectedDays.
        //
        private void EnforceMaxSelectedDaysCount()
        {
            SelectType selectType = this.SelectTypeDay;

            // With no selection allowed, everything is removed regardless of the maximum.
            if (SelectType.None == selectType)
            {
                // If select is not allowed then just clear out the collection.
                //
                this.internalClearItems();
            }
            else if (this.MaxSelectedDaysCount > 0)
            {
                int numberOfItemsToRemove = 0;

                if (SelectType.Single == selectType)
                {
                    // Single mode keeps exactly one selectable day whatever the maximum is.
                    numberOfItemsToRemove = this.CountSelectedItems() - 1;
                }
                else
                {
                    numberOfItemsToRemove = ( this.CountSelectedItems( ) - this.MaxSelectedDaysCount );
                }

                if ( numberOfItemsToRemove <= 0 )
                    return;

                // Trimming goes from the last range backwards, so the latest dates are dropped
                // first.
                for ( int i = this.Count - 1; i >= 0; i-- )
                {
                    // Start with the selected date ranges at the end of the collection.
                    //
                    DateRange drTemp = (DateRange)this.GetItem( i );

                    // Count the number of selectable dates in the date range.
                    //
                    int daysInDr = this.CountSelectedDaysInDateRange( drTemp );

                    // Remove the date range if the number of selectable dates in it is not more than the
                    // number of dates to be removed. Otherwise the date range is partially removed.
                    //
                    if ( daysInDr <= numberOfItemsToRemove )
                        this.internalRemoveItem( drTemp );
                    else
                    {
                        DateTime end = drTemp.EndDate;
                        // Unselectable days are stepped over without being counted, so the cut
                        // lands after the last kept selectable day. For example, to remove 2 days
                        // from Mon–Fri where Thu is unselectable, Fri and Wed go and the end
                        // becomes Tue.
                        while ( numberOfItemsToRemove > 0 )
                        {
                            // Take into account only the valid days
                            //
                            if ( this.CalendarInfo.IsDateSelectable( end ) )
                                numberOfItemsToRemove--;

                            end = end.AddDays( -1 );
                        }

                        // Call the reset method to set the end date.
                        //
                        drTemp.Reset( drTemp.StartDate, end );
                        break;
                    }

                    // Decrement the numberOfItemsToRemove variable by the number of valid dates in the
                    // date range that has just been removed.
                    //
                    numberOfItemsToRemove -= daysInDr;

                    // If we have removed just enough items then we are done. Break from the loop.
                    //
                    if ( numberOfItemsToRemove <= 0 )
                        break;
                }
            }

			// Recounts the selectable days after the trim so the cache matches the real count.
			this.selectedDaysCount = 0;
			foreach ( DateRange dr in this )
				this.selectedDaysCount += this.CountSelectedDaysInDateRange( dr );
			this.selectedCountCollectionVersion = this.Version;
        }

        #endregion // EnforceMaxSelectedDaysCount

        #region internalRemoveItem

        /// <summary>
        /// Don't use this method. Use the RemoveAt method instead.
        /// </summary>
        private void internalRemoveItem( DateRange dr )
        {
            // Removed ranges are pooled for reuse by internalCreateItem, and the handler is
            // detached so the pooled instance no longer notifies this collection.
            this.OldDateRanges.Push( dr );

            dr.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            this.InternalRemove( dr );
        }

        #endregion // internalRemoveItem

        #region internalCreateItem

        private DateRange internalCreateItem( DateTime startDate, DateTime endDate )
        {
            DateRange dateRange = null;

            // First check the oldDateRanges stack and if there are any then reuse them instead 
            // of destroying them.
            //
            if( this.OldDateRanges.Count > 0)
            {
                // A pooled instance is reset to the new dates, so a DateRange reference obtained
                // earlier may later show different dates.
                dateRange = (DateRange)this.OldDateRanges.Pop();
                dateRange.Reset( startDate, endDate );
            }
            else
                dateRange = new DateRange(this.CalendarInfo, startDate, endDate);

            // return the newly created DateRange instance.
            return dateRange;
        }

        #endregion // internalCreateItem

        #region internalClearItems

        private void internalClearItems()
        {
            // Remove us as the listener from all the subobjects
            //
            foreach( DateRange dr in this )
            {
                // move all the objects to the oldRanges stack
                dr.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                OldDateRanges.Push( dr );
            }

            base.InternalClear();
        }

        #endregion // internalClearItems

        #region OldDateRanges

        // This is used for re-using the DateRange objects (objects) so that memory 
        // allocation on the heap is reduced.
        private Stack OldDateRanges
        {
            // On demand loading
            get 
            {
                if ( null == this.oldDateRanges )
                    this.oldDateRanges = new Stack( 5 );

                return this.oldDateRanges;
            }
        }
        #endregion // OldDateRanges

        #region Version

        private int Version
        {
            get { return this.collectionVersion; }
        }

        #endregion // Version

        #region internalAddHelper

        // This is a helper method to add a DateRange to the collection and hook up property
        // change listener. Should not be used directly. AddAndCombineRanges is what should be 
        // used. That takes care of combining date ranges.
        //
        private void internalAddHelper( DateRange dr )
        {
            // A null range is ignored. AddAndCombineRanges passes null only through paths that
            // return before this point.
            if (null == dr)
                return;

            // Add the listener for the DateRange objects.
            dr.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            this.internalInsertItem( dr );
        }

        #endregion // internalAddHelper

        #region AddAndCombineRanges

        /// <summary>
        /// Adds the range to the collection, combining it with adjacent and overlapping ranges.
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="collectionModified"></param>
        /// <returns></returns>
        private DateRange AddAndCombineRanges(DateTime startDate, DateTime endDate, out bool collectionModified )
        {
            DateRange drLow = null;
            DateRange whereTo = null;
            DateRange newRange = null;
            collectionModified = false;

            // Make sure that the dates are inside the boundaries of DateTime
            //
            if ( ! this.VerifyForMinMaxDate( ref startDate, ref endDate ) )
                return null;

            DateTime drStart, drEnd;
            if ( startDate < endDate )
            {
                drStart = UltraCalendarInfo.RemoveTime( startDate );
                drEnd = UltraCalendarInfo.RemoveTime( endDate );
            }
            else
            {
                drStart = UltraCalendarInfo.RemoveTime( endDate );
                drEnd = UltraCalendarInfo.RemoveTime( startDate );
            }

            // Check in case the collection is empty.
            //
            if ( this.Count == 0 )
            {
                newRange = this.internalCreateItem( drStart, drEnd );
                this.internalAddHelper( newRange );
                collectionModified = true;
                return newRange;
            }

			// Find the data range that preceeds or equal to the date range beginning.
			DateTime dateLessOneDay = drStart;
			// Widening by one day lets adjacent ranges merge as well as overlapping ones. The
			// guard avoids underflow below DateTime.MinValue.
			dateLessOneDay = dateLessOneDay <= DateTime.MinValue.AddDays( 1 ) ? DateTime.MinValue : drStart.AddDays( -1 );

			// Find the data range that succeeds or equal to the date range end.
			DateTime dateMoreOneDay = drEnd;
			// The guard avoids overflowing past DateTime.MaxValue when widening the end.
			dateMoreOneDay = dateMoreOneDay >= DateTime.MaxValue.AddDays( -1 ) ? DateTime.MaxValue : drEnd.AddDays( 1 );
				
            drLow = this.GetRangeFromDate( dateLessOneDay );
            whereTo = this.GetRangeFromDate( dateMoreOneDay );

            // If the date range that is being added is not contigous with any of the 
            // existing dates then just insert the new date range.
            //
            if ( null == drLow && null == whereTo )
            {
                newRange = this.internalCreateItem( drStart, drEnd );

                this.internalAddHelper( newRange );
                collectionModified = true;
            }
            else if ( drLow == whereTo )
            {
				// The date range being added already falls within an existing range.
				//
				collectionModified = false;
				return drLow;
			}
			else if ( null != drLow && null != whereTo )
			{
				// The new span bridges two ranges, so they are merged into the lower one and the
				// upper one is pooled.
				drLow.Reset( drLow.StartDate, whereTo.EndDate );
				this.internalRemoveItem( whereTo );

				newRange = drLow;

				collectionModified = true;
			}
			else if ( null != whereTo )
			{
				// The new span touches only the following range, so that range is extended
				// backwards.
				whereTo.Reset( drStart, whereTo.EndDate );
				
				newRange = whereTo;

				collectionModified = true;
			}
			else if ( null != drLow )
			{
				// The new span touches only the preceding range, so that range is extended
				// forwards.
				drLow.Reset( drLow.StartDate, drEnd );

				newRange = drLow;

				collectionModified = true;
			}

            // Remove the leftover date ranges that fall within the date range that has been
            // just newly added.
            //
			for ( int i = this.Count -1; i >= 0; i-- )
			{
				DateRange tmpRange = GetItem( i ) as DateRange;
				if ( newRange != tmpRange && newRange.IsDateInRange( tmpRange.StartDate ) 
					&& newRange.IsDateInRange( tmpRange.EndDate ) )
				{
					this.internalRemoveItem( tmpRange );
				}
			}

            return newRange;
        }

        #endregion // AddAndCombineRanges

        #region internalInsertItem

        // Inserts the date range at the index that keeps the collection sorted by start date.
        //

			private void internalInsertItem( DateRange dateRange )
        {
            int index = this.Count;
			// Insertion keeps the ranges sorted by start date, which GetRangeFromDate depends on.
			// Equal starts go after existing entries.
			for ( int i = 0; i < index; i++ )
			{
				if ( dateRange.StartDate < ( this.GetItem( i ) as DateRange ).StartDate )
				{
					index = i;
					break;
				}
			}

			// Invalidate the cached SelectedDaysCount.
			// 
        this.selectedCountCollectionVersion = 0;
            base.InternalInsert( index, dateRange );
        }

        #endregion // internalInsertItem

        #region VerifyForMinMaxDate

        // Verifies that that whole range is in the boundaries of min/max dates of the 
        // UltraCalendarInfo and adjusts the dates accordingly.
        //
        // A return value of true indicates that date range is within the boundaries of
        // UltraCalendarInfo's min/max dates otherwise false will be returned.
        //
        private bool VerifyForMinMaxDate( ref DateTime startDate, ref DateTime endDate )
        {
            DateTime tempDate;

            // Swap the dates to make sure start date is less than the end date
            //
            if ( startDate > endDate )
            {
                // swap start date with end date
                //
                tempDate = startDate;
                startDate = endDate;
                endDate = tempDate;
            }

            UltraCalendarInfo tempCalInfo = this.CalendarInfo;
            
            // Check if this date range are within boundaries
            //
            if ( startDate < tempCalInfo.MinDate && endDate < tempCalInfo.MinDate )
            {
                // If the date range is entirely out of the minDate/maxDate boundaries then
                // set the adjustedStart and adjustedEnd to min/max date respectively.
                //
                startDate = endDate = tempCalInfo.MinDate;
                return false;
            }
            else if ( startDate > tempCalInfo.MaxDate && endDate > tempCalInfo.MaxDate )
            {
                // If the date range is entirely out of the minDate/maxDate boundaries then
                // set the adjustedStart and adjustedEnd to min/max date respectively.
                //
                startDate = endDate = tempCalInfo.MaxDate;
                return false;
            }


            // Adjust the dates if necessary
            //
            if ( startDate < tempCalInfo.MinDate )
                startDate = tempCalInfo.MinDate;
            else if ( startDate > tempCalInfo.MaxDate )
                startDate = tempCalInfo.MaxDate;

            if ( endDate < tempCalInfo.MinDate )
                endDate = tempCalInfo.MinDate;
            else if ( endDate > tempCalInfo.MaxDate )
                endDate = tempCalInfo.MaxDate;

            return true;
        }

        #endregion // VerifyForMinMaxDate

        #region internalRemoveDate

        private void internalRemoveDate( DateTime date )
        {
            // Remove any time from the date
            //
            DateTime normalizedDate = UltraCalendarInfo.RemoveTime(date);

            // Find the date range for the date
            //
            DateRange dr = GetRangeFromDate(normalizedDate);
            if (null == dr)
                return;

            // A single-day range is removed entirely instead of being reset to an empty span.
            if (dr.StartDate == dr.EndDate)
            {
                // Use a lower level method for perf reason.
                this.internalRemoveItem( dr );
                return;
            }

            // If the date to be removed is the startdate of the day range then just adjust the start date
            //
            if (normalizedDate == dr.StartDate)
            {
                dr.Reset( normalizedDate.AddDays( 1 ), dr.EndDate );
                return;
            }
            // Else if it is at the end of the date range then adjust the enddate
            //
            else if (normalizedDate == dr.EndDate)
            {
                dr.Reset( dr.StartDate, normalizedDate.AddDays( -1 ) );
                return;
            }
            else
            {
                // Begins in-between, therefore split the date range into 2 date ranges.
                //
                // store the original end date.
                DateTime tempEndDate = dr.EndDate;

                // Removing a middle day splits the range in two. The upper part is inserted as a
                // new sorted range.
                DateTime tempStartDate = dr.StartDate;

                // reset the range's enddate to the removed date - 1 day.
                //
                dr.Reset( tempStartDate, normalizedDate.AddDays( -1 ) );

                DateRange newRangeStartingAfterDay = this.internalCreateItem( normalizedDate.AddDays( 1 ), tempEndDate );

                this.internalAddHelper( newRangeStartingAfterDay );
            }
        }

        #endregion // internalRemoveDate

        #region internalRemoveDates

		/// <summary>
		/// Returns true only if some selected day was actually removed. Callers use false to skip
		/// firing events.
		/// </summary>
		private bool internalRemoveDates( DateTime start, DateTime end )
        {
            if ( this.Count == 0 )
                return false; 

            DateTime drStart, drEnd;
            // Swap the start and end dates if necessary. The start one will be smaller
            // than the end one.
            //
            if (start <= end)
            {
                drStart = UltraCalendarInfo.RemoveTime(start);
                drEnd = UltraCalendarInfo.RemoveTime(end);
            }
            else
            {
                drStart = UltraCalendarInfo.RemoveTime(end);
                drEnd = UltraCalendarInfo.RemoveTime(start);
            }

            bool collectionModified = false;

            // If the start and end dates are in the same date range then do some extra
            // checks/processing to save those checks/processing from being done in the
            // loop below.
            //
            DateRange drLow = this.GetRangeFromDate(drStart);
            DateRange drHigh = this.GetRangeFromDate(drEnd);
            // The temporary range is created with new rather than taken from the pool. It is used
            // only to test which ranges are fully covered.
            DateRange temp = new DateRange(this.CalendarInfo, drStart, drEnd);

            // Note that if drLow and drHigh are same and null then that means drStart and drEnd
            // are not in any of the date ranges so we don't want to do any of the if blocks based
            // on that.
            //
            if(drLow != drHigh || drLow != null)
            {
                if(drLow == drHigh)
                {
                    // Both ends lie in one range. Depending on where they sit, the range is
                    // removed, trimmed at one end, or split around the removed span.
                    if(drStart == drLow.StartDate && drEnd == drLow.EndDate)
                        this.internalRemoveItem(drLow);
                    else if(drStart == drLow.StartDate)
                        drLow.Reset(drEnd.AddDays( 1 ), drLow.EndDate);
                    else if(drEnd == drLow.EndDate)
                        drLow.Reset(drLow.StartDate, drStart.AddDays( -1 ));
                    else
                    {
                        DateTime tempStart = drLow.StartDate;
                        DateTime tempEnd = drLow.EndDate;

                        // Set the end part of the first range to just before the part that needs to be removed.
                        //
                        drLow.Reset(tempStart, drStart.AddDays( -1 ));

                        // Create a new range from the endpart of the removed range to the end
                        // of the original range and add that to this collection.
                        //
						DateRange newRange = this.internalCreateItem(drEnd.AddDays( 1 ), tempEnd);
						this.internalAddHelper( newRange );
                    }

					collectionModified = true;
				}
				else
				{
					// The ends lie in different ranges. The low range loses its tail and the high
					// range loses its head, or each is removed when the span reaches its edge.
					if ( null != drLow )
					{
						if ( drLow.StartDate == drStart )
							this.internalRemoveItem( drLow );
						else
							drLow.Reset( drLow.StartDate, drStart.AddDays( -1 ) );

						collectionModified = true;
					}

					if ( null != drHigh )
					{
						if ( drHigh.EndDate == drEnd )
							this.internalRemoveItem( drHigh );
						else
							drHigh.Reset( drEnd.AddDays( 1 ), drHigh.EndDate );

						collectionModified = true;
					}
				}
			}

            // Now remove all the date ranges in between.
            //
            for(int i = this.Count - 1; i >= 0; i--)
            {
                DateRange parsedDateRange = this.GetItem(i) as DateRange;

                if(temp.IsDateInRange(parsedDateRange.StartDate) &&
                    temp.IsDateInRange(parsedDateRange.EndDate))
                {
                    this.internalRemoveItem(parsedDateRange);
                    collectionModified = true;
                }
            }

            return collectionModified;
        }

        #endregion // internalRemoveDates

        #region SubObjectPropChanged

        /// <summary>
        /// Overridden. Forwards the changes and increments the collection version.
        /// </summary>
        /// <param name="propChangeInfo"></param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            // Since we don't allow the changes this cannot happen. However check anyways
            // just in case.
            if ( this.isClone )
                return;

            base.NotifyPropChange(PropertyIds.DateRange, propChangeInfo);
            // This increment has no wrap and no zero check, unlike CollectionChanged. It still
            // invalidates the cached selected-day count because the version moves.
            this.collectionVersion++;
        }

        #endregion // SubObjectPropChanged

        #endregion // (Private/Internal) Methods

		#endregion // Methods

        #region Indexer

        /// <summary>
        /// Gets the <see cref="DateRange"/> object at the specified index.
        /// </summary>
        public DateRange this[int index]
        {
            get
            {
                return (DateRange)this.GetItem(index);
            }
        }

        #endregion //Indexer

		#region SelectedDaysCount

		/// <summary>
		/// Returns the number of days where the user can select for this instance of the collection.
		/// </summary>
		public int SelectedDaysCount
		{
			get
			{
				return this.CountSelectedItems();
			}
		}

		#endregion // SelectedDaysCount

		#region Add

		/// <summary>
		/// Adds a DateRange to the <see cref="SelectedDateRanges"/> collection.
		/// </summary>
		/// <param name="day"><see cref="Day"/> that needs to be added to this collection.</param>
		/// <returns>The <see cref="DateRange"/> object representing the <i>day</i> that was added to this collection.</returns>
		/// <exception cref="ArgumentNullException"><i>day</i> parameter is null.</exception>
		/// <exception cref="NotSupportedException">You can't add ranges inside the BeforeSelectedDateChange event handler.</exception>
		/// <exception cref="NotSupportedException">Adding ranges to <see cref="SelectedDateRanges"/> collection of <see cref="DateRange"/> is not allowed.</exception>
		public DateRange Add( Day day )
		{
            if (null == day)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_21"));

            // Only the Day's date is used, so the result is a single-day range.
            return this.Add(day.Date, day.Date);
		}

		/// <summary>
		/// Adds a new date range to the <see cref="SelectedDateRanges"/> collection given a <i>startDate</i> and a <i>numberOfDays</i>. 
		/// </summary>
		/// <param name="startDate">Start <see cref="DateTime"/> of the range.</param>
		/// <param name="numberOfDays">Number of days to add to the <i>startDate</i> to compute the end <see cref="DateTime"/> of the range.</param>
		/// <returns>The <see cref="DateRange"/> object representing the added range.</returns>
		/// <exception cref="NotSupportedException">You can't add ranges inside the BeforeSelectedDateChange event handler.</exception>
		/// <exception cref="NotSupportedException">Adding ranges to <see cref="SelectedDateRanges"/> collection of <see cref="DateRange"/> is not allowed.</exception>
		/// <remarks>This method is the same as <see cref="Add(DateTime,DateTime)"/> method. Have a look at that methods documentation for information on the resultant date range.</remarks>
		public DateRange Add( DateTime startDate, int numberOfDays )
		{
			return this.Add( startDate, numberOfDays, false );
		}

		/// <summary>
		/// Adds a new date range to the <see cref="SelectedDateRanges"/> collection given a <i>startDate</i>, a <i>numberOfDays</i> and indicator whether to clear the existing selection.
		/// </summary>
		/// <param name="startDate">Start <see cref="DateTime"/> of the range.</param>
		/// <param name="numberOfDays">Number of days to add to the <i>startDate</i> to compute the end <see cref="DateTime"/> of the range.</param>
		/// <param name="clearExistingSelection">Indicates whether to clear the existing selection before adding the dates to the selection.</param>
		/// <returns>The <see cref="DateRange"/> object representing the added range.</returns>
		/// <exception cref="NotSupportedException">You can't add ranges inside the BeforeSelectedDateChange event handler.</exception>
		/// <exception cref="NotSupportedException">Adding ranges to <see cref="SelectedDateRanges"/> collection of <see cref="DateRange"/> is not allowed.</exception>
		/// <remarks>This method is the same as <see cref="Add(DateTime,DateTime,bool)"/> method. Have a look at that methods documentation for information on the resultant date range.</remarks>
		public DateRange Add( DateTime startDate, int numberOfDays, bool clearExistingSelection )
		{
			// A negative numberOfDays gives a range that ends before startDate. The dates are
			// swapped below. For example, a start of Jan 10 with -3 selects Jan 7 to Jan 10.
			DateTime endDate = UltraCalendarInfo.RemoveTime( startDate.AddDays( numberOfDays ) );
			startDate = UltraCalendarInfo.RemoveTime( startDate );
			if ( startDate <= endDate )
				return this.Add( startDate, endDate, clearExistingSelection );
			else
				return this.Add( endDate, startDate, clearExistingSelection );
		}

		/// <summary>
		/// Adds a DateRange to the <see cref="SelectedDateRanges"/> collection.
		/// </summary>
		/// <param name="date"><see cref="DateTime"/> that needs to be added to the range.</param>
		/// <returns>The <see cref="DateRange"/> object representing the <i>date</i> that was added to the collection.</returns>
		/// <exception cref="NotSupportedException">You can't add ranges inside the BeforeSelectedDateChange event handler.</exception>
		/// <exception cref="NotSupportedException">Adding ranges to <see cref="SelectedDateRanges"/> collection of <see cref="DateRange"/> is not allowed.</exception>
		public DateRange Add( DateTime date )
		{
			return this.Add( date, false );
		}

		/// <summary>
		/// Adds a DateRange to the <see cref="SelectedDateRanges"/> collection and indicator whether to clear previous selection.
		/// </summary>
		/// <param name="date"><see cref="DateTime"/> that needs to be added to the range.</param>
		/// <returns>The <see cref="DateRange"/> object representing the <i>date</i> that was added to the collection.</returns>
		/// <exception cref="NotSupportedException">You can't add ranges inside the BeforeSelectedDateChange event handler.</exception>
		/// <exception cref="NotSupportedException">Adding ranges to <see cref="SelectedDateRanges"/> collection of <see cref="DateRange"/> is not allowed.</exception>
		/// <remarks>This method is the same as <see cref="Add(DateTime,DateTime,bool)"/> method. All the restrictions of that method apply here also. For example the date can't go
		/// out of the min/max date boundaries. Have a look at that methods documentation for information on the resultant date range.</remarks>
		public DateRange Add( DateTime date, bool clearExistingSelection )
		{
			return this.Add( date, date, clearExistingSelection );
		}

		/// <summary>
		/// Adds a DateRange to the <see cref="SelectedDateRanges"/> collection given the start and end <see cref="DateTime"/> instances.
		/// </summary>
		/// <param name="startDate">Start <see cref="DateTime"/>.</param>
		/// <param name="endDate">End <see cref="DateTime"/>.</param>
		/// <returns>The <see cref="DateRange"/> object representing the <i>startDate</i> and <i>endDate</i> range that was added to the collection.</returns>
		/// <exception cref="NotSupportedException">You can't add ranges inside the BeforeSelectedDateChange event handler.</exception>
		/// <exception cref="NotSupportedException">Adding ranges to <see cref="SelectedDateRanges"/> collection of <see cref="DateRange"/> is not allowed.</exception>
		/// <remarks>
		/// <p class="body">
		/// This method handles all the merging logic of ranges and also enforces the minimum maximum date boundaries. If the <i>startDate</i> and <i>endDate</i> are outside the
		/// boundaries then the <i>startDate</i> and <i>endDate</i> values will be clamped to the min/max date boundaries. Also when adding a day this method automatically 
		/// combines adjacent and overlapping ranges for you.
		/// </p>
		/// </remarks>
		public DateRange Add( DateTime startDate, DateTime endDate )
        {
			return this.Add( startDate, endDate, false );
        }

        /// <summary>
        /// Adds a DateRange to the collection.
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="clearExistingSelection"></param>
		/// <exception cref="NotSupportedException">You can't add ranges inside the BeforeSelectedDateChange event handler.</exception>
		/// <exception cref="NotSupportedException">Adding ranges to <see cref="SelectedDateRanges"/> collection of <see cref="DateRange"/> is not allowed.</exception>
        public DateRange Add(DateTime startDate, DateTime endDate, bool clearExistingSelection )
        {
            if(this.isClone)
                throw new NotSupportedException(SR.GetString("LE_NotSupportedException_22"));
                
			if ( this.IsBeforeSelectedChangeFiring )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_24") );

            // Get the reusable selected ranges
            //
            SelectedDateRanges selDateRanges = this.GetReusableSelectedDateRangesCollection( ! clearExistingSelection, this.isAlternate );

            bool collectionModified;

            // Only the clone gets manipulated with this method. After the clone is manipulated 
            // then is gets applied to this collection.
            
            // Add the start and end in this.AddAndCombineRanges
            //
            selDateRanges.AddAndCombineRanges( startDate, endDate, out collectionModified );

            // If nothing changed then there is nothing to apply.
            //
            if ( ! collectionModified )
                return this.GetRangeFromDate( startDate );

            // Check to see whether the add operation has forced the selected days to exceed the
            // max selected days collection. If it did then change it.
            //
            bool wouldHaveExceededMaxSelectedDays = selDateRanges.IsMaxItemsExceeded(true);

            // Notify our listeners of an about-to-happen change.
            //
			BeforeSelectedDateRangeChangeEventArgs args = new BeforeSelectedDateRangeChangeEventArgs( selDateRanges, wouldHaveExceededMaxSelectedDays, wouldHaveExceededMaxSelectedDays );
			FireBeforeSelectedDateRangeChangeHelper( args );

            if ( args.Cancel  )
            {
					// When a handler cancels, null is returned and this collection is left
					// unchanged.
					return null;
            }

            if ( args.DisplayMaxSelectedDaysErrorMsg && args.WasMaxSelectedDaysExceeded )
            {
                UltraMessageBox.UltraMessageBoxManager.Show( SR.GetString("MaxSelectedDaysExceededError"),  
                    SR.GetString("MaxSelectedDaysExceededError_MessageBoxCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }


            SelectedDateRanges.CloneItems( selDateRanges, this );

            
            // CloneItems has already bumped the version. This second bump only advances it again.
            this.CollectionChanged();

            this.NotifyPropChange( PropertyIds.DateRange );

            EventArgs afterEvtArgs = new EventArgs();

			this.FireAfterSelectedDateRangeChangeHelper( afterEvtArgs );

            // The range is looked up by startDate after merging, so the result is the merged range
            // containing that date. It can be null if startDate was clipped away.
            return this.GetRangeFromDate( startDate );
        }

        #endregion // Add

        #region GetEnumerator

        /// <summary>
        /// Returns an enumerator that can be used to iterate through a collection of <see cref="DateRange"/> objects.
        /// </summary>
        /// <returns></returns>
        public DateRangeEnumerator GetEnumerator()
        {
            return new DateRangeEnumerator(this);
        }

        #endregion // GetEnumerator

        #region Exists

        /// <summary>
		/// Returns true if the <see cref="DateRange"/> exists for the specified <see cref="DateTime"/> and the that date is selectable.
		/// </summary>
		/// <param name="date">The <see cref="DateTime"/> to search for.</param>
		/// <returns>boolean indicating true if found, false otherwise.</returns>
		public bool Exists(DateTime date)
		{
			return this.Exists( date, true );
		}

        /// <summary>
        /// Indicates whether there is a date range present in this collection for the specified date and 
        /// optionally also verfies that the date is also selectable.
        /// </summary>
        /// <param name="date">The date to verify.</param>
        /// <param name="ensureSelected">Indicates whether to also check if the date is selectable. If true
        /// then this method will only return true if the date is inside one of the date ranges in this collection
        /// and is allowed to be selected. If false then this method will only check if the date is inside one of
        /// the date ranges in this collection.</param>
        /// <returns></returns>
        public bool Exists( DateTime date, bool ensureSelected )
        {
            // With ensureSelected true, a date inside a range that is not currently selectable
            // reports false.
            if ( ensureSelected )
                return null != this.GetRangeFromDate( date ) && this.CalendarInfo.IsDateSelectable( date );
            else
                return null != this.GetRangeFromDate( date );
        }

        #endregion // Exists

        #region Clear

        /// <summary>
        /// Clears the selected date ranges set.
        /// </summary>
        /// <exception cref="NotSupportedException">If the user calls this method from the BeforeSelectedDateChange event.</exception>
        public void Clear()
        {
            // Clearing an empty collection is a no-op, and no events fire even on a clone.
            if ( this.Count == 0 )
                return;

            if (this.isClone)
                throw new NotSupportedException(SR.GetString("LE_NotSupportedException_22"));

            if ( this.IsBeforeSelectedChangeFiring )
                throw new NotSupportedException( SR.GetString("LE_NotSupportedException_24") );

            // The proposed empty selection is handed to handlers so they can cancel the clear.
            SelectedDateRanges curSel = this.GetReusableSelectedDateRangesCollection( true, this.isAlternate );

            curSel.internalClearItems();

            // Fire the BeforeSelectedDateRangeChange event.
            //
			BeforeSelectedDateRangeChangeEventArgs args = new BeforeSelectedDateRangeChangeEventArgs( curSel, false, false );
			FireBeforeSelectedDateRangeChangeHelper( args );

			if ( args.Cancel )
                return;

            // Call the lower level method for perf.
            this.internalClearItems();

            this.CollectionChanged();
            this.NotifyPropChange( PropertyIds.DateRange );

            EventArgs eArgs = new EventArgs();

			FireAfterSelectedDateRangeChangeHelper( eArgs );
        }

        #endregion // Clear

		#region Remove

		/// <summary>
		/// Removes a day from the <see cref="SelectedDateRanges"/> collection.
		/// </summary>
		/// <param name="day"><see cref="Day"/> that needs to be removed from this collection.</param>
		/// <exception cref="ArgumentNullException">If the <i>day</i> parameter is null.</exception>
		/// <exception cref="NotSupportedException">You can't remove ranges inside the BeforeSelectedDateChange event handler.</exception>
		/// <exception cref="NotSupportedException">Removing ranges to <see cref="SelectedDateRanges"/> collection of <see cref="DateRange"/> is not allowed.</exception>
		public void Remove( Day day )
		{
			if ( null == day )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_21") );

			this.Remove( day.Date );
		}

		/// <summary>
		/// Removes the day of the specified date from the selected dates.
		/// </summary>
		/// <param name="date">Date that needs to be removed.</param>
		/// <exception cref="NotSupportedException">If the user calls this method from the BeforeSelectedDateChange event.</exception>
		public void Remove( DateTime date )
		{
			// Exists is called with selectability checking, so a date inside a range that is not
			// selectable is treated as absent and nothing is removed.
			if ( ! this.Exists( date ) )
				return;

			if ( this.isClone )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_22") );

			if ( this.IsBeforeSelectedChangeFiring )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_24") );

			SelectedDateRanges curSel = this.GetReusableSelectedDateRangesCollection( true, this.isAlternate );

			curSel.internalRemoveDate( date );

			BeforeSelectedDateRangeChangeEventArgs args = new BeforeSelectedDateRangeChangeEventArgs( curSel, false, false );
			this.FireBeforeSelectedDateRangeChangeHelper( args );

			if ( args.Cancel )
				return;

			this.internalRemoveDate( date );

			this.CollectionChanged();
			this.NotifyPropChange( PropertyIds.DateRange );

			EventArgs eArgs = new EventArgs();

			this.FireAfterSelectedDateRangeChangeHelper( eArgs );
		}

		/// <summary>
		/// Removes a <see cref="DateRange"/> object from the <see cref="SelectedDateRanges"/> collection.
		/// </summary>
		/// <param name="dateRange"><see cref="DateRange"/> to remove.</param>
		/// <exception cref="NotSupportedException">If the user calls this method from the BeforeSelectedDateChange event.</exception>
		public void Remove( DateRange dateRange )
		{
			if ( null == dateRange || !this.Contains( dateRange ) )
				return;

			if ( this.isClone )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_22") );

			if ( this.IsBeforeSelectedChangeFiring )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_24") );

			// A range owned by another calendar is rejected.
			if ( this.CalendarInfo != dateRange.CalendarInfo )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_24"), SR.GetString( "LE_V2_Exception_129" ) );

			SelectedDateRanges curSel = this.GetReusableSelectedDateRangesCollection( true, this.isAlternate );

			// The handler sees the proposal without dateRange. The copy holds its own objects,
			// so the matching dates are removed from it.
			curSel.internalRemoveDates( dateRange.StartDate, dateRange.EndDate );

			BeforeSelectedDateRangeChangeEventArgs args = new BeforeSelectedDateRangeChangeEventArgs( curSel, false, false );
			this.FireBeforeSelectedDateRangeChangeHelper( args );

			if ( args.Cancel )
				return;

			// Call the lower level method for perf.
			this.internalRemoveItem( dateRange );

			this.CollectionChanged();
			this.NotifyPropChange( PropertyIds.DateRange );

			EventArgs eArgs = new EventArgs();

			this.FireAfterSelectedDateRangeChangeHelper( eArgs );
		}

		/// <summary>
		/// Removes the <see cref="DateRange"/> object at the specified index in the <see cref="SelectedDateRanges"/> collection.
		/// </summary>
		/// <param name="index">Index of <see cref="DateRange"/> to remove.</param>
		/// <exception cref="ArgumentOutOfRangeException">If the specified index is out of bounds.</exception>
		/// <exception cref="NotSupportedException">If the user calls this method from the BeforeSelectedDateChange event.</exception>
		public void RemoveAt( int index )
		{
			if ( index < 0 || index >= this.Count )
				throw new ArgumentOutOfRangeException();

			this.Remove( this.GetItem( index ) as DateRange );
		}

		/// <summary>
		/// Removes the days from the given <i>startDate</i> and <i>endDate</i> range.
		/// </summary>
		/// <param name="startDate">Start <see cref="DateTime"/>.</param>
		/// <param name="endDate">End <see cref="DateTime"/>.</param>
		/// <exception cref="NotSupportedException">You can't remove ranges inside the BeforeSelectedDateChange event handler.</exception>
		/// <exception cref="NotSupportedException">Removing ranges to <see cref="SelectedDateRanges"/> collection of <see cref="DateRange"/> is not allowed.</exception>
		public void Remove( DateTime startDate, DateTime endDate )
		{
			if ( this.isClone )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_22") );

			if ( this.IsBeforeSelectedChangeFiring )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_24") );

			SelectedDateRanges curSel = this.GetReusableSelectedDateRangesCollection( true, this.isAlternate );

			// When nothing is removed, no events fire.
			if ( ! curSel.internalRemoveDates( startDate, endDate ) )
				return;

			BeforeSelectedDateRangeChangeEventArgs args = new BeforeSelectedDateRangeChangeEventArgs( curSel, false, false );
			this.FireBeforeSelectedDateRangeChangeHelper( args );

			if ( args.Cancel )
				return;

			SelectedDateRanges.CloneItems( curSel, this );

			this.CollectionChanged();
			this.NotifyPropChange( PropertyIds.DateRange );

			EventArgs eArgs = new EventArgs();

			this.FireAfterSelectedDateRangeChangeHelper( eArgs );
		}

		#endregion // Remove

        #region CopyTo
        /// <summary>
        /// Copies the elements of the <see cref="SelectedDateRanges"/> to an array, starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from SelectedDateRanges. The Array must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(DateRange[] array, int index)
        {
            ((Infragistics.Shared.DisposableObjectCollectionBase)this).CopyTo(array, index);
        }
        #endregion

        #region ExchangeDates

        /// <summary>
        /// Exchanges one date for another within the selection collection.
        /// </summary>
        /// <param name="dateToAdd">The date to add.</param>
        /// <param name="dateToRemove">The date to remove.</param>
        /// <exception cref="NotSupportedException">You can't exchange dates inside the BeforeSelectedDateChange event handler.</exception>
		/// <exception cref="NotSupportedException">Exchanging dates to <see cref="SelectedDateRanges"/> collection of <see cref="DateRange"/> is not allowed.</exception>
		public void ExchangeDates( DateTime dateToAdd, DateTime dateToRemove )
		{
			if ( this.isClone )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_22") );

			if ( this.IsBeforeSelectedChangeFiring )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_24") );

			// If both the dates are the same then return.
			//
			if ( dateToAdd.Date == dateToRemove.Date )
				return;

			SelectedDateRanges curSel = this.GetReusableSelectedDateRangesCollection( true, this.isAlternate );

			bool areThereAnyMatches = curSel.internalRemoveDates( dateToRemove, dateToRemove );

			// If there wer no matches then just add the new date and return
			//
			if ( false == areThereAnyMatches )
			{
				this.Add( dateToAdd );
				return;
			}

			bool collectionModified;
			// Unlike Add, the exchange path does not enforce the maximum selected days.
			curSel.AddAndCombineRanges( dateToAdd, dateToAdd, out collectionModified );

			// Fire the BeforeSelectedDateRangeChange event.
			//
			BeforeSelectedDateRangeChangeEventArgs args = new BeforeSelectedDateRangeChangeEventArgs( curSel, false, false );
			FireBeforeSelectedDateRangeChangeHelper( args );

			if ( args.Cancel )
				return;

			SelectedDateRanges.CloneItems( curSel, this );

			this.CollectionChanged();
            this.NotifyPropChange( PropertyIds.DateRange );

			EventArgs eArgs = new EventArgs();

			this.FireAfterSelectedDateRangeChangeHelper( eArgs );
		}

        #endregion // ExchangeDates

        #region SelectTypeDay (Private)

        // Returns the select type of the days, which depends on whether this is the
        // alternate selection.
        //
        private SelectType SelectTypeDay
        {
            get
            {
                // The alternate selection for headers reads its own select type and maximum from
                // the calendar.
                return this.isAlternate
                    ? this.owningCalendarInfo.AlternateSelectTypeDay
                    : this.owningCalendarInfo.SelectTypeDay;
            }
        }
        
		#endregion // SelectTypeDay (Private)

        #region IsAlternate

        internal bool IsAlternate
        {
            get { return this.isAlternate; }
            set { this.isAlternate = value; }
        }

        #endregion // IsAlternate

        #region FireBeforeSelectedDateRangeChangeHelper

		
		private void FireBeforeSelectedDateRangeChangeHelper( BeforeSelectedDateRangeChangeEventArgs e )
		{      
			// The alternate and main selections raise separate calendar events.
			if ( this.isAlternate )
				this.CalendarInfo.FireBeforeAlternateSelectedDateRangeChange( e );
			else
				this.CalendarInfo.FireBeforeSelectedDateRangeChange( e );
		}
		
		#endregion // FireBeforeSelectedDateRangeChangeHelper

        #region FireAfterSelectedDateRangeChangeHelper

		
		private void FireAfterSelectedDateRangeChangeHelper( EventArgs e )
		{
			if ( this.isAlternate )
				this.CalendarInfo.FireAfterAlternateSelectedDateRangeChange( e );
			else
				this.CalendarInfo.FireAfterSelectedDateRangeChange( e );
		}
		
		#endregion // FireAfterSelectedDateRangeChangeHelper

        #region MaxSelectedDaysCount (private)

        private int MaxSelectedDaysCount
        {
            get
            {
                return this.isAlternate
                    ? this.owningCalendarInfo.MaxAlternateSelectedDays
                    : this.owningCalendarInfo.MaxSelectedDays;
            }
        }

        #endregion // MaxSelectedDaysCount
    }
}
