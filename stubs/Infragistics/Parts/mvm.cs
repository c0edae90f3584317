// Stand-in members of the missing Infragistics.Win core that the multi-month view (UltraMonthViewMulti and its
// elements) calls, added to the core stand-in classes declared elsewhere under stubs/Infragistics.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial class UIElement
	{
		private IToolTipItem toolTipItem;

		// The element's rectangle, set without dirtying its children.
		protected Rectangle rectValue { get { return this.rect; } set { this.rect = value; } }

		// Moves the element and, when asked, its children.
		public void Offset(int deltaX, int deltaY, bool recursive)
		{
			if (recursive)
			{
				this.Offset(deltaX, deltaY);
				return;
			}
			this.rect.Offset(deltaX, deltaY);
		}

		public IToolTipItem ToolTipItem { get { return this.toolTipItem; } set { this.toolTipItem = value; } }
	}

	public partial class UIElementsCollection
	{
		public int IndexOf(UIElement element)
		{
			return this.InnerList.IndexOf(element);
		}
	}

	public partial class DependentTextUIElement
	{
		private IUIElementTextProvider provider;

		public DependentTextUIElement(UIElement parent, IUIElementTextProvider provider) : base(parent)
		{
			this.provider = provider;
		}

		public IUIElementTextProvider Provider { get { return this.provider; } }
	}

	public partial class HeaderUIElementBase
	{
		public HeaderUIElementBase(UIElement parent, bool adjustable, bool moveable) : base(parent)
		{
		}
	}

	public partial class ImageUIElement
	{
		private Image image;

		public ImageUIElement(UIElement parent, Image image) : base(parent)
		{
			this.image = image;
		}

		public Image Image { get { return this.image; } set { this.image = value; } }
	}

	public partial struct AppearanceData
	{
		public static void HVAlignFromContentAlignment(ContentAlignment alignment, ref HAlign hAlign, ref VAlign vAlign)
		{
			int value = (int)alignment;
			hAlign = (value & 0x111) != 0 ? HAlign.Left : (value & 0x222) != 0 ? HAlign.Center : HAlign.Right;
			vAlign = value <= 0x4 ? VAlign.Top : value <= 0x40 ? VAlign.Middle : VAlign.Bottom;
		}
	}

	public static partial class DrawUtility
	{
		// Places the rectangle inside the container as the alignment says.
		public static void AdjustHAlign(HAlign hAlign, ref Rectangle rect, Rectangle container)
		{
			if (hAlign == HAlign.Center)
				rect.X = container.X + (container.Width - rect.Width) / 2;
			else if (hAlign == HAlign.Right)
				rect.X = container.Right - rect.Width;
			else
				rect.X = container.X;
		}

		public static void AdjustVAlign(VAlign vAlign, ref Rectangle rect, Rectangle container)
		{
			if (vAlign == VAlign.Middle)
				rect.Y = container.Y + (container.Height - rect.Height) / 2;
			else if (vAlign == VAlign.Bottom)
				rect.Y = container.Bottom - rect.Height;
			else
				rect.Y = container.Y;
		}

		// A grey copy of the image; pixels of the transparent colour stay transparent.
		public static Image CreateDisabledImage(Image image, Color transparentColor)
		{
			Bitmap bitmap = new Bitmap(image.Width, image.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				ImageAttributes attributes = new ImageAttributes();
				if (!transparentColor.IsEmpty && transparentColor != Color.Transparent)
					attributes.SetColorKey(transparentColor, transparentColor);
				attributes.SetColorMatrix(new ColorMatrix(new float[][]
				{
					new float[] { 0.3f, 0.3f, 0.3f, 0, 0 },
					new float[] { 0.59f, 0.59f, 0.59f, 0, 0 },
					new float[] { 0.11f, 0.11f, 0.11f, 0, 0 },
					new float[] { 0, 0, 0, 0.5f, 0 },
					new float[] { 0.2f, 0.2f, 0.2f, 0, 1 },
				}));
				g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			}
			return bitmap;
		}
	}

	public partial class ScrollButtonUIElement
	{
		private ScrollButton scrollButtonType;
		private UIElementButtonState buttonState;

		public ScrollButtonUIElement(UIElement parent, ScrollButton scrollButtonType) : base(parent)
		{
			this.scrollButtonType = scrollButtonType;
		}

		public ScrollButton ScrollButtonType { get { return this.scrollButtonType; } }

		public UIElementButtonState ButtonState { get { return this.buttonState; } set { this.buttonState = value; } }

		public bool CanClickButton { get { return this.Enabled; } }

		// Forgets a press, so a held button stops repeating its click.
		protected void ResetCaptureFlags()
		{
			this.buttonState = UIElementButtonState.Normal;
		}
	}

	public partial class ToolTipInfo
	{
		private string toolTipText;
		private Point location;

		public string ToolTipText { get { return this.toolTipText; } set { this.toolTipText = value; } }

		public Point Location { get { return this.location; } set { this.location = value; } }
	}

	public static partial class Utilities
	{
		public static Timer CreateTimer()
		{
			return new Timer();
		}
	}

	public abstract partial class UltraControlBase
	{
		private IUIElementDrawFilter drawFilter;
		private IUIElementCreationFilter creationFilter;
		private IUIElementCursorFilter cursorFilter;

		public IUIElementDrawFilter DrawFilter { get { return this.drawFilter; } set { this.drawFilter = value; this.Invalidate(); } }

		public IUIElementCreationFilter CreationFilter { get { return this.creationFilter; } set { this.creationFilter = value; } }

		public IUIElementCursorFilter CursorFilter { get { return this.cursorFilter; } set { this.cursorFilter = value; } }
	}
}

namespace Infragistics.Win
{
	public interface IUIElementCursorFilter
	{
	}
}


