/*
 * Base of the drop-down boxes: a value panel covering the whole control, with an arrow button on
 * its right edge. A left press on either shows the button pressed and calls the subclass's
 * DropDown; this does not happen in the designer. The panel's painting is handed to PaintValue, so
 * a subclass only draws its value and opens its list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.Riverview
{
	/// <summary>
	/// Base of the drop-down boxes: a value panel with an arrow button; pressing either drops the
	/// list down.
	/// </summary>
	public abstract class DropDownBox : UserControl
	{
		protected readonly Panel3D pnlValue = new Panel3D();
		protected readonly DropDownButton btnSelect = new DropDownButton();

		protected DropDownBox()
		{
			pnlValue.BackColor = SystemColors.Window;
			pnlValue.BorderStyle = BorderStyle.Fixed3D;
			pnlValue.Paint += delegate(object sender, PaintEventArgs e) { PaintValue(e.Graphics); };
			pnlValue.MouseDown += new MouseEventHandler(Value_MouseDown);
			btnSelect.MouseDown += new MouseEventHandler(Value_MouseDown);
			Controls.Add(btnSelect);
			Controls.Add(pnlValue);
			DropDownHeight = 200;
			Size = new Size(121, 21);
		}

		public int DropDownHeight { get; set; }

		protected abstract void PaintValue(Graphics g);

		protected abstract void DropDown();

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			pnlValue.SetBounds(0, 0, Width, Height);
			// The button sits 2 pixels inside the panel on three sides; at the default width of
			// 121 that is x = 121 − 19 = 102. BringToFront keeps it above the panel, which covers
			// the same area.
			btnSelect.SetBounds(Width - 19, 2, 17, Height - 4);
			btnSelect.BringToFront();
		}

		private void Value_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || DesignMode)
				return;
			btnSelect.DownPress();
			DropDown();
		}
	}
}
