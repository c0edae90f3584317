using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;

using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.DayView;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// The UIElement associated with a time slot descriptor
	/// </summary>
	public class TimeSlotDescriptorUIElement : UIElement
	{
		#region Private Members

		private int				firstTimeSlotIndex;
		private int				firstVisibleTimeSlotIndex;
        private bool            isFirstDescriptor;
        private bool            isFirstCompletelyVisibleDescriptor;
		internal static readonly string SMALL_FONT_NAME = "Tahoma";
		internal static readonly int    SMALL_FONT_SIZE	= 8;
        internal static readonly DefaultableBoolean	SMALL_FONT_BOLD		= DefaultableBoolean.False;
        internal static readonly DefaultableBoolean	SMALL_FONT_ITALIC		= DefaultableBoolean.False;
        internal static readonly DefaultableBoolean	SMALL_FONT_UNDERLINE	= DefaultableBoolean.False;
        internal static readonly DefaultableBoolean	SMALL_FONT_STRIKEOUT	= DefaultableBoolean.False;
		internal static readonly string LARGE_FONT_NAME = "Tahoma";
		internal static readonly int    LARGE_FONT_SIZE	= 16;
        internal static readonly DefaultableBoolean	LARGE_FONT_BOLD		= DefaultableBoolean.False;
        internal static readonly DefaultableBoolean	LARGE_FONT_ITALIC		= DefaultableBoolean.False;
        internal static readonly DefaultableBoolean	LARGE_FONT_UNDERLINE	= DefaultableBoolean.False;
        internal static readonly DefaultableBoolean	LARGE_FONT_STRIKEOUT	= DefaultableBoolean.False;
        private bool            isLastDescriptor;
        private static Regex    regex			= null;
        private MouseButtons    lastMouseDownButton	=  MouseButtons.None;
        private int             timeSlotCount;

        #endregion //Private Members

		#region Constructors

		/// <summary>
		/// Creates a new TimeSlotDescriptorUIElement object
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
		public TimeSlotDescriptorUIElement( UIElement parent ) : base( parent ) {}

		/// <summary>
		/// Creates a new TimeSlotDescriptorUIElement object
		/// </summary>
		/// <param name="parent">The paretn UIElement</param>
		/// <param name="firstTimeSlotIndex">The index of the first time slot
		/// that this element displays</param>
        /// <param name="firstVisibleTimeSlotIndex">The index of the first visible
        /// time slot in this element</param>
        /// <param name="isFirstDescriptor">Indicates whether this element is the
        /// first descriptor element</param>
        /// <param name="isFirstCompletelyVisibleDescriptor">Indicates whether this
        /// descriptor is the first completely visible descriptor element</param>
        /// <param name="isLastDescriptor">Indicates whether this element is the
        /// last descriptor element</param>
		public TimeSlotDescriptorUIElement( UIElement parent, int firstTimeSlotIndex, int firstVisibleTimeSlotIndex, bool isFirstDescriptor, bool isFirstCompletelyVisibleDescriptor, bool isLastDescriptor ) 
			: base( parent )
		{
			this.firstTimeSlotIndex = firstTimeSlotIndex;
			this.firstVisibleTimeSlotIndex = firstVisibleTimeSlotIndex;
            this.isFirstDescriptor = isFirstDescriptor;
            this.isFirstCompletelyVisibleDescriptor = isFirstCompletelyVisibleDescriptor;
            this.isLastDescriptor = isLastDescriptor;
		}
		#endregion //Constructors

		#region Base Overrides

		#region PositionChildElements
		/// <summary>
		/// Called when the child elements should be positioned
		/// </summary>
		protected override void PositionChildElements()
		{
			// Labels are laid out from the first time slot of this descriptor, and existing child
			// elements are reused rather than recreated on each layout pass.
			UltraDayView dayView = this.DayView;

			Rectangle rect, insideBorders = this.RectInsideBorders;

            UIElementsCollection childElementsCollection = this.ChildElements;

            #region Hour Element

            // The final argument pulls the element out of the old child collection, so each reused
            // element has to be added back to ChildElements below, or it will disappear.
            HourUIElement hourElement = (HourUIElement)
                        UIElement.ExtractExistingElement(childElementsCollection, typeof(HourUIElement), true);

            if (null == hourElement)
            	hourElement = new HourUIElement(this);

			hourElement.AllowLargeFont = true;

 			// The additional time zone column reads its own slot collection, so its labels come
 			// from that zone's start times while using the same index.
 			TimeSlot slot = this.IsInAdditionalTimeZone ? dayView.TimeSlotsAdditionalTimeZone[this.firstTimeSlotIndex] : dayView.TimeSlots[this.firstTimeSlotIndex];
			bool useLargeFont = dayView.UseLargeFontOnHourElement;
			bool hideOpenAndClose = false;

			if (slot.Index == 0 && dayView.TimeSlotsInFirstHour < 2)
			{
				// Don't apply large font to hour element if 60 minute (the default)
				// time slot intervals and the second hour descriptor is not the first at
				// its row position because I don't trust that the space will be large 
				// enough to accomodate the large font.
				if (dayView.TotalTimeSlots > 1)
					useLargeFont = false;

				// This flag is applied further down as AllowLargeFont on the hour element in the
				// small-font branch, so the first slot of a one-slot-per-hour layout never uses
				// the large font.
				hideOpenAndClose = true;
			}
			else
				hideOpenAndClose = false;

			TimeSlotDescriptorAreaMetrics descriptorMetrics = dayView.Metrics.TimeSlotDescriptorAreaMetrics;
 			DateTimeFormatInfo dateFormatter = DateTimeFormatInfo.CurrentInfo;
			// HourPattern always yields a string that is safe to pass to ToString, even when the
			// culture uses a single "h". Its result is trimmed before display.
			string pattern = TimeSlotDescriptorUIElement.HourPattern;
			bool is24Hour = Is24Hour;

			int hour = slot.StartTime.Hour;
			int minute = slot.StartTime.Minute;

			// In large-font mode the hour and the minute/designator are separate elements, with
			// the hour sitting to the left of the short divider line and the minute text to its
			// right.
			if (useLargeFont)
			{
				hourElement.Text = slot.StartTime.ToString(pattern).Trim();

				rect = insideBorders;
				// The hour element's right edge lines up with the start of the short divider line.
				// The +8 below then moves it right onto that line.
				rect.X = insideBorders.Right - descriptorMetrics.DividerLineEdgePadding
							- descriptorMetrics.ShortDividerLineLength
							- ( descriptorMetrics.HourSize.Width + 2 );

				rect.X += 8;
				rect.Width = descriptorMetrics.HourSize.Width + 2;
				rect.Y += 2;
				rect.Height = descriptorMetrics.HourSize.Height + 2;

				hourElement.Rect = rect;

				hourElement.TextHAlign = Infragistics.Win.HAlign.Right;
				hourElement.TextVAlign = Infragistics.Win.VAlign.Middle;

				this.ChildElements.Add( hourElement );

				// Now add the minute element
				MinuteUIElement minute1;
            	minute1 = (MinuteUIElement)	UIElement.ExtractExistingElement(childElementsCollection, typeof(MinuteUIElement), true);
				if (null == minute1)
            		minute1 = new MinuteUIElement(this);

				// In 12-hour cultures the minute slot shows the lowercase am/pm designator instead
				// of "00". This happens on the first fully visible descriptor, so the top label
				// always carries a designator, and at exactly midnight (hour 0) and noon (hour
				// 12).
				if (!is24Hour && ( this.isFirstCompletelyVisibleDescriptor || ((hour == 12 || hour == 0) && slot.StartTime.Minute == 0) ) )
				{
					if (hour > 11)
						minute1.Text = dateFormatter.PMDesignator.ToLower(CultureInfo.CurrentCulture);
					else
						minute1.Text = dateFormatter.AMDesignator.ToLower(CultureInfo.CurrentCulture);
				}
				else
					minute1.Text = minute.ToString("d2");

				minute1.TextHAlign = Infragistics.Win.HAlign.Center;
				minute1.TextVAlign = Infragistics.Win.VAlign.Middle;
				rect = insideBorders;
				// The minute element is right-aligned to the area, inset by the divider edge
				// padding, and spans a single slot height. The -1/+1 adjustments keep it clear of
				// the divider line drawn at the top edge.
				rect.X = insideBorders.Right - dayView.Metrics.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding - dayView.Metrics.TimeSlotDescriptorAreaMetrics.MinuteSize.Width;
				rect.X -= 1;
				rect.Y += 1;
				rect.Height = dayView.Metrics.TimeSlotHeight - 1;
				rect.Width = insideBorders.Right - rect.X;

				minute1.Rect = rect;

				this.ChildElements.Add( minute1 );
			}
			else
			{
				string time = slot.StartTime.ToString( pattern ).Trim();

				// When a descriptor covers several slots in 12-hour mode, the designator is
				// appended to the hour only. For example, "9 am" is shown on the first fully
				// visible descriptor and "12 pm" at noon.
				if ( dayView.TimeSlotsPerDescriptor > 1 && !is24Hour && ( this.isFirstCompletelyVisibleDescriptor || slot.StartTime.Hour == 12 ) )
				{
					if ( slot.StartTime.Hour > 11 )
						time = time + " " + dateFormatter.PMDesignator.ToLower( CultureInfo.CurrentCulture );
					else
						time = time + " " + dateFormatter.AMDesignator.ToLower( CultureInfo.CurrentCulture );
				}
				else
				{
					// Otherwise, whole hours at midnight and noon get a designator (hour 0 gives
					// am, hour 12 gives pm). Every other slot is shown as hour, separator and
					// two-digit minutes, for example "9:30".
					if ( is24Hour == false && hour % 12 == 0 && minute == 0 )
					{
						if ( hour == 0 && minute == 0 )
							time = string.Format( "{0} {1}", time, dateFormatter.AMDesignator.ToLower( CultureInfo.CurrentCulture ) );
						else
							time = string.Format( "{0} {1}", time, dateFormatter.PMDesignator.ToLower( CultureInfo.CurrentCulture ) );
					}
					else
						time = string.Format("{0}{1}{2:d2}", time, dateFormatter.TimeSeparator, minute );
				}

				hourElement.Text = time;

				// The rectangle is one slot tall. The per-slot labels below reuse it, shifting it
				// down each time, so it has to stay one slot high.
				rect				= insideBorders;
				rect.Width			-= 5;
				rect.Y				+= 1;
                rect.Height			= dayView.Metrics.TimeSlotHeight - 1;

				hourElement.Rect = rect;

				hourElement.TextHAlign = Infragistics.Win.HAlign.Right;
				hourElement.TextVAlign = Infragistics.Win.VAlign.Middle;
				hourElement.AllowLargeFont = !hideOpenAndClose;

				this.ChildElements.Add( hourElement );

				switch ( dayView.TimeSlotDescriptorLabelStyleResolved )
				{
					// Only need to display the hour on the first time slot descriptor
					case TimeSlotDescriptorLabelStyle.HourOnly:
						break;

					// Need to display detailed time info on every time slot descriptor
					case TimeSlotDescriptorLabelStyle.EveryTimeSlot:
					case TimeSlotDescriptorLabelStyle.Alternating:
					{
                        int increment;

                        // Alternating skips every other slot. For example, with four slots per
                        // descriptor, labels are added for slots 2 only (i = 2). EveryTimeSlot
                        // labels slots 1, 2 and 3. Slot 0 is already covered by the hour element.
                        if ( dayView.TimeSlotDescriptorLabelStyleResolved == TimeSlotDescriptorLabelStyle.EveryTimeSlot )
                            increment = 1;
                        else
                            increment = 2;

                        int count = this.TimeSlotCount;

                        for ( int i = increment; i < count; i += increment )
                        {
                        	HourUIElement line = (HourUIElement)
								UIElement.ExtractExistingElement(childElementsCollection, typeof(HourUIElement), true);

							if ( null == line )
								line = new HourUIElement( this );

                            time = slot.StartTime.ToString(pattern).Trim();
                            hour = slot.StartTime.Hour;

                            // For a full descriptor, the minute is the interval times the slot
                            // position. For example, with 15-minute slots and i = 2, the label
                            // reads ":30".
                            if ( count == dayView.TimeSlotsPerDescriptor )
                                minute = (int)dayView.TimeSlotInterval * i;
                            else
                            {
                                // When the descriptor holds fewer slots than usual, minutes are
                                // counted from the minute after the first slot's end time. For
                                // example, an end minute of 44 gives 45 for i = 1.
                                minute = slot.EndTime.Minute + 1;
                                minute +=(( int )dayView.TimeSlotInterval * ( i - 1 ));
                            }
                            string smin = minute.ToString("d2");

                            time = time + dateFormatter.TimeSeparator + smin;

                            line.Text = time;
                            // The shift is cumulative because rect carries over from the previous
                            // label. Each step moves down by one slot height times the increment.
                            rect.Y += dayView.Metrics.TimeSlotHeight * increment;
                            
                            line.Rect = rect;

                            line.TextHAlign = Infragistics.Win.HAlign.Right;
                            line.TextVAlign = Infragistics.Win.VAlign.Middle;
                            
                            this.ChildElements.Add( line );
                        }
                    }
                    break;
                }
            }
            #endregion //Hour Element
		}
		#endregion //PositionChildElements

		#region FirstTimeSlot
		/// <summary>
		/// The first time slot that is displayed in this element
		/// </summary>
		public TimeSlot FirstTimeSlot
		{
			get
			{
				return this.DayView.TimeSlots[ this.firstTimeSlotIndex ];
			}
		}
		#endregion //FirstTimeSlot

		#region DrawBackColor
		/// <summary>
        /// Called when the area inside the borders should be painted with the
        /// back color
        /// </summary>
        /// <param name="drawParams">The drawing parameters</param>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams ) {}
		#endregion //DrawBackColor

		#region DrawForeground
		/// <summary>
		/// Called when the area inside the borders should be painted with the
		/// foreground color
		/// </summary>
		/// <param name="drawParams">The drawing parameters</param>
        protected override void DrawForeground( ref UIElementDrawParams drawParams )
        {
            UltraDayView dayView = this.DayView;
            Rectangle rect = this.RectInsideBorders;

            // The descriptors used to be painted using the SystemColors.ControlDark,
            // but here we are supporting custom coloring
            //
            Color borderColor = SystemColors.ControlDark;

            // Even if the colors are themeable, Win32 coloring is still used for borders under Win32
            //
            if( dayView.ViewStyleResolved == ViewStyle.Office2007 )
            {
                AppearanceData timeSlotAppeareance = default( AppearanceData );
                AppearancePropFlags flags = AppearancePropFlags.BorderColor;
                dayView.ResolveTimeSlotDescriptorAppearance( ref timeSlotAppeareance, ref flags );

                borderColor = timeSlotAppeareance.BorderColor;
            }

            Pen borderPen = drawParams.GetPen( DrawCache.PenType.RegularColored, borderColor );
            // Each descriptor draws its own top edge. The bottom edge is drawn only by the last
            // descriptor, so adjacent descriptors don't both paint the line they share.
            drawParams.Graphics.DrawLine( borderPen, new Point( rect.X + dayView.Metrics.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding, rect.Y ), new Point( rect.Right - dayView.Metrics.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding, rect.Y ) );

            // Loop through the number of time slots per element
            // and draw a divider line after each
            for ( int i = 0; i < dayView.TimeSlotsPerDescriptor; i++ )
            {
                // To ensure no runoff, it is necessary to recalculate each line position individually
                int top = rect.Y + i * this.DayView.Metrics.TimeSlotHeight;
                // Only the row that sits at the very top of the descriptor area gets this extra
                // line. When an additional time zone is shown, it is extended to the edges so the
                // two columns join up.
                if ( top == this.ControlElement.GetDescendant( typeof( TimeSlotDescriptorAreaUIElement ) ).Rect.Top )
                {
                    int startMargin = this.DayView.AdditionalTimeZoneVisible ? 0 : this.DayView.Metrics.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding;
                    int endMargin = this.DayView.AdditionalTimeZoneVisible && !TimeSlotDescriptorAreaUIElement.IsMainTimeSlotDescriptorAreaElement ? 0 : this.DayView.Metrics.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding;
                    drawParams.Graphics.DrawLine( borderPen, new Point( rect.X + startMargin, top ), new Point( rect.Right - endMargin, top ) );
                }

                // If we haven't reached the last time slot that is displayed in this
                // element then draw the separtor
                if ( i != dayView.TimeSlotsPerDescriptor - 1 )
                    drawParams.Graphics.DrawLine( borderPen, new Point( rect.Right - dayView.Metrics.TimeSlotDescriptorAreaMetrics.ShortDividerLineLength, rect.Y + ( i + 1 ) * dayView.Metrics.TimeSlotHeight ), new Point( rect.Right - dayView.Metrics.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding, rect.Y + ( i + 1 ) * dayView.Metrics.TimeSlotHeight ) );
            }

            if ( this.IsLastDescriptor )
                drawParams.Graphics.DrawLine( borderPen, new Point( rect.X + dayView.Metrics.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding, rect.Bottom ), new Point( rect.Right - dayView.Metrics.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding, rect.Bottom ) );
        }
		#endregion //DrawForeground

		#region OnDoubleClick
        /// <summary>
        /// Called when the element is double-clicked
        /// </summary>
        /// <param name="adjustableArea">True if we are solving where the double-click
        /// ocurred in order to resize a band</param>
        protected override void OnDoubleClick( bool adjustableArea )
        {
            base.OnDoubleClick( adjustableArea );

            UltraDayView dayView = this.DayView;

            // A double-click opens the dialog only if the preceding mouse-down was the left
            // button. That button is recorded in OnMouseDown because the double-click itself
            // doesn't carry button information.
            if ((dayView.AutoAppointmentDialog) && (this.lastMouseDownButton == MouseButtons.Left))
            {
                // A locked active owner cannot receive new appointments, so nothing happens.
                if ( dayView.ActiveOwner != null && dayView.ActiveOwner.Locked )
                    return;

                // End current edit still returns false even if the current
                // edit operation was being canceled. in that case, we should
                // do nothing
                dayView.InPlaceApptEditManager.EndCurrentEdit( false, true );
                
                // EndCurrentEdit can leave an edit active, for example when the edit is being
                // cancelled. Opening a dialog over it is avoided.
                if (dayView.InPlaceApptEditManager.EditInProgress)
                    return;

                // The target slot comes from the current mouse position rather than from this
                // element's bounds, because the descriptor spans several slots.
                Point p = dayView.PointToClient( Control.MousePosition );
                TimeSlotUIElement slotElement = dayView.TimeSlotNearestPoint( p, false );

                if ( slotElement != null )
                    dayView.DisplayAppointmentDialog( false, slotElement.StartDateTime, dayView.ActiveOwner );
            }
        }
		#endregion //OnDoubleClick

		#region OnMouseDown
		/// <summary>
        /// Called when the mouse goes down on the element
        /// </summary>
        /// <param name="e">The mouse button e</param>
        /// <param name="adjustableArea">True if we are solving to see where
        /// the mouse went down to see if a bound is being adjusted</param>
        /// <param name="captureMouseForElement">A hot element that can be
        /// set in order to capture the mouse exclusively for a particular element</param>
        protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
        {
			bool ret = base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
			this.lastMouseDownButton = e.Button;

			return ret;
        }
		#endregion //OnMouseDown

		#region SelectableItem
		/// <summary>
		/// Returns the ISelectableItem that this element represents
		/// or null it does not represent an ISelectableItem
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			get
			{
				UltraDayView dayView = this.DayView;

				// Like the double-click, selection maps the mouse position to the nearest time
				// slot. Null means no slot is near the pointer.
				Point p = dayView.PointToClient( Control.MousePosition );

				TimeSlotUIElement element = dayView.TimeSlotNearestPoint( p, false );

				if ( element != null )
					return element.SelectableItem;

				return null;
			}
		}
		#endregion //SelectableItem

		#endregion //Base Overrides

        #region Internal Properties

        #region DayView
        /// <summary>
        /// Returns a reference to the owning ultra day view
        /// </summary>
        internal UltraDayView DayView
        {
            get { return (UltraDayView)this.Control; }
        }
        #endregion //DayView

        #region FirstTimeSlotIndex
        /// <summary>
        /// Gets/sets the index of the first time slot that this element
        /// is displaying
        /// </summary>
        internal int FirstTimeSlotIndex
        {
            get { return this.firstTimeSlotIndex; }
            set
            {
                this.firstTimeSlotIndex = value;
            }
        }
        #endregion //FirstTimeSlotIndex


        #region FirstVisibleTimeSlotIndex
        /// <summary>
        /// Gets/sets the index of the first time slot that is visible in
        /// the parent descriptor element
        /// </summary>
        internal int FirstVisibleTimeSlotIndex
        {
            get { return this.firstVisibleTimeSlotIndex; }
            set
            {
                this.firstVisibleTimeSlotIndex = value;
            }
        }
        #endregion //FirstVisibleTimeSlotIndex

        #region IsFirstDescriptor
        /// <summary>
        /// Gets/sets whether this is the first descriptor
        /// </summary>
        internal bool IsFirstDescriptor
        {
            get { return this.isFirstDescriptor; }
            set 
            {
                this.isFirstDescriptor = value;
            }
        }
        #endregion //IsFirstDescriptor

        #region IsFirstCompletelyVisibleDescriptor
        /// <summary>
        /// Gets/sets whether this is the first completely visible descriptor element
        /// </summary>
        internal bool IsFirstCompletelyVisibleDescriptor
        {
            get { return this.isFirstCompletelyVisibleDescriptor; }
            set 
            {
                this.isFirstCompletelyVisibleDescriptor = value;
            }
        }
        #endregion //IsFirstCompletelyVisibleDescriptor

        #region IsLastDescriptor
        /// <summary>
        /// Gets/sets whether this is the last descriptor
        /// </summary>
        internal bool IsLastDescriptor
        {
            get { return this.isLastDescriptor; }
            set
            {
                this.isLastDescriptor = value;
            }
        }
        #endregion //IsLastDescriptor

        #region TimeSlotDescriptorAreaUIElement
        internal TimeSlotDescriptorAreaUIElement TimeSlotDescriptorAreaUIElement
        {
            get 
            {
                TimeSlotDescriptorAreaUIElement element = this.GetAncestor(typeof(TimeSlotDescriptorAreaUIElement)) as TimeSlotDescriptorAreaUIElement;
                return element; 
            }
        }
        #endregion //TimeSlotDescriptorAreaUIElement

        #region IsInAdditionalTimeZone
        internal bool IsInAdditionalTimeZone
        {
            get
            {
                // A descriptor that is not inside the main descriptor area belongs to the
                // additional time zone column.
                return (!TimeSlotDescriptorAreaUIElement.IsMainTimeSlotDescriptorAreaElement);
            }
        }
        #endregion //IsInAdditionalTimeZone

        #region ShouldDrawCurrentTimeIndicator
        internal bool ShouldDrawCurrentTimeIndicator
        {
            get
            {
                // Otherwise we end up with the current time arrow drawn 
                // on the wrong time zone's time slot descriptor.
                //
                if (this.IsInAdditionalTimeZone)
                    return false;

                UltraDayView view = this.DayView;

                if (!view.CurrentTimeIndicatorVisibleResolved)
                    return false;

                // Only the time of day is compared, expressed as minutes since midnight. For
                // example, 9:20 becomes 560.
                int time = (DateTime.Now.Hour * 60) + DateTime.Now.Minute;

                for (int index = this.FirstTimeSlotIndex; index < this.FirstTimeSlotIndex + view.TimeSlotsPerDescriptor; index++)
                {
                    // A descriptor near the end of the day may cover fewer slots than
                    // TimeSlotsPerDescriptor, so the loop stops at the end of the collection.
                    if (index >= view.TimeSlots.Count)
                        break;

                    TimeSlot timeSlot = view.TimeSlots[index];

                    int startTime = timeSlot.StartTime.Hour * 60 + timeSlot.StartTime.Minute;
                    // The +1 makes the end exclusive. For example, a 9:00–9:29 slot gives the
                    // range 540 to 570, so 9:29 (569) is still inside it.
                    int endTime = timeSlot.EndTime.Hour * 60 + timeSlot.EndTime.Minute + 1;

                    if (startTime <= time && endTime > time )
                        return true;
                }

                return false;
            }
        }
        #endregion //ShouldDrawCurrentTimeIndicator

        #region CurrentTimeIndicatorRect
        internal Rectangle CurrentTimeIndicatorRect
        {
            get
            {
                if (!this.ShouldDrawCurrentTimeIndicator)
                    return Rectangle.Empty;

                UltraDayView view = this.DayView;

                ViewStyle viewStyle = view.ViewStyleResolved;

                Rectangle boundingRect = this.RectInsideBorders;

                int width, height;

                // use a slightly taller arrow when we are theming since we will scale it larger
                if (view.ThemesActive
                    && (viewStyle == ViewStyle.Office2003 || viewStyle == ViewStyle.VisualStudio2005))
                    height = view.TimeSlotInterval == TimeSlotInterval.SixtyMinutes ? 5 : 11;
                else if (viewStyle == ViewStyle.Office2007)
                    height = view.TimeSlotInterval == TimeSlotInterval.SixtyMinutes ? 5 : 11;
                else
                    height = 1;

                width = boundingRect.Width - view.Metrics.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding;

                int x = boundingRect.X + view.Metrics.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding;
                // The arrow's vertical position is the current minute's fraction of the element
                // height. For example, with a height of 48 at 9:15, llY = ceil(48 × 0.25) = 12.
                double relationToHourSize = (double)DateTime.Now.Minute / 60;
                int llY = (int)Math.Ceiling(boundingRect.Height * relationToHourSize);

                int yOffset = boundingRect.Y + llY;

                // The rectangle sits above the computed point, so its bottom edge marks the
                // current time.
                yOffset -= height;

                return new Rectangle(x, yOffset, width, height);
            }
        }
        #endregion //CurrentTimeIndicatorRect

        #region TimeSlotCount
        /// <summary>
        /// Returns/sets the number of time slots that this descriptor represents(interval)
        /// </summary>
        internal int TimeSlotCount
        {
            get
            {
                return this.timeSlotCount;
            }
            set
            {
                this.timeSlotCount = value;
            }
        }
        #endregion //TimeSlotCount

        #endregion //Internal Properties

		#region Private Properties

		#region HourPattern
		private static string HourPattern
		{
			get
			{
				// The regex is created lazily once and shared by all instances.
				if ( regex == null )
					regex = new Regex( "(h+|H+)", RegexOptions.Compiled );

				// The first run of h or H in the culture's long time pattern gives the hour
				// format. For example, "h:mm:ss tt" yields "h" and "HH:mm:ss" yields "HH".
				Match m = regex.Match( DateTimeFormatInfo.CurrentInfo.LongTimePattern );

				// Cultures whose pattern has no hour specifier fall back to a 12-hour hour with a
				// trailing space.
				if ( m.Success == false )
					return "h ";

			    // A lone "h" or "H" would be read by DateTime.ToString as a standard format
			    // specifier and rejected. The trailing space makes it a custom pattern, and
			    // callers trim the space off again.
			    if (m.Captures[0].Length == 1)
			        return m.Captures[0].Value + ' ';

                return m.Captures[0].Value;
			}
		}
		#endregion //HourPattern

		#region Is24Hour
		private static bool Is24Hour
		{
			get
			{
				string format = TimeSlotDescriptorUIElement.HourPattern;
				// An uppercase H in the hour pattern means a 24-hour clock. In that case the am/pm
				// designators are never added.
				return ( format != null && format.IndexOf( 'H' ) >= 0 );
			}
		}
		#endregion //Is24Hour

		#endregion //Private Properties

        #region UIRole

        /// <summary>
        /// The role that this UIElement will play. A role defines the default UI attributes for the element, such as fonts, colors, borders or images.
        /// Setting this property to null will cause the element not to participate in the styling mechanism. You can, however, style the element directly using the sub-objects, such as the BorderStyle property.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                UltraDayView dayView = this.DayView;
                if (dayView != null)
                {
                    UltraDayViewRole role = dayView.ComponentRole as UltraDayViewRole;
                    return role.GetRole(DayViewApplicationStylingRole.DayViewTimeSlotDescriptor);
                }
                return null;
            }
        }

        #endregion UIRole
    }
}
