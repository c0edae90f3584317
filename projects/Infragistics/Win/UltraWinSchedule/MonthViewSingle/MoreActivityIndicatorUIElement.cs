using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// UI element for 'more' items indicator in the UltraMonthViewSingle control.
	/// </summary>
	public class MoreActivityIndicatorUIElement : UIElement
	{
		// Private members
		//
		private System.DateTime date;

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		public MoreActivityIndicatorUIElement( UIElement parent, System.DateTime date ) : base( parent )
		{
			this.date = date;
		}
		#endregion // Constructor

		#region SelectableItem
		/// <summary>
		/// Returns null. The isn't a selectable element.
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			get { return null; }
		}
		#endregion // SelectableItem

        #region OnClick
        /// <summary>
        /// Invokes the MonthViewSingle's MoreActivityIndicatorClick.
        /// </summary>
        protected override void OnClick()
        {
            // The direct cast assumes the element always sits in an UltraMonthViewSingleBase.
            UltraMonthViewSingleBase monthViewSingle = (UltraMonthViewSingleBase)this.Control;

            MoreActivityIndicatorClickedEventArgs args = new MoreActivityIndicatorClickedEventArgs(monthViewSingle, this.Date);
           
            monthViewSingle.OnMoreActivityIndicatorClicked(args);

            // The control's event is raised before the base click handling.
            base.OnClick();
        }
        #endregion //OnClick

        #region PositionChildElements
        
        /// <summary>
        /// Overridden. Virtual function called when positioning the child elements of this UIElement.
        /// </summary>
        protected override void PositionChildElements()
        {
			// Used without a null check, so this element must be hosted in an
			// UltraMonthViewSingleBase.
			UltraMonthViewSingleBase ultraCalendar = this.Control as UltraMonthViewSingleBase;

			// Get the list of existing UI-Elements
			//
			UIElementsCollection childElements = this.ChildElements;

			// Clear any existing element collection so when we call ChildElements on this object
			// a new collection of elements will be created. This will also cause us to recycle elements
			// from the old collection instead of the whole old collection as it was before.
			//
			this.childElementsCollection = null;

            Image downImage = ultraCalendar.MoreItemsDownImage;

			// Re-cycle the existing element
			//
			ImageUIElement imageElement = childElements.Count > 0 ? childElements[0] as ImageUIElement : null;
			if ( null == imageElement )
			{
                imageElement = new ImageUIElement(this, downImage);
			}
            else
            {
                imageElement.Image = downImage;
            }

			// Update the size and formatting options
			imageElement.Rect = this.Rect;

			// Add element to the collection
			this.ChildElements.Add( imageElement );
        }
        #endregion //PositionChildElements		
    
		#region Public Properties
		/// <summary>
		/// Returns the datetime information.
		/// </summary>
		public System.DateTime Date
		{
			get { return this.date; }
		}
		#endregion // Public Properties

		#region UIRole

		/// <summary>
		/// Returns the role associated with this UI element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;

				UltraScheduleControlRoleBase controlRole =
					null != control ? control.ScheduleControlRole : null;

				// Always the 'down' indicator role for this element.
				ScheduleControlBaseApplicationStylingRole roleEnum = ScheduleControlBaseApplicationStylingRole.ScheduleMoreActivityIndicatorDown;

				// controlRole is null when the control is not an UltraScheduleControlBase, and
				// this line then throws.
				return controlRole.GetRole(roleEnum);
			}
		}
		#endregion  // UIRole
    }
}
