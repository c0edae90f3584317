using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	/// <summary>
	/// Defines a <see cref="DependentTextUIElement"/> that provides access to the attributes for a <see cref="CalendarComboEditorUIElement"/>.
	/// </summary>
    public class EditUIElement : DependentTextUIElement
    {
		#region Private Vars
        private UltraCalendarCombo combo;
		#endregion Private Vars

		#region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="EditUIElement"/>.
        /// </summary>
        /// <param name="parent"></param>
        public EditUIElement(UIElement parent) : base(parent, (IUIElementTextProvider)parent.ControlElement.UltraControl)
        {
            // combo is null when the host control is not an UltraCalendarCombo.
            this.combo = this.Control as UltraCalendarCombo;
        }
		#endregion Constructor

		#region Methods

			#region PositionChildElements

        /// <summary>
        /// Overridden. Overriden to do nothing.
        /// </summary>
        protected override void PositionChildElements()
        {
        }

			#endregion PositionChildElements

		#endregion Methods

		#region Base class overrides

			#region InitAppearance

        /// <summary>
        /// Called when the element should initialize it's appearance.
        /// </summary>
        /// <param name="appearance">Appearance structure to populate with attribute information</param>
        /// <param name="requestedProps">The request properties for the resolve operation</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            CalendarComboEditorUIElement editorElement = this.GetAncestor(typeof(CalendarComboEditorUIElement)) as CalendarComboEditorUIElement;

            if (null == editorElement)
            {
                base.InitAppearance(ref appearance, ref requestedProps);
                return;
            }

            // Inside an editor, the owner resolves the text area appearance. The base defaults are
            // used only when the owner supplied nothing or when there is no editor ancestor.
            bool resolved = editorElement.Owner.ResolveAppearance(editorElement.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Text, editorElement.IsHotTracking);

            if (!resolved)
                base.InitAppearance(ref appearance, ref requestedProps);
        }

			#endregion InitAppearance

		#endregion Base class overrides
    }
}
