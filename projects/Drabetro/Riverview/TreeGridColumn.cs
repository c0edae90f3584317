using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.Riverview
{
	/// <summary>The column of a TreeGridView that draws the tree; DefaultNodeImage is shown for nodes without an image.</summary>
	public class TreeGridColumn : DataGridViewTextBoxColumn
	{
		public TreeGridColumn()
		{
			CellTemplate = new TreeGridCell();
		}

		public Image DefaultNodeImage { get; set; }
	}
}
