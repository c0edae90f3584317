using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinGanttView
{
	#region TaskCellSettingsCollection class

	/// <summary>
	/// A collection of <see cref="TaskCellSettings"/> objects.
	/// </summary>
	/// <seealso cref="TaskCellSettings"/>
	public class TaskCellSettingsCollection : KeyedTaskFieldSubObjectDictionaryBase<TaskCellSettings>
	{
		private AppearancesCollection appearances;

		internal TaskCellSettingsCollection( AppearancesCollection appearances )
		{
			this.appearances = appearances;
		}

		#region AddNewItem

		internal override void AddNewItem( string key )
		{
			TaskCellSettings cellSettings = new TaskCellSettings( key, appearances );
			// The handler is attached before the store, which is the reverse of the order used in
			// the column collection; both end with the item subscribed.
			cellSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.Dictionary[key] = cellSettings;
		}
		#endregion // AddNewItem

		#region this[key]

		/// <summary>
		/// Returns the <see cref="TaskCellSettings"/> item for the specified field and creates one if one doesn't alread exist.
		/// </summary>
		public override TaskCellSettings this[string key]
		{
			get
			{
				Dictionary<string, TaskCellSettings> dictionary = this.Dictionary;

				TaskCellSettings value;
				// Reading an unknown key creates and stores a default cell settings object, so
				// this getter never returns null and does add entries.
				if (!dictionary.TryGetValue(key, out value))
				{
					this.AddNewItem(key);
					value = dictionary[key];
				}

				return value;
			}
			set
			{
				base[key] = value;
			}
		}
		#endregion // this[key]


		#region Infrastruture

		/// <summary>
		/// Cell settings are created on demand by the indexer rather than filled in up front,
		/// unlike the column collection.
		/// </summary>
		internal override bool LazilyCreateItems
		{
			get { return true; }
		}

		#endregion

		#region OnDispose

		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			TaskCellSettings[] TaskCellSettings = new TaskCellSettings[this.Dictionary.Values.Count];
			this.Dictionary.Values.CopyTo( TaskCellSettings, 0 );

			for ( int i = 0; i < TaskCellSettings.Length; i++ )
			{
				TaskCellSettings item = TaskCellSettings[i];

				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( null != item )
					item.Dispose();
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
			// Only changes from cell settings are passed up, as a CellSettings change.
			if ( propChange.Source is TaskCellSettings )
				this.NotifyPropChange( TaskGridSettingsPropertyIds.CellSettings, propChange );
		}
		#endregion // OnSubObjectPropChanged

		#region Base Overrides

		#region ResetValue

		/// <summary>
		/// Overriden. Used to accomplish a type-safe reset of the specified value.
		/// </summary>
		/// <param name="value">The value to be reset.</param>
		protected override void ResetValue( TaskCellSettings value )
		{
			value.Reset();
		}

		#endregion // ResetValue

		#region Reset

		/// <summary>
		/// Resets the collection back to its default state and all sub-objects back to their default state
		/// </summary>
		public void Reset()
		{
			this.ResetTag();
			// Items are cleared without being reset, so references held elsewhere keep their
			// current values.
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

			foreach ( TaskCellSettings item in this.Dictionary.Values )
				if ( item.ShouldSerialize() )
					return true;

			return false;
		}
		#endregion // ShouldSerialize 

		#endregion // Base Overrides
	}

	#endregion // TaskCellSettingsCollection class

	#region TaskCellSettings class
	/// <summary>
	/// A class containing settings for task cells.
	/// </summary>
	/// <seealso cref="TaskCellSettingsCollection"/>
	[Serializable]
	public class TaskCellSettings : TaskFieldSettingsBase
	{
		#region Constructors

		internal TaskCellSettings( TaskField taskField, AppearancesCollection appearances )
			: base( taskField, appearances )
		{
		}


		internal TaskCellSettings( String key, AppearancesCollection appearances )
			: base( key, appearances )
		{
		}


		///<summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info">Serialization Info.</param>
		/// <param name="context">Streaming Context.</param>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true )]
		protected TaskCellSettings( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
			: base( info, context )
		{
		}

		#endregion // Constructors

		#region Public Intrastructure

		#region Appearance

		/// <summary>
		/// Determines the appearance of the cell text.
		/// </summary>
		[LocalizedDescription( "LD_TaskCellSettings_P_Appearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				// Index 0 is the only slot and matches the single entry in
				// AppearanceManagerPropIds.
				return this.AppearanceManager.GetAppearance( 0 );
			}

			set
			{
				this.AppearanceManager.SetAppearance( 0, value );
			}
		}
		#endregion // Appearance 

		#region HasAppearance

		/// <summary>
		/// Returns true if an object has been assigned to the <see cref="Appearance"/> property.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get	{ return this.AppearanceManager.HasAppearance( 0 ); }
		}
		#endregion // HasAppearance
		
		#region ShouldSerializeAppearance

		/// <summary>
		/// Determines whether the Appearance object should be persisted.
		/// </summary>
		/// <returns>True if the appearance should be persisted.</returns>
		protected internal bool ShouldSerializeAppearance( )
		{
			return this.AppearanceManager.ShouldSerializeAppearance( 0 );
		}
		#endregion // ShouldSerializeAppearance 

		#region ResetAppearance

		/// <summary>
		/// Resets the Appearance object to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance( )
		{
			this.AppearanceManager.ResetAppearance( 0 );
		}
		#endregion // ResetAppearance 

		#endregion // Public Infrastructure

		#region Overrides

		#region AppearanceManagerPropIds

		/// <summary>
		/// Returns the base props for the appearance.
		/// </summary>
		protected override Enum[] AppearanceManagerPropIds
		{
			get 
			{
				// The position in this array is the index used with AppearanceManager, so
				// Appearance must stay at index 0.
				return new Enum[]{ TaskCellSettingsPropertyIds.Appearance };
			}
		}
		#endregion // AppearanceManagerPropIds 

        #endregion // Overrides

	}
	#endregion // TaskCellSettings class
}
