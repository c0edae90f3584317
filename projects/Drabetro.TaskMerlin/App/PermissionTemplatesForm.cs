/*
 * Shows the permission templates in a list box and, for the one picked, eight check boxes
 * mirroring eight flags of its TMPermissions. Labels, Values and the indices in SaveCurrent must
 * keep the same order, since check box i is compared with and written to value i. Each selection
 * change first writes back the template on screen, then loads the next one. Cancel drops changes
 * to the template still shown, but templates saved on earlier switches stay saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// The permission templates the users are given: what the users of each template may manage
	/// (the attribute lists, public filters) and whether they see all items and edit all fields.
	/// A changed template is saved when another one is picked or the form is closed with OK.
	/// </summary>
	internal class PermissionTemplatesForm : KryptonForm
	{
		private DBCptLayers DBLayers;
		private ListBox lbTemplates;
		private CheckBox[] chkPermissions;
		/// <summary>
		/// The template whose flags the check boxes show; null until the first selection.
		/// </summary>
		private PermissionCpt Current;

		private static readonly string[] Labels = { "Manage item &types", "Manage &statuses", "Manage &contexts", "Manage &priorities", "Manage &impacts", "Edit public &filters", "See &all items", "Edit all fi&elds" };

		internal PermissionTemplatesForm(DBCptLayers dbLayers, PermissionCpt permissionCpt)
		{
			DBLayers = dbLayers;
			InitializeComponent();
			Text = "Permission Templates";
			foreach (PermissionCpt cpt in dbLayers.Permission.Root.ChildList)
			{
				// Setting SelectedIndex fires SelectedIndexChanged, which loads the check boxes.
				// Current is still null then, so SaveCurrent does nothing.
				int index = lbTemplates.Items.Add(cpt);
				if (cpt == permissionCpt)
				{
					lbTemplates.SelectedIndex = index;
				}
			}
			// When the given template is not in the list, the first one is shown. An empty list
			// leaves every box unchecked.
			if (lbTemplates.SelectedIndex < 0 && lbTemplates.Items.Count > 0)
			{
				lbTemplates.SelectedIndex = 0;
			}
		}

		private void InitializeComponent()
		{
			lbTemplates = new ListBox();
			lbTemplates.DisplayMember = "Name";
			lbTemplates.Location = new Point(12, 12);
			lbTemplates.Size = new Size(180, 220);
			lbTemplates.SelectedIndexChanged += new EventHandler(lbTemplates_SelectedIndexChanged);
			Controls.Add(lbTemplates);
			chkPermissions = new CheckBox[Labels.Length];
			for (int i = 0; i < Labels.Length; i++)
			{
				chkPermissions[i] = new CheckBox();
				chkPermissions[i].Text = Labels[i];
				chkPermissions[i].Location = new Point(204, 12 + i * 26);
				chkPermissions[i].AutoSize = true;
				Controls.Add(chkPermissions[i]);
			}
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Location = new Point(246, 242);
			btnOK.Click += new EventHandler(btnOK_Click);
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(327, 242);
			Controls.AddRange(new Control[] { btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(414, 276);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "PermissionTemplatesForm";
		}

		private bool[] Values(TMPermissions permissions)
		{
			PermissionsGeneral general = permissions.General;
			return new bool[] { general.CanManageItemTypes, general.CanManageStatusTypes, general.CanManageContextTypes, general.CanManagePriorityTypes, general.CanManageImpactTypes, general.CanEditPublicFilters, permissions.Access.AllItems, permissions.Item.FieldEdit.AllFields };
		}

		/// <summary>
		/// Writes the check boxes into the template shown, when any of them changed.
		/// </summary>
		private void SaveCurrent()
		{
			if (Current == null) return;
			TMPermissions permissions = Current.DBRow.Data.TMPermissions.TMPermissions;
			bool[] old = Values(permissions);
			bool changed = false;
			for (int i = 0; i < old.Length; i++)
			{
				changed |= (old[i] != chkPermissions[i].Checked);
			}
			// Untouched templates are not rewritten, so only a real change begins a row edit.
			if (!changed) return;
			PermissionsGeneral general = permissions.General;
			general.CanManageItemTypes = chkPermissions[0].Checked;
			general.CanManageStatusTypes = chkPermissions[1].Checked;
			general.CanManageContextTypes = chkPermissions[2].Checked;
			general.CanManagePriorityTypes = chkPermissions[3].Checked;
			general.CanManageImpactTypes = chkPermissions[4].Checked;
			general.CanEditPublicFilters = chkPermissions[5].Checked;
			permissions.Access.AllItems = chkPermissions[6].Checked;
			permissions.Item.FieldEdit.AllFields = chkPermissions[7].Checked;
			// The flags go into the row's data, and Current is replaced by what ModifyComponentRow
			// returns, so later saves work on that component.
			Current.DBRow.BeginEdit();
			Current.DBRow.Data.Write();
			Current = DBLayers.Permission.ModifyComponentRow(Current);
		}

		private void lbTemplates_SelectedIndexChanged(object sender, EventArgs e)
		{
			SaveCurrent();
			// A cleared selection leaves the boxes as they were, with no template to save them
			// into.
			Current = (PermissionCpt)lbTemplates.SelectedItem;
			if (Current == null) return;
			bool[] values = Values(Current.DBRow.Data.TMPermissions.TMPermissions);
			for (int i = 0; i < values.Length; i++)
			{
				chkPermissions[i].Checked = values[i];
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Saves the template still on screen, which otherwise is saved only by picking
			// another.
			SaveCurrent();
			DialogResult = DialogResult.OK;
		}
	}
}
