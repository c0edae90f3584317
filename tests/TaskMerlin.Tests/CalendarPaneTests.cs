using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Calendar;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.App;
using Xunit;
using ItemAPI = Drabetro.TaskMerlin.API.Item;

namespace TaskMerlin.Tests
{
	public class CalendarPaneTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

		public CalendarPaneTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		static void Due(DBCptLayers layers, string summary, DateTime due)
		{
			ItemCpt item = ItemAPI.Create(layers.Item, layers.Item.Root, layers.Attributes.ItemType.DefaultCpt, summary);
			item.DBRow.DateDue = due;
			ItemAPI.Modify(item);
		}

		/// <summary>
		/// The week picked in the month view loads into the calendar pane the items due on its days,
		/// from the first day's midnight to the last day's evening, and none due the day after.
		/// </summary>
		[Fact]
		public void ItemDueInsideTheShownWeekIsLoadedOneOutsideIsNot()
		{
			string[] loaded;
			MainData data;
			using (MainForm form = StartupTests.OpenMainWindow(dir, "New_tmdb.dat", out data))
			{
				Due(data.DBLayers, "Lay the base", new DateTime(2026, 12, 20));
				Due(data.DBLayers, "Set the walls", new DateTime(2026, 12, 26, 17, 0, 0));
				Due(data.DBLayers, "Order tiles", new DateTime(2026, 12, 27));

				form.MonthViewControl.SetSelectionRange(new DateTime(2026, 12, 20), new DateTime(2026, 12, 26));

				loaded = form.CalendarViewControl.Calendar.Items.Select(i => i.Text).ToArray();
				form.Close();
			}
			data.UnloadData();
			Assert.Equal(new[] { "Lay the base", "Set the walls" }, loaded);
		}

		/// <summary>
		/// The calendar toolbar's New puts the new item in the calendar inbox over the selected days,
		/// from the earlier day to the later one when the selection was dragged backwards.
		/// </summary>
		[Fact]
		public void NewItemFromTheCalendarTakesTheSelectedDays()
		{
			EventHandler accept = delegate
			{
				foreach (Form editor in Application.OpenForms.Cast<Form>().Where(f => f is ItemEditor && f.Visible).ToList())
					editor.AcceptButton.PerformClick();
			};
			MainData data;
			DateTime? start, end;
			Application.Idle += accept;
			using (MainForm form = StartupTests.OpenMainWindow(dir, "New_tmdb.dat", out data))
			{
				form.MonthViewControl.SetSelectionRange(new DateTime(2026, 12, 20), new DateTime(2026, 12, 26));
				form.CalendarViewControl.Calendar.SetSelectionRange(new CalendarSelectableElement(new DateTime(2026, 12, 24)), new CalendarSelectableElement(new DateTime(2026, 12, 23)));
				form.CalendarViewControl.NiiiNewItem.PerformButtonClick();
				Application.Idle -= accept;
				ItemCpt item = data.DBLayers.Item.InvariantCpts.CalendarInboxCpt.ChildList.Cast<ItemCpt>().Single();
				start = item.DBRow.DateStart;
				end = item.DBRow.DateEnd;
				form.Close();
			}
			data.UnloadData();
			Assert.Equal(new DateTime(2026, 12, 23), start);
			Assert.Equal(new DateTime(2026, 12, 24, 23, 59, 0), end);
		}
	}
}
