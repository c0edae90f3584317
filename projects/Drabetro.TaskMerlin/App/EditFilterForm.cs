/*
 * Works on two paths: editing an existing filter copies it into a clip and chains to the clip
 * constructor, while creating one starts from a clip alone. OK checks the name and the row filter,
 * and creates the component only for a new filter. It then writes the fields into the filter's row
 * and saves them through the filter layer. The shared WindowLayout carries the form's size and
 * place from one opening to the next.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// Creates or edits a filter: its name, description, row filter over the items, sort order
	/// and whether other users see it (public). The row filter is tried on the items before it
	/// is saved. Saving raises CptSaved; Cpt is the saved filter.
	/// </summary>
	internal class EditFilterForm : KryptonForm
	{
		private DBCptLayers DBLayers;
		private ClipFilter Clip;
		/// <summary>
		/// Shared with the caller; FormClosing writes the last place and size back into it.
		/// </summary>
		private WindowLayout Position;

		internal FilterCpt Cpt;
		internal SavedCptEventHandler CptSaved;
		internal bool IsClosing;

		private TextBox txtName;
		private TextBox txtDescription;
		private TextBox txtQuery;
		private TextBox txtSortBy;
		private CheckBox chkPublic;

		private FilterCptLayer Layer { get { return DBLayers.Filter; } }

		internal EditFilterForm(DBCptLayers dbLayers, FilterCpt cpt, WindowLayout position)
			: this(dbLayers, dbLayers.Filter.CreateClip(cpt), position)
		{
			// Runs after the chained constructor, so it replaces that constructor's "New Filter"
			// title; a set Cpt is what makes btnOK_Click treat the filter as existing.
			Cpt = cpt;
			Text = "Edit Filter - " + cpt.Name;
			chkPublic.Checked = cpt.DBRow.Flags_PublicFilter;
		}

		internal EditFilterForm(DBCptLayers dbLayers, ClipFilter clip, WindowLayout position)
		{
			DBLayers = dbLayers;
			Clip = clip;
			Position = position;
			InitializeComponent();
			Text = "New Filter";
			txtName.Text = clip.Name;
			txtDescription.Text = clip.Description;
			txtQuery.Text = clip.Query;
			txtSortBy.Text = clip.SortBy;
			// Once a form has closed, the layout no longer counts as first-time, and later forms
			// reopen at its place and size instead of centered on the parent.
			if (!position.FirstTime)
			{
				StartPosition = FormStartPosition.Manual;
				Location = position.Location;
				Size = position.Size;
			}
			FormClosing += new FormClosingEventHandler(EditFilterForm_FormClosing);
		}

		private TextBox Field(string label, int y, int height)
		{
			Label lbl = new Label();
			lbl.Text = label;
			lbl.Location = new Point(12, y + 3);
			lbl.Size = new Size(90, 20);
			TextBox box = new TextBox();
			box.Location = new Point(106, y);
			box.Size = new Size(366, height);
			box.Multiline = height > 24;
			box.ScrollBars = box.Multiline ? ScrollBars.Vertical : ScrollBars.None;
			box.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Controls.Add(lbl);
			Controls.Add(box);
			return box;
		}

		private void InitializeComponent()
		{
			ClientSize = new Size(484, 260);
			txtName = Field("&Name:", 12, 20);
			txtDescription = Field("&Description:", 40, 20);
			txtQuery = Field("&Filter:", 68, 90);
			txtSortBy = Field("&Sort by:", 166, 20);
			chkPublic = new CheckBox();
			chkPublic.Text = "&Public (all users see this filter)";
			chkPublic.Location = new Point(106, 194);
			chkPublic.AutoSize = true;
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Location = new Point(316, 226);
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.Click += new EventHandler(btnOK_Click);
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(397, 226);
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.AddRange(new Control[] { chkPublic, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "EditFilterForm";
		}

		/// <summary>
		/// A row filter the item table does not accept is reported and not saved.
		/// </summary>
		private bool QueryIsValid()
		{
			try
			{
				// Setting RowFilter and Sort on a view of the item table throws for an expression
				// the table cannot evaluate, which is what this test relies on; the view is only a
				// probe and is thrown away.
				DataView view = new DataView(DBLayers.Item.DBTable.DSTable);
				view.RowFilter = txtQuery.Text;
				view.Sort = txtSortBy.Text;
				view.Dispose();
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Invalid Filter", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (txtName.Text.Trim() == string.Empty)
			{
				MessageBox.Show(this, "The filter needs a name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (!QueryIsValid())
			{
				return;
			}
			// Taken before the component is created, so CptSaved reports a new filter as new.
			bool isNew = (Cpt == null);
			if (isNew)
			{
				Clip.Name = txtName.Text.Trim();
				Clip.Description = txtDescription.Text;
				Clip.Query = txtQuery.Text;
				Clip.SortBy = txtSortBy.Text;
				Cpt = Layer.CreateComponent(Layer.Root, Clip);
			}
			// Both paths end in this one row edit, which also sets the public flag that the clip
			// is not given.
			Cpt.DBRow.BeginEdit();
			Cpt.DBRow.Name = txtName.Text.Trim();
			Cpt.DBRow.Description = txtDescription.Text;
			Cpt.DBRow.Query = txtQuery.Text;
			Cpt.DBRow.SortBy = txtSortBy.Text;
			Cpt.DBRow.Flags_PublicFilter = chkPublic.Checked;
			Cpt = Layer.ModifyComponentRow(Cpt);
			if (CptSaved != null)
			{
				CptSaved(this, new SavedCptEventArgs(Cpt, isNew));
			}
			DialogResult = DialogResult.OK;
		}

		private void EditFilterForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			IsClosing = true;
			Position.FirstTime = false;
			Position.Location = Location;
			Position.Size = Size;
		}
	}
}
