/*
 * Builds the key part of a printed Gantt legend. For each legend key type it lays out a caption
 * text element and a sample bar drawn the way the Gantt view would draw a task of that kind,
 * placing the pairs in a grid whose rows, item sizes and text and bar sizes come from the print
 * control's LegendMetrics. The sample bars are driven by placeholder Task objects that GetKeyTask
 * creates once per key type and caches. Child elements are reused between layout passes wherever
 * an existing element of the same type and context is found.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win;
using Infragistics.Win.UltraWinGanttView.UIElements;

namespace Infragistics.Win.UltraWinGanttView.Printing
{
    #region GanttViewLegendKeyUIElement

    /// <summary>
    /// Key legend area ui element for the <see cref="UltraGanttViewPrintControl"/>.
    /// </summary>
    public class GanttViewLegendKeyUIElement : UIElement
    {
        #region Constructor (internal)

        internal GanttViewLegendKeyUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion Constructor

        #region Constants
        /// <summary>
        /// Name given to every placeholder task that GetKeyTask creates, including the child task
        /// it adds for the summary key.
        /// </summary>
        internal static readonly string PRINTING_LEGEND_KEY_TASKNAME = "PRINTING_LEGEND_KEY_TASKNAME";
        #endregion Constants

        #region Base Class Overrides
        
		#region BorderSides [Overridden Property]
            /// <summary>
            /// Indicates which borders are drawn for this element. The sides are shown completely if they are drawn.
            /// </summary>
            /// <value>Border3DSide value, drawing rectangle border sides</value>
            /// <returns>Border3DSide value, drawing rectangle border sides</returns>
            public override Border3DSide BorderSides
            {
                get
                {
                    return Border3DSide.All;
                }
            }
        #endregion BorderSides

		#region BorderStyle [Overridden Property]
            /// <summary>
            /// Returns the border style, non-rectangular in appearance.
            /// </summary>
            /// <value>Border3DStyle value, it represents the border style.</value>
            public override UIElementBorderStyle BorderStyle
            {
                get
                {
                    return UIElementBorderStyle.Solid;
                }
            }
        #endregion BorderStyle

        #region InitAppearance
        /// <summary>
        /// Initializes the appearance of the element.
        /// </summary>
        /// <param name="appearance">The appearance to resolve properties with.</param>
        /// <param name="requestedProps">The requested properties to be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The print document's legend key appearance is applied before the base defaults. It
            // is skipped when no print document can be reached.
            UltraGanttViewPrintDocument doc = this.UltraGanttViewPrintDocument;
            if (null != doc)
                doc.ResolveLegendKeyAppearance(ref appearance, ref requestedProps);
            base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion InitAppearance

        #region PositionChildElements [Overridden Method]
        /// <summary>
        /// Called when the UIElement is repositioning its children, which will happen right before its Draw method is invoked.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The old children are kept aside and the collection is dropped, so ChildElements
            // starts empty. Elements matching the old ones are then pulled back out with
            // ExtractExistingElement rather than recreated.
            UIElementsCollection oldUIElements = this.ChildElements;
            this.childElementsCollection = null;
            
            UltraGanttViewPrintControl printControl = this.Control as UltraGanttViewPrintControl;

            // Both of these early returns leave the element with no children, because the
            // collection was already dropped above.
            if (null == printControl)
                return;

            LegendMetrics metrics = printControl.LegendMetrics;

            // Layout needs the computed metrics (row count and item, text and bar sizes), so
            // nothing is placed until they have been calculated.
            if (!metrics.HasCalculated)
                return;

            Rectangle elementBounds = this.RectInsideBorders;
            // Offsetting by one margin and then shrinking the size by the same margin insets the
            // top-left corner while leaving the right and bottom edges where they were.
            elementBounds.Offset(KeyAreaSettings.leftRightMargin, KeyAreaSettings.topBottomMargin);
            elementBounds.Width  -= KeyAreaSettings.leftRightMargin;
            elementBounds.Height -= KeyAreaSettings.topBottomMargin;

            // Each key type produces one text element, plus a bar element when it matches a case
            // in the switch below.
            foreach (LegendSettings.KeyType keyType in LegendSettings.KeyTypes)
            {
                string text = LegendSettings.GetKeyText(keyType);

                TextUIElement textElement = UIElement.ExtractExistingElement(oldUIElements, typeof(TextUIElement), true) as TextUIElement;

                if (null == textElement)
                    textElement = new TextUIElement( this, text);
                else
                    textElement.Text = text;

                // Key types fill the grid column by column. For example, with KeyRowCount 3 a key
                // type whose value is 4 goes in column 4 / 3 = 1 and row 4 % 3 = 1.
                int zeroBasedIndex = (int)keyType;
                int column = zeroBasedIndex / metrics.KeyRowCount;
                int row = zeroBasedIndex % metrics.KeyRowCount;

                // we use the item width/height rather than keytexthwidth + barwidth because the
                // key text and bar are only separated by a margin, but in each column (keytype/bar)
                // combination there may be a margin at the end based on height or width
                int x = elementBounds.X + (metrics.ItemWidth + KeyAreaSettings.leftRightMargin) * column;
                // Each cell takes the full item width or height plus one margin. With ItemHeight
                // 20, a top/bottom margin of 4 and row 1, y is elementBounds.Y + 24.
                int y = elementBounds.Y + (metrics.ItemHeight + KeyAreaSettings.topBottomMargin) * row;

                Rectangle textBounds = new Rectangle(x, y, metrics.KeyTextSize.Width, metrics.KeyTextSize.Height);
                textElement.Rect = textBounds;
                this.ChildElements.Add(textElement);

                // The sample bar starts one margin to the right of the caption, on the same top
                // edge, at the metrics' bar size.
                Rectangle barBounds = new Rectangle(
                    textBounds.X + metrics.KeyTextSize.Width + KeyAreaSettings.leftRightMargin,
                    textBounds.Y, metrics.KeyBarSize.Width, metrics.KeyBarSize.Height);

                // Because the placeholder task is cached, the same instance comes back on every
                // pass. That lets the context-based extraction below find the element built for it
                // last time.
                Task keyTask = this.GetKeyTask(keyType);

                UltraGanttView ganttView = this.UltraGanttViewPrintDocument.PrintManager.GanttView;

                // The settings start as null and are passed by reference to the Gantt view, which
                // supplies the resolved bar settings for the placeholder task. The bar elements
                // and the bounds calculations below use them.
                ResolvedBarSettings resolvedLegendBarSettings = null;
                ganttView.GetResolvedBarSettings(keyTask, ref resolvedLegendBarSettings);

                switch (keyType)
                {
                    case LegendSettings.KeyType.Deadline:
                        // The deadline key is shown as the deadline indicator element instead of a
                        // task bar. It is matched to an old element by its placeholder task.
                        Infragistics.Win.UltraWinGanttView.UIElements.TaskDeadlineIndicatorUIElement deadlineIndicatorElement
                            = UIElement.ExtractExistingElement(
                            oldUIElements, 
                            typeof(Infragistics.Win.UltraWinGanttView.UIElements.TaskDeadlineIndicatorUIElement), 
                            true, 
                            keyTask) as Infragistics.Win.UltraWinGanttView.UIElements.TaskDeadlineIndicatorUIElement;

                        if (null == deadlineIndicatorElement)
                            deadlineIndicatorElement = new Infragistics.Win.UltraWinGanttView.UIElements.TaskDeadlineIndicatorUIElement(this, keyTask);
                        else
                            deadlineIndicatorElement.Initialize(keyTask);

                        // Only the size of the computed indicator bounds is used. The element
                        // keeps barBounds' location, so it stays next to its caption.
                        Rectangle deadlineIndicatorRect
                            = Infragistics.Win.UltraWinGanttView.UIElements.TaskConstituentUIElementBase.GetBounds(barBounds, TaskElement.DeadlineIndicator, resolvedLegendBarSettings);
                        barBounds.Size = deadlineIndicatorRect.Size;

                        deadlineIndicatorElement.Rect = barBounds;
                        this.ChildElements.Add(deadlineIndicatorElement);
                        break;
                    case LegendSettings.KeyType.Task:
                    case LegendSettings.KeyType.Progress:
                    case LegendSettings.KeyType.Milestone:
                    case LegendSettings.KeyType.Summary:
                        // The plain task, progress, milestone and summary keys all reuse or create
                        // a TaskUIElement. Their looks differ through their placeholder tasks and
                        // the resolved bar settings.
                        Infragistics.Win.UltraWinGanttView.UIElements.TaskUIElement taskElement
                            = UIElement.ExtractExistingElement(
                            oldUIElements, typeof(Infragistics.Win.UltraWinGanttView.UIElements.TaskUIElement), true, keyTask) as Infragistics.Win.UltraWinGanttView.UIElements.TaskUIElement;

                        if (null == taskElement)
                            taskElement = new Infragistics.Win.UltraWinGanttView.UIElements.TaskUIElement(this, keyTask, resolvedLegendBarSettings);
                        else
                            taskElement.Initialize(keyTask, resolvedLegendBarSettings);

                        if (keyType == LegendSettings.KeyType.Milestone)
                        {
                            // A milestone sample is narrowed to the width of the resolved
                            // indicator, so it does not stretch to the full bar width.
                            barBounds.Width = resolvedLegendBarSettings.IndicatorSize.Width;
                        }
                        if (keyType == LegendSettings.KeyType.Progress)
                        {
                            // we just want to show half
                            Rectangle progressBarRect
                                = Infragistics.Win.UltraWinGanttView.UIElements.TaskConstituentUIElementBase.GetBounds(barBounds, TaskElement.PercentCompleteBar, resolvedLegendBarSettings);
                            // The percent-complete rectangle is computed from the full bar bounds,
                            // halved (for example 60 wide becomes 30), and then set on the element
                            // explicitly.
                            progressBarRect.Width /= 2;

                            taskElement.PercentCompleteBarRect = progressBarRect;
                        }

                        taskElement.Rect = barBounds;
                        this.ChildElements.Add(taskElement);
                        break;

                }
            }

            // The base call runs after all the children have been added.
            base.PositionChildElements();
        }
        #endregion PositionChildElements


        #endregion //Base Class Overrides

        #region Private Members

        #region UltraGanttViewPrintControl
        /// <summary>
        /// Returns the corresponding <see cref="UltraGanttViewPrintControl"/>
        /// </summary>
        private UltraGanttViewPrintControl UltraGanttViewPrintControl
        {
            get { return this.Control as UltraGanttViewPrintControl; }
        }
        #endregion UltraGanttViewPrintControl

        #region UltraGanttViewPrintDocument
        /// <summary>
        /// Returns the corresponding <see cref="UltraGanttViewPrintDocument"/> 
        /// </summary>
        private UltraGanttViewPrintDocument UltraGanttViewPrintDocument
        {
            get
            {
                UltraGanttViewPrintControl control = this.UltraGanttViewPrintControl;

                UltraGanttViewPrintDocument result = null != control ?
                                                      control.PrintDocument :
                                                      null;

                if (null == result)
                    return null;

                return result;
            }
        }
        #endregion UltraGanttViewPrintDocument
 


        #region GetKeyTask

        /// <summary>
        /// Returns a task that can be used to resolve the appearance for the specified key.
        /// </summary>
        /// <param name="keyType">Specifies the key whose task is being requested</param>
        /// <returns>The task for the specified key</returns>
        private Task GetKeyTask(LegendSettings.KeyType keyType)
        {
            // The cache is created on first use, sized to the number of key types.
            if (null == this.keyTasks)
                this.keyTasks = new Dictionary<LegendSettings.KeyType,Task>(LegendSettings.KeyTypes.Length);

            Task keyTask;
            bool foundExisting = this.keyTasks.TryGetValue(keyType, out keyTask);

            if (foundExisting)
                return keyTask;

            // A new placeholder task is tied to the task collection of the Gantt view that the
            // print document's print manager refers to. It then gets only the one property that
            // makes it look like its key type; the plain task key keeps the defaults.
            keyTask = new Task(null, this.UltraGanttViewPrintDocument.PrintManager.GanttView.CalendarInfo.Tasks);
            keyTask.Name = PRINTING_LEGEND_KEY_TASKNAME;

            switch (keyType)
            {
                case LegendSettings.KeyType.Deadline:
                    // Gives the deadline key task a deadline value so there is a deadline to show
                    // for the indicator element.
                    keyTask.Deadline = DateTime.MaxValue;
                    break;

                case LegendSettings.KeyType.Milestone:
                    keyTask.Milestone = true;
                    break;

                case LegendSettings.KeyType.Progress:
                    // The progress key task is half complete, matching the halved progress bar
                    // drawn in PositionChildElements.
                    keyTask.PercentComplete = 50;
                    break;

                case LegendSettings.KeyType.Summary:
                    // Adding a child gives the summary key task subtasks, the form of a summary
                    // task. Both tasks carry the placeholder name.
                    Task childTask = new Task();
                    childTask.Name = keyTask.Name = PRINTING_LEGEND_KEY_TASKNAME;
                    keyTask.Tasks.Add(childTask);
                    break;
            }

            // The task is stored so every later request for this key type returns the same
            // instance for the life of this element.
            this.keyTasks[keyType] = keyTask;

            return keyTask;
        }

        #endregion //GetKeyTask

        /// <summary>
        /// Holds the placeholder tasks by key type. It is filled lazily by GetKeyTask.
        /// </summary>
        private Dictionary<LegendSettings.KeyType, Task> keyTasks;


        #endregion Private Members
    }

    #endregion GanttViewLegendKeyUIElement
}
