/*
 * Paints a combo-box arrow button. It looks pressed from DownPress until the mouse is released or
 * leaves it, and inactive while disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.Riverview
{
	/// <summary>
	/// The arrow button of a drop-down box. DownPress shows it pressed until the mouse is let go.
	/// </summary>
	public class DropDownButton : Control
	{
		private bool m_pressed;

		public DropDownButton()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			// The button cannot take the focus, so pressing it leaves the focus where it was.
			SetStyle(ControlStyles.Selectable, false);
		}

		public void DownPress()
		{
			m_pressed = true;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			m_pressed = false;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			m_pressed = false;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Disabled wins over pressed.
			ButtonState state = !Enabled ? ButtonState.Inactive : (m_pressed ? ButtonState.Pushed : ButtonState.Normal);
			ControlPaint.DrawComboButton(e.Graphics, ClientRectangle, state);
		}
	}
}
