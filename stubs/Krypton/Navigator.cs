// Stand-in for ComponentFactory.Krypton.Navigator (outside code, not served by any registry): a
// navigator is a plain control with a strip of tabs, one per visible page, showing the selected
// page below it.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Navigator
{
	public enum NavigatorMode { BarTabGroup, BarRibbonTabGroup }
	public enum CloseButtonAction { None, RemovePage, HidePage }

	public class KryptonPage : Panel
	{
		private bool _visible = true;
		internal KryptonNavigator Navigator;

		public Image ImageSmall { get; set; }
		public string ToolTipTitle { get; set; }

		/// <summary>Whether the page has a tab in its navigator (selected or not).</summary>
		public new bool Visible
		{
			get { return _visible; }
			set
			{
				_visible = value;
				if (Navigator != null)
					Navigator.UpdatePages();
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (Navigator != null)
				Navigator.Invalidate();
		}
	}

	public class KryptonPageCollection : Collection<KryptonPage>
	{
		private readonly KryptonNavigator _owner;
		internal KryptonPageCollection(KryptonNavigator owner) { _owner = owner; }

		protected override void InsertItem(int index, KryptonPage item)
		{
			base.InsertItem(index, item);
			item.Navigator = _owner;
			_owner.UpdatePages();
		}

		protected override void RemoveItem(int index)
		{
			KryptonPage page = this[index];
			base.RemoveItem(index);
			page.Navigator = null;
			_owner.Controls.Remove(page);
			_owner.UpdatePages();
		}
	}

	public class ShowContextMenuArgs : EventArgs
	{
		public ShowContextMenuArgs(KryptonContextMenu menu) { KryptonContextMenu = menu; }
		public KryptonContextMenu KryptonContextMenu { get; private set; }
		public bool Cancel { get; set; }
	}

	public class PaletteContent
	{
		/// <summary>
		/// The font is always the system menu font, whatever the state, unlike Krypton, where the
		/// content font comes from the palette in use.
		/// </summary>
		public Font GetContentShortTextFont(PaletteState state) { return SystemFonts.MenuFont; }
		public Color GetContentShortTextColor1(PaletteState state)
		{
			return state == PaletteState.Disabled ? SystemColors.GrayText : SystemColors.ControlText;
		}
	}

	public class PaletteCheckButton { public PaletteContent Content { get; } = new PaletteContent(); }
	public class PaletteNavigatorNormal { public PaletteCheckButton CheckButton { get; } = new PaletteCheckButton(); }
	public class PaletteRibbonGeneral { public Font TextFont { get; set; } }
	public class PaletteContentText { public PaletteTextHotkeyPrefix Prefix { get; set; } }
	public class PaletteTabContent { public PaletteContentText ShortText { get; } = new PaletteContentText(); }
	public class PaletteTabDraw { public Color TextColor { get; set; } }
	public class PaletteRibbonTab
	{
		public PaletteTabContent Content { get; } = new PaletteTabContent();
		public PaletteTabDraw TabDraw { get; } = new PaletteTabDraw();
	}
	public class PaletteNavigatorState
	{
		public PaletteRibbonGeneral RibbonGeneral { get; } = new PaletteRibbonGeneral();
		public PaletteRibbonTab RibbonTab { get; } = new PaletteRibbonTab();
	}

	public class NavigatorButton
	{
		public ButtonSpec CloseButton { get; } = new ButtonSpec();
		public ButtonDisplay ContextButtonDisplay { get; set; }
		public CloseButtonAction CloseButtonAction { get; set; }
	}

	/// <summary>
	/// Here a navigator only draws a strip of text tabs, plus "x" and "[]" glyphs, across a fixed
	/// 24-pixel header and handles clicks on them. NavigatorMode is stored but never changes the
	/// look, whereas Krypton's navigator lays itself out differently for each mode.
	/// </summary>
	public class KryptonNavigator : Control
	{
		private const int HeaderHeight = 24;
		private const int ButtonWidth = 18;
		private KryptonPage _selected;

		public KryptonNavigator()
		{
			Pages = new KryptonPageCollection(this);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}

		public KryptonPageCollection Pages { get; private set; }
		public NavigatorButton Button { get; } = new NavigatorButton();
		public NavigatorMode NavigatorMode { get; set; }
		public PaletteNavigatorNormal StateNormal { get; } = new PaletteNavigatorNormal();
		public PaletteNavigatorState StateCommon { get; } = new PaletteNavigatorState();
		public PaletteNavigatorState StateSelected { get; } = new PaletteNavigatorState();

		public event EventHandler SelectedPageChanged;
		public event EventHandler<ShowContextMenuArgs> ShowContextMenu;

		public KryptonPage SelectedPage
		{
			get { return _selected; }
			set
			{
				if (_selected == value)
					return;
				_selected = value;
				UpdatePages();
				if (SelectedPageChanged != null)
					SelectedPageChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>Shows the selected page (or the first visible one) and takes the others out.</summary>
		internal void UpdatePages()
		{
			if (_selected == null || !_selected.Visible || !Pages.Contains(_selected))
			{
				KryptonPage first = null;
				foreach (KryptonPage p in Pages)
					if (p.Visible) { first = p; break; }
				if (first != _selected)
				{
					_selected = first;
					if (SelectedPageChanged != null)
						SelectedPageChanged(this, EventArgs.Empty);
				}
			}
			foreach (KryptonPage p in Pages)
				if (p != _selected)
					Controls.Remove(p);
			if (_selected != null && !Controls.Contains(_selected))
				Controls.Add(_selected);
			PerformLayout();
			Invalidate();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (_selected != null)
				_selected.Bounds = new Rectangle(0, HeaderHeight, Width, Math.Max(0, Height - HeaderHeight));
		}

		protected virtual bool ShowMaximize { get { return false; } }

		protected virtual void OnMaximizeRestore() { }

		private Rectangle CloseRect { get { return new Rectangle(Width - ButtonWidth - 2, 3, ButtonWidth, HeaderHeight - 6); } }
		private Rectangle MaximizeRect { get { return new Rectangle(Width - 2 * ButtonWidth - 4, 3, ButtonWidth, HeaderHeight - 6); } }

		private Rectangle[] TabRects(Graphics g)
		{
			Rectangle[] rects = new Rectangle[Pages.Count];
			int x = 2;
			Font font = StateCommon.RibbonGeneral.TextFont ?? Font;
			for (int i = 0; i < Pages.Count; i++)
			{
				if (!Pages[i].Visible)
					continue;
				int w = (int)g.MeasureString(Pages[i].Text, font).Width + 12;
				rects[i] = new Rectangle(x, 2, w, HeaderHeight - 2);
				x += w + 2;
			}
			return rects;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			IPalette palette = KryptonManager.CurrentGlobalPalette;
			Color back = palette.GetBackColor1(PaletteBackStyle.PanelToolTip, PaletteState.Normal);
			Color header = palette.GetRibbonBackColor4(PaletteRibbonBackStyle.HeaderForm, PaletteState.Normal);
			Color border = palette.GetBorderColor1(PaletteBorderStyle.ToolTip, PaletteState.Normal);
			using (Brush b = new SolidBrush(header))
				g.FillRectangle(b, 0, 0, Width, HeaderHeight);
			Font font = StateCommon.RibbonGeneral.TextFont ?? Font;
			Color selectedText = StateSelected.RibbonTab.TabDraw.TextColor.IsEmpty ? ForeColor : StateSelected.RibbonTab.TabDraw.TextColor;
			Rectangle[] rects = TabRects(g);
			for (int i = 0; i < Pages.Count; i++)
			{
				if (rects[i].IsEmpty)
					continue;
				bool selected = Pages[i] == _selected;
				if (selected)
					using (Brush b = new SolidBrush(back))
						g.FillRectangle(b, rects[i]);
				using (Pen p = new Pen(border))
					g.DrawRectangle(p, rects[i]);
				TextRenderer.DrawText(g, Pages[i].Text, font, rects[i], selected ? selectedText : ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
			}
			if (Button.CloseButtonAction != CloseButtonAction.None || Button.ContextButtonDisplay != ButtonDisplay.Hide)
				TextRenderer.DrawText(g, "x", Font, CloseRect, ForeColor);
			if (ShowMaximize)
				TextRenderer.DrawText(g, "[]", Font, MaximizeRect, ForeColor);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Y >= HeaderHeight)
				return;
			if (e.Button == MouseButtons.Right)
			{
				OnShowContextMenu(e.Location);
				return;
			}
			if (CloseRect.Contains(e.Location))
			{
				Button.CloseButton.PerformClick();
				return;
			}
			if (ShowMaximize && MaximizeRect.Contains(e.Location))
			{
				OnMaximizeRestore();
				return;
			}
			using (Graphics g = CreateGraphics())
			{
				Rectangle[] rects = TabRects(g);
				for (int i = 0; i < rects.Length; i++)
					if (rects[i].Contains(e.Location))
						SelectedPage = Pages[i];
			}
		}

		/// <summary>
		/// The menu holds a heading and an item group (close, maximize); handlers may hide entries.
		/// The entries still visible are shown as a plain context menu.
		/// </summary>
		private void OnShowContextMenu(Point location)
		{
			KryptonContextMenu menu = new KryptonContextMenu();
			menu.Items.Add(new KryptonContextMenuItem(_selected != null ? _selected.Text : string.Empty));
			KryptonContextMenuItems items = new KryptonContextMenuItems();
			KryptonContextMenuItem close = new KryptonContextMenuItem("Close");
			KryptonContextMenuItem maximize = new KryptonContextMenuItem("Maximize/Restore");
			items.Items.Add(close);
			items.Items.Add(maximize);
			menu.Items.Add(items);
			ShowContextMenuArgs args = new ShowContextMenuArgs(menu);
			if (ShowContextMenu != null)
				ShowContextMenu(this, args);
			if (args.Cancel)
				return;
			ContextMenuStrip strip = new ContextMenuStrip();
			if (close.Visible)
				strip.Items.Add(close.Text, null, delegate { Button.CloseButton.PerformClick(); });
			if (maximize.Visible && ShowMaximize)
				strip.Items.Add(maximize.Text, null, delegate { OnMaximizeRestore(); });
			if (strip.Items.Count > 0)
				strip.Show(this, location);
		}
	}
}
