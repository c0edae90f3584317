/*
 * Picks the colors the schedule controls draw with, according to whether a Windows visual theme is
 * active. CurrentThemeIndex reads the current theme from XPThemes each time it is asked and turns
 * it into one of four indices, and IsThemeActive reduces that to a yes or no. The public getters
 * return a fixed RGB color when a theme is active and the caller passes supportThemes, and a
 * system or XP fallback color otherwise. A few colors are constant, and the intra-hour border
 * color is derived from the even-hour border color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Provides the Outlook 2003 style colors used by the schedule controls.
	/// </summary>
	internal class Outlook2003Colors
	{
		internal const string SilverColorScheme = @"Metallic";		
		internal const string GreenColorScheme = @"HomeStead";
		internal const string BlueColorScheme = @"NormalColor";

		/// <summary>
		/// Theme indices compared by CurrentThemeIndex; NO_THEME is the value for "no usable
		/// theme".
		/// </summary>
		private static readonly int BLUE_THEME, GREEN_THEME, SILVER_THEME, NO_THEME;

		static Outlook2003Colors( )
		{
			BLUE_THEME = 0;
			GREEN_THEME = 1;
			SILVER_THEME = 2;
			NO_THEME = 3;
		}

		/// <summary>
		/// Every member is static, so the private constructor keeps the class from being
		/// instantiated.
		/// </summary>
		private Outlook2003Colors( )
		{
		}

		private static Color CombineRgbColors( Color color1, decimal percent1, Color color2, decimal percent2 )
		{
			// Passes Color.Empty with weight 0 as the third color, so only the first two colors
			// add to the blend.
			return CombineRgbColors( color1, percent1, color2, percent2, Color.Empty, 0 );
		}


		/// <summary>
		/// Each weight is clamped to 0..1 and each channel is the weighted sum of the three colors,
		/// truncated and clamped to 0..255; for example (200,100,0) at 0.5 plus (100,100,100) at
		/// 0.5 gives (150,100,50). The weights are not normalized, so weights adding up to more
		/// than 1 brighten the result until the clamp stops it.
		/// </summary>
		private static Color CombineRgbColors( Color color1, decimal percent1, Color color2, decimal percent2, Color color3, decimal percent3 )
		{
			if ( percent1 < 0 )
				percent1 = 0;
			else if ( percent1 > 1 )
				percent1 = 1;

			if ( percent2 < 0 )
				percent2 = 0;
			else if ( percent2 > 1 )
				percent2 = 1;

			if ( percent3 < 0 )
				percent3 = 0;
			else if ( percent3 > 1 )
				percent3 = 1;

			int red = (int)( color1.R * percent1 + color2.R * percent2 + color3.R * percent3 );
			int green = (int)( color1.G * percent1 + color2.G * percent2 + color3.G * percent3 );
			int blue = (int)( color1.B * percent1 + color2.B * percent2 + color3.B * percent3 );

			if ( red < 0 )
				red = 0;
			else if ( red > 255 )
				red = 255;

			if ( green < 0 )
				green = 0;
			else if ( green > 255 )
				green = 255;

			if ( blue < 0 )
				blue = 0;
			else if ( blue > 255 )
				blue = 255;

			return Color.FromArgb( red, green, blue );
		}

		private static int CurrentThemeIndex
		{
			get
			{
				// A theme counts only when the application is themed, its controls are themed and
				// a non-empty theme name is reported; otherwise the result is NO_THEME.
				if ( XPThemes.IsAppThemed && XPThemes.AppControlsThemeThemed &&
					null != XPThemes.CurrentThemeName && XPThemes.CurrentThemeName.Length > 0 )
				{
					string schemeName = XPThemes.CurrentThemeName;
					// The names are compared exactly, case included; any other non-empty name
					// falls through to BLUE_THEME.
					if ( schemeName == GreenColorScheme )
						return GREEN_THEME;
					else if ( schemeName == SilverColorScheme )
						return SILVER_THEME;

					return BLUE_THEME;
				}
				return NO_THEME;
			}
		}
		private static bool IsThemeActive
		{
			get
			{
				return NO_THEME != CurrentThemeIndex;					
			}
		}

		#region Colors

		public static Color WorkingHourTimeSlotBackColor
		{
			get
			{
				return Color.FromArgb( 255, 255, 213 );
			}
		}

		public static Color NonWorkingHourTimeSlotBackColor
		{
			get
			{
				return Color.FromArgb( 255, 244, 188 );
			}
		}

		public static Color WorkingHourTimeSlotBorderColor
		{
			get
			{
				return Color.FromArgb( 246, 219, 162 );
			}
		}

		public static Color NonWorkingHourTimeSlotBorderColor
		{
			get
			{
				return Color.FromArgb( 234, 208, 152 );
			}
		}

		#endregion Colors

		public static Color GetTodayHeaderBackColor2(Color backColor)
		{
			if ( IsThemeActive )
			{
				Color face2003 = Color.FromArgb( 221, 176, 69);
				// 255 / backColor.R is integer division, so R = 100 gives 2 * 30 = 60, and 221 +
				// 60 = 281 is capped to 255; a zero channel uses 30 so nothing divides by zero.
				double mr = backColor.R > 0 ? 255 / backColor.R * 30 : 30;
				double mg = backColor.G > 0 ? 255 / backColor.G * 30 : 30;
				double mb = backColor.B > 0 ? 255 / backColor.B * 30 : 30;
				int red = (int)( face2003.R + mr);
				int green = (int)( face2003.G + mg);
				int blue = (int)( face2003.B + mb);
				red = Math.Min( red, 255);
				green = Math.Min( green, 255);
				blue = Math.Min( blue, 255);
				return Color.FromArgb( red, green, blue );
			}
			else
				return SystemColors.Control;
		}


		public static Color GetIntraHourTimeSlotBorderColor( Color evenHourBorderColor )
		{
			// Known even-hour border colors map to fixed intra-hour colors; any color not listed
			// takes the scaling path below.
			if (evenHourBorderColor.R == 186 && evenHourBorderColor.G == 209 && evenHourBorderColor.B == 162)
				return Color.FromArgb( 205, 228, 180);
			else if (evenHourBorderColor.R == 140 && evenHourBorderColor.G == 180 && evenHourBorderColor.B == 104)
				return Color.FromArgb( 168, 203, 138);
			else if (evenHourBorderColor.R == 161 && evenHourBorderColor.G == 175 && evenHourBorderColor.B == 204)
				return Color.FromArgb( 193, 201, 219);
			else if (evenHourBorderColor.R == 97 && evenHourBorderColor.G == 116 && evenHourBorderColor.B == 152)
				return Color.FromArgb( 128, 147, 181);
			else if (evenHourBorderColor.R == 197 && evenHourBorderColor.G == 163 && evenHourBorderColor.B == 171)
				return Color.FromArgb( 218, 189, 199);
			else if (evenHourBorderColor.R == 156 && evenHourBorderColor.G == 101 && evenHourBorderColor.B == 122)
				return Color.FromArgb( 180, 124, 149);
			else if (evenHourBorderColor.R == 145 && evenHourBorderColor.G == 182 && evenHourBorderColor.B == 173)
				return Color.FromArgb( 174, 202, 195);
			else if (evenHourBorderColor.R == 84 && evenHourBorderColor.G == 142 && evenHourBorderColor.B == 128)
				return Color.FromArgb( 123, 168, 156);
			else if (evenHourBorderColor.R == 225 && evenHourBorderColor.G == 166 && evenHourBorderColor.B == 118)
				return Color.FromArgb( 238, 196, 163);
			else if (evenHourBorderColor.R == 202 && evenHourBorderColor.G == 131 && evenHourBorderColor.B == 71)
				return Color.FromArgb( 235, 167, 113);
			else if (evenHourBorderColor.R == 222 && evenHourBorderColor.G == 164 && evenHourBorderColor.B == 166)
				return Color.FromArgb( 233, 187, 189);
			else if (evenHourBorderColor.R == 179 && evenHourBorderColor.G == 100 && evenHourBorderColor.B == 101)
				return Color.FromArgb( 210, 129, 131);
			else if (evenHourBorderColor.R == 172 && evenHourBorderColor.G == 181 && evenHourBorderColor.B == 169)
				return Color.FromArgb( 196, 207, 191);
			else if (evenHourBorderColor.R == 102 && evenHourBorderColor.G == 100 && evenHourBorderColor.B == 89)
				return Color.FromArgb( 129, 138, 122);
			else if (evenHourBorderColor.R == 84 && evenHourBorderColor.G == 203 && evenHourBorderColor.B == 204)
				return Color.FromArgb( 144, 226, 227);
			else if (evenHourBorderColor.R == 0 && evenHourBorderColor.G == 151 && evenHourBorderColor.B == 153)
				return Color.FromArgb( 0, 186, 187);
			else if (evenHourBorderColor.R == 185 && evenHourBorderColor.G == 169 && evenHourBorderColor.B == 216)
				return Color.FromArgb( 210, 199, 230);
			else if (evenHourBorderColor.R == 118 && evenHourBorderColor.G == 99 && evenHourBorderColor.B == 155)
				return Color.FromArgb( 155, 136, 194);
			else if (evenHourBorderColor.R == 177 && evenHourBorderColor.G == 177 && evenHourBorderColor.B == 177)
				return Color.FromArgb( 204, 204, 204);
			else if (evenHourBorderColor.R == 121 && evenHourBorderColor.G == 121 && evenHourBorderColor.B == 121)
				return Color.FromArgb( 189, 189, 189);
			
			// lighten each of the R, G and B components by its own factor
			int red = (int)(evenHourBorderColor.R * 1.035f);
			// For example (100,100,100) becomes (103,109,119), and a blue channel of 240 gives
			// 285, which the Math.Min below caps to 255.
			int green = (int)(evenHourBorderColor.G * 1.090f);
			int blue = (int)(evenHourBorderColor.B * 1.19f);

			red = Math.Min( red, 255 );
			green = Math.Min( green, 255 );
			blue = Math.Min( blue, 255 );

			return Color.FromArgb( red, green, blue );
		}

		
		public static Color GetSelectedDayBackColor( bool supportThemes )
		{
			if ( IsThemeActive )
			{
				// The themed color is used only when a theme is active and the caller asks for
				// theme support; in every other case the code falls through to the non-themed
				// color.
				if ( supportThemes )
					return Office2003Colors.OutlookNavPaneSelectedGroupHeaderGradientLight;
			}

			return XPItemColor.HighlightStateToolPressed;
		}
		
		public static Color GetMonthHeaderColor( bool supportThemes )
		{
			if ( IsThemeActive )
			{
				if ( supportThemes )
					return Office2003Colors.DockAreaGradientDark;
			}

			return SystemColors.Control;
		}


		public static Color GetTodayBorderColor( bool supportThemes )
		{
			if ( IsThemeActive )
			{
				if ( supportThemes )
					return Color.FromArgb( 187, 85, 3 );
			}

			return SystemColors.Highlight;
		}
	}
}
