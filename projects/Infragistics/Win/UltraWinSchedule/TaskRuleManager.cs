using System;
using Infragistics.Win.UltraWinSchedule;
using System.Collections.Generic;
using System.Text;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Stateless rules for scheduling tasks. Every method works on the tasks and calendar passed
	/// in.
	/// </summary>
	internal static class TaskRuleManager
	{
		/// <summary>
		/// Returns the task times and duration for the given summary.
		/// </summary>
		/// <param name="duration">Returns the calculated duration value.</param>
		/// <remarks>
		/// The start and end values are determined by finding the earliest	
		/// start and latest end from the entire subtree represented by the summary.
		/// </remarks>
		public static TaskTimeInfo CalcTimesForSummary(Task summary, UltraCalendarInfo calendarInfo, TaskWorkingHourMode workingHourMode, out TimeSpan duration, out DateTime end)
		{
			duration = TimeSpan.Zero;
			end = DateTime.MinValue;

			// Without children, null is returned while duration stays zero and end stays MinValue.
			if (!summary.HasTasks)
				return null;

			if (calendarInfo == null)
				calendarInfo = summary.CalendarInfo;

			// The start is seeded with MaxValue and the end with MinValue, so the first child
			// always replaces both.
			DateTime start = DateTime.MaxValue;
			CalcTimesForSummary(summary, ref start, ref end);
			TaskTimeInfo timeInfo = new TaskTimeInfo(start, end);

			// A zero span returns early, leaving duration at zero without consulting working
			// hours.
			if (timeInfo.Duration == TimeSpan.Zero)
				return timeInfo;

			// Without a working hour schedule the duration is simply the selected span;
			// otherwise it is calculated based off of the working hours.
			//
			if (workingHourMode == TaskWorkingHourMode.None || calendarInfo == null || calendarInfo.TaskWorkingHourMode == TaskWorkingHourMode.None)
			{
				duration = timeInfo.Duration;
				return timeInfo;
			}

			GetDurationFromEndpoints(calendarInfo, start, end, true, out duration);

			return timeInfo;
		}

		internal static void CalcStartTimeForSummary(Task summary, ref DateTime start)
		{
			// The end is seeded with MinValue only to satisfy the shared walk. Its result is
			// discarded.
			DateTime end = DateTime.MinValue;
			CalcTimesForSummary(summary, ref start, ref end);
		}

		/// <summary>
		/// Iterates through all child tasks of the specified summary (and their children) 
		/// calculating the earliest and latest times.
		/// </summary>
		/// <param name="summary">The task whose children should be checked.</param>
		/// <param name="start">Returns the earliest start time found.</param>
		/// <param name="end">Returns the latest end time found.</param>
		internal static void CalcTimesForSummary(Task summary, ref DateTime start, ref DateTime end)
		{
			TasksCollection tasks = summary.Tasks;

			for (int i = 0, count = tasks.Count; i < count; i++)
			{
				Task task = tasks[i];
				DateTime taskStart = task.StartDateTime;
				DateTime taskEnd = task.EndDateTime;

				if (taskStart < start)
					start = taskStart;

				if (taskEnd > end)
					end = taskEnd;

				// recurse down the tree
				if (task.HasTasks)
					CalcTimesForSummary(task, ref start, ref end);
			}
		}

		/// <summary>
		/// Calculates a duration based off two DateTime endpoints using the specified <see cref="UltraCalendarInfo"/>
		/// </summary>
		/// <param name="calendarInfo">The <see cref="UltraCalendarInfo"/> to resolve work times against.</param>
		/// <param name="start">The start date/time.</param>
		/// <param name="end">The end date/time.</param>
		/// <param name="convert">True to convert the calculated duration to a final duration that is relative to the <see cref="UltraCalendarInfo.TaskDayLength"/></param>
		/// <param name="duration">This is the returned value.</param>
		internal static void GetDurationFromEndpoints(UltraCalendarInfo calendarInfo, DateTime start, DateTime end, bool convert, out TimeSpan duration)
		{
			duration = TimeSpan.Zero;

			List<DateTimeRange> rangesCache = new List<DateTimeRange>();

			// Starting from midnight of the start day makes sure the first day's working ranges
			// are resolved, even when start falls in the middle of the day.
			DateTime loopStart = start.Date;

			// Without working hours the duration is plain elapsed time. It may be negative if end
			// is before start.
			if (calendarInfo == null || calendarInfo.TaskWorkingHourMode == TaskWorkingHourMode.None)
			{
				duration = end.Subtract(start);
				return;
			}

			// Walks one calendar day at a time from the date of start, adding each working range
			// for that day until the range that reaches end is found. If the ranges come back as
			// 09:00-17:00 on two days and end is 12:00 on the second day, the sum is 8h + 3h =
			// 11h.
			while (loopStart < end)
			{
				List<DateTimeRange> ranges = Task.ResolveWorkTime(calendarInfo, loopStart, start, null, rangesCache);

				int count = ranges != null ? ranges.Count : 0;

				if (count > 0)
				{
					for (int i = 0; i < count; i++)
					{
						DateTimeRange range = ranges[i];
						DateTime rangeStart = range.StartDateTime;
						TimeSpan rangeSpan = range.GetRange(true);

						// if the range we're looking at contains the end then we need to use that
						if (rangeStart.Add(rangeSpan) >= end)
						{
							TimeSpan finalSpan = end > rangeStart ? end.Subtract(rangeStart) : TimeSpan.Zero;
							duration = duration.Add(finalSpan);
							// Setting loopStart to end, together with the AddDays below, ends the
							// while loop once the final partial range has been counted.
							loopStart = end;

							// The conversion to the TaskDayLength scale happens only once a range
							// that reaches end is found. If no range reaches end, the raw working
							// time is returned unconverted.
							if (convert)
							{
								// convert to duration scale
								duration = Task.WorkTimeConversionHelper(calendarInfo, duration, false);
							}

							break;
						}

						duration = duration.Add(rangeSpan);
					}
				}

				// The cache handed back to ResolveWorkTime is capped, so it stops growing after it
				// holds 10 or more ranges.
				if (ranges != null && rangesCache.Count < 10)
					rangesCache.AddRange(ranges);

				loopStart = loopStart.AddDays(1);
			}
		}

		/// <summary>
		/// Returns a list of <see cref="TaskDependency"/> containing all of the dependencies
		/// including those for the ancestors.
		/// </summary>
		/// <param name="task">The <see cref="Task"/> whose dependencies should be examined.</param>
		/// <returns>Null of there are no dependencies.</returns>
		internal static List<TaskDependency> GetAllDependencies(Task task)
		{
			bool dummy = false;
			return GetAllDependencies(task, out dummy);
		}

		/// <summary>
		/// Returns a list of <see cref="TaskDependency"/> containing all of the dependencies for the task and all ancestors.
		/// </summary>
		/// <param name="task">The <see cref="Task"/> whose dependencies should be examined.</param>
		/// <param name="ancestorHasDependency">Returns true if an ancestor of the task has a dependency.</param>
		/// <returns>Null of there are no dependencies.</returns>
		internal static List<TaskDependency> GetAllDependencies(Task task, out bool ancestorHasDependency)
		{
			ancestorHasDependency = false;

			List<TaskDependency> list = null;

			// Walks from the task up to the root, so the task's own dependencies come first in the
			// list.
			for (Task t = task; t != null; t = t.Parent)
			{
				if (t.HasDependencies)
				{
					if (list == null)
						list = new List<TaskDependency>(t.Dependencies);
					else
						list.AddRange(t.Dependencies);

					// The task's own dependencies never set this flag. Only dependencies found on
					// an ancestor set it.
					if (!ancestorHasDependency && !t.Equals(task))
						ancestorHasDependency = true;
				}
			}

			return list;
		}

		/// <summary>
		/// Returns a list of any <see cref="TaskDependency.DependentTaskInfo"/> that references task either directly or indirectly.
		/// </summary>
		/// <param name="task">The <see cref="Task"/> whose dependents should be checked.</param>
		/// <returns>Null if there are no dependents.</returns>
		internal static List<TaskDependency.DependentTaskInfo> GetAllDependents(Task task)
		{
			List<TaskDependency.DependentTaskInfo> list = null;

			if (task.HasDependents)
				GetAllDependents(task.Dependents, ref list);

			return list;
		}

		/// <summary>
		/// Builds a list of dependents based off of the specified dependent list.
		/// </summary>
		internal static void GetAllDependents(TaskDependency.DependentList dependents, ref List<TaskDependency.DependentTaskInfo> list)
		{
			foreach (TaskDependency.DependentTaskInfo d in dependents)
			{
				if (list == null)
					list = new List<TaskDependency.DependentTaskInfo>();

				// An entry with no Dependent is skipped, but the list is still created. The result
				// can therefore be an empty list rather than null.
				if (d.Dependent != null)
				{
					list.Add(d);

					if (d.Dependent.HasDependents)
						GetAllDependents(d.Dependent.Dependents, ref list);
				}
			}
		}

		private static void BuildFamilyTree(Task task, ref List<Task> list)
		{
			if (list == null)
				list = new List<Task>();

			// get all its parents
			Task.GetAncestors(task, ref list);
			// then the task itself
			list.Add(task);
			// and recursively all its children
			if (task.HasTasks)
				Task.GetDescendants(task.Tasks, ref list);
		}

		internal static List<Task> GetDependencyList(Task task)
		{
			// cache the family tree
			List<Task> familyTree = new List<Task>();

			// The chain is collected from the predecessor's ancestors, itself and its descendants,
			// because links on any of them constrain it.
			BuildFamilyTree(task, ref familyTree);

			return GetDependencyList(familyTree);
		}

		internal static List<Task> GetDependencyList(List<Task> familyTree)
		{
			List<Task> dependentTasks = new List<Task>();

			// for each task in the tree
			foreach (Task t in familyTree)
				GetLinkedDependencies(t, ref dependentTasks);

			return dependentTasks;
		}

		private static void GetLinkedDependencies(Task task, ref List<Task> list)
		{
			if (task.HasDependencies)
				GetLinkedDependencies(task.Dependencies, ref list);
		} // GetLinkedDependencies()
		
		private static void GetLinkedDependencies(TaskDependenciesCollection dependencies, ref List<Task> list)
		{
			foreach (TaskDependency td in dependencies)
			{
				Task pred = td.Predecessor;

				// Skipping predecessors that are already listed stops the recursion from looping
				// on shared or cyclic links, and it keeps each task in the list only once.
				if (list.Contains(pred))
					continue;
				else
					list.Add(pred);

				// recurse through all the pred's dependencies
				if (pred.HasDependencies)
					GetLinkedDependencies(pred.Dependencies, ref list);

				// also recurse up through the ancestors
				if (!pred.IsRoot)
				{
					// A predecessor inherits the dependencies of its ancestors, so their
					// predecessors are followed too.
					List<Task> ancestors = new List<Task>();
					Task.GetAncestors(pred, ref ancestors);
					foreach (Task ancestor in ancestors)
					{
						GetLinkedDependencies(ancestor, ref list);
					}
				}
			}
		} // GetLinkedDependencies()

		/// <summary>
		/// Calculates the start date/time of a task based on its dependencies.
		/// </summary>
		/// <param name="task">The task whose dependencies should be processed.</param>
		/// <param name="taskStartDateTime">The current task start date time.</param>
		/// <param name="taskDuration">The duration required</param>
		/// <returns>Returns the resolved task start time or null if there are no dependencies.</returns>
		/// <remarks>
		/// The start and duration is specified because where this is used, we're before the start date 
		/// has been finalized, so we have to pass in the value that we're checking.
		/// </remarks>
		public static DateTime? ProcessDependencies(Task task, DateTime taskStartDateTime, TimeSpan taskDuration)
		{
			List<TaskDependency> dependencies = TaskRuleManager.GetAllDependencies(task);

			if (dependencies != null && dependencies.Count > 0)
				return ProcessDependencies(dependencies, taskStartDateTime, taskDuration);

			return null;
		}

		/// <summary>
		/// Calculates the start date/time based on a combination of its start time and dependencies.
		/// </summary>
		/// <param name="dependencies">List of dependencies</param>
		/// <param name="taskStart">Task start date time</param>
		/// <param name="taskDuration">Task duration</param>
		/// <returns>Returns the resolved task start time.</returns>
		/// <remarks>
		/// The start and duration is specified because where this is used, we're before the start date 
		/// has been finalized, so we have to pass in the value that we're checking.
		/// </remarks>
		public static DateTime? ProcessDependencies(List<TaskDependency> dependencies, DateTime taskStart, TimeSpan taskDuration)
		{
			if (dependencies == null || dependencies.Count == 0)
				return null;

			DateTime? start = null;
			//  Null-check the Predecessor, which can become invalidated
			//  as a result of a failed linking attempt.
			bool useEnd = false;

			for (int i = 0, count = dependencies.Count; i < count; i++)
			{
				TaskDependency dependency = dependencies[i];
				TaskDependencyType type = dependency.DependencyType;
				Task predecessor = dependency.Predecessor;

				if (predecessor != null)
				{
					DateTime predStart = predecessor.StartDateTime;
					DateTime predEnd = predecessor.EndDateTime;

					// we're only interested in the dependency types that impact the start
					switch (type)
					{
						case TaskDependencyType.FinishToStart:
						case TaskDependencyType.FinishToFinish:
							// earliest end
							if (start == null || predEnd > start.Value)
								start = predEnd;

							// this makes the this task end at the date time instead of starting at it
							useEnd = type == TaskDependencyType.FinishToFinish;
							break;
						case TaskDependencyType.StartToStart:
						case TaskDependencyType.StartToFinish:
							// earliest start
							if (start == null || predStart > start.Value)
								start = predStart;

							// this makes the this task end at the date time instead of starting at it
							useEnd = type == TaskDependencyType.StartToFinish;
							break;
					}
				}
			}

			if (start == null)
				return taskStart;

			// For FinishToFinish and StartToFinish the dependency date marks where this task must
			// end, so the start is moved back by the duration. For example, a predecessor ending
			// at 10:00 with a 2 hour duration gives a start of 08:00. useEnd holds the type of the
			// last predecessor that was not null in the list.
			return useEnd ? start.Value.Subtract(taskDuration) : start.Value;
		}

		/// <summary>
		/// Verifies if the time can be set on the given task.
		/// </summary>
		public static void VerifyCanSetTimeProperties(Task task, DateTime value, TaskPropertyIds propID)
		{
			// This should not throw an exception when the task is null,
			// because the caller should check the parent before adding 
			// the task to the tasks collection.
			//
			if (task == null)
				return;

			bool isDurationPropertySet = propID == TaskPropertyIds.Duration;

			// Cannot set the times of a 'summary' task.  (This is the one place to cover them all.)
			//
			if (task.HasTasks)
			{
				SummaryTaskException exception = SummaryTaskException.CreateInstance_CannotChangeTime(task);
				throw exception;
			}
		}

		/// <summary>
		/// Verifies if the specified tasks can be linked.
		/// </summary>
		public static void VerifyCanLinkTasks(Task task, Task predecessor, TaskDependencyType dependencyType)
		{
			VerifyCanLinkTasks(task, predecessor, dependencyType, true);
		}

		/// <summary>
		/// Verifies if the specified tasks can be linked.
		/// </summary>
		public static bool VerifyCanLinkTasks(Task task, Task predecessor, TaskDependencyType dependencyType, bool throwException)
		{
			// Null tasks return false without throwing, even when throwException is true.
			if (task == null || predecessor == null)
				return false;

			TaskException exception = null;

			// The checks run in this order, and only the first failing rule is reported.
			if (task.Equals(predecessor))
			{
				exception = TaskDependencyException.CreateInstance_CannotLinkSelf(task);
			}
			else if (task.IsDescendantOf(predecessor) || predecessor.IsDescendantOf(task))
			{
				exception = TaskDependencyException.CreateInstance_CannotLinkSubTask(task);
			}
			else if (!TaskRuleManager.VerifyCircularDependency(task, predecessor))
			{
				exception = TaskDependencyException.CreateInstance_CircularReference(task);
			}
			else if (task.IsSummary && !Task.IsValidForSummary(dependencyType))
			{
				exception = TaskDependencyException.CreateInstance_InvalidForSummary(task, dependencyType);
			}

			if (exception != null)
			{
				if (throwException)
					throw exception;
			}

			return exception == null;
		}

		/// <summary>
		/// Verifies if linking the given task with the predecessor will cause a circular dependency.
		/// </summary>
		internal static bool VerifyCircularDependency(Task task, Task predecessor)
		{
			// cache the family tree
			List<Task> dependentTasks = GetDependencyList(predecessor);

			return VerifyCircularDependency(task, dependentTasks);
		}

		/// <summary>
		/// Verifies if linking the given task with the linked dependencies will cause a circular dependency.
		/// </summary>
		internal static bool VerifyCircularDependency(Task task, List<Task> linkedDependencies)
		{
			foreach (Task linkedTask in linkedDependencies)
			{
				// if is the same, return false
				if (task.Equals(linkedTask))
					return false;
				// if the task is an ancestor of an implicit link, return false
				else if (task.IsAncestorOf(linkedTask))
					return false;
				// if the task is a descendant of an implicit link, return false
				else if (task.IsDescendantOf(linkedTask))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Returns a start and end <see cref="DateTime"/> which represejt the min and max values that a child task can have.
		/// </summary>
		/// <param name="task">The <see cref="Task"/> whose range should be retrieved.</param>
		/// <param name="calculatedStart">The calculated value in which the range should be based. If the <see cref="Task"/> belongs to a hierarchy, the range will be based on the parent.</param>
		/// <param name="end">The calculated value in which the range should be based. If the <see cref="Task"/> belongs to a hierarchy, the range will be based on the parent.</param>
		public static void GetProjectRange(Task task, out DateTime calculatedStart, out DateTime end)
		{
			DateTime actualStart = DateTime.Today;
			GetProjectRange(task, out actualStart, out calculatedStart, out end);
		}

		/// <summary>
		/// Returns a start and end <see cref="DateTime"/> which represejt the min and max values that a child task can have.
		/// </summary>
		/// <param name="task">The <see cref="Task"/> whose range should be retrieved.</param>
		/// <param name="actualStart">The value in which the range should be based. If the <see cref="Task"/> belongs to a hierarchy, the range will be based on the parent.</param>
		/// <param name="calculatedStart">The calculated value in which the range should be based. If the <see cref="Task"/> belongs to a hierarchy, the range will be based on the parent.</param>
		/// <param name="end">The calculated value in which the range should be based. If the <see cref="Task"/> belongs to a hierarchy, the range will be based on the parent.</param>
		public static void GetProjectRange(Task task, out DateTime actualStart, out DateTime calculatedStart, out DateTime end)
		{
			// Without a calendar all three values fall back to today.
			actualStart = calculatedStart = end = DateTime.Today;

			UltraCalendarInfo ci = task != null ? task.CalendarInfo : null;

			if (ci == null)
				return;

			Task root = task.RootTask;
			Project project = root.Project;

			project.GetRange(out actualStart, out calculatedStart, out end);
		}

		/// <summary>
		/// Returns the <see cref="DateTime"/> range represented by the project.
		/// </summary>
		/// <param name="project">The <see cref="Project"/> whose range should be returned..</param>
		/// <param name="start">The start border of the project range.</param>
		/// <param name="end">The end border of the project range.</param>
		internal static void GetProjectRange(Project project, ref DateTime start, ref DateTime end)
		{
			ReadOnlyTasksCollection tasks = project.Tasks;

			for (int i = 0, count = tasks.Count; i < count; i++)
			{
				Task t = tasks[i];
				// A summary begins from the current bounds, so an empty extent cannot narrow them.
				DateTime taskStart = start;
				DateTime taskEnd = end;

				if (t.HasTasks)
				{
					GetTimeRange(t.Tasks, ref taskStart, ref taskEnd);
				}
				else
				{
					// A leaf's end is its calculated start plus the duration calculated from that
					// start.
					taskStart = t.GetStartDateTime(true);
					TimeSpan duration = t.GetDurationHelper(taskStart, true);

					taskEnd = taskStart.Add(duration);
				}

				// MinValue from a child is treated as no value and does not widen the range.
				if (taskStart != DateTime.MinValue && taskStart < start)
					start = taskStart;

				if (taskEnd != DateTime.MinValue && taskEnd > end)
					end = taskEnd;
			}
		}
 
		private static void GetTimeRange(TasksCollection tasks, ref DateTime start, ref DateTime end)
		{
			if (tasks != null)
			{
				DateTime tskStart = DateTime.MaxValue;
				DateTime tskEnd = DateTime.MinValue;

				tasks.GetTaskTimeExtent(out tskStart, out tskEnd);

				// The same rule applies here: a MinValue extent from the collection is ignored.
				if (tskStart != DateTime.MinValue && tskStart < start)
					start = tskStart;

				if (tskEnd != DateTime.MinValue && tskEnd > end)
					end = tskEnd;
			}
		}

		/// <summary>
		/// Returns start date time based off of the <paramref name="constraint"/> provided.
		/// </summary>
		private static DateTime? GetStartDateTimeByConstraint(TaskConstraint constraint, DateTime constraintDateTime, DateTime taskStart, DateTime taskEnd, DateTime? dependencyStart, TimeSpan? earliestDependent, TimeSpan? latestDependent, DateTime projectStart, DateTime projectEnd)
		{
			bool dontCare;
			bool dontCare2;
			return GetStartDateTimeByConstraint(constraint, constraintDateTime, taskStart, taskEnd, dependencyStart, earliestDependent, latestDependent, projectStart, projectEnd, out dontCare, out dontCare2);
		}

		private static DateTime? GetStartDateTimeByConstraint(TaskConstraint constraint, DateTime constraintDateTime, DateTime taskStart, DateTime taskEnd, DateTime? dependencyStart, TimeSpan? earliestDependent, TimeSpan? latestDependent, DateTime projectStart, DateTime projectEnd, out bool startDateTimeViolates, out bool dependencyViolates)
		{
			bool calculate = false;
			startDateTimeViolates = dependencyViolates = false;
			TimeSpan duration = taskEnd.Subtract(taskStart);

			// The dependency end is the dependency start plus the task's own current length. It is
			// used by the Finish constraints.
			DateTime? dependencyEnd = dependencyStart == null ? null : ( DateTime? )dependencyStart.Value.Add( duration );
			
			//  Seed the return value with a null reference.
			//
			DateTime? start = null;

			switch (constraint)
			{
				case TaskConstraint.AsLateAsPossible:
				case TaskConstraint.AsSoonAsPossible:
					{
						bool asLateAsPossible = constraint == TaskConstraint.AsLateAsPossible;
						// As late as possible places the task so that it ends exactly at the
						// project end. As soon as possible starts it at the project start.
						start = asLateAsPossible ? projectEnd.Subtract(duration) : projectStart;

						// don't allow to start earlier than the start of the dependency
						if (dependencyStart != null && dependencyStart.Value > start.Value)
							start = dependencyStart.Value;

						// earliestDependent and latestDependent are spans that shift the start
						// forward or back. They are not dates.
						if (!asLateAsPossible && earliestDependent != null)
							// we want to start only as early as we can accomodate the earliest dependent
							start = start.Value.Add(earliestDependent.Value);
						else if (asLateAsPossible && latestDependent != null)
							// we want to start only as late as we can accomodate the latest dependent
							start = start.Value.Subtract(latestDependent.Value);
					}
					break;
				case TaskConstraint.StartNoEarlierThan:
					{
						// When a dependency start exists it becomes the proposed start, and the
						// constraint date is only used to set dependencyViolates.
						if (!calculate && dependencyStart != null)
							start = dependencyStart.Value;
						else
							start = constraintDateTime >= taskStart ? constraintDateTime : taskStart;

						startDateTimeViolates = taskStart < start.Value;
						dependencyViolates = dependencyStart != null && dependencyStart.Value < constraintDateTime;
					}
					break;
				case TaskConstraint.StartNoLaterThan:
					{
						if (!calculate && dependencyStart != null)
							start = dependencyStart.Value;
						else
							start = constraintDateTime <= taskStart ? constraintDateTime : taskStart;

						startDateTimeViolates = taskStart > start.Value;
						dependencyViolates = dependencyStart != null && dependencyStart.Value > constraintDateTime;
					}
					break;
				case TaskConstraint.FinishNoEarlierThan:
					{
						if (!calculate && dependencyStart != null)
							start = dependencyStart.Value;
						else
							start = constraintDateTime > taskEnd ? constraintDateTime.Subtract(duration) : taskStart;

						startDateTimeViolates = taskStart < start.Value;
						dependencyViolates = dependencyEnd != null && dependencyEnd.Value < constraintDateTime;
					}
					break;
				case TaskConstraint.FinishNoLaterThan:
					{
						if (!calculate && dependencyStart != null)
							start = dependencyStart.Value;
						else
							start = constraintDateTime < taskEnd ? constraintDateTime.Subtract(duration) : taskStart;

						startDateTimeViolates = taskStart > start.Value;
						dependencyViolates = dependencyEnd != null && dependencyEnd.Value > constraintDateTime;
					}
					break;
				case TaskConstraint.MustStartOn:
					{
						start = constraintDateTime;

						startDateTimeViolates = taskStart != start.Value;
						dependencyViolates = dependencyStart != null && dependencyStart.Value != start.Value;
					}
					break;
				case TaskConstraint.MustFinishOn:
					{
						start = constraintDateTime.Subtract(duration);

						startDateTimeViolates = taskStart != start.Value;
						dependencyViolates = dependencyStart != null && dependencyStart.Value != start.Value;
					}
					break;
			}

			// Constraints not handled by the switch leave the task start unchanged.
			return start.HasValue ? start.Value : taskStart;
		}

		private static void GetEarliestDependent(TaskDependency.DependentList list, ref DateTime earliest)
		{
			if (list == null || list.Count == 0)
				return;

			// Each level of dependents takes away its Latest span, so the earliest date moves back
			// once per level of the chain. For example, an end of 17:00 with Latest values of 2h
			// and then 1h gives 14:00.
			earliest = earliest.Subtract(list.Latest);

			foreach (TaskDependency.DependentTaskInfo item in list)
			{
				if (item.Dependent == null)
					continue;

				if (item.Dependent.HasDependents)
					GetEarliestDependent(item.Dependent.Dependents, ref earliest);
			}
		}

		/// <summary>
		/// Resolves the constraint dates of the specified task.
		/// </summary>
		public static DateTime
			ResolveTaskStart(
			UltraCalendarInfo calendarInfo,
			TaskConstraint constraint,
			DateTime constraintDateTime,
			DateTime taskStart,
			TimeSpan actualDuration,
			TimeSpan calculatedDuration,
			TimeSpanFormat durationFormat,
			List<TaskDependency> dependencies,
			TaskDependency.DependentList dependents,
			DateTime projectStart,
			DateTime projectEnd)
		{
			return ResolveTaskStart(calendarInfo, constraint, constraintDateTime, taskStart, actualDuration, calculatedDuration, durationFormat, dependencies, dependents, projectStart, projectEnd, null, null);
		}

		public static DateTime
			ResolveTaskStart(
			UltraCalendarInfo calendarInfo,
			TaskConstraint constraint,
			DateTime constraintDateTime,
			DateTime taskStart,
			TimeSpan actualDuration,
			TimeSpan calculatedDuration,
			TimeSpanFormat durationFormat,
			List<TaskDependency> dependencies,
			TaskDependency.DependentList dependents,
			DateTime projectStart,
			DateTime projectEnd,
			DateTime? parentTaskMinStart,
			DateTime? parentTaskMaxEnd)
		{
			// The constraint date is rounded up before any comparison, so it uses the same
			// precision as task times.
			constraintDateTime = ActivityBase.Ceiling(constraintDateTime);

			DateTime calculatedEnd = taskStart.Add(calculatedDuration);

			bool anchorDependency = dependencies != null && dependencies.Count > 0;

			DateTime? dependencyStart = null;
			if (anchorDependency)
				dependencyStart = ProcessDependencies(dependencies, taskStart, calculatedDuration);

			DateTime dueDate = taskStart;

			bool start = false;
			bool end = false;

			switch (constraint)
			{
				case TaskConstraint.MustStartOn:
					dueDate = constraintDateTime;
					// start lets an earlier dependency date pull dueDate back, and end lets a
					// later dependency date push it forward. The Must constraints set neither
					// flag, so a dependency never moves them.
					start = end = false;
					break;
				case TaskConstraint.MustFinishOn:
					dueDate = CalculateTaskStartTime(calendarInfo, constraintDateTime, actualDuration, durationFormat);
					start = end = false;
					break;
				case TaskConstraint.StartNoLaterThan:
					// StartNoLaterThan only moves the start earlier, never later, so start is true
					// and a dependency may only move it earlier still.
					dueDate = taskStart > constraintDateTime ? constraintDateTime : taskStart;
					start = true;
					end = false;
					break;
					
				case TaskConstraint.StartNoEarlierThan:
					//	This constraint should never adjust the DateTime earlier than it currently is.
					dueDate = taskStart < constraintDateTime ? constraintDateTime : taskStart;
					start = false;
					end = true;
					break;
				case TaskConstraint.FinishNoLaterThan:
					{
						// The start is recalculated only when the current end overshoots the
						// constraint. Otherwise the task keeps its own start.
						dueDate = calculatedEnd > constraintDateTime ? CalculateTaskStartTime(calendarInfo, constraintDateTime, actualDuration, durationFormat) : taskStart;
						start = true;
						end = false;
					}
					break;
				case TaskConstraint.FinishNoEarlierThan:
					{
						dueDate = calculatedEnd < constraintDateTime ? CalculateTaskStartTime( calendarInfo, constraintDateTime, actualDuration, durationFormat ) : taskStart;
						start = false;
						end = true;
					}
					break;
				case TaskConstraint.AsSoonAsPossible:
					{
						// The project start is replaced by the dependency start only when the
						// dependency is earlier. The flags below then let the dependency push
						// dueDate in either direction.
						DateTime value = projectStart;

						if (dependencyStart != null && dependencyStart.Value < value)
							value = dependencyStart.Value;

						start = end = true;
						dueDate = value;

						// The parent's minimum start is applied before the dependency step, so a
						// dependency can still override it.
						if (parentTaskMinStart != null && parentTaskMinStart.Value > dueDate)
							dueDate = parentTaskMinStart.Value;
					}
					break;

				case TaskConstraint.AsLateAsPossible:
					{
						DateTime value = projectEnd;

						// The project end is pulled back by the dependents' spans, so that the
						// dependents chained after this task still fit before it.
						if (dependents != null)
							GetEarliestDependent(dependents, ref value);

						// The value of this constraint is only considered in relation to its parent's
						// value.
						//
						dueDate = CalculateTaskStartTime(calendarInfo, value, actualDuration, durationFormat);

						// The parent's end is rounded the same way as constraintDateTime, so the
						// comparison below uses equal precision.
						if (parentTaskMaxEnd != null)
							parentTaskMaxEnd = ActivityBase.Ceiling(parentTaskMaxEnd.Value);

						if (parentTaskMaxEnd != null && parentTaskMaxEnd.Value < value)
							dueDate = CalculateTaskStartTime(calendarInfo, parentTaskMaxEnd.Value, actualDuration, durationFormat);
					}
					break;
			}

			// Once we've applied our constraint we need to take the dependencies into
			// account in case the dependency is more restrictive. So simply use the dependency
			// as the new duedate if it takes precedence.
			//
			if (dependencyStart != null)
			{
				// apply dependency restriction if the constraint places it after
				if (start && dependencyStart.Value < dueDate)
					dueDate = dependencyStart.Value;

				// or the constraint places it before
				if (end && dependencyStart.Value > dueDate)
					dueDate = dependencyStart.Value;
			}

			// In AutoAdjust mode a result that falls outside working time is moved forward to the
			// nearest working time. A result already in working time is left as is.
			if (calendarInfo != null && calendarInfo.TaskWorkingHourMode == TaskWorkingHourMode.AutoAdjust)
			{
				DateTime adjusted = dueDate;

				if (Task.GetClosestWorkTime(calendarInfo, DateNavigationDirection.Forward, dueDate, out adjusted) != Task.WorkTimeHitTest.InRange)
					dueDate = adjusted;
			}

			return dueDate;
		}

		internal static DateTime CalculateTaskStartTime(UltraCalendarInfo calendarInfo, DateTime end, TimeSpan duration, TimeSpanFormat durationFormat)
		{
			TimeSpan convertDuration = TimeSpan.Zero;
			DateTime temp = end;
			Task.CalculateStart(calendarInfo, end, duration, durationFormat, out temp, out convertDuration);
			return temp;
		}

		/// <summary>
		/// Returns either the min or max depending on the constraint and where that applies to.
		/// </summary>
		public static void ProcessConstraint(TaskConstraint constraint, DateTime constraintDateTime, DateTime taskStart, DateTime taskEnd, out DateTime? min, out DateTime? max, out bool anchored)
		{
			min = GetEarliestStart(constraint, constraintDateTime, taskStart, taskEnd);
			max = GetLatestStart(constraint, constraintDateTime, taskStart, taskEnd);

			// Only the Must constraints pin the task so that it cannot be moved at all.
			anchored = constraint == TaskConstraint.MustStartOn || constraint == TaskConstraint.MustFinishOn;
		}

		private static DateTime? GetEarliestStart(TaskConstraint constraint, DateTime constraintDateTime, DateTime taskStart, DateTime taskEnd)
		{
			TimeSpan duration = taskEnd.Subtract(taskStart);

			switch (constraint)
			{
				case TaskConstraint.MustStartOn:
				case TaskConstraint.StartNoEarlierThan:
					// A constraint date of MinValue counts as unset, so the task start is used
					// instead.
					return constraintDateTime > DateTime.MinValue ? constraintDateTime : taskStart;
				case TaskConstraint.FinishNoEarlierThan:
				case TaskConstraint.MustFinishOn:
					// The earliest start for a finish constraint is the constraint date minus the
					// task length.
					return constraintDateTime > DateTime.MinValue ? constraintDateTime.Subtract(duration) : taskStart;
			}

			return null;
		}

		private static DateTime? GetLatestStart(TaskConstraint constraint, DateTime constraintDateTime, DateTime taskStart, DateTime taskEnd)
		{
			TimeSpan duration = taskEnd.Subtract(taskStart);

			switch (constraint)
			{
				case TaskConstraint.FinishNoLaterThan:
				case TaskConstraint.MustFinishOn:
					// Likewise, the latest start for a finish constraint is the constraint date
					// minus the task length.
					return constraintDateTime > DateTime.MinValue ? constraintDateTime.Subtract(duration) : taskStart;
				case TaskConstraint.MustStartOn:
				case TaskConstraint.StartNoLaterThan:
					return constraintDateTime > DateTime.MinValue ? constraintDateTime : taskStart;
			}

			return null;
		}

		/// <summary>
		/// Verifies if the specified dates conform to the given constraint.
		/// </summary>
		public static bool VerifyConstraint(Task task, TaskConstraint constraint, DateTime constraintDateTime, DateTime taskStart, DateTime taskStartCurrent, TimeSpan taskDuration, TaskDependency dependency, TaskConstraintViolationReason reason, out DateTime? constrainingDateTime)
		{
			DateTime projectStart = DateTime.Today;
			return TaskRuleManager.VerifyConstraint(task, constraint, constraintDateTime, taskStart, taskStartCurrent, taskDuration, dependency, reason, out constrainingDateTime, out projectStart);
		}

		public static bool VerifyConstraint(Task task, TaskConstraint constraint, DateTime constraintDateTime, DateTime taskStart, DateTime taskStartCurrent, TimeSpan taskDuration, TaskDependency dependency, TaskConstraintViolationReason reason, out DateTime? constrainingDateTime, out DateTime projectStartDate)
		{
			bool dependencyAdjusts = false;
			bool dependencyCalculates = false;

			constrainingDateTime = null;
			DateTime taskEnd = taskStart.Add(taskDuration);

			DateTime actualProjectStart;
			DateTime currentProjectStart;
			DateTime currentProjectEnd;
			TaskRuleManager.GetProjectRange(task, out actualProjectStart, out currentProjectStart, out currentProjectEnd);
			projectStartDate = actualProjectStart;

			DateTime? dependencyStartDateTime = null;
			// A single dependency that is passed in is checked alone. Otherwise all dependencies
			// of the task and its ancestors are used.
			if (reason == TaskConstraintViolationReason.DependencyConflict)
			{
				List<TaskDependency> dependencies = null;

				if (dependency != null)
				{
					dependencies = new List<TaskDependency>(1);
					dependencies.Add(dependency);
				}
				else
					dependencies = TaskRuleManager.GetAllDependencies(task);

				dependencyStartDateTime = ProcessDependencies(dependencies, taskStart, taskDuration);
			}

			if (reason == TaskConstraintViolationReason.StartDateTimeConflict
				|| reason == TaskConstraintViolationReason.DependencyConflict)
			{
				constrainingDateTime = TaskRuleManager.GetStartDateTimeByConstraint(
					constraint, 
					constraintDateTime, 
					taskStart, 
					taskEnd, 
					dependencyStartDateTime, 
					null, 
					null, 
					currentProjectStart, 
					currentProjectEnd,
					out dependencyAdjusts,
					out dependencyCalculates);
			}

			if (reason == TaskConstraintViolationReason.DependencyConflict)
			{
				//	Determine if the constraint or the dependency would be the constraining value.
				if (constrainingDateTime != null && dependencyStartDateTime != null)
				{
					// For Must constraints a dependency and the constraint always conflict, so the
					// dependency is reported as the deciding value.
					if (constraint == TaskConstraint.MustStartOn ||
						constraint == TaskConstraint.MustFinishOn)
					{
						dependencyCalculates = true;
					}
				}
			}

			switch (reason)
			{
				case TaskConstraintViolationReason.StartDateTimeConflict:
					return !dependencyAdjusts;

				case TaskConstraintViolationReason.DependencyConflict:
					return !dependencyCalculates;

				case TaskConstraintViolationReason.ProjectStartDateConflict:
					// Valid when the new start is not before the project start, or when the task
					// already started before it. Changes that keep an existing early start are
					// therefore not flagged.
					return taskStart >= actualProjectStart || taskStartCurrent < actualProjectStart;

				default:
					return false;
			}
		}

		/// <summary>
		/// Helper function that fires TaskContraintViolation and prompts depending on the value of args.PromptUser.
		/// </summary>
		public static TaskConstraintViolationAction FireTaskConstraintViolationHelper(UltraCalendarInfo calendarInfo, TaskConstraintViolationEventArgs args, TaskConstraintViolationAction yesAction)
		{
			calendarInfo.FireTaskConstraintViolation(args);

			// The dialog is shown only when the handler left PromptUser set and text is present.
			// Otherwise the handler's Action is returned unchanged.
			if (args.PromptUser && !string.IsNullOrEmpty(args.MessageBoxText))
			{
				// The button that matches the action already chosen by the event handler is the
				// default.
				System.Windows.Forms.MessageBoxDefaultButton defaultButton =
					args.Action == yesAction ?
					System.Windows.Forms.MessageBoxDefaultButton.Button1 :
					System.Windows.Forms.MessageBoxDefaultButton.Button2;

				System.Windows.Forms.DialogResult result = UltraMessageBox.UltraMessageBoxManager.Show(args.MessageBoxText, args.MessageBoxTitle,
					System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information, defaultButton);

				if (result == System.Windows.Forms.DialogResult.Yes)
					args.Action = yesAction;
				else
					args.Action = yesAction == TaskConstraintViolationAction.Override ? TaskConstraintViolationAction.Reject : TaskConstraintViolationAction.Override;
			}

			return args.Action;
		}

		public static TaskWorkingHourViolationAction FireTaskWorkingHourViolationHelper(UltraCalendarInfo calendarInfo, Task task, Task.WorkTimeHitTest adjustment, TaskWorkingHourViolationReason reason,
			bool promptUser, DateTime value, DateTime adjustedValue)
		{
			string key = string.Format("TaskWorkingHourViolation_MessageBoxText_{0}_{1}", reason, adjustment);

			// Non-working hours show date and time, and non-working days show the date only.
			string dateTimeFormat = adjustment == Task.WorkTimeHitTest.NonWorkingHour ? "g" : "d";

			string messageBoxText = Infragistics.Shared.SR.GetString(key, task.Name, value.ToString(dateTimeFormat), adjustedValue.ToString(dateTimeFormat));

			TaskWorkingHourViolationEventArgs args =
				new TaskWorkingHourViolationEventArgs(task, value, adjustedValue, reason, TaskWorkingHourViolationAction.Adjust, messageBoxText);

			// Only non-working days are offered to the user. A non-working hour is always adjusted
			// without a dialog unless a handler changes Action.
			args.PromptUser = promptUser && adjustment == Task.WorkTimeHitTest.NonWorkDay;

			calendarInfo.FireTaskWorkingHourViolation(args);

			if (args.PromptUser)
			{
				if (!string.IsNullOrEmpty(args.MessageBoxText))
				{
					System.Windows.Forms.DialogResult result = UltraMessageBox.UltraMessageBoxManager.Show(
						args.MessageBoxText,
						args.MessageBoxTitle,
						System.Windows.Forms.MessageBoxButtons.OKCancel,
						System.Windows.Forms.MessageBoxIcon.Information);

					// Cancel maps to None, which leaves the value unadjusted. OK keeps Adjust.
					args.Action = result == System.Windows.Forms.DialogResult.Cancel ?
						TaskWorkingHourViolationAction.None : TaskWorkingHourViolationAction.Adjust;
				}
			}

			return args.Action;
		}

		/// <summary>
		/// Returns whether the constraint represented by the given enum anchors a value and whether that value is an end date or a start date depending.
		/// </summary>
		/// <param name="constraint">The <see cref="TaskConstraint"/> to verify.</param>
		/// <returns>True if the constraint acnhors a value, false otherwise.</returns>
		public static bool ConstraintAnchorsTime(TaskConstraint constraint)
		{
			TaskPropertyIds property = TaskPropertyIds.None;
			return ConstraintAnchorsTime(constraint, out property);
		}

		/// <summary>
		/// Returns whether the constraint represented by the given enum anchors a value and whether that value is an end date or a start date depending.
		/// </summary>
		/// <param name="constraint">The <see cref="TaskConstraint"/> to verify.</param>
		/// <param name="property">If the constraint is anchored, this will either be <see cref="TaskPropertyIds.AnchoredSpanEnd"/> or it will <see cref="TaskPropertyIds.AnchoredSpanStart"/>..</param>
		/// <returns>True if the constraint acnhors a value, false otherwise.</returns>
		private static bool ConstraintAnchorsTime(TaskConstraint constraint, out TaskPropertyIds property)
		{
			// Only the NoLaterThan and Must constraints count as anchoring. The NoEarlierThan
			// constraints leave the task free to move later.
			bool anchored =
				constraint == TaskConstraint.StartNoLaterThan ||
				constraint == TaskConstraint.FinishNoLaterThan ||
				constraint == TaskConstraint.MustStartOn ||
				constraint == TaskConstraint.MustFinishOn;

			property =
				!anchored ? TaskPropertyIds.None :
				constraint == TaskConstraint.StartNoLaterThan || constraint == TaskConstraint.MustStartOn ? TaskPropertyIds.AnchoredSpanStart :
				TaskPropertyIds.AnchoredSpanEnd;

			return anchored;
		}

		public static bool ConstraintAdjustsDuration(TaskPropertyIds propId, TaskConstraint constraint)
		{
			// A start change only interacts with start-based constraints, and any other property
			// only interacts with finish-based ones.
			bool startProperty = propId == TaskPropertyIds.StartDateTime;

			if (!startProperty)
			{
				switch (constraint)
				{
					case TaskConstraint.FinishNoEarlierThan:
					case TaskConstraint.FinishNoLaterThan:
					case TaskConstraint.MustFinishOn:
						return true;
				}
			}
			else
			{
				switch (constraint)
				{
					case TaskConstraint.StartNoEarlierThan:
					case TaskConstraint.StartNoLaterThan:
					case TaskConstraint.MustStartOn:
						return true;
				}
			}

			return false;
		}

		public static bool GetMinMaxByConstraint(TaskConstraint constraint, DateTime constraintDateTime, TimeSpan duration, out DateTime? minStart, out DateTime? maxStart, out DateTime? minEnd, out DateTime? maxEnd, out TaskPropertyIds propertyToSet)
		{
			minStart = maxStart = minEnd = maxEnd = null;

			switch (constraint)
			{
				case TaskConstraint.StartNoEarlierThan:
					minStart = constraintDateTime;
					break;

				case TaskConstraint.StartNoLaterThan:
					maxStart = constraintDateTime;
					break;

				case TaskConstraint.MustStartOn:
					minStart = maxStart = constraintDateTime;
					break;

				case TaskConstraint.FinishNoEarlierThan:
					minEnd = constraintDateTime;
					break;

				case TaskConstraint.FinishNoLaterThan:
					maxEnd = constraintDateTime;
					break;

				case TaskConstraint.MustFinishOn:
					minEnd = maxEnd = constraintDateTime;
					break;
			}

			//	Always round up to Milliseconds.
			
			propertyToSet = TaskPropertyIds.None;

			// Only the end bounds are rounded up. The start bounds keep the constraint date as
			// given.
			if (minEnd != null)
				minEnd = ActivityBase.Ceiling(minEnd.Value);

			if (maxEnd != null)
				maxEnd = ActivityBase.Ceiling(maxEnd.Value);

			bool retVal = minStart != null || maxStart != null || minEnd != null || maxEnd != null;

			// propertyToSet remains None for StartNoEarlierThan and FinishNoEarlierThan, because
			// those constraints do not anchor.
			if (retVal)
				ConstraintAnchorsTime(constraint, out propertyToSet);

			return retVal;
		}

		/// <summary>
		/// Returns true if this <see cref="Task"/> is a summary (its HasTasks property is true) 
		/// and has dependencies which are invalid for summaries.
		/// </summary>
		/// <returns>True if this is a not compatible with other scheduling languages.</returns>
		public static bool HasInvalidDependencyForSummary(Task task)
		{
			// Used to find summaries whose dependency types are not allowed for summaries.
			if (task == null || !task.HasDependencies)
				return false;

			TaskDependenciesCollection dependencies = task.Dependencies;

			foreach (TaskDependency item in dependencies)
			{
				if (!Task.IsValidForSummary(item.DependencyType))
					return true;
			}

			return false;
		}
    }
}
