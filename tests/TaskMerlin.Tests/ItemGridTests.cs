/*
 * Each test opens the main window on a new copy of the blank template in its own temporary
 * directory, adds items through the item API and attaches a folder or filter through the view
 * manager. It then checks what the grid shows, which row is current, whether in-place editing
 * ended, or what the Item table holds. Keys and mouse clicks reach the grid and its editors
 * through protected Control methods called by reflection. Confirmation boxes are answered from an
 * Application.Idle handler while they are open. The OleDb types come from the assembly referenced
 * under the Program alias.
 */
extern alias Program;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.App;
using Xunit;
using Program::System.Data.OleDb;
using ItemAPI = Drabetro.TaskMerlin.API.Item;

namespace TaskMerlin.Tests
{
	/// <summary>
	/// The main window's item grid follows the folder or filter its view manager attaches.
	/// </summary>
	public class ItemGridTests : IDisposable
	{
		/// <summary>
		/// A new GUID per instance gives every test its own directory, so no two tests share a
		/// database file.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		readonly MainData data;
		readonly MainForm form;

		/// <summary>
		/// Read through data on each use; data is filled by the out argument in the constructor.
		/// </summary>
		DBCptLayers Layers { get { return data.DBLayers; } }

		public ItemGridTests()
		{
			Directory.CreateDirectory(dir);
			form = StartupTests.OpenMainWindow(dir, "New_tmdb.dat", out data);
		}

		public void Dispose()
		{
			form.Close();
			form.Dispose();
			data.UnloadData();
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// The rows come from the DataView the grid is bound to, in its own filter and sort order,
		/// so the list matches the order the grid shows.
		/// </summary>
		List<string> GridSummaries()
		{
			DataView view = (DataView)form.ItemGridControl.dgItems.DataSource;
			return view.Cast<DataRowView>().Select(row => (string)row["Summary"]).ToList();
		}

		/// <summary>
		/// The new item takes the default item type and goes directly under the given folder.
		/// </summary>
		ItemCpt Create(ItemCpt folder, string summary)
		{
			return ItemAPI.Create(Layers.Item, folder, Layers.Attributes.ItemType.DefaultCpt, summary);
		}

		[Fact]
		public void GridListsTheItemsOfTheFolderInView()
		{
			ItemCpt inbox = Layers.Item.InvariantCpts.InboxCpt;
			Create(inbox, "Write report");
			Create(Layers.Item.Root, "Call Ann");

			// The folder is attached after both items exist, so the grid must leave out "Call
			// Ann", which sits under the root.
			Layers.ViewManager.AttachItemCpt(inbox);
			Assert.Equal(new[] { "Write report" }, GridSummaries());
		}

		[Fact]
		public void GridListsTheMatchesOfTheFilterInItsSort()
		{
			Create(Layers.Item.Root, "Paint the shed");
			Create(Layers.Item.InvariantCpts.InboxCpt, "Buy paint");
			Create(Layers.Item.Root, "Call Ann");
			// The expected result needs both "Paint the shed" and "Buy paint" to match the LIKE
			// query, and "Call Ann" to match nothing. Sorting by Summary puts "Buy paint" before
			// "Paint the shed", wherever each item is filed.
			ClipFilter clip = Layers.Filter.CreateClip();
			clip.Name = "Painting";
			clip.Query = "Summary LIKE '%paint%'";
			clip.SortBy = "Summary";
			FilterCpt filter = Layers.Filter.CreateComponent(Layers.Filter.Root, clip);

			Layers.ViewManager.AttachFilterCpt(filter);
			Assert.Equal(new[] { "Buy paint", "Paint the shed" }, GridSummaries());
		}

		[Fact]
		public void NewFilterShowsInTheFilterMenuAtOnce()
		{
			ClipFilter clip = Layers.Filter.CreateClip();
			clip.Name = "Painting";
			FilterCpt filter = Layers.Filter.CreateComponent(Layers.Filter.Root, clip);

			// Nothing refreshes the menu after the filter is created. The Tag comparison is by
			// reference, so it must be this same FilterCpt.
			Assert.Contains(form.ItemGridControl.tbiFilter.DropDownItems.Cast<ToolStripItem>(), item => item.Tag == filter);
		}

		/// <summary>
		/// Calls a protected handler such as OnMouseDown or OnKeyDown on the grid by name, as if
		/// Windows had raised the event.
		/// </summary>
		void Grid(string method, EventArgs e)
		{
			typeof(DataGridEx).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.ItemGridControl.dgItems, new object[] { e });
		}

		[Fact]
		public void ClickedRowIsCurrentAfterAnItemIsMadeInAnEmptyView()
		{
			ItemCpt inbox = Layers.Item.InvariantCpts.InboxCpt;
			Create(inbox, "One");
			Create(inbox, "Two");
			Create(inbox, "Three");
			ItemCpt empty = Create(Layers.Item.Root, "Empty");
			// The empty folder is shown first, then gets its first item while in view, and only
			// then is the inbox shown again.
			Layers.ViewManager.AttachItemCpt(empty);
			Create(empty, "First");
			Layers.ViewManager.AttachItemCpt(inbox);

			// This is the third row's Summary cell. The click lands 3 pixels inside its top-left
			// corner, so it hits the cell and not a border.
			System.Drawing.Rectangle cell = form.ItemGridControl.dgItems.GetCellBounds(2, 1);
			Grid("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.X + 3, cell.Y + 3, 0));
			Assert.Equal(GridSummaries()[2], ((ItemCptDataGridEx)form.ItemGridControl.dgItems.Tag).GetSelectedCpt().Name);
		}

		[Fact]
		public void DeleteSendsTheSelectedItemsToTheBin()
		{
			ItemCpt inbox = Layers.Item.InvariantCpts.InboxCpt;
			ItemCpt[] items = { Create(inbox, "One"), Create(inbox, "Two") };
			Layers.ViewManager.AttachItemCpt(inbox);
			DeleteAllWithYes();

			// A first delete keeps the rows in the database: each is marked Deleted and moved
			// under the bin.
			Assert.All(items, item => Assert.True(item.DBRow.Deleted && item.Parent == Layers.Item.InvariantCpts.BinCpt));
		}

		void DeleteAllWithYes()
		{
			// Every row is selected before Delete, so one confirmation covers all the items in
			// view.
			form.ItemGridControl.dgItems.DoSelectAll();
			EventHandler yes = delegate
			{
				// Application.Idle still fires while a modal box runs its own message loop. Any
				// visible form with an accept button is treated as the confirmation and answered
				// Yes.
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.AcceptButton != null).ToList())
					box.AcceptButton.PerformClick();
			};
			Application.Idle += yes;
			Grid("OnKeyDown", new KeyEventArgs(Keys.Delete));
			// Removed right after the key, so later Idle events in the same test are not answered.
			Application.Idle -= yes;
		}

		[Fact]
		public void DeleteInTheBinDeletesLinkedItemsForGood()
		{
			ItemCpt inbox = Layers.Item.InvariantCpts.InboxCpt;
			ItemCpt timber = Create(inbox, "Buy timber"), layBase = Create(inbox, "Lay the base");
			// The link joins the two items before both go to the bin, so the final delete has to
			// remove linked items together.
			Drabetro.TaskMerlin.Cpts.Item.Link.LinkItem(layBase, timber);
			ItemAPI.DeleteToBin(timber);
			ItemAPI.DeleteToBin(layBase);
			Layers.ViewManager.AttachItemCpt(Layers.Item.InvariantCpts.BinCpt);
			DeleteAllWithYes();

			// Counted straight from the Item table, so the rows must be gone from the database,
			// not just hidden from the view.
			OleDbCommand command = new OleDbCommand("SELECT COUNT(*) FROM Item WHERE Summary IN ('Buy timber', 'Lay the base')", Layers.Database.Port.Connection);
			Assert.Equal(0, (int)command.ExecuteScalar());
		}

		/// <summary>In-place editing on, as Options sets it, with the grid showing the given columns.</summary>
		void InlineEditingWithColumns(string columns)
		{
			ActorCpt admin = Layers.LoginCpt;
			admin.Settings.InlineEditing = true;
			admin.WriteSettings();
			// The settings are written first. The columns are set between UnBind and Bind, so
			// binding again rebuilds the grid with them.
			Layers.UnBind(BindLevel.User);
			admin.Columns = columns;
			Layers.Bind();
		}

		/// <summary>
		/// F2 pressed in the grid's Progress spinner, and again in its Time Estimated spinner, ends
		/// in-place editing each time, so rows can be selected again.
		/// </summary>
		[Fact]
		public void F2InAGridSpinnerEndsInPlaceEditing()
		{
			InlineEditingWithColumns("3:365,13:60,27:60");
			Create(Layers.Item.InvariantCpts.InboxCpt, "One");
			Create(Layers.Item.InvariantCpts.InboxCpt, "Two");
			Layers.ViewManager.AttachItemCpt(Layers.Item.InvariantCpts.InboxCpt);
			DataGridEx grid = form.ItemGridControl.dgItems;
			List<bool> noSelect = new List<bool>();
			foreach (int column in new[] { 1, 2 })
			{
				((ItemCptDataGridEx)grid.Tag).Inline.BeginEdit();
				grid.CurrentCell = new DataGridCell(1, column);
				// The editor is either a plain up-down or the up-down inside a check-box editor.
				// Single with Visible demands exactly one shown editor.
				TextBox box = grid.Controls.OfType<UpDownBase>().Concat(grid.Controls.OfType<DGCheckBoxNumericUpDown>().Select(c => c.udNumericUpDown)).Single(c => c.Visible).Controls.OfType<TextBox>().Single();
				box.Focus();
				Message f2 = Message.Create(box.Handle, 0x100, (IntPtr)Keys.F2, IntPtr.Zero);
				// PreProcessMessage sends the key down through the same preprocessing the message
				// loop uses, so shortcuts handled above the box see F2 first.
				box.PreProcessMessage(ref f2);
				noSelect.Add(grid.NoSelect);
			}
			Assert.Equal(new[] { false, false }, noSelect);
		}

		/// <summary>
		/// Ctrl+A in the grid's Time Spent spinner is left to the spinner's text box, which selects
		/// its own text: no menu's shortcut (the notes box's Select All) takes it first.
		/// </summary>
		[Fact]
		public void CtrlAInAGridTimeSpinnerIsLeftToItsTextBox()
		{
			InlineEditingWithColumns("3:365,28:60");
			Create(Layers.Item.InvariantCpts.InboxCpt, "One");
			Layers.ViewManager.AttachItemCpt(Layers.Item.InvariantCpts.InboxCpt);
			DataGridEx grid = form.ItemGridControl.dgItems;
			((ItemCptDataGridEx)grid.Tag).Inline.BeginEdit();
			grid.CurrentCell = new DataGridCell(0, 1);
			DGCheckBoxNumericUpDown editor = grid.Controls.OfType<DGCheckBoxNumericUpDown>().Single(c => c.Visible);
			TextBox box = editor.udNumericUpDown.Controls.OfType<TextBox>().Single();
			box.Focus();
			Message ctrlA = Message.Create(box.Handle, 0x100, (IntPtr)Keys.A, IntPtr.Zero);
			// False means no command key handler claimed Ctrl+A, so the key goes on to the text
			// box.
			Assert.False((bool)typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { ctrlA, Keys.Control | Keys.A }));
		}

		/// <summary>
		/// F2 in the grid's Type cell ends in-place editing and leaves the folder tree alone; with the
		/// tree focused, F2 (its right-click menu's Edit In-Place) renames its folder.
		/// </summary>
		[Fact]
		public void F2RenamesAFolderOnlyFromTheFolderTree()
		{
			InlineEditingWithColumns("1:60,3:365");
			Create(Layers.Item.InvariantCpts.InboxCpt, "One");
			Create(Layers.Item.InvariantCpts.InboxCpt, "Two");
			Layers.ViewManager.AttachItemCpt(Layers.Item.InvariantCpts.InboxCpt);
			DataGridEx grid = form.ItemGridControl.dgItems;
			TreeView tree = form.FolderViewControl.FoldersTreeView;
			((ItemCptDataGridEx)grid.Tag).Inline.BeginEdit();
			grid.CurrentCell = new DataGridCell(1, 0);
			List<bool> editing = new List<bool>();
			foreach (Control control in new Control[] { grid.Controls.OfType<Drabetro.Riverview.ComboBoxMenu>().Single(c => c.Visible), tree })
			{
				control.Focus();
				// When the focused control is a child, such as the inner box of the combo editor,
				// F2 is sent to that child, as a keyboard would.
				Control focused = control.ContainsFocus && !control.Focused ? control.Controls.Cast<Control>().Single(c => c.Focused) : control;
				Message f2 = Message.Create(focused.Handle, 0x100, (IntPtr)Keys.F2, IntPtr.Zero);
				focused.PreProcessMessage(ref f2);
				// Two flags per control, so the expected list reads: grid editing ended and tree
				// not renaming, then grid still not editing and tree renaming.
				editing.AddRange(new[] { grid.NoSelect, tree.SelectedNode.IsEditing });
			}
			Assert.Equal(new[] { false, false, false, true }, editing);
		}

		/// <summary>
		/// The main window shrunk until the grid scrolls, the grid scrolled down with the mouse wheel,
		/// and the window enlarged again: with room for every row, the grid shows them from the first.
		/// </summary>
		[Fact]
		public void GridShowsItsRowsFromTheFirstWhenTheWindowGrows()
		{
			foreach (string summary in new[] { "One", "Two", "Three", "Four", "Five", "Six" })
				Create(Layers.Item.InvariantCpts.InboxCpt, summary);
			Layers.ViewManager.AttachItemCpt(Layers.Item.InvariantCpts.InboxCpt);
			// The first row's position is taken while the window is still tall enough to show
			// every row.
			System.Drawing.Rectangle first = form.ItemGridControl.dgItems.GetCellBounds(0, 1);
			form.Height = 380;
			// A wheel delta of -360 is three notches downward, at 120 per notch.
			Grid("OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, first.X, first.Y, -360));
			form.Height = 800;
			// Once the window has grown, the point where the first row was drawn must hit row 0
			// again.
			Assert.Equal(0, form.ItemGridControl.dgItems.HitTest(first.X + 3, first.Y + 3).Row);
		}
	}
}
