using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Colour swatch (Panel) laid over a grid cell while a colour is edited: a click opens the
	/// colour dialog, and a colour chosen there goes to Panel.BackColor and raises ColorChanged.
	/// </summary>
	public class DGColorPicker : UserControl
	{
		public Panel Panel = new Panel();

		public event EventHandler ColorChanged;

		public DGColorPicker()
		{
			Controls.Add(Panel);
			Panel.Click += delegate { OnClick(EventArgs.Empty); };
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = Panel.BackColor;
				if (dialog.ShowDialog(this) != DialogResult.OK) return;
				Panel.BackColor = dialog.Color;
			}
			if (ColorChanged != null) ColorChanged(this, EventArgs.Empty);
		}
	}
}
