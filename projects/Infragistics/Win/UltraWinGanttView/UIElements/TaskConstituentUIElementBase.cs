using System;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGanttView.UIElements;
using Infragistics.Win.UltraWinSchedule.TaskUI;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Text;
using Infragistics.Win.UltraWinGanttView.Printing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
    /// <summary>
    /// The base element used for all elements that are displayed in the task area that are associated with
    /// a specific task.
    /// </summary>
    public abstract class TaskConstituentUIElementBase : UIElement, IToolTipItem
    {
        #region Element
        /// <summary>
        /// Tells shared code (appearance, path, clipping, tooltip, role) which part of the task
        /// this element draws.
        /// </summary>
        internal abstract TaskElement Element { get; }
        #endregion //Element

        #region PositionChildElements
        /// <summary>
        /// Per-subclass layout. The base PositionChildElements calls it only when a control and a
        /// task were found.
        /// </summary>
        internal abstract void PositionChildElements(UltraGanttView control, Task task, Rectangle rectInsideBorders, Rectangle taskElementRect, UIElementsCollection oldElements, TaskUIElement taskElement, ResolvedBarSettings barSettings );

        #endregion //PositionChildElements

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskConstituentUIElementBase"/> class.
        /// </summary>
        /// <param name="parent">The <see cref="UIElement"/> that is the the logical parent of <b>this</b> element.</param>
        public TaskConstituentUIElementBase(UIElement parent)
            : base(parent)
        {
            // Initialize is virtual, so this call runs a subclass override before that subclass's
            // constructor body has run.
            this.Initialize();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskConstituentUIElementBase"/> class.
        /// </summary>
        /// <param name="parent">The <see cref="TaskUIElement"/> that is the the logical parent of <b>this</b> element.</param>
        public TaskConstituentUIElementBase(TaskUIElement parent)
            : base(parent)
        {
            this.Initialize();
        }
        #endregion //Constructors

        #region Initialize
        /// <summary>
        /// Initializes the element.
        /// </summary>
        public virtual void Initialize()
        {
        }
        #endregion //Initialize

        #region Interface Properties

        #region TaskElement
        /// <summary>
        /// Returns the <see cref="Infragistics.Win.UltraWinGanttView.UIElements.TaskUIElement"/> holding this constituent element.
        /// </summary>
        /// <returns>The <see cref="Infragistics.Win.UltraWinGanttView.UIElements.TaskUIElement"/> holding this constituent element.</returns>
        public virtual TaskUIElement TaskElement 
        { 
            get 
            { 
                // Returns null when the element is not placed under a TaskUIElement, for example
                // in some legend layouts.
                return this.GetAncestor ( typeof(TaskUIElement) ) as TaskUIElement; 
            } 
        }
        #endregion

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
        public virtual Task Task
        {
            get
            {


                TaskUIElement element = this.TaskElement;

                if (element == null)
                    return null;

                return element.Task;
            }
        }
        #endregion //Task

        #endregion //Interface Properties

        #region Overrides

        #region ClipSelf

        /// <summary>
        /// Returns true of the element should clip out its area. In such case that it should clip out its area, due to the
        /// optimized OpaqueRect of the ImageUIElement, the region of the Task constituent element will be clipped without even HonoringAlphaTransparency.
        /// Therefore, the image region shouldn't be clipped out.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                // Indicators may be drawn as images. For them, clipping is turned on only when no
                // image is resolved, so a drawn image is not clipped away.
                TaskElement element = Element;

                bool doNotClipSelf = false;

                switch (element)
                {
                    case UltraWinGanttView.TaskElement.StartIndicator:
                    case UltraWinGanttView.TaskElement.EndIndicator:
                    case UltraWinGanttView.TaskElement.MilestoneIndicator:
                    case UltraWinGanttView.TaskElement.DeadlineIndicator:
                        {
                            doNotClipSelf = true;

                            break;
                        }


                }

                if (doNotClipSelf)
                {
                    AppearanceData appearance = new AppearanceData();
                    AppearancePropFlags requestedProps = AppearancePropFlags.Image;
                    this.InitAppearance(ref appearance, ref requestedProps);

                    // True (clip) only when the resolved appearance has no image.
                    return (appearance.Image is Image) == false;
                }

                return false;
            }
        }

        #endregion

        #region Region
        /// <summary>
        /// Returns or sets the Region of the element. This allows elements to build non-square regions as needed. The default implemenation will return a square region.
        /// </summary>
        public override Region Region
        {
            get
            {
                TaskUIElement taskElement = this.TaskElement;
                ResolvedBarSettings barSettings = taskElement != null ? taskElement.barSettings : null;
                // The region follows the element's shape path, and falls back to the base
                // rectangular region when there is no path.
                GraphicsPath path = TaskDrawingUtilities.GetPath(this.Rect, this.Element, false );

                if (path != null)
                    return new Region(path);				

                return base.Region;
            }
        }
        #endregion //Region 

        #region InitAppearance
        /// <summary>
        /// Initializes the appearance object with the UI element's properties.
        /// </summary>
        /// <param name="appearance">An instance of <see cref="AppearanceData"/> that contains all of the appearance settings for this UI element.</param>
        /// <param name="requestedProps">A combination of <see cref="Infragistics.Win.AppearancePropFlags"/> enumeration members that are requested to be resolved.</param>
        /// <remarks>
        /// <p class="body">This method is used to inherit property values that have not been explicitly set on an Appearance object from the parent UIElement's appearance.  For example, if an element is drawing the background color specified in a given appearance and the appearance.BackColor property hasn't been set, the element could use this method to let the base implementation determine the appropriate color to use based on the presence of a parent element and that parent element's appearance.BackColor setting.  If the parent's appearance.BackColor didn't have a value either then it would delegate to it's parent - if any - and so forth until a value is found or there were no more parents.  The values are resolved in an optimized manner such that only the properties requested are resolved.</p>
        /// </remarks>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraGanttView ganttView = this.GanttView;

            if (ganttView == null)
                return;

            Task task = this.Task;

            // Appearance is resolved per task, per element kind and per current task state.
            ganttView.AppearanceManager.ResolveTaskAppearance(task, this.Element, ganttView.GetTaskState(task), ref appearance, ref requestedProps, false);
        } 
        #endregion //InitAppearance

        #region DrawBorders

        /// <summary>
		/// Draws the border of the element.
		/// </summary>
		/// <param name="drawParams"><see cref="Infragistics.Win.UIElementDrawParams"/> object containing information needed for drawing.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{			
            TaskUIElement taskElement = this.TaskElement;
            ResolvedBarSettings barSettings = taskElement != null ? taskElement.barSettings : null;
            // The shape's border is drawn along the path first, and the base border is drawn after
            // it.
            GraphicsPath path = TaskDrawingUtilities.GetPath(this.Rect, this.Element, true );

            if (path != null)
                TaskDrawingUtilities.DrawBorders(drawParams.Graphics, path, drawParams.AppearanceData.BorderColor, this.BorderSmoothingMode);
			
			base.DrawBorders (ref drawParams);
		
		}
		#endregion //DrawBorders	
        
        #region PositionChildElements
        /// <summary>
        /// Positions the child elements based on their individual size and position is determined by the parent element.
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraGanttView control = this.GanttView; 

            if (null == control)
                return;

            Rectangle borderRect = this.RectInsideBorders;
            TaskUIElement taskElement = this.TaskElement;
            // Without a TaskUIElement ancestor, the element's own inner rect stands in for the
            // task rect.
            Rectangle taskElementRect = taskElement != null ? taskElement.RectInsideBorders : borderRect;
            Task task = taskElement != null ? taskElement.Task : this.Task;
            UIElementsCollection oldElements = this.ChildElements;

            // Null out the collection of child elements since we are going to rebuild it entirely.
            // Although this sounds expensive, since we keep a local reference to the same instance of the ChildElementsCollection 
            // and just clear and the contents we aren't really introducting a cost.
            this.childElementsCollection = null;

            if (null != control && null != task)
            {
                ResolvedBarSettings barSettings = taskElement != null ? taskElement.barSettings : null;
                this.PositionChildElements(control, task, borderRect, taskElementRect, oldElements, taskElement, barSettings);
			}
        }
        #endregion //PositionChildElements

        #region HasImageElement

        internal bool HasImageElement(out Image image)
        {
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.Image;
            // Only the Image property is requested, so nothing else is resolved.
            this.InitAppearance(ref appearance, ref requestedProps);

            image = appearance.Image as Image;

            return image != null;
        }

        #endregion //HasImageElement

        #region PositionImageElement

        internal void PositionImageElement(Image image, Rectangle rectInsideBorders, UIElementsCollection oldElements)
        {
            PositionImageElement(image, rectInsideBorders, oldElements, null);
        }

        internal void PositionImageElement(Image image, Rectangle rectInsideBorders, UIElementsCollection oldElements, List<ColorMap> colorMaps)
        {
            PositionImageElement(this, image, rectInsideBorders, oldElements, colorMaps);
        }

        #endregion //PositionImageElement
                
        #region PositionImageElement (static)

        internal static void PositionImageElement(UIElement element, Image image, Rectangle rectInsideBorders, UIElementsCollection oldElements, List<ColorMap> colorMaps)
        {
            if (image != null)
            {
                ImageUIElement imageElement = UIElement.ExtractExistingElement(oldElements, typeof(ImageUIElement), true) as ImageUIElement;

                if (imageElement == null)
                {
                    imageElement = new ImageUIElement(element, image);
                }
                else
                {
                    imageElement.Image = image;
                }

                imageElement.Rect = rectInsideBorders;
                // Example: a 16x16 image in an 11x11 rect is scaled. A 16x16 image in a 16x16 rect
                // is not.
                imageElement.Scaled = imageElement.Rect.Width != image.Width || imageElement.Rect.Height != image.Height;
                
                // A null or empty list leaves ColorMaps as null, so no color mapping is applied.
                ColorMap[] colorMapsArray = colorMaps != null && colorMaps.Count > 0 ? colorMaps.ToArray() : null;
                imageElement.ColorMaps = colorMapsArray;

                element.ChildElements.Add(imageElement);
            }
        }

        #endregion //PositionImageElement (static)

        #region GetBounds
        internal static Rectangle GetBounds(Rectangle taskRect, TaskElement element, ResolvedBarSettings barSettings )
		{
			// The top 4 px of the row are reserved. Example: a row with Y=10 and H=20 becomes
			// Y=14, H=16.
			int taskYOffset = 4;
			taskRect.Y += taskYOffset;
			taskRect.Height -= taskYOffset;

			Rectangle rect = Rectangle.Empty;
			Point deadCenter = TaskDrawingUtilities.GetDeadCenter(taskRect);


			Size indSize = barSettings.IndicatorSize;
			// Indicator height is clamped to its own width and to the row height. Example:
			// indicator 11x20 in a 16 px row gives 11x11; in a 10 px row it gives 11x10.
			indSize.Height = Math.Min(indSize.Width, taskRect.Height);
			// Integer division, so a width of 11 gives a half width of 5.
			int indHalfWidth = indSize.Width / 2;

			switch (element)
			{
				case UltraWinGanttView.TaskElement.StartIndicator:
					if ( false == barSettings.StartIndicatorVisible )
						return Rectangle.Empty;

					rect = taskRect;
					rect.Size = indSize;
					break;
				case UltraWinGanttView.TaskElement.EndIndicator:
				case UltraWinGanttView.TaskElement.MilestoneIndicator:
					if ( false == barSettings.EndIndicatorVisible )
						return Rectangle.Empty;

					rect = taskRect;
					rect.Size = indSize;
					// End and milestone indicators are aligned to the right edge of the row.
					rect.X = taskRect.Right - indSize.Width;
					break;
				case UltraWinGanttView.TaskElement.TaskBar:
					if ( false == barSettings.BarVisible )
						return Rectangle.Empty;

					rect = taskRect;

					// The bar runs from the centre of the start indicator to the centre of the end
					// indicator. Example: row X=0, W=100, indicator width 10, both indicators
					// shown gives X=5, W=90.
					if ( barSettings.StartIndicatorVisible )
					{
						rect.X += indHalfWidth;
						rect.Width -= indHalfWidth;
					}
					if ( barSettings.EndIndicatorVisible )
						rect.Width -= indHalfWidth;

					// Bar height is capped at the available row height.
					rect.Height = Math.Min(barSettings.BarHeight, taskRect.Height);
					break;
				case UltraWinGanttView.TaskElement.PercentCompleteBar:
					if ( false == barSettings.PercentCompleteBarVisible )
						return Rectangle.Empty;

					int barHeight = Math.Min( barSettings.BarHeight, taskRect.Height );
					int percentCompleteBarHeight = Math.Min( barSettings.PercentCompleteBarHeight, taskRect.Height );

					PercentCompleteBarAlignment alignment = barSettings.PercentCompleteBarAlignment;

					switch (alignment)
					{
						case PercentCompleteBarAlignment.Center:
							rect = taskRect;
							// Centres the percent bar on the task bar. Example: bar 12 and percent
							// bar 4 give Y += 6 - 2 = 4.
							rect.Y += barHeight / 2 - percentCompleteBarHeight / 2;
							break;
						case PercentCompleteBarAlignment.Bottom:
							rect = taskRect;
                            // The percent bar goes directly below the task bar when both fit;
                            // otherwise it sits at the bottom edge. Example: row 16, bar 12,
                            // percent bar 4 gives 16 < 16 false, so Y = Bottom - 4.
                            rect.Y = ( barHeight + percentCompleteBarHeight ) < taskRect.Height ? rect.Top + barHeight : taskRect.Bottom - percentCompleteBarHeight;
							break;
					}

					int startIndicatorWidth = barSettings.IndicatorSize.Width;

					if ( barSettings.StartIndicatorVisible )
					{
						rect.X += startIndicatorWidth / 2;
						rect.Width -= startIndicatorWidth / 2;
					}

					if ( barSettings.EndIndicatorVisible )
					{
						rect.Width -= startIndicatorWidth / 2;
					}

					rect.Height = percentCompleteBarHeight;

					break;
				case UltraWinGanttView.TaskElement.DeadlineIndicator:

					rect = taskRect;
					// The deadline indicator is centred on the right edge of the row. Example:
					// Right=200, width 10 gives X=195.
					rect.X = taskRect.Right - indSize.Width / 2;
					rect.Size = indSize;

					break;
			}

			return rect;
		}
		#endregion //GetBounds

		#region BorderSmoothingMode
		/// <summary>
		/// Returns or sets the SmoothingMode.AntiAlias when drawing the borders
		/// </summary>
		public virtual System.Drawing.Drawing2D.SmoothingMode BorderSmoothingMode
		{
			get
			{
				// Drawing a single dark pixel around the antialiased
				// borders can make the shapes clearly distinguishable
				// from a transparent background.
				// 
				return SmoothingMode.AntiAlias;
			}
		}
		#endregion //BorderSmoothingMode

		#region BorderStyle
		/// <summary>
		/// Returns or sets the element's border style
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Solid;
			}
			set
			{
				// The border style is fixed to Solid and cannot be set.
				throw new NotSupportedException();
			}
		}
		#endregion //BorderStyle

        #region ToolTipItem

        /// <summary>
        /// Gets or sets the <see cref="Infragistics.Win.IToolTipItem"/> for this element. 
        /// Note, the element will automatically return itself for this call, but you can subclass the element and override this to return another implementation of <see cref="Infragistics.Win.IToolTipItem"/>
        /// </summary>
        public override IToolTipItem ToolTipItem
        {
            get
            {
                return this;
            }
            set
            {
                // This element always supplies its own tooltip item.
                throw new NotSupportedException();
            }
        }

        ToolTipInfo IToolTipItem.GetToolTipInfo(Point mousePosition, UIElement uiElement, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault)
        {
            // The task is taken from the context of the element under the mouse, not from this
            // element.
            Task task = uiElement != null ? uiElement.GetContext(typeof(Task)) as Task : null;

            UltraGanttView ganttView = this.GanttView;

            if (ganttView == null || task == null)
                return toolTipInfoDefault;

            var durationFormat = task.DurationFormat;

            float workDaysPerWeek = ganttView.CalendarInfo.WorkDaysPerWeek;

            TaskElement element = this.Element;
            Timeline timeline = ganttView.TimelineSettings;
            ToolTipSettings toolTipSettings = null;

            switch (element)
            {
                case UltraWinGanttView.TaskElement.DeadlineIndicator:
                    toolTipSettings = timeline.ToolTipSettingsDeadline;
                    break;
                case UltraWinGanttView.TaskElement.MilestoneIndicator:
                    toolTipSettings = timeline.ToolTipSettingsMilestone;
                    break;
                case UltraWinGanttView.TaskElement.PercentCompleteBar:
                    toolTipSettings = timeline.ToolTipSettingsPercentComplete;
                    break;
                case UltraWinGanttView.TaskElement.EndIndicator:
                case UltraWinGanttView.TaskElement.StartIndicator:
                case UltraWinGanttView.TaskElement.TaskBar:
                    {
                        // The choice runs summary first, then milestone, then the normal task
                        // settings.
                        toolTipSettings = task.IsSummary
                            ? timeline.ToolTipSettingsSummary
                            : task.MilestoneResolved
                                ? timeline.ToolTipSettingsMilestone
                                : timeline.ToolTipSettings;
                    }
                    break;
            }

            // With no settings or tooltips turned off, the caller's default tooltip info is
            // returned unchanged.
            if (toolTipSettings == null || false == toolTipSettings.DisplayToolTip)
                return toolTipInfoDefault;

            var sb = new StringBuilder();
            string namePrefix = SR.GetString("ToolTipSettings_Prefix_Name");
            string startPrefix = SR.GetString("ToolTipSettings_Prefix_Start");
            string durationPrefix = SR.GetString("ToolTipSettings_Prefix_Duration");
            string finishPrefix = SR.GetString("ToolTipSettings_Prefix_Finish");
            string deadlinePrefix = SR.GetString("ToolTipSettings_Prefix_Deadline");
            string percentCompletePrefix = SR.GetString("ToolTipSettings_Prefix_PercentComplete");
            string completeThroughPrefix = SR.GetString("ToolTipSettings_Prefix_CompleteThrough");

            string dateTimeFormat = toolTipSettings.DateTimeFormatResolved;

            // Name
            //
            if (toolTipSettings.DisplayNameResolved)
            {
                string strTaskName = task.Name;

                // An empty or null name is replaced by the localized "unnamed" text.
                if (string.IsNullOrEmpty(strTaskName))
                    strTaskName = SR.GetString("Task_Name_Unnamed");

                sb.AppendLine(string.Format("{0}: {1}", namePrefix, strTaskName));
            }

            // Start DateTime
            //
            if (toolTipSettings.DisplayStartDateTimeResolved)
            {
                sb.AppendFormat("{0}: {1}", startPrefix, task.StartDateTime.ToString(dateTimeFormat));
                sb.Append(Environment.NewLine);
            }

            // Duration
            //
            if (toolTipSettings.DisplayDurationResolved)
            {
                string strDurationFormat = GanttViewUtilities.FormatTimeSpan(
                    task.Duration,
                    task.DurationFormat,
                    ganttView);


                sb.AppendFormat("{0}: {1}", durationPrefix, strDurationFormat);
                sb.Append(Environment.NewLine);
            }

            // End DateTime
            //
            if (toolTipSettings.DisplayEndDateTimeResolved)
            {
                sb.AppendFormat("{0}: {1}", finishPrefix, task.EndDateTimeResolved.ToString(dateTimeFormat));
                sb.Append(Environment.NewLine);
            }

            // Deadline
            //
            if (toolTipSettings.DisplayDeadlineResolved
                && task.ShouldSerializeDeadline())
            {
                sb.AppendFormat("{0}: {1}", deadlinePrefix, task.Deadline.ToString(dateTimeFormat));
                sb.Append(Environment.NewLine);
            }

            // Complete Through
            //
            if (toolTipSettings.DisplayCompleteThroughResolved
                && task.ShouldSerializePercentComplete() )
            {
                sb.AppendFormat("{0}: {1}", completeThroughPrefix, task.CompleteThrough.ToString(dateTimeFormat));
                sb.Append(Environment.NewLine);
            }

            // Percent Complete
            //
            if (toolTipSettings.DisplayPercentCompleteResolved
                && task.ShouldSerializePercentComplete())
            {
                float percentComplete = task.PercentComplete;
                // The stored value is a percentage from 0 to 100, while the "%" format multiplies
                // by 100. Example: 37.5 becomes 0.375, which prints as "37.5%".
                percentComplete = percentComplete / 100f;

                sb.AppendFormat("{0}: {1}", percentCompletePrefix, percentComplete.ToString("#.##%"));
                sb.Append(Environment.NewLine);
            }

            // Colors
            if (toolTipSettings.HasAppearance)
            {

                AppearanceBase appearance = toolTipSettings.Appearance;

                // Only colors that were explicitly set override the default tooltip colors.
                if (Color.Empty != appearance.BackColor)
                    toolTipInfoDefault.BackColor = appearance.BackColor;

                if (Color.Empty != appearance.ForeColor)
                    toolTipInfoDefault.ForeColor = appearance.ForeColor;

                if (appearance.Image is Image)
                {
                    toolTipInfoDefault.CustomToolTipImage = appearance.Image as Image;
                    toolTipInfoDefault.ToolTipImage = ToolTipImage.Custom;
                }
            }

            toolTipInfoDefault.ToolTipText = sb.ToString();
            toolTipInfoDefault.Title = toolTipSettings.DisplayTitleResolved ? toolTipSettings.TitleResolved : string.Empty;

            toolTipInfoDefault.DisplayStyle = ToolTipDisplayStyle.Standard;
            Rectangle elementRect = this.Rect;
            // The tooltip is anchored at the element's top-right corner.
            Point loc = new Point(elementRect.Right, elementRect.Y);

            UIElement controlElement = this.ControlElement;
            Rectangle controlRect = controlElement != null
                                        ? controlElement.Rect
                                        : Rectangle.Empty;

            // Keeps the anchor from going past the control's right edge when the element runs
            // off-screen.
            if (!controlRect.IsEmpty && loc.X > controlRect.Right)
                loc = new Point(controlRect.Right, loc.Y);

            // The anchor is converted from control coordinates to screen coordinates.
            toolTipInfoDefault.Location = ganttView.PointToScreen(loc);

            return toolTipInfoDefault;
        }

        #endregion //ToolTipItem

        #region UIRole

        /// <summary>
        /// Returns the <see cref="T:Infragistics.Win.AppStyling.UIRole">UIRole</see> associated with this <see cref="T:Infragistics.Win.UIElement">element</see>. The <see cref="T:Infragistics.Win.AppStyling.UIRole">UIRole</see> defines the role this element plays in associated with a particular component. This is only used when the <see cref="P:Infragistics.Win.UIElement.HasAppStyling">HasAppStyling</see> returns <b>true</b>
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                UltraGanttView gantt = this.GanttView;
                UltraGanttViewRole gvrole = gantt != null ? gantt.ComponentRole as UltraGanttViewRole : null;

                if (gvrole == null)
                    return base.UIRole;

                TaskElement element = this.Element;
                var task = this.Task;
                bool isSummary = task != null && task.IsSummary;
                bool isMilestone = task != null && task.MilestoneResolved;

                GanttViewApplicationStylingRole? roleId = GanttViewAppearanceManager.RoleIdFromElement(element, isSummary, isMilestone);

                // Returns null when no role maps to this element kind and task type.
                return roleId != null ? gvrole.GetRole(roleId.GetValueOrDefault()) : null;                
            }
        }

        #endregion //UIRole

        #region Cursor

        /// <summary>
        /// Gets or sets a value specifying the mouse cursor that should be displayed whenever the mouse is over the element.
        /// </summary>
        public override System.Windows.Forms.Cursor Cursor
        {
            get
            {
                TaskSelectableItem selectableItem = this.SelectableItem as TaskSelectableItem;

                if (selectableItem == null)
                    return base.Cursor;

                var gantt = this.Control as UltraGanttView;
                                
                // The cursor follows the drag type of the selectable item. The base cursor is used
                // when that lookup returns null.
                Cursor cursor = DraggableTaskElementUIElement.GetCursor(gantt, selectableItem.Task, selectableItem.DragType);

                if (cursor == null)
                    return base.Cursor;

                return cursor;
            }
        }

        #endregion //Cursor

        #region Enabled

        /// <summary>
        /// Gets or sets if the user interface element is enabled or disabled. 
        /// </summary>
        /// <remarks>
        /// <para class="body">This value is determined by the UI elements parent controls, if one of them has <c>Enabled</c> set to <c>false</c> then all child elements will be disabled.</para>
        /// <para class="body">If this value is <c>false</c> then elements will be drawn using the UltraControl.<see cref="UltraControlBase.DisabledAppearance"/> and the status of focused, hottracked, active etc will be ignored.</para>
        /// </remarks>
        public override bool Enabled
        {
            get
            {
                var task = this.Task;
                var gantt = this.GanttView;

                if (task != null && gantt != null)
                {
                    var resolvedSettings = gantt.GetResolvedTaskSettings(task);

                    // The per-task Enabled setting overrides the inherited enabled state. The
                    // setter always throws.
                    if (resolvedSettings != null)
                        return resolvedSettings.Enabled;
                }

                return base.Enabled;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion //Enabled

        #endregion //Overrides
    } //TaskConstituentUIElementBase
} //Infragistics.Win.UltraWinGanttView.UIElements
