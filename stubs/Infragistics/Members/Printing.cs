// Stand-in members of the missing Infragistics core and UltraWinSchedule types that UltraWinSchedule's print document and
// Printing/ files call, grouped by type; the types themselves are declared in the other stub files.

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public static partial class DrawUtility
	{
		// Fills the visible part of the rectangle with the appearance's back colour, in grey for a grey-scale print.
		public static void DrawBackColor(Control control, Graphics graphics, ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool clip, AlphaBlendMode alphaBlendMode, ColorRenderMode colorRenderMode)
		{
			Color color = appearance.BackColor;
			if (color.IsEmpty)
				return;
			if (colorRenderMode != ColorRenderMode.Default)
			{
				int grey = (int)(color.R * 0.3 + color.G * 0.59 + color.B * 0.11);
				if (colorRenderMode == ColorRenderMode.Monochrome)
					grey = grey < 128 ? 0 : 255;
				color = Color.FromArgb(color.A, grey, grey, grey);
			}
			using (SolidBrush brush = new SolidBrush(color))
				graphics.FillRectangle(brush, clip ? Rectangle.Intersect(rect, invalidRect) : rect);
		}
	}

	public partial struct UIElementDrawParams
	{
		public AlphaBlendMode AlphaBlendMode;
	}

	public partial class ObjectStreamer
	{
		private Hashtable dictionary = new Hashtable();

		public IDictionary Dictionary { get { return this.dictionary; } }
	}
}

namespace Infragistics.Win.Printing
{
	// A section of the printed page (the body) with its appearance.
	public class PageSection
	{
		private AppearanceHolder appearanceHolder = new AppearanceHolder();

		public bool HasAppearance { get { return this.appearanceHolder.HasAppearance; } }

		public AppearanceBase Appearance { get { return this.appearanceHolder.Appearance; } set { this.appearanceHolder.Appearance = value; } }
	}

	public partial class PagePrintingEventArgs
	{
		private bool cancel;

		public bool Cancel { get { return this.cancel; } set { this.cancel = value; } }
	}

	public partial class UltraPrintDocument
	{
		private AppearanceHolder appearanceHolder = new AppearanceHolder();
		private PageSection pageBody = new PageSection();
		private ColorRenderMode printColorStyle;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		public event PropertyChangedEventHandler PropertyChanged;

		public UltraPrintDocument(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public PageSection PageBody { get { return this.pageBody; } }

		public bool HasAppearance { get { return this.appearanceHolder.HasAppearance; } }

		public AppearanceBase Appearance { get { return this.appearanceHolder.Appearance; } set { this.appearanceHolder.Appearance = value; } }

		public ColorRenderMode PrintColorStyle { get { return this.printColorStyle; } set { this.printColorStyle = value; } }

		// The handler that passes a sub-object's changes on to OnSubObjectPropChanged, made once.
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get { return this.subObjectPropChangeHandler ?? (this.subObjectPropChangeHandler = this.OnSubObjectPropChanged); }
		}

		protected void NotifyPropChange(Enum propId)
		{
			this.NotifyPropChange(propId, null);
		}

		protected void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(new PropChangeInfo(this, propId, trigger)));
		}

		// Each page goes through OnPagePrinting, then (unless cancelled) OnPrintPageBody, then OnPagePrinted.
		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			PagePrintingEventArgs printing = new PagePrintingEventArgs();
			this.OnPagePrinting(printing);
			if (printing.Cancel)
			{
				e.Cancel = true;
				return;
			}
			this.OnPrintPageBody(e);
			this.OnPagePrinted(new PagePrintedEventArgs());
		}
	}
}

namespace Infragistics.Win.UltraWinSchedule
{
	public partial class Margins
	{
		private int left, right, top, bottom;

		public Margins(int left, int right, int top, int bottom, bool readOnly)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}

		public int Top { get { return this.top; } }

		public int Bottom { get { return this.bottom; } }

		public bool ShouldSerialize()
		{
			return this.left != 0 || this.right != 0 || this.top != 0 || this.bottom != 0;
		}

		// The rectangle shrunk by the margins, or grown by them when outward.
		public Rectangle AdjustRect(Rectangle rect, bool outward)
		{
			int sign = outward ? -1 : 1;
			return Rectangle.FromLTRB(rect.Left + sign * this.left, rect.Top + sign * this.top, rect.Right - sign * this.right, rect.Bottom - sign * this.bottom);
		}
	}

	public partial class SchedulePrintUtilities
	{
		// The appearance properties a note's printed text is drawn with.
		internal const AppearancePropFlags NoteTextAppearancePropFlags = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.TextTrimming;
	}
}
