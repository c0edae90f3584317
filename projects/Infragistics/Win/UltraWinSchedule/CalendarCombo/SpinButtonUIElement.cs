using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.Operations;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	#region SpinButtonUIElement class

	/// <summary>
	/// UIElement that takes care of drawing and handling behavior for custom CalendarCombo SpinButtons.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class represents the single button used when the DateTimePicker has spinners. The parent of this class is
	/// either the <see cref="CalendarComboEditorUIElement"/> when the DateTimePicker is 'Editable' and outside of edit-mode,
	/// to allow style methods to intercept and customize the UIElement tree for this editor while NOT in editmode, or
	/// the EditAreaUIElement when the DateTimePicker is in edit-mode.</p>
	/// </remarks>
	public class SpinButtonUIElement : Infragistics.Win.SpinButtonUIElement
    {
        /// <summary>
        /// Represents the CalendarCombo
        /// </summary>
        private UltraCalendarCombo calendarCombo;

		#region Constructor

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="parent">UIELement representing the control</param>
        /// <param name="autoRepeatDelay">Timer interval for spin repeats</param>
        /// <param name="initialDelay">Timer interval before first repeat</param>
		public SpinButtonUIElement( UIElement parent, int autoRepeatDelay, int initialDelay )
			: base( Orientation.Vertical, parent, autoRepeatDelay, initialDelay )
		{
            // When the button is hosted directly on the control, the control supplies the combo.
            this.calendarCombo = this.Control as UltraCalendarCombo;
            
            // Otherwise the button sits inside an embeddable editor element, and the combo is
            // reached through the editor.
            if ( this.calendarCombo == null )
            {
                EmbeddableUIElementBase editorElement = this.Parent as EmbeddableUIElementBase;

                if ( editorElement != null )
                {
                    CalendarComboEditor editor = editorElement.Editor as CalendarComboEditor;
                    if ( editor != null )
                    {
                        this.calendarCombo = editor.CalendarComboControl;
                    }
                }
            }
		}
		#endregion //Constructor

        #region Base Class Overrides

        #region SpinButtonClick

        /// <summary>
        /// Called when the button is clicked.
        /// </summary>
        /// <param name="direction">The ScrollButton that was clicked</param>
        protected override void SpinButtonClick(ScrollButton direction)
        {
            // dont need to spin the control if there is no connection to the calendarcombo control
            if (this.calendarCombo == null)
                return;

            // dont include spinning, if the control is not in these userstates
            EmbeddableUIElementBase embeddableParent = this.Parent as EmbeddableUIElementBase;
            // The read-only and enabled state comes from the embeddable owner. Without an
            // embeddable parent the spin goes ahead unchecked.
            if (embeddableParent != null)
            {
                if (embeddableParent.Owner.IsReadOnly(embeddableParent.OwnerContext) ||
                         !embeddableParent.Owner.IsEnabled(embeddableParent.OwnerContext))
                {
                    return;
                }
            }

            // The direction is passed through unchanged, so the combo decides how far one click
            // moves the date.
            this.calendarCombo.Spin(direction);
        }

        #endregion // SpinButtonClick

        #region CanSpin

        /// <summary>
        /// Called when the control needs to determine if the button can perform a spin action.
        /// </summary>
        /// <param name="direction">The direction in which the spin action will occur</param>
        protected override bool CanSpin( ScrollButton direction)
        {
            // dont include spinning, if the control is not in these userstates
            EmbeddableUIElementBase embeddableParent = this.Parent as EmbeddableUIElementBase;
            // This uses the same read-only and disabled gate as SpinButtonClick, so the button
            // shows as unavailable in exactly the cases where a click would be ignored.
            if ( embeddableParent != null )
            {
                if ( embeddableParent.Owner.IsReadOnly( embeddableParent.OwnerContext ) ||
                         !embeddableParent.Owner.IsEnabled( embeddableParent.OwnerContext ) )
                {
                    return false;
                }
            }

            // there is no connection to the calendarcombo control, let the base determine if it can spin
            if (this.calendarCombo == null)
                return base.CanSpin(direction);
            else
                return this.calendarCombo.CanSpin(direction);
        }

        #endregion //CanSpin

        #region ButtonStyle

        /// <summary>
        /// Returns the ButtonStyle which should be used when drawing this
        /// UIElement. The calendarcombo editor can change this element's style through ResolveButtonStateInfo.
        /// </summary>
        protected override UIElementButtonStyle ButtonStyle
        {
            get
            {
                // The button can be nested more deeply than one level, so the editor element is
                // found by walking up through ancestors rather than taking the immediate parent.
                CalendarComboEditorUIElement parentElement = this.GetAncestor( typeof( CalendarComboEditorUIElement ) ) as CalendarComboEditorUIElement;

                if ( parentElement == null )
                    return UIElementButtonStyle.Default;

                UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;
                parentElement.Owner.GetButtonStyle( parentElement.OwnerContext, out buttonStyle );

                // An owner that leaves the style at Default gets a plain Button style. A Default
                // value never reaches the drawing code from here.
                if (buttonStyle == UIElementButtonStyle.Default)
                    return UIElementButtonStyle.Button;

                return buttonStyle;
            }
        }
        #endregion //ButtonStyle    

        #region ButtonStyleInternal
        /// <summary>
        /// Exposes the protected ButtonStyle so the child scroll buttons can draw with the same
        /// style as this element.
        /// </summary>
        internal UIElementButtonStyle ButtonStyleInternal
        { 
            get
            {
                return this.ButtonStyle;
            }
        }
        #endregion //ButtonStyleInternal

        #region InitAppearance

        /// <summary>
        /// Resolves the button appearance.
        /// </summary>
        /// <param name="appData">AppearanceData to be filled in</param>
        /// <param name="flags">AppearancePropFlags used</param>
        protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            // the parent will have to be the editor, as the button is not displayed otherwise.
            CalendarComboEditorUIElement editorElement = this.GetAncestor( typeof( CalendarComboEditorUIElement ) ) as CalendarComboEditorUIElement;

            if ( editorElement == null )
            {
                base.InitAppearance( ref appData, ref flags );
                return;
            }

            // The owner's button-area appearance is resolved first. The system-colour fallbacks
            // below fill in only the properties it left unset.
            editorElement.Owner.ResolveAppearance(editorElement.OwnerContext, ref appData, ref flags, EmbeddableEditorArea.Button, editorElement.IsHotTracking);

            // The flag is cleared once the colour is filled in, so the base InitAppearance does
            // not resolve BackColor a second time.
            if ((flags & AppearancePropFlags.BackColor) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appData.BackColor = SystemColors.Control;
                flags = flags & ~AppearancePropFlags.BackColor;
            }

            if ((flags & AppearancePropFlags.ForeColor) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                bool disabled = false;
                bool readOnly = false;
                CalendarComboEditorUIElement calendarComboEditorUIElement = this.GetAncestor(typeof(CalendarComboEditorUIElement)) as CalendarComboEditorUIElement;

                if (calendarComboEditorUIElement != null)
                {
                    disabled = !calendarComboEditorUIElement.Owner.IsEnabled(calendarComboEditorUIElement.OwnerContext);
                    readOnly = calendarComboEditorUIElement.Owner.IsReadOnly(calendarComboEditorUIElement.OwnerContext);
                }

                // A disabled or read-only owner draws the arrows in a dimmed colour, matching the
                // spin refusal in CanSpin.
                if (disabled || readOnly)
                {
                    appData.ForeColor = SystemColors.ControlDark;
                }
                else
                {
                    appData.ForeColor = SystemColors.ControlText;
                }
                flags &= ~AppearancePropFlags.ForeColor;
            }

            base.InitAppearance(ref appData, ref flags);
        }
        #endregion //InitAppearance

        #region CreateSpinScrollButton

		/// <summary>
		/// Creates a new instance of the spin scroll button appropriate for the editor
		/// </summary>
		/// <param name="direction">Previous or Next</param>
		/// <param name="buttonType">used to classify visibility assignability</param>
		/// <param name="autoRepeatDelay">amount of milliseconds where auto repeat does not occur</param>
		/// <param name="initialDelay">number of auto repeats before auto repeat is enabled</param>
		protected override SpinScrollButtonUIElement CreateSpinScrollButton( ScrollButton direction,
                                                                             int autoRepeatDelay,
                                                                             int initialDelay,
                                                                             SpinButtonTypes buttonType)
		{
            // The buttonType parameter is not forwarded, so each button uses the base class's
            // default visibility type.
            return new CalendarComboSpinScrollButtonUIElement( this, direction, autoRepeatDelay, initialDelay );
		}
		#endregion //CreateSpinScrollButton

        #region OnMouseDown

        /// <summary>
        /// Called when the button receives a mousedown message.
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        /// <param name="adjustableArea">Adjustable area flag</param>
        /// <param name="captureMouseForElement">Capture flag</param>
        /// <returns></returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
            // Get the parent editor element.
            CalendarComboEditorUIElement editorElement = this.Parent as CalendarComboEditorUIElement;

            if (editorElement == null)
            {
                return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
            }
            else
            {
            // The mouse-down event is raised before the enabled check, so listeners receive it
            // even when the owner is disabled.
            bool handled = editorElement.RaiseMouseDownEvent(editorElement, e, e.Button == MouseButtons.Left);

            if ( !editorElement.Owner.IsEnabled( editorElement.OwnerContext ) )
                return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

            if ( e.Button == MouseButtons.Left )
			{
                // A left click can put the editor into edit mode before the spin is processed, if
                // the owner allows that on click.
                if (!editorElement.Editor.IsInEditMode && editorElement.Owner.EnterEditModeOnClick(editorElement.OwnerContext))
                    editorElement.Editor.EnterEditMode(editorElement);

				// If the editor is still not in edit mode, the base class never receives the
				// press, so no spin or auto-repeat starts. The result comes only from the raised
				// event.
				if ( !editorElement.Editor.IsInEditMode )
				{
                    return handled;
				}
			}

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
            }
        }
		#endregion //OnMouseDown

        #endregion //Base Class Overrides
    }
		#endregion // SpinButtonUIElement class

    #region CalendarComboSpinScrollButtonUIElement
    /// <summary>
    /// <see cref="SpinScrollButtonUIElement"/> derived class used by
    /// <see cref="C:Infragistics.Win.UltraWinEditors.SpinButtonUIElement"/> implementations.
    /// </summary>
    public class CalendarComboSpinScrollButtonUIElement : Infragistics.Win.UltraWinEditors.EditorButtonSpinScrollButtonUIElementBase
    {
        #region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent UI element</param>
		/// <param name="direction">Previous, Next, PageUp or PageDown</param>
		/// <param name="autoRepeatDelay">amount of milliseconds where auto repeat does not occur</param>
		/// <param name="initialDelay">number of auto repeats before auto repeat occurs</param>
		/// <param name="buttonType">used to classify visibility assignability</param>
		public CalendarComboSpinScrollButtonUIElement( SpinButtonUIElement parent, ScrollButton direction, 
                                            int autoRepeatDelay, int initialDelay, SpinButtonTypes buttonType )
			: base( parent, direction, autoRepeatDelay, initialDelay, buttonType )
		{
		}

		/// <summary>
        /// Constructor using the base button's default visibility type
		/// </summary>
		/// <param name="parent">Parent UI element</param>
		/// <param name="direction">Previous, Next, PageUp or PageDown</param>
		/// <param name="autoRepeatDelay">amount of milliseconds where auto repeat does not occur</param>
		/// <param name="initialDelay">number of auto repeats before auto repeat occurs</param>
        public CalendarComboSpinScrollButtonUIElement( SpinButtonUIElement parent, ScrollButton direction, 
                                                        int autoRepeatDelay, int initialDelay )
			: base( parent, direction, autoRepeatDelay, initialDelay )
		{
		}
        #endregion //Constructors

        #region ButtonStyle
        /// <summary>
        /// Returns the button style.
		/// </summary>
        protected override UIElementButtonStyle GetButtonStyle()
        {
            // The parent is always the SpinButtonUIElement that created this button, which is why
            // the result of the cast is used directly.
            SpinButtonUIElement parentElement = this.parentElement as SpinButtonUIElement;
                return parentElement.ButtonStyleInternal;
        }
        #endregion //ButtonStyle
		
    }
    #endregion //CalendarComboSpinScrollButtonUIElement
}
