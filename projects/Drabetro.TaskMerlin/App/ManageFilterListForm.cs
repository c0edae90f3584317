using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// The whole list of the filters the login may edit, to create, edit and delete them through
	/// the filter editor.
	/// </summary>
	internal class ManageFilterListForm : ManageAttributeListForm
	{
		internal ManageFilterListForm(DBCptLayers dbLayers, FilterCpt selectedCpt) : base(dbLayers)
		{
			Name = "ManageFilterListForm";
			Text = "Manage Filter List";
			LoadValues(selectedCpt);
		}

		protected override void LoadValues(DBCpt selectedCpt)
		{
			lvValues.SmallImageList = DBLayers.Filter.ImageList;
			lvValues.Items.Clear();
			// The core filters (search, reminders, calendar) are the program's own and stay out.
			foreach (FilterCpt cpt in DBLayers.Filter.Root.ChildList)
			{
				if (!DBLayers.Filter.IsUserEditableCpt(cpt)) continue;
				ListViewItem item = lvValues.Items.Add(cpt.Name, cpt.ImageIndex);
				item.Tag = cpt;
				item.Selected = (cpt == selectedCpt);
			}
		}

		protected override void btnNew_Click(object sender, EventArgs e)
		{
			LoadValues(new FilterEditor(this, DBLayers).Create(DBLayers.Filter.CreateClip()));
		}

		protected override void btnEdit_Click(object sender, EventArgs e)
		{
			if (SelectedCpt == null) return;
			LoadValues(new FilterEditor(this, DBLayers).Edit((FilterCpt)SelectedCpt));
		}

		protected override void btnDelete_Click(object sender, EventArgs e)
		{
			if (SelectedCpt == null) return;
			new FilterEditor(this, DBLayers).Delete((FilterCpt)SelectedCpt, true);
			LoadValues(null);
		}
	}
}
