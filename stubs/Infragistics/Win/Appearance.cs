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
		AppearanceData = AllRenderAndCursor,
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
		ForeColorDisabled,
		ImageAlpha,
		ImageBackgroundAlpha,
		ImageBackgroundDisabled,
		ImageBackgroundOrigin,
		ImageBackgroundStretchMargins,
		ImageBackgroundStyle,
		TextTrimming,
		ThemedElementAlpha,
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

	public enum GradientAlignment
	{
		Default,
		Element,
		Container,
		Form,
		Client,
	}

	/// <summary>
	/// Only Default and None are defined in this stub. The Infragistics enum also lists the hatch
	/// patterns.
	/// </summary>
	public enum BackHatchStyle
	{
		Default,
		None,
	}

	public enum ImageBackgroundOrigin
	{
		Default,
		Element,
		Container,
		Form,
	}

	/// <summary>
	/// This stub's margins class has no members, so it holds no margins. The Infragistics class
	/// carries left, top, right and bottom margins.
	/// </summary>
	public class ImageBackgroundStretchMargins
	{
	}

	// An appearance keeps the values set on it and tells its listeners when one changes; a value equal to the
	// type's default counts as not set.
	public abstract partial class AppearanceBase : SubObjectBase
	{
		private System.Collections.Generic.Dictionary<AppearancePropFlags, object> values = new System.Collections.Generic.Dictionary<AppearancePropFlags, object>();
		private FontData fontData;

		private T Get<T>(AppearancePropFlags prop)
		{
			object value;
			return this.values.TryGetValue(prop, out value) ? (T)value : default(T);
		}

		// Takes every property back to not set.
		public void Reset()
		{
			this.values.Clear();
			this.fontData = null;
			this.NotifyPropChange(NotifyId.Reset);
		}

		private void Set<T>(AppearancePropFlags prop, T value, AppearancePropIds propId)
		{
			if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(value, default(T)))
				this.values.Remove(prop);
			else
				this.values[prop] = value;
			this.NotifyPropChange(propId);
		}

		public Color BackColor { get { return this.Get<Color>(AppearancePropFlags.BackColor); } set { this.Set(AppearancePropFlags.BackColor, value, AppearancePropIds.BackColor); } }
		public Color BackColor2 { get { return this.Get<Color>(AppearancePropFlags.BackColor2); } set { this.Set(AppearancePropFlags.BackColor2, value, AppearancePropIds.BackColor2); } }
		public Color BackColorDisabled { get { return this.Get<Color>(AppearancePropFlags.BackColorDisabled); } set { this.Set(AppearancePropFlags.BackColorDisabled, value, AppearancePropIds.BackColorDisabled); } }
		public Color BackColorDisabled2 { get { return this.Get<Color>(AppearancePropFlags.BackColorDisabled2); } set { this.Set(AppearancePropFlags.BackColorDisabled2, value, AppearancePropIds.BackColorDisabled2); } }
		public Alpha BackColorAlpha { get { return this.Get<Alpha>(AppearancePropFlags.BackColorAlpha); } set { this.Set(AppearancePropFlags.BackColorAlpha, value, AppearancePropIds.BackColorAlpha); } }
		public BackHatchStyle BackHatchStyle { get { return this.Get<BackHatchStyle>(AppearancePropFlags.BackHatchStyle); } set { this.Set(AppearancePropFlags.BackHatchStyle, value, AppearancePropIds.BackHatchStyle); } }
		public GradientStyle BackGradientStyle { get { return this.Get<GradientStyle>(AppearancePropFlags.BackGradientStyle); } set { this.Set(AppearancePropFlags.BackGradientStyle, value, AppearancePropIds.BackGradientStyle); } }
		public GradientAlignment BackGradientAlignment { get { return this.Get<GradientAlignment>(AppearancePropFlags.BackGradientAlignment); } set { this.Set(AppearancePropFlags.BackGradientAlignment, value, AppearancePropIds.BackGradientAlignment); } }
		public Color ForeColor { get { return this.Get<Color>(AppearancePropFlags.ForeColor); } set { this.Set(AppearancePropFlags.ForeColor, value, AppearancePropIds.ForeColor); } }
		public Color ForeColorDisabled { get { return this.Get<Color>(AppearancePropFlags.ForeColorDisabled); } set { this.Set(AppearancePropFlags.ForeColorDisabled, value, AppearancePropIds.ForeColorDisabled); } }
		public Alpha ForegroundAlpha { get { return this.Get<Alpha>(AppearancePropFlags.ForegroundAlpha); } set { this.Set(AppearancePropFlags.ForegroundAlpha, value, AppearancePropIds.ForegroundAlpha); } }
		public Color BorderColor { get { return this.Get<Color>(AppearancePropFlags.BorderColor); } set { this.Set(AppearancePropFlags.BorderColor, value, AppearancePropIds.BorderColor); } }
		public Color BorderColor3DBase { get { return this.Get<Color>(AppearancePropFlags.BorderColor3DBase); } set { this.Set(AppearancePropFlags.BorderColor3DBase, value, AppearancePropIds.BorderColor3DBase); } }
		public Alpha BorderAlpha { get { return this.Get<Alpha>(AppearancePropFlags.BorderAlpha); } set { this.Set(AppearancePropFlags.BorderAlpha, value, AppearancePropIds.BorderAlpha); } }
		public HAlign TextHAlign { get { return this.Get<HAlign>(AppearancePropFlags.TextHAlign); } set { this.Set(AppearancePropFlags.TextHAlign, value, AppearancePropIds.TextHAlign); } }
		public VAlign TextVAlign { get { return this.Get<VAlign>(AppearancePropFlags.TextVAlign); } set { this.Set(AppearancePropFlags.TextVAlign, value, AppearancePropIds.TextVAlign); } }
		public TextTrimming TextTrimming { get { return this.Get<TextTrimming>(AppearancePropFlags.TextTrimming); } set { this.Set(AppearancePropFlags.TextTrimming, value, AppearancePropIds.TextTrimming); } }
		public object Image { get { return this.Get<object>(AppearancePropFlags.Image); } set { this.Set(AppearancePropFlags.Image, value, AppearancePropIds.Image); } }
		public HAlign ImageHAlign { get { return this.Get<HAlign>(AppearancePropFlags.ImageHAlign); } set { this.Set(AppearancePropFlags.ImageHAlign, value, AppearancePropIds.ImageHAlign); } }
		public VAlign ImageVAlign { get { return this.Get<VAlign>(AppearancePropFlags.ImageVAlign); } set { this.Set(AppearancePropFlags.ImageVAlign, value, AppearancePropIds.ImageVAlign); } }
		public Alpha ImageAlpha { get { return this.Get<Alpha>(AppearancePropFlags.ImageAlpha); } set { this.Set(AppearancePropFlags.ImageAlpha, value, AppearancePropIds.ImageAlpha); } }
		public Image ImageBackground { get { return this.Get<Image>(AppearancePropFlags.ImageBackground); } set { this.Set(AppearancePropFlags.ImageBackground, value, AppearancePropIds.ImageBackground); } }
		public Image ImageBackgroundDisabled { get { return this.Get<Image>(AppearancePropFlags.ImageBackgroundDisabled); } set { this.Set(AppearancePropFlags.ImageBackgroundDisabled, value, AppearancePropIds.ImageBackgroundDisabled); } }
		public Alpha ImageBackgroundAlpha { get { return this.Get<Alpha>(AppearancePropFlags.ImageBackgroundAlpha); } set { this.Set(AppearancePropFlags.ImageBackgroundAlpha, value, AppearancePropIds.ImageBackgroundAlpha); } }
		public ImageBackgroundStyle ImageBackgroundStyle { get { return this.Get<ImageBackgroundStyle>(AppearancePropFlags.ImageBackgroundStyle); } set { this.Set(AppearancePropFlags.ImageBackgroundStyle, value, AppearancePropIds.ImageBackgroundStyle); } }
		public ImageBackgroundOrigin ImageBackgroundOrigin { get { return this.Get<ImageBackgroundOrigin>(AppearancePropFlags.ImageBackgroundOrigin); } set { this.Set(AppearancePropFlags.ImageBackgroundOrigin, value, AppearancePropIds.ImageBackgroundOrigin); } }
		public ImageBackgroundStretchMargins ImageBackgroundStretchMargins { get { return this.Get<ImageBackgroundStretchMargins>(AppearancePropFlags.ImageBackgroundStretchMargins); } set { this.Set(AppearancePropFlags.ImageBackgroundStretchMargins, value, AppearancePropIds.ImageBackgroundStretchMargins); } }
		public Alpha ThemedElementAlpha { get { return this.Get<Alpha>(AppearancePropFlags.ThemedElementAlpha); } set { this.Set(AppearancePropFlags.ThemedElementAlpha, value, AppearancePropIds.ThemedElementAlpha); } }
		public short AlphaLevel { get { return this.Get<short>(AppearancePropFlags.AlphaLevel); } set { this.Set(AppearancePropFlags.AlphaLevel, value, AppearancePropIds.AlphaLevel); } }
		public Cursor Cursor { get { return this.Get<Cursor>(AppearancePropFlags.Cursor); } set { this.Set(AppearancePropFlags.Cursor, value, AppearancePropIds.Cursor); } }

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
			return this.values.Count > 0 || this.HasFontData;
		}

		public bool ShouldSerializeFontData()
		{
			return this.HasFontData;
		}

		// Whether any of the given properties has a value set on this appearance.
		public bool HasPropertyBeenSet(AppearancePropFlags props)
		{
			if ((props & AppearancePropFlags.FontData) != 0 && this.HasFontData)
				return true;
			foreach (AppearancePropFlags prop in this.values.Keys)
				if ((props & prop) != 0)
					return true;
			return false;
		}

		public bool HavePropertiesBeenSet(AppearancePropFlags props)
		{
			return this.HasPropertyBeenSet(props);
		}

		// A copy with the same values and none of this one's listeners.
		public AppearanceBase Clone()
		{
			AppearanceBase copy = (AppearanceBase)this.MemberwiseClone();
			copy.ClearEventHandlers();
			copy.values = new System.Collections.Generic.Dictionary<AppearancePropFlags, object>(this.values);
			if (this.fontData != null)
			{
				copy.fontData = new FontData();
				copy.fontData.MergeFrom(this.fontData);
			}
			return copy;
		}

		// Copies the values this appearance has set, for the requested properties that are still unresolved.
		public void MergeData(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			AppearanceData own = new AppearanceData();
			foreach (System.Collections.Generic.KeyValuePair<AppearancePropFlags, object> pair in this.values)
				own.SetProperty(pair.Key, pair.Value);
			if (this.HasFontData)
				own.FontData.MergeFrom(this.fontData);
			AppearanceData.Merge(ref appData, ref own, ref flags);
		}
	}

	public partial class Appearance : AppearanceBase
	{
		private string forceApplyResources;

		// The designer's list of properties to take from the resources.
		public string ForceApplyResources { get { return this.forceApplyResources; } set { this.forceApplyResources = value; } }

		public string TextHAlignAsString
		{
			get { return this.TextHAlign.ToString(); }
			set { this.TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value); }
		}
	}

	// The appearances of a component; a change to one of them is passed on to the collection's listeners.
	public partial class AppearancesCollection : System.Collections.CollectionBase
	{
		private IImageListProvider imageListProvider;

		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		public AppearancesCollection()
		{
		}

		public AppearancesCollection(IImageListProvider imageListProvider)
		{
			this.imageListProvider = imageListProvider;
		}

		public AppearanceBase this[int index] { get { return (AppearanceBase)this.InnerList[index]; } }

		public int Add(AppearanceBase appearance)
		{
			return this.List.Add(appearance);
		}

		// Adds a copy of each appearance of the source.
		public void CloneAndAppendContents(AppearancesCollection source)
		{
			foreach (AppearanceBase appearance in source)
				this.Add(appearance.Clone());
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((AppearanceBase)value).SubObjectPropChanged += this.OnAppearancePropChanged;
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((AppearanceBase)value).SubObjectPropChanged -= this.OnAppearancePropChanged;
		}

		protected override void OnClear()
		{
			foreach (AppearanceBase appearance in this.InnerList)
				appearance.SubObjectPropChanged -= this.OnAppearancePropChanged;
		}

		private void OnAppearancePropChanged(PropChangeInfo propChange)
		{
			if (this.SubObjectPropChanged != null)
				this.SubObjectPropChanged(new PropChangeInfo(this, AppearancePropIds.Appearances, propChange));
		}
	}

	// Holds an appearance for its owner, made on first use.
	public partial class AppearanceHolder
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

		// Takes the other holder's collection and a copy of its appearance.
		public void InitializeFrom(AppearanceHolder source)
		{
			this.collection = source.collection;
			this.Appearance = source.appearance != null ? source.appearance.Clone() : null;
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

	public partial struct AppearanceData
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

		// Sets one property from a value of its type.
		internal void SetProperty(AppearancePropFlags prop, object value)
		{
			switch (prop)
			{
				case AppearancePropFlags.ForeColor: this.ForeColor = (Color)value; break;
				case AppearancePropFlags.BackColor: this.BackColor = (Color)value; break;
				case AppearancePropFlags.BorderColor: this.BorderColor = (Color)value; break;
				case AppearancePropFlags.BackColorDisabled: this.BackColorDisabled = (Color)value; break;
				case AppearancePropFlags.ForeColorDisabled: this.ForeColorDisabled = (Color)value; break;
				case AppearancePropFlags.BorderColor3DBase: this.BorderColor3DBase = (Color)value; break;
				case AppearancePropFlags.Cursor: this.Cursor = (Cursor)value; break;
				case AppearancePropFlags.Image: this.Image = value; break;
				case AppearancePropFlags.ImageBackground: this.ImageBackground = (Image)value; break;
				case AppearancePropFlags.ImageHAlign: this.ImageHAlign = (HAlign)value; break;
				case AppearancePropFlags.ImageVAlign: this.ImageVAlign = (VAlign)value; break;
				case AppearancePropFlags.TextHAlign: this.TextHAlign = (HAlign)value; break;
				case AppearancePropFlags.TextVAlign: this.TextVAlign = (VAlign)value; break;
				case AppearancePropFlags.BackColor2: this.BackColor2 = (Color)value; break;
				case AppearancePropFlags.BackColorDisabled2: this.BackColorDisabled2 = (Color)value; break;
				case AppearancePropFlags.BorderColor2: this.BorderColor2 = (Color)value; break;
				case AppearancePropFlags.BackGradientStyle: this.BackGradientStyle = (GradientStyle)value; break;
				case AppearancePropFlags.BackColorAlpha: this.BackColorAlpha = (Alpha)value; break;
				case AppearancePropFlags.BorderAlpha: this.BorderAlpha = (Alpha)value; break;
				case AppearancePropFlags.ForegroundAlpha: this.ForegroundAlpha = (Alpha)value; break;
				case AppearancePropFlags.ImageAlpha: this.ImageAlpha = (Alpha)value; break;
				case AppearancePropFlags.ImageBackgroundAlpha: this.ImageBackgroundAlpha = (Alpha)value; break;
				case AppearancePropFlags.ThemedElementAlpha: this.ThemedElementAlpha = (Alpha)value; break;
				case AppearancePropFlags.AlphaLevel: this.AlphaLevel = (short)value; break;
				case AppearancePropFlags.ImageBackgroundStyle: this.ImageBackgroundStyle = (ImageBackgroundStyle)value; break;
				case AppearancePropFlags.TextTrimming: this.TextTrimming = (TextTrimming)value; break;
			}
		}

		public static ContentAlignment ContentAlignmentFromHVAlign(HAlign hAlign, VAlign vAlign)
		{
			int column = hAlign == HAlign.Center ? 1 : hAlign == HAlign.Right ? 2 : 0;
			int row = vAlign == VAlign.Middle ? 1 : vAlign == VAlign.Bottom ? 2 : 0;
			return (ContentAlignment)(1 << (row * 4 + column));
		}

		public static void HVAlignFromContentAlignment(ContentAlignment alignment, ref HAlign hAlign, ref VAlign vAlign)
		{
			int bit = 0;
			while ((1 << bit) != (int)alignment && bit < 11)
				bit++;
			hAlign = (bit % 4) == 1 ? HAlign.Center : (bit % 4) == 2 ? HAlign.Right : HAlign.Left;
			vAlign = (bit / 4) == 1 ? VAlign.Middle : (bit / 4) == 2 ? VAlign.Bottom : VAlign.Top;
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
