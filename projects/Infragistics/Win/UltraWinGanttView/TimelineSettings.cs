using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGanttView
{
    #region TimelineSettings

	/// <summary>
	/// Class containing the settings for the timeline area.
	/// </summary>
	[ Serializable() ]
	public class TimelineSettings : Infragistics.Shared.SubObjectBase, ISerializable
	{
		#region Private Constants

		/// <summary>
		/// The value used both to initialise the field and to decide whether it is persisted;
		/// changing it changes what older layouts load as.
		/// </summary>
		internal const Infragistics.Win.UltraWinSchedule.BarDragActions		DEFAULT_ALLOWEDDRAGACTIONS = Infragistics.Win.UltraWinSchedule.BarDragActions.Default;

		#endregion Private Constants

		#region Private Vars

		private Infragistics.Win.UltraWinSchedule.BarDragActions		allowedDragActions = TimelineSettings.DEFAULT_ALLOWEDDRAGACTIONS;
        private Infragistics.Win.UltraWinSchedule.TaskUI.BarSettings    barSettings;
        private Infragistics.Win.UltraWinSchedule.TaskUI.BarSettingsMilestone barSettingsMilestone;
        private Infragistics.Win.UltraWinSchedule.TaskUI.BarSettings    barSettingsSummary;

        #endregion Private Vars

        #region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		internal TimelineSettings()
		{
		}
		#endregion Constructor

		#region SerializationMethod

		/// <summary>
		/// Constructor used for deserialization of the object during Load Layout.
		/// </summary>
		protected TimelineSettings( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// Unknown entry names are ignored. Bar settings with no entry stay null and are
			// created lazily by their getters.
			foreach(SerializationEntry entry in info)
			{
				switch ( entry.Name )
				{
					case "AllowedDragActions":
						this.allowedDragActions = (Infragistics.Win.UltraWinSchedule.BarDragActions)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(Infragistics.Win.UltraWinSchedule.BarDragActions), this.allowedDragActions );
						break;
					case "BarSettings":
						// The stored bar settings object is taken from the layout entry, with the
						// current field as fallback.
						this.barSettings = (Infragistics.Win.UltraWinSchedule.TaskUI.BarSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(Infragistics.Win.UltraWinSchedule.TaskUI.BarSettings), this.barSettings );
						if ( null != this.barSettings )
							this.barSettings.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
						break;
					case "BarSettingsMilestone":
						this.barSettingsMilestone = (Infragistics.Win.UltraWinSchedule.TaskUI.BarSettingsMilestone)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(Infragistics.Win.UltraWinSchedule.TaskUI.BarSettingsMilestone), this.barSettingsMilestone );
						if ( null != this.barSettingsMilestone )
							this.barSettingsMilestone.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
						break;
					case "BarSettingsSummary":
						this.barSettingsSummary = (Infragistics.Win.UltraWinSchedule.TaskUI.BarSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(Infragistics.Win.UltraWinSchedule.TaskUI.BarSettings), this.barSettingsSummary );
						if ( null != this.barSettingsSummary )
							this.barSettingsSummary.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
				
			}

		}

		#endregion //SerializationMethod

		#region Properties

		#region AllowedDragActions

		/// <summary>
		/// Returns or sets a bitmask of the allowed drag operations.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_TimelineSettings_P_AllowedDragActions") ]
		public Infragistics.Win.UltraWinSchedule.BarDragActions AllowedDragActions
		{
			get
			{
				return this.allowedDragActions;
			}
			set
			{
				if ( this.allowedDragActions == value)
					return;

				// This is a range check rather than Enum.IsDefined, so combinations of flags pass.
				// For example 3 is accepted and 16 throws.
				if ( (int) value  < -1 || (int) value > 15 )
					throw new System.ComponentModel.InvalidEnumArgumentException( "AllowedDragActions" );
				
				// The field is assigned before notifying, so listeners see the new mask.
				this.allowedDragActions = value;

				this.NotifyPropChange( Infragistics.Win.UltraWinSchedule.TimelineSettingsPropertyIds.AllowedDragActions );
			}
		}

		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
        protected internal bool ShouldSerializeAllowedDragActions()
		{
			// Only a value different from DEFAULT_ALLOWEDDRAGACTIONS is saved.
			return this.allowedDragActions != TimelineSettings.DEFAULT_ALLOWEDDRAGACTIONS;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowedDragActions()
		{
			this.AllowedDragActions = TimelineSettings.DEFAULT_ALLOWEDDRAGACTIONS;
		}

		#endregion AllowedDragActions

        #region BarSettings

        /// <summary>
        /// Returns the <see cref="BarSettings"/> object.
        /// </summary>
		[ LocalizedCategory("LC_Behavior") ] 
        [ LocalizedDescription("LD_TimelineSettings_P_BarSettings") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
        public Infragistics.Win.UltraWinSchedule.TaskUI.BarSettings BarSettings
        {
            get 
            { 
                // Created on first access and hooked to this owner, so its changes are forwarded
                // through OnSubObjectPropChanged.
                if ( null == this.barSettings )
				{
                    this.barSettings = new Infragistics.Win.UltraWinSchedule.TaskUI.BarSettings();
					this.barSettings.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

                return this.barSettings; 
            }
        }

        /// <summary>
        /// Indicates whether the object should be persisted.
        /// </summary>
        protected internal bool ShouldSerializeBarSettings() 
        { 
            // The field is tested for null instead of using the getter, so checking for
            // persistence never creates the object.
            return null != this.barSettings && 
                   this.barSettings.ShouldSerialize(); 
        }

        /// <summary>
        /// Resets the object to empty.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetBarSettings()
        {			
            // Nothing is created on reset. A null object already counts as default.
            if ( null != this.barSettings )
                this.barSettings.Reset();
        }

        #endregion BarSettings

        #region BarSettingsMilestone

        /// <summary>
        /// Returns the <see cref="BarSettingsMilestone"/> object.
        /// </summary>
		[ LocalizedCategory("LC_Behavior") ] 
        [ LocalizedDescription("LD_TimelineSettings_P_BarSettingsMilestone") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
        public Infragistics.Win.UltraWinSchedule.TaskUI.BarSettingsMilestone BarSettingsMilestone
        {
            get 
            { 
                // Created on first access and hooked to this owner, so its changes are forwarded
                // through OnSubObjectPropChanged.
                if ( null == this.barSettingsMilestone )
				{
                    this.barSettingsMilestone = new Infragistics.Win.UltraWinSchedule.TaskUI.BarSettingsMilestone();
					this.barSettingsMilestone.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

                return this.barSettingsMilestone; 
            }
        }

        /// <summary>
        /// Indicates whether the object should be persisted.
        /// </summary>
        protected internal bool ShouldSerializeBarSettingsMilestone() 
        { 
            // The field is checked for null directly so that persistence checks don't allocate.
            return null != this.barSettingsMilestone && 
                   this.barSettingsMilestone.ShouldSerialize(); 
        }

        /// <summary>
        /// Resets the object to empty.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetBarSettingsMilestone()
        {			
            // A null object is left null, since it is already in its default state.
            if ( null != this.barSettingsMilestone )
                this.barSettingsMilestone.Reset();
        }

        #endregion BarSettingsMilestone
        
        #region BarSettingsSummary

        /// <summary>
        /// Returns the <see cref="BarSettingsSummary"/> object.
        /// </summary>
		[ LocalizedCategory("LC_Behavior") ] 
        [ LocalizedDescription("LD_TimelineSettings_P_BarSettingsSummary") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
        public virtual Infragistics.Win.UltraWinSchedule.TaskUI.BarSettings BarSettingsSummary
        {
            get 
            { 
                // Created on first access and hooked to this owner. The getter is virtual, so a
                // derived class may supply another instance.
                if ( null == this.barSettingsSummary )
				{
                    this.barSettingsSummary = new Infragistics.Win.UltraWinSchedule.TaskUI.BarSettings();
					this.barSettingsSummary.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

                return this.barSettingsSummary; 
            }
        }

        /// <summary>
        /// Indicates whether the object should be persisted.
        /// </summary>
        protected internal bool ShouldSerializeBarSettingsSummary() 
        { 
            // The field is checked for null directly so that persistence checks don't allocate.
            return null != this.barSettingsSummary && 
                   this.barSettingsSummary.ShouldSerialize(); 
        }

        /// <summary>
        /// Resets the object to empty.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetBarSettingsSummary()
        {			
            // A null object is left null, since it is already in its default state.
            if ( null != this.barSettingsSummary )
                this.barSettingsSummary.Reset();
        }

        #endregion BarSettingsSummary
        
        #endregion Properties

		#region Public Methods

		#region ShouldSerialize

		/// <summary>
		/// Indicates if any property needs to be serialized.
		/// </summary>
		public virtual bool ShouldSerialize()
		{
			// A new property must be added here, in Reset and in GetObjectData, or it is skipped
			// when deciding whether to save.
			return  this.ShouldSerializeAllowedDragActions() 
				 || this.ShouldSerializeBarSettings()
                 || this.ShouldSerializeBarSettingsMilestone()
                 || this.ShouldSerializeBarSettingsSummary()
				 || this.ShouldSerializeTag();
		}
		#endregion ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets the properties of the object.
		/// </summary>
		public virtual void Reset()
		{
			// Each reset notifies only when something actually changes. The child objects are
			// reset in place rather than replaced, so their event hookups are kept.
			this.ResetAllowedDragActions();

            this.ResetBarSettings();
            this.ResetBarSettingsMilestone();
            this.ResetBarSettingsSummary();	
			
			this.ResetTag();
		}
		#endregion Reset
	
		#endregion Public Methods

		#region Base class overrides

		#region OnSubObjectPropChanged

		/// <summary>
		/// If overridden allows derived classes to do additional processing when a sub object notifies its owner that one of its properties has changed.
		/// </summary>
		/// <param name="propChange">Object identifying what property changed</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
            // The source is matched by reference to the current field, so each child's changes are
            // reported under its own property id. A change from any other source is not forwarded.
            if (propChange.Source == this.barSettings)
                this.NotifyPropChange(Infragistics.Win.UltraWinSchedule.TimelineSettingsPropertyIds.BarSettings, propChange);
            else if (propChange.Source == this.barSettingsMilestone)
                this.NotifyPropChange(Infragistics.Win.UltraWinSchedule.TimelineSettingsPropertyIds.BarSettingsMilestone, propChange);
            else if (propChange.Source == this.barSettingsSummary)
                this.NotifyPropChange(Infragistics.Win.UltraWinSchedule.TimelineSettingsPropertyIds.BarSettingsSummary, propChange);
		}
		#endregion OnSubObjectPropChanged


        #endregion Base class overrides

		#region ISerializable.GetObjectData

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		void ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// The entry names must match the case labels in the deserialization constructor.
			if ( this.ShouldSerializeAllowedDragActions()  )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info,"AllowedDragActions", this.allowedDragActions );

            // Child objects are written only when they exist and hold non-default values.
            if (this.ShouldSerializeBarSettings())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "BarSettings", this.barSettings);

            if (this.ShouldSerializeBarSettingsMilestone())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "BarSettingsMilestone", this.barSettingsMilestone);

            if (this.ShouldSerializeBarSettingsSummary())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "BarSettingsSummary", this.barSettingsSummary);

			if ( this.ShouldSerializeTag() )
				this.SerializeTag( info );
		}

		#endregion ISerializable.GetObjectData
	}
	#endregion TimelineSettings

    #region TaskGridSettings

    /// <summary>
    /// Contains settings for the task grid elements, e.g. row cell appearance.
    /// </summary>
    [Serializable]
    public class TaskGridSettings : SubObjectBaseWithAppearanceManager, ISerializable
    {
        #region Private Vars

        /// <summary>
        /// Created lazily by the CellSettings getter, so it stays null until first used.
        /// </summary>
        private TaskCellSettingsCollection cellSettings;

        #endregion //Private Vars

        #region Constructor

        /// <summary>
        /// The appearances collection is passed to the base class, and the cell settings created
        /// later use it too.
        /// </summary>
        internal TaskGridSettings(AppearancesCollection appearances) : base(appearances) { }

		#endregion Constructor

		#region SerializationMethod

		/// <summary>
		/// Constructor used for deserialization of the object during Load Layout.
		/// </summary>
		protected TaskGridSettings( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
            : base(info, context) { }

		#endregion //SerializationMethod

		#region Properties

        #region RowAppearance

		/// <summary>
		/// Provides access to the Appearance object that controls how the task grid elements are displayed.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_TaskGridSettings_P_RowAppearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public Infragistics.Win.AppearanceBase RowAppearance
		{
			get
			{
				// Slot 0 is the position of RowAppearance in AppearanceManagerPropIds. The index
				// and the array order must stay in step.
				return this.AppearanceManager.GetAppearance( 0 );
			}

			set
			{					
				this.AppearanceManager.SetAppearance( 0, value);
			}
		}

		/// <summary>
		/// Indicates if the appearance object has been allocated
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable(false) ]
		public bool HasRowAppearance
		{
			get
			{
				// Tells whether an appearance was allocated without creating one, which reading
				// RowAppearance might do.
				return this.AppearanceManager.HasAppearance( 0 );
			}
		}
		
		/// <summary>
		/// Indicates whether a property should be persisted because it's value is different from its default.
		/// </summary>
        protected internal bool ShouldSerializeRowAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( 0 );
		}

		/// <summary>
		/// Used during design time to reset the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetRowAppearance()
		{
			this.AppearanceManager.ResetAppearance( 0 );
		}

        #endregion RowAppearance

        #region CellSettings

        /// <summary>
        /// Returns the <see cref="TaskCellSettingsCollection"/> object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TaskCellSettingsCollection CellSettings 
        {
            get
            {
                //lazy instanciation
                if (this.cellSettings == null)
                {
                    // The cell settings share this object's appearances collection, and changes
                    // are forwarded to this owner.
                    this.cellSettings = new TaskCellSettingsCollection(this.appearances);
                    this.cellSettings.SubObjectPropChanged += SubObjectPropChangeHandler;
                }

                return this.cellSettings;
            }
        }

        /// <summary>
        /// Indicates whether the object should be persisted.
        /// </summary>
        protected internal bool ShouldSerializeCellSettings()
        {
            // The field is checked for null instead of using the getter, so no collection is
            // created just to check.
            return (this.cellSettings != null && this.cellSettings.ShouldSerialize());
        } 
 
        /// <summary>
        /// Resets the object to empty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCellSettings()
        {
            // A collection that was never created is left null, since it is already empty.
            if (this.cellSettings != null)
                this.cellSettings.Reset();
        }            
        #endregion CellSettings

		#endregion Properties

        #region AppearanceManagerPropIds

        /// <summary>
        /// Gets the array of property ids which should use the AppearanceManager.
        /// </summary>
        protected override Enum[] AppearanceManagerPropIds
        {

            get
            {
                // Each entry's position is the index used with AppearanceManager. RowAppearance
                // must stay first to match slot 0.
                return new Enum[] { Infragistics.Win.UltraWinSchedule.TaskGridSettingsPropertyIds.RowAppearance };
            }
        }
        #endregion //AppearanceManagerPropIds
        
        #region Reset

        /// <summary>
		/// Resets all properties of the TaskGridSettings.
		/// </summary>
		public override void Reset ()
		{
			// The base class resets the managed appearances and the Tag. The cell settings are
			// reset separately because the base class does not know about them.
			base.Reset();			
            this.ResetCellSettings();
		}

		#endregion Reset

        #region ShouldSerialize

		/// <summary>
		/// Indicates whether any properties require serialization.
		/// </summary>
		public override bool ShouldSerialize()
		{
			// True if either the appearance-managed properties or the cell settings hold values
			// that need saving.
			return base.ShouldSerialize () || this.ShouldSerializeCellSettings(); 
        }
		#endregion ShouldSerialize

        #region OnSubObjectPropChanged

        /// <summary>
        /// If overridden allows derived classes to do additional processing when a sub object notifies its owner that one of its properties has changed.
        /// </summary>
        /// <param name="propChange">Object identifying what property changed</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Cell settings changes are reported under the CellSettings id.
            if (propChange.Source is TaskCellSettingsCollection)
            {
                this.NotifyPropChange(Infragistics.Win.UltraWinSchedule.TaskGridSettingsPropertyIds.CellSettings, propChange);
            }

			// The base handler still runs for every change, including cell settings ones, so its
			// own appearance handling is kept.
			base.OnSubObjectPropChanged(propChange);
        }
        #endregion OnSubObjectPropChanged

        #region HasAppearances

        internal bool HasAppearances
        {
            get
            {
                // Reports whether an appearances collection was supplied, for example false after
                // deserialization until SetAppearances is called.
                return this.appearances != null;
            }
        }

        internal void SetAppearances ( Infragistics.Win.AppearancesCollection value )
        {
            // This attaches a collection to the appearance manager for an object that was built
            // without one, such as one loaded from a layout.
            this.AppearanceManager.Appearances = value;
        }

        #endregion //HasAppearances
    }

    #endregion //TaskGridSettings
}
