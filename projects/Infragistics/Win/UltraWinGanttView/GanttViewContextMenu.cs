/*
 * Builds and runs the right-click menu of an UltraGanttView, with one item for each
 * GanttViewContextMenuAction other than None. DefaultItems creates those items lazily and wires
 * each one to the single OnMenuItemClick handler. Initialize records the task the menu opens for
 * and lets VerifyItems set each item's text, enabled and visible state from that task's resolved
 * settings and the control's add-new and indentation settings. It then refills MenuItems. A click
 * acts on the control's ActiveTask and raises the control's adding, added and deleting
 * notifications around the change, and the ContextMenu handed to CacheControlContextMenuReference
 * is put back on the control when the popup collapses.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System;

using System.Resources;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.Security;
using System.Drawing.Design;

using System.Diagnostics.CodeAnalysis;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinGanttView.Grid;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.Timeline.UIActionNotification;
using Infragistics.Win.IGControls;



namespace Infragistics.Win.UltraWinGanttView
{
	/// <summary>
	/// A context menu associated with the <see cref="UltraGanttView"/> control.
	/// </summary>
	public class GanttViewContextMenu : IGContextMenu
	{
		/// <summary>
		/// Owning control, which supplies the settings, the active task, the grid and the add and
		/// delete notifications.
		/// </summary>
		private UltraGanttView control;
		/// <summary>
		/// Task given to Initialize; VerifyItems reads it, while OnMenuItemClick uses the control's
		/// ActiveTask instead.
		/// </summary>
		private Task activeTask;
		private GanttViewReadOnlyMenuItemsCollection defaultItems;

		// as we need to correctly detach from the click after the menu
		// is disposed we're going to keep a reference to the handler
		//
		private System.EventHandler menuItemClickHandler;

		/// <summary>
		/// Private variable to preserve the associated value in the control before the popup event was fired.
		/// </summary>
		private System.Windows.Forms.ContextMenu controlValueBeforeEvent;

		internal GanttViewContextMenu(UltraGanttView control)
		{
			this.control = control;
		}

		#region MenuItemClickHandler

		private EventHandler MenuItemClickHandler
		{
			get
			{
				if (this.menuItemClickHandler == null)
					this.menuItemClickHandler = new System.EventHandler(this.OnMenuItemClick);

				return this.menuItemClickHandler;
			}
		}

		#endregion // MenuItemClickHandler

		#region DefaultItems

		/// <summary>
		/// Gets a read-only collection of <see cref="GanttViewContextMenuItem"/> instances.
		/// </summary>
		public GanttViewReadOnlyMenuItemsCollection DefaultItems
		{
			get
			{
				// Items are created only once, and the Click handler is attached at that moment,
				// so repeated reads never attach it twice.
				if (this.defaultItems == null)
				{
					this.defaultItems = new GanttViewReadOnlyMenuItemsCollection();

					foreach (GanttViewContextMenuItem item in this.defaultItems)
						item.Click += this.MenuItemClickHandler;
				}

				return this.defaultItems;
			}
		}

		#endregion // DefaultItems

		#region Initialize

		/// <summary>
		/// The task is stored first because VerifyItems reads it; MenuItems is cleared before
		/// refilling so repeated calls do not add the same item instances twice.
		/// </summary>
		internal void Initialize(Task task)
		{
			this.activeTask = task;
			this.VerifyItems();

            this.MenuItems.Clear();
            GanttViewReadOnlyMenuItemsCollection items = this.DefaultItems;
            foreach (GanttViewContextMenuItem item in items)
                this.MenuItems.Add(item);
        }

		#endregion // Initialize

		#region VerifyItems

		private void VerifyItems()
		{
			GanttViewReadOnlyMenuItemsCollection items = this.DefaultItems;
			// With no active task there are no settings, so editing and deleting both count as
			// disallowed.
			ResolvedTaskSettings settings = (null != this.activeTask ? this.control.GetResolvedTaskSettings(this.activeTask) : null);
			bool allowTaskEdit = settings != null && settings.Enabled;

			// Indentation is allowed when the grid settings are not serialized, otherwise the
			// GridSettings flag decides; for example, ShouldSerializeGridSettings returning false
			// gives true whatever AllowChangeIndentation holds.
			bool allowChangeIndentation = !this.control.ShouldSerializeGridSettings() ||
				this.control.GridSettings.AllowChangeIndentation;

			bool allowTaskDelete = settings != null && settings.AllowDelete;
			bool allowAddNew = control.AllowAddNewResolved;

			if (null != items)
			{
				// Each item starts hidden and disabled, so an action with no case below, or one
				// that breaks out early, stays that way.
				foreach (GanttViewContextMenuItem item in items)
				{
					if (null != item)
					{
						GanttViewContextMenuAction action = item.Action;

						// default to not enabled or visible
						item.Enabled = false;
						item.Visible = false;

						switch (action)
						{
							case GanttViewContextMenuAction.InsertTask:
								item.Enabled = allowAddNew;
								item.Visible = allowAddNew;
								item.Text = SR.GetString("GanttViewContextMenuItem_InsertTask_Text");
								break;
							case GanttViewContextMenuAction.IndentTask:
							case GanttViewContextMenuAction.OutdentTask:
								{
									bool indent = action == GanttViewContextMenuAction.IndentTask;

									UltraCalendarInfo ci = null;
									bool canIndent = false, canOutdent = false;
									// canIndent and canOutdent stay false when indentation is
									// disallowed or no task is active, so both items end up
									// disabled, yet they remain visible whenever a task is active.
									if (allowChangeIndentation)
									{
										int selectedIndex = 0;

										if (null != this.activeTask)
											this.activeTask.CanIndentOutdentHelper(out canIndent, out canOutdent, out selectedIndex, out ci);
									}

									item.Enabled = allowTaskEdit &&
										(indent ? canIndent : canOutdent);
									item.Visible = !(null == this.activeTask);

									item.Text = indent ?
										SR.GetString("GanttViewContextMenuItem_IndentTask_Text") :
										SR.GetString("GanttViewContextMenuItem_OutdentTask_Text");
									break;
								}
							case GanttViewContextMenuAction.AddSubTask:
								{
									item.Enabled = (allowTaskEdit && allowAddNew);
									// Hidden with no active task; otherwise it is shown whenever
									// add-new is allowed, and it is disabled if the task itself
									// cannot be edited.
									item.Visible = (null == this.activeTask) ? false : allowAddNew;

									// The task name is passed into the resource format string that
									// builds the item text.
									string activeTaskName = null != this.activeTask ? this.activeTask.Name : string.Empty;

									item.Text = SR.GetString("GanttViewContextMenuItem_AddSubTask_Text", activeTaskName);
								}

								break;
							case GanttViewContextMenuAction.RemoveTask:
								item.Enabled = allowTaskDelete && allowTaskEdit;
								item.Visible = !(null == this.activeTask);

								item.Text = SR.GetString("GanttViewContextMenuItem_RemoveTask_Text");
								break;

							case GanttViewContextMenuAction.InvertTaskExpandedState:
								{
									bool hasSubTasks = null != this.activeTask && this.activeTask.HasTasks;

									// A task without subtasks leaves this item hidden and
									// disabled.
									if (false == hasSubTasks)
										break;

									bool taskIsExpanded = this.control.GetTaskExpanded(this.activeTask);

									item.Enabled = !(null == this.activeTask);
									item.Visible = !(null == this.activeTask);
									item.Text = taskIsExpanded ?
										SR.GetString("GanttViewContextMenuItem_CollapseTask_Text") :
										SR.GetString("GanttViewContextMenuItem_ExpandTask_Text");
								}
								break;
							case GanttViewContextMenuAction.ShowDialog:
								// Always visible, and enabled if either task editing or adding is
								// allowed, so with add-new on it is available even with no active
								// task.
								item.Enabled = allowTaskEdit || allowAddNew;
								item.Visible = true;
								item.Text = SR.GetString("GanttViewContextMenuItem_ShowDialog_Text");
								break;
						}
					}
				}

			}
		}
		#endregion // VerifyItems

		#region OnMenuItemClick

		/// <summary>
		/// Dispatches on the clicked item's Action; a sender that is not a GanttViewContextMenuItem
		/// maps to None and does nothing. It works on the control's current ActiveTask, not on the
		/// task passed to Initialize.
		/// </summary>
		private void OnMenuItemClick(object sender, EventArgs e)
		{
			Task activeTask = this.control.ActiveTask;

			GanttViewContextMenuItem item = sender as GanttViewContextMenuItem;
			GanttViewContextMenuAction action = null != item ? item.Action : GanttViewContextMenuAction.None;

			UltraCalendarInfo ci = this.control.CalendarInfo;
			Project project = this.control.Project;
			string prjKey = null != project ? project.Key : string.Empty;

			switch (action)
			{
				case GanttViewContextMenuAction.InsertTask:
					{
						// With an active task the new task goes into that task's parent
						// collection, otherwise into the calendar's root Tasks.
						TasksCollection col = (null != activeTask) ? activeTask.ParentCollection : ci.Tasks;
						if (null == col)
							break;

						// A true result ends the handler before any task is created.
						if (this.control.RaiseTaskAdding(col))
							return;

						// Inserts at the active task's position, pushing it down; with no active
						// task it appends, so five root tasks give index 5.
						int indexToInsert = (null == activeTask) ? ci.Tasks.Count : col.IndexOf(activeTask);

						string text = (false == col.IsRoot) ? SR.GetString("NewSubTask_Text") : SR.GetString("NewTask_Text");

						DateTime startTime = (false == col.IsRoot) ? col.OwningTask.StartDateTime : project.StartDate;

						Task taskToInsert = this.control.CreateNewTask(col, indexToInsert, this.control.DefaultTaskDuration, true);

						// Subtracts one from the new task's RowNumber to get a grid row index and
						// checks it against the grid's row count before touching the row.
						int activeRowIndex = taskToInsert.RowNumber - 1;
						if (activeRowIndex >= 0)
						{
							GanttViewGrid grid = this.control.Grid;

							if (activeRowIndex < grid.Rows.Count)
							{
								// When Activate returns false, the Name column cell of the grid's
								// active row becomes the active cell and enters edit mode.
								if (!grid.Rows[activeRowIndex].Activate())
								{
									UltraGridBand band = grid.DisplayLayout.BandZero;
									UltraGridColumn column = (band != null) ? band.Columns["Name"] : null;

									if (column != null)
									{
										grid.ActiveCell = grid.ActiveRow.Cells[column];
										grid.ActiveCell.EnterEditMode(false);
									}
								}
							}
						}

						this.control.RaiseTaskAdded(taskToInsert);
						break;
					}
				case GanttViewContextMenuAction.IndentTask:
				case GanttViewContextMenuAction.OutdentTask:
					{
						if (null == activeTask)
							break;

						#region Indent/Outdent

						bool indent = action == GanttViewContextMenuAction.IndentTask;

						bool canIndent = false, canOutdent = false;
						int indexInParentCollection = 0;
						UltraCalendarInfo parentCalInfo;
						// Whether the move is possible is checked again at click time, and if it
						// is not, nothing changes.
						activeTask.CanIndentOutdentHelper(out canIndent, out canOutdent, out indexInParentCollection, out parentCalInfo);

						if (indent)
						{
							if (canIndent)
							{
								activeTask.Indent();
								break;
							}
						}
						else if (canOutdent)
						{
							activeTask.Outdent();
							break;
						}

						#endregion // Indent/Outdent
					}
					break;
				case GanttViewContextMenuAction.AddSubTask:
					{
						if (null == activeTask)
							break;

						// Cancellation is asked of the active task's own subtasks collection, which
						// is where the new task is added.
						if (this.control.RaiseTaskAdding(activeTask.Tasks))
							return;

						// The subtask starts at its parent's start time and uses the control's
						// default duration.
						Task newTask = activeTask.Tasks.Add(activeTask.StartDateTime, this.control.DefaultTaskDuration, SR.GetString("NewSubTask_Text"));

						this.control.RaiseTaskAdded(newTask);
						break;
					}
				case GanttViewContextMenuAction.RemoveTask:
					{
						// A true result from RaiseTaskDeleting leaves the task in place, as does
						// the lack of an active task.
						if (null == activeTask || this.control.RaiseTaskDeleting(activeTask))
							break;

						TasksCollection col = activeTask.ParentCollection;

						if (null == col)
							break;

						col.Remove(activeTask);

						this.control.OnTaskDeleted(new TaskDeletedEventArgs());
						break;
					}
				case GanttViewContextMenuAction.InvertTaskExpandedState:
					{
						if (null == activeTask)
							break;

						// Flips the expanded state as the control currently reports it, not as the
						// task stores it.
						activeTask.Expanded = !this.control.GetTaskExpanded(activeTask);
						break;
					}
				case GanttViewContextMenuAction.ShowDialog:
					// ActiveTask is passed even when it is null.
					this.control.DisplayTaskDialog( activeTask );
					break;
			}
		}
		#endregion // OnMenuItemClick

		#region Dispose

		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		/// <param name="disposing">Specifies if we're in the process of disposing.</param>
		protected override void Dispose(bool disposing)
		{
			// Every default item is unhooked and disposed before the reference is cleared, so a
			// later read of DefaultItems would build new items.
			if (this.defaultItems != null)
			{
				foreach (GanttViewContextMenuItem item in this.defaultItems)
				{
					item.Click -= this.MenuItemClickHandler;
					item.Dispose();
				}

				this.defaultItems = null;
			}

			this.controlValueBeforeEvent = null;

			base.Dispose(disposing);
		}

		#endregion //Dispose

		#region OnCollapse

		/// <summary>
		/// Called after the popup has been collapsed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnCollapse(EventArgs e)
		{
			// Resets the associate value in the control to the stored value.
			control.ContextMenu = controlValueBeforeEvent;

			// call the base
			base.OnCollapse(e);
		}

		#endregion //OnCollapse

		#region CacheControlContextMenuReference

		/// <summary>
		/// Holds the control's ContextMenu value for OnCollapse to restore; Dispose releases the
		/// reference.
		/// </summary>
		internal void CacheControlContextMenuReference(System.Windows.Forms.ContextMenu controlValueBeforeEvent)
		{
			this.controlValueBeforeEvent = controlValueBeforeEvent;
		}

		#endregion //CacheControlContextMenuReference
	}
}
