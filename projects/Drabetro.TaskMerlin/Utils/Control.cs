/*
 * WinForms helpers that add menu items to a ComboBoxMenu and fill list views and combo boxes. The
 * AddMenuItem overloads all end in one method that creates the item and routes its clicks to the
 * menu's own MenuItem_Click handler. PopulateListView turns a category tree string into list view
 * groups and image-only items, and PopulateListViewComboBox disables the combo box when that
 * yields no items.
 */
using System;
using System.Windows.Forms;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin.Utils
{
	/// <summary>
	/// Summary description for Control.
	/// </summary>
	internal class Control
	{
		internal static ImageMenuItem AddMenuItem(ComboBoxMenu cbMenu, string line1)
		{
			return AddMenuItem(cbMenu, line1, false);
		}

		internal static ImageMenuItem AddMenuItem(ComboBoxMenu cbMenu, string line1, bool checkable)
		{
			return AddMenuItem(cbMenu, cbMenu.DropDownMenu.Items, line1, checkable);
		}

		internal static ImageMenuItem AddMenuItem
			(ComboBoxMenu cbMenu, ToolStripItemCollection items, string line1, bool checkable)
		{
			ImageMenuItem mi = new ImageMenuItem(line1);
			mi.CanCheck = checkable;
			mi.Click += new EventHandler(cbMenu.MenuItem_Click);
			items.Add(mi);
			return mi;
		}

		/// <summary>
		/// The tree must begin with a category token marked '+'. Its child tokens that start with
		/// '+' become groups named by their category id, and each child token of a group other than
		/// a '+' token or "-" becomes an item with empty text. A token that does not parse gives
		/// image 0; with an image list present, a nonzero index outside it becomes 1, so with five
		/// images the token 7 gives 1. The index is also kept in Tag.
		/// </summary>
		internal static void PopulateListView(ListView listView, string tree)
		{
			if (tree.Length == 0)
				throw new Exception("Invalid empty tree");
			if (tree[0] != '+')
				throw new Exception("Expecting category");
			Utils.TreeParser.GetCategoryID(tree, true);
			string categoriesTree = Utils.TreeParser.GetChildTokens(tree);
			string token1 = Utils.TreeParser.GetToken(categoriesTree);
			while(token1 != string.Empty) {
				if (token1[0] == '+') {
					string categoryName = Utils.TreeParser.GetCategoryID(token1, true);
					ListViewGroup rowGroup = listView.Groups.Add(categoryName, categoryName);
					string rows = Utils.TreeParser.GetChildTokens(token1);
					string token2 = Utils.TreeParser.GetToken(rows);
					while (token2 != string.Empty) {
						if ((token2[0] != '+')&&(token2!="-")) {
							int imageIndex = 0;
							try { imageIndex = System.Convert.ToInt32(token2); }
							catch {  }
							if ((listView.SmallImageList != null) && (imageIndex != 0)) {
								if ((imageIndex < 0)||(imageIndex >= listView.SmallImageList.Images.Count))
									imageIndex = 1;
							}
							ListViewItem item = listView.Items.Add(new ListViewItem(string.Empty, imageIndex, rowGroup));
							item.Tag = imageIndex;
						}
						if (rows.Length > (token2.Length + 1))
							rows = rows.Substring(token2.Length + 1);
						else
							rows = string.Empty;
						token2 = Utils.TreeParser.GetToken(rows);
					}
				}
				if (categoriesTree.Length > (token1.Length + 1))
					categoriesTree = categoriesTree.Substring(token1.Length + 1);
				else
					categoriesTree = string.Empty;
				token1 = Utils.TreeParser.GetToken(categoriesTree);
			}
		}

		internal static void PopulateWithFonts(ComboBox cb)
		{
			foreach (System.Drawing.FontFamily font in System.Drawing.FontFamily.Families) {
				// Each font family name is added on its own, and a failure for one family is
				// skipped so the rest are still listed.
				try { cb.Items.Add(font.Name); }
				catch {  }
			}
		}

		internal static void PopulateWithFontSizes(ComboBox cb)
		{
			cb.Items.AddRange(new object[] {
				"8", "9", "10", "11", "12", "14", "16", 
				"18", "20", "22", "24"});
		}

		internal static void PopulateListViewComboBox(ComboBoxListView cblv, string tree)
		{
			PopulateListView(cblv.lvListView, tree);
			if (cblv.lvListView.Items.Count == 0)
				cblv.Enabled = false;
		}
	}
}
