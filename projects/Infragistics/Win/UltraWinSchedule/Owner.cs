using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// An object that represents a single owner of calendar objects (appointments, notes)
    /// </summary>
    [Serializable]
    public sealed class Owner : Infragistics.Shared.KeyedSubObjectBase, ISerializable, IDataBoundItem, IDeserializationCallback
    {
        #region Unassigned Owner Constants

        // key reserved for the special unassigned owner
        internal const string UnassignedOwnerKey = "{unassigned_owner}";

        #endregion //Unassigned Owner Constants

        #region Private Members

        private DefaultableBoolean appointmentActionsEnabled;
        private UltraCalendarInfo calendarInfo;
        private AppearanceHolder headerAppearanceHolder;
        private AppearanceHolder nonWorkingHourTimeSlotAppearanceHolder;
        private AppearanceHolder selectedTimeSlotAppearanceHolder;
        private AppearanceHolder workingHourTimeSlotAppearanceHolder;
        private AppearanceHolder dayAppearanceHolder;
        private AppearanceHolder alternateMonthDayAppearanceHolder;
        private object bindingListObject;
        private string name;
        private string emailAddress;
        private int index;
        private bool locked;
        private bool isUnassigned;

        private bool usedAllProperties;

        private DayOfWeekSettingsCollection dayOfWeekSettings;
        private Outlook2007ColorScheme outlook2007ColorScheme;
        private OwnerDateSettingsCollection dateSettings;
        private OwnerRecurringDateSettingsCollection recurringDateSettings;
        private int bindingListIndex = -1;
        private bool visible = true;

        private OwnerBindablePropIds bindingDirtyProps = OwnerBindablePropIds.All;

        #endregion Private Members

        /// <summary>
        /// Creates an owner with the specified key. The special unassigned owner is created by passing the reserved key.
        /// </summary>
        /// <param name="key">The unique key for this owner instance</param>
        internal Owner(string key)
            : base(key)
        {
            this.isUnassigned = key == UnassignedOwnerKey;
        }

        /// <summary>
        /// Used for construcing an owner from the binding list.
        /// </summary>
        internal Owner(UltraCalendarInfo owningCalendarInfo, int listIndex, object listObject)
            : base("TMP_KEY")
        {
            this.calendarInfo = owningCalendarInfo;
            this.bindingListIndex = listIndex;
            this.bindingListObject = listObject;
        }


        #region Serialization Support

			#region Constructor (private)

		private Owner(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator enumerator = info.GetEnumerator(); 
			SerializationEntry entry;
			while(enumerator.MoveNext())
			{
				entry = enumerator.Current;

				switch(entry.Name)
				{
					case "AlternateMonthDayAppearance":
						this.alternateMonthDayAppearanceHolder = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.alternateMonthDayAppearanceHolder) as AppearanceHolder;
						break;
					case "HeaderAppearance":
						this.headerAppearanceHolder = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.headerAppearanceHolder) as AppearanceHolder;
						break;
					case "AppointmentActionsEnabled":
						this.appointmentActionsEnabled = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.appointmentActionsEnabled);
						break;
					case "EmailAddress":
						this.emailAddress = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), null) as string;
						break;
					case "Key":
						this.Key = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), null) as string;
						break;
					case "Locked":
						this.locked = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.locked); 
						break;
					case "DayAppearance":
						this.dayAppearanceHolder = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.dayAppearanceHolder) as AppearanceHolder;
						break;
					case "Name":
						this.name = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), null) as string;
						break;
					case "NonWorkingHourTimeSlotAppearance":
						this.nonWorkingHourTimeSlotAppearanceHolder = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.nonWorkingHourTimeSlotAppearanceHolder) as AppearanceHolder;
						break;
					case "SelectedTimeSlotAppearance":
						this.selectedTimeSlotAppearanceHolder = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.selectedTimeSlotAppearanceHolder) as AppearanceHolder;
						break;
					case "Tag":
						this.DeserializeTag(entry);
						break;
					case "Visible":
						this.visible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.visible); 
						break;
					case "WorkingHourTimeSlotAppearance":
						this.workingHourTimeSlotAppearanceHolder = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.workingHourTimeSlotAppearanceHolder) as AppearanceHolder;
						break;

					case "DayOfWeekSettings":
						this.dayOfWeekSettings = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DayOfWeekSettingsCollection), this.dayOfWeekSettings) as DayOfWeekSettingsCollection;
						break;

					case "DateSettings":
						this.dateSettings = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(OwnerDateSettingsCollection), this.dateSettings) as OwnerDateSettingsCollection;
						break;

					case "RecurringDateSettings":
						this.recurringDateSettings = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(OwnerRecurringDateSettingsCollection), this.recurringDateSettings) as OwnerRecurringDateSettingsCollection;
						break;
				}
			}
		}

			#endregion //Constructor (private)

		#region GetObjectData

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if (this.ShouldSerializeAlternateMonthDayAppearance())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "AlternateMonthDayAppearance", this.alternateMonthDayAppearanceHolder);

			if (DefaultableBoolean.Default != this.appointmentActionsEnabled) 
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AppointmentActionsEnabled", this.appointmentActionsEnabled );

			if (this.ShouldSerializeHeaderAppearance())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "HeaderAppearance", this.headerAppearanceHolder);

			if ( null != this.emailAddress && this.emailAddress.Length > 0 )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "EmailAddress", this.emailAddress );

			if ( false == this.IsUnassigned )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Key", this.Key );

			if ( this.locked )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Locked", this.locked );

			if (this.ShouldSerializeDayAppearance())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "DayAppearance", this.dayAppearanceHolder);

			if ( this.ShouldSerializeName() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Name", this.name );

			if (this.ShouldSerializeNonWorkingHourTimeSlotAppearance())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "NonWorkingHourTimeSlotAppearance", this.nonWorkingHourTimeSlotAppearanceHolder);

			if (this.ShouldSerializeSelectedTimeSlotAppearance())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "SelectedTimeSlotAppearance", this.selectedTimeSlotAppearanceHolder);

			if ( false == this.visible ) 
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Visible", this.visible );

			if (this.ShouldSerializeWorkingHourTimeSlotAppearance())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "WorkingHourTimeSlotAppearance", this.workingHourTimeSlotAppearanceHolder);

			if (this.ShouldSerializeDayOfWeekSettings())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "DayOfWeekSettings", this.dayOfWeekSettings);

			if (this.ShouldSerializeDateSettings())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "DateSettings", this.dateSettings);

			if (this.ShouldSerializeRecurringDateSettings())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "RecurringDateSettings", this.recurringDateSettings);

			this.SerializeTag( info );
		}
		#endregion //GetObjectData

		#region OnDeserialization

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// We need to hook up the sub objects again after deserialization.
			this.HookSubObjectPropChanged(true);
		}

		#endregion // OnDeserialization

        #endregion Serialization Support

        #region Key Property
		
		/// <summary>
		/// Determines the key used to identify the owner.
		/// </summary>
		public override string Key
		{
			get { return base.Key; }
			set 
			{
                if ( base.Key != value )
                    this.SetKeyHelper(value, true);
			}
		}

        // The bound key can only be dirtied thru a change in the owner's collection. Since someone can
        // give a new value to the bound owners we don't want to keep overwriting those key values with
        // the key defined on the owner itself.
        //
        internal void SetKeyHelper(string value, bool updateDataSource)
        {
            if ( this.IsUnassigned )
                throw new System.NotSupportedException("Can't change the key of the special unassigned owner.");

            if (value == Owner.UnassignedOwnerKey)
                throw new System.NotSupportedException("This key value is reserved for the special unassigned owner.");

            base.Key = value;

            if (updateDataSource)
                this.BoundPropertySet(OwnersDataBindingPropertyId.KeyMember, value, OwnerBindablePropIds.Key);
        }
		#endregion //Key

        #region Base Class Overrides

        #region OnSubObjectPropChanged

		/// <summary>
		/// Invoked when a subobject's property has changed. Having this override allows any object of type SubObjecPropChangeEventArgs
		/// to call RaisePropertyChangedEvent in order to fire the SubObjectPropChanged event for parent objects that have registered to listen
		/// for this event manually.
		/// </summary>
		/// <param name="propChange">A class deriving from PropChangeEventArgs that contains information about which object the 
		/// event originated from and what property was changed.</param> 
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
            if (this.HasAlternateMonthDayAppearance && propChange.Source == this.alternateMonthDayAppearanceHolder.RootAppearance)
                this.NotifyPropChange(PropertyIds.AlternateMonthDayAppearance, propChange);
            else if (this.HasHeaderAppearance && propChange.Source == this.headerAppearanceHolder.RootAppearance)
                this.NotifyPropChange(PropertyIds.Appearance, propChange);
            else if (this.HasDayAppearance && propChange.Source == this.dayAppearanceHolder.RootAppearance)
                this.NotifyPropChange(PropertyIds.DayAppearance, propChange);
            else if (this.HasNonWorkingHourTimeSlotAppearance && propChange.Source == this.nonWorkingHourTimeSlotAppearanceHolder.RootAppearance)
                this.NotifyPropChange(PropertyIds.NonWorkingHourTimeSlotAppearance, propChange);
            else if (this.HasSelectedTimeSlotAppearance && propChange.Source == this.selectedTimeSlotAppearanceHolder.RootAppearance)
                this.NotifyPropChange(PropertyIds.SelectedTimeSlotAppearance, propChange);
            else if (this.HasWorkingHourTimeSlotAppearance && propChange.Source == this.workingHourTimeSlotAppearanceHolder.RootAppearance)
                this.NotifyPropChange(PropertyIds.WorkingHourTimeSlotAppearance, propChange);
			else if ( propChange.Source == this.dayOfWeekSettings )
				this.NotifyPropChange( PropertyIds.DayOfWeekSettings, propChange );
			else if ( propChange.Source == this.dateSettings )
				this.NotifyPropChange( PropertyIds.DateSettings, propChange );
			else if ( propChange.Source == this.recurringDateSettings )
				this.NotifyPropChange( PropertyIds.RecurringDateSettings, propChange );
		}

		#endregion //OnSubObjectPropChanged	

        #region OnRemovedFromCollection

		/// <summary>
		/// Overriden. Invoked when this object has been removed from its primary collection.
		/// </summary>
        /// <param name="primaryCollection">The owning collection.</param>
        protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase primaryCollection)
		{
            base.OnRemovedFromCollection(primaryCollection);

            // if we are not already being disposed..
			if ( !this.Disposed )
                this.Dispose();	

            this.calendarInfo = null;
		}
		#endregion //OnRemovedFromCollection
		
	
		#endregion //Base Class Overrides	

        #region Properties - Public Instance

		#region HeaderAppearance

		/// <summary>
		/// Returns or sets the object that controls the appearance of owner specific areas of the calendar
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HeaderAppearance
		{
			get 
			{
                if (null == this.headerAppearanceHolder)
                {
                    this.headerAppearanceHolder = new AppearanceHolder();
                    this.headerAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (null != this.calendarInfo)
                    this.headerAppearanceHolder.Collection = this.calendarInfo.Appearances;

                return this.headerAppearanceHolder.Appearance; 
			}
			set 
			{
                if (null == this.headerAppearanceHolder || !this.headerAppearanceHolder.HasAppearance || value != this.headerAppearanceHolder.Appearance)
                {
                    if (null == this.headerAppearanceHolder)
                    {
                        this.headerAppearanceHolder = new AppearanceHolder();
                        this.headerAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    }

                    if (null != this.calendarInfo)
                        this.headerAppearanceHolder.Collection = this.calendarInfo.Appearances;

                    this.headerAppearanceHolder.Appearance = value;

                    this.NotifyPropChange(PropertyIds.Appearance);
                }
			}
		}

		/// <summary>
		/// Returns true if this object has an appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this object does not have an appearance, it is safe to access the <see cref="HeaderAppearance"/> property,
		/// which will implicitly create an appearance for this object.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderAppearance
		{
			get { return null != this.headerAppearanceHolder && this.headerAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Determines whether the appearance property should be persisted
		/// </summary>
        private bool ShouldSerializeHeaderAppearance()
        {
            return this.HasHeaderAppearance && this.headerAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="HeaderAppearance"/> to its default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderAppearance()
		{
            if (this.HasHeaderAppearance)
            {
                this.headerAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.Appearance);
            }
		}

		#endregion //HeaderAppearance

        #region AppointmentActionsEnabled

		/// <summary>
		/// Indicates whether appointments belonging to this owner can participate in actions when the Delete, Copy or Paste key accelerators are in use.
		/// </summary>
		[LocalizedDescription("LD_Owner_P_AppointmentActionsEnabled")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean AppointmentActionsEnabled
		{
			get { return this.appointmentActionsEnabled; }
			set
			{
				if ( value != this.appointmentActionsEnabled )
				{
					if( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new System.ArgumentException( );

					this.appointmentActionsEnabled = value;
					this.NotifyPropChange( PropertyIds.AppointmentActionsEnabled );
				}
			}
		}

		/// <summary>
		/// Returns the resolved value of the <see cref="AppointmentActionsEnabled"/> property. This value indicates whether appointments belonging to this owner can participate in actions when the Delete, Copy or Paste key accelerators are in use.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AppointmentActionsEnabledResolved
		{
			get
			{
				switch ( this.appointmentActionsEnabled )
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
					default:
						return this.calendarInfo == null || this.calendarInfo.AppointmentActionsEnabled;
				}

			}
		}

        #endregion //AppointmentActionsEnabled

        #region BindingListIndex

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int BindingListIndex
		{
			get { return this.bindingListIndex; }
		}
        #endregion //BindingListIndex

        #region BindingListObject

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object BindingListObject
		{
			get { return this.bindingListObject; }
		}
        #endregion //BindingListObject

        #region CalendarInfo

        /// <summary>
        /// A reference to the underlying <see cref="UltraCalendarInfo"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraCalendarInfo CalendarInfo
        {
            get { return this.calendarInfo; }
        }

        #endregion //CalendarInfo

        #region EmailAddress

		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Owner_P_EmailAddress")]
		public string EmailAddress
		{
            get
            {
                object boundValue = null;
                if (this.IsBoundPropertyValueDirty(OwnerBindablePropIds.EmailAddress)
                    && this.BoundPropertyGet(OwnersDataBindingPropertyId.EmailAddressMember, typeof(string), out boundValue, true))
                {
                    this.UndirtyBoundPropertyValue(OwnerBindablePropIds.EmailAddress);
                    this.emailAddress = (string)boundValue;
                }

                return this.emailAddress == null ? String.Empty : this.emailAddress;
            }
            set
            {
                if (value != this.emailAddress)
                {
                    this.emailAddress = value;
                    this.BoundPropertySet(OwnersDataBindingPropertyId.EmailAddressMember, value, OwnerBindablePropIds.EmailAddress);
                    this.NotifyPropChange(PropertyIds.EmailAddress);
                }
            }
		}

        #endregion //EmailAddress

        #region Index

		/// <summary>
        /// Index of the owner in the <see cref="UltraCalendarInfo.Owners"/> collection.
		/// </summary>
        /// <seealso cref="UltraCalendarInfo.Owners"/>
		/// <remarks>
		/// <p class="body">Setting the index of an owner move the owner at the specified index to the new 
		/// index.</p>
		/// <p class="body">The Index property gets the position that this owner item was created in the collection. If the 
		/// owners are rearranged, this property will return the new index of the owners.</p>
		/// </remarks>		
		[Browsable( false ),
		 DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int Index
		{
			get 
            {
                // If this.index is valid and the owner is still at that index in the collection, we don't need to find the index again
                if ( 0 <= this.index )
                {
                    try 
                    {
                        if ( this.calendarInfo == null || this.calendarInfo.Owners[this.index] == this )
                            return this.index;
                    }
                    catch ( Exception ) 
                    {
                    }
                }

                // Get the index out of the collection, otherwise the property could be out of sync.
				if ( null == this.calendarInfo )
					return -1;

                this.index = this.calendarInfo.Owners.IndexOf( this );
                return this.index;
            }
			set 
            {
                if ( value != this.Index )
                {
					if ( null != this.calendarInfo ) 
						this.calendarInfo.Owners.SetOwnerIndex( this, value );

                    // The owner may not be in the collection yet (e.g. when loading), in which
                    // case this value is used when it does get added.
                    this.index = value;

                    this.NotifyPropChange( PropertyIds.Index );
                }
            }
		}

        #endregion //Index			

        #region IsUnassigned

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsUnassigned
		{
			get { return this.isUnassigned; }
		}
        #endregion //IsUnassigned		

        #region Locked
	
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Owner_P_Locked")]
		[DefaultValue(false)]
		public bool Locked
		{
			get { return this.locked; }
			set
			{
				if ( value != this.locked )
				{
					this.locked = value;
					this.NotifyPropChange( PropertyIds.Locked );
				}
			}
		}

		#endregion //Locked

        #region Name		

		[LocalizedDescription("LD_Owner_P_Name")]
		[LocalizedCategory("LC_Appearance")]
		public string Name
		{
            get
            {
                object boundValue = null;
                if (this.IsBoundPropertyValueDirty(OwnerBindablePropIds.Name)
                    && this.BoundPropertyGet(OwnersDataBindingPropertyId.NameMember, typeof(string), out boundValue, true))
                {
                    this.UndirtyBoundPropertyValue(OwnerBindablePropIds.Name);
                    this.name = (string)boundValue;
                }

                return this.name == null ? String.Empty : this.name;
            }
            set
            {
                if (value != this.name)
                {
                    this.name = value;
                    this.BoundPropertySet(OwnersDataBindingPropertyId.NameMember, value, OwnerBindablePropIds.Name);

                    this.NotifyPropChange(PropertyIds.Name);
                }
            }
		}
		internal string NameResolved
		{
			get { return this.ToString(); }
		}

		private bool ShouldSerializeName()
		{
			if ( this.IsUnassigned )
				return this.Name != SR.GetString( "UnassignedOwner_DefaultName" ); 

			return this.Name.Length > 0;
		}

        /// <summary>
        /// Resets the value of the <see cref="Name"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetName()
		{
			// Let code determine the default name based on the class value.
			// This way if in the future we change the default name, existing
			// owners will also change.
			//
			if ( this.IsUnassigned )
				this.Name = SR.GetString( "UnassignedOwner_DefaultName" ); 
			else
				this.Name =  String.Empty;
		}

        #endregion //Name

        #region NonWorkingHourTimeSlotAppearance

		/// <summary>
		/// Returns or sets the object which controls the appearance of non-working hour areas of the calendar.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase NonWorkingHourTimeSlotAppearance
		{
			get 
			{
                if (null == this.nonWorkingHourTimeSlotAppearanceHolder)
                {
                    this.nonWorkingHourTimeSlotAppearanceHolder = new AppearanceHolder();
                    this.nonWorkingHourTimeSlotAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (null != this.calendarInfo)
                    this.nonWorkingHourTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;

                return this.nonWorkingHourTimeSlotAppearanceHolder.Appearance;
			}
			set 
			{
				if (null == this.nonWorkingHourTimeSlotAppearanceHolder || !this.nonWorkingHourTimeSlotAppearanceHolder.HasAppearance || value != this.nonWorkingHourTimeSlotAppearanceHolder.Appearance)
                {
					if (null == this.nonWorkingHourTimeSlotAppearanceHolder)
                    {
						this.nonWorkingHourTimeSlotAppearanceHolder = new AppearanceHolder();
                        this.nonWorkingHourTimeSlotAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    }

                    if (null != this.calendarInfo)
                        this.nonWorkingHourTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;

					this.nonWorkingHourTimeSlotAppearanceHolder.Appearance = value;

                    this.NotifyPropChange(PropertyIds.NonWorkingHourTimeSlotAppearance);
				}
			}
		}

        /// <summary>
		/// Returns true if this object has an appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this object does not have an appearance, it is safe to access the <see cref="NonWorkingHourTimeSlotAppearance"/> property,
		/// which will implicitly create an appearance for this object.</p>
		/// </remarks>
		[ Browsable(false),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasNonWorkingHourTimeSlotAppearance
		{
			get { return null != this.nonWorkingHourTimeSlotAppearanceHolder && this.nonWorkingHourTimeSlotAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Determines whether the appearance property should be persisted
		/// </summary>
        private bool ShouldSerializeNonWorkingHourTimeSlotAppearance()
        {
            return this.HasNonWorkingHourTimeSlotAppearance && this.nonWorkingHourTimeSlotAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="NonWorkingHourTimeSlotAppearance"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNonWorkingHourTimeSlotAppearance()
		{
			if (this.HasNonWorkingHourTimeSlotAppearance)
            {
				this.nonWorkingHourTimeSlotAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.NonWorkingHourTimeSlotAppearance);
			}
		}

        #endregion //NonWorkingHourTimeSlotAppearance	
		
        #region SelectedTimeSlotAppearance		

		/// <summary>
		/// Returns or sets the object which controls the appearance of selected time-slots.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase SelectedTimeSlotAppearance
		{
			get 
			{
                if (null == this.selectedTimeSlotAppearanceHolder)
                {
                    this.selectedTimeSlotAppearanceHolder = new AppearanceHolder();
                    this.selectedTimeSlotAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (null != this.calendarInfo)
                    this.selectedTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;

                return this.selectedTimeSlotAppearanceHolder.Appearance; 
            }
			set 
			{
				if (null == this.selectedTimeSlotAppearanceHolder || !this.selectedTimeSlotAppearanceHolder.HasAppearance || value != this.selectedTimeSlotAppearanceHolder.Appearance)
                {
					if (null == this.selectedTimeSlotAppearanceHolder)
                    {
						this.selectedTimeSlotAppearanceHolder = new AppearanceHolder();
                        this.selectedTimeSlotAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    }

                    if (null != this.calendarInfo)
                        this.selectedTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;

					this.selectedTimeSlotAppearanceHolder.Appearance = value;

                    this.NotifyPropChange(PropertyIds.SelectedTimeSlotAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if this object has an appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this object does not have an appearance, it is safe to access the <see cref="SelectedTimeSlotAppearance"/> property,
		/// which will implicitly create an appearance for this object.</p>
		/// </remarks>
		[ Browsable(false),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasSelectedTimeSlotAppearance
		{
			get { return null != this.selectedTimeSlotAppearanceHolder && this.selectedTimeSlotAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Determines whether the appearance property should be persisted
		/// </summary>
        private bool ShouldSerializeSelectedTimeSlotAppearance()
        {
            return this.HasSelectedTimeSlotAppearance && this.selectedTimeSlotAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="SelectedTimeSlotAppearance"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedTimeSlotAppearance()
		{
			if (this.HasSelectedTimeSlotAppearance)
            {
				this.selectedTimeSlotAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.SelectedTimeSlotAppearance);
			}
		}


        #endregion //SelectedTimeSlotAppearance			

		#region DayAppearance

		/// <summary>
		/// Returns or sets the object that controls the appearance of the Day View
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase DayAppearance
		{
			get 
			{
				if ( null == this.dayAppearanceHolder )
				{
					this.dayAppearanceHolder = new AppearanceHolder( );
					this.dayAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

                if ( null != this.calendarInfo )
                    this.dayAppearanceHolder.Collection = this.calendarInfo.Appearances;

				return this.dayAppearanceHolder.Appearance; 
			}
			set 
			{
				if ( null == this.dayAppearanceHolder || !this.dayAppearanceHolder.HasAppearance || value != this.dayAppearanceHolder.Appearance )
				{
					if ( null == this.dayAppearanceHolder )
					{
						this.dayAppearanceHolder = new AppearanceHolder( );
						this.dayAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

                    if ( null != this.calendarInfo )
                        this.dayAppearanceHolder.Collection = this.calendarInfo.Appearances;
                    
                    this.dayAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.DayAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if this object has an appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this object does not have an appearance, it is safe to access the <see cref="DayAppearance"/> property,
		/// which will implicitly create an appearance for this object.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasDayAppearance
		{
			get { return null != this.dayAppearanceHolder && this.dayAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Determines whether the appearance property should be persisted
		/// </summary>
        private bool ShouldSerializeDayAppearance()
        {
            return this.HasDayAppearance && this.dayAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="DayAppearance"/> to its default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDayAppearance()
		{
            if (this.HasDayAppearance)
            {
                this.dayAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.DayAppearance);
            }
		}

		#endregion //DayAppearance

		#region AlternateMonthDayAppearance

		/// <summary>
		/// Returns or sets the object that controls the appearance of the Alternate Month Day Area View
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase AlternateMonthDayAppearance
		{
			get 
			{
				if ( null == this.alternateMonthDayAppearanceHolder )
				{
					this.alternateMonthDayAppearanceHolder = new AppearanceHolder( );
					this.alternateMonthDayAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

                if ( null != this.calendarInfo )
                    this.alternateMonthDayAppearanceHolder.Collection = this.calendarInfo.Appearances;

				return this.alternateMonthDayAppearanceHolder.Appearance; 
			}
			set 
			{
				if ( null == this.alternateMonthDayAppearanceHolder || !this.alternateMonthDayAppearanceHolder.HasAppearance || value != this.alternateMonthDayAppearanceHolder.Appearance )
				{
					if ( null == this.alternateMonthDayAppearanceHolder )
					{
						this.alternateMonthDayAppearanceHolder = new AppearanceHolder( );
						this.alternateMonthDayAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

                    if ( null != this.calendarInfo )
                        this.alternateMonthDayAppearanceHolder.Collection = this.calendarInfo.Appearances;
                
                    this.alternateMonthDayAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.AlternateMonthDayAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if this object has an appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this object does not have an appearance, it is safe to access the <see cref="AlternateMonthDayAppearance"/> property,
		/// which will implicitly create an appearance for this object.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAlternateMonthDayAppearance
		{
			get { return null != this.alternateMonthDayAppearanceHolder && this.alternateMonthDayAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Determines whether the appearance property should be persisted
		/// </summary>
        private bool ShouldSerializeAlternateMonthDayAppearance()
        {
            return this.HasAlternateMonthDayAppearance && this.alternateMonthDayAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="AlternateMonthDayAppearance"/> to its default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAlternateMonthDayAppearance()
		{
            if (this.HasAlternateMonthDayAppearance)
            {
                this.alternateMonthDayAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.AlternateMonthDayAppearance);
            }
		}

		#endregion //AlternateMonthDayAppearance

		#region Visible
	
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Owner_P_Visible")]
        [DefaultValue(true)]
        public bool Visible
		{
			get 
            {
                object boundValue = null;
                if (this.IsBoundPropertyValueDirty(OwnerBindablePropIds.Visible)
                    && this.BoundPropertyGet(OwnersDataBindingPropertyId.VisibleMember, typeof(bool), out boundValue, true))
                {
                    this.UndirtyBoundPropertyValue(OwnerBindablePropIds.Visible);
                    this.visible = (bool)boundValue;
                }

                return this.visible; 
			}
			set 
			{
				if ( value != this.visible )
				{
					this.visible = value;
                    this.BoundPropertySet(OwnersDataBindingPropertyId.VisibleMember, value, OwnerBindablePropIds.Visible);
					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

        #endregion //Visible			

        #region WorkingHourTimeSlotAppearance

		/// <summary>
		/// Returns or sets the object that controls the appearance of working hour areas of the calendar
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase WorkingHourTimeSlotAppearance
		{
			get 
			{
                if (null == this.workingHourTimeSlotAppearanceHolder)
                {
                    this.workingHourTimeSlotAppearanceHolder = new AppearanceHolder();
                    this.workingHourTimeSlotAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (null != this.calendarInfo)
                    this.workingHourTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;

                return this.workingHourTimeSlotAppearanceHolder.Appearance;
			}
			set 
			{
				if (null == this.workingHourTimeSlotAppearanceHolder || !this.workingHourTimeSlotAppearanceHolder.HasAppearance || value != this.workingHourTimeSlotAppearanceHolder.Appearance)
                {
					if (null == this.workingHourTimeSlotAppearanceHolder)
                    {
						this.workingHourTimeSlotAppearanceHolder = new AppearanceHolder();
                        this.workingHourTimeSlotAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    }

                    if (null != this.calendarInfo)
                        this.workingHourTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;
                    
                    this.workingHourTimeSlotAppearanceHolder.Appearance = value;

					this.NotifyPropChange(PropertyIds.WorkingHourTimeSlotAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if this object has an appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this object does not have an appearance, it is safe to access the <see cref="WorkingHourTimeSlotAppearance"/> property,
		/// which will implicitly create an appearance for this object.</p>
		/// </remarks>
		[ Browsable(false),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasWorkingHourTimeSlotAppearance
		{
			get { return null != this.workingHourTimeSlotAppearanceHolder && this.workingHourTimeSlotAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Determines whether the appearance property should be persisted
		/// </summary>
        private bool ShouldSerializeWorkingHourTimeSlotAppearance()
        {
            return this.HasWorkingHourTimeSlotAppearance && this.workingHourTimeSlotAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="WorkingHourTimeSlotAppearance"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWorkingHourTimeSlotAppearance()
		{
			if (this.HasWorkingHourTimeSlotAppearance)
            {
				this.workingHourTimeSlotAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.WorkingHourTimeSlotAppearance);
			}
		}

        #endregion WorkingHourTimeSlotAppearance

		#region DayOfWeekSettings

		/// <summary>
		/// The <see cref="DayOfWeekSettingsCollection"/> for the Owner.  The settings returned by this 
		/// collection will affect the formatting of the CalendarViews.
		/// </summary>
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_Owner_P_DayOfWeekSettings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DayOfWeekSettingsCollection DayOfWeekSettings
		{
			get
			{
				if ( null == this.dayOfWeekSettings )
				{
					this.dayOfWeekSettings = new DayOfWeekSettingsCollection( this );
					this.dayOfWeekSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.dayOfWeekSettings.Owner )
					this.dayOfWeekSettings.InitOwner( this );

				return this.dayOfWeekSettings;
			}
		}

		internal bool ShouldSerializeDayOfWeekSettings()
		{
			return null != this.dayOfWeekSettings && this.dayOfWeekSettings.ShouldSerialize( );
		}

		/// <summary>
		/// Restores the reset to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDayOfWeekSettings( )
		{
			if ( null != this.dayOfWeekSettings )
			{
				this.dayOfWeekSettings.ResetExistingItems( );

				if ( this.CalendarInfo != null )
					this.NotifyPropChange( PropertyIds.DayOfWeekSettings );
			}
		}

        /// <summary>
        /// Specifies the color scheme to use for Office 2007 month view and other drop down UI in calendar.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Outlook2007ColorScheme Outlook2007ColorScheme
        {
            get
            {
                return this.outlook2007ColorScheme;
            }
            set
            {
                if (value != this.outlook2007ColorScheme)
                {
                    this.outlook2007ColorScheme = value;
                    this.NotifyPropChange(PropertyIds.Outlook2007ColorScheme);
                }
            }
        }

        /// <summary>
        /// Same as Outlook2007ColorScheme property except that it is associated with the calendarLook as well.
        /// If this instance's Outlook2007ColorScheme property is set to non null value, then that will be returned.
        /// Otherwise the passed in calendarLook's Outlook2007ColorScheme or DefaultScheme will be returned.
        /// </summary>
        public Outlook2007ColorScheme GetResolvedOutlook2007ColorScheme(UltraCalendarLook calendarLook)
        {
            if (null == calendarLook)
                return this.outlook2007ColorScheme;
            
            return this.GetResolvedOutlook2007ColorScheme(calendarLook.Outlook2007ColorSchemes);
        }

        // Internal method to avoid locking on the property.
        internal Outlook2007ColorScheme GetResolvedOutlook2007ColorScheme(Outlook2007ColorSchemeCollection colorSchemes)
        {
			Outlook2007ColorScheme scheme = this.calendarInfo == null || null == colorSchemes ? this.outlook2007ColorScheme
				: this.calendarInfo.Outlook2007ColorSchemeManager.GetColorScheme( this, colorSchemes );

			if ( null == scheme )
				scheme = null != colorSchemes ? colorSchemes.DefaultScheme : Outlook2007ColorSchemeCollection.DefaultColorScheme;

			return scheme;
        }

		#endregion DayOfWeekSettings

		#region DateSettings

		public OwnerDateSettingsCollection DateSettings
		{
			get
			{
				if ( this.dateSettings == null )
				{
					this.dateSettings = new OwnerDateSettingsCollection( this.calendarInfo );
					this.dateSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.dateSettings;
			}
		}

		internal bool ShouldSerializeDateSettings()
		{
			return this.dateSettings != null && this.dateSettings.ShouldSerialize();
		}

		/// <summary>
		/// Restores the reset to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDateSettings()
		{
			if ( this.dateSettings != null )
			{
				this.dateSettings.Reset();

				if ( this.CalendarInfo != null )
					this.NotifyPropChange( PropertyIds.DateSettings );
			}
		}

		#endregion // DateSettings

		#region RecurringDateSettings

		public OwnerRecurringDateSettingsCollection RecurringDateSettings
		{
			get
			{
				if ( this.recurringDateSettings == null )
				{
					this.recurringDateSettings = new OwnerRecurringDateSettingsCollection( this.calendarInfo );
					this.recurringDateSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.recurringDateSettings;
			}
		}

		internal bool ShouldSerializeRecurringDateSettings()
		{
			return this.recurringDateSettings != null && this.recurringDateSettings.ShouldSerialize();
		}

		/// <summary>
		/// Restores the reset to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetRecurringDateSettings()
		{
			if ( this.recurringDateSettings != null )
			{
				this.recurringDateSettings.Reset();

				if ( this.CalendarInfo != null )
					this.NotifyPropChange( PropertyIds.DateSettings );
			}
		}

		#endregion // RecurringDateSettings

		#region DeleteAllActivity

		/// <summary>
		/// Deletes all of the activity referencing this owner.
		/// </summary>
        public void DeleteAllActivity()
        {
            if ( null != this.CalendarInfo )
            {
                this.CalendarInfo.Appointments.RemoveAllAppointmentsForOwnerInternal( this );
                this.CalendarInfo.Notes.RemoveAllNotesForOwnerInternal( this );
            }
        }

		#endregion

		#region GetAppointmentsInRange

		/// <summary>
		/// Returns all of the appointments belonging to this owner between the specified dates.
		/// </summary>
		public AppointmentsSubsetCollection GetAppointmentsInRange( DateTime startDateTime, DateTime endDateTime )
		{
			if ( this.calendarInfo == null )
				throw new InvalidOperationException( "Owner not initialized" );
        	
			return this.calendarInfo.GetAppointmentsInRange( startDateTime, endDateTime, this );
		}

		#endregion

		#region GetNotesInRange

		/// <summary>
		/// Returns all of the notes belonging to this owner between the specified dates.
		/// </summary>
		public NotesSubsetCollection GetNotesInRange( DateTime startDateTime, DateTime endDateTime )
		{
			if ( this.calendarInfo == null )
				throw new InvalidOperationException( "Owner not initialized" );

			return this.calendarInfo.GetNotesInRange( startDateTime, endDateTime, this );
		}

		#endregion

		#region GetOwnedNonRecurringAppointments

		/// <summary>
		/// Returns an array of the owned non-recurring appointments
		/// </summary>
		public Appointment[] GetOwnedNonRecurringAppointments( )
		{
			if ( this.calendarInfo == null )
				throw new InvalidOperationException( "Owner not initialized" );

			AppointmentsCollection appts = this.calendarInfo.Appointments;

			if ( appts.Count == 0 )
				return new Appointment[0];

			ArrayList apptList = new ArrayList( Math.Max( 20, appts.Count / this.calendarInfo.Owners.Count ) );

			for ( int i = 0; i < appts.Count; i ++ )
			{
				Appointment appt = appts[i];

				if ( appt.IsRecurringAppointmentRoot || null != appt.RecurringAppointmentRoot )
					continue;

				if ( this.isUnassigned )
				{
					if ( null == appt.Owner )
						apptList.Add( appt );
				}
				else
				{
					if ( appt.Owner == this )
						apptList.Add( appt );
				}
			}

			Appointment[] returnValue = new Appointment[apptList.Count];

			if ( apptList.Count > 0 )
				apptList.CopyTo( returnValue, 0 );

			return returnValue;
		}

		#endregion

		#region GetOwnedNotes

		/// <summary>
		/// Returns an array of the owned notes
		/// </summary>
		public Note[] GetOwnedNotes( )
		{
			if ( this.calendarInfo == null )
				throw new InvalidOperationException( "Owner not initialized" );

			NotesCollection notes = this.calendarInfo.Notes;

			if ( notes.Count == 0 )
				return new Note[0];

			ArrayList noteList = new ArrayList( Math.Max( 20, notes.Count / this.calendarInfo.Owners.Count ) );

			for ( int i = 0; i < notes.Count; i ++ )
			{
				Note note = notes[i];

				if ( this.isUnassigned )
				{
					if ( null == note.Owner )
						noteList.Add( note );
				}
				else
				{
					if ( note.Owner == this )
						noteList.Add( note );
				}
			}

			Note[] returnValue = new Note[noteList.Count];

			if ( noteList.Count > 0 )
				noteList.CopyTo( returnValue, 0 );

			return returnValue;
		}

		#endregion

		#region GetOwnedRecurringAppointments

		/// <summary>
		/// Returns an array of the owned recurring appointments
		/// </summary>
		public Appointment[] GetOwnedRecurringAppointments( )
		{
			if ( this.calendarInfo == null )
				throw new InvalidOperationException( "Owner not initialized" );

			AppointmentsCollection appts = this.calendarInfo.Appointments;

			if ( appts.Count == 0 )
				return new Appointment[0];

			ArrayList apptList = new ArrayList( 20 );

			for ( int i = 0; i < appts.Count; i ++ )
			{
				Appointment appt = appts[i];

				if ( false == appt.IsRecurringAppointmentRoot )
					continue;

				if ( this.isUnassigned )
				{
					if ( null == appt.Owner )
						apptList.Add( appt );
				}
				else
				{
					if ( appt.Owner == this )
						apptList.Add( appt );
				}
			}

			Appointment[] returnValue = new Appointment[apptList.Count];

			if ( apptList.Count > 0 )
				apptList.CopyTo( returnValue, 0 );

			return returnValue;
		}

		#endregion

        #region ReassignAllActivity

		/// <summary>
		/// Reassigns all of the activity referencing this owner to the supplied owner
		/// </summary>
		public void ReassignAllActivity( Owner newOwner )
		{
            // It makes no sense to reassign the activities to the same owner.
            //
			if ( newOwner == this )
				return;

			if ( this.calendarInfo == null )
				throw new InvalidOperationException( "Owner not initialized" );

			if ( newOwner != null && newOwner.CalendarInfo != this.calendarInfo )
				throw new ArgumentException( "The new owner must be from the same CalendarInfo" );

			Appointment lastSetAppt = null;
			AppointmentsCollection appts = this.calendarInfo.Appointments;

			int count = appts.Count;
			if ( count > 0 )
			{
				for ( int i = 0; i < count; i++ )
				{
					Appointment appt = appts[i];

					if ( appt.Owner == this )
					{
						if ( lastSetAppt == null )
							lastSetAppt = appt;
						else
							appt.InternalSetOwner( newOwner );
					}
				}
			}

			Note lastSetNote = null;
			NotesCollection notes = this.calendarInfo.Notes;

			count = notes.Count;
			if ( count > 0 )
			{
				for ( int i = 0; i < count; i++ )
				{
					Note note = notes[i];

					if ( note.Owner == this )
					{
						if ( lastSetNote == null )
							lastSetNote = note;
						else
							note.InternalSetOwner( newOwner );
					}
				}
			}

			if( lastSetAppt != null )
				lastSetAppt.Owner = newOwner;

			if( lastSetNote != null )
				lastSetNote.Owner = newOwner;
		}
		#endregion

        #region SwapIndex

        /// <summary>
        /// Swaps the index of this owner with the one passed in
        /// </summary>
        /// <param name="owner"><see cref="Owner"/> to swap with</param>
        public void SwapIndex( Owner owner )
        {
            if ( owner == null )
                throw new ArgumentNullException( );

            if (this.calendarInfo != null)
                this.calendarInfo.Owners.SwapOwners(this, owner);
            else
            {
                int tmp = this.index;
                this.index = owner.index;
                owner.index = tmp;
            }
        }
        #endregion // SwapIndex


		#region ToString

		/// <summary>
		/// Overridden.
		/// </summary>
		public override string ToString()
		{
			string key = this.Key;
			key = null == key ? String.Empty : key;

			string name = this.Name;

			if ( String.IsNullOrEmpty(name) )
				return key;

			return name;
		}

		#endregion // ToString

        #endregion //Public Instance Methods 		
        
		#region Methods (Internal)

			#region InitCalendarInfo (internal)

        /// <summary>
        /// Initializes the owner
        /// </summary>
        /// <param name="calendarInfo"><see cref="UltraCalendarInfo"/> to use to initialize this owner</param>
        internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
        {
        	this.calendarInfo = calendarInfo;

        	if( this.calendarInfo != null )
        	{
        		if( this.alternateMonthDayAppearanceHolder != null )
        		{
        			this.alternateMonthDayAppearanceHolder.Collection = this.calendarInfo.Appearances;
        			this.alternateMonthDayAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        		}

        		if( this.headerAppearanceHolder != null )
        		{
        			this.headerAppearanceHolder.Collection = this.calendarInfo.Appearances;
        			this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        		}

        		if( this.dayAppearanceHolder != null )
        		{
        			this.dayAppearanceHolder.Collection = this.calendarInfo.Appearances;
        			this.dayAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        		}

        		if( this.nonWorkingHourTimeSlotAppearanceHolder != null )
        		{
        			this.nonWorkingHourTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;
        			this.nonWorkingHourTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        		}

        		if( this.selectedTimeSlotAppearanceHolder != null )
        		{
        			this.selectedTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;
        			this.selectedTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        		}

        		if( this.workingHourTimeSlotAppearanceHolder != null )
        		{
        			this.workingHourTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;
        			this.workingHourTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        		}

        		if( this.dayOfWeekSettings != null )
        		{
        			this.dayOfWeekSettings.InitOwner( this );
        			this.dayOfWeekSettings.InitCalendarInfo( this.calendarInfo );
        		}
        	}
        }
			#endregion //InitCalendarInfo

			#region InitializeUnassignedOwnerFrom (internal)

		internal void InitializeUnassignedOwnerFrom( Owner source )
		{
			this.visible = source.visible;
			this.locked = source.locked;
			this.appointmentActionsEnabled = source.appointmentActionsEnabled;
			this.emailAddress = source.emailAddress;
			this.Tag = source.Tag;

			// Since the name of the unassigned owner is localized
			// and they could have copied the default of another calendar
			// then we better verify its string data
			// before copying over
			//
			if ( null != source.name && source.name.Length > 0 )
				this.name = source.name;

			if ( source.HasAlternateMonthDayAppearance )
				this.AlternateMonthDayAppearance = source.AlternateMonthDayAppearance;

			if ( source.HasHeaderAppearance )
				this.HeaderAppearance = source.HeaderAppearance;

			if ( source.HasDayAppearance )
				this.DayAppearance = source.DayAppearance;

			if ( source.HasSelectedTimeSlotAppearance )
				this.SelectedTimeSlotAppearance = source.SelectedTimeSlotAppearance;
			
			if ( source.HasNonWorkingHourTimeSlotAppearance )
				this.NonWorkingHourTimeSlotAppearance = source.NonWorkingHourTimeSlotAppearance;

			if ( source.HasWorkingHourTimeSlotAppearance )
				this.WorkingHourTimeSlotAppearance = source.WorkingHourTimeSlotAppearance;
		
			if ( source.ShouldSerializeDayOfWeekSettings( ) )
				this.dayOfWeekSettings = source.DayOfWeekSettings;

			if ( source.ShouldSerializeDateSettings() )
				this.dateSettings = source.DateSettings;

			if ( source.ShouldSerializeRecurringDateSettings() )
				this.recurringDateSettings = source.RecurringDateSettings;

		}

		#endregion //InitializeUnassignedOwnerFrom
		
			#region ShouldSerialize (internal)

		internal bool ShouldSerialize()
		{
			if ( false == this.IsUnassigned )
				return true;

			return false == this.Visible ||
				this.locked ||
				DefaultableBoolean.Default != this.appointmentActionsEnabled ||
				this.EmailAddress.Length > 1 ||
				this.ShouldSerializeAlternateMonthDayAppearance() || 
				this.ShouldSerializeHeaderAppearance() ||
				this.ShouldSerializeDayAppearance() || 
				this.ShouldSerializeNonWorkingHourTimeSlotAppearance() ||
				this.ShouldSerializeSelectedTimeSlotAppearance() ||
				this.ShouldSerializeTag() || 
				this.ShouldSerializeWorkingHourTimeSlotAppearance() ||
				this.ShouldSerializeDayAppearance() ||
				this.ShouldSerializeAlternateMonthDayAppearance() ||
                this.ShouldSerializeName( ) ||      
				this.ShouldSerializeDayOfWeekSettings( );
		}

			#endregion //ShouldSerialize

			#region HookSubObjectPropChanged (internal)
		internal void HookSubObjectPropChanged( bool hook )
		{
			this.HookSubObjectPropChanged( hook, false );
		}
		internal void HookSubObjectPropChanged( bool hook, bool nullifyMembers )
		{
			if ( hook )
			{
				if ( this.alternateMonthDayAppearanceHolder != null )
					this.alternateMonthDayAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if ( this.dayAppearanceHolder != null )
					this.dayAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if ( this.dayOfWeekSettings != null )
					this.dayOfWeekSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if ( this.headerAppearanceHolder != null )
					this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if ( this.nonWorkingHourTimeSlotAppearanceHolder != null )
					this.nonWorkingHourTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if ( this.selectedTimeSlotAppearanceHolder != null )
					this.selectedTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if ( this.workingHourTimeSlotAppearanceHolder != null )
					this.workingHourTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if ( this.dateSettings != null )
					this.dateSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if ( this.recurringDateSettings != null )
					this.recurringDateSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			else
			{
				if ( this.alternateMonthDayAppearanceHolder != null )
					this.alternateMonthDayAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( this.dayAppearanceHolder != null )
					this.dayAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( this.dayOfWeekSettings != null )
					this.dayOfWeekSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( this.headerAppearanceHolder != null )
					this.headerAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( this.nonWorkingHourTimeSlotAppearanceHolder != null )
					this.nonWorkingHourTimeSlotAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( this.selectedTimeSlotAppearanceHolder != null )
					this.selectedTimeSlotAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( this.workingHourTimeSlotAppearanceHolder != null )
					this.workingHourTimeSlotAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( this.dateSettings != null )
					this.dateSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( this.recurringDateSettings != null )
					this.recurringDateSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;


				// If we are unhooking from the event to dispose, we should null out the referneces to the objects
				if ( nullifyMembers )
				{
					this.alternateMonthDayAppearanceHolder = null;
					this.dayAppearanceHolder = null;
					this.dayOfWeekSettings = null;
					this.headerAppearanceHolder = null;
					this.nonWorkingHourTimeSlotAppearanceHolder = null;
					this.selectedTimeSlotAppearanceHolder = null;
					this.workingHourTimeSlotAppearanceHolder = null;

					this.dateSettings = null;
					this.recurringDateSettings = null;
				}
			}
		}
		#endregion //HookSubObjectPropChanged

		#region OnDispose
		protected override void OnDispose()
		{
			if ( this.dateSettings != null )
				this.dateSettings.Dispose();

			if ( this.recurringDateSettings != null )
				this.recurringDateSettings.Dispose();

			if ( this.dayOfWeekSettings != null )
				this.dayOfWeekSettings.Dispose();

			this.HookSubObjectPropChanged( false, true );
		}
		#endregion OnDispose

        #endregion //Methods (Internal)

        #region IDataBoundItem Interface

        #region ListObject

        object IDataBoundItem.ListObject
        {
            get { return this.bindingListObject; }
            set { this.bindingListObject = value; }
        }

        #endregion //ListObject

        #region ListIndex

        int IDataBoundItem.ListIndex
        {
            get { return this.bindingListIndex; }
            set { this.bindingListIndex = value; }
        }

        #endregion //ListIndex

        #region DirtyItem

        bool IDataBoundItem.DirtyItem(UltraCalendarInfo calendarInfo, bool checkValidity)
        {
            this.usedAllProperties = false;
            if (null != this.bindingListObject)
            {
                OwnersDataBinding dataBindings = this.CalendarInfo.DataBindingsForOwners;
                PropertyDescriptor propertyDescriptor = dataBindings.PropertyDescriptors[(int)OwnersDataBindingPropertyId.AllPropertiesMember];
                if (null != propertyDescriptor)
                {
                    // Get the serialized object
                    object memberValue = propertyDescriptor.GetValue(this.bindingListObject);

                    // If the serialized object wasn't null, then initialize from its values
                    if (memberValue != DBNull.Value)
                    {
                        Owner tempItem = Owner.FromBytes((byte[])memberValue);
                        if (tempItem == null)
                            return false;

                        this.InitializeFrom(tempItem, true);

                        this.usedAllProperties = true;
                    }
                }
            }

            this.bindingDirtyProps = OwnerBindablePropIds.All;

            if (checkValidity && false == this.DirtyItemValidateHelper())
                return false;

            object tempBoundVal = null;
            if (this.BoundPropertyGet(OwnersDataBindingPropertyId.KeyMember, typeof(string), out tempBoundVal, false))
            {
                this.UndirtyBoundPropertyValue(OwnerBindablePropIds.Key);
                base.Key = (string)tempBoundVal;
            }

            // increment version number
            this.CalendarInfo.Owners.BumpVersion();

            this.CalendarInfo.OnOwnerDataInitialized(new OwnerDataInitializedEventArgs(this));

            // This will cause everything to load the new values
            this.NotifyPropChange(PropertyIds.Owner);
            return true;
        }

        // Broke this off of the DirtyItem method above so that we can reuse it
        // with the calendar's validation model.
        private bool DirtyItemValidateHelper()
        {
            if (this.bindingListObject != null)
            {
                OwnersDataBinding dataBindings = this.CalendarInfo.DataBindingsForOwners;
                PropertyDescriptor propertyDescriptor = dataBindings.PropertyDescriptors[(int)OwnersDataBindingPropertyId.KeyMember];
                if (propertyDescriptor != null)
                {
                    object memberValue = propertyDescriptor.GetValue(this.bindingListObject);

                    // We will be using the non-null value of Key
                    if (memberValue == DBNull.Value)
                        return false;
                }
            }
            return true;
        }

        #endregion //DirtyItem

        #region CloneItem

        object IDataBoundItem.CloneItem()
        {
            return this.Clone();
        }

        #endregion //CloneItem

        #region DirtyPropertyCache

        void IDataBoundItem.DirtyPropertyCache()
        {
            this.bindingDirtyProps = OwnerBindablePropIds.All;
        }

        #endregion //DirtyPropertyCache

        #region VerifyItem

        void IDataBoundItem.VerifyItem()
        {
            // Not doing anything in this method; owners can't actually be verified
            // against their underlying data...
        }

        #endregion VerifyItem

        #endregion //IDataBoundItem Members

        #region Clone

        internal Owner Clone()
        {
            Owner newOwner = new Owner(this.Key);
            newOwner.InitializeFrom(this, false);
            return newOwner;
        }

        #endregion //Clone

        #region Date Settings

        /// <summary>
        /// Used to serialize this owner's date settings to a stream.
        /// </summary>
        /// <param name="stream">The stream to write the settings to.</param>
        public void SaveDateSettings(System.IO.Stream stream)
        {
            BinaryFormatter bin = new BinaryFormatter();
            bin.AssemblyFormat = FormatterAssemblyStyle.Simple;
            OwnerTimeSlotSettingsSerializer timeSlotSettings = new OwnerTimeSlotSettingsSerializer(this);
            bin.Serialize(stream, timeSlotSettings);
        }

        /// <summary>
        /// Reads just the owner's custom date settings from the stream.
        /// </summary>
        /// <param name="stream">The stream to read the settings from.</param>
        public void LoadDateSettings(System.IO.Stream stream)
        {
            BinaryFormatter bin = new BinaryFormatter();
            bin.AssemblyFormat = FormatterAssemblyStyle.Simple;

            bin.Binder = new Serialization.Binder();
            OwnerTimeSlotSettingsSerializer timeSlotSettings = bin.Deserialize(stream) as OwnerTimeSlotSettingsSerializer;

            this.InitializeFrom(timeSlotSettings);
        }

        internal void InitializeFrom(OwnerTimeSlotSettingsSerializer serializer)
        {
            if (serializer != null)
            {
                // Stop listening to the old settings
                if (this.dateSettings != null)
                    this.dateSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                if (this.dayOfWeekSettings != null)
                    this.dayOfWeekSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                if (this.recurringDateSettings != null)
                    this.recurringDateSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                // Set the serialized settings
                this.dateSettings = serializer.DateSettings;
                this.dayOfWeekSettings = serializer.DayOfWeekSettings;

                // Set the owner on the dayOfWeek settings so they know to listen to it
                if (this.dayOfWeekSettings != null)
                {
                    this.dayOfWeekSettings.InitOwner(this);
                    this.dayOfWeekSettings.InitCalendarInfo(this.calendarInfo);
                }

                this.recurringDateSettings = serializer.RecurringDateSettings;

                // Start listening to the new settings classes.
                if (this.dateSettings != null)
                    this.dateSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                if (this.dayOfWeekSettings != null)
                    this.dayOfWeekSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                if (this.recurringDateSettings != null)
                    this.recurringDateSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }
        }

        #endregion //Date Settings

        #region Bindable Member Support

		#region InitializeFrom (internal)
		internal void InitializeFrom( Owner owner, bool afterSerializationCopy )
		{
			this.appointmentActionsEnabled = owner.appointmentActionsEnabled;
			if ( false == afterSerializationCopy )
				this.calendarInfo = owner.calendarInfo;

			// shared members
			this.alternateMonthDayAppearanceHolder = owner.alternateMonthDayAppearanceHolder;
			this.headerAppearanceHolder = owner.headerAppearanceHolder;
			this.dayAppearanceHolder = owner.dayAppearanceHolder;
			this.nonWorkingHourTimeSlotAppearanceHolder = owner.nonWorkingHourTimeSlotAppearanceHolder;
			this.selectedTimeSlotAppearanceHolder = owner.selectedTimeSlotAppearanceHolder;
			this.workingHourTimeSlotAppearanceHolder = owner.workingHourTimeSlotAppearanceHolder;

			if ( false == afterSerializationCopy )
			{
				this.bindingListIndex = owner.bindingListIndex;
				this.bindingListObject = owner.bindingListObject;
			}

			this.name = owner.Name;
			this.emailAddress = owner.EmailAddress;
			this.visible = owner.Visible;
			this.index = owner.index;
			this.locked = owner.locked;
			this.isUnassigned = owner.isUnassigned;
			this.tagValue = owner.tagValue;

			this.dayOfWeekSettings = owner.dayOfWeekSettings;
			this.dateSettings = owner.dateSettings;
			this.recurringDateSettings = owner.recurringDateSettings;

            // Set the key with a call to SetKeyHelper because Key doesn't let me
            // set the value to our temp key.
            this.SetKeyHelper(owner.Key, false);

			if ( false == afterSerializationCopy )
			{
				// We should only copy the bindingDirtyProps for the actual owner that
				// we finish dirtying.  We should not copy those while still in an intermediate
				// clone
				this.bindingDirtyProps = owner.bindingDirtyProps;

				// If we set this value on a "Clone" we'll overwrite our proper value that we're swapping
				// From
				this.usedAllProperties = owner.usedAllProperties;
			}

			this.HookSubObjectPropChanged( true );
		}
		#endregion //InitializeFrom	

			#region BoundPropertyGet
		internal bool BoundPropertyGet( OwnersDataBindingPropertyId currentPropertyId, Type type, out object boundValue, bool ignoreDBNull )
		{
			boundValue = null;

			if ( null != this.bindingListObject )
			{
				OwnersDataBinding dataBindings = this.CalendarInfo.DataBindingsForOwners;
				string propertyName = string.Empty;

				PropertyDescriptor propertyDescriptor = dataBindings.PropertyDescriptors[(int)currentPropertyId];
				if ( null != propertyDescriptor )
				{
					propertyName = propertyDescriptor.Name;
					string errorMessage = SR.GetString( "LE_Owner_OwnerDataError_KeyIsDBNull" );

					object tempBoundVal = null;

					// If we can't even read from the data source, don't bother trying to process it
					try
					{
						tempBoundVal = propertyDescriptor.GetValue( this.bindingListObject );
					}
					catch
					{
						return false;
					}

					bool errorInUpdate = false;

					if ( DBNull.Value != tempBoundVal || ignoreDBNull )
					{
						if ( DBNull.Value != tempBoundVal )
						{
							boundValue = dataBindings.ConvertHelper( tempBoundVal, type );

							if ( null != this.calendarInfo && currentPropertyId == OwnersDataBindingPropertyId.KeyMember && boundValue is string )
							{
								try
								{
									this.calendarInfo.Owners.InternalValidateKey((string)boundValue, this);

									return true;
								}
								catch
								{
									errorInUpdate = true;

									errorMessage = SR.GetString("LE_Owner_OwnerDataError_DuplicateKey", boundValue);

									if (false == this.calendarInfo.Owners.Contains(this))
										this.Key = (string)boundValue;	
								}
							}
							else
								return true;
						}
					}

					if ( false == this.usedAllProperties )
					{
						if (errorInUpdate)
						{
							OwnerDataErrorEventArgs e = new OwnerDataErrorEventArgs(
								this,
								currentPropertyId,
								dataBindings.ShowErrorMessageBox,
								propertyName,
								boundValue,
								errorMessage);

							this.CalendarInfo.OnOwnerDataError(e);

							if (e.ShowMessageBox)
							{
								dataBindings.ShowErrorMessageBox = false;

								// Use UltraMessageBoxManager so it can bring up the owner object's display language
								// based message box strings.
								// 
								Win.UltraMessageBox.UltraMessageBoxManager.Show(
									errorMessage,
									SR.GetString("LE_Owner_OwnerDataError_MessageBox_Title")
								);
							}
						}
					}
				}
			}

			return false;
		}
			#endregion //BoundPropertryGet

			#region CanProcessUpdate
        internal bool CanProcessUpdate
        {
            get
            {
                return !this.Disposed && 
                    this.CalendarInfo != null && 
                    this.BindingListObject != null;
            }
        }
			#endregion //CanProcessUpdate

			#region IsIndividuallyBoundProperty
        internal bool IsIndividuallyBoundProperty(object propId)
        {
            if (propId is SubObjectBase.NotifyId && (SubObjectBase.NotifyId)propId == SubObjectBase.NotifyId.Owner)
                return true;

            // The Key is not individually bound because it requires special processing when bound
            // to see if there are any duplicate keys encountered.
            if (propId is PropertyIds)
            {
                PropertyIds scheduleId = (PropertyIds)propId;
                switch (scheduleId)
                {
                    case PropertyIds.Visible:
                    case PropertyIds.Name:
                    case PropertyIds.EmailAddress:
                        return true;
                    default:
                        break;
                }
            }

            return false;
        }
			#endregion //IsIndividuallyBoundProperty

			#region BoundPropertySet
		private void BoundPropertySet( OwnersDataBindingPropertyId currentPropertyId, object newValue, OwnerBindablePropIds undirtyPropertyId )
		{
			if (this.CanProcessUpdate)
			{
				OwnersDataBinding dataBindings = this.CalendarInfo.DataBindingsForOwners;

				// Pass off the work to a helper function that we can call when we are
				// trying to save the key after a prompt from OnOwnerDataError, but we aren't
				// bound to the key anymore.
				bool updateForUnboundMember = null == dataBindings.PropertyDescriptors[(int) currentPropertyId];
				this.BoundPropertySet(currentPropertyId, newValue, undirtyPropertyId, updateForUnboundMember);
			}
		}

		internal void BoundPropertySet( OwnersDataBindingPropertyId currentPropertyId, object newValue, OwnerBindablePropIds undirtyPropertyId, bool updateForUnboundMember )
		{
			if( this.bindingListObject != null ) 
			{
				OwnersDataBinding dataBindings = this.CalendarInfo.DataBindingsForOwners;

				if ( updateForUnboundMember )
				{
					PropertyDescriptor propertyDescriptor = dataBindings.PropertyDescriptors[(int)OwnersDataBindingPropertyId.AllPropertiesMember];
					if ( null != propertyDescriptor )
					{
						// If the AllPropertiesMember was bound to, then we are going to cache all of the rest
						// of the values inside of there as a serialized object...
						currentPropertyId = OwnersDataBindingPropertyId.AllPropertiesMember;
						newValue = this.Save();
					}
				}
							
				PropertyDescriptor propDesc = dataBindings.PropertyDescriptors[ (int)currentPropertyId ];
				if (null != propDesc)
				{
					dataBindings.WireDataSource(false);
					DataBindingsBase.BeginEdit(this.bindingListObject);

					try
					{
						if (newValue == null)
							newValue = DBNull.Value;

						propDesc.SetValue(this.bindingListObject, newValue);

						this.UndirtyBoundPropertyValue(undirtyPropertyId);
					}
					finally
					{
						DataBindingsBase.EndEdit(this.bindingListObject);
						dataBindings.WireDataSource(true);
					}
				}
			}
		}

			#region IsBoundPropertyValueDirty
		internal bool IsBoundPropertyValueDirty(OwnerBindablePropIds ownerPropId)
		{
            return (this.bindingDirtyProps & ownerPropId) == ownerPropId;
		}
			#endregion //IsBoundPropertyValueDirty

			#region UndirtyPropertyValue
		internal void UndirtyBoundPropertyValue(OwnerBindablePropIds ownerPropId)
		{
			this.bindingDirtyProps &= ~ownerPropId;
		}
			#endregion //UndirtyPropertyValue

			#region DirtyPropertyValue
		internal void DirtyBoundPropertyValue(OwnersDataBindingPropertyId propId)
		{
			OwnerBindablePropIds ownerId = Owner.ToOwnerBindablePropIds(propId);
			this.bindingDirtyProps |= ownerId;
		}
			#endregion //DirtyPropertyValue

			#region ToScheduleProp (static)
		private static OwnerBindablePropIds ToOwnerBindablePropIds(OwnersDataBindingPropertyId propId)
		{
			switch (propId)
			{
				case OwnersDataBindingPropertyId.AllPropertiesMember:
					return OwnerBindablePropIds.All;
				case OwnersDataBindingPropertyId.EmailAddressMember:
					return OwnerBindablePropIds.EmailAddress;
				case OwnersDataBindingPropertyId.KeyMember:
					return OwnerBindablePropIds.Key;
				case OwnersDataBindingPropertyId.NameMember:
					return OwnerBindablePropIds.Name;
				case OwnersDataBindingPropertyId.VisibleMember:
					return OwnerBindablePropIds.Visible;
				default:
					return OwnerBindablePropIds.None; 
			}
		}
			#endregion //ToScheduleProp
		#endregion // BoundPropertySet

        #region Save / FromBytes / FromBinary

        internal void Save(System.IO.Stream stream)
        {
            BinaryFormatter bin = new BinaryFormatter();
            bin.AssemblyFormat = FormatterAssemblyStyle.Simple;
            bin.Serialize(stream, this);
        }

        public byte[] Save()
        {
            byte[] value;
            using (MemoryStream mem = new MemoryStream())
            {
                this.Save(mem);
                value = mem.ToArray();
            }
            return value;
        }

        public static Owner FromBytes(byte[] bytes)
        {
            Owner value;
            using (System.IO.MemoryStream mem = new System.IO.MemoryStream(bytes))
            {
                value = Owner.FromBinary(mem);
            }
            return value;
        }


        public static Owner FromBinary(System.IO.Stream stream)
        {
            BinaryFormatter bin = new BinaryFormatter();
            bin.AssemblyFormat = FormatterAssemblyStyle.Simple;
            bin.Binder = new Serialization.Binder();
            return bin.Deserialize(stream) as Owner;
        }
        #endregion // Save / FromBytes / FromBinary

		#region NotifyThisObjectChanged
		internal void OnThisObjectChanged(PropChangeInfo propChange)
		{
			if (null != this.bindingListObject)
			{
				OwnersDataBinding dataBindings = this.CalendarInfo.DataBindingsForOwners;
				PropertyDescriptor propertyDescriptor = dataBindings.PropertyDescriptors[(int)OwnersDataBindingPropertyId.AllPropertiesMember];
				if (null != propertyDescriptor)
				{
					// If the AllPropertiesMember was bound to, then we are going to cache all of the rest
					// of the values inside of there as a serialized object...
					string key = this.Key;
					string name = this.Name;
					string email = this.EmailAddress;
					bool uivisible = this.Visible;

					dataBindings.WireDataSource(false);
					DataBindingsBase.BeginEdit(this.bindingListObject);

					try
					{
						propertyDescriptor.SetValue(this.bindingListObject, this.Save());
						
						// Undirty the values since they were just written to the data source
						this.UndirtyBoundPropertyValue(OwnerBindablePropIds.All);
					}
					finally
					{
						DataBindingsBase.EndEdit(this.bindingListObject);
						dataBindings.WireDataSource(true);
					}
				}
			}
		}
		#endregion //NotifyThisObjectChanged

        #endregion Bindable Member Support

		#region IsWorkDay
		/// <summary>
		/// Returns value indicating whether the specified date is a work day for this owner.
		/// </summary>
		/// <param name="date">The date to check.</param>
		public bool IsWorkDay(DateTime date)
		{
			if ( null == this.calendarInfo )
				return false;

			return this.calendarInfo.IsWorkDay( date, this );
		}
		#endregion //IsWorkDay

		#region IsInWorkingHours
		/// <summary>
		/// Returns value indicating whether the specified range falls into the working hours for the given owner and calendar.
		/// </summary>
		public bool IsInWorkingHours( TimeSlot timeSlot, DateTime date )
		{
			return this.IsInWorkingHours( date, timeSlot.StartTime.TimeOfDay, timeSlot.EndTime.TimeOfDay );
		}

		/// <summary>
		/// Returns value indicating whether the specified range falls into the working hours for the given owner and calendar.
		/// </summary>
		public bool IsInWorkingHours( DateTime date, TimeSpan startTime, TimeSpan endTime )
		{
			if ( null == this.calendarInfo )
				return false;

			return this.calendarInfo.IsInWorkingHours( date, startTime, endTime, this );
		}
		#endregion // IsInWorkingHours

		#region ResolveTimeSlotAppearance

		internal void ResolveTimeSlotAppearance( TimeSlot timeSlot, DateTime date, bool isWorkingHour, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null == timeSlot )
				return;

			this.ResolveTimeSlotAppearance( timeSlot.StartTime.TimeOfDay, timeSlot.EndTime.TimeOfDay, date, null, isWorkingHour, ref appearance, ref requestedProps );
		}

		internal void ResolveTimeSlotAppearance( TimeSpan start, TimeSpan end, DateTime? date, System.DayOfWeek? dayOfWeek, bool isWorkingHour, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolveTimeSlotAppearance( start, end, date, dayOfWeek, isWorkingHour, ref appearance, ref requestedProps, true );
		}

		internal void ResolveTimeSlotAppearance( TimeSpan start, TimeSpan end, DateTime? date, System.DayOfWeek? dayOfWeek, bool isWorkingHour, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool observeTime)
		{
			if ( date == null && dayOfWeek == null)
				return;

			System.DayOfWeek day = date != null ? date.Value.DayOfWeek : (dayOfWeek != null ? dayOfWeek.Value : System.DayOfWeek.Sunday); 

			OwnerDateSettings dateSettings = date != null && this.dateSettings != null ?
				this.dateSettings[date.Value] : null;

			DayOfWeekSettings dayOfWeekSetting = this.dayOfWeekSettings != null && this.dayOfWeekSettings.HasItem(day) ?
				this.dayOfWeekSettings[day] : null;

			// Added ability to disable resolving of time-based appearance properties.
			// 
			if ( observeTime )
			{
				if ( dateSettings != null )
					dateSettings.ResolveTimeSlotAppearance( ref start, ref end, ref appearance, ref requestedProps );

				List<OwnerRecurringDateSettings> recurringDateSettings = this.recurringDateSettings != null && date != null
					? this.recurringDateSettings.GetDateSettings( date.Value )
					: null;

				if ( recurringDateSettings != null )
					OwnerRecurringDateSettingsCollection.ResolveTimeSlotAppearance( recurringDateSettings, ref start, ref end, ref appearance, ref requestedProps );

				if ( dayOfWeekSetting != null )
					dayOfWeekSetting.ResolveTimeSlotAppearance( ref start, ref end, ref appearance, ref requestedProps );

			}

			AppearanceBase aAppearance = isWorkingHour && this.HasWorkingHourTimeSlotAppearance ?
				this.WorkingHourTimeSlotAppearance : !isWorkingHour && this.HasNonWorkingHourTimeSlotAppearance ? this.NonWorkingHourTimeSlotAppearance : null;

			if ( aAppearance != null )
				aAppearance.MergeData( ref appearance, ref requestedProps );
		}
		#endregion ResolveTimeSlotAppearance
	}
}
