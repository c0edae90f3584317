using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
	/// <summary>
	/// Base class for container elements that draw no appearance of their own.
	/// </summary>
	public class ContainerUIElementBase : UIElement
	{
		#region Constructor

		/// <summary>
		/// Constructs a <see cref="ContainerUIElementBase"/>
		/// </summary>
		/// <param name="parent">Parent UIElement</param>
		public ContainerUIElementBase( UIElement parent )
			: base( parent )
		{
		}

		#endregion // Constructor

		#region Base class overrides

		#region InitAppearance

		/// <summary>
		/// Overridden. Resolves no appearance for the container element.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Nothing to do
		}

		#endregion // InitAppearance

		#region DrawBackColor
		
		/// <summary>
		/// Overridden. Draws no back color.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Nothing to do
		}

		#endregion // DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Overridden. Must override becuase the base class implemntation uses the appearance.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// Nothing to do.
		}

		#endregion // DrawImageBackground

		#region BorderSides

		/// <summary>
		/// Overridden. Returns no border sides. The Set method throws an exception.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get { return default( System.Windows.Forms.Border3DSide ); }
			// Setters throw because a container never has borders. Callers must not try to assign
			// a border here.
			set { throw new NotSupportedException( ); }
		}

		#endregion // BorderSides

		#region BorderStyle

		/// <summary>
		/// Border style. The Set method is overridden to throw an exception.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
			set { throw new NotSupportedException( ); }
		}
		#endregion // BorderStyle
		
		#region UIRole

		/// <summary>
		/// Returns the UIRole. This element has no UIRole and returns null.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return null;
			}
		}
		#endregion // UIRole

		#region PositionChildElements

		/// <summary>
		/// Overridden. Lays the child constituent elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Do this to prevent creating elements we are going to discard.
			UIElementsCollection oldElements = this.ChildElements;
			// Clearing the collection before laying out means that only children re-added below
			// survive. Reusable elements are taken from oldElements instead of being created
			// again.
			this.childElementsCollection = null;

			UltraGanttView ganttView = this.Control as UltraGanttView;

			if ( null != ganttView )
			{
				// Figure out the rectangle inside this element's borders
				Rectangle rectInsideBorders = this.RectInsideBorders;

				GanttViewMetrics metrics = ganttView.Metrics;

				// Position the child elements
				this.PositionChildElements( ganttView, 
					metrics, oldElements, rectInsideBorders );
			}
		}

		#endregion // PositionChildElements

		#region PositionChildElements

		/// <summary>
		/// Derived classes rebuild ChildElements here. The base implementation adds nothing, so a
		/// container that does not override it ends up with no children.
		/// </summary>
		internal virtual void PositionChildElements( UltraGanttView control, 
			GanttViewMetrics metrics, UIElementsCollection oldElements, Rectangle rectInsideBorders )
		{
			// Implement this method in derived classes.
		}

		#endregion // PositionChildElements

		#endregion // Base class overrides
	}

	/// <summary>
	/// UIElement for the timeline area.
	/// </summary>
	public class TimelineAreaUIElement : ContainerUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Constructs TimelineAreaUIElement
		/// </summary>
		/// <param name="controlElement">Parent UIElement</param>
		public TimelineAreaUIElement( UltraGanttViewUIElement controlElement )
			: base( controlElement )
		{
		}

		#endregion // Constructor

		#region PositionChildElements

		internal override void PositionChildElements( UltraGanttView control, 
			GanttViewMetrics metrics, UIElementsCollection oldElements, Rectangle rectInsideBorders )
		{
			// Get the CalendarInfo for easier access.
			// 
			UltraCalendarInfo calInfo = control.CalendarInfo;

			Debug.Assert( calInfo != null, "CalendarInfo is null !" );

			GanttViewScrollManager scrollManager = control.ScrollManager;


			Rectangle workRect = rectInsideBorders;

			int horizontalScrollBarHeight = metrics.HorizontalScrollBarHeight;
			
			// Do this to prevent creating elements we are going to discard.
			this.childElementsCollection = null;

			// First see if the column header area is to be displayed.
			// 
			#region Column header area

			int columnHeaderAreaHeight = metrics.ColumnHeaderAreaHeight;

			// The header strip is laid out only when its metric height is positive. With zero
			// height, the task area starts at the top edge.
			if ( columnHeaderAreaHeight > 0 )
			{
				// If the ColumnHeaderAreaUIElement exists in the old element
				// collection, use that, otherwise create a new one.
				// 
				ColumnHeaderAreaUIElement columnHAElem = 
					UIElement.ExtractExistingElement( 
					oldElements, typeof( ColumnHeaderAreaUIElement ), true )
					as ColumnHeaderAreaUIElement;

				if ( null == columnHAElem )
					columnHAElem = new ColumnHeaderAreaUIElement( this );

				Rectangle columnHARect = workRect;
				columnHARect.Height = columnHeaderAreaHeight;
				columnHAElem.Rect = columnHARect;

				this.ChildElements.Add( columnHAElem );

				// Adjust work rect for the column header element
				// 
				workRect.Y += columnHeaderAreaHeight;
				// Shrinking workRect keeps the areas stacked top to bottom. For example, with a
				// 300 px rectangle and a 40 px header, the task area starts at Y+40 and has 260 px
				// to share with the scroll bar.
				workRect.Height -= columnHeaderAreaHeight;
			}
			#endregion // Column header area

			#region Time slot area
			
			Rectangle timeslotAreaRect = workRect;
			// Space for the scroll bar is reserved here even when no header is shown. In the 260
			// px example with an 18 px bar, the task area gets 242 px.
			timeslotAreaRect.Height -= horizontalScrollBarHeight;
			
			// If the TaskAreaUIElement exists in the old element
			// collection, use that, otherwise create a new one.
			// 
			Infragistics.Win.UltraWinGanttView.UIElements.TaskAreaUIElement toAreaElem = 
				
				UIElement.ExtractExistingElement( 
				oldElements, typeof( Infragistics.Win.UltraWinGanttView.UIElements.TaskAreaUIElement ), true )
				as Infragistics.Win.UltraWinGanttView.UIElements.TaskAreaUIElement;

			if ( null == toAreaElem )
				toAreaElem = new Infragistics.Win.UltraWinGanttView.UIElements.TaskAreaUIElement( this );

			toAreaElem.Rect = timeslotAreaRect;

			this.ChildElements.Add( toAreaElem );

			// Adjust workRect for the timeslotareas
			// 
			workRect.Y += timeslotAreaRect.Height;
			// After this step only the reserved scroll bar strip remains in workRect.
			workRect.Height -= timeslotAreaRect.Height;

			#endregion // Time slot area

			#region Bottom time scale area
			
			if ( horizontalScrollBarHeight > 0 )
			{
				ScrollBarInfo hScrollBarInfo = scrollManager.HScrollBarInfo;

				ScrollBarUIElement hScrollBarElem = UIElement.ExtractExistingElement( 
					oldElements, typeof( ScrollBarUIElement ), true )
					as ScrollBarUIElement;

				// ExtractExistingElement matches on type only. A reused ScrollBarUIElement could
				// be a vertical one, so anything that is not horizontal is replaced with a new
				// element.
				if ( null == hScrollBarElem || hScrollBarElem.Orientation != Orientation.Horizontal )
					hScrollBarElem = new ScrollBarUIElement( this, hScrollBarInfo );
				ScrollBarLook _calLook = null != control && control.HasCalendarLook
					? control.CalendarLook.GetScrollBarLookIfAllocated( ) : null;
				// The drawn height comes from the scroll bar look and role, not from metrics. It
				// can therefore differ from the space reserved above.
				int actualHScrollBarHeight = ScrollBarLook.GetHorizontalScrollBarHeightResolved( _calLook, control.ComponentRole );
				
				Rectangle hScrollBarRect = workRect;
				hScrollBarRect.Height = actualHScrollBarHeight;
				// The bar is anchored to the bottom of the reserved strip. If the resolved height
				// is smaller than the strip, a gap is left above the bar. If it is larger, the bar
				// overlaps the task area.
				hScrollBarRect.Y = workRect.Bottom - actualHScrollBarHeight;

				hScrollBarElem.Rect = hScrollBarRect;
				
				this.ChildElements.Add( hScrollBarElem );
			}
			#endregion // Time scale area
		}

		#endregion // PositionChildElements


		#region OnMousePanVertical
		
		/// <summary>
		/// if true, mouse panning with the wheel button is supported
		/// </summary>
		protected override bool SupportsVerticalMousePanning
		{
			get
			{
				UltraGanttView gview = this.Control as UltraGanttView;
				// The result of the "as" cast is used without a null check. This element assumes
				// its control is always an UltraGanttView.
				return gview.ScrollManager.VScrollEnabled;
			}

		}

		/// <summary>
		/// called to mouse pan vertically
		/// </summary>
		/// <param name="delta"></param>
		protected override void OnMousePanVertical( int delta )
		{
			UltraGanttView gview = this.Control as UltraGanttView;

			// Panning is handed to the scroll manager, which keeps scroll position handling in one
			// place for both directions.
			gview.ScrollManager.ProcessMousePan( Orientation.Vertical, delta );
		}
		#endregion //OnMousePanVertical

		#region OnMousePanHorizontal
		/// <summary>
		/// if true, mouse panning with the wheel button is supported horizontally
		/// </summary>
		protected override bool SupportsHorizontalMousePanning
		{
			get
			{
				UltraGanttView gview = this.Control as UltraGanttView;

				// Horizontal panning depends on the metrics saying a horizontal bar exists.
				// Vertical panning instead depends on the scroll manager's enabled flag.
				return gview.Metrics.HasHorizontalScrollBar;
			}

		}

		/// <summary>
		/// called to mouse pan horiz
		/// </summary>
		/// <param name="delta"></param>
		protected override void OnMousePanHorizontal( int delta )
		{
			UltraGanttView gview = this.Control as UltraGanttView;

			gview.ScrollManager.ProcessMousePan( Orientation.Horizontal, delta );
		}
		#endregion //OnMousePanHorizontal
	}
}
