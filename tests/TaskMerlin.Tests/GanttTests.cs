using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGanttView.Grid;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace TaskMerlin.Tests
{
	public class GanttTests
	{
		[Fact]
		public void ContextMenuHasOneItemPerActionKeyedByItsName()
		{
			GanttViewReadOnlyMenuItemsCollection items = new GanttViewReadOnlyMenuItemsCollection();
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
			Assert.True(mappings.IsKeyMapped(Keys.Add, expandable));
			Assert.False(mappings.IsKeyMapped(Keys.Add, expandable | (long)UltraGridState.InEdit));
			Assert.False(mappings.IsKeyMapped(Keys.Add | Keys.Control, expandable));
			Assert.True(mappings.IsKeyMapped(Keys.Return, (long)UltraGridState.InEdit));
			Assert.False(mappings.IsKeyMapped(Keys.Return, 0));
		}
	}
}
