using System.Drawing;

using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	#region MonthDayAreaUIElement

	/// <summary>
	/// Represents the day area of a month within a <b>UltraMonthViewMulti</b> and contains the <see cref="WeekAreaUIElement"/>
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <b>MonthDayAreaUIElement</b> manages 1 <see cref="DayOfWeekHeaderAreaUIElement" /> and 1 <see cref="WeekAreaUIElement" /> (which in turn manages 7 <see cref="DayAreaUIElement" />).
	/// </para>
	/// </remarks>
	public class MonthDayAreaUIElement : UIElement
	{
		private UltraMonthViewMultiBase monthViewMulti;

		internal static AppearanceData defaultAppData;

		/// <summary>
		/// Shared default appearance with a transparent back color, set once per type.
		/// </summary>
		static MonthDayAreaUIElement( )
		{
			defaultAppData = new AppearanceData();
			defaultAppData.BackColor = Color.Transparent;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		public MonthDayAreaUIElement( UIElement parent ) : base( parent )
		{
			this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
		}

		#region VisibleMonth

		private VisibleMonth VisibleMonth
		{
			get	{ return this.GetContext( typeof( VisibleMonth ), true ) as VisibleMonth; }
		}
		#endregion VisibleMonth

		#region Base Class Overrides

		#region PositionChildElements

		/// <summary>
		/// Called by the framework to position the children
		/// </summary>
		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElements = this.ChildElements;

			// OPTIMIZATION: Do not create the collection for each child.
			//
			this.childElementsCollection = null;

			VisibleMonth visibleMonth				= this.VisibleMonth;
			UltraMonthViewMultiBase monthViewMulti	= (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
			Rectangle rcMonth						= this.RectInsideBorders;
			UltraMonthViewMultiBase.MetricInfo mi = monthViewMulti.MonthSizeInfo;

			// Now we are expecting the day width to slightly lag the day of 
			// the week header area so we need to center the week area.
			//
			int dayAreaExtraWidthOnLeft = (mi.SingleMonthWithoutHeader.Width - mi.WeekAreaSize.Width)/2;

			// Save a bit of space by not wasting the left edge's extra 
			// day area space since we are also wasting the right edge's
			// space between the month business hours and the transparent
			// border between the months.
			//
			if (mi.ShowWeekNumberArea && 
				dayAreaExtraWidthOnLeft < mi.DayAreaExtraPaddingOnRight)
				dayAreaExtraWidthOnLeft -= mi.DayAreaExtraPaddingOnRight/2;

			// A zero or negative margin leaves the rectangle in place rather than shifting it
			// left.
			if (dayAreaExtraWidthOnLeft > 0)
				rcMonth.Offset(dayAreaExtraWidthOnLeft, 0);

			bool hasDayOfWeekHeader = visibleMonth.HasDayOfWeekHeader;

			Size weekSize = mi.WeekAreaSize;

			// create new elements
			if ( hasDayOfWeekHeader )
			{
				DayOfWeekHeaderAreaUIElement headerElem = (DayOfWeekHeaderAreaUIElement)UIElement.ExtractExistingElement( oldElements, typeof( DayOfWeekHeaderAreaUIElement ), true );

				if ( headerElem == null )
					headerElem = new DayOfWeekHeaderAreaUIElement( this );

				if ( mi.IsPartialDayBorder )
					weekSize.Height += 1;

				headerElem.Rect = new Rectangle( new Point( rcMonth.Left, rcMonth.Top ), weekSize ); 
				// The week area takes whatever height remains below the header.
				rcMonth.Y += weekSize.Height;
				rcMonth.Height -= weekSize.Height;

				this.ChildElements.Add( headerElem );
			}

			WeekAreaUIElement weekElem				= (WeekAreaUIElement)UIElement.ExtractExistingElement( oldElements, typeof( WeekAreaUIElement ), true );

			if ( weekElem == null )
				weekElem = new WeekAreaUIElement( this );

			weekElem.Rect = rcMonth;
			this.ChildElements.Add( weekElem );
		}
		#endregion PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Invoked to initialize appearance data to be used by UIElements.
		/// </summary>
		/// <param name="appearance">The structure to fill with the relevant properties</param>
		/// <param name="requestedProps">Flags passed in by the element indicating what properties it needs.</param>
		/// <remarks>
		/// <para class="body">UIElement derived classes that support appearances must override this method, add application-level characteristics of self and all parent elements, and then call the base class implementation. This ensures that property characteristics are merged correctly.</para>
		/// </remarks>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.monthViewMulti.ResolveMonthAppearance( this.VisibleMonth, ref appearance, ref requestedProps );
		}
		#endregion InitAppearance

		#endregion Base Class Overrides
	}
	#endregion MonthDayAreaUIElement
}
