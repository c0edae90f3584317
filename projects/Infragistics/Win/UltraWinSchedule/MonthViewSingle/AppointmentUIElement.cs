#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    #region AppointmentUIElement

    /// <summary>
    /// <see cref="ResizableMultiDayActivityUIElement"/> for an appointment.
    /// </summary>
	public abstract class AppointmentUIElement : ResizableMultiDayActivityUIElement
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent element for this element</param>
		/// <param name="appointment">The <see cref="Appointment"/> that this element represents.</param>
        public AppointmentUIElement( UIElement parent, Appointment appointment )
			:
            base( parent )
		{
			// Stores the appointment as the primary context; the Appointment property and
			// GetContext in the base class both read it back from there.
			this.Initialize(appointment);
		}

		#endregion Constructor

		#region Initialize

		/// <summary>
		/// Initializes the formatting of the appointment to match the
		/// semantics of the specified <paramref name="appointment"/>.
		/// </summary>
		/// <param name="appointment">The appointment object to display</param>
		public virtual void Initialize(Appointment appointment) 
		{
			// Here we're just going to tell our base class to associate this
			// Appointment with the element's context so we can pull it back later 
			//
			this.PrimaryContext = appointment;
		}

		#endregion Initialize

		#region RoundedCorners

		/// <summary>
		/// Gets the value indicating which corners are rounded
		/// </summary>
		internal Corners RoundedCorners
		{
			get
			{
                return ActivityUIElement.RoundedCornersFromBorderSides(this.BorderSides);
			}
		}

		#endregion // RoundedCorners

        #region ScheduleControl

        private UltraMonthViewSingleBase scheduleControl;

        /// <summary>
        /// The <see cref="UltraMonthViewSingleBase"/> to which this element belongs.
        /// Returns null if the element doesn't have a <see cref="UltraMonthViewSingleBase"/>
        /// control in it's ancestral chain of controls.
        /// </summary>
        protected UltraMonthViewSingleBase ScheduleControl
        {
            get
            {
                // The control is looked up once and cached; a null result is retried on the next
                // call.
                if (this.scheduleControl == null)
                    this.scheduleControl = this.Control as UltraMonthViewSingleBase;

                return this.scheduleControl;
            }
        }

        #endregion // ScheduleControl

        #region SelectableItem

        /// <summary>
        /// Returns the <see cref="ISelectableItem"/> associated with this element.
        /// </summary>
        public override ISelectableItem SelectableItem
        {
            get
            {
                return this.Appointment;
            }
        }

		#endregion // SelectableItem

		#region Appointment

		/// <summary>
		/// Gets the associated <see cref="Appointment"/>.
		/// </summary>
		public Appointment Appointment
		{
			get
			{
				return this.PrimaryContext as Appointment;
			}
		}

		#endregion // Appointment

		#region Adjustable	

		/// <summary>
		/// Returns true if the element is adjustable
		/// </summary>
		public override bool Adjustable
		{
			// If the appointment is a locked, do not allow it to be resized by the user.
			get { return ! this.Appointment.LockedResolved; }
		}

		#endregion // Adjustable

		#region BorderStyle

		/// <summary>
		/// Returns a rounded border for the Office 2007 view style (thick when selected), otherwise a solid border.
		/// </summary>
        public override UIElementBorderStyle BorderStyle
		{
			get
			{
				bool isOffice2007 = this.ScheduleControl.ViewStyleResolved == ViewStyle.Office2007;
				bool selected = this.Appointment.Selected;

				if ( isOffice2007 )
					return selected
						? UIElementBorderStyle.Rounded4Thick
						: UIElementBorderStyle.Rounded4;
				else
					return UIElementBorderStyle.Solid;
			}
		}

		#endregion BorderStyle

		#region BorderSides

		/// <summary>
		/// Gets the bitfield which indicates what type of border to draw for 3d borders
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}

		#endregion BorderSides

		#region Region

		/// <summary>
		/// For office 2007 borders, creates the region with the rounded corners
		/// </summary>
		public override Region Region
		{
			get
			{
				// The rounded region uses a corner radius of 4 to match the Rounded4 border
				// styles.
				if ( this.ScheduleControl.ViewStyleResolved == ViewStyle.Office2007 )
				{
					Rectangle rect = this.Rect;
					return DrawUtility.CreateRoundedRegion(rect, 4, this.RoundedCorners);
				}

				return base.Region;
			}
		}

        #endregion // Region

        #region ClipSelf

        /// <summary>
        /// For office 2007, we need to clip the child elements so if any children
        /// extend beyond the padded area of this element, they will be clipped.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                return this.ScheduleControl.ViewStyleResolved == ViewStyle.Office2007;
            }
        }

        #endregion //ClipSelf

        #region RectInsideBorders

        /// <summary>
        /// Returns the padded rectangle when Office 2007. This is because the rounded
        /// corners require us to locate our text differently than default non rounded
        /// corners.
        /// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				bool isOffice2007 = this.ScheduleControl.ViewStyleResolved == ViewStyle.Office2007;

				if ( isOffice2007 )
				{
					Rectangle rect = this.Rect;
					// The rect is inflated by the padding constant; with a negative padding this
					// shrinks the area so content stays clear of the rounded corners.
					rect.Inflate(ScheduleDrawUtility.OFFICE2007_ROUNDED_CORNER_PADDING);
					return rect;
				}

				return base.RectInsideBorders;
			}
		}

		#endregion // RectInsideBorders

		#region InitAppearance

		/// <summary>
		/// Called to initialize the default appearance for this element
		/// </summary>
		/// <param name="appearance">The appearance data to initialize</param>
		/// <param name="requestedProps">Flags for the properties that should be initialized</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraMonthViewSingleBase scheduleControl = this.ScheduleControl;

			Appointment activity = this.Appointment;
			scheduleControl.ResolveAppointmentAppearance(activity, ref appearance, ref requestedProps);
		}

		#endregion //InitAppearance

        #region PositionChildElementsOffice2007

		/// <summary>
		/// Creates the child elements for Office 2007 view style.
		/// We don't want arrows to be drawn in these instances because the rounded corner drawing
		/// won't work for it.
		/// </summary>
		/// <param name="oldElements">List of elements from which to re-use existing elements (if possible)</param>
        protected internal void PositionChildElementsOffice2007( UIElementsCollection oldElements )
        {
            this.PositionChildElementsOffice2007(oldElements, false, false);
        }

		/// <summary>
		/// Creates the child elements for Office 2007 view style.
		/// Add an up/down arrow/triangle glyph here for a multi-day appointment.
		/// </summary>
		/// <param name="oldElements">List of elements from which to re-use existing elements (if possible)</param>
		/// <param name="showFromArrow">Whether to show a continuation arrow indicating it started before the visible range.</param>
		/// <param name="showToArrow">Whther to show a continuation arrow indicating it ends after the visible range.</param>
        protected internal void PositionChildElementsOffice2007( UIElementsCollection oldElements, bool showFromArrow, bool showToArrow )
        {
			UltraMonthViewSingleBase scheduleControl = this.ScheduleControl;
			Rectangle rectInsideBorders = this.RectInsideBorders;
			Appointment appointment = this.Appointment;
			bool allDay = appointment.AllDayEvent;
			bool isMultiDay = appointment.IsMultiDay;
			bool hasReminder = appointment.GetHasReminder(true);

			bool hasNotifications = hasReminder || (appointment.RecurringAppointmentRoot != null);
			

			IEmbeddableEditorOwner editModeOwner = scheduleControl;
			// Also counts as editing while the control is entering edit mode on this appointment,
			// so the icon, reminder and location are left out during that switch.
			bool isInEditMode = editModeOwner.IsActivityInEditMode(appointment) || scheduleControl.activityEnteringEditMode == appointment;

			// remainingRect is consumed from both sides as each child is placed; the order of the
			// steps below decides which children get room first.
			Rectangle remainingRect = rectInsideBorders;
			Rectangle imageRect = Rectangle.Empty;

			// get the appearance
			AppearanceData appColl = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor | AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;
			this.InitAppearance(ref appColl, ref requestedProps);
            
			// create the continuation elements
			if (showFromArrow || showToArrow)
			{
				int width = remainingRect.Width;
				bool invalid = false;

				if (showFromArrow)
				{
					width = DateContinuationUIElement.GetWidth(scheduleControl, remainingRect.Width, ref appColl, false, true, out invalid);

					Rectangle r = remainingRect;
					r.Width = width;
					// Each call takes one element out of oldElements, so the from and the to arrow
					// each reuse a separate old element; a reused element of the wrong direction
					// is replaced.
					DateContinuationUIElement dateContinuationElement = UIElement.ExtractExistingElement( oldElements, typeof( DateContinuationUIElement ), true ) as DateContinuationUIElement;
					if (dateContinuationElement == null || !dateContinuationElement.From)
						dateContinuationElement = new DateContinuationUIElement(this, true, appointment.StartDateTime, invalid);
					else
						dateContinuationElement.Initialize(true, appointment.StartDateTime, invalid);

					dateContinuationElement.Rect = r;
					remainingRect.Width -= width;
					remainingRect.X += width;

					this.ChildElements.Add(dateContinuationElement);
				}

				if (showToArrow)
				{
					width = DateContinuationUIElement.GetWidth(scheduleControl, remainingRect.Width, ref appColl, true, false, out invalid);

					Rectangle r = remainingRect;
					r.Width = width;
					// The to arrow takes its width from the right end and only the width shrinks,
					// so the left edge stays where it was.
					r.X = remainingRect.Right - width;
					DateContinuationUIElement dateContinuationElement = UIElement.ExtractExistingElement( oldElements, typeof( DateContinuationUIElement ), true ) as DateContinuationUIElement;
					if (dateContinuationElement == null || !dateContinuationElement.To)
						dateContinuationElement = new DateContinuationUIElement(this, false, appointment.EndDateTime, invalid);
					else
						dateContinuationElement.Initialize(false, appointment.EndDateTime, invalid);

					dateContinuationElement.Rect = r;
					remainingRect.Width -= width;

					this.ChildElements.Add(dateContinuationElement);
				}
			}

			// add the time element (for non-all-day)
			if ( !allDay && !showFromArrow )
			{
				string timeText = string.Empty;
				bool clock;
				// The width is measured against the full inner width, not the remaining width, so
				// the time may take more room than is left after the arrows.
				int width = AppointmentTimeTextUIElement.GetWidth( scheduleControl, appointment, rectInsideBorders.Width, ref appColl, false, out timeText, out clock );
				UIElement timeElement = null;

				if ( width > 0 )
				{

					if (clock)
					{
						Image image = Clock.GetClockImage( appointment.StartDateTime, width, false );
						ImageUIElement imageElement = UIElement.ExtractExistingElement( oldElements, typeof( ImageUIElement ), true ) as ImageUIElement;
						if (imageElement == null)
							imageElement = new ImageUIElement(this, image);
						else
							imageElement.Image = image;

						timeElement = imageElement;
					}
					else
					{
						AppointmentTimeTextUIElement textElement = UIElement.ExtractExistingElement( oldElements, typeof( AppointmentTimeTextUIElement ), true ) as AppointmentTimeTextUIElement;
						if (textElement == null)
							textElement = new AppointmentTimeTextUIElement(this, timeText);
						else
							textElement.Initialize(timeText);

						timeElement = textElement;
					}

					Rectangle r = remainingRect;
					r.Width = width;
					remainingRect.Width -= width;
					remainingRect.X += width;

					timeElement.Rect = r;
					this.ChildElements.Add(timeElement);
				}
			}

			// add the to time element
			if ( !allDay && !showToArrow )
			{
				string timeText = string.Empty;
				bool clock;
				int width = AppointmentTimeTextUIElement.GetWidth( scheduleControl, appointment, rectInsideBorders.Width, ref appColl, true, out timeText, out clock );
				UIElement timeElement = null;

				if ( width > 0 )
				{
					if (clock)
					{
						Image image = Clock.GetClockImage( appointment.EndDateTime, width, false );
						ImageUIElement imageElement = UIElement.ExtractExistingElement( oldElements, typeof( ImageUIElement ), true ) as ImageUIElement;
						if (imageElement == null)
							imageElement = new ImageUIElement(this, image);
						else
							imageElement.Image = image;

						timeElement = imageElement;
					}
					else
					{
						AppointmentTimeTextUIElement textElement = UIElement.ExtractExistingElement( oldElements, typeof( AppointmentTimeTextUIElement ), true ) as AppointmentTimeTextUIElement;
						if (textElement == null)
							textElement = new AppointmentTimeTextUIElement(this, timeText);
						else
							textElement.Initialize(timeText);

						timeElement = textElement;
					}

					Rectangle r = remainingRect;
					// For a multi-day appointment the end time sits at the right end; otherwise it
					// follows the start time from the left.
					if (isMultiDay)
						r.X = remainingRect.Right - width;

					r.Width = width;
					remainingRect.Width -= width;
					if (!isMultiDay)
						remainingRect.X += width;

					timeElement.Rect = r;
					this.ChildElements.Add(timeElement);
				}
			}

			// draw the image
			Image iconImage = appColl.Image as Image;
			if (!isInEditMode && iconImage != null)
			{
				imageRect = remainingRect;
                // The icon is kept 2 pixels shorter than the remaining height and never scaled up
                // beyond its own size.
                imageRect.Size = new Size(Math.Min(remainingRect.Height-2, iconImage.Width), Math.Min(remainingRect.Height-2, iconImage.Height));

				if (appColl.ImageHAlign == HAlign.Right)
					imageRect.X = remainingRect.Right - imageRect.Size.Width - 1;
				else if (appColl.ImageHAlign == HAlign.Center)
					imageRect.X = rectInsideBorders.Left + remainingRect.Width / 2 - imageRect.Width / 2;

				// Only left and right alignment take space from the text area; a centred icon
				// overlaps it.
				if (appColl.ImageHAlign == HAlign.Left ||
					appColl.ImageHAlign == HAlign.Right)
				{
					if (appColl.ImageHAlign == HAlign.Left)
						remainingRect.X += imageRect.Width;

					remainingRect.Width -= imageRect.Width;
				}

				// Set image aligments vertically
				if (appColl.ImageVAlign == VAlign.Middle)
					imageRect.Y = remainingRect.Top + remainingRect.Height / 2 - imageRect.Height / 2;
				else if (appColl.ImageVAlign == VAlign.Bottom)
					imageRect.Y = remainingRect.Bottom - imageRect.Height - 1;

				ImageUIElement imageElement = UIElement.ExtractExistingElement( oldElements, typeof( ImageUIElement ), true ) as ImageUIElement;
				if (imageElement == null)
					imageElement = new ImageUIElement(this, iconImage);
				else
					imageElement.Image = iconImage;

				// Scaled only when the icon had to be shrunk to fit.
				imageElement.Scaled = (imageRect.Width < iconImage.Width || imageRect.Height < iconImage.Height);
				imageElement.Rect = imageRect;
				this.ChildElements.Add(imageElement);
			}

			// add the reminder indicator (if any)
			if (!isInEditMode)
			{
				if (remainingRect.Width > 0)
				{
					// make sure we have enough room to show the symbol - without it being clipped
					if (hasNotifications)
					{
						// create the attribute element (all is done in the CS)
						SymbolCharactersUIElement attribElement = UIElement.ExtractExistingElement( oldElements, typeof( SymbolCharactersUIElement ), true ) as SymbolCharactersUIElement;
						if (attribElement == null)
							attribElement = new SymbolCharactersUIElement( this, appointment );
						else
							attribElement.Initialize(appointment, null);

						Size size = attribElement.GetSize();
						Rectangle r = remainingRect;
						// The reminder/recurrence symbol sits 1 pixel in from the right and is
						// centred vertically; its width comes off the remaining area.
						r.X = remainingRect.Right - size.Width - 1;
						r.Width = size.Width;
						r.Height = size.Height;
						r.Y = remainingRect.Top + remainingRect.Height/2 - size.Height/2;

						attribElement.Rect = r;
						this.ChildElements.Add(attribElement);

						remainingRect.Width -= size.Width;
					}
				}
			}
			// add the location text
			string locationText = isInEditMode ? string.Empty : appointment.Location;
			bool showLocation = locationText != null && locationText.Length > 0;
			Size locationSize = showLocation ? scheduleControl.MeasureString( locationText, this ) : Size.Empty;
			AppointmentLocationTextUIElement locationElement = null;
			Rectangle locationRect = Rectangle.Empty;

			if (showLocation)
			{
				locationElement = UIElement.ExtractExistingElement( oldElements, typeof( AppointmentLocationTextUIElement ), true ) as AppointmentLocationTextUIElement;
				if (locationElement == null)
					locationElement = new AppointmentLocationTextUIElement(this, locationText);
				else
					locationElement.Text = locationText;

                locationElement.TextHAlign = HAlign.Left;
                locationElement.TextVAlign = VAlign.Middle;
			}

			IEditableActivity editableActivity = appointment;
            EmbeddableEditorBase editor = scheduleControl.EditorInfoProvider.GetEditor(editableActivity);
			// Must run for every appointment, because the editor element is reused from
			// oldElements and built even when the appointment is in edit mode.
			EmbeddableUIElementBase editorElement = UIElement.ExtractExistingElement(oldElements, editor.GetEmbeddableElementType(), true) as EmbeddableUIElementBase;

			// now figure out the amount of space for each - give priority to editor
			EmbeddableEditorOwnerBase owner = scheduleControl.EmbeddableEditorOwner;
			bool includeEditElements = scheduleControl.ShouldIncludeEditElements(appointment);
			editorElement = editor.GetEmbeddableElement(this, owner, appointment, includeEditElements, false, false, false, editorElement);

			Rectangle editorRect = remainingRect;
			int editorWidth = remainingRect.Width;
			// The click-to-add appointment and an appointment in edit mode give the editor all
			// remaining width; otherwise it gets only its preferred width and the location gets
			// what is left.
			if (appointment != scheduleControl.clickToAddAppointment && !isInEditMode)
			{
				bool showLabel = ! includeEditElements;
				Size editorSize = editor.GetSize(owner, appointment, showLabel, true, false);
				editorWidth = Math.Min(editorSize.Width, remainingRect.Width);
			}
			editorRect.Width = editorWidth;

			// everything else gets what's left...
			int locationWidth = remainingRect.Width - editorWidth;
			// Location is dropped when the editor leaves it no room.
			if (locationWidth <= 0)
				locationElement = null;
			else
			{
				locationRect = remainingRect;
				locationRect.X += editorWidth;
				locationRect.Width = Math.Min(locationSize.Width, locationWidth );
			}

			// build up our widths
			int totalWidth = 0;
			totalWidth += editorElement != null ? editorRect.Width : 0;
			totalWidth += locationElement != null ? locationRect.Width : 0;

			// figure out the left alignment
			int horzAdjust = 0;
			// Alignment applies only when editor and location together leave free space; for
			// example 40 free pixels give a shift of 20 for Center and 39 for Right.
			if (totalWidth < remainingRect.Width)
			{
				// calculate the free width
				locationWidth = remainingRect.Width - totalWidth;
				switch(appColl.TextHAlign)
				{
					// for center, move the left edge past half the free space
					case HAlign.Center:
						horzAdjust = locationWidth / 2;
						break;

					// for right, move the left edge past the free space
					case HAlign.Right:
						horzAdjust = locationWidth - 1;
						break;
				}
			}

			// adjust the left edge of the rects
			if (editorElement != null)
			{
				editorRect.Offset(horzAdjust, 0);
				editorElement.Rect = editorRect;
				this.ChildElements.Add(editorElement);
			}

			if (locationElement != null)
			{
				locationRect.Offset(horzAdjust, 0);
				locationElement.Rect = locationRect;
				this.ChildElements.Add(locationElement);
			}
        }

        #endregion // PositionChildElementsOffice2007

        #region OnMouseDown

		/// <summary>
		/// Called when the left, right or middle mouse button is pushed down.
		/// </summary>
		/// <param name="args">The MouseEventArgs.</param>
		/// <param name="adjustableArea">True if the cursor is positioned on an adjustable mouse area of the element. False otherwise.</param>
		/// <param name="captureMouseForElement">Set to this object if the element needs to capture the mouse.</param>
		/// <returns>True if we should stop processing mouse down on other elements; false otherwise.</returns>
        protected override bool OnMouseDown(MouseEventArgs args, bool adjustableArea, ref UIElement captureMouseForElement)
        {
			UltraMonthViewSingleBase scheduleControl = this.ScheduleControl;
			Appointment appointment = this.Appointment;
			// Remembers whether the appointment was already selected when pressed; a mouse down on
			// an unselected appointment clears the marker.
			if (appointment.Selected)
				scheduleControl.LastSelectedActivityToReceiveMouseDown = appointment;
			else
				scheduleControl.LastSelectedActivityToReceiveMouseDown = null;

			return base.OnMouseDown( args, adjustableArea, ref captureMouseForElement );
        }

        #endregion // OnMouseDown

        #region OnMouseHover

        /// <summary>
        /// Called when the mouse hovers appointment.
        /// </summary>
        protected override void OnMouseHover()
        {
            base.OnMouseHover();

            UltraMonthViewSingleBase scheduleControl = this.ScheduleControl;

			bool showTooltipOnAppointments =
				(scheduleControl.TipStyleActivity & TipStyleActivity.Appointments)
				== TipStyleActivity.Appointments;

            // We'll only display our own by default when Office2007. Otherwise a generic
            // tooltip is displayed that will contain text.
			if (showTooltipOnAppointments && 
				scheduleControl.ViewStyleResolved == ViewStyle.Office2007)
            {
                // Simulate the location of the passed in tooltip at the cursor position
                System.Drawing.Rectangle rect = new Rectangle(scheduleControl.PointToClient(Cursor.Position), Size.Empty);

                // Move it down slightly at least far enough down so that the mouse cursor doesnt cover it
                rect.Offset(0, SystemInformation.CursorSize.Height);

				// Resolve the control's appearance for the tooltip
				AppearanceData appData = new AppearanceData();

				AppearancePropFlags flags = AppearancePropFlags.ForeColor | AppearancePropFlags.FontData;

				scheduleControl.ResolveControlAppearanceHelper(ref appData, ref flags, scheduleControl.ScheduleControlRole);

                // get this appointment
                Appointment appointment = this.Appointment;

                // build the tooltip
                string info = scheduleControl.GetActivityToolTipTextOffice2007(appointment, ref appData, ref rect);
                scheduleControl.ShowToolTip(info, rect);
            }
        }

		/// <summary>
		/// Gets whether the element should be notified of mouse hovers
		/// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
                // Hover events are requested only where OnMouseHover shows a tooltip.
                return this.ScheduleControl.ViewStyleResolved == ViewStyle.Office2007;
            }
        }

        #endregion // OnMouseHover

        #region OnMouseLeave

        /// <summary>
        /// Called when the mouse leaves element.
        /// </summary>
        protected override void OnMouseLeave()
        {
			base.OnMouseLeave();

			// Hides the tooltip on every mouse leave, whether or not one was shown for this
			// element.
			this.ScheduleControl.toolTip.Hide();
        }

        #endregion // OnMouseLeave    
	}

	#endregion // AppointmentUIElement
}
