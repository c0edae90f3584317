using System.Drawing;
using System.Drawing.Drawing2D;

namespace Drabetro.Riverview.Resources
{
	/// <summary>
	/// The menu icons of the rich text box context menu, drawn at 16 x 16 (the image files are not
	/// part of the sources).
	/// </summary>
	internal class MenuIcons
	{
		private static Bitmap s_trashCan, s_write;

		/// <summary>A bin: lid and body with ribs.</summary>
		internal static Bitmap TrashCan16x1632
		{
			get
			{
				if (s_trashCan == null)
				{
					s_trashCan = new Bitmap(16, 16);
					using (Graphics g = Graphics.FromImage(s_trashCan))
					{
						g.SmoothingMode = SmoothingMode.AntiAlias;
						g.FillRectangle(Brushes.Silver, 4, 4, 8, 11);
						g.DrawRectangle(Pens.DimGray, 4, 4, 8, 11);
						g.DrawLine(Pens.DimGray, 2, 3, 13, 3);
						g.DrawLine(Pens.DimGray, 6, 1, 9, 1);
						for (int x = 6; x <= 10; x += 2)
							g.DrawLine(Pens.Gray, x, 6, x, 13);
					}
				}
				return s_trashCan;
			}
		}

		/// <summary>A pencil drawn across a sheet.</summary>
		internal static Bitmap WriteHS16x16
		{
			get
			{
				if (s_write == null)
				{
					s_write = new Bitmap(16, 16);
					using (Graphics g = Graphics.FromImage(s_write))
					{
						g.SmoothingMode = SmoothingMode.AntiAlias;
						g.FillRectangle(Brushes.White, 1, 2, 10, 13);
						g.DrawRectangle(Pens.Gray, 1, 2, 10, 13);
						using (Pen pencil = new Pen(Color.Goldenrod, 3))
							g.DrawLine(pencil, 14, 1, 6, 9);
						g.FillPolygon(Brushes.DimGray, new Point[] { new Point(4, 12), new Point(5, 9), new Point(7, 11) });
					}
				}
				return s_write;
			}
		}
	}
}
