using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents a subset of the <see cref="Holidays"/> of a specifice date range within an <see cref="UltraCalendarInfo"/> component.
	/// </summary>
	/// <remarks>
	/// <p class="body">This collection represents a dynamic subset that is created based on the <see cref="UltraCalendarInfo.GetHolidays(DateTime,DateTime)"/> method.</p>
	/// </remarks>
	/// <seealso cref="Holidays"/>
	/// <seealso cref="HolidaySubsetEnumerator"/>
	/// <seealso cref="UltraCalendarInfo.GetHolidays(DateTime, DateTime)"/>
	/// <seealso cref="Holiday"/>
	public class HolidaysSubsetCollection : SubObjectsCollectionBase
	{
		#region Private Variables

		private UltraCalendarInfo owningCalendarInfo;
		private int holidaysCollectionVersion;

		private int initialCapacity = 50;
		private DateTime subsetStartDate;
		private DateTime subsetEndDate;

		#endregion

		#region HolidaysSubsetCollection

		internal HolidaysSubsetCollection(UltraCalendarInfo owningCalendarInfo, DateTime subsetStartDate, DateTime subsetEndDate) 
			:base()
		{
			this.owningCalendarInfo = owningCalendarInfo;
			// The start is moved to the earliest time of its day and the end to the latest time of
			// its day, so a holiday on either boundary date still passes IsInRange.
			this.subsetStartDate = UltraCalendarInfo.ForceEarliestTimeOfDay(subsetStartDate);
			this.subsetEndDate	 = UltraCalendarInfo.ForceLatestTimeOfDay(subsetEndDate);
		}


		#endregion HolidaysSubsetCollection

		#region Count

		/// <summary>
		/// Gets the number of <see cref="Holiday"/> objects in the collection.
		/// </summary>
		/// <seealso cref="Holiday"/>
		public override int Count
		{
			get
			{
				VerifyCollectionIsUpToDate();

				return base.Count;
			}
		}

		#endregion //Count

		#region VerifyCollectionIsUpToDate

		private void VerifyCollectionIsUpToDate()
		{
			// The subset is rebuilt only when the parent Holidays version differs from the version
			// stored at the last rebuild. Reads are cheap until the parent collection changes.
			if (holidaysCollectionVersion != this.owningCalendarInfo.Holidays.Version)
			{
				// This is a full rebuild. The old contents are cleared first so holidays that left
				// the parent, or moved out of the range, do not remain.
				base.InternalClear();

				// Matching holidays keep the parent collection's order. Indices in this subset
				// therefore follow that order, not date order.
				foreach (Holiday holiday in owningCalendarInfo.Holidays)
					if ( holiday.IsInRange( subsetStartDate, subsetEndDate ) )
						base.InternalAdd(holiday);

				// The version is stored only after the rebuild finishes, so the next access skips
				// the rebuild until the parent changes again.
				holidaysCollectionVersion = this.owningCalendarInfo.Holidays.Version;
			}
		}

		#endregion //VerifyCollectionIsUpToDate

		#region RemoveAt

		/// <summary>
		/// Removes the <see cref="Holiday"/> object at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the <see cref="Holiday"/> to remove in the HolidaysSubsetCollection.</param>
		/// <seealso cref="HolidaysSubsetCollection.Remove"/>
		/// <seealso cref="HolidaysSubsetCollection.Clear"/>
		public void RemoveAt(int index)
		{
			// The subset is brought up to date first, so the index refers to current contents.
			VerifyCollectionIsUpToDate();

			Holiday holiday = (Holiday)base.GetItem(index);

			// The holiday is removed from the owning calendar's Holidays as well, not just hidden
			// from this view.
			this.owningCalendarInfo.Holidays.Remove(holiday);

			// The local entry is dropped too, so the subset stays consistent with the parent after
			// the removal.
			base.InternalRemove(index);
		}


		#endregion RemoveAt

		#region Remove

		/// <summary>
		/// Removes the first occurrence of a specific <see cref="Holiday"/> object from the HolidaysSubsetCollection.
		/// </summary>
		/// <param name="value">The Holiday to remove from the collection.</param>
		/// <seealso cref="HolidaysSubsetCollection.RemoveAt"/>
		/// <seealso cref="HolidaysSubsetCollection.Clear"/>
		public void Remove( Holiday value )
		{
			// The subset is brought up to date first, so the local removal below acts on current
			// contents.
			VerifyCollectionIsUpToDate();

			// The holiday is removed from the parent collection, and then from this subset.
			this.owningCalendarInfo.Holidays.Remove( value );

			base.InternalRemove(value);
		}

		#endregion Remove

		#region Indexer
		/// <summary>
		/// Gets the <see cref="Holiday"/> at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the Holiday to get.</param>
		public Holiday this[int index]
		{
			get
			{
				VerifyCollectionIsUpToDate();
				// Indices refer to the contents after any rebuild done by the call above.
				return (Holiday) base.GetItem(index);
			}
		}
		#endregion Indexer

		#region ToString
		/// <summary>
		/// Returns a string representation of this collection.
		/// </summary>
        /// <returns>A string representation of this collection.</returns>
		/// <returns>Example: "Count: 3"</returns>
		public override string ToString()
		{
			// This goes through Count, so the text reflects a refreshed subset.
			return "Count: " + this.Count.ToString();
		}
		#endregion ToString

        #region Properties For Serialization

        #region InitialCapacity
        /// <summary>
        /// [non-browsable]Gets a value indicatingthe initial capacity of the collection
        /// </summary>
        /// <seealso cref="Holiday"/>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override int InitialCapacity
        {
            get { return this.initialCapacity; }
        }
        #endregion //InitialCapacity
	
        #region CalendarInfo

		/// <summary>
		/// <p class="body">[non-browsable]Gets the <see cref="UltraCalendarInfo"/> object to which the collection belongs. </p>
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public UltraCalendarInfo CalendarInfo
		{
			get { return this.owningCalendarInfo; }
		}

        #endregion //CalendarInfo		
		#endregion //Properties For Serialization

		#region Clear

		/// <summary>
		/// Removes all <see cref="Holiday"/> objects from the collection.
		/// </summary>
		/// <seealso cref="Holiday"/>
		new public void Clear()
		{
			VerifyCollectionIsUpToDate();

			// The loop walks from the end. Each this[i] can rebuild the subset after the previous
			// removal; going backwards keeps the indices still to visit valid, because only later
			// items have gone.
			for (int i = this.Count - 1; i >= 0; i--)
				this.owningCalendarInfo.Holidays.Remove(this[i]);

			// After removing each holiday from the parent, the local list is emptied outright.
			base.InternalClear();
		}

		#endregion //Clear

		#region GetEnumerator
		/// <summary>
		/// Returns an enumerator that may be used to enumerate the collection.
		/// </summary>
		/// <seealso cref="HolidaySubsetEnumerator"/>
		/// <returns>An enumerator that can be used to iterate through this collection.</returns>
		new public HolidaySubsetEnumerator GetEnumerator()
		{
			VerifyCollectionIsUpToDate();

			return new HolidaySubsetEnumerator(this);
		}

		#endregion //GetEnumerator

		#region IsReadOnly
		/// <summary>
		/// [non-browsable]Gets a value indicating whether the collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			// The collection reports itself read-only because its contents come from the date
			// range and the parent Holidays. The removal methods act on the parent.
			get { return true; }
		}

		#endregion //IsReadOnly

		#region CopyTo
		/// <summary>
		/// Copies the elements of the <b>DisposableObjectCollectionBase</b> into an array, starting at the specified index.
		/// </summary>
		/// <param name="array">An <b>Array</b> to which this collection can be copied.</param>
		/// <param name="index">A zero-based index in the array at which to start the copy.</param>
		/// <exception cref="ArgumentException"><paramref name="array"/> is multi dimensional.-or- <paramref name="index"/> is equal to or greater than the length of<paramref name="array"/>.-or- The number of elements in the source <see cref="HolidaysSubsetCollection"/> is greater than the available space from index to the end of the destination <paramref name="array"/>.-or- The type of the source <see cref="HolidaysSubsetCollection"/> cannot be cast automatically to the type of the destination <paramref name="array"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="array"/> is a null reference.</exception>
		/// <exception cref="ArgumentOutOfRangeException"></exception>
		public override void CopyTo(System.Array array, int index)
		{
			VerifyCollectionIsUpToDate();

			base.CopyTo(array, index);
		}


		#endregion CopyTo

		#region CreateArray
		/// <summary>
		/// Returns an array of the item type.
		/// </summary>
		protected override object[] CreateArray()
		{
			// This goes through Count, so the typed array is sized to the refreshed subset.
			Holiday[] typedArray = new Holiday[this.Count];

			return typedArray;
		}

		#endregion //CreateArray

		#region All
		/// <summary>
		/// Gets or sets an array that contains all of the holidays within the subset.
		/// </summary>
		/// <remarks>
		/// <p class="body">This collection represents a dynamic subset that is created based on the <see cref="UltraCalendarInfo.GetHolidays(DateTime,DateTime)"/> method.</p>
		/// </remarks>
		/// <seealso cref="UltraCalendarInfoBase.BlackoutDays"/>
		/// <seealso cref="UltraCalendarInfoBase.SpecialHours"/>
		/// <seealso cref="UltraCalendarInfoBase.GetOtherHours"/>
		/// <seealso cref="UltraCalendarInfo.GetHolidays(DateTime, DateTime)"/>
		/// <seealso cref="Holiday"/>
		public override object[] All
		{
			get
			{
				VerifyCollectionIsUpToDate();

				return base.All;
			}
			set
			{
				// The contents are derived from the range, so they cannot be assigned.
				throw new System.NotSupportedException();
			}
		}

		#endregion // All member

		#region IndexOf
		/// <summary>
		/// Searches for the specified object and returns the zero-based index of the first occurrence within the entire collection.
		/// </summary>
		/// <param name="obj">The object to locate in the collection</param>
		/// <returns>The zero-based index of the first occurrence of value within the entire collection, if found; otherwise, -1.</returns>
		public override int IndexOf(object obj)
		{
			VerifyCollectionIsUpToDate();

			// The search runs over the refreshed list.
			return this.List.IndexOf(obj);
		}


		#endregion IndexOf

		#region CopyTo

		/// <summary>
		/// Copies the elements of the <b>DisposableObjectCollectionBase</b> into an array, starting at the specified index.
		/// </summary>
		/// <param name="array">A reference to the typed array.</param>
		/// <param name="index">The starting index to copy from.</param>
		public void CopyTo( Holiday[] array, int index )
		{
			VerifyCollectionIsUpToDate();

			base.CopyTo( array, index );
		}


		#endregion CopyTo
	}

	/// <summary>
	/// Type safe enumerator for iterating through the HolidaysSubsetCollection
	/// </summary>
	public class HolidaySubsetEnumerator : DisposableObjectEnumeratorBase
	{
		#region HolidaysSubsetEnumerator
		/// <summary>
		/// The enumerator is created from the collection after GetEnumerator has refreshed it.
		/// </summary>
		internal HolidaySubsetEnumerator(HolidaysSubsetCollection HolidaysSubset) : base(HolidaysSubset)
		{
		}


		#endregion HolidaysSubsetEnumerator

		#region Current

		/// <summary>
		/// Gets the current element in the enumeration.
		/// </summary>
		public Holiday Current
		{
			// This cast relies on the collection holding only Holiday items.
			get { return (Holiday)((IEnumerator)this).Current; }
		}

		#endregion Current
	}
}
