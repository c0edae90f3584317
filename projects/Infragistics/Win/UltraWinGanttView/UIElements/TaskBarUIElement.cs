using System;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
	#region TaskBarUIElement

	/// <summary>
	/// UIElement for a gantt view task bar
	/// </summary>
	public class TaskBarUIElement : TaskConstituentUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates a new instance of a <see cref="TaskBarUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="TaskUIElement"/></param>
		public TaskBarUIElement(TaskUIElement parent)
			: base(parent)
		{
			this.Initialize();
		}

		#endregion Constructor

		#region ISelectableItemProvider Overrides

		/// <summary>
		/// Returns a <see cref="Infragistics.Shared.ISelectableItem"/> for the element.
		/// </summary>
		public override Infragistics.Shared.ISelectableItem SelectableItem
		{
			get
			{
				// Selecting the bar selects the task through its StartDateTime drag item. Other
				// constituents forward to this item, so it decides how a task is selected.
				UltraGanttView control = this.Control as UltraGanttView;
				Task task = this.Task;
				if (control == null || task == null)
					return null;

				// We want the start date time tobe the item that the selection manger believes is selected
				return TaskSelectableItem.GetInstance(control, task, TaskDragType.StartDateTime);
			}
		}
		#endregion ISelectableItemProvider Overrides

		#region Base Class Overrides

		#region Element

		internal override TaskElement Element
		{
			get
			{
				return Infragistics.Win.UltraWinGanttView.TaskElement.TaskBar;
			}
		}
		#endregion Element

		#region PositionChildElements

		internal override void PositionChildElements(UltraGanttView control, Task task, Rectangle rectInsideBorders, Rectangle taskElementRect, UIElementsCollection oldElements, TaskUIElement taskElement, ResolvedBarSettings barSettings)
		{
			// nothing to do since there are no child elements
		} 
		#endregion PositionChildElements

		#region BorderStyle

		/// <summary>
		/// Gets or sets the border style of the UI element.
		/// </summary>
		/// <value>A UIElementBorderStyle enumeration value that indicates the element's current border style.</value>
		/// <remarks>
		/// <p class="body">
		/// For non summary tasks the border style will always be <see cref="UIElementBorderStyle.WindowsVista"/>.
		/// For summary tasks the border stlye will always be <see cref="UIElementBorderStyle.Solid"/>.</p>
		/// </remarks>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
                // A null task falls through to Solid, the same as a summary task.
                if (this.Task != null && !this.Task.IsSummary)
					return UIElementBorderStyle.WindowsVista;
				return UIElementBorderStyle.Solid;
			}
			set
			{
				// The style comes only from the task, so it cannot be set.
				throw new NotSupportedException();
			}
		}
		#endregion BorderStyle

		#region DrawBackColor

		/// <summary>
		/// Draws the background color.
		/// </summary>
		/// <param name="drawParams">Context parameters.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
            // We draw the backcolor in rect space and the border separately, so
            // we need to make sure to clip out the rounded corners of the background.
            System.Drawing.Rectangle rect = this.Rect;

            using (System.Drawing.Region r = new System.Drawing.Region(rect))
            {
                System.Drawing.Rectangle clipRect = System.Drawing.Rectangle.Empty;

                // Each corner loses three pixels: a 2x1 strip on the outer row and a 1x2 strip on
                // the outer column, overlapping at the corner pixel. On a 10x6 bar the top-left
                // cut covers (0,0), (1,0) and (0,1).
                clipRect = new System.Drawing.Rectangle(rect.X, rect.Y, 2, 1);              // first row on top left
                r.Exclude(clipRect);
                clipRect = new System.Drawing.Rectangle(rect.X, rect.Y, 1, 2);              // second row on top left
                r.Exclude(clipRect);
                // Right and Bottom are exclusive, so Right - 2 and Right - 1 land on the last two
                // columns inside the bar.
                clipRect = new System.Drawing.Rectangle(rect.Right - 2, rect.Y, 2, 1);      // first row on top right
                r.Exclude(clipRect);
                clipRect = new System.Drawing.Rectangle(rect.Right - 1, rect.Y, 1, 2);      // second row on top right
                r.Exclude(clipRect);
                // Bottom - 1 is the last row inside the bar, so this strip takes the bottom edge
                // and the one below mirrors the top-left column cut.
                clipRect = new System.Drawing.Rectangle(rect.X, rect.Bottom - 1, 2, 1);     // second row on bottom left
                r.Exclude(clipRect);
                clipRect = new System.Drawing.Rectangle(rect.X, rect.Bottom - 2, 1, 2);     // first row on bottom left
                r.Exclude(clipRect);
                clipRect = new System.Drawing.Rectangle(rect.Right - 2, rect.Bottom - 1, 2, 1); // second row on bottom right
                r.Exclude(clipRect);
                clipRect = new System.Drawing.Rectangle(rect.Right - 1, rect.Bottom - 2, 1, 2); // first row on bottom right
                r.Exclude(clipRect);

			// The original clip is saved so it can be restored in the finally block. Otherwise the
			// rounded-corner clip would stay on the shared Graphics and affect later drawing.
			System.Drawing.Graphics graphics = drawParams.Graphics;
			System.Drawing.Region clip = graphics.Clip;

			try
			{
				graphics.Clip = r;
				base.DrawBackColor(ref drawParams);
			}
			finally
			{
				graphics.Clip = clip;
			} 
            }
		} 
		#endregion DrawBackColor
		#endregion Base Class Overrides
	}
	#endregion TaskBarUIElement
}
