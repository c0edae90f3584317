namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	#region Using directives
	using System.Drawing;
	using System.Windows.Forms;
	#endregion //Using directives

	/// <summary>
	/// Represents the UI for displayed the weeks in a month. 
	/// </summary>
	public class WeekAreaUIElement : Infragistics.Win.UIElement
	{
		#region Memeber variables
		private UltraMonthViewMultiBase					monthViewMulti;
		#endregion //Memeber variables

		#region constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="WeekAreaUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element for this instance.</param>
		public WeekAreaUIElement( UIElement parent ) : base( parent )
		{
			this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
		}
		#endregion //constructor

		#region Properties
		private VisibleMonth VisibleMonth
		{
			get 
			{
				return this.GetContext(typeof(VisibleMonth), true) as VisibleMonth;
			}
		} 
		#endregion //Properties

		#region Methods
		/// <summary>
		/// Positions its child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Clear the collection
			//
			UIElementsCollection oldElements = this.ChildElements;

			if ( null != oldElements )
				this.childElementsCollection = null;

			VisibleMonth visibleMonth = this.VisibleMonth;
			Rectangle rect = this.RectInsideBorders;
			UltraMonthViewMultiBase.MetricInfo info = this.monthViewMulti.MonthSizeInfo;

			/// Size of each WeekUIElement.
			Size size = info.WeekAreaSize;

			bool	hasDayOfWeekHeader		= visibleMonth.HasDayOfWeekHeader;
			// Placeholders are treated like leading days for the height adjustments below.
			bool	hasLeadingDays			= visibleMonth.ShowsLeadingDays || this.monthViewMulti.PlaceHoldersVisible;
			bool	dayBorderIsPartial		= info.IsPartialDayBorder;

			for ( int i = 0; i <= visibleMonth.Weeks.GetUpperBound( 0 ); i++)
			{
				WeekUIElement week = (WeekUIElement)UIElement.ExtractExistingElement(oldElements, typeof(WeekUIElement),true);
				if (week == null)
				{
					week = new WeekUIElement(this, visibleMonth.Weeks[i], i);
				}
				else
				{
					week.Reset(visibleMonth.Weeks[i], i);
				}

				Rectangle weekRect = new Rectangle( rect.Location, size );
				// With partial day borders, the first two rows' heights move by one pixel so the
				// borders line up with the header or the leading row. The total height stays the
				// same when both shift.
				if ( dayBorderIsPartial )
				{
					if ( hasDayOfWeekHeader )
					{
						if ( !hasLeadingDays && 0 == i )
							weekRect.Height -= 1;
						else if ( !hasLeadingDays && 1 == i )
							weekRect.Height += 1;
					}
					else
					{
						if ( hasLeadingDays && 0 == i )
							weekRect.Height += 1;
						else if ( !hasLeadingDays && 1 == i )
							weekRect.Height += 1;
					}
				}
				
                // Position the WeekUIElement.
				//
				week.Rect = weekRect;
				// The next row starts after this row's adjusted height, not the nominal size, so
				// the rows do not overlap.
				rect.Y += weekRect.Height; 

				this.ChildElements.Add(week);
			}
		}

		/// <summary>
		/// Overridden. Does not draw a back color.
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams) 
		{
		} 
		#endregion //Methods
	}
}
