namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    using System.Windows.Forms;

    /// <summary>
    /// Provides a popup list of months to choose from.
    /// </summary>
    public class MonthPopupControlUIElement : ControlUIElementBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MonthPopupControlUIElement"/> class.
        /// </summary>
        /// <param name="owningControl">The <see cref="UltraMonthPopupControl"/> that owns it.</param>
        /// <param name="ultraControl">The UltraControl that is made up of this element.</param>
        public MonthPopupControlUIElement(UltraMonthPopupControl owningControl, IUltraControl ultraControl) : base(owningControl, ultraControl)
        {
        }

        /// <summary>
        /// Returns the MonthPopupControl.
        /// </summary>
        public UltraMonthPopupControl MonthPopupControl
        {
            get
            {
                return (UltraMonthPopupControl)this.Control;
            }
        }

        /// <summary>
        /// Gets the border style.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.MonthPopupControl.MonthViewMulti.BorderStyleMonthPopupResolved;
            }
        }

        /// <summary>
        /// Initializes appearance properties held by this element.
        /// </summary>
        /// <param name="appearance">The reference to the <see cref="AppearanceData"/>.</param>
        /// <param name="requestedProps">The <see cref="AppearancePropFlags"/>.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.MonthPopupControl.MonthViewMulti.ResolveMonthPopupAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Positions its child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            // Clear the collection
            //
            UIElementsCollection oldElements = this.childElementsCollection;

			// The old children are kept aside so that existing item elements can be reused; the
			// collection is rebuilt from empty below.
			if (oldElements != null)
			{
				this.childElementsCollection = null;
			}

			System.Drawing.Rectangle rect = this.RectInsideBorders;
			
			int itemCount = this.MonthPopupControl.ItemCount;
			System.Drawing.Size size = this.MonthPopupControl.GetItemSize();
			
			for (int i = 0; i < itemCount; i++)
			{
				// Reuses an earlier item element when one is left, so only new positions allocate;
				// a disposed one is replaced.
				MonthPopupItemUIElement item = (MonthPopupItemUIElement)UIElement.ExtractExistingElement(oldElements, typeof(MonthPopupItemUIElement), true);
				if (item == null || item.Disposed)
				{
					item = new MonthPopupItemUIElement(this, this.MonthPopupControl, i);
				}
				else
				{
					// A reused item takes its new index, so item i always maps to position i in
					// the list.
					item.Reset(i);
				}

				item.Rect = new System.Drawing.Rectangle(rect.Location, size);
				// Items are stacked top to bottom with equal heights; with a height of 20, item 3
				// starts 60 pixels below the top.
				rect.Y += size.Height;

				this.ChildElements.Add(item);
			}
		}

        /// <summary>
        /// Overridden. Provides access to the UIRole of this element to derived classes
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraMonthViewMultiBase monthViewMulti = this.MonthPopupControl.MonthViewMulti;
                UltraMonthViewMultiBaseRole monthViewMultiRole = monthViewMulti != null ? monthViewMulti.ComponentRole as UltraMonthViewMultiBaseRole : null;
                // Without a month view or its styling role there is no role to return, so null is
                // returned.
                if( monthViewMultiRole == null )
                    return null;
                return monthViewMultiRole.GetRole( MonthViewMultiBaseApplicationStylingRole.MonthViewMultiMonthPopup);
            }
        }
    }
}
