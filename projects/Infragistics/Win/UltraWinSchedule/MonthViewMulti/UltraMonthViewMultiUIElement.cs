namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	#region Using directives
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	#endregion

	/// <summary>
	/// Represents the UI of the <see cref="UltraMonthViewMulti"/> control.
	/// </summary>
	public class UltraMonthViewMultiUIElement : ControlUIElementBase
	{
		private MonthAreaUIElement monthArea;

		/// <summary>
		/// Initializes a new instanc of the <see cref="UltraMonthViewMultiUIElement"/> class.
		/// </summary>
		/// <param name="ultraMonthViewMulti">The control that hosts this element.</param>
		public UltraMonthViewMultiUIElement(UltraMonthViewMulti ultraMonthViewMulti) : base(ultraMonthViewMulti, ultraMonthViewMulti)
		{
		}

		/// <summary>
		/// The <see cref="UltraMonthViewMulti"/> control.
		/// </summary>
		public UltraMonthViewMulti UltraMonthViewMulti 
		{
			get { return (UltraMonthViewMulti)this.UltraControl; }
		}

		/// <summary>
		/// Gets the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.UltraMonthViewMulti.BorderStyleResolved;
			}
		}

		/// <summary>
		/// Initializes appearance properties held by this element.
		/// </summary>
		/// <param name="appearance">The reference to the <see cref="AppearanceData"/>.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/>.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.UltraMonthViewMulti.ResolveCalendarAppearance(ref appearance, ref requestedProps, false);

			base.InitAppearance (ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Positions its child elements
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Positions its child elements based on the settings on the underlying UltraMonthViewMulti control and creates all the necessary child elements 
		/// (based on Month, Week, DayOfWeek...).  
		/// </para>
		/// </remarks>
		protected override void PositionChildElements()
		{
			// Clear the collection
			//
			UIElementsCollection oldElements = this.ChildElements;

			// The old children are kept so the scroll button helper can reuse matching buttons
			// from them.
			if (oldElements != null)
			{
				this.childElementsCollection = null;
			}

			// The month area is created once and kept across layouts.
			if (this.monthArea == null)
			{
				this.monthArea = new MonthAreaUIElement(this);
			}

			UltraMonthViewMultiBase.MetricInfo monthSizeInfo = this.UltraMonthViewMulti.MonthSizeInfo;
			Rectangle borderRect = this.RectInsideBorders;

			// With a calendar border style, the month area takes a fixed size aligned inside the
			// control instead of filling it.
			if (this.UltraMonthViewMulti.UseCalendarBorderStyle)
			{
				Size borderSize = monthSizeInfo.BorderWidth(this.UltraMonthViewMulti.BorderStyleCalendarResolved, false);

				Size maxSize;
				// In this mode the size comes from the set month dimensions; otherwise the largest
				// month area size is used. Either way the border size is added.
				if (this.UltraMonthViewMulti.ResizeMode == ResizeMode.UseMonthDimensions)
				{
					Size monthDimensionsSetting = this.UltraMonthViewMulti.MonthDimensions;
					maxSize = monthSizeInfo.GetPotentialControlSize(monthDimensionsSetting.Width, monthDimensionsSetting.Height,
						this.UltraMonthViewMulti.DayOfWeekDisplayStyle, ResizeMode.UseMonthDimensions,
						this.UltraMonthViewMulti.BorderStyle, this.UltraMonthViewMulti.BorderStyleCalendar);
					maxSize += borderSize;
				}
				else 
				{
					maxSize = monthSizeInfo.MaxMonthAreaSize + borderSize;
				}

				Rectangle r = new Rectangle(new Point(0, 0), maxSize);
				HAlign hAlign = HAlign.Default;
				VAlign vAlign = VAlign.Default;
				// CalendarAlign is split into horizontal and vertical parts so the fixed-size area
				// can be aligned within the border rectangle.
				AppearanceData.HVAlignFromContentAlignment(this.UltraMonthViewMulti.CalendarAlign, ref hAlign, ref vAlign);

				DrawUtility.AdjustHAlign(hAlign, ref r, borderRect);
				DrawUtility.AdjustVAlign(vAlign, ref r, borderRect);

				monthArea.Rect = r;
			}
			else 
			{
                monthArea.Rect = borderRect;
			}

			// The month area is always added, even when no scroll buttons follow.
			ChildElements.Add(this.monthArea);

			UltraMonthViewMulti monthViewMulti = this.UltraMonthViewMulti;
			Size monthDimensions = monthViewMulti.MonthDimensionsResolved;
			bool monthScrollButtonsVisible = monthViewMulti.MonthScrollButtonsVisibleResolved;
			bool yearScrollButtonsVisible = monthViewMulti.YearScrollButtonsVisibleResolved;

			if (monthScrollButtonsVisible || yearScrollButtonsVisible)
			{
				// With no months to show there is no header to put scroll buttons on.
				if (!monthDimensions.IsEmpty)
				{
                    bool verifiedMonths = monthViewMulti.ResizeMode == ResizeMode.UseMonthDimensions;

					// With fixed month dimensions the month children must be laid out first,
					// because the button positions depend on them.
					if (verifiedMonths)
						monthArea.VerifyChildElements(true);

					Rectangle clientArea = monthArea.RectInsideBorders;

					int monthHeaderPaddingX = monthSizeInfo.MonthHeaderPadding.Width;

					// the month header needs to be aligned between the xx/2 and xx/2 +1, where
					// xx is the width of the monthview + width of the day of week headers + width of the month header border
					int monthHeaderPaddingY = monthSizeInfo.MonthHeaderPadding.Height;
					Size monthHeaderBorderSize = monthSizeInfo.BorderWidth(this.UltraMonthViewMulti.BorderStyleMonthHeaderResolved, false);
					// Integer division, so a border width of 3 gives 1.
					int monthHeaderBorderHalfWidth = monthHeaderBorderSize.Width / 2;
					int monthButtonWidth = monthSizeInfo.ScrollButtonSize.Width;

					MonthViewMultiScrollButtonUIElementBase.PositionElementHelper(
						this,
						monthViewMulti,
						monthScrollButtonsVisible,
						yearScrollButtonsVisible,
						monthButtonWidth,
						verifiedMonths,
						clientArea,
						monthHeaderBorderHalfWidth,
						new Size(monthHeaderPaddingX, monthHeaderPaddingY),
						monthSizeInfo.MaxMonthAreaSize.Width,
						oldElements);
				}
			}
		}

		/// <summary>
		/// Indicates that this instance is used for printing.
		/// </summary>
		public override bool IsPrint
		{
			get
			{
				return ((UltraScheduleControlBase)this.Control).IsPrint;
			}
		}

		/// <summary>
		/// Indicates the prefered print color mode. 
		/// </summary>
		public override ColorRenderMode PrintColorMode
		{
			get
			{
				if (((UltraScheduleControlBase)this.Control).PrintDocument != null)
					return ((UltraScheduleControlBase)this.Control).PrintDocument.PrintColorStyle;
				else
					return base.PrintColorMode;
			}
		}

		/// <summary>
		/// Overridden. Indicates whether to set the clipping region.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				// Only fixed month dimensions clip children, since the months can then be larger
				// than the control.
				return this.UltraMonthViewMulti.ResizeMode == ResizeMode.UseMonthDimensions;
			}
		}

		/// <summary>
		/// Helper for searching the collection for a previous element that matches the specifed criteria.
		/// </summary>
		internal static MonthViewMultiScrollButtonUIElementBase ExtractScrollElement(MonthViewMultiScrollButtonType buttonType, ScrollButton scrollButton, UIElementsCollection oldElements)
		{
			MonthViewMultiScrollButtonUIElementBase scrollButtonElement = null;

			switch (buttonType)
			{
				case MonthViewMultiScrollButtonType.Month:
					// The first button of the given type and direction is returned; null when none
					// matches.
					for (int i = 0; i < oldElements.Count; i++)
					{
						MonthScrollButtonUIElement element = oldElements[i] as MonthScrollButtonUIElement;
						if (element != null && element.ScrollButtonType == scrollButton)
						{
							scrollButtonElement = element;
							break;
						}
					}
					break;
				case MonthViewMultiScrollButtonType.Year:
					for (int i = 0; i < oldElements.Count; i++)
					{
						YearScrollButtonUIElement element = oldElements[i] as YearScrollButtonUIElement;
						if (element != null && element.ScrollButtonType == scrollButton)
						{
							scrollButtonElement = element;
							break;
						}
					}
					break;
			}

			return scrollButtonElement;

		}

		#region Base override KeyActionMappings

		/// <summary>
		/// Returns the collection of user-defined actions associated with the control.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings 
		{
			get
			{
				return this.UltraMonthViewMulti.KeyActionMappings;
			}
		}

		#endregion //Base override KeyActionMappings

		#region Base override CurrentState

		/// <summary>
		/// Returns the current state of the underlying control.
		/// </summary>
		protected override long CurrentState
		{
			get
			{
				// The state is cast to int before widening to long.
				return (int)this.UltraMonthViewMulti.CurrentState;
			}
		}
		#endregion //Base override CurrentState

		#region Base override PerformKeyAction

		/// <summary>
		/// Performs the specified action.
		/// </summary>
		protected override bool PerformKeyAction(Enum actionCode, bool shift, bool control)
		{
			return this.UltraMonthViewMulti.PerformKeyAction((MonthViewMultiAction)actionCode, shift, control);
		}
		#endregion //Base override PerformKeyAction 
	
        /// <summary>
        /// Overridden. Provides access to the UIRole of this element to derived classes
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraMonthViewMulti monthViewMulti = this.Control as UltraMonthViewMulti;
                UltraMonthViewMultiRole monthViewMultiRole = monthViewMulti.ComponentRole as UltraMonthViewMultiRole;
                return monthViewMultiRole.GetRole(MonthViewMultiApplicationStylingRole.MonthViewMultiControlArea);
            }
        }
    }
}
