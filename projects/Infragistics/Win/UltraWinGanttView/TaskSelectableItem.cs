/*
 * Wraps a gantt task and one draggable part of it (start, duration end, deadline or percent
 * complete) as an ISelectableItem for the control's selection and drag handling. Instances come
 * from GetInstance, which returns null for a missing control, a missing task or a task whose
 * resolved settings are absent or disabled. IsDraggable resolves the task's settings on every
 * query and maps the drag type to the matching AllowDrag setting.
 */
using System;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGanttView
{
	internal class TaskSelectableItem : ISelectableItem
	{
		#region Private Vars
		private UltraGanttView control;
		private Task task;
		private bool selected;
		private TaskDragType dragType = TaskDragType.StartDateTime;
		#endregion
		#region Constructor
		internal TaskSelectableItem(UltraGanttView control, Task task, TaskDragType dragType)
		{
			this.control = control;
			this.task = task;
			this.dragType = dragType;
		}
		#endregion
		#region GetInstance
		/// <summary>
		/// For example, a task whose resolved settings have Enabled false gets no item, so it takes
		/// no part in selection or dragging through this path.
		/// </summary>
		internal static TaskSelectableItem GetInstance(UltraGanttView control, Task task, TaskDragType dragType)
		{
			if ((control == null) || (task == null))
				return null;

			ResolvedTaskSettings settings = control.GetResolvedTaskSettings(task);
			if ((settings == null) || (settings.Enabled == false))
				return null;

			return new TaskSelectableItem(control, task, dragType);
		}
		#endregion
		#region Task Object
		internal Task Task { get { return task; } }
		#endregion
		#region DragType
		internal TaskDragType DragType { get { return dragType; } }
		#endregion
		#region Manager
		private TaskDragManager Manager { get { return this.control.TaskDragManager; } }
		#endregion
		#region Selected Property
		internal bool Selected
		{
			get { return selected; }
			set { selected = value; }
		}
		#endregion
		#region ISelectableItem Interface Implementation
		bool ISelectableItem.IsDraggable
		{
			get
			{
				ResolvedTaskSettings settings = control.GetResolvedTaskSettings(task);
				if (settings == null)
					return false;

				// Duration drags are governed by AllowDragEndDateTime. An unlisted drag type is
				// never draggable.
				switch (dragType)
				{
					case TaskDragType.Deadline:
						return settings.AllowDragDeadline;
					case TaskDragType.Duration:
						return settings.AllowDragEndDateTime;
					case TaskDragType.PercentComplete:
						return settings.AllowDragPercentComplete;
					case TaskDragType.StartDateTime:
						return settings.AllowDragStartDateTime;
					default:
						return false;
				}
			}
		}

		bool ISelectableItem.IsSelectable { get { return true; } }
		bool ISelectableItem.IsSelected { get { return selected; } }
		bool ISelectableItem.IsTabStop { get { return false; } }
		#endregion //ISelectableItem Interface Implementation
	}
}
