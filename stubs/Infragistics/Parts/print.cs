// Stand-in members of the missing Infragistics core and UltraWinSchedule types that part 004's print document and
// Printing/ files call (helper "print"), grouped by type; the types themselves are declared in the other stub files.

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public enum AlphaBlendMode
	{
		Default,
	}

	public enum GradientAlignment
	{
		Default,
	}

	public enum ImageBackgroundOrigin
	{
		Default,
	}

	public partial class UIElementsCollection
	{
		public bool Contains(UIElement element)
		{
			return this.InnerList.Contains(element);
		}
	}

	public static partial class DrawUtility
	{
		public static SizeF MeasureString(Graphics graphics, string text, Font font, GdiDrawStringFlags flags)
		{
			return graphics.MeasureString(text, font);
		}

		public static SizeF MeasureString(Graphics graphics, string text, Font font, int width, StringFormat format, GdiDrawStringFlags flags)
		{
			return graphics.MeasureString(text, font, width, format);
		}

		// Moves the rectangle to the left, centre or right of the area it is aligned in.
		public static void AdjustHAlign(HAlign align, ref Rectangle rect, Rectangle area)
		{
			if (align == HAlign.Right)
				rect.X = area.Right - rect.Width;
			else if (align == HAlign.Center)
				rect.X = area.X + (area.Width - rect.Width) / 2;
			else
				rect.X = area.X;
		}

		public static void AdjustVAlign(VAlign align, ref Rectangle rect, Rectangle area)
		{
			if (align == VAlign.Bottom)
				rect.Y = area.Bottom - rect.Height;
			else if (align == VAlign.Middle)
				rect.Y = area.Y + (area.Height - rect.Height) / 2;
			else
				rect.Y = area.Y;
		}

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

	public abstract partial class UltraControlBase
	{
		private IUIElementDrawFilter drawFilter;
		private IUIElementCreationFilter creationFilter;

		public IUIElementDrawFilter DrawFilter { get { return this.drawFilter; } set { this.drawFilter = value; } }

		public IUIElementCreationFilter CreationFilter { get { return this.creationFilter; } set { this.creationFilter = value; } }
	}

	public abstract partial class AppearanceBase
	{
		private AppearancePropFlags setProps;
		private Color backColorDisabled, backColor2, backColorDisabled2, foreColorDisabled, borderColor3DBase;
		private Alpha backColorAlpha, foregroundAlpha, borderAlpha, imageAlpha, imageBackgroundAlpha;
		private HatchStyle backHatchStyle;
		private GradientStyle backGradientStyle;
		private GradientAlignment backGradientAlignment;
		private VAlign textVAlign;
		private TextTrimming textTrimming;
		private HAlign imageHAlign;
		private VAlign imageVAlign;
		private ImageBackgroundOrigin imageBackgroundOrigin;
		private short alphaLevel;
		private Image imageBackgroundDisabled;
		private System.Drawing.Printing.Margins imageBackgroundStretchMargins;

		private void Set<T>(ref T field, T value, AppearancePropFlags prop)
		{
			field = value;
			this.setProps |= prop;
		}

		public Color BackColorDisabled { get { return this.backColorDisabled; } set { this.Set(ref this.backColorDisabled, value, AppearancePropFlags.BackColorDisabled); } }
		public Color BackColor2 { get { return this.backColor2; } set { this.Set(ref this.backColor2, value, AppearancePropFlags.BackColor2); } }
		public Color BackColorDisabled2 { get { return this.backColorDisabled2; } set { this.Set(ref this.backColorDisabled2, value, AppearancePropFlags.BackColorDisabled2); } }
		public Alpha BackColorAlpha { get { return this.backColorAlpha; } set { this.Set(ref this.backColorAlpha, value, AppearancePropFlags.BackColorAlpha); } }
		public HatchStyle BackHatchStyle { get { return this.backHatchStyle; } set { this.Set(ref this.backHatchStyle, value, AppearancePropFlags.BackHatchStyle); } }
		public GradientStyle BackGradientStyle { get { return this.backGradientStyle; } set { this.Set(ref this.backGradientStyle, value, AppearancePropFlags.BackGradientStyle); } }
		public GradientAlignment BackGradientAlignment { get { return this.backGradientAlignment; } set { this.Set(ref this.backGradientAlignment, value, AppearancePropFlags.BackGradientAlignment); } }
		public Color ForeColorDisabled { get { return this.foreColorDisabled; } set { this.Set(ref this.foreColorDisabled, value, AppearancePropFlags.ForeColorDisabled); } }
		public Alpha ForegroundAlpha { get { return this.foregroundAlpha; } set { this.Set(ref this.foregroundAlpha, value, AppearancePropFlags.ForegroundAlpha); } }
		public Color BorderColor3DBase { get { return this.borderColor3DBase; } set { this.Set(ref this.borderColor3DBase, value, AppearancePropFlags.BorderColor3DBase); } }
		public Alpha BorderAlpha { get { return this.borderAlpha; } set { this.Set(ref this.borderAlpha, value, AppearancePropFlags.BorderAlpha); } }
		public VAlign TextVAlign { get { return this.textVAlign; } set { this.Set(ref this.textVAlign, value, AppearancePropFlags.TextVAlign); } }
		public TextTrimming TextTrimming { get { return this.textTrimming; } set { this.Set(ref this.textTrimming, value, AppearancePropFlags.TextTrimming); } }
		public HAlign ImageHAlign { get { return this.imageHAlign; } set { this.Set(ref this.imageHAlign, value, AppearancePropFlags.ImageHAlign); } }
		public VAlign ImageVAlign { get { return this.imageVAlign; } set { this.Set(ref this.imageVAlign, value, AppearancePropFlags.ImageVAlign); } }
		public Alpha ImageAlpha { get { return this.imageAlpha; } set { this.Set(ref this.imageAlpha, value, AppearancePropFlags.ImageAlpha); } }
		public Alpha ImageBackgroundAlpha { get { return this.imageBackgroundAlpha; } set { this.Set(ref this.imageBackgroundAlpha, value, AppearancePropFlags.ImageBackgroundAlpha); } }
		public ImageBackgroundOrigin ImageBackgroundOrigin { get { return this.imageBackgroundOrigin; } set { this.Set(ref this.imageBackgroundOrigin, value, AppearancePropFlags.ImageBackgroundOrigin); } }
		public short AlphaLevel { get { return this.alphaLevel; } set { this.Set(ref this.alphaLevel, value, AppearancePropFlags.AlphaLevel); } }
		public Image ImageBackgroundDisabled { get { return this.imageBackgroundDisabled; } set { this.Set(ref this.imageBackgroundDisabled, value, AppearancePropFlags.ImageBackgroundDisabled); } }
		public System.Drawing.Printing.Margins ImageBackgroundStretchMargins { get { return this.imageBackgroundStretchMargins; } set { this.Set(ref this.imageBackgroundStretchMargins, value, AppearancePropFlags.ImageBackgroundStretchMargins); } }

		// Whether the appearance has a value of its own for the property.
		public bool HasPropertyBeenSet(AppearancePropFlags prop)
		{
			return (this.setProps & prop) != 0 || this.HavePropertiesBeenSet(prop);
		}
	}

	public partial class AppearancesCollection
	{
		// Appends a copy of each appearance of the other collection.
		public void CloneAndAppendContents(AppearancesCollection source)
		{
			foreach (AppearanceBase appearance in source)
				this.InnerList.Add(appearance.Clone());
		}
	}

	public partial class AppearanceHolder
	{
		public void InitializeFrom(AppearanceHolder source)
		{
			this.Collection = source != null ? source.Collection : null;
			this.Appearance = source != null && source.HasAppearance ? source.Appearance.Clone() : null;
		}
	}

	public partial class ObjectStreamer
	{
		private Hashtable dictionary = new Hashtable();

		public IDictionary Dictionary { get { return this.dictionary; } }
	}

	public partial class ScrollBarInfo
	{
		private int scrollValue;

		public int Value { get { return this.scrollValue; } set { this.scrollValue = value; } }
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

	public partial class UltraTimelineView
	{
		private DefaultableBoolean useFlatMode;

		public DefaultableBoolean UseFlatMode { get { return this.useFlatMode; } set { this.useFlatMode = value; } }
	}
}
