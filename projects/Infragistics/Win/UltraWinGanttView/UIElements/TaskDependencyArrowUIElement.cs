using System;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.Timeline;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
	/// <summary>
	/// UIElement that represents the graphical representation of a task dependency. 
	/// </summary>
	/// <remarks>
	/// <para class="body">Note that this UIElement does not represent all 4 of the <see cref="Infragistics.Win.UltraWinSchedule.TaskDependencyType"/> 
	/// dependency types, just the two that are rendered as arrows. <b>FinishToStart</b> is represented by a right-facing arrow, and <b>StartToFinish</b>
	/// is represented by a left-facing arrow.</para>
	/// </remarks>
	public class TaskDependencyArrowUIElement : TaskDependencyUIElementBase
	{
		#region Constants

		/// <summary>
		/// Line thickness used for the arrow's shaft, kept next to the arrow-head width below.
		/// </summary>
		private const int ShaftWidth = 3;
		private const int ArrowWidth = 5;

		#endregion //Constants

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="TaskDependencyArrowUIElement"/>
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="predecessor">Predecessor of the dependency relationship</param>
		/// <param name="dependent">The dependent in the task</param>
		/// <param name="dependencyType">Type of the dependency relationship</param>
		public TaskDependencyArrowUIElement( TaskAreaUIElement parent, Task predecessor, Task dependent, TaskDependencyType dependencyType )
			: base( parent, predecessor, dependent, dependencyType )
		{
		}

		#endregion //Constructors

		#region Base Class Overrides

		#region Element

		/// <summary>
		/// Picks which link element drives appearance and styling: the start-side types map to the
		/// left arrow, and every other type falls back to the right arrow.
		/// </summary>
		internal override TaskElement Element
		{
			get
			{
				switch ( this.DependencyType)
				{
					case TaskDependencyType.StartToFinish:
					case TaskDependencyType.StartToStart:
						return TaskElement.LinkArrowLeft;
					// don't expect to get the the other types, but return default
					default:
						return TaskElement.LinkArrowRight;
				}
			}
		}

		#endregion //Element

		#region PositionChildElements

		/// <summary>
		/// Positions child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraGanttView view = this.GanttView;
			if (view == null)
				return;

			// An appearance image replaces the drawn arrow, so the only child that can be placed
			// is that image.
			Rectangle rc = this.RectInsideBorders;
			UIElementsCollection childElements = this.ChildElements;

			// Clears the cached child list before the image element is placed again.
			this.childElementsCollection = null;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image;
			this.InitAppearance(ref appearance, ref requestedProps);

			Image image = appearance.Image as Image;
			if (image != null)
				TaskConstituentUIElementBase.PositionImageElement(this, image, rc, childElements, null);
		}

		#endregion //PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance for this element.
		/// </summary>
		/// <param name="appearance">Appearance object whose properties are to be resolved</param>
		/// <param name="requestedProps">Flags that specify which appearance settings need to be resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGanttView view = this.GanttView;
			if (view == null)
				return;

			// Appearance is resolved from the dependent task and its current state, not from the
			// predecessor.
			TaskDependencyType dependencyType = this.DependencyType;		
			TaskElement element = Element;


			Task task = Dependent;
			
			view.AppearanceManager.ResolveLinkElementAppearance(task, element, view.GetTaskState(task), ref appearance, ref requestedProps);

		}

		#endregion //InitAppearance

		#region DrawForeground

		/// <summary>
		/// Draws element-specific content such as images and percent complete bars.
		/// </summary>
		/// <param name="drawParams">Parameter object containing information about the drawing operation.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// When the resolved appearance supplies an image, the base class draws it and no
			// vector arrow is painted.
			if (drawParams.AppearanceData.Image is System.Drawing.Image)
			{
				base.DrawForeground(ref drawParams);
				return;
			}

			Rectangle rect = this.Rect;
			Color cForeColor = drawParams.AppearanceData.ForeColor;
			Color cBorderColor = drawParams.AppearanceData.BorderColor;

			Graphics gr = drawParams.Graphics;

			TaskDependencyType depType = this.DependencyType;

			// This set differs from the one in Element: here the finish-side types draw the head
			// pointing left.
			bool arrowLeft = depType  == TaskDependencyType.FinishToFinish ||
				depType == TaskDependencyType.FinishToStart;

			Point ptCenter = TaskDrawingUtilities.GetDeadCenter( rect );

			SmoothingMode saveSmoothing = gr.SmoothingMode;
			Rectangle rectLink = rect;
			// The head is drawn in a rectangle narrowed by this many pixels, which leaves room for
			// the shaft. For a 9-pixel-wide rect the head gets 6 pixels and the shaft the other 3.
			int xShift = 3;

			// Only a left-pointing head is moved right; a right-pointing head keeps its X, so the
			// freed space ends up on the side where the shaft goes.
			if (arrowLeft)
				rectLink.X += xShift;
			rectLink.Width -= xShift;

			// The smoothing mode is restored in finally, so anything drawn later with the same
			// Graphics is not left anti-aliased if drawing throws.
			try
			{
				gr.SmoothingMode = SmoothingMode.AntiAlias;

				Pen pen = drawParams.GetPen(Infragistics.Win.DrawCache.PenType.Border, cBorderColor);
				Brush brush = drawParams.TextBrush;
				using (GraphicsPath path = new GraphicsPath())
				{
					// The head is a triangle with its tip at the vertical center of the narrowed
					// rect. The path is filled with the text brush and then outlined with the
					// border pen.
					if (arrowLeft)
					{
						path.AddLine(rectLink.X, rectLink.Y, rectLink.Right, ptCenter.Y);
						path.AddLine(rectLink.Right, ptCenter.Y, rectLink.X, rectLink.Bottom);
						path.AddLine(rectLink.X, rectLink.Bottom, rectLink.X, rectLink.Y);
					}
					else
					{
						path.AddLine(rectLink.X, ptCenter.Y, rectLink.Right, rectLink.Y);
						path.AddLine(rectLink.Right, rectLink.Y, rectLink.Right, rectLink.Bottom);
						path.AddLine(rectLink.Right, rectLink.Bottom, rectLink.X, ptCenter.Y);
					}

					gr.FillPath(brush, path);
					gr.DrawPath(pen, path);

					// the shaft
					if (arrowLeft)
						gr.DrawLine(pen, rect.Left, ptCenter.Y, rect.Left + xShift, ptCenter.Y);
					else
						gr.DrawLine(pen, rectLink.Right, ptCenter.Y, rectLink.Right + xShift, ptCenter.Y);
				}
			}
			finally
			{
				gr.SmoothingMode = saveSmoothing;
			}
		}

		#endregion //DrawForeground

		#region UIRole

		/// <summary>
		/// Returns the UIRole for this element.
		/// </summary>
		public override UIRole UIRole
		{
			// If the component role is not a gantt view role, the base role is used. If the
			// element has no styling role, null is returned.
			get
			{
				UltraGanttView view = this.GanttView;
				UltraGanttViewRole role = view.ComponentRole as UltraGanttViewRole;
				if (role == null)
					return base.UIRole;

				TaskElement element = this.Element;
				
				GanttViewApplicationStylingRole? roleID = GanttViewAppearanceManager.RoleIdFromElement(element);

				if (!roleID.HasValue)
					return null;

				return role.GetRole( roleID.Value );
			}
		}

		#endregion //UIRole

		#endregion //Base Class Overrides

		#region Constants

		/// <summary>
		/// The same size is exposed publicly as ElementSize.
		/// </summary>
		internal static readonly Size ArrowSize = new Size(8, 9);
		/// <summary>
		/// The size of the indicator.
		/// </summary>
		public static readonly Size ElementSize = TaskDependencyArrowUIElement.ArrowSize;

		#endregion Constants
	}
}
