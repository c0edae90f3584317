/*
 * Provides a text editor with a drop-down calculator for numeric values. Dropping down first
 * attaches the calculator host to this editor, then resets the calculator and, depending on the
 * style, replays the current text into it as button presses. While the calculator is open, key
 * strokes from the embedded text box go to the calculator instead of the text, and Return or the
 * equals key can close it. The calculator's display value becomes the drop-down value, and the
 * host decides whether it is committed. Display text is converted to decimal where possible.
 */
namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    using Infragistics.Shared;
    using Infragistics.Win;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class CalcDropDownEditor : EditorWithTextAndDropDownBase, IEmbeddableTextBoxListener
    {
        internal const string AppStylingSharedObjectName = "CalcDropDownEditor";
        private UltraCalculatorDropDown ultraCalculatorDropDown;
        /// <summary>
        /// Set when a key down closed the drop-down, so that the key press that follows can be
        /// swallowed once.
        /// </summary>
        private bool lastKeyDownCausedCloseUp;
        /// <summary>
        /// True only when the parameterless constructor created the drop-down control itself.
        /// OnDispose disposes the control only in that case and leaves a passed-in control to its
        /// owner.
        /// </summary>
        private bool createdDropdownControl;

        public CalcDropDownEditor()
        {
            this.ultraCalculatorDropDown = new UltraCalculatorDropDown();
            this.createdDropdownControl = true;
        }

        public CalcDropDownEditor(UltraCalculatorDropDown control)
        {
            // A null control is rejected, so every constructor leaves ultraCalculatorDropDown set.
            if (control == null)
            {
                throw new Exception(SR.GetString("LER_CalcDropDownEditor_ControlParameterCannotBeNull"));
            }
            this.ultraCalculatorDropDown = control;
        }

        public CalcDropDownEditor(EmbeddableEditorOwnerBase defaultOwner, UltraCalculatorDropDown control) : base(defaultOwner)
        {
            if (control == null)
            {
                throw new Exception(SR.GetString("LER_CalcDropDownEditor_ControlParameterCannotBeNull"));
            }
            this.ultraCalculatorDropDown = control;
        }

        public override Infragistics.Win.EmbeddableEditorBase Clone(Infragistics.Win.EmbeddableEditorOwnerBase defaultOwner)
        {
            // The clone shares this editor's drop-down control through the two-argument
            // constructor, which leaves createdDropdownControl false, so disposing the clone does
            // not dispose the shared control.
            CalcDropDownEditor editor = new CalcDropDownEditor(defaultOwner, this.ultraCalculatorDropDown);
            editor.InitializeFrom(this);
            return editor;
        }

        protected override object GetAutoConvertedDestinationValue(ConversionDirection direction, object sourceVal, System.Type destinationType, out bool isValidConversion, Infragistics.Win.EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            if (direction == Infragistics.Win.ConversionDirection.DisplayToEditor)
            {
                // This branch always reports a valid conversion and returns text that does not
                // parse as decimal unchanged: "12.5" becomes 12.5m, "abc" stays "abc", and null
                // stays null.
                object value = sourceVal;
                isValidConversion = true;
                if (value != null)
                {
                    try
                    {
                        value = decimal.Parse(value.ToString());
                    }
                    catch
                    {
                    }
                }
                return value;
            }
            return base.GetAutoConvertedDestinationValue(direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext);
        }

        protected override EditorWithTextAndDropDownUIElementBase CreateEmbeddableUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
        {
            return new EmbeddableCalcDropDownUIElement(parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
        }

        protected override bool DoDropDown()
        {
            // The host is attached before the base drops it down, so it is tied to this editor
            // when it is shown.
            this.UltraCalculatorDropDown.CalcDropDownHost.AttachToCalcDropDownEditor(this);
            return base.DoDropDown();
        }

        protected override void InitControlToDropValue()
        {
            this.UltraCalculatorDropDown.CalcDropDownHost.ResetControl();
            this.Calculator.Clear();
            // In KeepCurrentValue style the text is first checked with decimal.Parse, and any
            // exception clears the calculator in the catch, so empty or non-numeric text leaves it
            // blank.
            if (this.UltraCalculatorDropDown.CaclulatorDropDownStyle == CaclulatorDropDownStyle.KeepCurrentValue)
            {
                try
                {
                    decimal.Parse(this.TextBox.Text);
                    // Each character is pushed as a button, and a leading minus adds a final "+/-"
                    // press; for "-12" the pushes are "-", "1", "2", then "+/-".
                    for (int i = 0; i < this.TextBox.Text.Length; i++)
                    {
                        this.Calculator.PushButton(this.TextBox.Text[i].ToString());
                    }
                    if (this.TextBox.Text.StartsWith("-"))
                    {
                        this.Calculator.PushButton("+/-");
                    }
                }
                catch
                {
                    this.Calculator.Clear();
                }
            }
        }

        public override Type GetEmbeddableElementType()
        {
            return typeof(EmbeddableCalcDropDownUIElement);
        }

        protected override void OnDispose()
        {
            if (this.createdDropdownControl && (this.ultraCalculatorDropDown != null))
            {
                this.ultraCalculatorDropDown.Dispose();
            }
            base.OnDispose();
        }

        public override bool IsInputKey(Keys keyData)
        {
            if (!base.IsInEditMode)
            {
                return false;
            }
            // Return and Escape are not claimed while the drop-down is closed. Any other key in
            // edit mode counts as input only if the calculator takes it.
            if (((keyData == Keys.Return) || (keyData == Keys.Escape)) && !base.IsDroppedDown)
            {
                return false;
            }
            return this.Calculator.InternalIsInputKey(keyData);
        }

        void IEmbeddableTextBoxListener.OnKeyDown(KeyEventArgs e)
        {
            // The key is routed to the calculator only while it is dropped down and accepts the
            // key. Return, or Oemplus when AutoCloseUpOnEquals is set, then closes it, and the key
            // is marked handled so the text box ignores it.
            if (base.IsDroppedDown && this.Calculator.InternalIsInputKey(e.KeyData))
            {
                this.Calculator.ProcessKeyDown(e.KeyData);
                if ((e.KeyData == Keys.Return) || ((e.KeyData == Keys.Oemplus) && this.UltraCalculatorDropDown.AutoCloseUpOnEquals))
                {
                    this.lastKeyDownCausedCloseUp = true;
                    this.CloseUp();
                }
                e.Handled = true;
            }
        }

        void IEmbeddableTextBoxListener.OnKeyPress(KeyPressEventArgs e)
        {
            if (base.IsDroppedDown)
            {
                e.Handled = true;
            }
            // After a closing key down, IsDroppedDown is already false, so this flag is what keeps
            // that key's character out of the text box. Clearing it means only one key press is
            // swallowed.
            if (this.lastKeyDownCausedCloseUp)
            {
                this.lastKeyDownCausedCloseUp = false;
                e.Handled = true;
            }
        }

        public override object Value
        {
            get
            {
                if (!base.IsInEditMode)
                {
                    throw new ArgumentException(SR.GetString("LE_ArgumentException_15"));
                }
                bool success = false;
                string error = null;
                object returnValue = base.GetDataFilteredDestinationValue(Infragistics.Win.ConversionDirection.DisplayToEditor, ref success, base.ElementBeingEdited.Owner, base.ElementBeingEdited.OwnerContext, ref error);
                // If a data filter handles display-to-editor conversion, a failure throws its
                // error or a generic message. Without one, a non-null EditorValue is returned
                // before falling back to throwing.
                if (!success)
                {
                    if ((base.DataFilter != null) && (base.CanHandleConversionInternal(Infragistics.Win.ConversionDirection.DisplayToEditor) == DefaultableBoolean.True))
                    {
                        if (error == null)
                        {
                            throw new Exception(SR.GetString("LE_Exception_140"));
                        }
                        throw new Exception(error);
                    }
                    if (base.EditorValue != null)
                    {
                        return base.EditorValue;
                    }
                    if (error == null)
                    {
                        throw new Exception(SR.GetString("LE_Exception_140"));
                    }
                    throw new Exception(error);
                }
                return returnValue;
            }
            set
            {
                base.Value = value;
            }
        }

        public override bool CanRenderType(System.Type type)
        {
            // With a data filter set, every type is accepted. Without one, decimal, int, long,
            // float, double and string pass directly, and any other type passes only if its
            // TypeConverter converts to decimal; a null type returns false.
            if (base.DataFilter == null)
            {
                TypeConverter converter;
                if (((typeof(decimal) == type) || (typeof(int) == type)) || (((typeof(long) == type) || (typeof(float) == type)) || ((typeof(double) == type) || (typeof(string) == type))))
                {
                    return true;
                }
                if ((type != null) && (converter = TypeDescriptor.GetConverter(type)) != null && converter.CanConvertTo(typeof(decimal)))
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        public override bool CanEditType(System.Type type)
        {
            // Same rules as CanRenderType, so editable types match renderable ones.
            if (base.DataFilter == null)
            {
                TypeConverter converter;
                if (((typeof(decimal) == type) || (typeof(int) == type)) || (((typeof(long) == type) || (typeof(float) == type)) || ((typeof(double) == type) || (typeof(string) == type))))
                {
                    return true;
                }
                if ((type != null) && (converter = TypeDescriptor.GetConverter(type)) != null && converter.CanConvertTo(typeof(decimal)))
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        protected override System.Windows.Forms.Control ControlToDrop
        {
            get
            {
                return this.UltraCalculatorDropDown.CalcDropDownHost;
            }
        }

        protected override object ControlToDropValue
        {
            get
            {
                // The calculator's display value is what the drop-down hands back on close up, and
                // ShouldCommitControlToDropValue leaves the commit decision to the host.
                return this.Calculator.DisplayValue;
            }
        }

        protected UltraCalculatorDropDown UltraCalculatorDropDown
        {
            get
            {
                return this.ultraCalculatorDropDown;
            }
        }

        protected UltraCalculator Calculator
        {
            get
            {
                return this.UltraCalculatorDropDown.CalcDropDownHost.UltraCalculator;
            }
        }

        protected override bool ShouldCommitControlToDropValue
        {
            get
            {
                return this.UltraCalculatorDropDown.CalcDropDownHost.ShouldCommitControlValue();
            }
        }
    }
}
