using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using Infragistics.Shared;

using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
    //ABOUT: Projects in the UltraCalendarInfo Tasks Collection format.
    /// <summary>
    /// A collection of <see cref="Project"/> sub objects.
    /// </summary>
    [Serializable()]
    public class ProjectsCollection : KeyedSubObjectsCollectionBase, IEnumerable<Project>, ISerializable
    {
        private UltraCalendarInfo calendarInfo = null;
        private UnassignedProject unassignedProject = null;

        /// <summary>
        /// Creates a new <b>ProjectsCollection</b> instance.
        /// </summary>
        /// <param name="calendarInfo"></param>
        internal ProjectsCollection(UltraCalendarInfo calendarInfo)
            :
            base()
        {
            this.calendarInfo = calendarInfo;

            // Reading the property creates the unassigned project, so every collection starts with
            // it at index 0.
            base.InternalAdd(this.UnassignedProject);
        }

        /// <summary>
        /// Gets the initial capacity of the internal array list that
        /// underlies this collection.
        /// </summary>
        /// <seealso cref="InitialCapacity"/>
        protected override int InitialCapacity { get { return 10; } }

        /// <summary>
        /// Returns false to indicate the collection is not read-only.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }

        internal UltraCalendarInfo CalendarInfo
        {
            get { return this.calendarInfo; }
        }

        internal void InitCalendarInfo(UltraCalendarInfo value)
        {
            this.calendarInfo = value;
        }

        /// <summary>
        /// Returns the special project.
        /// </summary>
        public UnassignedProject UnassignedProject
        {
            get
            {
                // Created on first use; deserialization can set the field before this runs, so the
                // restored instance is reused rather than replaced.
                if (this.unassignedProject == null)
                    this.unassignedProject = new UnassignedProject(this);

                return this.unassignedProject;
            }
        }

        /// <summary>
        /// Returns an Project based on an index into this collection. 
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The index value can range
        /// from 0 to the <see cref="SubObjectsCollectionBase.Count"/>
        /// minus one. If an attempt
        /// is made to get an object at an index that is larger or equal
        /// than the value of the <see cref="SubObjectsCollectionBase.Count"/>
        /// property, or no items have
        /// been added to the collection (so the <see cref="SubObjectsCollectionBase.Count"/> 
        /// property of the collection is 0) an <see cref="System.ArgumentOutOfRangeException"/>
        /// will be thrown.
        /// </p>
        /// </remarks>
        /// <param name="index">Index of the item to return.</param>
        /// <seealso cref="SubObjectsCollectionBase.Count"/>
        public Project this[int index]
        {
            get { return this.GetItem(index) as Project; }
        }

        /// <summary>
        /// Returns an Project using its key as an index.
        /// </summary>
        /// <remarks>
        /// If the <b>Project</b> is not
        /// a member of this collection, null is returned.
        /// </remarks>
        /// <param name="key">
        /// Key of the <see cref="Project"/> to return.
        /// </param>
        /// <seealso cref="Project.Key"/>
        public Project this[string key]
        {
            get { return this.GetItem(key) as Project; }
        }

        /// <summary>
        /// Creates and adds an <b>Project</b> to this collection, with
        /// the specified name and start date.
        /// </summary>
        /// <param name="name">The Project's <see cref="Project.Name"/></param>
        /// <param name="startDate">The Project's <see cref="Project.StartDate"/></param>
        public Project Add(string name, DateTime startDate)
        {
            // Create the project.
            //
            Project project = new Project(this, name, startDate);

            // No need to notify. NotifyPropChange call will happen in AddHelper method.
            //
            this.AddHelper(project, true /*notify*/);

            return project;
        }

        /// <summary>
        /// Adds an <see cref="Project"/> to this collection.
        /// </summary>
        /// <param name="project"><b>Project</b> to add.</param>
        public void Add(Project project)
        {
            // Passing notify true makes the collection raise a Projects change after the item is
            // added.
            this.AddHelper(project, true);
        }

        /// <remarks>
        /// This method is 'internal' because we allow a more
        /// developer-friendly Add method that takes a key
        /// and returns the added item for convenience.
        /// </remarks>
        /// <summary>
        /// Adds a <see cref="Project"/> to this collection,
        /// specifying whether to notify the SubObjectPropChanged event of the parent
        /// </summary>
        internal void AddHelper(Project project, bool notify)
        {
            this.AddHelper(project, notify, false);
        }

        /// <summary>
        /// Adds a <see cref="Project"/> to this collection,
        /// specifying whether to notify the SubObjectPropChanged event of the parent
        /// </summary>
        internal void AddHelper(Project project, bool notify, bool allowAddUnassignedProject)
        {
            this.AddHelper(project, notify, allowAddUnassignedProject, true);
        }

        internal void AddHelper(Project project, bool notify, bool allowAddUnassignedProject, bool addToDataSource)
        {
            if (project == null)
                throw new ArgumentNullException("project");

            IList list = this.List;

            // Project keys are unique per collection.
            //
            if (this.Exists(project.Key))
            {
                return;
            }
            else
            {
                // Only the constructor and deserialization pass true here; public Add can never
                // add a second unassigned project.
                if (!allowAddUnassignedProject && project is UnassignedProject)
                    throw new ArgumentException(SR.GetString("ProjectsCollection_Exception_CannotAddUnassignedProject"));
            }

            // If the configuration is currently in some other collection,
            // remove it, but don't error.
            //
            ProjectsCollection oldCollection = project.ParentCollection;

            if (oldCollection != null)
            {
                // If we are changing parents to the same collection (not previously possible),
                // no change is needed, other than to move the item to the end of the internal list.
                //
                if (oldCollection == this)
                {
                    // Moving within the same collection takes the item out first, so the Add below
                    // puts it at the end rather than listing it twice.
                    int index = list.IndexOf(project);
                    if (0 <= index)
                        list.RemoveAt(index);
                }
                else
                {
                    oldCollection.Remove(project);
                }
            }

            // We want to hear about prop changes
            //
            project.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // Add it to our list.
            //
            list.Add(project);

            // Keep track of its owner. The property checks for and ignores attempts to
            // set the owner to ourselves if it is the Unassigned project.
            //
            project.ParentCollection = this;

            // Internal sync paths pass false because the row already exists in the data source;
            // adding it again would duplicate it.
            if (addToDataSource)
                this.AddProjectToDataSource(project);

            // refresh the CalendarInfo.Tasks project task list
            this.DirtyAllProjectTasksCollections(false);

            UltraCalendarInfo ci = this.CalendarInfo;
            if (null != ci)
                ci.Tasks.OnProjectsChanged(project, TasksCollectionChangeType.ProjectAdded);

            if (notify)
                this.NotifyPropChange(PropertyIds.Projects);

        }

        /// <summary>
        /// Removes the <see cref="Project"/> if contained within this
        /// collection and optionally calls its Dispose method.
        /// </summary>
        /// <param name="project"><b>Project</b> to remove.</param>
        public void Remove(Project project)
        {
            this.RemoveHelper(project, true);
        }

        /// <summary>
        /// Removes the <see cref="Project"/> at a specific index. 
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The index value can range
        /// from 0 to the value of the <see cref="SubObjectsCollectionBase.Count"/> property
        /// minus one. 
        /// </p>
        /// <p class="body">
        /// If an attempt
        /// is made to remove an item at an index that is larger or equal
        /// than the value of the <see cref="SubObjectsCollectionBase.Count"/> property,
        /// or no items have been added to the collection (so the <see cref="SubObjectsCollectionBase.Count"/> 
        /// property of the collection is 0)
        /// an <see cref="ArgumentOutOfRangeException"/> will be thrown.
        /// </p>
        /// </remarks>
        /// <param name="index">Index of the <b>Project</b> to remove.</param>
        public void RemoveAt(int index)
        {
            // The index is checked by the indexer, which throws for an index out of range before
            // anything is removed.
            Project project = this[index];

            this.RemoveHelper(project, true);
        }

        /// <remarks>
        /// This method is internal because we allow a more developer-friendly
        /// Remove method that takes an index for convenience.
        /// </remarks>
        /// <summary>
        /// Removes the <see cref="Project"/> from this collection and optionally calls dispose on it.
        /// Notifies parent control's SubObjectPropChanged event using the 'notify' flag
        /// </summary>
        internal void RemoveHelper(Project project, bool notify)
        {
            this.RemoveHelper(project, notify, false);
        }

        /// <summary>
        /// Removes the <see cref="Project"/> from this collection and optionally calls dispose on it.
        /// Notifies parent control's SubObjectPropChanged event using the 'notify' flag.
        /// Disposes of the 'project' object if 'dispose' flag is true.
        /// </summary>
        internal void RemoveHelper(Project project, bool notify, bool dispose)
        {
            this.RemoveHelper(project, notify, dispose, true);
        }

        internal void RemoveHelper(Project project, bool notify, bool dispose, bool removeFromDataSource)
        {
            if (project == null)
                throw new ArgumentNullException("project");

            // The unassigned project can never be removed, so Clear leaves it in place and a
            // cleared collection still has a count of one.
            if (project == this.UnassignedProject)
                return;

            // We don't need to hear about prop changes anymore.
            //
            project.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            IList list = this.List;

            // Remove the project from our list (it was the RemoveHelper's responsibility
            // to check if it is actually in our list).
            //
            list.Remove(project);

            project.ParentCollection = null;

            // Remove the project from the data source
            //
            if (removeFromDataSource)
                this.RemoveProjectFromDataSource(project);

            UltraCalendarInfo ci = this.CalendarInfo;

            if (null != ci)
            {
                // Notified after the project is out of the list and has no parent, so handlers see
                // the collection without it.
                project.OnRemovedFromCollection(ci.Projects);

                ci.Tasks.OnProjectsChanged(project, TasksCollectionChangeType.ProjectRemoved);
            }

            // Dispose of the project if requested.
            //
            if (dispose)
                project.Dispose();

            // A disposed project sends no change notice; with dispose set, callers raise any
            // notice themselves.
            if (notify && !dispose)
                this.NotifyPropChange(PropertyIds.Projects);
        }

        /// <summary>
        /// Clears this collection (removes all <see cref="Project"/> objects) and
        /// sends a property change notification so the appearance is updated.
        /// </summary>
        public void Clear()
        {
            this.Clear(true, false);
        }

        /// <summary>
        /// Clears this collection (removes all <see cref="Project"/> objects) and
        /// optionally sends a property change notification so the appearance is updated.
        /// </summary>
        internal void Clear(bool notify, bool isDisposing)
        {
            this.Clear(notify, isDisposing, true);
        }

        internal void Clear(bool notify, bool isDisposing, bool removeFromDataSource)
        {
            IList list = this.List;

            // We count backwards because RemoveHelper implementations should
            // actually remove items from the underlying internal collection.
            //
            for (int i = list.Count - 1; 0 <= i; --i)
            {
                // Cast rightly, we only add Project instances to the List.
                //
                Project project = list[i] as Project;

                // RemoveHelper should dispose of the project only if we're been asked to
                // dispose of them as well (if we're not disposingOfProjects).
                //
                this.RemoveHelper(project, false /*notify*/, isDisposing /*dispose*/, removeFromDataSource);
            }

            if (notify && !isDisposing)
                this.NotifyPropChange(PropertyIds.Projects);
        }

        internal bool ShouldSerialize()
        {
            // The unassigned project is always present, so Count is never zero and this returns
            // true even with no other projects.
            return 0 < this.Count || base.ShouldSerializeTag();
        }

        internal void Reset(bool notify, bool dispose)
        {
            // Clear without notification.
            //
            this.Clear(false /*notify*/, dispose /*isDisposing*/);

            // Only the tag is reset; the unassigned project stays after the clear.
            this.tagValue = null;

            if (notify && !dispose)
                this.NotifyPropChange(PropertyIds.Projects);
        }

        /// <summary>
        /// Overridden. Clears the collection and sets up the underlying ArrayList 
        /// to make it eligible for garbage collection.
        /// </summary>
        protected override void OnDispose()
        {
            // Reset with dispose set disposes every removable project and sends no notice, which
            // suits teardown.
            this.Reset(false /*notifyPropChange*/, true /*dispose*/);

            base.OnDispose();
        }

        /// <summary>
        /// Overriden. Called when a sub object is notified and allows notification of the parent class about notification of the parent class about changes to child objects. 
        /// </summary>
        /// <param name="propChange"><see cref="PropChangeInfo"/> that describes the property and changes.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            this.NotifyPropChange(PropertyIds.Projects, propChange);
        }

        internal void DirtyAllProjectTasksCollections(bool rebuild)
        {
            // Without a calendar info there are no task lists to refresh, and the call does
            // nothing.
            if (this.calendarInfo != null)
            {
                RootTasksCollection tasks = this.calendarInfo.Tasks;
                tasks.DirtyProjectTasksCollections();

                if (rebuild)
                    tasks.DirtyProjectTasksTable();
            }
        }


        // TYPED IEnumerator INTERFACE IMPLEMENTATION
        //
        IEnumerator<Project> IEnumerable<Project>.GetEnumerator()
        {
            // Items are read by index into the live list, so adding or removing projects during
            // enumeration can skip items or go out of range.
            ArrayList list = this.List;

            for (int i = 0, count = list.Count; i < count; ++i)
            {
                Project project = list[i] as Project;

                // Entries that are not projects are skipped rather than failing the enumeration.
                if (null != project)
                    yield return project;
            }
        }

        // UNTYPED IEnumerator INTERFACE IMPLEMENTATION
        //
        IEnumerator IEnumerable.GetEnumerator() { return ((IEnumerable<Project>)this).GetEnumerator(); }


        // WINFORMS SERIALIZATION INFRASTRUCTURE
        //
        // This constructor is used to initialize the object when
        // being deserialized.
        //
        // NOTE: This is 'protected' because you are not supposed to
        // change the 'info' object and are not encouraged to keep
        // a reference since InitializeFromSerializationInfo(info)
        // should extract all necessary information from the 'info'
        // object, and return.
        //
        /// <summary>
        /// Constructor used for serialization of the instance.
        /// </summary>
        protected ProjectsCollection(SerializationInfo info, StreamingContext context)
        {
            // WORKAROUND: For Runtime Break issue pertaining to .NET Runtimes prior
            //             to the version released with .Net framework 1.1 SP1.
            //             SB2187_Workaround.
            // - See BufferedFormatter (Buffered.cs) for more details.
            //
            bool msgSB2187_MakeFirstNullSubObjectInstance = false;

            // Entries come in saved order, which writes the unassigned project first at key "0".
            foreach (SerializationEntry entry in info)
            {
                if (entry.ObjectType == typeof(Project)
                    ||
                    entry.ObjectType.IsSubclassOf(typeof(Project)))
                {
                    Project project = Utils.DeserializeProperty(entry, typeof(Project), null) as Project;

                    if (null != project)
                    {
                        // WORKAROUND: For Runtime Break issue pertaining to .NET Runtimes prior
                        //             to the version released with .Net framework 1.1 SP1.
                        //             SB2187_Workaround.
                        // - See BufferedFormatter (Buffered.cs) for more details.
                        //
                        // Now restore the state for this flag.
                        //
                        this.AddHelper(project, false /*notify*/, !msgSB2187_MakeFirstNullSubObjectInstance /*allowAddUnassignedProject*/);

                        // WORKAROUND: For Runtime Break issue pertaining to .NET Runtimes prior
                        //             to the version released with .Net framework 1.1 SP1.
                        //             SB2187_Workaround.
                        // - See BufferedFormatter (Buffered.cs) for more details.
                        //
                        msgSB2187_MakeFirstNullSubObjectInstance = project.IsUnassigned;

                        // WORKAROUND: For Runtime Break issue pertaining to .NET Runtimes prior
                        //             to the version released with .Net framework 1.1 SP1.
                        //             SB2187_Workaround.
                        // - See BufferedFormatter (Buffered.cs) for more details.
                        // - A null instance of the UAT is always (WE CONTROL) the first project
                        //   in the collection and because we still hold a strong reference
                        //   to the original UAT we store this reference for reassigning to
                        //   the UAT after the fact.
                        //
                        if (project.IsUnassigned)
                            unassignedProject = project as UnassignedProject;

                    }
                }
                else
                {
                    switch (entry.Name)
                    {
                        // Tag is the only non-project entry that is read back; any other name is
                        // ignored.
                        case "Tag":
                            {
                                base.DeserializeTag(entry);
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Used to serialize the instance.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        private void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The position is used as the entry name, so the order, with the unassigned project
            // first, is what deserialization sees.
            for (int i = 0, count = this.Count; i < count; i++)
                Utils.SerializeProperty(info, i.ToString(), this[i]);

            base.SerializeTag(info);
        }

        internal void DirtyAllProjects(bool simpleDirtying)
        {
            UltraCalendarInfo ci = this.calendarInfo;

            for (int i = 0, count = this.Count; i < count; i++)
            {
                Project project = this[i];

                // Simple dirtying only flags bound values for a later read; otherwise each item is
                // reloaded from its row right away.
                if (simpleDirtying)
                    project.DirtyBoundPropertyValue(ProjectBoundPropertyIds.All);
                else
                {
                    IDataBoundItem ibi = project;
                    ibi.DirtyItem(this.CalendarInfo, false);
                }
            }
        }
 
        #region Data Binding methods

        /// <summary>
        /// Adds a project instance to the data source.
        /// </summary>
        private Object AddProjectToDataSource(Project project)
        {
            // Without a calendar info, bindings or binding list, nothing is written and null is
            // returned, so unbound collections work as plain lists.
            ProjectsDataBinding apptDataBinding = (null != this.CalendarInfo) ? this.CalendarInfo.DataBindingsForProjects : null;
            IBindingList bindingList = (null != apptDataBinding) ? apptDataBinding.BindingList : null;

            if (null == bindingList)
                return null;

            // Must shutdown the wiring before making changes.
            //
            apptDataBinding.WireDataSource(false);

            // Create the project and add it to the data source.
            //
            Object newDataSourceItem = bindingList.AddNew();

            // Initialize the new instance.
            //
            DataBindingsBase.BeginEdit(newDataSourceItem);
            try
            {
                // These props are required but we don't want to dirty them because they weren't dirty up to now.
                //
                PropertyDescriptor propDesc = null;

                // These four ids line up by position with the values below; keep both arrays in
                // the same order and length or values land in the wrong member.
                ProjectsDataBindingPropertyIds[] reqPropIds = new ProjectsDataBindingPropertyIds[4] {
                    ProjectsDataBindingPropertyIds.IdMember,
                    ProjectsDataBindingPropertyIds.KeyMember,
                    ProjectsDataBindingPropertyIds.NameMember,
                    ProjectsDataBindingPropertyIds.StartDateMember
                };

                object[] reqPropVals = new object[4] {
                    project.Id,
                    project.Key,
                    project.Name,
                    project.StartDate
                };

                List<ProjectsDataBindingPropertyIds> reqPropIdList = new List<ProjectsDataBindingPropertyIds>( reqPropIds );
                List<object> reqPropValList = new List<object>( reqPropVals );

                for (int i = 0; i < reqPropIdList.Count; i++)
                {
                    propDesc = apptDataBinding.PropertyDescriptors[(int)reqPropIdList[i]];

                    // A member with no descriptor is skipped, so a source that binds only some
                    // members still accepts the new row.
                    if (null != propDesc)
                        DataBindingsBase.SetValueOnPropertyDescriptor(propDesc, newDataSourceItem, reqPropValList[i], reqPropIdList[i]);
                }

                // Set the serialized project buffer.
                //
                propDesc = apptDataBinding.PropertyDescriptors[(int)ProjectsDataBindingPropertyIds.AllPropertiesMember];

                if (null != propDesc)
                {
                    byte[] bytes = apptDataBinding.SaveProject(project);
                    DataBindingsBase.SetValueOnPropertyDescriptor(propDesc, newDataSourceItem, bytes, ProjectsDataBindingPropertyIds.AllPropertiesMember);
                }

                // do not dirty the props because the value is the same as what was dirty before
                project.CleanBoundPropertyValue(ProjectBoundPropertyIds.All);
            }
            finally
            {
                // EndEdit runs even if a setter throws, so the row is never left in edit mode.
                DataBindingsBase.EndEdit(newDataSourceItem);
            }

            // The binding manager must be re-wired. Otherwise things get out of synch.
            //
            apptDataBinding.WireDataSource(true);

            // NOTE: The project hasn't been wired to the data source yet. In order to access it now,
            // we'll need to search for it.
            //
            IDataBoundItem newAppt = project;
            bool found = false;
            int index;

            for (index = bindingList.Count - 1; 0 <= index; index--)
            {
                // The new row is found by comparing the object each list entry resolves to,
                // because the binding list may hand back wrapped rows; the scan runs from the end
                // since AddNew appends.
                if (DataBindingUtils.GetObjectForComparison(bindingList[index]) == DataBindingUtils.GetObjectForComparison(newDataSourceItem))
                {
                    newAppt.ListObject = newDataSourceItem;
                    newAppt.ListIndex = index;
                    found = true;
                    break;
                }
            }

            // Reaching here means the row created by AddNew is no longer in the list after
            // rewiring, so the project would stay unbound; this is raised instead of returning
            // null.
            if (!found)
                throw new System.Exception("Internal: Data binding error -- can't bind new project.");

            return newDataSourceItem;
        }

        private bool RemoveProjectFromDataSource(Project project)
        {
            // Like the add path, without a calendar info, bindings or binding list nothing is
            // removed and false is returned.
            DataBindingsBase apptDataBinding = (null != this.CalendarInfo) ? this.CalendarInfo.DataBindingsForProjects : null;
            IBindingList bindingList = (null != apptDataBinding) ? apptDataBinding.BindingList : null;
            if (null == bindingList)
                return false;

            IDataBoundItem propAppt = project;
            int index = propAppt.ListIndex;

            apptDataBinding.WireDataSource(false);
            try
            {
                bindingList.RemoveAt(index);
            }
            catch
            {
                // If the removal throws, wiring is restored and this returns without shifting
                // the later indexes, since no row was removed.
                apptDataBinding.WireDataSource(true);
                return false;
            }
            apptDataBinding.WireDataSource(true);

            IDataBoundItem ibi;

            for (int i = 0, count = this.Count; i < count; i++)
            {
                ibi = this.GetItem(i) as IDataBoundItem;

                // Removing a row shifts every later row up by one, so each project past the
                // removed index has its index lowered and its row object fetched again. Example:
                // removing index 2 from five rows moves the projects at 3 and 4 to 2 and 3.
                if (ibi.ListIndex > index)
                {
                    ibi.ListIndex--;
                    ibi.ListObject = bindingList[ibi.ListIndex];
                }
            }

            return true;
        }

        #endregion // Data Binding methods
    }
}
