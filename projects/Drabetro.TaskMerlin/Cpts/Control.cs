using System;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Utils;
using String = System.String;

namespace Drabetro.TaskMerlin.Cpts
{
	/// <summary>
	/// Provides methods to help populate standard controls with cpt data.
	/// </summary>
    public class Control
    {
        public static void PopulateComboBoxListView(ComboBoxListView cbListView, ImageList imageList, String tree)
        {
            cbListView.ImageList = imageList;
            cbListView.lvListView.View = System.Windows.Forms.View.SmallIcon;
            cbListView.frmListView.Width = Riverview.Utils.ScaledX(330);
            Utils.Control.PopulateListViewComboBox(cbListView, tree);
        }

        public static void SelectComboBoxListViewItem(ComboBoxListView cbListView, int id)
        {
            ListViewItem lvi = null;
            foreach (ListViewItem item in cbListView.lvListView.Items)
            {
                if (item.Selected)
                {
                    item.Selected = false;
                }
                if (item.ImageIndex == id)
                {
                    lvi = item;
                }
            }
            cbListView.SelectedItem = lvi;
        }

        public static void PopulateTreeGridView(CptLayer layer, TreeGridView treeGridView, String tree, int expandLevel, 
            CptStringMethod descriptionMethod, CptDataGridViewCellMethod cellMethod)
		{
			treeGridView.ImageList = layer.ImageList;
			// The grid is cleared before filling, so a call replaces what was there rather than
			// adding to it.
			treeGridView.Nodes.Clear();

			PopulateNodes(layer, treeGridView.Nodes, tree, expandLevel, 0,descriptionMethod, cellMethod);
		}

		/// <summary>
		/// Walks one level of the comma-separated tree, such as "+Home(4,-,9),7", and adds a node
		/// for each category and each item the layer knows. Separators are skipped because the grid
		/// has no row for them. Categories recurse into their bracketed children one level deeper.
		/// </summary>
		private static void PopulateNodes(CptLayer layer, TreeGridNodeCollection nodes, String tree, int expandLevel, int level,
            CptStringMethod descriptionMethod, CptDataGridViewCellMethod cellMethod)
		{
			// Iterate through the tree tokens and extract them one at a time
			string token = TreeParser.GetToken(tree);
			
			while (token != String.Empty) 
			{		
				string teststring = String.Empty;
				Cpt cpt = null;
				int imageIndex = 0;
				bool category = false;

				// Figure out what kind of token this is and set up the tree node details accordingly
				if (token[0] == '+') 
				{
					// This is a category
					teststring = TreeParser.GetCategoryID(token, true);
					category = true;				
				} 
				else if (token[0] == '-') 
				{
					// This is a separator
					if (tree.Length > token.Length + 1) 
					{
						// The cut removes the token plus one delimiter. For "12,7" the token "12"
						// has length 2 and 4 > 3, so "7" is left. For "7" on its own, 1 > 2 is
						// false, so the tree becomes empty and the loop ends.
						tree = tree.Substring(token.Length + 1);	// Skip the token and the comma
					} 
					else 
					{
						tree = String.Empty;
					}
					token = TreeParser.GetToken(tree);
					continue;
				} 
				else 
				{
					int id =0;
                   
                            
					try 
					{
						// A token that is not a number leaves id at 0 and is still looked up, so
						// an unreadable token only gets a node if the layer returns a cpt for 0.
						id = Convert.ToInt32(token);
					} 
					catch 
					{
					}

					// Items the layer does not hold are dropped silently, together with their
					// place in the list.
					cpt = layer.FindCptByID(id);
					if (cpt == null)
					{
						// This item is not in the layer, skip it
						if (tree.Length > token.Length + 1) 
						{
							tree = tree.Substring(token.Length + 1);  // Skip the token and the comma
						} 
						else 
						{
							tree = String.Empty;
						}
						token = TreeParser.GetToken(tree);
						continue;
					}

                    teststring = descriptionMethod(cpt);
                    imageIndex = cpt.ImageIndex;
                }

                // Create the tree node
                TreeGridNode treeGridNode = nodes.Add(teststring);
                // Category nodes keep a null Tag. Code that reads the Tag back has to tell
                // categories from items this way.
                treeGridNode.Tag = cpt;
                treeGridNode.ImageIndex = imageIndex;

                if (category)
                {
                    // Category rows are drawn shorter as headers. The cast truncates, so a
                    // 22-pixel row becomes 15 (15.4 rounded down).
                    treeGridNode.Height = (int)(treeGridNode.Height * 0.7);

                    treeGridNode.Cells[0].Style.ForeColor = SystemColors.ControlDarkDark;
                    treeGridNode.Cells[0].Style.Font = new Font(treeGridNode.DataGridView.DefaultCellStyle.Font, FontStyle.Bold);
                    treeGridNode.Cells[0].Style.BackColor = SystemColors.Control;
                    // The selection colours match the normal colours, so selecting a category row
                    // shows no highlight.
                    treeGridNode.Cells[0].Style.SelectionForeColor = SystemColors.WindowText;
                    treeGridNode.Cells[0].Style.SelectionBackColor = SystemColors.Control;
                    treeGridNode.Cells[1].Style.BackColor = SystemColors.Control;
                    treeGridNode.Cells[1].Style.SelectionForeColor = SystemColors.WindowText;
                    treeGridNode.Cells[1].Style.SelectionBackColor = SystemColors.Control;

                    treeGridNode.Cells[1].ReadOnly = true;
                }

                
                // The cell method is also called for categories, with a null cpt, and must accept
                // that. A non-null result replaces the second cell after the category styling
                // above was applied to the old one.
                DataGridViewCell newCell = cellMethod(cpt);
                if (newCell != null)
                    treeGridNode.Cells[1] = newCell;
               
				if (category)
				{
					string nextTree = TreeParser.GetChildTokens(token);
                    PopulateNodes(layer, treeGridNode.Nodes, nextTree, expandLevel, level + 1, descriptionMethod, cellMethod);

                    // Expand is called only after the children are added, so there is something to
                    // open. A node at depth level opens when expandLevel is greater than level.
                    // For example, expandLevel 1 opens only the top-level categories.
                    if (expandLevel > level)
                        treeGridNode.Expand();

				}

				// The position moves past the whole category token, brackets included, so its
				// children are not read again at this level.
				if (tree.Length > token.Length + 1) 
				{
					tree = tree.Substring(token.Length + 1);  // Skip the token and the comma
				} 
				else 
				{
					tree = String.Empty;
				}
				token = TreeParser.GetToken(tree);
			}

		}

        /// <summary>
        /// Selects the TreeView node representing the Cpt (if any)
        /// </summary>
        public static void SelectTreeViewCpt(TreeView treeView, Cpt cptToSelect)
        {
            if (cptToSelect == null)
            {
                return;
            }

            if (treeView.Nodes.Count == 0)
            {
                return;
            }

            // The search covers every root node and its descendants in turn.
            TreeNode node = FindNode(treeView.Nodes, cptToSelect);
            if (node != null)
            {
                treeView.SelectedNode = node;
            }

        }

        /// <summary>
        /// Populates the TreeView with the display of the cpt Layer.
        /// </summary>
        public static void PopulateTreeView(CptLayer layer, TreeView treeView, int expandLevel)
        {
            // The passed null for includeMethod means no item is filtered out.
            String tree = layer.ListTree(true);
            PopulateTreeView(layer, treeView, tree, expandLevel, null);
        }

        /// <summary>
        /// Populates the TreeView with the display of the cpt Layer and only the cpt's that are allowed.
        /// </summary>
        public static void PopulateTreeView(CptLayer layer, TreeView treeView, int expandLevel, CptBoolMethod includeMethod, 
            CptStringMethod descriptionMethod)
        {
            String tree = layer.ListTree(true);
            PopulateTreeView(layer, treeView, tree, expandLevel, includeMethod, descriptionMethod);
        }

        /// <summary>
        /// Populates the TreeView from the string tree.
        /// </summary>
        public static void PopulateTreeView(CptLayer layer, TreeView treeView, string tree, int expandLevel, CptBoolMethod includeMethod)
        {
            // The layer's Name method becomes the default label for each cpt.
            PopulateTreeView(layer, treeView, tree, expandLevel, includeMethod, new CptStringMethod(layer.Name));
        }

        /// <summary>
        /// Populates the TreeView from the string tree.
        /// </summary>
        internal static void PopulateTreeView(CptLayer layer, TreeView treeView, string tree, int expandLevel,
            CptBoolMethod includeMethod, CptStringMethod descriptionMethod)
        {
            // The image list is assigned before nodes are built, so the image indexes set on the
            // nodes resolve against this list.
            treeView.ImageList = layer.ImageList;
            
            // The tree string is expected to be one category wrapping everything. Its root node is
            // thrown away and only its children are shown. A bare item id produces a node with no
            // children, so nothing appears. An empty string throws.
            TreeNode node = CreateTreeNodes(layer, tree, expandLevel, 0, includeMethod, descriptionMethod);

            // Mono's Clear selects the next old node when it removes the selected one, raising
            // AfterSelect for a node whose cpt may already be unloaded; .NET's Clear selects none.
            treeView.SelectedNode = null;
            treeView.Nodes.Clear();
            if (node != null)
            {
                foreach (TreeNode n in node.Nodes)
                {
                    treeView.Nodes.Add(n);
                }
            }
        }

        /// <summary>
        /// Returns the tree that represents the TreeView nodes
        /// </summary>
        public static String GetTreeFromTreeView(TreeView treeView, TreeNode node)
        {
            return GetTreeFromTreeView(treeView, node, null);
        }

        /// <summary>
        /// Returns the tree that represents the TreeView nodes
        /// </summary>
        public static String GetTreeFromTreeView(TreeView treeView, TreeNode node, NodeLabelEditEventArgs e)
        {
            // A null node means the whole view. Only then is no "+label(" wrapper written around
            // the output.
            TreeNodeCollection nodes = node == null ? treeView.Nodes : node.Nodes;

            string tree = "";
            if (node != null)
            {
                // This node required to be a category node to continue
                if (node.ImageIndex != 2)
                {
                    return tree;
                }

                String label = node.Text;
                // During AfterLabelEdit the node still shows its old text, so the edited label is
                // taken from the event for that one node.
                if ((e != null) && (node == e.Node))
                {
                    label = e.Label;
                }

                // This mirrors the format parsed elsewhere. For example, a category "Home" holding
                // items 4 and 9 around a separator becomes "+Home(4,-,9)".
                tree = tree + "+" + label + "(";
            }

            foreach (TreeNode n in nodes)
            {
                // A comma goes before every sibling except the first, so the list has no leading
                // or trailing delimiter.
                if (n.PrevNode != null)
                {
                    // Node already added so add the delimiter
                    tree += ",";
                }

                if (n.ImageIndex == 2)
                {
                    tree += GetTreeFromTreeView(treeView, n, e);
                }
                else if (n.ImageIndex == 3)
                {
                    tree = tree + "-";
                }
                else
                {
                    Cpt cpt = (Cpt)n.Tag;
                    if (cpt != null)
                    {
                        tree = tree + cpt.ID.ToString();
                    }
                    else
                    {
                        // This is a blank node
                        tree = tree + "0";
                    }
                }
            }

            if (node != null)
            {
                tree += ")";
            }

            return tree;
        }

		/// <summary>
		/// Populates the data grid view with the display of the cpt Layer.
		/// </summary>
        public static void PopulateDataGridView(CptLayer layer, DataGridView dataGridView, string tree, int expandLevel, CptStringMethod descriptionMethod, CptDataGridViewCellMethod cellMethod)
		{
			PopulateRows(layer,dataGridView,tree, expandLevel, 0,descriptionMethod, cellMethod);
		}

		/// <summary>
		/// Fills the grid as a flat list of rows. Categories become bold header rows and are
		/// followed directly by their children's rows. expandLevel and level are passed down, but
		/// rows have no expand state.
		/// </summary>
		private static void PopulateRows (CptLayer layer, DataGridView dgv, string tree, int expandLevel, int level, CptStringMethod descriptionMethod, CptDataGridViewCellMethod cellMethod)
		{
			// Iterate through the tree tokens and extract them one at a time
			string token = TreeParser.GetToken(tree);
			
			while (token != String.Empty) 
			{		
				string teststring = String.Empty;
				Cpt cpt = null;
				int imageIndex = 0;
				bool category = false;

				// Figure out what kind of token this is and set up the tree node details accordingly
				if (token[0] == '+') 
				{
					// This is a category
					teststring = TreeParser.GetCategoryID(token, true);
					category = true;				
				} 
				else if (token[0] == '-') 
				{
					// This is a separator
					if (tree.Length > token.Length + 1) 
					{
						tree = tree.Substring(token.Length + 1);	// Skip the token and the comma
					} 
					else 
					{
						tree = String.Empty;
					}
					token = TreeParser.GetToken(tree);
					continue;
				} 
				else 
				{
					int id =0;
                   
                            
					try 
					{
						id = Convert.ToInt32(token);
					} 
					catch 
					{
					}

					cpt = layer.FindCptByID(id);
					if (cpt == null)
					{
						// This item is not in the layer, skip it
						if (tree.Length > token.Length + 1) 
						{
							tree = tree.Substring(token.Length + 1);  // Skip the token and the comma
						} 
						else 
						{
							tree = String.Empty;
						}
						token = TreeParser.GetToken(tree);
						continue;
					}

                    teststring = descriptionMethod(cpt);
                    imageIndex = cpt.ImageIndex;
                }

                // Create the tree node
                int rowIndex = dgv.Rows.Add();
                DataGridViewCellCollection cells = dgv.Rows[rowIndex].Cells;
                cells[0].Value = teststring;
                // The cpt is kept on the first cell's Tag. Category rows keep null there.
                cells[0].Tag = cpt;

                if (category)
                {
                    cells[0].Style.ForeColor = SystemColors.ControlDarkDark;
                    cells[0].Style.Font = new Font(dgv.DefaultCellStyle.Font, FontStyle.Bold);
                    cells[0].Style.BackColor = SystemColors.Control;
                    cells[0].Style.SelectionForeColor = SystemColors.WindowText;
                    cells[0].Style.SelectionBackColor = SystemColors.Control;
                    cells[1].Style.BackColor = SystemColors.Control;
                    cells[1].Style.SelectionForeColor = SystemColors.WindowText;
                    cells[1].Style.SelectionBackColor = SystemColors.Control;

                    cells[1].ReadOnly = true;
                }

                DataGridViewCell newCell = cellMethod(cpt);
                if (newCell!=null)
                    cells[1] = newCell;
                
                if (category)
				{
					string nextTree = TreeParser.GetChildTokens(token);
                    PopulateRows(layer, dgv, nextTree, expandLevel, level + 1, descriptionMethod, cellMethod);
				}

				if (tree.Length > token.Length + 1) 
				{
					tree = tree.Substring(token.Length + 1);  // Skip the token and the comma
				} 
				else 
				{
					tree = String.Empty;
				}
				token = TreeParser.GetToken(tree);
			}
		}

        /// <summary>
        /// FindNode given the node and cpt
        /// </summary>
        private static TreeNode FindNode(TreeNode node, Cpt cpt)
        {
            TreeNode nodeMatchingCpt = null;
            if (node.Tag == cpt)
            {
                // We have a match
                return node;
            }

            foreach (TreeNode childNode in node.Nodes)
            {
                TreeNode nodeMatchingCptFromTree = FindNode(childNode, cpt);
                if (nodeMatchingCptFromTree != null)
                {
                    nodeMatchingCpt = nodeMatchingCptFromTree;
                    break;
                }
            }

            return nodeMatchingCpt;
        }

        /// <summary>
        /// Searches every root node in turn, unlike the single-node overload, which only covers one
        /// subtree.
        /// </summary>
        private static TreeNode FindNode(TreeNodeCollection nodes, Cpt cpt)
        {
            TreeNode nodeMatchingCpt = null;
            foreach (TreeNode childNode in nodes)
            {
                TreeNode nodeMatchingCptFromTree = FindNode(childNode, cpt);
                if (nodeMatchingCptFromTree != null)
                {
                    nodeMatchingCpt = nodeMatchingCptFromTree;
                    break;
                }
            }

            return nodeMatchingCpt;
        }

        /// <summary>
        /// Creates all of the tree node objects starting with the given tree.
        /// </summary>
        private static TreeNode CreateTreeNodes(CptLayer layer, string tree, int expandLevel, int level, 
            CptBoolMethod includeMethod, CptStringMethod descriptionMethod)
        {
            if (tree.Length == 0)
            {
                throw new Exception("Invalid empty tree");
            }

            string teststring = String.Empty;
            Cpt cpt = null;
            int imageIndex = 0;

            if (tree[0] == '+')
            {
                // This is a category
                teststring = TreeParser.GetCategoryID(tree, true);
                // Index 2 for categories and 3 for separators are the values GetTreeFromTreeView
                // relies on to write the tree back.
                imageIndex = 2;
            }
            else if (tree[0] == '-')
            {
                // This is a separator
                teststring = "____________";
                imageIndex = 3;
            }
            else
            {
                int id = 0;
                try
                {
                    id = Convert.ToInt32(tree);
                }
                catch
                {
                }
                cpt = layer.FindCptByID(id);
                if (cpt == null)
                {
                    return null;
                }

                // The filter is applied only to items. Categories and separators are always built,
                // even if every child is filtered out.
                if (includeMethod != null)
                {
                    bool include = includeMethod(cpt);

                    if (!include)
                    {
                        return null;
                    }
                }

                teststring = descriptionMethod(cpt);
                imageIndex = cpt.ImageIndex;
            }

            // Create the tree node
            TreeNode treeNode = new TreeNode(teststring);
            treeNode.Tag = cpt;
            treeNode.ImageIndex = imageIndex;
            // The selected image is set to the same index, so selecting a node does not switch its
            // icon.
            treeNode.SelectedImageIndex = imageIndex;

            // For an item or separator token there are no brackets, so this is expected to give no
            // tokens and the loop does not run.
            string childTree = TreeParser.GetChildTokens(tree);
            string token = TreeParser.GetToken(childTree);
            while (token != String.Empty)
            {
                TreeNode childTreeNode = CreateTreeNodes(layer, token, expandLevel, level + 1, includeMethod, descriptionMethod);

                if (childTreeNode != null)
                {
                    treeNode.Nodes.Add(childTreeNode);
                }

                if (childTree.Length > token.Length + 1)
                {
                    childTree = childTree.Substring(token.Length + 1);  // Skip the token and the comma
                }
                else
                {
                    childTree = String.Empty;
                }
                token = TreeParser.GetToken(childTree);
            }

            if (expandLevel > level)
                treeNode.Expand();

            return treeNode;
        }

        /// <summary>
        /// Populates the comboBox with the items in the sql string. The items should have one ID column only.
        /// </summary>
        public static void PopulateImageCombo(DBCptLayer layer, ImageCombo comboBox, String sqlQuery, String sqlSort)
        {
            // The query result is treated as a flat list of ids, so categories in it are not
            // handled.
            String tree = layer.QueryTree(sqlQuery, sqlSort, false);
            PopulateImageCombo(layer, comboBox, tree);
        }

        /// <summary>
        /// Populates the comboBox from the string tree. The string tree should only contain cpt id's for this layer.
        /// </summary>
        public static void PopulateImageCombo(DBCptLayer layer, ImageCombo comboBox, string settings)
        {
            // Both stay fixed here: plain names, no mnemonic prefix.
            bool addStar = false;
            DisplayStyle displayStyle = DisplayStyle.Name;

            comboBox.ImageList = layer.ImageList;
            comboBox.Items.Clear();

            string tree = settings;
            string token = TreeParser.GetToken(tree);
            while (token != String.Empty)
            {
                int id = 0;
                try
                {
                    id = Convert.ToInt32(token);
                }
                catch
                {
                }
                // The layer is assumed to return DBCpt instances. Other Cpt types would make this
                // cast throw.
                DBCpt cpt = layer.FindCptByID(id);
                if (cpt != null)
                {
                    string desc = Display.GetDisplay(cpt.ID, cpt.Name, displayStyle);
                    if (addStar)
                    {
                        desc = "&" + desc;
                    }
                    ImageComboItem item = new ImageComboItem(desc);
                    comboBox.Items.Add(item);
                    // The Tag is set after the item is added. GetSelectedImageComboCpt reads it
                    // back from here.
                    item.Tag = cpt;
                    item.ImageIndex = cpt.ImageIndex;
                }

                if (tree.Length > token.Length + 1)
                {
                    tree = tree.Substring(token.Length + 1);  // Skip the token and the comma
                }
                else
                {
                    tree = String.Empty;
                }
                token = TreeParser.GetToken(tree);
            }
        }

        /// <summary>
        /// Selects the combo box item representing the cpt (if any).
        /// </summary>
        public static void SelectImageComboCpt(ImageCombo comboBox, DBCpt cpt)
        {
            if (comboBox.Items.Count == 0)
            {
                return;
            }

            // A null cpt selects the first entry rather than clearing the selection.
            if (cpt == null)
            {
                comboBox.SelectedIndex = 0;
                return;
            }

            try
            {
                // The match is on the display text. An entry shown with a different format than
                // the plain name is not matched. Exceptions from setting the index are swallowed.
                comboBox.SelectedIndex = comboBox.FindStringExact(cpt.Name);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets the selected cpt from the ImageCombo or NULL if nothing is selected.
        /// </summary>
        public static DBCpt GetSelectedImageComboCpt(ImageCombo comboBox)
        {
            DBCpt cpt = null;
            try
            {
                if (comboBox.SelectedItem != null)
                {
                    // Any cast failure is swallowed and reported as no selection.
                    cpt = (DBCpt)((ImageComboItem)comboBox.SelectedItem).Tag;
                }
            }
            catch
            {
            }

            return cpt;
        }

        /// <summary>
        /// Selects the TreeView ComboBox item representing the cpt (if any).
        /// </summary>
        public static void SelectComboBoxTreeCpt(ComboBoxTree cbTreeView, DBCpt cptToSelect)
        {
            SelectComboBoxTreeCpt(cbTreeView, cptToSelect, true);
        }

        /// <summary>
        /// Selects the TreeView ComboBox item representing the cpt (if any).
        /// </summary>
        public static void SelectComboBoxTreeCpt(ComboBoxTree cbTreeView, DBCpt cptToSelect, bool tree)
        {
            if (cptToSelect == null)
            {
                return;
            }

            if (cbTreeView.Nodes.Count == 0)
            {
                return;
            }

            TreeNode node = null;
            // true searches from the first root node only. false searches all root nodes.
            if (tree)
            {
                node = FindNode(cbTreeView.Nodes[0], cptToSelect);
            }
            else
            {
                node = FindNode(cbTreeView.Nodes, cptToSelect);
            }
            
            if (node != null)
            {
                cbTreeView.SelectedNode = node;
            }
        }

        /// <summary>
        /// Selected cpt on ComboBox Tree
        /// </summary>
        public static DBCpt GetSelectedComboBoxTreeCpt(ComboBoxTree cbTreeView)
        {
            if (cbTreeView.SelectedNode == null)
            {
                return null;
            }
            return (ItemCpt)cbTreeView.SelectedNode.Tag;
        }

        /// <summary>
        /// Populates the ComboBoxTree with the string tree from the given layer.
        /// </summary>
        public static void PopulateComboBoxTree(CptLayer layer, ComboBoxTree cbTreeView, string tree, int expandLevel)
        {
            PopulateComboBoxTree(layer, cbTreeView, tree, expandLevel, new CptStringMethod(layer.Name));
        }

        /// <summary>
        /// Populates the ComboBoxTree with the string tree where the description method is given.
        /// </summary>
        public static void PopulateComboBoxTree(CptLayer layer, ComboBoxTree cbTreeView, string tree, int expandLevel, 
            CptStringMethod descriptionMethod)
        {
            cbTreeView.ImageList = layer.ImageList;
            // No include filter is applied here, so every item the layer knows is shown.
            TreeNode node = CreateTreeNodes(layer, tree, expandLevel, 0, null, descriptionMethod);

            cbTreeView.Nodes.Clear();
            if (node != null)
            {
                foreach (TreeNode n in node.Nodes)
                {
                    cbTreeView.Nodes.Add(n);
                }
            }
        }

        /// <summary>
        /// Populates a context menu with the items from the cpt string tree where the root node's should go at the top level of the 
        /// context menu. If you don't pass in a contextMenu then data will be created for you in the form of ImageContextMenuItems
        /// This method returns this data.
        /// </summary>
        public static ImageMenuItem PopulateImageContextMenu(CptLayer layer, bool topLevel, ImageContextMenu contextMenu,
            String tree, EventHandler selectHandler, EventHandler clickHandler, bool imagesSupported, bool showImage, 
            bool showVisualBlankImage, DisplayStyle displayStyle, bool mnemonic, int minItemWidth, bool canCheck)
        {
            return (ImageMenuItem)PopulateImageContextMenu(layer, topLevel, contextMenu, tree, 
                selectHandler, clickHandler, imagesSupported, showImage, showVisualBlankImage, displayStyle, mnemonic, minItemWidth, canCheck, new CptStringMethod(layer.Name));
        }

        /// <summary>
        /// Populates a context menu with the items from the cpt string tree where the root node's should go at the top level of the 
        /// context menu. If you don't pass in a contextMenu then data will be created for you in the form of ImageContextMenuItems
        /// This method returns this data. The CptStringMethod delegate is used to assign the cpt a short string.
        /// </summary>
        public static ToolStripItem PopulateImageContextMenu(CptLayer layer, bool topLevel, ImageContextMenu contextMenu,
            String tree, EventHandler selectHandler, EventHandler clickHandler, bool imagesSupported, bool showImage,
            bool showVisualBlankImage, DisplayStyle displayStyle, bool mnemonic, int minItemWidth, bool canCheck, CptStringMethod descriptionMethod)
        {
            if (tree.Length == 0)
            {
                throw new Exception("Invalid empty tree");
            }

            if (topLevel && (contextMenu == null))
            {
                // A top-level call has nowhere to put its children without a menu.
                throw new Exception("Invalid menu");
            }

            string teststring = String.Empty;
            Cpt cpt = null;

            bool category = false;
            if (tree[0] == '+')
            {
                // This is a category
                teststring = TreeParser.GetCategoryID(tree, true);
                if (mnemonic)
                {
                    // The "&" prefix makes the first character an access key, as in Windows Forms
                    // menu text.
                    teststring = "&" + teststring;
                }
                category = true;
            }
            else if (tree[0] == '-')
            {
                // This is a separator
                ToolStripSeparator menuItem = new ToolStripSeparator();
                // Separators are returned before the Tag, image and handlers are set, so they
                // carry none of them.
                return menuItem;
            }
            else if (tree[0] == '*')
            {
                // This is just a plain old string
                teststring = tree.Substring(1);
            }
            else
            {
                int id = 0;
                try
                {
                    id = Convert.ToInt32(tree);
                }
                catch
                {
                }
                cpt = layer.FindCptByID(id);
                if (cpt == null)
                {
                    return null;
                }

                teststring = Display.GetDisplay(cpt.ID, descriptionMethod(cpt), displayStyle);

                if (mnemonic)
                {
                    teststring = "&" + teststring;
                }
            }

            // Create the menu item
            ImageMenuItem childMenuItem = new ImageMenuItem(teststring);
            childMenuItem.Tag = cpt;
            childMenuItem.CanCheck = canCheck;

            if (layer.ImageList != null)
            {
                if (imagesSupported)
                {
                    if (showImage)
                    {
                        if (category)
                        {
                            // Image 0 is used for categories and, when showImage is false, for
                            // every item.
                            childMenuItem.ImageIndex = 0;
                        }
                        else if (cpt != null)
                        {
                            if (cpt.ImageIndex < layer.ImageList.Images.Count)
                            {
                                // An item with image 0 and an empty label gets image 1 instead, so
                                // it still shows something when the caller asks for a visible
                                // blank.
                                if (showVisualBlankImage && cpt.ImageIndex == 0 && teststring == String.Empty)
                                {
                                    childMenuItem.ImageIndex = 1; // Show a visual blank image
                                }
                                else
                                {
                                    childMenuItem.ImageIndex = cpt.ImageIndex;
                                }
                            }
                            else
                            {
                                // Image indexes past the end of the layer's list fall back to
                                // image 1.
                                childMenuItem.ImageIndex = 1; // This index is out of range
                            }
                        }
                    }
                    else
                    {
                        childMenuItem.ImageIndex = 0;
                    }
                }
            }

            if (!category)
            {
                if (clickHandler != null)
                {
                    childMenuItem.Click += new EventHandler(clickHandler);
                }
                // Leaf items return here. Only they get the click handler. selectHandler is passed
                // down but not attached to any item.
                return childMenuItem;
            }
            string childTree = TreeParser.GetChildTokens(tree);
            string token = TreeParser.GetToken(childTree);
            while (token != String.Empty)
            {   
                // Children always get topLevel false and width 0, so only the outermost call
                // places items on the menu itself.
                ToolStripItem childItem = PopulateImageContextMenu(layer, false, contextMenu, token, selectHandler, clickHandler, 
                    imagesSupported, showImage, showVisualBlankImage, displayStyle, 
                    mnemonic, 0, canCheck, descriptionMethod);

                if (childItem != null)
                {
                    if (topLevel)
                    {
                        contextMenu.Items.Add(childItem);
                    }
                    else
                    {
                        childMenuItem.DropDownItems.Add(childItem);
                    }
                }

                if (childTree.Length > token.Length + 1)
                {
                    childTree = childTree.Substring(token.Length + 1);  // Skip the token and the comma
                }
                else
                {
                    childTree = String.Empty;
                }
                token = TreeParser.GetToken(childTree);
            }

            // A category with no surviving children is disabled. For a top-level call this is
            // always so, because its children went onto the menu.
            if (childMenuItem.DropDownItems.Count == 0)
            {
                childMenuItem.Enabled = false;
            }

            return childMenuItem;
        }

        /// <summary>
        /// Destroys all the ImageMenuItems in the collection, to help the GC. If
        /// you populated the context menu you will need to destroy the menu items yourself.
        /// </summary>
        public static void DestroyImageMenuItems(ToolStripItemCollection items, EventHandler clickHandler)
        {
            foreach (ToolStripItem item in items)
            {
                if (item is ImageMenuItem)
                {
                    ImageMenuItem menuItem = item as ImageMenuItem;

                    // Recursively destroy the drop down items
                    if (menuItem.DropDownItems != null)
                    {
                        DestroyImageMenuItems(menuItem.DropDownItems, clickHandler);
                    }

                    // Unhook the event handler
                    if (clickHandler != null)
                    {
                        // A new delegate over the same target and method is equal to the one
                        // added, so this removal matches the earlier subscription.
                        item.Click -= new EventHandler(clickHandler);
                    }
                }
            }
            items.Clear();
        }

        /// <summary>
        /// Populates the ComboBoxMenu from the cpt tree.
        /// </summary>
        public static void PopulateComboBoxMenu(CptLayer layer, ComboBoxMenu cbMenu, string tree)
        {
            PopulateComboBoxMenu(layer, cbMenu, true, true, true, DisplayStyle.Name, false, tree, new CptStringMethod(layer.Name));
        }

        /// <summary>
        /// Populates the ComboBoxMenu from the cpt tree using the layer's name for each cpt.
        /// </summary>
        public static void PopulateComboBoxMenu(CptLayer layer, ComboBoxMenu cbMenu, bool imagesSupported, bool showImage, bool showVisualBlankImage,
            DisplayStyle displayStyle, bool includeAction, string tree)
        {
            PopulateComboBoxMenu(layer, cbMenu, imagesSupported, showImage,
                showVisualBlankImage, displayStyle, includeAction, tree, new CptStringMethod(layer.Name));
        }

        /// <summary>
        /// Populates the ComboBoxMenu from the cpt tree where the CptStringMethod is assigns the cpt a string.
        /// </summary>
        public static void PopulateComboBoxMenu(CptLayer layer, ComboBoxMenu cbMenu, bool imagesSupported, bool showImage, 
            bool showVisualBlankImage, DisplayStyle displayStyle, bool includeAction, 
            string tree, CptStringMethod descriptionMethod)
        {
            // First clear all of the current menu items
            cbMenu.DropDownMenu.Items.Clear();

            // With images turned off, the menu gets no image list, so the image indexes set on
            // items have nothing to draw from.
            cbMenu.DropDownMenu.SimpleImageList = imagesSupported ? layer.SimpleImageList : null;

            PopulateImageContextMenu(layer, true, cbMenu.DropDownMenu, tree, new EventHandler(cbMenu.MenuItem_KeySelect),
                new EventHandler(cbMenu.MenuItem_Click), imagesSupported, showImage, showVisualBlankImage, displayStyle, false, cbMenu.Width, cbMenu.CanCheck,
                descriptionMethod);

            // Population always leaves nothing selected. The caller selects afterwards.
            cbMenu.SelectedItem = null;
        }

        /// <summary>
        /// Selects the item in the ComboBoxMenu that contains the selected Cpt
        /// </summary>
        public static void SelectComboBoxMenuCpt(ComboBoxMenu cbMenu, Cpt selectedCpt)
        {
            if (cbMenu.CanCheck)
            {
                return; // Can't select in that case
            }

            if (selectedCpt != null)
            {
                // A cpt not present in the menu leaves SelectedItem null, which falls through to
                // the first entry below.
                cbMenu.SelectedItem = GetCptItem(cbMenu.DropDownMenu.Items, selectedCpt);
            }
            if ((cbMenu.SelectedItem == null) && (cbMenu.DropDownMenu.Items.Count > 0))
            {
                // The first entry is used only when it is an ImageMenuItem. A leading separator
                // leaves nothing selected.
                ToolStripItem item = cbMenu.DropDownMenu.Items[0];
                if (item is ImageMenuItem)
                {
                    cbMenu.SelectedItem = (ImageMenuItem)item;
                }
            }
        }

        /// <summary>
        /// Locate the menu item with the specified cpt
        /// </summary>
        private static ImageMenuItem GetCptItem(ToolStripItemCollection items, Cpt cpt)
        {
            if (cpt == null)
            {
                return null;
            }

            foreach (ToolStripItem item in items)
            {
                if (item is ImageMenuItem)
                {
                    ImageMenuItem menuItem = (ImageMenuItem)item;

                    if (cpt.Equals(menuItem.Tag))
                    {
                        return menuItem;
                    }

                    ImageMenuItem childItem = GetCptItem(menuItem.DropDownItems, cpt);
                    if (childItem != null)
                    {
                        return childItem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Locate first menu item with a Cpt ID that matches the given id.
        /// </summary>
        public static ImageMenuItem FindMenuItemWithTagCptID(ToolStripItemCollection items, int tagCptID)
        {
            // Id 0 is never searched for and always gives null.
            if (tagCptID == 0)
            {
                return null;
            }

            foreach (ToolStripItem item in items)
            {
                if (item is ImageMenuItem)
                {
                    ImageMenuItem menuItem = (ImageMenuItem)item;

                    // Items whose Tag is not a Cpt, including categories, are not matched, but
                    // their drop-down children are still searched.
                    if (menuItem.Tag is Cpt)
                    {
                        Cpt cptTag = (Cpt)menuItem.Tag;
                        if (cptTag != null)
                        {
                            if (tagCptID == cptTag.ID)
                            {
                                return menuItem;
                            }
                        }
                    }
                    ImageMenuItem childItem = FindMenuItemWithTagCptID(menuItem.DropDownItems, tagCptID);
                    if (childItem != null)
                    {
                        return childItem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Selects the first menu item that matches the starting text provided.
        /// </summary>
        public static void SelectComboBoxMenuItem(ComboBoxMenu cbMenu, string text)
        {
            if (cbMenu.CanCheck)
            {
                return;
            }

            if (cbMenu.DropDownStyle == ComboBoxStyle.DropDown)
            {
                return;
            }

            if (text == null)
            {
                return;
            }

            // We cannot have any commas in the text otherwise we'll never find the text in the menu
            int indexSpace = text.IndexOf(',');
            if (indexSpace != -1)
            {
                text = text.Substring(0, indexSpace);
            }
            text = text.Trim();

            cbMenu.SelectedItem = cbMenu.FindMenuItem(text, true);
            if ((cbMenu.SelectedItem == null) && (cbMenu.DropDownMenu.Items.Count > 0))
            {
                // This cast assumes the first menu entry is an ImageMenuItem. A leading separator
                // would throw here.
                cbMenu.SelectedItem = (ImageMenuItem)cbMenu.DropDownMenu.Items[0];
            }
        }

        /// <summary>
        /// Sets the DropDownSize of the ComboBoxMenu to the maximum width of the items.
        /// </summary>
        public static void SetDropDownWidth(ComboBoxMenu cbMenu)
        {
        }

        /// <summary>
        /// Gets the selected Cpt from the ComboBoxMenu or NULL if there is no selected cpt.
        /// </summary>
        public static Cpt GetSelectedComboBoxMenuCpt(ComboBoxMenu cbMenu)
        {
            Cpt cpt = null;
            try
            {
                if (cbMenu.SelectedItem != null)
                {
                    // A cast failure is swallowed and treated as no selection.
                    cpt = (Cpt)cbMenu.SelectedItem.Tag;
                }
            }
            catch
            {
            }

            return cpt;
        }

        /// <summary>
        /// Populates a ListView from the cpt tree. The tree should only contain category nodes at the top level. 
        /// The category items will become groups and the items in each group will become list view items.
        /// </summary>
        public static void PopulateListView(ListView listView, ImageList imageList, String tree)
        {
            listView.SmallImageList = imageList;
            listView.View = System.Windows.Forms.View.SmallIcon;

            // The image list and view are set first, so the shared routine fills a control that is
            // already set up for small icons.
            Utils.Control.PopulateListView(listView, tree);
        }

        /// <summary>
        /// Creates a new ImageContextMenu. The layer must have a non null image list. 
        /// </summary>
        public static ImageContextMenu CreateNewContextMenu(CptLayer layer, EventHandler openedHandler, EventHandler selectHandler, EventHandler clickHandler, String tree)
        {
            // The menu takes the layer's SimpleImageList. Items created below use image indexes
            // into it.
            ImageContextMenu cm = new ImageContextMenu(layer.SimpleImageList);
            if (openedHandler != null)
            {
                cm.Opened += openedHandler;
            }

            bool imagesSupported = true;
            bool showImage = true;
            bool showVisualBlankImage = false;
            DisplayStyle displayStyle = DisplayStyle.Name;
            // Mnemonics are on, so every label gets a leading "&" access key.
            bool mnemonic = true;
            PopulateImageContextMenu(layer, true, cm, tree, selectHandler, clickHandler, imagesSupported, showImage, showVisualBlankImage, displayStyle, mnemonic, 0, false);

            return cm;
        }

        /// <summary>
        /// Creates a new ImageContextMenu. The layer must have a non null image list. 
        /// </summary>
        public static ImageContextMenu CreateNewContextMenu(CptLayer layer, EventHandler clickHandler, String tree)
        {
            ImageContextMenu cm = new ImageContextMenu(layer.SimpleImageList);

            bool imagesSupported = true;
            bool showImage = true;
            bool showVisualBlankImage = false;
            DisplayStyle displayStyle = DisplayStyle.Name;
            bool mnemonic = true;

            // No select handler is given, so only the click handler is attached, to leaf items.
            PopulateImageContextMenu(layer, true, cm, tree, null, clickHandler, imagesSupported, showImage, showVisualBlankImage, displayStyle, mnemonic, 0, false);

            return cm;
        }
	}
}
