/*
 * Lays out one column of the day view's time slot descriptors, either the main column or the
 * additional time zone column, as a vertical stack of descriptor child elements starting from the
 * first visible time slot. The descriptor count, slot indexes and heights come from the owning day
 * view, and the flag set through the constructor or Initialize picks which slot collection and
 * time zone the layout reads. Only the main column adds the more-items indicators and the current
 * time line. The border, when drawn, is a solid left edge that separates the main column from the
 * additional column placed to its left.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using Infragistics.Shared;
using Infragistics.Win;



namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// UIElement for the time slot descriptor area.
	/// </summary>
	public class TimeSlotDescriptorAreaUIElement : UIElement
	{
        #region Private Vars

        /// <summary>
        /// Defaults to true, so an element built with the parent-only constructor acts as the main
        /// column until Initialize says otherwise.
        /// </summary>
        private bool isMainTimeSlotDescriptorAreaElement = true;

        #endregion  // Private Vars

        #region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent UIElement</param>
		public TimeSlotDescriptorAreaUIElement( UIElement parent ) : base( parent )
		{
		}


        /// <summary>
        /// Initializes a new <see cref="TimeSlotDescriptorAreaUIElement"/>. 
        /// </summary>
        /// <param name="parent">The parent <see cref="UIElement"/> for the new instance.</param>
        /// <param name="isMainTimeSlotDescriptorAreaElement"></param>
        public TimeSlotDescriptorAreaUIElement( UIElement parent, bool isMainTimeSlotDescriptorAreaElement ) : base( parent )
        {
            // Routed through Initialize so a new element and a reused one set the flag the same
            // way.
            this.Initialize( isMainTimeSlotDescriptorAreaElement );
        }

        #endregion  // Constructor

		#region DrawBackColor
		/// <summary>
		/// Draws background color.
		/// </summary>
		/// <param name="drawParams">UI element draw parameters.</param>        
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
		}
		#endregion // DrawBackColor
		#region DrawImageBackground

		/// <summary>
		/// Draws the background image.
		/// </summary>
		/// <param name="drawParams">UI element draw parameters.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
        {
		}

		#endregion DrawImageBackground

        #region BorderSides

        /// <summary>
        /// Gets the sides of the element that should draw borders in <see cref="Border3DSide"/> format
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                // The left border is drawn only on the main column and only while the additional
                // time zone column is shown beside it.
                if (this.DayView.AdditionalTimeZoneVisible && this.IsMainTimeSlotDescriptorAreaElement)
                    return Border3DSide.Left;

                // Zero means no border side is drawn.
                return 0;
            }
        }

        #endregion // BorderSides

        #region BorderStyle
        
        /// <summary>
        /// Gets the border style of the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // Matches BorderSides: a solid style only when the left side is actually drawn.
                if (this.DayView.AdditionalTimeZoneVisible && this.IsMainTimeSlotDescriptorAreaElement)
                    return UIElementBorderStyle.Solid;

                return UIElementBorderStyle.None;
            }
        }

        #endregion // BorderStyle
        
        #region ClipChildren

        /// <summary>
        /// Returns true if the child UIElements must be entirely contained within the visible area of the parent.
        /// </summary>
        protected override bool ClipChildren    {   get  {   return true;   }   }

        #endregion    //ClipChildren

        #region PositionChildElements

        /// <summary>
        /// Initializes the positioning of the child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraDayView dayView = this.DayView;

            DayViewMetrics metrics = dayView.Metrics;

            bool isViewStyle2007 = dayView.ViewStyleResolved == ViewStyle.Office2007;

            // Set up the initial rect
            Rectangle parentRect = this.RectInsideBorders;

            // Get a ref to the child elements.
            UIElementsCollection oldElements = this.ChildElements;

            // Clear the existing child elements so they can be reused
            this.childElementsCollection     = null; 

            #region Initialize some objects
            // Initialize some objects.
            int totalUIElements = dayView.TotalVisibleTimeSlotDescriptors;
            // Returning here leaves the element with no children, because the old collection was
            // already detached above.
            if ( totalUIElements < 1 )
                return;
            
            Rectangle newRect = parentRect;
            bool isMainTimeSlotDescriptorAreaElement = this.IsMainTimeSlotDescriptorAreaElement;
            // The time zone argument is inverted from the flag: true asks about the additional
            // time zone.
            int timeSlotsInFirstHour = dayView.GetTimeSlotsInFirstHour( !isMainTimeSlotDescriptorAreaElement );
            int timeSlotsPerDescriptor = dayView.TimeSlotsPerDescriptor;
            int firstVisibleTimeSlotIndex = dayView.FirstVisibleTimeSlotIndex;
            int firstTimeSlotIndex = firstVisibleTimeSlotIndex;
            int timeSlotDescriptorHeight = dayView.TimeSlotDescriptorHeight;
            int timeSlotHeight = metrics.TimeSlotHeight;

            // Descriptor indexes and start times are read from the collection of this column's own
            // time zone.
            TimeSlotsCollection timeSlots = isMainTimeSlotDescriptorAreaElement ? dayView.TimeSlots : dayView.TimeSlotsAdditionalTimeZone;

            TimeSlot firstTimeSlot = dayView.TimeSlots[0];

            bool firstVisibleDescendorFound = false;

            bool isFirstElement;
            bool isLastElement;
            int timeSlotsInDescriptorAfterTrimming;
            #endregion // Initialize some objects

			if ( !isMainTimeSlotDescriptorAreaElement )
			{
				// The additional time zone column gets one extra descriptor, but the count never
				// goes above the total number of time slots.
				if ( totalUIElements < dayView.TotalTimeSlots )
					totalUIElements++;
			}

            // Create UIElements for every visible time slot descriptor.
            for ( int i = 0; i < totalUIElements; i++ )
            {
                isFirstElement              = i == 0;
                isLastElement               = i == totalUIElements - 1;

                // Get the rect for the current descriptor.
                bool isMarginRowTimeSlot = isFirstElement && firstVisibleTimeSlotIndex < timeSlotsInFirstHour;
                // A margin row is partial when the first slot does not start on the hour, so even
                // unscrolled it is not fully visible.
                bool isPartialMarginRowTimeSlot = isMarginRowTimeSlot && timeSlots[0].StartTime.Minute != 0;

                // Wrap the index around the time slots collection.
                if ( firstTimeSlotIndex < 0 )
                    firstTimeSlotIndex = timeSlots.Count + firstTimeSlotIndex;
                else if ( firstTimeSlotIndex >= timeSlots.Count )
                    firstTimeSlotIndex -= timeSlots.Count;

                // This is how far the current slot sits inside its descriptor; 0 means it starts
                // one.
                int sdTimeSlotPositionInDescriptor = dayView.GetTimeSlotPositionInDescriptor(firstTimeSlotIndex, !isMainTimeSlotDescriptorAreaElement);

                // Backs up to the descriptor's first slot. With 2 slots per descriptor and visible
                // index 5 at position 1, the descriptor starts at index 4.
                int firstTimeSlotIndexForDescriptor = sdTimeSlotPositionInDescriptor == 0 ? firstTimeSlotIndex : firstTimeSlotIndex - sdTimeSlotPositionInDescriptor;

				// Backing up past index 0 wraps to the end of the collection, clamped so the
				// result is never negative.
				if (firstTimeSlotIndexForDescriptor < 0)
					firstTimeSlotIndexForDescriptor = Math.Max(0, timeSlots.Count + firstTimeSlotIndexForDescriptor);

                // Unlike FirstTimeSlotIndex, this is the slot actually shown first, after
                // wrapping.
                int firstVisibleTimeSlotIndexForDescriptor = firstTimeSlotIndex;


                // A descriptor element from the previous layout is reused when one is left,
                // otherwise a new one is created.
                TimeSlotDescriptorUIElement currentUIElement = (TimeSlotDescriptorUIElement)TimeSlotDescriptorUIElement.ExtractExistingElement(oldElements, typeof( TimeSlotDescriptorUIElement ), true );

                if ( currentUIElement == null )
                    currentUIElement = new TimeSlotDescriptorUIElement( this );

                #region Assign properties
                currentUIElement.FirstTimeSlotIndex                 = firstTimeSlotIndexForDescriptor;
				currentUIElement.FirstVisibleTimeSlotIndex			= firstVisibleTimeSlotIndexForDescriptor;

                currentUIElement.IsFirstDescriptor                  = isFirstElement;
                currentUIElement.IsLastDescriptor                   = isLastElement;

                // Reset on every pass so a reused element never keeps an old true value.
                currentUIElement.IsFirstCompletelyVisibleDescriptor = false;
                if (!firstVisibleDescendorFound)
                {
                    if (isFirstElement)
                    {
                        // The first element counts as completely visible only if it is scrolled to
                        // its start and is not a partial margin row; otherwise the second element
                        // takes the flag.
                        if (sdTimeSlotPositionInDescriptor > 0 || isPartialMarginRowTimeSlot)
                            currentUIElement.IsFirstCompletelyVisibleDescriptor = false;
                        else
                            currentUIElement.IsFirstCompletelyVisibleDescriptor = true;
                    }
                    else
                    {
                        currentUIElement.IsFirstCompletelyVisibleDescriptor = true;
                    }
                    // Once one element has taken the flag, every later element skips this block
                    // and keeps false, so at most one element has it.
                    firstVisibleDescendorFound = currentUIElement.IsFirstCompletelyVisibleDescriptor;
                }
                #endregion

                // A margin row spans only the slots of the first hour, for example 2 slots of 20
                // pixels give a height of 40; other rows use the full descriptor height.
                if ( isMarginRowTimeSlot )
                    newRect.Height = timeSlotsInFirstHour * timeSlotHeight;
                else
                    newRect.Height = timeSlotDescriptorHeight;

                // Set the ui element rect negative before it if the first element is trimmed.
                // 
                if ( isFirstElement && sdTimeSlotPositionInDescriptor > 0 )
                    newRect.Y -= timeSlotHeight * sdTimeSlotPositionInDescriptor;

                // Must agree with the height chosen above so the descriptor draws as many slot
                // lines as it covers.
                currentUIElement.TimeSlotCount = isMarginRowTimeSlot ? timeSlotsInFirstHour : dayView.TimeSlotsPerDescriptor;

                currentUIElement.Rect = newRect;

                this.ChildElements.Add( currentUIElement );

                // Move on to the first time slot of the next descriptor.
                timeSlotsInDescriptorAfterTrimming = isMarginRowTimeSlot ? timeSlotsInFirstHour : timeSlotsPerDescriptor;
                // Only the slots still visible in this descriptor are skipped. With 2 per
                // descriptor at position 1, the index moves by 1, from 5 to 6, so the next
                // descriptor starts on its own first slot.
                timeSlotsInDescriptorAfterTrimming -= sdTimeSlotPositionInDescriptor;
                firstTimeSlotIndex += timeSlotsInDescriptorAfterTrimming;

				// Descriptors are stacked with no gap; the first one may start above the top edge,
				// and ClipChildren hides that part.
				newRect.Y = newRect.Bottom;
            }

            if ( this.IsMainTimeSlotDescriptorAreaElement )
            {
                // The Office2007 view style shows no more-items indicators in this column.
                if ( !isViewStyle2007 )
                {
                    // Check if we have a 'up' indicator
                    if ( dayView.ShowMoreItemsUpIndicator )
                    {
                        MoreItemsIndicatorUIElement moreItemsUpIndicatorElement = this.GetMoreItemsIndicatorElement( oldElements, true );

                        newRect = parentRect;
                        // The indicator is pinned to the top right corner and sized to its image.
                        newRect.X = newRect.Right - moreItemsUpIndicatorElement.Image.Width;
                        newRect.Width = moreItemsUpIndicatorElement.Image.Width;
                        newRect.Height = moreItemsUpIndicatorElement.Image.Height;

                        moreItemsUpIndicatorElement.Rect = newRect;

                        this.ChildElements.Add( moreItemsUpIndicatorElement );
                    }

                    // Check if we have a 'down' indicator
                    if ( dayView.ShowMoreItemsDownIndicator )
                    {
                        MoreItemsIndicatorUIElement moreItemsDownIndicatorElement = this.GetMoreItemsIndicatorElement( oldElements, false );

                        newRect = parentRect;
                        newRect.X = newRect.Right - moreItemsDownIndicatorElement.Image.Width;
                        // The down indicator is pinned to the bottom right corner, again sized to
                        // its image.
                        newRect.Y = newRect.Bottom - moreItemsDownIndicatorElement.Image.Height;
                        newRect.Width = moreItemsDownIndicatorElement.Image.Width;
                        newRect.Height = moreItemsDownIndicatorElement.Image.Height;

                        moreItemsDownIndicatorElement.Rect = newRect;
                        this.ChildElements.Add( moreItemsDownIndicatorElement );
                    }
                }

                #region Add 'Now' element
                // Add the current time indicator
                foreach ( UIElement descriptorElement in this.ChildElements )
                {
                    // Children that are not descriptors, such as the indicators just added, are
                    // skipped by this cast.
                    TimeSlotDescriptorUIElement currentDescriptorElement = descriptorElement as TimeSlotDescriptorUIElement;
                    if ( currentDescriptorElement != null && currentDescriptorElement.ShouldDrawCurrentTimeIndicator )
                    {
                        CurrentTimeIndicatorUIElement nowElement = (CurrentTimeIndicatorUIElement)CurrentTimeIndicatorUIElement.ExtractExistingElement( oldElements, typeof( CurrentTimeIndicatorUIElement ), true );

                        if ( nowElement == null )
                            nowElement = new CurrentTimeIndicatorUIElement( this );

                        // The line takes the rectangle that the descriptor computes for the
                        // current time inside its own bounds.
                        nowElement.Rect = currentDescriptorElement.CurrentTimeIndicatorRect;
                        // The current time line is added after the descriptors in the child list
                        // so that it is drawn over them.
                        this.ChildElements.Add( nowElement );

                        // Stopping at the first matching descriptor means at most one current time
                        // line is added, and the child list is not enumerated again after it
                        // changes.
                        break;
                    }
                }
                #endregion // Add 'Now' element
            }
        }

        #endregion // PositionChildElements

        #region DayView
        
        internal UltraDayView DayView
        {
            get
            {
                // A direct cast, so this throws if the element is hosted by a control that is not
                // an UltraDayView.
                return (UltraDayView)this.Control;
            }
        }
        #endregion // DayView

        #region IsMainTimeSlotDescriptorAreaElement

        internal bool IsMainTimeSlotDescriptorAreaElement
        {
            get
            {
                return this.isMainTimeSlotDescriptorAreaElement;
            }
        }
        #endregion  // IsMainTimeSlotDescriptorAreaElement

        #region Initialize

        /// <summary>
        /// Called when the container reuses an element so the flag matches its new role; it affects
        /// the next PositionChildElements and the border properties.
        /// </summary>
        internal void Initialize( bool isMainTimeSlotDescriptorAreaElement )
        {
            this.isMainTimeSlotDescriptorAreaElement = isMainTimeSlotDescriptorAreaElement;
        }
        #endregion  // Initialize

        #region Private Methods

        #region GetMoreItemsIndicatorElement

        private MoreItemsIndicatorUIElement GetMoreItemsIndicatorElement( UIElementsCollection oldElements, bool up )
        {
            // Both the up and the down indicator come from the same pool of old elements, so one
            // left over from either direction can be reused for either.
            MoreItemsIndicatorUIElement element = (MoreItemsIndicatorUIElement)MoreItemsIndicatorUIElement.ExtractExistingElement( oldElements, typeof( MoreItemsIndicatorUIElement ), true );

            if ( element == null )
            {
                element = new MoreItemsIndicatorUIElement( this, up );
            }
            else
            {
                // A reused indicator may have pointed the other way, so its direction is always
                // set again.
                element.Initialize( up );
            }

            return element;
        }
        #endregion  // GetMoreItemsIndicatorElement

        #endregion  // Private Methods
    }
}
