using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Represents a single Outlook 2007 color scheme which consists of multiple colors
    /// that coordinate with one another.
    /// </summary>
    /// <seealso cref="Outlook2007ColorSchemeCollection"/>
    /// <seealso cref="Outlook2007ColorSchemeCollection.this[Color]"/>
    /// <seealso cref="Outlook2007ColorSchemeCollection.DefaultScheme"/>
    public sealed class Outlook2007ColorScheme
    {
        /// <summary>
        /// Only the internal constructor sets this flag. Without it, IsBlackScheme and
        /// IsSilverScheme are always false.
        /// </summary>
        private bool isBlackOrSilverScheme = false;
        private Color baseColor = Color.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="Outlook2007ColorScheme"/> class.
        /// </summary>
		/// <remarks>
		/// <p class="body">This constructor is primarily for the Smart Designer. Normally, you should use the <see cref="Outlook2007ColorSchemeCollection.this[Color]"/> property of the <see cref="UltraCalendarLook.Outlook2007ColorSchemes"/> property to obtain Office 2007 colors.</p>
		/// </remarks>
        /// <param name="baseColor">Office 2007 base color associated with this scheme.</param>
        /// <seealso cref="Outlook2007ColorSchemeCollection.this[Color]"/>
        /// <seealso cref="BaseColor"/>
        public Outlook2007ColorScheme(Color baseColor)
        {
            this.baseColor = baseColor;
        }

        internal Outlook2007ColorScheme(Color baseColor, bool isBlackOrSilverScheme)
        {
            this.baseColor = baseColor;
            this.isBlackOrSilverScheme = isBlackOrSilverScheme;
        }
		
        /// <summary>
        /// Returns the Office 2007 base color associated with this color scheme.
        /// </summary>
        public Color BaseColor
        {
            get
            {
                return this.baseColor;
            }
        }

        /// <summary>
        /// Returns the background color for controls such as owner buttons.
        /// </summary>
        /// <seealso cref="ControlForeColor"/>
        /// <seealso cref="ControlBorderColor"/>
        public Color ControlBackColor
        {
            get
            {
                // In high contrast mode, system colors are used in place of derived colors
                // throughout this class.
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.Control;
                }

                return this.ColorFromBaseColor(2.0f, 1.3512f);
            }
        }

        /// <summary>
        /// Returns the foreground color for controls such as owner buttons.
        /// </summary>
        /// <seealso cref="ControlBackColor"/>
        /// <seealso cref="ControlBorderColor"/>
        public Color ControlForeColor
        {
            get
            {
                return this.ControlBorderColor;
            }
        }

        /// <summary>
        /// Returns the border color for controls such as owner buttons.
        /// </summary>
        /// <seealso cref="ControlBackColor"/>
        /// <seealso cref="ControlForeColor"/>
        public Color ControlBorderColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.ControlText;
                }


                // The black and silver borders are fixed colors that do not depend on the base
                // color.
                if (this.IsBlackScheme)
                {
                    return Color.FromArgb(76, 83, 92);
                }
                else if (this.IsSilverScheme)
                {
                    return Color.FromArgb(111, 112, 116);
                }

                return this.ColorFromBaseColor(0.8631f);
            }
        }

        /// <summary>
        /// Returns the border color for the owner area.
        /// </summary>
        public Color OwnerBorderColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.ControlDark;
                }

                // Black and silver schemes use a lighter factor, 0.8631, in place of 0.8214, the
                // same value ControlBorderColor uses.
                float luminosityFactor = 0.8214f;
                if (this.IsBlackScheme || this.IsSilverScheme)
                    luminosityFactor = 0.8631f;

                return this.ColorFromBaseColor(luminosityFactor);
            }
        }

        /// <summary>
        /// Returns the border color for current day elements.
        /// </summary>
        /// <seealso cref="CurrentDayBorderColorMonthViewMulti"/>
        public Color CurrentDayBorderColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.ControlText;
                }

                return Color.FromArgb(238, 147, 17);
            }
        }

        /// <summary>
        /// Returns the border color for current day elements associated with a day in a month view of multiple months.
        /// </summary>
        /// <seealso cref="CurrentDayBorderColor"/>
        public Color CurrentDayBorderColorMonthViewMulti
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.ControlText;
                }

                return Color.FromArgb(187, 85, 3);
            }
        }

        /// <summary>
        /// Returns the header background color for the current day header elements.
        /// </summary>
        /// <seealso cref="CurrentDayHeaderBackColor2"/>
        /// <seealso cref="CurrentDayHotTrackingHeaderBackColor"/>
        /// <seealso cref="CurrentDayHotTrackingHeaderBackColor2"/>
        public Color CurrentDayHeaderBackColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.ActiveCaption;
                }

                return Color.FromArgb(241, 159, 36);
            }
        }

        /// <summary>
        /// Returns the gradient header background color for the current day header elements.
        /// </summary>
        /// <seealso cref="CurrentDayHeaderBackColor"/>
        /// <seealso cref="CurrentDayHotTrackingHeaderBackColor"/>
        /// <seealso cref="CurrentDayHotTrackingHeaderBackColor2"/>
        public Color CurrentDayHeaderBackColor2
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.ActiveCaption;
                }

                return Color.FromArgb(246, 197, 95);
            }
        }

        /// <summary>
        /// Returns the hot tracking header background color for the current day header elements.
        /// </summary>
        /// <seealso cref="CurrentDayHeaderBackColor"/>
        /// <seealso cref="CurrentDayHeaderBackColor2"/>
        /// <seealso cref="CurrentDayHotTrackingHeaderBackColor2"/>
        public Color CurrentDayHotTrackingHeaderBackColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    // Mouse or keyboard can't initiate hot tracking
                    return this.CurrentDayHeaderBackColor;
                }

                Color color = this.CurrentDayHeaderBackColor;
                float hue = color.GetHue();
                float saturation = color.GetSaturation();
                float brightness = color.GetBrightness();

                // Brightens the current day header by 12.5 percent for hot tracking. For example,
                // a brightness of 0.54 becomes about 0.61.
                brightness *= 1.125f;

                color = XPItemColor.ColorFromHLS(hue, brightness, saturation);
                return color;
            }
        }

        /// <summary>
        /// Returns the gradient hot tracking header background color for the current day header elements.
        /// </summary>
        /// <seealso cref="CurrentDayHeaderBackColor"/>
        /// <seealso cref="CurrentDayHeaderBackColor2"/>
        /// <seealso cref="CurrentDayHotTrackingHeaderBackColor"/>
        public Color CurrentDayHotTrackingHeaderBackColor2
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    // Mouse or keyboard can't initiate hot tracking
                    return this.CurrentDayHeaderBackColor2;
                }

                Color color = this.CurrentDayHeaderBackColor2;
                float hue = color.GetHue();
                float saturation = color.GetSaturation();
                float brightness = color.GetBrightness();

                brightness *= 1.125f;

                color = XPItemColor.ColorFromHLS(hue, brightness, saturation);
                return color;
            }
        }

        /// <summary>
        /// Returns the border color for day header elements.
        /// </summary>
        public Color DayHeaderBorderColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.ControlLight;
                }

                return this.BaseColor;
            }
        }

        /// <summary>
        /// Returns the border color for days.
        /// </summary>
        public Color DayBorderColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.ControlText;
                }

                return this.ColorFromBaseColor(0.8214f);
            }
        }
        
        /// <summary>
        /// Returns the background color for days in an alternate month.
        /// </summary>
        /// <seealso cref="DayBackColor"/>
        /// <seealso cref="UltraCalendarInfo.FirstDayMonth"/>
        public Color AlternateMonthDayBackColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return this.DayBackColor;
                }

                return this.ColorFromBaseColor(1.0952f);
            }
        }

        /// <summary>
        /// Returns the background color for days in the current month.
        /// </summary>
        /// <seealso cref="AlternateMonthDayBackColor"/>
        /// <seealso cref="UltraCalendarInfo.FirstDayMonth"/>
        public Color DayBackColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.Control;
                }

                return Color.White;
            }
        }

        /// <summary>
        /// Returns the background color used to indicate selected days.
        /// </summary>
        public Color SelectedDayBackColorMonthViewSingle
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return this.DayBackColor;
                }

                return this.ColorFromBaseColor(1.3333f);

            }
        }

        /// <summary>
        /// Returns the background color used to indicate selected days.
        /// </summary>
        public Color SelectedDayBackColorMonthViewMulti
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return this.DayBackColor;
                }

                return Color.FromArgb(251, 200, 79);
            }
        }

        /// <summary>
        /// Returns the foreground color for the text on an owner.
        /// </summary>
        public Color OwnerForeColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                    return SystemColors.HighlightText;

                float luminosityFactor = (this.IsSilverScheme || this.IsBlackScheme) ? 0.5872f : 0.5774f;

                return this.ColorFromBaseColor(luminosityFactor);
            }
        }

        /// <summary>
        /// Returns the border color for the day of week header in a month view of multiple months.
        /// </summary>
        public Color DayOfWeekHeaderBorderColorMonthViewMulti
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.ControlDark;
                }

                return this.ColorFromBaseColor(2.0f, 1.1429f);
            }
        }

        /// <summary>
        /// Returns the background color for header elements.
        /// </summary>
        /// <seealso cref="HeaderBackColor2"/>
        /// <seealso cref="HotTrackingHeaderBackColor"/>
        /// <seealso cref="HotTrackingHeaderBackColor2"/>
        public Color HeaderBackColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.Control;
                }

                return this.ColorFromBaseColor(1.2024f);
            }
        }

        /// <summary>
        /// Returns the gradient background color for header elements.
        /// </summary>
        /// <seealso cref="HeaderBackColor"/>
        /// <seealso cref="HotTrackingHeaderBackColor"/>
        /// <seealso cref="HotTrackingHeaderBackColor2"/>
        public Color HeaderBackColor2
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.Control;
                }

                return this.ColorFromBaseColor(1.3274f);
            }
        }

        /// <summary>
        /// Returns the hot tracking background color for header elements.
        /// </summary>
        /// <seealso cref="HeaderBackColor"/>
        /// <seealso cref="HeaderBackColor2"/>
        /// <seealso cref="HotTrackingHeaderBackColor2"/>
        public Color HotTrackingHeaderBackColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    // Mouse or keyboard can't initiate hot tracking
                    return this.HeaderBackColor;
                }

                return this.ColorFromBaseColor(1.2679f);
            }
        }

        /// <summary>
        /// Returns the gradient hot tracking background color for header elements.
        /// </summary>
        /// <seealso cref="HeaderBackColor"/>
        /// <seealso cref="HeaderBackColor2"/>
        /// <seealso cref="HotTrackingHeaderBackColor"/>
        public Color HotTrackingHeaderBackColor2
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    // Mouse or keyboard can't initiate hot tracking
                    return this.HeaderBackColor2;
                }

                return this.ColorFromBaseColor(1.3512f);
            }
        }

        /// <summary>
        /// Returns the foreground color for week headers.
        /// </summary>
        public Color WeekHeaderForeColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.ControlText;
                }

                return Color.Black;
            }
        }

        /// <summary>
        /// Returns the border color for week headers.
        /// </summary>
        public Color WeekHeaderBorderColor
        {
            get
            {
                return this.DayBorderColor;
            }
        }

        /// <summary>
        /// Returns the background color for the header area for month elements.
        /// </summary>
        /// <seealso cref="MonthHeaderScrollButtonForeColor"/>
        public Color MonthHeaderBackColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return this.DayBackColor;
                }

                return this.ColorFromBaseColor(2.0f, 1.25f);
            }
        }

        /// <summary>
        /// Returns the foreground color for month header scroll buttons.
        /// </summary>
        /// <seealso cref="MonthHeaderBackColor"/>
        public Color MonthHeaderScrollButtonForeColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.ControlDark;
                }

                return this.ColorFromBaseColor(1.1667f, 0.9167f);
            }
        }

        /// <summary>
        /// Returns the background color for time slots associated with working hours.
        /// </summary>
        public Color WorkingHourTimeSlotBackColor
        {
            get
            {
                return this.DayBackColor;
            }
        }

        /// <summary>
        /// Returns the background color for time slots associated with non working hours.
        /// </summary>
        public Color NonWorkingHourTimeSlotBackColor
        {
            get
            {
                return this.SelectedDayBackColorMonthViewSingle;
            }
        }

        /// <summary>
        /// Returns the background color used to indicate selected time slots.
        /// </summary>
        public Color SelectedTimeSlotBackColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.ControlLightLight;
                }

                return this.ColorFromBaseColor(.4583f);

            }
        }

        /// <summary>
        /// Returns the border color for the hour bars of a time slot.
        /// </summary>
        public Color TimeSlotHourBorderColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.ControlDark;
                }

                return this.AlternateMonthDayBackColor;
            }
        }

        /// <summary>
        /// Returns the border color for the minute bars in a time slot associated with working hours.
        /// </summary>
        public Color WorkingHourTimeSlotMinuteBorderColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return this.TimeSlotHourBorderColor;
                }

                return this.SelectedDayBackColorMonthViewSingle;
            }
        }

        /// <summary>
        /// Returns the border color for the minute bars in a time slot associated with non working hours.
        /// </summary>
        public Color NonWorkingHourTimeSlotMinuteBorderColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return this.WorkingHourTimeSlotMinuteBorderColor;
                }

                return this.ColorFromBaseColor(1.2738f);
            }
        }

        /// <summary>
        /// Returns the background color for the all day event area.
        /// </summary>
        /// <seealso cref="SelectedAllDayEventAreaBackColor"/>
        public Color AllDayEventAreaBackColor
        {
            get
            {
                return this.AlternateMonthDayBackColor;
            }
        }

        /// <summary>
        /// Returns the background color used to indicate selected slots in the all day event area.
        /// </summary>
        public Color SelectedAllDayEventAreaBackColor
        {
            get
            {
                return this.SelectedTimeSlotBackColor;
            }
        }

        /// <summary>
        /// Returns the background color for the top of calendar area which displays the time of day.
        /// </summary>
        /// <seealso cref="OwnerHeaderBackColor2"/>
        public Color OwnerHeaderBackColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.Control;
                }

                return this.ColorFromBaseColor(1.1786f);
            }
        }

        /// <summary>
        /// Returns the gradient background color for the top of calendar area which displays the time of day.
        /// </summary>
        /// <seealso cref="OwnerHeaderBackColor"/>
        public Color OwnerHeaderBackColor2
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return this.OwnerHeaderBackColor;
                }

                return this.BaseColor;
            }
        }

        /// <summary>
        /// Returns the background color for appointments.
        /// </summary>
        /// <seealso cref="AppointmentBackColor2"/>
        public Color AppointmentBackColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.Window;
                }

                return Color.White;
            }
        }

        /// <summary>
        /// Returns the gradient background color for appointments.
        /// </summary>
        /// <seealso cref="AppointmentBackColor"/>
        public Color AppointmentBackColor2
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return this.AppointmentBackColor;
                }

                return this.ColorFromBaseColor(1.1845f);
            }
        }

        /// <summary>
        /// Returns the border color for appointments.
        /// </summary>
        public Color AppointmentBorderColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.ControlLightLight;
                }

                return this.DayBorderColor;
            }
        }

        /// <summary>
        /// Returns the background color for the current time indicator.
        /// </summary>
        public Color CurrentTimeIndicatorBackColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return Color.Transparent;
                }

                return Color.FromArgb(247, 202, 95);
            }
        }

        /// <summary>
        /// Returns the border color for the current time indicator.
        /// </summary>
        public Color CurrentTimeIndicatorBorderColor
        {
            get
            {
                return this.CurrentDayBorderColorMonthViewMulti;
            }
        }

        /// <summary>
        /// Returns the background color for items associated with holiday.
        /// </summary>
        /// <seealso cref="HolidayBackColor2"/>
        public Color HolidayBackColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return this.DayBackColor;
                }

                return Color.FromArgb(255, 246, 206);
            }
        }

        /// <summary>
        /// Returns the gradient background color for items associated with holiday.
        /// </summary>
        /// <seealso cref="HolidayBackColor"/>
        public Color HolidayBackColor2
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return this.HolidayBackColor;
                }

                return Color.FromArgb(250, 205, 110);
            }

        }

        /// <summary>
        /// Returns the border color for items associated with holiday.
        /// </summary>
        public Color HolidayBorderColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.ControlDark;
                }

                return Color.FromArgb(180, 128, 2);
            }
        }

        /// <summary>
        /// Returns the foreground color used by the add indicator in the click to add time slot area.
        /// </summary>
        public Color ClickToAddIndicatorForeColor
        {
            get
            {
                if (Utilities.IsHighContrast)
                {
                    return SystemColors.ControlDark;
                }

                return this.ColorFromBaseColor(0.9107f);
            }
        }
				
        /// <summary>
        /// Returns a derived color by adjusting the brightness of the Office 2007 base color.
        /// </summary>
        /// <param name="luminosityFactor">Value by which to multiple luminosity.</param>
        /// <returns>Derived color from the associated Office 2007 base color.</returns>
        private Color ColorFromBaseColor(float luminosityFactor)
        {
            return this.ColorFromBaseColor(1.0f, luminosityFactor);
        }

        /// <summary>
        /// Returns a derived color by adjusting the brightness and saturation of the Office 2007 base color.
        /// </summary>
        /// <param name="saturationFactor">Value by which to multiple saturation.</param>
        /// <param name="luminosityFactor">Value by which to multiple luminosity.</param>
        /// <returns>Derived color from the associated Office 2007 base color.</returns>
        private Color ColorFromBaseColor(float saturationFactor, float luminosityFactor)
        {
            // The base color is converted to hue, saturation and brightness, which are scaled and
            // then recombined. For example, a brightness of 0.8 with a factor of 1.1845 becomes
            // about 0.948. Factors above 1 lighten the color and factors below 1 darken it.
            Color color = this.BaseColor;
            float hue = color.GetHue();
            float saturation = color.GetSaturation();
            float brightness = color.GetBrightness();

            saturation *= saturationFactor;
            brightness *= luminosityFactor;

            Color newColor = XPItemColor.ColorFromHLS((float)hue, (float)brightness, (float)saturation);
            return newColor;
        }

        private bool IsBlackScheme
        {
            get
            {
                // This is true only for schemes built with the black/silver flag, and only while
                // the resolved Office theme is Black.
                return this.isBlackOrSilverScheme && Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black;
            }
        }

        private bool IsSilverScheme
        {
            get
            {
                return this.isBlackOrSilverScheme && Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver;
            }
        }
    }

    /// <summary>
    /// Collection of <see cref="Outlook2007ColorScheme"/> instances indexed on the Office 2007 base color.
    /// </summary>
    /// <seealso cref="UltraCalendarLook.Outlook2007ColorSchemes"/>
    public class Outlook2007ColorSchemeCollection : CollectionBase
    {
        /// <summary>
        /// The position of each color is meaningful. Index 0 is blue and index 3 is black/silver,
        /// and the availability flags and round-robin index use the same positions.
        /// </summary>
        internal static Color[] baseColors = new Color[]
		{
			Color.FromArgb( 141, 174, 217 ),
			Color.FromArgb( 156, 191, 139 ),
			Color.FromArgb( 209, 149, 170 ),
			Color.FromArgb( 176, 182, 190 ),

			Color.FromArgb( 140, 191, 192 ),
			Color.FromArgb( 140, 140, 215 ),
			Color.FromArgb( 141, 193, 157 ),
			Color.FromArgb( 211, 150, 150 ),

			Color.FromArgb( 186, 186, 137 ),
			Color.FromArgb( 174, 153, 216 ),
			Color.FromArgb( 195, 176, 141 ),
			Color.FromArgb( 139, 191, 174 ),

			Color.FromArgb( 144, 182, 200 ),
			Color.FromArgb( 255, 223, 134 ),
			Color.FromArgb( 150, 169, 209 )
		};

        private const int baseColorIndexBlue = 0;
		private const int baseColorIndexBlack = 3;

		private static Outlook2007ColorScheme[] schemes = new Outlook2007ColorScheme[ baseColors.Length ];
		private static Outlook2007ColorScheme defaultColorScheme = null;

		private UltraCalendarLook calendarLook;
        /// <summary>
        /// One flag for each base color, in the same order as baseColors. Every color starts out
        /// available for auto assignment.
        /// </summary>
        private bool[] availableSchemes = new bool[ baseColors.Length ];

        internal Outlook2007ColorSchemeCollection(UltraCalendarLook calendarLook)
        {
            this.calendarLook = calendarLook;
            // The handler only unhooks itself, which keeps the subscription from outliving the
            // look.
            this.calendarLook.Disposed += new EventHandler(OnCalendarLookDisposed);

            for (int i = 0; i < this.availableSchemes.Length; i++)
            {
                this.availableSchemes[i] = true;
            }
        }

        private void OnCalendarLookDisposed(object sender, EventArgs e)
        {
            this.calendarLook.Disposed -= new EventHandler(OnCalendarLookDisposed);
        }

        /// <summary>
        /// Returns the <see cref="Outlook2007ColorScheme"/> associated with the default Office 2007 base color.
        /// </summary>
        /// <seealso cref="Outlook2007ColorScheme"/>
        /// <seealso cref="BaseColorBlue"/>
        /// <seealso cref="BaseColorBlack"/>
        /// <seealso cref="BaseColorSilver"/>
        /// <seealso cref="this"/>
        public Outlook2007ColorScheme DefaultScheme
        {
            get
            {
				Office2007ColorScheme currentTheme = Office2007ColorTable.ColorSchemeResolved;

				// Every theme other than Blue uses the black/silver base color, the same one
				// BaseColorSilver returns.
				if (currentTheme == Office2007ColorScheme.Blue)
					return this[ baseColors[ baseColorIndexBlue ] ];
				else
					return this[ baseColors[ baseColorIndexBlack ] ];
            }
        }

        /// <summary>
        /// Returns an array of 15 colors supported by Office 2007.
        /// </summary>
        public Color[] SupportedColors
        {
            get
            {
                // This returns the shared static array itself. Changing its elements would change
                // the colors that IndexOf and every collection see.
                return baseColors;
            }
        }

        /// <summary>
        /// Returns the Office 2007 blue base color.
        /// </summary>
        public Color BaseColorBlue
        {
            get
            {
                return baseColors[baseColorIndexBlue];
            }
        }
		
        /// <summary>
        /// Returns the Office 2007 black base color.
        /// </summary>
        public Color BaseColorBlack
        {
            get
            {
                return baseColors[baseColorIndexBlack];
            }
        }

        /// <summary>
        /// Returns the Office 2007 silver base color (colored the same as <see cref="BaseColorBlack"/>.
        /// </summary>
        public Color BaseColorSilver
        {
            get
            {
                return this.BaseColorBlack;
            }
        }
		
        /// <summary>
        /// Returns an Outlook 2007 color scheme based on an Office 2007 supported color.
        /// </summary>
        /// <seealso cref="Outlook2007ColorScheme"/>
        /// <seealso cref="DefaultScheme"/>
        /// <seealso cref="BaseColorBlue"/>
        /// <seealso cref="BaseColorBlack"/>
        /// <seealso cref="BaseColorSilver"/>
        /// <seealso cref="IndexOf(Color)"/>
        public Outlook2007ColorScheme this[Color baseColor]
        {
            get
            {
                // Any color outside the 15 supported colors falls back to DefaultScheme instead of
                // failing.
                int i = this.IndexOf(baseColor);
                if (i >= 0)
                {
					// The cache is static, so all collections share one scheme instance per base
					// color. It is filled lazily the first time each color is looked up.
					Outlook2007ColorScheme[] colorSchemeArray = schemes;
					if (colorSchemeArray[i] == null)
					{
						// Only the black/silver base color is marked as black/silver capable. Black
						// and silver borders apply only when the resolved Office theme matches.
						colorSchemeArray[i] = new Outlook2007ColorScheme(baseColor, i == baseColorIndexBlack);
					}

                    return colorSchemeArray[i];
                }

                return this.DefaultScheme;
            }
        }

        /// <summary>
        /// Clear is not supported.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
        public void Clear()
        {
            // The set of schemes is fixed at the 15 base colors, so entries cannot be removed.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the number of <see cref="Outlook2007ColorScheme"/> supported by this collection (15).
        /// </summary>
        public int Count
        {
            get
            {
                // The count is always the number of base colors, whether or not any scheme has
                // been created yet.
                return baseColors.Length;
            }
        }

        /// <summary>
        /// Returns the index of a color scheme associated with an Office 2007 supported color.
        /// </summary>
        /// <param name="baseColor">Office 2007 supported color.</param>
        /// <returns>Index associated with the color scheme or -1 if the color is not supported.</returns>
        /// <seealso cref="this[Color]"/>
        public int IndexOf(Color baseColor)
        {
            Color[] supportedColors = baseColors;
            for (int i = 0; i < supportedColors.Length; i++)
            {
                if (supportedColors[i].Equals(baseColor))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Returns true if the specified Office 2007 supported color is contained within this collection.
        /// </summary>
        /// <param name="baseColor">Office 2007 supported color.</param>
        public bool Exists(Color baseColor)
        {
            return this.IndexOf(baseColor) >= 0;
        }

        /// <summary>
        /// Allows the <see cref="UltraCalendarLook"/> to automatically assign a color scheme associated with a color to an <see cref="Owner"/>.
        /// </summary>
        /// <param name="baseColor">Office 2007 supported color.</param>
        /// <seealso cref="DisallowAutoAssignment(Color)"/>
        /// <seealso cref="IsAvailableForAutoAssignment(Color)"/>
        public void AllowAutoAssignment(Color baseColor)
        {
            this.AllowAutoAssignmentHelper(baseColor, true);
        }

        /// <summary>
        /// Does not allow the <see cref="UltraCalendarLook"/> to automatically assign the color scheme associated with the specified color to an <see cref="Owner"/>.
        /// </summary>
        /// <param name="baseColor">Office 2007 supported color.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if the specified color is not one of the Office 2007 supported colors.</exception>
        /// <seealso cref="AllowAutoAssignment(Color)"/>
        /// <seealso cref="IsAvailableForAutoAssignment(Color)"/>
        public void DisallowAutoAssignment(Color baseColor)
        {
            this.AllowAutoAssignmentHelper(baseColor, false);
        }

        private void AllowAutoAssignmentHelper(Color baseColor, bool allow)
        {
            int index = this.IndexOf(baseColor);

            // Unlike the indexer, which falls back to the default, unsupported colors throw here.
            if (index == -1)
                throw new ArgumentOutOfRangeException("baseColor", SR.GetString("Outlook2007COlorSchemeCollection_BaseColorNotFound", baseColor.Name));

            // The look is notified only on a real change, so allowing a color that is already
            // allowed does nothing.
            if (this.availableSchemes[index] != allow)
            {
                this.availableSchemes[index] = allow;
                this.calendarLook.OnOutlook2007ColorSchemeCollectionChange();
            }
        }

        /// <summary>
        /// Returns true if the color scheme associated with the specified color is available to be automatically assigned to an <see cref="Owner"/>.
        /// </summary>
        /// <param name="baseColor">Office 2007 supported color.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if the specified color is not one of the Office 2007 supported colors.</exception>
        /// <seealso cref="AllowAutoAssignment(Color)"/>
        /// <seealso cref="DisallowAutoAssignment(Color)"/>
        public bool IsAvailableForAutoAssignment(Color baseColor)
        {
            int index = this.IndexOf(baseColor);

            if (index == -1)
                throw new ArgumentOutOfRangeException("baseColor", SR.GetString("Outlook2007COlorSchemeCollection_BaseColorNotFound", baseColor.Name));

            return this.availableSchemes[index];
        }

        internal static Outlook2007ColorScheme DefaultColorScheme
		{
			get
			{
				if (defaultColorScheme == null)
				{
					// Unlike the indexer, this scheme is built without the black/silver flag, so
					// it always derives its colors from the blue base color.
					defaultColorScheme = new Outlook2007ColorScheme(baseColors[baseColorIndexBlue]);
				}
		
				return defaultColorScheme;
			}
		}
	}

    /// <summary>
    /// Tracks which owners have been automatically given each base color's scheme, for one calendar
    /// info.
    /// </summary>
    internal class Outlook2007ColorSchemeManager
    {
        /// <summary>
        /// Filled in the constructor with one entry for each base color, keyed by the color itself.
        /// </summary>
        private Hashtable colorSchemeOwnerHash = new Hashtable(Outlook2007ColorSchemeCollection.baseColors.Length);
        private UltraCalendarInfo calendarInfo;
        private int nextAssignmentIndex;
        private bool isDirty;

        internal Outlook2007ColorSchemeManager(UltraCalendarInfo calendarInfo)
        {
            if (calendarInfo == null)
                throw new ArgumentNullException("calendarInfo");

            this.calendarInfo = calendarInfo;
            this.calendarInfo.Disposed += new EventHandler(OnCalendarInfoDisposed);

            foreach (Color color in Outlook2007ColorSchemeCollection.baseColors)
            {
                this.colorSchemeOwnerHash.Add(color, new Outlook2007ColorSchemeOwner(color));
            }
        }

        /// <summary>
        /// Drops all owner references and unhooks from the calendar info, so the disposed calendar
        /// is no longer referenced.
        /// </summary>
        private void OnCalendarInfoDisposed(object sender, EventArgs e)
        {
            foreach (Color color in Outlook2007ColorSchemeCollection.baseColors)
            {
                Outlook2007ColorSchemeOwner scheme = this.colorSchemeOwnerHash[color] as Outlook2007ColorSchemeOwner;
                if (scheme != null)
                    scheme.ReleaseOwners();
            }

            this.calendarInfo.Disposed -= new EventHandler(OnCalendarInfoDisposed);
            this.calendarInfo = null;
        }

        /// <summary>
        /// Resolution order: an explicitly set scheme wins, then an unassigned hidden owner gets
        /// the default, then a scheme already holding this owner, then the first unused available
        /// scheme, and finally round-robin sharing of available schemes.
        /// </summary>
        internal Outlook2007ColorScheme GetColorScheme(Owner owner, Outlook2007ColorSchemeCollection colorSchemes)
        {
            if (owner == null || colorSchemes == null)
                throw new ArgumentNullException(owner == null ? "owner" : "colorSchemes");

            this.VerifyOwners();

            if (owner.Outlook2007ColorScheme != null)
                return owner.Outlook2007ColorScheme;

            if (owner.IsUnassigned && owner.Visible == false)
                return colorSchemes.DefaultScheme;

            Color[] supportedColors = Outlook2007ColorSchemeCollection.baseColors;

            for ( int i = 0; i < supportedColors.Length; i++ )
            {
                Color baseColor = supportedColors[i];
                Outlook2007ColorSchemeOwner scheme = this.colorSchemeOwnerHash[baseColor] as Outlook2007ColorSchemeOwner;

                // A scheme excluded from auto assignment drops every owner it holds, so those
                // owners are assigned again on a later call. The release runs before the null
                // check below, so each supported color is expected to have an entry in the hash.
                if (!colorSchemes.IsAvailableForAutoAssignment(baseColor))
                {
                    // make sure that the owner doesn't retain the scheme
                    scheme.ReleaseOwners();
                    continue;
                }

                if (scheme != null && scheme.HasOwner(owner))
                    return colorSchemes[baseColor];
            }

            // Only reached when the owner holds no available scheme. Filling empty schemes first
            // means every available color is used once before any color is shared.
            for ( int i = 0; i < supportedColors.Length; i++ )
            {
                Color baseColor = supportedColors[i];
                Outlook2007ColorSchemeOwner scheme = this.colorSchemeOwnerHash[baseColor] as Outlook2007ColorSchemeOwner;

                if (colorSchemes.IsAvailableForAutoAssignment(baseColor) && scheme != null && scheme.Owners.Length == 0)
                {
                    scheme.AddOwner(owner);
                    return colorSchemes[baseColor];
                }
            }

            // Every available scheme already has an owner, so schemes are now shared in
            // round-robin order starting from nextAssignmentIndex.
            this.VerifyNextAssignmentIndex(colorSchemes);

            // if there are no further color schemes remaining to be assigned, just use the default scheme
            if (this.nextAssignmentIndex == -1)
                return colorSchemes.DefaultScheme;

            // nextAssignmentIndex was just set by VerifyNextAssignmentIndex to an available color,
            // so the owner always gets an allowed scheme.
            Color nextColor = supportedColors[this.nextAssignmentIndex];
            Outlook2007ColorSchemeOwner nextScheme = this.colorSchemeOwnerHash[nextColor] as Outlook2007ColorSchemeOwner;
            nextScheme.AddOwner(owner);

            // Advance and wrap the index. For example, 14 becomes 15, which wraps to 0 with 15
            // base colors. The next call then re-checks availability from that point.
            this.nextAssignmentIndex++;

            if (this.nextAssignmentIndex >= supportedColors.Length)
                this.nextAssignmentIndex = 0;

            return colorSchemes[nextScheme.BaseColor];

        }

        /// <summary>
        /// Sets nextAssignmentIndex to the first available color at or after the current index,
        /// wrapping around to the front. It becomes -1 only when every color is disallowed. For
        /// example, with the index at 13 and only color 2 allowed, the result is 2.
        /// </summary>
        private void VerifyNextAssignmentIndex(Outlook2007ColorSchemeCollection colorSchemes)
        {
            Color[] supportedColors = colorSchemes.SupportedColors;
            int schemesCount = supportedColors.Length;

            int startAssignmentIndex = this.nextAssignmentIndex;

            this.nextAssignmentIndex = -1;

            for (int i = startAssignmentIndex; i < schemesCount; i++)
            {
                Color baseColor = supportedColors[i];

                if (colorSchemes.IsAvailableForAutoAssignment(baseColor))
                {
                    this.nextAssignmentIndex = i;
                    break;
                }
            }

            if (this.nextAssignmentIndex == -1)
            {
                for (int i = 0; i < startAssignmentIndex; i++)
                {
                    Color baseColor = supportedColors[i];

                    if (colorSchemes.IsAvailableForAutoAssignment(baseColor))
                    {
                        this.nextAssignmentIndex = i;
                        break;
                    }
                }
            }
        }

        internal bool IsDirty
        {
            get
            {
                return this.isDirty;
            }
            set
            {
                this.isDirty = value;
            }
        }

        /// <summary>
        /// Owner lists are pruned only after IsDirty has been set, which keeps each lookup from
        /// scanning every owner. The flag is cleared before pruning, so one pass handles all
        /// changes made up to that point.
        /// </summary>
        private void VerifyOwners()
        {
            if (!this.isDirty)
                return;

            this.isDirty = false;

            foreach (Color color in Outlook2007ColorSchemeCollection.baseColors)
            {
                Outlook2007ColorSchemeOwner scheme = this.colorSchemeOwnerHash[color] as Outlook2007ColorSchemeOwner;

                if (scheme == null)
                    continue;

                scheme.VerifyOwners(this.calendarInfo);
            }
        }

        private class Outlook2007ColorSchemeOwner
        {
            private Color baseColor = Color.Empty;
            /// <summary>
            /// Stays null until the first owner is added. The Owners property creates an empty
            /// array on demand, so callers never receive null.
            /// </summary>
            private Owner[] owners;

            public Outlook2007ColorSchemeOwner(Color baseColor)
            {
                this.baseColor = baseColor;
            }

            public Color BaseColor
            {
                get
                {
                    return this.baseColor;
                }
            }

            public Owner[] Owners
            {
                get
                {
                    if (this.owners == null)
                        this.owners = new Owner[0];

                    return this.owners;
                }
            }

            public bool HasOwner(Owner owner)
            {
                Owner[] owners = this.Owners;
                int count = owners.Length;

                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (owners[i] == owner)
                            return true;
                    }
                }

                return false;
            }

            public bool AddOwner(Owner owner)
            {
                // An owner with an explicitly set scheme is never tracked, since an explicit
                // scheme takes priority over auto assignment in GetColorScheme.
                if (owner == null || owner.Outlook2007ColorScheme != null)
                    return false;

                // Duplicates are refused, so an owner shows up at most once per scheme.
                if (this.HasOwner(owner))
                    return false;

                Owner[] owners = this.Owners;
                int count = owners.Length;

                // Adding copies into a new array one larger than the old one. The array is never
                // resized in place.
                Owner[] newOwners = new Owner[count + 1];

                for (int i = 0; i < count; i++)
                {
                    newOwners[i] = owners[i];
                }

                newOwners[count] = owner;

                this.owners = newOwners;

                return true;
            }

            public void VerifyOwners(UltraCalendarInfo calendarInfo)
            {
                if (this.owners == null)
                    return;

                Owner[] owners = this.Owners;
                int count = owners.Length;
                ArrayList validOwners = new ArrayList(count);

                for (int i = 0; i < count; i++)
                {
                    Owner owner = owners[i];

                    // An owner is kept only while it is not disposed, still has no explicit
                    // scheme, and still belongs to this calendar info. Any other owner loses its
                    // auto-assigned scheme.
                    if (!owner.Disposed && owner.Outlook2007ColorScheme == null && owner.CalendarInfo == calendarInfo)
                    {
                        validOwners.Add(owner);
                    }
                }

                // A list emptied by pruning goes back to null, the same state that ReleaseOwners
                // leaves. Owners then reports an empty array, so the scheme counts as unused
                // again.
                this.owners = validOwners.Count > 0 ? validOwners.ToArray(typeof(Owner)) as Owner[] : null;
            }

            public void ReleaseOwners()
            {
                this.owners = null;
            }
        }
    }
}
