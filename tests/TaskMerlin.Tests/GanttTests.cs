/*
 * Calls the Infragistics Gantt and schedule classes directly, with no TaskMerlin code, to pin down
 * library behaviour: context-menu lookup, key mappings, task dependencies, summary tasks,
 * serialization, durations, resources and data binding. Each test builds its own UltraCalendarInfo
 * or collection, so no state is shared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGanttView.Grid;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace TaskMerlin.Tests
{
	public class GanttTests
	{
		[Fact]
		public void ContextMenuHasOneItemPerActionKeyedByItsName()
		{
			GanttViewReadOnlyMenuItemsCollection items = new GanttViewReadOnlyMenuItemsCollection();
			// The collection holds seven entries; None has no entry, and the name lookup is
			// case-sensitive, so "indenttask" misses.
			Assert.Equal(7, items.Count);
			Assert.Same(items[GanttViewContextMenuAction.IndentTask], items["IndentTask"]);
			Assert.Throws<KeyNotFoundException>(() => items[GanttViewContextMenuAction.None]);
			Assert.Throws<KeyNotFoundException>(() => items["None"]);
			Assert.Throws<KeyNotFoundException>(() => items["indenttask"]);
		}

		[Fact]
		public void GridExpandsATaskWithThePlusKeyOnlyOutsideEditMode()
		{
			GanttViewGridKeyActionMappings mappings = new GanttViewGridKeyActionMappings();
			const long expandable = 5368709120L;
			// The plus key is mapped in the given grid state, unmapped once the in-edit flag is
			// added or Control is held. Return, by contrast, is mapped only in edit.
			Assert.True(mappings.IsKeyMapped(Keys.Add, expandable));
			Assert.False(mappings.IsKeyMapped(Keys.Add, expandable | (long)UltraGridState.InEdit));
			Assert.False(mappings.IsKeyMapped(Keys.Add | Keys.Control, expandable));
			Assert.True(mappings.IsKeyMapped(Keys.Return, (long)UltraGridState.InEdit));
			Assert.False(mappings.IsKeyMapped(Keys.Return, 0));
		}

		[Fact]
		public void ASuccessorStartsWhenItsPredecessorFinishesAndACycleIsRefused()
		{
			UltraCalendarInfo calendar = new UltraCalendarInfo();
			Project release = calendar.Projects.Add("Release", new DateTime(2026, 12, 14));
			Task design = calendar.Tasks.Add(new DateTime(2026, 12, 14), TimeSpan.FromDays(2), "Design");
			Task build = calendar.Tasks.Add(new DateTime(2026, 12, 14), TimeSpan.FromDays(3), "Build");
			design.Project = build.Project = release;

			// Design runs two days from the shared start, so Build is moved to begin two days
			// later and, keeping its three days, ends five days after the shared start.
			build.Dependencies.Add(design, TaskDependencyType.FinishToStart);

			Assert.Equal(new DateTime(2026, 12, 16), build.StartDateTime);
			Assert.Equal(new DateTime(2026, 12, 19), build.EndDateTime);
			// Making Design depend on Build would close a loop, so the library throws.
			Assert.Throws<TaskDependencyException>(() => design.Dependencies.Add(build, TaskDependencyType.FinishToStart));
		}

		[Fact]
		public void ASummaryTaskSpansItsChildren()
		{
			UltraCalendarInfo calendar = new UltraCalendarInfo();
			// The phase is added with one day of its own, but once it has children its span
			// follows them.
			Task phase = calendar.Tasks.Add(new DateTime(2026, 12, 14), TimeSpan.FromDays(1), "Phase");
			Task first = phase.Tasks.Add(new DateTime(2026, 12, 15), TimeSpan.FromDays(2), "First");
			phase.Tasks.Add(new DateTime(2026, 12, 20), TimeSpan.FromDays(1), "Second");
			first.PercentComplete = 100;

			Assert.True(phase.IsSummary);
			// Its span runs from First's start to the end of Second, which starts six days after
			// the phase's own start and lasts one day.
			Assert.Equal(new DateTime(2026, 12, 15), phase.StartDateTime);
			Assert.Equal(new DateTime(2026, 12, 21), phase.EndDateTime);
			// With First finished and Second untouched, the assertion expects 50.
			Assert.Equal(50, phase.PercentComplete);
		}

		[Fact]
		public void ATaskSavedInUniversalTimeStoresAUtcStartAndLoadsItBackAsLocal()
		{
			UltraCalendarInfo calendar = new UltraCalendarInfo();
			Task design = calendar.Tasks.Add(new DateTime(2026, 12, 14, 9, 0, 0), TimeSpan.FromDays(2), "Design");
			SerializationInfo info = new SerializationInfo(typeof(Task), new FormatterConverter());
			((ISerializable)design).GetObjectData(info, new StreamingContext(StreamingContextStates.Persistence, DateTimeKind.Utc));

			Assert.Equal(DateTimeKind.Utc, info.GetValue("DateTimeSerializationMode", typeof(DateTimeKind)));
			Assert.Equal(DateTimeKind.Utc, info.GetDateTime("StartDateTime").Kind);
			// Save(true) and FromBytes round-trip the task: the start comes back as Local with the
			// same value as before.
			Task loaded = Task.FromBytes(design.Save(true));
			Assert.Equal(DateTimeKind.Local, loaded.StartDateTime.Kind);
			Assert.Equal(design.StartDateTime, loaded.StartDateTime);
		}

		[Fact]
		public void ANewActualTimeDurationIsScaledToTheWorkDayBeforeThePercentCompleteIsRescaled()
		{
			UltraCalendarInfo calendar = new UltraCalendarInfo();
			// AutoAdjust with an eight-hour working day; changing the duration to three days of
			// actual time must leave the 50 percent unchanged.
			calendar.TaskWorkingHourMode = TaskWorkingHourMode.AutoAdjust;
			calendar.TaskDurationWorkingTimePerDay = TimeSpan.FromHours(8);
			Task design = calendar.Tasks.Add(new DateTime(2026, 12, 14), TimeSpan.FromDays(1), "Design");
			design.PercentComplete = 50;

			design.SetDuration(TimeSpan.FromDays(3), TimeSpanFormat.ActualTimeDays);

			Assert.Equal(50, design.PercentComplete);
		}

		[Fact]
		public void AResourceAssignedBeforeItsOwnerExistsIsKept()
		{
			UltraCalendarInfo calendar = new UltraCalendarInfo();
			Task design = calendar.Tasks.Add(new DateTime(2026, 12, 14), TimeSpan.FromDays(1), "Design");
			design.Resources.Add("ann");
			// The resource key "ann" has no owner yet, so it shows as empty, but it is kept and
			// shows "Ann" once that owner is added.
			Assert.Equal(string.Empty, design.Resources.ToString());

			calendar.Owners.Add("ann", "Ann");

			Assert.Equal("Ann", design.Resources.ToString());
		}

		[Fact]
		public void TasksBoundToATableFormTheirTreeFromTheParentIds()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Id", typeof(Guid));
			table.Columns.Add("Name");
			table.Columns.Add("Start", typeof(DateTime));
			table.Columns.Add("Duration", typeof(TimeSpan));
			table.Columns.Add("Parent", typeof(Guid));
			Guid phase = Guid.NewGuid();
			// The child row comes before its parent's row, so the tree must be built from the
			// parent IDs, not from row order.
			table.Rows.Add(Guid.NewGuid(), "Build", new DateTime(2026, 12, 15), TimeSpan.FromDays(1), phase);
			table.Rows.Add(phase, "Phase", new DateTime(2026, 12, 14), TimeSpan.FromDays(2), DBNull.Value);
			UltraCalendarInfo calendar = new UltraCalendarInfo();
			TasksDataBinding binding = calendar.DataBindingsForTasks;
			// A BindingContext is supplied because the binding has no form to take one from.
			binding.BindingContext = new BindingContext();
			binding.IdMember = "Id";
			binding.NameMember = "Name";
			binding.StartDateTimeMember = "Start";
			binding.DurationMember = "Duration";
			binding.ParentTaskIdMember = "Parent";
			binding.DataSource = table;
			binding.RefreshData();

			// A single root task, with Build under Phase, shows the tree was built from the Parent
			// column.
			Assert.Single(calendar.Tasks);
			Assert.Equal("Phase", calendar.Tasks[0].Name);
			Assert.Equal("Build", calendar.Tasks[0].Tasks[0].Name);
		}
	}
}
