using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
	/// <summary>
	/// <p class="body">This control is the Task UI model dialog's predecessors page. This control allows the user to edit task predecessors and dependency types.</p>
	/// </summary>
	[ToolboxItem(false)]
	internal class TaskDialogPredecessorsPage : TaskDialogPageControl
	{
		private UltraGridCell mostRecentlyEditedCell;
		private Dictionary<int, TaskDependencyType> initialDependencies;
		private bool isTaskNameDirty;
		private IContainer components;
		private UltraLabel lblPredecessors;
		private UltraGrid gridPredecessors;

		/// <summary>
		/// This enumeration is used internally by the dialog and does not need to be examined, modified or inherited by the user.
		/// </summary>
		private enum PredecessorGridColumnType
		{
			/// <summary>
			/// <p class="body">This column does not exist in the UltraGanttView Task UI Model dialog's predecessor grid.</p>
			/// </summary>
			None = -1,

			/// <summary>
			/// <p class="body">This column represents the "Row Number" column of the UltraGanttView Task UI Model dialog's predecessor grid.</p>
			/// </summary>
			RowNumber = 0,

			/// <summary>
			/// <p class="body">This column represents the "Task Name" column of the UltraGanttView Task UI Model dialog's predecessor grid.</p>
			/// </summary>
			TaskName = 1,

			/// <summary>
			/// <p class="body">This column represents the "Task Dependency Type" column of the UltraGanttView Task UI Model dialog's predecessor grid.</p>
			/// </summary>
			TaskDependencyType = 2
		}

		/// <summary>
		/// This constructor is intended for Form Designer use only. Do not use.
		/// </summary>
		public TaskDialogPredecessorsPage( ) : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region InitDialog
		/// <summary>
		/// Binds the predecessor grid to the dependencies of the dialog's current task and remembers them so they can be restored.
		/// </summary>
		/// <param name="dialog">The dialog that hosts this page.</param>
		internal override void InitDialog( TaskDialog dialog )
		{
			base.InitDialog( dialog );

			Task task = dialog.CurrentTask;

			this.gridPredecessors.DataSource = this.GenerateDataTableOfPredecessors( task );
			// New predecessors are entered through an add row that stays fixed at the top of the
			// grid.
			this.gridPredecessors.DisplayLayout.Override.AllowAddNew = AllowAddNew.FixedAddRowOnTop;

			this.initialDependencies = new Dictionary<int, TaskDependencyType>();
			this.isTaskNameDirty = false;

			foreach ( TaskDependency dependency in this.CurrentTask.Dependencies )
			{
				// The saved dependencies are keyed by the predecessor's row number, and the
				// restore path finds each task again by that number. Dictionary.Add throws if two
				// dependencies share one predecessor row number.
				this.initialDependencies.Add( dependency.Predecessor.RowNumber, dependency.DependencyType );
			}

			this.InitializeLocalizableDialogStrings();
			this.InitializePropertiesOfChildControls();
		}
		#endregion

		#region UpdateTask
		/// <summary>
		/// This method is called when the UltraGanttView Task UI Model dialog requests an update of the current task based on the settings in this task page. This method sets the predecessors of the current task and returns true if the record was updated, or if no updates were necessary. If the update failed, the out parameter is meaningful and contains a description of the error. This description will appear in an exception dialog box.
		/// </summary>
		/// <param name="exception">This parameter returns an exception that was encountered, if any, during updating.</param>
		internal override bool UpdateTask( out Exception exception )
		{
			exception = null;
			if ( this.mostRecentlyEditedCell != null )
			{
				TaskDialogPredecessorsPage.PredecessorGridColumnType type =
					this.GetPredecessorGridColumnTypeForCell( mostRecentlyEditedCell );

				if (null != this.mostRecentlyEditedCell.Value)
				{
					// Validation runs only for a cell that holds a non-empty value. Empty values
					// are handled by the row deletion below.
					if (this.mostRecentlyEditedCell.Value.ToString() != string.Empty)
					{
						// If we're in the row number column, check for validity
						if ( type == TaskDialogPredecessorsPage.PredecessorGridColumnType.RowNumber )
						{
							// Make sure the task referenced exists
                            Task rowNumTask = this.Project.TaskFromRowNumber( (int)this.mostRecentlyEditedCell.Value );
							// When the row number names no task, the save fails and the cell
							// re-enters edit mode so the user can fix it.
							if ( rowNumTask == null )
							{
								exception = new InvalidOperationException( SR.GetString( "TaskDialog_InvalidRowNumberError" ) );
                                this.mostRecentlyEditedCell.EnterEditMode( );
								return false;
							}
						}

						// If we're in the task name column, check for validity
						if ( type == TaskDialogPredecessorsPage.PredecessorGridColumnType.TaskName )
						{
							// Make sure the task referenced exists
                            Task nameTask = this.Project.TaskFromName( this.mostRecentlyEditedCell.Value.ToString( ) );
							if ( nameTask == null )
							{
								exception = new InvalidOperationException( SR.GetString( "TaskDialog_InvalidTaskNameError" ) );
                                this.mostRecentlyEditedCell.EnterEditMode( );
								return false;
							}

							// Update the row number column as it may have not
							// been updated yet since we need to do it when the
							// item is selected, not once we leave the cell.
							// Skip this when the row number already refers to the named task.
							UltraGridRow nameRow = this.mostRecentlyEditedCell.Row;
							bool updateRowNumber = true;
							// An empty Row Number cell holds a value whose text is empty, so the
							// text is checked before the int cast.
							if ( false == string.IsNullOrEmpty( nameRow.Cells["Row Number"].Value.ToString() ) )
							{
								Task rowTask = this.Project.TaskFromRowNumber( (int)nameRow.Cells["Row Number"].Value );
								if ( rowTask != null && rowTask.Name.Equals( this.mostRecentlyEditedCell.Value.ToString( ) ) )
								{
									updateRowNumber = false;
								}
							}

							// The loop below prefers the row number over the name. Writing the
							// named task's row number here keeps a stale number from overriding
							// the name the user picked.
							if ( updateRowNumber )
							{
								this.mostRecentlyEditedCell.Row.Cells["Row Number"].Value = nameTask.RowNumber;
							}
						}
					
						// If we're in the task dependency type column, check for validity
						if( type == TaskDialogPredecessorsPage.PredecessorGridColumnType.TaskDependencyType )
						{
							// The flag is false, so no message box appears here. The failure is
							// instead returned to the dialog through the exception parameter.
							bool validInput = this.ProcessInputInTaskDependencyTypeColumn( false );
							if ( validInput == false )
							{
								exception = new InvalidOperationException( SR.GetString( "TaskDialog_InvalidTaskDependencyTypeError" ) );
                                this.mostRecentlyEditedCell.EnterEditMode( );
								return false;
							}
						}
					}
				}
                // A cell that was cleared to an empty string removes its whole row here. This
                // happens before the rows become dependencies, so the blank row does not reach the
                // throw in the loop below.
                UltraGridRow uRow = this.mostRecentlyEditedCell.Row;
                if (this.mostRecentlyEditedCell.Value != null && this.mostRecentlyEditedCell.Value.ToString( ) == string.Empty)
                {
                    uRow.Delete(false);
                }
			}

			// Dependencies are rebuilt from scratch out of the grid rows below, once the edited
			// cell has passed its checks. If that rebuild throws, the catch block puts back the
			// set captured in InitDialog.
			this.CurrentTask.Dependencies.Clear( );
			try
			{
                foreach (UltraGridRow uRow in this.gridPredecessors.Rows)
                {
					Task predTaskV = null;
                    // Empty cells are skipped before the cast, because they hold no int.
                    if (uRow.Cells["Row Number"].Value.ToString() != string.Empty)
                    {
                        predTaskV = this.Project.TaskFromRowNumber((int)uRow.Cells["Row Number"].Value);
                    }

                    Task predTaskN = null;
                    if (uRow.Cells["Task Name"].Text != string.Empty)
                    {
                        predTaskN = this.Project.TaskFromName(uRow.Cells["Task Name"].Text);
                    }
					// FinishStart is used when the type cell is empty or its value cannot be cast
					// to TaskDependencyType. The cast failure is swallowed on purpose.
					TaskDependencyType predType = TaskDependencyType.FinishStart;
					if ( uRow.Cells["Task Dependency Type"].Value.ToString( ) != string.Empty)
					{
						try 
						{
							predType = ( TaskDependencyType ) uRow.Cells["Task Dependency Type"].Value;
						}
						catch( Exception )
						{
						}
					}
					
					// When both columns resolve to a task, the row number wins over the name. A
					// row that resolves to neither throws, which sends control to the restore in
					// the catch block.
					if (predTaskV != null)
					{
						this.CurrentTask.Dependencies.Add( predTaskV, predType );
					}
					else if (predTaskN != null)
					{
						this.CurrentTask.Dependencies.Add(predTaskN, predType);
					}
					else
					{
						throw new InvalidOperationException(SR.GetString("TaskDialog_InvalidTaskNameOrRowNumber"));
					}
				}
			}
			catch (Exception e)
			{
				// Attempt a restore, because changes did occur, but then died.
				this.CurrentTask.Dependencies.Clear( );
				// The restore rebuilds each original dependency by looking its task up by row
				// number, with the dependency type saved for that number.
				foreach ( int i in this.initialDependencies.Keys )
				{
					Task t = this.Project.TaskFromRowNumber( i );
					this.CurrentTask.Dependencies.Add( t, this.initialDependencies[i] );
				}
				if ( null != this.mostRecentlyEditedCell && this.mostRecentlyEditedCell.CanEnterEditMode )
					this.mostRecentlyEditedCell.EnterEditMode( );
				exception = e;
				return false;
			}

			return true;
		}
		#endregion

		#region Initialization
		/// <summary>
		/// Initialize the string properties in the dialog.
		/// </summary>
		private void InitializeLocalizableDialogStrings( )
		{
			this.lblPredecessors.Text					= SR.GetString("TaskDialog_lblPredecessors");
			this.gridPredecessors.DisplayLayout.Bands[0].Columns["Row Number"].Header.Caption	= SR.GetString("TaskDialog_RowNumberCaption"); 
			this.gridPredecessors.DisplayLayout.Bands[0].Columns["Task Name"].Header.Caption	= SR.GetString("TaskDialog_TaskNameCaption"); 
			this.gridPredecessors.DisplayLayout.Bands[0].Columns["Task Dependency Type"].Header.Caption	= SR.GetString("TaskDialog_TaskDependencyTypeCaption"); 
		}

		/// <summary>
		/// Creates a datatable to use as the datasource for the predecessor ultragrid.
		/// </summary>
        /// <param name="task"></param>
		/// <returns></returns>
		private DataTable GenerateDataTableOfPredecessors( Task task )
		{
			// Create columns to the table
			DataTable table = new DataTable();
			table.Columns.Add( "Row Number", typeof( int ) );
			table.Columns.Add( "Task Name", typeof( string ) );
			table.Columns.Add( "Task Dependency Type", typeof( TaskDependencyType ) );
			
			// Add the data
            foreach ( TaskDependency dependency in task.Dependencies )
            {
                Task predTask = dependency.Predecessor;
                table.Rows.Add(new object[] { predTask.RowNumber, predTask.Name, dependency.DependencyType } );
            }

			// AcceptChanges marks the loaded rows as unchanged, so only edits made in the dialog
			// count as changes.
			table.AcceptChanges();
            return table;            
        }

		/// <summary>
		/// Creates and populates a valuelist of task names that are candidates to be predecessors, and sets the ultragrid to use this list as the datasource for its task name column.
		/// </summary>
		private void GenerateTaskNameValueList()
		{		
			// Create and populate the valuelist of task names, to be used as the datasource for the ultragrid column
			this.gridPredecessors.DisplayLayout.ValueLists.Add("TaskNameValueList");

            // Add the task names
            foreach ( Task task in this.CurrentTask.CalendarInfo.Tasks )
            {
                this.AddTaskNameToValueList(task);
            }
		}

        private void AddTaskNameToValueList(Task task)
        {
			string name = task.Name;

            // The current task and tasks from other projects are never offered. Their subtasks are
            // still visited below, so children of an excluded task can still appear in the list.
            if ( false == task.Equals(this.CurrentTask) && task.Project.Equals(this.CurrentTask.Project) )
            {
                bool add = true;

                // Make sure that there is not some circular dependency between
                // the tasks. If the specified task is a predecessor, then we
                // shouldn't add it if the current task is one of its predecessors.
                foreach ( TaskDependency dependency in task.Dependencies )
                {
                    if ( dependency.Predecessor.Equals( this.CurrentTask ) )
                    {
                        add = false;
                        break;
                    }
                }

                if (add)
					this.gridPredecessors.DisplayLayout.ValueLists["TaskNameValueList"].ValueListItems.Add( name );
            }
        
            if ( task.Tasks.Count > 0 )
            {
                foreach ( Task subtask in task.Tasks )
                {
                    this.AddTaskNameToValueList(subtask);
                }
            }
        }
		#endregion

		#region Input processing
		/// <summary>
		/// Determines whether the value entered into one of the cells in the Row number column represents a valid task and updates the corresponding row in the grid. Returns true if the input is valid.
		/// </summary>
		/// <returns></returns>
		private bool ProcessInputInRowNumberColumn()
		{
			if ( this.mostRecentlyEditedCell.Text == string.Empty )
			{
				// Clearing the row number counts as removing the predecessor, so the whole row is
				// deleted and the input is treated as valid.
				this.mostRecentlyEditedCell.Row.Delete( false );
				return true;
			}

				// If the number is not valid, return an error.
                Task rowNumTask = this.Project.TaskFromRowNumber( (int)this.mostRecentlyEditedCell.Value );
			    UltraGridRow row = this.mostRecentlyEditedCell.Row;
			
				if ( rowNumTask != null )
				{
					try
					{
						// Temporarily add the dependency so that an invalid
						// predecessor throws and we return false.
						if ( !this.CurrentTask.Dependencies.Contains( rowNumTask ) )
						{
							this.CurrentTask.Dependencies.Add( rowNumTask, TaskDependencyType.FinishStart );
						}

						row.Cells["Task Name"].Value = rowNumTask.Name;
						row.Cells["Task Dependency Type"].Value = TaskDependencyType.FinishStart;
					
						// Remove the bogus entry we made.
						if ( this.CurrentTask.Dependencies.Contains( rowNumTask ) )
						{
							this.CurrentTask.Dependencies.Remove( rowNumTask );
						}
					}
					catch( Exception e )
					{
                        this.ShowError( e.Message );

                        return false;
					}
				}
				else
				{
					this.ShowError( SR.GetString( "TaskDialog_InvalidRowNumberError" ) );
					return false;
				}

			return true;
		}


		/// <summary>
		/// Determines whether the value entered into one of the cells in the Task Name column represents a valid task and updates the corresponding row in the grid. Returns true if the input is valid.
		/// </summary>
		/// <returns></returns>
		private bool ProcessInputInTaskNameColumn()
		{
			// Clearing the name deletes the row and is treated as valid, the same way as in the
			// row number column.
			if ( this.mostRecentlyEditedCell.Text == string.Empty )
			{
				this.mostRecentlyEditedCell.Row.Delete( false );
				return true;
			}

			// The name is re-resolved only after a list close-up or after a CellChange beyond the
			// first one. Until then the cell is accepted as it is.
			if ( this.isTaskNameDirty == false )
			{
				// Do nothing.
				return true;
			}

                Task tempTask = this.Project.TaskFromName( this.mostRecentlyEditedCell.Text );
			    UltraGridRow row = this.mostRecentlyEditedCell.Row;
			
				// If the name is not valid, return an error.
				if ( tempTask != null )
				{
					try
					{
						// Temporarily add the dependency so that an invalid
						// predecessor throws and we return false.
						if ( !this.CurrentTask.Dependencies.Contains( tempTask ) )
						{
							this.CurrentTask.Dependencies.Add( tempTask, TaskDependencyType.FinishStart );
						}

						row.Cells["Row Number"].Value = tempTask.RowNumber;
						row.Cells["Task Dependency Type"].Value = TaskDependencyType.FinishStart;
						this.isTaskNameDirty = false;
					
						// Remove the bogus entry we made.
						if ( this.CurrentTask.Dependencies.Contains( tempTask ) )
						{
							this.CurrentTask.Dependencies.Remove( tempTask );
						}
					}
					catch( Exception e )
					{
                        this.ShowError( e.Message );
						this.isTaskNameDirty = true;
                        row.Delete(false);
						return false;
					}
				}
				else
				{
					this.ShowError( SR.GetString( "TaskDialog_InvalidTaskNameError" ) );
					return false;
				}
			return true;
		}

		/// <summary>
		/// Determines whether the value entered into one of the cells in the Task Dependency column represents a valid task dependency type and updates the corresponding row in the grid. Returns true if the input is valid.
		/// </summary>
		/// <returns>A boolean value representing whether or not the value for the Dependency Type is valid.</returns>
        private bool ProcessInputInTaskDependencyTypeColumn(bool showErrorMessage)
		{
			// Only summary tasks limit which dependency types are allowed. Every type is accepted
			// for other tasks.
			if ( this.TaskDialog.ExistingTask.IsSummary )
			{
				int index = -1;
				try 
				{
                    // The typed text is mapped back to an enum value through the column's value
                    // list. If that lookup or the cast fails, the exception is swallowed and the
                    // input counts as valid.
                    TaskDependencyType value = (TaskDependencyType)this.mostRecentlyEditedCell.Column.ValueList.GetValue(this.mostRecentlyEditedCell.Text, ref index);
                    TaskDependencyException exception = null;

					if (this.TaskDialog.ExistingTask.IsSummary && !Task.IsValidForSummary(value))
					{
						exception = TaskDependencyException.CreateInstance_InvalidForSummary(this.TaskDialog.ExistingTask, value);
					}
                    
					if ( null != exception )
					{
                        if (showErrorMessage)
                        {
                            this.ShowError(exception.Message);
                        }
						return false;
					}
				}
				catch (Exception)
				{
				}
			}
            
			return true;
		}
		#endregion

		#region Event Handling
		/// <summary>
		/// Retrieves the predecessor grid column type for the specified cell. If cell is null, this method will return PredecessorGridColumnType.None.
		/// </summary>
		/// <param name="cell"></param>
		/// <returns></returns>
		private PredecessorGridColumnType GetPredecessorGridColumnTypeForCell( UltraGridCell cell )
		{
			if ( cell != null )
			{
				if ( true == cell.Column.Equals( this.gridPredecessors.DisplayLayout.Bands[0].Columns["Row Number"] ) )
					return PredecessorGridColumnType.RowNumber;
				else if ( true == cell.Column.Equals( this.gridPredecessors.DisplayLayout.Bands[0].Columns["Task Name"] ) )
					return PredecessorGridColumnType.TaskName;
				else if ( true == cell.Column.Equals( this.gridPredecessors.DisplayLayout.Bands[0].Columns["Task Dependency Type"] ) )
					return PredecessorGridColumnType.TaskDependencyType;
			}

			return PredecessorGridColumnType.None;
		}

		/// <summary>
		/// Method to enable the Task Dependency Type when the user has begun editing a row and successfully entered a row number or task name.
		/// </summary>
		private void EnableTaskDependencyTypeColumn( )
		{
			UltraGridRow row = this.mostRecentlyEditedCell.Row;
			UltraGridColumn depCol = row.Band.Columns["Task Dependency Type"];
			// Only a cell that was disabled is switched to AllowEdit, so any other activation
			// setting is left as it is.
			if (row.Cells[depCol].Activation == Activation.Disabled)
			{
				row.Cells[depCol].Activation = Activation.AllowEdit;
			}
		}

		/// <summary>
		/// Method that updates the current row in the gridPredecessors.
		/// </summary>
		/// <returns></returns>
		private bool UpdateCurrentRow()
		{
			bool isValidInput = true;

			// Every validation pass first reads the grid's active cell into this field, so the
			// Process methods always act on that cell.
			this.mostRecentlyEditedCell = this.gridPredecessors.ActiveCell;

			TaskDialogPredecessorsPage.PredecessorGridColumnType columnType = 
				GetPredecessorGridColumnTypeForCell( mostRecentlyEditedCell );
			
			switch( columnType )
			{
				case PredecessorGridColumnType.RowNumber:
					isValidInput = this.ProcessInputInRowNumberColumn( );
					break;

				case PredecessorGridColumnType.TaskName:
					isValidInput = this.ProcessInputInTaskNameColumn( );
					break;

				case PredecessorGridColumnType.TaskDependencyType:
					isValidInput = this.ProcessInputInTaskDependencyTypeColumn( true );
					break;
			}
			return isValidInput;
		}
		#endregion
		
		#region UI Initialization
		/// <summary>
		/// Method called to initialze the properties of the dialogs child controls.
		/// </summary>
		private void InitializePropertiesOfChildControls()
		{
			// Disable the grid if the data is not editable.
			if( false == this.IsTaskSettingsEnabled  )
			{
				this.gridPredecessors.Enabled = false;
			}
			else
			{
				ResolvedTaskSettings r = this.CurrentTaskResolvedTaskSettings;
				Activation a = r.GetCellActivation( TaskField.TaskPredecessors );

				switch( a )
				{
					case Activation.NoEdit:
						// NoEdit blocks edits and new rows. ActivateOnly does the same and also
						// turns off cell selection.
						this.gridPredecessors.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
						this.gridPredecessors.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
						break;
					case Activation.ActivateOnly:
						this.gridPredecessors.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
						this.gridPredecessors.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
						this.gridPredecessors.DisplayLayout.Override.SelectTypeCell = SelectType.None;
						break;
					case Activation.Disabled:
						this.gridPredecessors.Enabled = false;
						break;
					default:
						break;
				}
			}
			
			// Layout the label based on the size of the text
			// and the space padding desired (which ideally should be globalized).

			int padding = 3;
			Size textSize = TextRenderer.MeasureText( this.lblPredecessors.Text, this.lblPredecessors.Font );
			// The label is the measured text width plus three paddings of 3 pixels. For example,
			// text 70 pixels wide gives a label 79 pixels wide.
			this.lblPredecessors.Size = new Size( textSize.Width + (3 * padding), textSize.Height );
		}

		/// <summary>
		/// Initializes several of the Predecessor grid properties and creates its datasource.
		/// </summary>
		/// <param name="sender">The object firing the event.</param>
		/// <param name="e">The event parameter.</param>
		private void gridPredecessors_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Columns["Task Dependency Type"].Style = 
				ColumnStyle.DropDown;
			// Disallow keeps a cleared dependency type cell from being stored as null.
			e.Layout.Bands[0].Columns["Task Dependency Type"].Nullable = Infragistics.Win.UltraWinGrid.Nullable.Disallow;
			e.Layout.Bands[0].Columns["Task Dependency Type"].ValueList = 
				Task.GetValueList( TaskPropertyIds.TaskDependencyType );

			// The value list must exist in the layout before the Task Name column is bound to it
			// below.
			this.GenerateTaskNameValueList();

			e.Layout.Bands[0].Columns["Task Name"].Style = 
				ColumnStyle.DropDown;
			e.Layout.Bands[0].Columns["Task Name"].ValueList = 
				e.Layout.ValueLists["TaskNameValueList"];
			e.Layout.Bands[0].Columns["Task Name"].AutoCompleteMode = 
				AutoCompleteMode.Append;

			e.Layout.Override.AllowUpdate = DefaultableBoolean.True;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Event handler for the predecessor grid BeforeCellDeactivate event.
		/// </summary>
		/// <param name="sender">The object firing the event.</param>
		/// <param name="e">The event parameter.</param>
		private void gridPredecessors_BeforeCellDeactivate(object sender, CancelEventArgs e)
		{
			// Do not perform validation if we haven't actually done
			// anything with which to compare.
			//
			this.mostRecentlyEditedCell = this.gridPredecessors.ActiveCell;

			TaskDialogPredecessorsPage.PredecessorGridColumnType columnType = 
				this.GetPredecessorGridColumnTypeForCell( this.mostRecentlyEditedCell );

			// When the row number already names the same task as the name cell, the row is left
			// alone without going through validation.
			if ( columnType == PredecessorGridColumnType.TaskName )
			{
				UltraGridRow row	= this.mostRecentlyEditedCell.Row;
				object rowNoValue	= row.Cells["Row Number"].Value;
				object taskName		= this.mostRecentlyEditedCell.Value;

				// Make sure the fields are not empty
				if ( false == string.IsNullOrEmpty(rowNoValue.ToString()) )
				{
					Task tempTask = this.Project.TaskFromRowNumber( (int)rowNoValue );
					
					if ( null != tempTask )
					{
						if ( tempTask.Name.Equals(taskName.ToString( )) )
						{
							// The two match, no validation is really
							// necessary.
							//
							return;
						}
					}
				}
			}

			bool isValidInput = this.UpdateCurrentRow();
			if ( isValidInput == false )
			{
				// Cancelling keeps the bad cell active. Entering edit mode lets the user correct
				// it in place.
				e.Cancel = true;

				if( null != this.mostRecentlyEditedCell )
				{
					// if validation failed then enter edit mode
					// and allow the user to enter a correct value.
					//
					this.mostRecentlyEditedCell.EnterEditMode( );
				}
			}
		}

		/// <summary>
		/// Event handler for the predecessor grid Error event.
		/// </summary>
		/// <param name="sender">The object firing the event.</param>
		/// <param name="e">The event parameter.</param>
		private void gridPredecessors_Error(object sender, ErrorEventArgs e)
		{
			PredecessorGridColumnType columnType = 
				this.GetPredecessorGridColumnTypeForCell(this.mostRecentlyEditedCell);

			string errorString = string.Empty;
	
			switch( columnType )
			{
				case TaskDialogPredecessorsPage.PredecessorGridColumnType.TaskName:
					errorString = SR.GetString( "TaskDialog_InvalidTaskNameError" );
					break;
				case TaskDialogPredecessorsPage.PredecessorGridColumnType.RowNumber:
					errorString = SR.GetString( "TaskDialog_InvalidRowNumberError" );
					break;
				case TaskDialogPredecessorsPage.PredecessorGridColumnType.TaskDependencyType:
					errorString = SR.GetString( "TaskDialog_InvalidTaskDependencyTypeError" );
					break;
			}
			this.ShowError( errorString );
			// Cancelling replaces the grid's own error display with the dialog's message for the
			// column that was being edited.
			e.Cancel = true;
		}

		/// <summary>
		/// Event handler for the predecessor grid AfterCellListCloseUp event.
		/// </summary>
		/// <param name="sender">The object firing the event.</param>
		/// <param name="e">The event parameter.</param>
		private void gridPredecessors_AfterCellListCloseUp(object sender, CellEventArgs e)
		{
			PredecessorGridColumnType columnType = this.GetPredecessorGridColumnTypeForCell( this.mostRecentlyEditedCell );
			if ( columnType == TaskDialogPredecessorsPage.PredecessorGridColumnType.TaskName )
			{
				this.isTaskNameDirty = true;
				// Choosing a name from the list marks it dirty first, so the validation that
				// follows fills in the row number and type right away.
				this.UpdateCurrentRow();
			}
		}
	
		/// <summary>
		/// Event handler for the grid AfterCellActivate event.
		/// </summary>
		/// <param name="sender">The object firing the event.</param>
		/// <param name="e">The event parameter.</param>
		private void gridPredecessors_AfterCellActivate(object sender, EventArgs e)
		{
			this.mostRecentlyEditedCell = this.gridPredecessors.ActiveCell;
			
			PredecessorGridColumnType columnType = this.GetPredecessorGridColumnTypeForCell( this.mostRecentlyEditedCell );
			switch (columnType)
			{
				case TaskDialogPredecessorsPage.PredecessorGridColumnType.TaskDependencyType:
					UltraGridRow row		= this.mostRecentlyEditedCell.Row;
					UltraGridColumn rowCol	= row.Band.Columns["Row Number"];
					UltraGridColumn nameCol = row.Band.Columns["Task Name"];

					// Disable the dependency column if the row being edited is
					// a new row with no values.
					//
					if ( row.GetCellText( rowCol ).Equals( string.Empty ) 
						&& row.GetCellText( nameCol ).Equals( string.Empty ) )
					{
						// On a new row that has neither a row number nor a name, the dependency
						// type cell stays disabled. It is enabled again once one of those two
						// cells is activated.
						this.mostRecentlyEditedCell.Activation = Activation.Disabled;
					}
					break;

				case TaskDialogPredecessorsPage.PredecessorGridColumnType.TaskName:
					// If we are editing the task name, it means we are definitely editing a valid
					// predecessor (not a new empty row), so we should enable the task dependency type column
					this.EnableTaskDependencyTypeColumn( );
					break;

				case TaskDialogPredecessorsPage.PredecessorGridColumnType.RowNumber:
					// If we are editing the row number, it means we are definitely editing a valid
					// predecessor (not a new empty row), so we should enable the task dependency type column
					this.EnableTaskDependencyTypeColumn( );
					break;
			}
		}

		/// <summary>
		/// Event handler for the grid CellChange event.
		/// </summary>
		/// <param name="sender">The object firing the event.</param>
		/// <param name="e">The event parameter.</param>
		private void gridPredecessors_CellChange(object sender, CellEventArgs e)
		{
			PredecessorGridColumnType columnType = this.GetPredecessorGridColumnTypeForCell( this.gridPredecessors.ActiveCell );
			if ( columnType == TaskDialogPredecessorsPage.PredecessorGridColumnType.TaskName )
			{
				// The first change in the name column only arms the dirty flag. Later changes are
				// then processed by the name validation.
				if ( !isTaskNameDirty )
				{
					// First time through. Don't want to process. This is because ValueChanged
					// is called when initialization occurs for some silly reason.
					this.isTaskNameDirty = true;
					return;
				}
			}
			else if ( columnType == TaskDialogPredecessorsPage.PredecessorGridColumnType.TaskDependencyType )
			{
				this.UpdateCurrentRow( );
			}
		}

		/// <summary>
		/// Event handler for the grid Leave event.
		/// </summary>
		/// <param name="sender">The object firing the event.</param>
		/// <param name="e">The event parameter.</param>
		private void gridPredecessors_Leave(object sender, EventArgs e)
		{
			bool isValidInput = true;

			if (null != this.mostRecentlyEditedCell
				&& null != this.mostRecentlyEditedCell.Value
				)
			{
				PredecessorGridColumnType columnType = this.GetPredecessorGridColumnTypeForCell( this.mostRecentlyEditedCell );
				if ( this.mostRecentlyEditedCell.Text != string.Empty )
				{
					if ( columnType == PredecessorGridColumnType.RowNumber )
					{
						try
						{
							// Do not want to do a conversion if there's no value.
							Task t = this.Project.TaskFromRowNumber( Int32.Parse( this.mostRecentlyEditedCell.Text ) );
							if ( t == null )
							{
								isValidInput = false;
								this.ShowError( SR.GetString( "TaskDialog_InvalidRowNumberError" ) );
							}
						}
						catch( Exception )
						{
							isValidInput = false;
						}
					}
					
					if ( columnType == PredecessorGridColumnType.TaskName )
					{
						// See if we have a valid task name
						Task tempTask = this.Project.TaskFromName( this.mostRecentlyEditedCell.Text );
						if ( tempTask == null )
						{
							isValidInput = false;
							this.ShowError( SR.GetString( "TaskDialog_InvalidTaskNameError" ) );
						}
					}
				}
			}

			if ( !isValidInput )
			{
				((UltraGrid)sender).Focus( );
				this.mostRecentlyEditedCell.EnterEditMode( );
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblPredecessors = new Infragistics.Win.Misc.UltraLabel();
			this.gridPredecessors = new Infragistics.Win.UltraWinGrid.UltraGrid();
			((System.ComponentModel.ISupportInitialize)(this.gridPredecessors)).BeginInit();
			this.SuspendLayout();
			// 
			// lblPredecessors
			// 
			this.lblPredecessors.Location = new System.Drawing.Point(17, 11);
			this.lblPredecessors.Name = "lblPredecessors";
			this.lblPredecessors.Size = new System.Drawing.Size(79, 17);
			this.lblPredecessors.TabIndex = 26;
			this.lblPredecessors.Text = "Predecessors:";
			// 
			// gridPredecessors
			// 
			this.gridPredecessors.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.gridPredecessors.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gridPredecessors.Location = new System.Drawing.Point(17, 25);
			this.gridPredecessors.Name = "gridPredecessors";
			this.gridPredecessors.Size = new System.Drawing.Size(600, 235);
			this.gridPredecessors.TabIndex = 27;
			this.gridPredecessors.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.gridPredecessors_Error);
			this.gridPredecessors.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(this.gridPredecessors_BeforeCellDeactivate);
			this.gridPredecessors.AfterCellActivate += new System.EventHandler(this.gridPredecessors_AfterCellActivate);
			this.gridPredecessors.Leave += new System.EventHandler(this.gridPredecessors_Leave);
			this.gridPredecessors.AfterCellListCloseUp += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gridPredecessors_AfterCellListCloseUp);
			this.gridPredecessors.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridPredecessors_InitializeLayout);
			this.gridPredecessors.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gridPredecessors_CellChange);
			// 
			// TaskDialogPredecessorsPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridPredecessors);
			this.Controls.Add(this.lblPredecessors);
			this.Name = "TaskDialogPredecessorsPage";
			this.Size = new System.Drawing.Size(630, 260);
			((System.ComponentModel.ISupportInitialize)(this.gridPredecessors)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
