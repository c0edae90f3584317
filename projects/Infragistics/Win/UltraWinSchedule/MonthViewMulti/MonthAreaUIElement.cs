using System.Drawing;

using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	#region MonthAreaUIElement

	/// <summary>
	/// Represents the month area of an <see cref="UltraMonthViewMultiBase"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <b>MonthAreaUIElement</b> manages a collection of <see cref="MonthUIElement">MonthUIElements</see> and is the parent amongst them.  The <b>MonthAreaUIElement</b> is <i>not</i> sited directly on the <see cref="UltraMonthViewMultiBase"/> within the <see cref="DayAreaUIElement"/>.
	/// </para>
	/// </remarks>
	public class MonthAreaUIElement : UIElement
	{
		private UltraMonthViewMultiBase monthViewMulti;


		public MonthAreaUIElement( UIElement parent ) : base( parent )
		{
			// The control is fetched once at construction, so the element must be created under a
			// control element whose UltraControl is an UltraMonthViewMultiBase.
			this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
		}

		#region Base Class Overrides

		#region DrawBackColor

		/// <summary>
		/// Draws the back color for this element.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// Do not draw out the background.
			//
		}
		#endregion //DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Draws the image if specified (BackgroundImage / Appearance.Image).
		/// </summary>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// Do not draw out the background.
			//
		}
		#endregion //DrawImageBackground

		#region BorderStyle
		/// <summary>
		/// Indicates the border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get
			{
				if (this.monthViewMulti.UseCalendarBorderStyle)
					return this.monthViewMulti.BorderStyleCalendarResolved;

				return UIElementBorderStyle.None;
			}
		}
		#endregion //BorderStyle

		#region PositionChildElements

		/// <summary>
		/// Determines when children elements should be recreated (i.e. when a Caption element becomes visible)
		/// </summary>
		protected override void PositionChildElements( )
		{
			// The old children are kept aside and the collection is nulled, so only elements
			// re-added below survive this pass; any old element not extracted is dropped.
			UIElementsCollection oldElements = this.ChildElements;

			// OPTIMIZATION: Do not create the collection for each child.
			//
			this.childElementsCollection = null;

			VisibleMonths visibleMonths = this.monthViewMulti.VisibleMonths;

			UltraMonthViewMultiBase.MetricInfo metricInfo = this.monthViewMulti.MonthSizeInfo;

			// The week area's height is used as the height of the weekday header band above each
			// month.
			int weekAreaWidth = metricInfo.WeekAreaSize.Height;
			Size singleMonthWithoutHeader = metricInfo.SingleMonthWithoutHeader;
			// A month's full height includes that header band, e.g. a 150x100 month plus a 20 high
			// band gives 150x120.
			Size calendar = singleMonthWithoutHeader + new Size(0, weekAreaWidth);

			DayOfWeekDisplayStyle dayOfWeekStyle = this.monthViewMulti.DayOfWeekDisplayStyle;

			Rectangle monthAreaRect = this.RectInsideBorders;

			// create new elements
			for ( int i = 0; i < visibleMonths.Count; i++ )
			{
				VisibleMonth visibleMonth = visibleMonths[i];
				MonthUIElement monthElement		= this.ExtractMonthElement( visibleMonth.Month, oldElements );
				// An existing element for the same month is reused, and it is resized only when
				// its state changed.
				bool needsUpdating				= monthElement == null || monthElement.HasStateChanged( visibleMonth );

				if ( !needsUpdating )
				{
					// this can happen now if we are switching to using fixed height/width settings and we need to 
					// dirty the element that contains the caption because there is no need to both display a scroll
					// button and the caption
					bool shouldHaveScrollButton = 
						this.monthViewMulti.MonthHeadersVisible &&
						this.monthViewMulti.ScrollButtonsVisibleResolved &&
						( visibleMonth.Index == 0 || ( visibleMonth.Row == 0 && visibleMonth.Col == this.monthViewMulti.MonthDimensionsResolved.Width - 1 ) );

					if ( shouldHaveScrollButton != monthElement.HasScrollButton )
					{
						UIElement headerArea = monthElement.GetDescendant( typeof( MonthHeaderAreaUIElement ) );

						// Without a header area there is nothing to dirty, so the whole month is
						// rebuilt instead.
						if ( headerArea == null )
							needsUpdating = true;
						else
							headerArea.DirtyChildElements( );
					}
				}

				if ( monthElement == null )
					monthElement = this.ExtractUnusableElement( visibleMonths, oldElements );

				if ( monthElement == null )
					monthElement = new MonthUIElement( this, visibleMonth );
				else
					monthElement.Reset( visibleMonth );


				Rectangle rect;

				if ( dayOfWeekStyle == DayOfWeekDisplayStyle.None )
				{
					// With no weekday header style no month has a header band, so rows and
					// columns step by the month size without the band.
					rect = new Rectangle( visibleMonth.Col * singleMonthWithoutHeader.Width  + monthAreaRect.Left,
											visibleMonth.Row * singleMonthWithoutHeader.Height + monthAreaRect.Top,
											singleMonthWithoutHeader.Width,  singleMonthWithoutHeader.Height );
				}
				else if ( dayOfWeekStyle == DayOfWeekDisplayStyle.FirstRow )
				{
					if ( visibleMonth.Row == 0 )
					{
						// With FirstRow only the top row holds the weekday header band; later rows
						// start below it, offset by one band height plus their own row height.
						rect = new Rectangle( visibleMonth.Col * singleMonthWithoutHeader.Width + monthAreaRect.Left,
											  monthAreaRect.Top,
												calendar.Width, calendar.Height );
					}
					else
					{
						rect = new Rectangle( visibleMonth.Col * singleMonthWithoutHeader.Width  + monthAreaRect.Left,
												visibleMonth.Row * singleMonthWithoutHeader.Height + monthAreaRect.Top + weekAreaWidth,
												singleMonthWithoutHeader.Width, singleMonthWithoutHeader.Height );
					}
				}
				else
				{
					rect = new Rectangle( visibleMonth.Col * calendar.Width  + monthAreaRect.Left,
											visibleMonth.Row * calendar.Height + monthAreaRect.Top,
											calendar.Width, calendar.Height );
				}
				if ( needsUpdating )
					monthElement.Rect = rect;
				else
					monthElement.Offset( rect.X - monthElement.Rect.X, rect.Y - monthElement.Rect.Y, true );

				this.ChildElements.Add( monthElement );
			}

		}

		private MonthUIElement ExtractMonthElement( Month month, UIElementsCollection oldElements )
		{
			for ( int i = 0; i < oldElements.Count; i++ )
			{
				UIElement element = oldElements[i];

				if ( element == null )
					continue;

				Month existingMonth = element.GetContext( typeof( Month ) ) as Month;

				// Disposed months are skipped so that a stale element is never matched to a live
				// month.
				if ( existingMonth != null && existingMonth.Disposed == false && month == existingMonth )
				{
					// The slot is cleared so one old element can be claimed only once in a pass.
					oldElements[i] = null;
					return (MonthUIElement)element;
				}
			}
			return null;
		}

		private MonthUIElement ExtractUnusableElement( VisibleMonths visibleMonths, UIElementsCollection oldElements )
		{
			if ( visibleMonths == null || visibleMonths.Count == 0 )
				return null;

			int firstMonth = visibleMonths[0].Month.MonthNumber;
			int firstYear  = visibleMonths[0].Month.Year.YearNumber;
			int lastIndex  = visibleMonths.Count - 1;
			int lastMonth  = visibleMonths[lastIndex].Month.MonthNumber;
			int lastYear   = visibleMonths[lastIndex].Month.Year.YearNumber;
			
			// try to find an element that needs to be recreated since it is for a different month
			for ( int i = 0; i < oldElements.Count; i++ )
			{
				UIElement element = oldElements[i];

				if ( element == null )
					continue;

				Month month = element.GetContext( typeof( Month ) ) as Month;

				if ( month != null && month.Disposed == false )
				{
					int monthNum = month.MonthNumber;
					int yearNum  = month.Year.YearNumber;

					// if this is no longer visible, then return it so it can be re-used
					if ( yearNum < firstYear || yearNum > lastYear || ( yearNum == firstYear && monthNum < firstMonth ) || ( yearNum == lastYear && monthNum > lastMonth ) )
					{
						oldElements[i] = null;
						return (MonthUIElement)element;
					}
				}
			}

			return null;
		} 
		#endregion PositionChildElements

		#region UIRole
		/// <summary>
		/// Gets the element's ui role.
		/// </summary>
		/// <seealso cref="Infragistics.Win.AppStyling.StyleUtilities.GetRole"/>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraScheduleControlBase scheduleControl = UltraMonthViewMultiBase.GetMonthViewMultiBase(this.Control);
				UltraScheduleControlRoleBase role = scheduleControl != null ? scheduleControl.ScheduleControlRole : null;
				// No null check follows the conditional, so this throws when the control is not
				// found.
				return role.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleMonth);
			}
		}
		#endregion //UIRole

		#endregion Base Class Overrides
	}
	#endregion MonthAreaUIElement
}
