/*
 * Lays out the children of the print control's element for the page being printed, choosing the
 * layout from the print document's PrintStyle. PositionChildElements dispatches on that style: the
 * calendar styles get one calendar section, TriFold gets three side-by-side sections,
 * CalendarDetails gets stacked date headers and appointment blocks, and Memo gets stacked memo
 * items. Each layout path first looks in the current child list for an element of the needed type
 * and reuses it, creating a new one only when none is found. All page data is read from the print
 * document, which is reached through the owning print control.
 */
using System;
using Infragistics.Shared;
using Infragistics.Win.Printing;
using System.Drawing;
using System.Collections;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// UI Element for the <see cref="UltraSchedulePrintControl"/>.
	/// </summary>
	public class SchedulePrintControlUIElement : ControlUIElementBase
	{
        #region Constructor

        internal SchedulePrintControlUIElement(UltraSchedulePrintControl control)
            : base(control, control)
        {
        }

        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Uses "as", so this is null when the owning control is not an UltraSchedulePrintControl;
        /// every document lookup below goes through it.
        /// </summary>
        private UltraSchedulePrintControl PrintControl
        {
            get
            {
                return this.Control as UltraSchedulePrintControl;
            }
        }

        private UltraSchedulePrintDocument PrintDocument
        {
            get
            {
                return this.PrintControl.PrintDocument;
            }
        }

        #endregion // Properties

        #region Methods

        #region PositionTriFoldSections

        /// <summary>
        /// Splits the client area into left, center and right tri-fold sections, each built from
        /// the document's per-position style.
        /// </summary>
        private void PositionTriFoldSections()
        {
            // Create the elements for the sections on the control
            UIElement calendarSectionLeft = this.CreateTriFoldSectionElement(this.childElementsCollection, this.PrintDocument.TriFoldStyleLeft);
            // All three sections are taken from the old child list before ChildElements is
            // cleared, so existing elements can be reused.
            UIElement calendarSectionCenter = this.CreateTriFoldSectionElement(this.childElementsCollection, this.PrintDocument.TriFoldStyleCenter);
            UIElement calendarSectionRight = this.CreateTriFoldSectionElement(this.childElementsCollection, this.PrintDocument.TriFoldStyleRight);

            // Clear out the child elements
            this.ChildElements.Clear();

            // Determine the client rectangle for the control
            Rectangle rectControl = this.RectInsideBorders;

            // Four pixels are held back to leave two 2-pixel gaps between the three sections.
            int sectionWidth = rectControl.Width - 4;

            // Limit the height to the maximum calendar height.
            rectControl.Height = Math.Min(rectControl.Height, this.PrintDocument.MaximumCalendarSectionHeight);

            // Create a rectangle for the left section.
            int leftWidth = sectionWidth / 3;
            // Left and right sections share leftWidth, and the center gets whatever is left. For
            // example, a width of 305 gives sectionWidth 301 and leftWidth 100. The left section
            // covers 0–100, the center starts at 102 with width 101, and the right starts at 205,
            // so the integer-division remainder goes to the center.
            calendarSectionLeft.Rect = new Rectangle(rectControl.Left, rectControl.Top, leftWidth, rectControl.Height);
            this.ChildElements.Add(calendarSectionLeft);

            // Create a rectangle for the center section.
            calendarSectionCenter.Rect = new Rectangle(rectControl.Left + leftWidth + 2, rectControl.Top, sectionWidth - leftWidth * 2, rectControl.Height);
            this.ChildElements.Add(calendarSectionCenter);

            // Create a rectangle for the right section.
            calendarSectionRight.Rect = new Rectangle(rectControl.Right - leftWidth, rectControl.Top, leftWidth, rectControl.Height);
            // The right section is placed from the right edge, so it stays flush with that edge
            // whatever the rounding.
            this.ChildElements.Add(calendarSectionRight);
        }

        /// <summary>
        /// Maps a tri-fold style to an element type and reuses a matching element from oldElements
        /// when one exists. BlankNotesArea and LinedNotesArea give a notes element,
        /// CalendarInfoNotesArea gives a calendar-info notes element, and every other value gives a
        /// calendar section.
        /// </summary>
        private UIElement CreateTriFoldSectionElement(ArrayList oldElements, TriFoldSectionStyle sectionStyle)
        {
            switch (sectionStyle)
            {
                case TriFoldSectionStyle.BlankNotesArea:
                case TriFoldSectionStyle.LinedNotesArea:
                    NotesAreaUIElement notesElement = UIElement.ExtractExistingElement(oldElements, typeof(NotesAreaUIElement), true) as NotesAreaUIElement;

                    if (notesElement == null)
                        notesElement = new NotesAreaUIElement(this);

                    // DrawLines is set on every call, so a reused element never keeps the setting
                    // from an earlier layout.
                    notesElement.DrawLines = sectionStyle == TriFoldSectionStyle.LinedNotesArea;

                    return notesElement;
                
                case TriFoldSectionStyle.CalendarInfoNotesArea:
                    CalendarInfoNotesAreaUIElement calendarNotesSection = UIElement.ExtractExistingElement(oldElements, typeof(CalendarInfoNotesAreaUIElement), true) as CalendarInfoNotesAreaUIElement;

                    if (calendarNotesSection == null)
                        calendarNotesSection = new CalendarInfoNotesAreaUIElement(this);

                    return calendarNotesSection;

                default:
                    CalendarSectionUIElement calendarSection = UIElement.ExtractExistingElement(oldElements, typeof(CalendarSectionUIElement), true) as CalendarSectionUIElement;

                    if (calendarSection == null)
                        calendarSection = new CalendarSectionUIElement(this);

                    // Converts the tri-fold style to the matching calendar section style. Yearly
                    // maps to the multi-month view.
                    CalendarSectionStyle style;

                    switch (sectionStyle)
                    {
                        case TriFoldSectionStyle.Daily:
                            style = CalendarSectionStyle.DayView;
                            break;

                        case TriFoldSectionStyle.Weekly:
                            style = CalendarSectionStyle.WeekView;
                            break;

                        case TriFoldSectionStyle.Monthly:
                            style = CalendarSectionStyle.MonthViewSingle;
                            break;

                        case TriFoldSectionStyle.Yearly:
                            style = CalendarSectionStyle.MonthViewMulti;
                            break;

                        // Any other value falls back to DayView.
                        default:
                            style = CalendarSectionStyle.DayView;
                            break;
                    }

                    calendarSection.SectionStyle = style;

                    return calendarSection;
            }
        }

        #endregion // PositionTriFoldSections

        #region PositionCalendarDetailsElements

        /// <summary>
        /// Stacks one block per calendar detail item from the top of the client area. Each block is
        /// an optional date header followed by an appointments element, with 3 pixels after each.
        /// </summary>
        private void PositionCalendarDetailsElements()
        {
            UltraSchedulePrintControl printControl = this.Control as UltraSchedulePrintControl;
            UltraSchedulePrintDocument printDocument = printControl.PrintDocument;
            Rectangle rectControl = this.RectInsideBorders;

            CalendarDetailItem[] calendarDetails = printDocument.CurrentPageCalendarDetails;

            // With no details, the method returns before clearing, so the existing children stay
            // as they were.
            if (calendarDetails == null || calendarDetails.Length == 0)
                return;

            // The old list is kept so elements can still be extracted from it after the field is
            // set to null below.
            ArrayList oldElements = this.childElementsCollection;
            
            // Setting the child elements collection to null will allow
            // the control to treat any setting as temporary.
            this.childElementsCollection = null;

            this.ChildElements.Clear();

            for (int i = 0; i < calendarDetails.Length; i++)
            {
                CalendarDetailItem item = calendarDetails[i];

                if (item.DateHeader != null)
                {
                    DateHeaderAreaUIElement dateElem = null;
                    dateElem = UIElement.ExtractExistingElement(oldElements, typeof(DateHeaderAreaUIElement), true) as DateHeaderAreaUIElement;

                    if (dateElem == null)
                        dateElem = new DateHeaderAreaUIElement(this);

                    dateElem.HeaderInfo = item.DateHeader;

                    dateElem.Rect = new Rectangle(rectControl.X, rectControl.Y, rectControl.Width, item.DateHeader.AreaHeight);
                    this.ChildElements.Add(dateElem);

                    // The rectangle moves down past the header plus a 3-pixel gap. For example,
                    // with Y at 10 and an AreaHeight of 20, the appointments start at Y 33.
                    rectControl.Height -= item.DateHeader.AreaHeight + 3;
                    rectControl.Y += item.DateHeader.AreaHeight + 3;
                }

                CalendarDetailsAppointmentUIElement appointments = null;
                appointments = UIElement.ExtractExistingElement(oldElements, typeof(CalendarDetailsAppointmentUIElement), true) as CalendarDetailsAppointmentUIElement;

                if (appointments == null)
                    appointments = new CalendarDetailsAppointmentUIElement(this);

                appointments.CalendarDetail = item;

                // Each element takes its full width and the item's own height. The shrinking
                // rectControl.Height is never used to limit placement.
                appointments.Rect = new Rectangle(rectControl.X, rectControl.Y, rectControl.Width, item.TotalAppointmentHeight);
                this.ChildElements.Add(appointments);

                rectControl.Height -= item.TotalAppointmentHeight + 3;
                rectControl.Y += item.TotalAppointmentHeight + 3;            
            }
        }

        #endregion // PositionCalendarDetailsElements

        #region PositionMemoItemElements

        /// <summary>
        /// Stacks one MemoItemUIElement per memo item on the current page, reusing old elements
        /// where possible, with 15 pixels between items.
        /// </summary>
        private void PositionMemoItemElements()
        {
            UltraSchedulePrintControl printControl = this.Control as UltraSchedulePrintControl;
            UltraSchedulePrintDocument printDocument = printControl.PrintDocument;
            Rectangle rectControl = this.RectInsideBorders;

            MemoItem[] memoItems = printDocument.CurrentPageMemoItems;

            // Returns before touching the children when there is nothing to print.
            if (memoItems == null || memoItems.Length == 0)
                return;

            ArrayList oldElements = this.childElementsCollection;

            // Setting the child elements collection to null will allow
            // the control to treat any setting as temporary.
            this.childElementsCollection = null;

            this.ChildElements.Clear();

            for (int i = 0; i < memoItems.Length; i++)
            {
                MemoItem memoItem = memoItems[i];

                MemoItemUIElement memoElem = null;
                memoElem = UIElement.ExtractExistingElement(oldElements, typeof(MemoItemUIElement), true) as MemoItemUIElement;

                if (memoElem == null)
                    memoElem = new MemoItemUIElement(this);

                // Initialize runs on reused elements as well as new ones, so each element reflects
                // the memo item it is now assigned to.
                memoElem.Initialize(memoItem);
                memoElem.Rect = new Rectangle(rectControl.X, rectControl.Y, rectControl.Width, memoItem.TotalHeight);
                this.ChildElements.Add(memoElem);
                
                // For example, an item of TotalHeight 100 at Y 0 puts the next item at Y 115.
                rectControl.Height -= memoItem.TotalHeight + 15;
                rectControl.Y += memoItem.TotalHeight + 15;
            }
        }

        #endregion // PositionMemoItemElements

        #endregion // Methods

        #region Overrides

        /// <summary>
        ///  Returns true if scheduling appointments are printed.
        /// </summary>
        public override bool IsPrint
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the color mode for printing.
        /// </summary>
        /// <remarks>
        /// <para class="body">Indicates if the element should be printed in color or not.</para>
        /// <para class="body">The following table describes the differences in the color modes.</para>
        /// <list type="table">
        /// <listheader>
        /// <term>RenderMode</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>ColorARGB</term>
        /// <description>Prints the ui element in color mode.</description>
        /// </item>
        /// <item>
        /// <term>Grayscale</term>
        /// <description>Prints the ui element in gray mode.</description>
        /// </item>
        /// <item>
        /// <term>BlackAndWhite</term>
        /// <description>Prints the ui element in Black and White mode.</description>
        /// </item>
        /// </list>
        /// </remarks>
        public override ColorRenderMode PrintColorMode
        {
            // The color mode always comes from the print document's PrintColorStyle setting.
            get { return this.PrintDocument.PrintColorStyle; }
        }

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        /// <para class="body">]
        /// The <see cref="ControlUIElementBase"/> will position its child elements based on the information contained 
        /// in the <see cref="UltraSchedulePrintDocument"/> for the current page.
        /// </para>
        protected override void PositionChildElements()
        {
            // Dispatches on the document's print style. Styles not listed here leave the child
            // elements unchanged.
            switch (this.PrintDocument.PrintStyle)
            {
    
                case SchedulePrintStyle.Daily:
                case SchedulePrintStyle.Weekly:
                case SchedulePrintStyle.Monthly:
                case SchedulePrintStyle.Yearly:
                case SchedulePrintStyle.Timeline:
                    // The five calendar-based styles all share a single CalendarSectionUIElement,
                    // reused from the current children when present.
                    CalendarSectionUIElement element = UIElement.ExtractExistingElement(this.childElementsCollection, typeof(CalendarSectionUIElement), true) as CalendarSectionUIElement;

                    if (element == null)
                        element = new CalendarSectionUIElement(this);

                    CalendarSectionStyle sectionStyle;

                    switch (this.PrintDocument.PrintStyle)
                    {
                        case SchedulePrintStyle.Daily:
                            sectionStyle = CalendarSectionStyle.DayView;
                            break;

                        case SchedulePrintStyle.Weekly:
                            // Weekly printing follows WeeklyLayoutStyle. WeekView and any unlisted
                            // value give a week view, DayView gives a day view, and MonthView
                            // gives a single-month view.
                            switch (this.PrintDocument.WeeklyLayoutStyle)
                            {
                                case WeeklyLayoutStyle.DayView:
                                    sectionStyle = CalendarSectionStyle.DayView;
                                    break;

                                case WeeklyLayoutStyle.WeekView:
                                default:
                                    sectionStyle = CalendarSectionStyle.WeekView;
                                    break;

                                case WeeklyLayoutStyle.MonthView:
                                    sectionStyle = CalendarSectionStyle.MonthViewSingle;
                                    break;
                            }
                            break;


                        case SchedulePrintStyle.Monthly:
                            sectionStyle = CalendarSectionStyle.MonthViewSingle;
                            break;

                        case SchedulePrintStyle.Timeline:
                            sectionStyle = CalendarSectionStyle.TimelineView;
                            break;

                        // Only Yearly can reach this branch, because the enclosing case list
                        // admits just the five calendar styles.
                        default: // case SchedulePrintStyle.Yearly:
                            sectionStyle = CalendarSectionStyle.MonthViewMulti;
                            break;
                    }

                    element.SectionStyle = sectionStyle;
                    // Clearing happens after extraction, so the reused element is found before the
                    // list is emptied and is then added back.
                    this.ChildElements.Clear();

                    Rectangle rectControl = this.RectInsideBorders;
                    
                    // The section fills the full client width, but its height is capped at the
                    // document's MaximumCalendarSectionHeight.
                    rectControl.Height = Math.Min(rectControl.Height, this.PrintDocument.MaximumCalendarSectionHeight);

                    element.Rect = rectControl;

                    this.ChildElements.Add(element);                    
                    break;

                case SchedulePrintStyle.TriFold:
                    this.PositionTriFoldSections();
                    break;

                case SchedulePrintStyle.CalendarDetails:
                    this.PositionCalendarDetailsElements();
                    break;

                case SchedulePrintStyle.Memo:
                    this.PositionMemoItemElements();
                    break;

                default:
                    break;
			}
        }

        #endregion // Overrides
	}
}
