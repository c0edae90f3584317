using System;
using System.ComponentModel;
using System.Collections;
using System.Globalization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Shared;
using Infragistics.Win;

#region NotesDataBinding Class

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// A class that describes the data binding for notes in the <see cref="UltraCalendarInfo"/> object.
    /// </summary>
    [TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]   
	public class NotesDataBinding : ActivitiesDataBindingBase
    {
        #region Private Variables and constructor

        /// <summary>
        /// Adapter that exposes the owner's Notes collection to the base binding logic as its bound
        /// item list. It is created once per binding and wraps that one collection.
        /// </summary>
        private NotesAdapter notesAdapter;
        
        /// <summary>
        /// Constructor
        /// </summary>
        internal NotesDataBinding(UltraCalendarInfo ownerCalendarInfo)
            : base( ownerCalendarInfo, Enum.GetNames(typeof(NotesDataBindingPropertyId)).Length - 4)
        {
            // The adapter holds the Notes collection taken here, so the owner calendar info must
            // already have its Notes collection when this constructor runs.
            this.notesAdapter = new NotesAdapter(this.OwnerCalendarInfo.Notes);
        }
        #endregion // Private Variables and constructor

        #region PropertyNotification Mapping

        /// <summary>
        /// Indexed by the integer value of NotesDataBindingPropertyId in SetPropertyName, so each
        /// entry's position must match the enum value of the member it reports. Reordering either
        /// the enum or this array sends change notifications for the wrong property.
        /// </summary>
        private static PropertyIds[] notificationMapping = new PropertyIds[] { PropertyIds.AllPropertiesMember,
                                                                               PropertyIds.DateMember,
                                                                               PropertyIds.DescriptionMember,
                                                                               PropertyIds.OwnerKeyMember,
                                                                               PropertyIds.DataKeyMember };

        #endregion  // PropertyNotification Mapping

        #region ItemList

        /// <summary>
        /// The base binding logic adds, removes and dirties notes through this adapter rather than
        /// touching the Notes collection directly.
        /// </summary>
        internal override DataBoundItemsBase ItemList
        {
            get { return this.notesAdapter; }
        }
        #endregion // ItemList

        #region ItemPropertyDescriptorCreator

        /// <summary>
        /// Always throws, so a caller cannot supply custom property descriptors for notes.
        /// </summary>
        protected override PropertyDescriptor ItemPropertyDescriptorCreator(Type type, string name)
        {
            throw new System.Exception(SR.GetString("LE_AppointmentsDataBinding_CannotBind"));
        }
        #endregion // ItemPropertyDescriptorCreator

        #region DataBoundItemCreator

        /// <summary>
        /// Builds a Note for one row of the data source. isValidItem reports the result of the
        /// first DirtyItem call, which reads the row's bound values into the new note.
        /// </summary>
        internal override IDataBoundItem DataBoundItemCreator(int listIndex, object listObject, out bool isValidItem)
        {
            Note note = new Note(this.OwnerCalendarInfo, listIndex, listObject);
            // Must run before the handler below is attached, so loading the initial values does
            // not raise the note's own sub-object change handling.
            isValidItem = ((IDataBoundItem)note).DirtyItem(this.OwnerCalendarInfo, true);

            // add the sub object prop change handler for the cached note
            note.SubObjectPropChanged += new SubObjectPropChangeEventHandler(note.OnThisObjectChanged);
            // The note is handed back to the caller. Adding it to the collection is left to the
            // caller.
            return note;
        }
        #endregion // DataBoundItemCreator

        #region GetPropertyName

        /// <summary>
        /// PropertyNames is indexed by the enum's integer value, so the id must be below the count
        /// passed to the base constructor.
        /// </summary>
        private string GetPropertyName(NotesDataBindingPropertyId currentPropertyId)
        {
            return PropertyNames[(int)currentPropertyId];
        }
        #endregion // GetPropertyName

        #region SetPropertyName

        /// <summary>
        /// Stores a new column name for one mapping. When a name actually changes, it rebuilds the
        /// descriptors, marks existing notes for rebinding and raises a notification.
        /// </summary>
        private void SetPropertyName(string name, NotesDataBindingPropertyId currentPropertyId)
        {
            // Strips the name before comparing, so assigning a name that strips to the stored one
            // does nothing at all.
            string newPropName = DataBindingUtils.StripMember(name);
            if (newPropName != PropertyNames[(int)currentPropertyId])
            {
                string oldPropertyName = PropertyNames[(int)currentPropertyId];
                // Null and empty both count as "no previous mapping". A first assignment therefore
                // skips the per-note dirtying, because no note was bound through this column yet.
                bool existingPropName = oldPropertyName != null && oldPropertyName.Length > 0;
                PropertyNames[(int)currentPropertyId] = newPropName;
                // Descriptors are rebuilt before the notes are dirtied, so each note rereads its
                // value through the new column and not the old one.
                InitializePropertyDescriptors();

                // The notification below still fires when there is no owner or no previous name.
                // Only the per-note rebinding is skipped.
                if (existingPropName && OwnerCalendarInfo != null)
                {
					// Dirty all notes to make sure they rebind to the correct data
					// 
					NotesCollection notes = this.OwnerCalendarInfo.Notes;

					// Each note re-reads only the changed property. The other bound values are
					// left as they are.
					for (int i = 0; i < notes.Count; i++)
					{
					    Note note = notes[i];
					    note.DirtyBoundPropertyValue(currentPropertyId);
					}
                } // end if (existingPropName)

                // The notification id comes from the position of this member in
                // notificationMapping. See the rule on that array.
                this.NotifyPropChange(notificationMapping[(int)currentPropertyId]);
            }
        }
        #endregion // SetPropertyName

        #region Public Properties

        /// <summary>
        /// Returns or sets the data member (column) containing the date applicable for each note.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("NotesDataBinding_P_DateMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string DateMember
        {
            // Null or empty means the date is not bound to any column.
            get { return this.GetPropertyName(NotesDataBindingPropertyId.DateMember); }
            set { this.SetPropertyName(value, NotesDataBindingPropertyId.DateMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column) containing the description for a note.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("NotesDataBinding_P_DescriptionMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string DescriptionMember
        {
            get { return this.GetPropertyName(NotesDataBindingPropertyId.DescriptionMember); }
            set { this.SetPropertyName(value, NotesDataBindingPropertyId.DescriptionMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column) containing the owner key for each note.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("NotesDataBinding_P_OwnerKeyMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string OwnerKeyMember
        {
            get { return this.GetPropertyName(NotesDataBindingPropertyId.OwnerKeyMember); }
            set { this.SetPropertyName(value, NotesDataBindingPropertyId.OwnerKeyMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column) containing the data key for each note.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("NotesDataBinding_P_DataKeyMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string DataKeyMember
        {
            get { return this.GetPropertyName(NotesDataBindingPropertyId.DataKeyMember); }
            set { this.SetPropertyName(value, NotesDataBindingPropertyId.DataKeyMember); }
        }

        /// <summary>
        /// Returns or sets the data member (column[s)] that should all be dumped into each note's AllPropertiesValue property.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("NotesDataBinding_P_AllPropertiesMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string AllPropertiesMember
        {
            get { return this.GetPropertyName(NotesDataBindingPropertyId.AllPropertiesMember); }
            set { this.SetPropertyName(value, NotesDataBindingPropertyId.AllPropertiesMember); }
        }

        /// <summary>
        /// Returns or sets the format string used to convert datetime values from strings bound to datetime properties of an item to datetime values.
        /// </summary>
        [DefaultValue( null )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("NotesDataBinding_P_DateTimeFormatString")]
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
		[LocalizedDescription("NotesDataBinding_P_AllPropertiesMemberSerializationMode")]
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
		[LocalizedDescription("NotesDataBinding_P_DateMembersSerializationMode")]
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
            // Each assignment goes through SetPropertyName, so members that are already empty
            // cause no dirtying and no notification. The base reset runs after the member names
            // are cleared.
            this.AllPropertiesMember = string.Empty;
            this.DataKeyMember = string.Empty;
            this.DescriptionMember = string.Empty;
            this.OwnerKeyMember = string.Empty;
            this.DateMember = string.Empty;

            base.Reset();
        }

        #endregion // Reset

        #region OnDataSourceRemoved
        
        /// <summary>
        /// Called after the Data source is removed
        /// </summary>
        protected internal override void OnDataSourceRemoved()
        {
            // Clears the notes with ClearHelper(false). With no owner there is nothing to clear,
            // so the call is skipped.
            UltraCalendarInfo c = this.OwnerCalendarInfo;
            if (null != c)
                c.Notes.ClearHelper(false);
        }
        #endregion //OnDataSourceRemoved

        #region NotesAdapter Class
        /// <summary>
        /// Adapter that forwards the base list operations one-for-one to the wrapped
        /// NotesCollection.
        /// </summary>
        private class NotesAdapter : DataBoundItemsBase
        {
            private NotesCollection notes;
            public NotesAdapter( NotesCollection notes )
            {
                this.notes = notes;
            }

            /// <summary>
            /// The per-note dirtying is optional, but the collection-changed call and the Note
            /// notification always run, so listeners refresh even when no single note was dirtied.
            /// </summary>
            public override void DirtyList( bool dirtyEveryItem )
            {
                // Dirty each one which in turn will dirty the underlying data object
                if (dirtyEveryItem)
                    this.notes.DirtyAllNotes( );

                // Notify interested parties that there were props changed on a note
                notes.CollectionChanged( );
                // Raised after CollectionChanged, so handlers observe the collection already in
                // its changed state.
                notes.NotifyPropChange( PropertyIds.Note );
            }
            public override void Clear()
            {
                this.notes.ClearHelper(false);
            }
            public override int Add( object value )
            {
                // A value that is not a Note reaches AddNoteHelper as null through the "as" cast.
                // The return value is whatever index AddNoteHelper reports.
                return notes.AddNoteHelper( value as Note );
            }
            public override int Count
            {
                get { return this.notes.Count; }
            }
            public override void RemoveAt( int index )
            {
                // Looks the note up by index first and then removes it by reference. An
                // out-of-range index fails in the indexer before anything is removed.
                notes.RemoveHelper(notes[index], false );
            }
            public override object this[ int index ]
            {
                get { return notes[ index ]; }
            }
            public override IEnumerator GetEnumerator()
            {
                return this.notes.GetEnumerator();
            }
        }
        #endregion //NotesAdapter Class
    }
    #endregion // NotesDataBinding Class
}
