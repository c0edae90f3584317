/*
 * Two fixtures are covered here, and xUnit builds a new instance of each for every test, so no
 * state carries over between tests. ExplorerTests works on the layers of a template copy and
 * checks the search query, the calendar filter's period, the HTML report, date modifiers and
 * active calendar days. FiltersPaneTests opens the main window over a fresh folder and drives the
 * Filters pane, the folder tree, the view dialogs and the item grid. Modal dialogs are handled by
 * Application.Idle handlers that are added just before the click that opens them and removed after
 * it returns. The item grid's protected handlers are reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.App;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Cpts.Filter;
using Xunit;
using ItemAPI = Drabetro.TaskMerlin.API.Item;

namespace TaskMerlin.Tests
{
	/// <summary>
	/// The explorer's filters over the layers of a new database (a copy of the template), logged
	/// in as its Administrator.
	/// </summary>
	public class ExplorerTests : IDisposable
	{
		/// <summary>
		/// Every instance gets its own GUID-named file, so tests running in parallel never share a
		/// database.
		/// </summary>
		readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tmdb");
		readonly DBCptLayers layers;

		public ExplorerTests()
		{
			layers = EngineTests.OpenTemplateCopy(file);
		}

		public void Dispose()
		{
			layers.Dispose();
			File.Delete(file);
		}

		/// <summary>
		/// The search filter's All and Any flags are set as opposites. GetQuery turns the text into
		/// a row filter over the in-memory item table, and the view counts the matching rows,
		/// template items included.
		/// </summary>
		int Found(string text, bool all)
		{
			FilterCpt search = layers.Filter.InvariantCpts.SearchCpt;
			search.DBRow.Flags_SearchKindAll = all;
			search.DBRow.Flags_SearchKindAny = !all;
			DataView view = new DataView(layers.Item.DBTable.DSTable);
			view.RowFilter = Query.GetQuery(layers.Item.Field, text, true, false, false, search);
			return view.Count;
		}

		[Fact]
		public void FindTakesAllOrAnyWordsOfTheSummary()
		{
			foreach (string summary in new[] { "Write report", "Read the report", "Call Ann's 100% [team]" })
				ItemAPI.Create(layers.Item, layers.Item.Root, layers.Attributes.ItemType.DefaultCpt, summary);

			// For "report write", All needs both words, so only "Write report" matches. Any needs
			// either word, so "Read the report" matches as well, giving 2.
			Assert.Equal(1, Found("report write", true));
			Assert.Equal(2, Found("report write", false));
			// quotes and wild cards of the text are matched as they stand
			Assert.Equal(1, Found("Ann's 100% [team]", true));
		}

		[Fact]
		public void CalendarHistoryReadsThePeriodOfTheCalendarFilter()
		{
			DateTime start = new DateTime(2026, 12, 7), end = new DateTime(2026, 12, 14);
			// SetCalendarCpt stores the period in the calendar filter's template.
			// GetCalendarFilterDates has to read the same two dates back from it.
			layers.Filter.SetCalendarCpt(start, end, true, true, true);

			DateTime readStart, readEnd;
			Query.GetCalendarFilterDates(layers.Filter.InvariantCpts.CalendarCpt.DBRow.Template, out readStart, out readEnd);
			Assert.Equal(start, readStart);
			Assert.Equal(end, readEnd);
		}

		[Fact]
		public void HtmlReportListsTheFolderItemsInTheGridColumns()
		{
			ItemCpt folder = layers.Item.Root;
			ItemAPI.Create(layers.Item, folder, layers.Attributes.ItemType.DefaultCpt, "Write <report>");
			CptList items = new CptList();
			// DepthList fills the list from the folder down through its descendants, and the
			// report renders these cpts as its rows.
			folder.DepthList(items);
			ItemFieldCpt status = layers.Item.Field.FieldCpt(ItemColumn.Status);
			CptList fields = new CptList();
			fields.Add(status);
			PrintBrushes brushes = new PrintBrushes();
			// Each PrintBrushes member gets a plain black or white brush before rendering.
			brushes.BorderBrush = brushes.LineBrush = brushes.SummaryTextBrush = brushes.Text = Brushes.Black;
			brushes.SummaryBackBrush = brushes.AlternateBrush = brushes.HighlightBrush = brushes.GridColor = Brushes.White;

			HtmlReport report = new HtmlReport(layers.LoginCpt, folder, items, fields, new List<int> { 200, 90 }, brushes, false, 0);
			report.Render();

			// The angle brackets of the summary must come out HTML-encoded.
			Assert.Contains("Write &lt;report&gt;", report.Html);
			Assert.Contains(status.HeaderName, report.Html);
		}

		/// <summary>
		/// A date modifier with a minus sign and no digits goes one unit back: $TODAY-d is yesterday.
		/// </summary>
		[Fact]
		public void TodayMinusDayIsYesterday()
		{
			// Both filters are expanded against the same login, and the two resulting query
			// strings must be identical.
			Assert.Equal(Utils.ProcessDateFilter("DateDue < '$YESTERDAY'", layers.LoginCpt),
				Utils.ProcessDateFilter("DateDue < '$TODAY-d'", layers.LoginCpt));
		}

		/// <summary>
		/// A day whose only item has a start and no end is active in the month view, as the calendar
		/// filter lists that item.
		/// </summary>
		[Fact]
		public void DayOfAnItemWithOnlyAStartIsActive()
		{
			ItemCpt item = ItemAPI.Create(layers.Item, layers.Item.Root, layers.Attributes.ItemType.DefaultCpt, "Call Ann");
			item.DBRow.DateStart = new DateTime(2026, 3, 2, 9, 0, 0);
			// The start is stored with no end date. IsActiveCalendarDay then has to count the day
			// from the start alone.
			ItemAPI.Modify(item);
			Assert.True(layers.Filter.IsActiveCalendarDay(new DateTime(2026, 3, 2)));
		}
	}

	/// <summary>
	/// The main window's Filters pane and the list of all filters, and its item grid, on a new database.
	/// </summary>
	public class FiltersPaneTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		readonly MainData data;
		readonly MainForm form;

		public FiltersPaneTests()
		{
			Directory.CreateDirectory(dir);
			// OpenMainWindow also returns the loaded data through the out parameter. Dispose needs
			// it to unload the data after closing the form.
			form = StartupTests.OpenMainWindow(dir, "New_tmdb.dat", out data);
		}

		public void Dispose()
		{
			// The teardown order is close, dispose, unload, then delete. The folder can only be
			// deleted once nothing holds its database open.
			form.Close();
			form.Dispose();
			data.UnloadData();
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// TreeView.Nodes holds only the top-level nodes, so filters nested deeper are not seen
		/// here.
		/// </summary>
		IEnumerable<TreeNode> PaneNodes { get { return form.FilterViewControl.DesignerManager.Nodes.Cast<TreeNode>(); } }

		/// <summary>
		/// The filter is created through the layer, not the UI. The pane has to pick it up from the
		/// layer on its own.
		/// </summary>
		FilterCpt NewFilter(string name)
		{
			ClipFilter clip = data.DBLayers.Filter.CreateClip();
			clip.Name = name;
			return data.DBLayers.Filter.CreateComponent(data.DBLayers.Filter.Root, clip);
		}

		/// <summary>
		/// Clicks the Filters pane's New Filter button and saves the filter under the name.
		/// </summary>
		void MakeFilterInThePane(string name)
		{
			// Idle fires repeatedly while the dialog runs. The guard skips the times before the
			// editor is shown and after OK has set a DialogResult, so OK is clicked only once. The
			// first TextBox is taken as the name field.
			EventHandler fillIn = delegate
			{
				EditFilterForm edit = FilterEditor.ActiveEditForm;
				if (edit == null || !edit.Visible || edit.DialogResult != DialogResult.None) return;
				edit.Controls.OfType<TextBox>().First().Text = name;
				((Button)edit.AcceptButton).PerformClick();
			};
			Application.Idle += fillIn;
			form.FilterViewControl.NewFilterButton.PerformClick();
			Application.Idle -= fillIn;
		}

		[Fact]
		public void ListOfAllFiltersOpensWithTheUsersFilters()
		{
			NewFilter("Painting");
			List<string> listed = new List<string>();
			// The list is read and closed on the first idle once the form is visible. Closing it
			// is what lets ManageItemList return.
			EventHandler readList = delegate
			{
				ManageFilterListForm list = Application.OpenForms.OfType<ManageFilterListForm>().FirstOrDefault();
				if (list == null || !list.Visible) return;
				listed.AddRange(list.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(item => item.Text));
				list.Close();
			};
			Application.Idle += readList;
			// what "View list of all filters" calls on the view's tree
			((CptViewTreeView)form.FilterViewControl.DesignerManager.Tag).ManageItemList();
			Application.Idle -= readList;

			// the core filters (search, reminders, calendar) are not listed
			Assert.Equal(new[] { "Painting" }, listed);
		}

		[Fact]
		public void NewFilterShowsInTheFiltersPaneAtOnce()
		{
			FilterCpt filter = NewFilter("Painting");
			// The predicate matches by the node's Tag, so exactly one node must hold this filter
			// cpt.
			Assert.Single(PaneNodes, node => node.Tag == filter);
		}

		[Fact]
		public void FilterMadeInTheFiltersPaneShowsThereOnce()
		{
			MakeFilterInThePane("Painting");

			Assert.Single(PaneNodes, node => node.Text == "Painting");
		}

		[Fact]
		public void NewFilterStaysShownWhenTheFolderTreeGetsTheFocusBack()
		{
			// Inbox clicked in the folder tree, nothing selected in the Filters pane
			TreeView folders = form.FolderViewControl.FoldersTreeView;
			folders.Focus();
			((CptTreeView)folders.Tag).SetSelectedCpt(data.DBLayers.Item.InvariantCpts.InboxCpt);
			MakeFilterInThePane("Has the");
			// the main window's focus back on the folder tree, the pointer (on OK) over the grid
			Cursor.Position = form.ItemGridControl.PointToScreen(new Point(10, 10));
			folders.Focus();

			// When no filter view is active, this yields null, so the failure message shows that
			// state instead of a stale filter name.
			Assert.Equal("Has the", data.DBLayers.ViewManager.InFilterView ? data.DBLayers.ViewManager.FilterCpt.Name : null);
		}

		static IEnumerable<ToolStripItem> Entries(ToolStripItemCollection items)
		{
			// The menu tree is flattened depth-first, with each entry followed by all the entries
			// of its drop-down, at any depth.
			return items.Cast<ToolStripItem>().SelectMany(item => new[] { item }.Concat(item is ToolStripDropDownItem ? Entries(((ToolStripDropDownItem)item).DropDownItems) : new ToolStripItem[0]));
		}

		[Fact]
		public void ContextTypeDeletedFromTheListLeavesTheViewsShortcutMenuAndTree()
		{
			AttributeCptLayer contexts = data.DBLayers.Attributes.Context;
			// Single throws unless the template has exactly one context named Home.
			AttributeCpt home = contexts.Root.ChildList.Cast<AttributeCpt>().Single(cpt => cpt.Name == "Home");
			string[] shortcuts = null, nodes = null, added = null;
			EventHandler deleteHome = delegate
			{
				ManageAttributeViewForm view = Application.OpenForms.OfType<ManageAttributeViewForm>().FirstOrDefault(f => f.Visible);
				// Once shortcuts is set, the handler has already run, so later idle events do
				// nothing while the dialog closes.
				if (view == null || shortcuts != null) return;
				ViewDesigner designer = (ViewDesigner)view.Controls.Find("vdMain", true).Single();
				new AttributeComponentManager(view, data.DBLayers, contexts).Delete(home, false);
				// The designer's private field is read by reflection, because the shortcut menu is
				// reached only through it.
				ToolStripDropDownItem shortcut = (ToolStripDropDownItem)typeof(ViewDesigner).GetField("miNewShortcut", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(designer);
				// Only entries with a Tag are kept. The expected texts such as "&Office" keep
				// their ampersand.
				List<ToolStripItem> entries = Entries(shortcut.DropDownItems).Where(item => item.Tag != null).ToList();
				shortcuts = entries.Select(item => item.Text).ToArray();
				nodes = designer.TreeView.Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
				entries.Single(item => item.Text == "&Office").PerformClick();
				added = designer.TreeView.Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
				((Button)view.AcceptButton).PerformClick();
			};
			Application.Idle += deleteHome;
			new AttributeCptViewTreeView().ManageItemView(contexts);
			Application.Idle -= deleteHome;

			Assert.DoesNotContain("&Home", shortcuts);
			Assert.Contains("&Office", shortcuts);
			Assert.DoesNotContain("Home", nodes);
			// Clicking the Office shortcut must add exactly one more Office node to the tree.
			Assert.Equal(nodes.Count(text => text == "Office") + 1, added.Count(text => text == "Office"));
		}

		[Fact]
		public void FilterDeletedBesideTheShownOneLeavesItShownWithoutAWarning()
		{
			FilterCpt shown = NewFilter("Painting"), deleted = NewFilter("Plastering");
			form.FilterViewControl.DesignerManager.SelectedNode = PaneNodes.Single(node => node.Tag == shown);
			List<string> messages = new List<string>();
			CptStatusMessageEventHandler read = (sender, e) => messages.Add(e.Message);
			data.DBLayers.Item.CptStatusMessage += read;
			// Delete runs with the Painting node selected in the pane. No status message may reach
			// the item layer, and the shown filter must stay the same.
			new FilterEditor(form, data.DBLayers).Delete(deleted, false);
			data.DBLayers.Item.CptStatusMessage -= read;

			Assert.Empty(messages);
			Assert.Same(shown, data.DBLayers.ViewManager.FilterCpt);
		}

		void Grid(string method, object e)
		{
			// The protected DataGridEx method is looked up by name and invoked on the grid, with
			// the event arguments as its only argument.
			typeof(DataGridEx).GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form.ItemGridControl.dgItems, new[] { e });
		}

		ItemCpt InboxWith(params string[] summaries)
		{
			ItemCpt inbox = data.DBLayers.Item.InvariantCpts.InboxCpt;
			foreach (string summary in summaries)
				ItemAPI.Create(data.DBLayers.Item, inbox, data.DBLayers.Attributes.ItemType.DefaultCpt, summary);
			return inbox;
		}

		[Fact]
		public void ClickedRowIsCurrentAfterAClickIntoAnEmptyGrid()
		{
			ItemCpt inbox = InboxWith("Alpha", "Beta");
			// Archives is attached first, which leaves the grid empty when it takes the focus.
			// Inbox is attached only afterwards.
			data.DBLayers.ViewManager.AttachItemCpt(data.DBLayers.Item.InvariantCpts.ArchivesCpt);
			// a click into the empty grid gives it the focus
			form.ItemGridControl.dgItems.Focus();
			data.DBLayers.ViewManager.AttachItemCpt(inbox);

			// Cell (1, 1) lies in the second row, which holds "Beta" when the rows follow their
			// creation order. The click lands 3 pixels inside the cell's top-left corner.
			Rectangle cell = form.ItemGridControl.dgItems.GetCellBounds(1, 1);
			Grid("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.X + 3, cell.Y + 3, 0));
			Assert.Equal("Beta", ((ItemCptDataGridEx)form.ItemGridControl.dgItems.Tag).GetSelectedCpt().Name);
		}

		string EditorTitleAfter(Keys key)
		{
			data.DBLayers.ViewManager.AttachItemCpt(InboxWith("Alpha"));
			form.ItemGridControl.dgItems.SelectSingleRow(0);
			form.ItemGridControl.dgItems.Focus();
			string title = null;
			EventHandler read = delegate
			{
				Form editor = Application.OpenForms.OfType<ItemEditor>().FirstOrDefault(f => f.Visible);
				if (editor == null) return;
				title = editor.Text;
				editor.Close();
			};
			Application.Idle += read;
			// ProcessDialogKey does not return until the editor that the key opens has been closed
			// by the idle handler.
			Grid("ProcessDialogKey", key);
			Application.Idle -= read;
			return title;
		}

		[Fact]
		public void AltEnterOnARowOpensTheItemEditor()
		{
			Assert.Equal("Edit Item - Alpha", EditorTitleAfter(Keys.Alt | Keys.Return));
		}

		[Fact]
		public void EnterOnARowOpensTheItem()
		{
			Assert.Equal("Edit Item - Alpha", EditorTitleAfter(Keys.Return));
		}
	}
}
