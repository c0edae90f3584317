/*
 * An EditorWithText variant that reserves an indentation strip on the left of its text and can
 * draw an expand/collapse indicator inside that strip. The owner supplies the level, whether to
 * show the indicator and the expanded state by filling an ExpansionInfo through GetExtendedInfo;
 * it supplies indent/outdent permission the same way with an IndentationInfo. GetSize widens the
 * base size by (level + 1) columns of 15 pixels, and CreateEditorElements lays out the strip and
 * indicator in that space, then shifts the text area right by the same width. Toggling the
 * indicator raises ExpandedStateChanging, and dragging the invisible strip sideways raises
 * IndentationLevelChanging with a delta of -1 or +1; handlers can cancel either one. Pressing
 * Escape during a drag ends mouse capture and aborts the adjustment.
 */
using System;
using System.ComponentModel;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Shared;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGanttView
{
    /// <summary>
    /// Editor that owns the two cancelable events and creates or reuses
    /// ExpandableEditorWithTextUIElement instances to display values.
    /// </summary>
    public class ExpandableEditorWithText : EditorWithText
    {
        #region Public Members

        #region ExpansionInfo class

        /// <summary>
        /// Carrier passed by reference to the owner's GetExtendedInfo, which may fill it in or
        /// substitute another object; the default constructor gives level 0, no indicator,
        /// expanded.
        /// </summary>
        public class ExpansionInfo
        {
            private int level;
            private bool showExpansionIndicator;

            public ExpansionInfo()
                : this(0, false, true)
            {
            }

            /// <summary>
            /// The true initializer has no lasting effect, because both constructors end in
            /// Initialize, which sets this field.
            /// </summary>
            private bool expanded = true;

            public ExpansionInfo(int level, bool showExpansionIndicator, bool expanded)
            {
                this.Initialize(level, showExpansionIndicator, expanded);
            }

            /// <summary>
            /// Refills an existing instance with new values, so a cached object can be reused for
            /// each owner query.
            /// </summary>
            public void Initialize(int level, bool showExpansionIndicator, bool expanded)
            {
                this.level = level;
                this.showExpansionIndicator = showExpansionIndicator;
                this.expanded = expanded;
            }

            /// <summary>
            /// Not range-checked here. GetSize clamps a negative value to 0, but
            /// CreateEditorElements uses the value as it is.
            /// </summary>
            public int Level
            {
                get { return this.level; }
                set { this.level = value; }
            }

            public bool ShowExpansionIndicator
            {
                get { return this.showExpansionIndicator; }
                set { this.showExpansionIndicator = value; }
            }

            public bool Expanded
            {
                get { return this.expanded; }
                set { this.expanded = value; }
            }
        }

        #endregion // ExpansionInfo class

        #region IndentationInfo class

        /// <summary>
        /// Tells the indentation strip whether the row may move one level right (indent) or left
        /// (outdent); the strip is adjustable when either is true.
        /// </summary>
        public class IndentationInfo
        {
            private bool canIndent;
            /// <summary>
            /// The true initializer is always overwritten, because the only constructor sets this
            /// field.
            /// </summary>
            private bool canOutdent = true;

            public IndentationInfo(bool canIndent, bool canOutdent)
            {
                this.canIndent = canIndent;
                this.canOutdent = canOutdent;
            }

            public void Initialize(bool canIndent, bool canOutdent)
            {
                this.canIndent = canIndent;
                this.canOutdent = canOutdent;
            }

            public bool CanIndent
            {
                get { return this.canIndent; }
                set { this.canIndent = value; }
            }

            public bool CanOutdent
            {
                get { return this.canOutdent; }
                set { this.canOutdent = value; }
            }
        }

        #endregion // IndentationInfo class

        #region ExpandedStateChangingEventArgs Class
        /// <summary>
        /// Raised before the indicator flips; NewExpandedState is the state it would switch to, and
        /// setting Cancel keeps the current state.
        /// </summary>
        public class ExpandedStateChangingEventArgs : System.ComponentModel.CancelEventArgs
        {
            #region Private Vars
            private ExpandableEditorWithTextUIElement element;
            private bool newExpandedState;
            #endregion
            #region Constructor
            internal ExpandedStateChangingEventArgs(ExpandableEditorWithTextUIElement element, bool newExpandedState)
            {
                this.element = element;
                this.newExpandedState = newExpandedState;
            }
            #endregion
            #region Element
            public ExpandableEditorWithTextUIElement Element { get { return element; } }
            #endregion
            #region NewExpandedState
            public bool NewExpandedState { get { return newExpandedState; } }
            #endregion
        }
        #endregion

        #region IndentationLevelChangingEventArgs Class
        /// <summary>
        /// Delta is -1 for a left drag (outdent) and +1 for a right drag (indent), as computed in
        /// OnElementAdjusted.
        /// </summary>
        public class IndentationLevelChangingEventArgs : System.ComponentModel.CancelEventArgs
        {
            #region Private Vars
            private ExpandableEditorWithTextUIElement element;
            /// <summary>
            /// The -1 initializer is always replaced by the constructor argument.
            /// </summary>
            private int delta = -1;
            #endregion
            #region Constructor
            internal IndentationLevelChangingEventArgs(ExpandableEditorWithTextUIElement element, int delta)
            {
                this.element = element;
                this.delta = delta;
            }
            #endregion
            #region Element
            public ExpandableEditorWithTextUIElement Element { get { return element; } }
            #endregion
            #region Delta
            public int Delta { get { return delta; } }
            #endregion
        }
        #endregion
        #region Delegates
        public delegate void ExpandedStateChangingHandler(object sender, ExpandedStateChangingEventArgs e);
        public delegate void IndentationLevelChangingHandler(object sender, IndentationLevelChangingEventArgs e);
        #endregion
        #region Events
        public event ExpandedStateChangingHandler ExpandedStateChanging;
        public event IndentationLevelChangingHandler IndentationLevelChanging;
        #endregion
        #endregion

        #region Constructor

        public ExpandableEditorWithText(EmbeddableEditorOwnerBase defaultOwner)
            : base(defaultOwner)
        {
        }

        #endregion

        /// <summary>
        /// Returns true when there are no handlers or when Cancel is still false after all handlers
        /// run; all handlers share one args object, so the last value of Cancel decides the result.
        /// </summary>
        internal bool FireExpandedStateChanging(ExpandableEditorWithTextUIElement element, bool expanded)
        {
            if (ExpandedStateChanging != null)
            {
                ExpandedStateChangingEventArgs args = new ExpandedStateChangingEventArgs(element, expanded);
                ExpandedStateChanging(this, args);
                return !args.Cancel;
            }
            return true;
        }

        /// <summary>
        /// Same pattern as FireExpandedStateChanging: a false result means some handler left Cancel
        /// set for this indent or outdent.
        /// </summary>
        internal bool FireIndentationLevelChanging(ExpandableEditorWithTextUIElement element, int delta)
        {
            if (IndentationLevelChanging != null)
            {
                IndentationLevelChangingEventArgs args = new IndentationLevelChangingEventArgs(element, delta);
                IndentationLevelChanging(this, args);
                return !args.Cancel;
            }

            return true;
        }

        /// <summary>
        /// Returns the type of the ui element used to represent the text element
        /// </summary>
        public override Type GetEmbeddableElementType()
        {
            return typeof(ExpandableEditorWithTextUIElement);
        }

        /// <summary>
        /// Returns the ui element used to represent the text element
        /// </summary>
        public override EmbeddableUIElementBase GetEmbeddableElement(
            UIElement parentElement,
            EmbeddableEditorOwnerBase owner,
            object ownerContext,
            bool includeEditElements,
            bool reserveSpaceForEditElements,
            bool drawOuterBorders,
            bool isToolTip,
            EmbeddableUIElementBase previousElement)
        {
            // element is non-null only when the previous element's runtime type is exactly
            // ExpandableEditorWithTextUIElement; a subclass instance fails the type comparison.
            ExpandableEditorWithTextUIElement element = null;
            if (previousElement != null &&
                typeof(ExpandableEditorWithTextUIElement) == previousElement.GetType())
                element = previousElement as ExpandableEditorWithTextUIElement;

            // The element currently in edit mode is always reinitialized and returned, whatever
            // its type or parent.
            if (previousElement != null &&
                this.ElementBeingEdited == previousElement)
            {
                previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
                return previousElement;
            }
            else if (element != null &&
                element.Parent == parentElement &&
                previousElement is ExpandableEditorWithTextUIElement)
            {
                // Otherwise an element of the exact type under the same parent is reinitialized
                // and reused rather than rebuilt.
                previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
                return previousElement;
            }
            else
            {
                // A new element is created in any other case, including a null previous element or
                // a different parent.
                return new ExpandableEditorWithTextUIElement(
                    parentElement,
                    owner,
                    this,
                    ownerContext,
                    includeEditElements,
                    reserveSpaceForEditElements,
                    drawOuterBorders,
                    isToolTip);
            }
        }

        /// <summary>
        /// Adds the indentation strip to the text size so the owner sizes the cell to fit it.
        /// Example: level 2 gives (2 + 1) * 15 = 45 extra pixels of width.
        /// </summary>
        protected override System.Drawing.Size GetSize(ref EditorSizeInfo sizeInfo)
        {
            Size size = base.GetSize(ref sizeInfo);

            EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
            object ownerContext = sizeInfo.OwnerContext;

            ExpandableEditorWithText.ExpansionInfo info = new ExpandableEditorWithText.ExpansionInfo();
            object tmp = info;

            // When the owner supplies no extended info, the base size is returned unchanged. If
            // the owner returns an object that is not an ExpansionInfo, info becomes null and one
            // 15-pixel column is still added.
            if (owner.GetExtendedInfo(ownerContext, ref tmp))
            {
                info = tmp as ExpandableEditorWithText.ExpansionInfo;
                int levelAdj = (info != null) ? Math.Max(info.Level, 0) : 0;
                int actualLevelAdj = (levelAdj + 1) * ExpandableEditorWithTextUIElement.ExpansionIndicatorAreaWidth;
                size.Width += actualLevelAdj;
            }

            return size;
        }
    }

    /// <summary>
    /// UI element that splits its client area into the indentation strip, the optional indicator
    /// and the text to the right of both.
    /// </summary>
    public class ExpandableEditorWithTextUIElement : EditorWithTextUIElement
    {
        /// <summary>
        /// The indicator is a 9-pixel square placed 3 pixels into its 15-pixel column; GetSize and
        /// GetAdjustmentRange also use the column width.
        /// </summary>
        public const int PreferredExpansionIndicatorSize = 9;
        public const int ExpansionIndicatorPadding = 3;
        internal const int ExpansionIndicatorAreaWidth = 15;

        /// <summary>
        /// Lazily created by the ExpansionInfo property and passed to the owner on each layout, so
        /// one instance per element is refilled rather than a new one allocated.
        /// </summary>
        private ExpandableEditorWithText.ExpansionInfo expansionInfo = null;

        #region Constructor
        public ExpandableEditorWithTextUIElement(
            UIElement parentElement, EmbeddableEditorOwnerBase owner,
            EmbeddableEditorBase editor, object ownerContext,
            bool includeEditElements, bool reserveSpaceForEditElements,
            bool drawOuterBorders, bool isToolTip)
            : base(parentElement, owner, editor, ownerContext,
            includeEditElements, reserveSpaceForEditElements,
            drawOuterBorders, isToolTip)
        {
        }
        #endregion
        #region ExpansionInfo
        private ExpandableEditorWithText.ExpansionInfo ExpansionInfo
        {
            get
            {
                if (this.expansionInfo == null)
                {
                    this.expansionInfo = new ExpandableEditorWithText.ExpansionInfo(); 
                }
                return this.expansionInfo;
            }
        }
        #endregion
        #region CreateEditorElements
        protected override System.Collections.ICollection CreateEditorElements(ref Rectangle clientRect, UIElementsCollection uiElementsCollection)
        {
            // If the control is in edit mode, don't create the ui elements to draw the label text.
            // this is done b/c the label text is also part of the edit element.
            if (this.IsInEditMode)
                return null;

             EmbeddableEditorOwnerBase owner = this.Owner;
            object ownerContext = this.OwnerContext;

            int expansionIndicatorAreaWidth = ExpandableEditorWithTextUIElement.ExpansionIndicatorAreaWidth;

            int expansionIndicatorSize = ExpandableEditorWithTextUIElement.PreferredExpansionIndicatorSize;
            int expansionIndicatorPadding = ExpandableEditorWithTextUIElement.ExpansionIndicatorPadding;
            int indentationLevel = 0;
            bool showExpansionIndicator = false;
            bool expanded = true;

            ExpandableEditorWithText.ExpansionInfo info = this.ExpansionInfo;
            object tmp = info;

            // Without extended info the layout falls back to level 0, no indicator and expanded.
            // The owner may replace tmp, so info is re-read from it before the values are copied.
            if (owner.GetExtendedInfo(ownerContext, ref tmp))
            {
                info = tmp as ExpandableEditorWithText.ExpansionInfo;
                indentationLevel = info.Level;
                showExpansionIndicator = info.ShowExpansionIndicator;
                expanded = info.Expanded;
            }

            // One column per level plus one for the indicator, e.g. level 0 gives 15 pixels and
            // level 3 gives 60.
            int indentationAreaWidth = (indentationLevel + 1) * expansionIndicatorAreaWidth;

            List<UIElement> list = showExpansionIndicator ? new List<UIElement>(2) : new List<UIElement>(1);
            
            // Reuses an indentation element left in the passed collection when one exists, and
            // creates a new one otherwise.
            ExpandableEditorWithTextIndentationUIElement indentationElement =
                UIElement.ExtractExistingElement(uiElementsCollection, typeof(ExpandableEditorWithTextIndentationUIElement), true) as
                ExpandableEditorWithTextIndentationUIElement;

            if (indentationElement == null)
                indentationElement = new ExpandableEditorWithTextIndentationUIElement(this);

            Rectangle labelClientRect = clientRect;
            labelClientRect.Width = indentationAreaWidth;
            // The strip covers the full height of the client area and the leftmost
            // indentationAreaWidth pixels, including the indicator's column.
            indentationElement.Rect = labelClientRect;

            list.Add(indentationElement);

            if (showExpansionIndicator)
            {
                // try to reuse the expansion indicator that was cached in the
                // ui elements collection. If it's in the collection it would
                // be passed to us in the uiElementsCollection parameter
                //
                ExpandableEditorWithTextExpansionIndicatorUIElement expansionIndicatorElement =
                    UIElement.ExtractExistingElement(uiElementsCollection, typeof(ExpansionIndicatorUIElement), true) as
                    ExpandableEditorWithTextExpansionIndicatorUIElement;

                // The extraction matches the base ExpansionIndicatorUIElement type. If the match
                // is not this subclass, the cast yields null and a new indicator is created. A
                // reused indicator is refreshed with the owner's current expanded state.
                if (expansionIndicatorElement == null)
                    expansionIndicatorElement = new ExpandableEditorWithTextExpansionIndicatorUIElement(this, expanded);
                else
                    expansionIndicatorElement.Initialize(expanded);

                // size the indicator
                //
                int paddingAdj = indentationLevel * expansionIndicatorAreaWidth + expansionIndicatorPadding;

                // The indicator sits in the last column of the strip. Example: level 2 gives 2 *
                // 15 + 3 = 33 pixels from the left edge.
                Rectangle expandIndicatorRect = clientRect;
                expandIndicatorRect.X += paddingAdj;

                expandIndicatorRect.Size = new Size(expansionIndicatorSize, expansionIndicatorSize);
                // Centers the square vertically using integer division. Example: a height of 20
                // gives Top + 10 - 4 = Top + 6.
                expandIndicatorRect.Y = expandIndicatorRect.Top + clientRect.Height / 2 - expansionIndicatorSize / 2;

                expansionIndicatorElement.Rect = expandIndicatorRect;

                list.Add(expansionIndicatorElement);
            }

            // adjust the label's client rect, so that the label text is positioned correctly
            //
            clientRect.X += indentationAreaWidth;
            // clientRect is passed by ref, so the base class lays the text out in what remains.
            // Example: a width of 200 at level 2 leaves text starting 45 pixels in, with width
            // 155.
            clientRect.Width -= indentationAreaWidth;

            return list;
        }
        #endregion

        /// <summary>
        /// Passes the drag delta on as an IndentationLevelChanging event. This element stores no
        /// level; the next layout reads the level from the owner again.
        /// </summary>
        internal void OnLevelChanged(int levelDelta)
        {
            ExpandableEditorWithText editor = this.Editor as ExpandableEditorWithText;
            editor.FireIndentationLevelChanging(this, levelDelta);
        }
    }

    /// <summary>
    /// Indicator element that keeps its own expanded flag and reports it through IsOpen, which the
    /// base type uses for its open or closed state.
    /// </summary>
    public class ExpandableEditorWithTextExpansionIndicatorUIElement : ExpansionIndicatorUIElement
    {
        private bool expanded;

        public ExpandableEditorWithTextExpansionIndicatorUIElement(
            ExpandableEditorWithTextUIElement parent,
            bool expanded)
            : base(parent)
        {
            this.Initialize(expanded);
        }

        /// <summary>
        /// Called by the constructor and by CreateEditorElements when an existing indicator is
        /// reused, so each layout resyncs the flag with the owner's Expanded value.
        /// </summary>
        public void Initialize(bool expanded)
        {
            this.expanded = expanded;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool IsOpen
        {
            get { return this.expanded; }
        }

        public bool Expanded
        {
            get { return this.IsOpen; }
        }

        /// <summary>
        /// Computes the opposite state and asks the editor first; a canceled event leaves the flag
        /// untouched. If the parent or editor is not of the expandable type, the flag flips without
        /// raising any event.
        /// </summary>
        protected override void Toggle()
        {
            bool expanded = !this.expanded;

            ExpandableEditorWithTextUIElement element = this.Parent as ExpandableEditorWithTextUIElement;
            if (element != null)
            {
                ExpandableEditorWithText editor = element.Editor as ExpandableEditorWithText;
                if (editor != null)
                {
                    bool shouldChange = editor.FireExpandedStateChanging(element, expanded);
                    if (!shouldChange)
                        return;
                }
            }

            // Only the local flag changes. The next layout overwrites it with whatever Expanded
            // the owner then reports.
            this.expanded = expanded;
        }

        /// <summary>
        /// Exposes no selectable item for the indicator.
        /// </summary>
        public override ISelectableItem SelectableItem
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Removes FontData from the requested properties before the base resolves appearance, so
        /// font data is not resolved for the indicator.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            requestedProps &= ~(AppearancePropFlags.FontData);
            base.InitAppearance(ref appearance, ref requestedProps);
        }
    }

    /// <summary>
    /// Invisible adjustable element over the indentation strip. A horizontal drag from it is turned
    /// into a one-level indent or outdent request.
    /// </summary>
    public class ExpandableEditorWithTextIndentationUIElement : AdjustableUIElement
    {
        private ExpandableEditorWithText.IndentationInfo indentationInfo;

        public ExpandableEditorWithTextIndentationUIElement(ExpandableEditorWithTextUIElement parent)
            : base(parent, true, false)
        {
        }

        public override ISelectableItem SelectableItem
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Finds the nearest expandable ancestor and lets its owner fill a cached IndentationInfo,
        /// which starts as (false, false). The owner's return value is ignored and the cached
        /// object is returned, so only in-place changes by the owner take effect. Returns null when
        /// no such ancestor exists.
        /// </summary>
        private ExpandableEditorWithText.IndentationInfo IndentationInfo
        {
            get
            {
                ExpandableEditorWithTextUIElement parent = this.GetAncestor(typeof(ExpandableEditorWithTextUIElement)) as ExpandableEditorWithTextUIElement;
                if (parent != null)
                {
                    EmbeddableEditorOwnerBase owner = parent.Owner;
                    object ownerContext = parent.OwnerContext;

                    if (this.indentationInfo == null)
                        this.indentationInfo = new ExpandableEditorWithText.IndentationInfo(false, false);

                    object tmp = this.indentationInfo;
                    owner.GetExtendedInfo(ownerContext, ref tmp);

                    return this.indentationInfo;
                }

                return null;
            }
        }

        /// <summary>
        /// The strip is adjustable when either direction is allowed; with no IndentationInfo it is
        /// not adjustable.
        /// </summary>
        public override bool Adjustable
        {
            get
            {
                ExpandableEditorWithText.IndentationInfo info = this.IndentationInfo;
                return info != null ? info.CanIndent || info.CanOutdent : false;
            }
        }

        protected override bool SupportsUpDownAdjustmentsFromBottomBorder
        {
            get { return false; }
        }
        protected override bool SupportsLeftRightAdjustmentsFromRightBorder
        {
            get { return true; }
        }
        /// <summary>
        /// A point is adjustable only when it lies inside the strip and outside the indicator,
        /// which keeps the indicator's area out of the drag zone.
        /// </summary>
        public override bool PointInAdjustableArea(Point point)
        {
            Rectangle clientRect = this.RectInsideBorders;

            if (clientRect.Contains(point) == false)
                return false;

            ExpandableEditorWithTextUIElement parent = this.Parent as ExpandableEditorWithTextUIElement;
            if (parent == null)
                return false;

            ExpandableEditorWithTextExpansionIndicatorUIElement expansionIndicatorElement = 
                parent.GetDescendant(typeof(ExpandableEditorWithTextExpansionIndicatorUIElement)) as
                ExpandableEditorWithTextExpansionIndicatorUIElement;

            if (expansionIndicatorElement != null)
            {
                // if the point is in the expansion indicator element, return false
                if (expansionIndicatorElement.RectInsideBorders.Contains(point))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns whether the element supports left/right adjustments based
        /// upon the point passed in.
        /// </summary>
        /// <param name="point"></param>
        public override bool SupportsLeftRightAdjustmentsFromPoint(Point point)
        {
            return this.PointInAdjustableArea(point);
        }

        /// <summary>
        /// Invoked when this adjustable element has been adjusted
        /// </summary>
        /// <param name="delta">A Point struct presenting the amount
        /// (x and y) this element was adjusted.</param>
        public override void OnElementAdjusted(Point delta)
        {
            // Only the sign of the horizontal movement counts, so any drag distance is one level.
            // Example: -12 gives -1, +30 gives +1, and 0 raises nothing.
            int levelDelta = delta.X < 0 ? -1 : (delta.X > 0 ? 1 : 0);
            if (levelDelta != 0)
            {
                ExpandableEditorWithTextUIElement parent = this.Parent as ExpandableEditorWithTextUIElement;
                if (parent != null)
                {
                    parent.OnLevelChanged(levelDelta);
                }
            }
        }

        /// <summary>
        /// Gets called to get the range that
        /// this element can move in.
        /// </summary>
        /// <param name="point">A point (usually the mouse position) that we are going to use to provide the hint
        /// rectangle for up/down and left/right </param>
        /// <param name="range">A UIElementAdjustmentRangeParams struct that populated by this
        /// element in terms of how far can we move it up/down/left/right as well
        /// as what our hint rectangle is.</param>
        public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
        {
            // Leaves an empty range when the control is not an UltraGanttView or when neither
            // direction is allowed. Unlike Adjustable, a null IndentationInfo here counts as both
            // directions being allowed.
            range = new UIElementAdjustmentRangeParams();

            UltraGanttView ganttView = this.Control as UltraGanttView;
            if (ganttView == null)
                return;

            ExpandableEditorWithText.IndentationInfo info = this.IndentationInfo;
            bool canIndent = info == null || info.CanIndent;
            bool canOutdent = info == null || info.CanOutdent;

            if (canIndent == false && canOutdent == false)
                return;

            // restrict indents outdents to being one level at a time.
            //
            int indentationAreaWidth = ExpandableEditorWithTextUIElement.ExpansionIndicatorAreaWidth;

            GanttViewMetrics metrics = ganttView.Metrics;
            // Travel is limited to one column each way: -15 to the left when outdent is allowed,
            // 15 to the right when indent is allowed, and none vertically.
            range.maxDeltaLeft = canOutdent ? indentationAreaWidth * -1 : 0;
            range.maxDeltaRight = canIndent ? indentationAreaWidth : 0;
            range.maxDeltaUp = 0;
            range.maxDeltaDown = 0;

            // create a hint rectangle given the enabled metrics
            int y = metrics.ColumnHeaderAreaHeight;
            // The hint bar is a 1-pixel vertical line at the strip's right edge, starting below
            // the column headers and spanning the task area height.
            Rectangle hintRect = new Rectangle(this.Rect.Right, y, 1, metrics.TaskAreaHeight);
            
            range.leftRightAdjustmentBar = hintRect;
            range.upDownAdjustmentBar = Rectangle.Empty;

            // Removing the handler before adding it keeps a single subscription however often the
            // range is requested.
            ganttView.KeyDown -= new KeyEventHandler(control_KeyDown);
            ganttView.KeyDown += new KeyEventHandler(control_KeyDown);
        }

        /// <summary>
        /// Escape releases mouse capture on the control element, then aborts the adjustment in
        /// progress.
        /// </summary>
        private void control_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                ControlUIElementBase controlElement = this.ControlElement;
                if (controlElement != null)
                {
                    controlElement.TerminateCapture();
                }
                this.OnElementAdjustmentAborted();
            }
        }

        /// <summary>
        /// Unhooks the KeyDown handler from the control before disposal, so the control no longer
        /// calls into this element.
        /// </summary>
        public override void Dispose()
        {
            UltraGanttView ganttView = this.Control as UltraGanttView;
            if (ganttView != null)
            {
                ganttView.KeyDown -= new KeyEventHandler(control_KeyDown);
            }
            base.Dispose();
        }

        public override bool IsElementDrawn
        {
            get
            {
                // we don't want this element to actually draw anything.
                // but we do want it to participate in mouse/cursor operations.
                //

                return false;
            }
        }
    }
}
