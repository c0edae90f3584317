// Stand-in for the toolbars assembly (UltraWinToolbars) that UltraWinSchedule's appointment dialog uses: a toolbars manager
// that holds its tools and toolbars and shows them in its dock areas as plain Windows Forms menu and tool strips.

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum DockedPosition
	{
		Left,
		Right,
		Top,
		Bottom,
	}

	public enum GrabHandleStyle
	{
		None,
	}

	public enum ToolDisplayStyle
	{
		ImageAndText,
	}

	public enum ToolbarStyle
	{
		Office2003,
	}

	public class ToolClickEventArgs : EventArgs
	{
		private ToolBase tool;

		public ToolClickEventArgs(ToolBase tool)
		{
			this.tool = tool;
		}

		public ToolBase Tool { get { return this.tool; } }
	}

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	public class BeforeToolDropdownEventArgs : CancelEventArgs
	{
		private ToolBase tool;

		public BeforeToolDropdownEventArgs(ToolBase tool)
		{
			this.tool = tool;
		}

		public ToolBase Tool { get { return this.tool; } }
	}

	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);

	public class ToolbarSettings
	{
		/// <summary>
		/// These settings are only stored: toolbars here are never customized, floated, hidden or
		/// redocked by the user, unlike the library, where they allow or forbid each of these.
		/// </summary>
		private DefaultableBoolean allowCustomize;
		private DefaultableBoolean allowDockBottom;
		private DefaultableBoolean allowDockLeft;
		private DefaultableBoolean allowDockRight;
		private DefaultableBoolean allowDockTop;
		private DefaultableBoolean allowFloating;
		private DefaultableBoolean allowHiding;
		private DefaultableBoolean fillEntireRow;
		private GrabHandleStyle grabHandleStyle;
		private TextPlacement captionPlacement;

		public DefaultableBoolean AllowCustomize { get { return this.allowCustomize; } set { this.allowCustomize = value; } }
		public DefaultableBoolean AllowDockBottom { get { return this.allowDockBottom; } set { this.allowDockBottom = value; } }
		public DefaultableBoolean AllowDockLeft { get { return this.allowDockLeft; } set { this.allowDockLeft = value; } }
		public DefaultableBoolean AllowDockRight { get { return this.allowDockRight; } set { this.allowDockRight = value; } }
		public DefaultableBoolean AllowDockTop { get { return this.allowDockTop; } set { this.allowDockTop = value; } }
		public DefaultableBoolean AllowFloating { get { return this.allowFloating; } set { this.allowFloating = value; } }
		public DefaultableBoolean AllowHiding { get { return this.allowHiding; } set { this.allowHiding = value; } }
		public DefaultableBoolean FillEntireRow { get { return this.fillEntireRow; } set { this.fillEntireRow = value; } }
		public GrabHandleStyle GrabHandleStyle { get { return this.grabHandleStyle; } set { this.grabHandleStyle = value; } }
		public TextPlacement CaptionPlacement { get { return this.captionPlacement; } set { this.captionPlacement = value; } }
	}

	public class ToolAppearances
	{
		private Appearance appearance;

		public Appearance Appearance { get { return this.appearance; } set { this.appearance = value; } }
	}

	// The settings every instance of a tool shares; the strip items showing the tool follow them.
	public class SharedProps
	{
		private bool enabled = true;
		private bool visible = true;
		private string caption = string.Empty;
		private string accessibleDescription;
		private Shortcut shortcut;
		private ToolDisplayStyle displayStyle;
		private ToolAppearances appearancesSmall = new ToolAppearances();
		private ArrayList items = new ArrayList();

		public bool Enabled { get { return this.enabled; } set { this.enabled = value; this.Apply(); } }
		public bool Visible { get { return this.visible; } set { this.visible = value; this.Apply(); } }
		public string Caption { get { return this.caption; } set { this.caption = value; this.Apply(); } }
		public string AccessibleDescription { get { return this.accessibleDescription; } set { this.accessibleDescription = value; this.Apply(); } }
		public Shortcut Shortcut { get { return this.shortcut; } set { this.shortcut = value; } }
		public ToolDisplayStyle DisplayStyle { get { return this.displayStyle; } set { this.displayStyle = value; } }
		public ToolAppearances AppearancesSmall { get { return this.appearancesSmall; } }

		internal void Bind(ToolStripItem item)
		{
			this.items.Add(item);
			this.Apply();
		}

		private void Apply()
		{
			foreach (ToolStripItem item in this.items)
			{
				item.Text = this.caption;
				item.AccessibleDescription = this.accessibleDescription;
				item.Enabled = this.enabled;
				if (item.Tag is InstanceProps)
					item.Available = this.visible && ((InstanceProps)item.Tag).Visible != DefaultableBoolean.False;
			}
		}
	}

	public class InstanceProps
	{
		private DefaultableBoolean visible;
		private bool isFirstInGroup;

		public DefaultableBoolean Visible { get { return this.visible; } set { this.visible = value; } }
		public bool IsFirstInGroup { get { return this.isFirstInGroup; } set { this.isFirstInGroup = value; } }
	}

	// A tool in a toolbar or menu is an instance of the manager's tool of the same key, whose shared props it shows.
	public abstract class ToolBase
	{
		private string key;
		private SharedProps sharedProps = new SharedProps();
		private InstanceProps instanceProps = new InstanceProps();

		protected ToolBase(string key)
		{
			this.key = key;
		}

		public string Key { get { return this.key; } }
		public SharedProps SharedProps { get { return this.sharedProps; } }
		public InstanceProps InstanceProps { get { return this.instanceProps; } }

		internal abstract ToolStripItem CreateItem(UltraToolbarsManager manager, bool inMenu);

		internal ToolStripItem CreateInstance(UltraToolbarsManager manager, bool inMenu)
		{
			ToolBase root = manager.Tools.Find(this.key) ?? this;
			ToolStripItem item = root.CreateItem(manager, inMenu);
			item.Tag = this.instanceProps;
			root.sharedProps.Bind(item);
			return item;
		}
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key)
		{
		}

		internal override ToolStripItem CreateItem(UltraToolbarsManager manager, bool inMenu)
		{
			ToolStripItem item;
			if (inMenu)
			{
				ToolStripMenuItem menuItem = new ToolStripMenuItem();
				menuItem.ShortcutKeys = (Keys)this.SharedProps.Shortcut;
				item = menuItem;
			}
			else
			{
				item = new ToolStripButton();
				item.DisplayStyle = this.SharedProps.DisplayStyle == ToolDisplayStyle.ImageAndText ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
			}
			Appearance appearance = this.SharedProps.AppearancesSmall.Appearance;
			if (appearance != null)
				item.Image = appearance.Image as Image;
			item.Click += delegate { manager.OnToolClick(new ToolClickEventArgs(this)); };
			return item;
		}
	}

	public class PopupMenuTool : ToolBase
	{
		private ToolsCollection tools = new ToolsCollection();

		public PopupMenuTool(string key) : base(key)
		{
		}

		public ToolsCollection Tools { get { return this.tools; } }

		internal override ToolStripItem CreateItem(UltraToolbarsManager manager, bool inMenu)
		{
			ToolStripMenuItem item = new ToolStripMenuItem();
			this.tools.AddItems(manager, item.DropDownItems, true);
			item.DropDownOpening += delegate { manager.OnBeforeToolDropdown(new BeforeToolDropdownEventArgs(this)); };
			return item;
		}
	}

	public class ToolsCollection : ReadOnlyCollectionBase
	{
		public ToolBase this[string key]
		{
			get
			{
				ToolBase tool = this.Find(key);
				if (tool == null)
					throw new ArgumentException(key);
				return tool;
			}
		}

		internal ToolBase Find(string key)
		{
			foreach (ToolBase tool in this.InnerList)
			{
				if (tool.Key == key)
					return tool;
			}
			return null;
		}

		public void AddRange(ToolBase[] tools)
		{
			this.InnerList.AddRange(tools);
		}

		internal void AddItems(UltraToolbarsManager manager, ToolStripItemCollection items, bool inMenu)
		{
			foreach (ToolBase tool in this.InnerList)
			{
				if (tool.InstanceProps.IsFirstInGroup && items.Count > 0)
					items.Add(new ToolStripSeparator());
				items.Add(tool.CreateInstance(manager, inMenu));
			}
		}
	}

	public class UltraToolbar
	{
		private string key;
		private string text;
		private int dockedColumn;
		private int dockedRow;
		private bool isMainMenuBar;
		private ToolbarSettings settings = new ToolbarSettings();
		private ToolsCollection tools = new ToolsCollection();

		public UltraToolbar(string key)
		{
			this.key = key;
		}

		public string Text { get { return this.text; } set { this.text = value; } }
		public int DockedColumn { get { return this.dockedColumn; } set { this.dockedColumn = value; } }
		public int DockedRow { get { return this.dockedRow; } set { this.dockedRow = value; } }
		public bool IsMainMenuBar { get { return this.isMainMenuBar; } set { this.isMainMenuBar = value; } }
		public ToolbarSettings Settings { get { return this.settings; } }
		public ToolsCollection Tools { get { return this.tools; } }

		internal ToolStrip CreateStrip(UltraToolbarsManager manager)
		{
			ToolStrip strip = this.isMainMenuBar ? new MenuStrip() : new ToolStrip();
			strip.Text = this.text;
			strip.Dock = DockStyle.Top;
			strip.GripStyle = ToolStripGripStyle.Hidden;
			this.tools.AddItems(manager, strip.Items, this.isMainMenuBar);
			return strip;
		}
	}

	public class UltraToolbarsCollection : ReadOnlyCollectionBase
	{
		public void AddRange(UltraToolbar[] toolbars)
		{
			this.InnerList.AddRange(toolbars);
		}
	}

	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		private ToolsCollection tools = new ToolsCollection();
		private UltraToolbarsCollection toolbars = new UltraToolbarsCollection();
		private ToolbarSettings toolbarSettings = new ToolbarSettings();
		private ArrayList dockAreas = new ArrayList();
		private bool enabled = true;
		/// <summary>
		/// Stored only, as is ShowFullMenusDelay: menus here always open with all their items,
		/// unlike the library, which can show recently used items first and expand the rest after a
		/// delay.
		/// </summary>
		private DefaultableBoolean alwaysShowMenusExpanded;
		private int designerFlags;
		private Control dockWithinContainer;
		private int showFullMenusDelay;
		/// <summary>
		/// Stored only: no quick customize button is added to the strips, unlike the library, which
		/// shows one at the end of each toolbar when this is true.
		/// </summary>
		private bool showQuickCustomizeButton = true;
		private ToolbarStyle style;

		public event ToolClickEventHandler ToolClick;
		public event BeforeToolDropdownEventHandler BeforeToolDropdown;

		public UltraToolbarsManager(IContainer container)
		{
			container.Add(this);
		}

		public ToolsCollection Tools { get { return this.tools; } }
		public UltraToolbarsCollection Toolbars { get { return this.toolbars; } }
		public ToolbarSettings ToolbarSettings { get { return this.toolbarSettings; } }
		public DefaultableBoolean AlwaysShowMenusExpanded { get { return this.alwaysShowMenusExpanded; } set { this.alwaysShowMenusExpanded = value; } }
		public int DesignerFlags { get { return this.designerFlags; } set { this.designerFlags = value; } }
		public Control DockWithinContainer { get { return this.dockWithinContainer; } set { this.dockWithinContainer = value; } }
		public int ShowFullMenusDelay { get { return this.showFullMenusDelay; } set { this.showFullMenusDelay = value; } }
		public bool ShowQuickCustomizeButton { get { return this.showQuickCustomizeButton; } set { this.showQuickCustomizeButton = value; } }
		public ToolbarStyle Style { get { return this.style; } set { this.style = value; } }

		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				this.enabled = value;
				foreach (UltraToolbarsDockArea dockArea in this.dockAreas)
					dockArea.Enabled = value;
			}
		}

		// The control's context menu shows the popup menu tool of the given key.
		public void SetContextMenuUltra(Control control, string popupMenuKey)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Opening += delegate(object sender, CancelEventArgs e)
			{
				PopupMenuTool tool = (PopupMenuTool)this.tools[popupMenuKey];
				if (menu.Items.Count == 0)
					tool.Tools.AddItems(this, menu.Items, true);
				this.OnBeforeToolDropdown(new BeforeToolDropdownEventArgs(tool));
			};
			control.ContextMenuStrip = menu;
		}

		internal void AddDockArea(UltraToolbarsDockArea dockArea)
		{
			this.dockAreas.Add(dockArea);
			dockArea.Enabled = this.enabled;
		}

		protected internal virtual void OnToolClick(ToolClickEventArgs e)
		{
			if (this.ToolClick != null)
				this.ToolClick(this, e);
		}

		protected internal virtual void OnBeforeToolDropdown(BeforeToolDropdownEventArgs e)
		{
			if (this.BeforeToolDropdown != null)
				this.BeforeToolDropdown(this, e);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	// A dock area shows the manager's toolbars docked at its position, each one a strip in the order of its row.
	public class UltraToolbarsDockArea : Control
	{
		private DockedPosition dockedPosition;
		private UltraToolbarsManager toolbarsManager;

		public DockedPosition DockedPosition
		{
			get { return this.dockedPosition; }
			set
			{
				this.dockedPosition = value;
				this.Dock = value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right : value == DockedPosition.Bottom ? DockStyle.Bottom : DockStyle.Top;
			}
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
			set
			{
				this.toolbarsManager = value;
				value.AddDockArea(this);
				// Only a Top dock area gets strips; Left, Right and Bottom areas stay empty,
				// unlike the library, which docks toolbars on any side.
				if (this.dockedPosition != DockedPosition.Top)
					return;
				List<UltraToolbar> rows = new List<UltraToolbar>();
				foreach (UltraToolbar toolbar in value.Toolbars)
					rows.Add(toolbar);
				rows.Sort(delegate(UltraToolbar x, UltraToolbar y) { return x.DockedRow.CompareTo(y.DockedRow); });
				int height = 0;
				for (int i = rows.Count - 1; i >= 0; i--)
				{
					ToolStrip strip = rows[i].CreateStrip(value);
					this.Controls.Add(strip);
					height += strip.Height;
				}
				this.Height = height;
			}
		}
	}
}
