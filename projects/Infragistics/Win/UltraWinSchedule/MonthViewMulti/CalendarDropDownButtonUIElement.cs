using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	/// <summary>
	/// Defines an <see cref="EditorWithTextBaseDropDownButtonUIElement"/> that provides access to the attributes for a <see cref="CalendarComboEditorUIElement"/>.
	/// </summary>
    public class CalendarDropDownButtonUIElement : EditorWithTextBaseDropDownButtonUIElement
    {
		#region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="CalendarDropDownButtonUIElement"/>.
        /// </summary>
        /// <param name="parent"></param>
        public CalendarDropDownButtonUIElement(EmbeddableUIElementBase parent) : base( parent )
        {
        }
		#endregion Constructor

		#region Base class overrides

			#region InitAppearance

        /// <summary>
        /// Called when the element should initialize it's appearance.
        /// </summary>
        /// <param name="appearance">Appearance structure to populate with attribute information</param>
        /// <param name="requestedProps">The request properties for the resolve operation</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The appearance is resolved from the combo only when hosted directly by an
            // UltraCalendarCombo; otherwise only the base appearance applies.
            UltraCalendarCombo combo = this.Control as UltraCalendarCombo;

            if (combo != null)
                combo.ResolveDropDownButtonAppearance(ref appearance, ref requestedProps, this.ButtonState);

            // The base always runs afterwards to fill whatever the combo left unresolved.
            base.InitAppearance(ref appearance, ref requestedProps);
        }

			#endregion InitAppearance

			#region ButtonStyle

        /// <summary>
        /// Returns the style of button that should be drawn
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                UIElementButtonStyle resolvedButtonStyle = UIElementButtonStyle.Default;
                UltraCalendarCombo combo = this.Control as UltraCalendarCombo;

                if (combo != null)
                {
                    UltraCalendarComboRole role = combo.ComponentRole as UltraCalendarComboRole;
                    AppStyling.UIRole uiRole = null != role ? role.GetRole(CalendarComboApplicationStylingRole.CalendarComboDropDownButton) : null;

                    resolvedButtonStyle = combo.GetResolvedButtonStyle( UIElementButtonStyle.Default, uiRole );
                }
                
                // When neither the role nor the control set a style, the base class style is used
                // instead of forcing a default.
                return resolvedButtonStyle == default(UIElementButtonStyle) ? base.ButtonStyle : resolvedButtonStyle;
            }
        }

			#endregion ButtonStyle
			
		#region UIRole
        /// <summary>
        /// Returns the UIRole object for this element which exposes the StyleSet and StyleSheet that are in effect for this element's role
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraControlBase combo = this.Control as UltraControlBase;

                if (combo != null)
                {
                    Infragistics.Win.AppStyling.ComponentRole role = combo.ComponentRole;

                    if (role != null)
                    {
                        // For a calendar combo the typed role enum is used. Other UltraControlBase
                        // hosts look the role up by name.
                        UltraCalendarCombo calCombo = combo as UltraCalendarCombo;
                        if (calCombo != null)
                        {
                            UltraCalendarComboRole ccRole = calCombo.ComponentRole as UltraCalendarComboRole;
                            return ccRole.GetRole(CalendarComboApplicationStylingRole.CalendarComboDropDownButton);
                        }
                        else
                        {
                            return role.GetRole("CalendarComboDropDownButton");
                        }
                    }
                }

                return null;
            }
        }
		#endregion UIRole

		#endregion Base class overrides
    }
}
