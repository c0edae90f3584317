using System;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.AppStyling;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    /// <summary>
    /// A UI element that represents an item within the a month popup display.
    /// </summary>
    public class MonthPopupItemUIElement : DependentTextUIElement
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of the UI element.
        /// </summary>
        /// <param name="parent">The parent UI element. This element pulls brush settings from the control.</param>
        /// <param name="monthPopupControl">The popup control.</param>
        /// <param name="index">The index of the item in the popup display.</param>
        public MonthPopupItemUIElement(UIElement parent, UltraMonthPopupControl monthPopupControl, int index) : base(parent, monthPopupControl) 
        {
			// Reset can reassign this later when the popup reuses the element for a different
			// item, so the index is not fixed for the element's lifetime.
			this.index = index;
			
			// Starts the hover state from the actual cursor position rather than the default of
			// true; no invalidate is needed because the element has not been drawn yet.
			this.CheckIfMouseOverElement(false);

		}

        #endregion Constructor

        #region Private Members

		private int index;
		/// <summary>
		/// Starts as true, and the constructor and Reset overwrite it at once from the real cursor
		/// position.
		/// </summary>
		private bool isMouseOver = true;

		#endregion Private Members

		#region Public Properties

		#region Index

		/// <summary>
		/// Gets the index of the item w/in the display.
		/// </summary>
		public int Index
		{
			get { return this.index; }
		}

		#endregion Index

		#endregion Public Properties

		#region Public Methods

        #region Reset

        /// <summary>
        /// Resets the index.
        /// </summary>
        /// <param name="index">New item index</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void Reset(int index)
		{
			this.index = index;

			// reset the mouse over state
			this.isMouseOver = true;
			// Recomputes hover from the cursor because a reused element may now sit under, or away
			// from, the mouse; passing false skips the repaint during reset.
			this.CheckIfMouseOverElement(false);
		}

        #endregion Reset

        #endregion Public Methods

        #region Protected methods

		#region OnMouseEnter

		/// <summary>
		/// Invoked when the mouse enter the element area. 
		/// </summary>
		protected override void OnMouseEnter()
		{
			this.isMouseOver = true;
			this.Invalidate();
		}

		#endregion OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Invoked when the mouse leaves the element area. 
		/// </summary>
		protected override void OnMouseLeave()
		{
			this.isMouseOver = false;
			this.Invalidate();
		}

		#endregion OnMouseLeave

        #region DrawBackColor

        /// <summary>
        /// Draws the background color.
        /// </summary>
        /// <param name="drawParams">Parameters to draw with</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            drawParams.DrawBackColor(this.RectInsideBorders);
        }

        #endregion DrawBackColor

        #endregion Protected methods

        #region Public methods

        #region IsMouseOver

		/// <summary>
		/// Gets whether the mouse is over the element.
		/// </summary>
		public bool IsMouseOver
		{
			get
			{
				// Hover is rechecked on every read, so a missed enter or leave event cannot leave
				// a stale value behind.
				this.CheckIfMouseOverElement(false);

				return this.isMouseOver;
			}
		}

        #endregion IsMouseOver

        #region CheckIfMouseOverElement

		/// <summary>
		/// Checks if the mouse is over the element
		/// </summary>
		/// <param name="invalidate">Whether to invalidate rect</param>
		public void CheckIfMouseOverElement(bool invalidate)
		{
			// see if the mouse is in the element rect
			Point pos = Control.MousePosition;
			// Control.MousePosition is in screen coordinates and PointInElement expects client
			// coordinates, so the point must be converted first.
			pos = this.Control.PointToClient(pos);

			bool wasMouseOver = this.isMouseOver;

			this.isMouseOver = this.PointInElement(pos);

			// Repaints only when the hover state actually flips, so repeated checks with the mouse
			// standing still cost no redraw.
			if (invalidate &&
				this.isMouseOver != wasMouseOver)
			{
				this.Invalidate();
			}
		}

        #endregion CheckIfMouseOverElement

		#endregion Public methods 

		#region Properties

		#region UIRole

		/// <summary>
		/// Returns the UI Role for this element - MonthViewMultiMonthPopupItem 
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				Object control = this.Provider;
				UltraMonthPopupControl popupCtrl = control as UltraMonthPopupControl;
				UltraMonthViewMultiBase owner = popupCtrl != null ? popupCtrl.MonthViewMulti : null;
				UltraMonthViewMultiBaseRole role = owner != null ? owner.ComponentRole as UltraMonthViewMultiBaseRole : null;

				const MonthViewMultiBaseApplicationStylingRole appRole = MonthViewMultiBaseApplicationStylingRole.MonthViewMultiMonthPopupItem;

				// With no popup control, owner or styling role, the item gets no
				// application-styling role and null is returned.
				if (role == null)
					return null;

				return role.GetRole(appRole);
			}
		}

		#endregion UIRole

		#endregion Properties
    }
}
