using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A collection of notes
	/// </summary>
	public class NotesSubsetCollection : SubObjectsCollectionBase
	{
		#region Private Members

		private UltraCalendarInfo owningCalendarInfo = null;
		/// <summary>
		/// Starts at 0 while the notes collection version starts at 1, so the first read always
		/// rebuilds.
		/// </summary>
		private int notesCollectionVersion = 0;

		private System.DateTime subsetStartDate = System.DateTime.MinValue;
		private System.DateTime subsetEndDate = System.DateTime.MinValue;

		private int ownersVisibilityVersion = 0;
		private bool includeNonVisibleOwners = false;
		private bool includeVisibleOwners = true;
		private Owner[] specificOwners = null;

		#endregion //Private Members
	
		#region Constructor

		internal NotesSubsetCollection( UltraCalendarInfo owningCalendarInfo, System.DateTime subsetStartDate, System.DateTime subsetEndDate )
			: this( owningCalendarInfo, subsetStartDate, subsetEndDate, true, false, null )
		{
		}

		private int initialCapacity = 30;

		internal NotesSubsetCollection( UltraCalendarInfo owningCalendarInfo, System.DateTime subsetStartDate, System.DateTime subsetEndDate, bool includeVisibleOwners, bool includeNonVisibleOwners, Owner[] specificOwners )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.subsetStartDate = subsetStartDate;
			this.subsetEndDate = subsetEndDate;

			this.includeVisibleOwners = includeVisibleOwners;
			this.includeNonVisibleOwners = includeNonVisibleOwners;
			this.specificOwners = specificOwners;
		}

		#endregion //Constructor

		#region Count

		/// <summary>
		/// Returns the number of elements in the ItemCollection.
		/// </summary>
		public override int Count
		{
			// VerifyCollectionIsUpToDate needs to be called before returning the count.
			// 
			get 
			{ 
				this.VerifyCollectionIsUpToDate( ); 
				return base.Count; 
			}
		}

		#endregion // Count

		#region Internal Methods

		#region VerifyCollectionIsUpToDate

		private void VerifyCollectionIsUpToDate()
		{
			// The subset rebuilds when the notes collection changes. Owner visibility changes
			// matter only when no specific owners were given.
			if ( this.notesCollectionVersion != this.owningCalendarInfo.Notes.Version 
				|| ( null == this.specificOwners && this.ownersVisibilityVersion != this.owningCalendarInfo.Owners.VersionOwnerVisibility ) )
			{
				this.InternalClear();

				// The range is widened to whole days. Example: start and end dates of the 5th
				// cover the 5th from earliest to latest time.
				DateTime lowerDate = UltraCalendarInfo.ForceEarliestTimeOfDay( this.subsetStartDate ); 
				DateTime upperDate = UltraCalendarInfo.ForceLatestTimeOfDay( this.subsetEndDate );
			
				Owner[] owners = null;				
				bool includeAllOwners = false;

				if ( null == this.specificOwners )
				{
					// The owner filter is skipped when the wanted set is every owner: both kinds
					// are asked for, all owners are visible, or only hidden ones are asked for and
					// none are visible.
					if ( this.includeVisibleOwners && this.includeNonVisibleOwners 
						|| ( this.includeVisibleOwners && this.owningCalendarInfo.Owners.Count == this.owningCalendarInfo.VisibleOwners.Count ) 
						|| ( this.includeNonVisibleOwners && 0 == this.owningCalendarInfo.VisibleOwners.Count ) )
					{
						includeAllOwners = true;
					}
					else
					{
						owners = this.owningCalendarInfo.Owners.CreateArray( this.includeVisibleOwners, this.includeNonVisibleOwners );
					}
				}
				else
					owners = this.specificOwners;

				// An empty owners array yields an empty subset without walking the notes.
				if ( includeAllOwners || owners.Length > 0 )
				{
					foreach ( Note note in this.owningCalendarInfo.Notes )
					{
						// The notes enumerate in date order, so the first note past the range ends
						// the scan.
						if ( note.Date > upperDate )
							break;

						if ( ( note.Date >= lowerDate ) && ( note.Date <= upperDate ) )
						{
							if ( includeAllOwners )
							{
								InternalAdd( note );
							}
							else
							{
								Owner owner = note.Owner;
								bool add = false;
								for ( int i = 0; i < owners.Length; i++ )
								{
									// A note with no owner counts as belonging to the unassigned
									// owner.
									if ( null == owner )
									{
										if ( owners[i].IsUnassigned )
											add = true;
									}
									else if ( owners[i] == owner )
										add = true;

									if ( add )
									{
										InternalAdd( note );
										break;
									}
								}
							}
						}
					}
				}

				this.notesCollectionVersion = owningCalendarInfo.Notes.Version;
				this.ownersVisibilityVersion = this.owningCalendarInfo.Owners.VersionOwnerVisibility;
			}
		}
		#endregion //VerifyCollectionIsUpToDate
		
		#endregion //Internal Methods

		#region Public Methods

		#region RemoveAt

		/// <summary>
		/// Removes the note at the specified index from the calendar's notes and from this collection.
		/// </summary>
		/// <param name="index">The index of the note to remove.</param>
		public void RemoveAt( int index )
		{
			// The subset is refreshed first, so the index refers to the current subset.
			this.VerifyCollectionIsUpToDate( );

			Note note = (Note)this.GetItem( index );

			// Removing from the owning notes collection can be cancelled; the note is still
			// removed from this subset.
			owningCalendarInfo.Notes.Remove( note );

			InternalRemove( index );
		}
		#endregion //RemoveAt

		#region Remove

		/// <summary>
		/// Removes the specified note from the calendar's notes and from this collection.
		/// </summary>
		/// <param name="value">The note to remove.</param>
		public void Remove( Note value )
		{
			this.VerifyCollectionIsUpToDate( );

			owningCalendarInfo.Notes.Remove( value );

			InternalRemove( value );
		}
		#endregion //Remove

		#region Indexer
		/// <summary>
		///  Indexer for the NotesSubsetCollection class
		/// </summary>
		public Note this[int index]
		{
			get
			{
				this.VerifyCollectionIsUpToDate( );

				return (Note)this.GetItem( index );
			}
		}
		#endregion //Indexer

		#region ToString

		/// <summary>
		/// Forces the string representation to be based on the number of notes.
		/// </summary>
		public override string ToString()
		{
			return "Count: " + this.Count.ToString();
		}
		#endregion //ToString

		#endregion //Public Methods

		#region Other Members

		#region InitialCapacity
		
		/// <summary>
		/// Returns the initial capacity of the collection.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable(false) ]
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}
		#endregion //InitialCapacity
		
		#region CalendarInfo
		/// <summary>
		/// Gets the calendar info object for this calendar ( APPEARANCE OBJECT ). 
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.owningCalendarInfo;
			}
		}
		#endregion //CalendarInfo


		
		#region Clear

		/// <summary>
		/// Clears all of the notes from the collection
		/// </summary>
		public void Clear()
		{
			this.VerifyCollectionIsUpToDate();

			// The loop runs backwards and relies on the subset not being rebuilt between calls.
			for ( int i = this.Count - 1; i >= 0; i-- )
			{
				owningCalendarInfo.Notes.Remove( this[i] );
			}

			InternalClear();
		}
		#endregion //Clear


		#region GetEnumerator
		/// <summary>
		/// Returns an enumerator object used to iterate the collection.
		/// </summary>
		public NotesSubsetEnumerator GetEnumerator()
		{
			this.VerifyCollectionIsUpToDate( );

			return new NotesSubsetEnumerator( this );
		}
		#endregion //GetEnumerator
		
		#endregion //Other Members

		#region Base class overrides

		#region IsReadOnly

		/// <summary>
		/// Overridden. Returns true indicating the collection is read only.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		#endregion // IsReadOnly

		#region CopyTo

		/// <summary>
		/// Overridden. Copies the elements of the collection to the passed in array.
		/// </summary>
		/// <param name="array">The destination array.</param>
		/// <param name="index">The index in the array at which copying begins.</param>
		public override void CopyTo( System.Array array, int index )
		{
			this.VerifyCollectionIsUpToDate( );
			base.CopyTo( array, index );
		}

		#endregion // CopyTo

		#region CreateArray

		/// <summary>
		/// Overridden internal method.
		/// </summary>
		protected override object[] CreateArray( )
		{
			return new Note[ this.Count ];
		}

		#endregion // CreateArray

		#region All

		/// <summary>
		/// Overridden. Returns array of the elements in this collection.
		/// </summary>
		public override object[] All
		{
			get
			{
				this.VerifyCollectionIsUpToDate( );
				return base.All;
			}
			set
			{
				throw new NotSupportedException( );
			}
		}

		#endregion // All

		#region IndexOf

		/// <summary>
		/// Overridden. Returns the zero based index of the given object within this collection.
		/// </summary>
		/// <param name="obj">The object to locate.</param>
		public override int IndexOf( object obj )
		{
			this.VerifyCollectionIsUpToDate( );
			return this.List.IndexOf( obj );
		}

		#endregion // IndexOf

		#region CopyTo

		/// <summary>
		/// Copies the notes in the collection to the specified array.
		/// </summary>
		/// <param name="array">The destination array.</param>
		/// <param name="index">The index in the array at which copying begins.</param>
		public void CopyTo( Note[ ] array, int index )
		{
			((ICollection)this).CopyTo( array, index );		
		}

		#endregion // CopyTo
		#endregion // Base class overrides
	}
}
