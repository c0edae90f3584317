using System;
using System.Collections;
using System.Collections.Generic;

using Infragistics.Shared;


namespace Infragistics.Win.UltraWinSchedule
{
    #region DateRangeEnumerator

	/// <summary>
	/// Provides a type-specific enumerator that can be used to iterate through the selected DateRangeCollectionBase.
	/// </summary>
	public class DateRangeEnumerator : DisposableObjectEnumeratorBase
	{
		internal DateRangeEnumerator(SelectedDateRanges ranges) : base( ranges )
		{ }

		/// <summary>
		/// Gets the current object in the collection.
		/// </summary>
		public DateRange Current { get { return (DateRange)((IEnumerator)this).Current; } }
    }

    #endregion DateRangeEnumerator

    #region SelectedHolidaysCollection

	/// <summary>
	/// A collection of holidays that represents the list of selected holidays on a UltraCalenarInfo.
	/// </summary>
	/// <remarks>
	/// <para class="body">An instance of this collection is exposed via the <see cref="UltraCalendarInfo.SelectedHolidays"/> property.</para>
	/// <para class="note"><b>Note:</b> Selected items are internally tracked using clones of the corresponding activity instances, so you won't necessarily get the same instance back that you added.</para>
	/// </remarks>
	public class SelectedHolidaysCollection : SelectedActivitiesCollectionBase
    {
		#region Constructors

		internal SelectedHolidaysCollection( UltraCalendarInfo owningCalendarInfo ) : this( owningCalendarInfo, false )
		{ }
		internal SelectedHolidaysCollection( UltraCalendarInfo owningCalendarInfo, bool isClone ) : base( owningCalendarInfo, isClone )
		{ }

		#endregion Constructors

		#region Internals/Overrides

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a contained object has changed one of its properties.
		/// </summary>
		/// <param name="propChangeInfo">Information about the item that changed.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			if (propChangeInfo.Source is Holiday)
			{
				if (propChangeInfo.PropId is PropertyIds && (PropertyIds)propChangeInfo.PropId == PropertyIds.Visible)
				{
					// visibility changed, check to see if it's visible and, if not, remove it
					Holiday holiday = propChangeInfo.Source as Holiday;

					// A holiday that becomes hidden is dropped from the selection at once,
					// matching the rule in CanItemBeSelected that only visible holidays can be
					// selected.
					if (holiday != null && !holiday.Visible)
						this.internalRemoveHelper(holiday);
				}
				else if (propChangeInfo.PropId is PropertyIds && (PropertyIds)propChangeInfo.PropId == PropertyIds.StartDate)
				{
					// the start date changed so resort...
					Holiday holiday = propChangeInfo.Source as Holiday;

					if (holiday != null)
					{
						// Only items held in this collection cause a re-sort. Changes raised by
						// other instances are ignored.
						if (this.Contains(holiday) == false)
							return; //a clone must have caused this (we don't care about clones).

						// The sort is only marked dirty here. The indexer reorders the items on
						// its next read through VerifySortOrder.
						this.DirtySort();
					}
				}
			}
		}

		#endregion OnSubObjectPropChanged

		#region CanItemBeSelected

		internal override bool CanItemBeSelected(SubObjectBase activity)
		{
			Holiday holiday = activity as Holiday;

			// A holiday must be non-null, visible and not disposed to be selected. Anything else,
			// including a different activity type, is rejected.
			return holiday != null && holiday.Visible && !holiday.Disposed;
		}

		#endregion CanItemBeSelected

		#region VerifyBeforeSelectedEventNotInProgress

		internal override void VerifyBeforeSelectedEventNotInProgress()
		{
			// The selection cannot be changed from inside a BeforeSelectedHolidaysChange handler.
			// Doing so would change the collection while the pending change is being proposed.
			if (this.owningCalendarInfo.EventManager.InProgress(CalendarInfoEventIds.BeforeSelectedHolidaysChange))
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_26")); 
		}

		#endregion VerifyBeforeSelectedEventNotInProgress

		#region FireBeforeSelectedEvent

		internal override bool FireBeforeSelectedEvent(SelectedActivitiesCollectionBase clone)
		{
			// Handlers see a clone holding the proposed contents, not this collection. Setting
			// Cancel leaves this collection as it was.
			BeforeSelectedHolidaysEventArgs e = new BeforeSelectedHolidaysEventArgs(clone as SelectedHolidaysCollection);

			this.owningCalendarInfo.FireBeforeSelectedHolidaysChange(e);

			return !e.Cancel;
		}

		#endregion FireBeforeSelectedEvent

		#region FireAfterSelectedEvent

		internal override void FireAfterSelectedEvent()
		{
			this.owningCalendarInfo.FireAfterSelectedHolidaysChange(new EventArgs());
		}

		#endregion FireAfterSelectedEvent

		#region NotificationPropertyId

		internal override PropertyIds NotificationPropertyId { get { return PropertyIds.Holiday; } }

		#endregion NotificationPropertyId	
    
		#region SortComparer

		/// <summary>
		/// A new comparer is returned on each read. It holds no state, so instances are
		/// interchangeable.
		/// </summary>
		internal override IComparer SortComparer { get { return new SelectedHolidaysCollection.SortComparerImplementation(); } }


		/// <summary>
		/// Provides a sort comparer for holiday activities based upon the start date
		/// </summary>
		internal class SortComparerImplementation : IComparer
		{
			#region Function Compare

			int IComparer.Compare(object x, object y)
			{
				Holiday recA = x as Holiday;
				Holiday recB = y as Holiday;

				// check for null values
				if (recA == null && recB == null)
					return 0;
				else if (recA != null && recB == null)
					return 1;
				else if (recA == null && recB != null)
					return -1;

				// compare the start dates of the two objects
				DateTime startDateA = recA.StartDate;
				DateTime startDateB = recB.StartDate;

				// Holidays with the same start date compare as equal, so their relative order
				// after a sort is not fixed.
				if (startDateA < startDateB)
					return -1;
				else if (startDateA > startDateB)
					return 1;
				else
					return 0;
			}

			#endregion //Function Compare
		}

		
		#endregion SortComparer

		#region Clone
		internal override SelectedActivitiesCollectionBase Clone(bool clearExisting)
		{
			// The clone is built with isClone true and points at the same owner. Items are added
			// with the notification flag false, so copying raises no change events.
			SelectedHolidaysCollection clone = new SelectedHolidaysCollection(this.owningCalendarInfo, true);

			// When clearExisting is true, the clone starts empty, which represents the proposed
			// contents of a Clear.
			if (!clearExisting)
			{
				// The items are read through the indexer, so they are copied in sorted order.
				for (int i = 0; i < this.Count; i++)
				{
					clone.internalAddHelper(this[i], false);
				}
			}

			return clone;
			
		}
		#endregion Clone

		#region ClearOtherCollections
		internal override void ClearOtherCollections()
		{
			// Selecting holidays clears any appointment and note selection, so only one activity
			// type is selected at a time.
			if (this.owningCalendarInfo == null)
				return;

			SelectedAppointmentsCollection sa = this.owningCalendarInfo.SelectedAppointments;
			SelectedNotesCollection sn = this.owningCalendarInfo.SelectedNotes;

			// Only collections that hold items are cleared, which avoids firing change events on
			// ones that are already empty.
			if (sa.Count > 0)
				sa.Clear();

			if (sn.Count > 0)
				sn.Clear();
		}
		#endregion ClearOtherCollections
    
		#endregion Internals/Overrides

		#region Public

		/// <summary>
		/// Adds a holiday to the collection of selected holidays.
		/// </summary>
		/// <param name="holiday"></param>
		/// <returns></returns>
		/// <remarks>
		/// <para class="body">Selected items are internally tracked using clones of the corresponding activity instances, so you won't necessarily get the same instance back that you added.</para>
		/// <para class="body">You can only select holidays that are visible.</para>
		/// </remarks>
		public void Add(Holiday holiday)
		{
			// A single holiday is wrapped in an array so it goes through the same Add path as a
			// batch and fires one pair of events.
			this.Add(new Holiday[] { holiday });
		}

		/// <summary>
		/// Adds an array of holidays to the collection of selected holidays.
		/// </summary>
		/// <param name="holidays"></param>
		/// <returns></returns>
		/// <remarks>
		/// <para class="body">Selected items are internally tracked using clones of the corresponding activity instances, so you won't necessarily get the same instances back that you added.</para>
		/// <para class="body">You can only select holidays that are visible.</para>
		/// </remarks>
		public void Add(Holiday[] holidays)
		{
			this.ContentsChangedHelper(ContentsChangeType.Add, holidays, false);
		}

		/// <summary>
		/// Clears the collection of selected holidays.
		/// </summary>
		public void Clear()
		{
			// Clear passes no items and true for the last flag, unlike Add and Remove.
			this.ContentsChangedHelper(ContentsChangeType.Clear, null, true);
		}

		/// <summary>
		/// Gets the element located at the specified index.
		/// </summary>
		public Holiday this[ int index ]
		{
			get
			{    
				// Any pending re-sort is applied before indexing, so index 0 is always the
				// earliest start date.
				this.VerifySortOrder();

				return this.GetItem( index ) as Holiday;
			}
		}

		/// <summary>
		/// Returns a Boolean value indicating whether the specified holiday is selected.
		/// </summary>
		/// <param name="holiday"></param>
		/// <returns></returns>
		public bool Exists(Holiday holiday)
		{
			return this.Contains(holiday);
		}

		/// <summary>
		/// Removes the specified holiday from the collection of selected holidays.
		/// </summary>
		/// <param name="holiday"></param>
		public void Remove(Holiday holiday)
		{
			// A null holiday is rejected here, before any change event is raised.
			if (holiday == null)
				throw new ArgumentNullException();

			this.ContentsChangedHelper(ContentsChangeType.Remove, new SubObjectBase[] { holiday }, false);
		}
 
		/// <summary>
		/// Removes the holiday at the specified zero-based index from the collection of selected holidays.
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt( int index )
		{
			// The index refers to sorted order, so it is resolved to the holiday first and then
			// removed through the normal Remove path with its events.
			this.Remove( this[index] );
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the collection of selected holidays.
		/// </summary>
		/// <returns></returns>
		public HolidayEnumerator GetEnumerator()
		{
			return new HolidayEnumerator( this );
		}

		/// <summary>
		/// Copies the elements of the collection to a one-dimensional array, beginning at the specified index of the array.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo(Holiday[] array, int index)
		{
			base.CopyTo(array, index);
		}

		#endregion Public
    }

	#endregion SelectedHolidaysCollection

    #region SelectedNotesCollection

	/// <summary>
	/// A collection of notes that represents the list of selected notes on a UltraCalenarInfo.
	/// </summary>
	/// <remarks>
	/// <para class="body">An instance of this collection is exposed via the UltraCalendarInfo.SelectedNotes property.</para>
	/// <para class="note"><b>Note:</b> Selected items are internally tracked using clones of the corresponding activity instances, so you won't necessarily get the same instance back that you added.</para>
	/// </remarks>
	public class SelectedNotesCollection : SelectedActivitiesCollectionBase
    {
		#region Constructors

		internal SelectedNotesCollection( UltraCalendarInfo owningCalendarInfo ) : this( owningCalendarInfo, false )
		{ }
		internal SelectedNotesCollection( UltraCalendarInfo owningCalendarInfo, bool isClone ) : base( owningCalendarInfo, isClone )
		{ }

		#endregion Constructors

		#region Internals/Overrides

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a contained object has changed one of its properties.
		/// </summary>
		/// <param name="propChangeInfo">Information about the item that changed.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			if (propChangeInfo.Source is Note)
			{
				if (propChangeInfo.PropId is PropertyIds && (PropertyIds)propChangeInfo.PropId == PropertyIds.Visible)
				{
					// visibility changed, check to see if it's visible and, if not, remove it
					Note note = propChangeInfo.Source as Note;

					// A note that becomes hidden is dropped from the selection, matching the
					// visibility rule in CanItemBeSelected.
					if (note != null && !note.Visible)
						this.internalRemoveHelper(note);
				}
				else if (propChangeInfo.PropId is PropertyIds && (PropertyIds)propChangeInfo.PropId == PropertyIds.Date)
				{
					// the date changed so resort...
					Note note = propChangeInfo.Source as Note;

					if (note != null)
					{
						// Same rule as for holidays: a date change on an item this collection does
						// not hold is ignored.
						if (this.Contains(note) == false)
							return; //a clone must have caused this (we don't care about clones).

						this.DirtySort();
					}
				}
			}
		}

		#endregion OnSubObjectPropChanged

		#region CanItemBeSelected

		internal override bool CanItemBeSelected(SubObjectBase activity)
		{
			Note note = activity as Note;

			// The same rule applies to notes: non-null, visible and not disposed.
			return note != null && note.Visible && !note.Disposed;
		}

		#endregion CanItemBeSelected
    
		#region VerifyBeforeSelectedEventNotInProgress

		internal override void VerifyBeforeSelectedEventNotInProgress()
		{
			// The selection cannot be changed from inside a BeforeSelectedNotesChange handler.
			if (this.owningCalendarInfo.EventManager.InProgress(CalendarInfoEventIds.BeforeSelectedNotesChange))
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_28")); 
		}

		#endregion VerifyBeforeSelectedEventNotInProgress
    
		#region FireBeforeSelectedEvent

		internal override bool FireBeforeSelectedEvent(SelectedActivitiesCollectionBase clone)
		{
			// Handlers get the proposed clone. The change goes ahead only when Cancel stays false.
			BeforeSelectedNotesEventArgs e = new BeforeSelectedNotesEventArgs(clone as SelectedNotesCollection);

			this.owningCalendarInfo.FireBeforeSelectedNotesChange(e);

			return !e.Cancel;
		}

		#endregion FireBeforeSelectedEvent

		#region FireAfterSelectedEvent

		internal override void FireAfterSelectedEvent()
		{
			this.owningCalendarInfo.FireAfterSelectedNotesChange(new EventArgs());
		}

		#endregion FireAfterSelectedEvent

		#region NotificationPropertyId

		internal override PropertyIds NotificationPropertyId { get { return PropertyIds.Note; } }

		#endregion NotificationPropertyId
	
		#region SortComparer

		internal override IComparer SortComparer { get { return new SelectedNotesCollection.SortComparerImplementation(); } }

		internal class SortComparerImplementation : IComparer
		{
			#region Function Compare

			int IComparer.Compare(object x, object y)
			{
				Note recA = x as Note;
				Note recB = y as Note;

				// check for null values
				if (recA == null && recB == null)
					return 0;
				else if (recA != null && recB == null)
					return 1;
				else if (recA == null && recB != null)
					return -1;
        
				// compare the dates of the two objects
				DateTime dateA = recA.Date;
				DateTime dateB = recB.Date;

				// Only the Date property is compared, and equal dates give 0.
				if (dateA < dateB)
					return -1;
				else if (dateA > dateB)
					return 1;
				else
					return 0;
			}

			#endregion //Function Compare
		}
  
		#endregion SortComparer

		#region Clone
		internal override SelectedActivitiesCollectionBase Clone(bool clearExisting)
		{
			SelectedNotesCollection clone = new SelectedNotesCollection(this.owningCalendarInfo, true);

			if (!clearExisting)
			{
				for (int i = 0; i < this.Count; i++)
				{
					clone.internalAddHelper(this[i], false);
				}
			}

			return clone;
			
		}
		#endregion Clone

		#region ClearOtherCollections
		internal override void ClearOtherCollections()
		{
			// Selecting notes clears any appointment and holiday selection.
			if (this.owningCalendarInfo == null)
				return;

			SelectedAppointmentsCollection sa = this.owningCalendarInfo.SelectedAppointments;
			SelectedHolidaysCollection sh = this.owningCalendarInfo.SelectedHolidays;

			// Empty collections are skipped so they raise no change events.
			if (sa.Count > 0)
				sa.Clear();

			if (sh.Count > 0)
				sh.Clear();
		}
		#endregion ClearOtherCollections
    
		#endregion Internals/Overrides

		#region Public

		/// <summary>
		/// Adds a note to the collection of selected notes.
		/// </summary>
		/// <param name="note"></param>
		/// <returns></returns>
		/// <remarks>
		/// <para class="body">Selected items are internally tracked using clones of the corresponding activity instances, so you won't necessarily get the same instance back that you added.</para>
		/// <para class="body">You can only select notes that are visible.</para>
		/// </remarks>
		public void Add(Note note)
		{
			// A single note is wrapped in an array so it uses the batch path.
			this.Add(new Note[] { note });
		}

		/// <summary>
		/// Adds am array of specified notes to the collection of selected notes.
		/// </summary>
		/// <param name="notes"></param>
		/// <returns></returns>
		/// <remarks>
		/// <para class="body">Selected items are internally tracked using clones of the corresponding activity instances, so you won't necessarily get the same instance back that you added.</para>
		/// <para class="body">You can only select notes that are visible.</para>
		/// </remarks>
		public void Add(Note[] notes)
		{
			this.ContentsChangedHelper(ContentsChangeType.Add, notes, false);
		}

		/// <summary>
		/// Clears the collection of selected notes.
		/// </summary>
		public void Clear()
		{
			this.ContentsChangedHelper(ContentsChangeType.Clear, null, true);
		}

		/// <summary>
		/// Gets the element located at the specified index.
		/// </summary>
		public Note this[ int index ]
		{
			get
			{    
				// A pending re-sort is applied before indexing, so positions follow the note
				// dates.
				this.VerifySortOrder();

				return this.GetItem( index ) as Note;
			}
		}

		/// <summary>
		/// Returns a Boolean value indicating whether the specified note is selected.
		/// </summary>
		/// <param name="note"></param>
		/// <returns></returns>
		public bool Exists(Note note)
		{
			return this.Contains(note);
		}

		/// <summary>
		/// Removes the specified note from the collection of selected notes.
		/// </summary>
		/// <param name="note"></param>
		public void Remove(Note note)
		{
			// A null note is rejected before any event fires.
			if (note == null)
				throw new ArgumentNullException();

			this.ContentsChangedHelper(ContentsChangeType.Remove, new SubObjectBase[] { note }, false);
		}
 
		/// <summary>
		/// Removes the note at the specified zero-based index from the collection of selected notes.
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt( int index )
		{
			// The index refers to sorted order, and the removal goes through Remove so the before
			// and after events fire.
			this.Remove( this[index] );
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the collection of selected notes.
		/// </summary>
		/// <returns></returns>
		public NoteEnumerator GetEnumerator()
		{
			return new NoteEnumerator( this );
		}

		/// <summary>
		/// Copies the elements of the collection to a one-dimensional array, beginning at the specified index of the array.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo(Note[] array, int index)
		{
			base.CopyTo(array, index);
		}


		/// <summary>
		/// Provides an array of note clones that are cloned off the selected notes, for use
		/// in the appointment copy and paste functionalities. By default, those operations only allow
		/// you to copy a single day, so this array should always contain one value, unless another
		/// implementation later decides to override that and allow for copying of multiple days
		/// or notes.
		/// </summary>
		internal Note[] SelectedNotesArray
		{
			get
			{
				// Each entry is a fresh clone of the selected note, so changing the array leaves
				// the selection untouched. An empty selection gives an empty array.
				Note[] clones = new Note[this.Count];

				for (int i = 0; i < this.Count; i++)
				{
					// get a clone off the selected note
					clones[i] = this[i].Clone();
				}

				return clones;
			}
		}
		#endregion Public
    }

	#endregion SelectedNotesCollection

    #region SelectedTimeSlotRange

	/// <summary>
	/// Defines a range of times that represents a single selection within the <see cref="UltraCalendarInfo.SelectedTimeSlotRanges"/> collection.
	/// </summary>
	/// <seealso cref="UltraCalendarInfo.SelectedTimeSlotRanges"/>
	public class SelectedTimeSlotRange : SubObjectBase
	{
		private UltraDayView dayView;
		private DateTime	startDateTime;
		private DateTime	endDateTime;
		private bool		isReversed;
		/// <summary>
		/// The selection date is null when unset, otherwise a boxed DateTime holding only a date
		/// part.
		/// </summary>
		private object		dateVal = null; // specifies a specific date for which this selection takes place

		#region Constructor

		internal SelectedTimeSlotRange
			( UltraDayView dayView
			, DateTime	startDateTime
			, DateTime	endDateTime
			)
		{
			this.dayView = dayView;

			// A range given backwards is stored in ascending order and flagged as reversed. The
			// end is pushed to the last minute of the slot that held the original start. For
			// example, with a 30-minute interval, start 10:00 and end 09:00 become 09:00 to 10:29.
			if( startDateTime > endDateTime )
			{
				this.startDateTime	= endDateTime;

				// NOTE: subtract one minute so that the end date is not actually in the next
				//		 time slot but at the end of the current one.
				DateTime newEndDateTime = startDateTime.AddMinutes( (int)this.dayView.TimeSlotInterval - 1) ;
				try
				{
					this.endDateTime = newEndDateTime;
				}
				catch
				{
					this.endDateTime = startDateTime;
				}

				// The flag records the order the user dragged in. The AsSelectedByUser members
				// read it to report the ends in that order.
				this.isReversed		= true;
			}
			else
			{
				this.startDateTime	= startDateTime;
				this.endDateTime	= endDateTime;
				this.isReversed		= false;
			}
		}

		#endregion Constructor

		#region StartDateTime

		/// <summary>
		/// Returns or sets the starting point of the selected time slot range.
		/// </summary>
		[ LocalizedCategory("LC_Data") ]
		[ LocalizedDescription("LD_SelectedTimeSlotRange_P_StartDateTime") ]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public DateTime StartDateTime
		{
			get
			{
				return this.startDateTime;
			}

			set
			{	
				DateTime currentStartDateTime = this.startDateTime;

				if( value != currentStartDateTime )
				{
					// Only the lower bound is checked here. The value can only become the end when
					// it passes the current end, and that end is already ordered.
					if ( value < this.dayView.CalendarInfo.MinDate)
						throw new ArgumentException( SR.GetString("LDR_TimeSlotRange_StartDateTime_Error"));
					
					// A new start that lies past the current end turns the range around. The old
					// end becomes the start and the new value becomes the end. For example, with
					// 09:00 to 10:00, setting the start to 11:00 gives 10:00 to 11:00, reversed.
					if ( this.endDateTime < value )
					{
						this.startDateTime	= this.endDateTime;
						this.endDateTime	= value;
						this.isReversed		= true;
					}
					else
					{
						// Setting the start inside the range clears the reversed flag, even if the
						// range was reversed before.
						this.startDateTime	= value;
						this.isReversed		= false;
					}

					// The range is stored only here, so the day view's elements must be dirtied
					// before it repaints the new span.
					if ( null != this.dayView && null != this.dayView.UIElement)
						this.dayView.UIElement.DirtyChildElements();
				}
			}
		}

		#endregion StartDateTime

		#region EndDateTime

		/// <summary>
		/// Returns or sets the ending point of the selected time slot range
		/// </summary>
		[ LocalizedCategory("LC_Data") ]
		[ LocalizedDescription("LD_SelectedTimeSlotRange_P_EndDateTime") ]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public DateTime EndDateTime
		{
			get
			{
				return this.endDateTime;
			}

			set
			{
				DateTime currentEndDateTime = this.endDateTime;

				if( value != currentEndDateTime )
				{
					if ( value > this.dayView.CalendarInfo.MaxDate)
						throw new ArgumentException( SR.GetString("LDR_TimeSlotRange_EndDateTime_Error"));

					// This mirrors the StartDateTime setter. A new end before the current start
					// becomes the start, and the old start becomes the end. For example, with
					// 09:00 to 10:00, setting the end to 08:00 gives 08:00 to 09:00, reversed.
					if ( this.startDateTime > value )
					{
						this.endDateTime	= this.startDateTime;
						this.startDateTime	= value;
						this.isReversed		= true;
					}
					else
					{
						this.endDateTime	= value;
						this.isReversed		= false;
					}

					if ( null != this.dayView && null != this.dayView.UIElement)
						this.dayView.UIElement.DirtyChildElements();
				}
			}
		}
		#endregion EndDateTime

		#region SetRange

		/// <summary>
		/// Sets the StartDateTime and EndDateTime properties at the same time.
		/// </summary>
		/// <param name="startDateTime"></param>
		/// <param name="endDateTime"></param>
		/// <remarks>This method does not fire the BeforeTimeSpanSelect or AfterTimeSpanSelect events on the UltraDayView(Base)Element when called.</remarks>
		public void SetRange( DateTime startDateTime, DateTime endDateTime)
		{
			DateTime temp1 = startDateTime;
			DateTime temp2 = endDateTime;
			// Both values are ordered before the bounds check. This way MinDate is tested against
			// the earlier time and MaxDate against the later one, whatever order the caller used.
			if( startDateTime > endDateTime )
			{
				// swap the start/end dates here if necessary
				temp2 = startDateTime;
				temp1 = endDateTime;
				this.isReversed = true;
			}

			// validate the range to make sure they are in the min-max ranges
			if ( temp1 < this.dayView.CalendarInfo.MinDate)
				throw new ArgumentException( SR.GetString("LDR_TimeSlotRange_SetRange_StartDateTime_Error"));
			
			if ( temp2 > this.dayView.CalendarInfo.MaxDate)
				throw new ArgumentException( SR.GetString("LDR_TimeSlotRange_SetRange_EndDateTime_Error"));

			// then set the two values together
			this.startDateTime	= temp1;
			this.endDateTime	= temp2;

			// Setting an explicit time range drops any whole-day selection in the day view.
			this.dayView.SelectedVisibleDays.Clear();

			// repaint the day view
			if ( null != this.dayView && null != this.dayView.UIElement)
				this.dayView.UIElement.DirtyChildElements();
		}

		#endregion SetRange

		#region Internal Methods

		#region Public Methods

		internal DateTime StartDateTimeAsSelectedByUser
		{
			get
			{
				if( this.IsReversed )
					return this.EndDateTime;
				else
					return this.StartDateTime;
			}
		}

		internal int StartDateTimeSlotIndex
		{
			get
			{
				return this.dayView.TimeSlots.GetTimeSlotFromTime( this.StartDateTime );
			}
		}

		internal int StartDateTimeSlotIndexAsSelectedByUser
		{
			get
			{
				if( this.IsReversed )
					return this.dayView.TimeSlots.GetTimeSlotFromTime( this.EndDateTime );
				else
					return this.dayView.TimeSlots.GetTimeSlotFromTime( this.StartDateTime );
			}
		}

		internal DateTime EndDateTimeAsSelectedByUser
		{
			get
			{
				if( this.IsReversed )
					return this.StartDateTime;
				else
					return this.EndDateTime;
			}
		}

		internal int EndDateTimeSlotIndex
		{
			get
			{
				return this.dayView.TimeSlots.GetTimeSlotFromTime( this.EndDateTime );
			}
		}

		internal int EndDateTimeSlotIndexAsSelectedByUser
		{
			get
			{
				if( this.IsReversed )
					return this.dayView.TimeSlots.GetTimeSlotFromTime( this.StartDateTime );
				else
					return this.dayView.TimeSlots.GetTimeSlotFromTime( this.EndDateTime );
			}
		}

		/// <summary>
		/// Gets a Boolean value indicating if the range was selected in reversed
		/// order, i.e. mouse up at beginning
		/// </summary>
		[ LocalizedCategory("LC_Data") ]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedDescription("LD_SelectedTimeSlotRange_P_IsReversed") ]
		internal bool IsReversed
		{
			get
			{
				return this.isReversed;
			}
		}

		internal void SetSelectionDate(object newVal)
		{
			// Values that are neither null nor a DateTime are ignored and leave the current date
			// in place. A DateTime keeps only its date part, so 2:30 PM on a day is stored as
			// midnight of that day.
			if (newVal == null || newVal is DateTime)
			{
				if (newVal == null)
                    this.dateVal = null;
				else
					this.dateVal = ((DateTime)newVal).Date;
			}
			
			return;
		}

		/// <summary>
		/// Provides a DateTime value that represents the date portion of the start date if that date
		/// has not been specified, or the specific date which this selected range should be associated
		/// with.
		/// </summary>
		internal DateTime SelectionDateStart
		{
			get
			{
				// With no selection date set, the start's own calendar date is used. A range that
				// crosses midnight can therefore give different SelectionDateStart and
				// SelectionDateEnd values.
				if ( null == this.dateVal)
					return this.StartDateTime.Date;
				return (DateTime)this.dateVal;
			}
		}

		/// <summary>
		/// Provides a DateTime value that represents the date portion of the end date if that date
		/// has not been specified, or the specific date which this selected range should be associated
		/// with.
		/// </summary>
		internal DateTime SelectionDateEnd
		{
			get
			{
				if ( null == this.dateVal)
					return this.EndDateTime.Date;
				return (DateTime)this.dateVal;
			}
		}

		internal bool HasSelectionDate
		{
			get
			{
				return (null != this.dateVal);
			}
		}

		/// <summary>
		/// Helper method to offset the start and end dates by the specified number of
		/// days.
		/// </summary>
		/// <param name="numberOfDaysToOffset"></param>
		internal void OffsetStartAndEndDates(double numberOfDaysToOffset)
		{
			// Both ends move by the same amount, so their order and the reversed flag stay valid.
			// A fractional value such as 0.5 moves them by 12 hours.
			this.startDateTime = this.startDateTime.AddDays(numberOfDaysToOffset);
			this.endDateTime = this.endDateTime.AddDays(numberOfDaysToOffset);

			// The selection date moves with the range so the two stay on the same relative day.
			if ( null != this.dateVal )
			{
				this.dateVal= ((DateTime)(this.dateVal)).AddDays(numberOfDaysToOffset);
			}
		}
		#endregion Public Methods

		internal SelectedTimeSlotRange Clone()
		{
			SelectedTimeSlotRange	tmp;

			// The stored ends and the reversed flag are copied directly, so the clone covers
			// the same span as this range.
			tmp = new SelectedTimeSlotRange(this.dayView, this.StartDateTimeAsSelectedByUser,
								this.EndDateTimeAsSelectedByUser);
			tmp.startDateTime	= this.startDateTime;
			tmp.endDateTime		= this.endDateTime;
			tmp.isReversed		= this.isReversed;
			// The selection date is copied separately because the constructor always leaves it
			// null.
			tmp.SetSelectionDate(this.dateVal);

			return tmp;
		}
		#endregion // Internal Methods
	}

	#endregion SelectedTimeSlotRange
}
