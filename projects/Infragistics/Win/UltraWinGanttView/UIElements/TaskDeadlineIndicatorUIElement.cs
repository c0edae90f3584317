using System;
using System.Collections.Generic;
using Infragistics.Win;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGanttView.Printing;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
	#region TaskDeadlineIndicatorUIElement

	/// <summary>
	/// UIElement for a gantt view task deadline
	/// </summary>
	public class TaskDeadlineIndicatorUIElement : TaskConstituentUIElementBase
	{
        #region Constructor

        /// <summary>
        /// Creates a new instance of a <see cref="TaskDeadlineIndicatorUIElement"/>
        /// </summary>
        /// <param name="parent">The parent <see cref="TaskAreaUIElement"/></param>
        /// <param name="task">The associated task.</param>
        public TaskDeadlineIndicatorUIElement(TaskAreaUIElement parent, Task task)
            : base(parent)
        {
            // Unlike the bar constituents, this element takes its task as the primary context
            // instead of reading it from a parent TaskUIElement, because it sits in the task area
            // or the legend.
            this.Initialize(task);
        }

        internal TaskDeadlineIndicatorUIElement(GanttViewLegendKeyUIElement parent, Task task)
            : base(parent)
        {
            this.Initialize(task);
        }

        /// <summary>
        /// Initializes an instance of a <see cref="TaskDeadlineIndicatorUIElement"/>
        /// </summary>
        /// <param name="task">The associated task.</param>
        public void Initialize(Task task)
        {
            // Initialize is public and is called again when the element is reused, so the context
            // has to be reset here.
            this.Initialize();

            // The Task can be a PrimaryContext.
            this.PrimaryContext = task;
        }
        #endregion Constructor
        #region Base Class Overrides

        #region TaskElement

        /// <summary>
        /// Returns null since the deadline indicator is not positioned within a <see cref="TaskUIElement"/>.
        /// </summary>
        [Browsable(false)]
        public override TaskUIElement TaskElement
        {
            get
            {
                // The Task property reads from PrimaryContext because there is no owning task
                // element.
                return null;
            }
        }
        #endregion TaskElement

        #region Task

        /// <summary>
        /// Returns the associated <see cref="Task"/>
        /// </summary>
        public override Task Task
        {
            get
            {
                return this.PrimaryContext as Task;
            }
        }
        #endregion Task

        #region Element

        internal override TaskElement Element
        {
            get
            {
                return Infragistics.Win.UltraWinGanttView.TaskElement.DeadlineIndicator;
            }
        }
        #endregion Element

        #region PositionChildElements

        /// <summary>
        /// Allows elements to position their child elements.
		/// </summary>
        protected override void PositionChildElements()
        {
            // With no control or task, the existing children are kept unchanged, because the
            // collection is only replaced further down.
            UltraGanttView control = this.GanttView;
            Task task = this.Task;

            if (control == null || task == null)
                return;

            Rectangle baseRect = this.RectInsideBorders;
            Infragistics.Win.UIElementsCollection oldElements = this.ChildElements;

            // it is faster to transfer the items from the old collection to the new one
            // then clearing the oldCollection.
            this.childElementsCollection = null;

            // colorMaps stays null, so the image is positioned without color remapping.
            ResolvedTaskSettings settings = control.GetResolvedTaskSettings(task);

            System.Drawing.Image image = null;
            System.Collections.Generic.List<System.Drawing.Imaging.ColorMap> colorMaps = null;
            if (this.HasImageElement(out image))
            {
                this.PositionImageElement(image, baseRect, oldElements, colorMaps);
            }

            // add the draggable element for the deadline
            if (settings.AllowDragDeadline)
            {
                // An existing drag handle is recycled from the old children and given its drag
                // type again. If dragging is not allowed, no handle is added and the old one is
                // dropped along with the old collection.
                DraggableTaskElementUIElement draggableElement = UIElement.ExtractExistingElement(oldElements, typeof(DraggableTaskElementUIElement), true) as DraggableTaskElementUIElement;

                if (draggableElement == null)
                    draggableElement = new DraggableTaskElementUIElement(this, TaskDragType.Deadline);
                else
                    draggableElement.Initialize(TaskDragType.Deadline);

                // The handle covers the whole indicator, so the cursor and the drag hit-test apply
                // anywhere on the flag.
                draggableElement.Rect = this.Rect;

                this.ChildElements.Add(draggableElement);
            }
        }
		#endregion PositionChildElements

        #region PositionChildElements(UltraGanttView control, Task task, Rectangle rectInsideBorders, Rectangle taskElementRect, Infragistics.Win.UIElementsCollection oldElements, TaskUIElement taskElement, ResolvedBarSettings barSettings)

		internal override void PositionChildElements(UltraGanttView control, Task task, Rectangle rectInsideBorders, Rectangle taskElementRect,  UIElementsCollection oldElements, TaskUIElement taskElement, ResolvedBarSettings barSettings)
		{
			// nothing to do
		} 
		#endregion PositionChildElements

		#region BorderStyle

		/// <summary>
		/// Gets or sets the border style of the UI element.
		/// </summary>
		/// <value>A UIElementBorderStyle enumeration value that indicates the element's current border style.</value>
		/// <remarks>
		/// <p class="body">
		/// The border style will always be <see cref="UIElementBorderStyle.None"/>; the indicator draws its own outline.</p>
		/// </remarks>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
                return UIElementBorderStyle.None;
			}
			set
			{
				throw new NotSupportedException();
			}
		}
		#endregion BorderStyle

        #region DrawBorders

        /// <summary>
        /// Draws the borders.
        /// </summary>
        /// <param name="drawParams">Context parameters.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            Color borderColor = drawParams.AppearanceData.BorderColor;
            Rectangle rect = this.Rect;
            Point center = TaskDrawingUtilities.GetDeadCenter(rect);
            Graphics g = drawParams.Graphics;

            // The pen is one pixel wide. Right is exclusive, so the last drawable column is Right
            // - 1.
            int borderSize = 1;

            using (Pen pen = new Pen(borderColor))
            {
                // The flag occupies the upper half of the rect, inset on both sides
                Rectangle flagRect = rect;
                // The flag takes the upper half down to the center row. Inflate(-3, 0) narrows it
                // by 3 pixels on each side. For a rect with X=0, width 16, height 16 this gives a
                // flag from x=3 to x=13, rows 0 to 8.
                flagRect.Height = center.Y - rect.Y;
                flagRect.Inflate(-3, 0);

                // Starting at the left middle point, move right...
                g.DrawLine(pen, new Point(rect.X, center.Y), new Point(flagRect.X, center.Y));

                // ... then up 
                g.DrawLine(pen, new Point(flagRect.X, center.Y), new Point(flagRect.X, rect.Y));

                // ... then right 
                g.DrawLine(pen, new Point(flagRect.X, rect.Y), new Point(flagRect.Right - borderSize, rect.Y));

                // ... then down
                g.DrawLine(pen, new Point(flagRect.Right - borderSize, rect.Y), new Point(flagRect.Right - borderSize, center.Y));

                // ... then right to the right middle point
                g.DrawLine(pen, new Point(flagRect.Right - borderSize, center.Y), new Point(rect.Right - borderSize, center.Y));

                using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    // The lower half is a triangle from the right middle point, down to the bottom
                    // center, and back to the left middle point, so together with the lines above
                    // it forms the flag outline.
                    borderSize = 1;

                    // From the right middle point down to the bottom middle
                    path.AddLine(rect.Right - borderSize, center.Y, center.X, rect.Bottom - borderSize);

                    // ... then back up to the left middle point
                    path.AddLine(center.X, rect.Bottom - borderSize, rect.X, center.Y);

                    g.DrawPath(pen, path);
                }
            }
        }
        #endregion DrawBorders
		#endregion Base Class Overrides
	}
	#endregion TaskDeadlineIndicatorUIElement
}
