using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.App;
using Xunit;
using ItemAPI = Drabetro.TaskMerlin.API.Item;

// Mono can crash when two test classes load the layers (and with them GDI+) at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TaskMerlin.Tests
{
	public class ControlsTests : IDisposable
	{
		readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tmdb");
		readonly DBCptLayers layers;
		readonly ItemCpt item;

		public ControlsTests()
		{
			layers = EngineTests.OpenTemplateCopy(file);
			item = ItemAPI.Create(layers.Item, layers.Item.Root, layers.Attributes.ItemType.DefaultCpt, "Plan the move");
		}

		public void Dispose()
		{
			layers.Dispose();
			File.Delete(file);
		}

		/// <summary>
		/// Job 55: a progress edit (NumericUpDownCell.OnCptSave writes the value, then runs the
		/// tracker) splits the total time into spent and remaining when LinkProgressAndTime is on.
		/// </summary>
		[Theory]
		[InlineData(true, 2, 5.5)]
		[InlineData(false, 1, 6.5)]
		public void ProgressEditSplitsTheTotalTime(bool linked, double spent, double remaining)
		{
			layers.LoginCpt.Settings.Rules.LinkProgressAndTime = linked;
			item.DBRow.TimeSpent = 1;
			item.DBRow.TimeRemaining = 6.5;
			ItemFieldCpt progress = layers.Item.Field.InvariantCpts.Progress;

			item.DBRow.DSRow[progress.MappingName] = 30m;
			new ItemTimeTracker(item, progress).LinkProgressToTime();

			// 30% of the total 7.5 is 2.25; spent keeps the whole hours, remaining the rest.
			Assert.Equal(spent, item.DBRow.TimeSpent);
			Assert.Equal(remaining, item.DBRow.TimeRemaining);
		}

		/// <summary>
		/// The colour cell of the item's details grid shows, for the item brought into view, the
		/// colour its field names: the foreground or the background.
		/// </summary>
		[Fact]
		public void ColourCellShowsTheColourOfItsField()
		{
			item.DBRow.ForeColor = Color.Red.ToArgb();
			item.DBRow.BackColor = Color.Yellow.ToArgb();
			ItemCptContext view = new ItemCptContext(layers.Item);
			ColorPickerCell fore = new ColorPickerCell(view, layers.Item.Field.InvariantCpts.ForeColor);
			ColorPickerCell back = new ColorPickerCell(view, layers.Item.Field.InvariantCpts.BackColor);

			view.Contextualize(item);

			Assert.Equal(Color.Red.ToArgb(), ((Color)fore.Value).ToArgb());
			Assert.Equal(Color.Yellow.ToArgb(), ((Color)back.Value).ToArgb());
		}

		/// <summary>
		/// The calendar view shows a weekly item once in each week of the days in view.
		/// </summary>
		[Fact]
		public void WeeklyItemShowsEveryWeekInTheCalendar()
		{
			item.DBRow.DateStart = new DateTime(2026, 3, 2, 9, 0, 0);
			item.DBRow.DateEnd = new DateTime(2026, 3, 2, 10, 0, 0);
			DBRepeatSettings repeat = item.DBRow.Data.Item.Repeat;
			repeat.Type = RepeatType.Period;
			repeat.IntervalUnits = TimeUnit.Week;
			repeat.StartDate = item.DBRow.DateStart.Value;
			item.CalculateRepeatColumnForCptOnly();
			ItemAPI.Modify(item);
			layers.ViewManager.AttachFilterCpt(layers.Filter.InvariantCpts.CalendarCpt);
			ItemCptCalendar calendar = new ItemCptCalendar(new Drabetro.Riverview.RCalendar());
			calendar.Initialize(layers.Item);
			calendar.DisplayDateTypes = System.Windows.Forms.Calendar.Calendar.DateFlag.StartEnd;

			calendar.Calendar.SetViewRange(new DateTime(2026, 3, 1), new DateTime(2026, 3, 21));
			calendar.CreateItems();

			DateTime[] starts = calendar.Calendar.Items.FindAll(i => i.Tag == (object)item).ConvertAll(i => i.StartDate).ToArray();
			Assert.Equal(new[] { new DateTime(2026, 3, 2, 9, 0, 0), new DateTime(2026, 3, 9, 9, 0, 0), new DateTime(2026, 3, 16, 9, 0, 0) }, starts);
		}

		/// <summary>
		/// With in-place editing on and the item grid scrolled to its right edge, a click into the
		/// last column's cell (Time Left) edits that cell where it is: the grid stays scrolled.
		/// </summary>
		[Fact]
		public void ClickPastTheGridsEdgeEditsTheCellInView()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			MainData data;
			MainForm form = StartupTests.OpenMainWindow(dir, "New_tmdb.dat", out data);
			DBCptLayers main = data.DBLayers;
			form.Width = 900;
			ActorCpt admin = main.LoginCpt;
			admin.Settings.InlineEditing = true;
			admin.WriteSettings();
			main.UnBind(BindLevel.User);
			admin.Columns = "1:90,3:521,4:90,62:60,55:75,5:90,13:60,27:60,28:60,29:60";
			main.Bind();
			ItemAPI.Create(main.Item, main.Item.InvariantCpts.InboxCpt, main.Attributes.ItemType.DefaultCpt, "Plan the move");
			main.ViewManager.AttachItemCpt(main.Item.InvariantCpts.InboxCpt);
			DataGridEx grid = form.ItemGridControl.dgItems;
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
			ScrollBar bar = (ScrollBar)typeof(DataGrid).GetProperty("HorizScrollBar", flags).GetValue(grid);
			bar.Value = bar.Maximum - bar.LargeChange + 1;
			typeof(DataGrid).GetMethod("GridHScrolled", flags).Invoke(grid, new object[] { bar, new ScrollEventArgs(ScrollEventType.ThumbPosition, bar.Value) });

			Rectangle cell = grid.GetCellBounds(0, 9);
			MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 3, cell.Y + 3, 0);
			typeof(DataGridEx).GetMethod("OnMouseDown", flags).Invoke(grid, new object[] { click });
			typeof(DataGridEx).GetMethod("OnMouseUp", flags).Invoke(grid, new object[] { click });

			Control spinner = grid.Controls.OfType<DGCheckBoxNumericUpDown>().Single(c => c.Visible);
			Rectangle edited = grid.GetCellBounds(0, 9);
			form.Close();
			form.Dispose();
			data.UnloadData();
			Directory.Delete(dir, true);
			Assert.Equal(edited, spinner.Bounds);
			Assert.True(edited.Right <= grid.ClientSize.Width);
		}
	}
}
