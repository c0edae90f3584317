using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Reflection;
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
		/// Sends a key message as the message loop does: pre-processing first, then the control's own.
		/// </summary>
		static void Key(Control control, int msg, int key)
		{
			Message m = Message.Create(control.Handle, msg, (IntPtr)key, IntPtr.Zero);
			if (control.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
				typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { m });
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

		/// <summary>
		/// With calendar editing on, "Trip" typed over the days selected from Tue 15 back to Sun 13,
		/// then Return, is stored in the calendar inbox from the 13th's midnight to the 15th's evening,
		/// and the bar shown is the stored item; "Swim" typed then Escape stores none.
		/// </summary>
		[Fact]
		public void ItemTypedIntoTheCalendarIsStoredOverTheSelectedDays()
		{
			MainData data;
			object[] expected, stored;
			using (MainForm form = StartupTests.OpenMainWindow(dir, "New_tmdb.dat", out data))
			{
				data.DBLayers.LoginCpt.Settings.CalendarEditing = true;
				data.DBLayers.UnBind(BindLevel.User);
				data.DBLayers.Bind();
				form.kwcItems.SelectedPage = form.kpCalendar;
				form.MonthViewControl.SetSelectionRange(new DateTime(2026, 12, 13), new DateTime(2026, 12, 19));
				System.Windows.Forms.Calendar.Calendar calendar = form.CalendarViewControl.Calendar;
				calendar.SetSelectionRange(new CalendarSelectableElement(new DateTime(2026, 12, 15)), new CalendarSelectableElement(new DateTime(2026, 12, 13)));
				foreach (string typed in new[] { "Trip\r", "Swim\x1b" })
				{
					Key(calendar, 0x102, typed[0]);
					TextBox box = calendar.Controls.OfType<TextBox>().Single();
					foreach (char c in typed.Substring(1, 3))
						Key(box, 0x102, c);
					Key(box, 0x100, typed[4]);
				}
				ItemCpt item = data.DBLayers.Item.InvariantCpts.CalendarInboxCpt.ChildList.Cast<ItemCpt>().Single();
				expected = new object[] { "Trip", data.DBLayers.Attributes.ItemType.DefaultCalendarCpt.ID, new DateTime(2026, 12, 13), new DateTime(2026, 12, 15, 23, 59, 0), item };
				stored = new object[] { item.Name, item.DBRow.ItemTypeID, item.DBRow.DateStart, item.DBRow.DateEnd, calendar.Items.Single().Tag };
				form.Close();
			}
			data.UnloadData();
			Assert.Equal(expected, stored);
		}
		/// <summary>
		/// A double-click on Dentist's bar in the calendar opens "Edit Item - Dentist"; the summary
		/// changed there and OK are stored and shown on the bar.
		/// </summary>
		[Fact]
		public void DoubleClickOnACalendarItemEditsIt()
		{
			string title = null;
			EventHandler rename = delegate
			{
				foreach (Form editor in Application.OpenForms.Cast<Form>().Where(f => f is ItemEditor && f.Visible).ToList())
				{
					title = editor.Text;
					editor.Controls.OfType<TextBox>().First().Text = "Dentist at 9";
					editor.AcceptButton.PerformClick();
				}
			};
			MainData data;
			string[] shown;
			using (MainForm form = StartupTests.OpenMainWindow(dir, "New_tmdb.dat", out data))
			{
				Due(data.DBLayers, "Dentist", new DateTime(2026, 12, 22));
				form.kwcItems.SelectedPage = form.kpCalendar;
				form.MonthViewControl.SetSelectionRange(new DateTime(2026, 12, 20), new DateTime(2026, 12, 26));
				System.Windows.Forms.Calendar.Calendar calendar = form.CalendarViewControl.Calendar;
				Rectangle bar = calendar.Items.Single().Bounds;
				Cursor.Position = calendar.PointToScreen(new Point(bar.X + bar.Width / 2, bar.Y + bar.Height / 2));
				Application.Idle += rename;
				typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(calendar, new object[] { EventArgs.Empty });
				Application.Idle -= rename;
				shown = new[] { title, data.DBLayers.Item.Root.ChildList.Cast<ItemCpt>().Single(i => i.DBRow.DateDue != null).DBRow.Summary, calendar.Items.Single().Text };
				form.Close();
			}
			data.UnloadData();
			Assert.Equal(new[] { "Edit Item - Dentist", "Dentist at 9", "Dentist at 9" }, shown);
		}
	}
}
