// Stand-in for the appearance types of the missing Infragistics.Win core, with the members the fragments call.
// An appearance keeps the values set on it; resolving copies the set values into an AppearanceData.
using System;
using System.Drawing;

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
		ForeColor = 0x1,
		BackColor = 0x2,
		BorderColor = 0x4,
		FontData = 0x8,
		AllRender = ForeColor | BackColor | BorderColor | FontData,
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
	}

	public class Appearance
	{
		private Color backColor = Color.Empty;
		private Color foreColor = Color.Empty;
		private Color borderColor = Color.Empty;
		private FontData fontData;
		private Alpha themedElementAlpha;
		private Image imageBackground;
		private ImageBackgroundStyle imageBackgroundStyle;

		public Color BackColor { get { return this.backColor; } set { this.backColor = value; } }
		public Color ForeColor { get { return this.foreColor; } set { this.foreColor = value; } }
		public Color BorderColor { get { return this.borderColor; } set { this.borderColor = value; } }
		public Alpha ThemedElementAlpha { get { return this.themedElementAlpha; } set { this.themedElementAlpha = value; } }
		public Image ImageBackground { get { return this.imageBackground; } set { this.imageBackground = value; } }
		public ImageBackgroundStyle ImageBackgroundStyle { get { return this.imageBackgroundStyle; } set { this.imageBackgroundStyle = value; } }

		public FontData FontData
		{
			get
			{
				if (this.fontData == null)
					this.fontData = new FontData();
				return this.fontData;
			}
		}

		internal bool HasFontData { get { return this.fontData != null && (this.fontData.SizeInPoints > 0 || this.fontData.Name != null); } }

		// Copies the values this appearance has set, for the requested properties that are still unresolved.
		internal void MergeData(ref AppearanceData appData, ref AppearancePropFlags flags)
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
				appData.FontName = this.fontData.Name;
				appData.FontSizeInPoints = this.fontData.SizeInPoints;
				flags &= ~AppearancePropFlags.FontData;
			}
		}
	}

	public struct AppearanceData
	{
		public Color ForeColor;
		public Color BackColor;
		public Color BorderColor;
		internal string FontName;
		internal float FontSizeInPoints;

		// A font from the resolved font data on the base font, or null when no font data was resolved.
		public Font CreateFont(Font baseFont)
		{
			if ((this.FontSizeInPoints <= 0 && this.FontName == null) || baseFont == null)
				return null;
			return new Font(this.FontName ?? baseFont.Name, this.FontSizeInPoints > 0 ? this.FontSizeInPoints : baseFont.SizeInPoints, baseFont.Style);
		}
	}
}
