/*
 * Holds a serializable font and color choice, starting as 8.5-point Tahoma in black on white, and
 * can hand out an independent copy of itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.TaskMerlin;

namespace Drabetro.TaskMerlin
{
	[Serializable]
	public class FontAndColorSettings
	{
		public string FontName = "Tahoma";
		public float FontSize = 8.5F;
		/// <summary>
		/// Colors are stored as ARGB integers, not Color values.
		/// </summary>
		public int ForegroundColor = Color.Black.ToArgb ();
		public int BackgroundColor = Color.White.ToArgb ();

		public FontAndColorSettings ()
		{
		}

		public FontAndColorSettings Copy ()
		{
			FontAndColorSettings newSettings = new FontAndColorSettings ();
			newSettings.FontName = this.FontName;
			newSettings.FontSize = this.FontSize;
			newSettings.ForegroundColor = this.ForegroundColor;
			newSettings.BackgroundColor = this.BackgroundColor;

			return newSettings;
		}

	}
}
