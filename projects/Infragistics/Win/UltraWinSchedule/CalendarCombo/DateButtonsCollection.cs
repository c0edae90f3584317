using System;
using System.Collections;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security.Permissions;
using Infragistics.Win.UltraWinSchedule.Serialization;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// A collection of <see cref="DateButton"/> objects
	/// </summary>
	[ ListBindable( false ) ]
	[Serializable()]
	public class DateButtonsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, ISerializable, IList
	{
		#region Constants

		/// <summary>
		/// The collection starts small, since it usually holds only a few buttons.
		/// </summary>
		private const int initialCapacity = 2;
 
		#endregion //Constants	

		#region Member Variables

		private UltraMonthViewMultiBase monthViewControl;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// The serialization constructor leaves monthViewControl null; the owner must be supplied
		/// afterwards through InitOwningControl.
		/// </summary>
		internal DateButtonsCollection( UltraMonthViewMultiBase owningControl ) 
		{
			if ( owningControl == null )
				throw new ArgumentNullException();

			this.monthViewControl = owningControl;
		}

		/// <summary>
		/// De-serialization constructor.
		/// </summary>
		/// <param name="info">The serialization info holding the stored buttons.</param>
		/// <param name="context">The streaming context.</param>
		protected DateButtonsCollection( SerializationInfo info, StreamingContext context )
			: base( )
		{
			SerializationInfoEnumerator siEnum = info.GetEnumerator();

			while ( siEnum.MoveNext() )
			{
				SerializationEntry entry = siEnum.Current;

				// Buttons are written under index keys, and reading stops at the first entry that
				// is neither a button nor Tag. Because the loop breaks after Tag, any button that
				// follows it is not read.
				if ( entry.Value is DateButton )
				{
					DateButton db = (DateButton)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DateButton ), null );

					// Use the private helper function
					this.InternalAddHelper( db );
				}
				else if ( entry.Name == "Tag" )
				{
					this.DeserializeTag( entry );
					break;
				}
				else
					break;
			}
		}

		#endregion // Constructor
		
		#region HasFixedItems

		/// <summary>
		/// Returns true if this is a fixed collection or false if items can be added or deleted from the collection.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false;	}			
		}

		#endregion // HasFixedItems
		
		#region InitialCapacity

		/// <summary>
		/// Returns value specifying the initial capaity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get	{ return initialCapacity; }		
		}

		#endregion // InitialCapacity

		#region All

		/// <summary>
		/// Array of all items in this collection.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override object[] All
		{
			get { return base.All; }
			// Bulk assignment is rejected. Items must be added through Add or Insert so that
			// property-change handlers are attached.
			set { throw new NotSupportedException( ); }
		}

		#endregion // All

		#region GetObjectData

		// ISerializable Interface implementation
		//
		/// <summary>
		/// <see cref="ISerializable.GetObjectData"/>
		/// </summary>
		/// <param name="info">The serialization info to populate.</param>
		/// <param name="context">The streaming context.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context)
		{            
			for ( int i = 0; i < this.Count; i ++ )
			{
				// Each button is stored under its index, "0", "1" and so on, which keeps the
				// order.
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
					i.ToString( ),	this[ i ] );
			}

			this.SerializeTag( info );
		}

		#endregion //GetObjectData

		#region InitControlProps

		/// <summary>
		/// Buttons restored from serialization have no owner, so the owner is propagated to each
		/// button here.
		/// </summary>
		internal void InitOwningControl( UltraMonthViewMultiBase owningControl )
		{
			this.monthViewControl = owningControl;

			foreach( DateButton b in this )
			{
				b.InitOwningControl( owningControl );
			}
		}

		#endregion //InitControlProps

		#region this[int/string] Indexers
		
		/// <summary>
		/// Indexer for accessing DateButton collection items.
		/// </summary>
		/// <param name="index">'index' of the DateButton in DateButtonCollection</param>
		/// <returns>the 'DateButton' contained at the passed in 'index'</returns>
		public DateButton this[int index]
		{
			get
			{
				return base.GetItem(index) as DateButton;
			}
		}

		/// <summary>
		/// Indexer for accessing DateButton collection items by key.
		/// </summary>
		/// <param name="key">key of the DateButton in DateButtonCollection</param>
		/// <returns>the 'DateButton' contained by the passed in 'key'</returns>
		public DateButton this[string key]
		{
			get	{ return (DateButton)this.GetItem( key ); }
		}

		#endregion //this[int/string] Indexers
		
		#region Index Operators
		
		#region Add()
		
		/// <summary>
		/// Adds a new DateButton to the collection.
		/// </summary>
		/// <param name="key">Key used to identify the button</param>
		/// <param name="type">Type of Button</param>
		/// <param name="caption">string to be displayed on the DateButton</param>
		/// <returns>The newly added DateButton.</returns>
		public DateButton Add( string key, DateButtonType type, string caption )
		{
			// Only this overload checks keys. The keyless overloads and Add(DateButton) do not
			// call ValidateKeyDoesNotExist.
			this.ValidateKeyDoesNotExist( key );

			DateButton b = new DateButton( key, this.monthViewControl, type, caption );

			InternalAddHelper( b );
			return b;
		}

		/// <summary>
		/// Adds a new DateButton to the collection.
		/// </summary>
		/// <param name="type">Type of Button</param>
		/// <param name="caption">string to be displayed on the DateButton</param>
		/// <returns>The newly added DateButton.</returns>
		public DateButton Add( DateButtonType type, string caption )
		{
			DateButton b = new DateButton( this.monthViewControl, type, caption );

			InternalAddHelper( b );
			return b;
		}

		/// <summary>
		/// Adds a new DateButton to the collection.
		/// </summary>
		/// <param name="type">Type of Button</param>
		/// <returns>The newly added DateButton.</returns>
		public DateButton Add( DateButtonType type )
		{
			DateButton b = new DateButton( this.monthViewControl, type );

			InternalAddHelper( b );
			return b;
		}

		/// <summary>
		/// Adds a new DateButton to the collection.
		/// </summary>
		/// <param name="dateButton">A previously created instance of a DateButton</param>
		public void Add( DateButton dateButton )
		{
			if ( dateButton == null )
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_36") );

			// A button owned by another control is copied rather than shared. Because the copy is
			// shallow, the copy and the original share reference-type state.
			if ( dateButton.OwningControl != null 
				&& dateButton.OwningControl !=  this.monthViewControl )
				dateButton = dateButton.Clone();

			dateButton.InitOwningControl( this.monthViewControl );

			// Use the private helper function
			this.InternalAddHelper( dateButton );
		}
		#endregion //Add()

		#region Insert()
		/// <summary>
		/// Inserts a previously existing DateButton at a specified location.
		/// </summary>
		/// <param name="index"> Location of where to insert the new DateButton</param>
		/// <param name="dateButton">A previously created instance of a DateButton</param>
		public void Insert( int index, DateButton dateButton )        
		{
			if (dateButton == null)
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_36") );

			// A button already in the collection is moved rather than duplicated. Insert at the
			// button's current index does nothing. Otherwise the button is removed before
			// reinsertion, so the target index refers to the list without it.
			if ( this.Contains( dateButton ) )
			{
				if ( this.IndexOf( dateButton ) == index )
					return;

				this.Remove( dateButton );
			}

			if ( dateButton.OwningControl != null
				&& dateButton.OwningControl != this.monthViewControl )
				dateButton = dateButton.Clone();

			dateButton.InitOwningControl( this.monthViewControl );

			this.InternalInsertHelper( index, dateButton );			
		}
		#endregion //Insert()
		
		#region Remove()
		/// <summary>
		/// Removes a DateButton from the collection.
		/// </summary>
		/// <param name="dateButton">A DateButton to be removed from the DateButton List</param>
		public void Remove( DateButton dateButton )        
		{
			// Removing a button that is not in the collection does nothing and raises no
			// notification. The handler is detached first, so changes to a removed button no
			// longer reach this collection.
			if ( !this.Contains( dateButton ) )
				return;

			dateButton.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			// Use the protected helper function
			this.InternalRemove( dateButton );
			this.NotifyPropChange( PropertyIds.DateButton );
		}

		/// <summary>
		/// Removes the DateButton with the matching key from the collection.
		/// </summary>
		/// <param name="key">Key of the DateButton to be removed.</param>
		public void Remove( string key )
		{
			Remove( this[key] );
		}
		
		/// <summary>
		/// Removes a DateButton at the specified location.
		/// </summary>
		/// <param name="index">Index of the DateButton to be removed.</param>
		public void RemoveAt( int index )        
		{
			Remove( this[index] );
		}
		#endregion //Remove()
		
		#region Clear()
		/// <summary>
		/// Clears the internal data structure of the <see cref="DateButtonsCollection"/>
		/// </summary>
		public void Clear()        
		{
			// Handlers are detached from every button before clearing, so cleared buttons no
			// longer raise changes through this collection.
			foreach ( DateButton db in this )
			{
				db.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			this.InternalClear();

			this.NotifyPropChange( PropertyIds.DateButton );			
		}
		#endregion //Clear()
		
		#endregion //Index Operators

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a SubObject owned by the collection has been modified.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		protected override void OnSubObjectPropChanged(Shared.PropChangeInfo propChange)
		{
			this.NotifyPropChange( PropertyIds.DateButton, propChange );
		}
		#endregion //OnSubObjectPropChanged

		#region ShouldSerialize()/Reset()
		/// <summary>
		/// Determines if the collection should be serialized.
		/// </summary>
		/// <returns>Boolean indicating if collection is to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			return this.Count > 0;
		}

		/// <summary>
		/// Resets this object's properties and clears the collection.
		/// </summary>
		public void Reset()
		{
			this.Clear();
		}
		#endregion // ShouldSerialize()/Reset()
		#region ProtectedHelpers
		// Helper function that does some work for us when we are adding existing DateButton
		// to the collection.
		//
		private int InternalAddHelper( DateButton db )
		{
			// Adding the same instance twice returns its current index and does not subscribe a
			// second time.
			if ( this.Contains( db ) )
				return this.IndexOf( db );

			db.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			int index = this.InternalAdd( db );
			this.NotifyPropChange( PropertyIds.DateButton );
			return index;
		}

		private void InternalInsertHelper(int index, DateButton db )
		{
			// There is no Contains check here; callers must make sure the button is not already in
			// the list, or it would be subscribed twice.
			db.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.InternalInsert( index, db );
			this.NotifyPropChange( PropertyIds.DateButton );
		}
		#endregion //ProtectedHelpers
		
		#region Enumerator

		/// <summary>
		/// Returns an enumerator that can iterate through a 
		/// collection.
		/// </summary>
		/// <returns>A <b>DateButtonEnumerator</b> that can iterate through the collection</returns>
		public DateButtonEnumerator GetEnumerator() // non-IEnumerable version
		{
			return new DateButtonEnumerator( this );
		}

		#endregion

    #region IList Implementation

    /// <summary>
    /// Adds a DateButton to the collection.
    /// </summary>
    int IList.Add (Object value)
    {
        if (value == null)
         throw new ArgumentNullException ();
      DateButton db = value as DateButton;
      if ( db == null  )
        throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_ArgumentException_36"));

      if ( this.Contains( db ) == true )
        return this.IndexOf ( db );

      // Unlike Add(DateButton), the IList path serialization-clones any owned button, even one
      // owned by this same control.
      if ( db.OwningControl != null )
        db = Shared.DisposableObject.CloneSerializableObject( db , new Binder()) as DateButton;

      db.InitOwningControl( this.monthViewControl );

      return InternalAddHelper( db );
    }

    void IList.Insert(int index, object value)
    {
      if (value == null)
        throw new ArgumentNullException ();

      DateButton db = value as DateButton;
      if ( db == null )
        throw new ArgumentException(Infragistics.Shared.SR.GetString("LE_ArgumentException_36"));
	    
      // Unlike the typed Insert, an existing item is not moved; the call is ignored.
      if( this.Contains( db ))
        return;

      
      if ( db.OwningControl != null )
        db = Shared.DisposableObject.CloneSerializableObject( db , new Binder()) as DateButton;

      db.InitOwningControl( this.monthViewControl );
      InternalInsertHelper (index, db);
    }

    bool IList.IsFixedSize        { get { return(false); } } 
    /// <summary>
    /// Setting an item through the index is not supported; use Remove and Insert instead.
    /// </summary>
    object IList.this[int index]  { get { return(GetItem (index)); } set { throw new NotSupportedException ();  } }

    void IList.Remove(object value)
    {
      DateButton db = value as DateButton;  
      Remove ( db );
      // The owner is cleared even if the button was not in the collection, and a null or
      // non-DateButton value throws NullReferenceException here.
      db.InitOwningControl( null );
    }

    bool IList.Contains(object value) { return (Contains( value ) ); }
    #endregion IList Implementation


	}

	#region DateButtonEnumerator Class

	/// <summary>
	/// An enumerator for a <see cref="DateButtonsCollection"/>.
	/// </summary>
	public class DateButtonEnumerator : Shared.DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Initializes a new instance of <see cref="DateButtonEnumerator"/>.
		/// </summary>
		/// <param name="dateButtons">The collection you'd like to enumerate.</param>
		public DateButtonEnumerator( DateButtonsCollection dateButtons ) : 
			base( dateButtons )
		{
		}

		#region Current

		/// <summary>
		/// Gets the current element in the collection.
		/// </summary>
		public DateButton Current
		{
			// This returns null if the underlying item is not a DateButton.
			get { return base.Current as DateButton; }
		}

		#endregion //Current
	}

	#endregion //DateButtonEnumerator Class
}
