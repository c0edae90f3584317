using System;
using System.Collections;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinSchedule
{
	#region DateTimeIntervalsCollection Class

	/// <summary>
	/// Collection of <see cref="DateInterval"/> objects
	/// </summary>
	/// <remarks>
	/// 	This collection can be thought of as an ordered column of collections which allows you to specify 
	/// multiple levels of months, weeks, days, or other time intervals you would like to display in the 
	/// <see cref="UltraTimelineView"/>
	/// </remarks>
	[Serializable()]
	public class DateTimeIntervalsCollectionBase : SubObjectsCollectionBase, System.Collections.Generic.IEnumerable<DateTimeInterval>
	{
		#region Member Variables
		private ITimelineControl timelineControl = null;
        protected System.Collections.Generic.List<DateTimeInterval> theList = null;
        private bool sortDirty = false;
		#endregion // Member Variables

		#region Constructors
		internal DateTimeIntervalsCollectionBase() { }
		internal DateTimeIntervalsCollectionBase(ITimelineControl timelineControl)
		{ 
			this.timelineControl = timelineControl;
		}
		#endregion // Constructors
    
		#region Base Class Overrides
            #region Control
        internal UltraScheduleControlBase Control
        {
			// This throws if the collection was built with the parameterless constructor, because
			// timelineControl is then null.
			get { return this.timelineControl.Control; }
        }
            #endregion Control

            #region InitialCapacity
		/// <summary>
		/// InitialCapacity
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 4; }
		}
            #endregion InitialCapacity

            #region IsReadOnly
		/// <summary>
		/// Returns true for read only
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}
            #endregion IsReadOnly
            
            #region IndexOf
		/// <summary>
		/// Returns the index of the specified item
		/// </summary>
		/// <param name="obj">The item whose index you to lookup</param>
		/// <returns>The index of the specified item</returns>
		public override int IndexOf(object obj)
		{
			return this.IndexOf( obj as DateTimeInterval );
		}

		/// <summary>
		/// Returns the index of the specified item
		/// </summary>
		/// <param name="dateTimeInterval">The item whose index you to lookup</param>
		/// <returns>The index of the specified item</returns>
		public int IndexOf( DateTimeInterval dateTimeInterval )	
		{
			if ( dateTimeInterval == null )
				return -1;

			return this.InternalList.IndexOf( dateTimeInterval );
		}
            #endregion IndexOf
            
            #region Contains
		/// <summary>
		/// Returns true if the specified item is in the collection
		/// </summary>
		/// <param name="dateTimeInterval">The item to test for</param>
		/// <returns>True if the specified item is in the collection</returns>
		public bool Contains( DateTimeInterval dateTimeInterval )
		{
			return dateTimeInterval != null && this.InternalList.Contains( dateTimeInterval );
		}
            #endregion Contains
          
			#region Indexer (DateTimeInterval)
		/// <summary>
		/// Returns the item indexed at the specified position.
		/// </summary>
		public DateTimeInterval this[int index]
		{
			get 
			{
				this.VerifyCollection();
				return this.InternalList[index]; 
			}
		}
			#endregion Indexer (DateTimeInterval)
            
            #region InternalList
		/// <summary>
		/// Returns the internal list.
		/// </summary>
		protected System.Collections.Generic.List<DateTimeInterval> InternalList
		{
			get
			{
                // The list is created lazily on first access, so theList may be null until then.
                if (this.theList == null)
                    theList = new System.Collections.Generic.List<DateTimeInterval>();

                return theList;
			}
		}
            #endregion InternalList
            
            #region All
        /// <summary>
        /// Gets/sets All
        /// </summary>
        public override object[] All
        {
            get { return this.InternalList.ToArray(); }
            set { throw new NotSupportedException(); }
        }
            #endregion All
        
			#region Count
		/// <summary>
		/// Returns the count of items in the InternalList
		/// </summary>
		public override int Count
		{
			get 
			{
				this.VerifyCollection();
				return this.InternalList.Count; 
			}
		}
			#endregion Count

            #region GetItem
		/// <summary>
		/// Returns the item that corresponds to the specified index 
		/// </summary>
		public override object GetItem(int index)
		{
			this.VerifyCollection();
			return this.InternalList[index];
		}
            #endregion GetItem

            #region GetEnumerator
		System.Collections.Generic.IEnumerator<DateTimeInterval> System.Collections.Generic.IEnumerable<DateTimeInterval>.GetEnumerator()
		{
			this.VerifyCollection();
			foreach ( DateTimeInterval item in this.InternalList )
				yield return item;
		}
            #endregion GetEnumerator
		
		#endregion // Base Class Overrides

        #region Methods

			#region VerifyCollection
		private void VerifyCollection()
		{
            // Sorting is deferred. DirtySort only marks the list, and the next read through the
            // indexer, Count, GetItem or the enumerator sorts it once in descending order.
            if (this.sortDirty)
                this.Sort(System.Windows.Forms.SortOrder.Descending);
		}
            #endregion VerifyCollection

            #region Sort

        internal void Sort(System.Windows.Forms.SortOrder sortOrder)
        {
			this.InternalList.Sort(new DateTimeIntervalComparer(this, sortOrder));
        }

            #endregion Sort

            #region DirtySort

        internal void DirtySort()
        {
            this.sortDirty = true;
        }

            #endregion DirtySort

            #region InternalAdd
		/// <summary>
		/// Add() wrapper for internal use
		/// </summary>
		internal void InternalAdd(DateTimeInterval item)
		{
            this.InternalList.Add(item);
		}
			#endregion InternalAdd

			#region ClearCollection
		internal void ClearCollection()
		{
			this.InternalList.Clear();
		}
			#endregion ClearCollection
        #endregion Methods

        #region DateTimeIntervalComparer class

        internal class DateTimeIntervalComparer : System.Collections.Generic.IComparer<DateTimeInterval>
        {
            private System.Windows.Forms.SortOrder sortOrder;
            private DateTimeIntervalsCollectionBase collection;

            internal DateTimeIntervalComparer(DateTimeIntervalsCollectionBase collection, System.Windows.Forms.SortOrder sortOrder)
            {
                this.collection = collection;
                this.sortOrder = sortOrder;
            }

            #region IComparer Implementation

            int System.Collections.Generic.IComparer<DateTimeInterval>.Compare(DateTimeInterval x, DateTimeInterval y)
            {
                if ( this.sortOrder == System.Windows.Forms.SortOrder.None)
                    return 0;

                // A null item compares equal to everything, so it has no defined position after
                // the sort.
                if ( x == null || y == null )
                    return 0;

				// The primary order comes from DateTimeInterval's own IComparable. The resolution
				// and then the current list position only break ties.
				System.IComparable<DateTimeInterval> comparer = x;
				int result = this.sortOrder == System.Windows.Forms.SortOrder.Ascending ? 1 : -1;

				// first lets compare the date fraction to be sure we are looking
				// at the higher level ones first. Since the result is descending
				// If the x's date fraction is smaller, x is sorted below y and so
				// should return 1.
				//
				int val = comparer.CompareTo( y );

				if (val == 0)
				{
					int xResolution = (int)x.TimeScaleResolution;
					int yResolution = (int)y.TimeScaleResolution;

					if (xResolution != yResolution)
					{
						val = xResolution.CompareTo( yResolution );
					}
				}

				if (val == 0)
				{
					// Tie-breaking on the current index keeps equal intervals in their existing
					// relative order, since List.Sort is not stable on its own. IndexOf here does
					// not sort, so it does not re-enter the sort.
					int xIndex = this.collection.IndexOf( x );
					int yIndex = this.collection.IndexOf( y );

					val = xIndex.CompareTo( yIndex );
				}

				// Every comparison result is negated for Descending and kept for Ascending. A
				// SortOrder of None makes all items equal.
				return val * result;
            }
            #endregion IComparer Implementation
        }

        #endregion DateTimeIntervalComparer class
    }
	#endregion // DateTimeIntervalCollection Class
}
