using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Cpts.Filter;
using Xunit;
using ItemAPI = Drabetro.TaskMerlin.API.Item;

namespace TaskMerlin.Tests
{
	/// <summary>
	/// The folders tree over the item layer of a new database (a copy of the template).
	/// </summary>
	public class FolderTreeTests : IDisposable
	{
		readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tmdb");
		readonly DBCptLayers layers;

		public FolderTreeTests()
		{
			layers = EngineTests.OpenTemplateCopy(file);
		}

		public void Dispose()
		{
			layers.Dispose();
			File.Delete(file);
		}

		[Fact]
		public void ChildItemMovedToAnotherFolderLeavesOneNodeUnderItsNewParent()
		{
			ItemCptLayer items = layers.Item;
			ItemCpt folder = ItemAPI.Create(items, items.InvariantCpts.InboxCpt, layers.Attributes.ItemType.DefaultCpt, "Plans");
			folder.DBRow.Folder = true;
			ItemAPI.Modify(folder);
			using (TreeView treeView = new TreeView())
			using (ItemCptTreeView tree = new ItemCptTreeView(treeView))
			{
				tree.Initialize(items);
				ItemAPI.Move(folder, items.InvariantCpts.BinCpt);

				Assert.Same(tree.TreeNode(items.InvariantCpts.BinCpt), tree.TreeNode(folder).Parent);
				Assert.Empty(tree.TreeNode(items.InvariantCpts.InboxCpt).Nodes);
				tree.Terminate();
			}
		}

		/// <summary>
		/// With completed items kept out of the tree, a folder marked Completed leaves it; opened
		/// again, it comes back with its subfolder.
		/// </summary>
		[Fact]
		public void CompletedFolderReopenedComesBackWithItsSubfolder()
		{
			ItemCptLayer items = layers.Item;
			layers.LoginCpt.Settings.ShowCheckedItemsInFolderView = false;
			ItemCpt plans = ItemAPI.Create(items, items.InvariantCpts.InboxCpt, layers.Attributes.ItemType.DefaultCpt, "Plans");
			ItemCpt spring = ItemAPI.Create(items, plans, layers.Attributes.ItemType.DefaultCpt, "Spring");
			spring.DBRow.Folder = true;
			ItemAPI.Modify(spring);
			int open = plans.DBRow.StatusID;
			using (TreeView treeView = new TreeView())
			using (ItemCptTreeView tree = new ItemCptTreeView(treeView))
			{
				tree.Initialize(items);
				plans.DBRow.StatusID = 200003; // Completed
				ItemAPI.Modify(plans);
				plans.DBRow.StatusID = open;
				ItemAPI.Modify(plans);

				Assert.Equal(new[] { "Spring" }, tree.TreeNode(plans).Nodes.Cast<TreeNode>().Select(node => node.Text));
				tree.Terminate();
			}
		}

		[Fact]
		public void FilterSelectedAtAStartWithTheFoldersPaneHiddenIsShownWhenClicked()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			MainData data;
			MainForm form = StartupTests.OpenMainWindow(dir, "New_tmdb.dat", out data);
			ClipFilter clip = data.DBLayers.Filter.CreateClip();
			clip.Name = "Has the";
			data.DBLayers.Filter.CreateComponent(data.DBLayers.Filter.Root, clip);
			((CptTreeView)form.FolderViewControl.FoldersTreeView.Tag).SetSelectedCpt(data.DBLayers.Item.InvariantCpts.InboxCpt);
			form.miViewFoldersPane.PerformClick();
			MainApp app = form.Handler.App;
			form.Close();
			form.Dispose();
			// the next start: the Filters pane's first filter is selected, the saved folder shown
			form = new MainForm(app, data.DBLayers);
			form.Show();
			TreeView filters = form.FilterViewControl.DesignerManager;
			Rectangle bounds = filters.Nodes[0].Bounds;
			// a click on it: the pointer over it as the tree takes the focus
			Cursor.Position = filters.PointToScreen(new Point(bounds.X + 2, bounds.Y + bounds.Height / 2));
			filters.Focus();
			Assert.Equal("Has the", data.DBLayers.ViewManager.InFilterView ? data.DBLayers.ViewManager.FilterCpt.Name : null);
			form.Close();
			form.Dispose();
			data.UnloadData();
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Plans dragged from Inbox and dropped on the empty space under the tree's nodes stays in
		/// Inbox, shows no error and is selected again.
		/// </summary>
		[Fact]
		public void FolderDroppedOnEmptySpaceStaysAndIsSelectedAgain()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			MainData data;
			MainForm form = StartupTests.OpenMainWindow(dir, "New_tmdb.dat", out data);
			ItemCptLayer items = data.DBLayers.Item;
			ItemCpt folder = ItemAPI.Create(items, items.InvariantCpts.InboxCpt, data.DBLayers.Attributes.ItemType.DefaultCpt, "Plans");
			folder.DBRow.Folder = true;
			ItemAPI.Modify(folder);
			TreeView treeView = form.FolderViewControl.FoldersTreeView;
			CptTreeView tree = (CptTreeView)treeView.Tag;
			tree.SetSelectedCpt(folder);
			string shown = null;
			EventHandler close = delegate
			{
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == "Cannot move item");
				if (box == null) return;
				shown = box.Text;
				box.Close();
			};
			// the drag as the tree raises it: entering, moving over the empty space, dropping there
			Point empty = treeView.PointToScreen(new Point(5, treeView.ClientSize.Height - 3));
			DragEventArgs drag = new DragEventArgs(new DataObject("System.Windows.Forms.TreeNode", tree.TreeNode(folder)), 0, empty.X, empty.Y, DragDropEffects.Move, DragDropEffects.None);
			Application.Idle += close;
			foreach (string raise in new[] { "OnDragEnter", "OnDragOver", "OnDragDrop" })
				typeof(System.Windows.Forms.Control).GetMethod(raise, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(treeView, new object[] { drag });
			Application.Idle -= close;
			object[] expected = { null, folder, items.InvariantCpts.InboxCpt }, after = { shown, tree.GetSelectedCpt(), folder.Parent };
			form.Close();
			form.Dispose();
			data.UnloadData();
			Directory.Delete(dir, true);
			Assert.Equal(expected, after);
		}

		/// <summary>
		/// In the tree's Edit In-Place mode, New Folder on Inbox opens Inbox with the type Folder
		/// shown; Cancel stores nothing.
		/// </summary>
		[Fact]
		public void NewFolderInEditInPlaceModeCancelledLeavesTheFoldersType()
		{
			Form editor = NewFolderInEditInPlaceMode(false, "Folder");
			Assert.True(editor.Controls.OfType<ComboBox>().First().Enabled);
			Assert.True(editor.Controls.OfType<CheckBox>().Single().Enabled);
		}

		/// <summary>
		/// In Edit In-Place mode, New Folder on Archives shows its own type and Folder box locked;
		/// OK keeps its type, so the next start still finds Archives by it, its Folder flag, though the
		/// box was unticked, and its unchanged notes.
		/// </summary>
		[Fact]
		public void NewFolderOnArchivesKeepsItsSystemType()
		{
			Form editor = NewFolderInEditInPlaceMode(true, "Archives");
			Assert.False(editor.Controls.OfType<ComboBox>().First().Enabled);
			Assert.False(editor.Controls.OfType<CheckBox>().Single().Enabled);
		}

		/// <summary>
		/// Selects Inbox or Archives, New Folder in Edit In-Place mode, unticks the Folder box, then
		/// Cancel or OK: the editor shows the given type, and the folder's own type, Folder flag and
		/// notes are kept.
		/// </summary>
		static Form NewFolderInEditInPlaceMode(bool archives, string shownType)
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			MainData data;
			MainForm form = StartupTests.OpenMainWindow(dir, "New_tmdb.dat", out data);
			ItemInvariantCpts invariants = data.DBLayers.Item.InvariantCpts;
			ItemCpt folder = archives ? invariants.ArchivesCpt : invariants.InboxCpt;
			int type = folder.DBRow.ItemTypeID;
			string content = folder.DBRow.Content;
			((CptTreeView)form.FolderViewControl.FoldersTreeView.Tag).SetSelectedCpt(folder);
			form.FolderViewControl.EditInplaceButton.PerformClick();
			Form editor = null;
			string shownText = null;
			EventHandler close = delegate
			{
				Form open = Application.OpenForms.OfType<ItemEditor>().FirstOrDefault(f => f.Visible);
				if (open == null) return;
				editor = open;
				shownText = editor.Controls.OfType<ComboBox>().First().Text;
				editor.Controls.OfType<CheckBox>().Single().Checked = false;
				(archives ? editor.AcceptButton : editor.CancelButton).PerformClick();
			};
			Application.Idle += close;
			form.FolderViewControl.NewFolderButton.PerformClick();
			Application.Idle -= close;
			Assert.Equal(shownType, shownText);
			Assert.Equal(type, folder.DBRow.ItemTypeID);
			Assert.Equal(content, folder.DBRow.Content);
			Assert.True(folder.DBRow.Folder);
			form.Close();
			form.Dispose();
			data.UnloadData();
			Directory.Delete(dir, true);
			return editor;
		}
	}
}
