using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	#region DateButtonAreaUIElement Class

	/// <summary>
	/// Displays the DateButton Area of the calendar combo
	/// </summary>
	public class DateButtonAreaUIElement : UIElement
	{
		private UltraCalendarCombo owningControl;

		/// <summary>
		/// Initializes a new instance of <see cref="DateButtonAreaUIElement"/>
		/// </summary>
		/// <param name="parent">Assigns the parent UIElement</param>
		public DateButtonAreaUIElement(UIElement parent):base(parent)
		{
			// This cast assumes the element tree belongs to an UltraCalendarCombo.
			this.owningControl = (UltraCalendarCombo)this.ControlElement.UltraControl;
		}

		/// <summary>
		/// Returns the BorderStyle of the UIElement (Etched). Read Only.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Etched;
			}
		}

		/// <summary>
		/// Returns the Border of the UIElement (Top). Read Only.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.Top;
			}
		}

		/// <summary>
		/// Used for resolving the UIElement appearance.
		/// </summary>
		/// <param name="appearance">Passed by reference.</param>
		/// <param name="requestedProps">Properties that should be resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Appearance resolution is delegated to the owning combo so that button-area settings
			// are resolved in one place.
			owningControl.ResolveDateButtonAreaAppearance( ref appearance, ref requestedProps ) ;
		}

		/// <summary>
		/// Positions all the child elements of this UIElement
		/// </summary>
		protected override void PositionChildElements()
		{
            // Existing child elements are kept so they can be reused below. Clearing
            // childElementsCollection makes ChildElements start empty for the rebuild.
            UIElementsCollection oldElements = this.ChildElements;

            this.childElementsCollection = null;

			Rectangle old = this.RectInsideBorders;
			UltraCalendarCombo.ComboMetricsClass comboMetrics = this.owningControl.ComboMonthSizeInfo;

            // Use the padding for determining how to layout the button area.
            //
            old.Y      += comboMetrics.DateButtonAreaPadding.Height;
            // The padding is subtracted on both sides. For example, a height of 30 with a padding
            // height of 4 leaves 22, and a width of 200 with a padding width of 6 leaves 188.
            old.Height -= comboMetrics.DateButtonAreaPadding.Height * 2;
            old.X      += comboMetrics.DateButtonAreaPadding.Width;
            old.Width  -= comboMetrics.DateButtonAreaPadding.Width * 2;

			// Make sure we have room to show DateButton
			if (old.Height == 0 || old.Width == 0)
				return;
			
			// We want to "squish" the indicator so part of caption
			// is cut off
			bool squishDateButtons = comboMetrics.IsDateButtonAreaTooSmall;

			// We need this value later to give out left over space if squishing
			int spacingToUse = comboMetrics.InterButtonSpacing;

			// We will use these for accounting for things when we do not have enough
			// width for all the indicators (ie. we are squishing them)
			int pixelsLeftToGive	= squishDateButtons ? comboMetrics.InterButtonSpacingExtra : 0;
			// Exactly one of these counters is non-zero. When squishing, the extra pixels are
			// handed out as +1 width to the first buttons; otherwise they shift the first buttons
			// right by 1.
			int pixelsLeftToTake	= squishDateButtons ? 0 : comboMetrics.InterButtonSpacingExtra;

			Size oldDateButtonSizeActual = comboMetrics.DateButtonSizeActual;

            int i;
			
			// Buttons are laid out left to right in collection order. Hidden or null buttons take
			// no space.
			for (i = 0; i < this.owningControl.DateButtons.Count; i++)
			{
				DateButton db = this.owningControl.DateButtons[i];
				if (db != null && db.Visible)
				{
                    // Reusing a cached element keeps its state instead of creating a new element
                    // on every layout pass.
                    DateButtonUIElement dbe = UIElement.ExtractExistingElement(oldElements, typeof(DateButtonUIElement), true) as DateButtonUIElement;

                    if (dbe == null)
						dbe = new DateButtonUIElement(this, db);
                    else
                        dbe.Reset(db);

					// Position the indicator
					Point point = old.Location;

					// The gap comes before each button, so the first button is also indented by
					// spacingToUse.
					Rectangle imageRect = new Rectangle(
						point.X + spacingToUse, 
						old.Location.Y, 
						oldDateButtonSizeActual.Width, 
						oldDateButtonSizeActual.Height);

					if(squishDateButtons && pixelsLeftToGive > 0)
					{
						imageRect.Width ++;
						pixelsLeftToGive --;
					}
					// If we get here that means we have taken too much space earlier
					// b/c we are not squishing the indicators, we are moving them over
					else if(!squishDateButtons && pixelsLeftToTake > 0)
					{
						imageRect.X ++;
						pixelsLeftToTake --;
					}		

					dbe.Rect = imageRect;

					// The next button starts at this button's right edge, so any 1-pixel
					// adjustments accumulate across the strip.
					old.X = imageRect.Right;

					// Enabled is reevaluated on every layout, because availability depends on the
					// combo's current state.
					dbe.Enabled = this.owningControl.IsDateButtonEnabled( db );

					this.ChildElements.Add( dbe );
				}
			}
		}
        /// <summary>
        /// Gets the <see cref="Role"/> used for styling.
        /// </summary>
        /// <remarks>
        /// <p class="body">The UIRole is used to provide the 'look' of an element. For example, a row cell in the UltraGrid has a UIRole that contains both a StyleSet and StyleSetName. This Role can then provide the look of the row cell based on the style properties in the Role. The StyleSetName identifies a cell element in the StyleSet, from which the look of the cell is determined.</p>
        /// </remarks>
        public override Infragistics.Win.AppStyling.UIRole UIRole 
        {
            get 
            {
                UltraCalendarCombo owningGrid = this.owningControl;
                UltraCalendarComboRole role = owningGrid.ComponentRole as UltraCalendarComboRole;

                // This assumes the combo's ComponentRole is an UltraCalendarComboRole; any other
                // role makes this throw.
                return role.GetRole(CalendarComboApplicationStylingRole.CalendarComboDateButtonArea);
            }
        }
    }

	#endregion //DateButtonAreaUIElement

}
