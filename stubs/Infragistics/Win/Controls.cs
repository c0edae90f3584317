// Stand-in for the Infragistics formatted text and list view controls
// that the fragments place on their dialogs: plain Windows Forms controls with the members the fragments call.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Appearance, BorderStyle and Value are only stored here, and nothing paints them. The
	/// Infragistics label draws its value as formatted text with that appearance and border.
	/// </summary>
	public class UltraFormattedLinkLabel : Control
	{
		private Appearance appearance;
		private UIElementBorderStyle borderStyle;
		private object value;

		public Appearance Appearance { get { return this.appearance; } set { this.appearance = value; } }
		public UIElementBorderStyle BorderStyle { get { return this.borderStyle; } set { this.borderStyle = value; } }
		public object Value { get { return this.value; } set { this.value = value; } }

		public void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			if (this.appearance != null)
				this.appearance.MergeData(ref appData, ref flags);
		}
	}

	public partial class FormattedTextEditInfo
	{
		private EmbeddableEditorBase editor;

		public EmbeddableEditorBase Editor { get { return this.editor; } }
	}

	public partial class UltraFormattedTextEditor : Control
	{
		private FormattedTextEditInfo editInfo = new FormattedTextEditInfo();

		public FormattedTextEditInfo EditInfo { get { return this.editInfo; } }

		public bool IsInEditMode { get { return this.Focused; } }
	}
}

namespace Infragistics.Win.UltraWinListView
{
	public enum UltraListViewStyle
	{
		List,
	}

	public enum SelectionType
	{
		Single,
	}

	public class UltraListViewItem
	{
		private UltraListView listView;
		private string key;
		private string text;

		internal UltraListViewItem(UltraListView listView, string key, string text)
		{
			this.listView = listView;
			this.key = key;
			this.text = text;
		}

		public string Text { get { return this.text; } }

		public void BringIntoView()
		{
			// Only makes the item active and scrolls nothing. In Infragistics this scrolls the
			// list so that the item shows.
			this.listView.ActiveItem = this;
		}
	}

	public class UltraListViewItemsCollection : ReadOnlyCollectionBase
	{
		private UltraListView listView;

		internal UltraListViewItemsCollection(UltraListView listView)
		{
			this.listView = listView;
		}

		public UltraListViewItem this[int index] { get { return (UltraListViewItem)this.InnerList[index]; } }

		public UltraListViewItem Add(string key, string text)
		{
			UltraListViewItem item = new UltraListViewItem(this.listView, key, text);
			this.InnerList.Add(item);
			return item;
		}

		public void Clear()
		{
			this.listView.SelectedItems.Clear();
			this.InnerList.Clear();
		}
	}

	public class UltraListViewSelectedItemsCollection : ReadOnlyCollectionBase
	{
		private UltraListView listView;

		internal UltraListViewSelectedItemsCollection(UltraListView listView)
		{
			this.listView = listView;
		}

		public UltraListViewItem this[int index] { get { return (UltraListViewItem)this.InnerList[index]; } }

		public void Add(UltraListViewItem item)
		{
			this.InnerList.Add(item);
			this.listView.OnItemSelectionChanged();
		}

		public void Clear()
		{
			if (this.InnerList.Count == 0)
				return;
			this.InnerList.Clear();
			this.listView.OnItemSelectionChanged();
		}
	}

	public class UltraListViewItemSettings
	{
		private bool hideSelection = true;
		private SelectionType selectionType;

		public bool HideSelection { get { return this.hideSelection; } set { this.hideSelection = value; } }
		public SelectionType SelectionType { get { return this.selectionType; } set { this.selectionType = value; } }
	}

	public class UltraListViewScrollBarLook
	{
		private Appearance appearance;

		public Appearance Appearance { get { return this.appearance; } set { this.appearance = value; } }
	}

	public class UltraListViewListSettings
	{
		private bool multiColumn = true;
		private Size imageSize;

		public bool MultiColumn { get { return this.multiColumn; } set { this.multiColumn = value; } }
		public Size ImageSize { get { return this.imageSize; } set { this.imageSize = value; } }
	}

	public class ItemDoubleClickEventArgs : EventArgs
	{
		private UltraListViewItem item;

		public ItemDoubleClickEventArgs(UltraListViewItem item)
		{
			this.item = item;
		}

		public UltraListViewItem Item { get { return this.item; } }
	}

	public delegate void ItemDoubleClickEventHandler(object sender, ItemDoubleClickEventArgs e);

	public class ItemSelectionChangedEventArgs : EventArgs
	{
		private UltraListViewSelectedItemsCollection selectedItems;

		public ItemSelectionChangedEventArgs(UltraListViewSelectedItemsCollection selectedItems)
		{
			this.selectedItems = selectedItems;
		}

		public UltraListViewSelectedItemsCollection SelectedItems { get { return this.selectedItems; } }
	}

	public delegate void ItemSelectionChangedEventHandler(object sender, ItemSelectionChangedEventArgs e);

	/// <summary>
	/// Items, view, appearance and settings are only held, and this stub paints and hit-tests no
	/// items. The Infragistics list view draws its items in the chosen view.
	/// </summary>
	public class UltraListView : Control, ISupportInitialize
	{
		private Appearance appearance;
		private UIElementBorderStyle borderStyle;
		private Color imageTransparentColor;
		private UltraListViewStyle view;
		private UltraListViewItem activeItem;
		private int updateCount;
		private UltraListViewItemsCollection items;
		private UltraListViewSelectedItemsCollection selectedItems;
		private UltraListViewItemSettings itemSettings = new UltraListViewItemSettings();
		private UltraListViewScrollBarLook scrollBarLook = new UltraListViewScrollBarLook();
		private UltraListViewListSettings viewSettingsList = new UltraListViewListSettings();

		public event ItemDoubleClickEventHandler ItemDoubleClick;
		public event ItemSelectionChangedEventHandler ItemSelectionChanged;

		public UltraListView()
		{
			this.items = new UltraListViewItemsCollection(this);
			this.selectedItems = new UltraListViewSelectedItemsCollection(this);
		}

		public Appearance Appearance { get { return this.appearance; } set { this.appearance = value; } }
		public UIElementBorderStyle BorderStyle { get { return this.borderStyle; } set { this.borderStyle = value; } }
		public Color ImageTransparentColor { get { return this.imageTransparentColor; } set { this.imageTransparentColor = value; } }
		public UltraListViewStyle View { get { return this.view; } set { this.view = value; } }
		public UltraListViewItem ActiveItem { get { return this.activeItem; } set { this.activeItem = value; } }
		public UltraListViewItemsCollection Items { get { return this.items; } }
		public UltraListViewSelectedItemsCollection SelectedItems { get { return this.selectedItems; } }
		public UltraListViewItemSettings ItemSettings { get { return this.itemSettings; } }
		public UltraListViewScrollBarLook ScrollBarLook { get { return this.scrollBarLook; } }
		public UltraListViewListSettings ViewSettingsList { get { return this.viewSettingsList; } }
		public bool IsUpdating { get { return this.updateCount > 0; } }

		public void BeginUpdate()
		{
			this.updateCount++;
		}

		public void EndUpdate()
		{
			if (--this.updateCount == 0)
				this.Invalidate();
		}

		internal void OnItemSelectionChanged()
		{
			ItemSelectionChangedEventHandler handler = this.ItemSelectionChanged;
			if (handler != null)
				handler(this, new ItemSelectionChangedEventArgs(this.selectedItems));
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			// The event carries the active item, whatever point was double-clicked, and nothing is
			// raised when no item is active. Infragistics reports the item under the pointer.
			ItemDoubleClickEventHandler handler = this.ItemDoubleClick;
			if (handler != null && this.activeItem != null)
				handler(this, new ItemDoubleClickEventArgs(this.activeItem));
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}
}
