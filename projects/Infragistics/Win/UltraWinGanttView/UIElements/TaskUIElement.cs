using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGanttView.Printing;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.UltraWinGanttView;
using System.Drawing;
using Infragistics.Win.UltraWinGanttView.UIElements;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
	/// <summary>
	/// A user interface element in the <see cref="Infragistics.Win.UltraWinGanttView.UltraGanttView"/> that represents a <see cref="Infragistics.Win.UltraWinSchedule.Task"/>.
	/// </summary>
	/// <seealso cref="UltraGanttView.UIElement"/>
	/// <seealso cref="UIElement.GetDescendant"/>
	/// <seealso cref="UIElement.GetAncestor"/>
	public class TaskUIElement : UIElement
	{
		#region Member Variables
		/// <summary>
		/// Resolved bar settings for this task. The constituent elements read this field directly
		/// to get their sizes, paths and drawing.
		/// </summary>
		internal ResolvedBarSettings barSettings ;

        /// <summary>
        /// Set from outside through PercentCompleteBarRect. PositionChildElements uses it as given
        /// and does not compute it, so a value assigned before layout is what the percent-complete
        /// bar gets.
        /// </summary>
        private Rectangle percentCompleteBarRect = Rectangle.Empty;
		#endregion //Member Variables

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="TaskUIElement"/> class.
		/// </summary>
		/// <param name="parent">The <see cref="TaskAreaUIElement"/> that is the the logical parent of <b>this</b> element.</param>
		/// <param name="task">The <see cref="UltraWinSchedule.Task"/> this element represents.</param>
		public TaskUIElement(TaskAreaUIElement parent, Task task) : this(parent, task, null)
		{
		}

        /// <summary>
        /// Used when the element sits in the task area. Passing null settings makes Initialize
        /// resolve them from the task and the control.
        /// </summary>
        internal TaskUIElement(TaskAreaUIElement parent, Task task, ResolvedBarSettings barSettings)
            : base(parent)
        {

			// Clear out the task element rect
			//

			this.Initialize(task, barSettings);
		}

        /// <summary>
        /// Used when the element is drawn as a sample inside a legend key. Here the caller normally
        /// supplies ready-made bar settings.
        /// </summary>
        internal TaskUIElement(GanttViewLegendKeyUIElement parent, Task task, ResolvedBarSettings barSettings)
            : base(parent)
        {

			// Clear out the task element rect
			//

			this.Initialize(task, barSettings);
		}
		#endregion //Constructors

		#region Initialize
		/// <summary>
		/// Initializes the element.
		/// </summary>
		/// <param name="task">The calendar with which the element is associated.</param>
		public void Initialize(Task task)
		{
			// Null settings force a fresh resolve from the task and the control.
			this.Initialize( task, null );
		}

        internal void Initialize(Task task, ResolvedBarSettings barSettings)
        {
            // Cleared so a recycled element never keeps the previous task's percent-complete rect.
            this.percentCompleteBarRect = Rectangle.Empty;

			UltraGanttView gantt		= this.GanttView;

			// With no settings given, a new instance is resolved from the task and the control.
			// Any instance held before is dropped.
			if ( null == barSettings )
			{
				this.barSettings = new ResolvedBarSettings(
					task,
					gantt );
			}
			else
			{
				// The caller's settings are copied into an instance this element owns, not kept by
				// reference. That instance is allocated only once and then reused on later calls.
				if ( null == this.barSettings )
					this.barSettings = new ResolvedBarSettings();

				this.barSettings.InitializeFrom( barSettings );
			}

			// The task is stored as the primary context, and the Task property reads it back from
			// there.
			this.PrimaryContext			= task;
		}
		#endregion //Initialize

		#region Interface Properties

		#region GanttView
		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinGanttView.UltraGanttView"/> into which the element is placed.
		/// </summary>
		public UltraGanttView GanttView
		{
			get
			{
				return GanttViewUtilities.GetGanttView(this);
			}
		}
		#endregion //GanttView

		#region Task
		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinSchedule.Task"/> represented by the element.
		/// </summary>
		public Task Task
		{
			get
			{
                // The "as" cast yields null when the primary context is not a Task.
                return this.PrimaryContext as Task;
			}
		}
		#endregion //Task
		#endregion //Interface Properties

		#region Internal Properties

        #region PercentCompleteBarRect
        internal Rectangle PercentCompleteBarRect
        {
            get { return this.percentCompleteBarRect; }
            set { this.percentCompleteBarRect = value; }
        }
        #endregion //PercentCompleteBarRect

		#endregion //Internal Properties

		#region Overrides

        #region PositionChildElements
		/// <summary>
		/// Positions the child elements based on their individual size and position is determined by the parent element.
		/// </summary>
        protected override void PositionChildElements()
        {
            UltraGanttView gantt = this.GanttView;

            if (gantt == null)
                return;

            Rectangle borderRect = this.RectInsideBorders;
            // The old collection is kept so existing children can be pulled out and reused,
            // instead of allocating new ones on every layout.
            UIElementsCollection oldElements = this.ChildElements;

            // Null out the collection of child elements since we are going to rebuild it entirely.
            // Although this sounds expensive, since we keep a local reference to the same instance of the ChildElementsCollection 
            // and just clear and the contents we aren't really introducting a cost.
            this.childElementsCollection = null;
            Task task = this.Task;

            // A summary task is never treated as a milestone, even if MilestoneResolved is true.
            bool isSummary = task.IsSummary;
            bool isMilestone = false == isSummary && task.MilestoneResolved;
            Rectangle barElementRect = Rectangle.Empty;
            Rectangle percentCompleteElementRect = Rectangle.Empty;
            ResolvedTaskSettings resolvedSettings = gantt.GetResolvedTaskSettings(task);

            // Returning here leaves the element with no children at all, so nothing is drawn for
            // the task.
            if ( null == this.barSettings )
                return;
            
            if (this.barSettings.BarVisible)
            {
                // Reuse pattern used for every child below: take a matching element out of the old
                // collection and re-initialize it, or create one if none exists.
                TaskBarUIElement barUIElement = UIElement.ExtractExistingElement(oldElements, typeof(TaskBarUIElement), true) as TaskBarUIElement;
                if (null == barUIElement)
                {
                    barUIElement = new TaskBarUIElement(this);
                }
                else
                {
                    barUIElement.Initialize();
                }
          
                // The bar sits 4 px below the top of the row and spans between the centres of the
                // start and end indicators. GetBounds has worked numbers.
                barElementRect = TaskConstituentUIElementBase.GetBounds(borderRect, TaskElement.TaskBar, this.barSettings);

                barUIElement.Rect = barElementRect;
                this.ChildElements.Add(barUIElement);
            }

            float percentComplete = task.PercentComplete;

            // No percent-complete bar is added for milestones, or when progress is zero or less.
            if (false == isMilestone && this.barSettings.PercentCompleteBarVisible && percentComplete > 0f)
            {
                TaskPercentCompleteBarUIElement percentCompleteBarElement = UIElement.ExtractExistingElement(oldElements, typeof(TaskPercentCompleteBarUIElement), true) as TaskPercentCompleteBarUIElement;
                if (null == percentCompleteBarElement)
                {
                    percentCompleteBarElement = new TaskPercentCompleteBarUIElement(this);
                }
                else
                {
                    percentCompleteBarElement.Initialize();
                }

                // This rect comes from PercentCompleteBarRect and is not derived from barSettings.
                percentCompleteElementRect = this.percentCompleteBarRect;


                percentCompleteBarElement.Rect = percentCompleteElementRect;
                this.ChildElements.Add(percentCompleteBarElement);
            }

            if (this.barSettings.StartIndicatorVisible)
            {


                TaskStartIndicatorUIElement startIndElement = UIElement.ExtractExistingElement(oldElements, typeof(TaskStartIndicatorUIElement), true) as TaskStartIndicatorUIElement;
                if (null == startIndElement)
                {
                    startIndElement = new TaskStartIndicatorUIElement(this);
                }
                else
                {
                    startIndElement.Initialize();
                }

                Rectangle startIndicatorRect = TaskConstituentUIElementBase.GetBounds(borderRect, TaskElement.StartIndicator, this.barSettings);

                startIndElement.Rect = startIndicatorRect;
                this.ChildElements.Add(startIndElement);
            }

            if (this.barSettings.EndIndicatorVisible)
            {
                // A milestone replaces the end indicator in the same slot. Both are controlled by
                // EndIndicatorVisible.
                if (isMilestone)
                {
                    TaskMilestoneIndicatorUIElement milestoneIndElement = UIElement.ExtractExistingElement(oldElements, typeof(TaskMilestoneIndicatorUIElement), true) as TaskMilestoneIndicatorUIElement;
                    if (null == milestoneIndElement)
                    {
                        milestoneIndElement = new TaskMilestoneIndicatorUIElement(this);
                    }
                    else
                    {
                        milestoneIndElement.Initialize();
                    }

                    Rectangle milestoneRect = TaskConstituentUIElementBase.GetBounds(borderRect, TaskElement.MilestoneIndicator, this.barSettings);

                    milestoneIndElement.Rect = milestoneRect;
                    this.ChildElements.Add(milestoneIndElement);
                }
                else
                {
                    TaskEndIndicatorUIElement endIndElement = UIElement.ExtractExistingElement(oldElements, typeof(TaskEndIndicatorUIElement), true) as TaskEndIndicatorUIElement;
                    if (null == endIndElement)
                    {
                        endIndElement = new TaskEndIndicatorUIElement(this);
                    }
                    else
                    {
                        endIndElement.Initialize();
                    }

                    Rectangle endIndicatorRect = TaskConstituentUIElementBase.GetBounds(borderRect, TaskElement.EndIndicator, this.barSettings);

                    endIndElement.Rect = endIndicatorRect;
                    this.ChildElements.Add(endIndElement);
                }
            }

			// Bar Text Labels
			//
			Infragistics.Win.UltraWinSchedule.TaskUI.BarTextField taskBarTextInside = resolvedSettings.BarTextInside;

			// The inside text label covers the whole border rect, not just the bar.
			if ( taskBarTextInside != Infragistics.Win.UltraWinSchedule.TaskUI.BarTextField.None )
			{
				string taskBarTextInsideText = resolvedSettings.GetBarTextFieldText(Infragistics.Win.UltraWinGanttView.UIElements.TaskBarTextUIElement.BarTextFieldAlignment.Inside);

				TaskBarTextUIElement innerBarTextElement = UIElement.ExtractExistingElement( oldElements, typeof( TaskBarTextUIElement), true ) as TaskBarTextUIElement;

				if ( null == innerBarTextElement )
					innerBarTextElement = new TaskBarTextUIElement ( this, task, TaskBarTextUIElement.BarTextFieldAlignment.Inside, taskBarTextInside);
				else
					innerBarTextElement.Initialize( task, TaskBarTextUIElement.BarTextFieldAlignment.Inside, taskBarTextInside );

				innerBarTextElement.Rect = borderRect;

				this.ChildElements.Add( innerBarTextElement );
			}


			// Drag handles need a non-empty bar rect. That rect is empty whenever BarVisible is
			// false, so a hidden bar also means no handles.
			bool canDragPercentComplete = barElementRect.IsEmpty == false 
				&& resolvedSettings.AllowDragPercentComplete 
				&& isSummary == false 
				&& isMilestone == false;
			
			bool canDragEnd = barElementRect.IsEmpty == false 
				&& resolvedSettings.AllowDragEndDateTime 
				&& isSummary == false 
				&& isMilestone == false;

            Rectangle percentDragRect = Rectangle.Empty;

            if (canDragPercentComplete)
			{
				// Both drag handles share one element type. Each extraction takes the next
				// matching element from the old collection, if one is left.
				DraggableTaskElementUIElement dragTaskElement = UIElement.ExtractExistingElement( oldElements, typeof( DraggableTaskElementUIElement), true ) as DraggableTaskElementUIElement;

				if (null == dragTaskElement )
					dragTaskElement = new DraggableTaskElementUIElement( this, TaskDragType.PercentComplete);
				else
					dragTaskElement.Initialize(TaskDragType.PercentComplete);

                // Make the rect based on the task bar and put the drag rect on the right edge of the percent complete bar.
                percentDragRect = barElementRect;
                // The handle is the 5 px just inside the right edge of the percent bar. Example:
                // percent bar Right=150 gives X=144, covering 144..148. With no percent bar (zero
                // progress), the handle sits at the bar's left edge.
                percentDragRect.X = percentCompleteElementRect.IsEmpty
                    ? barElementRect.X
                    : ( percentCompleteElementRect.Right - 1 ) - 5;
                percentDragRect.Width = 5;
                dragTaskElement.Rect = percentDragRect;

                this.ChildElements.Add( dragTaskElement );

			}

			if (canDragEnd)
			{
				DraggableTaskElementUIElement dragTaskElement = UIElement.ExtractExistingElement( oldElements, typeof( DraggableTaskElementUIElement), true ) as DraggableTaskElementUIElement;

				if (null == dragTaskElement )
					dragTaskElement = new DraggableTaskElementUIElement( this, TaskDragType.Duration);
				else
					dragTaskElement.Initialize(TaskDragType.Duration );

                Rectangle endDragRect = barElementRect;
                endDragRect.Width = 5;
                // Example: bar Right=200 gives X=194, so the 5 px handle covers 194..198.
                endDragRect.X = barElementRect.Right - 1 - 5;

                // Make the end rect smaller so it doesn't overlap the percent rect
                if ( false == percentDragRect.IsEmpty && endDragRect.IntersectsWith( percentDragRect ) )
                {
                    endDragRect.Width = 2;
                    endDragRect.X = barElementRect.Right - 1 - 2;
                }

                dragTaskElement.Rect = endDragRect;
				this.ChildElements.Add( dragTaskElement );
			}
		}
        #endregion //PositionChildElements

        #region DrawBackColor
        /// <summary>
        /// Draws the background color. 
        /// </summary>
        /// <param name="drawParams"><see cref="Infragistics.Win.UIElementDrawParams"/> object containing information needed for drawing.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Don't draw the background
        }
        #endregion //DrawBackColor

        #region DrawImageBackground
        /// <summary>
        /// Draws the image background. 
        /// </summary>
        /// <param name="drawParams"><see cref="UIElementDrawParams"/> object containing information needed for drawing.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // Overriden to prevent the image background from being drawn.
        }
        #endregion // DrawImageBackground
		#endregion //Overrides
	}
}
