using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// The whole list of the filters the login may edit, to create, edit and delete them through
	/// the filter editor.
	/// </summary>
	internal class ManageFilterListForm : KryptonForm
	{
		private DBCptLayers DBLayers;
		private ListView lvFilters;

		internal ManageFilterListForm(DBCptLayers dbLayers, FilterCpt selectedCpt)
		{
			DBLayers = dbLayers;
			InitializeComponent();
			LoadFilters(selectedCpt);
		}

		private Button NewButton(string text, int y, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.Location = new Point(300, y);
			button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			button.Click += click;
			Controls.Add(button);
			return button;
		}

		private void InitializeComponent()
		{
			ClientSize = new Size(387, 324);
			lvFilters = new ListView();
			lvFilters.View = System.Windows.Forms.View.List;
			lvFilters.MultiSelect = false;
			lvFilters.HideSelection = false;
			lvFilters.Location = new Point(12, 12);
			lvFilters.Size = new Size(276, 300);
			lvFilters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lvFilters.DoubleClick += new EventHandler(btnEdit_Click);
			Controls.Add(lvFilters);
			NewButton("&New...", 12, btnNew_Click);
			NewButton("&Edit...", 42, btnEdit_Click);
			NewButton("&Delete", 72, btnDelete_Click);
			Button btnClose = NewButton("Close", 289, null);
			btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnClose.DialogResult = DialogResult.Cancel;
			CancelButton = btnClose;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "ManageFilterListForm";
			Text = "Manage Filter List";
		}

		private void LoadFilters(FilterCpt selectedCpt)
		{
			lvFilters.SmallImageList = DBLayers.Filter.ImageList;
			lvFilters.Items.Clear();
			// The core filters (search, reminders, calendar) are the program's own and stay out.
			foreach (FilterCpt cpt in DBLayers.Filter.Root.ChildList)
			{
				if (!DBLayers.Filter.IsUserEditableCpt(cpt)) continue;
				ListViewItem item = lvFilters.Items.Add(cpt.Name, cpt.ImageIndex);
				item.Tag = cpt;
				item.Selected = (cpt == selectedCpt);
			}
		}

		private FilterCpt SelectedCpt
		{
			get { return lvFilters.SelectedItems.Count == 0 ? null : (FilterCpt)lvFilters.SelectedItems[0].Tag; }
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			LoadFilters(new FilterEditor(this, DBLayers).Create(DBLayers.Filter.CreateClip()));
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			if (SelectedCpt == null) return;
			LoadFilters(new FilterEditor(this, DBLayers).Edit(SelectedCpt));
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (SelectedCpt == null) return;
			new FilterEditor(this, DBLayers).Delete(SelectedCpt, true);
			LoadFilters(null);
		}
	}
}
