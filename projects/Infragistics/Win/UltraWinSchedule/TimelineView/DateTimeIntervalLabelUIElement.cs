using System;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule.TimelineView.Section508;
using Infragistics.Win.AppStyling;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
    /// <summary>
    /// The UIElement class used to draw the labels of the <see cref="UltraTimelineView"/>'s <see cref="TimelineViewElement"/>'s
    /// <see cref="DateTimeIntervalUIElement"/>'s.
    /// </summary>
    public class DateTimeIntervalLabelUIElement : UIElement , IToolTipItem
    {
        AccessibleObject accessibleObject;
       
        #region Constructors
        /// <summary>
        /// Initializes a new instance of Infragistics.Win.UltraWinSchedule.TimelineView.DateTimeIntervalLabelUIElement.
        /// </summary>
        /// <param name="parent">The parent UIElement</param>
        /// <param name="dateTimeInterval">The DateTimeInterval.</param>
        public DateTimeIntervalLabelUIElement(UIElement parent, DateTimeInterval dateTimeInterval)
			: base( parent )
		{
            // Initialize also resets the cached accessible object, so an element reused for
            // another interval gets a new one on its next request.
            this.Initialize(dateTimeInterval);
		}
        #endregion //Constructors

        #region Base class overrides

        #region InitAppearance
        /// <summary>
        /// Called when the value of the element's resolved appearance is required
        /// and needs to be allocated. 
        /// </summary>
        /// <param name="appearance">The AppearanceData to set the resolved values into</param>
        /// <param name="requestedProps">Flags that indicate which props are being requested</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Assumes the owning control is an UltraTimelineView; any other control makes view
            // null and the next call throws.
            UltraTimelineView view = this.Control as UltraTimelineView;

            DateTimeInterval interval = this.DateTimeInterval;

			view.AppearanceManager.ResolveDateTimeIntervalLabelAppearance(interval, ref appearance, ref requestedProps);
        }
        #endregion //InitAppearance

        #region PositionChildElements

        /// <summary>
        /// Called to position the child UIElements. This method will not be 
        /// called unless IsPositionDirty return true.
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraTimelineView view = this.Control as UltraTimelineView;

            // MD 4/3/07 - BR21797 - Optimization
            // The ExtractExistingElement below will inadvertently clear the child elements list for the next 
            // thing we do, which is adding the text element we deal with now. Up until now, the caller would
            // call the ChildElements getter, get the list, and clear this.childElementsCollection if it was not
            // already null, knowing that after this point the list would be used. However, that is not what we
            // are wanting in the case of the ExtractExittingElement call below, so we should get a copy of the
            // child elements collection, null out the original and then add the collection back after we are done
            // using it.
            UIElementsCollection childElements = this.childElementsCollection;
            // The current children are taken aside and the collection nulled first, because
            // ExtractExistingElement would otherwise clear the list that the new text element is
            // about to be added to. Reused elements are pulled from the saved copy instead.
            this.childElementsCollection = null;

            DateTimeInterval dateTimeInterval = this.DateTimeInterval;

            string labelText = dateTimeInterval.LabelText;

            // With no label text no child is added, so the element ends up with no children and
            // draws only its own background and borders.
            if(String.IsNullOrEmpty(labelText) == false)
            {
                // Reusing an existing TextUIElement avoids allocating a new one on every layout
                // pass; the text is refreshed because the interval's label may have changed.
                TextUIElement textElement = UIElement.ExtractExistingElement(childElements, typeof(TextUIElement), true) as TextUIElement;

                if (textElement == null)
                    textElement = new TextUIElement(this, labelText);
                else
                    textElement.Text = labelText;

                // Resolve the alignment props for the label
                AppearanceData appearance = new AppearanceData();
                // Only the two alignment flags are requested, so this resolve fills just
                // TextHAlign and TextVAlign and leaves the rest of the appearance unresolved.
                AppearancePropFlags requestProps = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;
                view.AppearanceManager.ResolveDateTimeIntervalLabelAppearance(dateTimeInterval, ref appearance, ref requestProps);

                // Set its horizontal and vertical alignment
                textElement.TextHAlign = appearance.TextHAlign;
                textElement.TextVAlign = appearance.TextVAlign;

                // Set its bounding rectangle
                textElement.Rect = this.RectInsideBorders;

                // ChildElements is read here after the field was nulled above, so the text element
                // goes into a fresh collection rather than the extracted one.
                this.ChildElements.Add(textElement);
            }
        }
        #endregion //PositionChildElements

        #region IToolTipItem.GetToolTipInfo

        /// <summary>
        /// Returns the ToolTipInfo associated with this UIElement
        /// </summary>
        /// <param name="mousePosition">The current position of the mouse</param>
        /// <param name="element">The element that is the current target - the same as what getting the ElementFromPoint would return</param>
        /// <param name="previousToolTipElement">The element that the mouse was over the last time this was called</param>
        /// <param name="toolTipInfoDefault">The default tooltip info that is passed in. Note that the text will already be filled out by this point</param>
        /// <returns>The tooltip info to use -  this can be a new instance or the instance passed in</returns>
        ToolTipInfo IToolTipItem.GetToolTipInfo(System.Drawing.Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault)
        {
            UltraTimelineView control = this.Control as UltraTimelineView;

            // The interval's tooltip text is applied to the default info passed in, and that same
            // instance is returned.
            UltraTimelineView.ConfigureToolTipInfo(control, ref toolTipInfoDefault, this.DateTimeInterval.LabelToolTipText);

            return toolTipInfoDefault;
        }

        #endregion //IToolTipItem.GetToolTipInfo

        // MD 1/10/12 - 12.1 - Cell Styling
        #region UIRole

        // MD 1/11/12 - 12.1 - Cell Styling
        // Moved from UltraTimelineViewUIElement
        public override UIRole UIRole
        {
            get
            {
                UltraTimelineView control = this.Control as UltraTimelineView;
                // Without a timeline control or its component role there is no application styling
                // role, so null is returned.
                if ( control != null )
                {
                    UltraTimelineViewRole componentRole = control.ComponentRole as UltraTimelineViewRole;
                    if ( componentRole == null )
                        return null;

                    return componentRole.GetRole( TimelineViewApplicationStylingRole.TimelineViewDateTimeIntervalLabel );
                }

                return null;
            }
        }
        #endregion //UIRole

        #endregion //Base class overrides

        #region Public Properties

        #region DateTimeInterval
        public DateTimeInterval DateTimeInterval
        {
            // The interval is stored only as PrimaryContext, so this is null for an element whose
            // context is something else.
            get { return this.PrimaryContext as DateTimeInterval; }
        }

        #endregion //DateTimeInterval


        #endregion //Public Properties

        #region Methods

        #region Initialize
        public void Initialize(DateTimeInterval dateTimeInterval)
        {
            this.PrimaryContext = dateTimeInterval;
            // The element serves as its own tooltip provider through IToolTipItem.
            this.ToolTipItem = this;
            // Drops any accessible object built for the previous interval.
            this.accessibleObject = null;
        }
        #endregion //Initialize

        #endregion //Methods

        #region Accessibility

        #region BorderStyle

        // MD 3/11/09 - TFS15311
        // This was only previously implemented in DateTimeIntervalUIElement, but we needed this implementation for most of the UI elements.
        // I copied this from DateTimeIntervalUIElement and DateSeparatorUIElement.
        /// <summary>
        /// Returns or sets the border style to use for the UI element. 
        /// </summary>
        /// <remarks>
        /// <para class="body">Setting the border style directly to another UI element of the grid will throw an exception as it will break parity.</para>
        /// </remarks>
        /// <exception cref="NotSupportedException">This UI element does not support borders.</exception>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraTimelineView view = this.Control as UltraTimelineView;
                // Borders are derived from the view style, so there is no stored value for the
                // setter to change.
                ViewStyle viewStyle = view.ViewStyleResolved;

                if ( viewStyle == ViewStyle.Office2007 )
                {
                    // Only the Office2007 view style shows a two-color border; every other style
                    // has none.
                    return UIElementBorderStyle.TwoColor;
                }
                else
                {
                    return UIElementBorderStyle.None;
                }
            }
            set
            {
                // since this should our based on the display styles of the view then
                // we will not support the IBorderUIElement.BorderStyle setter
                throw new NotSupportedException();
            }
        }

        #endregion //BorderStyle

        #region BorderSides

        // MD 3/11/09 - TFS15311
        // This was only previously implemented in DateTimeIntervalUIElement, but we needed this implementation for most of the UI elements.
        // I copied this from DateTimeIntervalUIElement.
        /// <summary>
        /// Returns or sets the border sides to use for the UI element.
        /// </summary>
        /// <remarks>
        /// <para class="body">Setting the border style directly to another UI element of the grid will throw an exception as it will break parity.</para>
        /// </remarks>
        /// <exception cref="NotSupportedException">This UI element does not support borders.</exception>
        public override Border3DSide BorderSides
        {
            get
            {
                Border3DSide borderSides = Border3DSide.Right;

                UltraTimelineView view = this.Control as UltraTimelineView;

                if ( view == null )
                    return borderSides;

                // A control with no border of its own is treated as sunken, which adds top and
                // left sides to every label so the header stays enclosed.
                bool isSunken = view.BorderStyle == UIElementBorderStyle.None;

                DateTimeIntervalsCollectionBase visibleIntervals = view.VisibleIntervals;
                DateTimeInterval dateTimeInterval = this.PrimaryContext as DateTimeInterval;

                // IndexOf returns -1 for an interval that is not visible, making isFirst false and
                // adding Top, while isLast holds only for a count of zero.
                int index = visibleIntervals.IndexOf( dateTimeInterval );
                bool isFirst = ( index == 0 );
                bool isLast = ( index == visibleIntervals.Count - 1 );

                // The first row omits its top edge when the control has its own border, since the
                // control border already lies there.
                if ( isSunken || isFirst != true )
                {
                    borderSides |= Border3DSide.Top;
                }

                // Only the last visible row draws a bottom edge; the rows above get their dividing
                // line from the next row's top side.
                if ( isLast )
                {
                    borderSides |= Border3DSide.Bottom;
                }

                if ( isSunken )
                {
                    borderSides |= Border3DSide.Left;
                }

                return borderSides;
            }
            set
            {
                // since this should an always on border around the 14 border display style
                // then we will not support the IBorderUIElement.BorderSides setter
                throw new NotSupportedException();
            }
        }
        #endregion //BorderSides

        #region AccessibilityInstance
        /// <summary>
        /// Returns an instance of the object used by the menu system for accessibility.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                DateTimeInterval interval = this.DateTimeInterval;

                // Labels without text expose no accessible object, so screen readers skip empty
                // label rows.
                if (interval == null || String.IsNullOrEmpty(interval.LabelText))
                    return null;

                if (this.accessibleObject == null)
                {
                    // Built once and cached until Initialize resets it; the wrapper's
                    // AccessibleObject is what gets handed out.
                    this.accessibleObject = new DateTimeIntervalLabelAccessibleObject(this).AccessibleObject;
                }

                return this.accessibleObject;
            }
        }

        #region AccessibleObject

        /// <summary>
        /// AccessibleObject used for <see cref="DateTimeIntervalLabelUIElement"/>
        /// </summary>
        public class DateTimeIntervalLabelAccessibleObject : AccessibleObjectWrapper
        {
            #region Private Vars

            private DateTimeIntervalLabelUIElement element;

            #endregion //Private Vars

            #region Constructor

            /// <summary>
            /// Initializes a new <see cref="DateTimeIntervalLabelAccessibleObject"/>
            /// </summary>
            /// <param name="element"><see cref="DateTimeIntervalLabelUIElement"/> to represent</param>
            public DateTimeIntervalLabelAccessibleObject(DateTimeIntervalLabelUIElement element)
            {
                // The accessible object reads all of its data through the element, so a null
                // element is refused here.
                if ( null == element )
                    throw new ArgumentNullException( "element" );

                this.element = element;
            }

            #endregion //Constructor

            #region Base Class Overrides

            #region Bounds

            /// <summary>
            /// Gets the location and size of the accessible object
            /// </summary>
            public override System.Drawing.Rectangle Bounds
            {
                get
                {
                    UltraTimelineView control = this.element.Control as UltraTimelineView;

                    // Screen coordinates need a window handle; with none, an empty rectangle is
                    // reported.
                    if ( null == control || control.IsHandleCreated == false )
                        return System.Drawing.Rectangle.Empty;

                    // ClipRect is used so that a label scrolled partly out of view reports only
                    // its visible part.
                    return control.RectangleToScreen( this.element.ClipRect );
                }
            }

            #endregion //Bounds

            #region DefaultAction

            /// <summary>
            /// Returns the description of the action that takes place when a component is invoked. 
            /// </summary>
            public override string DefaultAction
            {
                // MBS 12/4/08 - TFS7989
                // Since FxCop recommends that read-only properties return an "unchanging" value, we
                // really shouldn't return a new instance each time.
                get { return null; }
            }

            #endregion //DefaultAction

            #region DoDefaultAction

            /// <summary>
            /// Performs the AccessibleObject's default action. 
            /// </summary>
            public override void DoDefaultAction()
            {
                // do nothing
            }

            #endregion //DoDefaultAction

            #region Name

            /// <summary>
            /// Gets or sets the name of the accessible object.
            /// </summary>
            public override string Name
            {
                get
                {
                    DateTimeInterval dateTimeInterval = this.element.DateTimeInterval;

                    string name;

                    // Null or empty label text gives an empty name rather than null.
                    if (dateTimeInterval == null || String.IsNullOrEmpty(dateTimeInterval.LabelText))
                        name = String.Empty;
                    else
                        name = dateTimeInterval.LabelText;

                    return name;
                }

                set
                {
                    base.Name = value;
                }
            }

            #endregion //Name

            #region Description

            /// <summary>
            /// Gets a description of the default action for this accessible object.
            /// </summary>
            public override string Description
            {
                get
                {
                    DateTimeInterval dateTimeInterval = this.element.DateTimeInterval;

                    string toolTipText;

                    // The accessible description is the label's tooltip text, or empty when there
                    // is none.
                    if (dateTimeInterval == null || String.IsNullOrEmpty(dateTimeInterval.LabelToolTipText))
                        toolTipText = String.Empty;
                    else
                        toolTipText = dateTimeInterval.LabelToolTipText;

                    return toolTipText;
                }
            }
            #endregion //Description

            #region Navigate

            /// <summary>
            /// Navigates to another accessible object.
            /// </summary>
            /// <param name="navdir">One of the <see cref="AccessibleNavigation"/> values.</param>
            /// <returns>An <see cref="AccessibleObject"/>.</returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                UltraTimelineView control = this.element.Control as UltraTimelineView;
                if (control == null)
                    return base.Navigate(navdir);

                // Navigation is handed to the control's manager so that moving between labels
                // follows the interval order.
                return control.AccessibleObjectManager.GetNavigationTarget(this.element, navdir, NavigationTargetType.Interval);
            }

            #endregion //Navigate

            #region Role

            /// <summary>
            /// Gets the role of this accessible object.
            /// </summary>
            public override AccessibleRole Role
            {
                get { return AccessibleRole.StaticText; }
            }

            #endregion //Role

            #region State

            /// <summary>
            /// Gets the state of this accessible object
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates accessibleState = AccessibleStates.None;

                    DateTimeInterval interval = this.element.DateTimeInterval;

                    // Assumes a non-null interval; this object is only created once the label text
                    // is non-empty, but the text can be cleared later.
                    if (String.IsNullOrEmpty(interval.LabelText))
                        accessibleState |= AccessibleStates.Unavailable;

                    return accessibleState;
                }
            }

            #endregion //State

            #region Value

            /// <summary>
            /// Gets or sets the value of an accessible object.
            /// </summary>
            public override string Value
            {
                get
                {
                    // The value mirrors the name, so both report the label text.
                    return this.Name;
                }

                set
                {
                    this.Name = value;
                }
            }

            #endregion //Value

            #region GetChild
            /// <summary>
            /// Returns an accessibility object for a child field.
            /// </summary>
            /// <param name="index">The index of the accessibility object.</param>
            /// <returns></returns>
            public override AccessibleObject GetChild(int index)
            {
                return null;
            }
            #endregion //GetChild

            #region GetChildCount
            /// <summary>
            /// Returns 0 since the label exposes no accessible children.
            /// </summary>
            /// <returns>0 always</returns>
            public override int GetChildCount()
            {
                return 0;
            }
            #endregion //GetChildCount

            #region GetMarshallingControl
            /// <summary>
            /// Returns the control on whose thread InvokeRequired/BeginInvoke/EndInvoke/Invoke should be called.
            /// </summary>
            /// <returns></returns>
            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                // Cross-thread accessibility calls are marshalled onto the owning control's
                // thread.
                return this.element.Control;
            }
            #endregion //GetMarshallingControl

            #region Parent
            /// <summary>
            /// Returns the UIElement's parent.
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    UltraTimelineView control = this.element.Control as UltraTimelineView;

                    if (control == null)
                        return null;

                    return control.AccessibilityObject;
                }
            }
            #endregion //Parent

            #endregion //Base Class Overrides
        }

        #endregion //AccessibleObject

        #endregion //AccessibilityInstance

        #endregion //Accessibility
    }
}
