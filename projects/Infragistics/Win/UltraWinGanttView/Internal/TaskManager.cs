/*
 * Keeps a BindingList of TaskProxy wrappers, one for each task in the control's current project,
 * in the flat order of that project's task list, so a grid can bind to it. It subscribes to the
 * control's CalendarInfoAttached event and, for each attached calendar info, to its root tasks'
 * CollectionChanged and SubObjectPropChanged events and its custom task column changes.
 * ProcessContentsChanged turns task changes into inserts, removals, full rebuilds or
 * expanded-state notifications, while Rebuild and Populate reuse existing proxies by task and
 * raise a single Reset. ITypedList exposes TaskProxy's browsable properties plus one descriptor
 * per custom column. A separate cached VisibleTasks list is cleared whenever tasks, expansion or
 * the project change.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Win.UltraWinSchedule;
using System.Collections;
using System.ComponentModel;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinGanttView.Printing;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.UltraWinGanttView.Internal
{
	//  Implements ITypedList to provide custom column support.
	//
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[Browsable(false)]
	internal class TaskManager : BindingList<TaskProxy>, IDisposable, ITypedList
	{
		internal TaskManager(UltraGanttView control)
		{
			// isCreating is held true for the whole setup so that AddCustomTaskColumn does not
			// dirty the control's metrics while the initial columns are added; the finally block
			// resets it even if setup throws.
			if (control == null) throw new ArgumentNullException("control");

			try
			{
				this.isCreating = true;
				this.control = control;

				this.HookEvents(true);
				// Treats the current calendar info as newly attached (old one null), which fills
				// the list and subscribes to the task and column events right away instead of
				// waiting for CalendarInfoAttached.
				this.OnCalendarInfoAttached(null, new UltraScheduleControlBase.CalendarInfoAttachedEventArgs(this.control.CalendarInfo, null));
			}
			finally
			{
				this.isCreating = false;
			}
		}

		internal TasksCollectionChangedHandler TasksCollectionChangedHandler
		{
			get
			{
				// Created once and reused, so the same delegate instance is passed to every
				// subscribe and unsubscribe.
				if (this.tasksCollectionChangedHandler == null)
					this.tasksCollectionChangedHandler = new TasksCollectionChangedHandler(OnTasksCollectionChanged);

				return this.tasksCollectionChangedHandler;
			}
		}

		internal SubObjectPropChangeEventHandler TasksCollectionSubObjectPropChangeHandler
		{
			get
			{
				if (this.tasksCollectionSubObjectPropChangeHandler == null)
					this.tasksCollectionSubObjectPropChangeHandler = new SubObjectPropChangeEventHandler(OnRootTasksCollectionSubObjectPropChange);

				return this.tasksCollectionSubObjectPropChangeHandler;
			}
		}

		internal UltraGanttView Control { get { return this.control; } }

		public List<Task> VisibleTasks
		{
			get
			{
				// Built on first read and cached until OnVisibleTasksChanged sets it to null;
				// children are included only under tasks the control reports as expanded.
				if (this.visibleTasks == null)
				{
					ReadOnlyTasksCollection rootTasks = this.control.Project.Tasks;
					int rootTasksCount = rootTasks.Count;
					this.visibleTasks = new List<Task>(rootTasksCount);

					this.PopulateFlatList(rootTasks, ref this.visibleTasks, false);
				}

				return this.visibleTasks;
			}
		}

		public OwnersCollection Owners { get { return this.control.CalendarInfo.Owners; } }

		public RootTasksCollection RootTasksCollection { get { return control.CalendarInfo.Tasks; } }

		public UltraCalendarInfo CalendarInfo { get { return this.control.CalendarInfo; } }

		internal TaskProxy this[Task task]
		{
			get
			{
				TaskProxy taskProxy = null;
				// Linear search through the proxies by Task.Equals; returns null when the task has
				// no proxy.
				return this.IndexOf(task, out taskProxy) < 0 ? null : taskProxy;
			}
		}

		internal Project Project
		{
			get
			{
				// Taken from the first proxy's task, so it is null while the list is empty.
				return this.Count == 0 ? null : this[0].Task.Project;
			}
		}

		internal DateTime DefaultStartDateTime
		{
			get
			{
				Project project = this.Project;

				// Falls back to today's date when there are no proxies to supply a project.
				return project == null ? DateTime.Today : project.StartDate;
			}
		}

		internal TaskColumnsCollectionChangedHandler TaskColumnsCollectionChangedHandler
		{
			get
			{
				if (this.taskColumnsCollectionChangedHandler == null)
					this.taskColumnsCollectionChangedHandler = new TaskColumnsCollectionChangedHandler(OnTaskColumnsCollectionChanged);

				return this.taskColumnsCollectionChangedHandler;
			}
		}

		/// <summary>
		/// Mirrors the attached calendar info's custom columns in the same order; that order sets
		/// each column's descriptor index.
		/// </summary>
		private List<TaskColumn> CustomTaskColumns
		{
			get
			{
				if (this.customTaskColumns == null)
					this.customTaskColumns = new List<TaskColumn>();

				return this.customTaskColumns;
			}
		}

		private void HookEvents(bool hook)
		{
			bool isControlDisposedOrDisposing = this.control.IsDisposedOrDisposing;

			// When unhooking, it asks for the calendar info only through
			// GetCalendarInfoIfAllocated. When hooking, it uses none if the control is disposing.
			// The task and column handlers are subscribed in OnCalendarInfoAttachedHelper, not
			// here.
			UltraCalendarInfo calendarInfo = !hook ? this.control.GetCalendarInfoIfAllocated() : isControlDisposedOrDisposing ? null : this.control.CalendarInfo;

			if (calendarInfo != null)
			{
				RootTasksCollection rootTasks = calendarInfo.Tasks;

				if (!hook)
				{
					rootTasks.CollectionChanged -= this.TasksCollectionChangedHandler;
					rootTasks.SubObjectPropChanged -= this.TasksCollectionSubObjectPropChangeHandler;
					calendarInfo.CustomTaskColumns.CollectionChanged -= this.TaskColumnsCollectionChangedHandler;
				}
			}

			// A disposing control gets no new CalendarInfoAttached subscription, but an unhook
			// still proceeds.
			if (isControlDisposedOrDisposing)
				if (hook)
					return;

			if (hook)
				this.control.CalendarInfoAttached += new EventHandler<UltraScheduleControlBase.CalendarInfoAttachedEventArgs>(OnCalendarInfoAttached);
			else
				this.control.CalendarInfoAttached -= new EventHandler<UltraScheduleControlBase.CalendarInfoAttachedEventArgs>(OnCalendarInfoAttached);
		}

		internal void OnTaskProxyPropertyChanged(TaskProxy sender, TaskProxyPropertyChangedEventArgs e)
		{
			if (sender == null) return;

			// Dependencies and Resources changes raise no ItemChanged. RowNumber is treated as
			// 1-based, so a task with RowNumber 3 is reported at list index 2.
			if (e.PropId != TaskPropertyIds.Dependencies && e.PropId != TaskPropertyIds.Resources)
			{
				ListChangedEventArgs args = new ListChangedEventArgs(ListChangedType.ItemChanged, sender.Task.RowNumber - 1, -1);
				this.OnListChanged(args);
			}
		}

		internal void OnVisibleTasksChanged()
		{
			// Dropping the cache makes the next VisibleTasks read rebuild it from the current
			// expanded states.
			this.visibleTasks = null;

			this.DirtyVerticalScrollMetrics();
		}

		// Is invoked whenever the contents of the root tasks collection have changed.
		internal void OnTasksCollectionChanged(RootTasksCollection sender, TasksCollectionChangedEventArgs e)
		{
			this.OnVisibleTasksChanged();

			if (e.ChangeType == TasksCollectionChangeType.Clear )
			{
				// On a Clear the vertical metrics are recalculated at once, before the proxies are
				// rebuilt.
				this.control.ScrollManager.DirtyVerticalMetrics();
                this.control.ScrollManager.VerifyVerticalMetrics();
			}

			this.ProcessContentsChanged(e);
		}

		private void OnRootTasksCollectionSubObjectPropChange(PropChangeInfo propChangeInfo)
		{
			PropChangeInfo firstItem = propChangeInfo.FindTrigger(null);

			// Reacts only when the change was raised by the root tasks collection itself rather
			// than passed up from a nested object, and only to ShowPlusMinus, which can change
			// which tasks are visible.
			if (firstItem == propChangeInfo
				&& firstItem.Source == this.control.CalendarInfo.Tasks
				&& firstItem.PropId is TaskPropertyIds)
			{
				TaskPropertyIds taskPropId = (TaskPropertyIds)firstItem.PropId;

				switch (taskPropId)
				{
					case TaskPropertyIds.ShowPlusMinus:
						this.OnVisibleTasksChanged();
						break;
				}
			}
		}

		private void ProcessContentsChanged(TasksCollectionChangedEventArgs args)
		{
			Task task = args.Task;
			Project project = this.control.Project;

			TasksCollectionChangeType changeType = args.ChangeType;

			bool isSorting = changeType == TasksCollectionChangeType.Sort;
			bool isProjectChanging = changeType == TasksCollectionChangeType.ProjectChanged;

			List<Task> list = null;
			this.RootTasksCollection.ProjectTasksTable.TryGetValue(project, out list);

			// With no task or an empty or missing project list, every change except Expand and
			// Collapse is handled as a full Clear, which rebuilds from the list, or empties it
			// when the list is null.
			if (task == null || list == null || list.Count == 0)
			{
				if (changeType != TasksCollectionChangeType.Expand &&
					changeType != TasksCollectionChangeType.Collapse)
				{
					changeType = TasksCollectionChangeType.Clear;
				}
			}

			bool ignore = false;

			// Changes for a different project are dropped, except a ProjectChanged event where
			// either project is unassigned.
			if (project != null && args.Project != null && !project.Equals(args.Project))
			{
				ignore = true;
			}

			if (isProjectChanging)
			{
				if (project.IsUnassigned || args.Project.IsUnassigned)
				{
					ignore = false;
				}
			}

			if (ignore)
				return;

			int count = this.Count;

			switch (changeType)
			{
				case TasksCollectionChangeType.Clear:
				case TasksCollectionChangeType.Reset:
				case TasksCollectionChangeType.Sort:
					{
						// Clear, Reset and Sort all rebuild the whole list. Sort also raises
						// TaskSortCriteriaChanged after the rebuild.
						this.Rebuild(list, true);

						if (isSorting)
							this.OnTaskSortCriteriaChanged();
					}
					break;
				case TasksCollectionChangeType.Add:
					{
						int rowNumber = task.RowNumber;

						#region Populate tempList - add task and descendants...

						// The added task and its whole subtree, collapsed descendants included,
						// get proxies, unlike VisibleTasks, which skips collapsed children.
						List<Task> descendantsAndSelf = new List<Task>();
						descendantsAndSelf.Add(task);

						if (task.HasTasks)
                            PopulateFlatList(task.Tasks, ref descendantsAndSelf, true);

						#endregion // Populate tempList - add task and descendants...

						#region Get the Index of the previous sibling of the added task

						int siblingIndex = list.IndexOf(task);

						// Bail out if the sibling cannot be found.
						if (siblingIndex < 0)
						{
							// If the task data can not be located then completely rebuild this instance,
							// except for the task used as the key in the printed legend.
							if (task.Name != GanttViewLegendKeyUIElement.PRINTING_LEGEND_KEY_TASKNAME)
								this.ProcessContentsChanged(new TasksCollectionChangedEventArgs(task, args.Project, TasksCollectionChangeType.Reset, -1, -1));

							return;
						}

						#endregion // Get the Index of the previous sibling of the added task

						// The new proxies go right after the proxy of the task that precedes the
						// added task in the project list, or at 0 when it is first.
						Task sibling = siblingIndex > 0 ? list[siblingIndex - 1] : null;

						TaskProxy siblingTaskProxy = null;
						int index = sibling == null ? 0 : this.IndexOf(sibling, out siblingTaskProxy) + 1;
						bool isAppending = index >= count;
						// When inserting in the middle, the subtree is inserted in reverse at one
						// fixed index so it ends up in order. For proxies [A, C], adding B with
						// child B1 after A gives index 1: B1 goes in at 1, then B at 1, giving [A,
						// B, B1, C]. At or past the end, items are appended in forward order.
						int startIndex = isAppending ? 0 : descendantsAndSelf.Count - 1;
						int finishIndex = isAppending ? descendantsAndSelf.Count - 1 : 0;
						int incrementBy = isAppending ? 1 : -1;

						// Create TaskProxy wrappers for Task and its descendants.
						for (int i = startIndex; isAppending ? i <= finishIndex : i >= finishIndex; i += incrementBy)
						{
							TaskProxy taskProxy = new TaskProxy(descendantsAndSelf[i], this);

							if (isAppending)
								this.Add(taskProxy);
							else
								this.Insert(index, taskProxy);
						}

						break;
					}
				case TasksCollectionChangeType.Remove:
					{
						// The removed task's row number is 1-based. Proxies after that row whose
						// tasks descend from the removed task are gathered first, so the scan's
						// indexes stay valid, and then disposed and removed.
						int rowIndex = args.RowNumber - 1;

						// Cache removed task and its descendants that will be in the collection to remove.
						List<TaskProxy> proxies = new List<TaskProxy>(1);
						proxies.Add(this[rowIndex]);

						for (int i = rowIndex + 1; i < count; i++)
						{
							TaskProxy proxy = this[i];
							Task proxyTask = proxy.Task;

							if (proxyTask.IsDescendantOf(task))
								proxies.Add(proxy);
						}

						// Remove previously cached task proxies (removed task and its descendants) 
						count = proxies.Count;
						for (int j = 0; j < count; j += 1)
						{
							TaskProxy proxy = proxies[j];
							proxy.Dispose();
							// InternalRemove sets the flag that lets RemoveItem really drop the
							// proxy instead of removing the task from its collection again.
							this.InternalRemove(proxy);
						}

						break;
					}
				case TasksCollectionChangeType.Move:
				case TasksCollectionChangeType.MoveDescendant:
					{
						// Rebuild flat list to reflect new order of descendant...
						this.Rebuild(list, true);
						break;
					}
				case TasksCollectionChangeType.Expand:
				case TasksCollectionChangeType.Collapse:
					{
						// For those, the actual collection of tasks is not changed, only the expanded state
						// of a task. That's why the flat list does not need to be rebuilt.
						this.OnVisibleTasksChanged();
						TaskManagerPropertyChangedType changeTypeCollapsed = TaskManagerPropertyChangedType.ExpandedStateChanged;
						this.FirePropertyChanged(changeTypeCollapsed, this[task]);
						break;
					}
			}

			// Runs after every handled change; the Add path that falls back to a Reset gets it
			// from the recursive call.
			this.DirtyVerticalScrollMetrics();
		}

		private void Rebuild(List<Task> flatList, bool notify)
		{
			int items = 0;

			// Current proxies are collected by task so Populate can reuse them. Only the first
			// proxy for each task is kept.
			Dictionary<Task, TaskProxy> recycled = null;

			if (flatList != null)
			{
				items = flatList.Count;
			
				if (items > 0)
				{
					// Since the TaskProxy compares equal by the underlying Task, we
					// need to ensure that we don't add duplicates to the dictionary.
					recycled = new Dictionary<Task, TaskProxy>(items);

					for (int i = 0, count = this.Count; i < count; i++)
					{
						TaskProxy proxy = this[i];

						if (!recycled.ContainsKey(proxy.Task))
							recycled.Add(proxy.Task, proxy);
					}
				}
			}

			// When items will be repopulated, this clear stays silent and Populate raises the
			// single Reset. If the new list is empty, the clear itself notifies.
			this.Clear(notify && items == 0);

			if (items != 0)
			{
				if (flatList != null)
					this.Populate(notify, recycled);
			}
		}

		/// <summary>
		/// Depth-first walk that adds each task before its children, so the list matches the
		/// on-screen tree order.
		/// </summary>
		private void PopulateFlatList(IEnumerable<Task> tasks, ref List<Task> list, bool includeCollapsedDescendants)
		{
			foreach (Task task in tasks)
			{
				list.Add(task);

				// We must call GetTaskExpanded instead of TaskExpanded because the TaskExpanded method will actually set the 
				// value depending on whether the task contains subtasks.
				if (includeCollapsedDescendants || this.control.GetTaskExpanded(task))
				{
					if (task.HasTasks)
						this.PopulateFlatList(task.Tasks, ref list, includeCollapsedDescendants);
				}
			}
		}

		private void Populate(bool notify)
		{
			Dictionary<Task, TaskProxy> recycled = null;
			this.Populate(notify, recycled);
		}

		private void Populate(bool notify, Dictionary<Task, TaskProxy> recycled)
		{
			// Always clears silently first. If the current project has no entry in
			// ProjectTasksTable, it returns here with the list empty and no Reset raised.
			this.Clear(false);

			RootTasksCollection collection = this.RootTasksCollection;
            Project project = this.control.Project;

			List<Task> list = null;
			if (!collection.ProjectTasksTable.TryGetValue(project, out list))
				return;

			int recievedTasksCount = list.Count;
			int thisCount = this.Count;

			if (thisCount > 0)
			{
				if (thisCount == list.Count)
					return;
				else
					this.Clear(false);
			}

			if (recievedTasksCount != 0)
			{
				bool saved = this.RaiseListChangedEvents;

				try
				{
					// Per-item ListChanged events are muted while proxies are added, then restored
					// in the finally block even if creating a proxy throws.
					this.RaiseListChangedEvents = false;

					// Create new task proxies.
					for (int i = 0; i < recievedTasksCount; i++)
					{
						Task task = list[i];

						TaskProxy taskProxy = null;

						// A recycled proxy is re-added as is, keeping its state. Tasks without one
						// get a new TaskProxy.
						if (recycled != null && recycled.TryGetValue(task, out taskProxy))
							this.Add(task, taskProxy, false);
						else
						{
							taskProxy = new TaskProxy(task, this);
							this.Add(taskProxy);
						}
					}
				}
				finally
				{
					this.RaiseListChangedEvents = saved;
				}
			}

			this.DirtyVerticalScrollMetrics();

			if (notify)
			{
				// One Reset tells bound grids to reread the whole list.
				ListChangedEventArgs args = new ListChangedEventArgs(ListChangedType.Reset, -1, (PropertyDescriptor)null);

				this.OnListChanged(args);
			}
		}

		internal static string ToDisplayName(string propertyName)
		{
			try
			{
				TaskField field;
				// Known field names map to their localized TaskField display name. Unknown names,
				// or any exception during the lookup, return the name unchanged.
				bool success = GridSettings.TaskFieldsDictionary.TryGetValue(propertyName, out field);

				if (success)
					return ToDisplayName(field);
				else
					return propertyName;
			}
			catch
			{
				return propertyName;
			}
		}
		
		internal static string ToDisplayName(TaskField field)
		{
			// The resource key is built from the enum member's name. A null or empty resource
			// string falls back to that name itself.
			string key = string.Format("TaskProxy_PropertyDisplayName_Task.{0}", field);
			string result = SR.GetString(key);

			if (!string.IsNullOrEmpty(result))
				return result;

			return field.ToString();
		}

		public void Clear(bool notify)
		{
			bool saved = this.RaiseListChangedEvents;
			try
			{
				// RaiseListChangedEvents is switched for the duration of the clear only and
				// restored afterwards, so Clear(false) empties the list without a Reset.
				this.RaiseListChangedEvents = notify;
				this.Clear();
			}
			finally
			{
				this.RaiseListChangedEvents = saved;
			}
		}

        // We need to block usage of certain methods since they are inherited
        // but have no effect and just cause exceptions if used.
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		public new void AddNew()
		{
			// These hiding members forward to the base, so behaviour is unchanged. Calls through
			// the list interfaces still reach the BindingList implementations, since this class
			// does not re-declare those interfaces.
			base.AddNew();
		}

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new void EndNew(int itemIndex)
        {
            base.EndNew(itemIndex);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new void CancelNew(int itemIndex)
        {
            base.CancelNew(itemIndex);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new void Add(TaskProxy item)
		{
			base.Add(item);
		}

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new void Insert(int index, TaskProxy item)
		{
			base.Insert(index, item);
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new void Remove(TaskProxy item)
		{
			base.Remove(item);
		}

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new void RemoveAt(int index)
		{
			base.RemoveAt(index);
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new void Clear()
		{
			base.Clear();
		}

		private void Add(Task task, TaskProxy taskProxy, bool notify)
		{
			if (taskProxy == null)
				taskProxy = new TaskProxy(task, this);
			else
			{
				// The proxies being repopulated here are reused rather than disposed.
				if (!task.Equals(taskProxy.Task))
					taskProxy.Initialize(task);
			}

			bool saved = this.RaiseListChangedEvents;

			try
			{
				// Whether this single add raises ListChanged is set by the caller for this call
				// only.
				this.RaiseListChangedEvents = notify;
				this.Add(taskProxy);
			}
			finally
			{
				this.RaiseListChangedEvents = saved;
			}
		}

		internal void AddTask(Task task, TasksCollection collection)
		{
			// Only the task collection is changed here. The proxy list follows through the
			// collection's change events.
			collection.Add(task);
		}

		internal void RemoveTask(Task task, TasksCollection collection)
		{
			collection.Remove(task);
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		protected override void RemoveItem(int index)
		{
			this.DirtyVerticalScrollMetrics();

			// A removal coming from outside, for example a bound grid deleting a row, removes the
			// task from its parent collection and leaves the proxy in place. Clear goes through
			// ClearItems and never reaches this method.
			if (this.isRemovingItemInternally == false)
			{
				TaskProxy proxy = index >= 0 && index < this.Count ? this[index] : null;
				Task task = proxy != null ? proxy.Task : null;

				if (task != null && task.ParentCollection != null)
					task.ParentCollection.Remove(task);
			}
			else
				base.RemoveItem(index);
		}

		private void InternalRemove(TaskProxy item)
		{
			try
			{
				// The flag lets RemoveItem take the base path. The finally block resets it even if
				// the removal throws.
				this.isRemovingItemInternally = true;
				this.Remove(item);
			}
			finally
			{
				this.isRemovingItemInternally = false;
			}
		}

		internal void InsertTask(int index, Task task, TasksCollection collection)
		{
			collection.Insert(index, task);
		}

		internal void ClearTasks(TasksCollection collection)
		{
			collection.Clear();
		}

		private void OnCalendarInfoAttached(object sender, UltraScheduleControlBase.CalendarInfoAttachedEventArgs e)
		{
			this.OnCalendarInfoAttachedHelper(e.Old, e.New);
		}

		internal void OnCalendarInfoAttachedHelper(UltraCalendarInfo oldOne, UltraCalendarInfo newOne)
		{
			// Old proxies are dropped silently before switching sources.
			this.Clear(false);

			// Unhook from old...
			if (oldOne != null)
			{
				oldOne.Tasks.CollectionChanged -= this.TasksCollectionChangedHandler;
				oldOne.Tasks.SubObjectPropChanged -= this.TasksCollectionSubObjectPropChangeHandler;

				oldOne.CustomTaskColumns.CollectionChanged -= this.TaskColumnsCollectionChangedHandler;

				// Copied to an array first because RemoveCustomTaskColumn changes the list being
				// walked; each removal raises PropertyDescriptorDeleted.
				TaskColumn[] removedColumns = this.CustomTaskColumns.ToArray();
				foreach (TaskColumn column in removedColumns)
				{
					this.RemoveCustomTaskColumn(column);
				}
			}

			// Hook new...
			if (newOne != null)
			{
				foreach (TaskColumn column in newOne.CustomTaskColumns)
				{
					this.AddCustomTaskColumn(column);
				}

				// Proxies are filled before the handlers are hooked, and listeners get one Reset.
				this.Populate(true);

				// Unsubscribing before subscribing keeps a repeated attach of the same calendar
				// info from adding the handlers twice.
				newOne.Tasks.CollectionChanged -= this.TasksCollectionChangedHandler;
				newOne.Tasks.CollectionChanged += this.TasksCollectionChangedHandler;

				newOne.Tasks.SubObjectPropChanged -= this.TasksCollectionSubObjectPropChangeHandler;
				newOne.Tasks.SubObjectPropChanged += this.TasksCollectionSubObjectPropChangeHandler;

				newOne.CustomTaskColumns.CollectionChanged -= this.TaskColumnsCollectionChangedHandler;
				newOne.CustomTaskColumns.CollectionChanged += this.TaskColumnsCollectionChangedHandler;

				TaskManagerPropertyChangedType changeType = TaskManagerPropertyChangedType.CalendarInfoAttached;
				this.FirePropertyChanged(changeType, null);
			}
			else
				this.Clear(false);

            // Pass in the new UltraCalendarInfo as the custom column provider.
            this.control.GridSettings.ColumnSettings.InitializeCustomColumnProvider(newOne);

			// Runs whether or not a new calendar info was attached, so the cache never outlives
			// the old source.
			this.OnVisibleTasksChanged();
		}

		internal int IndexOf(Task task)
		{
			TaskProxy taskProxy = null;
			return this.IndexOf(task, out taskProxy);
		}

		private int IndexOf(Task task, out TaskProxy proxy)
		{
			proxy = null;

			// Returns the first match by Task.Equals, or -1 with a null proxy when none is found.
			for (int i = 0, count = this.Count; i < count; i++)
			{
				proxy = this[i];
				Task temp = proxy.Task;

				if (temp.Equals(task))
				{
					return i;
				}
			}

			proxy = null;
			return -1;
		}

		internal void OnProjectChanged(Project project)
		{
			// The project argument is not read. Populate rebuilds from control.Project and raises
			// a Reset.
			this.DirtyVerticalScrollMetrics();
			this.OnVisibleTasksChanged();
			this.Populate(true);
		}

		private void OnTaskColumnsCollectionChanged(TaskColumnsCollection sender, TaskColumnsCollectionChangedEventArgs e)
		{
			// Change types other than Add, Remove and Change are ignored.
			switch (e.ChangeType)
			{
				case TaskColumnsCollectionChangeType.Add:
					this.AddCustomTaskColumn(e.Column);
					this.DirtyVerticalScrollMetrics();
					break;
				case TaskColumnsCollectionChangeType.Remove:
					this.RemoveCustomTaskColumn(e.Column);
					this.DirtyVerticalScrollMetrics();
					break;
				case TaskColumnsCollectionChangeType.Change:
					this.ChangeCustomTaskColumn(e.Column);
					this.DirtyVerticalScrollMetrics();
					break;
			}
			
		}

		/// <summary>
		/// Raised through OnVerticalScroll, OnTaskSortCriteriaChanged, OnTaskRemoved and
		/// FirePropertyChanged, each only when a handler is attached.
		/// </summary>
		internal event ScrollBarValueChangedHandler VerticalScroll;
		internal event EventHandler TaskSortCriteriaChanged;
		internal event TaskRemovedHandler TaskRemoved;
		internal event TaskManagerPropertyChangedHandler PropertyChanged;


        void IDisposable.Dispose()
        {
            this.Dispose();
        }

		internal void Dispose()
		{
			// Disposal only unsubscribes. The proxies themselves stay in the list.
			this.HookEvents(false);
		}

		internal void FirePropertyChanged(TaskManagerPropertyChangedType changeType, object context)
		{
			// Changes fired from code report the Code trigger.
			FirePropertyChanged(changeType, context, TaskManagerPropertyChangedTrigger.Code);
			
		}

		internal void FirePropertyChanged(TaskManagerPropertyChangedType changeType, object context, TaskManagerPropertyChangedTrigger trigger)
		{
			if (this.PropertyChanged != null)
			{
				TaskManagerPropertyChangedEventArgs args = new TaskManagerPropertyChangedEventArgs(changeType, context, trigger);
				this.PropertyChanged(this, args);
			}
		}

		internal void OnVerticalScroll(ScrollBarInfo vScrollBar, int firstRowIndex)
		{
			if (this.VerticalScroll != null)
				this.VerticalScroll(vScrollBar, firstRowIndex);
		}

		internal void OnTaskSortCriteriaChanged()
		{
			if (this.TaskSortCriteriaChanged != null)
				this.TaskSortCriteriaChanged(this, EventArgs.Empty);
		}

		internal void OnTaskRemoved(Task task)
		{
			if (this.TaskRemoved != null)
				this.TaskRemoved(this, task);
		}

		private void DirtyVerticalScrollMetrics()
		{
			// Skipped while the control is being disposed.
			if (this.control.IsDisposedOrDisposing == false)
				this.control.ScrollManager.DirtyVerticalMetrics();
		}

		PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			// listAccessors is ignored, so every caller gets the same flat set. Base properties
			// come first and custom columns follow in CustomTaskColumns order, which the column
			// index math depends on.
			Type elementType = typeof(TaskProxy);

			// First get all the property descriptors for the TaskProxy type.
			PropertyDescriptorCollection propertyDescriptorsBase = TypeDescriptor.GetProperties(elementType, new Attribute[] { new BrowsableAttribute(true) });

			// throw the data from the base descriptors into a list
			List<PropertyDescriptor> resultList = new List<PropertyDescriptor>();
			foreach (PropertyDescriptor q in propertyDescriptorsBase)
				resultList.Add(q);

			// Append TaskCustomColumnPropertyDescriptors, so that they will appear in the drop down list in the Column Chooser	
			if (this.customTaskColumns != null)
			{
				foreach (TaskColumn taskColumn in this.customTaskColumns)
				{
					TaskCustomColumnPropertyDescriptor taskCustomColumnPropertyDescriptor =
						new TaskCustomColumnPropertyDescriptor(taskColumn, null);

					resultList.Add(taskCustomColumnPropertyDescriptor);
				}
			}

			return new PropertyDescriptorCollection(resultList.ToArray());
		}

		string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
		{
			// Always returns this fixed name.
			return "TaskFields";
		}

		private void AddCustomTaskColumn(TaskColumn taskColumn)
		{
			// Metrics are not dirtied during construction or in design mode; the same check
			// appears in the remove and change paths.
			if (this.isCreating == false &&
					this.control != null &&
					this.control.IsDesignMode == false)
				this.control.Metrics.DirtyAll();

			this.CustomTaskColumns.Add(taskColumn);

			// The index assumes the browsable TaskProxy properties fill the first TaskFieldCount -
			// 1 slots. With N = TaskFieldCount, the first custom column is at N - 1 and the third
			// at N + 1; the count is read after the add.
			int newIndex = GridSettings.TaskFieldCount - 1 + (this.CustomTaskColumns.Count - 1);

			ListChangedEventArgs args = new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, newIndex);
			this.OnListChanged(args);
		}

		private void RemoveCustomTaskColumn(TaskColumn taskColumn)
		{
			if (this.isCreating == false &&
					this.control != null &&
					this.control.IsDesignMode == false)
				this.control.Metrics.DirtyAll();

			// The position is read before the column is removed, so the event reports where the
			// descriptor was. A control being disposed gets no event.
			int newIndex = this.CustomTaskColumns.IndexOf(taskColumn);

			newIndex += GridSettings.TaskFieldCount - 1;

			this.CustomTaskColumns.Remove(taskColumn);

			if (this.control != null &&
					this.control.IsDisposedOrDisposing == false)
			{
				ListChangedEventArgs args = new ListChangedEventArgs(ListChangedType.PropertyDescriptorDeleted, newIndex);
				this.OnListChanged(args);
			}
		}

		private void ChangeCustomTaskColumn(TaskColumn taskColumn)
		{
			if (this.isCreating == false &&
					this.control != null &&
					this.control.IsDesignMode == false)
				this.control.Metrics.DirtyAll();

			int index = this.CustomTaskColumns.IndexOf(taskColumn);

			index += GridSettings.TaskFieldCount - 1;

			// The descriptor is looked up at the same computed index as in AddCustomTaskColumn, so
			// the two orderings must agree.
			PropertyDescriptorCollection allPropertyDescriptors = ((ITypedList)this).GetItemProperties(null);

			PropertyDescriptor pd = allPropertyDescriptors[index];

			ListChangedEventArgs args = new ListChangedEventArgs(ListChangedType.PropertyDescriptorChanged, pd);
			this.OnListChanged(args);

			UltraGridColumn column = this.Control.Grid.DisplayLayout.Bands[0].Columns[taskColumn.Key];
			// If the grid column still uses the calendar combo editor but is no longer a date/time
			// field, its editor and format are reset and its settings editor is synced again. The
			// column is looked up by key in the first band.
			if (column.Editor == this.Control.Grid.CalendarComboEditor && GanttViewUtilities.IsDateTimeField(column) == false)
			{
				column.ResetEditor();
				this.control.SynchTaskColumnSettingsEditor(taskColumn.Key);
				column.ResetFormat();
			}
		}

		/// <summary>
		/// Fixed property-name strings for the standard task fields.
		/// </summary>
		internal static class TaskFieldNames
		{
			public const string Name = "Name";
			public const string Duration = "Duration";
			public const string StartDateTime = "StartDateTime";
			public const string EndDateTime = "EndDateTime";
			public const string Constraint = "Constraint";
			public const string ConstraintDateTime = "ConstraintDateTime";
			public const string Deadline = "Deadline";
			public const string Milestone = "Milestone";
			public const string Notes = "Notes";
			public const string PercentComplete = "PercentComplete";
			public const string Dependencies = "Dependencies";
			public const string Resources = "Resources";
			public const string RowNumber = "RowNumber";
		}

		private UltraGanttView control;
		/// <summary>
		/// Cache behind VisibleTasks; null means it must be rebuilt.
		/// </summary>
		private List<Task> visibleTasks;

		private TasksCollectionChangedHandler tasksCollectionChangedHandler;

		private SubObjectPropChangeEventHandler tasksCollectionSubObjectPropChangeHandler;
		/// <summary>
		/// True only inside InternalRemove; it selects between the two paths in RemoveItem.
		/// </summary>
		private bool isRemovingItemInternally;
		private TaskColumnsCollectionChangedHandler taskColumnsCollectionChangedHandler;
		private List<TaskColumn> customTaskColumns;

		/// <summary>
		/// True only while the constructor runs; it keeps the custom column methods from dirtying
		/// metrics.
		/// </summary>
		private bool isCreating;
	}
}
