using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    /// <summary>
    /// Displays the text for a day of week column header that is in the <see cref="DayOfWeekHeaderAreaUIElement"/>.
    /// </summary>
    public class DayOfWeekHeaderUIElement : TextUIElement
    {
        private DayOfWeek dayOfWeek = null;

        /// <summary>
        /// Stores a reference to the MVM
        /// </summary>
        private UltraMonthViewMultiBase monthViewMulti = null;
        

        /// <summary>
        /// Shared default appearance for all headers: transparent background with text centered
        /// both ways.
        /// </summary>
        internal static AppearanceData defaultAppData = new AppearanceData();
        static DayOfWeekHeaderUIElement()
        {
            defaultAppData.BackColor = Color.Transparent;
            defaultAppData.BorderColor = SystemColors.WindowText;
            defaultAppData.TextHAlign = Infragistics.Win.HAlign.Center;
            defaultAppData.TextVAlign = Infragistics.Win.VAlign.Middle;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The UIElement that is the parent of this UIElement</param>
        /// <param name="dayOfWeek">The DayOfWeek item for this element</param>
        public DayOfWeekHeaderUIElement( UIElement parent, DayOfWeek dayOfWeek ) : 
                base( parent, string.Empty )
        {
            this.dayOfWeek	= dayOfWeek;
            this.monthViewMulti		= (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
            // Sets the primary context to the DayOfWeek so context lookups from this element and
            // its children find it.
            this.PrimaryContext		= dayOfWeek;
            this.Text = this.monthViewMulti.GetDayOfWeekCaption(this.dayOfWeek);
        }

        internal void Reset(DayOfWeek dayOfWeek)
        {
            this.dayOfWeek			= dayOfWeek;
            this.PrimaryContext		= dayOfWeek; 
            // The caption is reread on reuse because the element may now stand for a different
            // weekday.
            this.Text = this.monthViewMulti.GetDayOfWeekCaption(this.dayOfWeek);
        }

        /// <summary>
        /// Returns the DayOfWeek object represented by this element.
        /// </summary>
        public DayOfWeek DayOfWeek
        {
            get
            {
                return this.dayOfWeek;
            }
        }
        /// <summary>
        /// Returns the type of border this element should have.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }
        }

        /// <summary>
        /// Returns the 3D sides to draw as a 3D border (or if the BorderStyle
        /// property is Dotted, which sides to draw as a dotted border).
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                return Border3DSide.Bottom;
            }
        }

        /// <summary>
        /// Initializes the appearance settings.
        /// </summary>
        /// <param name="appearance">The AppearanceData instance to use for resolving properties</param>
        /// <param name="requestedProps">The requested properties collection to use for resolving properties</param>		
        protected override void InitAppearance(  ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // Enabled state follows the weekday's Enabled flag each time appearance is resolved.
            this.Enabled = this.dayOfWeek.Enabled;
            this.monthViewMulti.ResolveDayOfWeekHeaderAppearance(this.dayOfWeek.DayOfTheWeek,ref appearance,ref requestedProps,false);
        }

        /// <summary>
        /// Draws the background color of the element.
        /// </summary>
        /// <param name="drawParams">The parameters used to resolve the appearance and the rectangle with which to draw.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            drawParams.DrawBackColor(this.RectInsideBorders);
        }


        /// <summary>
        /// The item of data represented by this item. 
        /// </summary>
        public override ISelectableItem SelectableItem
        {
            get
            {
                Month month	= null;
                // With month selection allowed, clicking a header selects the containing month;
                // otherwise selection goes to the parent element.
                if(monthViewMulti.AllowMonthSelection)
                {
                    MonthUIElement monthElement	= (MonthUIElement)this.GetAncestor(typeof(MonthUIElement));
  
                    month	= monthElement.VisibleMonth.Month;

				    if(monthViewMulti.UseAlternateSelectedDateRanges)
				    {
					    return month.AlternateSelectableItem;
				    }			
				    return month;
                }
                // if dayofweek is not selectable then delegate to parent.
                return (this.Parent != null) ? this.Parent.SelectableItem : null;   
            }
        }

        /// <summary>
        /// Adjusts the rectangle in which the text is displayed.
        /// </summary>
        /// <param name="displayRect">The rectangle in which the text is displayed.</param>
        protected override void AdjustTextDisplayRect(ref Rectangle displayRect)
        {
            AppearanceData	appearance				= new AppearanceData();

            AppearancePropFlags			requestedAppProps		= 
                AppearancePropFlags.TextHAlign | 
                AppearancePropFlags.TextVAlign;
			
            UltraMonthViewMultiBase.MetricInfo _MVMetricInfo         = this.monthViewMulti.MonthSizeInfo;
            Size adjustment								= _MVMetricInfo.TextUIElementAdjustment;

            // Only alignment is resolved here, because only it decides which way the text
            // rectangle shifts.
            this.InitAppearance(ref appearance,ref requestedAppProps );

            // Width always grows by the adjustment. Every horizontal alignment except Left also
            // shifts X left by the same amount, so the right edge stays fixed. Example: adjustment
            // 2 on X 10, width 30 gives X 8, width 32.
            displayRect.Width						+= adjustment.Width;

            switch(appearance.TextHAlign)
            {
                case   HAlign.Center:
                    displayRect.X					-= adjustment.Width;
                    break;
                case   HAlign.Left:
                    break;
                case   HAlign.Right:
                    displayRect.X					-=  adjustment.Width;
                    break;
                default:
                    displayRect.X					-=  adjustment.Width;
                    break;
            }

            // Top moves text up and Bottom, or any unknown value, moves it down by the adjustment
            // height; Middle is unchanged.
            switch(appearance.TextVAlign)
            {
                case VAlign.Top: 
                    displayRect.Y					-= adjustment.Height;
                    break;
                case VAlign.Middle:
                    break;
                case VAlign.Bottom:
                    displayRect.Y					+= adjustment.Height;
                    break;
                default:
                    displayRect.Y					+= adjustment.Height;
                    break;
            }

        }
        /// <summary>
        /// Draws the foreground of the text element. 
        /// </summary>
        /// <param name="drawParams">The drawing parameters.</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            // The font override is applied to the draw appearance before the base class draws the
            // text, so it takes effect in this paint.
            if(this.monthViewMulti.OverrideFontSettings)
            {
                this.monthViewMulti.InitializeFontOverride(ref drawParams.AppearanceData);
            }

            // Call base to do the actual text drawing
            //
            base.DrawForeground(ref drawParams);
        }


        #region UIRole

        /// <summary>
        /// Gets a role object that describes this element's relationship with controls applying AppStyling.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
				UltraScheduleControlBase ultraControl = UltraMonthViewMultiBase.GetMonthViewMultiBase(this.Control);
				return ultraControl != null ? ultraControl.ScheduleControlRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleDayOfWeekHeader) : null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the element should draw an image background before drawing its text or glyph.  
        /// </summary>
        /// <remarks>
        /// <para><seealso cref="UIElement.DrawImageBackground"/></para>
        /// </remarks>
        /// <value>
        /// True if the element should draw it's image background, otherwise false.
        /// </value>
        protected override bool DrawsImageBackground
        {
            get
            {
                return true;
            }
        }

        #endregion UIRole
    }
}
