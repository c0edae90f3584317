using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
	#region DraggableTaskElementUIElement

	/// <summary>
	/// UIElement used to indicate task drag regions
	/// </summary>
	public class DraggableTaskElementUIElement : UIElement
	{
		#region Member Variables

		private TaskDragType dragType = TaskDragType.StartDateTime;
		#endregion Member Variables

		#region Constants

		/// <summary>
		/// The minimum width of this element.
		/// </summary>
		public const int MinWidth = 5;
		#endregion Constants

		#region Constructor

		/// <summary>
		/// Creates a new instance of a <see cref="DraggableTaskElementUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/></param>
		/// <param name="dragType">The associated task drag type</param>
		public DraggableTaskElementUIElement(UIElement parent,
			TaskDragType dragType)
			: base(parent)
		{
			// Instances are pulled from old child collections and reused, so every piece of state
			// must be set through Initialize and not only in the constructor.
			this.Initialize(dragType);
		}

		/// <summary>
		/// Initializes an instance of a <see cref="DraggableTaskElementUIElement"/>
		/// </summary>
		/// <param name="dragType">The associated task drag type</param>
		public void Initialize(TaskDragType dragType)
		{
			// Since this object is sometimes recycled, we have to initialize it everytime.
			// 
			this.dragType = dragType;
		}
		#endregion Constructor

		#region Properties

		#region Public Properties

		#region Task

		/// <summary>
		/// Gets the associated <see cref="Task"/>
		/// </summary>
		public Task Task
		{
			get
			{
				// The task comes from the context chain of the ancestors, because this element
				// stores no task itself.
				Task task = this.GetContext(typeof(Task)) as Task;
				return task;
			}
		}
		#endregion Task

		#region DragType

		/// <summary>
		/// Returns the associated drag type
		/// </summary>
		public TaskDragType DragType
		{
			get
			{
				return this.dragType;
			}
		}
		#endregion DragType

		#endregion Public Properties

		#endregion Properties

		#region Base Class Overrides

		#region SelectableItem

		/// <summary>
		/// Returns a <see cref="Infragistics.Shared.ISelectableItem"/> for the element.
		/// </summary>
		public override Infragistics.Shared.ISelectableItem SelectableItem
		{
			get
			{
				UltraGanttView control = this.Control as UltraGanttView;
				Task task = this.Task;
				if (control == null || task == null)
					return null;

				// We want to select the task when this is clicked on
				return TaskSelectableItem.GetInstance(control, task, this.DragType);
			}
		}
        #endregion SelectableItem

        #region DrawBackColor

        /// <summary>
        /// Draws the background color.
        /// </summary>
        /// <param name="drawParams">Context parameters.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // We dont need to draw anything for this element
        }
        #endregion DrawBackColor

        #region DrawBorders

        /// <summary>
        /// Draws the borders.
        /// </summary>
        /// <param name="drawParams">Context parameters.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // We dont need to draw anything for this element
            // We dont want the borders for this element
        }
        #endregion DrawBorders

        #region DrawImageBackground

        /// <summary>
        /// Draws the image background.
        /// </summary>
        /// <param name="drawParams">Context parameters.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // We dont need to draw anything for this element
        }
        #endregion DrawImageBackground

        #region Cursor

        /// <summary>
        /// Gets the mouse cursor.
        /// </summary>
        /// <value>The cursor that is displayed when the mouse passes over the item. If no cursor applies to this UI element, you can get <b>null</b> from this method.</value>
        /// <remarks>
        /// <p class="body">The cursor resolved from the task appearance takes precedence; otherwise the cursor associated with the drag type is returned if dragging is allowed.</p>
        /// </remarks>
        public override System.Windows.Forms.Cursor Cursor
        {
            get
            {
                UltraGanttView control = this.Control as UltraGanttView;
                Task task = this.Task;
                TaskDragType dragType = this.DragType;

                System.Windows.Forms.Cursor cursor = DraggableTaskElementUIElement.GetCursor(control, task, dragType);

                return cursor ?? base.Cursor;
            }
        }

        /// <summary>
        /// Resolution order: an appearance cursor for the matching task element wins. Otherwise the
        /// drag-type cursor is used, but only if the resolved settings allow that drag. The result
        /// is null when neither applies, and the Cursor property then uses the base cursor.
        /// </summary>
        internal static System.Windows.Forms.Cursor GetCursor(UltraGanttView control, Task task, TaskDragType dragType)
        {
            if (control == null || task == null)
                return null;

            GanttViewAppearanceManager appearanceManager = control.AppearanceManager;

            // Any drag type not listed falls back to resolving the appearance as the task bar.
            TaskElement taskElement = TaskElement.TaskBar;
            switch (dragType)
            {
                case TaskDragType.Deadline:
                    taskElement = TaskElement.DeadlineIndicator;
                    break;
                case TaskDragType.StartDateTime:
                    taskElement = TaskElement.TaskBar;
                    break;
                case TaskDragType.Duration:
                    taskElement = TaskElement.EndIndicator;
                    break;
                case TaskDragType.PercentComplete:
                    taskElement = TaskElement.PercentCompleteBar;
                    break;
            }

            // We only need to resolve the cursor
            AppearanceData appearance = new AppearanceData();
			// Only the Cursor flag is requested, so the resolved appearance fills in nothing else.
			AppearancePropFlags requestedProps = AppearancePropFlags.Cursor;
            appearanceManager.ResolveTaskAppearance(task, taskElement, RoleState.Normal, ref appearance, ref requestedProps, false);
			
			if (appearance.Cursor != null)
				return appearance.Cursor;

			ResolvedTaskSettings resolvedSettings = control.GetResolvedTaskSettings( task );

			switch ( dragType )
			{
                case TaskDragType.Deadline:
                    if (resolvedSettings.AllowDragDeadline == false)
						return null;

					return appearanceManager.MoveCursor;

                case TaskDragType.StartDateTime:
                    if (resolvedSettings.AllowDragStartDateTime == false)
						return null;

					return appearanceManager.MoveCursor;
                // A Duration drag is gated by AllowDragEndDateTime and resolved as the end
                // indicator.
                case TaskDragType.Duration:
                    if (resolvedSettings.AllowDragEndDateTime == false)
						return null;

					return appearanceManager.DurationCursor;

				case TaskDragType.PercentComplete:	
					if ( resolvedSettings.AllowDragPercentComplete == false )
						return null;

					return appearanceManager.PercentCompleteCursor;
			}

			return null;
		}
		#endregion Cursor

		#region GetContext

		/// <summary>
		/// Returns a context of a given type by examining the context matrix of this object.
		/// </summary>
		/// <param name="type">The type of context we are trying to retrieve.</param>
		/// <param name="checkParentElementContexts">If true, the contexts of the parents are also examined. Otherwise, only this element's own contexts are searched.</param>
		/// <returns>The correct context as specified by type or null if that context can't be found.</returns>
		/// <remarks>
		/// <p class="body">Given a type, this method goes through its own <see cref="UIElement.Contexts"/> to find an object that matches that type.</p>
		/// </remarks>
		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
			// Returns the drag type to callers looking up TaskDragType in the context, without
			// searching the parents.
			if (null != type && type == typeof(TaskDragType))
				return this.DragType;
			return base.GetContext (type, checkParentElementContexts);
		} 
		#endregion  //GetContext

		#endregion Base Class Overrides
	}
	#endregion DraggableTaskElementUIElement
}
