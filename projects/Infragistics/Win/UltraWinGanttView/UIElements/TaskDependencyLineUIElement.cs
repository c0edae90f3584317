using System;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
	#region TaskDependencyLineUIElement

	/// <summary>
	/// UIElement for a dependency between two gantt view tasks
	/// </summary>
	public class TaskDependencyLineUIElement : TaskDependencyUIElementBase
	{
		#region Constants

		/// <summary>
		/// The number used to determine the width/length of this element.
		/// </summary>
		public const int ElementWidth = 5;
		#endregion Constants

		#region Member Variables

		private System.Windows.Forms.Orientation orientation;
		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new instance of a <see cref="TaskDependencyLineUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/></param>
		/// <param name="predecessor">The predecessor of this task dependency.</param>
		/// <param name="dependent">The dependent of this task dependency.</param>
		/// <param name="dependencyType">The type of dependency.</param>
		/// <param name="orientation">The orientation of this link</param>
		public TaskDependencyLineUIElement(TaskAreaUIElement parent, Task predecessor, Task dependent, TaskDependencyType dependencyType, System.Windows.Forms.Orientation orientation)
			: base(parent, predecessor, dependent, dependencyType)
		{
			this.Initialize(predecessor, dependent, dependencyType, orientation);
		}

		internal virtual void Initialize(Task predecessor, Task dependent, TaskDependencyType dependencyType, System.Windows.Forms.Orientation orientation)
		{
			base.Initialize(predecessor, dependent, dependencyType);
			this.orientation = orientation;
		}
		#endregion Constructor

		#region Private Properties

		/// <summary>
		/// Returns the associated <see cref="TaskElement"/>.
		/// </summary>
		internal override TaskElement Element
		{
			get
			{
				return TaskElement.LinkLine;
			}
		}
		#endregion Private Properties

		#region Base Class Overrides

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance for the element.
		/// </summary>
		/// <param name="appearance">Appearance object that should be initialized.</param>
		/// <param name="requestedProps">Flags indicating appearance properties being requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            UltraGanttView control = this.GanttView;
            if (control == null)
                return;

            Task task = this.Predecessor;

            // The line takes its colors from the predecessor task and that task's state.
            control.AppearanceManager.ResolveLinkElementAppearance(task, TaskElement.LinkLine, control.GetTaskState(task), ref appearance, ref requestedProps);

   		} 
		#endregion InitAppearance

		#region DrawForeground

		/// <summary>
		/// Draws the foreground.
		/// </summary>
		/// <param name="drawParams">Context parameters.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle rect = this.Rect;
			Color color = drawParams.AppearanceData.ForeColor;

            // Make the background color translucent
            Color backColor = Color.FromArgb(40,  color);

			Graphics graphics = drawParams.Graphics;

            // Use the DrawCache to improve performance.
            Pen pen = drawParams.GetPen(Infragistics.Win.DrawCache.PenType.Normal, color);
			// The pens come from the draw cache and are not disposed here.
			Pen backPen = drawParams.GetPen(Infragistics.Win.DrawCache.PenType.Alpha, backColor);
			{
				int originX = rect.X;
				int originY = rect.Y;
				// The line runs along the left edge (vertical) or the top edge (horizontal). The
				// solid stroke covers all but the first and last pixel, and those end pixels are
				// drawn with the faint pen to soften the joins. For a vertical line with Y=10 and
				// Bottom=30, the faint pixels sit at rows 10 and 29, and the solid stroke runs
				// from 11 to 29.
				if ( orientation == System.Windows.Forms.Orientation.Vertical )
				{
					graphics.DrawLine( backPen, originX - 0, rect.Y, originX + 0, rect.Y + 1 );
					graphics.DrawLine( pen, originX - 0, rect.Y + 1, originX + 0, rect.Bottom - 1 );
					graphics.DrawLine( backPen, originX - 0, rect.Bottom - 1, originX + 0, rect.Bottom );
				}
				else
				{
					graphics.DrawLine( backPen, rect.X, originY - 0, rect.X + 1, originY + 0 );
					graphics.DrawLine( pen, rect.X + 1 , originY - 0, rect.Right - 1, originY + 0 );
					graphics.DrawLine( backPen, rect.Right - 1, originY - 0, rect.Right, originY + 0 );
				}
	}
		}
		#endregion DrawForeground

		#region UIRole

		/// <summary>
		/// Returns the UIRole we are cached, or the cached one of our parent
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraGanttView control = this.GanttView;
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
	#endregion TaskDependencyLineUIElement
}
