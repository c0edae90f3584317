/*
 * Lets the user pick one list view item from a list dropped down under the box, inside a separate
 * borderless form that belongs to the box's form. The box itself shows only the small image of the
 * chosen item. A click or an activation in the list goes through Choose, which copies the selected
 * item into SelectedItem, hides the form and raises SelectedIndexChanged. Escape, or the form
 * losing activation, hides it without a choice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.Riverview
{
	/// <summary>
	/// A drop-down box that shows its selected list item (by its image) and drops a list view down
	/// in a borderless form to choose another.
	/// </summary>
	public class ComboBoxListView : DropDownBox
	{
		public Form frmListView;
		public ListView lvListView;
		private ListViewItem m_selectedItem;

		public event EventHandler SelectedIndexChanged;

		public ComboBoxListView()
		{
			lvListView = new ListView();
			lvListView.Dock = DockStyle.Fill;
			lvListView.MultiSelect = false;
			lvListView.HideSelection = false;
			lvListView.ItemActivate += delegate { Choose(); };
			lvListView.Click += delegate { Choose(); };
			lvListView.KeyDown += delegate(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Escape) frmListView.Hide(); };
			frmListView = new Form();
			frmListView.FormBorderStyle = FormBorderStyle.None;
			frmListView.ShowInTaskbar = false;
			frmListView.StartPosition = FormStartPosition.Manual;
			frmListView.Controls.Add(lvListView);
			frmListView.Deactivate += delegate { frmListView.Hide(); };
		}

		public int DropDownWidth
		{
			get { return frmListView.Width; }
			set { frmListView.Width = value; }
		}

		public ImageList ImageList
		{
			get { return lvListView.SmallImageList; }
			set { lvListView.SmallImageList = value; }
		}

		public ListViewItem SelectedItem
		{
			get { return m_selectedItem; }
			set
			{
				m_selectedItem = value;
				if (value != null)
				{
					// Setting an item also selects it in the list and scrolls it into view, so the
					// list opens at the current choice. The value panel is repainted in every
					// case, null included.
					value.Selected = true;
					value.EnsureVisible();
				}
				pnlValue.Invalidate();
			}
		}

		protected override void PaintValue(Graphics g)
		{
			if (m_selectedItem == null || lvListView.SmallImageList == null)
				return;
			int index = m_selectedItem.ImageIndex;
			// An image index outside the image list draws nothing. The 16×16 image is centred
			// vertically: a client height of 20 gives y = (20 − 16) / 2 = 2.
			if (index >= 0 && index < lvListView.SmallImageList.Images.Count)
				g.DrawImage(lvListView.SmallImageList.Images[index], 2, (pnlValue.ClientSize.Height - 16) / 2, 16, 16);
		}

		protected override void DropDown()
		{
			// The form opens just below the box, in screen coordinates, DropDownHeight pixels
			// tall; its width is whatever DropDownWidth last set.
			frmListView.Location = PointToScreen(new Point(0, Height));
			frmListView.Height = DropDownHeight;
			frmListView.Show(FindForm());
			lvListView.Focus();
		}

		private void Choose()
		{
			if (lvListView.SelectedItems.Count == 0)
				return;
			SelectedItem = lvListView.SelectedItems[0];
			frmListView.Hide();
			if (SelectedIndexChanged != null)
				SelectedIndexChanged(this, EventArgs.Empty);
		}
	}
}
