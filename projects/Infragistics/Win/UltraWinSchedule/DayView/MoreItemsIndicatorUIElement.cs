using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
    /// <summary>
    /// Displays more items indicator.
    /// </summary>
	public class MoreItemsIndicatorUIElement : ImageUIElement
    {
        #region Member Variables
        private bool up;

        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="MoreItemsIndicatorUIElement"/>
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public MoreItemsIndicatorUIElement(UIElement parent, bool up)
            : 
                base(parent, (Image)null)
        {
            // Also runs on recycled elements, so up/down and the image follow the latest request.
            Initialize(up);
        }

        /// <summary>
        /// Called when the element is initialized or an existing one is recycled.
        /// </summary>
		public void Initialize(bool up)
        {
            this.up = up;

			UltraDayView dayView = (this.Control as UltraDayView);

			// ignore if not yet found
			if (null != dayView)
			{
				// In the Office2007 style no image is set here;
				// Office2007MoreItemsIndicatorUIElement draws those arrows instead.
				if (dayView.ViewStyleResolved != ViewStyle.Office2007)
				{
					Image image = this.Up ? dayView.MoreItemsUpImage : dayView.MoreItemsDownImage;
					base.InitImageElement(image);
				}
			}
		}

        #endregion // Constructor

        #region Public Methods

        /// <summary>
        /// Indicates if the element is the up direction more items indicator
        /// </summary>
        public bool Up { get { return this.up; } }

        /// <summary>
        /// Indicates if the element is the down direction more items indicator
        /// </summary>
        public bool Down { get { return !this.Up; } }



		#endregion // Public Methods

        #region UIRole

		/// <summary>
		/// Returns the role associated with this element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraScheduleControlBase sc = this.Control as UltraScheduleControlBase;
				UltraScheduleControlRoleBase scRole = sc != null ? sc.ScheduleControlRole : null;

				// scRole is dereferenced below, so a missing role throws there.
				System.Diagnostics.Debug.Assert(null != scRole, "No control role!");

				ScheduleControlBaseApplicationStylingRole role = this.Up
					? ScheduleControlBaseApplicationStylingRole.MoreItemsIndicatorUp
					: ScheduleControlBaseApplicationStylingRole.MoreItemsIndicatorDown;

				return scRole.GetRole(role);
			}
		}

		#endregion //UIRole
    }
}
