// Stand-in for the core (Infragistics.Win, Infragistics.Shared and sibling assemblies) classes and interfaces the UltraWinSchedule fragments name, with the members their files call.

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIActionNotification;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Shared
{
	public class DataErrorInfo
	{
	}

	public interface ISelectableItem
	{
		bool IsDraggable { get; }
		bool IsSelectable { get; }
		bool IsSelected { get; }
		bool IsTabStop { get; }
	}

	public interface IUltraComponent
	{
		bool DesignerChangeNotificationsEnabled { get; set; }
	}

	public class PrimitiveTypeConverter : System.ComponentModel.ExpandableObjectConverter
	{
	}

}

namespace Infragistics.Win
{
	public partial class AccessibleObjectWrapper : System.Windows.Forms.AccessibleObject
	{
		public System.Windows.Forms.AccessibleObject AccessibleObject { get { return this; } }

		protected virtual System.Windows.Forms.Control GetMarshallingControl()
		{
			return default(System.Windows.Forms.Control);
		}
	}

	public partial class AdjustableUIElement : UIElement
	{
		protected virtual bool DrawAdjustmentBarWhileSizing { get { return default(bool); } }
		public virtual bool Adjustable { get { return default(bool); } set { } }
		public virtual void ApplyAdjustment(Point delta)
		{
		}
		public virtual bool CancelCaptureOnEscape { get { return default(bool); } }
		public virtual Cursor GetAdjustableCursor( Point point )
		{
			return default(Cursor);
		}
		public virtual void GetAdjustmentRange(Point cursorPos, out UIElementAdjustmentRangeParams range)
		{
			range = default;
		}
		protected virtual void OnCaptureAborted()
		{
		}
		public virtual void OnElementAdjusted(Point delta)
		{
		}
		public virtual void OnElementAdjustmentAborted()
		{
		}
		protected virtual void OnElementAdjustmentStart( bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder )
		{
		}
		protected virtual void OnMouseMove( MouseEventArgs args )
		{
		}
		protected virtual bool OnMouseUp( MouseEventArgs args )
		{
			return default(bool);
		}
		protected virtual void OnNewDeltaX(int newDeltaX)
		{
		}
		protected virtual bool SupportsLeftRightAdjustmentsFromLeftBorder { get { return default(bool); } }
		protected virtual bool SupportsLeftRightAdjustmentsFromRightBorder { get { return default(bool); } }
		private bool supportsLeftRightAdjustments;
		private bool supportsUpDownAdjustments;

		public AdjustableUIElement(UIElement parent) : base(parent)
		{
		}

		public AdjustableUIElement(UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments) : base(parent)
		{
			this.supportsLeftRightAdjustments = supportsLeftRightAdjustments;
			this.supportsUpDownAdjustments = supportsUpDownAdjustments;
		}

		public bool SupportsLeftRightAdjustments { get { return this.supportsLeftRightAdjustments; } }
		public bool SupportsUpDownAdjustments { get { return this.supportsUpDownAdjustments; } }
	}

	// A button element keeps its pressed and mouse state.
	public class ButtonUIElementBase : UIElement
	{
		private UIElementButtonState buttonState;
		private bool pushed;

		public ButtonUIElementBase(UIElement parent) : base(parent)
		{
		}

		public UIElementButtonState ButtonState { get { return this.buttonState; } set { this.buttonState = value; } }
		public bool Pushed { get { return this.pushed; } set { this.pushed = value; } }
		public bool IsMouseOver { get { return (this.buttonState & UIElementButtonState.MouseOver) != 0; } }
		public bool IsMouseDownAndOver { get { return (this.buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver; } }
		public virtual bool CanClickButton { get { return this.Enabled; } }

		protected void ResetCaptureFlags()
		{
			this.buttonState &= ~UIElementButtonState.MouseDown;
		}
	}

	public partial class ButtonUIElement : ButtonUIElementBase
	{
		public string Text;
		public HAlign TextHAlign;
		public VAlign TextVAlign;

		public virtual UIElementButtonStyle ButtonStyle { get { return default(UIElementButtonStyle); } set { } }
		protected virtual void OnButtonStateChange()
		{
		}
		public ButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class ClientAreaUIElement : UIElement
	{
		public ClientAreaUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class DataTypeUITypeEditor
	{
	}

	public partial class DependentTextUIElement : UIElement
	{
		public DependentTextUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class DropDownButtonUIElement : ButtonUIElementBase
	{
		public virtual UIElementButtonStyle ButtonStyle { get { return default(UIElementButtonStyle); } }
		protected virtual void InitializeDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}
		public virtual bool IsPressed { get { return default(bool); } }
		public DropDownButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public partial class EditorWithTextBaseDropDownButtonUIElement : ButtonUIElementBase
	{
		public virtual UIElementButtonStyle ButtonStyle { get { return default(UIElementButtonStyle); } set { } }
		public EditorWithTextBaseDropDownButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class FlagsEnumUITypeEditor
	{
	}

	public class FormatProviderEditor
	{
	}

	public class FormatProviderTypeConverter : System.ComponentModel.ExpandableObjectConverter
	{
	}

	public partial class HeaderUIElementBase : AdjustableUIElement
	{
		private UIElementButtonState headerState;

		public UIElementButtonState HeaderState { get { return this.headerState; } set { this.headerState = value; } }

		protected virtual bool ActiveThemeMouseTracking { get { return default(bool); } }
		public override bool Adjustable { get { return default(bool); } }
		public override void ApplyAdjustment(Point delta)
		{
		}
		protected virtual void DrawChildElements(ref UIElementDrawParams drawParams)
		{
		}
		public override Cursor GetAdjustableCursor(Point point)
		{
			return default(Cursor);
		}
		public override void GetAdjustmentRange(Point cursorPos, out UIElementAdjustmentRangeParams range)
		{
			range = default;
		}
		protected override void OnCaptureAborted()
		{
		}
		public override void OnElementAdjusted(Point delta)
		{
		}
		protected override void OnElementAdjustmentStart(bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder)
		{
		}
		protected override void OnNewDeltaX(int newDeltaX)
		{
		}
		protected override bool SupportsLeftRightAdjustmentsFromLeftBorder { get { return default(bool); } }
		public HeaderUIElementBase(UIElement parent) : base(parent)
		{
		}
	}

	public interface ISelectionStrategy
	{
		bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control);

		bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control, bool toggle);
	}

	public interface ISupportsActiveBorders
	{
		Color BackColor { get; }
		EmbeddableElementDisplayStyle DisplayStyle { get; }
		bool IsMouseOver { get; }
		void ResolveButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, UIRole role, RoleState roleState);
	}

	public interface IToolTipItem
	{
		ToolTipInfo GetToolTipInfo( Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault );
	}

	public interface IUIActionEventArgs
	{
		UIAction Action { get; }
	}

	public interface IUIElementCreationFilter
	{
	}

	public interface IUIElementDrawFilter
	{
	}

	public interface IUIElementProvider
	{
		System.Windows.Forms.Border3DSide GetBorderSides(UIElement element);
		UIElementBorderStyle GetBorderStyle(UIElement element);
		System.Windows.Forms.Cursor GetCursor(UIElement element);
		void InitElementAppearance( UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
	}

	public interface IUIElementTextProvider
	{
		void AdjustTextDisplayRect( DependentTextUIElement element, ref Rectangle displayRect );
		string GetText( DependentTextUIElement element);
		void GetTextPadding( DependentTextUIElement element, ref Size padding );
		System.Drawing.Text.HotkeyPrefix HotkeyPrefix( DependentTextUIElement element );
		bool IsMultiLine(DependentTextUIElement element);
		bool IsVertical( DependentTextUIElement element );
		bool WrapText( DependentTextUIElement element );
	}

	public interface IUltraControl
	{
	}

	public interface IValidatorClient
	{
		bool IsValidatorSupported { get; }
	}

	public interface IValueListOwner
	{
		Control Control { get; }
		EmbeddableElementDisplayStyle DisplayStyle { get; }
		Control EditControl { get; }
		System.Windows.Forms.ImageList ImageList { get; }
		bool IsDropDownList { get; }
		void OnCloseUp();
		void OnListGotFocus();
		void OnSelectedItemChanged();
		void OnSelectionChangeCommitted();
		void ResolveValueListAppearance(ref	AppearanceData appData, AppearancePropFlags requestedProps);
		Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook { get; }
		Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle ScrollBarViewStyle { get; }
		System.Drawing.Size SizeOfImages { get; }
		IUltraControl UltraControl { get; }
		Infragistics.Win.ValueListsCollection ValueLists { get; }
	}

	public interface IValueListTypeConverter
	{
	}

	// Draws an image in its rectangle: scaled to it, or at its own size (centred when asked).
	public partial class ImageUIElement : UIElement
	{
		private Image image;
		private bool scaled = true;
		private bool centerImage;
		private System.Drawing.Imaging.ColorMap[] colorMaps;

		public ImageUIElement(UIElement parent, Image image) : base(parent)
		{
			this.image = image;
		}

		public Image Image { get { return this.image; } set { this.image = value; } }
		public bool Scaled { get { return this.scaled; } set { this.scaled = value; } }
		public bool CenterImage { get { return this.centerImage; } set { this.centerImage = value; } }
		public System.Drawing.Imaging.ColorMap[] ColorMaps { get { return this.colorMaps; } set { this.colorMaps = value; } }

		protected void InitImageElement(Image image)
		{
			this.image = image;
		}

		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			if (this.image == null || drawParams.Graphics == null)
				return;
			Rectangle rect = this.Rect;
			if (!this.scaled)
			{
				Size size = this.image.Size;
				rect = this.centerImage ? new Rectangle(rect.X + (rect.Width - size.Width) / 2, rect.Y + (rect.Height - size.Height) / 2, size.Width, size.Height) : new Rectangle(rect.Location, size);
			}
			if (this.colorMaps == null)
			{
				drawParams.Graphics.DrawImage(this.image, rect);
				return;
			}
			using (System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes())
			{
				attributes.SetRemapTable(this.colorMaps);
				drawParams.Graphics.DrawImage(this.image, rect, 0, 0, this.image.Width, this.image.Height, GraphicsUnit.Pixel, attributes);
			}
		}
	}

	public class MouseInteractions
	{
	}

	public class MouseOwners
	{
	}

	public partial class ObjectStreamer
	{
	}

	public class PrimitiveTypeUITypeEditor
	{
	}

	public partial class ScrollButtonUIElement : ButtonUIElementBase
	{
		protected virtual bool BaseArrowSizeOnSystemSize { get { return default(bool); } }
		public virtual UIElementButtonStyle ButtonStyle { get { return default(UIElementButtonStyle); } }
		private ScrollButton scrollButtonType;
		private bool drawFilledScrollArrow = true;

		public ScrollButtonUIElement(UIElement parent, ScrollButton scrollButtonType) : base(parent)
		{
			this.scrollButtonType = scrollButtonType;
		}

		public ScrollButton ScrollButtonType { get { return this.scrollButtonType; } set { this.scrollButtonType = value; } }
		public bool DrawFilledScrollArrow { get { return this.drawFilledScrollArrow; } set { this.drawFilledScrollArrow = value; } }
	}

	public partial class SpinButtonUIElement : UIElement
	{
		protected virtual UIElementButtonStyle ButtonStyle { get { return default(UIElementButtonStyle); } }
		protected virtual bool CanSpin( ScrollButton direction)
		{
			return default(bool);
		}
		protected virtual SpinScrollButtonUIElement CreateSpinScrollButton( ScrollButton direction, int autoRepeatDelay, int initialDelay, SpinButtonTypes buttonType)
		{
			return default(SpinScrollButtonUIElement);
		}
		protected virtual void SpinButtonClick(ScrollButton direction)
		{
		}
		public SpinButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public enum SpinIncrementUnit
	{
		Days,
	}

	public partial class SpinScrollButtonUIElement : UIElement
	{
		public SpinScrollButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public partial class TextOrientationInfo
	{
	}

	public class TimeZoneInfoTypeEditor
	{
	}

	public class TimeZoneStandardNameTypeConverter : System.ComponentModel.ExpandableObjectConverter
	{
	}

	public class TimeZoneUtcOffsetTypeConverter : System.ComponentModel.ExpandableObjectConverter
	{
	}

	public class TimeZoneUtcOffsetTypeEditor
	{
	}

	public partial class ToolTipInfo
	{
		public string ToolTipText;
		public Point Location;
		public ToolTipDisplayStyle DisplayStyle;
	}

	// A tool tip over a control: shows its text at a rectangle on the screen until hidden (shown through the
	// framework's tool tip).
	public class ToolTip : IDisposable
	{
		private Control control;
		private System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();

		public ToolTip(Control control)
		{
			this.control = control;
		}

		/// <summary>
		/// These fields are only stored. Owner, Font, the colours, BorderStyle and DisplayStyle
		/// never reach the framework tool tip in this stub, so the text shows in the system tool
		/// tip's own look. An Infragistics tool tip is drawn with these settings.
		/// </summary>
		public string ToolTipText;
		public Form Owner;
		public Font Font;
		public Color BackColor;
		public Color ForeColor;
		public ToolTipBorderStyle BorderStyle;
		public ToolTipDisplayStyle DisplayStyle;
		public int InitialDelay { get { return this.tip.InitialDelay; } set { this.tip.InitialDelay = value; } }
		public int AutoPopDelay { get { return this.tip.AutoPopDelay; } set { this.tip.AutoPopDelay = value; } }

		// The size the text needs in the tool tip's font, with a margin.
		public Size CalcRequiredSize()
		{
			// The size is measured in Font plus a margin of 6 by 4 pixels. Show draws with the
			// framework tip's own font instead, so this size can differ from the tip that actually
			// appears.
			Size size = TextRenderer.MeasureText(this.ToolTipText ?? string.Empty, this.Font ?? Control.DefaultFont);
			return new Size(size.Width + 6, size.Height + 4);
		}

		public void Show(Rectangle screenRect)
		{
			if (this.control == null || this.control.IsDisposed || string.IsNullOrEmpty(this.ToolTipText))
				return;
			// Only the rectangle's location is used, converted to a point in the control's client
			// area for the framework tip, and the rectangle's size plays no part. An empty text or
			// a disposed control shows nothing.
			this.tip.Show(this.ToolTipText, this.control, this.control.PointToClient(screenRect.Location));
		}

		public void Show(Point screenPoint)
		{
			this.Show(new Rectangle(screenPoint, Size.Empty));
		}

		public void Hide()
		{
			if (this.control != null && !this.control.IsDisposed)
				this.tip.Hide(this.control);
		}

		public void Dispose()
		{
			this.tip.Dispose();
		}
	}

	// How far an adjustable element may be dragged each way, and the bars drawn while it is.
	public struct UIElementAdjustmentRangeParams
	{
		public int maxDeltaLeft;
		public int maxDeltaRight;
		public int maxDeltaUp;
		public int maxDeltaDown;
		public Rectangle leftRightAdjustmentBar;
		public Rectangle upDownAdjustmentBar;
	}

	public class UIElementEventArgs : System.EventArgs
	{
	}

	// Settings of a component kept under its settings key (the framework's application settings).
	public class UltraApplicationSettingsBase : System.Configuration.ApplicationSettingsBase
	{
		public UltraApplicationSettingsBase(IComponent owner, string settingsKey) : base(owner, settingsKey)
		{
		}
	}

	public class ValueListEditor
	{
	}

	public partial class ValueListsCollection
	{
	}
}

namespace Infragistics.Win.AppStyling
{
	public abstract class UltraControlRole : ComponentRole
	{
		protected UltraControlRole(UltraControlBase control, string componentRoleName) : base(control, componentRoleName)
		{
		}
	}
}

namespace Infragistics.Win.Printing
{
	public partial class PagePrintedEventArgs : System.EventArgs
	{
	}

	public partial class PagePrintingEventArgs : System.EventArgs
	{
	}

	public partial class UltraPrintDocument : System.Drawing.Printing.PrintDocument
	{
		protected virtual void DeserializeProperty(SerializationEntry entry)
		{
		}
		protected virtual void GetObjectData(ObjectStreamer streamer)
		{
		}
		protected virtual void OnPagePrinted(PagePrintedEventArgs e)
		{
		}
		protected virtual void OnPagePrinting(PagePrintingEventArgs e)
		{
		}
		protected virtual void OnPrintEnded()
		{
		}
		protected virtual void OnPrintPageBody(PrintPageEventArgs e)
		{
		}
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
		}
		public virtual void Reset( bool deserializing )
		{
		}
	}
}

namespace Infragistics.Win.UIActionNotification
{
	public partial class UIActionCancelableEventArgs : System.EventArgs
	{
	}

	public partial class UIActionEventArgs : System.EventArgs
	{
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	public partial class EditorButtonSpinScrollButtonUIElementBase : SpinScrollButtonUIElement
	{
		protected virtual UIElementButtonStyle GetButtonStyle()
		{
			return default(UIElementButtonStyle);
		}
		public EditorButtonSpinScrollButtonUIElementBase(UIElement parent) : base(parent)
		{
		}
	}
}

namespace Infragistics.Win.UltraWinScrollBar
{
	// A scroll bar's range and position, as a Windows scroll bar keeps them: the value stays from Minimum to
	// Maximum - LargeChange + 1. A change of the value raises ValueChanged; Scroll is for the user's scrolling, which
	// the stand-in's elements (no renderer, no mouse) never do.
	public partial class ScrollBarInfo : IDisposable
	{
		private Control control;
		private Orientation orientation;
		private AppearancesCollection appearances;
		private ScrollBarLook scrollBarLook;
		private ScrollBarViewStyle viewStyle;
		private int minimum;
		private int maximum = 100;
		private int value;
		private int smallChange = 1;
		private int largeChange = 10;
		private bool enabled = true;

		public event ScrollEventHandler Scroll;
		public event EventHandler ValueChanged;

		public ScrollBarInfo(Control control, Orientation orientation, AppearancesCollection appearances)
		{
			this.control = control;
			this.orientation = orientation;
			this.appearances = appearances;
		}

		public Orientation Orientation { get { return this.orientation; } }
		public ScrollBarLook ScrollBarLook { get { return this.scrollBarLook; } set { this.scrollBarLook = value; } }
		public ScrollBarViewStyle ViewStyle { get { return this.viewStyle; } set { this.viewStyle = value; } }
		public bool Enabled { get { return this.enabled; } set { this.enabled = value; } }
		public int Minimum { get { return this.minimum; } set { this.minimum = value; } }
		public int Maximum { get { return this.maximum; } set { this.maximum = value; } }
		public int SmallChange { get { return this.smallChange; } set { this.smallChange = value; } }
		public int LargeChange { get { return this.largeChange; } set { this.largeChange = value; } }

		// The largest value the thumb can be dragged to.
		public int MaximumDragValue { get { return Math.Max(this.minimum, this.maximum - this.largeChange + 1); } }

		public int Value
		{
			get { return this.value; }
			set
			{
				value = Math.Max(this.minimum, Math.Min(value, this.MaximumDragValue));
				if (this.value == value)
					return;
				this.value = value;
				if (this.ValueChanged != null)
					this.ValueChanged(this, EventArgs.Empty);
			}
		}

		public void Initialize(int minimum, int maximum, int smallChange, int largeChange)
		{
			this.minimum = minimum;
			this.maximum = maximum;
			this.smallChange = smallChange;
			this.largeChange = largeChange;
			this.Value = this.value;
		}

		public void Dispose()
		{
			this.Scroll = null;
			this.ValueChanged = null;
		}
	}

	public class ScrollBarLook : SubObjectBase
	{
		private AppearancesCollection appearances;

		public ScrollBarLook(AppearancesCollection appearances)
		{
			this.appearances = appearances;
		}

		public void InitializeAppearances(AppearancesCollection appearances)
		{
			this.appearances = appearances;
		}

		public bool ShouldSerialize()
		{
			// This is always false in this stub, so no scroll bar look setting is ever serialized.
			// In Infragistics it reports whether any setting differs from its default.
			return false;
		}

		/// <summary>
		/// This does nothing in this stub, whereas Infragistics puts the look's settings back to
		/// their defaults.
		/// </summary>
		public void Reset()
		{
		}

		public static int GetHorizontalScrollBarHeightResolved(ScrollBarLook look, ComponentRole role)
		{
			return SystemInformation.HorizontalScrollBarHeight;
		}

		public static int GetVerticalScrollBarWidthResolved(ScrollBarLook look, ComponentRole role)
		{
			return SystemInformation.VerticalScrollBarWidth;
		}
	}

	public class ScrollBarUIElement : UIElement
	{
		private ScrollBarInfo scrollBarInfo;

		public ScrollBarUIElement(UIElement parent, ScrollBarInfo scrollBarInfo) : base(parent)
		{
			this.scrollBarInfo = scrollBarInfo;
		}

		public Orientation Orientation { get { return this.scrollBarInfo.Orientation; } }
	}
}

namespace Infragistics.Win.IGControls
{
	public class IGContextMenu : System.Windows.Forms.ContextMenu
	{
	}

	public partial class IGMenuItem : System.Windows.Forms.MenuItem
	{
	}
}

namespace Infragistics.Win.Serialization
{
	// Resolves a serialized type by its assembly-qualified name.
	public class Binder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			return Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
		}
	}
}

namespace Infragistics.Win
{
	public partial class DrawStringParameters
	{
	}

	public interface IImageListProvider
	{
	}

	public class TextUIElementBase : UIElement
	{
		private string text;

		public TextUIElementBase(UIElement parent) : base(parent)
		{
		}

		public string Text { get { return this.text; } set { this.text = value; } }
	}

	public partial class ValidatorManager
	{
	}
}

namespace Infragistics.Win
{
	public partial class DropDownManager
	{
	}

	// The Office 2003 colours; with no theme colour table loaded they come from the system colours.
	public static class Office2003Colors
	{
		public static Color DockAreaGradientDark { get { return SystemColors.ControlDark; } }
		public static Color OutlookNavPaneSelectedGroupHeaderGradientLight { get { return SystemColors.ControlLight; } }
	}

	// The application-wide Office 2007 colour scheme (blue unless set).
	public static class Office2007ColorTable
	{
		private static Office2007ColorScheme colorScheme = Office2007ColorScheme.Blue;

		public static event EventHandler ColorSchemeChanged;

		public static Office2007ColorScheme ColorScheme
		{
			get { return colorScheme; }
			set
			{
				if (colorScheme == value)
					return;
				colorScheme = value;
				if (ColorSchemeChanged != null)
					ColorSchemeChanged(null, EventArgs.Empty);
			}
		}

		public static Office2007ColorScheme ColorSchemeResolved { get { return colorScheme; } }
	}

	// The small arrows that mark an activity continuing from or to another day.
	public static class ToFromArrow
	{
		public static readonly Size imageSize = new Size(8, 8);

		public static Image GetFromArrowImage()
		{
			return CreateArrow(true);
		}

		public static Image GetToArrowImage()
		{
			return CreateArrow(false);
		}

		private static Image CreateArrow(bool pointsLeft)
		{
			int w = imageSize.Width - 1, h = imageSize.Height - 1;
			return DrawUtility.CreatePolygonImage(imageSize, pointsLeft
				? new Point[] { new Point(0, h / 2), new Point(w, 0), new Point(w, h) }
				: new Point[] { new Point(w, h / 2), new Point(0, 0), new Point(0, h) });
		}
	}

	// The Visual Studio 2005 colours; with no theme colour table loaded they come from the system colours.
	public class VisualStudio2005ColorTable
	{
		private static readonly VisualStudio2005ColorTable colors = new VisualStudio2005ColorTable();

		public static VisualStudio2005ColorTable Colors { get { return colors; } }

		public Color DockManagerTabAreaGradientLight { get { return SystemColors.Control; } }
		public Color DockManagerTabAreaGradientDark { get { return SystemColors.ControlDark; } }
		public Color HighlightMouseDownGradientLight { get { return SystemColors.Highlight; } }
		public Color HighlightNotPressedGradientLight { get { return SystemColors.ControlLight; } }
		public Color ToolBorder { get { return SystemColors.ControlDark; } }
		public Color ToolbarGradientLight { get { return SystemColors.ControlLightLight; } }
		public Color ToolbarGradientDark { get { return SystemColors.Control; } }
		public Color ToolboxGroupHeaderBackColor { get { return SystemColors.Control; } }
	}

	public static class XPItemColor
	{
		public static Color HighlightStateToolPressed { get { return SystemColors.Highlight; } }

		// The colour of the hue (degrees), lightness and saturation (0 to 1).
		public static Color ColorFromHLS(float hue, float lightness, float saturation)
		{
			if (saturation == 0)
			{
				int grey = (int)Math.Round(lightness * 255);
				return Color.FromArgb(grey, grey, grey);
			}
			float q = lightness < 0.5f ? lightness * (1 + saturation) : lightness + saturation - lightness * saturation;
			float p = 2 * lightness - q;
			float h = (hue % 360) / 360f;
			return Color.FromArgb(HueToRgb(p, q, h + 1f / 3), HueToRgb(p, q, h), HueToRgb(p, q, h - 1f / 3));
		}

		private static int HueToRgb(float p, float q, float t)
		{
			if (t < 0)
				t += 1;
			if (t > 1)
				t -= 1;
			float value = t < 1f / 6 ? p + (q - p) * 6 * t : t < 0.5f ? q : t < 2f / 3 ? p + (q - p) * (2f / 3 - t) * 6 : p;
			return Math.Max(0, Math.Min(255, (int)Math.Round(value * 255)));
		}
	}

	public static class ThemedEdit
	{
		public enum EditState
		{
			Normal,
			ReadOnly,
			Disabled,
		}
	}

	// The operating system's visual styles as the framework reports them. Nothing is drawn through a theme by
	// the stand-in, so the drawing helpers report that they drew nothing and the caller draws the part itself.
	public static class XPThemes
	{
		public static bool ThemesSupported { get { return System.Windows.Forms.VisualStyles.VisualStyleInformation.IsSupportedByOS; } }
		public static bool IsThemeActive { get { return ThemesSupported && System.Windows.Forms.VisualStyles.VisualStyleInformation.IsEnabledByUser; } }
		public static bool IsAppThemed { get { return IsThemeActive && Application.RenderWithVisualStyles; } }
		public static bool AppControlsThemeThemed { get { return IsAppThemed && (Application.VisualStyleState & System.Windows.Forms.VisualStyles.VisualStyleState.ClientAreaEnabled) != 0; } }
		public static string CurrentThemeName { get { return IsThemeActive ? System.Windows.Forms.VisualStyles.VisualStyleInformation.ColorScheme : null; } }

		public static class Button
		{
			public static Color ScrollButtonForeColor { get { return SystemColors.ControlText; } }
			public static Color ScrollButtonForeColorDisabled { get { return SystemColors.GrayText; } }
		}

		public static class ScrollBar
		{
			public static bool DrawScrollThumb(Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect, UIElementButtonState state, bool pressed)
			{
				return false;
			}
		}

		public static class Edit
		{
			public static bool DrawEditArea(ThemedEdit.EditState state, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
			{
				return false;
			}
		}
	}
}
