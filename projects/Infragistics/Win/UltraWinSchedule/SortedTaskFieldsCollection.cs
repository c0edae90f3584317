using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGanttView;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Collection of task fields to sort and their sort order.
    /// </summary>
    public class SortedTaskFieldsCollection : IEnumerable<SortedTaskField>
    {
        #region Member Variables

		private RootTasksCollection tasksCollection      = null;
		private List<SortedTaskField> internalList       = null;
        private IComparer<Task> comparer                 = null;

		private IComparer<Task> defaultComparer          = null;

		#endregion  // Member Variables

		#region Constructor

		internal SortedTaskFieldsCollection(RootTasksCollection tasksCollection)
		{
			this.tasksCollection = tasksCollection;
		}

		#endregion  // Constructor

        #region Comparer

        /// <summary>
        /// Gets or sets the comparer used to compare task objects. Setting this value to null reinstates default sorting behaviors.
        /// </summary>
        public IComparer<Task> Comparer
        {
            get
            {
                return this.comparer;
            }

            set
            {
                // A change bumps the version and raises ContentsChanged so the tasks are re-sorted.
                if ( this.comparer != value )
                {
                    this.comparer = value;
                    this.OnContentsChanged( );
                }
            }
        }

		
		#region ComparerResolved

		/// <summary>
		/// A comparer set on the collection wins; otherwise a TaskComparer is created once and
		/// reused, ordering tasks by the listed fields.
		/// </summary>
		internal IComparer<Task> ComparerResolved
		{
			get
			{
				// Return the comparer set by the developer, if any
				if (this.comparer != null)
					return this.comparer;

				// Otherwise, return the cached default comparer
				if (this.defaultComparer == null)
					this.defaultComparer = new TaskComparer(this);

				return this.defaultComparer;
			}
		} 

		#endregion ComparerResolved
 
        #endregion

        #region Insert

        /// <summary>
        /// Inserts the specified field and the direction in which to sort at the given index.
        /// </summary>
        /// <param name="index">The location within the collection to insert the specified field and sort order.</param>
        /// <param name="field">The item to sort by.</param>
        /// <param name="sortOrder">The direction to sort the search field.</param>
        public void Insert(int index, SortableTaskField field, SortOrder sortOrder)
        {
            // The enum name becomes the key, so enum and string entries for the same field are
            // treated as duplicates.
            this.Insert(index, field.ToString(), sortOrder);
        }

        /// <summary>
        /// Inserts the specified field and the direction in which to sort at the given index.
        /// </summary>
        /// <param name="index">The location within the collection to insert the specified field and sort order.</param>
        /// <param name="key">The field name of the item to sort by.</param>
        /// <param name="sortOrder">The direction to sort the search field.</param>
        public void Insert( int index, string key, SortOrder sortOrder )
        {
            this.InsertHelper( index, key, sortOrder, true );
        }

        #endregion // Insert

        #region Add

        /// <summary>
        /// Adds a field to the collection with the given sort order.
        /// </summary>
        /// <param name="field">The item to sort by.</param>
        /// <param name="sortOrder">The direction to sort the item.</param>
        public void Add( SortableTaskField field, SortOrder sortOrder )
        {
            this.Add( field.ToString( ), sortOrder );
        }

        /// <summary>
        /// Adds the specified field to the sort collection.
        /// </summary>
        /// <param name="key">The field to sort.</param>
        /// <param name="sortOrder">The direction in which to sort the specified field</param>
        public void Add( string key, SortOrder sortOrder )
        {
            // Appends at the end; if the key is already present, InsertHelper moves that entry to
            // the end instead of adding a second one.
            this.InsertHelper( this.InternalList.Count, key, sortOrder, true );
        }

        #endregion // Add

        #region AddRange

        /// <summary>
        /// Adds a collection of fields to the sort order when items are equal based on the prior collection's sorting.
        /// </summary>
        /// <param name="fields">A collection of fields to sort the tasks lower than <see cref="Add(SortableTaskField,SortOrder)"/></param>
        /// <param name="clearExisting">If true clears the existing collection and uses the given collection to sort, else adds it as an additional layer of order.</param>
        public void AddRange( List<SortedTaskField> fields, bool clearExisting)
        {
            this.AddRange( fields, clearExisting, true );
        }

        /// <summary>
        /// A key is kept at most once. Matching keys already in the list are removed before the new
        /// entries are added, and clearExisting replaces everything without raising its own
        /// notification.
        /// </summary>
        internal void AddRange( List<SortedTaskField> fields, bool clearExisting, bool notify )
        {
            List<SortedTaskField> list = this.InternalList;

            // add the items to the collection
            if( clearExisting )
                this.Clear( false );
            else
            {
                // clean up any duplicates since if we have a SortedTaskFieldsCollection
                // and add it to the collection that contains a field it already has,  
                // we would end up with an exception when the TaskComparer goes to sort
                for ( int i = 0; null != fields && i < fields.Count; i++ )
                {
                    SortedTaskField newItem = fields[i];
                    int index = -1;
                    // Duplicates inside the fields list itself are not removed; only entries
                    // already in this collection are checked.
                    GetItem( newItem.Key, out index );

                    if ( index >= 0 )
                        list.RemoveAt( index );
                }
            }

            // Null or empty fields still raise the notification when notify is true.
            if ( null != fields && fields.Count > 0 )
            {
                foreach ( SortedTaskField field in fields )
                    list.Add( field );
            }
            
            if ( notify )
                this.OnContentsChanged( );
        }

        #endregion // AddRange

        #region InsertHelper

        /// <summary>
        /// Any index below 0 or at or past the end appends. An existing entry with the same key is
        /// reused and moved instead of duplicated.
        /// </summary>
        internal void InsertHelper( int index, string key, SortOrder sortOrder, bool notify  )
        {
            List<SortedTaskField> list = this.InternalList;
            SortedTaskField field = null;

            int existingIndex = -1;
            field = GetItem( key, out existingIndex  );

            // if the field already exists remove it from its existing index
            if ( null != field )
            {
                // if the item is below the index in the list we are inserting then when
                // we remove it from the other location the index will be thrown off
                if ( index > existingIndex )
                    index --;

                list.Remove( field );
            }

            if ( null == field )
                field = new SortedTaskField( key, sortOrder );
            else
                field.Initialize( key, sortOrder );

            // add it
            if ( index < 0 || index >= list.Count )
                list.Add( field );
            else
                list.Insert( index, field );

            if ( notify )
                this.OnContentsChanged( );
        }

        #endregion  // InsertHelper

        #region Remove

        /// <summary>
        /// Removes the specified field from the sort collection
        /// </summary>
        /// <param name="field">The field to remove from the collection.</param>
        public void Remove( SortableTaskField field )
        {
            this.Remove( field.ToString( ) );
        }

        /// <summary>
        /// Removes the field from the collection
        /// </summary>
        /// <param name="key">The field name of the column to remove from the collection.</param>
        public void Remove( string key )
        {
            this.RemoveHelper( key, true );
        }

        private void RemoveHelper( string key, bool notify )
        {
            int dummy = -1;
            this.GetItem( key, out dummy );

            if ( dummy >= 0 )
                this.InternalList.RemoveAt( dummy );

            if ( notify )
                this.OnContentsChanged( );
        }

        #endregion // Remove

        #region Clear

        /// <summary>
        /// Removes all items from the sort order collection.
        /// </summary>
        public void Clear( )
        {
            this.Clear( true );
        }

        internal void Clear( bool notify )
        {
            // Clearing an empty or never-created list raises no notification and no version bump.
            if ( null != this.internalList && this.internalList.Count > 0 )
            {
                this.internalList.Clear( );

                if ( notify )
                    this.OnContentsChanged( );
            }
        }

        #endregion // Clear

        #region ContentsChanged

        // event raised when the contents is changed
        internal event EventHandler ContentsChanged;

        // fires the contents changed event
        private void OnContentsChanged( )
        {
            // The version is bumped before listeners run, so any IsDirty check made inside a
            // handler already sees the change.
            this.BumpVersion( );

            if ( null != this.ContentsChanged )
                this.ContentsChanged( this, EventArgs.Empty );
        }

        #endregion // OnContentsChanged

        #region Version stuff

        // set our initial state to uninitialized
        private int version = Int32.MinValue;

        // bumps the version
        internal void BumpVersion( )
        {
            // move to next version
            this.version ++;

            // a value of 0 is skipped when the version wraps around
            if ( version == 0 )
                this.version ++;
        }

        /// <summary>
        /// returns true if the specified number doesn't match our version - only syncs when specified.
        /// </summary>
        /// <param name="dependentVersionNumber"></param>
        /// <param name="synchronize"></param>
        /// <returns></returns>
        internal bool IsDirty( ref int dependentVersionNumber, bool synchronize )
        {
            // A dependent number that differs in any way counts as dirty; synchronize copies the
            // current version back after the check.
            bool dirty = dependentVersionNumber != this.version;
            if ( synchronize )
                dependentVersionNumber = this.version;

            return dirty;
        }

        #endregion // Version Stuff

        #region GetItem

        // get the specified field from the collection and the index in which it occurs
        private SortedTaskField GetItem( SortableTaskField field, out int index )
        {
            return this.GetItem( field.ToString( ), out index );
        }

        // get the field object by key and the index where it occurs
        private SortedTaskField GetItem( string key, out int index )
        {
            index = -1;

            List<SortedTaskField> list = this.InternalList;

            for ( int i = 0; i < list.Count; i++ )
            {
                SortedTaskField info = list[i];
                // Ordinal case-sensitive match, so "name" and "Name" are different keys.
                if ( info.Key == key )
                {
                    index = i;
                    return info;
                }
            }

            return null;
        }

        #endregion //GetItem

        #region InternalList

        internal List<SortedTaskField> InternalList
        {
            get
            {
                if(this.internalList == null)
                    this.internalList = new List<SortedTaskField>(1);

                return this.internalList;
            }
        }

        #endregion // InternalList

		#region TaskComparer

		internal class TaskComparer : IComparer<Task>
		{
			SortedTaskFieldsCollection collection;
			
			internal TaskComparer(SortedTaskFieldsCollection collection)
			{
				this.collection = collection;
			}

			TaskColumnsCollection GetTaskColumnsCollection( )
			{
				if ( null != this.collection )
				{
					RootTasksCollection tasks = this.collection.tasksCollection;
					if ( null != tasks )
					{
						UltraCalendarInfo info = tasks.CalendarInfo;
						if ( null != info )
						{
							return info.CustomTaskColumns;
						}
					}
				}

				return null;
			}

			int IComparer<Task>.Compare(Task x, Task y)
			{
				// Null tasks, and tasks that are equal, compare as equal before any custom
				// comparer is consulted.
				if (null == x || null == y || x.Equals(y))
					return 0;

				// if someone set a comparer, defer to it
				IComparer<Task> comparer = this.collection.Comparer;
				if (null != comparer)
					return comparer.Compare(x, y);

				int result = 0;

				DateTime dtX = DateTime.MinValue;
				DateTime dtY = DateTime.MinValue;

				foreach (SortedTaskField field in this.collection)
				{
					string fieldKey = field.Key;
					SortOrder sortOrder = field.SortOrder;

					switch (fieldKey) // do not loc - doesn't have localizable content and switching on strings wont work if the strings are localized
					{
						case "Constraint":
							result = x.Constraint.CompareTo(y.Constraint);
							break;

						case "ConstraintDateTime":
							dtX = x.ConstraintDateTime;
							dtY = y.ConstraintDateTime;
							// Equal dates give 0 directly; otherwise the earlier date sorts first.
							result = dtX != dtY ? dtX.CompareTo(dtY) : 0;
							break;

						case "Deadline":
							dtX = x.Deadline;
							dtY = y.Deadline;
							result = dtX != dtY ? dtX.CompareTo(dtY) : 0;
							break;

						case "Duration":
							result = x.Duration.CompareTo(y.Duration);
							break;

						case "EndDateTime":
							result = x.EndDateTimeResolved.CompareTo(y.EndDateTimeResolved);
							break;

						case "Milestone":
							result = x.MilestoneResolved.CompareTo(y.MilestoneResolved);
							break;

						case "Name":
						case "Notes":

							string left = fieldKey == "Name" ? x.Name : x.Notes;
							string right = fieldKey == "Name" ? y.Name : y.Notes;
							// Names and notes compare case-insensitively by ordinal; a null string
							// sorts before a non-null one.
							result = string.Compare(left, right, StringComparison.OrdinalIgnoreCase);
							break;

						case "PercentComplete":
							result = x.PercentComplete.CompareTo(y.PercentComplete);
							break;

						case "StartDateTime":
							result = x.StartDateTime.CompareTo(y.StartDateTime);
							break;

						default:

							TaskColumnsCollection customColumns = this.GetTaskColumnsCollection( );
							// An unknown key with no matching custom column leaves result at 0, so
							// the next field decides.
							if (null != customColumns && customColumns.Exists( fieldKey ))
							{
								object valueX = x.GetCustomProperty(fieldKey);
								object valueY = y.GetCustomProperty(fieldKey);

								result = Utilities.DefaultCompare(valueX, valueY, true, false);
							}
							break;
					}

					// if we have a result, take desc into account
					result = result * (sortOrder == SortOrder.Descending ? -1 : 1);

					if (result != 0)
						return result;
				}

				return 0;
			}			
		} 
		#endregion // TaskComparer

		#region IEnumerable<SortedTaskField> Members

		IEnumerator<SortedTaskField> IEnumerable<SortedTaskField>.GetEnumerator()
		{
			// The enumerator walks the live list, so changing the collection during enumeration
			// makes List<T> throw.
			List<SortedTaskField> tempItems = this.InternalList;

			foreach (SortedTaskField field in tempItems)
				yield return field;
		} 

		#endregion // IEnumerable<SortedTaskField> Members

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			IEnumerable<SortedTaskField>T = this;
			return T.GetEnumerator();
		}

		#endregion // IEnumerable Members
	}

    /// <summary>
    /// Used to specifiy the field to sorty by and the sort order.
    /// </summary>
    public class SortedTaskField
    {
        /// <summary>
        /// Defaults are Name ascending, but both constructors overwrite them through Initialize.
        /// </summary>
        private string key = SortableTaskField.Name.ToString();
        private SortableTaskField field = SortableTaskField.Name;
        private SortOrder sortOrder = SortOrder.Ascending;

        /// <summary>
        /// Initializes an instance of <see cref="SortedTaskField"/>
        /// </summary>
        /// <param name="field">The task field.</param>
        /// <param name="sortOrder">The sort order.</param>
       public SortedTaskField( SortableTaskField field, SortOrder sortOrder)
        {
            this.Initialize( field, sortOrder );
        }

        /// <summary>
        /// Initializes an instance of <see cref="SortedTaskField"/>
        /// </summary>
        /// <param name="key">The name of the sortable field.</param>
        /// <param name="sortOrder">The sort order.</param>
        public SortedTaskField( string key, SortOrder sortOrder )
        {
            this.Initialize( key, sortOrder );
        }

        internal void Initialize( SortableTaskField field, SortOrder sortOrder )
        {
            // don't allow specifying custom as a field since there are multiple custom
            // columns and you wouldn't be able to sort by a specific one
            if ( field == SortableTaskField.Custom )
                throw new IndexOutOfRangeException( 
                    "SortableTaskField.Custom is the SortableTaskField setting used for all custom columns and it cannot be used to identify a specific column. Use the column's Key, instead." );               

            this.Initialize( field.ToString( ), sortOrder );
        }

        internal void Initialize( string key, SortOrder sortOrder )
        {
            if ( !IsFieldSortable(key))
                throw new ArgumentException( string.Format( "The specified TaskField ('{0}') cannot be sorted",
                    key ) );

            this.key = key;

            SortableTaskField tempField;
            bool success = GridSettings.SortableTaskFieldsDictionary.TryGetValue(key, out tempField);

            // A key that is not a built-in sortable field is recorded as Custom; its string Key
            // still names the column.
            if (success)
                this.field = tempField;
            else
                this.field = SortableTaskField.Custom;

            this.sortOrder = sortOrder;
        }

        /// <summary>
        /// Field to sort
        /// </summary>
        [Obsolete("The 'Field' property is no longer used. Use the 'Key' property to uniquely identify a task field column.")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SortableTaskField Field
        {
            get
            {
                return this.field;
            }
        }

        /// <summary>
        /// Gets the key of the field to sort.
        /// </summary>
        public string Key
        {
            get
            {
                return this.key;
            }
        }

        /// <summary>
        /// Direction to sort the <see cref="Field"/>.
        /// </summary>
        public SortOrder SortOrder
        {
            get
            {
                return this.sortOrder;
            }
        }

        /// <summary>
        /// String representation of this instance.
        /// </summary>
        /// <returns>A string representation of a <see cref="SortedTaskField"/> object.</returns>
        public override string ToString()
        {
            return string.Format( "{0} ({1})", this.key, this.sortOrder.ToString() );
        }

        /// <summary>
        /// Known sortable fields return true and known task fields that are not sortable return
        /// false; any other key is taken to be a custom column and returns true.
        /// </summary>
        internal static bool IsFieldSortable(string key)
        {
            SortableTaskField temp;
            bool success = GridSettings.SortableTaskFieldsDictionary.TryGetValue(key, out temp);

            if (success)
                return true;

            TaskField tempField;
            success = GridSettings.TaskFieldsDictionary.TryGetValue(key, out tempField);

            if (success)
                return false;

            // otherwise its a custom field
            return true;
        }
    }
}
