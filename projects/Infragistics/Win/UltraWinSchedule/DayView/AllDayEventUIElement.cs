/*
 * Lays out and describes one bar in a day view's all-day area for an event held as the element's
 * PrimaryContext, which is either an Appointment or a Holiday, across the visible day indexes
 * startDay to endDay. BorderSides compares the event's dates with the first and last visible days,
 * and RectInsideBorders, Region and the Office2007 layout all depend on that result, so an edge is
 * drawn only where the event begins or ends in view. PositionChildElements rebuilds the children
 * on each pass, reusing old ones where it can. In Office2007 style it places continuation markers,
 * an image, the editor element, the location and symbols, then shifts them together by text
 * alignment. Otherwise it narrows a work rectangle left to right for clocks, images, symbols and
 * the text or editor. Mouse overrides record selection, open the appointment dialog and show
 * tooltips, while the nested accessible object builds its name, state and navigation from sibling
 * elements in the same all-day area.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime;

using Infragistics.Win.UltraWinSchedule.MonthViewSingle;

namespace Infragistics.Win.UltraWinSchedule.DayView
{	
	/// <summary>
	/// A region associated with an all day event.
	/// </summary>    
	public partial class AllDayEventUIElement : ResizableAllDayEventUIElement
	{	
		#region Constants

		/// <summary>
		/// Internal defaults for the element's font: a face name and a point size, with the four
		/// style flags below all set to False.
		/// </summary>
		internal static readonly string FONT_NAME = "Tahoma";
		
		internal static readonly int FONT_SIZE = 8;

		internal static readonly DefaultableBoolean FONT_BOLD = DefaultableBoolean.False;							

		internal static readonly DefaultableBoolean FONT_ITALIC = DefaultableBoolean.False;			

		internal static readonly DefaultableBoolean FONT_UNDERLINE = DefaultableBoolean.False;		

		internal static readonly DefaultableBoolean FONT_STRIKEOUT = DefaultableBoolean.False;			
				
		#endregion Constants

		#region Member Variables

		/// <summary>
		/// Indexes into dayView.VisibleDays for the first and last visible day this bar covers;
		/// StartDate, EndDate and the clock checks in PositionChildElements index VisibleDays with
		/// them unchecked.
		/// </summary>
		private int				startDay = 0;
		private int				endDay = 0;		
		
		/// <summary>
		/// Built lazily by AccessibilityInstance and cleared by Initialize, so the cached name and
		/// description always match the current event.
		/// </summary>
		private AllDayEventUIElementAccessibleObject accessibleInstance = null;

		#endregion Member Variables
    
        #region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent object</param>
		/// <param name="allDayEvent">The all event object associated with the all day event ui element.</param>
		/// <param name="startDay">The start day</param>
		/// <param name="endDay">The end day</param>
		public AllDayEventUIElement( UIElement parent, object allDayEvent, int startDay, int endDay ) : base( parent, allDayEvent )
		{
			this.startDay = startDay;
			this.endDay = endDay;

			// PrimaryContext is the only storage for the event; AllDayEvent, IsAppointment and
			// IsHoliday all read it back from there.
			this.PrimaryContext = allDayEvent;
		}
        
        #endregion Constructors   
		
		#region Base Class Overrides

		#region ClipChildren

		/// <summary>
		/// Indicates whether child elements are clipped to content area 
		/// </summary>
		protected override bool ClipChildren
		{
			// Children such as clocks, images and the editor element are cut at this element's
			// bounds when their rectangles extend past it.
			get { return true; }
		}

		#endregion ClipChildren		

		#region DrawForeground

		/// <summary>
		/// Draws the foreground of the UIElement.
		/// </summary>
		/// <param name="drawParams"></param>		
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
		}

		#endregion DrawForeground

		#region BorderStyle

		/// <summary>
		/// The border style property.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraDayView dayView = this.DayView;

				bool isOffice2007= dayView.ViewStyleResolved == ViewStyle.Office2007;

				bool selected = this.Selected;

				// Non-Office2007 styles always get a solid border; Office2007 uses rounded
				// corners, with a thick variant while the event is selected.
				if( isOffice2007 == false )
					return UIElementBorderStyle.Solid;
				else if( selected == false )
					return UIElementBorderStyle.Rounded4;

				return UIElementBorderStyle.Rounded4Thick;
			}
		}

		#endregion BorderStyle

		#region BorderSides

		/// <summary>
		/// The border sides property.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				// Top and bottom are always drawn; left and right are added only where the event
				// starts or ends inside the visible range. Example: visible Mon–Fri and a holiday
				// from the previous Sat to Wed gives no Left (Sat < Mon) but Right (Wed <= Fri),
				// so Top|Bottom|Right.
				Border3DSide borderSide = Border3DSide.Top | Border3DSide.Bottom;

				UltraDayView dayView = this.DayView;

				DateTime dateStart = dayView.VisibleDays[0].Date;
				DateTime dateEnd = dayView.VisibleDays[dayView.VisibleDays.Count - 1].Date;

				Appointment appointment = this.AllDayEvent as Appointment;
				// AllDayEvent must be an Appointment or a Holiday; the holiday lookup runs only
				// when the event is not an appointment.
				Holiday holiday = appointment != null ? null : this.AllDayEvent as Holiday;

				DateTime startTimeForDet = DateTime.Today;
				DateTime endTimeForDet = startTimeForDet;
				if( appointment != null )
				{
					// Need to use the event specific dates instead of the full date that we show in
					// Day View. This was causing us to remove the side when it should be retained.
					appointment.GetAllDayEventTimes( out startTimeForDet, out endTimeForDet );
					// The end is cut to its date so that an end at, say, Fri 15:00 compares equal
					// to a last visible day of Fri 00:00 and keeps the right side. The start needs
					// no cut, since any time on the first visible day is already >= its midnight.
					endTimeForDet = endTimeForDet.Date;
				}
				else
				{
					startTimeForDet = holiday.StartDate;
					// Holidays use StartDate as is and the date part of End for the same two
					// comparisons.
					endTimeForDet = holiday.End.Date;
				}

				if( startTimeForDet >= dateStart )
					borderSide |= Border3DSide.Left;

				if( endTimeForDet <= dateEnd )
					borderSide |= Border3DSide.Right;

				return borderSide;
			}
		}

		#endregion BorderSides	

		#region GetContext

		/// <summary>
		/// Returns an object that was associated with this element or one of its parents.
		/// </summary>
		/// <param name="type">The type to look for.</param>
		/// <param name="checkParentElementContexts">Whether to check this element's parents for compatible context objects.</param>
		/// <returns></returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// A request for Owner or a type deriving from it is answered from the appointment
			// itself. Holidays, and every other requested type, fall through to the base lookup.
			if( typeof( Owner ).IsAssignableFrom( type ) )
			{
				object result = this.AllDayEvent;
			
				if( result is Appointment )
					return ( ( Appointment ) result ).Owner;
			}

			return base.GetContext( type, checkParentElementContexts );
		}

		#endregion GetContext		

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance to be used when drawing the element.
		/// </summary>
		/// <param name="appearance">The appearance data to initialize.</param>
		/// <param name="requestedProps">The properties that are needed to be resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Appearance resolution is delegated to the day view with the event passed along, so
			// appointment and holiday appearances are chosen there.
			this.DayView.ResolveAllDayEventAppearance( this.AllDayEvent, ref appearance, ref requestedProps );
		}

		#endregion InitAppearance		

		#region Adjustable

		/// <summary>
		/// Indicates whether the element can be resized.
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				Appointment appointment = this.Appointment;

				// Only unlocked appointments can be resized; holidays never can.
				return appointment != null && !appointment.LockedResolved;
			}
		}

		#endregion Adjustable

		#region PositionChildElements

		/// <summary>
		/// Creates and positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are kept only as a pool for ExtractExistingElement to reuse.
			// Nulling the collection makes this pass rebuild the child list, and old elements not
			// extracted are not added back.
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraDayView dayView = this.DayView;

			// Office2007 has its own layout with continuation markers and group alignment, so it
			// returns before the classic layout below.
			if ( dayView.ViewStyleResolved == ViewStyle.Office2007 )
			{
				this.PositionChildElementsOffice2007( oldElements );
				return;
			}

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRenderAndCursor;
			// All render properties are resolved because the image, alignments and colors all
			// drive the layout and the clock images below.
			this.InitAppearance( ref appearance, ref requestedProps );

			// Appearance.Image may hold something other than an Image instance; only a real Image
			// counts as having an image.
			bool hasImage = appearance.Image is Image;
			Image image = appearance.Image as Image;

			// One square size is shared by the clocks, image heights and the symbol width
			// estimate. Example: an inner height of 17 gives 16, and a 12px-high image caps it at
			// 12.
			int clockSize = this.RectInsideBorders.Height - 1;
			if ( hasImage )
				clockSize = Math.Min( clockSize, image.Height );

			string text;
			Appointment appointment = null;
			Holiday holiday = null;
			bool showSymbols = false;
			bool hasReminder = false;
			bool isRecurring = false;
			bool showStartClock = false;
			bool showEndClock = false;
			EmbeddableUIElementBase embeddableElement = null;
			bool inEditMode = false;
			IEmbeddableEditorOwner editorOwner = dayView;
			Rectangle rectInsideBorders = this.RectInsideBorders;

			if ( this.IsAppointment )
			{
				appointment = (Appointment)this.AllDayEvent;

				// An appointment counts as editing if the editor owner reports it, or if the day
				// view is entering edit mode for it. Then every decoration is suppressed, and the
				// editor gets the whole inner rect later on.
				inEditMode = editorOwner.IsActivityInEditMode( appointment ) || dayView.activityEnteringEditMode == appointment;

				if ( inEditMode )
				{
					showSymbols = false;
					hasReminder = false;
					isRecurring = false;
					showStartClock = false;
					hasImage = false;
				}
				else
				{
					hasReminder = appointment.GetHasReminder( true );
					isRecurring = appointment.RecurringAppointmentRoot != null;
					showSymbols = hasReminder || isRecurring;

					// The start clock is shown only for a timed appointment whose start date is
					// the first visible day this bar covers. Example: an appointment from Tue
					// 10:00 to Thu with startDay on Tue shows a 10:00 clock.
					showStartClock = !appointment.AllDayEvent && appointment.StartDateTime.Date == dayView.VisibleDays[ this.startDay ].Date;

					if ( !appointment.AllDayEvent )
					{
						DateTime lastDate = dayView.VisibleDays[ this.endDay ].Date;

						// The end clock is shown when the end date is the last covered day, or
						// when the end falls exactly at midnight of the day after it. Example: an
						// end of Thu 00:00 with lastDate Wed passes the second test, since Thu
						// 00:00 minus one day equals Wed.
						showEndClock = appointment.EndDateTime.Date == lastDate ||
							( appointment.EndDateTime == appointment.EndDateTime.Date && appointment.EndDateTime.AddDays( -1 ) == lastDate );
					}

					// When grouped as owner within date, each group shows a single date. Symbols
					// and the start clock stay only in the group for the start date, and the end
					// clock only in the group for the end date.
					if ( dayView.GroupingStyle == DayViewGroupingStyle.OwnerWithinDate )
					{
						GroupUIElement groupElement = this.GetAncestor( typeof( GroupUIElement ) ) as GroupUIElement;

						if ( groupElement != null )
						{
							DateTime groupDate = groupElement.FirstColumnDate;

							if ( appointment.StartDateTime.Date != groupDate )
							{
								showSymbols = false;
								showStartClock = false;
							}

							if ( appointment.EndDateTime.Date != groupDate )
								showEndClock = false;
						}
					}
				}

				// For appointments this text is only measured for alignment; the embeddable
				// element below does the display.
				text = dayView.EditorInfoProvider.GetActivityText( appointment );
			}
			else
			{
				holiday = (Holiday)this.AllDayEvent;
				text = holiday.Name;
			}

			TextUIElement textElement = null;

			if ( this.IsHoliday )
			{
				// A reused TextUIElement gets its alignments reset to Default, so no values carry
				// over from a previous layout.
				textElement = UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true ) as TextUIElement;

				if ( textElement == null )
					textElement = new TextUIElement( this, text );
				else
				{
					textElement.Text = text;
					textElement.TextHAlign = HAlign.Default;
					textElement.TextVAlign = VAlign.Default;
				}
			}
			else
			{
				IEditableActivity activity = appointment;
				EmbeddableEditorBase editor = dayView.EditorInfoProvider.GetEditor( activity );
				// An existing element of this editor's element type is pulled from the old pool
				// and handed to GetEmbeddableElement for reuse.
				EmbeddableUIElementBase oldEmbeddableElement = UIElement.ExtractExistingElement( oldElements, editor.GetEmbeddableElementType(), true ) as EmbeddableUIElementBase;
				bool includeEditElements = dayView.ShouldIncludeEditElements( activity );

				embeddableElement = editor.GetEmbeddableElement( this, dayView.EmbeddableEditorOwner, appointment, includeEditElements, false, false, false, oldEmbeddableElement );
			}

			// The measured width includes two extra characters beyond the text itself.
			Size textSize = dayView.MeasureString( appearance, null, text + "xx" );
			Rectangle workRect = rectInsideBorders;

			if ( showStartClock )
			{
				ImageUIElement startClockElement = new ImageUIElement( this, Clock.GetClockImage( appointment.StartDateTime, clockSize, appearance.BackColor, appearance.ForeColor ) );

				Rectangle startClockRect = rectInsideBorders;
				startClockRect.Width = clockSize;
				startClockRect.Height = clockSize;
				// The clock is a clockSize square at the inner left edge, one pixel down; the work
				// area then starts just after it.
				startClockRect.Y += 1;

				startClockElement.Rect = startClockRect;
				this.ChildElements.Add( startClockElement );

				workRect.X += clockSize;
				workRect.Width -= clockSize;
			}

			if ( showEndClock )
			{
				ImageUIElement endClockElement = new ImageUIElement( this, Clock.GetClockImage( appointment.EndDateTime, clockSize, appearance.BackColor, appearance.ForeColor ) );

				Rectangle endClockRect = rectInsideBorders;
				// The end clock sits flush right, but never left of the inner left edge when the
				// element is narrower than a clock.
				endClockRect.X = Math.Max( rectInsideBorders.Left, rectInsideBorders.Right - clockSize );
				endClockRect.Width = clockSize;
				endClockRect.Height = clockSize;
				endClockRect.Y += 1;

				endClockElement.Rect = endClockRect;
				this.ChildElements.Add( endClockElement );

				// The end clock sits on the right, so only the width shrinks and X stays.
				workRect.Width -= clockSize;
			}

			// images aligned to the left or right edge
			if ( hasImage && ( appearance.ImageHAlign == HAlign.Left || appearance.ImageHAlign == HAlign.Right ) )
			{
				// Edge images get a 2px gap on both sides. Example: a 16px image with workRect
				// X=20 W=100 gives image X=22, and on the Left side leaves workRect X=38 W=82.
				ImageUIElement imageElement = new ImageUIElement( this, image );
				Rectangle imageRect = workRect;

				if ( appearance.ImageHAlign == HAlign.Left )
				{
					imageRect.X += 2;
					imageRect.Width = image.Width;
					// Image height is set to clockSize rather than the image height, so images
					// line up with the clocks.
					imageRect.Height = clockSize;

					workRect.X += imageRect.Width + 2;
					workRect.Width -= imageRect.Width + 2;
				}
				else
				{
					imageRect.X = imageRect.Right - image.Width - 2;
					imageRect.Width = image.Width;
					imageRect.Height = clockSize;

					workRect.Width -= imageRect.Width + 2;
				}

				// The image is aligned vertically only when there is more than 2px of spare
				// height; otherwise it stays at the work area's top. Any VAlign value not listed
				// also leaves Y unchanged.
				if ( imageRect.Height + 2 < workRect.Height )
				{
					switch ( appearance.ImageVAlign )
					{
						case VAlign.Top:
							imageRect.Y += 2;
							break;
						case VAlign.Default:
						case VAlign.Middle:
							imageRect.Y += ( workRect.Height - imageRect.Height ) / 2;
							break;
						case VAlign.Bottom:
							imageRect.Y = workRect.Bottom - imageRect.Height - 2;
							break;
					}
				}

				imageElement.Rect = imageRect;
				this.ChildElements.Add( imageElement );
			}

			// This estimates the total width of the text, symbols and inline image, used to align
			// the group when text is not left-aligned. Each symbol is costed as clockSize plus a
			// 2px gap overall. Example: text 60 with reminder and recurrence at clockSize 14 gives
			// 90, and a centered 16px image makes it 108.
			int contentWidth = textSize.Width;

			if ( showSymbols )
			{
				if ( hasReminder )
					contentWidth += clockSize;

				if ( isRecurring )
					contentWidth += clockSize;

				contentWidth += 2;
			}

			if ( hasImage && ( appearance.ImageHAlign == HAlign.Center || appearance.ImageHAlign == HAlign.Default ) )
				contentWidth += image.Width + 2;

			// The work area shrinks to the content only when content is narrower; Right pins it to
			// the right edge, and anything else other than Left centers it. Example: X=10 W=200
			// with content 90, centered, gives X=65 W=90.
			if ( appearance.TextHAlign != HAlign.Left && contentWidth < workRect.Width )
			{
				if ( appearance.TextHAlign == HAlign.Right )
					workRect.X = workRect.Right - contentWidth;
				else
					workRect.X += ( workRect.Width - contentWidth ) / 2;

				workRect.Width = contentWidth;
			}

			// images placed next to the text
			if ( hasImage && ( appearance.ImageHAlign == HAlign.Center || appearance.ImageHAlign == HAlign.Default ) )
			{
				// A centered or default image goes at the start of the already aligned work area,
				// and the text or symbols follow 2px after it.
				ImageUIElement imageElement = new ImageUIElement( this, image );
				Rectangle imageRect = workRect;
				imageRect.Width = image.Width;
				imageRect.Height = clockSize;

				if ( imageRect.Height + 2 < workRect.Height )
				{
					switch ( appearance.ImageVAlign )
					{
						case VAlign.Top:
							imageRect.Y += 2;
							break;
						case VAlign.Default:
						case VAlign.Middle:
							imageRect.Y += ( workRect.Height - imageRect.Height ) / 2;
							break;
						case VAlign.Bottom:
							imageRect.Y = workRect.Bottom - imageRect.Height - 2;
							break;
					}
				}

				imageElement.Rect = imageRect;

				workRect.X += imageRect.Width + 2;
				workRect.Width -= imageRect.Width + 2;

				this.ChildElements.Add( imageElement );
			}

			if ( showSymbols )
			{
				SymbolCharactersUIElement symbolsElement = new SymbolCharactersUIElement( this, appointment );
				// Symbols are placed by the symbol element's own measured size, not the clockSize
				// estimate above, and are centered vertically in the work area.
				Size symbolsSize = symbolsElement.GetSize();

				Rectangle symbolsRect = workRect;
				symbolsRect.Width = symbolsSize.Width;
				symbolsRect.Y += workRect.Height / 2 - symbolsSize.Height / 2;
				symbolsRect.Height = symbolsSize.Height;

				symbolsElement.Rect = symbolsRect;
				this.ChildElements.Add( symbolsElement );

				workRect.X += symbolsSize.Width + 2;
				workRect.Width -= symbolsSize.Width + 2;
			}

			// Holidays have no editor element, so the text fills whatever work area is left and
			// layout ends here.
			if ( this.IsHoliday )
			{
				textElement.Rect = workRect;
				this.ChildElements.Add( textElement );
				return;
			}

			// While editing, the editor takes the full inner rect; the clocks, images and symbols
			// were already suppressed above.
			if ( inEditMode )
				embeddableElement.Rect = rectInsideBorders;
			else
				embeddableElement.Rect = workRect;

			this.ChildElements.Add( embeddableElement );
		}

		#endregion PositionChildElements

		#endregion Base Class Overrides
		
		#region Methods
		
		#region Private/Internal
		
		#region DoDoubleClick

		/// <summary>
		/// Runs the double-click behavior with adjustableArea false; the accessible object's
		/// default action uses it.
		/// </summary>
		internal void DoDoubleClick()
		{
			this.OnDoubleClick(false);		
		}

		#endregion DoDoubleClick

		#region OnDoubleClick

		/// <summary>
		/// Invoked when the element is double clicked. 
		/// </summary>
		/// <param name="adjustableArea">Flag indicating if the element is located in an adjustable area.</param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			base.OnDoubleClick( adjustableArea );
		
			UltraDayView dayView = this.DayView;

			if ( this.IsAppointment && dayView.AutoAppointmentDialog )
			{
				// Call EndCurrentEdit in case the user is a jerk and double-clicked an appointment element
				// without first escaping or hitting enter.
				dayView.InPlaceApptEditManager.EndCurrentEdit( false, true );
			
				// If EndCurrentEdit() wasn't finished then we can't
				// popup the Edit Appt Window.
				if ( dayView.InPlaceApptEditManager.EditInProgress )
					return;

				// The cast holds because IsAppointment was checked first; the dialog opens only
				// when no in-place edit is still in progress.
				dayView.CalendarInfo.DisplayAppointmentDialog( ((Appointment)this.AllDayEvent) );
			}
		}

		#endregion OnDoubleClick

		#region OnMouseDown

		/// <summary>
		/// Invoked when the element is clicked. 
		/// </summary>
		/// <param name="e">The associated mouse event args.</param>
		/// <param name="adjustableArea">Flag indicating if the element is located in an adjustable area.</param>
		/// <param name="captureMouseForElement">Should the element capture the mouse.</param>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			Appointment appointment = this.Appointment;
			Holiday holiday = appointment != null ? null : this.AllDayEvent as Holiday;

			// The event is remembered only when the press lands on an already selected appointment
			// or holiday; otherwise the remembered value is cleared. && binds before ||, so each
			// pair is tested together.
			if( appointment != null && appointment.Selected ||
				holiday != null && holiday.Selected )
			{
				this.DayView.LastSelectedActivityToReceiveMouseDown = this.AllDayEvent;
			}
			else
			{
				this.DayView.LastSelectedActivityToReceiveMouseDown = null;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#endregion OnMouseDown

		#region PositionChildElementsOffice2007

		private void PositionChildElementsOffice2007( UIElementsCollection oldElements )
		{
			UltraDayView dayView = this.DayView;
			Rectangle rectInsideBorders = this.RectInsideBorders;

			Appointment appointment = this.AllDayEvent as Appointment;
			Holiday holiday = appointment != null ? null : this.AllDayEvent as Holiday;

			// Only appointments can have a reminder or recurrence, so holidays never show symbols.
			bool hasReminder = appointment != null && appointment.GetHasReminder( true );
			bool isRecurring = appointment != null && appointment.RecurringAppointmentRoot != null;
			bool showSymbols = hasReminder || isRecurring;

			// An open left or right side means the event runs past the visible days, and that side
			// gets a continuation marker.
			Border3DSide borderSides = this.BorderSides;
			bool hasLeftBorder = ( borderSides & Border3DSide.Left ) == Border3DSide.Left;
			bool hasRightBorder = ( borderSides & Border3DSide.Right ) == Border3DSide.Right;

			IEmbeddableEditorOwner editorOwner = dayView;
			// For a holiday, appointment is null here, and only the editor owner's answer for null
			// and the entering-edit check decide.
			bool inEditMode = editorOwner.IsActivityInEditMode( appointment ) || dayView.activityEnteringEditMode == appointment;

			// Holidays use StartDate and EndDate here for the continuation marker text.
			DateTime startDateTime = appointment != null ? appointment.StartDateTime : holiday.StartDate;
			DateTime endDateTime = appointment != null ? appointment.EndDateTime : holiday.EndDate;

			Rectangle imageRect = Rectangle.Empty;
			Rectangle workRect = rectInsideBorders;
			Rectangle continuationRect = Rectangle.Empty;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRenderAndCursor;
			this.InitAppearance( ref appearance, ref requestedProps );

			// continuation indicators for events that extend beyond the visible days
			if ( !inEditMode && ( !hasLeftBorder || !hasRightBorder ) )
			{
				bool continuationFormat = false;
				// One width is computed for both markers, and the same continuationFormat flag is
				// passed to each marker.
				int continuationWidth = DateContinuationUIElement.GetWidth( dayView, rectInsideBorders.Width, ref appearance, hasLeftBorder, hasRightBorder, out continuationFormat );

				if ( !hasLeftBorder )
				{
					DateContinuationUIElement startElement = UIElement.ExtractExistingElement( oldElements, typeof( DateContinuationUIElement ), true ) as DateContinuationUIElement;

					if ( startElement == null )
						startElement = new DateContinuationUIElement( this, true, startDateTime, continuationFormat );
					else
						startElement.Initialize( true, startDateTime, continuationFormat );

					// The start marker sits at the inner left edge, and the work area starts after
					// it.
					continuationRect = rectInsideBorders;
					continuationRect.Width = continuationWidth;

					startElement.Rect = continuationRect;
					this.ChildElements.Add( startElement );

					workRect.X += continuationWidth;
					workRect.Width -= continuationWidth;
				}

				if ( !hasRightBorder )
				{
					DateContinuationUIElement endElement = UIElement.ExtractExistingElement( oldElements, typeof( DateContinuationUIElement ), true ) as DateContinuationUIElement;

					if ( endElement == null )
						endElement = new DateContinuationUIElement( this, false, endDateTime, continuationFormat );
					else
						endElement.Initialize( false, endDateTime, continuationFormat );

					continuationRect = rectInsideBorders;
					// The end marker sits flush with the inner right edge, and only the width
					// shrinks.
					continuationRect.X = rectInsideBorders.Right - continuationWidth;
					continuationRect.Width = continuationWidth;

					endElement.Rect = continuationRect;
					this.ChildElements.Add( endElement );

					workRect.Width -= continuationWidth;
				}
			}

			Image image = appearance.Image as Image;

			if ( !inEditMode && image != null )
			{
				imageRect = workRect;
				// Both image dimensions are capped at the work height minus 2, and Scaled is set
				// when either is smaller than the image. Example: a work height of 14 with a 16x16
				// image gives a 12x12 scaled image.
				imageRect.Size = new Size( Math.Min( workRect.Height - 2, image.Width ), Math.Min( workRect.Height - 2, image.Height ) );

				// Right puts the image 1px from the work area's right edge. Center uses the inner
				// left edge plus half the work width. Left and Default keep workRect.X.
				if ( appearance.ImageHAlign == HAlign.Right )
					imageRect.X = workRect.Right - imageRect.Width - 1;
				else if ( appearance.ImageHAlign == HAlign.Center )
					imageRect.X = rectInsideBorders.Left + workRect.Width / 2 - imageRect.Width / 2;

				// Only left and right images take space from the work area; centered and default
				// images overlap the content.
				if ( appearance.ImageHAlign == HAlign.Left || appearance.ImageHAlign == HAlign.Right )
				{
					if ( appearance.ImageHAlign == HAlign.Left )
						workRect.X += imageRect.Width;

					workRect.Width -= imageRect.Width;
				}

				imageRect.Y = workRect.Top + workRect.Height / 2 - imageRect.Height / 2;

				ImageUIElement imageElement = UIElement.ExtractExistingElement( oldElements, typeof( ImageUIElement ), true ) as ImageUIElement;

				if ( imageElement == null )
					imageElement = new ImageUIElement( this, image );
				else
					imageElement.Image = image;

				imageElement.Scaled = imageRect.Width < image.Width || imageRect.Height < image.Height;
				imageElement.Rect = imageRect;
				this.ChildElements.Add( imageElement );
			}

			// The space before the editor, location and symbols is saved here; the group offset
			// below is measured against it.
			Rectangle contentRect = workRect;

			EmbeddableUIElementBase embeddableElement = null;
			Rectangle embeddableRect = Rectangle.Empty;

			AppointmentLocationTextUIElement locationElement = null;
			Rectangle locationRect = Rectangle.Empty;

			SymbolCharactersUIElement symbolsElement = null;
			Rectangle symbolsRect = Rectangle.Empty;

			// Appointments get their editor element only when width remains; the element's width
			// is the editor's preferred width capped at the space left.
			if ( workRect.Width > 0 && appointment != null )
			{
				IEditableActivity activity = appointment;
				EmbeddableEditorBase editor = dayView.EditorInfoProvider.GetEditor( activity );

				embeddableElement = UIElement.ExtractExistingElement( oldElements, editor.GetEmbeddableElementType(), true ) as EmbeddableUIElementBase;

				bool includeEditElements = dayView.ShouldIncludeEditElements( activity );
				EmbeddableEditorOwnerBase embeddableOwner = dayView.EmbeddableEditorOwner;

				embeddableElement = editor.GetEmbeddableElement( this, embeddableOwner, appointment, includeEditElements, false, false, false, embeddableElement );

				Size editorSize = editor.GetSize( embeddableOwner, appointment, !includeEditElements, true, false );
				int editorWidth = Math.Min( editorSize.Width, workRect.Width );

				embeddableRect = workRect;
				embeddableRect.Width = editorWidth;

				// The location is hidden while editing, so the editor's space is not shared.
				string location = inEditMode ? string.Empty : appointment.Location;
				bool hasLocation = location != null && location.Length > 0;

				workRect.X += editorWidth;
				workRect.Width -= editorWidth;

				if ( workRect.Width > 0 && hasLocation )
				{
					// The location keeps its full measured width, not capped like the editor, and
					// follows directly after the editor.
					int locationWidth = dayView.MeasureString( appearance, null, location ).Width;

					locationElement = UIElement.ExtractExistingElement( oldElements, typeof( AppointmentLocationTextUIElement ), true ) as AppointmentLocationTextUIElement;

					if ( locationElement == null )
						locationElement = new AppointmentLocationTextUIElement( this, location );
					else
						locationElement.Text = location;

					locationElement.TextHAlign = HAlign.Left;
					locationElement.TextVAlign = VAlign.Middle;

					locationRect = workRect;
					locationRect.Width = locationWidth;

					workRect.X += locationWidth;
					workRect.Width -= locationWidth;
				}
			}
			else if ( workRect.Width > 0 )
			{
				// Holiday text fills the remaining work area with the appearance's own alignments
				// and is added at once, outside the offset group below.
				TextUIElement textElement = UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true ) as TextUIElement;

				if ( textElement == null )
					textElement = new TextUIElement( this, holiday.Name );
				else
					textElement.Text = holiday.Name;

				textElement.TextHAlign = appearance.TextHAlign;
				textElement.TextVAlign = appearance.TextVAlign;
				textElement.Rect = workRect;
				this.ChildElements.Add( textElement );
			}

			if ( !inEditMode && workRect.Width > 0 && showSymbols )
			{
				symbolsElement = UIElement.ExtractExistingElement( oldElements, typeof( SymbolCharactersUIElement ), true ) as SymbolCharactersUIElement;

				if ( symbolsElement == null )
					symbolsElement = new SymbolCharactersUIElement( this, appointment );
				else
					symbolsElement.Initialize( appointment, null );

				Size symbolsSize = symbolsElement.GetSize();

				symbolsRect = workRect;
				symbolsRect.Width = symbolsSize.Width;
				// Symbols are centered vertically against the inner rect's height and follow the
				// location or editor.
				symbolsRect.Y += rectInsideBorders.Height / 2 - symbolsSize.Height / 2;
				symbolsRect.Height = symbolsSize.Height;

				workRect.X += symbolsSize.Width;
				workRect.Width -= symbolsSize.Width;
			}

			if ( embeddableElement != null || locationElement != null || symbolsElement != null )
			{
				// The editor, location and symbols shift as one group. Spare width over
				// contentRect is halved for Center and used less 1px for Right; Left and Default
				// leave offset at 0. Example: W=200 with parts 80+40+20 gives spare 60, so offset
				// 30 centered and 59 right.
				int totalWidth = 0;
				totalWidth += embeddableElement != null ? embeddableRect.Width : 0;
				totalWidth += locationElement != null ? locationRect.Width : 0;
				totalWidth += symbolsElement != null ? symbolsRect.Width : 0;

				int offset = 0;

				if ( totalWidth < contentRect.Width )
				{
					int extraWidth = contentRect.Width - totalWidth;

					if ( appearance.TextHAlign == HAlign.Center )
						offset = extraWidth / 2;
					else if ( appearance.TextHAlign == HAlign.Right )
						offset = extraWidth - 1;
				}

				if ( embeddableElement != null )
				{
					// While editing, the editor ignores the offset and takes the full inner rect.
					if ( inEditMode )
						embeddableRect = rectInsideBorders;
					else
						embeddableRect.Offset( offset, 0 );

					embeddableElement.Rect = embeddableRect;
					this.ChildElements.Add( embeddableElement );
				}

				if ( locationElement != null )
				{
					locationRect.Offset( offset, 0 );
					locationElement.Rect = locationRect;
					this.ChildElements.Add( locationElement );
				}

				if ( symbolsElement != null )
				{
					symbolsRect.Offset( offset, 0 );
					symbolsElement.Rect = symbolsRect;
					this.ChildElements.Add( symbolsElement );
				}
			}
		}

		#endregion PositionChildElementsOffice2007

		#endregion Private/Internal

		#endregion Methods

		#region Internal Properties

		internal object AllDayEvent 
		{
			get 
			{
				// A typed-free view of PrimaryContext that holds the Appointment or Holiday this
				// element represents.
				return this.PrimaryContext;
			}
			set 
			{
				this.PrimaryContext = value;
			}
		}

		internal int StartDay 
		{
			get 
			{
				// Returns the day index as is, with no range check; StartDate indexes VisibleDays
				// with it.
				return this.startDay;
			}
			set 
			{
				this.startDay = value;
			}
		}

		internal int EndDay 
		{
			get 
			{
				// Returns the day index as is, with no range check; EndDate indexes VisibleDays
				// with it.
				return this.endDay;
			}
			set 
			{
				this.endDay = value;
			}
		}

		internal Rectangle InPlaceEditorBounds
		{
			get
			{
				Point location = this.InPlaceEditorLocation;
				Size size = this.InPlaceEditorSize;

				// This combines the two properties below into one rectangle. Example: an inner
				// rect of (10,5,100,18) gives (13,6,97,17).
				return new Rectangle( location.X, location.Y, size.Width, size.Height );
			}
		}

		internal Point InPlaceEditorLocation
		{
			get
			{
				Rectangle rectWithoutBorders = this.RectInsideBorders;

				// The editor starts 3px in from the inner left and 1px below its top.
				return new Point( rectWithoutBorders.Left + 3, rectWithoutBorders.Y + 1 );
			}
		}

		internal Size InPlaceEditorSize
		{
			get
			{
				Rectangle rectWithoutBorders = this.RectInsideBorders;

				// The size shrinks by the same 3 and 1 as the location moves, so the right and
				// bottom edges stay on the inner rect's edges.
				return new Size( rectWithoutBorders.Width - 3, rectWithoutBorders.Height - 1 );
			}
		}

		internal bool IsAppointment
		{
			get
			{
				// The `is` test also accepts types derived from Appointment.
				return ( this.AllDayEvent is Appointment );
			}
		}

		internal bool IsHoliday
		{
			get
			{
				// This tests for exactly Holiday, unlike IsAppointment, and AllDayEvent must not
				// be null since GetType is called on it.
				return ( this.AllDayEvent.GetType() == typeof( Holiday ) );
			}
		}

		#endregion Internal Properties

		#region Public Methods

		/// <summary>
		/// Initializes the element with the specified data.
		/// </summary>
		/// <param name="allDayEvent">The associated activity.</param>
		/// <param name="startDay">Represents the Day index of the first day the activity takes precedenco on in the visible area.</param>
		/// <param name="endDay">Represents the Day index of the last day the task takes precedences on in the visible area.</param>
		public void Initialize( Object allDayEvent, int startDay, int endDay )
		{
			// The cached accessible object is dropped so its name and description are rebuilt for
			// the new event. The context and indexes are then set before the single-argument
			// Initialize overload runs.
			this.accessibleInstance = null;

			this.PrimaryContext = allDayEvent;

			this.startDay = startDay;
			this.endDay = endDay;
			
			this.Initialize( allDayEvent );
		}

		#endregion Public Methods

		#region Properties
		
		#region Public UIElement Properties

		#region UIRole
		/// <summary>
		/// Returns the UIRole of a ui element if one is set - otherwise returns null.
		/// </summary>
		/// <remarks>
		/// <para>The UIRole separates the UIElement from the actual styling information being applied to that element. 
		/// The UIRole allows you to provide new styling information to that element while letting control rehost the 
		/// logic (and the existing styling) of the element.</para>
		/// <seealso cref="Infragistics.Win.AppStyling.UIRole"/>
		/// </remarks>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraScheduleControlBase scheduleControl = this.Control as UltraScheduleControlBase;

				// The control must be an UltraScheduleControlBase, since GetRole is called on
				// parentRole below.
				UltraScheduleControlRoleBase parentRole = (scheduleControl != null)
					? scheduleControl.ScheduleControlRole
					: null;

				bool iAmAppt = this.AllDayEvent is Appointment;

				// Appointments take the Appointment styling role; any other event takes the
				// Holiday role.
				ScheduleControlBaseApplicationStylingRole role = (iAmAppt)
					? ScheduleControlBaseApplicationStylingRole.Appointment
					: ScheduleControlBaseApplicationStylingRole.Holiday;

				// pass the role into the scheduleControl's roles to get the correct role
				return parentRole.GetRole(role);
			}
		}
		#endregion //UIRole
		
		#region Region

		/// <summary>
		///	Retrieves the <see cref="Region"/> associated with this UIElement.
		/// </summary>
		public override Region Region
		{
			get
			{
				// Office2007 clips to a rounded region with radius 4, with only the corners on
				// drawn sides rounded, so open continuation ends stay square.
				if( this.DayView.ViewStyleResolved == ViewStyle.Office2007 )
				{
					Rectangle rect = this.Rect;
					Corners rounded = MonthViewSingle.ActivityUIElement.RoundedCornersFromBorderSides( this.BorderSides );

					return DrawUtility.CreateRoundedRegion( rect, 4, rounded );
				}

				return base.Region;
			}
		}

		#endregion Region

		#region ClipSelf

		/// <summary>
		/// Indicates whether the region of this control is clipped to its content area.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				// Self-clipping is on only in Office2007, matching the rounded Region above.
				return this.DayView.ViewStyleResolved == ViewStyle.Office2007;
			}
		}

		#endregion ClipSelf

		#region RectInsideBorders

		/// <summary>
		/// Returns an adjusted rectangle that will not include any parts of the borders drawn on this UIElement's edges.
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				bool isOffice2007 = this.DayView.ViewStyleResolved == ViewStyle.Office2007;

				if( isOffice2007 )
				{
					Rectangle rectInsideBorders = this.Rect;
					Border3DSide borderSides = this.BorderSides;

					// Each drawn side is inset by the absolute padding width. Example: with a
					// width of ±3 and both sides drawn, a Rect of X=0 W=100 becomes X=3 W=94.
					// Height is applied by Inflate on top and bottom with the padding's sign.
					int radius = Math.Abs( ScheduleDrawUtility.OFFICE2007_ROUNDED_CORNER_PADDING.Width );

					if( ( borderSides & Border3DSide.Left ) == Border3DSide.Left )
					{
						rectInsideBorders.X += radius;
						rectInsideBorders.Width -= radius;
					}

					if( ( borderSides & Border3DSide.Right ) == Border3DSide.Right )
						rectInsideBorders.Width -= radius;

					rectInsideBorders.Inflate( 0, ScheduleDrawUtility.OFFICE2007_ROUNDED_CORNER_PADDING.Height );

					return rectInsideBorders;
				}

				return base.RectInsideBorders;
			}
		} 

		#endregion RectInsideBorders

		#region OnMouseHover

		/// <summary>
		/// Handles what to do when the mouse hovers over the UIElement.
		/// </summary>
		protected override void OnMouseHover()
		{
			base.OnMouseHover();

			UltraDayView dayView = this.DayView;
			if (dayView.ViewStyleResolved != ViewStyle.Office2007)
			{
				return;
			}
						
			// The tooltip is anchored at the cursor in day view client coordinates, pushed down by
			// the system cursor height.
			Rectangle mousePositionRect = new Rectangle(dayView.PointToClient(Control.MousePosition), Size.Empty);
			mousePositionRect.Offset(0, SystemInformation.CursorSize.Height);


			AppearanceData appData = new AppearanceData();
			AppearancePropFlags props = AppearancePropFlags.AppearanceData;

			//  Resolve the tool tip appearance.
			//
			dayView.ResolveControlAppearanceHelper(ref appData, ref props, dayView.ComponentRole as UltraDayViewRole);

			//  Get the element's tool tip text if anything has been set.
			//
			string text = dayView.GetActivityToolTipTextOffice2007(this.AllDayEvent, ref appData, ref mousePositionRect);

			//  Display the tool tip
			//
			Appointment appointment = this.AllDayEvent as Appointment;
			if (appointment != null)
			{
				dayView.DisplayAppointmentToolTip(appointment, text, mousePositionRect);
				return;
			}

			// Any event that is not an appointment is passed on as a Holiday.
			dayView.DisplayHolidayToolTip(this.AllDayEvent as Holiday, text, mousePositionRect);

		} 

		#endregion OnMouseHover

		#region WantsMouseHoverNotification

		protected override bool WantsMouseHoverNotification
		{
			// Hover notification is wanted only in Office2007, matching the early return in
			// OnMouseHover.
			get { return this.DayView.ViewStyleResolved == ViewStyle.Office2007; }
		} 

		#endregion WantsMouseHoverNotification

		#region OnMouseLeave

		/// <summary>
		/// Invoked when the mouse leaves this UIElement.
		/// </summary>
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();

			// HideAppointmentToolTip is called in every view style.
			this.DayView.HideAppointmentToolTip();
		} 

		#endregion //OnMouseLeave

		#endregion Public UIElement Properties	
		
		#region Internal Properties
				
		#region StartDate

		internal DateTime StartDate
		{
			get
			{
				UltraDayView dayView = this.DayView;

				// Without a day view there is no VisibleDays to read, so MinValue is returned.
				if (null == dayView)
					return DateTime.MinValue;

				return dayView.VisibleDays[startDay].Date;
			}
		}

		#endregion StartDate

		#region EndDate

		internal DateTime EndDate
		{
			get
			{
				UltraDayView dayView = this.DayView;

				if (null == dayView)
					return DateTime.MinValue;

				// Gives the date of the last visible day the bar covers, or MinValue without a day
				// view.
				return dayView.VisibleDays[endDay].Date;
			}
		}

		#endregion EndDate

		#region Owner

		internal Owner Owner
		{
			get
			{
				// Holidays have no owner. For appointments, GetContext's override returns the
				// appointment's own Owner.
				return this.IsHoliday 
					    ? null
						: this.GetContext( typeof( Owner ) ) as Owner;
			}
		}
		#endregion Owner
     
		#endregion Internal Properties
		
		#region AccessibilityInstance

		/// <summary>
		/// Gets the child's accessibility object.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// Built once and cached until Initialize clears it. An element with neither an
				// appointment nor a holiday throws here.
				if ( null == this.accessibleInstance )
				{
					AccessibleRole role = UltraDayView.DayViewAccessibleObject.AccessibleRole_AppointmentUIElement;				
					Appointment appt = this.Appointment;
					Holiday holiday = (appt == null) ? (this.AllDayEvent as Holiday ) : null;

					#region Arg Checks
					if (appt == null && holiday == null)
					
						throw new Exception("No Appointment or Holiday associated with this element.");
												
					#endregion Arg Checks

					Owner owner = appt != null ? appt.Owner : null;
					string ownerNameString = owner != null ? String.Format(" [{0}]", owner.NameResolved) : String.Empty;
					string subjectString = appt != null ? appt.Subject : holiday.Name;
					// Subjects over 64 characters are cut to the first 64 followed by "...".
					// Example: a 70-character subject keeps 64 characters.
					if ( subjectString.Length > 64 )
						subjectString = String.Format( "{0}...", subjectString.Substring( 0, 64 ) );
					
					DateTime startTime = appt != null ? appt.StartDateTime : holiday.StartDate;
					DateTime endTime = appt != null ? appt.EndDateTime : holiday.EndDate;

					string readableTypeString = appt != null ? SR.GetString( "AllDayEventUIElementAccessibleObject_Appointment_DisplayName" ) : SR.GetString( "AllDayEventUIElementAccessibleObject_Holiday_DisplayName" ) ;
					// The date range appears in the description only when start and end fall on
					// different dates; the owner name is added in brackets only for appointments
					// with an owner.
					string dateRange = startTime.Date != endTime.Date ? String.Format( "({0} - {1})", startTime.ToShortDateString(), endTime.ToShortDateString() ) : String.Empty;
					
					string detailedDescription = String.Format( @"{0} '{1}': {2} {3}", readableTypeString, subjectString, dateRange, ownerNameString );
					string name = String.Format( "{0} '{1}'", readableTypeString, subjectString ); 

					this.accessibleInstance = new AllDayEventUIElementAccessibleObject( this, role, name, detailedDescription );
				}

				// The property returns the wrapped AccessibleObject, not the wrapper stored in the
				// field.
				return this.accessibleInstance.AccessibleObject;
			}
		}


		#endregion AccessibilityInstance

		#region IsAccessibleElement

		/// <summary>
		/// Returns whether this element is an element AccessibleObject
		/// </summary>
		public override bool IsAccessibleElement
		{
			// Every all-day event element reports itself as accessible.
			get { return true; }
		}

		#endregion IsAccessibleElement		
		
		#endregion Properties
	
		#region AllDayEventUIElementAcessibleObject

		/// <summary>
		/// The accessible object treats the bar as a leaf. Its parent is the matching day cell, its
		/// state comes from the event, and navigation moves among the bars in the same all-day
		/// area.
		/// </summary>
		internal class AllDayEventUIElementAccessibleObject : UIElementAccessibleObject
		{
			private AllDayEventUIElement	allDayEventElement = null;

			#region Constructor

			public AllDayEventUIElementAccessibleObject(AllDayEventUIElement allDayEventElement, AccessibleRole role, string name, string description) : base( allDayEventElement, role, name, description ) 
			{
				#region Arg Checks
				if ( null == allDayEventElement )
					throw new ArgumentNullException("allDayEventElement");				
				#endregion Arg Checks

				this.allDayEventElement = allDayEventElement;
			}

			#endregion Constructor
												  			
			#region GetChild
			
			public override AccessibleObject GetChild(int index)
			{				
				// this is a leaf element
				return null;
			}
			
			#endregion GetChild

			#region GetChildCount
			
			public override int GetChildCount()
			{				
				// this is a leaf element
				return 0;
			}
			
			#endregion GetChildCount

			#region GetFocused
			
			public override AccessibleObject GetFocused()
			{
				// Focus is read from State, so this returns itself only when the focused flag is
				// set.
				if ( ( this.State & AccessibleStates.Focused ) != AccessibleStates.Focused )
					return null;

				return this.AccessibleObject;
			}
			
			#endregion GetFocused

			#region GetSelected
			
			public override AccessibleObject GetSelected()
			{
				// Selection is read from State, so this returns itself only when the selected flag
				// is set.
				if ( ( this.State & AccessibleStates.Selected ) != AccessibleStates.Selected )
					return null;

				return this.AccessibleObject;
			}
			
			#endregion GetSelected

			#region Parent

			public override AccessibleObject Parent
			{ 
				get
				{
					// The logical parent is the day cell for this bar's first visible day, in the
					// same owner's column.
					AllDayEventAreaDayUIElement ele = GetLogicalParentElement( this.allDayEventElement.StartDate );
					
					if ( null == ele )
						return null;

					return ele.AccessibilityInstance;					
				}
			}

			#endregion Parent

			#region Select

			public override void Select(AccessibleSelection flags)
			{
				UltraDayView dayView = this.allDayEventElement.DayView;

				if ( null == dayView )
					return;

				// Selection is handled by the day view's shared routine; the event is passed as an
				// ISelectableItem, or null if it is not one.
				UltraDayView.DayViewAccessibleObject.ProcessSelection( dayView, this.allDayEventElement.AllDayEvent as ISelectableItem, flags );
			}

			#endregion Select

			#region State

			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					UltraDayView dayView = this.allDayEventElement.DayView;

					if ( null == dayView )
						return state;

					Appointment appt = this.allDayEventElement.AllDayEvent as Appointment;
					Holiday holiday = appt != null ? null : this.allDayEventElement.AllDayEvent as Holiday;
	
					if ( appt == null && holiday == null)					
						return state;
					
					// Holidays count as locked, so they always report ReadOnly; appointments
					// report ReadOnly or Sizeable by LockedResolved.
					bool locked = appt != null ? appt.LockedResolved : true;
					bool visible = appt != null ? appt.VisibleResolved : holiday.Visible;
					bool selected = appt != null ? appt.Selected : holiday.Selected;
					
					// all elements are potentially selectable and focusable
					state |= AccessibleStates.Selectable;
					state |= AccessibleStates.Focusable;
			
					// only determine resizeable or read-only
					if ( locked )
						state |= AccessibleStates.ReadOnly;
					else
						state |= AccessibleStates.Sizeable;

					// hidden and selected states
					if ( !visible )
						state |= AccessibleStates.Invisible;
					if ( selected )
						state |= AccessibleStates.Selected;

					object activity = null;

					// FOCUS - check if we have the focus on the associated activity					
					if ( appt != null )
						activity = dayView.GetFocusableItem( DayViewFocusableItem.Appointment ) as Appointment;
					else
						activity = dayView.GetFocusableItem( DayViewFocusableItem.Holiday ) as Holiday;
					
					if ( null != activity && activity == this.allDayEventElement.AllDayEvent )
						state |= AccessibleStates.Focused;

					// offscreen
					if ( this.Bounds.IsEmpty )
						state |= AccessibleStates.Offscreen;

					return state;
				}

				
			}

			#endregion State

			#region Navigate

			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{                
				UltraDayView dayView = this.allDayEventElement.DayView;

				if ( dayView == null || dayView.UIElement == null )
					return null;

				// The siblings are every AllDayEventUIElement under the same all-day area, in the
				// order GetDescendantUIElements returns them, including this element.
				AllDayEventAreaUIElement allDayArea = this.allDayEventElement.GetAncestor( typeof( AllDayEventAreaUIElement ) ) as AllDayEventAreaUIElement;

				ArrayList siblingList = new ArrayList();

				UltraDayView.DayViewAccessibleObject.GetDescendantUIElements( allDayArea, typeof( AllDayEventUIElement ), ref siblingList, true );

				UIElement ele = null;
				int index = -1;

				switch( navdir )
				{
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						{
							if ( null != siblingList )
							{
								// FirstChild and LastChild return the first and last sibling in
								// that list, not children, since this object is a leaf.
								index = navdir == AccessibleNavigation.FirstChild ? 0 : siblingList.Count - 1;
								ele = siblingList[ index ] as AllDayEventUIElement;
							}

							break;
						}
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:
						{
							if ( allDayArea != null )
							{
								int indexOfSel = siblingList.IndexOf( this.allDayEventElement );
								
								// Left, Up and Previous step back one sibling and the others step
								// forward one, returning null past either end with no wrap. If
								// this element is not in the list, index -1 makes a forward step
								// land on the first sibling.
								bool movePrev = navdir == AccessibleNavigation.Left || navdir == AccessibleNavigation.Up || navdir == AccessibleNavigation.Previous;

								index = movePrev ? indexOfSel - 1 : indexOfSel + 1;

								if ( index >= 0 && index < siblingList.Count )
									ele = siblingList[ index ] as AllDayEventUIElement;
							}

							break;
						}
				}
            
				if ( ele == null )
					return null;

				return ( (AllDayEventUIElement)ele ).AccessibilityInstance;
			}

			private AllDayEventAreaDayUIElement GetLogicalParentElement( DateTime date )
			{
				// This does a linear search of the day cells under the same all-day area. It
				// returns the first one on the given date whose Owner is this bar's owner by
				// reference; for holidays, any owner's cell matches.
				AllDayEventAreaUIElement allDayEventAreaUIElement = this.allDayEventElement.GetAncestor( typeof( AllDayEventAreaUIElement ) ) as AllDayEventAreaUIElement;

				ArrayList dayList = new ArrayList();

				UltraDayView.DayViewAccessibleObject.GetDescendantUIElements( allDayEventAreaUIElement, typeof( AllDayEventAreaDayUIElement ), ref dayList, true );

				for ( int i = 0; i < dayList.Count; i++ )
				{
					AllDayEventAreaDayUIElement dayEle = dayList[ i ] as AllDayEventAreaDayUIElement;

					if ( dayEle.Owner == this.allDayEventElement.Owner || this.allDayEventElement.IsHoliday )
					{
						if ( dayEle.Date == date )
							return dayEle;
					}
				}

				return null;
			}

			#endregion Navigate

			#region Default Actions (wizzy scheduling)

			public override string DefaultAction
			{
				get
				{
					UltraDayView dayView = this.allDayEventElement.DayView;

					// The double-click action is advertised only for appointments when the day
					// view opens the dialog automatically.
					bool autoShowApptDialog = (dayView != null) && dayView.AutoAppointmentDialog;

					if (autoShowApptDialog && this.allDayEventElement.IsAppointment)
					{
						string editApptString = SR.GetString("WinScheduleAccessibleObject_DefaultAction_DoubleClick");
						return editApptString;
					}
					return base.DefaultAction;
				}
			}

			public override void DoDefaultAction()
			{
				// If the Appointment.ShowAppointmentDialog method pops up a scheduling dialog, then
				// we want to select the appt and then open the dialog.
				// 
				UltraDayView dayView = this.allDayEventElement.DayView;
				bool autoShowApptDialog = (dayView != null) && dayView.AutoAppointmentDialog;

				if (autoShowApptDialog && this.allDayEventElement.IsAppointment)
				{
					// Taking focus and selection first means the dialog opens on the selected
					// appointment; DoDoubleClick then ends any in-place edit before showing it.
					this.Select(AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection);

					this.allDayEventElement.DoDoubleClick();
				}
				else
					base.DoDefaultAction();
			}

			#endregion Default Actions (wizzy scheduling)
		}

		#endregion AllDayEventUIElementAcessibleObject
	}
}
