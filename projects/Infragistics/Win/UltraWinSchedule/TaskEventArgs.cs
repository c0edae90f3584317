using System;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// RowNumber and Level default to -1, and the constructor always overwrites both with the
	/// values passed in.
	/// </summary>
	internal class TasksCollectionChangedEventArgs
	{
		private Project project;
		private Task task;
		private TasksCollectionChangeType changeType;

		private int rowNumber = -1;
		private int level = -1;

		internal TasksCollectionChangedEventArgs( Task task, Project project, TasksCollectionChangeType changeType, int rowNumber, int level )
		{
			this.task = task;
			this.project = project;
			this.changeType = changeType;
			
			this.rowNumber = rowNumber;
			this.level = level;
		}

		internal Task Task { get { return this.task; } }

		internal Project Project { get { return this.project; } }

		internal TasksCollectionChangeType ChangeType { get { return this.changeType; } }

		internal int RowNumber { get { return this.rowNumber; } }

		internal int Level { get { return this.level; } }
	}

	#region TaskEventArgs

	/// <summary>
	/// Event arguments for task related events.
	/// </summary>
	public class TaskEventArgs : EventArgs
	{
		private Task task;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="task">Task this event is for.</param>
		public TaskEventArgs( Task task ) 
		{ 
			this.task = task; 
		}

		/// <summary>
		/// Returns the Task the task event applies to
		/// </summary>
		public virtual Task Task { get{ return this.task; } }

	}

	#endregion //TaskEventArgs	
    
	#region CancelTaskEventArgs

	/// <summary>
	/// Event arguments for task related cancellable events.
	/// </summary>
	public class CancelableTaskEventArgs : System.ComponentModel.CancelEventArgs
	{
		private Task task;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="task">Task this event is for.</param>
		/// <param name="cancel">Set to true to cancel the update operation which caused the event.</param>
		public CancelableTaskEventArgs( Task task, bool cancel ) : base( cancel )
		{ 
			this.task = task; 
		}

		/// <summary>
		/// Returns the Task the task event applies to.
		/// </summary>
		public virtual Task Task { get{ return this.task; } } 

	}
	#endregion //CancelTaskEventArgs

    #region TaskPromptUserEventArgsBase

	/// <summary>
	/// Base event args for task events that may prompt the user with a message box.
	/// </summary>
	public class TaskPromptUserEventArgsBase : TaskEventArgs
	{
		/// <summary>
		/// Prompting defaults to true. Derived event args may turn it off before the event fires.
		/// </summary>
		private bool promptUser = true;
		private string messageBoxText = string.Empty;
		private string messageBoxTitle = string.Empty;

		/// <summary>
		/// Creates a task prompt user event args object.
		/// </summary>
		/// <param name="task">Task for which violation has occurred.</param>
		/// <param name="messageBoxText">Mesage box text.</param>
		/// <param name="messageBoxTitle">Message box title.</param>
		public TaskPromptUserEventArgsBase( Task task, string messageBoxText, string messageBoxTitle ) : base( task )
		{
			this.messageBoxText = messageBoxText;
			this.messageBoxTitle = messageBoxTitle;
		}

		/// <summary>
		/// Specifies whether or not to show a message box. Default is true.
		/// </summary>
		public bool PromptUser { get { return this.promptUser; } set { this.promptUser = value; } }

		/// <summary>
		/// Returns or sets the message box text. You can use this to customize the message
		/// box text.
		/// </summary>
		public string MessageBoxText { get { return this.messageBoxText; } set { this.messageBoxText = value; } }

		/// <summary>
		/// Returns or sets the message box title. You can use this to customize the message
		/// box title.
		/// </summary>
		public string MessageBoxTitle { get { return this.messageBoxTitle; } set { this.messageBoxTitle = value; } }
	}

	#endregion // TaskPromptUserEventArgsBase

	#region TaskConstraintViolationEventArgs

	/// <summary>
	/// Event args for task constraint violation event.
	/// </summary>
	public class TaskConstraintViolationEventArgs : TaskPromptUserEventArgsBase
	{
		private TaskConstraintViolationAction action;
		private TaskConstraintViolationReason reason;
		/// <summary>
		/// The StartNoEarlierThan initializer is always replaced by the constructor argument.
		/// </summary>
		private TaskConstraint constraint = TaskConstraint.StartNoEarlierThan;

		/// <summary>
		/// Creates a TaskConstraintViolationEventArgs object.
		/// </summary>
		/// <param name="task">Task whose constraint is being violated.</param>
		/// <param name="constraint">The constraint for the task.</param>
		/// <param name="reason">Reason for constraint violation.</param>
		/// <param name="action">Action to take.</param>
		/// <param name="messageBoxText">Message to display in the message box.</param>
		public TaskConstraintViolationEventArgs(
			Task task, 
			TaskConstraint constraint, 
			TaskConstraintViolationReason reason, 
			TaskConstraintViolationAction action, 
			string messageBoxText ) : base( task, messageBoxText, SR.GetString( "TaskConstraintViolation_MessageBoxTitle" ) ) 
		{
			this.constraint = constraint;
			this.reason = reason;
			// Action starts as the default proposed by the caller. Handlers may change it, and the
			// caller reads it back after the event.
			this.action = action;
		}

		/// <summary>
		/// Returns the task constraint.
		/// </summary>
		public TaskConstraint Constraint { get { return this.constraint; } }

		/// <summary>
		/// Returns the reason for constraint violation.
		/// </summary>
		public TaskConstraintViolationReason Reason { get { return this.reason; } }

		/// <summary>
		/// Specifies the action to take due to the constraint violation.
		/// </summary>
		public TaskConstraintViolationAction Action { get { return this.action; } set { this.action = value; } }
	}

	#endregion // TaskConstraintViolationEventArgs

	#region TaskWorkingHourViolationEventArgs

	/// <summary>
	/// Event args for task working hour violation event.
	/// </summary>
	public class TaskWorkingHourViolationEventArgs : TaskPromptUserEventArgsBase
	{
		private TaskWorkingHourViolationAction action;
		private TaskWorkingHourViolationReason reason;
		/// <summary>
		/// MinValue is only the field default, and the constructor always sets both times.
		/// </summary>
		private DateTime dateTime = DateTime.MinValue;
		private DateTime adjustedDateTime = DateTime.MinValue;

		/// <summary>
		/// Creates a TaskWorkingHourViolationEventArgs object.
		/// </summary>
		/// <param name="task">Is the task for which violation has occurred.</param>
		/// <param name="dateTime">Violating time.</param>
		/// <param name="adjustedDateTime">Time adjusted by the program.</param>
		/// <param name="reason">The reson for the violation.</param>
		/// <param name="action">Action to take.</param>
		/// <param name="messageBoxText">Message to display in the message box.</param>
		public TaskWorkingHourViolationEventArgs( 
			Task task,
			DateTime dateTime, 
			DateTime adjustedDateTime,
			TaskWorkingHourViolationReason reason, 
			TaskWorkingHourViolationAction action, 
			string messageBoxText ) : base( task, messageBoxText, SR.GetString( "TaskWorkingHourViolation_MessageBoxTitle" ) ) 
		{
			this.dateTime = dateTime;
			this.adjustedDateTime = adjustedDateTime;
			this.reason = reason;
			this.action = action;

			// The user is prompted only when the adjustment moves the time to another calendar
			// day. For 17:30 moved to 08:00 the next day, the prompt shows. For 12:30 moved to
			// 13:00 the same day, it does not.
			this.PromptUser = this.adjustedDateTime.Date != this.dateTime.Date;
		}

		/// <summary>
		/// Returns the violating time.
		/// </summary>
		public DateTime DateTime { get { return this.dateTime; } }

		/// <summary>
		/// Returns the adjusted time the program has adjusted internally.
		/// </summary>
		public DateTime AdjustedDateTime { get { return this.adjustedDateTime; } }

		/// <summary>
		/// Returns the reason for the constraint violation.
		/// </summary>
		public TaskWorkingHourViolationReason Reason { get { return this.reason; } }

		/// <summary>
		/// Specifies the action to take due to the constraint violation.
		/// </summary>
		public TaskWorkingHourViolationAction Action { get { return this.action; } set { this.action = value; } }
	}
	#endregion // TaskWorkingHourViolationEventArgs
}
