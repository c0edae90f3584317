namespace Infragistics.Win.UltraWinSchedule.DayView
{
    /// <summary>
    /// A UI Element that draws the text for an hour label.
    /// </summary>
    public class HourUIElement : TextUIElement
    {
		private bool allowLargeFont = true;

        /// <summary>
        /// Initializes a new <see cref="HourUIElement"/>.
        /// </summary>
        /// <param name="parent">The parent <see cref="UIElement"/>.</param>
        public HourUIElement(UIElement parent)
            : base(parent, "99")
        { 
        }

        #region Base Class Overrides

        /// <summary>
        /// Invoked when the element is initializing its <see cref="AppearanceData"/>.
        /// </summary>
        /// <param name="appearance">An <see cref="AppearanceData"/> that either contains resolved appearances from the parent element or an empty appearance that the element can modify.</param>
        /// <param name="requestedProps">The appearance properties that still need to be resolved.</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // Apply the specific appearance for this element and check it against the requested props to mark the
            // properties that do not need resolution
			this.DayView.ResolveHourElementAppearance( ref appearance, ref requestedProps, this.allowLargeFont );
    
            // The day view resolves its own hour appearance before the base class. Anything it
            // marks as resolved is left out when the base class resolves appearance.
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion // Base Class Overrides

        #region Public Properties

        #region DayView

        /// <summary>
        /// The associated <see cref="UltraDayView"/> to which this element belongs.
        /// </summary>
        internal UltraDayView DayView
        {
            get
            {
                return (UltraDayView)this.Control;
            }
        }

        #endregion // DayView

		#region AllowLargeFont

		internal bool AllowLargeFont
		{
			get
			{
				return this.allowLargeFont;
			}
			set
			{
				this.allowLargeFont = value;
			}
		}

		#endregion // AllowLargeFont

		#endregion // Public Properties

        #region Private Methods

        #region SetFontAppearanceDefaults

		/// <summary>
		/// Fills in default font settings for each font property that is still requested and not
		/// already set, then clears that flag so later steps don't resolve it again. Settings the
		/// appearance already has are left alone.
		/// </summary>
		internal static void SetFontAppearanceDefaults( bool useLargeFont, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ((AppearancePropFlags.FontName & requestedProps) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontName))
			{
				// useLargeFont picks between the LARGE_ and SMALL_ constants defined on
				// TimeSlotDescriptorUIElement, so the hour labels use the same fonts as those
				// constants.
				appearance.FontData.Name = useLargeFont ? TimeSlotDescriptorUIElement.LARGE_FONT_NAME : TimeSlotDescriptorUIElement.SMALL_FONT_NAME;
				requestedProps &= ~AppearancePropFlags.FontName;
			}

			if ((AppearancePropFlags.FontSize & requestedProps) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize))
			{
				appearance.FontData.SizeInPoints = useLargeFont ? TimeSlotDescriptorUIElement.LARGE_FONT_SIZE : TimeSlotDescriptorUIElement.SMALL_FONT_SIZE;
				requestedProps &= ~AppearancePropFlags.FontSize;
			}

			if ((AppearancePropFlags.FontBold & requestedProps) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold))
			{
				appearance.FontData.Bold = useLargeFont ? TimeSlotDescriptorUIElement.LARGE_FONT_BOLD : TimeSlotDescriptorUIElement.SMALL_FONT_BOLD;
				requestedProps &= ~AppearancePropFlags.FontBold;
			}

			if ((AppearancePropFlags.FontItalic & requestedProps) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontItalic))
			{
				appearance.FontData.Italic = useLargeFont ? TimeSlotDescriptorUIElement.LARGE_FONT_ITALIC : TimeSlotDescriptorUIElement.SMALL_FONT_ITALIC;
				requestedProps &= ~AppearancePropFlags.FontItalic;
			}

			if ((AppearancePropFlags.FontUnderline & requestedProps) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontUnderline))
			{
				appearance.FontData.Underline = useLargeFont ? TimeSlotDescriptorUIElement.LARGE_FONT_UNDERLINE : TimeSlotDescriptorUIElement.SMALL_FONT_UNDERLINE;
				requestedProps &= ~AppearancePropFlags.FontUnderline;
			}

			if ((AppearancePropFlags.FontStrikeout & requestedProps) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontStrikeout))
			{
				appearance.FontData.Strikeout = useLargeFont ? TimeSlotDescriptorUIElement.LARGE_FONT_STRIKEOUT : TimeSlotDescriptorUIElement.SMALL_FONT_STRIKEOUT;
				requestedProps &= ~AppearancePropFlags.FontStrikeout;
			}
		}

        #endregion // SetFontAppearanceDefaults

        #endregion // Private Methods
    }
}
