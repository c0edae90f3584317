using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.Riverview
{
	/// <summary>
	/// A menu item whose image is taken by index from an image list: its OverrideImageList if set,
	/// else the list of the ImageContextMenu it belongs to (through its parent items). CanCheck
	/// marks items whose check state is toggled when they are chosen.
	/// </summary>
	public class ImageMenuItem : ToolStripMenuItem
	{
		private int m_imageIndex = -1;
		private List<Image> m_overrideImageList;

		public ImageMenuItem()
		{
		}

		public ImageMenuItem(string text) : base(text)
		{
		}

		public bool CanCheck { get; set; }

		public int ItemHeight { get; set; }

		public bool ImageOnly
		{
			get { return DisplayStyle == ToolStripItemDisplayStyle.Image; }
			set { DisplayStyle = value ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText; }
		}

		public List<Image> OverrideImageList
		{
			get { return m_overrideImageList; }
			set { m_overrideImageList = value; Invalidate(); }
		}

		public new int ImageIndex
		{
			get { return m_imageIndex; }
			set { m_imageIndex = value; Invalidate(); }
		}

		private List<Image> ImageSource
		{
			get
			{
				if (m_overrideImageList != null)
					return m_overrideImageList;
				ImageMenuItem parent = OwnerItem as ImageMenuItem;
				if (parent != null)
					return parent.ImageSource;
				ImageContextMenu menu = Owner as ImageContextMenu;
				return menu != null ? menu.SimpleImageList : null;
			}
		}

		public bool IsValidImageIndex
		{
			get
			{
				List<Image> images = ImageSource;
				return images != null && m_imageIndex >= 0 && m_imageIndex < images.Count;
			}
		}

		/// <summary>An image set on the item wins over the one from the image list.</summary>
		public override Image Image
		{
			get
			{
				Image image = base.Image;
				if (image == null && IsValidImageIndex)
					image = ImageSource[m_imageIndex];
				return image;
			}
			set { base.Image = value; }
		}

		/// <summary>
		/// The shortcut of a right-click menu's item acts only while the focus is inside the control
		/// whose ContextMenuStrip that menu is, as on Windows: Mono's container controls offer every
		/// key to the shortcuts of every menu of the window first.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message m, Keys keyData)
		{
			ToolStripItem top = this;
			while (top.OwnerItem != null)
				top = top.OwnerItem;
			if (top.Owner is ContextMenuStrip)
			{
				Control focus = Control.FromChildHandle(m.HWnd);
				while (focus != null && focus.ContextMenuStrip != top.Owner)
					focus = focus.Parent;
				if (focus == null)
					return false;
			}
			return base.ProcessCmdKey(ref m, keyData);
		}

		public override Size GetPreferredSize(Size constrainingSize)
		{
			Size size = base.GetPreferredSize(constrainingSize);
			if (ItemHeight > size.Height)
				size.Height = ItemHeight;
			return size;
		}

		/// <summary>The access key of a text: the character after '&amp;', else its first character.</summary>
		private static char KeyOf(string text)
		{
			if (string.IsNullOrEmpty(text))
				return '\0';
			int amp = text.IndexOf('&');
			if (amp >= 0 && amp < text.Length - 1)
				return char.ToUpperInvariant(text[amp + 1]);
			return char.ToUpperInvariant(text[0]);
		}

		/// <summary>
		/// Looks for the item of the given key among the items of this item's level, beginning
		/// after this item (startAfterThis) or at the top, and wrapping round; with searchSubItems
		/// also in their submenus. command tells whether one item (Execute), several (Select) or
		/// none (Ignore) have that key. Returns the first found.
		/// </summary>
		public ImageMenuItem FindItemByKey(char key, bool searchSubItems, ref MenuCharCommand command, bool startAfterThis)
		{
			command = MenuCharCommand.Ignore;
			ToolStrip owner = Owner;
			if (owner == null)
				return null;
			List<ImageMenuItem> found = new List<ImageMenuItem>();
			int count = owner.Items.Count;
			int start = startAfterThis ? owner.Items.IndexOf(this) + 1 : 0;
			for (int i = 0; i < count; i++)
				Collect(owner.Items[(start + i) % count], char.ToUpperInvariant(key), searchSubItems, found);
			if (found.Count == 0)
				return null;
			command = found.Count == 1 ? MenuCharCommand.Execute : MenuCharCommand.Select;
			return found[0];
		}

		private static void Collect(ToolStripItem item, char key, bool searchSubItems, List<ImageMenuItem> found)
		{
			ImageMenuItem imi = item as ImageMenuItem;
			if (imi == null)
				return;
			if (imi.Enabled && KeyOf(imi.Text) == key)
				found.Add(imi);
			if (searchSubItems)
				foreach (ToolStripItem child in imi.DropDownItems)
					Collect(child, key, true, found);
		}
	}
}
