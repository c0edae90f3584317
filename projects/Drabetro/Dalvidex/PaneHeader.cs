/*
 * Draws a header strip: a horizontal gradient from LeftColor to RightColor across the whole client
 * area, with the control's text on top of it. Changing either colour or the text invalidates the
 * control, so the next paint shows the change.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Drabetro.Dalvidex
{
	/// <summary>A title bar: its text on a gradient from LeftColor to RightColor.</summary>
	public class PaneHeader : Control
	{
		private Color m_leftColor = SystemColors.ActiveCaption;
		private Color m_rightColor = SystemColors.Control;

		public PaneHeader()
		{
			// The gradient spans the full width, so each resize repaints all of it, and double
			// buffering keeps that from flickering.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}

		public Color LeftColor
		{
			get { return m_leftColor; }
			set { m_leftColor = value; Invalidate(); }
		}

		public Color RightColor
		{
			get { return m_rightColor; }
			set { m_rightColor = value; Invalidate(); }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The brush is built from the client rectangle, so a control with no width or no
			// height paints nothing.
			if (Width <= 0 || Height <= 0)
				return;
			using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, m_leftColor, m_rightColor, LinearGradientMode.Horizontal))
				e.Graphics.FillRectangle(brush, ClientRectangle);
			// The text starts 4 pixels in from the left. NoPrefix shows '&' as itself instead of
			// underlining the next letter, and a text too long to fit ends in an ellipsis.
			TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - 4, Height), ForeColor,
				TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
		}
	}
}
