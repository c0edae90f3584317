/*
 * Lays out, draws and handles input for one appointment in a day-view schedule grid, with two
 * layout paths: a classic layout with a colored time bar on the left, and a rounded Office2007
 * layout. PositionChildElements builds the child elements (symbols, image, editor text, location
 * text) from the resolved appearance and reuses elements from the previous layout where it can.
 * The classic layout records the editor element in lastApptTextElement and clears wasTextMeasured.
 * AppointmentTextFits then measures lazily against that element, and the mouse-enter tooltip
 * depends on the result. OnMouseDown records whether a press starts a resize and from which edge,
 * and SelectableItem reads that state to return either a time slot for resizing or the appointment
 * itself. A nested accessible object exposes the element's state, selection and sibling
 * navigation.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Globalization;
using Infragistics.Win.AppStyling;
using Infragistics.Shared.Serialization;
using System.Text;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	#region AppointmentUIElement Class

	/// <summary>
	/// UIElement class for day view activity areas.
	/// </summary>
	public class AppointmentUIElement : UIElement
	{
		#region Member variables

		/// <summary>
		/// Cached result of MeasureAppointmentText. It is meaningful only while wasTextMeasured is
		/// true, so read it through AppointmentTextFits rather than directly.
		/// </summary>
		private bool					appointmentTextFits = false;
		/// <summary>
		/// Tooltip bounds for text that does not fit. MeasureAppointmentText only overwrites it
		/// when the text overflows, so otherwise it keeps its earlier value, which starts as an
		/// empty rectangle.
		/// </summary>
		private Rectangle				appointmentTextRect = new Rectangle(0,0,0,0);
		/// <summary>
		/// Set at the end of OnMouseDown. OnDoubleClickHelper checks it so that the appointment
		/// dialog opens only for a double click that began with the left button.
		/// </summary>
		private MouseButtons			lastMouseDownButton = MouseButtons.None;
		/// <summary>
		/// Set together with resizingFromBottom by PointInAdjustableArea during OnMouseDown, and
		/// cleared again when a handler cancels the resize. SelectableItem reads both flags to
		/// decide whether a drag resizes the appointment or selects it.
		/// </summary>
		private bool					operationIsResize = false;
		private bool					resizingFromBottom;
		/// <summary>
		/// The editor element placed by the classic layout; it supplies the text and rectangle used
		/// to measure the appointment text. Every layout clears it first, and the Office2007 layout
		/// never sets it.
		/// </summary>
		private EmbeddableUIElementBase	lastApptTextElement = null;
		/// <summary>
		/// Cleared by every layout pass, so the next read of AppointmentTextFits measures again
		/// against the new child rectangles.
		/// </summary>
		private bool					wasTextMeasured = false;

		/// <summary>
		/// Built on first access by AccessibilityInstance. Initialize clears it so that the name
		/// and description are rebuilt for the new appointment.
		/// </summary>
		private AppointmentUIElementAccessibleObject accessibleInstance = null;
		#endregion //Member variables

		#region Constants

		/// <summary>
		/// Default font settings exposed to other code in the assembly; nothing in this class reads
		/// them.
		/// </summary>
		internal static readonly string FONT_NAME = "Tahoma";
		internal static readonly int FONT_SIZE = 8;
		internal static readonly DefaultableBoolean FONT_BOLD = DefaultableBoolean.False;
		internal static readonly DefaultableBoolean FONT_ITALIC = DefaultableBoolean.False;
		internal static readonly DefaultableBoolean FONT_UNDERLINE = DefaultableBoolean.False;
		internal static readonly DefaultableBoolean FONT_STRIKEOUT = DefaultableBoolean.False;
		/// <summary>
		/// The color bar width plus 2 pixels. It is the left inset for symbols and text in the
		/// classic layout, and also the width of the hit area tested by PointInColorBar.
		/// </summary>
		internal static readonly int LEFT_MARGIN = TimeSlotUIElement.COLOR_BAR_WIDTH + 2;

		#endregion //Constants

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent element object</param>
		/// <param name="appointment">The appointment object</param>
		public AppointmentUIElement( UIElement parent, Appointment appointment ) : base ( parent ) 
		{
			// The appointment lives only in PrimaryContext. The Appointment property reads it back
			// with an as cast, so a context that is not an Appointment reads as null.
			this.PrimaryContext = appointment;
		}

		#endregion //Constructors

		/// <summary>
		/// Initializes the element with a new <see cref="Appointment"/>
		/// </summary>
		/// <param name="appointment">The new element associated with this element.</param>
		public void Initialize( Appointment appointment )
		{
			// Dropped so that the next AccessibilityInstance read builds a name and description
			// for the new appointment instead of the old one.
			this.accessibleInstance = null;

			this.Appointment = appointment;
		}

		#region PositionChildElements
		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Invalidates the cached text measurement, because the child rectangles that the
			// measurement depends on are about to change.
			this.wasTextMeasured = false;
			this.lastApptTextElement = null;

			// Get the old child elements collection to extract existing child elements from
			UIElementsCollection oldElements = this.ChildElements;

			// Discards the current child list. Children are added back below, and elements from
			// the previous pass are reachable only through oldElements, where
			// ExtractExistingElement can pull them out for reuse.
			this.childElementsCollection = null;

			// Local reference to the DayView
			UltraDayView dayView = this.DayView;

			// Local reference to the appointment contained in this UIElement
			Appointment appointment = this.Appointment;

			// Check for the Office2007 layout
			bool isOffice2007 = ( this.DayView.ViewStyleResolved == ViewStyle.Office2007 );

			// The Office2007 layout is handled entirely in its own method and returns early, so
			// childElementsPositioningDate is not set on that path.
			if ( isOffice2007 )
			{				
				PositionChildElementsOffice2007( oldElements );
				return;
			}

			// set a context for the child TimeSlotUIElements
			dayView.childElementsPositioningDate = (DateTime)this.Parent.GetContext( typeof( System.DateTime ) );

			Rectangle symbolRect  = new Rectangle( 0, 0, 0, 0 );

			Rectangle rectInsideBorders = this.RectInsideBorders;

			if ( dayView.IsPrint )
			{
				// When printing, the layout is restricted to the part of the element that is
				// actually clipped into view, so symbols and text are placed within the printed
				// area.
				rectInsideBorders.Intersect( this.ClipRect );
			}

			//---------------------------------------------------
			// Create the child elements
			//---------------------------------------------------

			SymbolCharactersUIElement symbolElement = new SymbolCharactersUIElement( this, appointment );

			// Get the bounds of the Symbols UIElement
			Size sizeForSymbolUIElement = symbolElement.GetSize( rectInsideBorders.Height );

			// GetSize returns Size.Empty when there is nothing to show. In that case the element
			// is discarded rather than added, and the text area below is not shifted.
			if ( sizeForSymbolUIElement != Size.Empty )
			{
				// Symbols sit just right of the color-bar margin and 4 pixels below the top inside
				// edge.
				symbolElement.Rect = new Rectangle( rectInsideBorders.Left + LEFT_MARGIN,
					rectInsideBorders.Top + 4,
					sizeForSymbolUIElement.Width, 
					sizeForSymbolUIElement.Height );


				this.ChildElements.Add( symbolElement );
			}
			else
			{
				symbolElement = null;
			}

			// Get the embeddable element
			IEditableActivity editable = appointment;
			// ExtractExistingElement looks in the previous children for an element of the editor's
			// embeddable type tied to this appointment. GetEmbeddableElement receives it as its
			// last argument so it can reuse that element instead of building a new one.
			EmbeddableEditorBase editor = dayView.EditorInfoProvider.GetEditor( editable );
			EmbeddableUIElementBase embeddableElement = 
				ExtractExistingElement( oldElements, editor.GetEmbeddableElementType(), true, appointment ) as EmbeddableUIElementBase;

			bool includeEditElements = dayView.ShouldIncludeEditElements( editable );
			
			embeddableElement = dayView.EditorInfoProvider.GetEditor( editable ).GetEmbeddableElement( this, 
				dayView.EmbeddableEditorOwner, 
				appointment, 
				includeEditElements, 
				false, 
				false, 
				false,
				embeddableElement );


			// Get the entire text rectangle and shrink it by a little bit	    
			Rectangle textRect = rectInsideBorders;
			// A 2-pixel gap used three ways: as the top inset of the text, as the spacing after
			// the symbols, and as the inward nudge for right- or bottom-aligned images.
			int shrinkBy = 2;

			// The text area starts after the color-bar margin. For example, with an inside
			// rectangle at X 10 and width 100, the text starts at 10 + LEFT_MARGIN and loses the
			// same amount of width.
			textRect.X += LEFT_MARGIN;
			textRect.Width -= LEFT_MARGIN;

			// In Office2007 view style, don't shrink the height. The appointment text needs to be
			// vertically centered.
			// 
			if ( ! isOffice2007 )
			{
				textRect.Y += shrinkBy;
				textRect.Height -= shrinkBy;
			}

			if ( null != symbolElement )
			{
				// The text moves past the symbols plus the gap. For example, a 16-pixel-wide
				// symbol element moves the text 18 pixels right and makes it 18 pixels narrower.
				textRect.X = textRect.X + ( symbolElement.Rect.Width + shrinkBy );
				textRect.Width = textRect.Width - ( symbolElement.Rect.Width + shrinkBy );
			}

			// Resolve the appearance props
			AppearanceData appData = new AppearanceData( );
			// Only the image and its alignment are requested, because this layout resolves nothing
			// else here.
			AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
			this.InitAppearance( ref appData, ref flags );

			// Create the image UIElement and set the correct size and position
			if ( null != appData.Image && appData.Image is System.Drawing.Image )
			{
				Image resolvedImage = appData.Image as Image;				

				ImageUIElement imageElement = new ImageUIElement( this, resolvedImage );

				// Resize the image only if it doesn't fit the calculated area
				Size imageSize = new Size( Math.Min( resolvedImage.Width, textRect.Width ), Math.Min( resolvedImage.Height, textRect.Height ) );

				// The image keeps its natural size unless it is larger than the text area; in that
				// case each dimension is clamped to the text area before the image is aligned
				// inside it.
				Rectangle imageRect = UltraMonthViewSingleBase.GetAlignedRectangle( imageSize, AppearanceData.ContentAlignmentFromHVAlign( appData.ImageHAlign, appData.ImageVAlign ), textRect );
				
				// Right- and bottom-aligned images are pulled 2 pixels inward so they do not touch
				// the border.
				if ( appData.ImageHAlign == Infragistics.Win.HAlign.Right )
				{
					imageRect.X -= shrinkBy;
				}
				if ( appData.ImageVAlign == Infragistics.Win.VAlign.Bottom )
				{
					imageRect.Y -= shrinkBy;
				}

				imageElement.Rect = imageRect;
				

				// Adjust the bounds of the embeddable UIElement if needed
				if ( Infragistics.Win.HAlign.Center != appData.ImageHAlign )
				{
					// Subtract the image width from the embeddable element width
					textRect.Width -= imageRect.Width;

					// Left and default alignment require the embeddable UIElement's
					// x position to be adjusted to the right
					if ( Infragistics.Win.HAlign.Left == appData.ImageHAlign ||
						Infragistics.Win.HAlign.Default == appData.ImageHAlign )
					{
						// Left or default alignment pushes the text right by the image width.
						// Right alignment only narrows the text. A centered image leaves the text
						// rectangle unchanged and overlaps it.
						textRect.X += imageRect.Width;
					}
				}

				// Add the element to the collection
				this.ChildElements.Add( imageElement );					
			}

			// Set the embeddable element to it's correct bounds adjusted as needed for the Symbol and Image UIElements
			embeddableElement.Rect = textRect;
			// Recorded so that AppointmentTextFits can later read this element's value and
			// rectangle when it measures the text.
			this.lastApptTextElement = embeddableElement;

			// Added last, so in the child list it follows the symbol and image elements.
			this.ChildElements.Add( embeddableElement );
		}
		#endregion PositionChildElements

		#region PositionChildElementsOffice2007
		/// <summary>
		/// Office2007 layout. remainingRect starts as the inside rectangle and shrinks as the image
		/// takes its share on the left or right and the symbols take theirs on the right. The
		/// editor and the location text then share what is left: stacked when the appointment spans
		/// several slots, side by side otherwise. In edit mode the image, symbols and location are
		/// skipped, and the editor gets all the remaining space.
		/// </summary>
		private void PositionChildElementsOffice2007( UIElementsCollection oldElements )
		{
			UltraDayView dayView = this.DayView;
			Rectangle rectInsideBorders = this.RectInsideBorders;			
			Appointment appt = this.Appointment;

			// Check for reminder or recurring appointment
			bool hasReminder = appt.GetHasReminder( true );
			bool hasRecurrence = ( appt.RecurringAppointmentRoot != null );
			// Symbols (reminder and recurrence indicators) are shown only when at least one of the
			// two applies.
			bool displaySymbol = ( hasReminder || hasRecurrence ) ? true : false;

			// This drives the vertical arrangement below: multi-slot appointments stack content
			// from the top, while single-slot ones center it vertically.
			bool spansMultipleSlots = UltraDayView.SpansMultipleTimeSlots( appt, dayView.TimeSlotInterval );
			IEmbeddableEditorOwner context = dayView;
			// An appointment that is about to enter edit mode is treated as already editing. The
			// layout therefore gives the editor the full space before editing actually starts.
			bool isInEditMode = context.IsActivityInEditMode( appt ) || 
				dayView.activityEnteringEditMode == appt;

			Rectangle imageRect = Rectangle.Empty;
			Rectangle remainingRect = rectInsideBorders;

			AppearanceData appData = new AppearanceData();
			// All render properties are requested because TextHAlign and the text appearance
			// passed to MeasureString are read later in this method.
			AppearancePropFlags flags = AppearancePropFlags.AllRenderAndCursor;

			this.InitAppearance( ref appData, ref flags );
			Image image = appData.Image as Image;

			if ( ! isInEditMode && null != image )
			{
				imageRect = remainingRect;
				// Both dimensions are clamped to the height minus 2, even the width. For example,
				// a 32x32 image in a 20-pixel-high area becomes 18x18.
				imageRect.Size = new Size( 
					Math.Min( remainingRect.Height - 2, image.Width ),
					Math.Min( remainingRect.Height - 2, image.Height ) );

				// Right alignment puts the image 1 pixel inside the right edge, and center
				// alignment centers it horizontally. Left and default alignment leave it at the
				// left edge.
				if ( Infragistics.Win.HAlign.Right == appData.ImageHAlign )
					imageRect.X = remainingRect.Right - imageRect.Size.Width - 1;
				else if ( Infragistics.Win.HAlign.Center == appData.ImageHAlign )
					imageRect.X = rectInsideBorders.Left + ( remainingRect.Width / 2 - imageRect.Width / 2 );

				// Only left or right images take width away from the text. Center and default
				// alignment leave remainingRect at full width.
				if ( Infragistics.Win.HAlign.Left == appData.ImageHAlign || 
					Infragistics.Win.HAlign.Right == appData.ImageHAlign )
				{
					if ( Infragistics.Win.HAlign.Left == appData.ImageHAlign )
						remainingRect.X += imageRect.Width;
                    
					remainingRect.Width -= imageRect.Width;
				}

				// spans only a single time slot - use vertically centered image
				if ( ! spansMultipleSlots )
				{
					// A single-slot appointment always centers its image vertically, whatever
					// alignment the appearance asks for.
					appData.ImageVAlign = Infragistics.Win.VAlign.Middle;
				}


				if ( Infragistics.Win.VAlign.Middle == appData.ImageVAlign )
					imageRect.Y = remainingRect.Top + ( remainingRect.Height / 2 - imageRect.Height / 2 );
				else if ( Infragistics.Win.VAlign.Bottom == appData.ImageVAlign )
					imageRect.Y = remainingRect.Bottom - imageRect.Size.Height - 1;

				// Vertical space is taken away from the text only when the image is horizontally
				// centered and aligned to the top or bottom. In every other case the image sits
				// beside the text.
				if ( Infragistics.Win.VAlign.Top == appData.ImageVAlign || 
					Infragistics.Win.VAlign.Bottom == appData.ImageVAlign )
				{
					if ( Infragistics.Win.HAlign.Center == appData.ImageHAlign )
					{
						if ( Infragistics.Win.VAlign.Top == appData.ImageVAlign )
							remainingRect.Y += imageRect.Height;

						remainingRect.Height -= imageRect.Height;
					}
				}

                ImageUIElement imageElement = 
					ExtractExistingElement( oldElements, typeof( ImageUIElement ), true ) as ImageUIElement;

				if ( null == imageElement )
					imageElement = new ImageUIElement( this, image );
				else
					imageElement.Image = image;

                // Marks the image as scaled only when the clamping above made it smaller than its
                // natural size in either dimension.
                imageElement.Scaled = imageRect.Width < image.Width || imageRect.Height < image.Height;
                imageElement.Rect = imageRect;

				this.ChildElements.Add( imageElement );
			}


			SymbolCharactersUIElement symbolElement;

			#region Symbol
			// Symbols are skipped while editing, and also when the image has already used up all
			// the width.
			if ( ! isInEditMode && remainingRect.Width > 0 )
			{
				if ( displaySymbol )
				{
					symbolElement = 
						ExtractExistingElement( oldElements, typeof( SymbolCharactersUIElement ), true ) as SymbolCharactersUIElement;

					if ( null == symbolElement )
						symbolElement = new SymbolCharactersUIElement( this, appt );
					else
						symbolElement.Initialize( appt, null );

					Size symbolSize = symbolElement.GetSize( rectInsideBorders.Height );
					Rectangle symbolRect = remainingRect;

					// Symbols hug the right edge of the remaining area, 1 pixel inside it.
					symbolRect.X = remainingRect.Right - symbolSize.Width - 1;
					symbolRect.Width = symbolSize.Width;
					symbolRect.Height = symbolSize.Height;

					// Multi-slot appointments put the symbols at the bottom right; single-slot
					// appointments center them vertically.
					if ( spansMultipleSlots )
						symbolRect.Y = remainingRect.Bottom - symbolSize.Height - 1;
					else
						symbolRect.Y = remainingRect.Top + remainingRect.Height / 2 - symbolSize.Height / 2;

					symbolElement.Rect = symbolRect;

					this.ChildElements.Add( symbolElement );

					// Only the width shrinks and X stays put, so the space left for text ends
					// where the symbols begin.
					remainingRect.Width -= symbolSize.Width;
				}
			}
			#endregion //Symbol

			// After calculating the remaining rect we need to see what properties of an
			// appointment we are going to display and ultimately fit the remaining space.

			// first, the location text gets resolved
			string subjectText = isInEditMode ? 
				string.Empty : appt.Location;

			// The location, rather than the subject, is shown here. A null or empty location, or
			// edit mode, means no location element is created.
			bool hasSubject = subjectText != null && subjectText.Length > 0;

			// determine desired size, then do offset calculations later below
			Size subjectTextSize = hasSubject ? 
				dayView.MeasureString( appData, null, subjectText ) : Size.Empty;

            AppointmentLocationTextUIElement subjectTextElement = null;
			Rectangle subjectTextRect = Rectangle.Empty;

			if ( hasSubject )
			{
                subjectTextElement =
                    ExtractExistingElement( oldElements, typeof( AppointmentLocationTextUIElement ), true ) as AppointmentLocationTextUIElement;

                if ( null == subjectTextElement )
                    subjectTextElement = new AppointmentLocationTextUIElement( this, subjectText );
                else
                    subjectTextElement.Text = subjectText;
	            
				// Location text is left-aligned and vertically centered, so in the single-slot
				// case it lines up with the editor text beside it.
				subjectTextElement.TextHAlign = Infragistics.Win.HAlign.Left;
				subjectTextElement.TextVAlign = Infragistics.Win.VAlign.Middle;
			}

			// Get the embeddable element
			IEditableActivity editable = appt;
			EmbeddableEditorBase editor = dayView.EditorInfoProvider.GetEditor( editable );
			EmbeddableUIElementBase embeddableElement =
				ExtractExistingElement( oldElements, editor.GetEmbeddableElementType(), true) as EmbeddableUIElementBase;

			bool includeEditElements = dayView.ShouldIncludeEditElements( editable );
			EmbeddableEditorOwnerBase editorOwner = dayView.EmbeddableEditorOwner;
			embeddableElement = editor.GetEmbeddableElement( this, 
				editorOwner,
				appt, 
				includeEditElements, 
				false, 
				false, 
				false,
				embeddableElement );

			// While editing, the editor gets all of the remaining space
			if ( isInEditMode )
			{
				// While editing, the editor takes every pixel left after borders (image and
				// symbols were skipped above), and no location text is added.
				embeddableElement.Rect = remainingRect;
				this.ChildElements.Add( embeddableElement );
				return;
			}

			// Multi-slot appointments measure with the available width so the editor text can
			// wrap. Single-slot appointments pass 0, which the editor receives as its width
			// argument for measuring on one line.
			int editableTextWidth = spansMultipleSlots ? remainingRect.Width : 0;
			bool showStatus = ! includeEditElements;
			// The editor is measured twice, once with status and once without. The first result
			// gets at least 4 pixels of width, at least the height of the plain measurement, and
			// at most the remaining height. For example, 30x12 with status, 28x15 without and 13
			// pixels of space give 30x13.
			Size editableBestSizeWithStatus = editor.GetSize( editorOwner, appt, showStatus, true, false, editableTextWidth );
			Size editableBestSize = editor.GetSize( editorOwner, appt, false, false, false, editableTextWidth );
			editableBestSizeWithStatus.Width = Math.Max( editableBestSizeWithStatus.Width, 4 ); // to fit symbols and images
			editableBestSizeWithStatus.Height = Math.Max( editableBestSizeWithStatus.Height, editableBestSize.Height );
			editableBestSizeWithStatus.Height = Math.Min( editableBestSizeWithStatus.Height, remainingRect.Height );

			Rectangle editableRect = remainingRect;

			#region Multi-Slot Span
			if ( spansMultipleSlots )
			{
                if ( hasSubject )
                {
                    // The height left below the editor text, which the location text must fit
                    // into.
                    int remainingHeight = remainingRect.Height - editableBestSizeWithStatus.Height;

                    // When the location does not fit below, the editor gives up height so that
                    // exactly the location height remains. For example, with 40 pixels available,
                    // a 30-pixel editor and 14-pixel location text, only 10 pixels remain; the
                    // editor shrinks to 26 and the location fills 26 to 40.
                    if ( remainingHeight <= subjectTextSize.Height )
                    {
                        // not enough room below the editable text - shrink the editable text
                        editableBestSizeWithStatus.Height = remainingRect.Height - subjectTextSize.Height;
                    }
                    else
                    {
                        // Wrapping is enabled only when there is spare room, and the location
                        // height is clamped to that room.
                        subjectTextElement.WrapText = true;

                        subjectTextSize.Height = Math.Min( subjectTextSize.Height, remainingHeight );
                    }

                    // The location is never wider than the appointment's inside area.
                    subjectTextSize.Width = Math.Min( subjectTextSize.Width, rectInsideBorders.Width );

					// space for location text

                    subjectTextRect = remainingRect;
                    subjectTextRect.X += 2;

                    // The location text starts directly under the editor text, indented 2 pixels.
                    subjectTextRect.Y += editableBestSizeWithStatus.Height; // put it under editable text
                    subjectTextRect.Size = subjectTextSize;

					subjectTextElement.Rect = subjectTextRect;

					this.ChildElements.Add( subjectTextElement );
				}

				// The editor keeps its measured size at the top-left of the remaining area.
				editableRect = new Rectangle( remainingRect.Location, editableBestSizeWithStatus );

				embeddableElement.Rect = editableRect;
				this.ChildElements.Add( embeddableElement );

				return;
			}
			#endregion //Multi-Slot Span

			/* 
			 * space for appointment editable minus 
			 * text on right of embeddable element, additionally used 
			 * to center element into remaining rect
			 */

			int editableWidth = Math.Min( editableBestSizeWithStatus.Width, remainingRect.Width );
			// Single-slot appointments place the editor and the location text on one row. The
			// editor takes its measured width, and the location gets whatever width is left on its
			// right.
			editableRect.Width = editableWidth;

			if ( editableWidth >= remainingRect.Width )
			{
				// When the editor needs the full width, the location element is dropped and not
				// added, even if it was created above.
				subjectTextElement = null;
			}
			else
			{
				subjectTextRect = remainingRect;
				subjectTextRect.X += editableWidth;
				subjectTextRect.Width = remainingRect.Width - editableWidth;
			}

			int totalWidth = 0;
			// A shown location always fills the rest of the row, so the total equals the full
			// width. The alignment offset below therefore only takes effect when no location is
			// shown.
			totalWidth += null != embeddableElement ? editableRect.Width : 0;
			totalWidth += null != subjectTextElement ? subjectTextRect.Width : 0;

			int offset = 0;

			// center element
			if ( totalWidth < remainingRect.Width )
			{
				// Spare width is distributed by TextHAlign. For example, 100 pixels available and
				// 60 used leave 40: Center shifts by 20, Right shifts by 39, and Left or default
				// leaves the offset at 0.
				int center = remainingRect.Width - totalWidth;
				switch( appData.TextHAlign )
				{
					case Infragistics.Win.HAlign.Center:
						offset = center / 2;
						break;
					case Infragistics.Win.HAlign.Right:
						offset = center - 1;
						break;
					default:
						break;
				}
			}
                
			if ( null != embeddableElement )
			{
				editableRect.Offset( offset, 0 );
				embeddableElement.Rect = editableRect;

				this.ChildElements.Add( embeddableElement );
			}
		
			if ( null != subjectTextElement )
			{
				subjectTextRect.Offset( offset, 0 );
				subjectTextElement.Rect = subjectTextRect;

				this.ChildElements.Add( subjectTextElement );
			}
		}
		#endregion //PositionChildElementsOffice2007

		#region ClipChildren
		/// <summary>
		/// Returns a value determining whether child elements should be clipped when drawn
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				// Children are clipped to this element when they are drawn, so oversized text or
				// images never paint outside the appointment.
				return true;
			}
		}
		#endregion ClipChildren

        #region Region

        /// <summary>
        /// Determines the region of the element. Overidden to draw in the Office2007 style
        /// </summary>
        public override Region Region
        {
            // In Office2007 the shape is either the irregular shape of a short appointment or a
            // rectangle with 4-pixel rounded corners. Corners are left square on any edge where
            // the appointment continues into another day. Other styles use the base region.
            get
            {
				// For Office2007 appointments, we need to return the region with rounded 
				// corners for drawing appointment borders.
				// 
                if ( this.DayView.ViewStyleResolved == ViewStyle.Office2007 )
                {
                    bool spansLessThanOneTimeSlot = this.DurationSpansLessThanOneTimeSlot;
                    if ( spansLessThanOneTimeSlot )
                    {
                        // The irregular shape is used only when the element is wider than two
                        // indents. Narrower ones fall back to the rounded rectangle. BorderSides
                        // and DrawBorders apply the same test so that outline and fill agree.
                        if ( Rect.Width > IrregularRegionIndentation * 2 )
                        {
                            return this.GetIrregularRegion( this.DurationRatio );
                        }
                    }

                    Rectangle rect = this.Rect;

                    Corners corners = Corners.All;

                    bool top = true, bottom = true;
                    this.GetRoundedCornerInfo( out top, out bottom );

                    // Dropping the top corners lets this day's piece join the previous day's piece
                    // without a visible rounded seam; the bottom works the same way.
                    if ( ! top )
                        corners &= ~( Corners.TopLeft | Corners.TopRight );
                    if ( ! bottom )
                        corners &= ~( Corners.BottomLeft | Corners.BottomRight );

                    return DrawUtility.CreateRoundedRegion( rect, 4, corners );
                }

                return base.Region;
            }
        }

		// In order to be able to round all the appointments instance that belong to the same
		// appointment such that the entire appointment looks like a rounded rect, we need to
		// know if this appointment instance is the same day instance as the day where it begins
		// or ends.
		// 
		private void GetRoundedCornerInfo( out bool top, out bool bottom )
		{
			// With no DayUIElement ancestor, all corners stay rounded.
			top = true;
			bottom = true;

			DayUIElement dayUIElem = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
			if ( null != dayUIElem )
				AppointmentUIElement.GetRoundedCornerInfo( this.Appointment, dayUIElem.Date,
					out top, out bottom );
		}

		/// <summary>
		/// Decides whether the appointment starts and ends within the logical day containing date.
		/// top is false when it starts before the day's start, and bottom is false when it ends
		/// after the day's end. A null appointment leaves both true.
		/// </summary>
		internal static void GetRoundedCornerInfo( Appointment appointment, DateTime date,
			out bool top, out bool bottom )
		{
			top = true;
			bottom = true;

			if ( null == appointment )
				return;

			// Calendar-day bounds serve as a fallback; a calendar info replaces them with the
			// logical day extent.
			DateTime logicalDayStart = UltraCalendarInfo.ForceEarliestTimeOfDay( date );
			DateTime logicalDayEnd = UltraCalendarInfo.ForceLatestTimeOfDay( date );

			UltraCalendarInfo calInfo = appointment.CalendarInfo;
			if ( null != calInfo )
				calInfo.GetLogicalDayExtent( date, out logicalDayStart, out logicalDayEnd );

			if ( appointment.StartDateTime < logicalDayStart )
				top = false;

			// One second is subtracted so that an appointment ending exactly when the next day
			// begins still counts as ending on this day. For example, if the logical day ends at
			// 23:59:59, an end of 00:00 next day becomes 23:59:59, which is not after the day end.
			DateTime end = appointment.EndDateTime.Subtract( new TimeSpan( 0, 0, 1 ) );
			if ( end > logicalDayEnd )
				bottom = false;
		}

        /// <summary>
        /// Builds the irregular shape by combining four pieces: the main rectangle, with only its
        /// right corners rounded; a left strip as tall as the appointment's share of its slot; a
        /// narrow strip below that; and an ellipse whose lower curve forms the arc.
        /// </summary>
        private Region GetIrregularRegion( float durationRatio )
        {
            Rectangle mainRect;
            Rectangle partialRect;
            Rectangle arcRect;
            Rectangle ellipseRect;
            this.GetIrregularRegionInfo( durationRatio, out mainRect, out partialRect, out arcRect, out ellipseRect );

            Corners horzCorners = Corners.All;
            // The left corners stay square because the main rectangle joins the left strips there.
            horzCorners &= ~( Corners.TopLeft | Corners.BottomLeft );

            Region region = DrawUtility.CreateRoundedRegion( mainRect, 4, horzCorners );
            region.Union( partialRect );
            region.Union( arcRect );

            using ( GraphicsPath path = new GraphicsPath() )
            {
                path.AddEllipse( ellipseRect );
                region.Union( path );
            }

            return region;
        }

        /// <summary>
        /// Computes the pieces of the irregular shape. For example, with an indent of 3, a
        /// rectangle (0,0,100,20) and a ratio of 0.5: main is X 6 and width 94, the partial strip
        /// is 6 wide and 10 high, the bottom remainder is 10, the arc strip is (3,10,3,7), the
        /// radius is 3 and the ellipse is (3,14,6,6).
        /// </summary>
        private void GetIrregularRegionInfo(
            float durationRatio,
            out Rectangle mainRegionRect,
            out Rectangle partialRegionRect,
            out Rectangle arcRegionRect,
            out Rectangle arcEllipseRect )
        {
            int indent = IrregularRegionIndentation;
            Rectangle rect = this.Rect;

            // Main region
            mainRegionRect = rect;
            mainRegionRect.X += indent * 2;
            mainRegionRect.Width -= indent * 2;

            // Partial region
            partialRegionRect = rect;
            partialRegionRect.Width = indent * 2;

            // The strip is at least 4 pixels high, even for very short durations.
            int partialHeight = Math.Max( 4, (int)( rect.Height * durationRatio ) );
            partialRegionRect.Height = partialHeight;

            int bottomRegionHeight = Math.Max( 1, rect.Height - partialHeight );
            arcRegionRect = Rectangle.Empty;
            arcEllipseRect = Rectangle.Empty;

            // When the part below the strip is no taller than one indent, the arc strip collapses
            // to zero height and only the ellipse shapes the curve.
            int tmpHeight = bottomRegionHeight > indent ?
                bottomRegionHeight - indent :
                bottomRegionHeight;

            arcRegionRect = new Rectangle( partialRegionRect.Left + indent,
                partialRegionRect.Bottom,
                indent,
                bottomRegionHeight > indent ? tmpHeight : 0 );

            // Ellipse arc (a bottom part of this ellipse is drawn to indicate the arc)
            // keep in bounds of tiny region
            int radius = Math.Min( indent, bottomRegionHeight );

            // offset by one to the right if a smaller than the normal radius 
            // is used
            int xOffset = radius < indent ? 1 : 0;

            // A radius smaller than the indent also shifts the ellipse 1 pixel right, as the
            // preceding comment notes. The ellipse sits with its bottom on the arc strip's bottom.
            arcEllipseRect = new Rectangle(
                arcRegionRect.Left + xOffset,
                arcRegionRect.Bottom - radius,
                radius * 2,
                radius * 2 );
        }

        internal static int IrregularRegionIndentation
        {
            // The indent used by the irregular shape, by RectInsideBorders and by the left bar in
            // DrawBackColor equals the shadow depth.
            get { return AppointmentShadowUIElement.SHADOW_DEPTH; }
        }

        /// <summary>
        /// The visible appointment minutes divided by the minutes of the slots it covers. For
        /// example, 15 minutes in a single 30-minute slot gives 0.5.
        /// </summary>
        internal float DurationRatio
        {
            get
            {
                int slotMinutes;
                int apptMinutes;
                this.GetVisibleApptAndSlotMinutes( out slotMinutes, out apptMinutes );

                float ratio = (float)apptMinutes / slotMinutes;

                return ratio;
            }
        }

        internal bool DurationSpansLessThanOneTimeSlot
        {
            get
            {
                UltraDayView dayView = this.DayView;

                int timeSlotInterval = (int)dayView.TimeSlotInterval;
                // Intervals shorter than 2 minutes are never treated as short, so such
                // appointments keep the rounded-rectangle shape.
                if ( timeSlotInterval < 2 )
                    return false;

                Appointment appt = this.Appointment;
                TimeSpan appDuration = appt.EndDateTime.Subtract( appt.StartDateTime );
                // Duration is truncated to whole minutes before it is compared with the slot
                // interval.
                int appMinutes = (int)appDuration.TotalMinutes;

                if ( appMinutes < timeSlotInterval )
                {
                    bool top, bottom;
                    GetRoundedCornerInfo( out top, out bottom );

                    // The appointment continues past this day.
                    // 
                    if ( !bottom )
                        return false;
                }

                return appMinutes < timeSlotInterval;
            }
        }

        #endregion // Region

        #region ClipSelf

        /// <summary>
        /// Returns true if parent clipping should be done prior to drawing this element
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                // Clipping to the parent first is needed only for the rounded Office2007 shape;
                // the classic rectangle does not use it.
                return ( this.DayView.ViewStyleResolved == ViewStyle.Office2007 );
            }
        }

        #endregion ClipSelf

        #region BorderStyle

        /// <summary>
        /// Gets the border style
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // A selected appointment uses the Rounded4 border style, others use Rounded3; the
                // classic style is always solid.
                if ( this.DayView.ViewStyleResolved == ViewStyle.Office2007 )
                    return this.Appointment.Selected ? UIElementBorderStyle.Rounded4 : UIElementBorderStyle.Rounded3;

                return UIElementBorderStyle.Solid;
            }
        }

        #endregion BorderStyle

        #region BorderSides

        /// <summary>
        /// Overridden. For the office 2007 view style takes into account the rounded corners.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                UltraDayView view = this.DayView;
                bool isOffice2007 = null != view && view.ViewStyleResolved == ViewStyle.Office2007;
                if ( ! isOffice2007 )
                    return Border3DSide.All;

                Border3DSide borders = Border3DSide.All;

                bool spansLessThanOneTimeSlot = this.DurationSpansLessThanOneTimeSlot;
                if ( spansLessThanOneTimeSlot )
                {
                    // The left border is dropped only when the irregular shape is actually used,
                    // because DrawBorders then draws that side itself.
                    if ( Rect.Width > IrregularRegionIndentation * 2 )
                        borders &= ~( Border3DSide.Left );
                }

                // In order to be able to round all the appointments instance that belong to the same
                // appointment such that the entire appointment looks like a rounded rect, we need to
                // know if this appointment instance is the same day instance as the day where it begins
                // or ends.
                // 
                bool top = true, bottom = true;
                this.GetRoundedCornerInfo( out top, out bottom );

                if ( ! top )
                    borders &= ~( Border3DSide.Top );
                if ( ! bottom )
                    borders &= ~( Border3DSide.Bottom );
                
                return borders;
            }
        }
        #endregion BorderSides

        #region InitAppearance
		/// <summary>
		/// Overridden. Resolved the appearance
		/// </summary>
		/// <param name="appearance">Appearance structure to populate</param>
		/// <param name="requestedProps">Requested appearance properties</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Resolve the appearance through the day view
			this.DayView.ResolveAppointmentAppearance( this.Appointment, ref appearance, ref requestedProps );

		    // The day view resolves the appointment-specific values first. The base call then
		    // fills in whatever is still unset.
		    base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion //InitAppearance

		#region DrawForeground
		/// <summary>
		/// Draws the foreground
		/// </summary>
		/// <param name="drawParams">Parameters used to draw an element.</param>
        protected override void DrawForeground( ref UIElementDrawParams drawParams )
        {
            // Office2007 uses the default foreground. The classic style draws a divider line, an
            // idle-colored bar, and over it the appointment's bar color over the part of the bar
            // that corresponds to its duration.
            if ( this.DayView.ViewStyleResolved == ViewStyle.Office2007 )
            {
				base.DrawForeground( ref drawParams );
				
				return;
            }
           
            Rectangle rect = this.RectInsideBorders;

            // The divider sits 2 pixels left of the end of the color bar, across the full inside
            // height.
            Pen pen = drawParams.GetPen( DrawCache.PenType.SystemPen, drawParams.AppearanceData.BorderColor );
            drawParams.Graphics.DrawLine( pen,
                new Point( rect.Left + TimeSlotUIElement.COLOR_BAR_WIDTH - 2, rect.Top ),
                new Point( rect.Left + TimeSlotUIElement.COLOR_BAR_WIDTH - 2, rect.Bottom ) );

            // we also want to draw our color bar (like with tracks)
            Rectangle barRect = rect;
            barRect.Width = TimeSlotUIElement.COLOR_BAR_WIDTH - 2;

            Rectangle boundsRect = barRect;
            // The idle fill starts 1 pixel lower so it does not cover the top border.
            boundsRect.Y += 1;
            boundsRect.Height -= 1;

            UltraDayView view = this.DayView;
            SolidBrush idleBrush = drawParams.CreateSolidBrush( view.IdleTimeBarColor );
            drawParams.Graphics.FillRectangle( idleBrush, boundsRect );
            idleBrush.Dispose();

            int apptMinutes;
            int slotMinutes;
            this.GetVisibleApptAndSlotMinutes( out slotMinutes, out apptMinutes );

            // A zero-minute appointment gets a small triangular flag, 6 pixels tall at the top of
            // the bar, instead of a bar.
            if ( apptMinutes == 0 )
            {
                Point[] points = new Point[3];
                points[0] = new Point( barRect.X - 1, barRect.Y);
                points[1] = new Point( barRect.Right, barRect.Y );
                points[2] = new Point( barRect.Right, barRect.Y + 6);

                SolidBrush brush = drawParams.CreateSolidBrush( this.Appointment.BarColor );
                Pen borderPen = drawParams.GetPen( DrawCache.PenType.Border3DPen, SystemColors.ControlDarkDark );
                drawParams.Graphics.FillPolygon( brush, points );
                drawParams.Graphics.DrawPolygon( borderPen, points );

                brush.Dispose();
                return;
            }
            else if ( apptMinutes != slotMinutes )
            {
                // The ratio is capped at 1, so the colored bar never claims more than the slots it
                // covers.
                float durationRatio = 0;
                int boundsHeight;

                // Force floating point division
                if (apptMinutes > slotMinutes)
                    durationRatio = 1;
                else
                    durationRatio = (float)apptMinutes / slotMinutes;

                // The bar starts at the point within its first slot where the appointment begins.
                int offset = this.GetPixelOffsetIntoTimeSlot();
                barRect.Y += offset;

                // Pixel height of the covered slots. For example, 60 slot minutes with a 30-minute
                // interval and 20-pixel slots give 40 pixels; 45 appointment minutes then give a
                // 30-pixel bar.
                int pixelHeightOfTimeSlot = 
                    ( slotMinutes / (int) view.TimeSlotInterval ) * view.Metrics.TimeSlotHeight;

                int desiredBarHeight = Convert.ToInt32( pixelHeightOfTimeSlot * durationRatio );
                barRect.Height = Math.Min( rect.Height, desiredBarHeight );

                // Ensure that the bar does not overflow the cell rectangle
                boundsHeight = barRect.Y + barRect.Height;
                // Trims the bar so that the offset plus its height stays within the element's
                // inside bottom.
                if( boundsHeight > rect.Bottom )
                {
                    barRect.Height -= ( boundsHeight - rect.Bottom );
                }
            }

            // When the appointment minutes equal the slot minutes, the bar was not adjusted above
            // and fills the full inside height.
            SolidBrush brushb = drawParams.CreateSolidBrush( this.Appointment.BarColor );
            drawParams.Graphics.FillRectangle( brushb, barRect );
            brushb.Dispose();
        }
		#endregion //DrawForeground

		#region OnMouseEnter
		/// <summary>
		/// Called when the element gets mouse enters.
		/// </summary>
		protected override void OnMouseEnter( )
		{
			// Classic style only. A tooltip appears when the text overflows, but not while an
			// appointment is being resized.
			base.OnMouseEnter ();

			UltraDayView dayView = this.DayView;
			if ( dayView.ViewStyleResolved == ViewStyle.Office2007 )
				return;

			// Reading AppointmentTextFits may measure the text here if no measurement has been
			// made since the last layout.
			if ( !AppointmentTextFits && !dayView.AppointmentResizeData.Resizing )
			{
				Rectangle tipRect = this.appointmentTextRect;
				Rectangle visRect = this.ClipRect;

				// The tooltip is kept within the visible part of the element; if it would extend
				// beyond it, the visible clip rectangle is used instead.
				if ( !visRect.Contains(tipRect) )
					tipRect = visRect;
				dayView.DisplayAppointmentToolTip( this.Appointment, tipRect);
			}
		}
		#endregion //OnMouseEnter

		#region OnMouseLeave
		/// <summary>
		/// Called when the element gets mouse leaves.
		/// </summary>
		protected override void OnMouseLeave( )
		{
			base.OnMouseLeave ();

			// In Office2007 view style the appointment tooltip is always hidden when the
			// mouse leaves the element.
			// 
			bool isOffice2007 = this.DayView.ViewStyleResolved == ViewStyle.Office2007;

			// The fit test comes first, so it may also trigger a measurement. In Office2007 the
			// tooltip is hidden regardless of fit.
			if ( ! AppointmentTextFits || isOffice2007 )
				this.DayView.HideAppointmentToolTip();
		}
		#endregion //OnMouseLeave

		#region OnMouseHover

		/// <summary>
		/// Called when the mouse hovers over the element.
		/// </summary>
		protected override void OnMouseHover()
		{
			base.OnMouseHover();

			UltraDayView dayView = this.DayView;
			if ( dayView.ViewStyleResolved == ViewStyle.Office2007 )
			{
				Appointment appt = this.Appointment;

				// The tooltip anchor is the cursor position in control coordinates, moved down by
				// one cursor height so the tooltip appears below the pointer.
				Rectangle textRect = new Rectangle( dayView.PointToClient( Control.MousePosition ), Size.Empty );

				textRect.Offset( 0, SystemInformation.CursorSize.Height );

				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags flags = AppearancePropFlags.ForeColor |
					AppearancePropFlags.BackColorDisabled | 
					AppearancePropFlags.BackColorDisabled2 |
					AppearancePropFlags.ForeColorDisabled |
					AppearancePropFlags.BorderColor2 |
					AppearancePropFlags.BorderColor3DBase;

				dayView.ResolveControlAppearanceHelper( ref appData, ref flags, 
					dayView.ComponentRole as UltraDayViewRole );

				// The text is built for the Office2007 tooltip, and textRect is passed by
				// reference so the day view can change it before display.
				string tooltipText = dayView.GetActivityToolTipTextOffice2007(appt, ref appData, ref textRect);

				dayView.DisplayAppointmentToolTip( appt, tooltipText, textRect );
			}
		}


		/// <summary>
		/// Overridden WantsMouseHoverNotification to indicate whether the element is interested in the OnMouseHover event notification.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				// Hover notifications are requested only in Office2007, which is the only style
				// that handles them in OnMouseHover.
				return this.DayView.ViewStyleResolved == ViewStyle.Office2007;
			}
		}

		#endregion // OnMouseHover

		#region OnDoubleClick
		/// <summary>
		/// Sent to an element when the user double clicks 
		/// </summary>
		/// <param name="adjustableArea"></param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			// The helper is also called from the accessible object's DoDefaultAction.
			// 
			this.OnDoubleClickHelper( adjustableArea, true );
		}

		/// <summary>
		/// Shared by the mouse and accessibility paths. The accessibility default action passes
		/// false for the button check, because no mouse press happens there.
		/// </summary>
		internal void OnDoubleClickHelper( bool adjustableArea, bool verifyLastMouseButtonDown )
		{
			base.OnDoubleClick( adjustableArea );

			UltraDayView dayView = this.DayView;

			// Use the last mouse down button to know which click caused the double click.
			// 
			bool mouseButtonProperlyDown = this.lastMouseDownButton == MouseButtons.Left || ! verifyLastMouseButtonDown;
			if ( dayView.AutoAppointmentDialog && mouseButtonProperlyDown )
			{
				// If the single click was handled by entering edit mode, then at this point we need to
				// end the edit mode.
				// 
				dayView.InPlaceApptEditManager.EndCurrentEdit( false, true );
				
				// If ending the in-place edit did not succeed, the edit remains in progress and no
				// dialog is opened.
				if ( dayView.InPlaceApptEditManager.EditInProgress )
					return;

				// If a new appointment was created by clicking, then don't display the 
				// appointment dialog after double clicking on the newly created appointment.
				//
				if ( this.Appointment == dayView.clickToAddAppointment )
					return;

				// Reached only for appointments not created by the click-to-add path; for those
				// the dialog is suppressed on double click.
				dayView.CalendarInfo.DisplayAppointmentDialog( this.Appointment );
			}
        }
        #endregion OnDoubleClick

        #region OnMouseDown

        /// <summary>
        /// Called when the mouse is pressed down and returns a flag indicating whether the mouse events should be captured
        /// for this UIElement or its parent UIElement.
        /// </summary>
        /// <param name="e">The event data passed from the Control that contains the new state of the mouse.</param>
        /// <param name="adjustableArea">
        /// If true, element's OnMouseDown is being invoked because the mouse was pressed down in the adjustable area of an ancestor element. The adjustable areas are display areas
        /// between adjacent elements such as resizing splitter bars.
        /// </param>
        /// <param name="captureMouseForElement">
        /// A reference to a UIElement. Setting this reference to a UIElement and returning false will cause subsequent mouse messages to be sent to the specified UIElement.
        /// Setting the value to null permits the mouse messages to continue propogating to successive ancestors of the UIElement returned by the ElementFromRect method.
        /// </param>
        /// <returns>True if subsequent mouse events should be captured for this element or one of its ancestors, otherwise false.</returns>
        protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
        {
            UltraDayView dayView = this.DayView;
            Appointment appt = this.Appointment;

            // The day view records which selected appointment received the press; an unselected
            // one clears that record.
            if ( appt.Selected )
                dayView.LastSelectedActivityToReceiveMouseDown = appt;
            else
                dayView.LastSelectedActivityToReceiveMouseDown = null;

            // The resize check must happen before the base call, because the base call leads to
            // SelectableItem, which reads these flags.
            this.operationIsResize = this.PointInAdjustableArea( new Point( e.X, e.Y ), out this.resizingFromBottom );

            if ( operationIsResize && dayView != null )
            {
                // A press on the bottom edge adjusts the end time, and a press on the top edge
                // adjusts the start time.
                AppointmentResizeType resizeType = ( this.resizingFromBottom ) ?
                    AppointmentResizeType.AdjustEndDateTime : AppointmentResizeType.AdjustStartDateTime;

                // Fire the AppointmentResizing event
                //
                SelectedAppointmentsCollection initialSelectedAppointments = dayView.CalendarInfo.SelectedAppointments;

                // The edge being dragged supplies both the initial and the current time in the
                // arguments for the Beginning phase.
                DateTime initialStartTime =
                    ( resizeType == AppointmentResizeType.AdjustStartDateTime ) ?
                    appt.StartDateTime : appt.EndDateTime;

                AppointmentResizingEventArgs cancelArgs =
                    new AppointmentResizingEventArgs( AppointmentResizePhase.Beginning,
                    appt, resizeType, initialStartTime, initialStartTime );

                // The default is to clear the existing selection, and an event handler may change
                // this before SelectOnAppointmentResizingHelper applies it.
                cancelArgs.SelectionAction = AppointmentResizeSelectionAction.ClearExistingSelection;

                dayView.FireEvent( ControlWithActivityBaseEventIds.AppointmentResizing, cancelArgs );

                // A cancelled resize returns true without calling the base handler, and
                // lastMouseDownButton is left unchanged.
                if ( cancelArgs.Cancel )
                {
                    this.operationIsResize = false;
                    return true;
                }

                dayView.SelectOnAppointmentResizingHelper( appt, cancelArgs.SelectionAction );
            }

            // Do this after determining whether the operation is a resize
            bool returnValue = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

            this.lastMouseDownButton = e.Button;

            return returnValue;
        }
        #endregion OnMouseDown

        #region DrawBorders

        /// <summary>
        /// Draws the border using the settings of the resolved appearance, if called.
        /// </summary>
        /// <param name="drawParams">Parameters and settings used by the draw operation.</param>
        protected override void DrawBorders( ref UIElementDrawParams drawParams )
        {
            // After the base border, short appointments in Office2007 get an extra outline around
            // the irregular left part: the strip's left edge, a step, the arc strip's edge, and
            // then an arc or a straight line.
            base.DrawBorders( ref drawParams );

            if ( this.DayView.ViewStyleResolved != ViewStyle.Office2007 )
                return;

            // Draw the irregular border of an appointment that is shorter than a time slot
            if ( ! this.DurationSpansLessThanOneTimeSlot )
                return;

            // The same width test as in Region; narrower appointments have no irregular part to
            // outline.
            if ( Rect.Width <= IrregularRegionIndentation * 2 )
                return;

            float durationRatio = this.DurationRatio;

            AppearancePropFlags requestedProps = AppearancePropFlags.BorderColor | AppearancePropFlags.BorderAlpha | AppearancePropFlags.AlphaLevel;
            AppearanceData apptAppearance = new AppearanceData();
            this.InitAppearance( ref apptAppearance, ref requestedProps );

            if ( apptAppearance.BorderAlpha == Alpha.Transparent )
                return;

            // Opaque borders draw at full strength. Otherwise the appearance alpha level is used
            // when positive, else full strength.
            short tintLevel = ( apptAppearance.BorderAlpha == Alpha.Opaque ) ? (short)255 :
                apptAppearance.AlphaLevel > 0 ? apptAppearance.AlphaLevel : (short)255;
            Color borderColor = DrawUtility.GetAlphaBlendColor( apptAppearance.BorderColor, tintLevel );

            Rectangle mainRect;
            Rectangle partialRect;
            Rectangle arcRect;
            Rectangle ellipseRect;
            this.GetIrregularRegionInfo( durationRatio, out mainRect, out partialRect, out arcRect, out ellipseRect );

            Graphics graphics = drawParams.Graphics;
            Rectangle rect = this.Rect;
            // A selected appointment gets a 2-pixel outline.
            float penWidth = this.Appointment.Selected ? 2 : 1;

            using ( Pen borderPen = new Pen( borderColor, penWidth ) )
            {
                Point p1 = new Point( partialRect.Left, rect.Top );
                Point p2 = p1;
                p2.Offset( 0, partialRect.Height );
                graphics.DrawLine( borderPen, p2, p1 );

                // Horizontal step at the bottom of the strip, one indent wide, leading in to the
                // arc strip.
                p1 = new Point( partialRect.Left, partialRect.Bottom - 1 );
                p2 = p1;
                p2.Offset( IrregularRegionIndentation, 0 );
                graphics.DrawLine( borderPen, p1, p2 );

                p1 = new Point( arcRect.Left, arcRect.Top );
                p2 = p1;
                p2.Offset( 0, arcRect.Height );
                graphics.DrawLine( borderPen, p2, p1 );

                // A drawable ellipse gets its lower-left quarter, starting at 90 degrees and
                // sweeping 90, drawn anti-aliased. A 1-pixel ellipse falls back to a straight
                // bottom line.
                if ( ellipseRect.Height > 1 )
                {
                    SmoothingMode origMode = graphics.SmoothingMode;
                    try
                    {
                        graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        graphics.DrawArc( borderPen, ellipseRect, 90, 90 );
                    }
                    finally
                    {
                        // Restored in finally so that the shared Graphics keeps its smoothing mode
                        // even if drawing throws.
                        graphics.SmoothingMode = origMode;
                    }
                }
                else
                {
                    p1 = new Point( arcRect.Left, arcRect.Bottom - 1 );
                    p2 = p1;
                    p2.Offset( arcRect.Width, 0 );
                    graphics.DrawLine( borderPen, p2, p1 );
                }
            }
        }

        #endregion DrawBorders

        #region Cursor

        /// <summary>
        /// Retrieves the cursor
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                UltraDayView dayView = this.DayView;

                if ( this.Appointment.LockedResolved )
                    return base.Cursor;

                // The global mouse position is converted to control client coordinates, which the
                // element rectangles use.
                Point pt = dayView.PointToClient( Control.MousePosition );

                bool fromBottom = false;
                // The resize cursor has priority over the move cursor. Locked appointments
                // returned base.Cursor before this point.
                if ( PointInAdjustableArea( pt, out fromBottom ) )
                    return Cursors.SizeNS;

                // don't show the move cursor when in Office 2007 mode.
                if ( this.PointInColorBar( pt ) && dayView.ViewStyleResolved != ViewStyle.Office2007 )
                    return Cursors.SizeAll;

                return base.Cursor;
            }
        }


        #endregion //Cursor

        #region SelectableItem
        /// <summary>
        /// SelectableItem.
        /// </summary>
        public override Infragistics.Shared.ISelectableItem SelectableItem
        {
            get
            {
                // During a resize the selectable item is a time slot, so drag selection walks time
                // slots; otherwise the appointment itself is selected.
                if ( operationIsResize )
                {
                    TimeSlotUIElement timeSlotElement;
                    UltraDayView dayView = this.DayView;

                    // start the resize from the time slot at the dragged edge
                    Rectangle rectInsideBorders = this.RectInsideBorders;
                    // A point 3 pixels inside the dragged edge's corner finds the slot where the
                    // resize starts.
                    if ( resizingFromBottom )
                    {
                        timeSlotElement = dayView.TimeSlotNearestPoint( 
                            new Point( rectInsideBorders.X + 3, rectInsideBorders.Bottom - 3), true );
                    }
                    else
                    {
                        timeSlotElement = dayView.TimeSlotNearestPoint( 
                            new Point( rectInsideBorders.X + 3, rectInsideBorders.Y + 3), true );
                    }

                    // Without a slot near the edge, nothing is selected and the resize is not
                    // started.
                    if ( null == timeSlotElement )
                        return null;

                    dayView.AppointmentResizeData.StartResize( resizingFromBottom,
                        this.Appointment,
                        timeSlotElement.OverallPosition);

                    DayUIElement dayUIElement = this.GetAncestor( typeof( DayUIElement )) as DayUIElement;
                    VisibleDay visibleDay = ( null == dayUIElement ) ? null : dayUIElement.VisibleDay;

                    return new SelectableTimeSlot( dayView,
                        timeSlotElement.StartDateTime,
                        timeSlotElement.EndDateTime,
                        SelectableTimeSlotType.AppointmentResizing,
                        timeSlotElement.OverallPosition,
                        this.Appointment.Owner,
                        visibleDay );
                }

                return this.Appointment;
            }
        }
        #endregion //SelectableItem

        #region GetVisibleApptAndSlotMinutes

        /// <summary>
        /// For the parent's date, computes the visible minutes of the appointment and the minutes
        /// of the slots it covers. For example, 9:10 to 9:50 with 30-minute slots covers two slots,
        /// giving 60 and 40. Any appointment no longer than one interval gets one interval as
        /// slotMinutes, so 9:10 to 9:25 gives 30 and 15.
        /// </summary>
        private void GetVisibleApptAndSlotMinutes( out int slotMinutes, out int apptMinutes )
        {
            UltraDayView dayView = this.DayView;
            Appointment appt = this.Appointment;

            DateTime date = (DateTime)this.Parent.GetContext( typeof( System.DateTime ) );

            int firstSlotIndex = dayView.GetStartingTimeSlotIndexForAppointmentOnDate( appt, date );
            int lastSlotIndex = dayView.GetEndingTimeSlotIndexForAppointmentOnDate( appt, date );

            DateTime lowerTimeBound = dayView.GetStartingDateTimeForAppointmentOnDay( appt, date );
            DateTime upperTimeBound = dayView.GetEndingDateTimeForAppointmentOnDay( appt, date );

            TimeSpan timePassed = upperTimeBound - lowerTimeBound;
            // Rounded to the nearest whole minute.
            apptMinutes = Convert.ToInt32( timePassed.TotalMinutes );
            slotMinutes = ( lastSlotIndex - firstSlotIndex + 1 ) * (int)dayView.TimeSlotInterval;

            if ( apptMinutes <= (int)dayView.TimeSlotInterval )
                slotMinutes = (int)dayView.TimeSlotInterval;
        }
        #endregion GetVisibleApptAndSlotMinutes

        #region GetPixelOffsetIntoTimeSlot
        /// <summary>
        /// The pixel distance from the top of the starting slot to the appointment start. For
        /// example, a 9:10 start in a 9:00 slot with a 30-minute interval and 20-pixel slots gives
        /// 10/30 of 20, which rounds to 7. An appointment that started on an earlier date gets 0.
        /// </summary>
        private int GetPixelOffsetIntoTimeSlot()
        {
            UltraDayView dayView = this.DayView;
            Appointment appt = this.Appointment;

            int timeSlotIndex = dayView.TimeSlots.GetTimeSlotFromTime( appt.StartDateTime );
            DateTime marker;
            // The slot's start time placed on the appointment's start date, so the subtraction
            // below yields minutes into the slot.
            marker = new DateTime(appt.StartDateTime.Year, appt.StartDateTime.Month, appt.StartDateTime.Day, 
                dayView.TimeSlots[timeSlotIndex].StartTime.Hour, dayView.TimeSlots[timeSlotIndex].StartTime.Minute, 0);

            TimeSpan timePassed = new TimeSpan(0);
            if( appt.StartDateTime.Date == (DateTime)Parent.GetContext( typeof( DateTime ) ) )
                timePassed = appt.StartDateTime - marker;

            float ratio = (float)timePassed.TotalMinutes / (int)dayView.TimeSlotInterval;
            return Convert.ToInt32( ratio * dayView.Metrics.TimeSlotHeight );
        }
        #endregion GetPixelOffsetIntoTimeSlot

        #region MeasureAppointmentText
        /// <summary>
        /// Decides whether apptText fits in availableRect using the resolved appointment font. When
        /// it does not fit, it stores a tooltip rectangle as wide as the day.
        /// </summary>
        private void MeasureAppointmentText( string apptText, Rectangle availableRect )
        {
            this.wasTextMeasured = true;

            SizeF textSize = new SizeF( );

            Graphics gr = null;
            AppearanceData appearance = new AppearanceData( );
            AppearancePropFlags requestedProps = AppearancePropFlags.AllRenderAndCursor;
            UltraDayView dayView = this.DayView;
            Appointment appointment = this.Appointment;
            bool fontCreated = false;
            Font font;

            gr = dayView.GetCachedGraphics();

            dayView.ResolveAppointmentAppearance( appointment, ref appearance, ref requestedProps );
            // When no font is created, the control's own font is used and must not be disposed;
            // fontCreated tracks which case applies.
            font = appearance.CreateFont( dayView.Font	);

            if ( null == font )
            {
                fontCreated = false;
                font = dayView.Font;
            }
            else
            {
                fontCreated = true;
            }

            textSize = DrawUtility.MeasureString( gr, apptText, font, availableRect.Width, DrawUtility.GetGdiDrawStringFlags(this));

            // Fits when the wrapped height, rounded, is no more than the available height.
            this.appointmentTextFits = Convert.ToInt32( textSize.Height ) <= availableRect.Height ? true : false;

			// If a single wide character doesn't fit the available width, make sure
			// each character of the text fits.
			// 
			if ( this.appointmentTextFits && null != apptText && apptText.Length > 0 )
				if ( Size.Ceiling( DrawUtility.MeasureString( gr, "W", font ) ).Width > availableRect.Width )
					for ( int i = 0; i < apptText.Length; i++ )
					{
						// Reached only when a wide letter already overflows the width. A single
						// character that is wider than the area on its own cannot fit even with
						// wrapping, so it marks the text as not fitting.
						string str = apptText[i].ToString();
						if ( Size.Ceiling( DrawUtility.MeasureString( gr, str, font ) ).Width > availableRect.Width )
						{
							this.appointmentTextFits = false;
							break;
						}
					}

			if ( !this.AppointmentTextFits )
			{
				DayUIElement dayUIElem = this.GetAncestor(typeof(DayUIElement)) as DayUIElement;
				if (null != dayUIElem)
				{
					// The tooltip is at least the minimum tooltip width, otherwise as wide as the
					// day plus the color bar, less 1. Its height is the text measured at that
					// width.
					int maxDayWidth = Math.Max( dayUIElem.Rect.Width + TimeSlotUIElement.COLOR_BAR_WIDTH - 1, UltraScheduleControlBase.MINIMUM_ACTIVITY_TOOLTIP_WIDTH );
					textSize = DrawUtility.MeasureString(gr, apptText, font, maxDayWidth, DrawUtility.GetGdiDrawStringFlags(this));
					// Anchored at the day's left edge past the color bar and at this appointment's
					// top.
					Rectangle newRect = new Rectangle( new Point( dayUIElem.Rect.Left + TimeSlotUIElement.COLOR_BAR_WIDTH, this.Rect.Top ),
						new Size( maxDayWidth, (int)Math.Ceiling( textSize.Height )));

					this.appointmentTextRect = newRect;
				}

			}

			// The cached graphics are returned before the font is disposed. Only a font created
			// here is disposed.
			dayView.ReleaseCachedGraphics(gr);
			
			if ( fontCreated )
            {
                font.Dispose( );
                font = null;
            }

        }
        #endregion MeasureAppointmentText

        #region PointInAdjustableArea
        /// <summary>
        /// Determines if a point is in the element's adjustable area, which is the element's resize area.
        /// </summary>
        /// <param name="point">The point that this method checks to see if it is within the elements adjustable area.</param>
        /// <returns>Returns <b>true</b> if the specified point intersects this element's adjustable area, otherwise returns <b>false</b>.</returns>
        public override bool PointInAdjustableArea( Point point )
        {
            bool fromBottom = false;
            // The public overload discards which edge was hit.
            return this.PointInAdjustableArea( point, out fromBottom );
        }

        private bool PointInAdjustableArea( Point mouseLoc, out bool pointInLowerAdjustableArea )
        {
            // Locked or missing appointments have no resize area, and the out flag is false.
            if ( this.Appointment == null || this.Appointment.LockedResolved )
            {
                pointInLowerAdjustableArea = false;
                return false;
            }

            Rectangle rectInsideBorders = this.RectInsideBorders;
	        Rectangle topAdjustableRect = rectInsideBorders;

            // The adjustable area is offset by the color bar.

            topAdjustableRect.X += TimeSlotUIElement.COLOR_BAR_WIDTH ;
            topAdjustableRect.Width -= TimeSlotUIElement.COLOR_BAR_WIDTH;
            // The top band is 8 pixels high, centered on the top edge and excluding the color bar.
            // For example, a top of 100 gives 96 to 104.
            topAdjustableRect.Offset( 0, -4 );
            topAdjustableRect.Height = 8;

            Rectangle bottomAdjustableRect = rectInsideBorders;

            bottomAdjustableRect.X += TimeSlotUIElement.COLOR_BAR_WIDTH;
            bottomAdjustableRect.Width -= TimeSlotUIElement.COLOR_BAR_WIDTH;
            // The bottom band is centered on the bottom edge. For example, a top of 100 and a
            // height of 40 give 136 to 144.
            bottomAdjustableRect.Offset( 0, bottomAdjustableRect.Height - 4);
            bottomAdjustableRect.Height = 8;

			pointInLowerAdjustableArea = bottomAdjustableRect.Contains( mouseLoc );

            UltraDayView dayView = this.DayView;
            bool isOffice2007 = null != dayView && dayView.ViewStyleResolved == ViewStyle.Office2007;
			
			// In Office2007 view style, only allow resizing from an edge that has a border,
			// i.e. where the appointment begins or ends on this day.
			// 
            if ( isOffice2007 )
            {
                // In Office2007 an edge is resizable only if it has a border, so a day piece that
                // continues into another day cannot be resized at that edge.
                Border3DSide borderSides = this.BorderSides;

                bool pointInTopOfficeAdjArea = topAdjustableRect.Contains( mouseLoc ) && 
                    ( borderSides & Border3DSide.Top ) == Border3DSide.Top;

                bool pointInBottomOfficeAdjArea =
					pointInLowerAdjustableArea && 
                    ( borderSides & Border3DSide.Bottom ) == Border3DSide.Bottom;

				pointInLowerAdjustableArea = pointInBottomOfficeAdjArea;

				return pointInTopOfficeAdjArea || pointInBottomOfficeAdjArea;
            }

            // When the two bands overlap on a very short element, the out flag already reports the
            // bottom, so OnMouseDown adjusts the end time.
            return topAdjustableRect.Contains( mouseLoc )
                || bottomAdjustableRect.Contains( mouseLoc );
        }

        #endregion //PointInAdjustableArea

        #region GetAppointmentDisplayText
        /// <summary>
        /// Returns the text shown by the classic editor element, or an empty string when no classic
        /// layout has set lastApptTextElement.
        /// </summary>
        private string GetAppointmentDisplayText()
        {
            EmbeddableUIElementBase apptDisplayElement = this.lastApptTextElement;

            if ( null == apptDisplayElement )
                return string.Empty;

            object dataValue = apptDisplayElement.Owner.GetValue( apptDisplayElement.OwnerContext );

            string displayText = string.Empty;

            if ( null != apptDisplayElement.Editor.DataFilter )
            {
                // Needed to run the filter to get the default value set
                
                object blah = apptDisplayElement.Editor.GetDataFilteredDestinationValue( 
                    dataValue, 
                    ConversionDirection.DisplayToEditor, 
                    apptDisplayElement.Owner, 
                    apptDisplayElement.OwnerContext );
                
                // With a data filter, the owner-to-editor filtered value is the display text;
                // otherwise the editor converts the value to text.
                displayText = (string)apptDisplayElement.Editor.GetDataFilteredDestinationValue( 
                    dataValue, 
                    ConversionDirection.OwnerToEditor, 
                    apptDisplayElement.Owner, 
                    apptDisplayElement.OwnerContext );
            }              
            else
            {
                // Use the value converter to change to text
                displayText = apptDisplayElement.Editor.DataValueToText( 
                    dataValue, 
                    apptDisplayElement.Owner, 
                    apptDisplayElement.OwnerContext );
            }                

            return displayText;
        }
        #endregion GetAppointmentDisplayText

        #region GetAppointmentTextRect
        private Rectangle GetAppointmentTextRect()
        {
            // Empty when there is no classic editor element, which is always the case in
            // Office2007.
            if ( null != this.lastApptTextElement )
                return this.lastApptTextElement.Rect;
            else
                return Rectangle.Empty;
        }
        #endregion GetAppointmentTextRect

        #region PointInColorBar
        /// <summary>
        /// Returns if the point is contained within the colored bar segment of the element
        /// </summary>
        internal bool PointInColorBar( Point point )
        {
            Rectangle rectInsideBorders = this.RectInsideBorders;
            // The color-bar hit area is the leftmost LEFT_MARGIN pixels inside the borders, full
            // height. PointInBodyArea covers the rest.
            rectInsideBorders.Width = LEFT_MARGIN;
            return rectInsideBorders.Contains( point );
        }
        #endregion PointInColorBar

        #region PointInBodyArea 

        /// <summary>
        ///  Returns if the point is contained within the text body segment of the element
        /// </summary>
        internal bool PointInBodyArea( Point point )
        {
            Rectangle rectInsideBorders = this.RectInsideBorders;

            rectInsideBorders.X += LEFT_MARGIN;
            rectInsideBorders.Width -= LEFT_MARGIN;

            return rectInsideBorders.Contains( point );
        }
        #endregion PointInBodyArea

        #region DayView
        /// <summary>
        /// Returns a reference to the day view
        /// </summary>
        internal UltraDayView DayView
        {
            get
            {
                // The owning control is cast directly, so this element must be hosted by an
                // UltraDayView; any other control makes the cast throw.
                return (UltraDayView)this.Control;
            }
        }
        #endregion //DayView

		#region Appointment
		/// <summary>
		/// Returns the appointment object used to initialize this element
		/// </summary>
		public Appointment Appointment
		{
			get
			{
				return this.PrimaryContext as Appointment;
			}

			internal set
			{
				this.PrimaryContext = value;
			}
		}
		#endregion Appointment

		#region AppointmentTextFits
		internal bool AppointmentTextFits
		{
			get
			{
				// Measures lazily against the last classic layout; later reads reuse the cached
				// result until the next layout.
				if ( !wasTextMeasured )
					this.MeasureAppointmentText( GetAppointmentDisplayText(), GetAppointmentTextRect() );

				return this.appointmentTextFits;
			}
		}
		#endregion //AppointmentTextFits

		#region InPlaceEditorBounds

		internal Rectangle InPlaceEditorBounds
		{
			get
			{
				Point loc = this.InPlaceEditorLocation;
				Size size = this.InPlaceEditorSize;
				return new Rectangle( loc.X, loc.Y, size.Width, size.Height );
			}
		}

		#endregion // InPlaceEditorBounds

		#region InPlaceEditorLocation

		internal Point InPlaceEditorLocation
		{
			get
			{
				Rectangle rectInsideBorders = this.RectInsideBorders;

				// The in-place editor starts past the color bar plus 2 pixels (the same inset as
				// LEFT_MARGIN) and 1 pixel below the inside top.
				return new Point( rectInsideBorders.Left + TimeSlotUIElement.COLOR_BAR_WIDTH + 2, 
					rectInsideBorders.Y + 1 );
			}
		}

		#endregion // InPlaceEditorLocation
        
		#region InPlaceEditorSize

		internal Size InPlaceEditorSize
		{
			get
			{
				Rectangle rectInsideBorders = this.RectInsideBorders;

				// Width and height are reduced by the same insets as the location, so the editor
				// ends at the inside right and bottom edges.
				return new Size( rectInsideBorders.Width - ( TimeSlotUIElement.COLOR_BAR_WIDTH + 2 ),
					rectInsideBorders.Height - 1 );
			}
		}

		#endregion // InPlaceEditorSize
        
		#region UIRole

		/// <summary>
		/// Provides access to style information for this element
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;
				UltraScheduleControlRoleBase role = control != null ? control.ScheduleControlRole : null;

				return role.GetRole( ScheduleControlBaseApplicationStylingRole.ScheduleAppointment );
			}
		}

		#endregion //UIRole

		#region RectInsideBorders
		/// <summary>
		/// Returns a Rectangle containing the client area of the UIElement, in control coordinates, after accounting for borders and other embedded UIElements
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			// In Office2007 the inside area is the element rectangle inflated by the
			// rounded-corner padding. Multi-slot appointments lose 2 pixels at top and bottom.
			// Shorter ones are shifted right by one indent so the content clears the irregular
			// left strip.
			get
			{
				UltraDayView view = DayView;
				bool isOffice2007 = ( view.ViewStyleResolved == ViewStyle.Office2007 );
				if ( isOffice2007 )
				{
					// Adjust for padding

					// First, start with the rect
					Rectangle rect = this.Rect;

					// Inflate the padding
					rect.Inflate(ScheduleDrawUtility.OFFICE2007_ROUNDED_CORNER_PADDING);

					// Check for appt duration greater than one time slot
					bool spansMultipleSlots = UltraDayView.SpansMultipleTimeSlots( this.Appointment, view.TimeSlotInterval );
					if ( spansMultipleSlots )
					{
						// A negative vertical inflate of 2 removes 2 pixels at the top and 2 at
						// the bottom.
						rect.Inflate( 0, -2 );
					}

					// Check for appt duration less than one time slot
					if ( ! spansMultipleSlots && this.DurationRatio < 1 )
					{
						int indent = IrregularRegionIndentation;

						rect.X += indent;
						rect.Width -= indent;
					}

					return rect;
				}

				return base.RectInsideBorders;
			}
		}
		#endregion //RectInsideBorders

        #region DrawBackColor

        /// <summary>
        /// Draws the background color.
        /// </summary>
        /// <param name="drawParams">Parameters used to draw an element.</param>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            // After the normal background, Office2007 fills the part of the shape left of the
            // indent with the bar color and then draws a vertical line at the indent in the border
            // color.
            base.DrawBackColor( ref drawParams );

            UltraDayView view = DayView;
            bool isOffice2007 = ( view != null && view.ViewStyleResolved == ViewStyle.Office2007 );

            if ( !isOffice2007 )
                return;

            Appointment appt = this.Appointment;
            if ( null == appt )
                return;

            Color barColor = appt.GetResolvedBarColor( ViewStyle.Office2007 );
            // A transparent bar color means nothing extra is drawn.
            if ( Color.Transparent == barColor )
                return;                

            Region region = this.Region;
            if ( null == region )
                return;

            Graphics graphics = drawParams.Graphics;

            Rectangle rect = this.Rect;
            int indent = IrregularRegionIndentation;
            rect.X += indent;
            rect.Width -= indent;

            // The Xor is applied to a clone, so the region returned by Region is left unchanged.
            // The Xor keeps pixels that are in exactly one of the two shapes, which includes the
            // region's part left of the indent.
            using ( Region rgn = region.Clone() )
            {
                // Exclude main rect
                rgn.Xor( rect );

                using ( SolidBrush brush = new SolidBrush( barColor ) )
                {
                    graphics.FillRegion( brush, rgn );
                }
            }

            // Now draw the left bar using the same border color which is used to draw the bottom line
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.BorderColor;
            view.ResolveAppointmentAppearance( appt, ref appearance, ref flags, false, false );

            Color borderColor = appearance.BorderColor;
            if ( borderColor.IsEmpty )
                return;

            // Short appointments get a line only as tall as their share of the slot. For example,
            // a height of 20 and a ratio of 0.5 give 10 pixels; otherwise the line runs the full
            // height.
            int height = this.DurationSpansLessThanOneTimeSlot
                ? (int)( rect.Height * this.DurationRatio ) : rect.Height;
            Point p1 = rect.Location, p2 = p1;
            p2.Offset( 0, height );
            using ( Pen pen = new Pen( borderColor ) ) 
                graphics.DrawLine( pen, p1, p2 );
        }

        #endregion // DrawBackColor    
   

        #region AccessibilityInstance

        /// <summary>
        /// Gets the accessible instance of the element.
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            // Built once and cached until Initialize clears it. The name is the localized label
            // plus the subject, and the description adds the start and end times and the owner.
            get
            {
                if ( null == this.accessibleInstance )
                {
                    AccessibleRole role = UltraDayView.DayViewAccessibleObject.AccessibleRole_AppointmentUIElement;

                    Appointment appointment = this.Appointment;
                    Owner owner = appointment.Owner;
                    string ownerName = null != owner ? string.Format( " [{0}]", owner.NameResolved ) : string.Empty;

                    string subject = appointment.Subject;
                    // Subjects longer than 64 characters are cut to 64 and followed by an
                    // ellipsis.
                    if ( subject.Length > 64 )
                        subject = string.Format( "{0}...", subject.Substring( 0, 64 ) );

                    DateTime start = appointment.StartDateTime;
                    DateTime end = appointment.EndDateTime;

                    // If the appointment spans multiple days include the date as well as the time.
                    string timeFormat = start.Date != end.Date
                        ? CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + AppointmentDialog.TimeFormatString
                        : AppointmentDialog.TimeFormatString;

                    string event_text = Infragistics.Shared.SR.GetString( "AppointmentUIElementAccessibleObject_DisplayName" );

                    string description = string.Format( "{0} '{1}': ({2} - {3}) {4}",
                        event_text, subject, appointment.StartDateTime.ToString( timeFormat ), appointment.EndDateTime.ToString( timeFormat ), ownerName );

                    string name = string.Format( "{0} '{1}'", event_text, subject );

                    // The accessible object receives the element, role, name and description built
                    // above.
                    this.accessibleInstance = new AppointmentUIElementAccessibleObject( this, role, name, description );
                    
                }

                return this.accessibleInstance.AccessibleObject;
            }
        }
        #endregion // AccessibilityInstance

        #region IsAccessibleElement
        /// <summary>
        /// Gets a boolean value indicating whether the element has its own support for accessibility.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get { return true; }
        }
        #endregion // IsAccessibleElement

        #region AppointmentUIElementAccessibleObject Class
        /// <summary>
        /// Accessible wrapper for one appointment element. It has no children, and its parent is
        /// the enclosing day element. Navigation moves between appointment elements under the same
        /// day area, in the order they are found.
        /// </summary>
        internal class AppointmentUIElementAccessibleObject : UIElementAccessibleObject
        {
            private AppointmentUIElement appointmentElement;

            #region Constructor
            public AppointmentUIElementAccessibleObject( AppointmentUIElement appointmentElement, AccessibleRole role, string name, string description )
                : base( appointmentElement, role, name, description )
            {
                // A null element is rejected, because every member dereferences it.
                if ( null == appointmentElement )
                    throw new ArgumentNullException( "appointmentElement" );

                this.appointmentElement = appointmentElement;
            }
            #endregion // Constructor

            #region Base class overrides
            #region GetChild
            /// <summary>
            /// No child is ever returned for any index, matching GetChildCount returning zero.
            /// </summary>
            public override AccessibleObject GetChild( int index )
            {
                // AppointmentUIElement does not have any accessible child elements
                return null;
            }
            #endregion // GetChild

            #region GetChildCount
            public override int GetChildCount()
            {
                // AppointmentUIElement does not have any accessible child elements
                return 0;
            }
            #endregion // GetChildCount    


            #region GetFocused
            public override AccessibleObject GetFocused()
            {
                // Returns itself only when State reports it as focused; otherwise null.
                if ( ( this.State & AccessibleStates.Focused ) != AccessibleStates.Focused )
                    return null;

                return this.AccessibleObject;
            }
            #endregion // GetFocused

            #region GetSelected
            public override AccessibleObject GetSelected()
            {
                if ( ( this.State & AccessibleStates.Selected ) != AccessibleStates.Selected )
                    return null;

                return this.AccessibleObject;
            }
            #endregion // GetSelected

            #region Parent
            public override AccessibleObject Parent
            {
                get
                {
                    // The parent is the enclosing day element's accessible object, or null when
                    // there is no such element or accessible object.
                    DayUIElement parent = this.appointmentElement.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
                    if ( null == parent || null == parent.AccessibilityInstance )
                        return null;
                    
                    return parent.AccessibilityInstance;
                }
            }

            #endregion // Parent

            #region Select
            public override void Select( AccessibleSelection flags )
            {
                UltraDayView dayView = this.appointmentElement.DayView;
                if ( null == dayView )
                    return;

                // Selection requests are delegated to the day view's accessible object, so
                // accessibility selection follows the same rules as the control's own selection.
                UltraDayView.DayViewAccessibleObject.ProcessSelection( dayView, this.appointmentElement.Appointment, flags );
            }
            #endregion // Select

            #region State
            public override AccessibleStates State
            {
                get
                {
                    // Without a day view the state is None. Otherwise the appointment is
                    // selectable and focusable, read-only when locked and sizeable when not, and
                    // additionally invisible, selected, focused or offscreen as applicable.
                    AccessibleStates state = AccessibleStates.None;

                    UltraDayView dayView = this.appointmentElement.DayView;
                    if ( null == dayView )
                        return state;

                    Appointment appointment = this.appointmentElement.Appointment;
                    bool isLocked = appointment.LockedResolved;

                    state |= AccessibleStates.Selectable;
                    state |= AccessibleStates.Focusable;

                    if ( isLocked )
                        state |= AccessibleStates.ReadOnly;
                    else
                        state |= AccessibleStates.Sizeable;

                    if ( false == appointment.VisibleResolved )
                        state |= AccessibleStates.Invisible;

                    if ( appointment.Selected )
                        state |= AccessibleStates.Selected;

                    Appointment focusedItem = dayView.GetFocusableItem( DayViewFocusableItem.Appointment ) as Appointment;
                    if ( null != focusedItem && focusedItem == appointment )
                        state |= AccessibleStates.Focused;

                    // An empty bounds rectangle means the element is not on screen, which is
                    // reported as offscreen.
                    if ( this.Bounds.IsEmpty )
                        state |= AccessibleStates.Offscreen;

                    return state;
                }
            }
            #endregion // State
            
            #region Navigate
            public override AccessibleObject Navigate( AccessibleNavigation navdir )
            {
                UltraDayView dayView = this.appointmentElement.DayView;
                if ( null == dayView || null == dayView.UIElement )
                    return null;

                UIElement ancestor = this.appointmentElement.GetAncestor( typeof( DayAreaUIElement ) ) as DayAreaUIElement;

                ArrayList appointments = new ArrayList();
                // Gathers every appointment element under the nearest day area; navigation moves
                // through this list in order.
                UltraDayView.DayViewAccessibleObject.GetDescendantUIElements( ancestor, typeof( AppointmentUIElement ), ref appointments, true );

                UIElement startElement = null;
                int index = -1;

                switch ( navdir )
                {
                    case AccessibleNavigation.FirstChild:
                    case AccessibleNavigation.LastChild:
                        
                        if ( null != appointments && appointments.Count > 0 )
                        {
                            // First and last child give the ends of the list, or nothing when it
                            // is empty.
                            index = navdir == AccessibleNavigation.FirstChild ? 0 : appointments.Count - 1;
                            startElement = appointments[index] as AppointmentUIElement;
                        }

                        break;

                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Right:
                    case AccessibleNavigation.Next:
                    case AccessibleNavigation.Previous:
                        
                        if ( null != ancestor )
                        {
                            // Up, Left and Previous step back by one, and all other directions
                            // step forward. An element missing from the list gives -1, so a
                            // forward step lands on the first element and a backward step goes out
                            // of range.
                            int selfIndex = appointments.IndexOf( this.appointmentElement );

                            bool decrementIndex =
                                navdir == AccessibleNavigation.Left ||
                                navdir == AccessibleNavigation.Up ||
                                navdir == AccessibleNavigation.Previous;

                            index = decrementIndex ? selfIndex - 1 : selfIndex + 1;

                            // Stepping past either end returns null rather than wrapping around.
                            if ( index >= 0 && index < appointments.Count )
                                startElement = appointments[index] as AppointmentUIElement;
                        }

                        break;
                }

                if ( null == startElement )
                    return null;

                return startElement.AccessibilityInstance;
            }

            #endregion // Navigate
            #endregion // Base class overrides

            #region Properties

            #region DefaultAction

            public override string DefaultAction
            {
                get
                {
                    UltraDayView dayView = this.appointmentElement.DayView;

					// Double click is advertised as the default action only when the view opens
					// the appointment dialog automatically.
					if ( dayView != null && dayView.AutoAppointmentDialog )
						return Infragistics.Shared.SR.GetString( "WinScheduleAccessibleObject_DefaultAction_DoubleClick" );

					return base.DefaultAction;
                }
            }

            #endregion // DefaultAction     
       
            #endregion // Properties

            #region Methods

            #region DoDefaultAction
            public override void DoDefaultAction()
            {
                UltraDayView dayView = this.appointmentElement.DayView;
                if ( dayView != null && dayView.AutoAppointmentDialog )
                {
                    // Takes focus and selection first, then runs the double-click path without the
                    // mouse-button check, so the dialog can open even though no mouse press
                    // occurred.
                    this.Select( AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection );
                    this.appointmentElement.OnDoubleClickHelper( false, false );
                }            
            }
            #endregion // DoDefaultAction     
       
            #endregion // Methods
        }
        #endregion // AppointmentUIElementAccessibleObject Class
	}
	#endregion AppointmentUIElement Class
}
