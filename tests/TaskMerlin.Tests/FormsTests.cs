/*
 * Runs the app's option, recurrence, repeat-date and attribute-list dialogs against a throwaway
 * database and checks what they store. Each test gets its own database copy from
 * EngineTests.OpenTemplateCopy, and Dispose disposes the layers and then deletes that copy. Tests
 * that need configuration files or the main window also use a private temp folder. Private
 * controls and methods are reached by reflection and driven as a user would. For modal dialogs, a
 * handler on Application.Idle clicks through each window while the modal loop runs, and is removed
 * straight after.
 */
extern alias Program;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.App;
using Program::System.Data.OleDb;
using Xunit;
using ItemAPI = Drabetro.TaskMerlin.API.Item;

namespace TaskMerlin.Tests
{
	public class FormsTests : IDisposable
	{
		/// <summary>
		/// A new GUID per test-class instance, and xUnit builds one instance per test, so no two
		/// tests share a database file.
		/// </summary>
		readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tmdb");
		readonly DBCptLayers layers;

		public FormsTests()
		{
			layers = EngineTests.OpenTemplateCopy(file);
		}

		public void Dispose()
		{
			layers.Dispose();
			File.Delete(file);
		}

		/// <summary>
		/// Job 53: the recurrence form shows the stored month days and months as names in its
		/// menus and writes them back as the same numbers, the two-digit months and the days
		/// counted from the month's end included.
		/// </summary>
		[Fact]
		public void RecurrenceFormKeepsMonthDaysAndMonths()
		{
			ItemCpt item = ItemAPI.Create(layers.Item, layers.Item.Root, layers.Attributes.ItemType.DefaultCpt, "Pay the rent");
			// The recurrence settings are changed on the item's row in memory and handed straight
			// to the form, without a save.
			DBRecurrenceSettings stored = item.DBRow.Data.Item.Recurrence;
			stored.Type = RecurrenceType.MonthDays;
			// Negative days count back from the month's end, so -1 is the last day and -3 the
			// third from last.
			stored.Dates = "15,-3,-1";
			// Months 10 and 12 are included because they have two digits.
			stored.Periods = "1,10,12";

			using (RecurrenceForm form = new RecurrenceForm(item))
			{
				BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
				// InitializeRecurrenceData is called directly, so the form is never shown; it
				// fills the menus from the settings.
				typeof(RecurrenceForm).GetMethod("InitializeRecurrenceData", flags).Invoke(form, new object[] { stored });
				// Type.EmptyTypes selects the parameterless GetRecurrenceData, which builds
				// settings back from the menus.
				DBRecurrenceSettings read = (DBRecurrenceSettings)typeof(RecurrenceForm).GetMethod("GetRecurrenceData", flags, null, Type.EmptyTypes, null).Invoke(form, null);

				Assert.Equal(RecurrenceType.MonthDays, read.Type);
				// Spaces are stripped so the check compares only the numbers and their order,
				// whatever spacing the form writes between them.
				Assert.Equal("15,-3,-1", read.Dates.Replace(" ", ""));
				Assert.Equal("1,10,12", read.Periods.Replace(" ", ""));
			}
		}

		/// <summary>
		/// Job 25: the options window opens on the login's pages, and OK writes what was changed
		/// back to the login's settings and the configuration file.
		/// </summary>
		[Fact]
		public void OptionsFormSavesOnOK()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			AppOptions options = new AppOptions();
			options.TMRegHandler.Initialize(Path.Combine(dir, "my.reg"));
			options.TMConfigHandler.Initialize(Path.Combine(dir, "my.cfg"));
			options.TMDBConfigHandler.Initialize(Path.Combine(dir, "my.tmdbcfg"));
			Warnings warnings = new Warnings();
			layers.MsgHandler = warnings;
			// The starting values are read so each box can be set to their opposite, which proves
			// a change was saved whatever the template holds.
			bool tray = options.TMConfig.ShowInStatusArea;
			bool previews = layers.LoginCpt.Settings.PrintButtonPreviews;

			using (OptionsForm form = new OptionsForm(options, layers, layers.LoginCpt, OptionContext.Login))
			{
				form.OptionsSaved += delegate { };
				form.Show();
				BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
				((System.Windows.Forms.CheckBox)typeof(OptionsForm).GetField("chkTray", flags).GetValue(form)).Checked = !tray;
				((System.Windows.Forms.CheckBox)typeof(OptionsForm).GetField("chkPrintButtonPreviews", flags).GetValue(form)).Checked = !previews;
				((System.Windows.Forms.Button)typeof(OptionsForm).GetField("btnOK", flags).GetValue(form)).PerformClick();
			}

			Assert.Equal("", warnings.Text);
			// A fresh AppOptions reads the configuration file back, so the check sees what reached
			// disk and not the form's in-memory options.
			AppOptions read = new AppOptions();
			read.TMConfigHandler.Initialize(Path.Combine(dir, "my.cfg"));
			read.TMConfigHandler.Read();
			Assert.Equal(!tray, read.TMConfig.ShowInStatusArea);
			// The login's settings are reread before the check, so the value compared is the
			// stored one.
			layers.LoginCpt.RefreshActorSettings();
			Assert.Equal(!previews, layers.LoginCpt.Settings.PrintButtonPreviews);
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// A number typed into an Options box that holds 0 is what OK stores, and one
		/// typed above a box's maximum (100) is stored as the maximum.
		/// </summary>
		[Fact]
		public void OptionsFormKeepsNumbersTypedIntoItsBoxes()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			AppOptions options = new AppOptions();
			options.TMConfigHandler.Initialize(Path.Combine(dir, "my.cfg"));
			layers.MsgHandler = new Warnings();

			using (OptionsForm form = new OptionsForm(options, layers, layers.LoginCpt, OptionContext.Login))
			{
				form.OptionsSaved += delegate { };
				form.Show();
				BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
				Func<string, System.Windows.Forms.NumericUpDown> box = name => (System.Windows.Forms.NumericUpDown)typeof(OptionsForm).GetField(name, flags).GetValue(form);
				// Precondition: the time box starts at 0, the case where a typed number has to
				// replace the 0.
				Assert.Equal(0, box("udTimeDecimalPlaces").Value);
				// The text of the up-down's inner TextBox is set, as typing does, rather than
				// Value; OK must commit the typed text itself.
				box("udTimeDecimalPlaces").Controls.OfType<System.Windows.Forms.TextBox>().Single().Text = "3";
				box("udValueDecimalPlaces").Controls.OfType<System.Windows.Forms.TextBox>().Single().Text = "150";
				((System.Windows.Forms.Button)typeof(OptionsForm).GetField("btnOK", flags).GetValue(form)).PerformClick();
			}

			Assert.Equal(3, layers.DBSettings.Fields.TimeDecimalPlaces);
			Assert.Equal(100, layers.DBSettings.Fields.ValueDecimalPlaces);
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// With a German culture, Defaults on the Fonts and Colors page and OK store the content font
		/// size 8.5.
		/// </summary>
		[Fact]
		public void OptionsFormFontDefaultsKeepTheSizeInACommaCulture()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			AppOptions options = new AppOptions();
			options.TMConfigHandler.Initialize(Path.Combine(dir, "my.cfg"));
			layers.MsgHandler = new Warnings();
			// The current culture is saved and restored in finally, so later tests on this thread
			// run in their old culture even if the form throws.
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// German writes 8.5 as "8,5", so a size that went through text in this culture could
			// come back wrong.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				using (OptionsForm form = new OptionsForm(options, layers, layers.LoginCpt, OptionContext.Login))
				{
					form.OptionsSaved += delegate { };
					form.Show();
					BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
					((System.Windows.Forms.Button)typeof(OptionsForm).GetField("btnFontDefaults", flags).GetValue(form)).PerformClick();
					((System.Windows.Forms.Button)typeof(OptionsForm).GetField("btnOK", flags).GetValue(form)).PerformClick();
				}
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}

			layers.LoginCpt.RefreshActorSettings();
			Assert.Equal(8.5f, layers.LoginCpt.Settings.ContentFontAndColor.FontSize);
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Item > Repeat Dates, Weekly, OK saves the item with its weekly repeat in its row's Data.
		/// </summary>
		[Fact]
		public void RepeatDatesOKSavesTheRepeatToTheDatabase()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			MainData data;
			object stored;
			// Runs on Application.Idle while the Repeat Dates dialog is modal. It chooses index 1
			// in the start-date box (Weekly) and clicks OK; ToList copies the form list, because
			// OK closes the dialog and changes OpenForms.
			EventHandler weeklyOK = delegate
			{
				foreach (RepeatDateForm dialog in System.Windows.Forms.Application.OpenForms.OfType<RepeatDateForm>().Where(f => f.Visible).ToList())
				{
					BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
					((System.Windows.Forms.ComboBox)typeof(RepeatDateForm).GetField("cbDateStart", flags).GetValue(dialog)).SelectedIndex = 1;
					((System.Windows.Forms.Button)typeof(RepeatDateForm).GetField("btnOK", flags).GetValue(dialog)).PerformClick();
				}
			};
			using (MainForm form = StartupTests.OpenMainWindow(dir, "New_tmdb.dat", out data))
			{
				ItemCpt item = ItemAPI.Create(data.DBLayers.Item, data.DBLayers.Item.Root, data.DBLayers.Attributes.ItemType.DefaultCpt, "Water the plants");
				item.DBRow.DateStart = new DateTime(2026, 12, 14);
				// The item is saved and attached to the view manager before the menu is clicked,
				// so Repeat Dates has an item to act on.
				data.DBLayers.ViewManager.AttachItemCpt(ItemAPI.Modify(item));
				// The handler is attached only for the duration of the click; the modal dialog's
				// loop raises Idle, and removing the handler afterwards keeps it from acting on
				// later windows.
				System.Windows.Forms.Application.Idle += weeklyOK;
				form.miItemRepeatDates.PerformClick();
				System.Windows.Forms.Application.Idle -= weeklyOK;
				// The raw Data column is read on the open connection before the window closes, so
				// the check covers what was written to the database.
				OleDbCommand command = new OleDbCommand("SELECT Data FROM Item WHERE ItemID = ?", data.DBLayers.Database.Port.Connection);
				command.Parameters.Add(new OleDbParameter("ItemID", item.ID));
				stored = command.ExecuteScalar();
				form.Close();
			}
			// The data is unloaded before the folder is deleted.
			data.UnloadData();
			Directory.Delete(dir, true);
			// The stored XML is parsed back and its repeat settings are checked; the start date is
			// expected to equal the item's DateStart.
			XmlItemSettings read = new XmlItemSettings();
			read.Read((string)stored);
			DBRepeatSettings repeat = new DBRepeatSettings(read.ItemSettings.Repeat);
			Assert.Equal(RepeatType.Simple, repeat.Type);
			Assert.Equal(TimeUnit.Weeks, repeat.IntervalUnits);
			Assert.Equal(new DateTime(2026, 12, 14), repeat.StartDate);
		}

		/// <summary>
		/// Item > Repeat Dates with Options "Esc key cancels" off: Escape leaves the dialog open.
		/// </summary>
		[Fact]
		public void RepeatDatesEscapeKeepsTheDialogWhenEscDoesNotCancel()
		{
			ItemCpt item = ItemAPI.Create(layers.Item, layers.Item.Root, layers.Attributes.ItemType.DefaultCpt, "Water the plants");
			item.DBRow.DateStart = new DateTime(2026, 12, 14);
			// Esc-to-cancel is turned off on the login's settings before the dialog is built.
			layers.LoginCpt.Settings.EscToCancel = false;
			using (RepeatDateForm form = new RepeatDateForm(layers, item))
			{
				form.Show();
				System.Windows.Forms.Control box = (System.Windows.Forms.Control)typeof(RepeatDateForm).GetField("cbDateStart", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				// An Escape key message is sent to the focused combo box as the message loop
				// would: if preprocessing does not consume it, WndProc gets it.
				System.Windows.Forms.Message m = System.Windows.Forms.Message.Create(box.Handle, 0x100, (IntPtr)System.Windows.Forms.Keys.Escape, IntPtr.Zero);
				if (box.PreProcessControlMessage(ref m) != System.Windows.Forms.PreProcessControlState.MessageProcessed)
					typeof(System.Windows.Forms.Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { m });
				// The dialog must still be visible and have no result, so Escape neither closed
				// nor cancelled it.
				Assert.True(form.Visible);
				Assert.Equal(System.Windows.Forms.DialogResult.None, form.DialogResult);
			}
		}

		/// <summary>
		/// A context type an item uses, deleted from the context type view's list (Yes to
		/// the question), leaves the database and the view's tree, and the item takes the default.
		/// </summary>
		[Fact]
		public void ContextTypeAnItemUsesIsDeletedFromTheViewsList()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			MainData data;
			string[] nodes = null;
			bool listed = false, clicked = false, deleted = false;
			// Called on every Idle and acts on the topmost visible form, the last one in
			// OpenForms. The flags make each step happen once: the view opens the list, the list
			// deletes Home and then closes, and the view records its tree and closes. Any other
			// dialog, such as the delete question, is accepted with its accept button, or closed
			// if it has none.
			EventHandler deleteHome = delegate
			{
				System.Windows.Forms.Form top = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Last(f => f.Visible);
				if (top is ManageAttributeListForm && !clicked)
				{
					clicked = true;
					top.Controls.OfType<System.Windows.Forms.ListView>().Single().Items.Cast<System.Windows.Forms.ListViewItem>().Single(i => i.Text == "Home").Selected = true;
					top.Controls.OfType<System.Windows.Forms.Button>().Single(b => b.Text == "&Delete").PerformClick();
					deleted = true;
				}
				else if (top is ManageAttributeListForm)
				{
					if (deleted) top.Close();
				}
				else if (top is ManageAttributeViewForm)
				{
					if (listed) return;
					listed = true;
					// The list link is invoked on the view form; the node texts are read after the
					// call returns, so they show the tree after the list window's changes.
					typeof(ManageAttributeViewForm).GetMethod("lnkList_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(top, new object[] { null, null });
					nodes = ((ViewDesigner)top.Controls.Find("vdMain", true).Single()).TreeView.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(node => node.Text).ToArray();
					top.Close();
				}
				else if (top.AcceptButton != null) ((System.Windows.Forms.Button)top.AcceptButton).PerformClick();
				else if (!(top is MainForm)) top.Close();
			};
			using (MainForm form = StartupTests.OpenMainWindow(dir, "New_tmdb.dat", out data))
			{
				AttributeCptLayer contexts = data.DBLayers.Attributes.Context;
				ItemCpt item = ItemAPI.Create(data.DBLayers.Item, data.DBLayers.Item.Root, data.DBLayers.Attributes.ItemType.DefaultCpt, "Lay the base");
				// The item is given the Home context so that deleting Home has an item to
				// reassign.
				item.DBRow.ContextID = contexts.Root.ChildList.Cast<AttributeCpt>().Single(cpt => cpt.Name == "Home").ID;
				ItemAPI.Modify(item);
				int id = item.ID;
				System.Windows.Forms.Application.Idle += deleteHome;
				new AttributeCptViewTreeView().ManageItemView(contexts);
				System.Windows.Forms.Application.Idle -= deleteHome;

				Assert.DoesNotContain("Home", data.DBLayers.Attributes.Context.Root.ChildList.Cast<AttributeCpt>().Select(cpt => cpt.Name));
				// The item that used Home must now hold the context layer's default.
				Assert.Equal(data.DBLayers.Attributes.Context.DefaultCpt.ID, data.DBLayers.Item.FindCptByID(id).DBRow.ContextID);
				Assert.DoesNotContain("Home", nodes);
				Assert.Contains("Office", nodes);
				form.Close();
			}
			data.UnloadData();
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Manage Filters opens on the view's only filter, selected; the list of all
		/// filters deletes it, the view's tree is empty and gets the focus back, and New > Separator
		/// adds a separator.
		/// </summary>
		[Fact]
		public void SeparatorIsAddedAfterTheViewsSelectedFilterWasDeleted()
		{
			ClipFilter clip = layers.Filter.CreateClip();
			clip.Name = "Has the";
			FilterCpt filter = layers.Filter.CreateComponent(layers.Filter.Root, clip);

			using (ManageFilterViewForm view = new ManageFilterViewForm(new FilterCptViewTreeView(), layers, layers.Filter, filter, 0))
			{
				view.Show();
				ViewDesigner designer = (ViewDesigner)view.Controls.Find("vdMain", true).Single();
				((System.Windows.Forms.Control)view.AcceptButton).Focus();
				new FilterEditor(view, layers).Delete(filter, false);
				// The tree gets the focus back, as the summary describes, before New > Separator
				// is clicked.
				designer.TreeView.Focus();
				((System.Windows.Forms.ToolStripItem)typeof(ViewDesigner).GetField("miNewSeparator", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(designer)).PerformClick();

				// With the filter gone, the tree must hold exactly one node, with image index 3,
				// the index this test expects for the new separator.
				Assert.Equal(new[] { 3 }, designer.TreeView.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(node => node.ImageIndex));
			}
		}

		/// <summary>
		/// Collects warnings as text instead of showing them.
		/// </summary>
		class Warnings : SimpleMsgHandler
		{
			internal string Text = "";

			public override void Warning(string msg, string msg2, Exception ex)
			{
				// Each warning adds one line with both messages and the exception.
				Text += msg + ": " + msg2 + " " + ex + "\n";
			}
		}
	}
}
