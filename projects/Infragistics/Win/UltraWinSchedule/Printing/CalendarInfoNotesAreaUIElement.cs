using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
    /// <summary>
    /// Represents a UIElement of type CalendarInfoNoteItemUIElement that displays the
    /// note description within a particular calendar section on a monthly calendar 
    /// information area printed page
    /// </summary>
    public class CalendarInfoNoteItemUIElement : TextUIElement
    {
		#region Constructor

        /// <summary>
        /// Initializes a new instance of CalendarInfoNoteItemUIElement
        /// </summary>
        /// <param name="parent">The parent element</param>
        /// <param name="note">The note for this element</param>
        public CalendarInfoNoteItemUIElement(UIElement parent, Note note)
            : base(parent, note.Description)
		{
            // Sets PrimaryContext as well, which the base constructor does not, so InitAppearance
            // can find the note.
            this.Initialize(note);
		}

        internal void Initialize(Note note)
        {
            this.PrimaryContext = note;
            this.Text = note.Description;
        }

		/// <summary>
        /// Provides the opportunity to resolve the appearance of the element.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraSchedulePrintControl control = this.Control as UltraSchedulePrintControl;

            if (control != null)
				control.PrintDocument.ResolveNoteAppearance(this.PrimaryContext as Note, ref appearance, ref requestedProps);
        }

		#endregion Constructor

		#region Base Class Overrides

        #region BorderStyle

        /// <summary>
        /// Specifies the border style of the element. Note that BorderStyle is a logical
        /// setting, which means that the actual border drawing may also be based on
        /// other UIElement properties such as BorderSides.
        /// </summary>
        /// <seealso cref="BorderSides"/>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }
        }

        #endregion //BorderStyle

        #region BorderSides

        /// <summary>
        /// Specifies which side or sides to draw the element border for. This is a flagged enum value
        /// so you can combine enum values to specify multiple sides.
        /// <para/>
        /// Note: Since UIElements do not scale their size, this value is not considered when
        /// calculating the extent of an element.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                // Only a bottom line is drawn, separating stacked notes; the area reserves
                // NoteBorderHeight for it.
                return Border3DSide.Bottom;
            }
        }

        #endregion //BorderSides

		#region DrawsBackColor

		/// <summary>
		/// Returns or sets a value that indicates whether the element is responsible for erasing
		/// its own background. The default is true.
		/// </summary>
		/// <remarks>
		/// <p class="body">If True, then the element assumes responsibilty for erasing the background
		/// in the transparent areas of the element.</p>
		/// </remarks>
		/// <seealso cref="DrawBackColor"/>
		/// <seealso cref="BackColor"/>
		/// <seealso cref="UIElement.DrawBackColor"/>
		/// <seealso cref="UIElement.BackgroundAlpha"/>
		protected override bool DrawsBackColor
		{
			get
			{
				return true;
			}
		}

		#endregion // DrawsBackColor

		#endregion // Base Class Overrides
	}

	/// <summary>
    /// Represents a UIElement of type CalendarInfoNotesAreaUIElement that displays all
    /// the notes within particular calendar section on a monthly calendar 
    /// information area printed page
    /// </summary>
    public class CalendarInfoNotesAreaUIElement : UIElement
	{
        private const int InterNoteSpacingY = 2;
        private const int NoteBorderHeight = 1;

        private TextUIElement textElement;

        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarInfoNotesAreaUIElement"/> class
        /// </summary>
        /// <param name="parent">The UIElement that is the parent element</param>
        public CalendarInfoNotesAreaUIElement(UIElement parent)
            : base(parent)
        { }

        private UltraSchedulePrintControl PrintControl
        {
            get
            {
                return this.Control as UltraSchedulePrintControl;
            }
        }

        private TextUIElement TextElement
        {
            get
            {
                if (this.textElement == null)
                    this.textElement = new NotesAreaHeaderUIElement(this, SR.GetString("PrintCalendarInfoNotesAreaHeader"));

                return this.textElement;
            }
        }

		#region Base Class Overrides

		#region BorderStyle

        /// <summary>
        /// Specifies the border style of the element. Note that BorderStyle is a logical
        /// setting, which means that the actual border drawing may also be based on
        /// other UIElement properties such as BorderSides.
        /// </summary>
        /// <seealso cref="BorderSides"/>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }
        }

		#endregion //BorderStyle

		#region InitAppearance

		/// <summary>
		/// Provides the opportunity to resolve the appearance of the element.
		/// </summary>
		/// <param name="appearance">The structure being initialized with the appearance.</param>
		/// <param name="requestedProps">A set of flags indicating the properties that are being requested.</param>
		/// <seealso cref="UIElement.InitAppearance"/>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.PrintControl.PrintDocument.ResolveCalendarInfoNotesAreaAppearance(ref appearance, ref requestedProps);
		}

		#endregion //InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements of the element.
		/// </summary>
		/// <seealso cref="IUIElement.PositionChildElements"/>
		/// <seealso cref="PositionChildElements"/>
		protected override void PositionChildElements()
        {
            UltraSchedulePrintControl control = this.PrintControl;

			if ( control == null )
				return;

			UltraSchedulePrintDocument document = control.PrintDocument;

			// Pre-cache the owner list
            DateTime rangeStartDate = document.PageStartDate;
            DateTime rangeEndDate = document.PageEndDate;
            Owner[] pageOwners = document.OwnersInPage;

            // get the printable area
            Rectangle rect = this.RectInsideBorders;

            // filled nothing if printable area is of zero size.
            if (rect.Height <= 0 || rect.Width <= 0)
                return;

            // The old children are kept aside so their note elements can be reused instead of
            // recreated each layout.
            ArrayList originalChildElementsCollection = this.childElementsCollection;
            this.childElementsCollection = null;
            this.ChildElements.Clear();

            Graphics g = document.GetMeasurementGraphics();
            // "Wj" gives a height covering both tall letters and descenders of the control font.
            int textHeight = (int)Math.Ceiling(DrawUtility.MeasureString(g, "Wj", control.Font, GdiDrawStringFlags.DisableFontFallback).Height);

            // add one due to borders
            textHeight++;
            Rectangle textRect = new Rectangle(rect.Left, rect.Top, rect.Width, textHeight);

            this.TextElement.Rect = textRect;
			this.ChildElements.Add(this.TextElement);

            rect.Y += textRect.Height;
            rect.Height -= textRect.Height;

            // The header is placed before this check, so it shows even when the page has no notes.
            NotesSubsetCollection notes = document.CalendarInfo.GetNotesInRange(rangeStartDate, rangeEndDate, pageOwners);

            // if empty or printing area is of zero height then return
            if (notes.Count == 0 || rect.Height <= 0)
                return;
            
            UltraCalendarLook look = document.CalendarLook;
            Font noteFont = document.NoteFont;
            // NoWrap keeps each note to one line, matching the MultiLine and WrapText settings
            // below.
            StringFormat noteStringFormat = new StringFormat(StringFormatFlags.NoWrap);

            DateTime currentDate = DateTime.MinValue;

            bool dayOfWeekVisible = false;

            foreach (Note note in notes)
            {
                // Day-of-week visibility is recomputed only when the date changes, since notes for
                // one date come together.
                if (note.Date != currentDate)
                {
                    currentDate = note.Date;
                    dayOfWeekVisible = document.IsDayOfWeekVisible(note.Date.DayOfWeek);
                }
                
                if (dayOfWeekVisible)
                {
                    // A separate font is built only when the note's own appearance sets font data;
                    // otherwise the shared note font is used.
                    bool hasAppearance = note.HasAppearance && note.Appearance.HasFontData;

                    Font actualNoteFont = null;
                    if (hasAppearance)
                    {
                        AppearanceData tempAppearance = new AppearanceData();
                        AppearancePropFlags tempAppearanceFlags = SchedulePrintUtilities.NoteTextAppearancePropFlags;
                        look.ResolveNoteAppearance(null, note, ref tempAppearance, ref tempAppearanceFlags, false, true);
                        actualNoteFont = tempAppearance.CreateFont(noteFont);
                    }

                    if (null == actualNoteFont)
                        actualNoteFont = noteFont;

                    Size textStretch = Size.Ceiling(DrawUtility.MeasureString(g, note.Description, actualNoteFont,
                        rect.Width, noteStringFormat, GdiDrawStringFlags.DisableFontFallback));
                    // The extra pixel leaves room for the bottom border.
                    textStretch.Height += 1; // add a pixel for the note border

                    // Reuses an old note element when one is left, and reinitializes it with the
                    // current note.
                    CalendarInfoNoteItemUIElement noteElement = UIElement.ExtractExistingElement(originalChildElementsCollection, typeof(CalendarInfoNoteItemUIElement), true) as CalendarInfoNoteItemUIElement;
                    if (noteElement == null)
                        noteElement = new CalendarInfoNoteItemUIElement(this, note);
                    else
                        noteElement.Initialize(note);

                    noteElement.MultiLine = false;
                    noteElement.WrapText = false;
                    noteElement.Rect = new Rectangle(rect.X, rect.Y, rect.Width, textStretch.Height);				
                    this.ChildElements.Add(noteElement);

                    rect.Height -= textStretch.Height + InterNoteSpacingY;
                    rect.Y += textStretch.Height + InterNoteSpacingY;

                    // Only a font created for this note is disposed; the shared document font must
                    // stay alive.
                    if (null != actualNoteFont && (Object)noteFont != (Object)actualNoteFont)
                        actualNoteFont.Dispose();

                    // A note that overflows is still added; only the following notes are dropped.
                    if (rect.Height <= 0) break; // no more space.
                }
            }						

            // cleanup
            if (null != noteStringFormat)
                noteStringFormat.Dispose();
        }
		#endregion // PositionChildElements

		#endregion //Base Class Overrides
    }
}
