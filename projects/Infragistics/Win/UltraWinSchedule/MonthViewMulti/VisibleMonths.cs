namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using Infragistics.Shared;

    /// <summary>
    /// Used as the return type for a collection of  <see cref="VisibleMonth"/> objects
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// Represents a collection of VisibleMonth instances.
    /// </para>
    /// </remarks>
    public class VisibleMonths : SubObjectsCollectionBase
    {
		#region Private Members

		private const int initialCapacity = 4;

		private UltraMonthViewMultiBase	owningControl;

		#endregion //Private Members

		#region Constructor

		internal VisibleMonths( UltraMonthViewMultiBase owningControl )
		{
			if (null == owningControl)
				throw new ArgumentNullException();

			this.owningControl = owningControl;
		}

		#endregion  //Constructor

		#region Properties

		#region Public
			#region IsReadOnly
		/// <summary>
		/// Returns a boolean indicating whether this collection is a read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}		
			#endregion //IsReadOnly

			#region All
		/// <summary>
		/// Returns all the <see cref="VisibleMonth"/> objects in a collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override object[] All
		{
			get { return base.All; }
			set { throw new NotSupportedException(); }
		}
			#endregion //All
            #region This[int index]
		/// <summary>
		/// Returns a VisibleMonth instance at a specified index.
		/// </summary>
		public VisibleMonth this[int index]
		{
			get
			{
				if ( index < 0 || index >= this.Count )
					throw new ArgumentOutOfRangeException();

				return (VisibleMonth)this.GetItem( index );
			}
		}
			#endregion //This[int index]
            #region This[int row, int col]
		/// <summary>
		/// Returns a VisibleMonth instance at a specified row and column.
		/// </summary>
		public VisibleMonth this[int row, int col]
		{
			get
			{
				// The range check uses row times col, not the resulting index, so it does not
				// limit the computed index; the single-index indexer throws when that index is out
				// of range.
				if (row*col >= this.Count || row*col < 0)
					throw new ArgumentOutOfRangeException();

				Size m = this.owningControl.MonthDimensionsResolved;
				
				return this.owningControl.MonthOrientation == MonthOrientation.VerticalDownFirst
					? this[row*m.Width+col]
					: this[col*m.Height+row];
			}
		}
			#endregion //This[int row, int col]

		#endregion //Public

		#endregion //Properties

		#region Methods

		#region Private
			#region initialCapacity

		/// <summary>
		/// The <see cref="GetItem"/> property returns the collection item with the given int index. 
		/// If there is no item at this index yet and <see cref="SubObjectsCollectionBase.CanCreateNewItem"/> is true then a new 
		/// item is created for this index. This property controls the initial capacity of that 
		/// collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return initialCapacity; }
		}
			#endregion //initialCapacity
		#endregion //Private

		#region Internal
			#region Reset
		internal void Reset()
		{
			Size monthDimensions = this.owningControl.MonthDimensionsResolved;

			// With zero months the collection is emptied, but listeners are still told it changed.
			if (monthDimensions.Width == 0 || monthDimensions.Height == 0)
			{
				this.InternalClear();
				this.owningControl.FireOnVisibleMonthsChanged();
				return;
			}

			int monthCount		= monthDimensions.Width * monthDimensions.Height;
			
			// start by resetting/creating existing/needed elements
			//
			DateTime dt = new DateTime( this.owningControl.FirstMonth.Year.YearNumber, this.owningControl.FirstMonth.MonthNumber, 1);
			// AddMonths throws when the result is past DateTime.MaxValue, and then the start moves
			// back so all months fit.
			try
			{
				// if the resulting date is not valid, ArgumentException is thrown
				dt.AddMonths(monthCount);
			}
			catch (ArgumentException)
			{
				// only way the above can happen is if that year is the max
				// year in datetime.
				//
				dt = DateTime.MaxValue.AddMonths( - (monthCount - 1));
				dt = dt.Subtract(new TimeSpan(dt.Day - 1, 0,0,0));
			}

			for(int i=0; i<monthCount; i++)
			{
				Month monthWithYear	= this.owningControl.CalendarInfo.GetMonth(dt.Month, dt.Year);

				// Existing items are reset in place so references keep working; only missing ones
				// are created.
				if (i < this.Count)
					this[i].Reset(monthWithYear, i);
				else
					this.InternalInsert(i, new VisibleMonth(monthWithYear, i, owningControl));
				
				// The last month is not advanced, which avoids moving past the maximum date.
				if (i < monthCount-1)
					dt = dt.AddMonths(1);
			}

			// now remove unneeded stuff
			//
			for(int i=this.Count-1; i >= monthCount; i--)
			{
				this[i].Dispose();
				this.InternalRemove(i);
			}

			this.owningControl.FireOnVisibleMonthsChanged();
		}
			#endregion //Reset
        #endregion //Internal

        #region Public
        #region CopyTo

        /// <summary>
		/// Copies the current instance into the provided array.
		/// </summary>
		public void CopyTo( VisibleMonth[] array, int index )
		{
			this.CopyTo( (Array)array, index );
		}
			#endregion //CopyTo

		#endregion //Public
		#endregion //Methods
    }
}
