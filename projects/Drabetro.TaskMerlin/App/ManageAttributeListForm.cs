/*
 * A resizable dialog listing the values of one attribute layer, with New, Edit, Delete and a Close
 * button that cancels. Each click builds a fresh AttributeComponentManager and then reloads the
 * whole list, selecting the value the manager returned. The protected constructor and the virtual
 * load and click methods let a subclass list something else. That constructor leaves Layer null,
 * so a subclass overrides every member that reads it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// The whole list of an attribute's values (item types, statuses, priorities...), to create,
	/// edit and delete them through the attribute manager.
	/// </summary>
	internal class ManageAttributeListForm : KryptonForm
	{
		protected DBCptLayers DBLayers;
		private AttributeCptLayer Layer;
		protected ListView lvValues;

		/// <summary>
		/// Chains to the protected constructor first, so lvValues exists before LoadValues fills
		/// it.
		/// </summary>
		internal ManageAttributeListForm(DBCptLayers dbLayers, AttributeCptLayer layer, AttributeCpt selectedCpt) : this(dbLayers)
		{
			Layer = layer;
			Text = "Manage " + layer.TypeName + " List";
			LoadValues(selectedCpt);
		}

		protected ManageAttributeListForm(DBCptLayers dbLayers)
		{
			DBLayers = dbLayers;
			InitializeComponent();
		}

		/// <summary>
		/// Every button goes in the right-hand column at x 300, anchored top-right so it stays
		/// beside the list on resize. Close passes a null handler and is re-anchored to the bottom.
		/// </summary>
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
			lvValues = new ListView();
			lvValues.View = System.Windows.Forms.View.List;
			lvValues.FullRowSelect = true;
			lvValues.MultiSelect = false;
			lvValues.HideSelection = false;
			lvValues.Location = new Point(12, 12);
			lvValues.Size = new Size(276, 300);
			lvValues.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lvValues.DoubleClick += new EventHandler(btnEdit_Click);
			Controls.Add(lvValues);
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
			Name = "ManageAttributeListForm";
		}

		/// <summary>
		/// Rebuilds the list from the layer's root children, in their order. Passing null leaves
		/// nothing selected, as after a delete.
		/// </summary>
		protected virtual void LoadValues(DBCpt selectedCpt)
		{
			lvValues.SmallImageList = Layer.ImageList;
			lvValues.Items.Clear();
			foreach (AttributeCpt cpt in Layer.Root.ChildList)
			{
				ListViewItem item = lvValues.Items.Add(cpt.Name, cpt.ImageIndex);
				item.Tag = cpt;
				item.Selected = (cpt == selectedCpt);
			}
		}

		protected DBCpt SelectedCpt
		{
			// With MultiSelect off there is at most one selected item, and its Tag holds the
			// component LoadValues stored.
			get { return lvValues.SelectedItems.Count == 0 ? null : (DBCpt)lvValues.SelectedItems[0].Tag; }
		}

		private AttributeComponentManager Manager()
		{
			return new AttributeComponentManager(this, DBLayers, Layer);
		}

		protected virtual void btnNew_Click(object sender, EventArgs e)
		{
			// Returns before any clip is created when the layer refuses to add custom types.
			if (!Layer.HandleAddCustomTypes()) return;
			LoadValues(Manager().Create(Layer.CreateClip()));
		}

		protected virtual void btnEdit_Click(object sender, EventArgs e)
		{
			AttributeCpt cpt = (AttributeCpt)SelectedCpt;
			if (cpt == null) return;
			LoadValues(Manager().Edit(cpt));
		}

		protected virtual void btnDelete_Click(object sender, EventArgs e)
		{
			AttributeCpt cpt = (AttributeCpt)SelectedCpt;
			if (cpt == null) return;
			Manager().Delete(cpt, true);
			LoadValues(null);
		}
	}
}
