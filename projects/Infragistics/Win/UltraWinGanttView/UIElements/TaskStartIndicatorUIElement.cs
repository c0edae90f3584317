using System.Drawing;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGanttView.UIElements;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
	/// <summary>
	/// The primary user interface element in an <see cref="UltraGanttView"/> that represents a <see cref="Task"/>.
	/// </summary>
	/// <seealso cref="UltraGanttView.UIElement"/>
	/// <seealso cref="Infragistics.Win.UIElement.GetDescendant()"/>
	/// <seealso cref="Infragistics.Win.UIElement.GetAncestor"/>
	public class TaskStartIndicatorUIElement : TaskConstituentUIElementBase
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="TaskStartIndicatorUIElement"/> class.
		/// </summary>
		/// <param name="parent">The <see cref="TaskUIElement"/> that is the the logical parent of <b>this</b> element.</param>
		public TaskStartIndicatorUIElement(TaskUIElement parent)
			: base(parent)
		{
			// The base constructor already called Initialize, so this element is initialized
			// twice. The base implementation does nothing.
			this.Initialize();
		}
		#endregion //Constructors

        #region Element
        internal override TaskElement Element { get { return UltraWinGanttView.TaskElement.StartIndicator; } }
        #endregion //Element

		#region Overrides
        #region PositionChildElements
        internal override void PositionChildElements(UltraGanttView control, Task task, Rectangle rectInsideBorders, Rectangle taskElementRect, UIElementsCollection oldElements, TaskUIElement taskElement, ResolvedBarSettings barSettings)
        {

            Image indicatorPicture = null;
            // An image child is added only when the resolved appearance has an image; otherwise
            // the indicator is drawn from its path.
            if (this.HasImageElement(out indicatorPicture))
            {
                this.PositionImageElement(indicatorPicture, rectInsideBorders, oldElements);
            }
        }
        #endregion //PositionChildElements
		#endregion //Overrides

        #region SelectableItem
        /// <summary>
        /// Gets the selectable item that represents the object that can be selected.
        /// </summary>
        /// <value>An <see cref="ISelectableItem"/> instance or null (Nothing in Visual Basic) if there is no underlying selectable object.</value>
        /// <remarks>
        /// <para class="body">This property provides access to the underlying <see cref="ISelectableItem"/> that represents the object that this element represents and that can selected.</para>
        /// <para class="note">
        /// <p class="body">The <see cref="ISelectableItem"/> may change from time to time depending upon the <c>control</c> object that is associated with it. For example, if it is associated with an <see cref="UltraCalendar"/> control then the <see cref="ISelectableItem"/> represents an appointment... but if it is associated to a a different instance of an <see cref="UltraCalendar"/>, the <see cref="ISelectableItem"/> may represents a completely different appointment, in which case the <c>Context</c> property of the <see cref="UIElement"/> would return a different object.
        /// </p>
        /// <p class="body">
        /// In addition, the <see cref="ISelectableItem"/> may also change depending upon the value of certain key properties that effect the appearance of the underlying object that is represented by the associated UI element. For example, if the element represents a <see cref="Task"/> and the underlying <b>Task</b> is or isn't recurring, then the underlying <see cref="ISelectableItem"/> object may or may not be of type <see cref="Task"/>.
        /// </p>
        /// </para>
        /// </remarks>
        public override ISelectableItem SelectableItem
        {
            get
            {
                UltraGanttView gantt = this.Control as UltraGanttView;
                Task task = this.Task;

                if (gantt == null || task == null)
                    return null;

                // Exposes the start indicator as a selectable item with the StartDateTime drag
                // type. That drag type drives the cursor in the base class.
                return TaskSelectableItem.GetInstance(gantt, task, TaskDragType.StartDateTime);
            }
        }
        #endregion //SelectableItem
	}
}
