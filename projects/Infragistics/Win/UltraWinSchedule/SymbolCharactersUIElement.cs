using System;
using Infragistics.Shared;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A UIElement that displays characters that represent the reminder status, recurring appointment status, etc.
	/// </summary>
	public class SymbolCharactersUIElement : UIElement
	{
		/// <summary>
		/// The character that displays reminders in the icon font
		/// </summary>
		public static readonly char REMINDER_CHARACTER	 = 'A';

		/// <summary>
		/// The character that displays recurrences in the icon font
		/// </summary>
		public static readonly char RECURRENCE_CHARACTER = 'C';

		/// <summary>
		/// The character that displays variances in the icon font
		/// </summary>
		public static readonly char VARIANCE_CHARACTER = 'D';

		private Appointment appointment;
		private char[] symbolCharacters;

		internal static readonly Color TRANSPARENT_COLOR = Color.Magenta;
		internal static readonly Color FOREGROUND_COLOR	= Color.Black;

		private DefaultableBoolean isMSOutlookFontAvailable = DefaultableBoolean.Default;

		/// <summary>
		/// Initializes a new instance of <see cref="SymbolCharactersUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="appointment">The appointment to get the state from.</param>
		public SymbolCharactersUIElement(UIElement parent, Appointment appointment) : base(parent)
		{
			// Only one of appointment or symbolCharacters is set; the image path and ForeColor
			// need the appointment.
			this.Initialize(appointment, null);
		}

		/// <summary>
		/// Initializes a new instance of <see cref="SymbolCharactersUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="symbolCharacters">The character code to get the characters to use as the symbol.</param>
		public SymbolCharactersUIElement(UIElement parent, char[] symbolCharacters) : base(parent)
		{
			this.Initialize(null, symbolCharacters);
		}
		
		internal void Initialize(Appointment appointment, char[] symbolCharacters)
		{
			this.appointment = appointment;
			this.symbolCharacters = symbolCharacters;
		}

		/// <summary>
		/// Adjusts the foreground color for the image.
		/// </summary>
		/// <param name="imageElement">The image element.</param>
		/// <param name="foreColor">The new foreground color.</param>
		internal static void AdjustColors(ImageUIElement imageElement, Color foreColor)
		{
			if (imageElement == null)
				return;

			// Clears the old maps before the new array is assigned.
			imageElement.ColorMaps = (ColorMap[])null;

			ColorMap[] colorMaps = new ColorMap[2];
			colorMaps[0] = new ColorMap();
			colorMaps[0].NewColor = Color.Transparent;
			colorMaps[0].OldColor = SymbolCharactersUIElement.TRANSPARENT_COLOR;

			colorMaps[1] = new ColorMap();
			colorMaps[1].NewColor = foreColor;
			colorMaps[1].OldColor = SymbolCharactersUIElement.FOREGROUND_COLOR;

			imageElement.ColorMaps = colorMaps;
		}

		/// <summary>
		/// Sets up <i>appearance</i> with the image, border, and other properties for displaying the element.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> object into which the properties should be set.</param>
		/// <param name="requestedProps">The flags identifying the properties that are being requested of the element.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraScheduleControlBase scheduleControl = this.Control as UltraScheduleControlBase;

			// Assumes the owner is a schedule control; any other control throws here.
			bool office2007 = scheduleControl.ViewStyleResolved == ViewStyle.Office2007;

			if (office2007)
			{
				appearance.FontData.Bold = DefaultableBoolean.False;
				requestedProps &= ~AppearancePropFlags.FontBold;
				appearance.FontData.SizeInPoints = 7;
				requestedProps &= ~AppearancePropFlags.FontSizeInPoints;
			}

			// The font name is always forced, even outside the Office 2007 style, so the symbol
			// characters render as symbols.
			appearance.FontData.Name = "MS Outlook";
			requestedProps &= ~AppearancePropFlags.FontName;

			appearance.TextVAlign = VAlign.Middle;
			requestedProps &= ~AppearancePropFlags.TextVAlign;
		}


		/// <summary>
		/// Returns the border style for the element. This method is used
		/// internally be general user should use the <see cref="UIElement.BorderStyle">UIElement.BorderStyle</see> 
		/// property to get this value for arbitrary user interface elements.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Returns whether the child elements are clipped to this element.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Positions any child elements that this element might have.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Taken before the text branch, so the existing children are read and reused by the
			// image path below.
			UIElementsCollection childElements = this.ChildElements;

			// Clear the cached collection.
			//
			if (this.childElementsCollection != null)
			{
				this.childElementsCollection = null;
			}

			if (this.IsMSOutlookFontAvailable)
			{
				// In the font path a single text element covers the whole rect and wraps when the
				// characters do not fit on one line.
				TextUIElement textElement = new TextUIElement(this, this.SymbolCharactersResolved);
				textElement.Rect = this.Rect;
				textElement.WrapText = textElement.MultiLine = true;
				this.ChildElements.Add(textElement);
				return;
			}

			Rectangle rect = this.RectInsideBorders;
			UltraScheduleControlBase scheduleControl = this.Control as UltraScheduleControlBase;

			// set up the reminder and/or recurrence image
			Image reminder = this.appointment != null && this.appointment.GetHasReminder(true) ? scheduleControl.ReminderSymbol : null;
			Image recurrence = null;
			if (this.appointment != null && this.appointment.RecurringAppointmentRoot != null)
			{
				if (this.appointment.IsVariance)
					recurrence = scheduleControl.VarianceSymbol;
				else
					recurrence = scheduleControl.RecurrenceSymbol;
			}

			ImageUIElement reminderElement = null;
			ImageUIElement recurrenceElement = null;
			if (reminder != null)
			{
				reminderElement = UIElement.ExtractExistingElement(childElements, typeof(ImageUIElement), true) as ImageUIElement;

				if (reminderElement == null)
					reminderElement = new ImageUIElement(this, reminder);
				else
					reminderElement.Image = reminder;
			}

			if (recurrence != null)
			{
				// The reminder extraction may already have taken the only existing image element,
				// so this can create a new one.
				recurrenceElement = UIElement.ExtractExistingElement(childElements, typeof(ImageUIElement), true) as ImageUIElement;

				if (recurrenceElement == null)
					recurrenceElement = new ImageUIElement(this, recurrence);
				else
					recurrenceElement.Image = recurrence;
			}

			int reminderHeight = reminder != null ? reminder.Height : 0;
			int recurranceHeight = recurrence != null ? recurrence.Height : 0;

			Rectangle reminderRect = rect;

			// if the images can fit vertically, then position them vertically
			if (reminderHeight + recurranceHeight <= rect.Height)
			{
				if (reminderElement != null)
				{
					reminderElement.Rect = reminderRect;
					this.ChildElements.Add(reminderElement);

					// adjust to the remaining area
					reminderRect.Y = reminderRect.Y + reminder.Height;
					reminderRect.Height = reminderRect.Height - reminder.Height;
				}
			}
			// otherwise position them horizontally
			else
			{
				if (reminderElement != null)
				{
					reminderElement.Rect = reminderRect;
					this.ChildElements.Add(reminderElement);

					// adjust to the remaining area
					reminderRect.X = reminderRect.X + reminder.Width;
					reminderRect.Width = reminderRect.Width - reminder.Width;
				}
			}

			// position the recurrence in the remaining area
			if (recurrenceElement != null)
			{
				// The recurrence image gets whatever space the reminder left, or the whole rect
				// when there is no reminder.
				recurrenceElement.Rect = reminderRect;
				this.ChildElements.Add(recurrenceElement);
			}

			// set the colors
			if (reminderElement != null || recurrenceElement != null)
			{
				Color foreColor = this.ForeColor;

				if (reminderElement != null)
					SymbolCharactersUIElement.AdjustColors(reminderElement, foreColor);

				if (recurrenceElement != null)
					SymbolCharactersUIElement.AdjustColors(recurrenceElement, foreColor);
			}
		}

		private string SymbolCharactersResolved
		{
			get
			{
				string text = string.Empty;
				if (symbolCharacters != null)
				{
					// The characters of the array form the text.
					text = new string(symbolCharacters);
					if (text.Length == 0)
						return string.Empty;
				}
				else if (this.appointment != null)
				{
					bool hasReminder = appointment.GetHasReminder(true);
					bool recurring = this.appointment.RecurringAppointmentRoot != null;
					bool isVariance = this.appointment.IsVariance;

					if (hasReminder)
						text += SymbolCharactersUIElement.REMINDER_CHARACTER;

					// A variance gets only the variance symbol, never the recurrence one as well.
					if (isVariance)
						text += SymbolCharactersUIElement.VARIANCE_CHARACTER;
					else
						if (recurring)
						text += SymbolCharactersUIElement.RECURRENCE_CHARACTER;

					if (text.Length == 0)
						return string.Empty;
				}

				return text;
			}
		}

		private bool IsMSOutlookFontAvailable
		{
			get
			{
				// Asked of the control once and then cached for the element's lifetime.
				if (this.isMSOutlookFontAvailable == DefaultableBoolean.Default)
				{
					UltraScheduleControlBase scheduleControl = this.Control as UltraScheduleControlBase;
					this.isMSOutlookFontAvailable = scheduleControl.IsMSOutlookFontAvailable ? DefaultableBoolean.True : DefaultableBoolean.False;
				}

				if (this.isMSOutlookFontAvailable != DefaultableBoolean.True)
					return false;

				return true;
			}
		}

		
		private Color ForeColor
		{
			get
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags resolveFlags = AppearancePropFlags.ForeColor | AppearancePropFlags.ForeColorDisabled;
				// Runs this element's appearance first so the appointment's own appearance is
				// resolved on top of it.
				this.InitAppearance(ref appData, ref resolveFlags);

				UltraDayView dv = this.Control as UltraDayView;
				UltraMonthViewSingleBase mv = this.Control as UltraMonthViewSingleBase;

				if (null != dv)
					dv.ResolveAppointmentAppearance(appointment, ref appData, ref resolveFlags);
				else
					mv.ResolveAppointmentAppearance(appointment, ref appData, ref resolveFlags);

				// Empty colors fall back to system text colors.
				if (this.Enabled)
					return appData.ForeColor == Color.Empty ? SystemColors.WindowText : appData.ForeColor;
				else
					return appData.ForeColorDisabled == Color.Empty ? SystemColors.ControlDark : appData.ForeColorDisabled;
			}
		}

		/// <summary>
		/// Returns the preferred text size (width/height)
		/// </summary>
		/// <returns>The text size</returns>
		public Size GetSize()
		{
			return this.GetSize(0);
		}

		/// <summary>
		/// Returns the preferred text size (width/height) given the max desired height
		/// </summary>
		/// <param name="maxHeight">The preferred maximum height</param>
		/// <returns>The text size</returns>
		public Size GetSize(int maxHeight)
		{
			if (this.Control == null)
				return Size.Empty;

			UltraScheduleControlBase scheduleControl = this.Control as UltraScheduleControlBase;
			
			if (this.IsMSOutlookFontAvailable)
			{
				string text = this.SymbolCharactersResolved;

				if (text.Length == 0)
					return Size.Empty;

				Font font = scheduleControl.Font;
				Font scaledFont = null;
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.FontData;
				InitAppearance(ref appData, ref flags);

				if (appData.HasFontData)
				{
					// make sure the font is correct in case we changed it for icon fonts
					appData.FontData.Name = "MS Outlook";
					// Builds the font from the resolved appearance; it is disposed below and the
					// control's own font is left alone.
					scaledFont = appData.CreateFont(font);

					if (scaledFont != null)
						font = scaledFont;
				}

				Graphics g = DrawUtility.GetCachedGraphics(scheduleControl);
				Size size = Size.Empty;

				// if there is a max height specified, then calc the width based on the
				// available height
				//
				if (maxHeight > 0)
				{
					// first we need get a max width. we'll use the widest character
					int maxWidth = 0;

					// The widest single character becomes the column width used in the search
					// below.
					for (int i = 0; i < text.Length; i++)
					{
						string character = text[i].ToString();

						SizeF characterSize = DrawUtility.MeasureString(g, character, font, DrawUtility.GetGdiDrawStringFlags(this));
						int characterWidth = (int)Math.Ceiling((double)characterSize.Width);
						maxWidth = Math.Max(maxWidth, characterWidth);
					}

					int characterCount;

					// start from 1 up to the # of characters and see if we can calc
					// a width that works
					int height = maxHeight;
					// Widens one character at a time until the wrapped text fits the height; if
					// none fits, the width stays that of one character while the height is the
					// last one measured.
					for (characterCount = 1; characterCount <= text.Length; characterCount++)
					{
						height = (int) Math.Ceiling ((double) DrawUtility.MeasureString(g, text, font, maxWidth * characterCount, DrawUtility.GetGdiDrawStringFlags(this)).Height);

						if (height <= maxHeight)
						{
							// we've found one.. use the width that fits
                            maxWidth = maxWidth * characterCount;
							break;
						}
					}

					size = new Size(maxWidth, height);
				}
				else
				{
					// just use a single line for a measure
					SizeF sizef = DrawUtility.MeasureString(g, text, font, DrawUtility.GetGdiDrawStringFlags(this));

					int width = (int) Math.Ceiling((double) sizef.Width);
					int height = (int) Math.Ceiling((double) sizef.Height);
					size = new Size(width, height);
				}

				// The cached graphics are released before the scaled font is disposed.
				DrawUtility.ReleaseCachedGraphics(g);

				if (scaledFont != null)
					scaledFont.Dispose();

				return size;
			}
			else
			{
				Image reminder = this.appointment != null && this.appointment.GetHasReminder(true) ? scheduleControl.ReminderSymbol : null;
				Image recurrence = null;

				if (this.appointment != null && this.appointment.RecurringAppointmentRoot != null)
				{
					if (this.appointment.IsVariance)
						recurrence = scheduleControl.VarianceSymbol;
					else
						recurrence = scheduleControl.RecurrenceSymbol;
				}

				int reminderWidth = reminder != null ? reminder.Width : 0;
				int reminderHeight = reminder != null ? reminder.Height : 0;
				int recurranceWidth = recurrence != null ? recurrence.Width : 0;
				int recurranceHeight = recurrence != null ? recurrence.Height : 0;

				// if a maxheight is passed and the combined height of images is within that height,
				// then the height is the sum and the width is the max. otherwise the width is the
				// sum and the height is the max of the images
				if (maxHeight > 0 && reminderHeight + recurranceHeight <= maxHeight)
					return new Size(Math.Max(reminderWidth, recurranceWidth), reminderHeight + recurranceHeight);
				else
					return new Size(reminderWidth + recurranceWidth, Math.Max(reminderHeight, recurranceHeight));
			}
		}

		/// <summary>
		/// Overridden. Draws the element's back color.
		/// </summary>
		/// <param name="drawParams">Drawing parameters.</param>
		/// <remarks>
		/// <p class="body">This method handles the drawing of the element's back color. If the element's UIElement.Transparent property is set to true then this method will never be called by the infrastructure. If the element is not transparent (Transparent equals false) then this method will be called be the UI infrastructure by the UIElement.Draw method to draw the element's back color by using either fill brush, or a vertical gradient brush or a radial gradient brush created based on the colors of the element's UIElement.BorderColor and UIElement.BorderColor2 properties.</p>
		/// 
		/// <p class="body">When this method is called by the UI element infrastructure it will correctly move and clip the element's front buffer so that the default element's painting behavior, like drawing in semi-transparent colors and positioning, will be correctly handled, so that even if you draw using a background colors with alpha channel the effect of the element being semi-transparent will be achieved.</p>
		/// </remarks>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// exclude the logic from the base - which does the background color
		}

		/// <summary>
		/// Overridden. Draws the image background color.
		/// </summary>
		/// <param name="drawParams">Drawing parameters.</param>
		/// <remarks>
		/// <p class="body">This method handles the drawing of the element's image's background color set using the UIElement.ImageBackgroundColor property. By default it uses the UIElement.ImageBackground which is set based on the UIElement.DrawImage method's imageBackground parameter, but a derived element class can override this method to support other logic for drawing the image background behavior, like drawing the whole image with a semi-transparent color.</p>
		/// 
		/// <p class="body">When this method is called by the UI element infrastructure it will correctly move and clip the element's front buffer so that the default element's painting behavior, like drawing in semi-transparent colors and positioning, will be correctly handled, so that even if you draw using a background colors with alpha channel the effect of the element being semi-transparent will be achieved.</p>
		/// </remarks>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// exclude the logic from the base - which does the image background
		}

	}
}
