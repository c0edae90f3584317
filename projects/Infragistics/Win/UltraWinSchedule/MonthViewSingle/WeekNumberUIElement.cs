using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// User interface element for the displaying the ordinal week number and/or the week range to the user.
	/// </summary>
	public class WeekNumberUIElement : HotTrackableUIElementBase
	{
		#region Member Variables

		/// <summary>
		/// A fixed set of appearance flags requested for week headers.
		/// </summary>
		private const AppearancePropFlags WeekHeaderRequestedProps = (AppearancePropFlags)65012216L;

		private int weekNumber = -1;
		private DateTime firstVisibleDayInWeek;
		private int visiblePosition = -1;

		private AccessibleObject accessibleObject;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">UIElement which will be the parent of this UIElement.</param>
		public WeekNumberUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent of the UIElement.</param>
		/// <param name="weekNumber">Ordinal week number.</param>
		/// <param name="firstVisibleDayInWeek">First visible date for the week.</param>
		/// <param name="visiblePosition">Position of the week in terms of visible weeks. 0 will be the top-most week.</param>
		public WeekNumberUIElement( UIElement parent, int weekNumber, DateTime firstVisibleDayInWeek, int visiblePosition ) : base( parent )
		{
			this.Initialize( weekNumber, firstVisibleDayInWeek, visiblePosition );
		}
		#endregion // Constructors

		#region Component Model
		
		#region BorderSides

		/// <summary>
		/// Determines the Border3dSides for the element.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides 
		{ 
			get 
			{ 
				// Border sides depend on the view style and on where this week sits in the visible
				// list.
				return GetBorderSides( );
			} 
		}
		#endregion // BorderSides

		#region BorderStyle

		/// <summary>
		/// Determines the UIElementBorderStyle of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraMonthViewSingle monthViewSingle = (UltraMonthViewSingle)this.Control;
				return monthViewSingle.BorderStyleWeekNumberResolved;
			}
		}
		#endregion // BorderStyle
			
		#region PositionChildElements

		/// <summary>
		/// Overridden. Called to allow derived elements to create and position child elements.
		/// <para>Note this is called only if the ChildElements.IsValid flag returns false.</para>
		/// <para>Note: This method is only available to derived classes.</para>
		/// </summary>
		protected override void PositionChildElements()
		{
			// Clear the prior childElementsCollection if there is one
			UIElementsCollection oldElements = this.childElementsCollection;

			// oldElements is taken before the clear so its children can be reused; if Clear
			// empties that same collection, no element is found for reuse.
			if ( this.childElementsCollection != null )
				this.childElementsCollection.Clear();

			// Add child elements
			this.AddChildUIElements( oldElements );
		}
		#endregion // PositionChildElements

		#region InitAppearance
		/// <summary>
		/// Called to initorialize an AppearanceData object and initdentify the properties that need to be resolved by passing the corresponding flag in the AppearancePropFlags passed to the method.
		/// </summary>
		/// <param name="appearance">AppearanceData object to initorialize.</param>
		/// <param name="requestedProps">Properties that need to be initorialized.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraMonthViewSingle monthViewSingle = this.Control as UltraMonthViewSingle;

			monthViewSingle.ResolveWeekHeaderAppearance( this.firstVisibleDayInWeek, ref appearance, ref requestedProps, this.Owner, this.IsHotTracking );
		}
		#endregion // InitAppearance
		
		#endregion // Component Model

		#region Public Properties

		#region WeekNumber

		/// <summary>
		/// The week number represented by this object.
		/// </summary>
		public int WeekNumber
		{
			get { return this.weekNumber; }
		}
		#endregion // WeekNumber

		#region Week

		/// <summary>
		/// The week object associated with this element.
		/// </summary>
		public Week Week
		{
			get
			{
				return this.PrimaryContext as Week;
			}
		}
		#endregion // Week

		#region FirstVersibleDayInWeek

		internal DateTime FirstVisibleDayInWeek
		{
			get { return this.firstVisibleDayInWeek; }
		}
		#endregion // FirstVersibleDayInWeek

		#region IsFirstVisibleWeekNumber

		private bool IsFirstVisibleWeekNumber
		{
			get { return this.visiblePosition == 0; }
		}
		#endregion // IsFirstVisibleWeekNumber

		#region IsLastVisibleWeekNumber
		
		private bool IsLastVisibleWeekNumber
		{
			get 
			{ 
				UltraMonthViewSingle monthViewSingle = this.Control as UltraMonthViewSingle;
				// Depends on the current VisibleWeeks count, so it changes whenever that count
				// changes.
				return this.visiblePosition == (monthViewSingle.VisibleWeeks - 1); 
			}
		}
		#endregion // IsLastVisibleWeekNumber

		#endregion // Public Properties

		#region Private Methods

		#region AddChildUIElements

		/// <summary>
		/// Rebuilds the image and text children, reusing existing elements from oldElements where
		/// there are any.
		/// </summary>
		private void AddChildUIElements( UIElementsCollection oldElements )
		{
			UltraMonthViewSingle monthViewSingle = this.Control as UltraMonthViewSingle;

			Rectangle rectInsideBorders = this.RectInsideBorders;

			// Get the resolved appearance for the child elements.
			//
			AppearanceData appearance = new AppearanceData( );

			AppearancePropFlags requestedProps = WeekHeaderRequestedProps;
			// Resolves against the date part only, so a time of day in firstVisibleDayInWeek does
			// not affect the result.
			monthViewSingle.ResolveWeekHeaderAppearance( this.firstVisibleDayInWeek.Date, ref appearance, ref requestedProps, this.Owner, this.IsHotTracking );

			// Create the child ImageUIElement with the image we got from the appearance.
			//
			if ( appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				Image image = appearance.Image as Image;
                if (image != null)
                {
                    // An element that is reused keeps the image it was created with; the image
                    // just resolved is used only when a new element is created.
                    ImageUIElement imageElement = UIElement.ExtractExistingElement(oldElements, typeof(ImageUIElement), true) as ImageUIElement;
                    if (imageElement == null)
                    {
                        imageElement = new ImageUIElement(this, image);
                    }

                    this.ChildElements.Add(imageElement);

                    // Set the ContentArea and Rect for the child ImageUIElement.
                    //
                    monthViewSingle.AlignImageUIElement(imageElement, monthViewSingle.ConvertHAlignVAlignToContentAlignment(appearance.ImageHAlign, appearance.ImageVAlign));
                }
			}

			WeekHeaderDisplayStyle displayStyle = monthViewSingle.WeekHeaderDisplayStyleResolved;
			
			// Only the WeekNumber style is drawn horizontally; every other style is drawn as
			// rotated vertical text.
			Orientation orientation = displayStyle == WeekHeaderDisplayStyle.WeekNumber ? Orientation.Horizontal : Orientation.Vertical;

			// Create the text for the child TextUIElement.
			//
			string text = monthViewSingle.GetWeekHeaderText( this.Week, rectInsideBorders.Size );

			// Create the TextUIElement with the text.
			//
			TextUIElement textElement = UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true ) as TextUIElement;
			if ( textElement == null )
			{
				textElement = new TextUIElement( this, text );
			}
			else
			{
				textElement.Text = text;
			}

            if (orientation == Orientation.Vertical)
            {
                // Both flags are set each time, because a reused text element may still have the
                // previous orientation.
                textElement.Vertical = textElement.Rotated = true;
            }
            else
            {
                textElement.Vertical = textElement.Rotated = false;
            }

			// Get the Font for TextUIElement.
			//
			Font font = monthViewSingle.Font;
			Font tempFont = null;

			if ( appearance.HasFontData )
			{
				tempFont = appearance.CreateFont( font );

				if ( null != tempFont )
					font = tempFont;
			}

			monthViewSingle.AlignTextUIElement( textElement, font, monthViewSingle.ConvertHAlignVAlignToContentAlignment( appearance.TextHAlign, appearance.TextVAlign ) );

			this.ChildElements.Add( textElement );

			// Dispose off the tempFont.
			//
			if ( null != tempFont )
				tempFont.Dispose( );
		}
		#endregion // AddChildUIElements

		#region GetBorderSides

		private System.Windows.Forms.Border3DSide GetBorderSides(  )
		{
			UltraMonthViewSingle monthViewSingle = (UltraMonthViewSingle)this.Control;

			ViewStyle viewStyle = monthViewSingle.ViewStyleResolved;

			// Office2007 always drops the right border, whatever the position.
			if ( viewStyle == ViewStyle.Office2007 )
                return Border3DSide.Left | Border3DSide.Top | Border3DSide.Bottom;

			// This cast assumes the parent is a PreWeekAreaUIElement; any other parent throws.
			Infragistics.Win.UltraWinSchedule.MonthViewSingle.PreWeekAreaUIElement preWeekAreaUIElement = (Infragistics.Win.UltraWinSchedule.MonthViewSingle.PreWeekAreaUIElement)this.Parent;

			Border3DSide borderSides = Border3DSide.All;

			// Borders are merged only when grouping is in effect or the parent allows merging;
			// otherwise all four sides are drawn.
			if ( !monthViewSingle.IsAppointmentGroupingInEffect && !preWeekAreaUIElement.CanMergeAdjacentBorders(  ) )
				return borderSides;

			if ( this.visiblePosition == 0 )
				borderSides &= ~Border3DSide.Top;

			// The left side is dropped when the control draws its own border, to avoid a doubled
			// line.
			if ( monthViewSingle.BorderStyle != UIElementBorderStyle.None )
				borderSides &= ~Border3DSide.Left;

			if ( this.IsLastVisibleWeekNumber )
				borderSides &= ~Border3DSide.Bottom;

			return borderSides;
		}
		#endregion // GetBorderSides

		#endregion // Private Methods
		
		#region SelectableItem
		/// <summary>
		/// Returns the ISelectableItem associated with the element. If none an 
		/// InvalidOperationException is thrown.
		/// </summary>
		public override Infragistics.Shared.ISelectableItem SelectableItem	
		{
			get
			{
				UltraMonthViewSingle m = (UltraMonthViewSingle)this.Control;

				// Looks up the week using the year reported by GetWeekNumberForDate, as
				// Initialize does.
				int year;
				m.CalendarInfo.GetWeekNumberForDate( this.firstVisibleDayInWeek, out year );
				Week week = m.CalendarInfo.GetWeek( this.weekNumber, year );
				if ( m.UseAlternateSelectedDateRanges )
					return week.AlternateSelectableItem;

				return week;
			}
		}

		#endregion // SelectableItem

		#region Accessibility

		#region IsAccessibleElement

		/// <summary>
		/// Specifies whether the element has accessibility information.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get { return true; }
		}

		#endregion // IsAccessibleElement

		#region AccessibilityInstance

		/// <summary>
		/// Returns the UI Element's AccessibilityObject.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get { 
				
				// The week's own accessible object is shared and cached here, so both elements
				// report as the same object.
				if ( this.accessibleObject == null )
				{
					WeekUIElement weekUIElement = this.GetWeekUIElement( );

					if ( weekUIElement == null )
						return null;

					// If the week element is not found, nothing is cached and the lookup is
					// repeated on the next request.
					this.accessibleObject = weekUIElement.AccessibilityInstance;
				}

				return this.accessibleObject;
			}
		}
		#endregion // AccessibilityInstance
		#endregion // Accessibility

		#region GetWeekUIElement

		private WeekUIElement GetWeekUIElement( )
		{
			// The search is scoped to the owner area when there is one, else to the whole control,
			// so the matching week row is found under the same owner.
			UIElement monthUIElement = this.GetAncestor( typeof( OwnerUIElement ) );

			if ( null == monthUIElement )
				monthUIElement = this.GetAncestor( typeof( UltraMonthViewSingleUIElement ) );

			if ( null == monthUIElement )
				return null;

			Week week = this.GetContext( typeof( Week ) ) as Week;

			if ( null == week )
				return null;

			WeekUIElement weekUIElement = monthUIElement.GetDescendant( typeof (WeekUIElement),  week ) as WeekUIElement;

			return weekUIElement;
		}

		#endregion // GetWeekUIElement

		#region Initialize

		/// <summary>
		/// Initializes the UIElement.
		/// </summary>
		/// <param name="weekNumber">Ordinal week number.</param>
		/// <param name="firstVisibleDayInWeek">First date in the week.</param>
		/// <param name="visiblePosition">Position of the week in terms of visible weeks. 0 will be the top-most week.</param>
		public void Initialize( int weekNumber, DateTime firstVisibleDayInWeek, int visiblePosition )
		{
			this.weekNumber = weekNumber;
			this.firstVisibleDayInWeek = firstVisibleDayInWeek;
			this.visiblePosition = visiblePosition;

			UltraMonthViewSingle monthViewSingle = (UltraMonthViewSingle)this.Control;
			UltraCalendarInfo ci = monthViewSingle.CalendarInfo;

			int year = firstVisibleDayInWeek.Year;
			// The returned week number is ignored; only the out year is used. It can differ from
			// the date's year when a week crosses a year boundary.
			ci.GetWeekNumberForDate( firstVisibleDayInWeek, out year );

			Week week = monthViewSingle.CalendarInfo.GetWeek( this.weekNumber, year );
			// The Week is set as PrimaryContext, and the Week property and GetWeekUIElement rely
			// on it.
			this.PrimaryContext = week;
		}
		#endregion // Initialize

		#region UIRole
		/// <summary>
		/// Returns the associated UIRole instance.
		/// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;
				
				UltraScheduleControlRoleBase role = control != null ? control.ScheduleControlRole : null;
                Infragistics.Win.UltraWinSchedule.ScheduleControlBaseApplicationStylingRole appStylingRole = Infragistics.Win.UltraWinSchedule.ScheduleControlBaseApplicationStylingRole.ScheduleWeekHeader;

				return role.GetRole(appStylingRole);
			}
		} 
		#endregion //UIRole

		#region Owner

		internal Owner Owner
		{
			get
			{
				OwnerUIElement ownerUIElement = this.GetAncestor( typeof(OwnerUIElement) ) as OwnerUIElement;
				if ( ownerUIElement == null  )
					return null;

				return ownerUIElement.Owner;
			}
		}
		#endregion Owner

		#region ClipChildren

		/// <summary>
		/// Specifies whether to clip children. If this property is true then the drawing
		/// system will clip the children to the element's RectInsideBorders.
		/// </summary>
		protected override bool ClipChildren 
		{ 
			get 
			{ 
				return true;
			} 
		}
		#endregion // ClipChildren
	}
}
