/*
 * Asks for a folder in a modal dialog. The constructor fills the tree and preselects the given
 * item. OK, Enter or a double-click copies the selected node's item into SelectedCpt and closes
 * with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// Asks for a folder of the folder tree (a move or paste target), the given item selected
	/// first. The tree shows the items the folders pane shows.
	/// </summary>
	internal class SelectItemForm : KryptonForm
	{
		private TreeView tvItems;
		private Label lblPrompt;
		private Button btnOK;
		private Button btnCancel;

		/// <summary>
		/// Keeps the preselected item until OK replaces it, so after Cancel it still holds the
		/// constructor's value.
		/// </summary>
		internal ItemCpt SelectedCpt;

		internal SelectItemForm(ItemCptTreeView folderTree, DBCptLayers dbLayers, ItemCpt selectedCpt, string prompt, string caption)
		{

			InitializeComponent();
			Text = caption;
			lblPrompt.Text = prompt;
			bool showItems = dbLayers.LoginCpt.Settings.ShowItemsInFolderView;
			// Only folders are listed unless the login's settings show items in the folder view.
			Cpts.Control.PopulateTreeView(dbLayers.Item, tvItems, 1, delegate(Cpt cpt) { return showItems || ((ItemCpt)cpt).DBRow.Folder; }, new CptStringMethod(dbLayers.Item.Name));
			SelectedCpt = selectedCpt;
			if (selectedCpt != null)
			{
				Cpts.Control.SelectTreeViewCpt(tvItems, selectedCpt);
			}
		}

		private void InitializeComponent()
		{
			this.lblPrompt = new Label();
			this.tvItems = new TreeView();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.lblPrompt.Location = new Point(12, 9);
			this.lblPrompt.Size = new Size(300, 20);
			this.lblPrompt.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tvItems.Name = "tvItems";
			this.tvItems.Location = new Point(12, 32);
			this.tvItems.Size = new Size(300, 300);
			this.tvItems.HideSelection = false;
			this.tvItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tvItems.DoubleClick += new EventHandler(btnOK_Click);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "OK";
			this.btnOK.Location = new Point(156, 342);
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.Click += new EventHandler(btnOK_Click);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(237, 342);
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(324, 376);
			this.Controls.AddRange(new Control[] { this.lblPrompt, this.tvItems, this.btnOK, this.btnCancel });
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "SelectItemForm";
			this.ResumeLayout(false);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// With no node selected the click is ignored and the dialog stays open.
			if (tvItems.SelectedNode == null)
			{
				return;
			}
			SelectedCpt = (ItemCpt)tvItems.SelectedNode.Tag;
			DialogResult = DialogResult.OK;
		}
	}
}
