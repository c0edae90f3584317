/*
 * Defines the exceptions raised for invalid task operations: a base type carrying the offending
 * Task, plus subclasses for resource parse failures, summary-task conflicts and dependency errors.
 * Each subclass exposes internal static factory methods that build a localized message from a
 * resource key through Shared.SR, often passing the rejected value as an argument. Callers throw
 * the returned instance. Because every constructor is internal, only code in this assembly creates
 * these exceptions.
 */
using System;
using System.Text;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinSchedule
{
    public class TaskException : Exception
    {
		#region Member Variables

		/// <summary>
		/// Stored as passed, with no null check.
		/// </summary>
		private Task task;

		#endregion // Member Variables

		#region Constructor
		internal TaskException( Task task, string message )
			: base( message )
		{
			this.task = task;
		}
		#endregion //Constructor

		#region Properties

		#region Task

		/// <summary>
		/// Gets the task.
		/// </summary>
		public Task Task
		{
			get
			{
				return this.task;
			}
		}
		#endregion //Task

		#endregion //Properties

		#region Methods

		#region Internal Methods

		/// <summary>
		/// Returns the SummaryTaskException subclass even though this is declared on the base type.
		/// The rejected date enters the message through ToShortDateString, so its format follows
		/// the current culture.
		/// </summary>
		internal static SummaryTaskException CreateInstance_StartDateTimeConflictsWithDependency(Task task, DateTime invalidValue)
		{
			return new SummaryTaskException
				(task, Shared.SR.GetString("TaskException_StartDateTimeConflictsWithDependency"
				, invalidValue.ToShortDateString()));
		}

		#endregion // Internal Methods

		#endregion //Methods

    }

	#region TaskException subclasses

	/// <summary>
	/// Exception class for all resource related exceptions.
	/// </summary>
	public class TaskResourceParseException : TaskException
	{
		/// <summary>
		/// The array is kept by reference as given, so later changes by the caller show through
		/// Keys.
		/// </summary>
		private string[] keys;

		/// <summary>
		/// The constructor always overwrites this empty default, including with null if null is
		/// passed.
		/// </summary>
		private string invalidText = string.Empty;

		internal TaskResourceParseException(Task task, string invalidText, string[] keys, string message )
			: base( task, message )
		{
			this.invalidText = invalidText;
			this.keys = keys;
		}


		/// <summary>
		/// The text that could not be parsed.
		/// </summary>
		public string InvalidText
		{
			get
			{
				return this.invalidText;
			}
		}


		/// <summary>
		/// The keys used to attempt to parse the string.
		/// </summary>
		public string[] Keys
		{
			get
			{
				return this.keys;
			}
		}


		/// <summary>
		/// Only invalidText goes into the message, while keys are available solely through the Keys
		/// property.
		/// </summary>
		internal static TaskResourceParseException GetInstance( Task task, string invalidText, string[] keys )
		{
			return new TaskResourceParseException( task, invalidText, keys, 
				Shared.SR.GetString( "ResourcesCollection_Exception_ParseFailed"
				, invalidText ) );
		}
	}

	/// <summary>
	/// Exception thrown when a Task is not valid because one or more of its values conflicts with
	/// its role as a summary task. Examples are attempting to change the Duration or Effort of a 
	/// summary task, whereby the UltraGanttView is read-only to the summary task.
	/// </summary>
	public class SummaryTaskException : TaskException
	{
		internal SummaryTaskException(Task task, string message) : base(task, message){}

		internal static SummaryTaskException CreateInstance_CannotChangeTime(Task task)
		{
			return new SummaryTaskException(task, Shared.SR.GetString("SummaryTaskException_CannotChangeTime"));
		}

		/// <summary>
		/// The message names three allowed constraints, each looked up through a key built from the
		/// enum name. For example, AsSoonAsPossible becomes
		/// "TaskConstraint_AsSoonAsPossible_DisplayText", so renaming those enum members changes
		/// which resources are found.
		/// </summary>
		internal static SummaryTaskException CreateInstance_InvalidForSummary(Task task)
		{
			return new SummaryTaskException(task, Shared.SR.GetString("SummaryTaskException_ConstraintInvalidForSummary",
				Shared.SR.GetString(string.Format("TaskConstraint_{0}_DisplayText", TaskConstraint.AsSoonAsPossible)),
				Shared.SR.GetString(string.Format("TaskConstraint_{0}_DisplayText", TaskConstraint.StartNoEarlierThan)),
				Shared.SR.GetString(string.Format("TaskConstraint_{0}_DisplayText", TaskConstraint.FinishNoLaterThan))));
		}

		internal static SummaryTaskException CreateInstance_CannotSetPercentComplete(Task task)
		{
			return new SummaryTaskException(task, Shared.SR.GetString("SummaryTaskException_CannotSetPercentComplete"));
		}
	}

	/// <summary>
	/// Exception thrown when a dependency is invalid.
	/// </summary>
	public class TaskDependencyException : TaskException
	{
		internal TaskDependencyException( Task task, string message ) : base( task, message ) 
		{
		}

		internal static TaskDependencyException CreateInstance_CannotLinkSelf(Task task)
		{
			return new TaskDependencyException(task, Shared.SR.GetString("TaskDependencyException_CannotLinkSelf"));
		}

		/// <summary>
		/// The declared return type is the base TaskException, although the object built is a
		/// TaskDependencyException.
		/// </summary>
		internal static TaskException CreateInstance_CircularReference(Task task)
		{
			return new TaskDependencyException(task, Shared.SR.GetString("TaskDependencyException_CircularReference"));
		}

		internal static TaskDependencyException CreateInstance_CannotLinkSubTask(Task task)
		{
			return new TaskDependencyException(task, Shared.SR.GetString("TaskDependencyException_CannotLinkSubTask"));
		}

		/// <summary>
		/// The text that failed to parse is passed as the message argument.
		/// </summary>
		internal static TaskDependencyException CreateInstance_ParseError(Task task,
			string invalidValue)
		{
			return new TaskDependencyException(task, Shared.SR.GetString("TaskDependencyException_ParseError", invalidValue));
		}
		
		internal static TaskDependencyException CreateInstance_CannotIndent(Task task)
		{
			return new TaskDependencyException(task, Shared.SR.GetString("TaskDependencyException_CannotIndent"));
		}

		internal static TaskDependencyException CreateInstance_CannotOutdent(Task task)
		{
			return new TaskDependencyException(task, Shared.SR.GetString("TaskDependencyException_CannotOutdent"));
		}

		/// <summary>
		/// The dependency type's display text comes from TaskDependency.GetDisplayString with its
		/// flag set to true, and is inserted into the message.
		/// </summary>
		internal static TaskDependencyException CreateInstance_InvalidForSummary(Task task, TaskDependencyType dependencyType)
		{
			string text = TaskDependency.GetDisplayString(dependencyType, true);
			return new TaskDependencyException(task, Shared.SR.GetString("TaskDependencyException_InvalidForSummary", text));
		}
	}

	#endregion //TaskException subclasses
}
