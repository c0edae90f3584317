/*
 * Specialises the database tree view for item components, with typed accessors that cast the base
 * results to ItemCpt. Node colours follow each item's summary cell and the logged-in actor's
 * settings, and node icons are refreshed when an item type row changes. The same settings supply
 * the folder font and colours, the expanded folders, and whether all items are shown. Layer casts
 * the base field, so it must hold an ItemCptLayer.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.TaskMerlin.API;
using Drabetro.TaskMerlin.DB;
using static Drabetro.TaskMerlin.DB.DSDatabase;

namespace Drabetro.TaskMerlin
{
	public class ItemCptTreeView : DBCptTreeView
	{

		public ItemCptTreeViewInplace Inline;

		private ActorCpt ActorCpt { get { return Layer.DBLayers.LoginCpt; } }

		Color DefaultForeColor = Color.Black;
		Color DefaultBackColor = Color.White;

		public ItemCptTreeView(TreeView treeView) : base(treeView)
		{
			Inline = new ItemCptTreeViewInplace(this);
		}
		public override void Initialize(CptLayer layer)
		{
			base.Initialize(layer);
			SetViewSettings();
		}
		public override void Terminate()
		{
			base.Terminate();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Inline.Dispose();
				Inline = null;
			}

			base.Dispose(disposing);
		}
		public new ItemCptLayer Layer { get { return (ItemCptLayer)_Layer; } }

		public new ItemCpt Cpt(TreeNode node)
		{
			return (ItemCpt)base.Cpt(node);
		}
		public ItemCpt GetSelectedCpt()
		{
			return (ItemCpt)base.GetSelectedCpt();
		}
		public void SetSelectedCpt(ItemCpt cpt)
		{
			base.SetSelectedCpt(cpt);
		}
		public ItemCpt GetCptAtCursor()
		{
			return (ItemCpt)base.GetCptAtCursor();
		}
		protected override void DoAttachLayer()
		{
			Layer.DBLayers.Attributes.ItemType.CptRowModified += new CptEventHandler(CptLayerItemType_CptRowModified);
		}
		protected override void DoDetachLayer()
		{
			Layer.DBLayers.Attributes.ItemType.CptRowModified -= new CptEventHandler(CptLayerItemType_CptRowModified);
		}

		private void SetCptAppearance(Cpt cpt,bool recurse)
		{
			ItemCpt itemCpt = cpt as ItemCpt;
			// Only components already bound to a tree node are styled. A component without a node
			// returns early and its children are not visited either.
			TreeNode node = cpt.Tag as TreeNode;
			if (node == null) { return; }
			ItemCellDetails cellDetails = new ItemCellDetails(itemCpt, itemCpt.Cells.Summary.FieldCpt);

			Color foreColor = DefaultForeColor;
			// The highlight colour takes precedence over the item's own fore colour, which is used
			// only when ShowItemColors is on. The back colour depends only on that setting.
			if (cellDetails.Highlight)
			{
				foreColor = cellDetails.HighlightColor;
			}
			else if (ActorCpt.Settings.ShowItemColors)
			{
				foreColor = cellDetails.ForeColor;
			}
			if (node.ForeColor != foreColor) { node.ForeColor = foreColor; }

			Color backColor = DefaultBackColor;
			if (ActorCpt.Settings.ShowItemColors)
			{
				backColor = cellDetails.BackColor;
			}
			if (node.BackColor != backColor) { node.BackColor = backColor; }

			if (recurse)
			{
				foreach (Cpt child in itemCpt.ChildList)
				{
					SetCptAppearance(child, recurse);
				}
			}
		}
		protected override void DoAttachSingleCpt(Cpt cpt)
		{
			SetCptAppearance(cpt, false);
		}
		/// <summary>
		/// A row change restyles the component and all its descendants, whereas a single attach
		/// restyles only that node.
		/// </summary>
		protected override void DoCptRowModified(object sender, CptEventArgs e)
		{
			SetCptAppearance(e.Cpt, true);
		}

		private void CptLayerItemType_CptRowModified(object sender, CptEventArgs e)
		{
			// Filters item rows whose item type column equals the changed type's ID, for example
			// "<column> = 7" for type 7. It then refreshes the icon of each row that has a
			// component.
			DataView view = new DataView(Layer.DBTable.DSTable);
			view.RowFilter = Layer.DBTable.DSTable.ItemTypeIDColumn.ColumnName + " = " + e.Cpt.ID.ToString();
			foreach (DataRowView rowView in view)
			{
				ItemCpt cpt = Layer.DBTable.Cpt((ItemRow)rowView.Row);
				if (cpt != null) { RefreshNodeImageIndex(cpt); }
			}
		}

		private void SetViewSettings()
		{
			try
			{
				// If the Font constructor throws, for example on a non-positive size, the current
				// font is kept. The colours are read as ARGB integers without a guard.
				TreeView.Font = new Font(ActorCpt.Settings.FolderViewFontAndColor.FontName, ActorCpt.Settings.FolderViewFontAndColor.FontSize);
			}
			catch { }
			TreeView.ForeColor = Color.FromArgb(ActorCpt.Settings.FolderViewFontAndColor.ForegroundColor);
			TreeView.BackColor = Color.FromArgb(ActorCpt.Settings.FolderViewFontAndColor.BackgroundColor);
		}

		public void SaveExpandedFolders()
		{
			ActorCpt.Settings.ExpandedFolders = GetExpandedCpts(Layer.Root);
		}
		public void RestoreExpandedFolders()
		{
			//restore by opening all nodes matching stored values
			if (ActorCpt.Settings.ExpandedFolders.Length > 0)
			{
				ExpandCpts(ActorCpt.Settings.ExpandedFolders);
			}

			//or just expand the root one level
			else
			{
				Expand(Layer.Root);
			}
		}

		public void HighlightCptInFolders(ItemCpt cpt, bool depth)
		{
			if (cpt == null) { return; }
			if (TreeView.Focused) { return; }

			ItemCpt linkedCpt = cpt;
			// While items are hidden from the folder view, a non-folder item is represented by its
			// parent folder.
			if (!ActorCpt.Settings.ShowItemsInFolderView && !cpt.DBRow.Folder)
			{
				linkedCpt = cpt.Parent;
			}

			// Without depth, the loop climbs while the parent is not fully expanded and stops at
			// the layer root. An item inside a collapsed folder therefore selects that folder or a
			// higher one.
			if (!depth)
			{
				while (linkedCpt != cpt.Layer.Root && !IsFullyExpanded(linkedCpt.Parent))
				{
					linkedCpt = linkedCpt.Parent;
				}
			}
			SetSelectedCpt(linkedCpt, true);
			TreeView.HideSelection = false;
		}
		public void ShowAllItems(bool show, Form form)
		{
			// Limited-login actors whose item view permission has a non-empty query cannot change
			// this setting.
			if (ActorCpt.DBRow.AccountType_LimitedLogin &&
				ActorCpt.PermissionCpt.DBRow.Data.TMPermissions.TMPermissions.Item.View.Query != string.Empty)
			{ return; }
			ActorCpt.Settings.ShowItemsInFolderView = show;
			Layer.DBLayers.Rebind(BindLevel.ViewData, form);
		}
		public bool IsShowingAllItems
		{
			get { return ActorCpt.Settings.ShowItemsInFolderView; }
		}
		public void ShiftItem(ItemCpt cpt, int delta)
		{
			if (cpt == null) { return; }
			// Only the sign of delta counts: the item moves to the child index of its previous or
			// next visible sibling. Zero does nothing, and no move happens when that sibling is
			// missing or has the same DefaultOrder.
			if (delta < 0)
			{
				ItemCpt prevCpt = (ItemCpt)cpt.Parent.PreviousVisibleChild(cpt);
				if (prevCpt == null) { return; }
				int thisOrder = cpt.DBRow.DefaultOrder;
				int prevOrder = prevCpt.DBRow.DefaultOrder;
				if (thisOrder == prevOrder) { return; }
				int index = prevCpt.ChildIndex();
				API.Item.Move(cpt, cpt.Parent, index);
			}
			else if (delta > 0)
			{
				ItemCpt nextCpt = (ItemCpt)cpt.Parent.NextVisibleChild(cpt);
				if (nextCpt == null) { return; }
				int thisOrder = cpt.DBRow.DefaultOrder;
				int nextOrder = nextCpt.DBRow.DefaultOrder;
				if (thisOrder == nextOrder) { return; }
				int index = nextCpt.ChildIndex();
				API.Item.Move(cpt, cpt.Parent, index);
			}
		}
	}
}
