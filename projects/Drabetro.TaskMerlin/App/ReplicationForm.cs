/*
 * Lists every user except the source and the predefined ones in a checked list. OK reads the
 * source's XML settings once, then gives each ticked user those settings, the source's columns and
 * its six view values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// Copies a user's settings (options, grid columns and the filter and attribute views) to
	/// the users ticked in the list.
	/// </summary>
	internal class ReplicationForm : KryptonForm
	{
		private DBCptLayers DBLayers;
		private ActorCpt SourceCpt;
		private CheckedListBox clbUsers;

		internal ReplicationForm(DBCptLayers dbLayers, ActorCpt sourceCpt)
		{
			DBLayers = dbLayers;
			SourceCpt = sourceCpt;
			InitializeComponent();
			Text = "Replicate the settings of \"" + sourceCpt.Name + "\"";
			foreach (ActorCpt actorCpt in dbLayers.Actor.Root.ChildList)
			{
				// Comparison is by reference, which keeps the source out of its own targets.
				if (actorCpt != sourceCpt && !actorCpt.IsPredefined)
				{
					clbUsers.Items.Add(actorCpt);
				}
			}
		}

		private void InitializeComponent()
		{
			ClientSize = new Size(324, 276);
			Label lblUsers = new Label();
			lblUsers.Text = "&Copy the settings to:";
			lblUsers.Location = new Point(12, 12);
			lblUsers.AutoSize = true;
			clbUsers = new CheckedListBox();
			clbUsers.CheckOnClick = true;
			clbUsers.DisplayMember = "Name";
			clbUsers.Location = new Point(12, 32);
			clbUsers.Size = new Size(300, 200);
			clbUsers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Location = new Point(156, 242);
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.Click += new EventHandler(btnOK_Click);
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(237, 242);
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.AddRange(new Control[] { lblUsers, clbUsers, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "ReplicationForm";
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string settings = SourceCpt.ReadXMLSettings();
			// With nothing ticked the loop does no work and the form still closes with OK.
			foreach (ActorCpt actorCpt in clbUsers.CheckedItems)
			{
				actorCpt.WriteXMLSettings(settings);
				actorCpt.Columns = SourceCpt.Columns;
				actorCpt.ViewOfFilters = SourceCpt.ViewOfFilters;
				actorCpt.ViewOfItemTypes = SourceCpt.ViewOfItemTypes;
				actorCpt.ViewOfStatuses = SourceCpt.ViewOfStatuses;
				actorCpt.ViewOfPriorities = SourceCpt.ViewOfPriorities;
				actorCpt.ViewOfImpacts = SourceCpt.ViewOfImpacts;
				actorCpt.ViewOfContexts = SourceCpt.ViewOfContexts;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
