using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	#region OwnersDataBinding Class
	/// <summary>
	/// An object that specifies how an <see cref="UltraCalendarCombo"/> is to bind its owners to a 
	/// data source.  
	/// </summary>
    [TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class OwnersDataBinding : DataBindingsBase 
	{
		/// <summary>
		/// Adapter over the calendar info's Owners collection, created once in the constructor and
		/// handed to the base class through ItemList, so bound rows are added to and removed from
		/// that collection.
		/// </summary>
		private OwnersAdapter ownersAdapter;

		/// <summary>
		/// Internal constructor.
        /// This will be called through the DataBindingFactory, which will be called through the UltraCalendarInfo.
		/// </summary>
		/// <param name="ownerCalendarInfo"></param>
		internal OwnersDataBinding( UltraCalendarInfo ownerCalendarInfo ) : base( ownerCalendarInfo, Enum.GetNames(typeof(OwnersDataBindingPropertyId)).Length )
		{
			// OwnerCalendarInfo is read here after the base constructor has run, so the base must
			// have stored it by now or this line throws.
			this.ownersAdapter = new OwnersAdapter(this.OwnerCalendarInfo.Owners);
		}

        /// <summary>
        /// Returns an item that will sync up with the dataCollection.  For a Ownersdatabinding it will be the ownerCalendarInfo.Owners
        /// </summary>
        internal override DataBoundItemsBase ItemList
        {
            get { return this.ownersAdapter; }
        }


		#region ItemPropertyDescriptorCreator
		/// <summary>
		/// Creates a property descriptor.  Not supported for this object.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		protected override PropertyDescriptor ItemPropertyDescriptorCreator(Type type, string name)
		{
			// Owners are created through DataBoundItemCreator instead, so any call that asks for a
			// per-item property descriptor fails with a localized message.
			throw new Exception(SR.GetString("LE_OwnersDataBinding_CannotBind"));
		}
		#endregion //ItemPropertyDescriptorCreator

		/// <summary>
		/// Overridden. Called when the dataCollection is first bound to the owners collection.
		/// </summary>
		/// <param name="itemList">the items will be bound to this collection</param>
		/// <param name="boundList">the items will be bound from this collection</param>
		protected override void FullSynchronization(IList itemList, IList boundList)
		{
			// The base synchronization runs first; appointments and notes are cleared only after
			// it returns.
			base.FullSynchronization(itemList, boundList);

			// clear the collections and caches
			OwnerCalendarInfo.Appointments.RemoveAllAppointmentsForOwnerInternal(null);
			// Passing null removes every appointment and note, because after a full rebind the old
			// owner keys may no longer match any owner.
			OwnerCalendarInfo.Notes.RemoveAllNotesForOwnerInternal(null);

			// Marks every remaining appointment dirty so values that depend on owners are worked
			// out again against the rebuilt list.
			OwnerCalendarInfo.Appointments.DirtyAllAppointments(true);

			return;
		}
		
		/// <summary>
		/// Overridden.  Constructs a new owner and adds it to the owners collection.
		/// </summary>
		/// <param name="listIndex"></param>
		/// <param name="listObject"></param>
		/// <param name="isValidItem">Out.  Whether or not the item is to be added.</param>
		/// <returns></returns>
		internal override IDataBoundItem DataBoundItemCreator(int listIndex, object listObject, out bool isValidItem)
		{
			// The owner keeps its list index and source row so that its bound values can later be
			// read from that row.
			Owner newOwner = new Owner(this.OwnerCalendarInfo, listIndex, listObject);
			// DirtyItem decides whether the row becomes an owner; the owner is returned either
			// way, and isValidItem tells the caller whether to add it.
			isValidItem = ((IDataBoundItem)newOwner).DirtyItem( this.OwnerCalendarInfo, true );
			// The owner's own handler is hooked to its sub-object change event so that changes to
			// its parts reach the owner.
			newOwner.SubObjectPropChanged += new SubObjectPropChangeEventHandler(newOwner.OnThisObjectChanged);
			return newOwner;
		}

		#region Properties

		#region GetPropertyName

		/// <summary>
		/// PropertyNames is indexed by the enum's integer value, so enum members must stay dense
		/// and zero-based, with as many slots as the constructor reserved.
		/// </summary>
		private string GetPropertyName( OwnersDataBindingPropertyId currentPropertyId )
		{
			return (this.PropertyNames[(int)currentPropertyId]);
		}
		#endregion //GetPropertyName
	
		#region SetPropertyName

		/// <summary>
		/// Setting the same name as before does nothing, so no descriptors are rebuilt and no
		/// notification is sent.
		/// </summary>
		private void SetPropertyName(string name, OwnersDataBindingPropertyId currentPropertyId)
		{
			// strip off any characters in front of the name
			//
			string stripName = DataBindingUtils.StripMember(name);

			// The comparison uses the stripped name, so a name that differs only in the part
			// StripMember removes counts as no change.
			if (stripName != this.PropertyNames[(int)currentPropertyId])
			{
				// Read before the new name is stored: owners are dirtied only if a name was set
				// before, since with no earlier name there are no cached values to drop.
				bool ownersPropertyDescriptorsCreated = (null != this.PropertyNames[(int)currentPropertyId]) && (0 < this.PropertyNames[(int)currentPropertyId].Length);
				this.PropertyNames[(int)currentPropertyId] = stripName;
				// need to reinitialize the property descriptors because we changed the name of something.
				//
				this.InitializePropertyDescriptors();

				// Descriptors are rebuilt before the owners are dirtied, so each owner reads its
				// value again through the new member.
				if (ownersPropertyDescriptorsCreated)
				{
					if (null != this.OwnerCalendarInfo)
					{
						OwnersCollection owners = this.OwnerCalendarInfo.Owners;
						for (int x = 0; x < owners.Count; x++)
						{
							Owner owner = owners[x];
							owner.DirtyBoundPropertyValue(currentPropertyId);
						}
					}
				}

				// broadcast out that this property has changed.  This way the owners know they need to redo
				// their dictionary return values, etc.
				//
				this.NotifyPropChange(OwnersDataBinding.notificationMapping[(int)currentPropertyId]);
			}
		}
		#endregion //SetPropertyName

		#region KeyMember
		/// <summary>
		/// Returns or sets the name of the data source member for the owner.  This is a key member corresponding to the owner's value/index.  Should be unique.
		/// </summary>
		/// <seealso cref="OwnersDataBinding"/>
		/// <seealso cref="Owner"/>
		/// <seealso cref="UltraCalendarInfo.DataBindings"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.Resources"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.ResourceCalendars"/>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_OwnersDataBinding_P_KeyMember")]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[DefaultValue(null)]
		public string KeyMember
		{
			get { return this.GetPropertyName( OwnersDataBindingPropertyId.KeyMember ); }
			set { this.SetPropertyName( value, OwnersDataBindingPropertyId.KeyMember ); }
		}
		#endregion //KeyMember

		#region NameMember
		/// <summary>
		/// Returns or sets the name of the data source member for the owner name.
		/// </summary>
		/// <seealso cref="OwnersDataBinding"/>
		/// <seealso cref="Owner"/>
		/// <seealso cref="UltraCalendarInfo.DataBindings"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.Resources"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.ResourceCalendars"/>
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_OwnersDataBinding_P_NameMember")]
		[DefaultValue(null)]
		public string NameMember
		{
			get { return this.GetPropertyName( OwnersDataBindingPropertyId.NameMember ); }
			set { this.SetPropertyName( value, OwnersDataBindingPropertyId.NameMember ); }
		}
		#endregion //NameMember

		#region EmailAddressMember
		/// <summary>
		/// Returns or sets the name of the data source member for the owners email address.
		/// </summary>
		[LocalizedDescription("LD_OwnersDataBinding_P_EmailAddressMember")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue(null)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		public string EmailAddressMember
		{
			get { return this.GetPropertyName( OwnersDataBindingPropertyId.EmailAddressMember ); }
			set { this.SetPropertyName( value, OwnersDataBindingPropertyId.EmailAddressMember ); }
		}
		#endregion //EmailAddressMember

		#region VisibleMember
		/// <summary>
		/// Returns or sets the data source member for whether the owner should be visible.
		/// </summary>
		/// <seealso cref="OwnersDataBinding"/>
		/// <seealso cref="Owner"/>
		/// <seealso cref="UltraCalendarInfo.DataBindings"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.Resources"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.ResourceCalendars"/>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_OwnersDataBinding_P_VisibleMember")]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[DefaultValue(null)]
		public string VisibleMember
		{
			get { return this.GetPropertyName( OwnersDataBindingPropertyId.VisibleMember ); }
			set { this.SetPropertyName( value, OwnersDataBindingPropertyId.VisibleMember ); }
		}
		#endregion //VisibleMember

		#region AllPropertiesMember
		/// <summary>
		/// Returns or sets a name of a data source member that is an all-properties member.
		/// </summary>
		/// <seealso cref="OwnersDataBinding"/>
		/// <seealso cref="Owner"/>
		/// <seealso cref="UltraCalendarInfo.DataBindings"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.Resources"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.ResourceCalendars"/>
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[LocalizedDescription("LD_OwnersDataBinding_P_AllPropertiesMember")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue(null)]
		public string AllPropertiesMember
		{
			get { return this.GetPropertyName( OwnersDataBindingPropertyId.AllPropertiesMember ); }
			set { this.SetPropertyName( value, OwnersDataBindingPropertyId.AllPropertiesMember ); }
		}
		#endregion //AllPropertiesMember

		#endregion //Properties

		/// <summary>
		/// Returns whether or not the DataBindings object should be serialized.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerialize()
		{
			// Any member that is not null, even an empty one, keeps the bindings serialized; only
			// when all five are null does the base decide.
			if (this.KeyMember != null ||
				this.NameMember != null ||
				this.EmailAddressMember != null ||
				this.VisibleMember != null ||
				this.AllPropertiesMember != null)
				return true;

			return base.ShouldSerialize();
		}

		/// <summary>
		/// Resets all properties to their defaults.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override void Reset()
		{
			// Each member is set to empty rather than null. Each setter runs on its own, so every
			// change rebuilds descriptors and sends its own notification.
			this.AllPropertiesMember = string.Empty;
			this.EmailAddressMember = string.Empty;
			this.KeyMember = string.Empty;
			this.NameMember = string.Empty;
			this.VisibleMember = string.Empty;

			base.Reset();
		}

		/// <summary>
		/// Indexed by (int)OwnersDataBindingPropertyId in SetPropertyName. Adding an id without
		/// adding an entry here in the same position makes that lookup go out of range.
		/// </summary>
		private static PropertyIds[] notificationMapping = new PropertyIds[] 
			{ PropertyIds.KeyMember, PropertyIds.NameMember, PropertyIds.EmailAddressMember, PropertyIds.VisibleMember,
			  PropertyIds.AllPropertiesMember };


		#region OnDataSourceRemoved

		/// <summary>
		/// Overridden.  Called when the dataMember is removed.
		/// </summary>
		protected internal override void OnDataSourceRemoved()
		{
			// The owners are cleared only when calendar info is present; otherwise removing the
			// data source does nothing here.
			UltraCalendarInfo calendarInfo = this.OwnerCalendarInfo;
			if ( calendarInfo != null )
			{
				calendarInfo.Owners.ClearHelper( false );
			}
		}
	
		#endregion //OnDataSourceRemoved

		#region ClearKeys

		internal override void ClearKeys()
		{

            // Every owner except the unassigned one gets a new random GUID string as its key, so
            // old keys no longer match any owner.
            if ( this.ownersAdapter != null) {
                // The unassigned owner keeps its default key.
                //
                for (int i = 0; i < ownersAdapter.Count; i++)
                {
                    Owner owner = ownersAdapter[i] as Owner;
                    if (null != owner && !owner.IsUnassigned)
                    {
                        System.Guid key = System.Guid.NewGuid();
                        // The second argument is false, the same value the adapter passes to
                        // ClearHelper.
                        owner.SetKeyHelper(key.ToString(), false);
                    }
                }
            }
		}
		#endregion // ClearKeys

		#region OwnersAdapter class

        /// <summary>
        /// Lets the binding base class treat OwnersCollection as its item list, routing add, remove
        /// and clear through the collection's helper methods.
        /// </summary>
        private class OwnersAdapter : DataBoundItemsBase
        {
            private OwnersCollection owners;

            #region Constructor

            public OwnersAdapter(OwnersCollection owners)
            {
                this.owners = owners;
            }

            #endregion //Constructor

            #region DirtyList

            public override void DirtyList(bool dirtyEveryItem)
            {
                // The version is bumped and the change is sent on every call, even when no items
                // are dirtied.
                if (dirtyEveryItem)
                    this.owners.DirtyAllOwners();

                //bump the version so we know the list has changed.
                this.owners.BumpVersion();

                this.owners.NotifyPropChange(PropertyIds.Owner);
            }

            #endregion //DirtyList

            #region Count
            public override int Count
            {
                get { return this.owners.Count; }
            }
            #endregion //Count

            #region Clear
            public override void Clear()
            {
                this.owners.ClearHelper(false);
            }
            #endregion //Clear

            #region Add
            public override int Add(object value)
            {
                // A value that is not an Owner is passed to AddOwnerHelper as null.
                return this.owners.AddOwnerHelper(value as Owner);
            }
            #endregion //Add

            #region RemoveAt

            public override void RemoveAt(int index)
            {
                // Owners are removed by reference, after being looked up by position.
                this.owners.RemoveHelper(this.owners[index]);
            }
            #endregion //RemoveAt

            #region Item Property
            public override object this[int index]
            {
                get { return this.owners[index]; }
            }
            #endregion //Item Property

            #region GetEnumerator
            public override IEnumerator GetEnumerator()
            {
                return this.owners.GetEnumerator();
            }
            #endregion //GetEnumerator

        }
		#endregion //OwnersAdapter class
	}
	#endregion //OwnersDataBinding Class
}
