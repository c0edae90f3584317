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
	}

	public partial struct AppearanceData
	{
	}

	public static partial class DrawUtility
	{
	}

	public partial class ScrollButtonUIElement
	{
	}

	public static partial class Utilities
	{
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
	/// <summary>
	/// Declares no members in this stub, unlike Infragistics, whose cursor filter interface has a
	/// method through which a filter chooses the cursor shown over an element.
	/// </summary>
	public interface IUIElementCursorFilter
	{
	}
}


