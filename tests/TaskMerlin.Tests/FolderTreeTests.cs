using System;
using System.Drawing;
using System.IO;
using System.Linq;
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
