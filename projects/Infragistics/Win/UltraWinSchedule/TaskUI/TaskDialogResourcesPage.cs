/*
 * Shows a task's resources (owners) in a one-column grid on a task dialog page and writes the
 * edited list back to the task. InitDialog builds a DataTable from the task's current resources,
 * records their names, binds it to the grid, then localizes text and applies the task-settings
 * restrictions. The grid's InitializeLayout handler fills a drop-down value list from the
 * calendar's visible owners. The activate, deactivate and leave handlers share
 * mostRecentlyEditedCell so rows left blank get deleted. UpdateTask rebuilds the task's resources
 * from the grid text and restores the recorded names if that fails, so InitDialog must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
    #region TaskDialogResourcesPage

    /// <summary>
    /// Kept out of the designer toolbox; the page is created and filled by the task dialog through
    /// InitDialog.
    /// </summary>
    [ToolboxItem(false)]
    internal class TaskDialogResourcesPage : TaskDialogPageControl
    {
        #region Member Variables

        
        #region Private Variables

        /// <summary>
        /// Set whenever a cell activates or is about to deactivate, and read by the Leave handler;
        /// it stays null until the first cell activation.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGridCell mostRecentlyEditedCell;

        /// <summary>
        /// Resolved names of the task's resources when the dialog opened. It is created in
        /// InitDialog, filled by GenerateDataTableOfResources, and used by UpdateTask to put the
        /// original resources back after a failure.
        /// </summary>
        private List<string> initialOwnerNames;

        #endregion Private Variables

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Only builds the child controls; the grid has no data until InitDialog binds it.
        /// </summary>
        public TaskDialogResourcesPage()
        {
            this.InitializeComponent();
        }

        #endregion Constructor

        #region Private Methods
        #region InitializeLocalizableDialogStrings

        private void InitializeLocalizableDialogStrings()
        {
            this.lblResources.Text = SR.GetString("TaskDialog_lblResources");

            // The "Resource Name" column exists only after the grid is bound, which is why
            // InitDialog calls this after setting DataSource.
            this.gridResources.DisplayLayout.Bands[0].Columns["Resource Name"].Header.Caption = SR.GetString("TaskDialog_ResourceNameCaption");
        }

        #endregion InitializeLocalizableDialogStrings

        #region GenerateDataTableOfResources
        /// <summary>
        /// Generates a System.Data.DataTable that is the data source of the resource grid.
        /// </summary>
        /// <param name="task">The task currently being edited.</param>
        /// <returns>Returns the populated data table.</returns>
        private DataTable GenerateDataTableOfResources(Infragistics.Win.UltraWinSchedule.Task task)
        {
            // "Resource Name" is the key every other lookup of the column uses, both here and in
            // the grid layout and UpdateTask.
            DataTable resourcesDataTable = new DataTable();
            resourcesDataTable.Columns.Add("Resource Name", typeof(string));


            foreach (Owner owner in task.Resources)
            {
                resourcesDataTable.Rows.Add(new object[] { owner.NameResolved });
                // Needs initialOwnerNames to be non-null, which InitDialog ensures by creating it
                // just before this method runs.
                this.initialOwnerNames.Add(owner.NameResolved);
            }

            // Marks the loaded rows as unchanged, so the starting data is the table's baseline
            // rather than a set of pending additions.
            resourcesDataTable.AcceptChanges();
            return resourcesDataTable;
        }
        #endregion GenerateDataTableOfResources

        #region GenerateResourceNameValueList
        /// <summary>
        /// Generates the value list of owners.
        /// </summary>
        private void GenerateResourceNameValueList()
        {
            // The same key is used below to fill the list and in InitializeLayout to attach it to
            // the column.
            this.gridResources.DisplayLayout.ValueLists.Add("ResourceNameValueList");

            foreach (Owner owner in CalendarInfo.VisibleOwners)
            {
                // The unassigned owner is never offered as a choice.
                if (owner.IsUnassigned == false)
                {
                    // NameResolved is also what UpdateTask compares against, so a name picked here
                    // matches an existing owner there.
                    string ownerName = owner.NameResolved;
                    this.gridResources.DisplayLayout.ValueLists["ResourceNameValueList"].ValueListItems.Add(ownerName);
                }
            }
        }
        #endregion GenerateResourceNameValueList

        #region InitializePropertiesOfChildControls
        /// <summary>
        /// Initializes the properties of the controls on this page.
        /// </summary>
        private void InitializePropertiesOfChildControls()
        {
            //if task settings is turned off, then the resource grid is disabled.
            if (this.IsTaskSettingsEnabled == false)
            {
                this.gridResources.Enabled = false;
            }
            else
            {
                ResolvedTaskSettings resolvedTaskSettings = this.CurrentTaskResolvedTaskSettings;
                // Disabled disables the whole grid. NoEdit and ActivateOnly keep it enabled but
                // block edits and new rows, and ActivateOnly also turns off cell selection. Any
                // other value leaves the grid as configured.
                switch (resolvedTaskSettings.GetCellActivation(TaskField.Owners))
                {
                    case Activation.NoEdit:
                        this.gridResources.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
                        this.gridResources.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
                        break;
                    case Activation.ActivateOnly:
                        this.gridResources.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
                        this.gridResources.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
                        this.gridResources.DisplayLayout.Override.SelectTypeCell = SelectType.None;
                        break;
                    case Activation.Disabled:
                        this.gridResources.Enabled = false;
                        break;
                }
            }

            //The lblResources label is made the same size as its text
            int LABEL_H_PADDING_SCALE = 3;
            // The label is sized to its text plus 9 pixels of width (3 * 3); a text 70 pixels wide
            // gives a label 79 wide.
            Size stringSize = TextRenderer.MeasureText(this.lblResources.Text, this.lblResources.Font);
            this.lblResources.Size = new Size(stringSize.Width + LABEL_H_PADDING_SCALE * 3, stringSize.Height);

        }

        #endregion InitializePropertiesOfChildControls
        #endregion Private Methods

        #region Events
        #region gridResources_InitializeLayout
        /// <summary>
        /// Runs when the grid builds its layout. It sets AllowUpdate to True, and InitDialog calls
        /// InitializePropertiesOfChildControls later so that a restricted task setting can still
        /// turn editing off.
        /// </summary>
        private void gridResources_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            this.GenerateResourceNameValueList();
            e.Layout.Bands[0].Columns["Resource Name"].Style = ColumnStyle.DropDown;
            e.Layout.Bands[0].Columns["Resource Name"].ValueList = e.Layout.ValueLists["ResourceNameValueList"];
            e.Layout.Override.AllowUpdate = DefaultableBoolean.True;
        }
        #endregion gridResources_InitializeLayout

        #region gridResources_AfterCellActivate
        private void gridResources_AfterCellActivate(object sender, EventArgs e)
        {
            // Records the cell as soon as it becomes active, so Leave can inspect it even if the
            // focus leaves without a deactivation.
            this.mostRecentlyEditedCell = this.gridResources.ActiveCell;
        }
        #endregion gridResources_AfterCellActivate

        #region gridResources_BeforeCellDeactivate

        private void gridResources_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            this.mostRecentlyEditedCell = this.gridResources.ActiveCell;
            // We need to use our own cell regardless of whether or not the cell
            // will exit editing mode based on the action taken.
            if (this.mostRecentlyEditedCell.Text == string.Empty)
            {
                this.mostRecentlyEditedCell.Row.Delete(false);
            }
        }

        #endregion gridResources_BeforeCellDeactivate

        #region gridResources_Error

        /// <summary>
        /// Any grid data error, such as a value the column rejects, is reported with the dialog's
        /// own localized message.
        /// </summary>
        private void gridResources_Error(object sender, ErrorEventArgs e)
        {
            ShowError(SR.GetString("TaskDialog_InvalidResourceNameError"));
            // Cancelling stops the grid's default handling, so only the message above is shown.
            e.Cancel = true;
        }

        #endregion gridResources_Error

        #region gridResources_Leave
        //This method deletes the empty row in the grid.. This is necessary when you change pages after adding a row w/o entering a value..
        private void gridResources_Leave(object sender, EventArgs e)
        {
            // Null when no cell has been activated yet, for example when focus passes through the
            // grid untouched.
            if (this.mostRecentlyEditedCell != null)
            {
                if (this.mostRecentlyEditedCell.Text == string.Empty)
                    this.mostRecentlyEditedCell.Row.Delete(false);
            }
        }
        #endregion gridResources_Leave
        #endregion Events
        #region Overridden Methods

        #region InitDialog

        internal override void InitDialog(TaskDialog dialog)
        {
            base.InitDialog (dialog);
			
						Infragistics.Win.UltraWinSchedule.Task currentTask = dialog.CurrentTask;
						UltraCalendarInfo calendarInfo = dialog.CalendarInfo;
			
						// Must be created before the next line, because
						// GenerateDataTableOfResources adds each name to it.
						this.initialOwnerNames = new List<string>();

            this.gridResources.DataSource = this.GenerateDataTableOfResources(currentTask);
            // Append completes typed text from the value list's entries.
            this.gridResources.DisplayLayout.Bands[0].Columns["Resource Name"].AutoCompleteMode = AutoCompleteMode.Append;
			
            //The add row of this grid is fixed on top.
			this.gridResources.DisplayLayout.Override.AllowAddNew = AllowAddNew.FixedAddRowOnTop;
			
			// Both calls must follow binding, because they address the bound column and may
			// override the layout's AllowUpdate setting.
			this.InitializeLocalizableDialogStrings();
			this.InitializePropertiesOfChildControls();		
        }

        #endregion InitDialog

        #region UpdateTask

        /// <summary>
        /// Returns true after replacing the task's resources with the grid's names. On any
        /// exception it restores the original resources, sets exception to an
        /// InvalidOperationException with a localized message, and returns false.
        /// </summary>
        internal override bool UpdateTask(out Exception exception)
        {
            exception = null;

			// Cleared before the loop, so the result holds only what the grid currently lists.
			this.CurrentTask.Resources.Clear();
			try
			{
                foreach (UltraGridRow row in this.gridResources.Rows)
                {
					string resourceName = row.Cells["Resource Name"].Text;

					// For example, a cell "A, B" splits into "A" and " B", which Trim turns into
					// "A" and "B". Each piece is matched or created on its own.
					char[] charToCheck = new char[]{','};
					
					// A cell may hold several comma separated resource names.
					string[] resourceNames = resourceName.Split(charToCheck);
					
					foreach (string r in resourceNames)
					{
						string resourceTrimmedString = r.Trim();

						Owner owner=null;

						// Since, we are generating the value list using owner.NameResolved, we must use similar
						// condition while checking whether name exists or not.
						// CalendarInfo is used so that tasks that were created before being 
						// added to the calendar still work.
                        foreach (Owner o in CalendarInfo.Owners)
                        {
							// The comparison is exact and case-sensitive, and the first owner with
							// a matching resolved name is used.
							if (o.NameResolved  == resourceTrimmedString )
							{
								owner = o;
								break;
							}
						}

						if (owner == null)
						{
							// If no data was entered in the owners
							// cell then there is no need to create an owner.
							if (resourceTrimmedString == string.Empty)
							{
								// Empty pieces, such as those from "A,,B" or a trailing comma, are
								// skipped.
								continue;
							}
							else
							{
								// An unknown name becomes a new owner. It is added to
								// CalendarInfo.Owners, so a later piece with the same name finds
								// it in the loop above.
								owner = new Owner(resourceTrimmedString);
								owner.Name = resourceTrimmedString;
								CalendarInfo.Owners.AddOwnerHelper(owner);
							}
						}

						this.CurrentTask.Resources.Add(owner);
					}
				}
			}
			catch (Exception)
			{
				this.CurrentTask.Resources.Clear();
				
				// Only owners the name lookup returns are added again; a null result is skipped.
				foreach (string ownerName in this.initialOwnerNames)
				{
					Owner owner = CalendarInfo.Owners[ownerName];
					if (owner != null)
						this.CurrentTask.Resources.Add(owner);
				}
				
				exception = new InvalidOperationException(SR.GetString("TaskDialog_InvalidOwnerError"));
				return false;
			}
			
			return true;
        }

        #endregion UpdateTask

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing)
            {
                if (null != this.components)
                    this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion Dispose
        
        #endregion Overridden Methods

        #region Designer Codes

        #region Windows Form Designer generated code
        #region Member Variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Infragistics.Win.UltraWinGrid.UltraGrid gridResources;
        private Infragistics.Win.Misc.UltraLabel lblResources;

        #endregion Member Variables

        #region InitializeComponent
        /// <summary>
        /// Creates and places the grid and label and connects the grid's five event handlers. The
        /// label's text and size set here are replaced later in InitDialog.
        /// </summary>
        private void InitializeComponent()
        {
			this.gridResources = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.lblResources = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.gridResources)).BeginInit();
			this.SuspendLayout();
			// 
			// gridResources
			// 
			this.gridResources.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.gridResources.Location = new System.Drawing.Point(17, 25);
			this.gridResources.Name = "gridResources";
			this.gridResources.Size = new System.Drawing.Size(600, 224);
			this.gridResources.TabIndex = 34;
			this.gridResources.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.gridResources_Error);
			this.gridResources.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(this.gridResources_BeforeCellDeactivate);
			this.gridResources.AfterCellActivate += new System.EventHandler(this.gridResources_AfterCellActivate);
			this.gridResources.Leave += new System.EventHandler(this.gridResources_Leave);
			this.gridResources.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridResources_InitializeLayout);
			// 
			// lblResources
			// 
			this.lblResources.Location = new System.Drawing.Point(17, 11);
			this.lblResources.Name = "lblResources";
			this.lblResources.Size = new System.Drawing.Size(79, 17);
			this.lblResources.TabIndex = 33;
			this.lblResources.Text = "Resources:";
			// 
			// TaskDialogResourcesPage
			// 
			this.Controls.Add(this.gridResources);
			this.Controls.Add(this.lblResources);
			this.Name = "TaskDialogResourcesPage";
			this.Size = new System.Drawing.Size(630, 260);
			((System.ComponentModel.ISupportInitialize)(this.gridResources)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion InitializeComponent
        #endregion Windows Form Designer generated code
        #endregion Designer Codes
    }
    #endregion TaskDialogResourcesPage
}
