using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// An UltraWinSchedule Composite Control for displaying week information.
    /// </summary>
    /// <remarks>
	/// <p class="body">The component contains a vertical scrollbar.</p>
	/// </remarks>
	[LicenseProvider( typeof( Infragistics.Shared.UltraLicenseProvider ) ),
	UltraLicense( "UltraWeekView" ),
	LocalizedDescription( "LD_UltraWeekView" ),
	ToolboxBitmap(typeof(UltraCalendarInfo), "ToolboxBitmaps.CLR2.UltraWeekView.png"),
	DefaultProperty("Name"),
	DefaultEvent("Click"),
	Designer("Infragistics.Win.UltraWinSchedule.UltraWeekViewDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")
	]
	public class UltraWeekView : UltraMonthViewSingleBase, IUltraLicensedComponent
	{
		#region Class Fields
		private UIElement mainElement;
		private Week week;
		private const UIElementBorderStyle defaultBorderStyleDayHeader = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleDayHeader;
		private int scrollChangeLarge = defaultScrollChangeLarge;
        private const int defaultScrollChangeLarge = 1;
		private DateTime scrollDate = new DateTime();
        private Infragistics.Win.UltraWinSchedule.WeekView.KeyActionMappings keyActionMappings;
        private static readonly object EVENT_AFTERPERFORMACTION				= new object();
        private static readonly object EVENT_BEFOREPERFORMACTION			= new object();
        
		private WeekViewBorderStyleCache borderStyleCache;
		#endregion Class Fields

		#region Constructor
		/// <summary>
		/// Initializes a new UltraWinWeek.
		/// </summary>
		public UltraWeekView()
		{            
			// Verify the license
			try
			{
				// A FileNotFoundException during validation is swallowed, so the control is still
				// constructed and the license field stays null.
				this.license = System.ComponentModel.LicenseManager.Validate( typeof( UltraWeekView ), this ) as UltraLicense;
			}
			catch( System.IO.FileNotFoundException )
			{
			}
            
            // The main element must exist before SetBoundsCore below, because a size change can
            // reach code that reads ControlUIElement.
            this.mainElement = new UltraWeekViewUIElement(this);

			// Default size is 300 x 225 pixels.
			this.SetBoundsCore( 0, 0, 300, 225, BoundsSpecified.All );
		}
		#endregion Constructor

		#region About

		[ LocalizedDescription( "LD_UltraWeekView_P_About" ),
		LocalizedCategory( "LC_Design" ),
		Editor( typeof( Shared.AboutDialogEditor ), typeof( UITypeEditor ) ),
		EditorBrowsable( EditorBrowsableState.Never ),
		DesignOnly( true ),
		DesignerSerializationVisibility( global::System.ComponentModel.DesignerSerializationVisibility.Hidden ),
		ParenthesizePropertyName( true )
		]
		public object About
		{
			get
			{
				// Design-time placeholder; the About dialog comes from the AboutDialogEditor
				// attribute, not from this value.
				return null;
			}
		}

		#endregion About

		#region License
		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}
		#endregion License

		#region GetKeyActionMappings() 
		
		internal override KeyActionMappingsBase GetKeyActionMappings()
		{
			return this.KeyActionMappings;
		}
		#endregion GetKeyActionMappings()

		#region GetCurrentState
		internal override long GetCurrentState()
		{
			// CurrentState is a flags value; the key action mappings compare it, as a long,
			// against each mapping's allowed state.
			return (Int32)this.CurrentState;
		}
		#endregion GetCurrentState


        #region ControlUIElement

        protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				return this.mainElement as UltraWeekViewUIElement;
			}
		}

		#endregion ControlUIElement

		#region OnCalendarLookChanged

		/// <summary>
		/// Raises the <see cref="Control.CalendarLookChanged"/> event.
		/// </summary>
		/// <paramref name="args">A CalendarLookChangedEventArgs that contains the event data.</paramref>
		protected override void OnCalendarLookChanged( CalendarLookChangedEventArgs args )
		{
			base.OnCalendarLookChanged( args );

			// Only PropertyIds-typed ids are inspected; any other id falls through to the full
			// redraw below.
			if ( args.PropChangeInfo.PropId is PropertyIds )
			{
				PropertyIds propId = (PropertyIds)args.PropChangeInfo.PropId;

                switch (propId)
                {
                    case PropertyIds.ScrollBarLook:
                        // Apply the CalendarLook's ScrollBarLook
                        //
                        if (args.PropChangeInfo.Trigger == null && this.VerticalScrollBar != null)
                            this.VerticalScrollBar.ScrollBarLook = this.CalendarLook.ScrollBarLook;
                        break;
                }

			}

			// Every CalendarLook change redraws the whole control, whether or not a case above
			// matched.
			this.DirtyControlChildElements( true );
		}
		#endregion OnCalendarLookChanged

		#region OnCalendarInfoChanged

		/// <summary>
		/// Raises the <see cref="Control.CalendarInfoChanged"/> event.
		/// </summary>
		/// <paramref name="args">A CalendarInfoChangedEventArgs that contains the event data.</paramref>
		protected override void OnCalendarInfoChanged( CalendarInfoChangedEventArgs args )
		{
			base.OnCalendarInfoChanged( args );

            // Child elements are built lazily; building them here lets the GetDescendant lookups
            // below find the week or owner area on the first notification.
            if (this.ControlUIElement.ChildElements.Count == 0)
            {
                this.ControlUIElement.VerifyChildElements();
            }

			UIElement weekAreaElement = null;

			// With appointment grouping the days sit under an owner area instead of a single week
			// area, so the element dirtied for data changes differs.
			if ( this.IsAppointmentGroupingInEffect )
				weekAreaElement = this.ControlUIElement.GetDescendant( typeof( MonthViewSingle.OwnerAreaUIElement ) );
			else
				weekAreaElement = this.ControlUIElement.GetDescendant( typeof( WeekView.WeekAreaUIElement ) );
			
			// Nothing has been laid out yet, so there is nothing to dirty; the next layout pass
			// picks up the change.
			if ( weekAreaElement == null )
				return;

			// Unlike OnCalendarLookChanged, this cast is not guarded, so PropId is expected to
			// always be a PropertyIds value here.
			PropertyIds propId = (PropertyIds)args.PropChangeInfo.PropId;

			switch ( propId )
			{
				case PropertyIds.Appointments:
				case PropertyIds.Holidays:
				case PropertyIds.Notes:
				{
					// Adding or removing activities only changes day contents, so only the week
					// area is rebuilt.
					weekAreaElement.DirtyChildElements( true );
					break;
				}
				case PropertyIds.SelectedAppointments:
				case PropertyIds.SelectedHolidays:
				case PropertyIds.SelectedNotes:
				{
					// Selection changes are redrawn from the control element down because selected
					// activities can also affect elements outside the week area.
					this.ControlUIElement.DirtyChildElements( true );
					break;
				}
				case PropertyIds.DaysOfWeek:
				{
					// Changing which days are shown moves the first visible day, so the scroll
					// origin is re-anchored to it; otherwise thumb offsets would be measured from
					// a stale date.
					this.FirstScrollDate = this.GetFirstVisibleDayAsDateTime();
					this.ControlUIElement.DirtyChildElements( true );
					break;
				}
				default:
				{
                    switch (propId)
                    {
                        case PropertyIds.YearsList:
                        case PropertyIds.DaysOfMonth:
                        case PropertyIds.DaysOfYear:
                        {
                            Day day = null;
                            // When the change comes from a single Day, only that day's element is
                            // redrawn; a change with no Day source redraws the whole week area.
                            day = args.PropChangeInfo.FindSource(typeof(Day)) as Day;

                            if (day != null)
                            {
                                WeekView.DayUIElement element = FindDayUIElement(day.Date);

                                // The changed day is not in the visible week, so nothing on screen
                                // needs updating.
                                if (element == null)
                                    break;

                                element.DirtyChildElements(true);
                            }
                            else
                            {
                                weekAreaElement.DirtyChildElements(true);
                            }
                            break;
                        }
                        case PropertyIds.FirstDayOfWeek:
                        {
                            // Same re-anchoring as DaysOfWeek: the week now starts on another
                            // weekday, so FirstScrollDate must move with it.
                            this.FirstScrollDate = this.GetFirstVisibleDayAsDateTime();
                            this.ControlUIElement.DirtyChildElements(true);
                            break;
                        }
                        case PropertyIds.SelectedDays:
                        case PropertyIds.AlternateSelectedDays:
                        {
                            // Selection changes only repaint the day elements; they are not
                            // rebuilt with invalidation as data changes are.
                            weekAreaElement.DirtyChildElements();
                            break;
                        }
                        case PropertyIds.SelectTypeDay:
                        {
                            this.ResetSelectionStrategyDay();
                            break;
                        }
                        case PropertyIds.SelectTypeActivity:
                        {
                            this.ResetSelectionStrategyActivity();
                            break;
                        }
                        case PropertyIds.ActiveDay:
                        {
                            // If the new active day is already shown, a repaint is enough;
                            // otherwise the view scrolls to bring it in.
                            WeekView.DayUIElement dayElement = FindDayUIElement(this.CalendarInfo.ActiveDay.Date);

                            if (dayElement != null &&
                                weekAreaElement != null)
                            {
                                weekAreaElement.DirtyChildElements(true);
                            }
                            else
                            {
                                ScrollDayIntoView(this.CalendarInfo.ActiveDay.Date);
                            }

                            // Recorded so that OnCalendarInfoAttach can tell whether the active
                            // day changed while no CalendarInfo was attached.
                            this.previousActiveDay = CalendarInfo.ActiveDay.Date;
                            break;
                        }
                        default:
                        {
                            this.ControlUIElement.DirtyChildElements();
                            break;
                        }
                    }
                    break;
                }
			}
		}
		#endregion OnCalendarInfoChanged

		#region OnCalendarInfoAttach

		/// <summary>
		/// Raises the <see cref="Control.OnOnCalendarInfoAttach"/> event.
		/// </summary>
		/// <param name="newInfo">The newly attached <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo"/>.</param>
		/// <param name="oldInfo">The previous <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo"/>.</param>
		protected override void OnCalendarInfoAttach( UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo )
		{
			if( newInfo != null )
			{		
				// previousActiveDay is the active day last seen by this control; when the new info
				// has a different active day the visible week jumps to it.
				DateTime day = this.previousActiveDay;

				if ( day != newInfo.ActiveDay.Date)
					this.VisibleWeek = newInfo.GetWeek( newInfo.ActiveDay.Date );
			}

			// The base call comes after VisibleWeek is set so that the control is redrawn with the
			// week of the new info.
			base.OnCalendarInfoAttach ( newInfo, oldInfo );
		}
		#endregion // OnCalendarInfoAttach
		
		#region DayNumberHeightPadding

		/// <summary>
		/// Returns the number of lines to reserve in the day header row to account for <see cref="UltraCalendarLook.DayNumberPadding"/> .
		/// </summary>
        protected internal override int DayNumberHeightPadding
		{
			get
			{
				UltraCalendarLook calendarLook = this.CalendarLook; // calendarLook could be null -> no assert

				ViewStyle viewStyle = this.ViewStyleResolved;

				// Only the Standard view style uses the base padding; every other style reserves
				// exactly one line.
				if ( viewStyle == ViewStyle.Standard )
					return base.DayNumberHeightPadding;
				else
					return 1;
			}
		} // DayNumberHeightPadding

		#endregion DayNumberHeightPadding

		#region ShowSymbolCharacters

		internal override bool ShowSymbolCharacters
		{
			get
			{
				return true;
			}
		}
		#endregion ShowSymbolCharacters

		#region DirtyControlChildElements

		/// <summary>
		/// Dirties the control's child elements.
		/// </summary>
		/// <param name="invalidate">True to invalidate the child elements that are dirtied.</param>
		protected override void DirtyControlChildElements( bool invalidate )
		{
				// All redraws are routed through the main element so that the layout below it is
				// recomputed from the top.
				this.mainElement.DirtyChildElements( invalidate );
		}
		#endregion DirtyControlChildElements

		#region GetFirstVisibleDateInWeekFromDate
		
		/// <summary>
		/// Returns the first date in the week for the specified a date, taking WeekView's FirstDayOfWeek into account.
		/// </summary>
        protected internal override DateTime GetFirstVisibleDateInWeekFromDate( DateTime date ) 
		{
			// The first visible day is a DayOfWeek object; when none is available, the date is
			// returned unchanged.
			DayOfWeek dayOfWeek = this.GetFirstVisibleDay();

			if ( dayOfWeek == null )
				return date;

			// A weekend first day is replaced by the next visible day after Sunday, presumably
			// because Saturday and Sunday share one compressed cell and the week is laid out from
			// the weekday after it.
			if ( dayOfWeek.DayOfTheWeek == DayOfWeekEnum.Saturday || dayOfWeek.DayOfTheWeek == DayOfWeekEnum.Sunday )
				dayOfWeek = base.GetNextVisibleDay( DayOfWeekEnum.Sunday );

			TimeSpan span = new TimeSpan( 1, 0, 0, 0 );

			// Walks back at most six days to reach the weekday found above. Example: with Monday
			// first, Thursday the 10th steps back three times to Monday the 7th. If that weekday
			// never appears, the loop ends after seven subtractions.
			for ( int i = 0; i < 7; i++ )
			{
				if ( (int)date.DayOfWeek == (int)dayOfWeek.DayOfTheWeek )
					break;
				
				date = date.Subtract( span );
			}

			return date;
		}
		#endregion GetFirstVisibleDateInWeekFromDate

		#region IsScrollDateWithinRange

		/// <summary>
		/// Returns a bool indicating if the specified scroll date is in range taking into account the direction of scroll.
		/// </summary>
		/// <param name="date">The specified scroll date.</param>
		/// <param name="backward">True to indicate scrolling backwards, otherwise false.</param>
		protected override bool IsScrollDateWithinRange ( DateTime date, bool backward )
		{
			if ( backward )
			{
				// Scrolling back is allowed only while the week start stays on or after the week
				// start of MinDate.
				DateTime previousWeek  = this.GetFirstVisibleDateInWeekFromDate( date );

				if ( previousWeek < this.GetFirstVisibleDateInWeekFromDate( this.CalendarInfo.MinDate ) )
					return false;
				else
					return true;
			}

			// Scrolling forward tests the week start one week later. Example: if MaxDate falls in
			// the week starting the 28th, a date in the week starting the 21st gives the 28th,
			// which is allowed; a date in the week of the 28th gives the 4th, which is refused.
			DateTime nextWeek  = this.GetFirstVisibleDateInWeekFromDate( date );
			nextWeek = nextWeek.AddDays( 7.0 );

			if ( nextWeek > this.GetFirstVisibleDateInWeekFromDate( this.CalendarInfo.MaxDate ) )
				return false;
			else
				return true;
		}
		#endregion IsScrollDateWithinRange

		#region GetUIElementFromAppointment

		/// <summary>
		/// Gets the actual UltraWinSchedule Element that displays the specified Appointment.
		/// <param name="appointment">The <see cref="Appointment"/> for which to obtain the corresponding <see cref="UIElement"/>.</param>
		/// </summary>
		protected override UIElement GetUIElementFromAppointment( Appointment appointment )
		{
            // The three element lookups below only search the direct children of each DayUIElement
            // in the week area, so activities laid out elsewhere, such as in grouped owner areas,
            // return null.
            WeekView.WeekAreaUIElement weekAreaElement = this.GetCalendarContainerElement().GetDescendant( typeof (WeekView.WeekAreaUIElement )) as WeekView.WeekAreaUIElement;

			if ( weekAreaElement == null )
				return null;

			foreach ( UIElement element in weekAreaElement.ChildElements )
			{
				if ( element is WeekView.DayUIElement )
				{
					WeekView.DayUIElement dayAreaUIElement = (WeekView.DayUIElement) element;

					foreach ( UIElement childElement in dayAreaUIElement.ChildElements )
					{
						// Multi-day activities can have one element per day they cover, so the
						// first matching element is returned.
						if( childElement is MonthViewSingle.MultiDayAppointmentUIElement )
						{
							MonthViewSingle.MultiDayAppointmentUIElement apptElement = childElement as MonthViewSingle.MultiDayAppointmentUIElement;

							if ( apptElement.Appointment == appointment )
								return childElement;
						}
						else if ( childElement is MonthViewSingle.SingleDayAppointmentUIElement )
						{
							MonthViewSingle.SingleDayAppointmentUIElement apptElement = childElement as MonthViewSingle.SingleDayAppointmentUIElement;

							if ( apptElement.Appointment == appointment )
								return childElement;
						}
					}
				}
			}

			return null;
		}
		#endregion GetUIElementFromAppointment

		#region GetUIElementFromHoliday

		/// <summary>
		/// Gets the actual UltraWinSchedule Element that displays the specified Holiday.
		/// <param name="holiday">The <see cref="Holiday"/> for which to obtain the corresponding <see cref="UIElement"/>.</param>
		/// </summary>
		protected override UIElement GetUIElementFromHoliday( Holiday holiday )
		{
			WeekView.WeekAreaUIElement weekAreaElement = this.GetCalendarContainerElement().GetDescendant( typeof (WeekView.WeekAreaUIElement )) as WeekView.WeekAreaUIElement;

			if ( weekAreaElement == null )
				return null;

			foreach ( UIElement element in weekAreaElement.ChildElements )
			{
				if ( element is WeekView.DayUIElement )
				{
					WeekView.DayUIElement dayAreaUIElement = (WeekView.DayUIElement) element;

					foreach ( UIElement childElement in dayAreaUIElement.ChildElements )
					{
						if( childElement is MonthViewSingle.MultiDayHolidayUIElement )
						{
							MonthViewSingle.MultiDayHolidayUIElement holidayElement = childElement as MonthViewSingle.MultiDayHolidayUIElement;

							if ( holidayElement.Holiday == holiday )
								return childElement;
						}
						else if ( childElement is MonthViewSingle.SingleDayHolidayUIElement )
						{
							MonthViewSingle.SingleDayHolidayUIElement holidayElement = childElement as MonthViewSingle.SingleDayHolidayUIElement;

							if ( holidayElement.Holiday == holiday )
								return childElement;
						}
					}
				}
			}

			return null;
		}
		#endregion GetUIElementFromHoliday

		#region GetUIElementFromNote

		/// <summary>
		/// Gets the actual UltraWinSchedule Element that displays the specified Note.
		/// <param name="note">The <see cref="Note"/> for which to obtain the corresponding <see cref="UIElement"/>.</param>
		/// </summary>
		protected override UIElement GetUIElementFromNote( Note note )
		{
			WeekView.WeekAreaUIElement weekAreaElement = this.GetCalendarContainerElement().GetDescendant( typeof (WeekView.WeekAreaUIElement )) as WeekView.WeekAreaUIElement;

			if ( weekAreaElement == null )
				return null;

			foreach ( UIElement element in weekAreaElement.ChildElements )
			{
				if ( element is WeekView.DayUIElement )
				{
					WeekView.DayUIElement dayAreaUIElement = (WeekView.DayUIElement) element;

					foreach ( UIElement childElement in dayAreaUIElement.ChildElements )
					{
						if( childElement is MonthViewSingle.NoteUIElement )
						{
							MonthViewSingle.NoteUIElement noteElement = childElement as MonthViewSingle.NoteUIElement;

							if ( noteElement.Note == note )
								return childElement;
						}
					}
				}
			}

			return null;
		}
		#endregion GetUIElementFromNote

		#region InitializeScrollbar

		/// <summary>
		/// Configures the scroll bar based on the property values of the <see cref="UltraWeekView"/>.
		/// </summary>
		protected override void InitializeScrollbar()
		{
			// Configure the scrollbar
			this.VerticalScrollBar.SmallChange = this.ScrollChangeSmall;
			this.VerticalScrollBar.LargeChange = this.ScrollChangeLarge;
			// The thumb range is 0 to 52 weeks; the value starts at the midpoint of 26, which
			// represents FirstScrollDate. Positions above 26 are weeks after that date, positions
			// below are weeks before.
			this.VerticalScrollBar.Maximum = 52;
			this.VerticalScrollBar.Minimum = 0;
			this.VerticalScrollBar.Value = ( this.VerticalScrollBar.Maximum - this.VerticalScrollBar.Minimum ) / 2;
			// Stored so that a cancelled scroll can put the thumb back where it was.
			this.lastScrollValue = this.VerticalScrollBar.Value;

			// If scroll date has not been set, set it to the first visible date
			//
			if ( scrollDate.Year == 1 && scrollDate.Month == 1 && scrollDate.Day == 1 )
			{
				this.FirstScrollDate = this.GetFirstVisibleDayAsDateTime();
				this.scrollDate = FirstScrollDate;
			}
		}
		#endregion InitializeScrollbar

		#region GetAppointmentTimeFromPoint

		/// <summary>
		/// Returns the appointmentTimeRangeUIElement at the given point. Used by drag and drop
		/// </summary>
		/// <paramref name="x">The x coordinate of the point.</paramref>
		/// <paramref name="y">The y coordinate of the point.</paramref>
		protected override UIElement GetAppointmentTimeFromPoint( int x, int y )
		{
			Point point = new Point( x, y );

			UIElement referenceElement = this.ControlUIElement.ElementFromPoint( point );

			if ( referenceElement != null )
			{
				UIElement parentElement = referenceElement.Parent;

				while ( parentElement != null )
				{
					if ( 
						parentElement is MonthViewSingle.SingleDayAppointmentTimeRangeUIElement || 
						parentElement is MonthViewSingle.MultiDayAppointmentTimeUIElement )
						return parentElement;

					parentElement = parentElement.Parent;
				}
			}

			return null;
		}
		#endregion GetAppointmentTimeFromPoint

		#region ScrollControl

		/// <summary>
		/// Scrolls the control.
		/// </summary>
		/// <param name="numberOfWeeks">The number of weeks to scroll the control</param>
		/// <param name="backward">Indicates if the control should scroll backward</param>
		/// <param name="scrollEventType">the scroll type of the event</param>
		/// <param name="fireEvents">True to fire the before and after scroll events.</param>
        protected internal override bool ScrollControl( int numberOfWeeks, bool backward, ScrollEventType scrollEventType, bool fireEvents )
		{
			// Scrolling rebuilds the day elements, so an open editor is committed first. If the
			// editor refuses to close, the scroll is abandoned and false is returned.
			if ( this.EditorInfoProvider.IsInEditMode )
			{
				this.EditorInfoProvider.ExitEditMode( false, true );

				if ( this.EditorInfoProvider.IsInEditMode )
					return false;
			}

			// Captured before the thumb moves, because the thumb update below and the week change
			// both depend on where the view started.
			DateTime previousFirstCalendarDay = this.GetFirstVisibleDayAsDateTime();
			int previousScrollValue = this.VerticalScrollBar.Value;

			// Example: 2 weeks backward from the 14th gives a new first day of the 31st of the
			// previous month.
			int numberOfDays = numberOfWeeks * 7;
			DateTime newFirstCalendarDay;

			if ( !backward )
			{
				newFirstCalendarDay = previousFirstCalendarDay.AddDays( numberOfDays );
			}
			else
			{
				newFirstCalendarDay = previousFirstCalendarDay.Subtract( TimeSpan.FromDays( numberOfDays ) );
			}

			Week newFirstCalendarWeek = this.CalendarInfo.GetWeek( newFirstCalendarDay );

			// The target week must overlap the MinDate to MaxDate range. The flag tells
			// OnScrollValueChanged to restore the thumb to lastScrollValue.
			if ( !this.IsWeekInAllowableRange( newFirstCalendarWeek ) )
			{
				this.scrollActionCanceled = true;
				return false;
			}

			if ( fireEvents )
			{
				if ( !backward )
				{
					// BeforeScroll is raised before the thumb or week changes, so a cancel leaves
					// the control untouched.
					BeforeScrollEventArgs e = new BeforeScrollEventArgs( this, scrollEventType );

					this.OnBeforeScroll( e );

					if ( e.Cancel )
						return false;

					// The thumb is clamped to its ends so that it never leaves its range; the week
					// change below still uses the full requested distance.
					if ( newFirstCalendarDay <= this.GetEarliestThumbDate() )
					{
						this.VerticalScrollBar.Value = this.VerticalScrollBar.Minimum;
					}
					else if ( ( this.VerticalScrollBar.Value + numberOfWeeks ) <= this.VerticalScrollBar.Maximum )
					{
						this.VerticalScrollBar.Value += numberOfWeeks;
					}
					else
					{
						this.VerticalScrollBar.Value = this.VerticalScrollBar.Maximum;
					}
				}
				else
				{
					BeforeScrollEventArgs e = new BeforeScrollEventArgs( this, scrollEventType );

					this.OnBeforeScroll( e );

					if ( e.Cancel )
						return false;

					if ( newFirstCalendarDay >= this.GetLatestThumbDate() )
					{
						this.VerticalScrollBar.Value = this.VerticalScrollBar.Maximum;
					}
					else if ( ( this.VerticalScrollBar.Value - numberOfWeeks ) >= this.VerticalScrollBar.Minimum )
					{
						this.VerticalScrollBar.Value -= numberOfWeeks;
					}
					else
					{
						this.VerticalScrollBar.Value = this.VerticalScrollBar.Minimum;

					}
				}
			}
			else
			{
				if ( !backward )
				{
					if ( newFirstCalendarDay <= this.GetEarliestThumbDate() )
					{
						this.VerticalScrollBar.Value = this.VerticalScrollBar.Minimum;
					}
					else if ( ( this.VerticalScrollBar.Value + numberOfWeeks ) <= this.VerticalScrollBar.Maximum )
					{
						this.VerticalScrollBar.Value += numberOfWeeks;
					}
					else
					{
						this.VerticalScrollBar.Value = this.VerticalScrollBar.Maximum;
					}
				}
				else
				{
					if ( newFirstCalendarDay >= this.GetLatestThumbDate() )
					{
						this.VerticalScrollBar.Value = this.VerticalScrollBar.Maximum;
					}
					else if ( ( this.VerticalScrollBar.Value - numberOfWeeks ) >= this.VerticalScrollBar.Minimum )
					{
						this.VerticalScrollBar.Value -= numberOfWeeks;
					}
					else
					{
						this.VerticalScrollBar.Value = this.VerticalScrollBar.Minimum;

					}
				}
			}

			// lastScrollValue holds the value from before this call, which OnScrollValueChanged
			// restores if the scroll is later cancelled.
			this.lastScrollValue = previousScrollValue;

			// The week is looked up again and tested a second time; when it is out of range the
			// thumb may have moved but the visible week stays.
			newFirstCalendarWeek = this.CalendarInfo.GetWeek( newFirstCalendarDay );

			if ( this.IsWeekInAllowableRange( newFirstCalendarWeek ) )
				this.VisibleWeek = newFirstCalendarWeek;

			this.ControlUIElement.DirtyChildElements( true );

			// AfterScroll is raised only after the view has been redrawn for the new week.
			if ( fireEvents )
			{
				AfterScrollEventArgs e = new AfterScrollEventArgs( this, scrollEventType );

				this.OnAfterScroll( e );
			}

			return true;
		}
		#endregion ScrollControl

		#region OnScrollValueChanged
        
        /// <summary>
		/// Called when the scroll value has changed.
		/// </summary>
		protected override void OnScrollValueChanged( )
		{
			// A cancelled scroll restores the thumb and clears the flag. No tooltip is computed
			// for that value.
			if ( this.scrollActionCanceled )
			{
				this.VerticalScrollBar.Value = this.lastScrollValue;
				this.scrollActionCanceled = false;
				return;
			}

			DateTime firstDay = this.FirstScrollDate;

			// Thumb value to date: with Minimum 0 and Maximum 52, the midpoint is 26; a value of
			// 30 is 4 weeks after FirstScrollDate, a value of 20 is 6 weeks before it.
			int midpoint = (int)( ( this.VerticalScrollBar.Maximum - this.VerticalScrollBar.Minimum ) / 2.0 );
			int value = Math.Abs( this.VerticalScrollBar.Value - midpoint );
			
			if ( this.VerticalScrollBar.Value > midpoint )
			{
				firstDay = firstDay.AddDays( value * 7 );
			}
			else if ( this.VerticalScrollBar.Value < midpoint )
			{
				firstDay = firstDay.Subtract( TimeSpan.FromDays( value * 7 ) );
			}
			
			// Short date format is tried first; if formatting throws, the default DateTime string
			// is used.
			try
			{
				scrollTip.ToolTipText = firstDay.ToString( "d" );
			}
			catch
			{
				scrollTip.ToolTipText = firstDay.ToString();
			}
		}
		#endregion OnScrollValueChanged

		#region OnInternalScroll
        
        /// <summary>
		/// Handles the scrolling for the UltraWinSchedule.
		/// </summary>
		/// <paramref name="args">Data about the ScrollEvent (EventType and new value).</paramref>
		protected override void OnInternalScroll( ScrollEventArgs args )
		{
			switch ( args.Type )
			{
				case ScrollEventType.First :
				case ScrollEventType.Last :
				case ScrollEventType.SmallDecrement :
				case ScrollEventType.SmallIncrement :
				case ScrollEventType.LargeDecrement :
				case ScrollEventType.LargeIncrement :
				case ScrollEventType.ThumbPosition :
				case ScrollEventType.ThumbTrack : 
				{
					// BeforeScroll is raised once here for every scroll type that moves the view;
					// the ScrollControl calls below pass false so it is not raised twice.
					BeforeScrollEventArgs e = new BeforeScrollEventArgs( this, args.Type );

					this.OnBeforeScroll( e );

					if ( e.Cancel )
					{
						// The flag makes OnScrollValueChanged restore the thumb and makes the end
						// of this method skip AfterScroll.
						this.scrollActionCanceled = true;
						return;
					}
					else
					{
						this.scrollActionCanceled = false;
					}

					break;
				}
				default :
				{
					break;
				}
			}

			// value is a week count and backward a direction; the third switch below passes both
			// to ScrollControl.
			int value = 0;
			bool backward = false;

			switch ( args.Type )
			{
				case ScrollEventType.First :
				{
					// This is the total number of weeks to scroll
					value = this.VerticalScrollBar.Value - this.VerticalScrollBar.Minimum;
					backward = true;
					break;
				}
				case ScrollEventType.Last :
				{
					value = this.VerticalScrollBar.Maximum - this.VerticalScrollBar.Value;
					backward = false;
					break;
				}
				case ScrollEventType.SmallIncrement :
				{
					value = this.ScrollChangeSmall;
					backward = false;
					break;
				}
				case ScrollEventType.SmallDecrement :
				{
					value = this.ScrollChangeSmall;
					backward = true;
					break;
				}
				case ScrollEventType.LargeDecrement :
				{
					value = this.ScrollChangeLarge; 
					backward = true;
					break;
				}
				case ScrollEventType.LargeIncrement :
				{
					value = this.ScrollChangeLarge; 
					backward = false;
					break;
				}
				case ScrollEventType.ThumbPosition :
				{
					// The thumb has already been dropped, so the week is computed from the thumb
					// value instead of from a step count.
					DateTime firstDay = this.FirstScrollDate;

					int midpoint = (int)( ( this.VerticalScrollBar.Maximum - this.VerticalScrollBar.Minimum ) / 2.0 );
					int span = Math.Abs( this.VerticalScrollBar.Value - midpoint );

					if ( this.VerticalScrollBar.Value > midpoint )
					{
						firstDay = firstDay.AddDays( span * 7 );
					}
					else if ( this.VerticalScrollBar.Value < midpoint )
					{
						firstDay = firstDay.Subtract( TimeSpan.FromDays( span * 7 ) );
					}

					// Inside the allowed range the week is shown directly; outside, the view snaps
					// to the nearest allowed week and the thumb is moved to match.
					if ( firstDay >= this.CalendarInfo.MinDate &&
						 firstDay <= this.CalendarInfo.MaxDate )
					{
						this.VisibleWeek = this.CalendarInfo.GetWeek( firstDay );

						this.DirtyControlChildElements( true );
					}
					else
					{
						// Falls back to today when neither bound is exceeded, which cannot happen
						// in this branch because the date is already known to be out of range.
						DateTime day = DateTime.Today;

						if ( firstDay > this.CalendarInfo.MaxDate )
						{
							TimeSpan moveBack = new TimeSpan( 7, 0, 0, 0, 0 );

							// One week is taken off MaxDate so that the snapped week lies fully
							// inside the range.
							day = this.GetFirstVisibleDateInWeekFromDate( this.CalendarInfo.MaxDate.Subtract( moveBack ) );
						}

						if ( firstDay < this.CalendarInfo.MinDate )
						{
							// One week is added to MinDate for the same reason at the lower bound.
							day = this.GetFirstVisibleDateInWeekFromDate( this.CalendarInfo.MinDate.AddDays( 7.0 ) );
						}

						Week week = this.CalendarInfo.GetWeek( day );

						if ( this.IsWeekInAllowableRange( week ) )
						{
							this.VisibleWeek = week;

							this.SetThumbPositionFromDate( day );
						}

						// The scroll bar would otherwise apply the dropped value; replacing
						// NewValue keeps the thumb where SetThumbPositionFromDate put it.
						args.NewValue = this.VerticalScrollBar.Value;

						this.mainElement.DirtyChildElements();
					}

					break;
				}
				case ScrollEventType.ThumbTrack :
				{
					// While dragging, only the tooltip follows the thumb; the visible week does
					// not change until ThumbPosition.
					DateTime firstDay = this.FirstScrollDate;
					
					int midpoint = (int)( ( this.VerticalScrollBar.Maximum - this.VerticalScrollBar.Minimum ) / 2.0 );
					int span = Math.Abs( this.VerticalScrollBar.Value - midpoint );
					
					if ( this.VerticalScrollBar.Value > midpoint )
					{
						firstDay = firstDay.AddDays( span * 7 );
					}
					else if ( this.VerticalScrollBar.Value < midpoint )
					{
						firstDay = firstDay.Subtract( TimeSpan.FromDays( span * 7 ) );
					}
					
					this.scrollTip.ToolTipText = firstDay.ToString( "d" );

					Point point = Cursor.Position;
					
					// The tooltip is drawn 100 pixels left of the cursor so that it does not cover
					// the thumb, unless the cursor is closer than that to the left edge.
					if ( point.X > 100 )
						point.X = point.X - 100;
					
					this.scrollTip.BackColor = SystemColors.Info;

	
					// Dates outside MinDate to MaxDate are shown in gray to indicate that dropping
					// the thumb there will snap back.
					if ( firstDay < this.CalendarInfo.MinDate || firstDay >this.CalendarInfo.MaxDate )
						this.scrollTip.ForeColor = System.Drawing.SystemColors.GrayText;
					else
						this.scrollTip.ForeColor = System.Drawing.SystemColors.InfoText;

					// Show is called only on the first ThumbTrack of a drag; later events only
					// update the text.
					if ( !this.isDraggingScrollThumb )
						scrollTip.Show( point );

					this.isDraggingScrollThumb = true;
					break;
				}
				case ScrollEventType.EndScroll:
				{
					// Ends a drag that began with ThumbTrack by hiding the tooltip.
					if ( this.isDraggingScrollThumb )
					{
						this.scrollTip.Hide();
						this.isDraggingScrollThumb = false;
					}
				
                    break;
				}
				default :
				{
					break;
				}
			}

			switch ( args.Type )
			{
				case ScrollEventType.First :
				case ScrollEventType.Last :
				{
					DateTime firstDay = this.GetFirstVisibleDayAsDateTime();
					DateTime toDay = DateTime.Today;
					TimeSpan span = new TimeSpan();

					if ( args.Type == ScrollEventType.First )
					{
						// The target is clamped to MinDate and then moved to the start of its
						// week.
						toDay = this.GetEarliestThumbDate();

						if ( toDay < this.CalendarInfo.MinDate )
							toDay = this.CalendarInfo.MinDate;

						toDay = this.GetFirstVisibleDateInWeekFromDate( toDay );

						span = firstDay.Subtract( toDay );
					}

					if ( args.Type == ScrollEventType.Last )
					{
						// The target is clamped to MaxDate and then moved to the start of its
						// week.
						toDay = this.GetLatestThumbDate();

						if ( toDay > this.CalendarInfo.MaxDate )
							toDay = this.CalendarInfo.MaxDate;

						toDay = this.GetFirstVisibleDateInWeekFromDate( toDay );

						span = toDay.Subtract( firstDay );
					}

					// Works out to be the number of scrollbar clicks
					//
					value = span.Days / 7 - 1;

					this.ScrollControl( value, backward, args.Type, false );
					break;
				}
				case ScrollEventType.SmallDecrement :
				case ScrollEventType.SmallIncrement :
				case ScrollEventType.LargeDecrement :
				case ScrollEventType.LargeIncrement :
				{					
					// Arrow and page steps use ScrollChangeSmall or ScrollChangeLarge as set in
					// the switch above.
					this.ScrollControl( value, backward, args.Type, false );
					break;
				}
				default :
				{
					break;
				}
			}

			// AfterScroll is raised for every type except EndScroll unless the scroll was
			// cancelled; on cancel the flag is cleared and the bar keeps its current value.
			if ( !this.scrollActionCanceled &&
				 args.Type != ScrollEventType.EndScroll )
			{
				AfterScrollEventArgs e = new AfterScrollEventArgs( this, args.Type );

				this.OnAfterScroll( e );
			}
			else
			{
				this.scrollActionCanceled = false;
				args.NewValue = this.VerticalScrollBar.Value;
			}
		}
		#endregion OnInternalScroll

		#region GetEffectiveFirstVisibleDayOfWeek
		/// <summary>
		/// Returns the first visible day of the week, using the next visible day after Sunday when Sunday is first.
		/// </summary>
		internal DayOfWeek GetEffectiveFirstVisibleDayOfWeek()
		{
			DayOfWeek firstVisibleDayOfWeek = this.GetFirstVisibleDay();

			if ( firstVisibleDayOfWeek == null )
				return null;

			// Sunday as the first visible day is replaced by the next visible day after it, so the
			// week starts on the weekday after Sunday. Saturday is not replaced here, unlike
			// GetFirstVisibleDateInWeekFromDate.
			if ( firstVisibleDayOfWeek.DayOfTheWeek == DayOfWeekEnum.Sunday )
				firstVisibleDayOfWeek = base.GetNextVisibleDay( DayOfWeekEnum.Sunday );

			return firstVisibleDayOfWeek;
		}
		#endregion GetEffectiveFirstVisibleDayOfWeek

		#region GetFirstVisibleDayAsDateTime
		
		/// <summary>
		/// Internal method for returning the first visible day as a DateTime object.
		/// </summary>
		internal override DateTime GetFirstVisibleDayAsDateTime()
		{
			// The visible week's first date is moved forward to the first visible weekday when
			// they differ. With no visible day, the active day is used instead.
			DateTime firstVisibleDayAsDateTime = this.VisibleWeek.FirstDate;

			DayOfWeek firstDayOfWeek = this.GetEffectiveFirstVisibleDayOfWeek();

			if ( firstDayOfWeek == null )
				return this.CalendarInfo.ActiveDay.Date;

			if ( (int)firstVisibleDayAsDateTime.DayOfWeek != (int)firstDayOfWeek.DayOfTheWeek )
				firstVisibleDayAsDateTime = this.GetNextVisibleDay( firstVisibleDayAsDateTime );

			return firstVisibleDayAsDateTime;
		}
		#endregion GetFirstVisibleDayAsDateTime

		#region FindDayUIElement
		/// <summary>
		/// Helper method - returns the <see cref="UltraCalendar.Elements.DayAreaUIElement"/> that corresponds to the
		/// specified <see cref="DateTime"/>.
		/// </summary>
		/// <param name="date">the date to search for</param>
		/// <returns>The <see cref="UltraCalendar.Elements.DayAreaUIElement"/> for the specified date.  May be null
		/// if it was not found.</returns>
		internal WeekView.DayUIElement FindDayUIElement(DateTime date)
		{
            WeekView.WeekAreaUIElement weekAreaUIElement = this.GetCalendarContainerElement().GetDescendant(typeof(WeekView.WeekAreaUIElement)) as WeekView.WeekAreaUIElement;
			
			if (weekAreaUIElement == null)
				return null;

			// The children are built here before searching, so the lookup does not miss days that
			// have not been laid out yet.
			weekAreaUIElement.VerifyChildElements();

			foreach (UIElement child in weekAreaUIElement.ChildElements)
			{
                if (child is WeekView.DayUIElement)
				{
                    WeekView.DayUIElement dayUIElement = (WeekView.DayUIElement)child;

					// Compared by year, month and day so that a time of day on the date does not
					// prevent a match.
					if (date.Year == dayUIElement.Date.Year &&
						date.Month == dayUIElement.Date.Month &&
						date.Day == dayUIElement.Date.Day)
					{
						// Found it
						return dayUIElement;
					}
				}
			}

			// Didn't find it
			return null;
		}
		#endregion FindDayUIElement
        
		#region GetDayUIElementFromPoint
		/// <summary>
		/// Helper method to return the <see cref="UltraCalendar.Elements.DayAreaUIElement">Day UIElement</see> contained in the 
		/// <see cref="UltraCalendarContainerUIElement">UltraCalendarContainerUIElement</see> at the point specified.
		/// </summary>
		/// <param name="x">The x-coordinate of the point for which to obtain the corresponding DayAreaUIElement.</param>
		/// <param name="y">The y-coordinate of the point for which to obtain the corresponding DayAreaUIElement.</param>
		internal WeekView.DayUIElement GetDayUIElementFromPoint (int x, int y) 
		{
			Point point = new Point( x, y );
            WeekView.WeekAreaUIElement weekAreaUIElement = this.GetCalendarContainerElement(x, y).GetDescendant(typeof(WeekView.WeekAreaUIElement)) as WeekView.WeekAreaUIElement;

			if (weekAreaUIElement == null)
				return null;

			foreach (UIElement child in weekAreaUIElement.ChildElements)
			{
                if (child is WeekView.DayUIElement)
				{
                    WeekView.DayUIElement dayUIElement = (WeekView.DayUIElement)child;
					
					// Only the week area's direct day children are hit-tested; a point on a header
					// or outside the days returns null.
					if (dayUIElement.Rect.Contains(point))
						return dayUIElement;
				}
			}

			return null;
		}
		#endregion GetDayUIElementFromPoint

		#region GetSelectableItem
		/// <summary>
		/// Retrieves a selectable item based on the action being performed.
		/// </summary>
		/// <paramref name="action">The action being performed.</paramref>
		/// <paramref name="controlKeyDown">Indicates whether the ControlKey was pressed.</paramref>
		/// <paramref name="ShiftKeyDown">Indicates whether the ShiftKey was pressed.</paramref>
		/// <returns>A selectable item.</returns>
		internal ISelectableItem GetSelectableItem( WeekView.UltraWeekViewAction action, bool controlKeyDown, bool ShiftKeyDown )
		{
			Day day = null;
			DateTime activeDay = this.CalendarInfo.ActiveDay.Date;

            WeekView.WeekAreaUIElement weekAreaElement = this.GetCalendarContainerElement().GetDescendant(typeof(WeekView.WeekAreaUIElement)) as WeekView.WeekAreaUIElement;

			switch( action )
			{
				case WeekView.UltraWeekViewAction.NextDay:
				{
					activeDay = this.GetNextVisibleDay( activeDay );
					day = this.CalendarInfo.GetDay( activeDay, true );

					if ( day != null )
						return day;

					break;
				}
				case WeekView.UltraWeekViewAction.PreviousDay:
				{
					activeDay = this.GetPreviousVisibleDay( activeDay );
					day = this.CalendarInfo.GetDay( activeDay, true );

					if ( day != null )
						return day;

					break;
				}
				case WeekView.UltraWeekViewAction.DayToTheLeft:
				{
					bool resetCompressedDow = false;

                    WeekView.DayUIElement dayElement = this.FindDayUIElement( activeDay );

					if ( dayElement != null )
					{
						// In column 0, moving left goes to the previous week: seven days back,
						// then forward by one step per row to reach the last column.
						if ( dayElement.Column == 0 )
						{
							// Move to the previous weekrange of days
							//
							TimeSpan span = new TimeSpan( 7, 0, 0, 0 );
							activeDay = activeDay.Subtract( span );

							// The compressed weekday shares a cell with another day; when the walk
							// passes it, one extra step is taken so that the compressed pair
							// counts as one column.
							if ( (short)activeDay.DayOfWeek == weekAreaElement.GetCompressedDayOfWeek() )
								resetCompressedDow = true;

							for ( int i = 0; i < weekAreaElement.GetNumberOfRows(); i++ )
							{
								activeDay = this.GetNextVisibleDay( activeDay );

								if ( (short)activeDay.DayOfWeek == weekAreaElement.GetCompressedDayOfWeek() )
									resetCompressedDow = true;
							}

							if ( resetCompressedDow )
								activeDay = this.GetNextVisibleDay( activeDay );
						}
						else
						{
							// Within the week, moving left steps back once per row, because days
							// are placed down the rows of a column first.
							if ( (short)activeDay.DayOfWeek == weekAreaElement.GetCompressedDayOfWeek() )
								resetCompressedDow = true;

							for ( int i = 0; i < weekAreaElement.GetNumberOfRows(); i++ )
							{
								activeDay = this.GetPreviousVisibleDay( activeDay );

								if ( (short)activeDay.DayOfWeek == weekAreaElement.GetCompressedDayOfWeek() )
									resetCompressedDow = true;
							}

							if ( resetCompressedDow )
								activeDay = this.GetPreviousVisibleDay( activeDay );
						}

						day = this.CalendarInfo.GetDay( activeDay, true );
					
						if ( day != null )
							return day;
					}

					break;
				}
				case WeekView.UltraWeekViewAction.DayToTheRight:
				{
					bool resetCompressedDow = false;

					WeekView.DayUIElement dayAreaElement = this.FindDayUIElement( activeDay );

					if ( dayAreaElement != null )
					{
						// In the last column, moving right goes to the next week: seven days
						// forward, then back one step per row to reach the first column.
						if ( dayAreaElement.Column == weekAreaElement.GetNumberOfColumns() - 1 )
						{
							// Move to the next weekrange of days
							//
							activeDay = activeDay.AddDays( 7 );

							if ( (short)activeDay.DayOfWeek == weekAreaElement.GetCompressedDayOfWeek() )
								resetCompressedDow = true;

							for ( int i = 0; i < weekAreaElement.GetNumberOfRows(); i++ )
							{
								activeDay = this.GetPreviousVisibleDay( activeDay );

								if ( (short)activeDay.DayOfWeek == weekAreaElement.GetCompressedDayOfWeek() )
									resetCompressedDow = true;
							}

							if ( resetCompressedDow )
								activeDay = this.GetPreviousVisibleDay( activeDay );
						}
						else
						{
							if ( (short)activeDay.DayOfWeek == weekAreaElement.GetCompressedDayOfWeek() )
								resetCompressedDow = true;

							for ( int i = 0; i < weekAreaElement.GetNumberOfRows(); i++ )
							{
								activeDay = this.GetNextVisibleDay( activeDay );

								if ( (short)activeDay.DayOfWeek == weekAreaElement.GetCompressedDayOfWeek() )
									resetCompressedDow = true;
							}

							if ( resetCompressedDow )
								activeDay = this.GetNextVisibleDay( activeDay );
						}

						day = this.CalendarInfo.GetDay( activeDay, true );
					
						if ( day != null )
							return day;
					}
					

					break;
				}
				case WeekView.UltraWeekViewAction.FirstDayInWeek:
				{
					DateTime firstDayAsDateTime = this.GetFirstVisibleDayAsDateTime();
					System.DayOfWeek dayOfWeek = firstDayAsDateTime.DayOfWeek;

					TimeSpan span = new TimeSpan( 1, 0, 0, 0 );

					// Walks back up to seven days to the weekday of the first visible day. The
					// first step happens before the test, so when the active day is already that
					// weekday the result is a week earlier.
					for ( int i = 0; i < 7; i++ ) 
					{
						activeDay = activeDay.Subtract( span );
						
						if ( activeDay.DayOfWeek == dayOfWeek )
							break;
					}

					day = this.CalendarInfo.GetDay( activeDay, true );

					if ( day != null )
						return day;

					break;
				}
				case WeekView.UltraWeekViewAction.LastDayInWeek:
				{
					DateTime lastDayAsDateTime = this.GetLastVisibleDayAsDateTime();
					System.DayOfWeek dayOfWeek = lastDayAsDateTime.DayOfWeek;

					// Walks forward up to seven days to the weekday of the last visible day; when
					// the active day is already that weekday, the result is a week later.
					for ( int i = 0; i < 7; i++ ) 
					{
						activeDay = activeDay.AddDays( 1 );
						
						if ( activeDay.DayOfWeek == dayOfWeek )
							break;
					}

					day = this.CalendarInfo.GetDay( activeDay, true );

					if ( day != null )
						return day;

					break;
				}
				case WeekView.UltraWeekViewAction.ToggleDaySelection:
				{
					// Toggle keeps the active day; the caller applies the toggle through the
					// selection strategy.
					return this.CalendarInfo.ActiveDay;
				}
				default :
				{
					break;
				}
			}

			return null;
		}
		#endregion GetSelectableItem
        
		#region GetNextVisibleActivity
		internal ISelectableItem GetNextVisibleActivity( bool shift )
		{
			// These results are discarded; the searches below compute their own first and last
			// days.
			this.RemoveTime( this.GetFirstVisibleDayAsDateTime());
			this.RemoveTime( this.GetLastVisibleDayAsDateTime() );

			// With a Day as pivot, the search starts at the top of that day.
			if ( this.pivotItem is Day )
			{
				Day day = this.pivotItem as Day;

				this.FindDayUIElement( day.Date );

					return this.GetNextVisibleActivity( day.Date, shift );
			}				

			UIElement owner = null; 

			if ( this.pivotItem is Appointment )
			{
				Appointment appt = pivotItem as Appointment;

				owner = this.GetCalendarContainerElement().GetDescendant( typeof( MonthViewSingle.MultiDayAppointmentUIElement ), appt );

				if ( owner == null )
					owner = this.GetCalendarContainerElement().GetDescendant( typeof( MonthViewSingle.SingleDayAppointmentUIElement ), appt );

				if ( owner != null )
				{
					if ( shift )
					{
						// Starting one pixel above or below the pivot's element makes the search
						// skip that element and find its neighbour.
						Point startPoint = new Point( owner.Rect.Left, owner.Rect.Top - 1 );
						return this.GetPreviousVisibleActivity( appt.StartDateTime, startPoint );
					}
					else
					{
						Point startPoint = new Point( owner.Rect.Left, owner.Rect.Bottom + 1 );
						return this.GetNextVisibleActivity( appt.StartDateTime, startPoint );
					}
					
				}
			}
			else if ( this.pivotItem is Holiday )
			{
				Holiday holiday = pivotItem as Holiday;

				owner = this.GetCalendarContainerElement().GetDescendant( typeof( MonthViewSingle.MultiDayHolidayUIElement ), holiday );

				if ( owner == null )
					owner = this.GetCalendarContainerElement().GetDescendant( typeof( MonthViewSingle.SingleDayHolidayUIElement ), holiday );

				if ( owner != null )
				{
					if ( shift )
					{
						Point startPoint = new Point( owner.Rect.Left, owner.Rect.Top - 1 );
						return this.GetPreviousVisibleActivity( holiday.StartDate, startPoint );
					}
					else
					{
						Point startPoint = new Point( owner.Rect.Left, owner.Rect.Bottom + 1 );
						return this.GetNextVisibleActivity( holiday.StartDate, startPoint );
					}

				}
			}
			else if ( this.pivotItem is Note )
			{
				Note note = pivotItem as Note;

				owner = this.GetCalendarContainerElement().GetDescendant( typeof( MonthViewSingle.NoteUIElement ), note );

				if ( owner != null )
				{
					if ( shift )
					{
						Point startPoint = new Point( owner.Rect.Left, owner.Rect.Top - 1 );
						return this.GetPreviousVisibleActivity( note.Date, startPoint );
					}
					else
					{
						Point startPoint = new Point( owner.Rect.Left, owner.Rect.Bottom + 1 );
						return this.GetNextVisibleActivity( note.Date, startPoint );
					}

				}
			}
			
			return null;
		}
		#endregion GetNextVisibleActivity

		#region GetNextVisibleActivity(DateTime, bool)
		/// <summary>
		/// Obtains the next visible activity on the specified day.
		/// </summary>
		/// <paramref name="startDate">The day within which to search for the next activity.</paramref>
		/// <paramref name="shift">True to obtain the previous activity.</paramref>
		/// <returns></returns>
		internal ISelectableItem GetNextVisibleActivity( DateTime startDate, bool shift )
		{
			//First obtain the DayUIElement corresponding to the startDate;
            WeekView.DayUIElement dayElement = FindDayUIElement( startDate );

			if ( dayElement == null )
				return null;

			if ( shift )
			{
				Point startPoint = new Point( dayElement.Rect.Left, dayElement.Rect.Top );
				return this.GetPreviousVisibleActivity( startDate, startPoint );
			}
			else
			{
				Point startPoint = new Point( dayElement.Rect.Left, dayElement.Rect.Top );
				return this.GetNextVisibleActivity( startDate, startPoint );
			}
		}
		#endregion GetNextVisibleActivity(DateTime, bool)

		#region GetNextVisibleActivity(DateTime, Point)
		/// <summary>
		/// Obtains the next visible activity on the specified day.
		/// </summary>
		/// <paramref name="startDate">The day within which to search for the next activity.</paramref>
		/// <paramref name="startPoint">The coordinates from which to start the search.</paramref>
		/// <returns></returns>
		internal ISelectableItem GetNextVisibleActivity( System.DateTime startDate, Point startPoint )
		{
			//We will proceed by obtaining the appointmentElement under the specified point and
			//continue moving south until we find another element.

			//	Approach for GetNextVisibleActivity( DateTime, Point ):

			//	Check for an activity element under the supplied point
			//	IF one exists AND IT IS NOT pivotItem RETURN it
			//	ELSE
			//	move incremental (similar approach as in ScrollAppointmentContent)


			DateTime helperDate = this.RemoveTime( startDate );

			DateTime lastVisibleDay = this.RemoveTime( this.GetLastVisibleDayAsDateTime() );

			// Days are scanned from the start date to the last visible day; days that have no
			// visible activity are skipped without any hit-testing.
			while ( helperDate <= lastVisibleDay )
			{
				if ( this.CalendarInfo.DoesDateRangeHaveVisibleActivity( helperDate ) )
				{
                    WeekView.DayUIElement dayElement = this.FindDayUIElement( helperDate );

					if ( dayElement != null )
					{
						// Hit-testing runs down the horizontal center of the day, one pixel at a
						// time, so the first activity below the start point is found in layout
						// order.
						int left = dayElement.Rect.Left + dayElement.Rect.Width / 2;

						int top = dayElement.Rect.Top;

						// Only on the start day does the scan begin at the start point; later days
						// are scanned from their top.
						if ( this.RemoveTime( startDate ) == this.RemoveTime( helperDate ) )
							top = startPoint.Y;
					
						for ( int i = top; i < dayElement.Rect.Bottom; i ++ )
						{
							Appointment appt = this.GetAppointmentFromPoint( left, i );
						
							// An activity matches only on its start day, so a multi-day item that
							// continues into later cells is not found again; the pivot itself is
							// always skipped.
							if ( appt != null &&
								appt != this.pivotItem &&
								this.RemoveTime( appt.StartDateTime ) == this.RemoveTime( dayElement.Date ) )
								return appt;

							Holiday holiday = this.GetHolidayFromPoint( left, i );
						
							if ( holiday != null &&
								holiday != this.pivotItem &&
								this.RemoveTime( holiday.StartDate ) == this.RemoveTime( dayElement.Date ) )
								return holiday;

							Note note = this.GetNoteFromPoint( left, i );
						
							if ( note != null &&
								note != this.pivotItem &&
								this.RemoveTime( note.Date ) == this.RemoveTime( dayElement.Date ) )
								return note;
						}
					}
				}

				//The next day
				helperDate = this.GetNextVisibleDay( helperDate );

				if ( helperDate > lastVisibleDay )
					return null;
			}

			return null;
		}
		#endregion GetNextVisibleActivity( DateTime, Point )

		#region GetPreviousVisibleActivity
		/// <summary>
		/// Obtains the previous visible activity given the date of the pivot item and a point from where the search is to
		/// commence.
		/// </summary>
		/// <paramref name="startDate">The day within which to search for the next activity.</paramref>
		/// <paramref name="startPoint">The coordinates from which to start the search.</paramref>
		/// <returns></returns>
		internal ISelectableItem GetPreviousVisibleActivity( System.DateTime startDate, Point startPoint )
		{
			//We will proceed by obtaining the appointmentElement under the specified point and
			//continue moving north until we find another element.

			DateTime helperDate = this.RemoveTime( startDate );

			DateTime firstVisibleDay = this.RemoveTime( this.GetFirstVisibleDayAsDateTime() );

			// Mirror of the forward search: scans back to the first visible day, upward from the
			// bottom of each day or from the start point on the start day.
			while ( helperDate >= firstVisibleDay )
			{
				if ( this.CalendarInfo.DoesDateRangeHaveVisibleActivity( helperDate ) )
				{
                    WeekView.DayUIElement dayElement = this.FindDayUIElement( helperDate );

					if ( dayElement != null )
					{
						int left = dayElement.Rect.Left + dayElement.Rect.Width / 2;

						int bottom = dayElement.Rect.Bottom;

						if ( this.RemoveTime( startDate ) == this.RemoveTime( helperDate ) )
							bottom = startPoint.Y;

						// The loop stops before Rect.Top, so the top pixel row of a day is never
						// tested.
						for ( int i = bottom ; i > dayElement.Rect.Top; i -- )
						{
							Appointment appt = this.GetAppointmentFromPoint( left, i );

							if ( appt != null &&
								appt != this.pivotItem &&
								this.RemoveTime( appt.StartDateTime ) == this.RemoveTime( dayElement.Date ) )
								return appt;

							Holiday holiday = this.GetHolidayFromPoint( left, i );

							if ( holiday != null &&
								holiday != this.pivotItem &&
								this.RemoveTime( holiday.StartDate ) == this.RemoveTime( dayElement.Date ) )
								return holiday;

							Note note = this.GetNoteFromPoint( left, i );
						
							if ( note != null &&
								note != this.pivotItem &&
								this.RemoveTime( note.Date ) == this.RemoveTime( dayElement.Date ) )
								return note;
						}
					}
				}

				//The prev day
				helperDate = this.GetPreviousVisibleDay( helperDate );

				if ( helperDate < firstVisibleDay )
					return null;
			}

			return null;
		}
		#endregion GetPreviousVisibleActivity

		#region Non-Shared Methods

		#region Methods
        #region ResolveWeekAppearance

        /// <summary>
        /// Obtains the resolved appearance settings for the specified week.
        /// </summary>
        /// <param name="week">The week to resolve</param>
        /// <paramref name="appData">Appearance Data structure to resolve property values into.</paramref>
        ///<paramref name="requestedProps">Flag enumeration indicating the properties that are required.</paramref>
        protected internal virtual void ResolveWeekAppearance( Week week,
                                                  ref AppearanceData appData,
                                                  ref AppearancePropFlags requestedProps )
        {
            // Week appearance is keyed by week number and year number, not by dates.
            this.CalendarLook.ResolveWeekAppearance(this.ScheduleControlRole, week.WeekNumber, week.Year.YearNumber, ref appData, ref requestedProps);
        }
        #endregion // ResolveWeekAppearance
        #region SetThumbPositionFromDate
	
			/// <summary>
			/// Internal method for setting the scrollbar thumb.
			/// </summary>
			private void SetThumbPositionFromDate( DateTime firstVisibleDate )
			{
				// Determine the difference between the firstVisibleDate 
				// and FirstScrollDate
				//
				TimeSpan subtraction = firstVisibleDate.Subtract( this.FirstScrollDate );

				// Set the thumb position based on the difference between
				// the first visible date and FirstScrollDate
				//
				int midpoint = (int)( ( this.VerticalScrollBar.Maximum - this.VerticalScrollBar.Minimum ) / 2.0 );
				// Integer division truncates toward zero. Example: 17 days gives 2 weeks and a
				// value of 28; -10 days gives -1 and a value of 25. A difference of zero leaves
				// the thumb where it is, and results are clamped to the bar's range.
				int value = subtraction.Days / 7;

				if ( subtraction.Days > 0 )
				{
					this.VerticalScrollBar.Value = Math.Min( midpoint + value, this.VerticalScrollBar.Maximum );
				}
				else if ( subtraction.Days < 0 )
				{
					this.VerticalScrollBar.Value = Math.Max( midpoint + value, this.VerticalScrollBar.Minimum );
				}
			}
		#endregion SetThumbPositionFromDate
		#region IsWeekInAllowableRange
			//internal helper method
			private bool IsWeekInAllowableRange( Week week )
			{
				// A week is allowed when any part of it overlaps MinDate to MaxDate, so a partly
				// out-of-range edge week can still be shown.
				if ( week.LastDate < this.CalendarInfo.MinDate )
					return false;

				if ( week.FirstDate > this.CalendarInfo.MaxDate )
					return false;

				return true;
			}
		#endregion IsWeekInAllowableRange
        #region GetAppointmentElementFromPoint
	
			/// <summary>
			/// Returns the appointmentUIElement at the given point
			/// </summary>
			/// <paramref name="x">The x coordinate of the point.</paramref>
			/// <paramref name="y">The y coordinate of the point.</paramref>
			private UIElement GetAppointmentUIElementFromPoint( int x, int y )
			{
				Point point = new Point( x, y );

				UIElement element = this.ControlUIElement.ElementFromPoint( point );

				if (element == null)
					return null;

				// The hit element may be a child, such as text or an image, of the activity
				// element, so the parent chain is searched.
				if ( element is MonthViewSingle.SingleDayAppointmentUIElement ||
					element is MonthViewSingle.MultiDayAppointmentUIElement )
					return element;

				UIElement parentElement = element.Parent;

				while ( parentElement != null )
				{
					if ( parentElement is MonthViewSingle.SingleDayAppointmentUIElement ||
						parentElement is MonthViewSingle.MultiDayAppointmentUIElement )
					{
						return parentElement; 
					}

					parentElement = parentElement.Parent;
				}

				return null;
			}
		#endregion GetAppointmentElementFromPoint
        #region GetHolidayElementFromPoint

		/// <summary>
		/// Returns the holidayUIElement at the given point
		/// </summary>
		/// <paramref name="x">The x coordinate of the point.</paramref>
		/// <paramref name="y">The y coordinate of the point.</paramref>
		private UIElement GetHolidayUIElementFromPoint( int x, int y )
		{
			Point point = new Point( x, y );
			
			UIElement element = this.ControlUIElement.ElementFromPoint( point );

			if (element == null)
				return null;

			if ( element is MonthViewSingle.SingleDayHolidayUIElement ||
				element is MonthViewSingle.MultiDayHolidayUIElement )
				return element;

			UIElement parentElement = element.Parent;

			while ( parentElement != null )
			{
				if ( parentElement is MonthViewSingle.SingleDayHolidayUIElement ||
					parentElement is MonthViewSingle.MultiDayHolidayUIElement )
				{
					return parentElement; 
				}

				parentElement = parentElement.Parent;
			}

			return null;
		}
		#endregion GetHolidayElementFromPoint
        #region GetNoteElementFromPoint

		/// <summary>
		/// Returns the NoteUIElement at the given point
		/// </summary>
		/// <paramref name="x">The x coordinate of the point.</paramref>
		/// <paramref name="y">The y coordinate of the point.</paramref>
		private UIElement GetNoteUIElementFromPoint( int x, int y )
		{
			Point point = new Point( x, y );
			
			UIElement element = this.ControlUIElement.ElementFromPoint( point );

			if (element == null)
				return null;

			if ( element is MonthViewSingle.NoteUIElement )
				return element;

			UIElement parentElement = element.Parent;

			while ( parentElement != null )
			{
				if ( parentElement is MonthViewSingle.NoteUIElement )
				{
					return parentElement; 
				}

				parentElement = parentElement.Parent;
			}

			return null;
		}
		#endregion GetNoteElementFromPoint
        #region GetLastVisibleDayAsDateTime
		
		/// <summary>
		/// Internal method for returning the last visible day as a DateTime object.
		/// </summary>
		internal override DateTime GetLastVisibleDayAsDateTime()
		{
            WeekView.WeekAreaUIElement weekAreaElement = this.GetCalendarContainerElement().GetDescendant(typeof(WeekView.WeekAreaUIElement)) as WeekView.WeekAreaUIElement;
		
			if ( weekAreaElement == null )
				return DateTime.Today;

			WeekView.DayUIElement dayElement = null;

			// Searches from the end, so the last DayUIElement child gives the last visible date.
			// With no week area the result is today; with no day children it is the first visible
			// day.
			for ( int i = weekAreaElement.ChildElements.Count - 1; i >= 0; i-- )
			{
				if ( weekAreaElement.ChildElements[i] is WeekView.DayUIElement )
				{
					dayElement = weekAreaElement.ChildElements[i] as WeekView.DayUIElement;
					
					return dayElement.Date;
				}
			}

			return this.GetFirstVisibleDayAsDateTime();
		}
        #endregion GetLastVisibleDayAsDateTime
		#endregion Methods

		#region Properties
        #region _VisibleWeek
		/// <summary>
		/// Gets or sets the week to be displayed by the schedule element.  May not be greater than
		/// <see cref="UltraWinCalendar.MaxDate"/> or less than <see cref="UltraWinCalendar.MinDate"/>.
		/// </summary>
        [ Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Week VisibleWeek 
		{
			get 
			{				
				// The week is chosen lazily from the active day the first time it is read.
				if ( this.week == null )
				{
					// When weeks start on Sunday and the active day is a Sunday, the view starts
					// one week earlier, presumably because a Sunday first day is moved forward to
					// the next visible day and the active Sunday would otherwise be out of view.
					if ( this.CalendarInfo.ActiveDay != null &&
						 this.CalendarInfo.ActiveDay.DayOfWeek.DayOfTheWeek == DayOfWeekEnum.Sunday &&
						 this.CalendarInfo.FirstDayOfWeekResolved == DayOfWeekEnum.Sunday )
					{
						// If the first day of week is sunday and the active day is sunday, 
						// start the visible week one week earlier
						DateTime temp = this.CalendarInfo.ActiveDay.Date;
						temp = temp.AddDays( -7 );
						this.week = this.CalendarInfo.GetWeek( temp );
					}
					else
					{
						this.week = this.CalendarInfo.GetWeek( this.CalendarInfo.ActiveDay.Date );
					}
				}

				return this.week;
			}
			set 
			{
				// Setting the same week does nothing; an out-of-range week throws before any state
				// changes.
				if ( this.week != value )
				{
					if ( !this.IsWeekInAllowableRange( value ) )
						throw new ArgumentOutOfRangeException( Shared.SR.GetString("LE_ArgumentOutOfRangeException_107"));
				
					this.week = value;
					this.DirtyControlChildElements( true );
				}
			}
		}
		#endregion _VisibleWeek
        #region _BorderStyleDayHeader
        /// <summary>
		/// Gets or sets value that determines how <see cref="MonthViewSingle.DayHeaderUIElement"/>s should be drawn.
		/// </summary>
		[ LocalizedDescription("LD_UltraWeekView_P_BorderStyleDayHeader"),
		LocalizedCategory("LC_Appearance")
		]
		public UIElementBorderStyle BorderStyleDayHeader
		{
			get
			{
				return this.borderStyleDayHeader;
			}
			set
			{                
				if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
					throw new ArgumentOutOfRangeException(Shared.SR.GetString("LE_ArgumentOutOfRangeException_108"));

				this.borderStyleDayHeader = value;

                // The resolved value is cached; resetting the cache to Default makes
                // GetBorderStyleDayHeaderResolved resolve again with the new value.
                WeekViewBorderStyleCache cache = this.BorderStyleCache as WeekViewBorderStyleCache;

                cache.borderStyleDayHeader = UIElementBorderStyle.Default;
                cache.isBorderStyleDayHeaderSet = DefaultableBoolean.Default;

				this.DirtyControlChildElements( true );
			}
		}
		#endregion _BorderStyleDayHeader
        #region _ScrollChangeLarge
        /// <summary>
		/// Gets or sets the amount to scroll by when the scroll bar's large scroll buttons are clicked
		/// </summary>
		[ LocalizedDescription("LD_UltraWeekView_P_ScrollChangeLarge"), 
        LocalizedCategory("LC_Behavior")
		]
		public override int ScrollChangeLarge
		{
			get
			{
				return this.scrollChangeLarge;
			}
			set
			{
                // Values under 1 are refused; the value is also passed directly to the scroll
                // bar's LargeChange.
                if ( value < 1 )
					throw new System.ArgumentOutOfRangeException( Shared.SR.GetString("LE_ArgumentOutOfRangeException_109"));

				this.scrollChangeLarge = value;

				this.VerticalScrollBar.LargeChange = this.scrollChangeLarge;
			}
		}
		#endregion _ScrollChangeLarge	
        #region _KeyActionMappings
		
		/// <summary>
		/// Gets the KeyActionMappings collection.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public Infragistics.Win.UltraWinSchedule.WeekView.KeyActionMappings KeyActionMappings
		{
			get
			{
				// Created on first use, so the mappings exist even if they are never set.
				if ( this.keyActionMappings == null )
					this.keyActionMappings = new Infragistics.Win.UltraWinSchedule.WeekView.KeyActionMappings();
				
				return this.keyActionMappings;
			}
		}
		#endregion KeyActionMappings	
        #region _FirstVisibleDay

		/// <summary>
		/// Gets the first visible day as a <see cref="Day"/> object.
		/// </summary>
		[Browsable(false)]
		public override Day FirstVisibleDay
		{
			get
			{
				DateTime firstVisibleDayAsDateTime = this.GetFirstVisibleDayAsDateTime();
				return this.CalendarInfo.GetDay( firstVisibleDayAsDateTime, true );
			}
		}
		#endregion _FirstVisibleDay
        #region _UIElement
		/// <summary>
		/// Returns the UltraMonthViewUIElement that represents the entire UltraMonthView control. Elements created by UltraMonthView are parented to this element.
		/// </summary>
		[Browsable( false ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		LocalizedDescription("LD_UltraWeekView_P_UIElement"), 
		LocalizedCategory("LC_Data")]
		public UltraWeekViewUIElement UIElement
		{
			get
			{
                return this.ControlUIElement as UltraWeekViewUIElement;
			}
		}

		#endregion _UIElement
        #region _DisplayRectangle
		/// <summary>
		/// Returns the Rectangle in which the calendar area is drawn. This area includes the day header area, week header area if, and the area in which days are displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraWeekView_P_DisplayRectangle"),
		LocalizedCategory("LC_Data")
		]
		public override System.Drawing.Rectangle DisplayRectangle
		{
			get
			{
				// With grouping, the area is the owner area inside its borders, minus the
				// horizontal scroll bar height when that bar is shown.
				if ( this.IsAppointmentGroupingInEffect )
				{
					MonthViewSingle.OwnerAreaUIElement ownerAreaElement = 
						this.ControlUIElement.GetDescendant( typeof( MonthViewSingle.OwnerAreaUIElement ) ) as MonthViewSingle.OwnerAreaUIElement;

					if ( ownerAreaElement != null )
					{
						Rectangle rect = ownerAreaElement.RectInsideBorders;

						if ( this.ShouldDisplayHorizontalScrollBar )
						{
							ScrollBarLook scrollBarLook = this.HasCalendarLook ? this.CalendarLook.GetScrollBarLookIfAllocated() : null;
							rect.Height -= Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetHorizontalScrollBarHeightResolved( scrollBarLook, this.ComponentRole );
						}

						return rect;
					}
				}

                WeekView.WeekAreaUIElement weekAreaElement = this.ControlUIElement.GetDescendant(typeof(WeekView.WeekAreaUIElement)) as WeekView.WeekAreaUIElement;
			
				// An empty rectangle is returned when no week area has been built yet.
				if ( weekAreaElement == null )
					return new Rectangle( 0, 0, 0, 0 );			

				return weekAreaElement.Rect;
			}
			
		}
		#endregion _DisplayRectangle
        #region ShouldSerializeBorderStyleDayHeader
        /// <summary>
		/// Returns true if <see cref="BorderStyleDayHeader"/> is different this intrisic default value.
		/// </summary>
		protected bool ShouldSerializeBorderStyleDayHeader()
		{
			if ( this.borderStyleDayHeader != UIElementBorderStyle.Default )
				return true;
			
			return false;
		}
		#endregion ShouldSerializeBorderStyleDayHeader
        #region ShouldSerializeScrollChangeLarge
		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		protected bool ShouldSerializeScrollChangeLarge()
		{
			return this.scrollChangeLarge != UltraWeekView.defaultScrollChangeLarge;
		}
		#endregion ShouldSerializeScrollChangeLarge
		#region ResetBorderStyleDayHeader
		/// <summary>
		/// Resets the <see cref="BorderStyleDayHeader"/> to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetBorderStyleDayHeader()
		{
			// Unlike the setter, reset does not clear the resolved border style cache.
			this.borderStyleDayHeader = UltraWeekView.defaultBorderStyleDayHeader;
            
			this.mainElement.DirtyChildElements();
		}
		#endregion ResetBorderStyleDayHeader
        internal UIElementBorderStyle GetBorderStyleDayHeaderResolved( out bool isSet )
        {
            WeekViewBorderStyleCache cache = this.BorderStyleCache as WeekViewBorderStyleCache;
            // Resolution runs only while the cache holds Default; later calls return the cached
            // value until the setter clears it.
            if ( cache.borderStyleDayHeader == UIElementBorderStyle.Default )
            {
                cache.isBorderStyleDayHeaderSet = DefaultableBoolean.False;

                    UltraScheduleControlRoleBase role = this.ScheduleControlRole;

                    // Without a control role, only the control's own value is used.
                    Infragistics.Win.AppStyling.ResolutionOrderInfo orderInfo = null != role ? role.GetResolutionOrderInfo( ) : new Infragistics.Win.AppStyling.ResolutionOrderInfo( Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly );
                    Infragistics.Win.AppStyling.UIRole roleFromParent = null != role ? role.GetRole( ScheduleControlBaseApplicationStylingRole.ScheduleDayHeader ) : null;

                    UIElementBorderStyle styleRolesBefore = null != roleFromParent ? roleFromParent.BorderStyle : UIElementBorderStyle.Default;
                    UIElementBorderStyle thisBorderStyle = this.BorderStyleDayHeader;

                    UIElementBorderStyle resolvedStyle = UIElementBorderStyle.Default;

                    // undocumented case that should always be false (only the designtime resolution property would ever per-pass ResolveBefore)
                    if ( orderInfo.UseStyleBefore )
                        resolvedStyle = styleRolesBefore;

                    // Order: style before the control, then the control's own value, then the
                    // style after it. Each step applies only while the result is still Default.
                    if ( UIElementBorderStyle.Default == resolvedStyle && orderInfo.UseControlInfo )
                        resolvedStyle = thisBorderStyle;

                    if ( UIElementBorderStyle.Default == resolvedStyle && orderInfo.UseStyleAfter )
                        resolvedStyle = styleRolesBefore;

                    if ( UIElementBorderStyle.Default == resolvedStyle )
                    {
						UltraCalendarLook calendarLook = this.CalendarLook;
						ViewStyle viewStyle = this.ViewStyleResolved;

                        // An unset value resolves to None for every view style except Standard.
                        if ( viewStyle != ViewStyle.Standard )
                            resolvedStyle = UIElementBorderStyle.None;
                    }
                    else
                    {
                        // isSet is true only when a style or the property supplied the value.
                        cache.isBorderStyleDayHeaderSet = DefaultableBoolean.True;
                    }

                    cache.borderStyleDayHeader = resolvedStyle;

                // Standard with nothing set falls back to RaisedSoft, so the result is never
                // Default.
                if ( UIElementBorderStyle.Default == cache.borderStyleDayHeader )
                    cache.borderStyleDayHeader = UIElementBorderStyle.RaisedSoft;
            }

            isSet = cache.isBorderStyleDayHeaderSet == DefaultableBoolean.True;
            return cache.borderStyleDayHeader;
        }
        #region Events
        #region AfterPerformAction
        /// <summary>
        /// Occurs immediately after an action has been performed
        /// </summary>
        /// <remarks>
        /// This event is raised when an specific action has been performed.
        /// </remarks>
        [LocalizedDescription("LD_UltraWeekView_E_AfterPerformAction")]
        public event AfterWeekViewPerformActionEventHandler AfterPerformAction
        {
            add
            {
                this.Events.AddHandler( EVENT_AFTERPERFORMACTION, value );
            }

            remove
            {
                this.Events.RemoveHandler( EVENT_AFTERPERFORMACTION, value );
            }
        }
        #endregion AfterPerformAction
        #region BeforePerformAction
        /// <summary>
        /// Occurs immediately before an action is performed
        /// </summary>
        /// <remarks>
        /// This event is raised before an specific action is performed
        /// </remarks>
        [LocalizedDescription("LD_UltraWeekView_E_BeforePerformAction")]
        public event BeforeWeekViewPerformActionEventHandler BeforePerformAction
        {
            add
            {
                this.Events.AddHandler( EVENT_BEFOREPERFORMACTION, value );
            }

            remove
            {
                this.Events.RemoveHandler( EVENT_BEFOREPERFORMACTION, value );
            }
        }
        #endregion BeforePerformAction
        #endregion Events
        #region Virtual Event Methods
        #region OnAfterPerformAction

        /// <summary>
        /// Invokes any delegates registered with the AfterPerformAction event
        /// </summary>
        protected virtual void OnAfterPerformAction( AfterWeekViewPerformActionEventArgs e )
        {
            // A null argument throws even when no handler is attached.
            if ( null == e )
                throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_59") );

             AfterWeekViewPerformActionEventHandler eventDelegate =
                 (AfterWeekViewPerformActionEventHandler)this.Events[EVENT_AFTERPERFORMACTION];

            if ( null == eventDelegate )
                return;

            // EventManager can suppress the event; the in-progress count is decremented in finally
            // so that a throwing handler does not leave the event stuck as in progress.
            if ( false == EventManager.CanFireEvent( UltraMonthViewSingleEventIds.AfterPerformAction ) )
                return;

            EventManager.IncrementInProgress( UltraMonthViewSingleEventIds.AfterPerformAction );

            try
            {
                eventDelegate( this, e );
            }
            finally 
            {
                EventManager.DecrementInProgress( UltraMonthViewSingleEventIds.AfterPerformAction );
            }
        }
        #endregion OnAfterPerformAction
        #region OnBeforePerformAction

        /// <summary>
        /// Invokes any delegates registered with the BeforePerformAction event
        /// </summary>
        protected virtual void OnBeforePerformAction( BeforeWeekViewPerformActionEventArgs e )
        {
            if ( null == e )
                throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_59") );

            BeforeWeekViewPerformActionEventHandler eventDelegate = 
                (BeforeWeekViewPerformActionEventHandler)this.Events[EVENT_BEFOREPERFORMACTION];

            if ( null == eventDelegate )
                return;

            if ( false == EventManager.CanFireEvent( UltraMonthViewSingleEventIds.BeforePerformAction ) )
                return;

            EventManager.IncrementInProgress( UltraMonthViewSingleEventIds.BeforePerformAction );

            try
            {
                eventDelegate( this, e );
            }
            finally 
            {
                EventManager.DecrementInProgress( UltraMonthViewSingleEventIds.BeforePerformAction );
            }
        }
        #endregion OnBeforePerformAction
        #endregion Virtual Event Methods
        #region Resolve Appearance methods
        #region ResolveDayAppearance
        
        /// <summary>
		/// Updates the <see cref="AppearanceData"/> structure with the appropriate resolved properies.
		/// </summary>
		/// <param name="date">The Day for which to resolve.</param>
		/// <param name="appData"><see cref="AppearanceData"/> structure that should be updated.</param>
		/// <param name="requestedProps"><see cref="AppearancePropFlags"/> indicating properties of the <see cref="AppearanceData"/> structure that need to be resolved.</param>
        protected internal override void ResolveDayAppearance(DateTime date, 
																		   ref AppearanceData appData, 
																		   ref AppearancePropFlags requestedProps, 
																		   Owner owner)
		{
			UltraCalendarLook calendarLook = this.CalendarLook;
			UltraCalendarInfo calendarInfo = this.CalendarInfo;
			ViewStyle viewStyle = this.ViewStyleResolved;
			UltraScheduleControlRoleBase controlRole = this.ScheduleControlRole;

			AppearanceData vs2003AppearanceData = new AppearanceData();    

			// Only Office2007 fills the default data here; for other styles it stays empty and
			// adds nothing in the merge below.
			bool usingOffice2007 = viewStyle == ViewStyle.Office2007;

			if ( usingOffice2007 )
			{
				Outlook2007ColorSchemeCollection schemes = calendarLook.Outlook2007ColorSchemes;

                Outlook2007ColorScheme rcs = owner != null
                    ? owner.GetResolvedOutlook2007ColorScheme(schemes)
                    : schemes.DefaultScheme;


				// Compared with DateTime.Today including time, so only a date with no time part
				// counts as today.
				bool isCurrentDay = ( date == DateTime.Today );

				bool isSelected = usingOffice2007 &&
					this.IsDateSelected( date );

				vs2003AppearanceData.BackColor = isSelected ? 
					rcs.SelectedDayBackColorMonthViewSingle :
					rcs.DayBackColor;

				vs2003AppearanceData.BorderColor = isCurrentDay ?
					rcs.CurrentDayBorderColor :
					rcs.DayBorderColor;

				vs2003AppearanceData.BorderColor2 = vs2003AppearanceData.BorderColor;
				
				vs2003AppearanceData.TextHAlign = HAlign.Center;
				vs2003AppearanceData.TextVAlign = VAlign.Middle;
				vs2003AppearanceData.ImageHAlign = HAlign.Center;
				vs2003AppearanceData.ImageVAlign = VAlign.Middle;
			}

			{
                // The calendar look and then the week appearance are resolved first; the
                // view-style defaults are merged after them so they only fill properties still
                // unset.
                calendarLook.ResolveDayAppearance(controlRole, date, ref appData, ref requestedProps, false, this.IsDayActive(date), false, false, calendarInfo, false, owner);
			}

            Week week = calendarInfo.GetWeek(date);
            calendarLook.ResolveWeekAppearance(controlRole, week.WeekNumber, week.Year.YearNumber, ref appData, ref requestedProps, false);

			AppearanceData.Merge( ref appData, ref vs2003AppearanceData, ref requestedProps );

			// Set the default if it hasn't been resolved
			//
			AppearancePropFlags tempProps = AppearancePropFlags.None;
			
			tempProps = AppearancePropFlags.BackColor;

			// Each fallback applies only when the property was requested and is still unset, and
			// its flag is then cleared so that nothing later overrides it. Office2007 has no back
			// color case because the merge above already supplied one.
			if ( ( requestedProps & tempProps ) == tempProps && !appData.HasPropertyBeenSet( tempProps ) )
			{
				switch ( viewStyle ) 
				{
					case ViewStyle.Standard :
					{
						appData.BackColor = SystemColors.Window;
						break;
					}
					case ViewStyle.Office2003 :
					{
						appData.BackColor = Outlook2003Colors.WorkingHourTimeSlotBackColor;
						break;
					}
					case ViewStyle.VisualStudio2005 :
					{
						appData.BackColor = VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientLight;                        
						break;
					}
				}
				requestedProps &= ~tempProps;
			}
			
			tempProps = AppearancePropFlags.ForeColor;

			if ( ( requestedProps & tempProps ) == tempProps && !appData.HasPropertyBeenSet( tempProps ) )
			{
				appData.ForeColor = SystemColors.ControlText;
				requestedProps &= ~tempProps;
			}

			tempProps = AppearancePropFlags.BorderColor;

			if ( ( requestedProps & tempProps ) == tempProps && !appData.HasPropertyBeenSet( tempProps ) )
			{
				appData.BorderColor = SystemColors.WindowText;
				requestedProps &= ~tempProps;
			}

			// Resolving just the BorderAlpha does not work, so use the generic BorderColor2 resolution.
			tempProps = AppearancePropFlags.BorderColor2;

			if ( ( requestedProps & tempProps ) == tempProps && !appData.HasPropertyBeenSet( tempProps ) )
			{
				appData.BorderAlpha = Alpha.Opaque;
				requestedProps &= ~tempProps;
			}

			tempProps = AppearancePropFlags.TextHAlign;

			if ( ( requestedProps & tempProps ) == tempProps && !appData.HasPropertyBeenSet( tempProps ) )
			{
				appData.TextHAlign = HAlign.Default;
				requestedProps &= ~tempProps;
			}

			tempProps = AppearancePropFlags.TextVAlign;

			if ( ( requestedProps & tempProps ) == tempProps && !appData.HasPropertyBeenSet( tempProps ) )
			{
				appData.TextVAlign = VAlign.Default;
				requestedProps &= ~tempProps;
			}

			this.ResolveRemainingFontSettings( ref appData, ref requestedProps );

			// These properties are cleared without being set, which leaves them to whatever
			// resolution happens after this call.
			requestedProps &= ~( AppearancePropFlags.BorderStyle				|
								 AppearancePropFlags.BorderColor				|
								 AppearancePropFlags.UseOverlappedBorders	|
								 AppearancePropFlags.ImageBackground        |
								 AppearancePropFlags.ImageBackgroundStyle   |
                                 AppearancePropFlags.DrawAppStylingBorders);
		}
		#endregion ResolveDayAppearance	
        #region ResolveDayHeaderAppearance

		/// <summary>
		/// Updates the <see cref="AppearanceData"/> struct with the resolved appearance for the specified
		/// <see cref="DayHeaderUIElement"/> with the specified <see cref="Day"/>.
		/// </summary>
		/// <param name="date">The date for the day header.</param>
		/// <param name="appData">The <see cref="AppearanceData"/> struct to be updated.</param>
		/// <param name="requestedProps">Indicates the properties that are being requested.</param>
        protected internal override void ResolveDayHeaderAppearance(DateTime date, 
																			 ref AppearanceData appData, 
																			 ref AppearancePropFlags requestedProps,
																			 Owner owner,
																			 bool isHotTracking )
		{
			
			AppearanceData vs2003AppearanceData = new AppearanceData();

			vs2003AppearanceData.BorderColor = SystemColors.ControlText;
			vs2003AppearanceData.BorderAlpha = Alpha.Opaque;
			vs2003AppearanceData.TextHAlign = HAlign.Right;
			vs2003AppearanceData.TextVAlign = VAlign.Middle;
			vs2003AppearanceData.ImageHAlign = HAlign.Left;
			vs2003AppearanceData.ImageVAlign = VAlign.Middle;
			vs2003AppearanceData.BackColor = Color.Transparent;            
			vs2003AppearanceData.ForeColor = SystemColors.ControlText;
            
            UltraScheduleControlRoleBase controlRole = this.ScheduleControlRole;
            UltraCalendarInfo calendarInfo = this.CalendarInfo;
			UltraCalendarLook calendarLook = this.CalendarLook;
			ViewStyle viewStyle = this.ViewStyleResolved;
			bool useVS2003	 = viewStyle == ViewStyle.Office2003;
			bool useVS2005   = viewStyle == ViewStyle.VisualStudio2005;
			bool useVS2007	 = viewStyle == ViewStyle.Office2007;

			if ( useVS2003 || useVS2005 )
			{
				vs2003AppearanceData.BackColor = useVS2003 ? 
					SystemColors.Control :
					VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientLight;
                
				if ( date.Date == DateTime.Today )
				{
					if ( this.ThemesActive )
					{
						if ( useVS2003 )
						{
							vs2003AppearanceData.BackColor2 = Outlook2003Colors.GetTodayHeaderBackColor2( vs2003AppearanceData.BackColor );				
							vs2003AppearanceData.BorderColor = this.TodayBorderColor;
						}
						else
						{
							vs2003AppearanceData.BackColor2 = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientLight;                            
							vs2003AppearanceData.BorderColor = VisualStudio2005ColorTable.Colors.ToolBorder;
						}
						vs2003AppearanceData.BackGradientStyle = GradientStyle.Vertical;
					}
					else
					{
						vs2003AppearanceData.BackGradientStyle = GradientStyle.None;

						if ( this.CalendarLook.HasSelectedDayAppearance && this.CalendarLook.SelectedDayAppearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							vs2003AppearanceData.BorderColor = this.CalendarLook.SelectedDayAppearance.BorderColor;
						}						
						else
						{
							vs2003AppearanceData.BorderColor = SystemColors.Highlight;							
						}
					}
				}
				else
				{
					vs2003AppearanceData.BorderColor = useVS2003 ? 
						SystemColors.ControlDark :
						VisualStudio2005ColorTable.Colors.ToolbarGradientDark;
					
					if ( useVS2005 )
					{
						vs2003AppearanceData.BackColor2 = VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientDark;                        
						vs2003AppearanceData.BackGradientStyle = GradientStyle.Vertical;
					}
				}
			}
			else if ( useVS2007 )
			{
				Outlook2007ColorSchemeCollection schemes = calendarLook.Outlook2007ColorSchemes;

                Outlook2007ColorScheme rcs = owner != null
                    ? owner.GetResolvedOutlook2007ColorScheme(schemes)
                    : schemes.DefaultScheme;

				ScheduleDrawUtility.SetDayHeaderAppearancePropertyDefaultValuesOffice2007( rcs,
					date.Date == DateTime.Today, // Today?
					isHotTracking, // Hot Tracking?
					ref vs2003AppearanceData );
			}

			// When the day header is that of today's date the BorderColor obtained from the 
			// calendar look should not affect the color of the line drawn inside the cell, 
			// so apply it now and remove it from the requested properties.
			AppearancePropFlags flag = AppearancePropFlags.BorderColor;

			// For today's header, the default border color is applied before the calendar look
			// resolution, and its flag is cleared so the look cannot replace it.
			if ( date.Date == DateTime.Today && vs2003AppearanceData.HasPropertyBeenSet( flag ) &&
				 (requestedProps & flag) == flag )
			{
				appData.BorderColor = vs2003AppearanceData.BorderColor;
				requestedProps &= ~flag;
			}
				
			// The default data is passed into the look resolution and also merged afterwards, so
			// defaults fill only the properties still unset.
			calendarLook.ResolveDayHeaderAppearance(controlRole,
				date, 
				ref appData, 
				ref requestedProps, 
				false,
				this.IsDayActive(date), 
				false, 
				isHotTracking,
				calendarInfo, 
				ref vs2003AppearanceData );

            Week week = calendarInfo.GetWeek(date);
            calendarLook.ResolveWeekAppearance(controlRole, week.WeekNumber, week.Year.YearNumber, ref appData, ref requestedProps, false);

			AppearanceData.Merge( ref appData, ref vs2003AppearanceData, ref requestedProps );
			
            this.ResolveRemainingFontSettings( ref appData, ref requestedProps );
		}
		#endregion ResolveDayHeaderAppearance	
        #region ResolveSelectedDayHeaderAppearance
        /// <summary>
		/// Updates the <see cref="AppearanceData"/> struct with the resolved appearance for the specified
		/// <see cref="DayHeaderUIElement"/> with the specified <see cref="Day"/>.
		/// </summary>
		/// <param name="date">The date for the day header.</param>
		/// <param name="appData">The <see cref="AppearanceData"/> struct to be updated.</param>
		/// <param name="requestedProps">Indicates the properties that are being requested.</param>
        internal protected override void ResolveSelectedDayHeaderAppearance(DateTime date,                                                                                                               
                                                                    ref AppearanceData appData, 
                                                                    ref AppearancePropFlags requestedProps)
        {
			UltraScheduleControlRoleBase controlRole = this.ScheduleControlRole;
			UltraCalendarLook calendarLook = this.CalendarLook;
			ViewStyle viewStyle = this.ViewStyleResolved;

			bool isStandardStyle = viewStyle == ViewStyle.Standard;
			bool usingVS2005     = viewStyle == ViewStyle.VisualStudio2005;

			// The name is inverted: this is true when HideSelection is false, that is, when
			// selection is shown.
			bool HideSelectionResolved = !this.HideSelection;

			AppearanceData monthAppearance = new AppearanceData();

			// With selection hidden, the selected header is transparent so it looks like an
			// unselected header.
			if ( !HideSelectionResolved )
			{
				monthAppearance.BackColor = Color.Transparent;
			}
			else if ( usingVS2005)
			{
				monthAppearance.BackColor = this.DefaultSelectedDateBackColor;
			}
			else
			{
				monthAppearance.BackColor = SystemColors.Highlight;
			}

			if ( usingVS2005 )
			{					
				monthAppearance.ForeColor = SystemColors.ControlText;
			}
			else
			{
				monthAppearance.ForeColor = SystemColors.HighlightText;
			}


			if ( isStandardStyle )
			{										
				monthAppearance.BorderColor = SystemColors.WindowText;
			}
						
			monthAppearance.BorderAlpha = Alpha.Opaque;
			monthAppearance.TextHAlign  = HAlign.Right;
			monthAppearance.TextVAlign  = VAlign.Middle;
			monthAppearance.ImageHAlign = HAlign.Left;
			monthAppearance.ImageVAlign = VAlign.Middle;
        
            calendarLook.ResolveDayHeaderAppearance(controlRole,
                                              date, 
                                              ref appData, 
                                              ref requestedProps, 
                                              HideSelectionResolved,
                                              this.IsDayActive(date), 
                                              false, 
                                              this.CalendarInfo,  
                                              ref monthAppearance );
        }
        #endregion ResolveSelectedDayHeaderAppearance	
        #endregion Resolve Appearance methods		

		#region GetDayFromPoint
		/// <summary>
		/// Returns a <see cref="Day"/> object corresponding to the specified point.
		/// </summary>
		/// <param name="point">The point for which to obtain the corresponding day.</param>
		/// <returns></returns>
		public Day GetDayFromPoint( Point point )
		{
			return GetDayFromPoint( point.X, point.Y );
		}
						
		/// <summary>
		/// Returns a <see cref="Day"/> object corresponding to the specified coordinates.
		/// </summary>
		/// <param name="x">The x coordinate for which to obtain the corresponding day.</param>
		/// <param name="y">The y coordinate for which to obtain the corresponding day.</param>
		/// <returns></returns>
		public override Day GetDayFromPoint( int x, int y )
		{
			WeekView.DayUIElement dayElement = this.GetDayUIElementFromPoint(x, y);

			if ( dayElement != null )
				return dayElement.Day;

			return null;
		}
        #endregion _GetDayFromPoint

        #region DateElementFromPoint

        internal override UIElement DateElementFromPoint( Point point )
        {
            return this.GetDayUIElementFromPoint(point.X, point.Y);
        }
        #endregion //DateElementFromPoint

        #region GetAppointmentFromPoint

        /// <summary>
		/// Returns the <see cref="Appointment"/> at the specified point.
		/// </summary>
		/// <param name="point">The point corresponding to the desired <see cref="Appointment"/>.</param>
		/// <returns></returns>
		public Appointment GetAppointmentFromPoint( Point point )
		{
			return this.GetAppointmentFromPoint( point.X, point.Y );
		}

		/// <summary>
		/// Returns the <see cref="Appointment"/> at the specified coordinates.
		/// </summary>
		/// <param name="x">The x coordinate corresponding to the desired <see cref="Appointment"/>.</param>
		/// <param name="y">The y coordinate corresponding to the desired <see cref="Appointment"/>.</param>
		/// <returns></returns>
		public override Appointment GetAppointmentFromPoint( int x, int y )
		{
			UIElement appointmentElement = this.GetAppointmentUIElementFromPoint( x, y );

			if ( appointmentElement != null )
			{
				if ( appointmentElement is MonthViewSingle.SingleDayAppointmentUIElement )
				{
					MonthViewSingle.SingleDayAppointmentUIElement singleDayElement = (MonthViewSingle.SingleDayAppointmentUIElement) appointmentElement;
					return singleDayElement.Appointment;
				}
				else if ( appointmentElement is MonthViewSingle.MultiDayAppointmentUIElement )
				{
					MonthViewSingle.MultiDayAppointmentUIElement multiDayElement = (MonthViewSingle.MultiDayAppointmentUIElement) appointmentElement;
					return multiDayElement.Appointment;
				}
			}

			return null;
		}
		#endregion GetAppointmentFromPoint

		#region GetHolidayFromPoint
		/// <summary>
		/// Returns the <see cref="Holiday"/> at the specified point.
		/// </summary>
		/// <param name="point">The point corresponding to the desired <see cref="Holiday"/>.</param>
		/// <returns></returns>
		public Holiday GetHolidayFromPoint( Point point )
		{
			return this.GetHolidayFromPoint( point.X, point.Y );
		}

		/// <summary>
		/// Returns the <see cref="Holiday"/> at the specified coordinates.
		/// </summary>
		/// <param name="x">The x coordinate corresponding to the desired <see cref="Holiday"/>.</param>
		/// <param name="y">The y coordinate corresponding to the desired <see cref="Holiday"/>.</param>
		/// <returns></returns>
		public override Holiday GetHolidayFromPoint( int x, int y )
		{
			UIElement holidayElement = this.GetHolidayUIElementFromPoint( x, y );

			if ( holidayElement != null )
			{
				if ( holidayElement is MonthViewSingle.SingleDayHolidayUIElement )
				{
					MonthViewSingle.SingleDayHolidayUIElement singleDayElement = (MonthViewSingle.SingleDayHolidayUIElement) holidayElement;
					return singleDayElement.Holiday;
				}
				else if ( holidayElement is MonthViewSingle.MultiDayHolidayUIElement )
				{
					MonthViewSingle.MultiDayHolidayUIElement multiDayElement = (MonthViewSingle.MultiDayHolidayUIElement) holidayElement;
					return multiDayElement.Holiday;
				}
			}

			return null;
		}
		#endregion GetHolidayFromPoint

		#region GetNoteFromPoint
		/// <summary>
		/// Returns the <see cref="Note"/> at the specified point.
		/// </summary>
		/// <param name="point">The point corresponding to the desired <see cref="Note"/>.</param>
		/// <returns></returns>
		public Note GetNoteFromPoint( Point point )
		{
			return this.GetNoteFromPoint( point.X, point.Y );
		}

		/// <summary>
		/// Returns the <see cref="Note"/> at the specified coordinates.
		/// </summary>
		/// <param name="x">The x coordinate corresponding to the desired <see cref="Note"/>.</param>
		/// <param name="y">The y coordinate corresponding to the desired <see cref="Note"/>.</param>
		/// <returns></returns>
		public override Note GetNoteFromPoint( int x, int y )
		{
			UIElement noteElement = this.GetNoteUIElementFromPoint( x, y );

			if ( noteElement != null && noteElement is MonthViewSingle.NoteUIElement )
			{
				MonthViewSingle.NoteUIElement noteUIElement = (MonthViewSingle.NoteUIElement) noteElement;
				return noteUIElement.Note;
			}
			
			return null;
		}
		#endregion GetNoteFromPoint
		#region ScrollDateIntoView
		/// <summary>
		/// Ensures that the corresponding week will be displayed at the top of the control.  Dates outside
		/// the calendar's minimum and maximum dates are ignored.
		/// </summary>
		/// <param name="date">The date to display.</param>
		public void ScrollDayIntoView( System.DateTime date )
		{
			// If the date is already in view, return immediately
			//
            WeekView.DayUIElement DayElement = this.FindDayUIElement( date );

			if ( DayElement != null )
				return;

            if ( date < this.CalendarInfo.MinDate || date > this.CalendarInfo.MaxDate )
                return;

			// Find the new calendar first day of week
			//
			DayOfWeek firstDayOfWeek = this.GetEffectiveFirstVisibleDayOfWeek();
			DateTime newCalendarDay = date;

			// Find the first visible day of the week - get the date
			//
			TimeSpan span = new TimeSpan( 1, 0, 0, 0 );

			for ( int i = 0; i < 7; i++ )
			{
				if ( (int)newCalendarDay.DayOfWeek == (int)firstDayOfWeek.DayOfTheWeek )
					break;
				
				newCalendarDay = newCalendarDay.Subtract( span );
			}

			// Determine the number of weeks that we have to scroll by
			//
			DateTime firstCalendarDay = this.GetFirstVisibleDayAsDateTime();
			span = firstCalendarDay.Subtract( newCalendarDay );
			double numberOfTicks = Math.Ceiling( (double)span.Days / 7 );

			if ( newCalendarDay > firstCalendarDay )
				numberOfTicks *= -1;

			this.ScrollControl( (int)numberOfTicks, 
				( newCalendarDay < firstCalendarDay ), 
				ScrollEventType.ThumbPosition, 
				true );

			// Force the column headers and appointment areas to repaint
			//
            WeekView.WeekAreaUIElement weekAreaElement = this.GetCalendarContainerElement().GetDescendant(typeof(WeekView.WeekAreaUIElement)) as WeekView.WeekAreaUIElement;
	
			if ( weekAreaElement != null )
			{
				weekAreaElement.DirtyChildElements( true );
			}
		}
		#endregion ScrollDateIntoView

        #region GetDayOfWeekFromPoint

        /// <summary>
        /// Obtains the <see cref="DayOfWeek"/> corresponding to the specified point.
        /// </summary>
        /// <param name="point">The point from which we are to obtain the <see cref="DayOfWeek"/>.</param>
        /// <returns></returns>
        public DayOfWeek GetDayOfWeekFromPoint( Point point )
        {
            return this.GetDayOfWeekFromPoint ( point.X, point.Y );
        }

        /// <summary>
        /// Obtains the <see cref="DayOfWeek"/> corresponding to the specified coordinates.
        /// </summary>
        /// <param name="x">The x-coordinate from which we are to obtain the <see cref="DayOfWeek"/>.</param>
        /// <param name="y">The y-coordinate from which we are to obtain the <see cref="DayOfWeek"/>.</param>
        /// <returns></returns>
        public override DayOfWeek GetDayOfWeekFromPoint( int x, int y )
        {
            WeekView.DayUIElement dayElement = GetDayUIElementFromPoint(x, y);

            if (dayElement != null)
            {
                Infragistics.Win.UltraWinSchedule.DayOfWeekEnum enumDay = (Infragistics.Win.UltraWinSchedule.DayOfWeekEnum)dayElement.Date.DayOfWeek;
                return this.CalendarInfo.DaysOfWeek[enumDay];
            }
            return null;
        }
        #endregion GetDayOfWeekFromPoint
		#region GetWeekFromPoint
		/// <summary>
		/// Obtains the <see cref="Year.Week"/> corresponding to the specified point.
		/// </summary>
		/// <param name="point">The point from which we are to obtain the <see cref="Year.Week"/>.</param>
		/// <returns></returns>
		public Week GetWeekFromPoint( Point point )
		{
			return this.GetWeekFromPoint ( point.X, point.Y );
		}

		/// <summary>
		/// Obtains the <see cref="Year.Week"/> corresponding to the specified coordinates.
		/// </summary>
		/// <param name="x">The x-coordinate from which we are to obtain the <see cref="Year.Week"/>.</param>
		/// <param name="y">The y-coordinate from which we are to obtain the <see cref="Year.Week"/>.</param>
		/// <returns></returns>
		public override Week GetWeekFromPoint( int x, int y )
		{
			Point point = new Point( x, y );

			// Any point inside the control maps to the one visible week; outside the control the
			// result is null.
			if ( this.ControlUIElement.PointInElement( point ) )
				return this.VisibleWeek;

			return null;
		}
		#endregion GetWeekFromPoint

        #region CurrentState
        /// <summary>
        /// Returns the current state of the week view
        /// </summary>
        [Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
        public WeekView.UltraWeekViewState CurrentState
        {
            get
            {
                long currentState = 0;

                // ActiveDay is checked for null here, but the visible day flags below read
                // ActiveDay.Date without that check.
                if (this.CalendarInfo.ActiveDay != null)
                    currentState |= (long)WeekView.UltraWeekViewState.DayActive;

                if (this.EditorInfoProvider.IsInEditMode)
                    currentState |= (long)WeekView.UltraWeekViewState.IsInEditMode;

                if (this.pivotItem is Day)
                    currentState |= (long)WeekView.UltraWeekViewState.ActiveItemIsDay;

                if (!(this.pivotItem is Day) && this.pivotItem != null)
                    currentState |= (long)WeekView.UltraWeekViewState.ActiveItemIsActivity;

                if (this.RemoveTime(this.GetFirstVisibleDayAsDateTime()) == this.RemoveTime(this.CalendarInfo.ActiveDay.Date))
                    currentState |= (long)WeekView.UltraWeekViewState.FirstVisibleDayIsActive;

                if (this.RemoveTime(this.GetLastVisibleDayAsDateTime()) == this.RemoveTime(this.CalendarInfo.ActiveDay.Date))
                    currentState |= (long)WeekView.UltraWeekViewState.LastVisibleDayIsActive;

                if (this.pivotItem is Day)
                {
                    Day day = this.pivotItem as Day;

                    WeekView.DayUIElement dayElement = this.FindDayUIElement(day.Date);

                    if (dayElement != null)
                    {
                        if (dayElement.Position == DaySizeAndPositionInfo.TopHalfOfRow)
                            currentState |= (long)WeekView.UltraWeekViewState.ActiveDayIsAtTopOfRow;

                        if (dayElement.Position == DaySizeAndPositionInfo.BottomHalfOfRow)
                            currentState |= (long)WeekView.UltraWeekViewState.ActiveDayIsAtBottomOfRow;
                    }
                }

                if (this.CalendarInfo.SelectedAppointments.Count > 0)
                    currentState |= (long)WeekView.UltraWeekViewState.AppointmentsSelected;
                
                // DaysSelected means that no appointments, holidays or notes are selected, not
                // that any day is.
                if (this.CalendarInfo.SelectedAppointments.Count == 0 && this.CalendarInfo.SelectedHolidays.Count == 0 && this.CalendarInfo.SelectedNotes.Count == 0)
                    currentState |= (long)WeekView.UltraWeekViewState.DaysSelected;

                if (this.AutoAppointmentDialog)
                    currentState |= (long)WeekView.UltraWeekViewState.CanDisplayAppointmentDialog;

                if (this.pivotItem is Appointment && (this.pivotItem as Appointment).LockedResolved)
                    currentState |= (long)WeekView.UltraWeekViewState.ActiveActivityIsLocked;

                if (this.pivotItem is Note && (this.pivotItem as Note).LockedResolved)
                    currentState |= (long)WeekView.UltraWeekViewState.ActiveActivityIsLocked;

                if ( this.CalendarInfo.NextDayIsInMinMaxRange )
                    currentState |= (long)WeekView.UltraWeekViewState.NextDayWithinMinMaxRange;

                if ( this.CalendarInfo.PreviousDayIsInMinMaxRange )
                    currentState |= (long)WeekView.UltraWeekViewState.PreviousDayWithinMinMaxRange;

                if (this.EditorInfoProvider.IsInEditMode && this.editModeActivity != null)
                {
                    if (this.editModeActivity is Appointment)
                        currentState |= (long)WeekView.UltraWeekViewState.EditModeActivityIsAppointment;

                    else if (this.editModeActivity is Note)
                        currentState |= (long)WeekView.UltraWeekViewState.EditModeActivityIsNote;
                }

                return (WeekView.UltraWeekViewState)currentState;
            }
        }
        #endregion CurrentState

        #region PerformKeyAction
        /// <summary>
        /// Performs the action with the specified code
        /// </summary>
        /// <param name="actionCode"> The action code.</param>
        /// <returns>True if action was successfully performed, false otherwise.</returns>
        /// <remarks>
        /// <para>An action is only successfully performed if the specified action is mapped and allowable
        /// under the current state as defined by the mapping's AllowableState</para>
        /// </remarks>
        protected internal virtual bool PerformKeyAction ( System.Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
        {
            // Action allowed only when its mapping's required state matches CurrentState.
            if (this.KeyActionMappings.IsActionAllowed(actionCode, (long)this.CurrentState))
                return this.PerformAction((WeekView.UltraWeekViewAction)actionCode, shiftKeyDown, ctlKeyDown );
            else
                return false;
        }
        #endregion PerformKeyAction

        #region PerformAction
        /// <summary>
        /// Performs the action with the specified code
        /// </summary>
        /// <param name="actionCode"> The action code.</param>
        /// <returns>True if action was successfully performed, false otherwise.</returns>
        /// <remarks>
        /// <para>An action is only successfully performed if the specified action is mapped and allowable
        /// under the current state as defined by the mapping's AllowableState</para>
        /// </remarks>
        public virtual bool PerformAction ( WeekView.UltraWeekViewAction actionCode, bool shift, bool control )
        {
            // The allowed check is repeated here because PerformAction is public and can be called
            // without a key press.
            if (!this.KeyActionMappings.IsActionAllowed ( actionCode, (long)this.CurrentState) )
                return false;

            BeforeWeekViewPerformActionEventArgs beforePerformActionEventArgs = 
                new BeforeWeekViewPerformActionEventArgs (actionCode );

            // fire BeforePerformAction event
            this.OnBeforePerformAction ( beforePerformActionEventArgs );
            if ( beforePerformActionEventArgs.Cancel )
                return false;

            // AfterPerformAction is raised even when the helper reports failure; only a cancel in
            // BeforePerformAction prevents it.
            bool actionPerformed = 
                this.PerformKeyActionHelper ( actionCode, shift, control );

            // fire AfterPerformAction event
            AfterWeekViewPerformActionEventArgs afterPerformActionEventArgs = 
                new AfterWeekViewPerformActionEventArgs(actionCode);
            this.OnAfterPerformAction ( afterPerformActionEventArgs );

            return actionPerformed;
        }

        private bool PerformKeyActionHelper ( Infragistics.Win.UltraWinSchedule.WeekView.UltraWeekViewAction actionCode, bool shift, bool control )
        {
            ISelectableItem selectableItem = null;

			switch( actionCode )
			{
				case Infragistics.Win.UltraWinSchedule.WeekView.UltraWeekViewAction.ScrollDownByLargeChange:
				{
					ScrollControl ( this.ScrollChangeLarge,                                         false, ScrollEventType.LargeIncrement, true );
                    return true;
				}
				case Infragistics.Win.UltraWinSchedule.WeekView.UltraWeekViewAction.ScrollUpByLargeChange:
				{
					ScrollControl ( this.ScrollChangeLarge,                                         true,  ScrollEventType.LargeDecrement, true );
					return true;
				}
				case Infragistics.Win.UltraWinSchedule.WeekView.UltraWeekViewAction.NextActivityByTab:
				{
					// The next item is looked up before the pivot is unselected, because the
					// search starts from the pivot's element.
					selectableItem = this.GetNextVisibleActivity( false );
                        
                    if ( this.pivotItem is Appointment || this.pivotItem is Note || this.pivotItem is Holiday)
                    {
                        if ( this.pivotItem.IsSelected )
                            this.GetSelectionManager().UnselectItem( this.pivotItem, false );
                    }

                    // If no next activity was found try finding one from first to last (wrap around)
                    //
					if ( selectableItem == null )
					{
						// Wrap-around: when nothing follows the pivot, the search restarts from
						// the first visible day.
						selectableItem = this.GetNextVisibleActivity( this.GetFirstVisibleDayAsDateTime(), false );
					}

					if ( selectableItem != null )
					{
						this.GetSelectionManager().SelectItem( selectableItem, true );
						this.GetSelectionManager().SetPivotItem( selectableItem, false );

						// Holidays are only selected, never edited, so any open editor is closed
						// instead.
						if ( ! ( selectableItem is Holiday ) )
						{
							Note note = selectableItem as Note;

							// Locked notes and appointments are selected without opening an
							// editor.
							if ( note != null && note.LockedResolved == true )
							{
								note.Selected = true;
								return true;
							}

							Appointment appointment = selectableItem as Appointment;

							if ( appointment != null && appointment.LockedResolved == true )
							{
								appointment.Selected = true;
								return true;
							}

							this.EditActivity( selectableItem, false );
						}
						else
						{
							this.EditorInfoProvider.ExitEditMode( false, true );

							if ( this.EditorInfoProvider.IsInEditMode )
                                return false; 
						}
					}
					else
					{
						this.EditorInfoProvider.ExitEditMode( false, true );

						if ( this.EditorInfoProvider.IsInEditMode )
                            return false; 
					}
					return true;
				}
				case Infragistics.Win.UltraWinSchedule.WeekView.UltraWeekViewAction.PreviousActivityByTab:
				{
					selectableItem = this.GetNextVisibleActivity( true );
                        
                    if ( this.pivotItem is Appointment || this.pivotItem is Note || this.pivotItem is Holiday )
                    {
                        if ( this.pivotItem.IsSelected )
                            this.GetSelectionManager().UnselectItem( this.pivotItem, false );
                    }

                    // If no next activity was found try finding one from last to First (wrap around)
                    //
					if ( selectableItem == null )
					{
						// Wrap-around backward: when nothing precedes the pivot, the search
						// restarts from the last visible day.
						selectableItem = this.GetNextVisibleActivity( this.GetLastVisibleDayAsDateTime(), true );
					}

					if ( selectableItem != null )
					{
						this.GetSelectionManager().SelectItem( selectableItem, true );
						this.GetSelectionManager().SetPivotItem( selectableItem, false );

						if ( ! (selectableItem is Holiday ) )
						{
							Note note = selectableItem as Note;

							if ( note != null && note.LockedResolved == true )
							{
								note.Selected = true;
								return true;
							}

							Appointment appointment = selectableItem as Appointment;

							if ( appointment != null && appointment.LockedResolved == true )
							{
								appointment.Selected = true;
								return true;
							}

							this.EditActivity( selectableItem, false );
						}
						else
						{
							this.EditorInfoProvider.ExitEditMode( false, true );

							if ( this.EditorInfoProvider.IsInEditMode )
                                return false; 
						}
					}
					else
					{
						this.EditorInfoProvider.ExitEditMode( false, true );

						if ( this.EditorInfoProvider.IsInEditMode)
                            return false; 
					}
					return true;
				}
				case Infragistics.Win.UltraWinSchedule.WeekView.UltraWeekViewAction.EnterEditMode:
				{
					// Holidays cannot enter edit mode, so the action does nothing for them but
					// still reports success.
					if ( this.pivotItem != null && !(this.pivotItem is Holiday ) )
						this.EditActivity( this.pivotItem, false );
					return true;
				}
				case Infragistics.Win.UltraWinSchedule.WeekView.UltraWeekViewAction.ExitEditModeAndSaveChanges:
				{
					this.EditorInfoProvider.ExitEditMode( false, true );

					if ( this.EditorInfoProvider.IsInEditMode )
						return false;

					return true;
				}
				case Infragistics.Win.UltraWinSchedule.WeekView.UltraWeekViewAction.ExitEditModeAndCancelChanges:
				{
					this.EditorInfoProvider.ExitEditMode( false, false );

					if ( this.EditorInfoProvider.IsInEditMode )
						return false;

					return true;
				}
				case Infragistics.Win.UltraWinSchedule.WeekView.UltraWeekViewAction.RemoveSelectedActivities:
				{
					this.RemoveSelectedActivities();
					return true;
				}
				case Infragistics.Win.UltraWinSchedule.WeekView.UltraWeekViewAction.DisplayAppointmentDialog:
				{
					this.DisplayAppointmentDialog( );
					return true;
				}
				case Infragistics.Win.UltraWinSchedule.WeekView.UltraWeekViewAction.AddNewAppointment:
				{
					this.AddNewAppointmentForSelectedDays();
					return true;
				}
				default :
				{
					selectableItem = this.GetSelectableItem( actionCode, shift, control );

					if ( selectableItem != null )
					{
						ISelectionStrategy strategy = this.GetSelectionManager().GetSelectionStrategy( selectableItem );

						if ( strategy != null )
						{
							bool toggle = false;

							// Toggle applies only to ToggleDaySelection with Ctrl held; otherwise
							// the strategy performs a normal move or extend.
							if ( actionCode == Infragistics.Win.UltraWinSchedule.WeekView.UltraWeekViewAction.ToggleDaySelection )
								toggle = true;

							if ( !control )
								toggle = false;

							bool refreshed = strategy.ProcessKeyBoardItem( selectableItem, 
								shift, 
								control, 
								toggle );

							// Update paints at once, so the keyboard move is visible before the
							// next message is processed.
							if ( refreshed )
								this.Update( );	

							return refreshed;								
						}
					}
					return false;
				}
			}									
		}

        internal protected override bool IsKeyMapped(Keys keyData)
        {
            return this.KeyActionMappings.IsKeyMapped(keyData, (long)this.CurrentState);
        }

		#endregion PerformAction
		#endregion Properties

		#endregion Non-Shared Methods

		#region Overrides

		#region CreateComponentRole

        /// <summary>
        /// Called to create the <see cref="Infragistics.Win.AppStyling.ComponentRole"/> object of this type for this instance.
        /// </summary>
        /// <returns>A concrete <see cref="Infragistics.Win.AppStyling.ComponentRole"/> object for this instance.</returns>
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            return new UltraWeekViewRole(this);
        }
		#endregion CreateComponentRole

		#region ControlAreaRole
        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> object that controls the background and border of the object
        /// </summary>
        protected internal override Infragistics.Win.AppStyling.UIRole ControlAreaRole
        {
            get
            {
                // The cast relies on CreateComponentRole always creating an UltraWeekViewRole.
                UltraWeekViewRole ccr = this.ComponentRole as UltraWeekViewRole;

                return ccr.GetRole(WeekViewApplicationStylingRole.WeekViewControlArea);
            }
        }
		#endregion ControlAreaRole

		#region BorderStyleCache
		internal override Infragistics.Win.UltraWinSchedule.UltraMonthViewSingleBase.MonthViewSingleBaseBorderStyleCache BorderStyleCache
		{
			get
			{
				// Created on first use so that the base class and the resolver share one cache
				// instance.
				if ( this.borderStyleCache == null )
					this.borderStyleCache = new WeekViewBorderStyleCache();

				return this.borderStyleCache;
			}
		}
		#endregion // BorderStyleCache

		#endregion Overrides

		#region Element Behavior Methods
		#region DayUIElementType
		/// <summary>
		/// Returns the default DayAreaUIElement type.  Will not be null.
		/// </summary>
        protected internal override System.Type DayUIElementType
		{
			get
			{				
                return typeof(WeekView.DayUIElement);
			}
		}
		#endregion DayUIElementType

		#endregion Behavior Methods

        #region Accessibility

        /// <summary>
        /// Creates a collection containing new instances of <see cref="AccessibleObject"/>.
        /// </summary>
        /// <returns>An <see cref="AccessibilityObject"/> instance.</returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
			// Use a custom accessible object that will return partial appointment elements
			return new WeekViewAccessibleObject( this );
        }


        #region WeekViewAccessibleObject
        /// <summary>
        /// <para>Provides accessibility objects for the <see cref="UltraWeekView"/> element.</para>
        /// </summary>
		protected internal class WeekViewAccessibleObject : MonthViewSingleAccessibleObjectBase
		{
			#region Constructor
			public WeekViewAccessibleObject( UltraWeekView weekView )
				: base( weekView )
			{
				// Nothing to do here.
				//
			}
			#endregion Constructor


			#region HitTestSpecial
			internal override AccessibleObject HitTestSpecial( int x, int y )
			{
				UltraMonthViewSingleBase ownerControl = this.Owner as UltraMonthViewSingleBase;
				// The point arrives in screen coordinates and is converted to client coordinates
				// before hit-testing.
				if (null != ownerControl
					&& null != ownerControl.UIElement)
				{
					Point testPoint = ownerControl.PointToClient( new Point(x,y) );

					UIElement elementUnderPoint = ownerControl.UIElement.ElementFromPoint( testPoint );

					// A multi-day activity spans several day cells, so the accessible object
					// returned is the part inside the day under the point.
					MonthViewSingle.MultiDayAppointmentUIElement multiDayAppointmentElement
						= elementUnderPoint.GetAncestor( typeof( MonthViewSingle.MultiDayAppointmentUIElement ) ) as MonthViewSingle.MultiDayAppointmentUIElement;

					if ( multiDayAppointmentElement != null )
					{
						Day testDay = ownerControl.GetDayFromPoint( testPoint.X, testPoint.Y );
						if ( null != testDay )
						{

							Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement dayElement = multiDayAppointmentElement.Parent.GetDescendant( typeof( Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement ), testDay ) as Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement;
							if ( null != dayElement )
							{
								return multiDayAppointmentElement.GetPartialMultiDayAppointmentAccessibleObject( dayElement );
							}
						}
					}
					else
					{
						MonthViewSingle.MultiDayHolidayUIElement multiDayHolidayElement
							= elementUnderPoint.GetAncestor( typeof( MonthViewSingle.MultiDayHolidayUIElement ) ) as MonthViewSingle.MultiDayHolidayUIElement;

						if ( null != multiDayHolidayElement )
						{
							Day testDay = ownerControl.GetDayFromPoint( testPoint.X, testPoint.Y );
							if ( null != testDay )
							{

								Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement dayElement = multiDayHolidayElement.Parent.GetDescendant( typeof( Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement ), testDay ) as Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement;
								if ( null != dayElement )
								{
									return multiDayHolidayElement.GetPartialMultiDayHolidayAccessibleObject( dayElement );
								}
							}
						}
					}

				}

				// Null tells the caller to use its default hit-testing.
				return null;
			}
			#endregion //HitTestSpecial

		}
        #endregion WeekViewAccessibleObject

        #region WeekViewActivitiesAccessibleObject

        public class WeekViewActivitiesAccessibleObject : MonthViewSingleBaseActivitiesAccessibleObjectBase
        {
            #region Constructor
            public WeekViewActivitiesAccessibleObject( UltraWeekView weekView )
                : base( weekView )
            {
            }
            #endregion Constructor
        
        }
        #endregion WeekViewActivitiesAccessibleObject

        #endregion Accessibility

        #region Accessibility
        /// <summary>
        /// Called when accessibility information is required for a descendant element. Returns an <see cref="AccessibleObject"/> for the given related objects.
        /// </summary>
        /// <param name="relatedObjects">The object set used to uniquely reference an element. The objects are one or more parent elements of a descendant element.</param>
        /// <returns>The AccessibleObject for the given objects.</returns>
        protected internal override AccessibleObject CreateAccessibilityInstance(object[] relatedObjects)
        {
            AccessibleObject retVal = null;
            // One related object means a day; two mean a multi-day activity and the day it is
            // split at. Three and four are not handled here and fall through to the base.
            switch (relatedObjects.Length)
            {
                case 1:
                    {
                        object firstObj = relatedObjects[0];
                        if (firstObj is Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement)
                            retVal = new Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement.DayAccessibleObject(firstObj as Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement).AccessibleObject;
                        break;
                    }
                case 2:
                    {
                        if (relatedObjects[0] is Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement &&
                            relatedObjects[1] is Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement)
                        {
                            retVal = (new Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement.PartialMultiDayAppointmentAccessibleObject(relatedObjects[0] as Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement, relatedObjects[1] as Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement)).AccessibleObject;
                        }
                        else if (relatedObjects[0] is Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayHolidayUIElement &&
                            relatedObjects[1] is Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement)
                        {
                            retVal = (new Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayHolidayUIElement.PartialMultiDayHolidayAccessibleObject(relatedObjects[0] as Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayHolidayUIElement, relatedObjects[1] as Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement)).AccessibleObject;
                        }
                        break;
                    }
                case 3:
                    {
                        break;
                    }
                case 4:
                    {
                        break;
                    }
            }

            if (retVal != null)
                return retVal;

            return base.CreateAccessibilityInstance(relatedObjects);
        }
		#endregion Accessibility

        #region DayGroupingUIElementType

        internal override Type DayGroupingUIElementType
        {
            get { return typeof(Infragistics.Win.UltraWinSchedule.WeekView.WeekAreaUIElement); }
        }

        #endregion //DayGroupingUIElementType
    }
}
