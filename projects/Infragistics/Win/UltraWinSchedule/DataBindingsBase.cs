#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Globalization;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region DataBindingsBase class

	/// <summary>
	/// Provides generalized support for Data Binding. Assigns the source of the data provided, and updates values as required.
	/// </summary>
	public abstract class DataBindingsBase : SubObjectBase
	{
		#region Private variables

		private object dataSource;
		private string dataMember;
		private Control bindingContextControl;
		private BindingContext bindingContext;
		private BindingManagerBase bindingManager;
		private string[] propertyNames;
		private PropertyDescriptor[] propertyDescriptors;
		private UltraCalendarInfo ownerCalendarInfo;
		private bool isSynchronized;
		private bool isInOnBindingListChanged;
		private bool isInSyncListObjects;
		private bool showErrorMessageBox = true;
		#endregion Private variables
		#region Constructor

		/// <summary>
		/// Initializes the binding with room for the given number of member properties.
		/// </summary>
		/// <param name="ownerCalendarInfo"></param>
		/// <param name="size"></param>
		protected DataBindingsBase( UltraCalendarInfo ownerCalendarInfo, int size )
		{
			this.ownerCalendarInfo = ownerCalendarInfo;
			
			this.propertyNames = new string[ size ];
			this.propertyDescriptors = new PropertyDescriptor[ size ];
		}

		#endregion Constructor

		#region Properties

		#region Internal Properties

		internal string[] PropertyNames { get { return this.propertyNames; } }

		internal PropertyDescriptor[] PropertyDescriptors { get { return this.propertyDescriptors; } }

		internal UltraCalendarInfo OwnerCalendarInfo { get { return this.ownerCalendarInfo; } }

		internal bool ShowErrorMessageBox
		{
			get { return this.showErrorMessageBox; }
			set { this.showErrorMessageBox = value; }
		}

		#endregion // Internal Properties

		#region Public Properties

		#region DataSource

		/// <summary>
		/// Gets or sets the list of data source to be used to bind to the calendars, e.g. the Activities, Resources
		/// or Recurrences collection
		/// </summary>
		
		[DefaultValue( null )]
		[LocalizedDescription( "LD_DataBindingsBase_P_DataSource" )]
		[LocalizedCategory ( "LC_Data" )]
		[RefreshProperties(RefreshProperties.All)]
		[AttributeProvider(typeof(IListSource))]
		public object DataSource
		{
			get
			{
				return this.dataSource;
			}
			set
			{
				// Setting the same source again does nothing. The Disposed handler is moved from
				// the old component to the new one, so only the current source can clear the
				// binding.
				if ( this.dataSource != null && this.dataSource.Equals( value ) )
					return;

				if ( this.dataSource != null && this.dataSource is IComponent )
					((IComponent)this.dataSource).Disposed -= new EventHandler( this.OnDataSourceDisposed );

				this.dataSource = value;
				this.SetDataBindingHelper();

				if ( this.dataSource != null && this.dataSource is IComponent )
					((IComponent) this.dataSource).Disposed += new EventHandler( this.OnDataSourceDisposed );

				this.NotifyPropChange( PropertyIds.DataSource );
			}
		}

		private void OnDataSourceDisposed( object sender, EventArgs e )
		{			
			// When a component source is disposed, the source and member are cleared together.
			this.SetDataBinding( null, null );
		}

		#endregion DataSource

		#region DataMember

		[DefaultValue(null)]
		[LocalizedDescription("LD_DataBindingsBase_P_DataMember")]
		[LocalizedCategory ( "LC_Data" )]
		[Editor ( "System.Windows.Forms.Design.DataMemberListEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[RefreshProperties(RefreshProperties.All)]
		public string DataMember
		{
			get
			{
				return this.dataMember;
			}
			set
			{
				if ( this.dataMember != null && this.dataMember.Equals( value ) )
					return;
  
				// A null member is stored as an empty string, so the binding context is given ""
				// and not null.
				if ( value == null )
					value = string.Empty;

				this.dataMember = value;
				this.SetDataBindingHelper();
				
				this.NotifyPropChange( PropertyIds.DataMember );
			}
		}

		#endregion DataMember

		#region BindingContextControl

		/// <summary>
		/// Gets or sets the Control that is used for binding data
		/// </summary>
		[DefaultValue(null)]
		[LocalizedDescription("LD_DataBindingsBase_P_BindingContextControl")]
		[LocalizedCategory("LC_Data")]
		[TypeConverter("System.ComponentModel.ReferenceConverter")]
		[RefreshProperties(RefreshProperties.All)]
		public System.Windows.Forms.Control BindingContextControl
		{
			get
			{
				return this.bindingContextControl;
			}
			set
			{
				if ( (object)this.bindingContextControl == (object)value )
					return;

				// The context always follows the control's context. With no control, the context
				// is null.
				if ( this.bindingContextControl != null )
					this.bindingContext = null;

				this.bindingContextControl = value;

				if ( this.bindingContextControl != null )
					this.bindingContext = this.bindingContextControl.BindingContext;

				this.SetDataBindingHelper();
				this.NotifyPropChange( PropertyIds.BindingContextControl );
			}
		}

		#endregion BindingContextControl

		#region BindingContext

		/// <summary>
		/// Gets or sets the BindingContext that is used for databinding.
		/// </summary>
		[Browsable ( false ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.BindingContext BindingContext
		{
			get
			{
				return this.bindingContext;
			}
			set
			{
				if ( (object)this.bindingContext == (object)value )
					return;

				this.bindingContext = value;

				// Setting a context directly drops the control it may have come from.
				this.bindingContextControl = null;
				this.SetDataBindingHelper();
				this.NotifyPropChange( PropertyIds.BindingContext );
			}
		}

		#endregion BindingContext

		#endregion Public Properties
		#endregion Properties

		#region Methods
		
		#region Public Methods

		/// <summary>
		/// Explicitly specify the databinding source.
		/// </summary>
		/// <param name="dataSource">The data source to be used to bind to the calendars, e.g. the Activities, Resources or Recurrences collection</param>
		/// <param name="dataMember">The property of DataSource to be used to bind to the calendars</param>
		public void SetDataBinding( object dataSource, string dataMember )
		{
			// The fields are set directly, so no property change is raised and the disposal hook
			// is not moved.
			this.dataSource = dataSource;
			this.dataMember = dataMember;
			this.SetDataBindingHelper();			
		}

		#endregion // Public Methods

		#region Internal Methods

		private void SetDataBindingHelper()
		{
			BindingManagerBase oldBindingManager = this.bindingManager;

			// Unhook from the old list before the binding manager is replaced, otherwise the old
			// list would go on raising change events here.
			this.WireDataSource( false );
    
			if ( this.dataSource != null && this.bindingContext != null )
			{
				this.bindingManager = this.bindingContext[ this.dataSource, this.dataMember ];
			}
			else
			{
				this.bindingManager = null;
			}

			// Tell the subclass the source is gone only when both the source and the manager are
			// null.
			if (this.dataSource == null && this.bindingManager == null)
				this.OnDataSourceRemoved();

			// The rebind to a single child list has to happen before rewiring, so events are
			// hooked on the list that is finally bound.
			this.FixSingleChapteredColumn();
			this.WireDataSource( true );

			if ( this.bindingManager != oldBindingManager )
			{
				this.InitializePropertyDescriptors();
				// A new binding resets the error-box flag and needs a fresh sync.
				this.showErrorMessageBox = true;

				this.isSynchronized = false;
				// The sync is posted to the control's message queue, so it runs after the current
				// call finishes. SyncCallback skips it if a sync has already happened by then.
				if ( this.bindingContextControl != null && this.bindingContextControl.IsHandleCreated )
					this.bindingContextControl.BeginInvoke( new MethodInvoker( this.SyncCallback ) );
			}
		}


		internal void SyncCallback()
		{
			// This avoids a second full sync when one already ran between posting and running.
			if ( !this.isSynchronized )
				this.SyncListObjects();
		}


		internal void WireDataSource( bool addEvents )
		{
			if ( this.bindingManager != null )
			{
				CurrencyManager cm = this.bindingManager as CurrencyManager;
				if ( cm != null )
				{
					IBindingList bindingList = cm.List as IBindingList;

					if ( bindingList != null )
					{
						ListChangedEventHandler eventHandler = new ListChangedEventHandler( this.OnBindingListChanged );

						if ( addEvents )
							bindingList.ListChanged += eventHandler;
						else
							bindingList.ListChanged -= eventHandler;
					}
				}
			}
		}


		private void OnBindingListChanged( object sender, ListChangedEventArgs e )
		{
			try
			{
				// This flag is cleared in finally, so it is reset even when a handler throws or
				// returns early.
				this.isInOnBindingListChanged = true;
				this.showErrorMessageBox = true;

				switch ( e.ListChangedType )
				{
					case ListChangedType.PropertyDescriptorAdded:
					case ListChangedType.PropertyDescriptorDeleted:
					case ListChangedType.PropertyDescriptorChanged:
					{
						// A schema change means the field-name mapping has to be rebuilt, and
						// every item marked dirty.
						this.InitializePropertyDescriptors();
						ItemList.DirtyList( true );
						break;
					}
					case ListChangedType.ItemChanged:
					{
						// Only that one item is marked dirty when the changed row is found.
						// Otherwise the whole list is synced again.
						if ( e.NewIndex >= 0 )
						{
							foreach ( IDataBoundItem item in this.ItemList )
							{
								if ( item.ListIndex == e.NewIndex )
								{
									item.DirtyItem( this.OwnerCalendarInfo, false );
									return;
								}
							}
						}
						
						SyncListObjects();

						break;
					}
					case ListChangedType.ItemMoved:
					{
						// A move from and to the same place needs nothing done.
						if ( e.NewIndex != e.OldIndex )
						{
							DataBoundItemsBase itemList = this.ItemList;
							IList boundList = this.CurrencyManagerList;

							Dictionary<object,int> objToIndex = new Dictionary<object,int>( boundList.Count );
							
							// Keep the first position of each row object, so a row object listed
							// twice maps to its earlier index.
							for( int i = 0, count = boundList.Count; i < count ; i++ )
							{
								if( objToIndex.ContainsKey( boundList[i] ) == false )
									objToIndex.Add( boundList[i], i );
							}
							
							for( int i = 0, count = itemList.Count; i < count; i++ )
							{
								IDataBoundItem item = itemList[i] as IDataBoundItem;
								int index = -1;

								// Items whose row object is no longer in the list get ListIndex
								// -1.
								if( objToIndex.TryGetValue( item.ListObject, out index ) )
								{
									item.ListIndex = index;
									continue;
								}

								item.ListIndex = -1;
							}
						}
						break;
					}
					case ListChangedType.ItemAdded:
					{
						// A negative index means the list gave no position for the new row, so
						// fall back to a full sync.
						if ( e.NewIndex >= 0 )
						{
							//  fix the ListObject's for the new indexes.
							IDataBoundItem newItem = this.DataBoundItemCreator( e.NewIndex, this.CurrencyManagerList[e.NewIndex], out bool isValidItem );
							if ( isValidItem )
							{
								foreach ( IDataBoundItem item in this.ItemList )
								{
									// Items at or past the insert point move up by one and pick up
									// the row object now at their new index. For example,
									// inserting at 2 moves the item at 2 to 3 and the item at 5 to
									// 6.
									if ( item.ListIndex >= e.NewIndex )
									{
										item.ListIndex += 1;
										item.ListObject = this.CurrencyManagerList[item.ListIndex];
									}
								}
								this.ItemList.Add( newItem );
								this.ItemList.DirtyList( false );
							}
							// The incremental path ends here, so the full sync below runs only
							// when the index is negative.
							return;
						}
						
						this.SyncListObjects();
						break;
					}
					case ListChangedType.ItemDeleted:
					{
						if ( e.NewIndex >= 0 )
						{
							//  fix the ListObject's for the new indexes.
							IDataBoundItem deletedItem = null;
							foreach ( IDataBoundItem item in this.ItemList )
							{
								// Only items strictly after the deleted row shift down. The item
								// for the deleted row keeps its index until it is found and
								// removed in the next loop.
								if ( deletedItem == null && item.ListIndex == e.NewIndex )
									deletedItem = item;
								else if ( item.ListIndex > e.NewIndex )
								{
									
									item.ListIndex -= 1;
									item.ListObject = this.CurrencyManagerList[item.ListIndex];
								}
							}
							// Take out the single item that belonged to the deleted row, then
							// stop.
							for ( int i = 0; i < this.ItemList.Count; ++i )
							{
								IDataBoundItem item = (IDataBoundItem) this.ItemList[i];

								if ( deletedItem != null && item == deletedItem )
								{
									this.ItemList.RemoveAt(i);
									this.ItemList.DirtyList( false );
									return;
								}
							}
						}

						// This runs when the index is negative or no item matched the deleted row.
						this.SyncListObjects();
						break;
					}
					case System.ComponentModel.ListChangedType.Reset:
					{
						this.SyncListObjects();
						break;
					}
				}
				
			}
			finally
			{
				this.isInOnBindingListChanged = false;
			}
		}


		private void FixSingleChapteredColumn()
		{
			if ( this.bindingManager == null )
				return;

			bool singleChapteredProp = true;
			string propertyName = null;
			// When every property of the bound item is a non-array list, binding moves to the
			// first of them. For example, with DataMember "Orders" and a sole list property
			// "Lines", it rebinds to "Orders.Lines".
			foreach ( PropertyDescriptor prop in this.bindingManager.GetItemProperties() )
			{
				if ( typeof( IList ).IsAssignableFrom( prop.PropertyType ) && ! typeof( Array ).IsAssignableFrom( prop.PropertyType ) )
				{
					if ( propertyName == null )
						propertyName = prop.Name;
				}
				else
				{
					// A single property that is not a list rules out the rebind.
					singleChapteredProp = false;
					break;
				}
			}

			if ( singleChapteredProp && propertyName != null )
			{
				string newDataMember = this.dataMember;
				if ( newDataMember != null && newDataMember.Length != 0 )
					newDataMember = newDataMember + "." + propertyName;
				else
					newDataMember = propertyName;

				this.bindingManager = this.BindingContext[ this.dataSource, newDataMember ];
			}
		}


		protected void InitializePropertyDescriptors()
		{
			// Clear the old mapping first, so a missing binding manager leaves every slot null.
			for ( int i = 0; i < this.propertyDescriptors.Length; i++ )
				this.propertyDescriptors[i] = null;

			if ( this.bindingManager == null )
				return;

			PropertyDescriptorCollection properties = DataBindingUtils.GetItemProperties(this.bindingManager, new DataBindingUtils.ValuePropertyDescriptorCreator(this.ItemPropertyDescriptorCreator));
			foreach ( PropertyDescriptor prop in properties )
			{
				Type iListType  = typeof( IList );
				Type arrayType  = typeof( Array );
				Type valueType  = prop.PropertyType;

				// Non-array list properties stand for child lists, not fields, so they are never
				// matched to a field name.
				if ( iListType.IsAssignableFrom( valueType ) && !arrayType.IsAssignableFrom( valueType ) )
					continue;

				// loop thorough all the names we are looking for. If the property names match, save off
				// the descriptor for future fast binding.
				for ( int i = 0; i < this.propertyNames.Length; i++ )
				{
					string dataFieldName = this.propertyNames[i];
                    // Names are compared case-sensitively in the current culture. Each descriptor
                    // slot is filled once, and each property fills at most one slot.
                    if ( dataFieldName != null 
						&& dataFieldName.Length > 0
						&& this.propertyDescriptors[i] == null 
						&& string.Compare(dataFieldName, prop.Name, false, CultureInfo.CurrentCulture) == 0 )
					{
						this.propertyDescriptors[i] = prop;
						break;
					}
				}
			}

			// make sure that all the property names are descriptors
			for ( int i = 0; i < this.propertyNames.Length; i++ )
			{
				// A configured field name with no matching column throws. Empty or null names are
				// treated as unmapped.
				if ( this.propertyNames[i] != null && this.propertyNames[i].Length > 0 && this.propertyDescriptors[i] == null )
				{
					throw new Exception(SR.GetString("LE_DataBinding_BadMemberName") + this.propertyNames[i]);
				}
			}
		}


		protected virtual void SyncListObjects()
		{
			if ( this.bindingManager == null )
				return;

			// don't go any further if in design mode
			if ( this.ownerCalendarInfo.DesignMode )
				return;
			try
			{
				this.isInSyncListObjects = true;
				// Marked synchronized before the work starts, so a posted SyncCallback that runs
				// afterwards does nothing.
				this.isSynchronized = true;
				this.FullSynchronization( this.ItemList, 
					this.CurrencyManagerList );
				this.ItemList.DirtyList( false );
			}
			finally
			{
				this.isInSyncListObjects = false;
			}
		}


		/// <summary>
		/// True only while a full sync is running. Lets other code tell source-driven changes apart
		/// from user edits.
		/// </summary>
		internal bool IsSynchronizingWithDataSource { get { return this.isInSyncListObjects; } }


		/// <summary>
		/// Syncronizes the cached item list with the data source.
		/// </summary>
		/// <param name="itemList">The cached item list.</param>
		/// <param name="boundList">The actual data source.</param>
		protected virtual void FullSynchronization( IList itemList, IList boundList )
		{
			//  Step 1 - Determine relation ship on all of the cached items.
			int i;
			// Map each row's comparison key to its current position so cached items can be matched
			// to rows whatever order they now sit in. If any row yields no key, the method returns
			// here before anything is cleared, so the cached list stays exactly as it was.
			Hashtable indexIdMap = new Hashtable(boundList.Count, (float)0.9 );
			for ( i=0; i < boundList.Count; i++)
			{
				object sid = DataBindingUtils.GetObjectForComparison( boundList[ i ] );
				if ( sid == null )
					return;
				// With duplicate keys the later row wins, so at most one cached item gets matched
				// to that key.
				indexIdMap[sid] = i;
			}

			//  Step 2 - default initialize the objects to be null
			object[] items = new Object[ boundList.Count ];

			//  Step 2.5 - Clear the hash table before we start rehashing it.
			{
				// Subclasses drop their own key lookups here, before items are moved and added
				// again.
				ClearKeys();

				//  Step 3 - go throught the objects if they have different poisitions then we need to change
				//  those objects indices to make the new dirty position.
				int itemCount = itemList.Count;

				// Clone the list before iterating so that the actual list is protected.
				ArrayList clonedList = new ArrayList( itemCount );
				// Work from a copy because the cached list is cleared below, while these items are
				// still needed.
				for ( i = 0; i < itemCount; ++i )
					clonedList.Add( itemList[i] );

				for ( i = 0; i < itemCount; ++i )
				{
					IDataBoundItem item = (IDataBoundItem) clonedList[i];
					object cnt = null;

                    // Items with no ListObject, or whose row has gone from the source, match
                    // nothing. They are left out of the rebuilt list.
                    if ( item != null && item.ListObject!= null )
                        cnt = indexIdMap[ DataBindingUtils.GetObjectForComparison(item.ListObject) ];

					if ( cnt != null )
					{
						int idx = (int) cnt; 

						// Point the reused item at the row's new position and at the row object
						// now there. For example, an item that was at 2 and whose row now sits at
						// 0 ends up in items[0] with ListIndex 0.
						item.ListIndex =  idx ;
						item.ListObject = boundList[ idx ];

						item.DirtyItem( this.OwnerCalendarInfo, false );
						// The clone, not the original item, is what goes back into the list.
						items[idx] = item.CloneItem();
					}
				}

				// Clearing is safe now because every item worth keeping is held in the items
				// array.
				itemList.Clear();

				//  Step 4 - Synchroize the object with the first run object.
				if ( items != null && items.Length > 0 )
				{
					int count = items.Length;
					// Every reused item is verified before any item is added back.
					for ( i = 0; i < count; ++i )
						( items[i] as IDataBoundItem )?.VerifyItem();
				}

				DataBoundItemsBase dbiList = itemList as DataBoundItemsBase;

				// The rebuilt list follows the source order. Rows the creator rejects are skipped,
				// so the cached list can be shorter than the source.
				for ( i = 0; i < boundList.Count; i++ )
				{
					IDataBoundItem item = (IDataBoundItem) items[i];
					if ( item == null )
					{
						item = this.DataBoundItemCreator( i, boundList[i], out bool isValidItem );
						if ( !isValidItem )
							continue;
					}
					else
					{
						item.DirtyPropertyCache( );
					}

					// Use the list's own full-sync add when it has one, so a subclass can treat
					// bulk adds differently from single adds.
					if( dbiList != null )
						dbiList.Add_FullSynchronization( item );
					else
						itemList.Add( item );
				}
			}
		}


		#endregion // Internal Methods

		#region Protected Methods

		protected abstract PropertyDescriptor ItemPropertyDescriptorCreator( Type type, string name );

		internal abstract IDataBoundItem DataBoundItemCreator( int listIndex, object listObject, out bool isValidItem );

		protected internal abstract void OnDataSourceRemoved();

		#region CurrencyManagerList

		/// <summary>
		/// Returns the CurrencyManager's list object - Data Source.
		/// </summary>
		protected IList CurrencyManagerList
		{
			get
			{
				if ( this.bindingManager is CurrencyManager )
					return ((CurrencyManager) this.bindingManager).List;
				return null;
			}
		}

		#endregion CurrencyManagerList

		#region BindingList

		/// <summary>
		/// Gets the IBindingList interface of the data source, or if it is not available,
		/// null.
		/// </summary>
		internal IBindingList BindingList
		{
			get
			{
				return this.CurrencyManagerList as IBindingList;
			}
		}

		#endregion BindingList

		#region RefreshData

		/// <summary>
		/// Refreshed the caches data structure from the data source in the database.
		/// </summary>
		public void RefreshData()
		{
			this.SyncListObjects();
		}

		#endregion RefreshData

		#region ConvertHelper

		internal object ConvertHelper(object source,
			Type destinationType)		
		{
			// Converts using the invariant culture with no format string. Whether the value was
			// null is not reported.
			return DataBindingUtils.DataBindConvert(source, destinationType, CultureInfo.InvariantCulture, null, null, out bool isNull);
		}

		#endregion ConvertHelper


		#region BeginEdit

		/// <summary>
		/// Begins the edit.
		/// </summary>
		/// <param name="listObject"></param>
		internal static void BeginEdit(object listObject )
		{
			IEditableObject currentListObject =
				listObject as IEditableObject;

			if ( currentListObject != null )
			{
				currentListObject.BeginEdit();
			}

		}
		#endregion BeginEdit

		#region EndEdit
		/// <summary>
		/// Ends the edit.
		/// </summary>
		/// <param name="listObject"></param>
		internal static void EndEdit(object listObject )
		{
			IEditableObject rowObject = listObject as IEditableObject;

			if (rowObject != null)
			{
				rowObject.EndEdit();
			}

		}
		#endregion EndEdit

		#endregion // Protected Methods

		#endregion Methods

		/// <summary>
		/// Overridden, returns true if any non-default data binding properties are set.
		/// </summary>
		/// <returns>True if any non-default data binding properties are set; otherwise false.</returns>
		public virtual bool ShouldSerialize()
		{
			// A non-null DataMember counts as set even when it is empty.
			if (this.dataSource != null ||
				this.dataMember != null ||
				this.bindingContextControl != null)
				return true;

			return false;
		}

		internal bool IsInOnBindingListChanged{ get { return this.isInOnBindingListChanged; } }

		/// <summary>
		/// Resets data binding properties to their default values.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual void Reset()
		{
			// The context is cleared before the control, and the member before the source.
			this.BindingContext = null;
			this.BindingContextControl = null;
			this.DataMember = null;
			this.DataSource = null;
			
			this.ResetTag();
		}

		internal abstract DataBoundItemsBase ItemList { get; }


		internal virtual void ClearKeys( )
		{
		}

		internal static object ConvertDateTimeHelper( object source, DateSerializationMode serializationMode, DateDeserializationMode deserializationMode, string formatString, IFormatProvider formatProvider )
		{
			object result = DataBindingUtils.DataBindConvert( source,
				typeof( DateTime ), 
				CultureInfo.InvariantCulture, 
				formatString,
				formatProvider,
				out bool isNull );

			// Values that do not convert to a DateTime are returned as they are.
			if ( result is DateTime )
			{
				DateTime dt = (DateTime)result;
				
				// IgnoreDateTimeKind strips the kind without shifting the clock time.
				if ( deserializationMode == DateDeserializationMode.IgnoreDateTimeKind )
				{
					dt = DateTime.SpecifyKind( dt, DateTimeKind.Unspecified ) ;
				}

				// Other settings on the calendar result in the date representing a UTC Time
				if ( serializationMode == DateSerializationMode.SerializeDatesAsUniversalTime )
				{
					dt = dt.ToLocalTime();
				}
				result = dt;
			}
			return result;
		}

		internal static bool SetValueOnPropertyDescriptor( PropertyDescriptor propDescriptor, object listObject, object value, Enum propId )
		{
			try
			{
				// Null is written as DBNull.Value so that data-row columns accept it.
				if (value == null)
					value = DBNull.Value;
      			
				// SetValue can raise exceptions on unkown Value Types.
				propDescriptor.SetValue( listObject, value );
			}

			#region catch
			catch(Exception)
			{
				return false;
			}
			#endregion catch

			return true;
		}
	}

	#endregion // DataBindingsBase class

	#region DataBoundItemsBase Class
	/// <summary>
	/// Base list of the data bound items.
	/// </summary>
	internal abstract class DataBoundItemsBase : IList
	{
		#region IList Members

		public virtual void DirtyList( bool dirtyEveryItem )
		{
			throw new NotImplementedException();
		}
		
		#region IsReadOnly

		public virtual bool IsReadOnly { get { throw new System.NotImplementedException(); } }

		#endregion IsReadOnly

		#region Item

		public virtual object this[int index] 
		{ 
			get 
			{
				throw new NotImplementedException();
			}
			set 
			{
				throw new NotImplementedException();
			}
		}

		#endregion Item

		#region RemoveAt

		public virtual void RemoveAt(int index)
		{
			throw new NotImplementedException();
		}
		#endregion RemoveAt

		#region Insert
		public virtual void Insert(int index, object value)
		{
			throw new NotImplementedException();
		}
		#endregion Insert

		#region Remove
		public virtual void Remove(object value)
		{
			throw new NotImplementedException();
		}
		#endregion Remove

		#region Contains
		public virtual bool Contains(object value)
		{
			throw new NotImplementedException();
		}
		#endregion Contains

		#region Clear
		public virtual void Clear()
		{
			throw new NotImplementedException();
		}
		#endregion Clear

		#region IndexOf
		public virtual int IndexOf(object value)
		{
			throw new NotImplementedException();
		}
		#endregion IndexOf

		#region Add
		public virtual int Add(object value)
		{
			throw new NotImplementedException();
		}
		#endregion Add

		#region IsFixedSize
		public virtual bool IsFixedSize { get { throw new NotImplementedException();} }
		#endregion IsFixedSize
		
		#endregion

		#region ICollection Members

		#region IsSynchronized
		public virtual bool IsSynchronized { get { throw new NotImplementedException();} }
		#endregion IsSynchronized

		#region Count
		public virtual int Count { get { throw new NotImplementedException();} }
		#endregion Count
	
		#region CopyTo
		public virtual void CopyTo(Array array, int index)
		{
			throw new NotImplementedException();
		}

		#endregion CopyTo
	
		#region SyncRoot
		public virtual object SyncRoot { get { throw new NotImplementedException(); } }
		#endregion SyncRoot
		
		#endregion

		#region IEnumerable Members

		#region GetEnumerator
		public virtual IEnumerator GetEnumerator()
		{
			throw new NotImplementedException();
		}
		#endregion GetEnumerator
		
		#endregion

		/// <summary>
		/// Subclasses can override this to handle adds made during a full sync. By default it is a
		/// normal Add.
		/// </summary>
		internal virtual void Add_FullSynchronization(object value)
		{
			this.Add( value );
		}

	}

	#endregion //DataBoundItemsBase Class

	#region ActivitiesDataBindingBase Class
	/// <summary>
	/// Data binding settings for the calendar.
	/// </summary>
	public class ActivitiesDataBindingBase : DataBindingsBase
	{
		#region Private Variables

		private const DateSerializationMode		defaultDateMembersSerializationMode = DateSerializationMode.SerializeDatesAsLocalTime;
		private const DateSerializationMode		defaultAllPropertiesMemberSerializationMode = DateSerializationMode.SerializeDatesAsUniversalTime;

		private string							dateTimeFormatString;
		private IFormatProvider					dateTimeFormatInfo;
		private DateSerializationMode			dateMembersSerializationMode;
		private DateDeserializationMode			dateMembersDeserializationMode;
		private DateSerializationMode			allPropertiesMemberSerializationMode = defaultAllPropertiesMemberSerializationMode;

		#endregion // Private Variables

		#region Constructor
		/// <summary>
		/// Initializes the binding with room for the given number of member properties.
		/// </summary>
		/// <param name="ownerCalendarInfo"></param>
		/// <param name="size"></param>
		internal ActivitiesDataBindingBase( 
			UltraCalendarInfo ownerCalendarInfo,
			int size ) : base( ownerCalendarInfo, size )
		{}
		#endregion Constructor




		#region Abstract Implementation

		protected override PropertyDescriptor ItemPropertyDescriptorCreator( Type type, string name )
		{
			throw new NotImplementedException();
		}

		#region ItemList

		internal override DataBoundItemsBase ItemList { get { throw new System.NotImplementedException(); } }

		#endregion ItemList

		#region DataBoundItemCreator

		internal override IDataBoundItem DataBoundItemCreator( int listIndex, object listObject, out bool isValidItem )
		{
			throw new NotImplementedException();
		}
		#endregion DataBoundItemCreator
		
		#region ResetControl

		protected internal override void OnDataSourceRemoved()
		{
			throw new System.NotImplementedException();
		}
		#endregion ResetControl

		#endregion Abstract Implementation

		#region DateMembersSerializationMode

		/// <summary>
		/// Indicates the mode to use when serializing date time members (Start and End)
		/// </summary>
		public virtual DateSerializationMode DateMembersSerializationMode
		{
			get
			{
				return this.dateMembersSerializationMode;
			}

			set
			{
				if (value != this.dateMembersSerializationMode)
				{
					this.dateMembersSerializationMode = value;
					this.NotifyPropChange( PropertyIds.DateMembersSerializationMode );
				}
			}
		}

		/// <summary>
		/// Indicates of the DateMembersSerializationMode should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDateMembersSerializationMode()
		{
			// The default is local time, matching the uninitialised field value.
			return ( DateMembersSerializationMode != DateSerializationMode.SerializeDatesAsLocalTime );
		}

		/// <summary>
		/// Resets the DateMembersSerializationMode
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDateMembersSerializationMode()
		{
			this.DateMembersSerializationMode = DateSerializationMode.SerializeDatesAsLocalTime;
		}
		#endregion // DateMembersSerializationMode

		#region DateMembersDeserializationMode

		/// <summary>
		/// Used to indicate how date members should deserialized when being loaded.
		/// </summary>
		[
		LocalizedDescription("ActivitiesDataBindingBase_P_DateMembersDeserializationMode"),
		LocalizedCategory("LC_Behavior")
		]
		public DateDeserializationMode DateMembersDeserializationMode
		{
			get { return this.dateMembersDeserializationMode; }
			set
			{
				if (value != this.dateMembersDeserializationMode )
				{
					this.dateMembersDeserializationMode = value;
					this.NotifyPropChange( PropertyIds.DateMembersDeserializationMode );
				}
			}
		}

		/// <summary>
		/// Indicates of the DateMembersDeserializationMode should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDateMembersDeserializationMode()
		{
			return (this.DateMembersDeserializationMode != DateDeserializationMode.Default );
		}

		/// <summary>
		/// Resets the DateMembersDeserializationMode
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDateMembersDeserializationMode()
		{
			this.DateMembersDeserializationMode = DateDeserializationMode.Default;
		}

		#endregion // DateMembersDeserializationMode

		#region AllPropertiesMemberSerializationMode

		/// <summary>
		/// Indicates the mode to use when serializing date time values in the all properties member
		/// </summary>
		public virtual DateSerializationMode AllPropertiesMemberSerializationMode
		{
			get
			{
				return this.allPropertiesMemberSerializationMode;
			}

			set
			{
				if (value != this.allPropertiesMemberSerializationMode)
				{
					this.allPropertiesMemberSerializationMode = value;
					this.NotifyPropChange( PropertyIds.AllPropertiesMemberSerializationMode );
				}
			}
		}

		/// <summary>
		/// Indicates of the AllPropertiesMemberSerializationMode should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAllPropertiesMemberSerializationMode()
		{
			// The default is UTC, the value this field starts with.
			return ( AllPropertiesMemberSerializationMode != DateSerializationMode.SerializeDatesAsUniversalTime );
		}

		/// <summary>
		/// Resets the AllPropertiesMemberSerializationMode
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllPropertiesMemberSerializationMode()
		{
			this.AllPropertiesMemberSerializationMode = DateSerializationMode.SerializeDatesAsUniversalTime;
		}
		#endregion // AllPropertiesMemberSerializationMode

		#region DateTimeFormatString

		/// <summary>
		/// Format string to use when serializing date time values. For example: "MM/dd/yy".
		/// </summary>
		public virtual string DateTimeFormatString
		{
			get
			{
				return this.dateTimeFormatString;
			}

			set
			{
				if ( value != this.dateTimeFormatString )
				{
					this.dateTimeFormatString = value;
					this.NotifyPropChange( PropertyIds.DateTimeFormatString );
				}
			}
		}

		/// <summary>
		/// Indicates of the DateTimeFormatString should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDateTimeFormatString()
		{
			return ( this.DateTimeFormatString != null );
		}

		/// <summary>
		/// Resets the DateTimeFormatString
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDateTimeFormatString()
		{
			this.DateTimeFormatString = null;
		}
		#endregion // DateTimeFormatString

		#region DateTimeFormatInfo

		/// <summary>
		/// IFormatProvider that supplies culture-specific date formatting information.
		/// </summary>
		public virtual IFormatProvider DateTimeFormatInfo
		{
			get
			{
				return this.dateTimeFormatInfo;
			}

			set
			{
				if ( value != this.dateTimeFormatInfo )
				{
					this.dateTimeFormatInfo = value;
					this.NotifyPropChange( PropertyIds.DateTimeFormatInfo );
				}
			}
		}

		/// <summary>
		/// Indicates of the DateTimeFormatInfo should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDateTimeFormatInfo()
		{
			return ( this.DateTimeFormatInfo != null );
		}

		/// <summary>
		/// Resets the DateTimeFormatInfo
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDateTimeFormatInfo()
		{
			this.DateTimeFormatInfo = null;
		}
		#endregion // DateTimeFormatInfo

		#region IsMemberPropertySet

		/// <summary>
		/// Indicates if any of the Activity's member properties have been set.
		/// </summary>
		private bool IsMemberPropertySet
		{
			get
			{
				string[] properties = this.PropertyNames;
				int count = properties == null ? 0 : properties.Length;
				bool memberPropertySet = false;

				for( int i = 0; i < count; ++i )
				{
					// Any one non-empty field name is enough for the bindings to be worth
					// serializing.
					if ( false == string.IsNullOrEmpty( properties[i] ) )
					{
						memberPropertySet = true;
						break;
					}
				}

				return memberPropertySet;
			}
		}

		#endregion // IsMemberPropertySet

		#region ConvertDateTimeHelper

		internal object ConvertDateTimeHelper( 
			object source,
			DateSerializationMode serializationMode, 
			DateDeserializationMode deserializationMode
			)
		{
			// The configured format string and provider are applied on top of the shared
			// conversion.
			return DataBindingsBase.ConvertDateTimeHelper( source, serializationMode, deserializationMode, this.DateTimeFormatString, this.DateTimeFormatInfo );
		}

		#endregion // ConvertDateTimeHelper

		#region ShouldSerialize, Reset

		/// <summary>
		/// Overridden, returns true if any non-default data binding properties are set.
		/// </summary>
		/// <returns>True if any non-default data binding properties are set; otherwise false.</returns>
		public override bool ShouldSerialize()
		{
			// Checks are short-circuited, so the base check runs only when no activity-specific
			// setting differs.
			return 
				this.IsMemberPropertySet
				|| this.ShouldSerializeAllPropertiesMemberSerializationMode()
				|| this.ShouldSerializeDateMembersSerializationMode()
				|| this.ShouldSerializeDateMembersDeserializationMode()				
				|| this.ShouldSerializeDateTimeFormatInfo()
				|| this.ShouldSerializeDateTimeFormatString()
				|| base.ShouldSerialize(); 
		}

		/// <summary>
		/// Resets data binding properties to their default values.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public override void Reset()
		{
			// Subclass settings are reset before the base binding properties.
			this.ResetAllPropertiesMemberSerializationMode();
			this.ResetDateMembersSerializationMode();
			this.ResetDateMembersDeserializationMode();									
			this.ResetDateTimeFormatString();
			this.ResetDateTimeFormatInfo();
			base.Reset();
		}

		#endregion // ShouldSerialize, Reset
	}

	#endregion // ActivitiesDataBindingBase Class
}
