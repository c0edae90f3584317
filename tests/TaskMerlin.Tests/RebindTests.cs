/*
 * Drives a live main window, opened on a copy of the example template, through changes to settings
 * and edits, and checks that the grid, folder tree and focus reflect each change without a
 * restart. The constructor gives every test a fresh temporary folder and window through
 * StartupTests.OpenMainWindow. Dispose closes the window, unloads the data and deletes the folder.
 * Modal dialogs are answered by one-shot Application.Idle handlers. Each handler is attached
 * before the click that opens its dialog, waits until that dialog is open and visible, then
 * detaches itself, sets private controls by reflection and clicks OK.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.App;
using Xunit;

namespace TaskMerlin.Tests
{
	/// <summary>
	/// Settings changed in a session take effect at once: the layers rebind the login, and its
	/// panes load again from the new settings.
	/// </summary>
	public class RebindTests : IDisposable
	{
		/// <summary>
		/// A unique folder for each test instance, so runs do not share the copied database or the
		/// config and registration files written beside it.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		MainData data;
		MainForm form;

		public RebindTests()
		{
			Directory.CreateDirectory(dir);
			// The data comes back through the out parameter because Dispose must unload it once
			// the window is closed.
			form = StartupTests.OpenMainWindow(dir, "NewExample_tmdb.dat", out data);
		}

		public void Dispose()
		{
			// The window is closed before the data it shows is unloaded, and the folder goes last
			// because it holds the database file the data was loaded from.
			form.Close();
			form.Dispose();
			data.UnloadData();
			Directory.Delete(dir, true);
		}

		void TurnOnItemGridEditingInOptions()
		{
			// Set to null first so the anonymous method can refer to itself and remove itself from
			// Application.Idle.
			EventHandler check = null;
			check = delegate
			{
				OptionsForm options = Application.OpenForms.OfType<OptionsForm>().FirstOrDefault();
				// Idle fires many times, including before the dialog exists or while it is still
				// hidden, so returning early keeps the handler attached until the dialog is ready.
				if (options == null || !options.Visible) return;
				// Detaching before clicking OK stops the handler from acting again on later idle
				// passes.
				Application.Idle -= check;
				// The controls are private fields, so they are reached by field name; a renamed
				// field makes GetField return null and the test fails with a
				// NullReferenceException.
				BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
				((CheckBox)typeof(OptionsForm).GetField("chkItemGridEditing", flags).GetValue(options)).Checked = true;
				((Button)typeof(OptionsForm).GetField("btnOK", flags).GetValue(options)).PerformClick();
			};
			Application.Idle += check;
			form.miToolsOptions.PerformClick();
		}

		[Fact]
		public void ItemGridEditingTurnedOnInOptionsEditsACellRightAfterOK()
		{
			TurnOnItemGridEditingInOptions();

			// the summary cell of "Inbox", the second row of the Desktop, opens its text box
			DataGridEx grid = form.ItemGridControl.dgItems;
			// DataGridCell takes the row first and the column second; moving the current cell
			// shows a text box only while grid editing is on.
			grid.CurrentCell = new DataGridCell(1, 1);
			Assert.Contains(grid.Controls.Cast<Control>(), control => control is TextBox && control.Visible);
		}

		[Fact]
		public void ReturnInAGridSummaryThatMovesItsRowInTheSortLeavesTheRowTakingItsPlace()
		{
			TurnOnItemGridEditingInOptions();
			data.DBLayers.ViewManager.AttachItemCpt(data.DBLayers.Item.FindCptByID(7));
			DataGridEx grid = form.ItemGridControl.dgItems;
			DataView view = (DataView)grid.DataSource;
			// A descending sort puts "Lay the base" above "Buy timber", so the rename below must
			// carry that row from second place to first.
			view.Sort = "Summary DESC";

			// "Buy timber", the second row, becomes "Zinc roof" and moves to the top
			grid.CurrentCell = new DataGridCell(1, 1);
			// Single fails the test if no editor text box, or more than one, is showing.
			DGTextBox box = grid.Controls.OfType<DGTextBox>().Single(control => control.Visible);
			box.Text = "Zinc roof";
			// ProcessDialogKey is protected, so Return is sent by reflection, as if pressed inside
			// the cell editor, to commit the edit.
			typeof(DGTextBox).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { Keys.Return });
			// "Zinc roof" sorts above "Lay the base" (Z after L), so the row that was first must
			// now be second and still present.
			Assert.Equal(new[] { "Zinc roof", "Lay the base" }, view.Cast<DataRowView>().Select(row => (string)row["Summary"]));
		}

		[Fact]
		public void ShowNonFolderItemsShowsAndHidesThemInTheTreeAtOnce()
		{
			FolderViewControl folders = form.FolderViewControl;
			// Each click toggles the setting, and the tree must rebuild at once; the New Item
			// button is enabled only while items are shown.
			folders.ViewItemsButton.PerformClick();
			Assert.True(folders.NewItemSplitButton.Enabled);
			Assert.Equal(new[] { "Ideas for the summer" }, Nodes(folders.FoldersTreeView.Nodes[0].Nodes[0].Nodes));

			folders.ViewItemsButton.PerformClick();
			Assert.False(folders.NewItemSplitButton.Enabled);
			Assert.Empty(Nodes(folders.FoldersTreeView.Nodes[0].Nodes[0].Nodes));
		}

		[Fact]
		public void CustomizeColumnsOKLeavesTheFolderShownWithTheFocusOnIt()
		{
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
			// The private tree view selects folder 3 so the columns dialog opens for it, and the
			// asserts below expect this same object to stay attached after the reload.
			ItemCpt calendar = data.DBLayers.Item.FindCptByID(3);
			((ItemCptTreeView)typeof(FolderViewControl).GetField("CptTreeView", flags).GetValue(form.FolderViewControl)).SetSelectedCpt(calendar);
			EventHandler addItemColumn = null;
			addItemColumn = delegate
			{
				CustomizeColumnsForm columns = Application.OpenForms.OfType<CustomizeColumnsForm>().FirstOrDefault();
				if (columns == null || !columns.Visible) return;
				Application.Idle -= addItemColumn;
				ListBox available = (ListBox)typeof(CustomizeColumnsForm).GetField("lbAvailable", flags).GetValue(columns);
				// Items are matched on ToString, and Single fails if "#Item" is absent or listed
				// twice.
				available.SelectedItem = available.Items.Cast<object>().Single(item => item.ToString() == "#Item");
				((Button)typeof(CustomizeColumnsForm).GetField("btnAdd", flags).GetValue(columns)).PerformClick();
				((Button)typeof(CustomizeColumnsForm).GetField("btnOK", flags).GetValue(columns)).PerformClick();
			};
			Application.Idle += addItemColumn;
			form.miItemColumns.PerformClick();

			// the reload shows the folder with the new column, and the focus goes to the folder tree, not to
			// the Filters pane (whose first filter it then showed once the window was activated again)
			Assert.Same(calendar, data.DBLayers.ViewManager.ItemCpt);
			// The headers of the grid's first table style show whether the added column survived
			// the reload.
			Assert.Contains("#Item", form.ItemGridControl.dgItems.TableStyles[0].GridColumnStyles.Cast<DataGridColumnStyle>().Select(column => column.HeaderText));
			Assert.Equal("Calendar", form.FolderViewControl.FoldersTreeView.SelectedNode.Text);
			Assert.True(form.FolderViewControl.FoldersTreeView.Focused);
		}

		[Fact]
		public void AnItemEditedInTheEditorStaysTheSelectedRow()
		{
			data.DBLayers.ViewManager.AttachItemCpt(data.DBLayers.Item.FindCptByID(7));
			// The grid's Tag holds the wrapper whose selected item is checked at the end.
			ItemCptDataGridEx items = (ItemCptDataGridEx)form.ItemGridControl.dgItems.Tag;
			form.ItemGridControl.dgItems.SelectSingleRow(1);
			EventHandler changeProgress = null;
			changeProgress = delegate
			{
				ItemEditor editor = Application.OpenForms.OfType<ItemEditor>().FirstOrDefault(f => f.Visible);
				if (editor == null) return;
				Application.Idle -= changeProgress;
				BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
				((NumericUpDown)typeof(ItemEditor).GetField("udProgress", flags).GetValue(editor)).Value = 40;
				((Button)typeof(ItemEditor).GetField("btnOK", flags).GetValue(editor)).PerformClick();
			};
			Application.Idle += changeProgress;
			// Alt+Return through the protected ProcessDialogKey opens the editor for the selected
			// row, and the idle handler sets progress to 40 and saves.
			typeof(DataGridEx).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.ItemGridControl.dgItems, new object[] { Keys.Alt | Keys.Return });
			// Removing the handler again covers the case where no editor appeared, so it cannot
			// act on a later dialog; removing a handler that is already gone does nothing.
			Application.Idle -= changeProgress;

			// The null-conditional turns an empty selection into a failed comparison instead of an
			// exception.
			Assert.Equal("Lay the base", items.GetSelectedCpt()?.Name);
		}

		static string[] Nodes(TreeNodeCollection nodes)
		{
			return nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
		}
	}
}
