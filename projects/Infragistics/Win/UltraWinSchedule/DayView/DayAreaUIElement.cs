namespace Infragistics.Win.UltraWinSchedule.DayView
{
    using System;
    using System.Drawing;
    using Infragistics.Win.UltraWinSchedule;
    using Infragistics.Win;

	/// <summary>
	/// Element representing the area of the UltraDayView control
	/// that contains a child element for each visible day column.
	/// </summary>
	public class DayAreaUIElement : UIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		public DayAreaUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>
		/// Clip all children to my rect.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Handles draw phase of back color.  Nothing is drawn by this element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// Don't allow the uielement to paint its
			// backcolor since it will just get painted over
			// by the child day elements.
			//
		}

		/// <summary>
		/// Handles draw phase of image backgound.  Nothing is drawn by this element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// Nothing is painted since it will just get painted over
			// by the child day elements.
			//
		}

		/// <summary>
		/// Handles draw phase of rendering borders.  Nothing is drawn by this element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// Nothing is painted since it will just get painted over
			// by the child day elements.
			//
		}

		/// <summary>
		/// Handles draw phase of rendering content.  Nothing is drawn by this element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams )
		{
			// Nothing is painted since it will just get painted over
			// by the child day elements.
			//
		}

		/// <summary>
		/// Initializes the appearance from the control's appearance, defaulting the back color.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraDayView dayView = this.DayView;

			if ( dayView.HasAppearance )
				dayView.Appearance.MergeData( ref appearance, ref requestedProps );

			// A back color is filled in only if it was requested and no appearance supplied one,
			// and the request flag is then cleared so later merges do not override it.
			if ( 0 != (requestedProps & AppearancePropFlags.BackColor ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = System.Drawing.SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		/// <summary>
		/// The Day surface is shared across the entire control
		/// so panning must be at the control level.
		/// </summary>
		protected override void OnMousePanVertical(int delta)
		{
			bool up = delta < 0;

			UltraDayView dayView = this.DayView;

			// Scroll by more for larger pan deltas.
			//
			if ( Math.Abs(delta) > 15 )
			{
				if ( up )
					dayView.ScrollBy( -4 );
				else
					dayView.ScrollBy( 4 );
			}
			else if ( Math.Abs(delta) > 10 )
			{
				if ( up )
					dayView.ScrollBy( -3 );
				else
					dayView.ScrollBy( 3 );
			}
			else if ( Math.Abs(delta) > 5 )
			{
				if ( up )
					dayView.ScrollBy( -2 );
				else
					dayView.ScrollBy( 2 );
			}
			else
			{
				if ( up )
					dayView.ScrollBy( -1 );
				else
					dayView.ScrollBy( 1 );
			}
		}

        /// <summary>
        /// Returns whether vertical mouse panning is supported.
        /// </summary>
        protected override bool SupportsVerticalMousePanning
        {
            get
            {
                return this.DayView.Metrics.NeedTimeSlotScrollBar;
            }
        }

		/// <summary>
		/// Allocates and positions child elements.
		/// Foreach visible day 
		///		look for an existing DayUIElement and move it if so
		///		else create a new DayUIElement
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraDayView dayView = this.DayView;
			Rectangle rcBounds = this.RectInsideBorders;
			Rectangle rcDay;
			UIElementsCollection oldChildElements = this.ChildElements;

			// Reset our list of child elements to NULL.  Elements
			// may have been removed (although remain in the old
			// children), which will prevent the collection from
			// accepting any new elements
			this.childElementsCollection = null;

			int totColumnWidth = 0;
			InViewColumnsCollection visibleColumns = dayView.InViewColumns;

			InViewColumn firstVisibleColumn = null;
			InViewColumn currentVisibleColumn;

			int count = visibleColumns.Count;
			int firstVisibleIndex = 0;

			DateTime groupFirstColDate = DateTime.MinValue;
			Owner groupFirstColOwner = null;

			GroupUIElement group = this.GetAncestor( typeof(GroupUIElement) ) as GroupUIElement;

			if ( null != group )
			{
				groupFirstColDate = group.FirstColumnDate;
				groupFirstColOwner = group.FirstColumnOwner;

				firstVisibleColumn = group.FirstColumn;

				// A group with no first column gets no day elements, and the old children are not
				// carried over.
				if ( null == firstVisibleColumn )
					return;

				firstVisibleIndex = firstVisibleColumn.Index;
			}

			visibleColumns.ResetShowMoreItemsIndicators( );

			for ( int i = firstVisibleIndex; i < count; i++ )
			{
				currentVisibleColumn = visibleColumns[i];

				// Inside a group, the loop stops at the first column that belongs to a different
				// date and owner group.
				if ( null != firstVisibleColumn && currentVisibleColumn != firstVisibleColumn && !currentVisibleColumn.IsInSameGroup( groupFirstColDate, groupFirstColOwner ) )
					break;

				// find the next element of type DayUIElement.  if one does not exist, create a new one
				DayUIElement day = (DayUIElement) UIElement.ExtractExistingElement( oldChildElements, typeof( DayUIElement ), true );

				if ( day == null )
				{
					day = new DayUIElement( this, i == 0, currentVisibleColumn.Date, currentVisibleColumn.Owner );
				}
				else
				{
					// make sure we tell the DayUIElement if it is the first visible
					day.IsFirstVisibleDay = ( i == 0 );

					day.Initialize( currentVisibleColumn.Date, currentVisibleColumn.Owner );
				}

				day.InViewColumn = currentVisibleColumn;

				// Set the rectangle of the day element.
				rcDay = rcBounds;
				rcDay.X += totColumnWidth;

				rcDay.Width = dayView.GetColumnWidth( i );
				// Columns are laid out left to right with no gaps; each one starts where the
				// running width of the earlier columns ends.
				totColumnWidth += rcDay.Width;

				day.Rect = rcDay;

				this.ChildElements.Add( day );

				// by calling this method it will wipe out child elements
				// that we haven't reused which we want to get rid of
				day.VerifyChildElements( );
			}
		}

		
		#region Properties

		internal UltraDayView DayView
		{
			get
			{
				return (UltraDayView)this.Control;
			}
		}
		#endregion // Properties 
	}
}
