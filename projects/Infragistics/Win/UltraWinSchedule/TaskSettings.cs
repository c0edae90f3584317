using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Contains task settings.
	/// </summary>
	[ Serializable() ]
	public class TaskSettings : SubObjectBase, ISerializable
	{
		#region Private Vars

        private DefaultableBoolean allowAddNew  = DefaultableBoolean.Default;
        private DefaultableBoolean allowDelete  = DefaultableBoolean.Default;
        private DefaultableBoolean allowEditDeadline  = DefaultableBoolean.Default;
        private DefaultableBoolean allowEditDuration  = DefaultableBoolean.Default;
		private DefaultableBoolean allowEditPercentComplete = DefaultableBoolean.Default;
        private DefaultableBoolean allowEditStartDateTime  = DefaultableBoolean.Default;
        private DefaultableBoolean enabled  = DefaultableBoolean.Default;
		private DefaultableBoolean readOnly = DefaultableBoolean.Default;

		#endregion Private Vars

		/// <summary>
		/// Constructor.
		/// </summary>
		internal TaskSettings()
		{
		}
		
		#region SerializationMethod

		/// <summary>
		/// Constructor used for deserialization of the object during Load Layout.
		/// </summary>
		protected TaskSettings( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// Entries whose names match no case below are ignored. A property with no entry keeps
			// the Default value its field was initialised with.
			foreach(SerializationEntry entry in info)
			{
				switch ( entry.Name )
				{
					case "Enabled":
                        // The current field value is passed in as the value to fall back on for
                        // this entry.
                        this.enabled = (DefaultableBoolean) Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.enabled);
						break;
					case "ReadOnly":
						this.readOnly = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.readOnly );
						break;
					case "AllowAddNew":
						this.allowAddNew = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowAddNew );
						break;
					case "AllowDelete":
						this.allowDelete = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowDelete );
						break;
					case "AllowEditDeadline":
						this.allowEditDeadline = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowEditDeadline );
						break;
					case "AllowEditDuration":
						this.allowEditDuration = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowEditDuration );
						break;
					case "AllowEditPercentComplete":
						this.allowEditPercentComplete = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowEditPercentComplete );
						break;
					case "AllowEditStartDateTime":
						this.allowEditStartDateTime = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowEditStartDateTime );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}

		}

		#endregion //SerializationMethod

		#region AllowAddNew

		/// <summary>
		/// Returns or sets property indicates whether the task owner can add new tasks.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_TaskSettings_P_AllowAddNew") ]
		public DefaultableBoolean AllowAddNew
		{
			get
			{
				return this.allowAddNew;
			}

			set
			{
				// An unchanged value returns early, so no validation runs and no change
				// notification is raised.
				if (this.allowAddNew == value)  return;

				// A cast such as (DefaultableBoolean)99 compiles but is rejected here, so only
				// declared members are stored.
				if ( !Enum.IsDefined(typeof(DefaultableBoolean), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException("AllowAddNew");

				// The field is assigned before notifying, so listeners read the new value.
				this.allowAddNew = value;

				this.NotifyPropChange( TaskSettingsPropertyIds.AllowAddNew );
			}
		}

		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
        protected internal bool ShouldSerializeAllowAddNew()
		{
			// Default is never persisted; GetObjectData writes this property only when this
			// returns true.
			return this.allowAddNew != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowAddNew()
		{
            // Reset goes through the property setter, so the owner is notified only if the value
            // was not already Default.
            this.AllowAddNew = DefaultableBoolean.Default;
		}

		#endregion AllowAddNew

		#region AllowDelete

		/// <summary>
		/// Returns or sets property indicates whether the task owner can delete tasks.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_TaskSettings_P_AllowDelete") ]
		public DefaultableBoolean AllowDelete
		{
			get
			{
				return this.allowDelete;
			}

			set
			{
				// As with AllowAddNew: an equal value returns before validation and before
				// notifying.
				if (this.allowDelete == value)  return;

				if ( !Enum.IsDefined(typeof(DefaultableBoolean), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException("AllowDelete");

				this.allowDelete = value;

				this.NotifyPropChange( TaskSettingsPropertyIds.AllowDelete );
			}
		}

		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
        protected internal bool ShouldSerializeAllowDelete()
		{
			// Default is left out of the saved layout, and the deserialization constructor
			// restores it from the field initialiser.
			return this.allowDelete != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowDelete()
		{
            this.AllowDelete = DefaultableBoolean.Default;
		}

		#endregion AllowDelete

		#region AllowEditDeadline

		/// <summary>
		/// Returns or sets property indicates whether the task owner can edit a task's deadline.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_TaskSettings_P_AllowEditDeadline") ]
		public DefaultableBoolean AllowEditDeadline
		{
			get
			{
				return this.allowEditDeadline;
			}

			set
			{
				// Same pattern as the other flags: skip if unchanged, validate, assign, then
				// notify.
				if (this.allowEditDeadline == value)  return;

				if ( !Enum.IsDefined(typeof(DefaultableBoolean), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException("AllowEditDeadline");

				this.allowEditDeadline = value;

				this.NotifyPropChange( TaskSettingsPropertyIds.AllowEditDeadline );
			}
		}

		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
        protected internal bool ShouldSerializeAllowEditDeadline()
		{
			// Only a non-Default value is written by GetObjectData.
			return this.allowEditDeadline != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowEditDeadline()
		{
            this.AllowEditDeadline = DefaultableBoolean.Default;
		}

		#endregion AllowEditDeadline

		#region AllowEditDuration

		/// <summary>
		/// Returns or sets property indicates whether the task owner can edit a task's duration.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_TaskSettings_P_AllowEditDuration") ]
		public DefaultableBoolean AllowEditDuration
		{
			get
			{
				return this.allowEditDuration;
			}

			set
			{
				// Returning early on an equal value avoids a change notification when nothing
				// changed.
				if (this.allowEditDuration == value)  return;

				if ( !Enum.IsDefined(typeof(DefaultableBoolean), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException("AllowEditDuration");

				this.allowEditDuration = value;

				this.NotifyPropChange( TaskSettingsPropertyIds.AllowEditDuration );
			}
		}

		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
        protected internal bool ShouldSerializeAllowEditDuration()
		{
			// Matches the check in GetObjectData, so designer and layout persistence agree.
			return this.allowEditDuration != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowEditDuration()
		{
            this.AllowEditDuration = DefaultableBoolean.Default;
		}

		#endregion AllowEditDuration

		#region AllowEditPercentComplete

		/// <summary>
		/// Returns or sets property indicates whether the task owner can edit a task's percent complete.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_TaskSettings_P_AllowEditPercentComplete") ]
		public DefaultableBoolean AllowEditPercentComplete
		{
			get
			{
				return this.allowEditPercentComplete;
			}

			set
			{
				// Returning early on an equal value avoids a change notification when nothing
				// changed.
				if (this.allowEditPercentComplete == value)  return;

				if ( !Enum.IsDefined(typeof(DefaultableBoolean), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException("AllowEditPercentComplete");

				this.allowEditPercentComplete = value;

				this.NotifyPropChange( TaskSettingsPropertyIds.AllowEditPercentComplete );
			}
		}

		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
        protected internal bool ShouldSerializeAllowEditPercentComplete()
		{
			// Only a non-Default value is written by GetObjectData.
			return this.allowEditPercentComplete != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowEditPercentComplete()
		{
            this.AllowEditPercentComplete = DefaultableBoolean.Default;
		}

		#endregion AllowEditPercentComplete

		#region AllowEditStartDateTime

		/// <summary>
		/// Returns or sets property indicates whether the task owner can edit a task's start date and time.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_TaskSettings_P_AllowEditStartDateTime") ]
		public DefaultableBoolean AllowEditStartDateTime
		{
			get
			{
				return this.allowEditStartDateTime;
			}

			set
			{
				// Returning early on an equal value avoids a change notification when nothing
				// changed.
				if (this.allowEditStartDateTime == value)  return;

				if ( !Enum.IsDefined(typeof(DefaultableBoolean), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException("AllowEditStartDateTime");

				this.allowEditStartDateTime = value;

				this.NotifyPropChange( TaskSettingsPropertyIds.AllowEditStartDateTime );
			}
		}

		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
        protected internal bool ShouldSerializeAllowEditStartDateTime()
		{
			// Only a non-Default value is written by GetObjectData.
			return this.allowEditStartDateTime != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowEditStartDateTime()
		{
            this.AllowEditStartDateTime = DefaultableBoolean.Default;
		}

		#endregion AllowEditStartDateTime
		
		#region Enabled

		/// <summary>
		/// Returns or sets property indicates whether the task owner is enabled.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_TaskSettings_P_Enabled") ]
		public DefaultableBoolean Enabled
		{
			get
			{
				return this.enabled;
			}

			set
			{
                // Returning early on an equal value avoids a change notification when nothing
                // changed.
                if (this.enabled == value) return;

				if ( !Enum.IsDefined(typeof(DefaultableBoolean), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException("Enabled");

				this.enabled = value;

				this.NotifyPropChange( TaskSettingsPropertyIds.Enabled );
			}
		}

		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
        protected internal bool ShouldSerializeEnabled()
		{
            // Only a non-Default value is written by GetObjectData.
            return this.enabled != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetEnabled()
		{
            this.Enabled = DefaultableBoolean.Default;
		}

		#endregion Enabled
        
		#region ReadOnly

		/// <summary>
		/// Returns or sets property indicates whether the task owner is read only.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_TaskSettings_P_ReadOnly") ]
		public DefaultableBoolean ReadOnly
		{
			get
			{
				return this.readOnly;
			}

			set
			{
				// Returning early on an equal value avoids a change notification when nothing
				// changed.
				if (this.readOnly == value)  return;

				if ( !Enum.IsDefined(typeof(DefaultableBoolean), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException("ReadOnly");

				this.readOnly = value;

				this.NotifyPropChange( TaskSettingsPropertyIds.ReadOnly );
			}
		}

		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
        protected internal bool ShouldSerializeReadOnly()
		{
			// Only a non-Default value is written by GetObjectData.
			return this.readOnly != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetReadOnly()
		{
			this.ReadOnly = DefaultableBoolean.Default;
		}

		#endregion ReadOnly

        #region ShouldSerialize 

		/// <summary>
		/// Returns true if any of the contained properties need to be serialized
		/// </summary>
		public bool ShouldSerialize() 
		{

			// A new property must be added here as well as in Reset and GetObjectData, or it will
			// be skipped when deciding whether to save.
			return	this.ShouldSerializeEnabled() ||
				    this.ShouldSerializeReadOnly() ||
				    this.ShouldSerializeAllowAddNew() ||
				    this.ShouldSerializeAllowDelete() ||
				    this.ShouldSerializeAllowEditDeadline() ||
				    this.ShouldSerializeAllowEditDuration() ||
				    this.ShouldSerializeAllowEditPercentComplete() ||
				    this.ShouldSerializeAllowEditStartDateTime() ||
				    this.ShouldSerializeTag();	
        }
        #endregion ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets all properties of the TaskSettings.
		/// </summary>
		public void Reset() 
		{
			// Each reset raises its own notification, and only for a property that was not already
			// Default, so a fully default object raises none.
			this.ResetEnabled();
			this.ResetReadOnly();
			this.ResetAllowAddNew();
			this.ResetAllowDelete();
			this.ResetAllowEditDeadline();
			this.ResetAllowEditDuration();
			this.ResetAllowEditPercentComplete();
			this.ResetAllowEditStartDateTime();
			this.ResetTag();
		}

		#endregion Reset
	
		#region ISerializable.GetObjectData

		/// <summary>
		/// Writing to SerializationInfo requires the serialization formatter permission; callers
		/// without it get a security exception.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		void ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// The names written here must match the case labels in the deserialization constructor
			// exactly, or the value is silently dropped on load.
			if ( this.ShouldSerializeEnabled() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info,"Enabled", this.enabled );

			if ( this.ShouldSerializeReadOnly() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info,"ReadOnly", this.readOnly );

			if ( this.ShouldSerializeAllowAddNew() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info,"AllowAddNew", this.allowAddNew );

			if ( this.ShouldSerializeAllowDelete() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info,"AllowDelete", this.allowDelete );

			if ( this.ShouldSerializeAllowEditDeadline() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info,"AllowEditDeadline", this.allowEditDeadline );

			if ( this.ShouldSerializeAllowEditDuration() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info,"AllowEditDuration", this.allowEditDuration );

			if ( this.ShouldSerializeAllowEditPercentComplete() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info,"AllowEditPercentComplete", this.allowEditPercentComplete );

			if ( this.ShouldSerializeAllowEditStartDateTime() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info,"AllowEditStartDateTime", this.allowEditStartDateTime );

            // The Tag is written through the base class helper and read back by DeserializeTag.
            if (this.ShouldSerializeTag())
				this.SerializeTag( info );		
		}

		#endregion ISerializable.GetObjectData

	}
}
