using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinGanttView
{
	#region TaskFieldSettingsBase Class
	/// <summary>
	/// The base class for settings for a task view field, including sizing and behavior properties.
	/// </summary>
	/// <seealso cref="TaskFieldSettings"/>
	/// <seealso cref="TaskColumnSettings"/>
	/// <seealso cref="TaskCellSettings"/>
	[Serializable]
	public abstract class TaskFieldSettingsBase : SubObjectBaseWithAppearanceManager
	{
		#region Intialization

		/// <summary>
		/// A key found in GridSettings.TaskFieldsDictionary maps to its built-in TaskField, and any
		/// other key becomes a Custom field that keeps the key as given. A null key throws on the
		/// ToString call before the lookup.
		/// </summary>
		internal TaskFieldSettingsBase( string key, AppearancesCollection appearances )
			: base( appearances )
		{
			this.key = key.ToString( );

			TaskField taskField;
			if ( GridSettings.TaskFieldsDictionary.TryGetValue( key, out taskField ) )
			{
				this.taskField = taskField;
			}
			else
			{
				this.taskField = TaskField.Custom;
			}
		}


		/// <summary>
		/// Built-in fields use the enum name as their key, so that key matches the one a
		/// TaskFieldsDictionary lookup would resolve to the same field.
		/// </summary>
		internal TaskFieldSettingsBase( TaskField taskField, AppearancesCollection appearances )
			: base( appearances )
		{
			this.key = taskField.ToString( );

			// Custom has no name of its own to use as a key, so callers must go through the string
			// constructor.
			if ( taskField == TaskField.Custom )
			{
				throw new InvalidEnumArgumentException( "Custom TaskFields must be constructed using a string key." );
			}
			else
			{
				this.taskField = taskField;
			}
		}

		/// <summary>
		/// Constructor for deserialization.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true )]
		protected TaskFieldSettingsBase( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// Entries are matched by name, so an unknown name is ignored and a missing one leaves
			// the field at its default.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Enabled":
						// Enabled and ReadOnly are only written when not Default (see
						// GetObjectData), so their absence here means Default.
						this.enabled = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.enabled );
						break;
					case "ReadOnly":
						this.readOnly = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.readOnly );
						break;
					case "TaskField":
						this.taskField = (TaskField)Utils.DeserializeProperty( entry, typeof( TaskField ), this.taskField );
						break;
					case "Key":
						this.key = (string)Utils.DeserializeProperty( entry, typeof( string ), this.key );
						break;
				}
			}
		}

		#endregion // Intialization

		#region Constants

		private const DefaultableBoolean DEFAULT_ENABLED = DefaultableBoolean.Default;
		private const DefaultableBoolean DEFAULT_READONLY = DefaultableBoolean.Default;

		#endregion // Constants

		#region Memebers

		private TaskField taskField;
		private DefaultableBoolean enabled;
		private DefaultableBoolean readOnly;
		private String key;

		#endregion // Members

		#region Public Properties

		#region Behavior

		/// <summary>
		/// Specifies whether the column can be enabled.
		/// </summary>
		[LocalizedDescription( "LD_TaskFieldSettingsBase_P_Enabled" )]
		[LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean Enabled
		{
			get
			{
				return this.enabled;
			}

			set
			{
				// Assigning the current value returns early, so no property change is raised.
				if ( this.enabled == value )
					return;

				// Validate value since it's a property.
				if ( false == Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException( "Enabled" );

				this.enabled = value;

				// Owners listening to SubObjectPropChanged, such as the keyed collections, pass
				// this notification up.
				this.NotifyPropChange( TaskFieldSettingsBasePropertyIds.Enabled );
			}
		}

        /// <summary>
        /// Serilizes the Enabled Property at design-time (Form designer code generation).
		/// </summary>        
		protected internal bool ShouldSerializeEnabled()
		{
			// Default is the unset state and is left out of both designer code and binary
			// serialization.
			return this.enabled != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the Enabled property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEnabled()
		{
			// Going through the property raises a change notification when the value was not
			// already Default.
			this.Enabled = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns or sets whether the task field can be edited.
		/// </summary>        
		[LocalizedDescription( "LD_TaskFieldSettingsBase_P_ReadOnly" )]
		[LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean ReadOnly
		{
			get
			{
				return this.readOnly;
			}

			set
			{
				// Same rules as Enabled: no notification on an unchanged value, and invalid values
				// throw before the store.
				if ( this.readOnly == value )
					return;

				// Validate value since it's a property.
				if ( false == Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException( "ReadOnly" );

				this.readOnly = value;

				this.NotifyPropChange( TaskFieldSettingsBasePropertyIds.ReadOnly );
			}
		}


        /// <summary>
        /// Serilizes the ReadOnly Property at design-time (Form designer code generation).
        /// </summary>        
        protected internal bool ShouldSerializeReadOnly()
        {
            // Matches ShouldSerializeEnabled, so only an explicit True or False is persisted.
            return this.readOnly != DefaultableBoolean.Default;
        }
        
        /// <summary>
		/// Resets the ReadOnly property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetReadOnly()
		{
			this.ReadOnly = DefaultableBoolean.Default;
		}
        #endregion // Behavior

        #region Behavior (Infrastructure)

        /// <summary>
        /// Returns the task field this column represents.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        [LocalizedCategory( "LC_Behavior" )]
        [LocalizedDescription( "LD_TaskFieldSettingsBase_P_TaskField" )]
		public TaskField TaskField
		{
			get
			{
				return this.taskField;
			}
		}

		#endregion // Behavior (Infrastructure)

		#region Key

		/// <summary>
		/// Returns the key for this feild.
		/// </summary>
		[LocalizedDescription( "LD_TaskFieldSettingsBase_P_Key" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public String Key
		{
			get
			{
				return this.key;
			}
		}

		#endregion // Key

		#endregion // Public Properties

		#region Base Overrides

		#region GetObjectData

		/// <summary>
		/// See SubObjectBase.GetObjectData
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true )]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

            // Optional values are written only when set, which keeps saved data small; the
            // deserialization constructor then keeps Default for any missing entry.
            if (this.ShouldSerializeEnabled())
                Utils.SerializeProperty(info, "Enabled", this.enabled);

            if (this.ShouldSerializeReadOnly())
                Utils.SerializeProperty( info, "ReadOnly", this.readOnly );

			// Infrastructure
            Utils.SerializeProperty( info, "TaskField", this.taskField );

			Utils.SerializeProperty( info, "Key", this.key );
		}

		#endregion // GetObjectData

		#region Reset

		/// <summary>
		/// See SubObjectBase.Reset
		/// </summary>
		public override void Reset()
		{
			// Reset clears Enabled and ReadOnly only; TaskField and Key identify the object and
			// stay as they are.
			base.Reset();

			// BEHAVIOR
			this.ResetEnabled();
			this.ResetReadOnly();
        }

		#endregion // Reset

        #region ShouldSerialize

        /// <summary>
        /// Returns true if any property of this object needs to be serialized.
        /// </summary>
        public override bool ShouldSerialize()
        {
            // TaskField and Key are not counted, so an object with only default settings reports
            // that nothing needs saving.
            return base.ShouldSerialize() ||
                   this.ShouldSerializeEnabled() ||
                   this.ShouldSerializeReadOnly();
        }

        #endregion //ShouldSerialize

        #endregion // Base Overrides
    }
	#endregion // TaskFieldSettingsBase Class
}
