// Stand-in for the tab control assembly (UltraWinTabControl) that UltraWinSchedule's appointment dialog uses: a plain
// Windows Forms control that draws a row of tabs and shows the page of the selected one.

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	public enum TabOrientation
	{
		TopLeft,
	}
}

namespace Infragistics.Win.UltraWinTabControl
{
	public class UltraTabPageControl : Panel
	{
		private UltraTab tab;

		public UltraTab Tab { get { return this.tab; } internal set { this.tab = value; } }
	}

	public class UltraTabSharedControlsPage : Panel
	{
	}

	public class TabPageMargins
	{
		private int left;
		private int top;
		private int right;
		private int bottom;

		public int Left { get { return this.left; } set { this.left = value; } }
		public int Top { get { return this.top; } set { this.top = value; } }
		public int Right { get { return this.right; } set { this.right = value; } }
		public int Bottom { get { return this.bottom; } set { this.bottom = value; } }
	}

	public class UltraTab
	{
		private string key;
		private string text;
		private UltraTabPageControl tabPage;
		private bool enabled = true;
		private bool visible = true;
		internal UltraTabControl control;

		public string Key { get { return this.key; } set { this.key = value; } }

		public UltraTabPageControl TabPage
		{
			get { return this.tabPage; }
			set
			{
				this.tabPage = value;
				if (value != null)
					value.Tab = this;
			}
		}

		// A disabled tab can't be clicked; a hidden one is not drawn.
		public bool Enabled { get { return this.enabled; } set { this.enabled = value; this.Invalidate(); } }
		public bool Visible { get { return this.visible; } set { this.visible = value; this.Invalidate(); } }
		public bool Active { get { return this.control != null && this.control.ActiveTab == this; } }
		public bool Selected { get { return this.control != null && this.control.SelectedTab == this; } }

		private void Invalidate()
		{
			if (this.control != null)
				this.control.Invalidate();
		}

		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = value;
				if (this.control != null)
					this.control.Invalidate();
			}
		}
	}

	public class UltraTabsCollection : ReadOnlyCollectionBase
	{
		private UltraTabControl control;

		internal UltraTabsCollection(UltraTabControl control)
		{
			this.control = control;
		}

		public UltraTab this[int index] { get { return (UltraTab)this.InnerList[index]; } }

		public UltraTab this[string key]
		{
			get
			{
				foreach (UltraTab tab in this.InnerList)
				{
					if (tab.Key == key)
						return tab;
				}
				throw new ArgumentException(key);
			}
		}

		public int IndexOf(string key)
		{
			for (int i = 0; i < this.InnerList.Count; i++)
			{
				if (this[i].Key == key)
					return i;
			}
			return -1;
		}

		public void AddRange(UltraTab[] tabs)
		{
			foreach (UltraTab tab in tabs)
				tab.control = this.control;
			this.InnerList.AddRange(tabs);
			if (this.control.SelectedTab == null && this.InnerList.Count > 0)
				this.control.SelectedTab = this[0];
		}
	}

	public class UltraTabControl : Control
	{
		private const int TabHeight = 22;
		private UltraTabsCollection tabs;
		private UltraTab selectedTab;
		private UltraTab activeTab;
		private int minTabWidth;
		private ArrayList sharedControls = new ArrayList();
		private DefaultableBoolean useOsThemes;
		private UltraTabSharedControlsPage sharedControlsPage;
		private Infragistics.Win.UltraWinTabs.TabOrientation tabOrientation;
		private TabPageMargins tabPageMargins = new TabPageMargins();

		public UltraTabControl()
		{
			this.tabs = new UltraTabsCollection(this);
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public UltraTabsCollection Tabs { get { return this.tabs; } }
		public UltraTabSharedControlsPage SharedControlsPage { get { return this.sharedControlsPage; } set { this.sharedControlsPage = value; this.PerformLayout(); } }
		/// <summary>
		/// Only stored: the tabs are always drawn as one row along the top, unlike the library's
		/// control, which places its tabs by this orientation.
		/// </summary>
		public Infragistics.Win.UltraWinTabs.TabOrientation TabOrientation { get { return this.tabOrientation; } set { this.tabOrientation = value; } }
		public TabPageMargins TabPageMargins { get { return this.tabPageMargins; } }
		public int MinTabWidth { get { return this.minTabWidth; } set { this.minTabWidth = value; this.Invalidate(); } }
		public ArrayList SharedControls { get { return this.sharedControls; } }
		/// <summary>
		/// Only stored: drawing here uses plain system pens and brushes whatever this holds, unlike
		/// the library's control, which can draw with the operating system theme.
		/// </summary>
		public DefaultableBoolean UseOsThemes { get { return this.useOsThemes; } set { this.useOsThemes = value; } }

		// The tab with the focus; activating a tab selects it.
		public UltraTab ActiveTab
		{
			get { return this.activeTab; }
			set
			{
				this.activeTab = value;
				if (value != null)
					this.SelectedTab = value;
			}
		}

		public UltraTab SelectedTab
		{
			get { return this.selectedTab; }
			set
			{
				this.selectedTab = value;
				foreach (UltraTab tab in this.tabs)
				{
					if (tab.TabPage != null)
						tab.TabPage.Visible = tab == value;
				}
				this.PerformLayout();
				this.Invalidate();
			}
		}

		private Rectangle GetTabRect(int index)
		{
			int x = 2;
			for (int i = 0; ; i++)
			{
				int width = this.tabs[i].Visible ? Math.Max(this.minTabWidth, TextRenderer.MeasureText(this.tabs[i].Text ?? string.Empty, this.Font).Width + 12) : 0;
				if (i == index)
					return new Rectangle(x, 2, width, TabHeight - 2);
				x += width;
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			Rectangle page = new Rectangle(this.tabPageMargins.Left, TabHeight + this.tabPageMargins.Top,
				this.Width - this.tabPageMargins.Left - this.tabPageMargins.Right, this.Height - TabHeight - this.tabPageMargins.Top - this.tabPageMargins.Bottom);
			if (this.sharedControlsPage != null)
			{
				this.sharedControlsPage.Bounds = page;
				this.sharedControlsPage.SendToBack();
			}
			if (this.selectedTab != null && this.selectedTab.TabPage != null)
			{
				this.selectedTab.TabPage.Bounds = page;
				this.selectedTab.TabPage.BringToFront();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, TabHeight, this.Width - 1, this.Height - TabHeight - 1);
			for (int i = 0; i < this.tabs.Count; i++)
			{
				if (!this.tabs[i].Visible)
					continue;
				Rectangle rect = this.GetTabRect(i);
				if (this.tabs[i] == this.selectedTab)
				{
					rect.Inflate(0, 2);
					e.Graphics.FillRectangle(SystemBrushes.Window, rect);
				}
				e.Graphics.DrawRectangle(SystemPens.ControlDark, rect);
				TextRenderer.DrawText(e.Graphics, this.tabs[i].Text, this.Font, rect, this.ForeColor);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			for (int i = 0; i < this.tabs.Count; i++)
			{
				if (this.tabs[i].Visible && this.tabs[i].Enabled && this.GetTabRect(i).Contains(e.Location))
					this.ActiveTab = this.tabs[i];
			}
		}
	}
}
