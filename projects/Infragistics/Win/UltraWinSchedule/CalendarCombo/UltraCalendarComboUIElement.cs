using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
    /// <summary>
    /// The UIElement of the <see cref="UltraCalendarCombo"/> control.
    /// </summary>
    public class UltraCalendarComboUIElement : ControlUIElementBase
    {
        #region Member Vars

        CalendarComboEditorUIElement calendarComboElement;
        
        #endregion // Member Vars

        #region Constructor

        /// <summary>
        /// Constructor.
        /// Initializes a new instance of the <see cref="UltraCalendarComboUIElement"/> class.
        /// </summary>
        /// <param name="owningControl">Owning control of the UIElement</param>
        public UltraCalendarComboUIElement(UltraCalendarCombo owningControl) : 
            base(owningControl, owningControl)
        {
        }

        #endregion Constructor

        #region Properties

        #region UltraCalendarCombo

        /// <summary>
        /// Returns the control that owns this embeddable element.
        /// </summary>
        public UltraCalendarCombo UltraCalendarCombo
        {
            get
            {
                return (UltraCalendarCombo)this.UltraControl;
            }
        }
        #endregion //UltraCalendarCombo

        #region CalendarComboElement

        private CalendarComboEditorUIElement CalendarComboElement
        {
            get
            {
                // The editor element is created once and reused on every layout pass, so its state
                // survives repositioning.
                if (this.calendarComboElement == null)
                {
                    // The fixed flag arguments are passed straight through to the
                    // CalendarComboEditorUIElement constructor.
                    this.calendarComboElement = new
                    CalendarComboEditorUIElement(this,
                                                    this.UltraCalendarCombo.EmbeddableOwner,
                                                    this.UltraCalendarCombo.Editor,
                                                    null, true, false, true, false);
                }

                return this.calendarComboElement;
            }
        }
        #endregion //CalendarComboElement

        #region BorderStyle

        /// <summary>
        /// Returns border style UIElementBorderStyle.None
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }
        #endregion //BorderStyle

        #endregion // Properties

        #region Methods

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance appData structure
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.UltraCalendarCombo.ResolveAppearance(ref appearance, ref requestedProps);
            base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion //InitAppearance

        #region PositionChildElements

        /// <summary>
        /// Positions any child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // We dont support bordersinsidebordersbordersize/padding. Use RectInsideBorders
            UIElementsCollection childElements = this.ChildElements;

            // The child list is rebuilt from scratch on each pass and always holds exactly this
            // one editor element.
            childElements.Clear();

            UIElement calendarComboElement = this.CalendarComboElement;
            // RectInsideBorders is used as is, with no extra padding applied.
            calendarComboElement.Rect = this.RectInsideBorders;
            childElements.Add( calendarComboElement );

        }
        #endregion // PositionChildElements

        #region KeyActionMappings

        /// <summary>
        /// Returns the collection of key action mappings for this type of element.
        /// </summary>
        protected override KeyActionMappingsBase KeyActionMappings
        {
            get
            {
                return this.UltraCalendarCombo.KeyActionMappings;
            }
        }
        #endregion //KeyActionMappings

        #region CurrentState

        /// <summary>
        /// Returns the current state of this element.
        /// </summary>
        protected override long CurrentState
        {
            get
            {
                return (long)this.UltraCalendarCombo.CurrentState;
            }
        }
        #endregion //CurrentState

        #region PerformKeyAction

        /// <summary>
        /// Performs a specific action.
        /// </summary>
        /// <param name="actionCode">Action to be performed.</param>
        /// <param name="shift">True if shift is pressed.</param>
        /// <param name="control">True if control is pressed.</param>
        protected override bool PerformKeyAction(Enum actionCode, bool shift, bool control)
        {
            // Only CalendarComboAction values are expected here. Any other enum type makes the
            // cast throw.
            return this.UltraCalendarCombo.PerformAction((CalendarComboAction)actionCode, shift, control);
        }
        #endregion //PerformKeyAction

        #region DrawBackColor

        /// <summary>
        /// Called from the object's draw method (DrawImpl) to draw the back color.
        /// </summary>
        /// <param name="drawParams">Structure containg parameters used to draw the background.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // we don't need to draw the background, since we fill the rect with our button and text UIElements
        }
        #endregion //DrawBackColor   

        #region OnPreMouseDown

        /// <summary>
        /// Handles the pre-mousedown but takes care of focus transfer manually.
        /// </summary>
        /// <param name="msgInfo">Message info of WM_LBUTTONDOWN.</param>
        protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
        {	
            // don't allow igalndarcombo control change its selected dates therefore we need to manually
            // transfer focus to the control
            Control control = this.Control;

            // Focus is moved to the control by hand before the base handling runs, so the click
            // does not reach the child elements while the control is still unfocused.
            if (control.Enabled && !control.ContainsFocus)
            {
                ScheduleUtilities.FocusIGControl(control);

                // If the control still doesn't have the focus then don't activate the child
                // element.
                bool focused = control.ContainsFocus;

                // Returning true swallows the click when focus could not be taken, so child
                // elements are never activated without focus.
                if (!focused)
                    return true;
            }

            return base.OnPreMouseDown(ref msgInfo);
        }
        #endregion //OnPreMouseDown

        #region UIRole

        /// <summary>
        /// <see cref="UIRole"/> implementation.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                UltraCalendarCombo control = this.Control as UltraCalendarCombo;
                UltraCalendarComboRole role = control.ComponentRole as UltraCalendarComboRole;
                // Both casts are used without a null check, so this property expects to be hosted
                // on an UltraCalendarCombo whose ComponentRole is an UltraCalendarComboRole.
                return role.GetRole(CalendarComboApplicationStylingRole.CalendarComboControlArea);
            }
        }
        #endregion //UIRole
		
        #endregion //Methods
    }
}
