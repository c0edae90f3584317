/*
 * A panel that takes the focus when clicked and passes its key presses, arrow keys included, to
 * PanelKeyDown listeners. It repaints when it gains or loses the focus and on resize. Over its
 * normal painting it draws a visual-styles text-box edge when DrawBorder is on and styles are
 * active. Otherwise it draws a 3D border in Border3DStyle when DrawBorder is on or BorderStyleType
 * is Style3D, and otherwise only the panel's own BorderStyle shows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Drabetro.Riverview
{
	/// <summary>
	/// A panel that takes the focus and reports its keys (PanelKeyDown), with a choice of borders:
	/// its BorderStyle, a 3D border (Border3DStyle), or a text-box border drawn with the visual
	/// styles (DrawBorder).
	/// </summary>
	public class Panel3D : Panel
	{
		private Border3DStyle m_border3DStyle = Border3DStyle.Flat;
		private BorderStyleType m_borderStyleType = BorderStyleType.StyleNormal;
		private bool m_drawBorder;

		public event KeyEventHandler PanelKeyDown;

		public Panel3D()
		{
			SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public Border3DStyle Border3DStyle
		{
			get { return m_border3DStyle; }
			set { m_border3DStyle = value; Invalidate(); }
		}

		public BorderStyleType BorderStyleType
		{
			get { return m_borderStyleType; }
			set { m_borderStyleType = value; Invalidate(); }
		}

		public bool DrawBorder
		{
			get { return m_drawBorder; }
			set { m_drawBorder = value; Invalidate(); }
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// The arrow keys are claimed as input keys so they reach OnKeyDown instead of moving
			// the focus to another control.
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (PanelKeyDown != null)
				PanelKeyDown(this, e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// The focus is taken before the base handler runs, so MouseDown handlers already see
			// the panel focused.
			Focus();
			base.OnMouseDown(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// With DrawBorder off and BorderStyleType set to Style3D, ControlPaint draws the 3D
			// border even when visual styles are active.
			if (m_drawBorder && Application.RenderWithVisualStyles)
				new VisualStyleRenderer(VisualStyleElement.TextBox.TextEdit.Normal).DrawEdge(e.Graphics, ClientRectangle, Edges.Left | Edges.Top | Edges.Right | Edges.Bottom, EdgeStyle.Sunken, EdgeEffects.Flat);
			else if (m_drawBorder || m_borderStyleType == BorderStyleType.Style3D)
				ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, m_border3DStyle);
		}
	}
}
