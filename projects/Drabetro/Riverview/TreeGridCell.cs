/*
 * Paints a tree grid row's text cell as one level of a tree. The base class draws the text after
 * the left padding has been widened by the tree width, and then a plus/minus box and the node
 * image are drawn into that gap. Each level indents 16 pixels, the box takes the next 16, and an
 * image adds 18. A mouse press inside the box's column expands or collapses the node instead of
 * reaching the base cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.Riverview
{
	/// <summary>
	/// The tree cell of a node: indented by the node's level, with a plus/minus sign for nodes with
	/// children (a click on it expands or collapses) and the node's image before the text.
	/// </summary>
	public class TreeGridCell : DataGridViewTextBoxCell
	{
		private const int Indent = 16;
		private const int GlyphWidth = 16;

		public TreeGridNode OwningNode
		{
			get { return OwningRow as TreeGridNode; }
		}

		private Image NodeImage
		{
			get
			{
				TreeGridNode node = OwningNode;
				if (node == null)
					return null;
				ImageList images = node.DataGridView != null ? node.DataGridView.ImageList : null;
				// An ImageIndex outside the grid's ImageList, such as the -1 that every node
				// starts with, falls back to the column's DefaultNodeImage.
				if (images != null && node.ImageIndex >= 0 && node.ImageIndex < images.Images.Count)
					return images.Images[node.ImageIndex];
				TreeGridColumn column = OwningColumn as TreeGridColumn;
				return column != null ? column.DefaultNodeImage : null;
			}
		}

		private int TreeWidth
		{
			get
			{
				TreeGridNode node = OwningNode;
				int width = node != null ? node.Level * Indent + GlyphWidth : 0;
				// Example: a level-2 node with an image reserves 2*16 + 16 + 18 = 66 pixels.
				return NodeImage != null ? width + 18 : width;
			}
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
			DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
			DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			TreeGridNode node = OwningNode;
			if (node == null)
			{
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
				return;
			}
			Padding padding = cellStyle.Padding;
			cellStyle.Padding = new Padding(padding.Left + TreeWidth, padding.Top, padding.Right, padding.Bottom);
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			// The old padding is put back right after the base paint, so the widened padding does
			// not stay on the style passed in.
			cellStyle.Padding = padding;
			int x = cellBounds.Left + node.Level * Indent;
			int middle = cellBounds.Top + cellBounds.Height / 2;
			if (node.Nodes.Count > 0)
			{
				Rectangle glyph = new Rectangle(x + 4, middle - 4, 8, 8);
				graphics.FillRectangle(SystemBrushes.Window, glyph);
				graphics.DrawRectangle(SystemPens.ControlDark, glyph);
				graphics.DrawLine(SystemPens.ControlText, glyph.Left + 2, middle, glyph.Right - 2, middle);
				// An expanded node gets only the horizontal bar, a minus; a collapsed node also
				// gets the vertical bar, a plus.
				if (!node.IsExpanded)
					graphics.DrawLine(SystemPens.ControlText, glyph.Left + 4, glyph.Top + 2, glyph.Left + 4, glyph.Bottom - 2);
			}
			Image image = NodeImage;
			if (image != null)
				graphics.DrawImage(image, x + GlyphWidth, middle - 8, 16, 16);
		}

		protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
		{
			TreeGridNode node = OwningNode;
			// e.X is relative to the cell, and the hit area is the whole 16-pixel glyph column
			// rather than just the 8-pixel box, for any mouse button.
			if (node != null && node.Nodes.Count > 0 && e.X >= node.Level * Indent && e.X < node.Level * Indent + GlyphWidth)
			{
				if (node.IsExpanded)
					node.Collapse();
				else
					node.Expand();
				return;
			}
			base.OnMouseDown(e);
		}
	}
}
