/*
 * Lays out one column per visible owner, left to right, starting at the control's horizontal
 * scroll position and stopping after VisibleOwnerCountResolved columns. When the control asks for
 * a horizontal scroll bar, it adds one under the columns. Each layout pass detaches the previous
 * children, reuses OwnerUIElement and ScrollBarUIElement instances from them where a matching type
 * is found, and rebuilds the child list in layout order. The owning control supplies the scroll
 * position, column widths, inter-column spacing and scroll bar height.
 */
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSchedule;


namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// UIElement that appears for the area that that contains all the owners. This uielement may be
	/// scrolled horizontally.
	/// </summary>
	public class OwnerAreaUIElement : UIElement
	{
		#region Class Level Variables

		private UltraMonthViewSingleBase	ultraMonthViewSingleBase;

		#endregion Class Level Variables

			
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="OwnerAreaUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent UIElement.</param>
		public OwnerAreaUIElement( UIElement parent ) : base( parent ) 
		{
		}
		#endregion // Constructor

		#region HorizontalScrollPos
        /// <summary>
        /// Index into CalendarInfo.VisibleOwners of the first owner shown; the layout loop starts
        /// here.
        /// </summary>
        internal int HorizontalScrollPos
		{
			get
			{
				return this.UltraMonthViewSingleBase.HorizontalScrollPos;
			}
		}
		#endregion // HorizontalScrollPos

		#region UltraMonthViewSingleBase
		/// <summary>
		/// Returns the <see cref="UltraMonthViewSingleBase"/> control owning this element. 
		/// </summary>		
		public UltraMonthViewSingleBase UltraMonthViewSingleBase 
		{
			get
			{
				if ( this.ultraMonthViewSingleBase == null )
				{
					// Stays null when the element's control is not an UltraMonthViewSingleBase,
					// and the next read tries the cast again.
					this.ultraMonthViewSingleBase = this.Control as UltraMonthViewSingleBase;
				}

				return this.ultraMonthViewSingleBase;
			}
		} 
		#endregion // UltraMonthViewSingleBase

		#region PositionChildElements

		/// <summary>
		/// Adds the appropriate child elements to the elements collection.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Matching elements are pulled out of the detached old children and re-added in layout
			// order; old elements that are not pulled out are not added to the new list.
			UIElementsCollection oldElements = this.childElementsCollection;            
			this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;
            UltraMonthViewSingleBase monthViewSingleBase = this.UltraMonthViewSingleBase;
			UltraCalendarInfo info = monthViewSingleBase.CalendarInfo;


			// Reads the field that the property read just above has filled; reading it before that
			// property call could find it still null.
			bool showHorizontalScrollBar = this.ultraMonthViewSingleBase.ShouldDisplayHorizontalScrollBar;
			
			int horiztonalScrollbarHeight = 0;
			if (showHorizontalScrollBar == true)
			{
				ScrollBarLook resolvedScrollBarLook = 
						monthViewSingleBase.HasCalendarLook ? 
						monthViewSingleBase.CalendarLook.GetScrollBarLookIfAllocated() : null;

                // The height is resolved from the calendar look's scroll bar look when one is
                // allocated, otherwise from null plus the component role. It is taken off the
                // bottom of every column.
                horiztonalScrollbarHeight = ScrollBarLook.GetHorizontalScrollBarHeightResolved(resolvedScrollBarLook, monthViewSingleBase.ComponentRole);
            }

			int iStart = this.HorizontalScrollPos;

            int verticalOffset = 0;
            // Example: scroll position 3, ten visible owners and VisibleOwnerCountResolved 2.
            // Owners 3 and 4 get positions 0 and 1; at owner 5 the position reaches 2 and the
            // method returns. With the scroll position at or past the end of the list, no column
            // and no scroll bar are created.
            for ( int i = iStart; i < info.VisibleOwners.Count; i++ )
            {
                int visiblePositionZeroBased = i - iStart;
                if (visiblePositionZeroBased == monthViewSingleBase.VisibleOwnerCountResolved)
                    return;

                Owner owner = info.VisibleOwners[i];
                     
                OwnerUIElement uiElement = UIElement.ExtractExistingElement(oldElements, typeof(OwnerUIElement), true) as OwnerUIElement;
                if (uiElement == null)
                    uiElement = new OwnerUIElement(this, owner, visiblePositionZeroBased);
                else
                    uiElement.Initialize(owner, visiblePositionZeroBased);


                Rectangle elemRect = rect;
                elemRect.Width = monthViewSingleBase.GetOwnerColumnWidth(visiblePositionZeroBased);
				// verticalOffset is a running X offset: each column starts where the previous one
				// ended, plus the spacing.
				elemRect.X += verticalOffset;
                verticalOffset += elemRect.Width;

				// The last displayed column ignores its computed width and runs to the right edge
				// of the area, taking up any leftover pixels; spacing is added only between
				// columns.
				if ( visiblePositionZeroBased == monthViewSingleBase.VisibleOwnerCountResolved - 1 )
				{
					elemRect.Width = rect.Right - elemRect.X;
				}
				else
				{
					verticalOffset += UltraMonthViewSingleBase.INTER_OWNER_HORIZONTAL_SPACING;
				}

                elemRect.Height -= horiztonalScrollbarHeight;

                uiElement.Rect = elemRect;
				base.ChildElements.Add(uiElement);
                    
                // The scroll bar sits directly under the first column's bottom edge and spans the
                // full width of the area, not just that column.
                if ( showHorizontalScrollBar == true && visiblePositionZeroBased == 0 )
                {
                    Rectangle scrollbarRect = rect;

                    scrollbarRect.Y = elemRect.Bottom;
                    scrollbarRect.Height = horiztonalScrollbarHeight;

                    // Runs on the first pass only; every column shares the same bottom, so the
                    // scroll bar element is extracted or created once.
                    this.AddHorizontalScrollbarUIElement(oldElements, scrollbarRect);
                }
            } 
		} 
		#endregion // PositionChildElements

        #region AddHorizontalScrollbarUIElement
        
        /// <summary>
        /// Reuses a ScrollBarUIElement from the old children or creates one bound to the control's
        /// HorizontalScrollbar; a reused element keeps the scroll bar it was created with.
        /// </summary>
        private void AddHorizontalScrollbarUIElement(UIElementsCollection oldElements, Rectangle rect)
        {
             ScrollBarUIElement horizontalUIElement = UIElement.ExtractExistingElement(oldElements, typeof(ScrollBarUIElement), true)as ScrollBarUIElement;
                if (horizontalUIElement == null)
                    horizontalUIElement = new ScrollBarUIElement(this, this.ultraMonthViewSingleBase.HorizontalScrollbar);

                horizontalUIElement.Rect = rect;
                base.ChildElements.Add(horizontalUIElement);
        } 
        #endregion //AddHorizontalScrollbarUIElement
	}
}
