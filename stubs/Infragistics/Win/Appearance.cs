// Stand-in for the appearance types of the missing Infragistics.Win core, with the members the fragments call.
// An appearance keeps the values set on it; resolving copies the set values into an AppearanceData.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public enum DefaultableBoolean
	{
		Default,
		True,
		False,
	}

	public enum UIElementBorderStyle
	{
		Default,
		None,
		Solid,
		Inset,
		Raised,
		RaisedSoft,
		Etched,
		Dotted,
		Dashed,
		Rounded1,
		Rounded3,
		Rounded4,
		Rounded4Thick,
		TwoColor,
		WindowsVista,
		System,
	}

	public enum ImageBackgroundStyle
	{
		Default,
		Centered,
		Stretched,
		Tiled,
	}

	public enum Alpha
	{
		Default,
		UseAlphaLevel,
		Opaque,
		Transparent,
	}

	[Flags]
	public enum AppearancePropFlags : long
	{
		None = 0,
		Empty = 0,
		ForeColor = 0x1,
		BackColor = 0x2,
		BorderColor = 0x4,
		FontBold = 0x8,
		BackColorDisabled = 0x10,
		ForeColorDisabled = 0x20,
		BorderColor3DBase = 0x40,
		Cursor = 0x80,
		Image = 0x100,
		ImageBackground = 0x200,
		ImageHAlign = 0x400,
		ImageVAlign = 0x800,
		TextHAlign = 0x1000,
		TextVAlign = 0x2000,
		BorderColor2 = 0x4000,
		AlphaLevel = 0x8000,
		ImageBackgroundDisabled = 0x10000,
		FontItalic = 0x20000,
		FontName = 0x40000,
		FontSize = 0x80000,
		FontSizeInPoints = FontSize,
		FontDataSizeInPoints = FontSize,
		FontStrikeout = 0x100000,
		FontUnderline = 0x200000,
		FontData = FontBold | FontItalic | FontName | FontSize | FontStrikeout | FontUnderline,
		BackColor2 = 0x400000,
		BackColorDisabled2 = 0x800000,
		BackGradientStyle = 0x1000000,
		BackGradientAlignment = 0x2000000,
		BackHatchStyle = 0x4000000,
		BackColorAlpha = 0x8000000,
		BorderAlpha = 0x10000000,
		ImageAlpha = 0x20000000,
		ImageBackgroundAlpha = 0x40000000,
		ForegroundAlpha = 0x80000000,
		ThemedElementAlpha = 0x100000000,
		ImageBackgroundStyle = 0x200000000,
		ImageBackgroundOrigin = 0x400000000,
		ImageBackgroundStretchMargins = 0x800000000,
		TextTrimming = 0x1000000000,
		BorderStyle = 0x2000000000,
		UseOverlappedBorders = 0x4000000000,
		DrawAppStylingBorders = 0x8000000000,
		// Asks for the next appearance property type rather than a property.
		IncrementPropType = 0x10000000000,
		AllRender = ForeColor | BackColor | BorderColor | FontData,
		// Every property that changes how an element is drawn.
		AllRenderingProps = 0xFFFFFFFFFF & ~Cursor,
		AllRenderingRelated = AllRenderingProps,
		AllRenderAndCursor = AllRenderingProps | Cursor,
	}

	public enum AppearancePropIds
	{
		BackColor,
		ForeColor,
		BorderColor,
		BorderColor3DBase,
		FontData,
		Image,
		ImageBackground,
		TextHAlign,
		TextVAlign,
		SpacingBefore,
		Cursor,
		Appearances,
		BorderStyle,
		AlphaLevel,
		BackColor2,
		BackColorAlpha,
		BackColorDisabled,
		BackColorDisabled2,
		BackGradientAlignment,
		BackGradientStyle,
		BackHatchStyle,
		BorderAlpha,
		BorderColor2,
		ForegroundAlpha,
		ImageHAlign,
		ImageVAlign,
		AppearanceData,
	}

	public class FontData
	{
		private string name;
		private float sizeInPoints;

		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		public float SizeInPoints
		{
			get { return this.sizeInPoints; }
			set { this.sizeInPoints = value; }
		}

		public DefaultableBoolean Bold;
		public DefaultableBoolean Italic;
		public DefaultableBoolean Underline;
		public DefaultableBoolean Strikeout;

		internal bool IsSet
		{
			get { return this.sizeInPoints > 0 || this.name != null || this.Bold != DefaultableBoolean.Default || this.Italic != DefaultableBoolean.Default || this.Underline != DefaultableBoolean.Default || this.Strikeout != DefaultableBoolean.Default; }
		}

		// Takes each value this font data leaves unset from the other.
		internal void MergeFrom(FontData other)
		{
			if (this.name == null)
				this.name = other.name;
			if (this.sizeInPoints <= 0)
				this.sizeInPoints = other.sizeInPoints;
			if (this.Bold == DefaultableBoolean.Default)
				this.Bold = other.Bold;
			if (this.Italic == DefaultableBoolean.Default)
				this.Italic = other.Italic;
			if (this.Underline == DefaultableBoolean.Default)
				this.Underline = other.Underline;
			if (this.Strikeout == DefaultableBoolean.Default)
				this.Strikeout = other.Strikeout;
		}
	}

	// An appearance keeps the values set on it and tells its listeners when one changes.
	public abstract class AppearanceBase : SubObjectBase
	{
		private Color backColor = Color.Empty;
		private Color foreColor = Color.Empty;
		private Color borderColor = Color.Empty;
		private FontData fontData;
		private Alpha themedElementAlpha;
		private Image imageBackground;
		private ImageBackgroundStyle imageBackgroundStyle;
		private object image;
		private Cursor cursor;
		private HAlign textHAlign;

		public Color BackColor { get { return this.backColor; } set { this.backColor = value; this.NotifyPropChange(AppearancePropIds.BackColor); } }
		public Color ForeColor { get { return this.foreColor; } set { this.foreColor = value; this.NotifyPropChange(AppearancePropIds.ForeColor); } }
		public Color BorderColor { get { return this.borderColor; } set { this.borderColor = value; this.NotifyPropChange(AppearancePropIds.BorderColor); } }
		public Alpha ThemedElementAlpha { get { return this.themedElementAlpha; } set { this.themedElementAlpha = value; } }
		public Image ImageBackground { get { return this.imageBackground; } set { this.imageBackground = value; this.NotifyPropChange(AppearancePropIds.ImageBackground); } }
		public ImageBackgroundStyle ImageBackgroundStyle { get { return this.imageBackgroundStyle; } set { this.imageBackgroundStyle = value; } }
		public object Image { get { return this.image; } set { this.image = value; this.NotifyPropChange(AppearancePropIds.Image); } }
		public Cursor Cursor { get { return this.cursor; } set { this.cursor = value; this.NotifyPropChange(AppearancePropIds.Cursor); } }
		public HAlign TextHAlign { get { return this.textHAlign; } set { this.textHAlign = value; this.NotifyPropChange(AppearancePropIds.TextHAlign); } }

		public FontData FontData
		{
			get
			{
				if (this.fontData == null)
					this.fontData = new FontData();
				return this.fontData;
			}
		}

		internal bool HasFontData { get { return this.fontData != null && this.fontData.IsSet; } }

		public bool ShouldSerialize()
		{
			return !this.backColor.IsEmpty || !this.foreColor.IsEmpty || !this.borderColor.IsEmpty || this.HasFontData || this.image != null || this.imageBackground != null || this.cursor != null || this.textHAlign != HAlign.Default;
		}

		public bool ShouldSerializeFontData()
		{
			return this.HasFontData;
		}

		// Whether any of the given properties has a value set on this appearance.
		public bool HavePropertiesBeenSet(AppearancePropFlags props)
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags unresolved = props;
			this.MergeData(ref appData, ref unresolved);
			return unresolved != props;
		}

		// A copy with the same values and none of this one's listeners.
		public AppearanceBase Clone()
		{
			AppearanceBase copy = (AppearanceBase)this.MemberwiseClone();
			copy.ClearEventHandlers();
			if (this.fontData != null)
			{
				copy.fontData = new FontData();
				copy.fontData.Name = this.fontData.Name;
				copy.fontData.SizeInPoints = this.fontData.SizeInPoints;
			}
			return copy;
		}

		// Copies the values this appearance has set, for the requested properties that are still unresolved.
		public void MergeData(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			if ((flags & AppearancePropFlags.ForeColor) != 0 && !this.foreColor.IsEmpty)
			{
				appData.ForeColor = this.foreColor;
				flags &= ~AppearancePropFlags.ForeColor;
			}
			if ((flags & AppearancePropFlags.BackColor) != 0 && !this.backColor.IsEmpty)
			{
				appData.BackColor = this.backColor;
				flags &= ~AppearancePropFlags.BackColor;
			}
			if ((flags & AppearancePropFlags.BorderColor) != 0 && !this.borderColor.IsEmpty)
			{
				appData.BorderColor = this.borderColor;
				flags &= ~AppearancePropFlags.BorderColor;
			}
			if ((flags & AppearancePropFlags.FontData) != 0 && this.HasFontData)
			{
				appData.FontData.MergeFrom(this.fontData);
				flags &= ~AppearancePropFlags.FontData;
			}
			if ((flags & AppearancePropFlags.Image) != 0 && this.image != null)
			{
				appData.Image = this.image;
				flags &= ~AppearancePropFlags.Image;
			}
			if ((flags & AppearancePropFlags.ImageBackground) != 0 && this.imageBackground != null)
			{
				appData.ImageBackground = this.imageBackground;
				flags &= ~AppearancePropFlags.ImageBackground;
			}
			if ((flags & AppearancePropFlags.Cursor) != 0 && this.cursor != null)
			{
				appData.Cursor = this.cursor;
				flags &= ~AppearancePropFlags.Cursor;
			}
			if ((flags & AppearancePropFlags.TextHAlign) != 0 && this.textHAlign != HAlign.Default)
			{
				appData.TextHAlign = this.textHAlign;
				flags &= ~AppearancePropFlags.TextHAlign;
			}
		}
	}

	public partial class Appearance : AppearanceBase
	{
	}

	public partial class AppearancesCollection : System.Collections.CollectionBase
	{
	}

	// Holds an appearance for its owner, made on first use.
	public class AppearanceHolder
	{
		private AppearanceBase appearance;
		private AppearancesCollection collection;

		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		public AppearancesCollection Collection { get { return this.collection; } set { this.collection = value; } }

		public bool HasAppearance { get { return this.appearance != null; } }

		public AppearanceBase RootAppearance { get { return this.appearance; } }

		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
					this.Appearance = new Appearance();
				return this.appearance;
			}
			set
			{
				if (this.appearance != null)
					this.appearance.SubObjectPropChanged -= this.OnAppearancePropChanged;
				this.appearance = value;
				if (this.appearance != null)
					this.appearance.SubObjectPropChanged += this.OnAppearancePropChanged;
			}
		}

		private void OnAppearancePropChanged(PropChangeInfo propChange)
		{
			if (this.SubObjectPropChanged != null)
				this.SubObjectPropChanged(propChange);
		}

		public bool ShouldSerialize()
		{
			return this.appearance != null;
		}

		public void Reset()
		{
			this.Appearance = null;
		}

		// A holder of the same collection with its own copy of the appearance.
		public AppearanceHolder Clone()
		{
			AppearanceHolder clone = new AppearanceHolder();
			clone.collection = this.collection;
			if (this.appearance != null)
				clone.Appearance = this.appearance.Clone();
			return clone;
		}
	}

	public struct AppearanceData
	{
		public Color ForeColor;
		public Color BackColor;
		public Color BorderColor;
		public Color BackColorDisabled;
		public Color ForeColorDisabled;
		public Color BorderColor3DBase;
		public Cursor Cursor;
		public object Image;
		public Image ImageBackground;
		public HAlign ImageHAlign;
		public VAlign ImageVAlign;
		public HAlign TextHAlign;
		public VAlign TextVAlign;
		public Color BackColor2;
		public Color BackColorDisabled2;
		public Color BorderColor2;
		public GradientStyle BackGradientStyle;
		public Alpha BackColorAlpha;
		public Alpha BorderAlpha;
		public Alpha ForegroundAlpha;
		public Alpha ImageAlpha;
		public Alpha ImageBackgroundAlpha;
		public Alpha ThemedElementAlpha;
		public short AlphaLevel;
		public ImageBackgroundStyle ImageBackgroundStyle;
		public TextTrimming TextTrimming;
		private FontData fontData;

		// Made on first use; a copy of the data shares it.
		public FontData FontData
		{
			get
			{
				if (this.fontData == null)
					this.fontData = new FontData();
				return this.fontData;
			}
		}

		public bool HasFontData { get { return this.fontData != null && this.fontData.IsSet; } }

		// A font from the resolved font data on the base font, or null when no font data was resolved.
		public Font CreateFont(Font baseFont)
		{
			if (!this.HasFontData || baseFont == null)
				return null;
			FontStyle style = baseFont.Style;
			style = Styled(style, FontStyle.Bold, this.fontData.Bold);
			style = Styled(style, FontStyle.Italic, this.fontData.Italic);
			style = Styled(style, FontStyle.Underline, this.fontData.Underline);
			style = Styled(style, FontStyle.Strikeout, this.fontData.Strikeout);
			return new Font(this.fontData.Name ?? baseFont.Name, this.fontData.SizeInPoints > 0 ? this.fontData.SizeInPoints : baseFont.SizeInPoints, style);
		}

		private static FontStyle Styled(FontStyle style, FontStyle flag, DefaultableBoolean value)
		{
			return value == DefaultableBoolean.True ? style | flag : value == DefaultableBoolean.False ? style & ~flag : style;
		}

		// Copies into the destination each requested property the source has set, and clears it from the request.
		public static void Merge(ref AppearanceData destination, ref AppearanceData source, ref AppearancePropFlags requestedProps)
		{
			AppearancePropFlags props = requestedProps;
			foreach (AppearancePropFlags prop in MergedProps)
			{
				if ((props & prop) == 0 || !source.HasPropertyBeenSet(prop))
					continue;
				destination.CopyProperty(ref source, prop);
				requestedProps &= ~prop;
			}
		}

		private static readonly AppearancePropFlags[] MergedProps =
		{
			AppearancePropFlags.ForeColor, AppearancePropFlags.BackColor, AppearancePropFlags.BorderColor, AppearancePropFlags.BackColorDisabled,
			AppearancePropFlags.ForeColorDisabled, AppearancePropFlags.BorderColor3DBase, AppearancePropFlags.Cursor, AppearancePropFlags.Image,
			AppearancePropFlags.ImageBackground, AppearancePropFlags.ImageHAlign, AppearancePropFlags.ImageVAlign, AppearancePropFlags.TextHAlign,
			AppearancePropFlags.TextVAlign, AppearancePropFlags.FontData, AppearancePropFlags.BackColor2, AppearancePropFlags.BackColorDisabled2,
			AppearancePropFlags.BorderColor2, AppearancePropFlags.BackGradientStyle, AppearancePropFlags.BackColorAlpha, AppearancePropFlags.BorderAlpha,
			AppearancePropFlags.ForegroundAlpha, AppearancePropFlags.ImageAlpha, AppearancePropFlags.ImageBackgroundAlpha,
			AppearancePropFlags.ThemedElementAlpha, AppearancePropFlags.AlphaLevel, AppearancePropFlags.ImageBackgroundStyle, AppearancePropFlags.TextTrimming,
		};

		private void CopyProperty(ref AppearanceData source, AppearancePropFlags prop)
		{
			switch (prop)
			{
				case AppearancePropFlags.ForeColor: this.ForeColor = source.ForeColor; break;
				case AppearancePropFlags.BackColor: this.BackColor = source.BackColor; break;
				case AppearancePropFlags.BorderColor: this.BorderColor = source.BorderColor; break;
				case AppearancePropFlags.BackColorDisabled: this.BackColorDisabled = source.BackColorDisabled; break;
				case AppearancePropFlags.ForeColorDisabled: this.ForeColorDisabled = source.ForeColorDisabled; break;
				case AppearancePropFlags.BorderColor3DBase: this.BorderColor3DBase = source.BorderColor3DBase; break;
				case AppearancePropFlags.Cursor: this.Cursor = source.Cursor; break;
				case AppearancePropFlags.Image: this.Image = source.Image; break;
				case AppearancePropFlags.ImageBackground: this.ImageBackground = source.ImageBackground; break;
				case AppearancePropFlags.ImageHAlign: this.ImageHAlign = source.ImageHAlign; break;
				case AppearancePropFlags.ImageVAlign: this.ImageVAlign = source.ImageVAlign; break;
				case AppearancePropFlags.TextHAlign: this.TextHAlign = source.TextHAlign; break;
				case AppearancePropFlags.TextVAlign: this.TextVAlign = source.TextVAlign; break;
				case AppearancePropFlags.FontData: this.FontData.MergeFrom(source.fontData); break;
				case AppearancePropFlags.BackColor2: this.BackColor2 = source.BackColor2; break;
				case AppearancePropFlags.BackColorDisabled2: this.BackColorDisabled2 = source.BackColorDisabled2; break;
				case AppearancePropFlags.BorderColor2: this.BorderColor2 = source.BorderColor2; break;
				case AppearancePropFlags.BackGradientStyle: this.BackGradientStyle = source.BackGradientStyle; break;
				case AppearancePropFlags.BackColorAlpha: this.BackColorAlpha = source.BackColorAlpha; break;
				case AppearancePropFlags.BorderAlpha: this.BorderAlpha = source.BorderAlpha; break;
				case AppearancePropFlags.ForegroundAlpha: this.ForegroundAlpha = source.ForegroundAlpha; break;
				case AppearancePropFlags.ImageAlpha: this.ImageAlpha = source.ImageAlpha; break;
				case AppearancePropFlags.ImageBackgroundAlpha: this.ImageBackgroundAlpha = source.ImageBackgroundAlpha; break;
				case AppearancePropFlags.ThemedElementAlpha: this.ThemedElementAlpha = source.ThemedElementAlpha; break;
				case AppearancePropFlags.AlphaLevel: this.AlphaLevel = source.AlphaLevel; break;
				case AppearancePropFlags.ImageBackgroundStyle: this.ImageBackgroundStyle = source.ImageBackgroundStyle; break;
				case AppearancePropFlags.TextTrimming: this.TextTrimming = source.TextTrimming; break;
			}
		}

		// The image itself, or the one at that index or key in the image list.
		public Image GetImage(ImageList imageList)
		{
			if (this.Image is Image)
				return (Image)this.Image;
			if (imageList == null)
				return null;
			if (this.Image is int && (int)this.Image >= 0 && (int)this.Image < imageList.Images.Count)
				return imageList.Images[(int)this.Image];
			if (this.Image is string)
				return imageList.Images[(string)this.Image];
			return null;
		}

		public bool HasPropertyBeenSet(AppearancePropFlags prop)
		{
			switch (prop)
			{
				case AppearancePropFlags.ForeColor: return !this.ForeColor.IsEmpty;
				case AppearancePropFlags.BackColor: return !this.BackColor.IsEmpty;
				case AppearancePropFlags.BorderColor: return !this.BorderColor.IsEmpty;
				case AppearancePropFlags.BackColorDisabled: return !this.BackColorDisabled.IsEmpty;
				case AppearancePropFlags.ForeColorDisabled: return !this.ForeColorDisabled.IsEmpty;
				case AppearancePropFlags.BorderColor3DBase: return !this.BorderColor3DBase.IsEmpty;
				case AppearancePropFlags.Cursor: return this.Cursor != null;
				case AppearancePropFlags.Image: return this.Image != null;
				case AppearancePropFlags.ImageBackground: return this.ImageBackground != null;
				case AppearancePropFlags.ImageHAlign: return this.ImageHAlign != HAlign.Default;
				case AppearancePropFlags.ImageVAlign: return this.ImageVAlign != VAlign.Default;
				case AppearancePropFlags.TextHAlign: return this.TextHAlign != HAlign.Default;
				case AppearancePropFlags.TextVAlign: return this.TextVAlign != VAlign.Default;
				case AppearancePropFlags.FontData: return this.HasFontData;
				case AppearancePropFlags.BackColor2: return !this.BackColor2.IsEmpty;
				case AppearancePropFlags.BackColorDisabled2: return !this.BackColorDisabled2.IsEmpty;
				case AppearancePropFlags.BorderColor2: return !this.BorderColor2.IsEmpty;
				case AppearancePropFlags.BackGradientStyle: return this.BackGradientStyle != GradientStyle.Default;
				case AppearancePropFlags.BackColorAlpha: return this.BackColorAlpha != Alpha.Default;
				case AppearancePropFlags.BorderAlpha: return this.BorderAlpha != Alpha.Default;
				case AppearancePropFlags.ForegroundAlpha: return this.ForegroundAlpha != Alpha.Default;
				case AppearancePropFlags.ImageAlpha: return this.ImageAlpha != Alpha.Default;
				case AppearancePropFlags.ImageBackgroundAlpha: return this.ImageBackgroundAlpha != Alpha.Default;
				case AppearancePropFlags.ThemedElementAlpha: return this.ThemedElementAlpha != Alpha.Default;
				case AppearancePropFlags.AlphaLevel: return this.AlphaLevel != 0;
				case AppearancePropFlags.ImageBackgroundStyle: return this.ImageBackgroundStyle != ImageBackgroundStyle.Default;
				case AppearancePropFlags.TextTrimming: return this.TextTrimming != TextTrimming.Default;
			}
			return false;
		}
	}
}
