using System;
using System.Text;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
	#region TaskDependencyUIElementBase

	/// <summary>
	/// UIElement for a dependency between two gantt view tasks
	/// </summary>
	public class TaskDependencyUIElementBase : UIElement, IToolTipItem
	{
		#region Member Variables

		private Task dependent;
		private Task predecessor;
		private TaskDependencyType dependencyType;
		#endregion Member Variables

		#region Constructor
        
        internal TaskDependencyUIElementBase(TaskAreaUIElement parent,
			Task predecessor, Task dependent, TaskDependencyType dependencyType)
			: base(parent)
		{
			this.Initialize(predecessor, dependent, dependencyType);
		}

		internal virtual void Initialize(Task predecessor, Task dependent, TaskDependencyType dependencyType)
		{
			this.predecessor = predecessor;
			this.dependent = dependent;
			// Since we need to resolve the dependency type for the tooltip, we
			// cache the dependency type at the time of the creation of this UIElement.
			// 
			this.dependencyType = dependencyType;
		}
		#endregion Constructor

		#region Private Properties

		/// <summary>
		/// Returns the associated <see cref="TaskElement"/>.
		/// </summary>
		internal virtual TaskElement Element
		{
			get
			{
				return TaskElement.LinkLine;
			}
		}
		#endregion Private Properties

		#region Public Properties

		#region Dependent

		/// <summary>
		/// Returns the associated dependent <see cref="Task"/>
		/// </summary>
		public Task Dependent
		{
			get
			{
				return this.dependent;
			}
		}
		#endregion Dependent

		#region DependencyType

		/// <summary>
		/// Returns the type of the dependency between the Predecessor and the dependent.
		/// </summary>
		public TaskDependencyType DependencyType
		{
			get
			{
				return this.dependencyType;
			}
		}
		#endregion Dependency Type

		#region Predecessor

		/// <summary>
		/// Returns the associated predecessor <see cref="Task"/>
		/// </summary>
		public Task Predecessor
		{
			get
			{
				return this.predecessor;
			}
		}
		#endregion Predecessor

		#region GanttView

		/// <summary>
		/// Returns the associated <see cref="UltraGanttView"/>
		/// </summary>
		public UltraGanttView GanttView
		{
			get
			{
				return this.Control as UltraGanttView;
			}
		}
		#endregion GanttView

		#endregion Public Properties

		#region Base Class Overrides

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
			if (type != null && type == typeof(TaskDependency))
			{
				// The dependency is looked up by predecessor in the dependent's collection each
				// time. It returns null once the link is gone.
				Task dependent = this.Dependent;
				Task predecessor = this.Predecessor;
                TaskDependenciesCollection dependencies = dependent.Dependencies;
				int index = dependencies.IndexOf(predecessor);

				if (index < 0)
					return null;

                return dependencies[index];
            }

			return base.GetContext (type, checkParentElementContexts);
		}

		#endregion GetContext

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

		#region DrawImageBackground

		/// <summary>
		/// Draws the image background.
		/// </summary>
		/// <param name="drawParams">Context parameters.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}
		#endregion DrawImageBackground

		#region ToolTipItem

		/// <summary>
		/// Gets or sets the <see cref="ToolTipItem"/> to display.
		/// </summary>
		/// <value>An <see cref="IToolTipItem"/> reference or <b>null</b> to avoid displaying a ToolTip.</value>
		/// <remarks>
		/// <p class="body">Returns the element itself, which provides the dependency tooltip.</p>
		/// <p class="note"><b>Note:</b> This property cannot be set and will always return the default value.</p>
		/// </remarks>
		public override IToolTipItem ToolTipItem
		{
			get
			{
				return this;
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}
		#endregion ToolTipItem

		#region IToolTipItem Members

		ToolTipInfo IToolTipItem.GetToolTipInfo(Point mousePosition, UIElement uiElement, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault)
		{
			TaskDependencyUIElementBase taskDependencyUIElement = uiElement as TaskDependencyUIElementBase;
			// The dependent is read from the element passed in, not from this element. Anything
			// other than a dependency element gets the default tooltip.
			Task dependentTask = taskDependencyUIElement != null ? taskDependencyUIElement.Dependent : null;
			UltraGanttView ultraGanttView = this.Control as UltraGanttView;

			if (ultraGanttView == null || dependentTask == null)
				return toolTipInfoDefault;

			TaskElement taskElement = this.Element;
			Timeline tl = ultraGanttView.TimelineSettings;
			ToolTipSettingsTaskDependency toolTipSettings = tl.ToolTipSettingsTaskDependency;

			if (toolTipSettings == null || !toolTipSettings.DisplayToolTip)
				return toolTipInfoDefault;

			StringBuilder sb = new StringBuilder();

			// The localized prefixes are shared with the column header text for the Id, so a line
			// reads "Predecessor: (Id 3) Task name".
			string dependencyType = SR.GetString("ToolTipSettingsTaskDependency_Prefix_TaskDependencyType");
			string predecessor = SR.GetString("ToolTipSettingsTaskDependency_Prefix_Predecessor");
			string dependent = SR.GetString("ToolTipSettingsTaskDependency_Prefix_Dependent");
			
			// get the localized Id header text
			string idHeaderText = ultraGanttView.GetResolvedColumnHeaderText(TaskField.Id);

			// if the dependency type is to be displayed
			if (toolTipSettings.DisplayTaskDependencyTypeResolved)
			{
				// Use the dependency type cached at the time of the creation of this UIElement.
				string value = TaskDependency.GetDisplayString( this.dependencyType, true );

				// Append it to the string builder
				sb.AppendLine( string.Format( "{0}: {1}", dependencyType, value ) );
			}

			// if the predecessor task is to be displayed
			if (toolTipSettings.DisplayPredecessorResolved)
			{
				Task resolvedTask = this.Predecessor;

				// Each line ends with NewLine, so the finished text carries a trailing line break.
				sb.AppendFormat( "{0}: ({1} {2}) {3}", predecessor, idHeaderText, resolvedTask.RowNumber, resolvedTask );
				sb.Append(System.Environment.NewLine);
			}

			// if the dependent task is to be displayed
			if (toolTipSettings.DisplayDependentResolved)
			{
				Task resolvedTask = this.Dependent;

				sb.AppendFormat( "{0}: ({1} {2}) {3}", dependent, idHeaderText, resolvedTask.RowNumber, resolvedTask );
				sb.Append(System.Environment.NewLine);
			}


			// Only appearance values that are set override the defaults. A custom image also
			// switches the image mode to Custom.
			if ( toolTipSettings.HasAppearance )
			{
				AppearanceBase subobj = toolTipSettings.Appearance;

				Color backColor = subobj.BackColor;
				if (!backColor.IsEmpty)
					toolTipInfoDefault.BackColor = subobj.BackColor;

				if (!subobj.ForeColor.IsEmpty)
					toolTipInfoDefault.ForeColor = subobj.ForeColor;

				Image image = subobj.Image as Image;
				if (image != null)
				{
					toolTipInfoDefault.CustomToolTipImage = image;
					toolTipInfoDefault.ToolTipImage = ToolTipImage.Custom;
				}
			}

			toolTipInfoDefault.ToolTipText = sb.ToString();
			// The text is always set, even when every display flag is off, so the tooltip can come
			// out empty.
			toolTipInfoDefault.DisplayStyle = ToolTipDisplayStyle.Standard;

			return toolTipInfoDefault;
		}

		#endregion IToolTipItem Members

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

                GanttViewApplicationStylingRole? styleRole = GanttViewAppearanceManager.RoleIdFromElement(element);

                if (styleRole == null)
                    return null;

                return role.GetRole(styleRole.Value);
            }
        }
        #endregion UIRole

        #endregion Base Class Overrides
    }
	#endregion TaskDependencyUIElementBase
}
