using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// Represents the UIElement for the header area of the DayView that is hosted by an <see cref="UltraDayView"/>
	/// </summary>
    public class DayHeaderAreaUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Constructor for the DayHeaderAreaUIElement
        /// </summary>
        /// <param name="parent">Parent for this instance of the DayHeaderAreaUIElement</param>
        public DayHeaderAreaUIElement(UIElement parent)
            : base(parent)
        {
        }
        #endregion // Constructor

        #region Base Class Overrides

        #region BorderSides
        
        /// <summary>
        /// Indicates which borders will be drawn.
        /// </summary>
        /// <remarks>
        /// <para class="body">This property returns a combination of one or more <see cref="Border3DSide"/> enumeration values indicating which of the 4 borders for this element will be drawn by the 
        /// <see cref="UIElement.DrawBorders"/> method if the <see cref="UIElement.BorderStyle"/> is set.</para>
        /// </remarks>
        /// <seealso cref="UIElementBorderStyle"/>
        /// <seealso cref="UIElement.BorderStyle"/>
        /// <seealso cref="UIElement.DrawBorders"/>
        /// <seealso cref="UIElement.DrawBorder3D"/>
        /// <seealso cref="Border3DSide"/>
        public override Border3DSide BorderSides
        {
            get
            {
                // Office2007 headers draw their own borders on every side, so the area itself
                // draws none.
                if (this.DayView.ViewStyleResolved == ViewStyle.Office2007)
                    return (Border3DSide)0;

                // if we are not within from a group UI element then just draw
                // left and right borders of the day header area
                Border3DSide borderSides = Border3DSide.Top;

				// Inside a group only the group's outer edges get side borders, so adjacent groups
				// do not double up the line between them.
				GroupUIElement groupUI = GetAncestor( typeof(GroupUIElement )) as GroupUIElement;

				if (groupUI != null)
				{
					InViewColumnsCollection columns = this.DayView.InViewColumns;

					// Left border only when this group's first column is the first in-view column;
					// any other group relies on its left neighbour's edge.
					int i = columns.IndexOf( groupUI.FirstColumnDate, groupUI.FirstColumnOwner );

					if ( i == 0 )
					{
						borderSides |= Border3DSide.Left;
					}

					// Right border only when the last in-view column belongs to this group, i.e.
					// this group is the rightmost one.
					if ( columns[columns.Count - 1].IsInSameGroup( groupUI.FirstColumnDate, groupUI.FirstColumnOwner ) )
					{
						borderSides |= Border3DSide.Right;
					}
				}
				else
					borderSides |= Border3DSide.Left | Border3DSide.Right;

				return borderSides;
            }
        }
        #endregion //BorderSides

        #region BorderStyle

        /// <summary>
        /// Specified the border style (which can be comined).
        /// </summary>
        /// <remarks>
        /// <para class="body">This method returns an <see cref="UIElementBorderStyle"/> enumeration which is used to determined how the borders for this <see cref="UIElement"/> 
        /// will be drawn by the <see cref="UIElement.DrawBorders"/> method.</para>
        /// </remarks>
        /// <seealso cref="UIElementBorderStyle"/>
        /// <seealso cref="UIElement.DrawBorders"/>
        /// <seealso cref="UIElement.BorderSides"/>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // Kept consistent with BorderSides: Office2007 draws no area border at all.
                if (this.DayView.ViewStyleResolved != ViewStyle.Office2007)
                    return UIElementBorderStyle.Solid;

                return UIElementBorderStyle.None;
            }
        }
        #endregion //BorderStyle

        #region InitAppearance

        /// <summary>
        /// Initializes the specified <see cref="AppearanceData"/> that this UIElement will use for drawing. 
        /// </summary>
        /// <param name="appearance">A structure of AppearanceData that will be used to pass resolved appearance information.</param>
        /// <param name="requestedProps">A value indicating which appearance properties to resolve</param>
        /// <remarks>
        /// <para class="body">Note that usually when this method is called the <see cref="AppearancePropFlags"/> will be set to 
        /// <b>AllRenderingProps</b>. This is intentionally done since the UIElement framework allows developers to modify the appearance override flags
        /// and so we do not want to prevent a property from being set just because it has been disabled.</para>
        /// </remarks>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // DateTime.MinValue stands for no particular day, so the area gets the general day
            // header appearance rather than one day's.
            this.DayView.ResolveDayHeaderAppearance(DateTime.MinValue, ref appearance, ref requestedProps);

            // Called after the day header resolve, so the base only fills properties the day view
            // left unset.
            base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion // InitAppearance

        #region DrawForeground
        /// <summary>
        /// The element does not draw a meaningul foreground 
        /// </summary>
        /// <param name="drawParams">Parameters that can optionally be used to draw the foreground </param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            //no foreground to draw here
        }
        #endregion //DrawForeground

        #endregion // Base Class Overrides

        #region PositionChildElements

        /// <summary>
        /// Overridden. Called by the Layout Manager when rectangle or cliprect of this element has changed.
        /// </summary>
        /// <remarks>
        /// <p class="body">The method is called when the rectangle or the clip rectangle of the element has changed. </p>
        /// <p class="body">This method is responsible for positioning child elements that it manages. 
        /// It is also responsible for deleting child elements that it no longer needs. 
        /// This is accomplished by simply not reusing or recreating them. When a child element 
        /// is left out, the layout manager will free it to the pool of reusable elements.</p>
        /// </remarks>
        protected override void PositionChildElements()
        {
            UltraDayView dayView = this.DayView;

			Rectangle rect      = this.Rect;
			Rectangle insideRect= this.RectInsideBorders;
			Rectangle elementRect;

            // The previous children are held aside and the collection is cleared, so each Add
            // below reuses a matching old element when possible; anything not reused is freed by
            // the layout manager.
            UIElementsCollection oldElements = this.ChildElements;

            this.childElementsCollection = null;

            int totalWidth = 0;

			InViewColumnsCollection inViewColumns = dayView.InViewColumns;

			InViewColumn firstColumn = null;
			InViewColumn col;
			int totalColumns = inViewColumns.Count;
			DateTime firstColumnDate = DateTime.MinValue;
			Owner	 firstColumnOwner = null;

			// Inside a group this area draws one spanning group header on top, then one header per
			// column of that group beneath it.
			GroupUIElement groupUIElement = this.GetAncestor( typeof(GroupUIElement )) as GroupUIElement;

			int startAt = 0;

			Rectangle elementInset = insideRect;

			if (groupUIElement != null)
			{
				firstColumnDate		= groupUIElement.FirstColumnDate;
				firstColumnOwner	= groupUIElement.FirstColumnOwner;
			
				firstColumn			= groupUIElement.FirstColumn;

				// A group with no first column has nothing to lay out, so the area is left with no
				// children.
				if (firstColumn == null)
					return;

				startAt		= firstColumn.Index;

				elementRect = insideRect;

				bool isFirstHeader = startAt == 0;
				// The group is last when the final in-view column belongs to it; both flags only
				// affect which borders the header draws.
				bool isLastHeader  = inViewColumns[totalColumns - 1].IsInSameGroup( firstColumnDate, firstColumnOwner );

				// When grouping by owner be sure to use OwnerHeaderHeight
				// and call AddOwnerHeaderElement instead of AddDayHeaderElement.
				if (dayView.GroupingStyle == DayViewGroupingStyle.OwnerWithinDate)
				{
					// The spanning header shows the outer grouping level: with owners within dates
					// it is a day header, otherwise an owner header; the per-column loop uses the
					// opposite kind.
					elementRect.Height = dayView.Metrics.DayHeaderHeight;

					this.AddDayHeaderElement(oldElements, firstColumn.Date, elementRect, true, isFirstHeader, isLastHeader, firstColumn.Owner );
				}
				else
				{
					elementRect.Height = dayView.Metrics.OwnerHeaderHeight;

					this.AddOwnerHeaderElement(oldElements, firstColumn.Owner, elementRect, true, isFirstHeader, isLastHeader, firstColumn.Date );
				}

				// Column headers start below the group header; e.g. with a 20-pixel group header,
				// an inset at Y=0, height 40 becomes Y=20, height 20.
				elementInset.Y += elementRect.Height;
				elementInset.Height -= elementRect.Height;
			}

            // Column headers are the inner grouping level, so their height comes from the other
            // metric than the group header's.
            int height;

			// compute column height
			if (dayView.GroupingStyle == DayViewGroupingStyle.OwnerWithinDate)
				height = dayView.Metrics.OwnerHeaderHeight;
			else
				height = dayView.Metrics.DayHeaderHeight;

			// loop over all the remaining columns
			for ( int i = startAt ; i < totalColumns; i++ )
            {
                // get the next column
				col = inViewColumns[ i ];

				// if we have a group and the column is not part of it then exit
				if ( null != firstColumn  &&
					!object.ReferenceEquals( col, firstColumn ) &&
					! col.IsInSameGroup( firstColumnDate, firstColumnOwner ))
					return;
                
                // initailze the element rect
				elementRect = elementInset;

                // aligh with left border/inset of parent
				elementRect.X = rect.Left + totalWidth;

                // set witdh from ultradayview column info
                elementRect.Width = dayView.GetColumnWidth( i );

                // increment the total width so far
                totalWidth += elementRect.Width;

                // set height
                elementRect.Height = height;

                // make sure element is inside parent
                elementRect.Intersect( insideRect );

                // First and last flags here are measured against all in-view columns, not against
                // the group, so only the control's outer edges lose a border.
                if (dayView.GroupingStyle == DayViewGroupingStyle.OwnerWithinDate)
				{
					this.AddOwnerHeaderElement(oldElements, col.Owner, elementRect, false, i == 0, i == totalColumns - 1, col.Date );
				}
				else
				{
					this.AddDayHeaderElement(oldElements, col.Date, elementRect, false, i == 0, i == totalColumns - 1, col.Owner );
				}
			}
        }
        #endregion //PositionChildElements

		#region Private/Internal members

		/// <summary>
		/// Assumes this element is always hosted by an UltraDayView; any other control makes the
		/// cast throw.
		/// </summary>
		internal UltraDayView DayView
		{
			get
			{
				return (UltraDayView) this.Control;
			}
		}

		private void AddDayHeaderElement(UIElementsCollection oldElements, DateTime date, Rectangle elementRect, bool isGroupHeader, bool isFirstHeader, bool isLastHeader, Owner owner )
		{
			// Reuses an old DayHeaderUIElement when one is left, re-initialising its state,
			// instead of allocating a new element each layout pass.
			DayHeaderUIElement dayHeaderElement = (DayHeaderUIElement) DayHeaderAreaUIElement.ExtractExistingElement( oldElements, typeof( DayHeaderUIElement ), true );

			// Honor the specifed owner
			if (dayHeaderElement == null)
				dayHeaderElement = new DayHeaderUIElement(this, date, isGroupHeader, isFirstHeader, isLastHeader, owner);
			else
                dayHeaderElement.Initialize(date, isGroupHeader, isFirstHeader, isLastHeader, owner);


			// The rectangle is set after Initialize so the reused element is positioned with its
			// new state.
			dayHeaderElement.Rect = elementRect;
			this.ChildElements.Add(dayHeaderElement);
		}

		private void AddOwnerHeaderElement(UIElementsCollection oldElements, Owner owner, Rectangle elementRect, bool isGroupHeader, bool isFirstHeader, bool isLastHeader, DateTime date )
		{
			// Same reuse pattern as AddDayHeaderElement, for owner headers.
			OwnerHeaderUIElement ownerHeaderElement = (OwnerHeaderUIElement) DayHeaderAreaUIElement.ExtractExistingElement(oldElements, typeof( OwnerHeaderUIElement ), true);

			if ( null == ownerHeaderElement)
				ownerHeaderElement = new OwnerHeaderUIElement(this, owner, isGroupHeader, isFirstHeader, isLastHeader, date);
			else
				ownerHeaderElement.Initialize(owner, isGroupHeader, isFirstHeader, isLastHeader, date);

			ownerHeaderElement.Rect = elementRect;
			this.ChildElements.Add(ownerHeaderElement);
		}
		#endregion Private/Internal members
	}
}
