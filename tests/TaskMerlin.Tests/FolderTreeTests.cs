using System;
using System.IO;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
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
	}
}
