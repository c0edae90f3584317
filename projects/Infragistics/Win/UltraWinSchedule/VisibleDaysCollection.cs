using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents a collection of Visible Days.
	/// </summary>
	[ LocalizedDescription("LD_VisibleDaysCollection_CL_Description") ]
	public class VisibleDaysCollection : SubObjectsCollectionBase
	{
		#region Private Members

		private UltraDayView dayView;
		/// <summary>
		/// Returned as InitialCapacity, which the base collection constructor reads.
		/// </summary>
		private int initialCapacity = 5;

		#endregion Private Members

		#region Constructor

		internal VisibleDaysCollection( UltraDayView dayView )
		{
            this.dayView = dayView;

		}
		#endregion //Constructor

		#region Properties

		#region Non Browsable

		#region VisibleDay Indexer Property
		/// <summary>
		/// Gets the VisibleDay at the specified index.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public VisibleDay this[ int index ]
		{
			get
			{
                return (VisibleDay)this.GetItem(index);
			}
		}
		#endregion VisibleDay Indexer Property

		#region InitialCapacity (Overriden - Protected)

		/// <summary>
		/// Returns the initial capacity of the calendar. 
        /// This value is accessed by the ListCollectionBase constructor.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int InitialCapacity
		{
			get
			{
				return initialCapacity;
			}
		}

		#endregion InitialCapacity (Overriden - Protected)

		#region IsReadOnly (Overriden)

		/// <summary>
		/// Returns true if this instance is read-only.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ),
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override bool IsReadOnly
		{
			get 
			{
				return true;
			}
		}

		#endregion IsReadOnly (Overriden)

		#region DayView

		/// <summary>
		/// Returns the DayView control associated with this instance of a DayView collection.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ),
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraDayView DayView
		{
			get
			{
				return this.dayView;
			}
		}

		#endregion DayView

		#endregion Non Browsable
		#endregion Properties

		#region Methods

		#region Add

		internal VisibleDay Add( Day day )
		{
            return this.Add(day.Date);
        }

		/// <summary>
		/// The end date is exclusive, so a start equal to the end adds nothing. Every date must
		/// still pass the maximum-count and duplicate checks in Add.
		/// </summary>
		internal void Add( DateTime startDate, DateTime endDate )
		{
            for (DateTime t = startDate; t < endDate; t = t.AddDays(1))
            {
                this.Add(t);
            }
        }

		internal VisibleDay Add( DateTime date )
		{
			VisibleDay visibleDay = new VisibleDay( this.dayView, date );
            this.Add(visibleDay);
            return visibleDay;
        }

		internal void Add( VisibleDay visibleDay)
		{
			// A resolved maximum of zero or less means no limit on the number of visible days.
			int maxVisibleDays = dayView.MaximumVisibleDaysResolved;
			if ( maxVisibleDays > 0 && this.Count >= maxVisibleDays )
			{
                throw new InvalidOperationException(
                        SR.GetString("LER_Exception_374",maxVisibleDays.ToString())
                    );
			}
		
			// Make sure the date doesn't already exist.
			if ( this.Exists( visibleDay.Date ) )
			{
				throw new InvalidOperationException(
					SR.GetString("LER_Exception_375",visibleDay.Date.ToShortDateString())
					);
			}
		
			// Hooks the day's change notifications before it is inserted; Clear and Remove unhook
			// them again.
			visibleDay.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.InternalAdd(visibleDay);
			
			this.NotifyPropChange( PropertyIds.VisibleDays );
		}
		#endregion Add 
		
		#region Clear
		
		internal void Clear()
		{
			// Unhooks every day before the internal clear. The days are not disposed here, unlike
			// in Remove.
			for ( int i = 0; i < this.Count; i++ )
			{
				this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			this.InternalClear();
			
			this.NotifyPropChange( PropertyIds.VisibleDays );
		}
		
		#endregion Clear

		#region RemoveAt
		internal void RemoveAt( int index )
		{
			this.Remove( this[ index ] );
		}
		#endregion RemoveAt

		#region Remove
		internal void Remove( VisibleDay value )
		{
			if ( null == value )
				return;

			// Stop listening to events for this subobject
			value.SubObjectPropChanged -= this.SubObjectPropChangeHandler;


			this.InternalRemove( value );

			// Ensure unhooking of all references in removed object and all
			// of its child objects
			((IDisposable)value).Dispose();

            // Notify our listeners of the property change on the VisibleDays collection.
            this.NotifyPropChange(PropertyIds.VisibleDays, null);
		}
		#endregion

		#region IndexOf
		/// <summary>
		/// Compares with Equals on the VisibleDay itself, unlike IndexOf(DateTime), which matches
		/// by date.
		/// </summary>
		internal int GetIndexOf( VisibleDay visibleDay )
		{
			for ( int i = 0; i < this.Count; i ++ )
			{
				if ( this[i].Equals( visibleDay ) )
					return i;
			}

			return -1;
		}
		#endregion IndexOf

		#region Non Browsable
		#region FirstVisibleDay

		/// <summary>
		/// Gets the Visible Day in the first position of the collection.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		internal VisibleDay FirstVisibleDay
		{
			get
			{
				// Throws when the collection is empty, as does LastVisibleDay.
				return this[ 0 ];
			}
		}

		#endregion FirstVisibleDay

		#region LastVisibleDay

		/// <summary>
		/// Gets the Visible Day in the last position of the collection.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		internal VisibleDay LastVisibleDay
		{
			get
			{
				return this[ this.Count - 1 ];
			}
		}

		#endregion LastVisibleDay
		#endregion Non Browsable
		#region Exists / this
		/// <summary>
		/// Returns the VisibleDay at the specified date.
		/// </summary>
		/// <param name="date">The date of the VisibleDay to retrieve from the collection.</param>
		/// <returns></returns>
		public VisibleDay this[DateTime date]
		{
			get
			{
				// Needs an exact DateTime match, including the time part; returns null when no day
				// matches.
				for ( int i = 0; i < this.Count; i++ )
				{
					if ( this[ i ].Date == date )
						return this[ i ];
				}

				return null;
			}
		}

		/// <summary>
		/// Returns true if a VisibleDay with the specified date exists.
		/// </summary>
		/// <param name="date">The date</param>
		/// <returns></returns>
		public bool Exists( DateTime date )
		{
			return IndexOf( date ) > -1;
		}
		#endregion Exists / this

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator that can iterate through the collection.
		/// </summary>
		/// <returns>An enumerator that can iterate through the collection.</returns>
		public new VisibleDayEnumerator GetEnumerator()
		{
			return new VisibleDayEnumerator( this );
		}

		#endregion GetEnumerator

		#region IndexOf

		/// <summary>
		/// Returns the numeric index of the VisibleDay with the specified date. Returns -1 
        /// if there isn't a VisibleDay with the specified date.
		/// </summary>
		/// <param name="date">The date of the VisibleDay to find.</param>
		/// <returns>An integer representing the index of the VisibleDay with the specified date.</returns>
		public int IndexOf(DateTime date)
		{
			// We are enumerating the collection to find the index of the visible day.
			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				// Check to see if the entry at the current index has the specified date.
				if ( this[i].Date == date )
					// Return the current index.
					return i;
			}
			return -1;
		}
		#endregion GetIndexOf
		
		#region CopyTo ( Overloaded )

		/// <summary>
		/// Copies the elements of the collection to an Array, starting at a particular Array index.
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from the collection. The array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo( VisibleDay[] array, int index )
		{
			base.CopyTo( array, index );
		}
	
		#endregion CopyTo ( Overloaded )

		#endregion Methods
	}
}
