using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
	#region TaskPercentCompleteBarUIElement

	/// <summary>
	/// UIElement for a gantt view task percent complete bar
	/// </summary>
	public class TaskPercentCompleteBarUIElement : TaskConstituentUIElementBase
	{
		#region Constants

		/// <summary>
		/// The minimum width of this element.
		/// </summary>
		public const int MinWidth = 5;

		#endregion Constants

		#region Constructor

		/// <summary>
		/// Creates a new instance of a <see cref="TaskPercentCompleteBarUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="TaskUIElement"/></param>
		public TaskPercentCompleteBarUIElement(TaskUIElement parent)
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
				// Clicks on the progress bar resolve to the sibling task bar's selectable item, so
				// the task is selected and the percent is not dragged. Without a task bar this
				// falls back to the base item.
				TaskUIElement taskElement = this.GetAncestor(typeof(TaskUIElement)) as TaskUIElement;
				TaskBarUIElement taskBarElement = taskElement != null ? taskElement.GetDescendant(typeof(TaskBarUIElement)) as TaskBarUIElement : null;

				if (taskBarElement == null)
					return base.SelectableItem;

				// We want to select the task when this is clicked on
				return taskBarElement.SelectableItem;
			}
		}
		#endregion ISelectableItemProvider Overrides

		#region Base Class Overrides

		#region Element

		internal override TaskElement Element
		{
			get
			{
				return Infragistics.Win.UltraWinGanttView.TaskElement.PercentCompleteBar;
			}
		}
		#endregion Element


		internal override void PositionChildElements(UltraGanttView control, Task task, Rectangle rectInsideBorders, Rectangle taskElementRect, UIElementsCollection oldElements, TaskUIElement taskElement, ResolvedBarSettings barSettings)
		{
			// nothing to do since there are no child elements
		} 

		#endregion Base Class Overrides
	}
	#endregion TaskPercentCompleteBarUIElement
}
