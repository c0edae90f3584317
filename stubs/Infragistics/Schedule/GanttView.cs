// Stand-in for the missing UltraGanttView control's body (its licence-checked start is in
// stubs/Infragistics/Gantt/UltraGanttView.cs): the base, settings, managers, grid, events and helpers the UltraWinGanttView fragments call,
// with the Gantt event args, enums and delegates they name and do not declare; also the grid override's
// selection types (UltraWinSchedule's SelectType in their calls) and Project's task lookups. Built with the UltraWinSchedule fragments.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentRole = Infragistics.Win.AppStyling.ComponentRole;
using RoleState = Infragistics.Win.AppStyling.RoleState;
using UIRole = Infragistics.Win.AppStyling.UIRole;
using Infragistics.Win.UltraWinGanttView.Grid;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.UltraWinGanttView.UIElements;
using CancelableCellEventArgs = Infragistics.Win.UltraWinGrid.CancelableCellEventArgs;
using UltraGridBand = Infragistics.Win.UltraWinGrid.UltraGridBand;
using UltraGridCell = Infragistics.Win.UltraWinGrid.UltraGridCell;
using UltraGridColumn = Infragistics.Win.UltraWinGrid.UltraGridColumn;
using UltraGridLayout = Infragistics.Win.UltraWinGrid.UltraGridLayout;
using UltraGridRow = Infragistics.Win.UltraWinGrid.UltraGridRow;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinGanttView.Printing;
using Infragistics.Win.UltraWinGanttView.UIActionNotification;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGanttView
{
	public delegate void InitializeGanttViewEventHandler(object sender, InitializeGanttViewEventArgs e);

	public enum DisplayAreas
	{
		GridAndTimeLine,
		GridOnly,
		TimelineOnly,
	}

	public enum GanttViewHorizontalResizeMode
	{
		Proportional,
		AnchorGrid,
		AnchorChart,
	}

	[Flags]
	public enum AutoDisplayDefaultContextMenu
	{
		None = 0,
		GridArea = 1,
		ChartArea = 2,
	}

	public enum ContextMenuArea
	{
		Grid,
		Chart,
	}

	public enum LegendSettingsPropertyIds
	{
		Appearance,
		DetailsAreaSettings,
		DetailsAreaWidth,
		KeyAreaSettings,
		ShowLegend,
	}

	public enum KeyAreaSettingsPropertyIds
	{
		Appearance,
	}

	public enum DetailsAreaSettingsPropertyIds
	{
		Appearance,
	}

	public class TaskElementDraggingEventArgs : CancelEventArgs
	{
		private TimeSpan? dragIncrement;

		public TaskElementDraggingEventArgs(Task task, TaskDragPhase phase, TaskDragType dragType, DateTime startDateTime, TimeSpan duration, DateTime deadline, float percentComplete, DateTime dateTimeAtCursor)
		{
			this.Task = task;
			this.Phase = phase;
			this.DragType = dragType;
			this.StartDateTime = startDateTime;
			this.Duration = duration;
			this.Deadline = deadline;
			this.PercentComplete = percentComplete;
			this.DateTimeAtCursor = dateTimeAtCursor;
		}

		public Task Task { get; private set; }
		public TaskDragPhase Phase { get; private set; }
		public TaskDragType DragType { get; private set; }
		public DateTime StartDateTime { get; private set; }
		public TimeSpan Duration { get; private set; }
		public DateTime Deadline { get; private set; }
		public float PercentComplete { get; private set; }
		public DateTime DateTimeAtCursor { get; private set; }
		public TimeSpan DragIncrement { get { return this.dragIncrement ?? TimeSpan.Zero; } set { this.dragIncrement = value; } }
		public bool HasDragIncrement { get { return this.dragIncrement.HasValue; } }
	}

	public class TaskElementDragCompleteEventArgs : TaskEventArgsBase
	{
		public TaskElementDragCompleteEventArgs(Task task, TaskDragType dragType) : base(task)
		{
			this.DragType = dragType;
		}

		public TaskDragType DragType { get; private set; }
	}

	public class ResourceParseErrorEventArgs : EventArgs
	{
		public ResourceParseErrorEventArgs(Task task, string value, Exception exception)
		{
			this.Task = task;
			this.Value = value;
			this.Exception = exception;
		}

		public Task Task { get; private set; }
		public string Value { get; private set; }
		public Exception Exception { get; private set; }
	}

	public class ContextMenuInitializingEventArgs : CancelEventArgs
	{
		public ContextMenuInitializingEventArgs(Task task, ContextMenuArea area, GanttViewContextMenu contextMenu, Point location, Infragistics.Win.UIActionNotification.UIAction uiAction)
		{
			this.Task = task;
			this.Area = area;
			this.ContextMenu = contextMenu;
			this.Location = location;
			this.UIAction = uiAction;
		}

		public Task Task { get; private set; }
		public ContextMenuArea Area { get; private set; }
		public GanttViewContextMenu ContextMenu { get; private set; }
		public Point Location { get; private set; }
		public Infragistics.Win.UIActionNotification.UIAction UIAction { get; private set; }
	}

	public class TaskToolTipDisplayingEventArgs : CancelEventArgs
	{
		public TaskToolTipDisplayingEventArgs(Task task, ToolTipInfo toolTipInfo)
		{
			this.Task = task;
			this.ToolTipInfo = toolTipInfo;
		}

		public Task Task { get; private set; }
		public ToolTipInfo ToolTipInfo { get; set; }
	}

	public class TaskEventArgsBase : EventArgs
	{
		public TaskEventArgsBase(Task task)
		{
			this.Task = task;
		}

		public Task Task { get; private set; }
	}

	public class TaskAddingEventArgs : CancelEventArgs
	{
		public TaskAddingEventArgs(TasksCollection tasks)
		{
			this.Tasks = tasks;
		}

		public TasksCollection Tasks { get; private set; }
	}

	public class TaskAddedEventArgs : TaskEventArgsBase
	{
		public TaskAddedEventArgs(Task task) : base(task)
		{
		}
	}

	public class TaskDeletingEventArgs : CancelEventArgs
	{
		public TaskDeletingEventArgs(Task task)
		{
			this.Task = task;
		}

		public Task Task { get; private set; }
	}

	public class TaskDeletedEventArgs : EventArgs
	{
	}

	public class InitializeTaskGridRowEventArgs : TaskEventArgsBase
	{
		public InitializeTaskGridRowEventArgs(Task task, bool reInitialize) : base(task)
		{
			this.ReInitialize = reInitialize;
		}

		public bool ReInitialize { get; private set; }
	}

	public class VerticalSplitterDraggingEventArgs : CancelEventArgs
	{
		public VerticalSplitterDraggingEventArgs(int delta, GanttViewSplitterDragPhase phase, Infragistics.Win.UIActionNotification.UIAction uiAction)
		{
			this.Delta = delta;
			this.Phase = phase;
			this.UIAction = uiAction;
		}

		public int Delta { get; private set; }
		public GanttViewSplitterDragPhase Phase { get; private set; }
		public Infragistics.Win.UIActionNotification.UIAction UIAction { get; private set; }
	}

	public class VerticalSplitterDraggedEventArgs : EventArgs
	{
		public VerticalSplitterDraggedEventArgs(int gridAreaWidth, int chartAreaWidth, Infragistics.Win.UIActionNotification.UIAction uiAction)
		{
			this.GridAreaWidth = gridAreaWidth;
			this.ChartAreaWidth = chartAreaWidth;
			this.UIAction = uiAction;
		}

		public int GridAreaWidth { get; private set; }
		public int ChartAreaWidth { get; private set; }
		public Infragistics.Win.UIActionNotification.UIAction UIAction { get; private set; }
	}

	public partial class UltraGanttView : UltraScheduleControlBase, ITimelineControl
	{
		private Timeline timelineSettings;
		private GridSettings gridSettings;
		private TaskSettings taskSettings;
		private GanttViewScrollManager scrollManager;
		private GanttViewMetrics metrics;
		private TaskManager taskManager;
		private GanttViewEventManager eventManager;
		private GanttViewAppearanceManager appearanceManager;
		private ResizeManager resizeManager;
		private TaskDragManager taskDragManager;
		private GanttViewUIActionNotifier uiActionNotifier;
		private UltraGanttViewUIElement uiElement;
		private GanttViewGrid grid;
		private Project project;
		private Task activeTask;
		private int gridAreaWidth = -1;

		public event EventHandler<TaskAddingEventArgs> TaskAdding;
		public event EventHandler<TaskAddedEventArgs> TaskAdded;
		public event EventHandler<TaskDeletingEventArgs> TaskDeleting;
		public event EventHandler<TaskDeletedEventArgs> TaskDeleted;
		public event EventHandler<InitializeTaskGridRowEventArgs> InitializeTaskGridRow;
		public event EventHandler<VerticalSplitterDraggingEventArgs> VerticalSplitterDragging;
		public event EventHandler<VerticalSplitterDraggedEventArgs> VerticalSplitterDragged;
		public event EventHandler<TaskElementDraggingEventArgs> TaskElementDragging;
		public event EventHandler<TaskElementDragCompleteEventArgs> TaskElementDragComplete;

		protected override ComponentRole CreateComponentRole()
		{
			return new UltraGanttViewRole(this);
		}

		protected internal override UIRole ControlAreaRole
		{
			get { return ((UltraGanttViewRole)this.ComponentRole).GetRole(GanttViewApplicationStylingRole.GanttViewControlArea); }
		}

		protected override ControlUIElementBase ControlUIElement { get { return this.UIElement; } }

		public UltraGanttViewUIElement UIElement
		{
			get
			{
				if (this.uiElement == null)
					this.uiElement = new UltraGanttViewUIElement(this);
				return this.uiElement;
			}
		}

		public Timeline TimelineSettings
		{
			get
			{
				if (this.timelineSettings == null)
					this.timelineSettings = new Timeline(this);
				return this.timelineSettings;
			}
		}

		public bool ShouldSerializeTimelineSettings()
		{
			return this.timelineSettings != null;
		}

		public GridSettings GridSettings
		{
			get
			{
				if (this.gridSettings == null)
					this.gridSettings = new GridSettings(this.Appearances, this);
				return this.gridSettings;
			}
		}

		public bool ShouldSerializeGridSettings()
		{
			return this.gridSettings != null;
		}

		public TaskSettings TaskSettings
		{
			get
			{
				if (this.taskSettings == null)
					this.taskSettings = new TaskSettings();
				return this.taskSettings;
			}
		}

		public bool ShouldSerializeTaskSettings()
		{
			return this.taskSettings != null;
		}

		public Project Project { get { return this.project; } set { this.project = value; } }

		public Task ActiveTask { get { return this.activeTask; } set { this.activeTask = value; } }

		public DisplayAreas DisplayAreas { get; set; }

		public GanttViewHorizontalResizeMode HorizontalResizeMode { get; set; }

		public AutoDisplayDefaultContextMenu AutoDisplayDefaultContextMenu { get; set; }

		public TimeSpan DefaultTaskDuration { get { return TimeSpan.FromDays(1); } }

		public int GridAreaWidth { get { return this.gridAreaWidth; } set { this.SetGridAreaWidth(value, true); } }

		public int VerticalSplitterWidth { get; set; }

		internal GanttViewScrollManager ScrollManager
		{
			get
			{
				if (this.scrollManager == null)
					this.scrollManager = new GanttViewScrollManager(this);
				return this.scrollManager;
			}
		}

		internal bool HasScrollManager { get { return this.scrollManager != null; } }

		internal GanttViewMetrics Metrics
		{
			get
			{
				if (this.metrics == null)
					this.metrics = new GanttViewMetrics(this);
				return this.metrics;
			}
		}

		internal TaskManager TaskManager
		{
			get
			{
				if (this.taskManager == null)
					this.taskManager = new TaskManager(this);
				return this.taskManager;
			}
		}

		internal GanttViewEventManager EventManager
		{
			get
			{
				if (this.eventManager == null)
					this.eventManager = new GanttViewEventManager(this);
				return this.eventManager;
			}
		}

		internal GanttViewAppearanceManager AppearanceManager
		{
			get
			{
				if (this.appearanceManager == null)
					this.appearanceManager = new GanttViewAppearanceManager(this);
				return this.appearanceManager;
			}
		}

		internal ResizeManager ResizeManager
		{
			get
			{
				if (this.resizeManager == null)
					this.resizeManager = new ResizeManager(this);
				return this.resizeManager;
			}
		}

		internal TaskDragManager TaskDragManager
		{
			get
			{
				if (this.taskDragManager == null)
					this.taskDragManager = new TaskDragManager(this);
				return this.taskDragManager;
			}
		}

		internal GanttViewUIActionNotifier UIActionNotifier
		{
			get
			{
				if (this.uiActionNotifier == null)
					this.uiActionNotifier = new GanttViewUIActionNotifier(this);
				return this.uiActionNotifier;
			}
		}

		internal GanttViewGrid Grid
		{
			get
			{
				if (this.grid == null)
					this.grid = new GanttViewGrid(this);
				return this.grid;
			}
		}

		internal ResolvedTaskSettings GetResolvedTaskSettings(Task task)
		{
			return new ResolvedTaskSettings(this, task);
		}

		internal bool GetTaskExpanded(Task task)
		{
			return task.Expanded;
		}

		internal int GetTaskRowHeight(Task task)
		{
			return task.RowHeight;
		}

		internal void SetTaskRowHeight(Task task, int value)
		{
			task.RowHeight = value;
		}

		internal void SetGridAreaWidth(int value, bool notify)
		{
			this.gridAreaWidth = value;
			if (notify)
				this.InternalNotifyPropChange(GanttViewPropertyIds.GridAreaWidth);
		}

		internal void InternalNotifyPropChange(GanttViewPropertyIds propId)
		{
			this.NotifyPropChange(propId);
		}

		// Each raise returns whether a handler cancelled.
		internal bool RaiseTaskAdding(TasksCollection tasks)
		{
			TaskAddingEventArgs e = new TaskAddingEventArgs(tasks);
			this.EventManager.FireEvent(GanttViewEventIds.TaskAdding, e);
			return e.Cancel;
		}

		internal void RaiseTaskAdded(Task task)
		{
			this.EventManager.FireEvent(GanttViewEventIds.TaskAdded, new TaskAddedEventArgs(task));
		}

		internal bool RaiseTaskDeleting(Task task)
		{
			TaskDeletingEventArgs e = new TaskDeletingEventArgs(task);
			this.EventManager.FireEvent(GanttViewEventIds.TaskDeleting, e);
			return e.Cancel;
		}

		internal void RaiseTaskDeleted()
		{
			this.EventManager.FireEvent(GanttViewEventIds.TaskDeleted, new TaskDeletedEventArgs());
		}

		internal void OnTaskDeleting(TaskDeletingEventArgs e)
		{
			if (this.TaskDeleting != null)
				this.TaskDeleting(this, e);
		}

		internal void OnTaskDeleted(TaskDeletedEventArgs e)
		{
			if (this.TaskDeleted != null)
				this.TaskDeleted(this, e);
		}

		internal void OnTaskAdding(TaskAddingEventArgs e)
		{
			if (this.TaskAdding != null)
				this.TaskAdding(this, e);
		}

		internal void OnTaskAdded(TaskAddedEventArgs e)
		{
			if (this.TaskAdded != null)
				this.TaskAdded(this, e);
		}

		internal void OnInitializeTaskGridRow(InitializeTaskGridRowEventArgs e)
		{
			if (this.InitializeTaskGridRow != null)
				this.InitializeTaskGridRow(this, e);
		}

		internal void OnVerticalSplitterDragging(VerticalSplitterDraggingEventArgs e)
		{
			if (this.VerticalSplitterDragging != null)
				this.VerticalSplitterDragging(this, e);
		}

		internal void OnVerticalSplitterDragged(VerticalSplitterDraggedEventArgs e)
		{
			if (this.VerticalSplitterDragged != null)
				this.VerticalSplitterDragged(this, e);
		}

		internal void OnTaskElementDragging(TaskElementDraggingEventArgs e)
		{
			if (this.TaskElementDragging != null)
				this.TaskElementDragging(this, e);
		}

		internal void OnTaskElementDragComplete(TaskElementDragCompleteEventArgs e)
		{
			if (this.TaskElementDragComplete != null)
				this.TaskElementDragComplete(this, e);
		}

		public event EventHandler<TaskToolTipDisplayingEventArgs> TaskToolTipDisplaying;
		public event EventHandler<ResourceParseErrorEventArgs> ResourceParseError;
		public event EventHandler<ContextMenuInitializingEventArgs> ContextMenuInitializing;
		public event EventHandler<VisibleDateTimeRangeChangedEventArgs> TimelineVisibleDateTimeRangeChanged;
		public event EventHandler<PrimaryIntervalChangedEventArgs> TimelinePrimaryIntervalChanged;
		public event EventHandler<DateNavigationButtonClickedEventArgs> TimelineDateNavigationButtonClicked;
		public event EventHandler<ColumnHeaderToolTipDisplayingEventArgs> TimelineColumnHeaderToolTipDisplaying;
		public event EventHandler<ColumnHeaderInitializingEventArgs> TimelineColumnHeaderInitializing;
		public event EventHandler<CancelableCellEventArgs> CellActivating;
		public event EventHandler CellActivated;
		public event CancelEventHandler CellDeactivating;
		public event CancelEventHandler ActiveTaskChanging;
		public event EventHandler ActiveTaskChanged;

		private AppearanceBase appearance;
		private AppearanceBase verticalSplitterAppearance;
		private TimeSpanFormatInfo defaultTimeSpanFormatInfo;

		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				return this.appearance;
			}
			set { this.appearance = value; }
		}

		public bool ShouldSerializeAppearance()
		{
			return this.appearance != null;
		}

		public AppearanceBase VerticalSplitterAppearance
		{
			get
			{
				if (this.verticalSplitterAppearance == null)
					this.verticalSplitterAppearance = new Appearance();
				return this.verticalSplitterAppearance;
			}
			set { this.verticalSplitterAppearance = value; }
		}

		public bool ShouldSerializeVerticalSplitterAppearance()
		{
			return this.verticalSplitterAppearance != null;
		}

		public new UIElementBorderStyle BorderStyle { get; set; }

		// The width the splitter takes when none is set.
		private const int DefaultVerticalSplitterWidth = 4;

		public int VerticalSplitterMinimumResizeWidth { get; set; }

		internal int VerticalSplitterWidthResolved { get { return this.VerticalSplitterWidth > 0 ? this.VerticalSplitterWidth : DefaultVerticalSplitterWidth; } }

		internal int VerticalSplitterMinimumResizeWidthResolved { get { return Math.Max(this.VerticalSplitterMinimumResizeWidth, 0); } }

		// Without a width of its own the grid takes half of what the splitter leaves.
		internal int GridAreaWidthResolved
		{
			get { return this.gridAreaWidth >= 0 ? this.gridAreaWidth : Math.Max(0, (this.ClientSize.Width - this.VerticalSplitterWidthResolved) / 2); }
		}

		internal int ChartAreaWidthResolved
		{
			get { return Math.Max(0, this.ClientSize.Width - this.GridAreaWidthResolved - this.VerticalSplitterWidthResolved); }
		}

		internal bool AllowAddNewResolved
		{
			get { return this.project != null && (!this.ShouldSerializeGridSettings() || this.GridSettings.ReadOnly != DefaultableBoolean.True); }
		}

		internal TimeSpanFormatInfo DefaultTimeSpanFormatInfo
		{
			get
			{
				if (this.defaultTimeSpanFormatInfo == null)
					this.defaultTimeSpanFormatInfo = new TimeSpanFormatInfo();
				return this.defaultTimeSpanFormatInfo;
			}
		}

		internal ValueList TaskContraintValueList { get { return this.CalendarInfo.TaskContraintValueList; } }

		internal ValueList TaskContraintValueListSummary { get { return this.CalendarInfo.TaskContraintValueListSummary; } }

		internal RoleState GetTaskState(Task task)
		{
			return task.PercentComplete >= 100f ? SchedulingRoleState.Completed : RoleState.Normal;
		}

		internal void GetResolvedBarSettings(Task task, ref ResolvedBarSettings barSettings)
		{
			if (barSettings == null)
				barSettings = new ResolvedBarSettings();
			barSettings.Initialize(task, this);
		}

		private TaskColumnSettings GetColumnSettings(string key)
		{
			return this.ShouldSerializeGridSettings() ? this.GridSettings.ColumnSettings[key] : null;
		}

		internal string GetColumnFormat(TaskField taskField)
		{
			TaskColumnSettings settings = this.GetColumnSettings(taskField.ToString());
			return settings != null ? settings.Format : null;
		}

		internal string GetResolvedColumnHeaderText(TaskField taskField)
		{
			TaskColumnSettings settings = this.GetColumnSettings(taskField.ToString());
			return settings != null && !string.IsNullOrEmpty(settings.Text) ? settings.Text : taskField.ToString();
		}

		internal string GetResolvedColumnHeaderText(UltraGridColumn column)
		{
			TaskColumnSettings settings = this.GetColumnSettings(column.Key);
			return settings != null && !string.IsNullOrEmpty(settings.Text) ? settings.Text : column.Key;
		}

		// The columns of the grid's band, by their visible position; hidden ones only when asked.
		internal List<UltraGridColumn> GetColumnsInVisibleOrder(UltraGridLayout layout, bool visibleOnly)
		{
			UltraGridBand band = (layout ?? this.Grid.DisplayLayout).BandZero;
			List<UltraGridColumn> columns = new List<UltraGridColumn>();
			if (band == null)
				return columns;
			foreach (UltraGridColumn column in band.Columns)
				if (!visibleOnly || !column.HiddenResolved)
					columns.Add(column);
			columns.Sort(new GridColumnOriginXComparer());
			return columns;
		}

		internal void SynchTaskColumnSettingsEditor(UltraGridLayout layout)
		{
			UltraGridBand band = layout.BandZero;
			if (band != null)
				foreach (UltraGridColumn column in band.Columns)
					this.SynchTaskColumnSettingsEditor(column);
		}

		internal void SynchTaskColumnSettingsEditor(string key)
		{
			UltraGridBand band = this.Grid.DisplayLayout.BandZero;
			UltraGridColumn column = band != null ? band.Columns[key] : null;
			if (column != null)
				this.SynchTaskColumnSettingsEditor(column);
		}

		private void SynchTaskColumnSettingsEditor(UltraGridColumn column)
		{
			TaskColumnSettings settings = this.GetColumnSettings(column.Key);
			if (settings == null)
				return;
			column.Editor = settings.Editor;
			column.ValueList = settings.ValueList;
			column.Format = settings.Format;
		}

		// Carries the column settings (all columns, or the one keyed) over to the grid's columns.
		internal void SynchGridColumnProperties(UltraGridLayout layout, string key)
		{
			UltraGridBand band = layout.BandZero;
			if (band == null)
				return;
			foreach (UltraGridColumn column in band.Columns)
			{
				if (key != null && column.Key != key)
					continue;
				TaskColumnSettings settings = this.GetColumnSettings(column.Key);
				if (settings == null)
					continue;
				column.Hidden = !settings.VisibleResolved;
				column.CellMultiLine = settings.CellMultiLine;
				if (settings.Width > 0)
					column.Width = settings.Width;
				column.Header.Caption = this.GetResolvedColumnHeaderText(column);
			}
		}

		internal void SynchTaskColumnSettingsWidth(UltraGridColumn column)
		{
			this.GridSettings.ColumnSettings[column.Key].Width = column.Width;
		}

		internal void SynchTaskColumnSettingsVisibility(UltraGridColumn column)
		{
			this.GridSettings.ColumnSettings[column.Key].Visible = column.Hidden ? DefaultableBoolean.False : DefaultableBoolean.True;
		}

		internal void SynchTaskColumnSettingsVisiblePosition(UltraGridLayout layout)
		{
			List<UltraGridColumn> columns = this.GetColumnsInVisibleOrder(layout, false);
			for (int i = 0; i < columns.Count; i++)
				this.GridSettings.ColumnSettings[columns[i].Key].VisiblePosition = i;
		}

		// Cell elements are made anew on the next paint.
		internal void BumpCellChildElementsCacheVersion(bool dirtyGrid, bool dirtyTimeline)
		{
			this.Invalidate();
		}

		internal void OnPrimaryIntervalFormatChanged()
		{
			this.Invalidate();
		}

		public bool EnsureDateTimeVisible(DateTime dateTime, bool firstColumn)
		{
			return this.ScrollManager.EnsureDateTimeVisible(dateTime, firstColumn);
		}

		public DateTime? DateTimeFromPoint(Point point, out Infragistics.Win.UltraWinSchedule.TimelineView.TimeSlotUIElement timeSlotElement)
		{
			timeSlotElement = null;
			for (UIElement element = this.UIElement.ElementFromPoint(point); element != null; element = element.Parent)
			{
				timeSlotElement = element as Infragistics.Win.UltraWinSchedule.TimelineView.TimeSlotUIElement;
				if (timeSlotElement != null)
					return timeSlotElement.DateTimeRange.StartDateTime;
			}
			return null;
		}

		// No tool tip of the control's own: the element's tool tip item decides.
		internal bool DisplayToolTipHelper(UIElement element, ref ToolTipInfo toolTipInfo)
		{
			return false;
		}

		internal static void ParseResourcesHelper(UltraGanttView control, Task task, string value, bool notify)
		{
			try
			{
				task.Resources.Parse(task, control.CalendarInfo.Owners, value, notify);
			}
			catch (TaskResourceParseException exception)
			{
				control.EventManager.FireEvent(GanttViewEventIds.ResourceParseError, new ResourceParseErrorEventArgs(task, value, exception));
				throw;
			}
		}

		// A new untitled task of the given duration, at the end (index -1) or at the index.
		internal Task CreateNewTask(TasksCollection tasks, int index, TimeSpan duration, bool notify)
		{
			if (index < 0 || index >= tasks.Count)
				return tasks.Add(duration, string.Empty);
			return tasks.Insert(index, this.TaskManager.DefaultStartDateTime, duration, string.Empty);
		}

		internal void DisplayTaskDialog(Task task)
		{
			using (Infragistics.Win.UltraWinSchedule.TaskUI.TaskDialog dialog = new Infragistics.Win.UltraWinSchedule.TaskUI.TaskDialog(task, task.ParentCollection, this))
				dialog.ShowDialog(this);
		}

		internal void ShowDefaultContextMenuHelper(Task task, ContextMenuArea area, Point point, Infragistics.Win.UIActionNotification.UIAction uiAction)
		{
			GanttViewContextMenu menu = new GanttViewContextMenu(this);
			menu.Initialize(task);
			ContextMenuInitializingEventArgs e = new ContextMenuInitializingEventArgs(task, area, menu, point, uiAction);
			this.EventManager.FireEvent(GanttViewEventIds.ContextMenuInitializing, e);
			if (!e.Cancel)
				menu.Show(this, point);
		}

		internal bool RaiseCellActivating(UltraGridCell cell)
		{
			CancelableCellEventArgs e = new CancelableCellEventArgs(cell);
			if (this.CellActivating != null)
				this.CellActivating(this, e);
			return e.Cancel;
		}

		internal void RaiseCellActivated()
		{
			if (this.CellActivated != null)
				this.CellActivated(this, EventArgs.Empty);
		}

		internal bool RaiseCellDeactivating()
		{
			CancelEventArgs e = new CancelEventArgs();
			if (this.CellDeactivating != null)
				this.CellDeactivating(this, e);
			return e.Cancel;
		}

		internal bool RaiseActiveTaskChanging(UltraGridRow oldRow, UltraGridRow newRow)
		{
			CancelEventArgs e = new CancelEventArgs();
			if (this.ActiveTaskChanging != null)
				this.ActiveTaskChanging(this, e);
			return e.Cancel;
		}

		// The active task follows the grid's active row.
		internal void RaiseActiveTaskChanged()
		{
			UltraGridRow row = this.Grid.ActiveRow;
			this.activeTask = row != null ? GanttViewUtilities.GetTaskFromGridRow(row) : null;
			if (this.ActiveTaskChanged != null)
				this.ActiveTaskChanged(this, EventArgs.Empty);
		}

		internal void OnTaskToolTipDisplaying(TaskToolTipDisplayingEventArgs e)
		{
			if (this.TaskToolTipDisplaying != null)
				this.TaskToolTipDisplaying(this, e);
		}

		internal void OnResourceParseError(ResourceParseErrorEventArgs e)
		{
			if (this.ResourceParseError != null)
				this.ResourceParseError(this, e);
		}

		internal void OnContextMenuInitializing(ContextMenuInitializingEventArgs e)
		{
			if (this.ContextMenuInitializing != null)
				this.ContextMenuInitializing(this, e);
		}

		internal void OnTimelineVisibleDateTimeRangeChanged(VisibleDateTimeRangeChangedEventArgs e)
		{
			if (this.TimelineVisibleDateTimeRangeChanged != null)
				this.TimelineVisibleDateTimeRangeChanged(this, e);
		}

		internal void OnTimelinePrimaryIntervalChanged(PrimaryIntervalChangedEventArgs e)
		{
			if (this.TimelinePrimaryIntervalChanged != null)
				this.TimelinePrimaryIntervalChanged(this, e);
		}

		internal void OnTimelineDateNavigationButtonClicked(DateNavigationButtonClickedEventArgs e)
		{
			if (this.TimelineDateNavigationButtonClicked != null)
				this.TimelineDateNavigationButtonClicked(this, e);
		}

		internal void OnTimelineColumnHeaderToolTipDisplaying(ColumnHeaderToolTipDisplayingEventArgs e)
		{
			if (this.TimelineColumnHeaderToolTipDisplaying != null)
				this.TimelineColumnHeaderToolTipDisplaying(this, e);
		}

		internal void OnTimelineColumnHeaderInitializing(ColumnHeaderInitializingEventArgs e)
		{
			if (this.TimelineColumnHeaderInitializing != null)
				this.TimelineColumnHeaderInitializing(this, e);
		}

		UltraScheduleControlBase ITimelineControl.Control { get { return this; } }

		UltraScheduleControlRoleBase ITimelineControl.ComponentRole { get { return this.ComponentRole as UltraGanttViewRole; } }

		// The Gantt view's roles are its own styling roles; it defines none of the timeline view's.
		UIRole ITimelineControl.GetRole(TimelineViewApplicationStylingRole roleId)
		{
			return null;
		}

		UIRole ITimelineControl.GetRole(int roleId)
		{
			return ((UltraGanttViewRole)this.ComponentRole).GetRole((GanttViewApplicationStylingRole)roleId);
		}

		UIRole ITimelineControl.ControlRole { get { return this.ControlAreaRole; } }

		void ITimelineControl.MergeAppearance(TimelineAppearance appearanceId, ref AppearanceData appearance, ref AppearancePropFlags props)
		{
			Timeline timeline = this.TimelineSettings;
			AppearanceBase sourceAppearance = null;
			switch (appearanceId)
			{
				case TimelineAppearance.Main:
					if (this.ShouldSerializeAppearance())
						sourceAppearance = this.Appearance;
					break;
				case TimelineAppearance.DateTimeIntervalColumnHeader:
					if (timeline.HasColumnHeaderAppearance)
						sourceAppearance = timeline.ColumnHeaderAppearance;
					break;
				case TimelineAppearance.TimeSlotWorkingHour:
					if (timeline.HasWorkingHourAppearance)
						sourceAppearance = timeline.WorkingHourAppearance;
					break;
				case TimelineAppearance.TimeSlotNonWorkingHour:
					if (timeline.HasNonWorkingHourAppearance)
						sourceAppearance = timeline.NonWorkingHourAppearance;
					break;
			}
			if (sourceAppearance != null)
				sourceAppearance.MergeData(ref appearance, ref props);
		}

		UIElementBorderStyle ITimelineControl.BorderStyle { get { return this.BorderStyle; } }

		DateTimeInterval ITimelineControl.PrimaryInterval { get { return this.TimelineSettings.PrimaryInterval; } }

		DateTimeIntervalsCollection ITimelineControl.AdditionalIntervals { get { return this.TimelineSettings.AdditionalIntervals; } }

		DateTimeIntervalsCollectionBase ITimelineControl.VisibleIntervals { get { return this.TimelineSettings.VisibleIntervals; } }

		int ITimelineControl.ColumnWidthResolved { get { return this.TimelineSettings.ColumnWidthResolved; } }

		Size ITimelineControl.ColumnHeaderImageSizeResolved { get { return Size.Empty; } }

		bool ITimelineControl.SupportsDateTimeIntervalLabels { get { return true; } }

		ViewStyle ITimelineControl.ViewStyleResolved { get { return this.ViewStyleResolved; } }

		UltraCalendarInfo ITimelineControl.CalendarInfo { get { return this.CalendarInfo; } }

		UltraCalendarLook ITimelineControl.CalendarLook { get { return this.CalendarLook; } }

		TimelineControlAppearanceManagerBase ITimelineControl.AppearanceManager { get { return this.AppearanceManager; } }

		void ITimelineControl.DirtyControlElement(bool invalidate)
		{
			if (this.IsHandleCreated && !this.IsDisposedOrDisposing)
				this.UIElement.DirtyChildElements(invalidate);
		}

		bool ITimelineControl.GetHorizontalScrollSettings(out Infragistics.Win.UltraWinSchedule.TimelineView.HorizontalScrollSettings scrollSettings)
		{
			bool hasScrollSettings = this.TimelineSettings.HasHorizontalScrollSettings;
			scrollSettings = hasScrollSettings ? this.TimelineSettings.HorizontalScrollSettings : null;
			return hasScrollSettings;
		}

		TimelineMetricsBase ITimelineControl.Metrics { get { return this.Metrics; } }

		// A Gantt chart's day runs from midnight, a whole day long.
		bool ITimelineControl.GetLogicalDayProperties(out TimeSpan logicalDayOffset, out TimeSpan logicalDayDuration)
		{
			logicalDayOffset = TimeSpan.Zero;
			logicalDayDuration = TimeSpan.FromDays(1);
			return false;
		}

		TimelineScrollManagerBase ITimelineControl.ScrollManager { get { return this.ScrollManager; } }

		void ITimelineControl.RaiseColumnHeaderInitializing(ColumnHeaderInitializingEventArgs eventArgs)
		{
			this.EventManager.FireEvent(GanttViewEventIds.TimelineColumnHeaderInitializing, eventArgs);
		}

		bool ITimelineControl.OwnerHeadersVisibleResolved { get { return false; } }

		void ITimelineControl.ConfigureToolTipInfo(ref ToolTipInfo toolTipInfo, string toolTipText)
		{
			UltraTimelineView.ConfigureToolTipInfo(this, ref toolTipInfo, toolTipText);
		}

		TimelineViewColumnSizing ITimelineControl.ColumnSizing { get { return this.TimelineSettings.ColumnSizing; } }

		int ITimelineControl.ColumnWidth
		{
			get { return this.TimelineSettings.ColumnWidth; }
			set { this.TimelineSettings.ColumnWidth = value; }
		}

		Infragistics.Win.UltraWinSchedule.Timeline.UIActionNotification.TimelineUIActionNotifierBase ITimelineControl.UIActionNotifier { get { return this.UIActionNotifier; } }

		int ITimelineControl.MinimumColumnResizeWidthResolved { get { return this.TimelineSettings.MinimumColumnResizeWidthResolved; } }

		TimelineViewColumnAutoSizing ITimelineControl.ColumnAutoSizingResolved { get { return this.TimelineSettings.ColumnAutoSizingResolved; } }

		void ITimelineControl.RaiseDateNavigationButtonClicked(DateNavigationButtonClickedEventArgs eventArgs)
		{
			this.EventManager.FireEvent(GanttViewEventIds.TimelineDateNavigationButtonClicked, eventArgs);
		}

		Size ITimelineControl.ColumnHeaderTextPadding { get { return UltraTimelineView.ColumnHeaderTextPadding; } }

		Size ITimelineControl.HeaderImagePadding { get { return UltraTimelineView.HeaderImagePadding; } }

		TimelineViewHeaderTextFormatStyle? ITimelineControl.DefaultHeaderTextFormatStyle { get { return null; } }

		internal void OnKeyDownForwarded(KeyEventArgs e)
		{
			this.OnKeyDown(e);
		}

		internal void InternalOnMouseWheel(MouseEventArgs e)
		{
			this.OnMouseWheel(e);
		}

		internal static void GetResolvedDisplayAreas(DisplayAreas displayAreas, out bool showGrid, out bool showTimeline, out bool showSplitter)
		{
			showGrid = displayAreas != DisplayAreas.TimelineOnly;
			showTimeline = displayAreas != DisplayAreas.GridOnly;
			showSplitter = showGrid && showTimeline;
		}
	}
}

namespace Infragistics.Win.UltraWinGanttView
{
	// The role state of a completed task's parts.
	internal static class SchedulingRoleState
	{
		public const RoleState Completed = (RoleState)0x40000;
	}
}

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
	// The bar between the grid and the chart; dragging it resizes the two areas through the control's ResizeManager.
	public class VerticalSplitterUIElement : AdjustableUIElement
	{
		public VerticalSplitterUIElement(UIElement parent) : base(parent)
		{
		}
	}
}

namespace Infragistics.Win.UltraWinGanttView.Internal
{
	internal delegate void ScrollBarValueChangedHandler(ScrollBarInfo sender, int firstRowIndex);

	internal delegate void TaskRemovedHandler(TaskManager sender, Infragistics.Win.UltraWinSchedule.Task task);

	internal delegate void TaskManagerPropertyChangedHandler(TaskManager sender, TaskManagerPropertyChangedEventArgs e);
}

namespace Infragistics.Win.UltraWinGanttView.Printing
{
	public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);
}

namespace Infragistics.Win.UltraWinGanttView.UIActionNotification
{
	public delegate void GridRowResizedHandler(object sender, GridRowResizedEventArgs e);

	public delegate void TaskHandler(object sender, TaskEventArgs e);
}

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridOverride
	{
		/// <summary>
		/// In this stub the three selection properties are typed as UltraWinSchedule's SelectType.
		/// The public UltraGridOverride types SelectTypeCell, SelectTypeCol and SelectTypeRow as
		/// UltraWinGrid's SelectType, so these two enums are not interchangeable there.
		/// </summary>
		public Infragistics.Win.UltraWinSchedule.SelectType SelectTypeCell { get; set; }
		public Infragistics.Win.UltraWinSchedule.SelectType SelectTypeCol { get; set; }
		public Infragistics.Win.UltraWinSchedule.SelectType SelectTypeRow { get; set; }
	}
}

namespace Infragistics.Win.UltraWinSchedule
{
	public partial class Project
	{
		// The project's task (at any depth) shown on the given row.
		public Task TaskFromRowNumber(int rowNumber)
		{
			return FindTask(this.Tasks, task => task.RowNumber == rowNumber);
		}

		// The project's first task (at any depth) of the given name.
		public Task TaskFromName(string name)
		{
			return FindTask(this.Tasks, task => task.Name == name);
		}

		private static Task FindTask(IEnumerable<Task> tasks, Predicate<Task> match)
		{
			foreach (Task task in tasks)
			{
				if (match(task))
					return task;
				Task found = FindTask(task.Tasks, match);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
