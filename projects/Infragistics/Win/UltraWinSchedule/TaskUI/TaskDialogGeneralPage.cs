/*
 * Binds a task's start date, finish date and percent complete to two calendar combos and a numeric
 * editor on one page of the task dialog. InitDialog loads the values from the dialog's current
 * task, then sets the localized label text, applies the per-field activation from the resolved
 * task settings, and lays out the controls from their measured text. The Validating handlers write
 * each edit straight into CurrentTask and copy back any value the task adjusted, so UpdateTask has
 * nothing left to apply. The Paint handler draws separator lines relative to the labels that
 * PositionChildControls has placed.
 */
namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared.Serialization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

    /// <summary>
    /// Task Properties dialog page that displays the dates and the percentage complete of a task.
    /// </summary>
    [ToolboxItem(false)]
    internal class TaskDialogGeneralPage : TaskDialogPageControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskDialogGeneralPage"/> class.
        /// </summary>
        public TaskDialogGeneralPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calls the base first and only then reads this.TaskDialog and the task. It then fills the
        /// controls, and only after that applies text, activation and layout, because the layout
        /// measures the localized label text.
        /// </summary>
        internal override void InitDialog(TaskDialog dialog)
        {
            base.InitDialog(dialog);

            UltraGanttView ganttView = this.TaskDialog.GanttView;

            // Keeps the time of day already held in the combo's value when a date is chosen, so
            // the task's start and end times are not reset by picking a new day.
            this.calendarStartDate.PreserveTimePortion = true;
			this.calendarEndDate.PreserveTimePortion = true;

            // Uses the same display format as the gantt view's WorkStartTime and WorkEndTime
            // columns; with no gantt view the combos fall back to a null format.
            this.calendarStartDate.Format = ganttView != null ? ganttView.GetColumnFormat( TaskField.WorkStartTime ) : null;
			this.calendarEndDate.Format = ganttView != null ? ganttView.GetColumnFormat( TaskField.WorkEndTime ) : null;

            Task currentTask = dialog.CurrentTask;
            if ( null != currentTask )
            {
                this.calendarStartDate.Value = currentTask.StartDateTime; 
                // Shows the resolved end rather than the raw EndDateTime, matching what
                // ValidateInput compares against.
                this.calendarEndDate.Value = currentTask.EndDateTimeResolved;

                Task existingTask = dialog != null ? dialog.ExistingTask : null;
                // Dates of a summary task cannot be typed here, so both combos are disabled;
                // InitializePropertiesOfChildControls never re-enables them.
                if ( null != existingTask && existingTask.IsSummary )
                {
                    this.calendarStartDate.Enabled = false;
                    this.calendarEndDate.Enabled = false;
                }
				
				// When an existing task is being edited, its percent complete is shown and also
				// copied onto the working copy so both start out equal; a new task shows its own
				// value.
				if ( null != existingTask )
                {
                    this.numEditorPercentageComplete.Value = (double)existingTask.PercentComplete;                
                    currentTask.PercentComplete = existingTask.PercentComplete;
                }
                else
                {
                    this.numEditorPercentageComplete.Value = (double)currentTask.PercentComplete;
                }
            }

            InitializeLocalizableDialogStrings();
            InitializePropertiesOfChildControls();
            PositionChildControls();
        }

        #region SyncControlValues method

        /// <summary>
        /// Reloads all three controls from the task, so any value the task changed while a setter
        /// ran becomes visible. The dialog and includeDuration arguments are not read.
        /// </summary>
        private void SyncControlValues(TaskDialog dialog, Task task, bool includeDuration)
        {
            this.calendarStartDate.Value = task.StartDateTime;
            this.calendarEndDate.Value = task.EndDateTimeResolved;

			this.numEditorPercentageComplete.Value = task.PercentComplete;
        }

        #endregion SyncControlValues method

        #region OnDurationValidated method

        /// <summary>
        /// Called when the duration is validated elsewhere in the dialog; the task's dates may have
        /// moved, so the controls are refreshed from CurrentTask.
        /// </summary>
        internal override void OnDurationValidated()
        {
			this.SyncControlValues(this.TaskDialog, this.CurrentTask, false);
        }

        #endregion OnDurationValidated method

        #region UpdateTask method

        /// <summary>
        /// Returns false only when there is no current task; exception is always null. The edits
        /// were already pushed into CurrentTask by the Validating handlers.
        /// </summary>
        internal override bool UpdateTask(out Exception exception)
        {
            exception = null;
            
            TaskDialog taskDialog = this.TaskDialog;
            Task currentTask = taskDialog != null ? taskDialog.CurrentTask : null;
            if (null == currentTask)
                return false;
           
            return true;
        }

        #endregion UpdateTask method

        #region InitializeLocalizableDialogStrings method

        private void InitializeLocalizableDialogStrings()
        {
            this.lblDates.Text = Infragistics.Shared.SR.GetString("TaskDialog_lblDates");
            this.lblPercentageComplete.Text = Infragistics.Shared.SR.GetString("TaskDialog_lblPrecentageComplete");
            this.lblStartDate.Text = Infragistics.Shared.SR.GetString("TaskDialog_lblStartDate");
            this.lblFinish.Text = Infragistics.Shared.SR.GetString("TaskDialog_lblEndDate");
        }

        #endregion InitializeLocalizableDialogStrings method
                
        #region ValidateInput method

        /// <summary>
        /// Shared Validating handler for both calendar combos, which tells them apart by comparing
        /// the sender. Any exception thrown by a task setter is shown through ShowError rather than
        /// propagated.
        /// </summary>
        private void ValidateInput(object sender, System.ComponentModel.CancelEventArgs e)
        {
			UltraCalendarCombo editor = sender as UltraCalendarCombo;
            try
            {
                if (editor.Equals(this.calendarStartDate))
                {
                    // The task may change the assigned start, for example to fit working time;
                    // comparing it with the control's value detects that and writes the adjusted
                    // start back.
                    this.CurrentTask.StartDateTime = TaskDialog.GetValue(calendarStartDate);
                    if (this.CurrentTask.StartDateTime != TaskDialog.GetValue(calendarStartDate))//check if the starttime is adjusted to working time
                    {
                        this.calendarStartDate.Value = this.CurrentTask.StartDateTime;
                    }
                }
                else if (editor.Equals(this.calendarEndDate))
                {
                    DateTime endDateTime = TaskDialog.GetValue(calendarEndDate);
                    // For the end date the resolved end is compared with the control's value, but
                    // the unresolved EndDateTime is what gets written back to the combo.
                    this.CurrentTask.SetEndDateTime(endDateTime, true);
                    if (this.CurrentTask.EndDateTimeResolved != TaskDialog.GetValue(calendarEndDate))//check if the endtime is adjusted to working time
                    {
                        this.calendarEndDate.Value = this.CurrentTask.EndDateTime;
                    }
                }
                // Refreshes every control after either date changes, so the other date and the
                // percentage show whatever the task now holds.
                this.SyncControlValues(this.TaskDialog, this.CurrentTask, true);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
        }

		/// <summary>
		/// For a summary task the error is shown and the editor is reset to the existing task's
		/// value. The assignment below still runs, so CurrentTask then receives that reset value.
		/// </summary>
		private void numEditorPercentageComplete_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// validate percentage complete edit
			UltraNumericEditor numEditor = sender as UltraNumericEditor;
			if ( null != numEditor )
			{
				Task existingTask = this.TaskDialog != null ? this.TaskDialog.ExistingTask : null;
				if ( existingTask != null && existingTask.IsSummary)
				{
					this.ShowError( Infragistics.Shared.SR.GetString( "SummaryTaskException_CannotSetPercentComplete" ) );
					
					this.numEditorPercentageComplete.Value = existingTask.PercentComplete;
				}
				try
				{
					// Value holds a boxed double because NumericType is Double. It must be unboxed
					// as double before narrowing to float, since unboxing directly to float would
					// throw an InvalidCastException.
					this.CurrentTask.PercentComplete = (float)(double)this.numEditorPercentageComplete.Value;
				}
				catch( Exception ex )
				{
					ShowError( ex.Message );
					// After a rejected value, focus is put back on the editor so the user can
					// correct it.
					this.numEditorPercentageComplete.Focus();
				}
			}
		}

        #endregion ValidateInput method
        #region InitializePropertiesOfChildControls method

        /// <summary>
        /// If task settings are disabled, all three editors are disabled and nothing else is
        /// checked. Otherwise ActivateOnly and NoEdit make a control read-only (still focusable),
        /// Disabled disables it, and any other activation leaves it as it is.
        /// </summary>
        private void InitializePropertiesOfChildControls()
        {
            if (false == this.IsTaskSettingsEnabled)
            {
                this.numEditorPercentageComplete.Enabled = false;
                this.calendarStartDate.Enabled = false;
                this.calendarEndDate.Enabled = false;
                return;
            }

            ResolvedTaskSettings taskSettings = this.CurrentTaskResolvedTaskSettings;
            Activation percentCompleteActivation = taskSettings.GetCellActivation(TaskField.PercentComplete);
            Activation startDateActivation = taskSettings.GetCellActivation(TaskField.WorkStartTime);
            Activation endDateActivation = taskSettings.GetCellActivation(TaskField.WorkEndTime);

            switch (percentCompleteActivation)
            {
                case Activation.ActivateOnly:
                case Activation.NoEdit:
                    this.numEditorPercentageComplete.ReadOnly = true;
                    break;
                case Activation.Disabled:
                    this.numEditorPercentageComplete.Enabled = false;
                    break;
            }

            switch (startDateActivation)
            {
                case Activation.ActivateOnly:
                case Activation.NoEdit:
                    this.calendarStartDate.ReadOnly = true;
                    break;
                case Activation.Disabled:
                    this.calendarStartDate.Enabled = false;
                    break;
            }

            switch (endDateActivation)
            {
                case Activation.ActivateOnly:
                case Activation.NoEdit:
                    {
                        this.calendarEndDate.ReadOnly = true;
                        break;
                    }
                case Activation.Disabled:
                    this.calendarEndDate.Enabled = false;
                    break;
            }
        }

        #endregion InitializePropertiesOfChildControls method

        #region PositionChildControls method

        /// <summary>
        /// Lays the controls out from measured text instead of the designer positions. For example,
        /// if "% Complete" measures 120 px wide, the label becomes 126 px wide and the editor sits
        /// at x = 17 + 126 + 3 = 146. The Dates row starts 10 px below the percent label, and the
        /// Start row starts 15 px below the Dates label.
        /// </summary>
        private void PositionChildControls()
        {
            // Row 0: the "% Complete" label and the editor
            // for changing the % complete for the task
            //
            int ScreenLeftX = 17;
            int topRow1 = 11;
            int topRow2 = 7;
            int gap = 3;
            int gapGroupBox = 5;
            this.lblPercentageComplete.Location = new Point( ScreenLeftX, topRow1 );
            Size size = System.Windows.Forms.TextRenderer.MeasureText( this.lblPercentageComplete.Text, this.lblPercentageComplete.Font );
            this.lblPercentageComplete.Width = size.Width + 2 * gap;
            this.lblPercentageComplete.Height = size.Height;
            this.numEditorPercentageComplete.Location = new Point( this.lblPercentageComplete.Location.X + this.lblPercentageComplete.Width + gap, topRow2 );

            // Row1:  the "Dates" label and the start and finish date combos
            //
            this.lblDates.Location = new Point(ScreenLeftX, this.lblPercentageComplete.Location.Y + (this.lblPercentageComplete.Height) + 2 * gapGroupBox);
            size = System.Windows.Forms.TextRenderer.MeasureText( this.lblDates.Text, this.lblDates.Font );
            this.lblDates.Size = size;
            this.lblStartDate.Location = new Point(ScreenLeftX + 2 * gap, this.lblDates.Location.Y + this.lblDates.Height + 3 * gapGroupBox);

            size = System.Windows.Forms.TextRenderer.MeasureText( this.lblStartDate.Text, this.lblStartDate.Font );
            // Only the width follows the measured text; the Start label keeps its existing height,
            // which is used for the combo row and the painted line below it.
            this.lblStartDate.Size = new Size( size.Width + 2 * gap, this.lblStartDate.Height );

            this.calendarStartDate.Location = new Point( this.lblStartDate.Location.X + this.lblStartDate.Width + 2 * gap, this.lblStartDate.Location.Y - gapGroupBox );
            // Right-aligns the finish combo 18 px from the page edge; at the designer size of 630
            // with a 187 px combo, that gives x = 425. The Finish label is then placed 6 px to its
            // left.
            this.calendarEndDate.Location = new Point( this.Width - 6 * gap - this.calendarEndDate.Width, this.lblStartDate.Location.Y - gapGroupBox );
            size = System.Windows.Forms.TextRenderer.MeasureText(this.lblFinish.Text, this.lblFinish.Font);
            this.lblFinish.Size = new Size(size.Width + 2 * gap, size.Height);
            this.lblFinish.Location = new Point(this.calendarEndDate.Location.X - 2 * gap - this.lblFinish.Width, this.lblDates.Location.Y + this.lblDates.Height + 3 * gapGroupBox);
        }

        /// <summary>
        /// Draws two light-gray separators. The first runs from just right of the Dates label to 6
        /// px from the right edge, at the label's vertical middle. The second spans from x = 17 to
        /// the same right edge, 15 px below the Start label. The constants repeat those in
        /// PositionChildControls, so the two methods must change together.
        /// </summary>
        private void TaskDialogGeneralPage_Paint( object sender, System.Windows.Forms.PaintEventArgs e )
        {
            int x1 = 17;
            int gap = 3;
            int gapGroupBox = 5;
            Pen lightGrayPen = new Pen(Color.LightGray);
            Graphics g = e.Graphics;
            
            int right = this.Width - 2 * gap;
            int x2 = lblDates.Location.X + lblDates.Width + 2 * gap;
            Point p1 = new Point(x2, this.lblDates.Location.Y + this.lblDates.Height / 2);
            Point p2 = new Point(right, this.lblDates.Location.Y + this.lblDates.Height / 2);
            g.DrawLine(lightGrayPen, p1, p2);

            Point p3 = new Point(x1, this.lblStartDate.Location.Y + this.lblStartDate.Height + 3 * gapGroupBox);
            Point p4 = new Point(right, this.lblStartDate.Location.Y + this.lblStartDate.Height + 3 * gapGroupBox);
            g.DrawLine(lightGrayPen, p3, p4);

            lightGrayPen.Dispose();
        }
        #endregion PositionChildControls method

        #region Dispose( bool )
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);
        }
        #endregion // Dispose

        /// <summary>
        /// Designer setup. The percent editor accepts 0 to 100 through a mask of up to three
        /// integer digits and one decimal followed by a literal percent sign, and spins in steps of
        /// 5. The positions set here are overwritten by PositionChildControls when InitDialog runs.
        /// </summary>
        private void InitializeComponent()
        {
			Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton1 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton2 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
			this.numEditorPercentageComplete = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.lblPercentageComplete = new Infragistics.Win.Misc.UltraLabel();
			this.lblDates = new Infragistics.Win.Misc.UltraLabel();
			this.lblStartDate = new Infragistics.Win.Misc.UltraLabel();
			this.lblFinish = new Infragistics.Win.Misc.UltraLabel();
			this.calendarStartDate = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
			this.calendarEndDate = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
			((System.ComponentModel.ISupportInitialize)(this.numEditorPercentageComplete)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calendarStartDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calendarEndDate)).BeginInit();
			this.SuspendLayout();
			// 
			// numEditorPercentageComplete
			// 
			this.numEditorPercentageComplete.FormatString = "";
			this.numEditorPercentageComplete.Location = new System.Drawing.Point(141, 7);
			this.numEditorPercentageComplete.MaskInput = "nnn.n\\%";
			this.numEditorPercentageComplete.MaxValue = 100;
			this.numEditorPercentageComplete.MinValue = 0;
			this.numEditorPercentageComplete.Name = "numEditorPercentageComplete";
			this.numEditorPercentageComplete.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.numEditorPercentageComplete.PromptChar = ' ';
			this.numEditorPercentageComplete.Size = new System.Drawing.Size(79, 21);
			this.numEditorPercentageComplete.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.numEditorPercentageComplete.SpinIncrement = 5;
			this.numEditorPercentageComplete.TabIndex = 0;
			this.numEditorPercentageComplete.Validating += new System.ComponentModel.CancelEventHandler(this.numEditorPercentageComplete_Validating);
			// 
			// lblPercentageComplete
			// 
			this.lblPercentageComplete.Location = new System.Drawing.Point(17, 11);
			this.lblPercentageComplete.Name = "lblPercentageComplete";
			this.lblPercentageComplete.Size = new System.Drawing.Size(124, 23);
			this.lblPercentageComplete.TabIndex = 1;
			this.lblPercentageComplete.Text = "Percentage Complete:";
			// 
			// lblDates
			// 
			this.lblDates.Location = new System.Drawing.Point(17, 34);
			this.lblDates.Name = "lblDates";
			this.lblDates.Size = new System.Drawing.Size(40, 17);
			this.lblDates.TabIndex = 8;
			this.lblDates.Text = "Dates";
			// 
			// lblStartDate
			// 
			this.lblStartDate.Location = new System.Drawing.Point(30, 60);
			this.lblStartDate.Name = "lblStartDate";
			this.lblStartDate.Size = new System.Drawing.Size(34, 17);
			this.lblStartDate.TabIndex = 9;
			this.lblStartDate.Text = "Start:";
			// 
			// lblFinish
			// 
			this.lblFinish.Location = new System.Drawing.Point(324, 60);
			this.lblFinish.Name = "lblFinish";
			this.lblFinish.Size = new System.Drawing.Size(40, 17);
			this.lblFinish.TabIndex = 11;
			this.lblFinish.Text = "Finish:";
			// 
			// calendarStartDate
			// 
			this.calendarStartDate.DateButtons.Add(dateButton1);
			this.calendarStartDate.Location = new System.Drawing.Point(70, 57);
			this.calendarStartDate.Name = "calendarStartDate";
			this.calendarStartDate.NonAutoSizeHeight = 21;
			this.calendarStartDate.Size = new System.Drawing.Size(187, 21);
			this.calendarStartDate.TabIndex = 44;
			this.calendarStartDate.Value = "";
			this.calendarStartDate.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateInput);
			// 
			// calendarEndDate
            // 
			this.calendarEndDate.DateButtons.Add(dateButton2);
			this.calendarEndDate.Location = new System.Drawing.Point(370, 57);
			this.calendarEndDate.Name = "calendarEndDate";
			this.calendarEndDate.NonAutoSizeHeight = 21;
			this.calendarEndDate.Size = new System.Drawing.Size(187, 21);
			this.calendarEndDate.TabIndex = 45;
			this.calendarEndDate.Value = "";
			this.calendarEndDate.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateInput);
			// 
			// TaskDialogGeneralPage
            // 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.calendarEndDate);
			this.Controls.Add(this.calendarStartDate);
			this.Controls.Add(this.lblFinish);
			this.Controls.Add(this.lblStartDate);
			this.Controls.Add(this.lblDates);
			this.Controls.Add(this.lblPercentageComplete);
			this.Controls.Add(this.numEditorPercentageComplete);
			this.Name = "TaskDialogGeneralPage";
			this.Size = new System.Drawing.Size(630, 260);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.TaskDialogGeneralPage_Paint);
			((System.ComponentModel.ISupportInitialize)(this.numEditorPercentageComplete)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calendarStartDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calendarEndDate)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
        }

		private Infragistics.Win.UltraWinEditors.UltraNumericEditor numEditorPercentageComplete;
		private Infragistics.Win.Misc.UltraLabel lblPercentageComplete;
		private Infragistics.Win.Misc.UltraLabel lblDates;
		private Infragistics.Win.Misc.UltraLabel lblStartDate;
		private Infragistics.Win.Misc.UltraLabel lblFinish;
		private UltraCalendarCombo calendarStartDate;
		private UltraCalendarCombo calendarEndDate;
	}
}
