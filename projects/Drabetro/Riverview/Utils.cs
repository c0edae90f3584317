using System;
using System.Windows.Forms;

namespace Drabetro.Riverview
{
	/// <summary>
	/// Display helpers: visual styles and the scaling of design sizes to the screen's resolution
	/// (designed at 96 dpi).
	/// </summary>
	public class Utils
	{
		private static float s_scaleX, s_scaleY;

		public static void EnableVisualStyles()
		{
			Application.EnableVisualStyles();
		}

		public static bool IsVisualStylesEnabled
		{
			get { return Application.RenderWithVisualStyles; }
		}

		private static void ReadScale()
		{
			if (s_scaleX != 0f)
				return;
			using (Control c = new Control())
			using (System.Drawing.Graphics g = c.CreateGraphics())
			{
				s_scaleX = g.DpiX / 96f;
				s_scaleY = g.DpiY / 96f;
			}
		}

		public static int ScaledX(int x)
		{
			ReadScale();
			return (int)Math.Round(x * s_scaleX);
		}

		public static int ScaledY(int y)
		{
			ReadScale();
			return (int)Math.Round(y * s_scaleY);
		}

		/// <summary>
		/// Has the tree view work out its scroll bars again, so none is left over from an earlier
		/// content.
		/// </summary>
		public static void FixTreeViewScrollBar(TreeView treeView)
		{
			bool scrollable = treeView.Scrollable;
			treeView.BeginUpdate();
			treeView.Scrollable = false;
			treeView.Scrollable = scrollable;
			treeView.EndUpdate();
		}
	}
}
