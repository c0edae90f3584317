using System;
using System.Collections;
using System.Collections.Generic;
#if !MONO
using System.ComponentModel;
#endif
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    // ==========================================================================
    // CLASS ProjectsDataBinding
    // ==========================================================================

    //ABOUT: Top level object that holds data binding information for binding projects to a IList.
    /// <summary>
    /// <p class="body">
    /// A class that sets up the binding between a data source and the <see cref="UltraCalendarInfo"/> class.
    /// </p>
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ProjectsDataBinding : DataBindingsBase
    {
        // MEMBER VARIABLES
        //
        private ProjectsAdapter projectsAdapter = null;


        // CONSTRUCTORS
        //
        /// <summary>
        /// Creates a new <b>ProjectDataBinding</b> instance.
        /// </summary>
        /// <param name="calendarInfo"></param>
        internal ProjectsDataBinding(UltraCalendarInfo calendarInfo)
            :
            base(calendarInfo, 5)
        {
        }


        // MEMBER VARIABLES (PROPERTIES)
        //
        internal override DataBoundItemsBase ItemList
        {
            get
            {
                if (null == this.projectsAdapter)
                    this.projectsAdapter = new ProjectsAdapter(this.OwnerCalendarInfo.Projects);

                return this.projectsAdapter;
            }
        }


        // IMPLEMENTATION METHODS
        //
        /// <summary>
        /// Pure virtual method which must be overridden by inheritors to customize property descriptors.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        protected override PropertyDescriptor ItemPropertyDescriptorCreator(System.Type type, string name)
        {
            throw new Exception(SR.GetString("LE_AppointmentsDataBinding_CannotBind"));
        }

        /// <summary>
        /// Pure virtual method which must be overridden to create a new dataBoundItem object for list manipulation
        /// </summary>
        internal override IDataBoundItem DataBoundItemCreator( int listIndex, object listObject, out bool isValidItem )
        {
            Project appointment = new Project(listIndex, listObject);

            IDataBoundItem item = appointment;

            // Fill it in with data.
            //
            isValidItem = item.DirtyItem(this.OwnerCalendarInfo, true);

            return item;
        }

        protected internal override void OnDataSourceRemoved()
        {
            UltraCalendarInfo ci = this.OwnerCalendarInfo;

            if (ci != null)
                ci.Projects.Clear(false /*notify*/, false, false  /*removeFromDataSource*/);
        }

        /// <summary>
        /// Overridden so we can order the tasks in our items list to correspond to the binding list.
        /// </summary>
        /// <param name="itemList">List to synch</param>
        /// <param name="bindingList">BindingList that 'itemList' is to be synched with.</param>
        /// <remarks>
        /// <p class="body">
        /// This is the Master Synchronization Method (when called externally). 
        /// This method should be used to force a synchronization between the 
        /// item list and an IList implementation that holds the model data. 
        /// Generally, when calling this method, both the 'itemList' and the 'boundList'
        /// should have the same number of items though this is not a requirement. If 
        /// one list has more items than the other other, the extra items are added or
        /// removed. The number of items in the item list will always correspond to the
        /// number of items in the bound list. 
        /// </p>
        /// <p clas="body">
        /// Many of the Synchronization methods avoid calling
        /// this method, in an attempt to maintain whatever External Item sorting occurred 
        /// in the original item order.
        /// </p>
        /// 
        /// </remarks>
        protected override void FullSynchronization(IList itemList, IList boundList)
        {
            base.FullSynchronization(itemList, boundList);
        }


        // PROPERTIES
        //
        internal ProjectsCollection ProjectsCollection
        {
            get { return this.OwnerCalendarInfo.Projects; }
        }



        /// <summary>
        /// The member that contains the serialized Project instance.
        /// When this member is set, define project mapping is performed
        /// using the deserialized project.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [DefaultValue(null)]
        public string AllPropertiesMember
        {
            get { return this.GetPropertyName(ProjectsDataBindingPropertyIds.AllPropertiesMember); }
            set { this.SetPropertyName(value, ProjectsDataBindingPropertyIds.AllPropertiesMember); }
        }

        /// <summary>
        /// The member to which the project's StartDate property is bound.
        /// </summary>
        [DefaultValue(null)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string StartDateMember
        {
            get { return this.GetPropertyName(ProjectsDataBindingPropertyIds.StartDateMember); }
            set { this.SetPropertyName(value, ProjectsDataBindingPropertyIds.StartDateMember); }
        }

        /// <summary>
        /// The member to which the project's Name property is bound.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [DefaultValue(null)]
        public string NameMember
        {
            get { return this.GetPropertyName(ProjectsDataBindingPropertyIds.NameMember); }
            set { this.SetPropertyName(value, ProjectsDataBindingPropertyIds.NameMember); }
        }

        /// <summary>
        /// The member to which the project's Id property is bound.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [DefaultValue(null)]
        public string IdMember
        {
            get { return this.GetPropertyName(ProjectsDataBindingPropertyIds.IdMember); }
            set { this.SetPropertyName(value, ProjectsDataBindingPropertyIds.IdMember); }
        }

        /// <summary>
        /// The member to which the project's Key property is bound.
        /// </summary>
        [DefaultValue(null)]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string KeyMember
        {
            get { return this.GetPropertyName(ProjectsDataBindingPropertyIds.KeyMember); }
            set { this.SetPropertyName(value, ProjectsDataBindingPropertyIds.KeyMember); }
        }

        private bool IsMemberPropertySet
        {
            get
            {
                string[] propertyNames = this.PropertyNames;

                for (int propertyCount = (null == propertyNames) ? 0 : propertyNames.Length, i = 0; i < propertyCount; i++)
                {
                    if (!string.IsNullOrEmpty(propertyNames[i]))
                        return true;
                }
                return false;
            }
        }

        internal bool IsRequired(ProjectsDataBindingPropertyIds propId)
        {
            switch (propId)
            {
                case ProjectsDataBindingPropertyIds.NameMember:
                case ProjectsDataBindingPropertyIds.StartDateMember:
                    return true;
                default:
                    return false;
            }
        }

        // IMPLEMENTATION METHODS
        private string GetPropertyName(ProjectsDataBindingPropertyIds propId)
        {
            return this.PropertyNames[(int)propId];
        }


        private void SetPropertyName(string name, ProjectsDataBindingPropertyIds propId)
        {
            string stripped = DataBindingUtils.StripMember(name);
            string currentVal = this.PropertyNames[(int)propId];
            if (!string.Equals(stripped, currentVal, StringComparison.InvariantCultureIgnoreCase))
            {
                bool fail = false;

                if (!string.IsNullOrEmpty(currentVal))
                {
                    fail = true;
                }

                this.PropertyNames[(int)propId] = stripped;
                this.InitializePropertyDescriptors();

                if (fail && null != this.OwnerCalendarInfo)
                {
                    ProjectsCollection projects = this.OwnerCalendarInfo.Projects;

                    for (int i = 0; i < projects.Count; ++i)
                    {
                        Project project = projects[i];

                        // Dirty things that could be affected.
                        //
                        project.DirtyBoundPropertyValue(propId);
                    }
                }

                // Can't notify tag collection; this call might need to come from a SubObject somewhere.
                //
                this.NotifyPropChange(propId);
            }
        }

        internal static ProjectBoundPropertyIds FromBoundPropId(ProjectsDataBindingPropertyIds propId)
        {
            switch (propId)
            {
                case ProjectsDataBindingPropertyIds.AllPropertiesMember: return ProjectBoundPropertyIds.All;
                case ProjectsDataBindingPropertyIds.IdMember: return ProjectBoundPropertyIds.Id;
                case ProjectsDataBindingPropertyIds.KeyMember: return ProjectBoundPropertyIds.Key;
                case ProjectsDataBindingPropertyIds.NameMember: return ProjectBoundPropertyIds.Name;
                case ProjectsDataBindingPropertyIds.StartDateMember: return ProjectBoundPropertyIds.StartDate;
                default: return ProjectBoundPropertyIds.None;
            }
        }


        internal bool BoundPropertyGet(Project project, ProjectsDataBindingPropertyIds propId, out object value)
        {
            value = DBNull.Value;

            if (null == this.BindingList)
                return false;

            IDataBoundItem iDataBoundItem = project;

            object dataSourceItem = (null == iDataBoundItem) ? null : iDataBoundItem.ListObject;

            UltraCalendarInfo ci = this.OwnerCalendarInfo;

            PropertyDescriptor propertyDescriptor = this.PropertyDescriptors[(int)propId];

            if (null == propertyDescriptor)
                return false;

            object rawValue = null;

            try
            {
                rawValue = propertyDescriptor.GetValue(dataSourceItem);
            }
            catch
            {
                return false;
            }

            // Null, DBNull, DataError -> null
            //
            if (null == rawValue || DBNull.Value == rawValue)
            {
                // Notify the control if a required field is not set.
                //
                if (!project.usedAllProperties && this.IsRequired(propId))
                {
                    // Create EventArgs object
                    //
                    string message = SR.GetString("ProjectsDataBinding_ProjectDataError_DialogMessage");
                    ProjectDataErrorEventArgs errorArgs = new ProjectDataErrorEventArgs(project, propId, this.ShowErrorMessageBox, this.PropertyNames[(int)propId], rawValue, message);

                    // Fire ProjectDataError Event
                    //
                    this.OwnerCalendarInfo.OnProjectDataError(errorArgs);

                    // If the message box is to be shown, show it once and
                    // disable it from appearing again
                    //
                    if (errorArgs.ShowMessageBox)
                    {
                        this.ShowErrorMessageBox = false;
                        UltraMessageBox.UltraMessageBoxManager.Show(message, SR.GetString("ProjectsDataBinding_ProjectDataError_DialogTitle"));
                    }
                }
            }

            return this.Convert(rawValue, propId, out value);
        }


        internal bool Convert(object rawValue, ProjectsDataBindingPropertyIds propId, out object value)
        {
            value = DBNull.Value;
            bool bInfo = false;
            System.Globalization.CultureInfo culture = null;
            string formatString = null;
            IFormatProvider formatProvider = null;

            if (DBNull.Value != rawValue && null != rawValue)
            {
                switch (propId)
                {
                    case ProjectsDataBindingPropertyIds.StartDateMember:
                        value = DataBindingsBase.ConvertDateTimeHelper(rawValue, DateSerializationMode.SerializeDatesAsLocalTime, DateDeserializationMode.Default, formatString, formatProvider);
                        bInfo = (value is DateTime);
                        break;

                    case ProjectsDataBindingPropertyIds.IdMember:
                            value = DataBindingUtils.DataBindConvert(rawValue, typeof(System.Guid), culture, formatString, formatProvider, out bInfo);
                        break;

                    case ProjectsDataBindingPropertyIds.NameMember:
                            value = DataBindingUtils.DataBindConvert(rawValue, typeof(string), culture, formatString, formatProvider, out bInfo);
                        break;

                    case ProjectsDataBindingPropertyIds.KeyMember:
                            value = DataBindingUtils.DataBindConvert(rawValue, typeof(string), culture, formatString, formatProvider, out bInfo);
                        break;

                    case ProjectsDataBindingPropertyIds.AllPropertiesMember:
                        {
                            byte[] bytes = rawValue as byte[];
                            value = (null != bytes) ? Project.FromBytes(bytes) : null;
                            bInfo = (value is Project);
                        }
                        break;
                }
            }

            return bInfo;
        }


        internal bool BoundPropertySet(Project project, ProjectsDataBindingPropertyIds propId, object value)
        {
            // Avoid calling twice in the destroyInstance process
            if (null == project || project.Disposed)
                return false;
            //
            IDataBoundItem iDataBoundItem = project;
            if (null != iDataBoundItem)
            {
                object dataSourceItem = iDataBoundItem.ListObject;
                if (null == dataSourceItem)
                    return false;

                PropertyDescriptor propertyDescriptor = this.PropertyDescriptors[(int)propId];

                if (null != propertyDescriptor)
                {
                    WireDataSource(false);
                    BeginEdit(dataSourceItem);

                    try
                    {
                        if (value == null)
                            value = DBNull.Value;

                        try
                        {
                            propertyDescriptor.SetValue(dataSourceItem, value);
                        }
                        catch
                        {
                            return false;
                        }
                    }
                    finally
                    {
                        EndEdit(dataSourceItem);
                        WireDataSource(true);
                    }

                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Returns true when the object should be serialized. False when no property in this
        /// object should be serialized.
        /// </summary>
        /// <returns></returns>
        public override bool ShouldSerialize()
        {
            return this.IsMemberPropertySet || base.ShouldSerialize();
        }

        /// <summary>
        /// Resets all the properties to their default values.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
        }

        #region Save & Serialize Methods

        internal byte[] SaveProject(Project project)
        {
            return project.Save();
        }

        #endregion Save & Serialize Methods

        private class ProjectsAdapter : DataBoundItemsBase
        {
            private ProjectsCollection projects;

            public ProjectsAdapter(ProjectsCollection projects)
            {
                this.projects = projects;
            }

            public override void DirtyList(bool dirtyEveryItem)
            {
                if (dirtyEveryItem)
                    this.projects.DirtyAllProjects(false);

                this.projects.NotifyPropChange(PropertyIds.Projects);
            }
            public override void Clear()
            {
                this.projects.Clear(false, false, false);
            }

            public override int Add(object value)
            {
                int index = this.projects.Count;
                this.projects.AddHelper(value as Project, false, false, false);

                return index;
            }

            public override int Count
            {
                get { return this.projects.Count; }
            }

            public override void RemoveAt(int index)
            {
                this.projects.RemoveHelper(this.projects[index], false, false, false);
            }

            public override object this[int index]
            {
                get { return this.projects[index]; }
            }

            public override IEnumerator GetEnumerator()
            {
                IEnumerable projects = this.projects;
                return projects.GetEnumerator();
            }

        }
    }

    // ==========================================================================
    // CLASS ProjectDataInitializedEventArgs
    // ==========================================================================
    //ABOUT: EventArgs class for the ProjectDataInitialized event.
    /// <summary>
    /// EventArgs for the <see cref="UltraCalendarInfo.ProjectDataInitialized"/> event.
    /// </summary>
    public class ProjectDataInitializedEventArgs : EventArgs
    {
        private Project project;


        // CONSTRUCTORS
        //
        internal ProjectDataInitializedEventArgs(Project project)
        {
            this.project = project;
        }


        // PROPERTIES
        //
        /// <summary>
        /// The <b>Project</b> that was initialized.
        /// </summary>
        public Project Project { get { return this.project; } }
    }


    // ==========================================================================
    // CLASS ProjectDataErrorEventArgs
    // ==========================================================================
    //ABOUT: EventArgs class for the ProjectDataError event.
    /// <summary>
    /// EventArgs for the <see cref="UltraCalendarInfo.ProjectDataError"/> event.
    /// </summary>
    public class ProjectDataErrorEventArgs : DataErrorEventArgsBase
    {
        // MEMBER VARIABLES
        //
        private Project project = null;
        private ProjectsDataBindingPropertyIds propertyId = ProjectsDataBindingPropertyIds.None;


        // CONSTRUCTORS
        //
        internal ProjectDataErrorEventArgs(
            Project project,
            ProjectsDataBindingPropertyIds propertyId,
            bool showMessageBox,
            string memberName,
            object boundValue,
            string message)
            : base(showMessageBox, memberName, boundValue, message)
        {
            this.project = project;
            this.propertyId = propertyId;
        }


        // PROPERTIES
        //
        /// <summary>
        /// The <b>Project</b> that had the data source error.
        /// </summary>
        public Project Project { get { return this.project; } }

        /// <summary>
        /// The Id of the property that referenced the Project in error.
        /// </summary>
        public ProjectsDataBindingPropertyIds PropertyId { get { return this.propertyId; } }
    }
}
