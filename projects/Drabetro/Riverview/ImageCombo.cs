/*
 * A drop-down list that cannot be typed in and paints each entry itself. An ImageComboItem with a
 * valid ImageIndex gets its 16×16 image from ImageList, and each entry's ToString text is drawn
 * beside it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.Riverview
{
	/// <summary>
	/// A drop-down list that draws each ImageComboItem with its image from ImageList.
	/// </summary>
	public class ImageCombo : ComboBox
	{
		public ImageCombo()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		public ImageList ImageList { get; set; }

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			// An index outside the items, such as −1, leaves only the background drawn.
			if (e.Index < 0 || e.Index >= Items.Count)
				return;
			ImageComboItem item = Items[e.Index] as ImageComboItem;
			int x = e.Bounds.Left + 2;
			if (item != null && ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
			{
				e.Graphics.DrawImage(ImageList.Images[item.ImageIndex], x, e.Bounds.Top + (e.Bounds.Height - 16) / 2, 16, 16);
				// The text moves 18 pixels right for the image, so entries without a valid image
				// start 2 pixels in and do not line up with entries that have one.
				x += 18;
			}
			TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), e.Font, new Rectangle(x, e.Bounds.Top, e.Bounds.Right - x, e.Bounds.Height),
				e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
			e.DrawFocusRectangle();
		}
	}
}
