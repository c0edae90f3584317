/*
 * Builds the advanced page of a task dialog, where a Gantt task's deadline, constraint type,
 * constraint date and milestone flag are edited. The base page control keeps the owning dialog and
 * the resolved task settings, which InitDialog sets; every dialog-backed property needs that call
 * first. The advanced page calls the base InitDialog, then fills its editors from the current
 * task, sets which editors are enabled or read-only, and lays them out from measured label text.
 * Each editor writes its value back to the current task in its Validating handler and shows any
 * exception in a message box. The Paint handler draws separator lines at positions taken from that
 * layout.
 */
namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
    #region Using directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraMessageBox;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGanttView;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinSchedule;

    #endregion Using directives

    /// <summary>
    /// Base for the dialog's pages; derived pages override InitDialog, UpdateTask and
    /// OnDurationValidated.
    /// </summary>
    [ToolboxItem(false)]
    internal class TaskDialogPageControl : UserControl
    {
        /// <summary>
        /// Set only by InitDialog; the TaskDialog, CurrentTask, Project and CalendarInfo properties
        /// read through it, so they throw until InitDialog has run.
        /// </summary>
        private TaskDialog dialog;
        /// <summary>
        /// Settings resolved for the task being edited, used to decide which editors may change;
        /// null until InitDialog.
        /// </summary>
        private ResolvedTaskSettings resolvedTaskSettings;
        private IContainer components;

        public TaskDialogPageControl()
        {
            InitializeComponent();
        }

        internal TaskDialog TaskDialog
        {
            get { return dialog; }
        }

        internal Task CurrentTask
        {
            get { return dialog.CurrentTask; }
        }

        internal Project Project
        {
            get { return dialog.Project; }
        }

        internal UltraCalendarInfo CalendarInfo
        {
            get { return dialog.CalendarInfo; }
        }

        /// <summary>
        /// Reads the resolved settings, so it is valid only after InitDialog.
        /// </summary>
        internal bool IsTaskSettingsEnabled
        {
            get { return resolvedTaskSettings.Enabled; }
        }

        internal ResolvedTaskSettings CurrentTaskResolvedTaskSettings
        {
            get { return resolvedTaskSettings; }
        }

        /// <summary>
        /// Stores the dialog and resolves settings from the Gantt view, preferring the dialog's
        /// existing task and falling back to its current task when there is none.
        /// </summary>
        internal virtual void InitDialog(TaskDialog dialog)
        {
            this.dialog = dialog;
            UltraGanttView ganttView = this.dialog.GanttView;
            if (this.dialog.ExistingTask != null)
            {
                resolvedTaskSettings = ganttView.GetResolvedTaskSettings(this.dialog.ExistingTask);
                return;
            }
            resolvedTaskSettings = ganttView.GetResolvedTaskSettings(this.dialog.CurrentTask);
        }

        /// <summary>
        /// Default for pages with nothing to commit: it reports no exception and returns false.
        /// </summary>
        internal virtual bool UpdateTask(out Exception exception)
        {
            exception = null;
            return false;
        }

        /// <summary>
        /// Shows the message in a modal box titled with the localized task dialog error title.
        /// </summary>
        internal void ShowError(string errorMessage)
        {
            UltraMessageBoxManager.Show(errorMessage, Infragistics.Shared.SR.GetString("TaskDialog_ErrorTitle"));
        }

        /// <summary>
        /// Empty hook that derived pages may override.
        /// </summary>
        internal virtual void OnDurationValidated()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout of the empty base page.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "TaskDialogPageControl";
            this.Size = new Size(439, 355);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Page whose editors write deadline, constraint and milestone changes straight into the
    /// current task as each one is validated.
    /// </summary>
    [ToolboxItem(false)]
    internal class TaskDialogAdvancedPage : TaskDialogPageControl
    {
        private IContainer components;
        private UltraLabel lblConstrainTask;
        private UltraLabel lblDeadline;
        private UltraLabel lblConstraintType;
        private UltraLabel lblConstraintDate;
        private UltraCheckEditor chkEditorMarkAsMilestone;
        private UltraComboEditor cbEditorConstraintType;
        private UltraCalendarCombo calendarDeadline;
        private UltraCalendarCombo calendarConstraintDate;

        public TaskDialogAdvancedPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the base call must come first because the lines after it read the dialog
        /// and the resolved settings it stores.
        /// </summary>
        internal override void InitDialog(TaskDialog dialog)
        {
            base.InitDialog(dialog);
            UltraGanttView ganttView = this.TaskDialog.GanttView;
            // Keeps the time of day when a date is picked, so editing the date does not reset the
            // task's time.
            calendarConstraintDate.PreserveTimePortion = true;
            calendarDeadline.PreserveTimePortion = true;
            // With no Gantt view the format is null and the combo keeps its default date format.
            calendarConstraintDate.Format = ganttView != null ? ganttView.GetColumnFormat(TaskField.ConstraintDateTime) : null;
            calendarDeadline.Format = ganttView != null ? ganttView.GetColumnFormat(TaskField.Deadline) : null;

            Task task = dialog.CurrentTask;
            UltraCalendarInfo calendarInfo = dialog.CalendarInfo;
            // Summary tasks get their own list of allowed constraints; a new task or a non-summary
            // task gets the general list.
            if (calendarInfo != null)
            {
                if (dialog.ExistingTask != null && dialog.ExistingTask.IsSummary)
                    cbEditorConstraintType.ValueList = calendarInfo.TaskContraintValueListSummary;
                else
                    cbEditorConstraintType.ValueList = calendarInfo.TaskContraintValueList;
            }

            if (task != null)
            {
                // DateTime.MinValue means the task has no deadline, so it is shown as an empty
                // editor instead of that date.
                calendarDeadline.Value = task.Deadline == DateTime.MinValue ? null : (object)task.Deadline;

                // A new task starts with no constraint selected; a summary task shows the existing
                // task's constraint, any other task the current task's.
                if (dialog.ExistingTask == null)
                    cbEditorConstraintType.Value = null;
                else if (!dialog.ExistingTask.IsSummary)
                    cbEditorConstraintType.Value = task.Constraint;
                else
                    cbEditorConstraintType.Value = dialog.ExistingTask.Constraint;

                // The date editor is filled only for constraints that need a date; a null value or
                // either of the two as-possible constraints leaves it disabled. For example, a new
                // task has a null value, so its date editor starts disabled.
                object constraintValue = cbEditorConstraintType.Value;
                if (constraintValue != null
                    && (TaskConstraint)constraintValue != TaskConstraint.AsLateAsPossible
                    && (TaskConstraint)constraintValue != TaskConstraint.AsSoonAsPossible)
                {
                    calendarConstraintDate.Value = task.ConstraintDateTime;
                }
                else
                {
                    calendarConstraintDate.Enabled = false;
                }

                // Shows the resolved milestone state, not the raw Milestone flag.
                chkEditorMarkAsMilestone.Checked = task.MilestoneResolved;
            }
            else
            {
                chkEditorMarkAsMilestone.Checked = false;
            }

            // Texts are set before layout because PositionChildControls sizes each label from its
            // measured text.
            InitializeLocalizableDialogStrings();
            InitializePropertiesOfChildControls();
            PositionChildControls();
        }

        /// <summary>
        /// Returns true whenever there is a current task; the edits were already written to it by
        /// the Validating handlers.
        /// </summary>
        internal override bool UpdateTask(out Exception exception)
        {
            exception = null;
            TaskDialog taskDialog = this.TaskDialog;
            Task task = taskDialog != null ? taskDialog.CurrentTask : null;
            if (task == null)
                return false;

            return true;
        }

        private void InitializeLocalizableDialogStrings()
        {
            lblConstrainTask.Text = Infragistics.Shared.SR.GetString("TaskDialog_lblConstraintTask");
            lblDeadline.Text = Infragistics.Shared.SR.GetString("TaskDialog_lblDeadline");
            lblConstraintType.Text = Infragistics.Shared.SR.GetString("TaskDialog_lblConstraintType");
            lblConstraintDate.Text = Infragistics.Shared.SR.GetString("TaskDialog_lblConstraintDate");
            chkEditorMarkAsMilestone.Text = Infragistics.Shared.SR.GetString("TaskDialog_lblMilestone");
        }

        /// <summary>
        /// Applies the resolved settings to the editors; it can only disable or lock editors and
        /// never re-enables them.
        /// </summary>
        private void InitializePropertiesOfChildControls()
        {
            // Disables the date editor for an existing task whose constraint is as late or as soon
            // as possible, as InitDialog does from the combo value.
            if (this.TaskDialog.ExistingTask != null)
            {
                if (this.TaskDialog.ExistingTask.Constraint == TaskConstraint.AsLateAsPossible
                    || this.TaskDialog.ExistingTask.Constraint == TaskConstraint.AsSoonAsPossible)
                {
                    calendarConstraintDate.Enabled = false;
                }
            }

            // When task settings are disabled, all four editors are disabled and the per-field
            // activations are not consulted.
            if (!IsTaskSettingsEnabled)
            {
                calendarDeadline.Enabled = false;
                calendarConstraintDate.Enabled = false;
                cbEditorConstraintType.Enabled = false;
                chkEditorMarkAsMilestone.Enabled = false;
                return;
            }

            // Each field's cell activation maps to its editor: ActivateOnly and NoEdit make it
            // read-only, Disabled disables it, and any other value leaves it editable.
            ResolvedTaskSettings settings = CurrentTaskResolvedTaskSettings;
            Activation deadlineActivation = settings.GetCellActivation(TaskField.Deadline);
            Activation constraintActivation = settings.GetCellActivation(TaskField.Constraint);
            Activation constraintDateActivation = settings.GetCellActivation(TaskField.ConstraintDateTime);
            Activation milestoneActivation = settings.GetCellActivation(TaskField.Milestone);

            switch (deadlineActivation)
            {
                case Activation.ActivateOnly:
                case Activation.NoEdit:
                    calendarDeadline.ReadOnly = true;
                    break;
                case Activation.Disabled:
                    calendarDeadline.Enabled = false;
                    break;
            }

            switch (constraintActivation)
            {
                case Activation.ActivateOnly:
                case Activation.NoEdit:
                    cbEditorConstraintType.ReadOnly = true;
                    break;
                case Activation.Disabled:
                    cbEditorConstraintType.Enabled = false;
                    break;
            }

            switch (constraintDateActivation)
            {
                case Activation.ActivateOnly:
                case Activation.NoEdit:
                    calendarConstraintDate.ReadOnly = true;
                    break;
                case Activation.Disabled:
                    calendarConstraintDate.Enabled = false;
                    break;
            }

            // The check box has no read-only mode here, so any of the three non-editable
            // activations disables it.
            switch (milestoneActivation)
            {
                case Activation.ActivateOnly:
                case Activation.Disabled:
                case Activation.NoEdit:
                    chkEditorMarkAsMilestone.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Replaces the designer positions at run time so the layout follows the localized text
        /// widths. Labels are sized from TextRenderer measurements plus padding, and each editor
        /// sits just right of its label and 5 pixels higher.
        /// </summary>
        private void PositionChildControls()
        {
            int leftMargin = 17;
            int topMargin = 11;
            int padding = 3;
            int spacing = 5;

            // The header label sets the top edge; its measured height drives every row below it.
            lblConstrainTask.Location = new Point(leftMargin, topMargin);
            Size constrainTaskSize = TextRenderer.MeasureText(lblConstrainTask.Text, lblConstrainTask.Font);
            lblConstrainTask.Width = constrainTaskSize.Width + 2 * padding;
            lblConstrainTask.Height = constrainTaskSize.Height;

            // Deadline row is indented 6 pixels and sits 15 pixels below the header. If the header
            // measures 15 pixels high at y 11, the deadline label lands at (23, 41).
            lblDeadline.Location = new Point(leftMargin + 2 * padding, lblConstrainTask.Location.Y + lblConstrainTask.Height + 3 * spacing);
            Size deadlineSize = TextRenderer.MeasureText(lblDeadline.Text, lblDeadline.Font);
            lblDeadline.Size = new Size(deadlineSize.Width + padding, deadlineSize.Height);
            calendarDeadline.Location = new Point(lblDeadline.Location.X + lblDeadline.Width + padding, lblDeadline.Location.Y - spacing);

            // Constraint row is 40 pixels below the deadline row; with the deadline at y 41 it
            // lands at y 81 and its combo at y 76.
            lblConstraintType.Location = new Point(leftMargin + 2 * padding, lblDeadline.Location.Y + 8 * spacing);
            Size constraintTypeSize = TextRenderer.MeasureText(lblConstraintType.Text, lblConstraintType.Font);
            lblConstraintType.Size = new Size(constraintTypeSize.Width + 2 * padding, constraintTypeSize.Height);
            cbEditorConstraintType.Location = new Point(lblConstraintType.Location.X + lblConstraintType.Width + padding, lblConstraintType.Location.Y - spacing);

            // The date label follows the combo on the same row, 6 pixels past the combo's right
            // edge; its height is kept, only the width is measured.
            lblConstraintDate.Location = new Point(cbEditorConstraintType.Location.X + cbEditorConstraintType.Width + 2 * padding, lblDeadline.Location.Y + 8 * spacing);
            Size constraintDateSize = TextRenderer.MeasureText(lblConstraintDate.Text, lblConstraintDate.Font);
            lblConstraintDate.Size = new Size(constraintDateSize.Width + 2 * padding, lblConstraintDate.Height);
            calendarConstraintDate.Location = new Point(lblConstraintDate.Location.X + lblConstraintDate.Width + padding, lblConstraintDate.Location.Y - spacing);

            // The milestone box returns to the left margin, 20 pixels below the constraint type
            // label; its size adds room for the check glyph.
            chkEditorMarkAsMilestone.Location = new Point(leftMargin, lblConstraintType.Location.Y + lblConstraintType.Height + 4 * spacing);
            Size milestoneSize = TextRenderer.MeasureText(chkEditorMarkAsMilestone.Text, chkEditorMarkAsMilestone.Font);
            chkEditorMarkAsMilestone.Size = new Size(milestoneSize.Width + 12 * padding, milestoneSize.Height + 2 * spacing);
        }

        /// <summary>
        /// Writes the picked deadline to the current task as focus leaves; an exception from the
        /// task, such as a rejected value, is shown in a message box.
        /// </summary>
        private void calendarDeadline_Validating(object sender, CancelEventArgs e)
        {
            UltraCalendarCombo combo = sender as UltraCalendarCombo;
            if (combo != null && combo.Equals(calendarDeadline))
            {
                try
                {
                    // TaskDialog.GetValue converts the combo's value into the date assigned to the
                    // task.
                    CurrentTask.Deadline = TaskDialog.GetValue(calendarDeadline);
                }
                catch (Exception ex)
                {
                    ShowError(ex.Message);
                }
            }
        }

        private void calendarConstraintDate_Validating(object sender, CancelEventArgs e)
        {
            UltraCalendarCombo combo = sender as UltraCalendarCombo;
            if (combo != null && combo.Equals(calendarConstraintDate))
            {
                try
                {
                    CurrentTask.ConstraintDateTime = TaskDialog.GetValue(calendarConstraintDate);
                }
                catch (Exception ex)
                {
                    ShowError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes the selected constraint to the current task. A value that is not a
        /// TaskConstraint, such as null, sets FinishNoEarlierThan, shows an error, and puts that
        /// constraint back in the combo.
        /// </summary>
        private void cbEditorConstraintType_Validating(object sender, CancelEventArgs e)
        {
            UltraComboEditor combo = sender as UltraComboEditor;
            if (combo != null && combo.Equals(cbEditorConstraintType))
            {
                try
                {
                    object value = cbEditorConstraintType.Value;
                    CurrentTask.Constraint = value is TaskConstraint ? (TaskConstraint)value : TaskConstraint.FinishNoEarlierThan;
                    if (!(value is TaskConstraint))
                    {
                        ShowError(Infragistics.Shared.SR.GetString("TaskDialog_InvalidTaskContraint"));
                        cbEditorConstraintType.Value = CurrentTask.Constraint;
                    }
                }
                catch (Exception ex)
                {
                    ShowError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Stores the milestone flag on the current task when the check box loses focus.
        /// </summary>
        private void chkEditorMarkAsMilestone_Validating(object sender, CancelEventArgs e)
        {
            UltraCheckEditor checkEditor = sender as UltraCheckEditor;
            if (checkEditor != null && checkEditor.Equals(chkEditorMarkAsMilestone))
            {
                try
                {
                    // Only a Checked state sets the flag; Unchecked and Indeterminate both clear
                    // it.
                    CurrentTask.Milestone = chkEditorMarkAsMilestone.CheckState == CheckState.Checked;
                }
                catch (Exception ex)
                {
                    ShowError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Keeps the date editor in step with the chosen constraint: enabled and loaded from the
        /// task for dated constraints, cleared and disabled for the two as-possible ones.
        /// </summary>
        private void cbEditorConstraintType_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A null Value makes this cast throw; the empty catch below absorbs that and
                // leaves the date editor as it was.
                if ((TaskConstraint)cbEditorConstraintType.Value != TaskConstraint.AsLateAsPossible
                    && (TaskConstraint)cbEditorConstraintType.Value != TaskConstraint.AsSoonAsPossible)
                {
                    calendarConstraintDate.Enabled = true;
                    calendarConstraintDate.Value = CurrentTask.ConstraintDateTime;
                }
                else
                {
                    calendarConstraintDate.Enabled = false;
                    calendarConstraintDate.Value = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Draws light gray separator lines from the positions set by PositionChildControls, so a
        /// change to that layout moves these lines too.
        /// </summary>
        private void TaskDialogAdvancedPage_Paint(object sender, PaintEventArgs e)
        {
            int leftMargin = 17;
            int padding = 3;
            int spacing = 5;
            Pen pen = new Pen(Color.LightGray);
            Graphics graphics = e.Graphics;
            // Lines end 6 pixels short of the right edge; at the designer width of 630 that is x
            // 624.
            int lineEnd = this.Width - 2 * padding;

            // The header line runs from 3 pixels past the header label's right edge, at half the
            // label's height.
            int headerLineStart = lblConstrainTask.Location.X + lblConstrainTask.Width + padding;
            Point headerStart = new Point(headerLineStart, lblConstrainTask.Location.Y + lblConstrainTask.Height / 2);
            Point headerEnd = new Point(lineEnd, lblConstrainTask.Location.Y + lblConstrainTask.Height / 2);
            graphics.DrawLine(pen, headerStart, headerEnd);

            // The deadline line starts at the deadline label, lies 10 pixels below its bottom and
            // ends 6 pixels before the other lines.
            Point deadlineStart = new Point(lblDeadline.Location.X, lblDeadline.Location.Y + lblDeadline.Height + 2 * spacing);
            Point deadlineEnd = new Point(lineEnd - 2 * padding, lblDeadline.Location.Y + lblDeadline.Height + 2 * spacing);
            graphics.DrawLine(pen, deadlineStart, deadlineEnd);

            // The constraint line starts 3 pixels left of the left margin and lies 15 pixels below
            // the constraint type label.
            Point constraintStart = new Point(leftMargin - padding, lblConstraintType.Location.Y + lblConstraintType.Height + 3 * spacing);
            Point constraintEnd = new Point(lineEnd, lblConstraintType.Location.Y + lblConstraintType.Height + 3 * spacing);
            graphics.DrawLine(pen, constraintStart, constraintEnd);

            // The pen is created on each paint, so it is released here.
            pen.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup; the positions and sizes here are later replaced by
        /// PositionChildControls. Tab order runs deadline, constraint type, constraint date, then
        /// milestone, and the Validating, ValueChanged and Paint handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            CalendarCombo.DateButton deadlineDateButton = new CalendarCombo.DateButton();
            CalendarCombo.DateButton constraintDateButton = new CalendarCombo.DateButton();
            this.lblConstrainTask = new UltraLabel();
            this.lblDeadline = new UltraLabel();
            this.lblConstraintType = new UltraLabel();
            this.lblConstraintDate = new UltraLabel();
            this.chkEditorMarkAsMilestone = new UltraCheckEditor();
            this.cbEditorConstraintType = new UltraComboEditor();
            this.calendarDeadline = new UltraCalendarCombo();
            this.calendarConstraintDate = new UltraCalendarCombo();
            ((ISupportInitialize)(this.chkEditorMarkAsMilestone)).BeginInit();
            ((ISupportInitialize)(this.cbEditorConstraintType)).BeginInit();
            ((ISupportInitialize)(this.calendarDeadline)).BeginInit();
            ((ISupportInitialize)(this.calendarConstraintDate)).BeginInit();
            this.SuspendLayout();
            //
            // lblConstrainTask
            //
            this.lblConstrainTask.Location = new Point(17, 11);
            this.lblConstrainTask.Name = "lblConstrainTask";
            this.lblConstrainTask.Size = new Size(89, 17);
            this.lblConstrainTask.TabIndex = 21;
            this.lblConstrainTask.Text = "Constrain Task";
            //
            // lblDeadline
            //
            this.lblDeadline.Location = new Point(30, 37);
            this.lblDeadline.Name = "lblDeadline";
            this.lblDeadline.Size = new Size(57, 17);
            this.lblDeadline.TabIndex = 22;
            this.lblDeadline.Text = "Deadline:";
            //
            // lblConstraintType
            //
            this.lblConstraintType.Location = new Point(30, 73);
            this.lblConstraintType.Name = "lblConstraintType";
            this.lblConstraintType.Size = new Size(86, 17);
            this.lblConstraintType.TabIndex = 24;
            this.lblConstraintType.Text = "Constraint type:";
            //
            // lblConstraintDate
            //
            this.lblConstraintDate.Location = new Point(316, 74);
            this.lblConstraintDate.Name = "lblConstraintDate";
            this.lblConstraintDate.Size = new Size(86, 17);
            this.lblConstraintDate.TabIndex = 27;
            this.lblConstraintDate.Text = "Constraint date:";
            //
            // chkEditorMarkAsMilestone
            //
            this.chkEditorMarkAsMilestone.Location = new Point(30, 115);
            this.chkEditorMarkAsMilestone.Name = "chkEditorMarkAsMilestone";
            this.chkEditorMarkAsMilestone.Size = new Size(250, 20);
            this.chkEditorMarkAsMilestone.TabIndex = 3;
            this.chkEditorMarkAsMilestone.Text = "Mark task as milestone";
            this.chkEditorMarkAsMilestone.Validating += new CancelEventHandler(this.chkEditorMarkAsMilestone_Validating);
            //
            // cbEditorConstraintType
            //
            this.cbEditorConstraintType.Location = new Point(116, 69);
            this.cbEditorConstraintType.Name = "cbEditorConstraintType";
            this.cbEditorConstraintType.Size = new Size(173, 21);
            this.cbEditorConstraintType.TabIndex = 1;
            this.cbEditorConstraintType.Validating += new CancelEventHandler(this.cbEditorConstraintType_Validating);
            this.cbEditorConstraintType.ValueChanged += new EventHandler(this.cbEditorConstraintType_ValueChanged);
            //
            // calendarDeadline
            //
            this.calendarDeadline.DateButtons.Add(deadlineDateButton);
            this.calendarDeadline.Location = new Point(116, 33);
            this.calendarDeadline.Name = "calendarDeadline";
            this.calendarDeadline.NonAutoSizeHeight = 21;
            this.calendarDeadline.Size = new Size(286, 21);
            this.calendarDeadline.TabIndex = 0;
            this.calendarDeadline.Value = "";
            this.calendarDeadline.Validating += new CancelEventHandler(this.calendarDeadline_Validating);
            //
            // calendarConstraintDate
            //
            this.calendarConstraintDate.DateButtons.Add(constraintDateButton);
            this.calendarConstraintDate.Location = new Point(407, 70);
            this.calendarConstraintDate.Name = "calendarConstraintDate";
            this.calendarConstraintDate.NonAutoSizeHeight = 21;
            this.calendarConstraintDate.Size = new Size(192, 21);
            this.calendarConstraintDate.TabIndex = 2;
            this.calendarConstraintDate.Value = "";
            this.calendarConstraintDate.Validating += new CancelEventHandler(this.calendarConstraintDate_Validating);
            //
            // TaskDialogAdvancedPage
            //
            this.Controls.Add(this.calendarConstraintDate);
            this.Controls.Add(this.calendarDeadline);
            this.Controls.Add(this.cbEditorConstraintType);
            this.Controls.Add(this.chkEditorMarkAsMilestone);
            this.Controls.Add(this.lblConstraintDate);
            this.Controls.Add(this.lblConstraintType);
            this.Controls.Add(this.lblDeadline);
            this.Controls.Add(this.lblConstrainTask);
            this.Name = "TaskDialogAdvancedPage";
            this.Size = new Size(630, 260);
            this.Paint += new PaintEventHandler(this.TaskDialogAdvancedPage_Paint);
            ((ISupportInitialize)(this.chkEditorMarkAsMilestone)).EndInit();
            ((ISupportInitialize)(this.cbEditorConstraintType)).EndInit();
            ((ISupportInitialize)(this.calendarDeadline)).EndInit();
            ((ISupportInitialize)(this.calendarConstraintDate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
