using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;
using UIElementCollection = Infragistics.Win.UIElementsCollection;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// Defines a <see cref="ButtonUIElement"/> that provides access to the attributes for a <see cref="CalendarComboEditorUIElement"/>.
	/// </summary>
	public class DateButtonUIElement : ButtonUIElement
	{
		
		#region Private Vars

        private DateButton dateButton;
        private UltraCalendarCombo owningControl;

        private AccessibleObject accessibleObject;

		#endregion Private Vars

		#region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="DateButtonUIElement"/>.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="db"></param>
        public DateButtonUIElement(UIElement parent, DateButton db) : base(parent)
        {
            if ( null == db )
                throw new System.ArgumentNullException();

            this.dateButton = db;
            // The owning control is captured once here, so the element must already be parented
            // under an UltraCalendarCombo; another control type makes this cast throw.
            this.owningControl = (UltraCalendarCombo)this.ControlElement.UltraControl;

            this.Text = db.Caption;
            // The DateButton is the primary context so hit testing and context lookups on this
            // element lead back to the button it shows.
            this.PrimaryContext = db;
        }

		#endregion Constructor

		#region Properties

		#region DateButton

        /// <summary>
        /// Returns the DateButton supplying information for this UI element.
        /// </summary>
        public DateButton DateButton
        {
            get { return this.dateButton; }
        }

		#endregion DateButton

		#endregion Properties

		#region Methods

		#region Reset

        /// <summary>
        /// Reset lets a cached element be reused for a different DateButton. The button, caption
        /// and primary context are replaced with those of the new button.
        /// </summary>
        internal void Reset(DateButton db)
        {
            if ( null == db )
                throw new System.ArgumentNullException();

            this.dateButton = db;
            this.Text = db.Caption;
            this.PrimaryContext = db;
        }

		#endregion Reset

		#endregion Methods

		#region Base class overrides

		#region BorderStyle (Spin Buttons)

        /// <summary>
        /// Returns the border style for this button.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.RaisedSoft; }
        }

		#endregion BorderStyle (Spin Buttons)

		#region InitAppearance

        /// <summary>
        /// Called when the element should initialize it's appearance.
        /// </summary>
        /// <param name="appearance">Appearance structure to populate with attribute information</param>
        /// <param name="requestedProps">The request properties for the resolve operation</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // When the button sits inside an embeddable editor, the editor owner decides the
            // appearance. Without such an ancestor, the control's own date button appearance is
            // used.
            CalendarComboEditorUIElement editorElement = this.GetAncestor(typeof(CalendarComboEditorUIElement)) as CalendarComboEditorUIElement;

            if ( null == editorElement )
            {
                this.owningControl.ResolveDateButtonAppearace( ref appearance, ref requestedProps, this.ButtonState, this.ButtonStyle );

                // The resolved alignment is copied onto the element so the caption is placed as
                // the appearance asks.
                this.TextHAlign = appearance.TextHAlign;
                this.TextVAlign = appearance.TextVAlign;

                base.InitAppearance(ref appearance, ref requestedProps);
                return;
            }

            // The date button role is resolved first so its settings take priority. The generic
            // editor button area then fills only the properties still requested.
            bool resolved = editorElement.Owner.ResolveAppearance( editorElement.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Button, editorElement.IsHotTracking, CalendarComboAppStyling.Roles.CalendarComboDateButton.Name );

            bool resolvedButton = editorElement.Owner.ResolveAppearance( editorElement.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.EditorButton, editorElement.IsHotTracking );

            // The base defaults run only when neither resolve step supplied anything, so they
            // never override owner-provided values.
            if ( !resolved && !resolvedButton )
                base.InitAppearance(ref appearance, ref requestedProps);
        }

		#endregion InitAppearance

		#region OnMouseHover

        /// <summary>
        /// Displays the tooltip for the DateButton
        /// </summary>
        protected override void OnMouseHover()
        {
            base.OnMouseHover();

            // Tooltips are suppressed at design time so hovering in the designer shows nothing.
            if (!this.owningControl.IsDesignMode)
                this.owningControl.DisplayButtonToolTip( this.dateButton );
        }

		#endregion OnMouseHover

		#region OnMouseLeave

        /// <summary>
        /// Hides the tooltip for the DateButton
        /// </summary>
        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();

            if (!this.owningControl.IsDesignMode)
                this.owningControl.HideButtonToolTip();
        }

		#endregion OnMouseLeave

		#region OnClick

        /// <summary>
        /// Performs the click action of this button
        /// </summary>
        protected override void OnClick()
        {
            // Only a left-button press triggers the date action; other buttons still get the base
            // click behavior.
            if (leftButtonDown)
                owningControl.HandleDateButtonAction(this.dateButton);

            base.OnClick();
        }

		#endregion OnClick

		#region ButtonStyle

        /// <summary>
        /// Returns the style of button that should be drawn
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                UltraCalendarComboRole role = this.owningControl.ComponentRole as UltraCalendarComboRole;
                AppStyling.UIRole uiRole = null != role ? role.GetRole( CalendarComboApplicationStylingRole.CalendarComboDateButton ) : null;

                UIElementButtonStyle resolvedButtonStyle = this.owningControl.GetResolvedButtonStyle(UIElementButtonStyle.Default, uiRole);

                // Default means neither the role nor the control set a style, so the style falls
                // back to the resolved view style. Any view style not listed gets Button3D.
                if (resolvedButtonStyle == default(UIElementButtonStyle))
                {
                    switch (this.owningControl.ViewStyleResolved)
                    {
                        case ViewStyle.Office2007:
                            resolvedButtonStyle = UIElementButtonStyle.Office2007GlassButton;
                            break;
                        case ViewStyle.VisualStudio2005:
                            resolvedButtonStyle = UIElementButtonStyle.VisualStudio2005Button;
                            break;
                        case ViewStyle.Office2003:
                            resolvedButtonStyle = UIElementButtonStyle.Office2003Button;
                            break;
                        default:
                            resolvedButtonStyle = UIElementButtonStyle.Button3D;
                            break;
                    }
                }

                return resolvedButtonStyle;
            }
        }

		#endregion ButtonStyle

		#region WantsMouseHoverNotification

        /// <summary>
        /// Returns true to enable the delivery of OnMouseHover notifications
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get { return true; }
        }

		#endregion WantsMouseHoverNotification

		#region IsAccessibleElement

        /// <summary>
        /// Overridden. Returns true.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get { return true; }
        }

		#endregion IsAccessibleElement

		#region AccessibilityInstance

        /// <summary>
        /// Returns the custom accessibility object
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                // The accessible object is created once and cached, so accessibility clients see
                // the same instance on every call.
                if (this.accessibleObject == null)
                {
                    if (owningControl != null)
                    {
                        this.accessibleObject = owningControl.CreateAccessibilityInstance(this);
                    }
                    else
                    {
                        this.accessibleObject = new DateButtonAccessibleObject(this).AccessibleObject;
                    }
                }

                return this.accessibleObject;
            }
        }
        #endregion //AccessibilityInstance

		#region UIRole
        /// <summary>
        /// Returns the UIRole object for this element which exposes the StyleSet and StyleSheet that are in effect for this element's role
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraCalendarCombo combo = this.owningControl;
                // This assumes the control's component role is always an UltraCalendarComboRole.
                // Any other role type leaves role null, and the next line throws.
                UltraCalendarComboRole role = combo.ComponentRole as UltraCalendarComboRole;
                return role.GetRole(CalendarComboApplicationStylingRole.CalendarComboDateButton);
            }
        }
		#endregion UIRole

		#region DateButtonAccessibleObject class
        /// <summary>
        /// Custom accessible wrapper for the DateButtonUIElement
        /// </summary>
        public class DateButtonAccessibleObject : AccessibleObjectWrapper
        {
            #region Private members
            private DateButtonUIElement dateButtonUIElement;
            #endregion // Private members

            #region Constructor
            /// <summary>
            /// Initializes a new instance of DateButtonAccessibleObject.
            /// </summary>
            /// <param name="dateButtonUIElement"></param>
            public DateButtonAccessibleObject(DateButtonUIElement dateButtonUIElement)
            {
                if (dateButtonUIElement == null)
                {
                    throw new ArgumentNullException("dateButtonUIElement");
                }

                this.dateButtonUIElement = dateButtonUIElement;
            }
            #endregion // Constructor

            #region Bounds
            /// <summary>
            /// Gets the bounding rectangle of the accessible object, in screen coordinates.
            /// </summary>
            public override Rectangle Bounds
            {
                get
                {
                    // Get the element reference for the control
                    UIElement element = this.DateButtonUIElement;
                    // An empty rectangle makes State report the button as Offscreen.
                    if (element == null)
                    {
                        return Rectangle.Empty;
                    }

                    // Get the control reference for the control
                    Control control = element.Control;
                    // RectangleToScreen needs a window handle, so no screen bounds exist until the
                    // handle is created.
                    if (control == null || !control.IsHandleCreated)
                    {
                        return Rectangle.Empty;
                    }

                    return control.RectangleToScreen(element.ClipRect);
                }
            }
            #endregion // Bounds

            #region DefaultAction
            /// <summary>
            /// Gets a string describing the accessible object's default action. Always returns "Press".
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    return Infragistics.Shared.SR.GetString("DefaultAction_Press");
                }
            }
            #endregion // DefaultAction

            #region Description
            /// <summary>
            /// Always returns null.
            /// </summary>
            public override string Description
            {
                get
                {
                    return null;
                }
            }
            #endregion // Description

            #region DoDefaultAction
            /// <summary>
            /// Performs the accessible object's default action. 
            /// </summary>
            public override void DoDefaultAction()
            {
                UltraCalendarCombo calendarCombo = this.DateButtonUIElement.owningControl;
                if (calendarCombo == null)
                    return;

                calendarCombo.HandleDateButtonAction(this.DateButtonUIElement.dateButton);
            }
            #endregion // DoDefaultAction

            #region GetChild
            /// <summary>
            /// Returns null, indicating that DateButtons do not have any children. 
            /// </summary>
            /// <param name="index">Ignored.</param>
            /// <returns>Null indicating that DateButtons do not have any children. </returns>
            public override AccessibleObject GetChild(int index)
            {
                return null;
            }
            #endregion // GetChild

            #region GetChildCount
            /// <summary>
            /// Returns 0, indicating that DateButtons do not have any children.
            /// </summary>
            /// <returns></returns>
            public override int GetChildCount()
            {
                return 0;
            }
            #endregion // GetChildCount

            #region GetFocused
            /// <summary>
            /// Returns null, indicating that DateButtons do not have focus.
            /// </summary>
            /// <returns></returns>
            public override AccessibleObject GetFocused()
            {
                return null;
            }
            #endregion // GetFocused

            #region GetMarshallingControl
            /// <summary>
            /// Returns the control for the UIElement.
            /// </summary>
            /// <returns>Returns the Control for the UIElement.</returns>
            protected override Control GetMarshallingControl()
            {
                return this.DateButtonUIElement.Control;
            }
            #endregion // GetMarshallingControl

            #region GetSelected
            /// <summary>
            /// Returns null, indicating that DateButtons do not have selection.
            /// </summary>
            /// <returns></returns>
            public override AccessibleObject GetSelected()
            {
                return null;
            }
            #endregion // GetSelected

            #region Help
            /// <summary>
            /// Always returns null.
            /// </summary>
            public override string Help
            {
                get
                {
                    return null;
                }
            }
            #endregion // Help

            #region HitTest
            /// <summary>
            /// Returns the accessible object at the specified point.
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns></returns>
            public override AccessibleObject HitTest(int x, int y)
            {
                // Let the base class do all the hit testing
                return base.HitTest(x, y);
            }
            #endregion // HitTest

            #region Name
            /// <summary>
            /// Gets or sets the accessible object name. 
            /// </summary>
            /// <remarks>
            /// <para class="body">If a previous value has been set for the Name property, that value will be returned. 
            /// Otherwise the value of the Text property for the underlying element will be returned.</para>
            /// </remarks>
            public override string Name
            {
                get
                {
                    string name = base.Name;
                    // An explicitly assigned name wins; otherwise the caption text is read each
                    // time, so it follows Reset.
                    return name != null ? name : this.DateButtonUIElement.Text;
                }
                set
                {
                    base.Name = value;
                }
            }
            #endregion // Name

            #region Navigate
            /// <summary>
            /// Navigates to another accessible object. 
            /// </summary>
            /// <param name="navdir">A AccessibleNavigation value.</param>
            /// <returns>The AccessibleObject for the specified navigation direction. </returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                AccessibleObject acc = null;

                // Get the owning calendar control.
                UltraCalendarCombo calendarCombo = this.DateButtonUIElement.owningControl;
                if (calendarCombo == null)
                    return null;

                DateButtonsCollection dateButtons = calendarCombo.DateButtons;
                int count = dateButtons.Count;

                // Get the index of this DateButtonUIElement within the DateButtons Collection of the UltraCalendarCombo.
                int buttonIndex = dateButtons.IndexOf(this.DateButtonUIElement.DateButton);

                switch (navdir)
                {
                    case AccessibleNavigation.Right:
                        // The index is changed in place, so each case reads it only once after
                        // moving.
                        if (++buttonIndex < count)
                            acc = dateButtons[buttonIndex].AccessibilityObject;
                        break;

                    case AccessibleNavigation.Left:
                        if (--buttonIndex >= 0)
                            acc = dateButtons[buttonIndex].AccessibilityObject;
                        break;

                    // Next past the last button moves on to the right month scroll button. For
                    // example, with 3 buttons, Next from index 2 makes the index 3, which equals
                    // the count.
                    case AccessibleNavigation.Next:
                        if (++buttonIndex < count)
                            acc = dateButtons[buttonIndex].AccessibilityObject;
                        else if (buttonIndex == count)
                            acc = calendarCombo.RightMonthScrollButtonAccessibleObject;
                        break;

                    // Previous before the first button wraps back to the last visible month. The
                    // else branch always runs once the index is below 0.
                    case AccessibleNavigation.Previous:
                        if (--buttonIndex >= 0)
                            acc = dateButtons[buttonIndex].AccessibilityObject;
                        else if (buttonIndex < 0)
                        {
                            Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonths vmc = calendarCombo.VisibleMonths;
                            Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonth vm = vmc[vmc.Count - 1];
                            acc = vm.AccessibilityObject;
                        }
                        break;

                    // Up goes to the bottom-left month of the grid. For example, with month
                    // dimensions 2 high, that is row 1, column 0.
                    case AccessibleNavigation.Up:
                        Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonths months = calendarCombo.VisibleMonths;
                        Size size = calendarCombo.MonthDimensionsResolved;
                        Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonth vsm = months[size.Height - 1, 0];
                        acc = vsm.AccessibilityObject;
                        break;
                }

                return acc;
            }
            #endregion // Navigate

            #region Parent
            /// <summary>
            /// Gets the handle of the window associated with the accessible object. 
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    Control control = this.DateButtonUIElement.Control;
                    // With no handle there is no parent accessible object, which matches Bounds
                    // returning empty.
                    return null != control && control.IsHandleCreated ? this.DateButtonUIElement.Control.AccessibilityObject : null;
                }
            }
            #endregion // Parent

            #region Role
            /// <summary>
            /// Always returns AccessibleRole.PushButton.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.PushButton;
                }
            }
            #endregion // Role

            #region Select
            /// <summary>
            /// Empty implementation. DateButtons can't be selected.
            /// </summary>
            /// <param name="flags"></param>
            public override void Select(AccessibleSelection flags)
            {
                // Do nothing.
            }
            #endregion // Select

            #region State
            /// <summary>
            /// Gets the state of this accessible object. 
            /// </summary>
            /// <remarks>
            /// <p class="body">Returns a combination of values representing the current state of the button element. Possible
            /// return values are: STATE_SYSTEM_INVISIBLE, STATE_SYSTEM_OFFSCREEN, and STATE_SYSTEM_UNAVAILABLE.</p>
            /// </remarks>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.None;

                    // Take the element enabled state into account
                    if (this.dateButtonUIElement.Enabled == false)
                    {
                        state |= AccessibleStates.Unavailable;
                    }
                    else if (this.DateButtonUIElement.DateButton.Visible == false)
                    {
                        state |= AccessibleStates.Invisible;
                    }

                    // Return offscreen state if we have an empty bounding rectangle.
                    if (this.Bounds.IsEmpty)
                        state |= AccessibleStates.Offscreen;

                    return state;
                }
            }
            #endregion // State

            #region Value
            /// <summary>
            /// Always returns "".
            /// </summary>
            public override string Value
            {
                get
                {
                    return String.Empty;
                }
                set
                {
                    // Do nothing.
                }
            }
            #endregion // Value

            #region DateButtonUIElement
            internal DateButtonUIElement DateButtonUIElement
            {
                get { return this.dateButtonUIElement; }
            }
            #endregion //DateButtonUIElement
        }
		#endregion //DateButtonAccessibleObject class

		#endregion Base class overrides
    }
}
