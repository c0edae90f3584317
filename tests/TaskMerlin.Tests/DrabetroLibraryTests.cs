/*
 * Builds controls from the Drabetro libraries in code, without a form, and drives them through
 * their members. The tests cover a checkable ComboBoxMenu whose text and checked items follow each
 * other, image lookup and key search in ImageMenuItem, and pane selection in PropertyTree. They
 * also cover child rows in TreeGridView and the RCalendar renderer's colours under the Krypton
 * system palette. Only the calendar test changes global state, the Krypton palette mode, and it
 * sets it back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Drabetro.Dalvidex;
using Drabetro.Riverview;
using Xunit;

namespace TaskMerlin.Tests
{
	public class DrabetroLibraryTests
	{
		/// <summary>
		/// Sets up an item the way the combo's own items are set up: it copies CanCheck, sets the
		/// tag and routes Click to the combo's MenuItem_Click. A null tag makes an item a heading
		/// or group that is never checked.
		/// </summary>
		private static ImageMenuItem AddItem(ComboBoxMenu cbm, ToolStripItemCollection items, string text, object tag)
		{
			ImageMenuItem mi = new ImageMenuItem(text);
			mi.CanCheck = cbm.CanCheck;
			mi.Tag = tag;
			mi.Click += new EventHandler(cbm.MenuItem_Click);
			items.Add(mi);
			return mi;
		}

		[Fact]
		public void CheckComboTextListsTheCheckedItemsInMenuOrder()
		{
			ComboBoxMenu cbm = new ComboBoxMenu();
			cbm.CanCheck = true;
			ImageMenuItem a = AddItem(cbm, cbm.DropDownMenu.Items, "A", 1);
			ImageMenuItem group = AddItem(cbm, cbm.DropDownMenu.Items, "Group", null);
			AddItem(cbm, group.DropDownItems, "C", 3);

			// X matches no item and is dropped; A and C are checked, C from within the group's
			// submenu, and the text is rebuilt in menu order as "A, C".
			cbm.Text = "C, X, A";

			Assert.Equal("A, C", cbm.Text);
			Assert.Equal(2, cbm.SelectedItems.Count);
			Assert.True(a.Checked);
		}

		[Fact]
		public void ClickTogglesTheCheckOfTaggedItemsOnly()
		{
			ComboBoxMenu cbm = new ComboBoxMenu();
			cbm.CanCheck = true;
			ImageMenuItem a = AddItem(cbm, cbm.DropDownMenu.Items, "A", 1);
			ImageMenuItem heading = AddItem(cbm, cbm.DropDownMenu.Items, "Heading", null);

			// A click toggles A and updates the text; a click on the untagged heading neither
			// checks it nor changes the text; a second click on A unchecks it and leaves the text
			// empty.
			cbm.MenuItem_Click(a, EventArgs.Empty);
			Assert.Equal("A", cbm.Text);
			cbm.MenuItem_Click(heading, EventArgs.Empty);
			Assert.False(heading.Checked);
			Assert.Equal("A", cbm.Text);
			cbm.MenuItem_Click(a, EventArgs.Empty);
			Assert.False(a.Checked);
			Assert.Equal(string.Empty, cbm.Text);
		}

		[Fact]
		public void MenuItemsTakeTheirImageFromTheMenuList()
		{
			List<Image> images = new List<Image> { new Bitmap(16, 16), new Bitmap(16, 16) };
			ImageContextMenu menu = new ImageContextMenu(images);
			ImageMenuItem parent = new ImageMenuItem("Parent");
			ImageMenuItem child = new ImageMenuItem("Child");
			menu.Items.Add(parent);
			parent.DropDownItems.Add(child);

			// The index is looked up in the list of the ImageContextMenu even for a child one
			// submenu down; index 2 is past the two images, so the index is invalid and Image is
			// null.
			child.ImageIndex = 1;
			Assert.Same(images[1], child.Image);
			child.ImageIndex = 2;
			Assert.False(child.IsValidImageIndex);
			Assert.Null(child.Image);
		}

		[Fact]
		public void KeySearchFindsTheNextItemOfThatKey()
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			ImageMenuItem apple = new ImageMenuItem("&Apple");
			ImageMenuItem banana = new ImageMenuItem("Banana");
			ImageMenuItem berry = new ImageMenuItem("Berry");
			menu.Items.AddRange(new ToolStripItem[] { apple, banana, berry });
			MenuCharCommand cmd = MenuCharCommand.Execute;

			// The search starts after the calling item: from Banana, 'b' finds Berry, and with two
			// items starting with b the command is Select; from Berry, 'a' wraps round to Apple,
			// the only match, giving Execute; 'z' finds nothing and gives Ignore.
			Assert.Same(berry, banana.FindItemByKey('b', false, ref cmd, true));
			Assert.Equal(MenuCharCommand.Select, cmd);
			Assert.Same(apple, berry.FindItemByKey('a', false, ref cmd, true));
			Assert.Equal(MenuCharCommand.Execute, cmd);
			Assert.Null(apple.FindItemByKey('z', false, ref cmd, true));
			Assert.Equal(MenuCharCommand.Ignore, cmd);
		}

		[Fact]
		public void SelectingAPaneNodeShowsItsPaneUnlessCancelled()
		{
			PropertyTree tree = new PropertyTree();
			PropertyPane general = new PropertyPane();
			general.Text = "General";
			PropertyPane login = new PropertyPane();
			login.Text = "Login";
			tree.PaneNodes.Add(general);
			// Login goes under General, so the tree view holds one root node with Login as its
			// child.
			general.PaneNodes.Add(login, -1, 0, 1);

			Assert.Equal(1, tree.tvTree.Nodes.Count);
			Assert.Equal("Login", tree.tvTree.Nodes[0].Nodes[0].Text);

			// Selecting a node shows its pane by placing it among the tree's controls.
			tree.SelectedPaneNode = login.PaneNode;
			Assert.Same(login, tree.SelectedPaneNode.PropertyPane);
			Assert.True(tree.Controls.Contains(login));

			// A handler that cancels deactivation keeps Login selected when General is chosen.
			tree.PaneDeactivating += delegate(PropertyTree sender, PaneSelectionEventArgs e) { e.Cancel = true; };
			tree.SelectedPaneNode = general.PaneNode;
			Assert.Same(login, tree.SelectedPaneNode.PropertyPane);
		}

		[Fact]
		public void TreeGridChildRowsShowWhileTheNodeIsExpanded()
		{
			TreeGridView grid = new TreeGridView();
			// With the add row turned off, Rows.Count counts only node rows: 2 collapsed, 4 once
			// Dates is expanded with Due at index 2, and 2 again after collapsing, with Notes at
			// index 1.
			grid.AllowUserToAddRows = false;
			grid.Columns.Add(new TreeGridColumn());
			grid.Columns.Add(new DataGridViewTextBoxColumn());
			TreeGridNode category = grid.Nodes.Add("Dates");
			category.Nodes.Add("Start");
			category.Nodes.Add("Due");
			grid.Nodes.Add("Notes");

			Assert.Equal(2, grid.Rows.Count);
			category.Expand();
			Assert.Equal(4, grid.Rows.Count);
			Assert.Equal("Due", grid.Rows[2].Cells[0].Value);
			Assert.Same(category, ((TreeGridCell)grid.Rows[0].Cells[0]).OwningNode);
			category.Collapse();
			Assert.Equal(2, grid.Rows.Count);
			Assert.Equal("Notes", grid.Rows[1].Cells[0].Value);
		}

		[Fact]
		public void CalendarUnderTheSystemPaletteHasGreyHeaders()
		{
			KryptonManager manager = new KryptonManager();
			// The global palette mode affects every Krypton control, so the previous mode is saved
			// here and set back in finally.
			PaletteModeManager mode = manager.GlobalPaletteMode;
			try
			{
				manager.GlobalPaletteMode = PaletteModeManager.ProfessionalSystem;
				RCalendar calendar = new RCalendar();
				RCalendarProfessionalRenderer renderer = new RCalendarProfessionalRenderer(calendar);

				// Under ProfessionalSystem the header is light grey, even days a darker grey and
				// odd days white.
				Assert.Equal(Color.FromArgb(0xF0, 0xF0, 0xF0).ToArgb(), renderer.HeaderA.ToArgb());
				Assert.Equal(Color.FromArgb(0xE0, 0xE0, 0xE0).ToArgb(), renderer.ColorTable.DayBackgroundEven.ToArgb());
				Assert.Equal(Color.White, renderer.ColorTable.DayBackgroundOdd);
				calendar.Dispose();
			}
			finally
			{
				manager.GlobalPaletteMode = mode;
			}
		}
	}
}
