using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinGanttView
{
	#region TaskFieldSettingsCollection Class
    
	/// <summary>
	/// Collection that contains TaskFieldSettingss settingss.
	/// </summary>
    [DesignerSerializer("Infragistics.Win.Design.GanttView.TaskColumnSettingsCollectionSerializer, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
        "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public class TaskColumnSettingsCollection : KeyedTaskFieldSubObjectDictionaryBase<TaskColumnSettings>
	{
		#region Memebers

		private AppearancesCollection appearances;

		// We need to be able to get the TaskColumnSettings BEFORE we access the Dictionary. 
		// For that reason we need to store the grid settings object.
		//
		private GridSettings gridSettings;

		/// <summary>
		/// Set on first access to Dictionary so the default columns are added once only.
		/// </summary>
		private bool hasPopulatedDictionary;

		// Keep track of TaskColumnSettings objects that we lazily create during design-time,
		// otherwise we will always deserialize the grid to be fixed but end up adding 
		// bunch of new column settingss. We will fixup the TaskColumnSettings proxies after
		// deserialization.
		// 
		private Dictionary<string, TaskColumnSettings> taskColumnSettingsProxies;

		#endregion // Members

		#region Constructors Initialization

		/// <summary>
		/// Constructor associates the TaskFieldSettings collection with the specified GridSettings object.
		/// </summary>
		internal TaskColumnSettingsCollection( GridSettings gridSettings, AppearancesCollection appearances )
		{
			this.gridSettings = gridSettings;
			this.appearances = appearances;
		}

		/// <summary>
		/// Constructor used in deserialization
		/// </summary>
		/// <param name="keyValuePairs">TaskFieldSettings allocated via deserialization</param>
		public TaskColumnSettingsCollection( KeyValuePair<string, TaskColumnSettings>[] keyValuePairs )
		{
			// This constructor leaves gridSettings and appearances null, so later AddNewItem or
			// GetValue calls depend on those being set elsewhere. A repeated key keeps the last
			// pair. Reading Dictionary here also runs the lazy default population first.
			for(int i = 0; i< keyValuePairs.Length; i++)
			{
				this.Dictionary[keyValuePairs[i].Key] = keyValuePairs[i].Value;
			}
		}

		#endregion // Constructors Initialization

		#region Protected/Internal Methods

		#region AddNewItem

		internal override void AddNewItem( string key )
		{
			TaskColumnSettings column = new TaskColumnSettings( key, appearances );

			// The indexer replaces any existing entry with the same key without removing the
			// handler on the old object.
			base.Dictionary[key] = column;
			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion // AddNewItem

		#region Dictionary

		// Overrode the Dictionary property to lazily populate the task columns.
		//
		protected override Dictionary<string, TaskColumnSettings> Dictionary
		{
			get
			{
				Dictionary<string, TaskColumnSettings> dictionary = base.Dictionary;

				// This will cause the list to be created.
				int count = dictionary.Keys.Count;

				// If the list is created then populate it with the default column settingss.
				// 
				if ( ! this.hasPopulatedDictionary )
				{
					// The flag is set before the loop because AddNewItem writes through this same
					// Dictionary property; without that, the getter would re-enter and populate
					// again.
					this.hasPopulatedDictionary = true;

					foreach ( string key in GridSettings.TaskFieldsDictionary.Keys )
					{
						// Every built-in field gets a default column. Custom is skipped because
						// custom columns are added by key through AddCustomColumn.
						if ( String.Compare( key, TaskField.Custom.ToString( ) ) != 0 )
							this.AddNewItem( key );
					}
				}

				return dictionary;
			}
		}

		#endregion // Dictionary

		#region OnDispose

		/// <summary>
		/// Called when when the object is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// The values are copied to an array first so the loop is not iterating a collection
			// that disposal might change.
			TaskColumnSettings[] columnSettingsCollection = new TaskColumnSettings[this.Dictionary.Values.Count];
			this.Dictionary.Values.CopyTo( columnSettingsCollection, 0 );
			
			for ( int i = 0; i < columnSettingsCollection.Length; i++ )
			{
				TaskColumnSettings item = columnSettingsCollection[i];
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                if ( null != item )
					item.Dispose( );
			}
			
			this.DisposeValues();
		}

		#endregion // OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// See <see cref="KeyedSubObjectDictionaryBase{T}.OnSubObjectPropChanged"/> for more information.
		/// </summary>
		/// <param name="propChange">The PropChange that occurred within the SubObject.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Only changes coming from column settings are passed up, as a ColumnSettings change
			// on the grid settings.
			if ( propChange.Source is TaskColumnSettings )
				this.NotifyPropChange( GridSettingsPropertyIds.ColumnSettings, propChange );
		}
		#endregion // OnSubObjectPropChanged

		#region ResetValue

		/// <summary>
		/// Overriden. Used to accomplish a type-safe reset of the specified value.
		/// </summary>
		/// <param name="value">The value to be reset.</param>
		protected override void ResetValue( TaskColumnSettings value )
		{
			value.Reset();
		}
		#endregion // ResetValue 
        
		#endregion // Protected/Internal Methods

		#region Public Methods

		#region GetValue (TaskField)

		/// <summary>
		/// Returns the TaskFieldSettings for the specified TaskField.
		/// </summary>
		/// <param name="taskField">Used to identity the TaskColumnSettings </param>
		/// <returns>The TaskFieldSettings associated with the specified TaskField.</returns>
		public TaskColumnSettings GetValue( TaskField taskField )
		{
			return this[taskField];
		}

		#endregion // GetValue (TaskField)

		#region GetValue

		/// <summary>
		/// Returns the column settings for the specified key
		/// </summary>
		/// <param name="key">The key of the column settings.</param>
		/// <returns>The column settings associated with the specified key.</returns>
		public override TaskColumnSettings GetValue( string key ) 
		{ 
			// While the owning control is initializing, column settings that are not in the
			// collection yet are handed out as proxies, which are fixed up after deserialization.
			//
			UltraScheduleControlBase owningControl = this.gridSettings.OwningControl as UltraScheduleControlBase;
			// Proxies are used only while an owning UltraScheduleControlBase reports
			// IsInitializing. Any other owner, or no owner, reads straight from the base.
			bool isControlInitializing = null != owningControl && owningControl.IsInitializing;

			if ( ! isControlInitializing )
				return base.GetValue( key );

            // Existing keys return the real object, so proxies cover only keys that are not yet
            // present.
            if (this.ContainsKey(key))
                return base.GetValue(key);
            else
                return this.GetTaskColumnSettingsProxy(key);		
		}

		#endregion // GetValue

        #region GridSettings

        internal GridSettings GridSettings
		{
			get
			{
				return this.gridSettings;
			}
		}

		#endregion // GridSettings

		#region Reset

		/// <summary>
		/// Resets the collection back to its default state and all sub-objects back to their default state
		/// </summary>
		public void Reset()
		{
			this.ResetTag();

			// Every column is reset before InternalClear, so any reference held outside the
			// collection is also back at its defaults.
			TaskColumnSettings[] tcsArray = new TaskColumnSettings[this.Dictionary.Values.Count];
			this.Dictionary.Values.CopyTo(tcsArray, 0);

			for (int i = 0; i < tcsArray.Length; i++)
			{
				TaskColumnSettings tcs = tcsArray[i];
				tcs.Reset();
			}

			this.InternalClear();
		}
		#endregion // Reset

		#region ShouldSerialize
		
		/// <summary>
		/// Determines if the collection should be serialized.
		/// </summary>
		public bool ShouldSerialize()
		{
			if ( this.ShouldSerializeTag() )
				return true;

			foreach ( TaskColumnSettings item in this.Dictionary.Values )
				if ( item.ShouldSerialize() )
					return true;

			return false;
		}
		#endregion // ShouldSerialize

		#endregion // Public Methods

		#region Dynamic Column Population

		#region AddCustomColumn

		/// <summary>
		/// Used to add a custom column based on a key value. A custom column is a column where the TaskField is Custom.
		/// the purpose of custom column settingss is to allow the user to have a TaskColumnSettings settings for a new column
		/// </summary>
		/// <param name="key">The key value that the TaskColumnSettings will be represented by.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        internal void AddCustomColumn(string key)
		{
			TaskColumnSettings tcs = new TaskColumnSettings( key, this.appearances );
			// An existing entry with the same key, including a built-in one, is replaced.
			this.Dictionary[key] = tcs;
			tcs.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange( GridSettingsPropertyIds.ColumnSettings );
		}

		#endregion // AddCustomColumn

		#region FixupProxies

		/// <summary>
		/// Run this after deserialization. Indexing by each proxy's key creates or finds the real
		/// entry, and that entry then takes the proxy's values. The proxy dictionary is not cleared
		/// afterwards.
		/// </summary>
		internal void FixupProxies( )
		{
			if ( null == this.taskColumnSettingsProxies )
				return;

			foreach ( TaskColumnSettings proxy in this.taskColumnSettingsProxies.Values )
			{
				TaskColumnSettings realObject = this[ proxy.Key ];
				realObject.InitializeFrom( proxy );
			}
		}

		#endregion // FixupProxies

		#region GetTaskColumnSettingsProxy

		private TaskColumnSettings GetTaskColumnSettingsProxy( string key )
		{
			if ( null == this.taskColumnSettingsProxies )
				this.taskColumnSettingsProxies = new Dictionary<string, TaskColumnSettings>( );

			TaskColumnSettings proxy;
			bool proxyFound = this.taskColumnSettingsProxies.TryGetValue( key, out proxy );

			if ( proxyFound )
                return proxy;
            else
            {
                // The proxy is not added to the main dictionary, so repeated calls with the same
                // key during initialization return this one instance.
                proxy = new TaskColumnSettings(key, appearances);
                this.taskColumnSettingsProxies[key] = proxy;
			}

			return proxy;
		}

		#endregion // GetTaskColumnSettingsProxy

		#region RemoveCustomColumn

		/// <summary>
		/// Used to remove a custom column based on a key value. A custom column is a column where the TaskField is Custom.
		/// </summary>
		/// <param name="key">The key value that the TaskColumnSettings will be represented by.</param>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        [Browsable(false)]
        internal void RemoveCustomColumn(string key)
		{
			TaskColumnSettings tcs = null;
            // A missing key is ignored and raises no notification. The removed settings object is
            // not disposed.
            if ( this.Dictionary.TryGetValue(key, out tcs) )
			{
				tcs.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.Dictionary.Remove(key);
				this.NotifyPropChange( GridSettingsPropertyIds.ColumnSettings );
			}
		}

		#endregion // RemoveCustomColumn

		#endregion // Dynamic Column Population

	}
	#endregion // TaskFieldSettingsCollection Class
}
