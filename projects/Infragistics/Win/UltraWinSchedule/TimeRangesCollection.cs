/*
 * Holds TimeRange items in a lazily created list that is put in start-time order on demand. Every
 * add or remove sets a dirty flag, and the InternalList property sorts before handing the list
 * out, so Count, the indexer and enumeration see sorted order. Adding never stores a range that
 * intersects an existing one; instead it widens the first intersecting range in place. Public Add,
 * Remove, RemoveAt and Clear raise a TimeRangesCollection change, while loading adds silently.
 * Saving writes a Count entry followed by each range under its index, and loading rebuilds the
 * list through the same merging add.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Infragistics.Shared;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
    #region TimeRangesCollection

    /// <summary>
    /// Represents a collection of <see cref="TimeRange"/> objects.
    /// </summary>
    [Serializable]
    public class TimeRangesCollection : SubObjectsCollectionBase, IEnumerable<TimeRange>, ISerializable
    {
        #region Private Vars
        /// <summary>
        /// Null until first needed; methods that must not trigger a pending sort read this field
        /// directly instead of InternalList.
        /// </summary>
        private List<TimeRange> internalList;
        /// <summary>
        /// Set by every add and remove and cleared only when InternalList sorts, so several changes
        /// in a row cost a single sort at the next read.
        /// </summary>
        private bool sortDirty = false;
        private TimeRangesCollectionSortComparer sortComparer = null;
        #endregion //Private Vars

        #region Constructors/Destructors

        internal TimeRangesCollection()
            : base()
        {
        }

        #endregion //Constructors/Destructors

        #region Properties

        #region Private\Internal
        private List<TimeRange> InternalList
        {
            get
            {
                if (this.internalList == null)
                {
                    this.internalList = new List<TimeRange>(2);
                }

                // make sure the list is sorted
                // By Default we'll just keep them sorted
                if (this.sortDirty)
                {
                    this.sortDirty = false;
                    // Cleared before sorting; List<T>.Sort is unstable, so ranges that share a
                    // start time may swap order.
                    this.internalList.Sort(this.SortComparer);
                }

                return this.internalList;
            } 
        }
        #endregion //Private\Internal

        #region Public

        ///<summary>
        /// Returns the number of items in the collection (read only).
        ///</summary>
        public override int Count
        {
            get { return this.InternalList.Count; }
        }

        /// <summary>
        /// Gets the <see cref="TimeRange"/> at the specified index, read-only.
        /// </summary>
        public TimeRange this[int index]
        {
            get
            {
                	// Reads through InternalList, so the index counts positions in start-time
                	// order after any pending sort.
                	return this.InternalList[index];
            }
        }

        private TimeRangesCollectionSortComparer SortComparer
        {
            get
            {
                if (null == this.sortComparer)
                    this.sortComparer = new TimeRangesCollectionSortComparer();
                return this.sortComparer;
            }
        }
        #endregion //Public
        #endregion //Properties

        #region Base Overrides

        #endregion //Base Overrides

        #region Methods

        #region Public

        /// <summary>
        /// Adds a <see cref="TimeRange"/> to this <see cref="TimeRangesCollection"/> by start and end times.
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public TimeRange Add(TimeSpan startTime, TimeSpan endTime)
        {
            TimeRange newRange = new TimeRange(startTime, endTime);
            // The returned range may be an existing item that absorbed the new bounds rather than
            // the one built here.
            return this.AddHelper(newRange, true);
        }

        /// <summary>
        /// Adds a <see cref="TimeRange"/> to this <see cref="TimeRangesCollection"/>.
        /// </summary>
        /// <param name="timeRange"></param>
        public void Add(TimeRange timeRange)
        {
            this.AddHelper(timeRange, true);
        }

        private TimeRange AddHelper(TimeRange timeRange, bool notify)
        {
            if (null == timeRange)
                throw new ArgumentNullException("timeRange");

            // Uses the raw list when it exists, so the merge scan sees insertion order and a
            // pending sort is left for later.
            List<TimeRange> list = null != this.internalList ? this.internalList : this.InternalList;

            TimeRange matchingRange = null;
            for (int i = 0, count = list.Count; i < count; i++)
            {
                TimeRange tr = list[i];

                // Intersecting ranges are merged; duplicates are not allowed.
                if (TimeRange.Merge(tr,timeRange))
                {
                    // Merge counts touching ranges as intersecting and widens tr in place:
                    // existing 09:00-12:00 plus new 12:00-17:00 leaves one item, 09:00-17:00, and
                    // returns it. Only the first hit is widened, so with items 09:00-10:00 and
                    // 11:00-12:00, adding 10:00-11:00 gives 09:00-11:00 beside 11:00-12:00.
                    matchingRange = tr;
                    break;
                }
            }

            if (null == matchingRange)
            {
                // Reached only when nothing intersected; for example, adding 13:00-14:00 to
                // 09:00-12:00 appends the caller's own instance.
                list.Add(timeRange);
                matchingRange = timeRange;
            }

            // Marked dirty even after an in-place merge, because widening can move a range's start
            // time.
            this.sortDirty = true;

            if (notify) this.NotifyPropChange(PropertyIds.TimeRangesCollection);

            return matchingRange;
        }

        /// <summary>
        /// Removes a <see cref="TimeRange"/> from this <see cref="TimeRangesCollection"/>.
        /// </summary>
        /// <param name="timeRange"></param>
        public void Remove(TimeRange timeRange)
        {
            // IndexOf runs on the raw list; a range that is not found, or an empty collection,
            // gives -1, which RemoveHelper rejects with ArgumentOutOfRangeException.
            int index = null != this.internalList ? this.internalList.IndexOf(timeRange) : -1;
            this.RemoveAt(index);
        }

        /// <summary>
        /// Removes a <see cref="TimeRange"/> from this <see cref="TimeRangesCollection"/> at the specified index.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            this.RemoveHelper(index, true);
        }

        private void RemoveHelper(int index, bool notify)
        {
            // The index is applied to the raw list without a pending sort; an index taken from the
            // indexer or Count matches because those reads sort first.
            if (null != this.internalList
                    && index >= 0 && index < this.internalList.Count)
                this.internalList.RemoveAt(index);
            else
                throw new ArgumentOutOfRangeException("index");

            this.sortDirty = true;

            if (notify) this.NotifyPropChange(PropertyIds.TimeRangesCollection);
        }

        /// <summary>
        /// Clears this collection to an empty state.
        /// </summary>
        public void Clear()
        {
            this.ClearHelper(true);
        }

        internal void ClearHelper(bool notify)
        {
            // An empty list has no order to fix, so sortDirty is left alone; the change is raised
            // even if the collection was already empty.
            int count = null != this.internalList ? this.internalList.Count : 0;

            if (count > 0)
                this.internalList.Clear();

            if (notify) this.NotifyPropChange(PropertyIds.TimeRangesCollection);
        }

        #endregion //Public

        #region Private\Internal

        #region ISerializable Properties

        #region All

        /// <summary>
        /// Returns/sets an array of <see cref="TimeRange"/> objects in this collection.
        /// Note: This is a static copy, not a live list.
        /// </summary>
        /// <remarks>
        /// <p class="body">Setting the property is not supported.</p>
        /// </remarks>
        public override object[] All
        {
            get
            {
                if (null == this.internalList)
                    return new TimeRange[0];
                
                // Copies the raw list, so a pending sort is not applied and later changes to the
                // collection do not affect the returned array.
                return this.internalList.ToArray();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion All

        #endregion //ISerializable Properties

        protected override int InitialCapacity
        {
            get { return 2; }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the item at the specified index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override object GetItem(int index)
        {
            // Uses the raw list; an index outside it falls through to the base implementation.
            if (null != this.internalList
                && index >= 0 && index < this.internalList.Count)
                return this.internalList[index];

            return base.GetItem(index);
        }

        #endregion Private\Internal

        #endregion //Methods

        #region IEnumerable Members

        IEnumerator<TimeRange> IEnumerable<TimeRange>.GetEnumerator()
        {
            // Iterates the sorted list itself, so adding a new range or removing one while
            // enumerating makes the List<T> enumerator throw.
            List<TimeRange> list = this.InternalList;
            foreach ( TimeRange range in list )
                yield return range;
        }
        #endregion

        #region ISerializable Members

        ///<summary>
        /// Constructor (for deserialization).
        ///</summary>
        ///<param name="info"></param>
        ///<param name="context"></param>
        protected TimeRangesCollection(SerializationInfo info, StreamingContext context)
            : base()
        {
            SerializationEntry entry; SerializationInfoEnumerator SIE = info.GetEnumerator();
            while (SIE.MoveNext())
            {
                entry = SIE.Current;

                // Any entry whose value is a TimeRange is taken as an item whatever its name; only
                // other entries are matched by name below.
                TimeRange tr = entry.Value as TimeRange;

                if (tr != null)
                {
                    tr = Utils.DeserializeProperty(entry, typeof(TimeRange), null) as TimeRange;
                    // Added without notification and through the merging path, so stored ranges
                    // that intersect come back as one.
                    this.AddHelper(tr, false);
                    continue;
                }

                switch (entry.Name)
                {
                    case "Count":
                        int count = (int)Utils.DeserializeProperty(entry, typeof(int), 0);

                        // Only pre-sizes the list; the items themselves come from the TimeRange
                        // entries, in whatever order the enumerator yields them.
                        if (null == this.internalList)
                            this.internalList = new List<TimeRange>(count);

                        break;
                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                }
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Reading Count applies any pending sort first, so GetItem then walks the list in
            // start-time order and ranges are saved under keys 0 to count-1 sorted by start.
            int count = this.Count;
            Utils.SerializeProperty(info, "Count", count);

            for (int i = 0; i < count; i++)
            {
                TimeRange range = this.GetItem(i) as TimeRange;
                Utils.SerializeProperty(info, i.ToString(), range);
            }

            if (this.ShouldSerializeTag())
                this.SerializeTag(info);
        }

        #endregion // ISerializable Members

        #region TimeRangesCollectionSortComparer
        internal class TimeRangesCollectionSortComparer : IComparer<TimeRange>
        {
            #region IComparer<TimeRange> Members

            int IComparer<TimeRange>.Compare(TimeRange x, TimeRange y)
            {
                // A null on either side compares as equal, so nulls get no defined position.
                if (null == x || null == y)
                    return 0;

                TimeSpan xstart = x.StartTime;
                TimeSpan ystart = y.StartTime;

                // Only start times are compared; end times do not break ties.
                return xstart.CompareTo(ystart);
            }
            #endregion
        }
        #endregion //TimeRangesCollectionSortComparer
    }
    #endregion //TimeRangesCollection
}
