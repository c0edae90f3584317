using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// UIElement for a calendar section.
	/// </summary>
	/// <seealso cref="SchedulePrintControlUIElement"/>
	public class CalendarSectionUIElement : UIElement
	{
		#region Member Variables

		// Child elements
		private DateHeaderAreaUIElement	dateHeaderElement;
		/// <summary>
		/// Created on first use and reused; its PlaceHolderType is refreshed from placeHolderType
		/// on every read, so a style change reaches an already created element.
		/// </summary>
		private ScheduleControlPlaceHolderUIElement	placeHolderElement;
		/// <summary>
		/// The blank and lined notes areas are two separate instances of the same element type,
		/// differing only in DrawLines, so both can be shown at once.
		/// </summary>
		private NotesAreaUIElement		blankNotesAreaElement;
		private NotesAreaUIElement		linedNotesAreaElement;
		private CalendarInfoNotesAreaUIElement  calInfoNotesAreaElement;
		
		// Attributes
		private CalendarSectionStyle	sectionStyle;
		/// <summary>
		/// Kept in step with sectionStyle by the SectionStyle setter; a style outside the handled
		/// cases leaves the previous placeholder type in place.
		/// </summary>
		private SchedulePlaceHolderType	placeHolderType;

		#endregion Member Variables
        
		#region Constructor

		/// <summary>
		/// Only a print control element may parent this section; PrintControl relies on the owning
		/// control being an UltraSchedulePrintControl.
		/// </summary>
		internal CalendarSectionUIElement( SchedulePrintControlUIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region Properties

		#region Public Properties

		#endregion Public Properties

		#region Internal Properties

		// Print control
		private UltraSchedulePrintControl PrintControl
		{
			get
			{
				return this.Control as UltraSchedulePrintControl;
			}
		}

		// Print document
		private UltraSchedulePrintDocument PrintDocument
		{
			get
			{
				// Throws a NullReferenceException if the owning control is not an
				// UltraSchedulePrintControl, since PrintControl then returns null.
				return this.PrintControl.PrintDocument;
			}
		}

		/// <summary>
		/// Gets the date header area element. This will lazy-create it if necessary.
		/// </summary>
		private DateHeaderAreaUIElement DateHeaderElement
		{
			get
			{
				if ( this.dateHeaderElement == null )
				{
					this.dateHeaderElement = new DateHeaderAreaUIElement( this );
				}

				return this.dateHeaderElement;
			}
		}

		/// <summary>
		/// Gets the schedule place holder area element. This will lazy-create it if necessary.
		/// </summary>
		private ScheduleControlPlaceHolderUIElement PlaceHolderElement
		{
			get
			{
				if ( this.placeHolderElement == null )
				{
					// The placeholder type is passed at creation; later changes are pushed by the
					// else branch below rather than by the SectionStyle setter.
					this.placeHolderElement = new ScheduleControlPlaceHolderUIElement( this, this.placeHolderType );
				}
				else
				{
					this.placeHolderElement.PlaceHolderType = this.placeHolderType;
				}

				return this.placeHolderElement;
			}
		}

		// Calendar style
		internal CalendarSectionStyle SectionStyle
		{
			get
			{
				return this.sectionStyle;
			}
			set
			{
				// Returning early on an unchanged value keeps placeHolderType untouched.
				if ( value == this.sectionStyle )
					return;

				this.sectionStyle = value;

				// Each calendar style maps one to one onto the placeholder type of the same name.
				switch( value )
				{
					case CalendarSectionStyle.DayView:
						this.placeHolderType = SchedulePlaceHolderType.DayView;
						break;
					case CalendarSectionStyle.WeekView:
						this.placeHolderType = SchedulePlaceHolderType.WeekView;
						break;
					case CalendarSectionStyle.MonthViewSingle:
						this.placeHolderType = SchedulePlaceHolderType.MonthViewSingle;
						break;
					case CalendarSectionStyle.MonthViewMulti:
						this.placeHolderType = SchedulePlaceHolderType.MonthViewMulti;
						break;
					case CalendarSectionStyle.TimelineView:
						this.placeHolderType = SchedulePlaceHolderType.TimelineView;
						break;
				}
			}
		}

		/// <summary>
		/// Gets the blank notes area element. This will lazy-create it if necessary.
		/// </summary>
		private NotesAreaUIElement BlankNotesAreaElement
		{
			get
			{
				if ( this.blankNotesAreaElement == null )
				{
					this.blankNotesAreaElement = new NotesAreaUIElement( this );
					// DrawLines is set once at creation; the lined instance below sets it to true,
					// so the two cached elements never swap roles.
					this.blankNotesAreaElement.DrawLines = false;
				}

				return this.blankNotesAreaElement;
			}
		}

		/// <summary>
		/// Gets the lined notes area element. This will lazy-create it if necessary.
		/// </summary>
		private NotesAreaUIElement LinedNotesAreaElement
		{
			get
			{
				if ( this.linedNotesAreaElement == null )
				{
					this.linedNotesAreaElement = new NotesAreaUIElement( this );
					this.linedNotesAreaElement.DrawLines = true;
				}
				
				return this.linedNotesAreaElement;
			}
		}

		/// <summary>
		/// Gets the CalInfo notes area element. This will lazy-create it if necessary.
		/// </summary>
		private CalendarInfoNotesAreaUIElement CalInfoNotesAreaElement
		{
			get
			{
				if ( this.calInfoNotesAreaElement == null )
				{
					this.calInfoNotesAreaElement = new CalendarInfoNotesAreaUIElement( this );
				}
				
				return this.calInfoNotesAreaElement;
			}
		}
		#endregion Internal Properties

		#region Private Properties
		#endregion Private Properties

		#endregion Properties

		#region Methods

		#region Public Methods
		#endregion Public Methods

		#region Internal Methods
		#endregion Internal Methods

		#region Private Methods

		/// <summary>
		/// Retrieves the date header information for a given document.
		/// </summary>
		/// <param name="printDocument">The printing document that the header info will be retrieved from.</param>
		/// <returns>A reference to the date header information.</returns>
		private DateHeaderInfo GetDateHeaderInfo( UltraSchedulePrintDocument printDocument )
		{
			DateHeaderSection section;
			switch ( this.SectionStyle )
			{
				// An unrecognized style falls back to the daily header, the same as DayView.
				default:
				case CalendarSectionStyle.DayView:
					section = DateHeaderSection.Daily;
					break;
				case CalendarSectionStyle.WeekView:
					section = DateHeaderSection.Weekly;
					break;
				case CalendarSectionStyle.MonthViewSingle:
					section = DateHeaderSection.Monthly;
					break;
				case CalendarSectionStyle.MonthViewMulti:
					// A multi-month view uses the yearly header section, not the monthly one.
					section = DateHeaderSection.Yearly;
					break;
				case CalendarSectionStyle.TimelineView:
					section = DateHeaderSection.Timeline;
					break;
			}

			return printDocument.GetDateHeaderInfo( section );
		}

		#endregion Private Methods

		#endregion Methods

		#region Overridden Methods

		/// <summary>
		/// Determines the number of child elements by examining the appropriate state and appearance properties.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;
			UltraSchedulePrintDocument document = this.PrintDocument;
			// Children are rebuilt from scratch on every layout, so an area that is switched off
			// simply isn't re-added.
			this.ChildElements.Clear( );

			// With no usable area nothing is added, not even the header.
			if ( rect.Height <= 0 || rect.Width <= 0 )
				return;

			// Add the header area element if appropriate
			if ( document.IncludeDateHeaderArea )
			{
				DateHeaderAreaUIElement headerElement = this.DateHeaderElement;
				DateHeaderInfo headerInfo = this.GetDateHeaderInfo( document );
				// HeaderInfo must be set before the header lays out its own children, since its
				// PositionChildElements returns early on null.
				headerElement.HeaderInfo = headerInfo;

				// Place the element at the top
				int contentHeight = headerInfo.AreaHeight;
				headerElement.Rect = new Rectangle( rect.X, rect.Y, rect.Width, contentHeight );

				// Adjust for 'what's left over' and add a small gap between the two areas
				rect.Height -= contentHeight + 2;
				// The 2 pixels are a gap between the header and the content. Example: a 600 high
				// area with a 60 high header leaves 538 starting at Y + 62.
				rect.Y += contentHeight + 2;

				// if the height is 0, the calendar doesn't have room to display anything
				this.ChildElements.Add( headerElement );

				// The header is still added even when it leaves no room, so a cramped page prints
				// only the header.
				if ( rect.Height <= 0 || rect.Width <= 0 )
					return;
			}

            #region Positioning

			if ( document.DoesCalendarSectionDisplayNotes )
			{
				bool displayLinedNotes = document.DisplayLinedNotesInCalendarSection;
				bool displayBlankNotes = document.DisplayBlankNotesInCalendarSection;
				bool displayCalInfoNotes = document.DisplayCalInfoNotesInCalendarSection;
				// count is the number of enabled notes areas, 0 to 3; at 0 no notes are laid out.
				int count = displayLinedNotes ? 1 : 0;
				if ( displayBlankNotes )
					count++;
                if (displayCalInfoNotes)
                    count++;

                if (count > 0)
				{
					// Without a schedule placeholder the notes fill the whole remaining area;
					// otherwise they share it as a column beside the schedule.
					if ( !document.DisplaySchedulePlaceHolderInCalendarSection )
					{
						// no placeholders, so use all the space we have for the notes stuff
                        if (count == 1)
                        {
                            UIElement element;

                            if (displayBlankNotes)
                                element = this.BlankNotesAreaElement;
                            else if (displayLinedNotes)
                                element = this.LinedNotesAreaElement;
                            //else we only display CalInfo notes
                            else
                                element = this.CalInfoNotesAreaElement;

                            element.Rect = rect;
                            this.ChildElements.Add(element);
                        }
                        else if (count == 2)
                        {
                            // divide the available space in half, with a gap of 2 pixels between
                            int totalHeight = rect.Height - 2;

                            Rectangle rect1 = rect;
                            rect1.Height = totalHeight / 2;

                            // The second half takes the remainder, so odd heights lose no pixel.
                            // Example: a height of 101 gives 99 usable, split 49 and 50.
                            Rectangle rect2 = new Rectangle(rect.Left, rect1.Bottom + 2, rect.Width, totalHeight - rect1.Height);

                            // The first enabled area in CalInfo, blank, lined order takes the top
                            // half and the next one the bottom.
                            bool useRect1 = true;

                            if (displayCalInfoNotes)
                            {
                                this.CalInfoNotesAreaElement.Rect = (useRect1 ? rect1 : rect2);
                                this.ChildElements.Add(this.CalInfoNotesAreaElement);
                                useRect1 = false;
                            }

                            if (displayBlankNotes)
                            {
                                this.BlankNotesAreaElement.Rect = (useRect1 ? rect1 : rect2);
                                this.ChildElements.Add(this.BlankNotesAreaElement);
                                useRect1 = false;
                            }

                            if (displayLinedNotes)
                            {
                                this.LinedNotesAreaElement.Rect = (useRect1 ? rect1 : rect2);
                                this.ChildElements.Add(this.LinedNotesAreaElement);
                            }

                        }
                        else if (count == 3)
                        {
                            // get two halves and divide the top half into 2 columns horizontally.
                            int totalHeight = rect.Height - 2;
                            Rectangle rect1 = rect;
                            rect1.Height = totalHeight / 2;

                            Rectangle rect2 = new Rectangle(rect.Left, rect1.Bottom + 2, rect.Width, totalHeight - rect1.Height);

                            int totalWidth = rect1.Width - 2;
                            int width = totalWidth / 2;
                            // With all three shown, blank and lined sit side by side in the top
                            // half and CalInfo spans the bottom half.
                            this.BlankNotesAreaElement.Rect = new Rectangle(rect1.Left, rect1.Top, width, rect1.Height);
                            this.ChildElements.Add(this.BlankNotesAreaElement);
                            // The right column takes totalWidth - width so an odd width loses no
                            // pixel.
                            this.LinedNotesAreaElement.Rect = new Rectangle(rect1.Left + width + 2, rect1.Top, totalWidth - width, rect1.Height);
                            this.ChildElements.Add(this.LinedNotesAreaElement);

                            this.CalInfoNotesAreaElement.Rect = rect2;
                            this.ChildElements.Add(this.CalInfoNotesAreaElement);
                        }
					}
					else
					{
						// placeholders in this area.
						HAlign align = document.NotesSectionAlignmentInPage;

						// determine the size of the notes area.
						int notesWidth = document.GetNotesSectionWidth( rect.Width );

						// Divide the calendar page up into chunks.
						int notesHeight = rect.Height - ( count - 1 ) * 2;
						// The areas are stacked with 2 pixel gaps. Example: a height of 302 with 3
						// areas gives 298, and 99 per area.
						int elementHeight = notesHeight / count;

                        // Keep track of the heights available in this loop.
                        int heightsToDivide = count; 
						
						// Dock the notes in the proper place in the page.
						int x = ( align == HAlign.Left ) ? rect.Left : rect.Right - notesWidth;
						int y = rect.Top;

						if ( displayCalInfoNotes )
						{
							this.CalInfoNotesAreaElement.Rect = new Rectangle( x, y, notesWidth, elementHeight );
							this.ChildElements.Add( this.CalInfoNotesAreaElement );

                            // Adjust the heights and heightsToDivide for the last remaining element.
                            heightsToDivide--;
                            notesHeight -= elementHeight;
                            y += elementHeight + 2;

                            // When one area remains it takes all leftover height, absorbing the
                            // rounding. In the example the last gets 100.
                            if (heightsToDivide == 1)
                                elementHeight = notesHeight;
						}
						
                        if ( displayBlankNotes )
						{
							this.BlankNotesAreaElement.Rect = new Rectangle( x, y, notesWidth, elementHeight );
							this.ChildElements.Add( this.BlankNotesAreaElement );

                            // Adjust the heights and heightsToDivide for the last remaining element.
                            heightsToDivide--;
                            notesHeight -= elementHeight;
                            y += elementHeight + 2;

                            if (heightsToDivide == 1)
                                elementHeight = notesHeight;
						}
						
                        if ( displayLinedNotes )
						{
							this.LinedNotesAreaElement.Rect = new Rectangle( x, y, notesWidth, elementHeight );
							this.ChildElements.Add( this.LinedNotesAreaElement );

                            // Adjust the heights and heightsToDivide for the last remaining element.
                            heightsToDivide--;
                            notesHeight -= elementHeight;
						}
						
                        // reduce the remaining calendar area
						rect.Width -= notesWidth + 2 + 1;
						// The schedule keeps the width left after the notes plus 3 pixels; with
						// left-aligned notes it also shifts right past them.
						if ( align == HAlign.Left )
							rect.X += notesWidth + 2 + 1; 
					}
				}
			}

			// now the calendar
			if ( document.DisplaySchedulePlaceHolderInCalendarSection )
			{
				// Reading PlaceHolderElement refreshes its placeholder type from the current
				// section style.
				ScheduleControlPlaceHolderUIElement placeholderElement = this.PlaceHolderElement;
				placeholderElement.Rect = rect;
				this.ChildElements.Add( placeholderElement );
            }
            #endregion Positioning

		}

		#endregion Overridden Methods
	}
}
