/*
 * These tests drive the program's data layers over a throwaway copy of the new-database template,
 * and two of them drive the main window opened by StartupTests.OpenMainWindow. OpenTemplateCopy
 * builds the layers, and the other test classes reuse it for their own fixtures. ItemsNamed counts
 * rows through the database connection itself, so the assertions check what was stored rather than
 * the cached cpts. The database tests dispose the layers before deleting the file. The window
 * tests answer the modal editor from an Application.Idle handler, because the button click does
 * not return while that editor is open.
 */
extern alias Program;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Program::System.Data.OleDb;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Columns;
using TreeParser = Drabetro.TaskMerlin.Utils.TreeParser;
using Xunit;
using ItemAPI = Drabetro.TaskMerlin.API.Item;

namespace TaskMerlin.Tests
{
	public class EngineTests
	{
		/// <summary>
		/// The layers as the program builds them (MainApp /clearlocks, the data API) over a copy of
		/// the new-database template, logged in as its Administrator.
		/// </summary>
		internal static DBCptLayers OpenTemplateCopy(string file)
		{
			// The template is found by going up from the test output folder into the program's
			// Templates folder. File.Copy without overwrite throws if the target exists, so each
			// caller passes a new GUID-based name.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Drabetro.TaskMerlin", "Templates", "New_tmdb.dat"), file);
			SimpleDBPort port = new SimpleDBPort();
			port.Filename = file;
			DBCptLayers layers = new DBCptLayers(new DefaultApplication(ApplicationID.TaskMerlin, typeof(DBCptLayers).Assembly.GetName().Version),
				port, new SimpleMsgHandler(), new TMImagesHandler(), new DefaultFeatures());
			// The order matters: data, then globals, then the login. The login looks up actor 5 in
			// the actor layer that LoadData has just filled.
			layers.LoadData(true);
			layers.LoadGlobal();
			layers.LoadUserAndLogin(layers.Actor.FindCptByID(5));
			return layers;
		}

		static int ItemsNamed(DBCptLayers layers, string summary)
		{
			// OleDb binds "?" placeholders by position, not by the parameter's name. The unboxing
			// cast needs the provider to return the count as a 32-bit int.
			OleDbCommand command = new OleDbCommand("SELECT COUNT(*) FROM Item WHERE Summary = ?", layers.Database.Port.Connection);
			command.Parameters.Add(new OleDbParameter("Summary", summary));
			return (int)command.ExecuteScalar();
		}

		[Fact]
		public void ItemLayerCreatesModifiesAndDeletesItemsInTheDatabase()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tmdb");
			DBCptLayers layers = OpenTemplateCopy(file);
			try
			{
				ItemCptLayer items = layers.Item;
				Assert.Equal("Desktop", items.Root.Name);

				// The new item goes under the root with the default item type, so the database
				// gets one row with this summary.
				ItemCpt created = ItemAPI.Create(items, items.Root, items.DBLayers.Attributes.ItemType.DefaultCpt, "Write report");
				int id = created.ID;
				// Assert.Same checks that the layer hands back the very cpt that Create returned,
				// not a copy.
				Assert.Same(created, items.FindCptByID(id));
				Assert.Equal(1, ItemsNamed(layers, "Write report"));

				created.DBRow.Summary = "Write the report";
				// The edit is made on the row and only stored by Modify. The cpt it returns is the
				// one used from here on.
				ItemCpt modified = ItemAPI.Modify(created);
				Assert.Equal(1, ItemsNamed(layers, "Write the report"));

				ItemAPI.DeletePermanently(modified);
				Assert.Null(items.FindCptByID(id));
				Assert.Equal(0, ItemsNamed(layers, "Write the report"));
			}
			finally
			{
				// The layers are disposed before the delete because their open connection holds
				// the file.
				layers.Dispose();
				File.Delete(file);
			}
		}

		[Fact]
		public void CopiedItemKeepsTimesThatWereNeverSet()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tmdb");
			DBCptLayers layers = OpenTemplateCopy(file);
			try
			{
				ItemCptLayer items = layers.Item;
				ItemCpt original = ItemAPI.Create(items, items.Root, items.DBLayers.Attributes.ItemType.DefaultCpt, "No estimate");
				// A null here means no estimate was ever set. Modify stores that null in the
				// database.
				original.DBRow.TimeEstimated = null;
				original = ItemAPI.Modify(original);

				// The clip is taken from the stored original, and a second item is created from
				// it. It needs its own ID, the null estimate must survive the copy, and the
				// summary must now match two rows.
				ItemCpt copy = ItemAPI.Create(items, items.Root, ItemAPI.CreateClip(items, original));
				Assert.NotEqual(original.ID, copy.ID);
				Assert.Null(copy.DBRow.TimeEstimated);
				Assert.Equal(2, ItemsNamed(layers, "No estimate"));
			}
			finally
			{
				layers.Dispose();
				File.Delete(file);
			}
		}

		[Fact]
		public void ItemColumnOfAnyViewMapsToTheAskedView()
		{
			// The item field rows are seeded three times per column (self, parent +1000, owner +2000).
			ItemColumn owner = ItemColumns.OwnerItem(ItemColumn.ItemTypeName);
			// By the offsets in the comment above, the owner column is the base value plus 2000.
			// Parent mode maps it to the base plus 1000, and Self mode maps it back to the base.
			Assert.Equal(ItemColumns.Parent(ItemColumn.ItemTypeName), ItemColumns.ItemColumn(ItemColumnMode.Parent, owner));
			Assert.Equal(ItemColumn.ItemTypeName, ItemColumns.ItemColumn(ItemColumnMode.Self, owner));
			// Assert.Throws matches the exact type, so Name has to throw System.Exception itself
			// and not a subclass.
			Assert.Throws<System.Exception>(() => ItemColumns.Name((ItemColumn)500));
		}

		[Fact]
		public void TreeTokensSplitAtTopLevelCommasOnly()
		{
			// Attribute and filter views are stored as trees such as "+3(1,2),+5".
			string tree = "+3(1,2,-,4),+5,+2(8(+1),+2)";
			// GetToken stops at the first comma outside parentheses. The commas inside "(1,2,-,4)"
			// do not end the token.
			Assert.Equal("+3(1,2,-,4)", TreeParser.GetToken(tree));
			// StripToken returns everything after that top-level comma, nested parentheses
			// included.
			Assert.Equal("+5,+2(8(+1),+2)", TreeParser.StripToken(tree));
			// GetChildTokens drops the token's head and its outer parentheses, which leaves the
			// child list.
			Assert.Equal("1,2,-,4", TreeParser.GetChildTokens(TreeParser.GetToken(tree)));
			Assert.Equal("3", TreeParser.GetCategoryID("+3(1,2)", true));
		}

		[Fact]
		public void PeriodRecurrenceStepsByItsIntervalToTheDay()
		{
			// An item recurring every 2 weeks from Tuesday 6 Jan 2009 16:47 is next due on the 20th
			// (whole days for units of a day or more), then on 3 Feb.
			DBRecurrenceSettings recur = new DBRecurrenceSettings();
			// ClearAll resets the settings, so only the fields set below affect the calculation.
			recur.ClearAll();
			recur.Type = RecurrenceType.Period;
			recur.Interval = 2;
			recur.IntervalUnits = TimeUnit.Weeks;
			recur.StartDate = new DateTime(2009, 1, 6, 16, 47, 0);
			Drabetro.TaskMerlin.Cpts.Item.Recurrence.CalculateNextDate(recur, true, false, DateTime.MaxValue, -1);
			// Two weeks is 14 days, and the time of day is dropped from the result.
			Assert.Equal(new DateTime(2009, 1, 20), recur.NextDate);
			// The one-argument call steps on from the stored NextDate, so the result is another 14
			// days later.
			Drabetro.TaskMerlin.Cpts.Item.Recurrence.CalculateNextDate(recur);
			Assert.Equal(new DateTime(2009, 2, 3), recur.NextDate);
		}

		/// <summary>
		/// File > New Item stores the new item as created and modified by the login (Administrator, 5).
		/// </summary>
		[Fact]
		public void NewItemIsCreatedAndModifiedByTheLogin()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			// The handler is a snapshot taken with ToList, because accepting an editor closes it
			// and changes Application.OpenForms while it is being enumerated.
			EventHandler accept = delegate
			{
				foreach (Form editor in Application.OpenForms.Cast<Form>().Where(f => f is ItemEditor && f.Visible).ToList())
					editor.AcceptButton.PerformClick();
			};
			MainData data;
			object[] stamps;
			// The handler is added before the menu click, since the click only returns once the
			// modal editor has closed. It is removed right after, so later tests do not inherit
			// it.
			Application.Idle += accept;
			using (MainForm form = StartupTests.OpenMainWindow(dir, "New_tmdb.dat", out data))
			{
				form.miFileNewItem.PerformClick();
				Application.Idle -= accept;
				OleDbCommand command = new OleDbCommand("SELECT CreatedByID, ModifiedByID FROM Item WHERE Summary = '<new item>'", data.DBLayers.Database.Port.Connection);
				using (OleDbDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					// Both stamps are read while the form and its connection are still open.
					stamps = new object[] { reader.GetInt32(0), reader.GetInt32(1) };
				}
				form.Close();
			}
			data.UnloadData();
			Directory.Delete(dir, true);
			// The assertion comes after the cleanup, so a failure still leaves no files behind in
			// the temp folder.
			Assert.Equal(new object[] { 5, 5 }, stamps);
		}

		/// <summary>
		/// The grid's reminder menu updates the reminder counts at once: Now on two selected items,
		/// then Dismiss on one of them.
		/// </summary>
		[Fact]
		public void ReminderCountsFollowSetAndDismissAtOnce()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			MainData data;
			string set, dismissed;
			using (MainForm form = StartupTests.OpenMainWindow(dir, "New_tmdb.dat", out data))
			{
				ItemCpt inbox = data.DBLayers.Item.InvariantCpts.InboxCpt;
				ItemCpt call = ItemAPI.Create(data.DBLayers.Item, inbox, data.DBLayers.Attributes.ItemType.DefaultCpt, "Call Ann");
				ItemAPI.Create(data.DBLayers.Item, inbox, data.DBLayers.Attributes.ItemType.DefaultCpt, "Write report");
				// Attaching Inbox to the view fills the grid with the two new items, so Select All
				// picks both of them.
				data.DBLayers.ViewManager.AttachItemCpt(inbox);
				form.ItemGridControl.dgItems.DoSelectAll();
				form.ItemGridControl.tbiSetReminder.DropDownItems["miSnoozeNow"].PerformClick();
				set = form.ItemGridControl.miAllReminders.Text;
				((ItemCptDataGridEx)form.ItemGridControl.dgItems.Tag).SelectSingleCpt(call);
				form.ItemGridControl.tbiSetReminder.DropDownItems["miDismiss"].PerformClick();
				dismissed = form.ItemGridControl.miAllReminders.Text;
				form.Close();
			}
			data.UnloadData();
			Directory.Delete(dir, true);
			Assert.Equal(new[] { "All Reminders (2)", "All Reminders (1)" }, new[] { set, dismissed });
		}

		/// <summary>
		/// Day 31 of January and February, from 10 Jan 2009: 31 Jan is next; February's clamped 28th
		/// is not the date chosen, so it moves nothing a day on.
		/// </summary>
		[Fact]
		public void MonthDayRecurrenceTakesTheDayLaterInTheCurrentMonth()
		{
			DBRecurrenceSettings recur = new DBRecurrenceSettings();
			recur.ClearAll();
			recur.Type = RecurrenceType.MonthDays;
			recur.Periods = "1,2";
			recur.Dates = "31";
			recur.StartDate = new DateTime(2009, 1, 10);
			// The start falls before the 31st of the first listed month, so that day in the same
			// month is taken.
			Drabetro.TaskMerlin.Cpts.Item.Recurrence.CalculateNextDate(recur, true, false, DateTime.MaxValue, -1);
			Assert.Equal(new DateTime(2009, 1, 31), recur.NextDate);
		}
	}
}
