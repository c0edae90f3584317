/*
 * Edits one scheduling task in a modal form through a working copy. The constructor either copies
 * the given task or asks the gantt view for a new one. It then fills the shared name and duration
 * editors and hands itself to five tab pages through InitDialog. The name and duration editors sit
 * on a shared-controls page, so they appear on every tab, while each page edits its own fields of
 * the same copy. Duration edits reach the copy at once and are announced to every page, and OK
 * writes the name and then asks each page to commit, staying open on the first failure. The copy
 * is exposed through Task only after an OK close, and non-modal display is refused in both Show
 * and OnLoad.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGrid;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGanttView.Grid;

using System.Windows.Forms.VisualStyles;

using System.ComponentModel;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
	/// <summary>
	/// The Task Dialog is a dialog that provides users the ability to modify more fields of a Task than can be edited
	/// directly on the GanttViewControl.<br /><br />
	/// The Dialog itself is made up of a set of child pages. Each Tab is a separate Page.
	/// <br /><br />
	/// Check the help topics for a complete reference.
	/// </summary>
	public class TaskDialog : System.Windows.Forms.Form
	{
		#region Global Regions/Private Members

		/// <summary>
		/// Working copy that all pages edit and that Task returns after OK; btnCancel_Click sets it
		/// to null.
		/// </summary>
		private Task currentTask = null;
		/// <summary>
		/// Task passed to the constructor, or null when the dialog creates a new task; it is read
		/// for settings but not written here.
		/// </summary>
		private Task existingTask = null;
		private UltraGanttView ganttViewControl = null;

		/// <summary>
		/// Re-entrancy guard for txtEditorDuration_Validated, set only while the new duration is
		/// applied and pages are notified.
		/// </summary>
		private bool isValidatingDuration = false;

		#endregion Global Regions/Private Members

		#region Constructors

		/// <summary>
		/// Creates a new instance of <see cref="TaskDialog"/> class.
		/// </summary>
		/// <param name="task">If passed <paramref name="task"/> is null then the dialog allows the user to create a new
		/// instance of <see cref="Task"/>. Otherwise it provides an editor for the exiting or newly added <paramref name="task"/>.</param>
		/// <param name="parentTasksCollection">The parent collection of the <paramref name="task"/> if any.</param>
		/// <param name="ganttView">The <see cref="UltraGanttView"/> that should be used in this context.</param>
		public TaskDialog(Task task, TasksCollection parentTasksCollection, UltraGanttView ganttView)
		{
			// The gantt view supplies the calendar, project, grid and format settings used below,
			// so it is required even when a task is given.
			if (ganttView == null)
			{
				throw new ArgumentNullException("ganttView");
			}

			this.ganttViewControl = ganttView;

			// Must run before anything else that touches the designer-created controls and pages.
			this.InitializeComponent();

			this.existingTask = task;
			UltraCalendarInfo calendarInfo = ganttView.CalendarInfo;
			// A copy of an existing task is built with a null project, while a new task is created
			// by the gantt view with its project, its default duration and no insert position
			// (-1).
			Project proj = this.existingTask == null ? this.ganttViewControl.Project : null;
			this.currentTask = this.existingTask != null ?
				new Task(this.existingTask, parentTasksCollection, proj, TimeSpan.Zero) :
				this.ganttViewControl.CreateNewTask(parentTasksCollection, -1, this.ganttViewControl.DefaultTaskDuration, false);

			Task.InitializeFrom(this.existingTask, ref this.currentTask, calendarInfo);

			// Labels get their localized text before PositionSharedControls, because it sizes them
			// by measuring that text.
			this.InitializeLocalizableDialogStrings();
			this.InitializeSharedControls(this.currentTask);
			this.PositionSharedControls();

			// Pages are initialized only after the working copy and shared editors are ready,
			// since they read the copy through this dialog.
			this.taskInfoDialogGeneralPage.InitDialog(this);
			this.taskInfoDialogPredecessorsPage.InitDialog(this);
			this.taskInfoDialogResourcesPage.InitDialog(this);
			this.taskInfoDialogAdvancedPage.InitDialog(this);
			this.taskInfoDialogNotesPage.InitDialog(this);

			this.SelectPage(TaskDialogPage.General);

			this.txtEditorDuration.Validated += new EventHandler(this.txtEditorDuration_Validated);
			this.txtEditorDuration.ValidationError += new TimeSpanEditorValidationErrorHandler(this.txtEditorDuration_ValidationError);

			// The duration editor takes the format of the grid's Duration column editor when that
			// column uses a TimeSpanEditor, otherwise the grid's own TimeSpanEditor. Its owner's
			// resolved format is preferred over the control default. This replaces the default
			// format set in InitializeSharedControls.
			UltraGridColumn durationColumn = GanttViewUtilities.ColumnFromTaskField(this.ganttViewControl.Grid, TaskField.Duration);
			TimeSpanEditor editor = (durationColumn != null && durationColumn.Editor is TimeSpanEditor) ? durationColumn.Editor as TimeSpanEditor : this.ganttViewControl.Grid.TimeSpanEditor;

			EmbeddableEditorOwnerBase editorOwner = (editor != null) ? editor.DefaultOwner : null;
			TimeSpanFormatInfo controlTimeSpanFormatInfo = this.ganttViewControl.DefaultTimeSpanFormatInfo;
			TimeSpanFormatInfo editorFormatInfo = (editorOwner != null) ? GanttViewGrid.TimeSpanEditorDefaultOwner.GetResolvedTimeSpanFormatInfo(editorOwner, controlTimeSpanFormatInfo) : controlTimeSpanFormatInfo;
			this.txtEditorDuration.FormatInfo.InitializeFrom(editorFormatInfo);
		}

		/// <summary>
		/// Replaces the editor's invalid-input message with the grid's generic error text, filled
		/// with the rejected text and the Duration column caption, and shows it as a warning.
		/// </summary>
		private void txtEditorDuration_ValidationError(object sender, TimeSpanEditorValidationErrorEventArgs e)
		{
			UltraGridColumn durationColumn = GanttViewUtilities.ColumnFromTaskField(this.ganttViewControl.Grid, TaskField.Duration);
			string columnCaption = this.ganttViewControl.GetResolvedColumnHeaderText(TaskField.Duration);

			e.Message = SR.GetString("Grid_Error_MessageBoxText_Generic", e.InvalidText, columnCaption);
			e.MessageBoxIcon = MessageBoxIcon.Warning;
		}

		/// <summary>
		/// Applies the typed duration and its format to the working copy, then lets every page
		/// react. A Validated raised again while this is running returns at once, and the finally
		/// block clears the guard even if a page throws.
		/// </summary>
		private void txtEditorDuration_Validated(object sender, EventArgs e)
		{
			if (this.isValidatingDuration)
				return;
			try
			{
				this.isValidatingDuration = true;
				UltraTimeSpanEditor txtDurationEditor = sender as UltraTimeSpanEditor;
				this.CurrentTask.SetDuration(txtDurationEditor.TimeSpan, txtDurationEditor.Format);

				List<TaskDialogPageControl> pages = this.GetPages();
				foreach (TaskDialogPageControl page in pages)
				{
					page.OnDurationValidated();
				}
			}
			finally
			{
				this.isValidatingDuration = false;
			}
		}

		#endregion Constructors

		#region Internal/Public API

		#region Internal

		internal Task ExistingTask
		{
			get { return this.existingTask; }
		}

		internal Task CurrentTask
		{
			get { return this.currentTask; }
		}

		/// <summary>
		/// Project and CalendarInfo come from the working copy, not the gantt view, so they follow
		/// whichever project the copy was built with.
		/// </summary>
		internal Project Project
		{
			get { return this.currentTask.Project; }
		}

		internal UltraCalendarInfo CalendarInfo
		{
			get { return this.currentTask.CalendarInfo; }
		}

		#endregion Internal

		#region Public

		/// <summary>
		/// Gets the <see cref="Task"/> that holds the new or updated values for the edited task.
		/// </summary>
		/// <remarks>
		/// If the dialog was closed with the Cancel button then the property returns null.
		/// </remarks>
		public Task Task
		{
			// Returns null after Cancel or any close other than OK; btnCancel_Click also clears
			// the copy itself.
			get
			{
				if (this.DialogResult != DialogResult.OK)
					return null;
				return this.currentTask;
			}

		}

		internal UltraGanttView GanttView
		{
			get { return this.ganttViewControl; }
		}

		#endregion Public

		#region Methods

		/// <summary>
		/// Builds a fresh list on each call. btnOK_Click commits pages in this order (Advanced,
		/// General, Notes, Predecessors, Resources), so a failure in an earlier page keeps later
		/// pages from committing.
		/// </summary>
		internal List<TaskDialogPageControl> GetPages()
		{
			List<TaskDialogPageControl> pages = new List<TaskDialogPageControl>();

			pages.Add(this.taskInfoDialogAdvancedPage);
			pages.Add(this.taskInfoDialogGeneralPage);
			pages.Add(this.taskInfoDialogNotesPage);
			pages.Add(this.taskInfoDialogPredecessorsPage);
			pages.Add(this.taskInfoDialogResourcesPage);

			return pages;
		}

		/// <summary>
		/// Loads name and duration into the shared editors. Duration is made non-nullable so it
		/// always holds a value. Editors are then disabled or made read-only from the summary state
		/// and the resolved task settings.
		/// </summary>
		private void InitializeSharedControls(Task task)
		{
			this.txtEditorName.Value = task.Name;

			this.txtEditorDuration.FormatInfo.InitializeFrom(this.ganttViewControl.DefaultTimeSpanFormatInfo);

			this.txtEditorDuration.Value = new FormattedTimeSpan(task.Duration, task.DurationFormat);

			this.txtEditorDuration.Nullable = false;

			// Summary tasks get a disabled duration editor; new tasks are never summaries here.
			bool isSummary = this.existingTask != null && this.existingTask.IsSummary;
			if (isSummary)
			{
				this.txtEditorDuration.Enabled = false;
			}

			if (this.existingTask != null)
			{
				ResolvedTaskSettings resolvedSettings = this.ganttViewControl.GetResolvedTaskSettings(this.ExistingTask);
				// A disabled task locks both editors. Otherwise each field follows its own cell
				// activation: ActivateOnly and NoEdit make it read-only, Disabled disables it, and
				// any other value leaves it editable.
				if (resolvedSettings.Enabled == false)
				{
					this.txtEditorName.Enabled = false;
					this.txtEditorDuration.Enabled = false;
				}
				else
				{
					Activation taskActivation = resolvedSettings.GetCellActivation(TaskField.Name);

					Activation durationActivation = resolvedSettings.GetCellActivation(TaskField.Duration);

					switch (taskActivation)
					{
						case Activation.ActivateOnly:
						case Activation.NoEdit:
							this.txtEditorName.ReadOnly = true;
							break;
						case Activation.Disabled:
							this.txtEditorName.Enabled = false;
							break;
					}

					switch (durationActivation)
					{
						case Activation.ActivateOnly:
						case Activation.NoEdit:
							this.txtEditorDuration.ReadOnly = true;
							break;
						case Activation.Disabled:
							this.txtEditorDuration.Enabled = false;
							break;
					}
				}
			}

		}

		/// <summary>
		/// Commits only the shared name editor. A TaskException from the Name setter is returned
		/// through exception with false, while other exception types propagate.
		/// </summary>
		internal bool UpdateTask(out Exception exception)
		{
			exception = null;
			try
			{
				this.currentTask.Name = this.txtEditorName.Text;
				return true;
			}
			catch (TaskException ex)
			{
				exception = ex;
				return false;
			}
		}

		/// <summary>
		/// Overrides <see cref="Form.Show()"/> and throws <see cref="NotSupportedException"/>.
		/// </summary>
		/// <returns></returns>
		/// <exception cref="NotSupportedException"/>
		public new void Show()
		{
			// Routes to Show(IWin32Window), so both overloads refuse to show the dialog
			// non-modally.
			this.Show(null);
		}

		/// <summary>
		/// Overrides <see cref="Form.Show(IWin32Window)"/> and throws <see cref="NotSupportedException"/>.
		/// </summary>
		/// <returns></returns>
		/// <exception cref="NotSupportedException"/>
		public new void Show(IWin32Window owner)
		{
			throw new NotSupportedException(SR.GetString("TaskDialog_ShowNotSupported"));
		}

		/// <summary>
		/// Sets the enabled state for the specified TaskDialog Tab.
		/// If a Tab (page) is not enabled, then it is not selectable by the user and does not display its contents.
		/// </summary>
		/// <param name="dialogPage">The name of the TabPage to change the enabled state for.</param>
		/// <param name="enabled">If True, this Tab is enabled and selectable; otherwise it is not.</param>
		public void SetPageEnabledState(TaskDialogPage dialogPage, bool enabled)
		{
			// Enabling or hiding a tab also governs SelectPage, which refuses tabs that are hidden
			// or disabled.
			UltraTab tab = this.FromTabDialogPage(dialogPage);
			if (tab != null)
				tab.Enabled = enabled;
		}

		/// <summary>
		/// Sets the visible state for the specified TaskDialog Tab.
		/// Pages that are not visible are not available for use.
		/// </summary>
		/// <param name="dialogPage">The name of the TabPage to change the visible state for.</param>
		/// <param name="visible">If True, this Tab is visible; otherwise it is not.</param>
		public void SetPageVisibleState(TaskDialogPage dialogPage, bool visible)
		{
			UltraTab tab = this.FromTabDialogPage(dialogPage);
			if (tab != null)
				tab.Visible = visible;
		}

		/// <summary>
		/// Sets the <see cref="TaskDialogPage"/> that should be the active one. The property also returns true if the selection was successful.
		/// </summary>
		/// <param name="dialogPage">The dialog page to be selected.</param>
		/// <returns>Returns true if the selection successfully sets the specified page to the active.</returns>
		public bool SelectPage(TaskDialogPage dialogPage)
		{
			// Returns false without changing tabs when the page is hidden or disabled. Otherwise
			// it sets both ActiveTab and SelectedTab and reports whether both took effect.
			UltraTab tab = this.FromTabDialogPage(dialogPage);
			if (tab == null)
				return false;
			if (!tab.Visible || !tab.Enabled)
				return false;

			this.TaskInformationTabControl.ActiveTab = tab;
			this.TaskInformationTabControl.SelectedTab = tab;

			return tab.Active && tab.Selected;
		}
		#endregion Methods

		#endregion Internal/Public API

		#region Utilities

		/// <summary>
		/// Finds the tab whose key equals the enum member's name, for example
		/// TaskDialogPage.General gives "General", matching the keys assigned in
		/// InitializeComponent.
		/// </summary>
		private UltraTab FromTabDialogPage(TaskDialogPage dialogPage)
		{
			int index = this.TaskInformationTabControl.Tabs.IndexOf(dialogPage.ToString());
			return this.TaskInformationTabControl.Tabs[index];
		}

		/// <summary>
		/// Reads a combo's value as a date: a DateTime is returned as is and a string is parsed
		/// with the current culture. A null combo, a null or empty value, another type or an
		/// unparsable string yields DateTime.MinValue, which callers can treat as no date.
		/// </summary>
		internal static DateTime GetValue(UltraCalendarCombo calendarCombo)
		{
			object immediateValue = calendarCombo != null ? calendarCombo.Value : null;

			if (immediateValue is DateTime)
				return (DateTime)immediateValue;

			DateTime dateValue = DateTime.MinValue;
			string strValue = immediateValue is string ? immediateValue as string : String.Empty;

			if (String.IsNullOrEmpty(strValue))
				return DateTime.MinValue;

			if (DateTime.TryParse(strValue, out dateValue))
				return dateValue;

			return DateTime.MinValue;
		}
		
		#region InitializeStringsAndControls

		private void InitializeLocalizableDialogStrings()
		{
			this.tabGeneralPageControl.Tab.Text = SR.GetString("TaskDialog_GeneralTab");
			this.tabPredecessorsPageControl.Tab.Text = SR.GetString("TaskDialog_PredecessorsTab");
			this.tabResourcesPageControl.Tab.Text = SR.GetString("TaskDialog_ResourcesTab");
			this.tabAdvancedPageControl.Tab.Text = SR.GetString("TaskDialog_AdvancedTab");
			this.tabNotesPageControl.Tab.Text = SR.GetString("TaskDialog_NotesTab");

			this.lblName.Text = SR.GetString("TasKDialog_lblName");
			this.lblDuration.Text = SR.GetString("TaskDialog_lblDuration");
			this.Text = SR.GetString("TaskDialog_Title");
			this.btnCancel.Text = SR.GetString("TaskDialog_BtnCancel");
			this.btnOK.Text = SR.GetString("TaskDialog_BtnOK");
		}

		/// <summary>
		/// Lays the shared row out left to right from measured label widths, keeping a 3-pixel gap
		/// and a double gap before the duration label. Example: a name label 40 wide at X 17 puts
		/// the name editor at 17+40+3=60, and a 329-wide editor puts the duration label at
		/// 60+329+6=395. Labels sit 4 pixels lower than the editors (11 vs 7).
		/// </summary>
		private void PositionSharedControls()
		{
			int nameLabelXoffset = 17;
			int nameLabelYoffset = 11;

			int textEditorYoffset = 7;
			int controlsXGap = 3;

			this.lblName.Location = new Point(nameLabelXoffset, nameLabelYoffset);
			this.lblName.Size = TextRenderer.MeasureText(this.lblName.Text, this.lblName.Font);

			this.txtEditorName.Location = new Point(this.lblName.Location.X + this.lblName.Width + controlsXGap, textEditorYoffset);

			this.lblDuration.Location = new Point(this.txtEditorName.Location.X + this.txtEditorName.Width + controlsXGap * 2, nameLabelYoffset);
			this.lblDuration.Size = TextRenderer.MeasureText(this.lblDuration.Text, this.lblDuration.Font);

			this.txtEditorDuration.Location = new Point(this.lblDuration.Location.X + this.lblDuration.Width + controlsXGap, textEditorYoffset);
		}
		#endregion InitializeStringsAndControls

		#region Events

		/// <summary>
		/// Commits the name and then each page in GetPages order, stopping at the first page that
		/// fails or reports an exception. On failure it shows the exception message, or the generic
		/// title when there is none. It then sets DialogResult to None, overriding the OK assigned
		/// by the button's own DialogResult so the form stays open.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			bool success = true;
			Exception exception = null;
			success = this.UpdateTask(out exception);

			if (success)
			{
				List<TaskDialogPageControl> pages = this.GetPages();
				foreach (TaskDialogPageControl page in pages)
				{
					success = page.UpdateTask(out exception);
					if (success == false || exception != null)
						break;
				}
			}

			if (success == true)
			{
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				string mainInstructionString = exception != null ? exception.Message : SR.GetString("TaskDialog_UpdateFailedTitle");
				UltraMessageBoxManager.Show(mainInstructionString, SR.GetString("TaskDialog_UpdateFailedTitle"));
				this.DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// Clears the working copy as well as closing with Cancel, so neither Task nor the internal
		/// CurrentTask exposes the edits afterwards.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.currentTask = null;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Catches display paths that bypass the hidden Show overloads, closing the form before
			// throwing so a non-modal instance does not stay open.
			if (this.Modal == false)
			{
				this.Close();
				throw new NotSupportedException(SR.GetString("TaskDialog_ShowNotSupported"));
			}
		}

		#endregion Events

		#region Dispose / InitializeComponent

		private System.ComponentModel.IContainer components;
		private UltraTabControl TaskInformationTabControl;
		private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private UltraTabPageControl tabGeneralPageControl;
		private UltraTabPageControl tabPredecessorsPageControl;
		private UltraTabPageControl tabNotesPageControl;
		private UltraTabPageControl tabResourcesPageControl;
		private UltraTabPageControl tabAdvancedPageControl;
		private TaskDialogGeneralPage taskInfoDialogGeneralPage;
		private TaskDialogAdvancedPage taskInfoDialogAdvancedPage;
		private TaskDialogPredecessorsPage taskInfoDialogPredecessorsPage;
		private TaskDialogResourcesPage taskInfoDialogResourcesPage;
		private TaskDialogNotesPage taskInfoDialogNotesPage;
		private UltraButton btnCancel;
		private UltraButton btnOK;
		private UltraLabel lblDuration;
		private UltraTextEditor txtEditorName;
		private UltraLabel lblName;
		internal UltraTimeSpanEditor txtEditorDuration;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// The name, duration, OK and Cancel controls are listed as SharedControls, so the tab
		/// control shows them on every tab above each page. Pages that are not selected are parked
		/// at -10000,-10000. The form size is fixed at 650x400 by equal minimum and maximum sizes.
		/// </summary>
		private void InitializeComponent()
		{
			UltraTab DefaultTab_General = new UltraTab();
			UltraTab DefaultTab_Predecessors = new UltraTab();
			UltraTab DefaultTab_Resources = new UltraTab();
			UltraTab DefaultTab_Advanced = new UltraTab();
			UltraTab DefaultTab_Notes = new UltraTab();
			this.tabGeneralPageControl = new UltraTabPageControl();
			this.txtEditorDuration = new UltraTimeSpanEditor();
			this.lblDuration = new UltraLabel();
			this.txtEditorName = new UltraTextEditor();
			this.lblName = new UltraLabel();
			this.btnCancel = new UltraButton();
			this.btnOK = new UltraButton();
			this.tabPredecessorsPageControl = new UltraTabPageControl();
			this.tabResourcesPageControl = new UltraTabPageControl();
			this.tabAdvancedPageControl = new UltraTabPageControl();
			this.tabNotesPageControl = new UltraTabPageControl();
			this.TaskInformationTabControl = new UltraTabControl();
			this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
			this.taskInfoDialogGeneralPage = new TaskDialogGeneralPage();
			this.taskInfoDialogPredecessorsPage = new TaskDialogPredecessorsPage();
			this.taskInfoDialogResourcesPage = new TaskDialogResourcesPage();
			this.taskInfoDialogAdvancedPage = new TaskDialogAdvancedPage();
			this.taskInfoDialogNotesPage = new TaskDialogNotesPage();
			this.tabGeneralPageControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtEditorDuration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEditorName)).BeginInit();
			this.tabPredecessorsPageControl.SuspendLayout();
			this.tabResourcesPageControl.SuspendLayout();
			this.tabAdvancedPageControl.SuspendLayout();
			this.tabNotesPageControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TaskInformationTabControl)).BeginInit();
			this.TaskInformationTabControl.SuspendLayout();
			this.ultraTabSharedControlsPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabGeneralPageControl
			// 
			this.tabGeneralPageControl.Controls.Add(this.taskInfoDialogGeneralPage);
			this.tabGeneralPageControl.Controls.Add(this.txtEditorDuration);
			this.tabGeneralPageControl.Controls.Add(this.lblDuration);
			this.tabGeneralPageControl.Controls.Add(this.txtEditorName);
			this.tabGeneralPageControl.Controls.Add(this.lblName);
			this.tabGeneralPageControl.Controls.Add(this.btnCancel);
			this.tabGeneralPageControl.Controls.Add(this.btnOK);
			this.tabGeneralPageControl.Location = new System.Drawing.Point(2, 24);
			this.tabGeneralPageControl.Name = "tabGeneralPageControl";
			this.tabGeneralPageControl.Size = new System.Drawing.Size(630, 336);
			// 
			// txtEditorDuration
			// 
			this.txtEditorDuration.Location = new System.Drawing.Point(449, 7);
			this.txtEditorDuration.Name = "txtEditorDuration";
			this.txtEditorDuration.Size = new System.Drawing.Size(100, 21);
			this.txtEditorDuration.TabIndex = 1;
			// 
			// lblDuration
			// 
			this.lblDuration.Location = new System.Drawing.Point(398, 11);
			this.lblDuration.Name = "lblDuration";
			this.lblDuration.Size = new System.Drawing.Size(55, 21);
			this.lblDuration.TabIndex = 2;
			this.lblDuration.Text = "Duration:";
			// 
			// txtEditorName
			// 
			this.txtEditorName.Location = new System.Drawing.Point(63, 7);
			this.txtEditorName.Name = "txtEditorName";
			this.txtEditorName.Size = new System.Drawing.Size(329, 21);
			this.txtEditorName.TabIndex = 0;
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(17, 11);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(40, 17);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "Name:";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(546, 304);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(465, 304);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// tabPredecessorsPageControl
			// 
			this.tabPredecessorsPageControl.Controls.Add(this.taskInfoDialogPredecessorsPage);
			this.tabPredecessorsPageControl.Location = new System.Drawing.Point(-10000, -10000);
			this.tabPredecessorsPageControl.Name = "tabPredecessorsPageControl";
			this.tabPredecessorsPageControl.Size = new System.Drawing.Size(630, 336);
			// 
			// tabResourcesPageControl
			// 
			this.tabResourcesPageControl.Controls.Add(this.taskInfoDialogResourcesPage);
			this.tabResourcesPageControl.Location = new System.Drawing.Point(-10000, -10000);
			this.tabResourcesPageControl.Name = "tabResourcesPageControl";
			this.tabResourcesPageControl.Size = new System.Drawing.Size(630, 336);
			// 
			// tabAdvancedPageControl
			// 
			this.tabAdvancedPageControl.Controls.Add(this.taskInfoDialogAdvancedPage);
			this.tabAdvancedPageControl.Location = new System.Drawing.Point(-10000, -10000);
			this.tabAdvancedPageControl.Name = "tabAdvancedPageControl";
			this.tabAdvancedPageControl.Size = new System.Drawing.Size(630, 336);
			// 
			// tabNotesPageControl
			// 
			this.tabNotesPageControl.Controls.Add(this.taskInfoDialogNotesPage);
			this.tabNotesPageControl.Location = new System.Drawing.Point(-10000, -10000);
			this.tabNotesPageControl.Name = "tabNotesPageControl";
			this.tabNotesPageControl.Size = new System.Drawing.Size(630, 336);
			// 
			// TaskInformationTabControl
			// 
			this.TaskInformationTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
			this.TaskInformationTabControl.Controls.Add(this.tabGeneralPageControl);
			this.TaskInformationTabControl.Controls.Add(this.tabPredecessorsPageControl);
			this.TaskInformationTabControl.Controls.Add(this.tabResourcesPageControl);
			this.TaskInformationTabControl.Controls.Add(this.tabAdvancedPageControl);
			this.TaskInformationTabControl.Controls.Add(this.tabNotesPageControl);
			this.TaskInformationTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TaskInformationTabControl.Location = new System.Drawing.Point(0, 0);
			this.TaskInformationTabControl.MinTabWidth = 125;
			this.TaskInformationTabControl.Name = "TaskInformationTabControl";
			this.TaskInformationTabControl.SharedControls.AddRange(new Control[] {
				this.txtEditorDuration,
				this.lblDuration,
				this.txtEditorName,
				this.lblName,
				this.btnCancel,
				this.btnOK});
			this.TaskInformationTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.TaskInformationTabControl.Size = new System.Drawing.Size(634, 362);
			this.TaskInformationTabControl.TabIndex = 0;
			DefaultTab_General.Key = "General";
			DefaultTab_General.TabPage = this.tabGeneralPageControl;
			DefaultTab_General.Text = "General";
			DefaultTab_Predecessors.Key = "Predecessors";
			DefaultTab_Predecessors.TabPage = this.tabPredecessorsPageControl;
			DefaultTab_Predecessors.Text = "Predecessors";
			DefaultTab_Resources.Key = "Resources";
			DefaultTab_Resources.TabPage = this.tabResourcesPageControl;
			DefaultTab_Resources.Text = "Resources";
			DefaultTab_Advanced.Key = "Advanced";
			DefaultTab_Advanced.TabPage = this.tabAdvancedPageControl;
			DefaultTab_Advanced.Text = "Advanced";
			DefaultTab_Notes.Key = "Notes";
			DefaultTab_Notes.TabPage = this.tabNotesPageControl;
			DefaultTab_Notes.Text = "Notes";

			this.TaskInformationTabControl.Tabs.AddRange(new UltraTab[] {
				DefaultTab_General,
				DefaultTab_Predecessors,
				DefaultTab_Resources,
				DefaultTab_Advanced,
				DefaultTab_Notes});

			this.TaskInformationTabControl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Controls.Add(this.txtEditorDuration);
			this.ultraTabSharedControlsPage1.Controls.Add(this.lblDuration);
			this.ultraTabSharedControlsPage1.Controls.Add(this.txtEditorName);
			this.ultraTabSharedControlsPage1.Controls.Add(this.lblName);
			this.ultraTabSharedControlsPage1.Controls.Add(this.btnCancel);
			this.ultraTabSharedControlsPage1.Controls.Add(this.btnOK);
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(630, 336);
			// 
			// taskInfoDialogGeneralPage
			// 
			this.taskInfoDialogGeneralPage.Location = new System.Drawing.Point(0, 30);
			this.taskInfoDialogGeneralPage.Name = "taskInfoDialogGeneralPage";
			this.taskInfoDialogGeneralPage.Size = new System.Drawing.Size(630, 260);
			this.taskInfoDialogGeneralPage.TabIndex = 3;
			// 
			// taskInfoDialogPredecessorsPage
			// 
			this.taskInfoDialogPredecessorsPage.Location = new System.Drawing.Point(0, 30);
			this.taskInfoDialogPredecessorsPage.Name = "taskInfoDialogPredecessorsPage";
			this.taskInfoDialogPredecessorsPage.Size = new System.Drawing.Size(630, 269);
			this.taskInfoDialogPredecessorsPage.TabIndex = 2;
			// 
			// taskInfoDialogResourcesPage
			// 
			this.taskInfoDialogResourcesPage.Location = new System.Drawing.Point(0, 30);
			this.taskInfoDialogResourcesPage.Name = "taskInfoDialogResourcesPage";
			this.taskInfoDialogResourcesPage.Size = new System.Drawing.Size(630, 268);
			this.taskInfoDialogResourcesPage.TabIndex = 2;
			// 
			// taskInfoDialogAdvancedPage
			// 
			this.taskInfoDialogAdvancedPage.Location = new System.Drawing.Point(0, 30);
			this.taskInfoDialogAdvancedPage.Name = "taskInfoDialogAdvancedPage";
			this.taskInfoDialogAdvancedPage.Size = new System.Drawing.Size(630, 259);
			this.taskInfoDialogAdvancedPage.TabIndex = 2;
			// 
			// taskInfoDialogNotesPage
			// 
			this.taskInfoDialogNotesPage.Location = new System.Drawing.Point(1, 30);
			this.taskInfoDialogNotesPage.Name = "taskInfoDialogNotesPage";
			this.taskInfoDialogNotesPage.Size = new System.Drawing.Size(630, 260);
			this.taskInfoDialogNotesPage.TabIndex = 2;
			// 
			// TaskDialog
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(634, 362);
			this.Controls.Add(this.TaskInformationTabControl);
			this.DoubleBuffered = true;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(650, 400);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(650, 400);
			this.Name = "TaskDialog";
			this.ShowInTaskbar = false;
			this.Text = "Task Information";
			this.tabGeneralPageControl.ResumeLayout(false);
			this.tabGeneralPageControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtEditorDuration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEditorName)).EndInit();
			this.tabPredecessorsPageControl.ResumeLayout(false);
			this.tabResourcesPageControl.ResumeLayout(false);
			this.tabAdvancedPageControl.ResumeLayout(false);
			this.tabNotesPageControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TaskInformationTabControl)).EndInit();
			this.TaskInformationTabControl.ResumeLayout(false);
			this.ultraTabSharedControlsPage1.ResumeLayout(false);
			this.ultraTabSharedControlsPage1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion Dispose / InitializeComponent

		#endregion Utilities
	}
}
