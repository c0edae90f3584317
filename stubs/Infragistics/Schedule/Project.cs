// Project, the product class that the UltraWinSchedule fragments name but do not hold, written from its callers (ProjectsCollection,
// ProjectsDataBinding, Task, TasksCollection, RootTasksCollection, ReadOnlyTasksCollection): a keyed sub-object
// with an id, a name and a start date that groups the calendar's root tasks, can be bound to a row of a data
// source (a bound value is read from the row while it is marked dirty) and saved to and read from bytes.
// UnassignedProject holds the tasks no project claims.
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	[Serializable]
	public partial class Project : KeyedSubObjectBase, ISerializable, IDataBoundItem
	{
		private ProjectsCollection parentCollection;
		private string id;
		private string name;
		private DateTime startDate;
		private ReadOnlyTasksCollection tasks;
		private object bindingListObject;
		private int bindingListIndex = -1;
		private ProjectBoundPropertyIds bindingDirtyProps;
		internal bool usedAllProperties;

		internal Project(ProjectsCollection parentCollection, string name, DateTime startDate)
		{
			this.parentCollection = parentCollection;
			this.name = name;
			this.startDate = startDate;
		}

		internal Project(int listIndex, object listObject)
		{
			this.bindingListIndex = listIndex;
			this.bindingListObject = listObject;
			this.bindingDirtyProps = ProjectBoundPropertyIds.All;
		}

		protected Project(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Key":
						base.Key = (string)Utils.DeserializeProperty(entry, typeof(string), null);
						break;
					case "Id":
						this.id = (string)Utils.DeserializeProperty(entry, typeof(string), null);
						break;
					case "Name":
						this.name = (string)Utils.DeserializeProperty(entry, typeof(string), null);
						break;
					case "StartDate":
						this.startDate = (DateTime)Utils.DeserializeProperty(entry, typeof(DateTime), this.startDate);
						break;
					case "Tag":
						this.DeserializeTag(entry);
						break;
				}
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "Key", this.Key);
			Utils.SerializeProperty(info, "Id", this.Id);
			Utils.SerializeProperty(info, "Name", this.Name);
			Utils.SerializeProperty(info, "StartDate", this.StartDate);
			this.SerializeTag(info);
		}

		public string Id
		{
			get { return this.GetBoundString(ProjectsDataBindingPropertyIds.IdMember, ProjectBoundPropertyIds.Id, ref this.id); }
			set { this.SetValue(ref this.id, value, ProjectsDataBindingPropertyIds.IdMember, PropertyIds.Id); }
		}

		public string Name
		{
			get { return this.GetBoundString(ProjectsDataBindingPropertyIds.NameMember, ProjectBoundPropertyIds.Name, ref this.name); }
			set { this.SetValue(ref this.name, value, ProjectsDataBindingPropertyIds.NameMember, PropertyIds.Name); }
		}

		public DateTime StartDate
		{
			get
			{
				object value;
				if ((this.bindingDirtyProps & ProjectBoundPropertyIds.StartDate) != 0 && this.BoundPropertyGet(ProjectsDataBindingPropertyIds.StartDateMember, out value))
					this.startDate = (DateTime)value;
				this.bindingDirtyProps &= ~ProjectBoundPropertyIds.StartDate;
				return this.startDate;
			}
			set
			{
				if (value == this.startDate)
					return;
				this.startDate = value;
				this.BoundPropertySet(ProjectsDataBindingPropertyIds.StartDateMember, value);
				this.NotifyPropChange(PropertyIds.StartDate);
			}
		}

		public virtual bool IsUnassigned { get { return false; } }

		// The root tasks of the calendar that belong to this project.
		public ReadOnlyTasksCollection Tasks
		{
			get
			{
				if (this.tasks == null)
					this.tasks = new ReadOnlyTasksCollection(this);
				return this.tasks;
			}
		}

		internal ProjectsCollection ParentCollection
		{
			get { return this.parentCollection; }
			set { this.parentCollection = value; }
		}

		internal UltraCalendarInfo CalendarInfo
		{
			get { return this.parentCollection != null ? this.parentCollection.CalendarInfo : null; }
		}

		internal new void OnRemovedFromCollection(KeyedSubObjectsCollectionBase primaryCollection)
		{
			base.OnRemovedFromCollection(primaryCollection);
		}

		// The root task after (next) or before the given one among the project's tasks, or null.
		internal Task GetNextPreviousSibling(Task task, bool next)
		{
			ReadOnlyTasksCollection tasks = this.Tasks;
			for (int i = 0; i < tasks.Count; i++)
			{
				if (tasks[i] == task)
					return tasks[next ? i + 1 : i - 1];
			}
			return null;
		}

		// The range the project's tasks span: its start date, the earliest start of its tasks (not before the
		// start date) and the latest end among them. The tasks' own times are read, not their resolved ones, which
		// are worked out from this range.
		internal void GetRange(out DateTime actualStart, out DateTime calculatedStart, out DateTime end)
		{
			actualStart = end = this.StartDate;
			calculatedStart = DateTime.MaxValue;
			TaskRuleManager.GetProjectRange(this, ref calculatedStart, ref end);
			if (calculatedStart == DateTime.MaxValue || calculatedStart < actualStart)
				calculatedStart = actualStart;
		}

		internal void OnTasksCollectionChanged(Task task, TasksCollectionChangeType changeType)
		{
			if (this.tasks != null)
				this.tasks.Dirty();
			this.NotifyPropChange(PropertyIds.Tasks);
		}

		internal void OnTaskTimePropertyChanged(Task task, TaskPropertyIds propId)
		{
			this.NotifyPropChange(PropertyIds.Tasks);
		}

		internal void DirtyBoundPropertyValue(ProjectBoundPropertyIds propIds)
		{
			this.bindingDirtyProps |= propIds;
		}

		internal void DirtyBoundPropertyValue(ProjectsDataBindingPropertyIds propId)
		{
			this.DirtyBoundPropertyValue(ProjectsDataBinding.FromBoundPropId(propId));
		}

		internal void CleanBoundPropertyValue(ProjectBoundPropertyIds propIds)
		{
			this.bindingDirtyProps &= ~propIds;
		}

		private string GetBoundString(ProjectsDataBindingPropertyIds bindingId, ProjectBoundPropertyIds boundId, ref string field)
		{
			object value;
			if ((this.bindingDirtyProps & boundId) != 0 && this.BoundPropertyGet(bindingId, out value))
				field = (string)value;
			this.bindingDirtyProps &= ~boundId;
			return field;
		}

		private void SetValue(ref string field, string value, ProjectsDataBindingPropertyIds bindingId, PropertyIds propId)
		{
			if (value == field)
				return;
			field = value;
			this.BoundPropertySet(bindingId, value);
			this.NotifyPropChange(propId);
		}

		private bool BoundPropertyGet(ProjectsDataBindingPropertyIds propId, out object value)
		{
			value = null;
			UltraCalendarInfo calendarInfo = this.CalendarInfo;
			return this.bindingListObject != null && calendarInfo != null
				&& calendarInfo.DataBindingsForProjects.BoundPropertyGet(this, propId, out value);
		}

		private void BoundPropertySet(ProjectsDataBindingPropertyIds propId, object value)
		{
			UltraCalendarInfo calendarInfo = this.CalendarInfo;
			if (this.bindingListObject != null && calendarInfo != null)
				calendarInfo.DataBindingsForProjects.BoundPropertySet(this, propId, value);
		}

		object IDataBoundItem.ListObject
		{
			get { return this.bindingListObject; }
			set { this.bindingListObject = value; }
		}

		int IDataBoundItem.ListIndex
		{
			get { return this.bindingListIndex; }
			set { this.bindingListIndex = value; }
		}

		// Reloads the project from its row: from the saved form in the all-properties column where there is
		// one, then every bound value is read again on use.
		bool IDataBoundItem.DirtyItem(UltraCalendarInfo calendarInfo, bool checkValidity)
		{
			this.usedAllProperties = false;
			if (this.bindingListObject != null && calendarInfo != null)
			{
				object value;
				if (calendarInfo.DataBindingsForProjects.BoundPropertyGet(this, ProjectsDataBindingPropertyIds.AllPropertiesMember, out value) && value is Project)
				{
					Project saved = (Project)value;
					base.Key = saved.Key;
					this.id = saved.id;
					this.name = saved.name;
					this.startDate = saved.startDate;
					this.usedAllProperties = true;
				}
			}
			this.bindingDirtyProps = ProjectBoundPropertyIds.All;
			if (calendarInfo != null)
				calendarInfo.OnProjectDataInitialized(new ProjectDataInitializedEventArgs(this));
			return true;
		}

		object IDataBoundItem.CloneItem()
		{
			Project clone = new Project(this.parentCollection, this.Name, this.StartDate);
			clone.Key = this.Key;
			clone.id = this.Id;
			return clone;
		}

		void IDataBoundItem.DirtyPropertyCache()
		{
			this.bindingDirtyProps = ProjectBoundPropertyIds.All;
		}

		void IDataBoundItem.VerifyItem()
		{
		}

		public byte[] Save()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
				formatter.Serialize(stream, this);
				return stream.ToArray();
			}
		}

		public static Project FromBytes(byte[] bytes)
		{
			using (MemoryStream stream = new MemoryStream(bytes))
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
				formatter.Binder = new Serialization.Binder();
				return formatter.Deserialize(stream) as Project;
			}
		}
	}

	[Serializable]
	public class UnassignedProject : Project
	{
		internal UnassignedProject(ProjectsCollection parentCollection) : base(parentCollection, null, DateTime.Today)
		{
		}

		protected UnassignedProject(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public override bool IsUnassigned { get { return true; } }
	}
}
