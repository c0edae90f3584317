using System;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.UltraWinSchedule.TaskUI;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
	#region TaskBarTextUIElement

	/// <summary>
	/// UIElement for a gantt view task BarText
	/// </summary>
	public class TaskBarTextUIElement : Infragistics.Win.TextUIElement
	{
		#region Nested Types

		/// <summary>
		/// Enumeration of the different possible text alignments, relative to the parent task row element.
		/// </summary>
		public enum BarTextFieldAlignment
		{ 
			/// <summary>
			/// Left aligned in the element it was placed in. Aligned with the element itself, and it grows from the right-hand side.
			/// </summary>
			Left,

			/// <summary>
			/// Right aligned in the element it was placed in. Aligned with the element itself, and it grows from the left-hand side.
			/// </summary>
			Right,

			/// <summary>
			/// Aligned inside the task bar area.
			/// </summary>
			Inside,
		}
		#endregion Nested Types

		#region Member Variables

		private BarTextField barTextField = BarTextField.PercentComplete;
		private BarTextFieldAlignment alignment = BarTextFieldAlignment.Right;
		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Creates a new instance of a <see cref="TaskBarTextUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/></param>
		/// <param name="task">The associated Task</param>
		/// <param name="alignment">The <see cref="BarTextFieldAlignment"/> of this element relative to its parent</param>
		/// <param name="barTextField">The column associated with this element</param>
		public TaskBarTextUIElement(UIElement parent, Task task, BarTextFieldAlignment alignment, BarTextField barTextField)
			: base(parent, string.Empty)
		{
			this.Initialize(task, alignment, barTextField);
		}

		/// <summary>
		/// Initializes an instance of a <see cref="TaskBarTextUIElement"/>
		/// </summary>
		/// <param name="task">The associated task</param>
		/// <param name="alignment">The <see cref="BarTextFieldAlignment"/> of this element relative to its parent</param>
		/// <param name="barTextField">The column associated with this element</param>
		public virtual void Initialize(Task task, BarTextFieldAlignment alignment, BarTextField barTextField)
		{
			this.PrimaryContext = task;
			this.alignment = alignment;
			this.barTextField = barTextField;

			UltraGanttView control = this.GanttView;
			if (control == null)
				return;
            
			ResolvedTaskSettings settings = control.GetResolvedTaskSettings(task);
			// Text is set only once the element can reach its control. If it cannot, the text
			// stays as it was, which is empty for a new element.
			base.Text = task.GetBarTextFieldText(this.barTextField, settings.BarTextDateTimeFormat);
		}
		#endregion Constructors

		#region Properties

		#region Public Properties

		#region GanttView

		/// <summary>
		/// Returns the associated <see cref="UltraGanttView"/> instance.
		/// </summary>
		public UltraGanttView GanttView
		{
			get
				{
				return GanttViewUtilities.GetGanttView(this);
				} 
		} 
		#endregion GanttView

		#region BarTextField

		/// <summary>
		/// Returns the associated <see cref="BarTextField"/>
		/// </summary>
		public BarTextField BarTextField
		{
			get
			{
				return this.barTextField;
			}
		}
		#endregion BarTextField

		#region Alignment

		/// <summary>
		/// Returns the <see cref="BarTextFieldAlignment"/> of this element
		/// </summary>
		public BarTextFieldAlignment Alignment
		{
			get
			{
				return this.alignment;
			}
		}
		#endregion Alignment

		#region Task

		/// <summary>
		/// Returns the associated <see cref="Task"/>
		/// </summary>
		public Task Task
		{
			get
				{
				return this.PrimaryContext as Task;
				} 
		} 
		#endregion //Task

		#endregion Public Properties

		#region Internal Properties

		#region Element

		internal TaskElement Element
		{
			get
			{
				switch (this.alignment)
				{
					case BarTextFieldAlignment.Inside:
						return TaskElement.BarTextInside;
					case BarTextFieldAlignment.Left:
						return TaskElement.BarTextLeft;
					case BarTextFieldAlignment.Right:
					default:
						return TaskElement.BarTextRight;
				} 
			} 
		}
		#endregion Element
		#endregion Internal Properties

		#endregion Properties

		#region Base Class Overrides

		#region ToolTipItem
        /// <summary>
        /// Gets or sets the <see cref="ToolTipItem"/> to display.
        /// </summary>
        /// <value>An <see cref="IToolTipItem"/> reference or <b>null</b> to avoid displaying a ToolTip.</value>
		/// <remarks>
		/// <p class="body">By default returns the ToolTipItem from the constituent task element at the mouse location.</p>
		/// <p class="note"><b>Note:</b> This property cannot be set and will always return the default value.</p>
		/// </remarks>
		public override IToolTipItem ToolTipItem
		{
			get
			{
				UltraGanttView control = this.Control as UltraGanttView;
				// The label can sit on top of the bar, so the tooltip, the cursor and the
				// selection come from the task constituent under the current mouse position, not
				// from the label itself.
				TaskConstituentUIElementBase constituentUIElement = control != null ? this.GetConstituentElementAtPoint(control.PointToClient(System.Windows.Forms.Control.MousePosition)) : null;
				if (constituentUIElement == null)
					return null;

                return constituentUIElement.ToolTipItem;
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}
		#endregion ToolTipItem

		#region Cursor

		/// <summary>
		/// Gets the mouse cursor.
		/// </summary>
		/// <value>The cursor that is displayed when the mouse passes over the item. If no cursor applies to this UI element, you can get <b>null</b> from this method.</value>
		/// <remarks>
		/// <p class="body">By default returns the Cursor from the constituent task element at the mouse location.</p>
		/// </remarks>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				UltraGanttView control = this.Control as UltraGanttView;
				TaskConstituentUIElementBase constituentUIElement = control != null ? this.GetConstituentElementAtPoint(control.PointToClient(System.Windows.Forms.Control.MousePosition)) : null;
				// Over an area with no constituent, the label keeps its own default cursor, but
				// the tooltip and selection become null.
				if (constituentUIElement == null)
					return base.Cursor;

                return constituentUIElement.Cursor;
			}
		} 
		#endregion Cursor

		#region SelectableItem

		/// <summary>
		/// Returns a <see cref="Infragistics.Shared.ISelectableItem"/> for the element.
		/// </summary>
		public override Infragistics.Shared.ISelectableItem SelectableItem
		{
			get
			{
				UltraGanttView control = this.Control as UltraGanttView;
				TaskConstituentUIElementBase constituentUIElement = control != null ? this.GetConstituentElementAtPoint(control.PointToClient(System.Windows.Forms.Control.MousePosition)) : null;
				if (constituentUIElement == null)
					return null;

				return constituentUIElement.SelectableItem;
			}
		}
        #endregion SelectableItem

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance for the element.
        /// </summary>
        /// <param name="appearance">Appearance object that should be initialized.</param>
        /// <param name="requestedProps">Flags indicating appearance properties being requested.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Need to resolve as a Task element and not an Option
            //
            UltraGanttView control = this.GanttView;
            if (control == null)
                return;

            Task task = this.Task;

            // The appearance resolves under the task element that matches the alignment and the
            // current task state.
            control.AppearanceManager.ResolveTaskAppearance(task, this.Element, control.GetTaskState(task), ref appearance, ref requestedProps, false);
		} 
		#endregion InitAppearance    

		#endregion Base Class Overrides

		#region Methods

		#region GetBounds

		internal static Rectangle GetBounds(Rectangle taskRect, BarTextFieldAlignment field)
		{
			// initialize the rectangle to the task rect in case we dont have a case for the element
			Rectangle rect = taskRect;

			// Side labels are a fixed 100 pixels wide with a 5-pixel gap from the bar. For a bar
			// at X=200 to 260, a Left label spans 95 to 195 and a Right label spans 265 to 365.
			// Inside keeps the bar rectangle.
			int size = 100;

			int barTextOffset = 5;

			switch (field)
			{
				case BarTextFieldAlignment.Left:
					rect.X = taskRect.X - size - barTextOffset;
					rect.Width = size;
					break;
				case BarTextFieldAlignment.Right:
					rect.X = taskRect.Right + barTextOffset;
					rect.Width = size;
					break;
				case BarTextFieldAlignment.Inside:
					break;
			}

			return rect;
		}
		#endregion GetBounds

		#region UIRole

        /// <summary>
        /// Returns the UIRole we are cached, or the cached one of our parent
        /// </summary>
        public override AppStyling.UIRole UIRole
        {
            get
            {
                UltraGanttView control = this.GanttView;
                // The control is assumed here, because this getter does not check it for null.
                UltraGanttViewRole role = control.ComponentRole as UltraGanttViewRole;
                if (role == null)
                    return base.UIRole;

                TaskElement element = this.Element;
                Task task = this.Task;
                // Without a task, the label resolves its role as a plain task, neither summary nor
                // milestone.
                bool isSummary = task == null ? false : task.IsSummary;
                bool isMilestone = task == null ? false : task.MilestoneResolved;

                GanttViewApplicationStylingRole? styleRole = GanttViewAppearanceManager.RoleIdFromElement(element, isSummary, isMilestone);

                if (styleRole == null)
                    return null;

                return role.GetRole(styleRole.Value);
            }
        }
		#endregion UIRole

		#region GetConstituentElementAtPoint

		internal TaskConstituentUIElementBase GetConstituentElementAtPoint(Point point)
		{
			TaskUIElement taskElement = this.GetAncestor(typeof( TaskUIElement )) as TaskUIElement;

			if (taskElement != null)
			{
                UIElementsCollection taskElementChildElements = taskElement.ChildElements;
                int taskElementChildElementsCount = taskElement.ChildElements.Count;
				// The first direct child of the task element whose rect contains the point is
				// returned, so child order decides which one wins where they overlap. Nested
				// descendants are not searched.
				for (int i = 0, count = taskElementChildElementsCount; i < count; i++)
				{
                    TaskConstituentUIElementBase constituentUIElement = taskElementChildElements[i] as TaskConstituentUIElementBase;

					if (constituentUIElement != null)
					{
						if (constituentUIElement.Rect.Contains(point))
							return constituentUIElement;
					}
				}
			}

			return null;
		} 
		#endregion GetConstituentElementAtPoint

		#endregion Methods
	}
	#endregion TaskBarTextUIElement
}
