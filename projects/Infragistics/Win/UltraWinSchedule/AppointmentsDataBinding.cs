using System;
using System.ComponentModel;
using System.Collections;
using System.Globalization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Shared;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinSchedule
{
	#region AppointmentsDataBinding Class
    /// <summary>
    /// A class that describes the data binding for appointments in the <see cref="UltraCalendarInfo"/> object.
    /// </summary>
    [TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]   
	public class AppointmentsDataBinding : ActivitiesDataBindingBase
	{
        #region Private Variables and constructor

        /// <summary>
        /// Adapter exposing the owner's Appointments collection to the base binding logic. It is
        /// created once per binding and always wraps that same collection.
        /// </summary>
        private AppointmentsAdapter appointmentsAdapter;

        /// <summary>
        /// Constructor
        /// </summary>
        internal AppointmentsDataBinding(UltraCalendarInfo ownerCalendarInfo)
            : base( ownerCalendarInfo, Enum.GetNames(typeof(AppointmentsDataBindingPropertyId)).Length - 4)
        {
            // The owner's Appointments collection must already exist here, because the adapter
            // keeps the instance it is given.
            this.appointmentsAdapter = new AppointmentsAdapter(this.OwnerCalendarInfo.Appointments);
        }
        #endregion // Private Variables and constructor

        #region PropertyNotification Mapping

        /// <summary>
        /// Looked up by the integer value of AppointmentsDataBindingPropertyId in SetPropertyName,
        /// so the order of this array must follow the enum order. For example, the entry at the
        /// enum value of SubjectMember must be PropertyIds.SubjectMember. Adding a member means
        /// adding its entry at the matching position, otherwise the wrong notification is raised or
        /// the index runs past the array.
        /// </summary>
        private static PropertyIds[] notificationMapping = new PropertyIds[] { PropertyIds.StartDateTimeMember,
                                                                               PropertyIds.EndDateTimeMember,
                                                                               PropertyIds.SubjectMember,
                                                                               PropertyIds.DescriptionMember,
                                                                               PropertyIds.AllDayEventMember,
                                                                               PropertyIds.ReminderEnabledMember,
                                                                               PropertyIds.ReminderIntervalMember,
                                                                               PropertyIds.ReminderUnitsMember,
                                                                               PropertyIds.OwnerKeyMember,
                                                                               PropertyIds.DataKeyMember,
                                                                               PropertyIds.RecurrenceMember,
                                                                               PropertyIds.RecurrenceIdMember,
                                                                               PropertyIds.OriginalStartDateTimeMember,
                                                                               PropertyIds.AllPropertiesMember};

        #endregion  // PropertyNotification Mapping

		#region ItemList

		/// <summary>
		/// All add, remove, clear and dirty requests from the base binding logic reach the
		/// Appointments collection through this adapter.
		/// </summary>
		internal override DataBoundItemsBase ItemList
		{
			get { return this.appointmentsAdapter; }
		}
		#endregion // ItemList

		#region ItemPropertyDescriptorCreator

		/// <summary>
		/// Always throws, so appointments cannot be bound through custom property descriptors.
		/// </summary>
		protected override PropertyDescriptor ItemPropertyDescriptorCreator(Type type, string name)
		{
			throw new System.Exception(SR.GetString("LE_AppointmentsDataBinding_CannotBind"));
		}
		#endregion // ItemPropertyDescriptorCreator

		#region DataBoundItemCreator

		/// <summary>
		/// Creates an Appointment for one row of the data source. isValidItem is the result of its
		/// first DirtyItem pass, which loads the row's bound values into the new appointment.
		/// </summary>
		internal override IDataBoundItem DataBoundItemCreator(int listIndex, object listObject, out bool isValidItem)
		{
            Appointment appointment = new Appointment(this.OwnerCalendarInfo, listIndex, listObject);
            isValidItem = ((IDataBoundItem)appointment).DirtyItem(this.OwnerCalendarInfo, true);
            // Unlike the note creator, no sub-object change handler is attached here. The
            // appointment is returned without being added to the collection.
            return appointment;
		}
		#endregion // DataBoundItemCreator

        #region GetPropertyName

        /// <summary>
        /// PropertyNames is indexed by the enum's integer value. The id must be below the count
        /// passed to the base constructor, which is the number of enum names minus four.
        /// </summary>
        private string GetPropertyName(AppointmentsDataBindingPropertyId currentPropertyId)
        {
            return PropertyNames[(int)currentPropertyId];
        }
        #endregion // GetPropertyName

        #region SetPropertyName

        /// <summary>
        /// Replaces the column mapped to one appointment property. Unchanged names are ignored; a
        /// real change rebuilds the descriptors, rebinds the existing appointments when a previous
        /// name existed, and then notifies.
        /// </summary>
        private void SetPropertyName(string name, AppointmentsDataBindingPropertyId currentPropertyId)
        {
            // Compared after stripping, so two spellings that strip to the same name count as no
            // change and cause no rebinding.
            string newPropName = DataBindingUtils.StripMember(name);
            if (newPropName != PropertyNames[(int)currentPropertyId])
            {
                string oldPropertyName = PropertyNames[(int)currentPropertyId];
                // Null and empty both mean "previously unmapped". Going from unmapped to mapped
                // skips rebinding the existing appointments, and only the notification is sent.
                bool existingPropName = oldPropertyName != null && oldPropertyName.Length > 0;
                PropertyNames[(int)currentPropertyId] = newPropName;
                // Must come before the dirty loop, so each appointment reads the changed property
                // through the new descriptor.
                InitializePropertyDescriptors();

                // When there is no owner calendar info, the rebinding is skipped but the
                // property-change notification below is still raised.
                if ( existingPropName && OwnerCalendarInfo != null )
                {
					// Dirty all appointments to make sure they rebind to the correct data
					// 
					AppointmentsCollection appointments = this.OwnerCalendarInfo.Appointments;

					for ( int i = 0; i < appointments.Count; i++ )
					{
					    Appointment appointment = appointments[i];
					    // Only the property whose mapping changed is re-read on each appointment.
					    // Other bound values stay as they are.
					    appointment.DirtyBoundPropertyValue( currentPropertyId );
					}
                } // end if (existingPropName)

                // The position of currentPropertyId in notificationMapping picks the notification
                // id. The array must therefore cover every enum value used by the setters.
                this.NotifyPropChange(notificationMapping[(int)currentPropertyId]);
            }
        }
        #endregion // SetPropertyName

        #region Public Properties

        /// <summary>
        /// Returns or sets the data member (column) containing the start date and time for each appointment.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_StartDateTimeMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string StartDateTimeMember
        {
            // Null or empty means the start time is not bound to any column.
            get { return this.GetPropertyName(AppointmentsDataBindingPropertyId.StartDateTimeMember); }
            set { this.SetPropertyName(value, AppointmentsDataBindingPropertyId.StartDateTimeMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column) containing the end date and time for each appointment.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_EndDateTimeMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string EndDateTimeMember
        {
            get { return this.GetPropertyName(AppointmentsDataBindingPropertyId.EndDateTimeMember); }
            set { this.SetPropertyName(value, AppointmentsDataBindingPropertyId.EndDateTimeMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column) containing the subject of each appointment.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// When an appointment is displayed, each inline edit, or dialogbox for editing an appointment
        /// the value of the property specified by this data binding will be used an the Subject property
        /// of the appointment and vice versa. E.g. if a user changes the Subject property in an the 
        /// inline edit for the appointment the value of the Subject property of the appointment will be 
        /// used to set the value of the property specified by this data binding on the data item.
        /// </p>
        /// </remarks>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_SubjectMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string SubjectMember
        {
            get { return this.GetPropertyName(AppointmentsDataBindingPropertyId.SubjectMember); }
            set { this.SetPropertyName(value, AppointmentsDataBindingPropertyId.SubjectMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column) containing the description of each appointment.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// When an appointment is displayed, each inline edit, or dialogbox for editing an appointment
        /// the value of the property specified by this data binding will be used an the Description property
        /// of the appointment and vice versa. E.g. if a user changes the Description property in an the 
        /// inline edit for the appointment the value of the Description property of the appointment will be 
        /// used to set the value of the property specified by this data binding on the data item.
        /// </p>
        /// </remarks>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_DescriptionMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string DescriptionMember
        {
            get { return this.GetPropertyName(AppointmentsDataBindingPropertyId.DescriptionMember); }
            set { this.SetPropertyName(value, AppointmentsDataBindingPropertyId.DescriptionMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column) containing the all day event flag for each appointment.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_AllDayEventMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string AllDayEventMember
        {
            get { return this.GetPropertyName(AppointmentsDataBindingPropertyId.AllDayEventMember); }
            set { this.SetPropertyName(value, AppointmentsDataBindingPropertyId.AllDayEventMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column) containing the reminder enabled flag for each appointment.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_ReminderEnabledMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string ReminderEnabledMember
        {
            get { return this.GetPropertyName(AppointmentsDataBindingPropertyId.ReminderEnabledMember); }
            set { this.SetPropertyName(value, AppointmentsDataBindingPropertyId.ReminderEnabledMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column) containing the reminder offset for each appointment.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_ReminderIntervalMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string ReminderIntervalMember
        {
            get { return this.GetPropertyName(AppointmentsDataBindingPropertyId.ReminderIntervalMember); }
            set { this.SetPropertyName(value, AppointmentsDataBindingPropertyId.ReminderIntervalMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column) containing the reminder offset units for each appointment.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_ReminderUnitsMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string ReminderUnitsMember
        {
            get { return this.GetPropertyName(AppointmentsDataBindingPropertyId.ReminderUnitsMember); }
            set { this.SetPropertyName(value, AppointmentsDataBindingPropertyId.ReminderUnitsMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column) containing the owner key for each appointment.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_OwnerKeyMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string OwnerKeyMember
        {
            get { return this.GetPropertyName(AppointmentsDataBindingPropertyId.OwnerKeyMember); }
            set { this.SetPropertyName(value, AppointmentsDataBindingPropertyId.OwnerKeyMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column) containing the data key for each appointment.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_DataKeyMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string DataKeyMember
        {
            get { return this.GetPropertyName(AppointmentsDataBindingPropertyId.DataKeyMember); }
            set { this.SetPropertyName(value, AppointmentsDataBindingPropertyId.DataKeyMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column) containing the iCalendar RRULE value for each appointment.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_RecurrenceMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string RecurrenceMember
        {
            // The bound column holds the recurrence rule text for each appointment, as the summary
            // describes.
            get { return this.GetPropertyName(AppointmentsDataBindingPropertyId.RecurrenceMember); }
            set { this.SetPropertyName(value, AppointmentsDataBindingPropertyId.RecurrenceMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column) containing the RECURRNCE-ID value for exception appointments.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_RecurrenceIdMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string RecurrenceIdMember
        {
            // Used for exception appointments, as the summary describes. It is mapped and rebound
            // like every other member here.
            get { return this.GetPropertyName(AppointmentsDataBindingPropertyId.RecurrenceIdMember); }
            set { this.SetPropertyName(value, AppointmentsDataBindingPropertyId.RecurrenceIdMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column) active for the original occurrence of the recurring appointment.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_OriginalStartDateTimeMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string OriginalStartDateTimeMember
        {
            get { return this.GetPropertyName(AppointmentsDataBindingPropertyId.OriginalStartDateTimeMember); }
            set { this.SetPropertyName(value, AppointmentsDataBindingPropertyId.OriginalStartDateTimeMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column[s)] that should all be dumped into each appointment's AllPropertiesValue property.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_AllPropertiesMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string AllPropertiesMember
        {
            // The serialization of dates in this column is controlled by
            // AllPropertiesMemberSerializationMode.
            get { return this.GetPropertyName(AppointmentsDataBindingPropertyId.AllPropertiesMember); }
            set { this.SetPropertyName(value, AppointmentsDataBindingPropertyId.AllPropertiesMember); }
        }

        /// <summary>
        /// Returns or sets the format string used to convert datetime values from strings bound to datetime properties of an item to datetime values.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_DateTimeFormatString")]
        public override string DateTimeFormatString
        {
            get { return base.DateTimeFormatString; }
            set { base.DateTimeFormatString = value; }
        }

        /// <summary>
        /// Format info that will be used by the Parse method of the DateTypes.DateTime class. Same as the IFormatProvider you would pass in when calling DateTime.Parse.
        /// </summary>
		[Editor(typeof(FormatProviderEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(FormatProviderTypeConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DataBinding_P_FormatProvider")]
        public override IFormatProvider DateTimeFormatInfo
        {
            get { return base.DateTimeFormatInfo; }
            set { base.DateTimeFormatInfo = value; }
        }

        /// <summary>
        /// Returns or sets whether dates in the all properties column need to be serialized and 
        /// what format they should be serialized as. If set to SerializeDatesAsUniversalTime then 
        /// dates in the data source are assumed to be in utc. If set to SerializeDatesAsLocalTime 
        /// then dates in the data source are assumed to be local dates. If set to NotSerialized then 
        /// the datetimes are passed to the data source as is (in whatever kind they are currently 
        /// in).
        /// </summary>
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsAdapter_P_AllPropertiesMemberSerializationMode")]
        [DefaultValue( DateSerializationMode.SerializeDatesAsUniversalTime )]
        public override DateSerializationMode AllPropertiesMemberSerializationMode
        {
            get
            {
                return base.AllPropertiesMemberSerializationMode;
            }
            set
            {
                base.AllPropertiesMemberSerializationMode = value;
            }
        }

        /// <summary>
        /// Returns or sets whether dates in the date and reminder columns need to be serialized and 
        /// what format they should be serialized as. If set to SerializeDatesAsUniversalTime then 
        /// dates in the data source are assumed to be in utc. If set to SerializeDatesAsLocalTime 
        /// then dates in the data source are assumed to be local dates. If set to NotSerialized then 
        /// the datetimes are passed to the data source as is (in whatever kind they are currently 
        /// in).
        /// </summary>
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_AppointmentsAdapter_P_DateMembersSerializationMode")]
        [DefaultValue( DateSerializationMode.SerializeDatesAsLocalTime )]
        public override DateSerializationMode DateMembersSerializationMode
        {
            get
            {
                return base.DateMembersSerializationMode;
            }
            set
            {
                base.DateMembersSerializationMode = value;
            }
        }
        #endregion // Public Properties

        #region ShouldSerialize

		// Added ShouldSerialize methods so code gen serializes values of certain properties.
		// 
        /// <summary>
        /// For internal use only.
        /// </summary>
        public override bool ShouldSerialize()
        {
            return base.ShouldSerialize();
        }

        #endregion // ShouldSerialize

        #region Reset

        /// <summary>
        /// Resets the values of all the properties to their defaults.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public override void Reset()
        {
            // Each property is set back to the value in its DefaultValue attribute. Each
            // assignment passes through its setter, so members that are already empty cause no
            // rebinding or notification.
            this.AllPropertiesMember = string.Empty;
            // Matches the DefaultValue attribute on AllPropertiesMemberSerializationMode. If one
            // of the two is changed, the other must change with it.
            this.AllPropertiesMemberSerializationMode = DateSerializationMode.SerializeDatesAsUniversalTime;
            this.DataKeyMember = string.Empty;
            // Matches the DefaultValue attribute on DateMembersSerializationMode.
            this.DateMembersSerializationMode = DateSerializationMode.SerializeDatesAsLocalTime;
            this.DateTimeFormatInfo = null;
            this.DateTimeFormatString = null;
            this.DescriptionMember = string.Empty;
            this.EndDateTimeMember = string.Empty;
            this.OriginalStartDateTimeMember = string.Empty;
            this.OwnerKeyMember = string.Empty;
            this.RecurrenceIdMember = string.Empty;
            this.RecurrenceMember = string.Empty;
            this.ReminderEnabledMember = string.Empty;
            this.ReminderIntervalMember = string.Empty;
            this.ReminderUnitsMember = string.Empty;
            this.StartDateTimeMember = string.Empty;
            this.SubjectMember = string.Empty;

            // Runs last, after every mapping here has been cleared through its own setter.
            base.Reset();
        }

        #endregion  // Reset

        #region OnDataSourceRemoved
        
        /// <summary>
        /// Called after the Data source is removed
        /// </summary>
        protected internal override void OnDataSourceRemoved()
        {
            // Clears the appointments with ClearHelper(false) once the source is gone. When there
            // is no owner, the clear is skipped.
            UltraCalendarInfo c = this.OwnerCalendarInfo;
            if (null != c)
                c.Appointments.ClearHelper(false);
        }
        #endregion //OnDataSourceRemoved

        #region AppointmentsAdapter Class

        /// <summary>
        /// Adapter that forwards each base list operation one-for-one to the wrapped
        /// AppointmentsCollection.
        /// </summary>
        private class AppointmentsAdapter : DataBoundItemsBase
        {
            private AppointmentsCollection appointments;
            public AppointmentsAdapter( AppointmentsCollection appointments )
            {
                this.appointments = appointments;
            }

            /// <summary>
            /// The per-appointment dirtying is optional, while the version bump and the Appointment
            /// notification always run.
            /// </summary>
            public override void DirtyList( bool dirtyEveryItem )
            {
                // Dirty each one which in turn will dirty the underlying data object
                if (dirtyEveryItem)
                    this.appointments.DirtyAllAppointments(false);

                // Notify interested parties that there were props changed on a appointment
                appointments.BumpVersionNumber( );
                // Raised after the version number is bumped, so handlers that compare versions see
                // the new one.
                appointments.NotifyPropChange( PropertyIds.Appointment );
            }
            public override void Clear()
            {
                this.appointments.ClearHelper(false);
            }
            public override int Add( object value )
            {
                // A value that is not an Appointment reaches AddAppointmentHelper as null through
                // the "as" cast.
                return appointments.AddAppointmentHelper( value as Appointment, false );
            }
            public override int Count
            {
                get { return this.appointments.Count; }
            }
            public override void RemoveAt( int index )
            {
                // The appointment is fetched by index and then removed by reference. A bad index
                // fails in the indexer before anything is removed.
                appointments.RemoveHelper(appointments[index], false);
            }
            public override object this[ int index ]
            {
                get { return appointments[ index ]; }
            }
            public override IEnumerator GetEnumerator()
            {
                return this.appointments.GetEnumerator();
            }
        }

        #endregion // AppointmentsAdapter Class
	
    }
	#endregion // AppointmentsDataBinding Class
}
