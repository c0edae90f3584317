using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
    /// <summary>
    /// A UI element that serves as a container for the main time slot descriptor area and the 
    /// additional time zone (if any).
    /// </summary>
    public class TimeSlotDescriptorAreaContainerUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="TimeSlotDescriptorAreaContainerUIElement"/>. 
        /// </summary>
        /// <param name="parent">The parent <see cref="UIElement"/> for the new instance.</param>
        public TimeSlotDescriptorAreaContainerUIElement( UIElement parent ) : base( parent )
        {
        }

        #endregion  // Constructor

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance based on the requested properties.
        /// </summary>
        /// <param name="appearance">An <see cref="AppearanceData"/> structure that needs to be initialized.</param>
        /// <param name="requestedProps">Which properties are requested to be resolved. This is used to optimize appearance resolution. Only the properties requested are resolved. The other properties are left as they are. </param>
        /// <remarks>
        /// <para class="body">When overridden in the derived class, this method will initialize the appearance and optimize resolution by using the requestedProps parameter, which lists all of the requested properties.  Only the requested properties should be set, which improves performance.</para>
        /// <para class="body">On return from this method, the requestedProps parameter should contain a list of the properties which weren't resolved.</para>
        /// <p class="body">Derived class should set relevant flags on handled properties.</p>
        /// </remarks>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            this.DayView.ResolveTimeSlotDescriptorAppearance( ref appearance, ref requestedProps );
        }

        #endregion  // InitAppearance

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection oldElements = this.ChildElements;
            // Clear the existing child elements so they can be reused
            this.childElementsCollection     = null;

            UltraDayView dayView = this.DayView;

            int width = dayView.Metrics.TimeSlotDescriptorAreaMetrics.Width;
            Rectangle parentRect             = this.RectInsideBorders;
            Rectangle newRect                = parentRect;
            int totalAdditionalTimeZoneWidth = 0;

            // The additional column is extracted and added first, so the first existing descriptor
            // area is reused for it, and the main one follows at the same width to its right.
            if ( dayView.AdditionalTimeZoneVisible )
            {
                // Add the descriptor area for the additional time zone time slots.
                TimeSlotDescriptorAreaUIElement atzElement = 
                    (TimeSlotDescriptorAreaUIElement)TimeSlotDescriptorAreaUIElement.ExtractExistingElement(oldElements, typeof(TimeSlotDescriptorAreaUIElement), true);

                if ( atzElement == null )
                    atzElement = new TimeSlotDescriptorAreaUIElement(this, false);
                else
                    atzElement.Initialize(false);
                
                newRect.Width = width;
                
                atzElement.Rect = newRect;
                this.ChildElements.Add( atzElement );
                totalAdditionalTimeZoneWidth = width;
            }

            TimeSlotDescriptorAreaUIElement mainElement = 
                (TimeSlotDescriptorAreaUIElement)TimeSlotDescriptorAreaUIElement.ExtractExistingElement(oldElements, typeof(TimeSlotDescriptorAreaUIElement), true);

            if ( mainElement == null )
                mainElement = new TimeSlotDescriptorAreaUIElement(this, true);
            else
                mainElement.Initialize(true);

            // The main column starts after the additional column, or at the inner rectangle's left
            // edge when none is shown. X is measured from the inner rectangle's origin.
            newRect.X       = parentRect.X + totalAdditionalTimeZoneWidth;
            newRect.Width   = width;
            
			mainElement.Rect	= newRect;

            this.ChildElements.Add( mainElement );
        }

        #endregion  // PositionChildElements

        #region Properties
        
        /// <summary>
        /// The <see cref="UltraDayView"/> that controls this ui element. This may be null.
        /// </summary>
        internal UltraDayView DayView
        {
            get
            {
                return (UltraDayView)this.Control;
            }
        }

        #endregion  // Properties
    }
}
