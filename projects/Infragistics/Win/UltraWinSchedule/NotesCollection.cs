using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Security.Permissions;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A collection of notes, sorted by date.
	/// </summary>
	[ Serializable( ) ]
	public class NotesCollection : SubObjectsCollectionBase , System.Runtime.Serialization.ISerializable, IComparer, IDeserializationCallback
	{
		#region Private Members

		private UltraCalendarInfo owningCalendarInfo;

		private const string serializeCount = "Count";
		private System.Collections.ArrayList deserializedItems = null;

		private int initialCapacity = 30;


		#region CollectionVersion

		// CollectionVersion will be incremented everytime there is an insert/delete on the NotesCollection
		//
		private int collectionVersion = 1; // Do not default it to 0. Scrollbar.SmallChange, etc... check for 0 value.

		#endregion // CollectionVersion

		// Used for sorting.
		// 
		private int sortVersion = 1;

		// Order in which the notes were added to the collection, used to keep notes with the same
		// date in their original order.
		// 
		private int internalCounter = int.MinValue;

		#endregion // Private Members

		#region Constructor

		internal NotesCollection( UltraCalendarInfo owningCalendarInfo, int initialCapacity )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.initialCapacity = initialCapacity;
		}

		internal NotesCollection( int initialCapacity )
		{
			this.initialCapacity = initialCapacity;
		}

		internal NotesCollection( UltraCalendarInfo owningCalendarInfo )
		{
			this.owningCalendarInfo = owningCalendarInfo;
		}

		#region Serialization Code
		
		// This constructor is used to deserialize values. 
		//
		/// <summary>
		/// Initializes a new instance of the NotesCollection class with SerializationInfo and StreamingContext.
		/// </summary>
		protected NotesCollection( SerializationInfo info,  StreamingContext context )
		{
			SerializationEntry schemaEntry;
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while (enumerator.MoveNext())
			{
				schemaEntry = enumerator.Current;

				if ( schemaEntry.ObjectType == typeof( Note ) ||
					schemaEntry.ObjectType.IsSubclassOf( typeof( Note ) ) )
				{
					// Only entries whose type is Note or derives from it are gathered; other
					// entries are matched by name. Notes are buffered and added in
					// OnDeserialization, after the whole graph is restored.
					Note note = (Note) Infragistics.Shared.Serialization.Utils.DeserializeProperty( schemaEntry, typeof( Note ), default( Note ) );
					if ( null != note )
					{
						if ( null == this.deserializedItems )
							this.deserializedItems = new System.Collections.ArrayList( this.initialCapacity );
						this.deserializedItems.Add( note );
					}
				}
				else
				{
					switch ( schemaEntry.Name )
					{
						case NotesCollection.serializeCount:

							// The saved count only raises the buffer capacity, never lowers it
							// below the current value.
							this.initialCapacity = Math.Max(
								this.initialCapacity, (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( schemaEntry, typeof( int ), this.initialCapacity ) );

							break;
						case "Tag":

							this.DeserializeTag( schemaEntry );
							break;
					}
				}
			}
		}
				
		/// <summary>
		/// See ISerializable.GetObjectData
		/// </summary>
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		void System.Runtime.Serialization.ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, StreamingContext context )
		{
			// The count is written first, then each note under its index as the key. The indexer
			// sorts first, so notes are saved in date order.
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, serializeCount, this.Count );
			
			for ( int i = 0; i < this.Count; i++ )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, i.ToString( ), this[i] );

			this.SerializeTag( info );
		}	
		#endregion //Serialization Code
		#endregion Constructor

		#region Internal Functionality

		internal int Version
		{
			get
			{
				return collectionVersion;
			}
		}

		/// <summary>
		/// Wraps from int.MaxValue to int.MinValue instead of overflowing. Readers only test for
		/// inequality, so the wrap keeps working, and the value never passes through 0 until the
		/// counter has wrapped.
		/// </summary>
		internal void CollectionChanged()
		{
			if ( int.MaxValue == this.collectionVersion )
				this.collectionVersion = int.MinValue;
			else
				this.collectionVersion++;
		}

		#endregion // Internal Functionality

		#region Public
		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.owningCalendarInfo = calendarInfo;

			foreach ( Note note in this )
			{
				note.InitCalendarInfo( calendarInfo );
			}
		}

		/// <summary>
		/// Gets the calendar info object for this calendar ( APPEARANCE OBJECT ). 
		/// </summary>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return owningCalendarInfo;
			}
		}

		// Indexer declaration
		/// <summary>
		///  Indexer for the NoteCollection class
		/// </summary>
		public Note this[int index]
		{
			get
			{
				// Sorting happens lazily on read, so an index always refers to the date-ordered
				// position.
				this.Sort( );

				return (Note)this.GetItem( index );
			}
		}

		#region InitialCapacity

		/// <summary>
		/// Returns the initial capacity of the collection.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		#endregion // InitialCapacity

		#region IsReadOnly

		/// <summary>
		/// Returns false indicating the collection is not read only.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		#endregion // IsReadOnly

		#region Add

		/// <summary>
		/// Adds a note to the collection and returns the note created. 
		/// </summary>
		/// <param name="date">The date of the note to be added</param>
		/// <param name="Description">The description of the note to be added</param>
		/// <returns>Created Note</returns>
		public Note Add( System.DateTime date, string Description )
		{
			// Create new note object
			Note note = new Note( this.owningCalendarInfo, date, Description );

			// Listeners can cancel the add. A cancelled note is disposed and null is returned, so
			// callers must check for null.
			CancelableNoteEventArgs cancelNoteEventArgs = new CancelableNoteEventArgs( note );
			this.owningCalendarInfo.FireBeforeNoteAdded( cancelNoteEventArgs );

			if ( cancelNoteEventArgs.Cancel )
			{
				note.Dispose( );
				return null;
			}

			this.AddNoteHelper( note );
				
			// Send the appropriate set of events

			NoteEventArgs eArgs = new NoteEventArgs( note );
			this.owningCalendarInfo.FireAfterNoteAdded( eArgs );

			return note;
		}

		/// <summary>
		/// Adds a note to the collection and returns the note created. 
		/// </summary>
		/// <param name="date">The date of the note to be added</param>
		/// <returns>Created Note</returns>
		public Note Add( System.DateTime date )
		{
			return Add( date, String.Empty );
		}

		
		/// <summary>
		/// Adds a note to the collection and returns the index at which it was added. 
		/// </summary>
		/// <param name="note">The note to be added</param>
		/// <returns>The index of the added note</returns>
		internal int AddNoteHelper( Note note )
		{
			// The handler is hooked before insertion so that Date changes on this note mark the
			// collection for re-sort.
			note.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			int retVal = this.InternalAdd( note );

			// Remember the order in which the notes were added so notes with the same date
			// keep that order when sorted.
			// 
			note.OriginalIndex = this.internalCounter;
			if ( this.internalCounter < int.MaxValue )
				this.internalCounter++;

			// The version must change on every insert so that Sort and any subset views rebuild.
			this.CollectionChanged( );
			this.NotifyPropChange( PropertyIds.Note );

			return retVal;
		}
		#endregion //Add

		#region Clear

		/// <summary>
		/// Clears the notes collection
		/// </summary>
		public void Clear( )
		{
			// Each this[i] access may sort, but nothing changes the dates while looping, so the
			// order stays stable.
			for ( int i = 0; i < this.Count; i++ )
			{
				this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this[i].Dispose( );
			}	

			this.InternalClear( );

			this.CollectionChanged( );
			this.NotifyPropChange( PropertyIds.Note );
		}
		#endregion //Clear

		#region Remove


		/// <summary>
		/// Removes the specified item from the collection. 
		/// </summary>
		/// <param name="note">The note object that is to be removed</param>
		public void Remove( Note note )
		{
			// A null note is rejected before any event fires.
			if ( null == note )
			{
				throw new ArgumentNullException( Infragistics.Shared.SR.GetString( "LE_ArgumentNullException_14" ) );
			}

			CancelableNoteEventArgs cancelEvent = new CancelableNoteEventArgs( note );
			this.owningCalendarInfo.FireBeforeNoteRemoved( cancelEvent );

			if ( cancelEvent.Cancel )
				return;

			// The bound data source is updated here as well, unlike in Clear.
			this.RemoveHelper( note, true );
			this.NotifyPropChange( PropertyIds.Note );

			EventArgs eventArgs = new EventArgs( );
			this.owningCalendarInfo.FireAfterNoteRemoved( eventArgs );
		}

		/// <summary>
		/// Removes the specified item from the collection. 
		/// </summary>
		/// <param name="index">The index of the note object that is to be removed</param>
		public void RemoveAt( int index )
		{
			// The index is resolved against the sorted order, because the indexer sorts.
			this.Remove( this[ index ] );
		}

		#endregion //Remove

		#region RemoveHelper

		internal void RemoveHelper( Note note, bool updateDataBindings )
		{
			// Deselect the note since it is no longer part of this collection.
			// 
			try
			{
				// The flag stays set while the note is deselected and disposed, and the finally
				// block resets it even if a step throws.
				note.IsBeingRemoved = true;
				
				if ( ! note.Disposed && note.Selected )
					note.Selected = false;

				note.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.InternalRemove( note );

				// The note is disposed before its data-source row is removed.
				// RemoveNoteFromDataSource reads only ListIndex from it.
				note.Dispose( );
				this.CollectionChanged( );

				if ( updateDataBindings && this.CalendarInfo != null && this.CalendarInfo.DataBindingsForNotes.BindingList != null )
					this.RemoveNoteFromDataSource( note );
			}
			finally
			{
				note.IsBeingRemoved = false;
			}
		}

		#endregion // RemoveHelper
		
		#region GetEnumerator

		/// <summary>
		/// Returns the enumerator object for this NotesCollection 
		/// </summary>
		public NoteEnumerator GetEnumerator( )
		{
			this.Sort( );

			return new NoteEnumerator( this );
		}

		#endregion //GetEnumerator

		#endregion //Public

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a sub object in the collection has changed.
		/// </summary>
		/// <param name="propChangeInfo">Provides information about what object and property have changed.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// If the date of a note changes, then re-sort is required. Increment the collection
			// version so it forces the sort.
			// 
			if ( propChangeInfo.PropId is PropertyIds )
			{
				// Only a Date change alters the sort key, so only a Date change bumps the version
				// and forces a re-sort.
				PropertyIds propId = (PropertyIds)propChangeInfo.PropId;
				if ( PropertyIds.Date == propId )
					this.CollectionChanged( );
			}

			this.NotifyPropChange( PropertyIds.Note, propChangeInfo );
		}
		#endregion //OnSubObjectPropChanged

		#region Sorting

		/// <summary>
		/// Adds the specified note to the collection.
		/// </summary>
		/// <param name="note">The note to be added</param>
		public Note Add( Note note )
		{
			if ( null == note )
				throw new ArgumentNullException( Infragistics.Shared.SR.GetString( "LER_Exception_378" ) );

			// A note that already belongs to another calendar info is refused. A note with no
			// calendar info is adopted through InitCalendarInfo after it is added.
			if ( null != note.CalendarInfo && note.CalendarInfo != this.CalendarInfo )
				throw new NotSupportedException( Infragistics.Shared.SR.GetString( "LER_Exception_379" ) );

			CancelableNoteEventArgs cancelNoteEventArgs = new CancelableNoteEventArgs( note );
			this.owningCalendarInfo.FireBeforeNoteAdded( cancelNoteEventArgs );

			if ( cancelNoteEventArgs.Cancel )
			{
				// The note was supplied by the caller, yet it is still disposed when the add is
				// cancelled.
				note.Dispose( );
				return null;
			}

			this.AddNoteHelper( note );

			note.InitCalendarInfo( this.CalendarInfo );
			
			NoteEventArgs eventArgs = new NoteEventArgs( note );
			this.owningCalendarInfo.FireAfterNoteAdded( eventArgs );

			return note;
		}

		int IComparer.Compare( object x, object y )
		{
			// Nulls sort before everything else. Two references to the same object compare equal
			// before the type check runs.
			if ( null == x && null == y )
				return 0;

			if ( null == x )
				return -1;

			if ( null == y )
				return 1;

			Note xNote = x as Note, yNote = y as Note;

			if ( xNote == yNote )
				return 0;

			if ( null == xNote || null == yNote )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_ArgumentException_15" ) );

			if ( xNote.Date < yNote.Date )
				return -1;

			if ( xNote.Date > yNote.Date )
				return 1;

			// On equal dates the insertion order decides, which gives a total order, so the sort
			// is deterministic even though List.Sort is not stable.
			return xNote.OriginalIndex.CompareTo( yNote.OriginalIndex );
		}

		internal void Sort( )
		{
			// The sort is skipped while no insert, delete or date change has happened since the
			// last sort.
			if ( this.sortVersion == this.collectionVersion )
				return;

			// Sort the list using our IComparer and mark the list sorted. 
			// 
			this.List.Sort( this );
			this.sortVersion = this.collectionVersion;
		}
		
		#endregion // Sorting

		#region Base class overrides

		#region CopyTo

		/// <summary>
		/// Copies the items in the collection to an array.
		/// </summary>
		/// <param name="array">The destination array.</param>
		/// <param name="index">The index in the array at which copying begins.</param>
		public override void CopyTo( System.Array array, int index )
		{
			this.Sort( );
			base.CopyTo( array, index );
		}

		#endregion // CopyTo

		#region CreateArray

		/// <summary>
		/// Internal/overridden method that returns array of elements of the proper type for the collection.
		/// </summary>
		protected override object[] CreateArray( )
		{
			return new Note[ this.Count ];
		}

		#endregion // CreateArray

		#region All

		/// <summary>
		/// Returns an array of notes.
		/// </summary>
		public override object[] All
		{
			get
			{
				this.Sort( );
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
		/// Returns an int value corresponding to the index of the passed object.
        /// </summary>
        /// <param name="obj">The object to locate.</param>
		public override int IndexOf( object obj )
		{
			this.Sort( );
			// A binary search is valid only because the list was just sorted with this same
			// comparer. A match needs both the date and the OriginalIndex to be equal; a missing
			// note gives a negative result, not -1.
			return this.List.BinarySearch( obj, this );
		}

		#endregion // IndexOf

		#region CopyTo

		/// <summary>
		/// Copies the notes in the collection to the specified array.
		/// </summary>
		/// <param name="array">The destination array.</param>
		/// <param name="index">The index in the array at which copying begins.</param>
		public void CopyTo( Note[] array, int index )
		{
			((ICollection)this).CopyTo( array, index );
		}

		#endregion // CopyTo
		#endregion // Base class overrides
		
		#region IDeserializationCallback Members
		
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			if ( null != this.deserializedItems )
			{
				// Restored notes are put in date order before being re-added, so they receive new
				// insertion counters in that order.
				this.deserializedItems.Sort( this );
				foreach ( Note note in this.deserializedItems )
					this.AddNoteHelper( note );
				this.deserializedItems = null;
			}
		}
		#endregion

		#region RemoveAllNotesForOwner
		/// <summary>
		/// This method removes all notes from the collection that are associated with a given owner. 
		/// </summary>
		/// <param name="owner">
		/// If a null is passed in, then the notes associated with the unassigned owner are removed from the collection.
		/// </param>
		public void RemoveAllNotesForOwner( Owner owner )
		{
			if ( null == owner )
				owner = this.CalendarInfo.Owners.UnassignedOwner;

			this.RemoveAllNotesForOwnerInternal( owner );
		}
		#endregion

		#region RemoveAllNotesForOwnerInternal
		internal void RemoveAllNotesForOwnerInternal( Owner owner)
		{
			if ( null != CalendarInfo )
			{
				// The index advances only when nothing is removed, because a removal shifts the
				// next item into slot i. The list is read raw, not sorted.
				for ( int i = 0; i < this.List.Count; )
				{
					Note note = List[i] as Note;
			
					// This compares by reference. A note whose Owner is null is not matched here.
					if ( note.Owner == owner )
						RemoveHelper( note, true );
					else
						i++;
				}
			}
		}
		#endregion

		#region RemoveAllAssignedNotes
		
		//This method removes all the notes not associated with the unassignedOwner. Use this if you want to replace the data in the calendar
		// to avoid hearing the PropChange events which would fire if you removed each note individually.
		internal void RemoveAllAssignedNotes()
		{
			if ( null != CalendarInfo )
			{
				for ( int i = 0; i < this.List.Count; )
				{
					Note note = List[i] as Note;
			
					// This assumes every note has a non-null Owner.
					if ( !note.Owner.IsUnassigned )
						RemoveHelper( note, true );
					else
						i++;
				}
			}
		}
		#endregion //RemoveAllAssignedNotes

		#region DirtyAllNotes

		internal void DirtyAllNotes( )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
                Note note = this.GetItem( i ) as Note;
				((IDataBoundItem)note).DirtyItem( this.owningCalendarInfo, false );
			}
		}

		#endregion DirtyAllNotes


		#region ClearHelper

		// Clears the collection, optionally removing the notes from the data source as well.
		// 
		internal void ClearHelper( bool removeFromDataSource )
		{
			for ( int i = this.Count - 1; i >= 0; i-- )
			{
				// This removes bindings one by one, taking each note out of the collection first.
				// List indexes are shifted on the notes that remain in this collection.
				Note note = this[i];
				
				note.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.InternalRemove( note );

				note.Dispose( );

				if ( removeFromDataSource && null != this.CalendarInfo && null != this.CalendarInfo.DataBindingsForNotes.BindingList )
					this.RemoveNoteFromDataSource( note );
			}

			this.InternalClear( );

			this.CollectionChanged( );
			this.NotifyPropChange( PropertyIds.Note );
		}

		#endregion // ClearHelper

		#region RemoveNoteFromDataSource
		
		// Removes the note's list object from the bound list while the data source is unhooked,
		// then shifts the list index of each remaining note that came after it.
		//
		private void RemoveNoteFromDataSource(Note note)
		{
			DataBindingsBase dataBindings = this.CalendarInfo.DataBindingsForNotes;
			IBindingList bindingList = dataBindings.BindingList;
			int listIndex = ((IDataBoundItem)note).ListIndex;

			// The data source is unhooked so that the list's change notification does not feed
			// back into this collection. Any failure in RemoveAt is swallowed, and the source is
			// rewired regardless.
			dataBindings.WireDataSource(false);

			try
			{
				bindingList.RemoveAt(listIndex);
			}
			catch
			{
			}

			dataBindings.WireDataSource(true);

			for ( int i = 0; i < this.Count; i++ )
			{
				IDataBoundItem dbi = (IDataBoundItem)this.GetItem(i);

				// After a removal, every later row moves up one place. Example: removing row 3
				// turns ListIndex 5 into 4, and the ListObject is re-read from that slot.
				if (dbi.ListIndex > listIndex)
				{
					dbi.ListIndex -= 1;
					dbi.ListObject = bindingList[dbi.ListIndex];
				}
			}
		}

		#endregion RemoveNoteFromDataSource
	}
}
