/*
 * A numeric up-down whose Value follows the number while it is typed, and whose Text is hidden.
 * The shared field currentValue holds the current number. It is refreshed from base.Value whenever
 * the base raises a value change, and from the parsed edit text whenever that text is in range.
 * Text changes and the base's validation calls only parse. Leaving the control commits the text
 * through the base validation.
 */
using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
        public class NonTextNumericUpDown : NumericUpDown
        {
            private const string TextNotSupportedMessage="The Text property is not supported. Use the Value property.";
            /// <summary>
            /// Can run ahead of base.Value while the user types, holding a parsed number the base
            /// has not yet committed.
            /// </summary>
            private decimal currentValue;

            internal NonTextNumericUpDown()
            {
            }

            /// <summary>
            /// Declared with new, so the exception only comes through references of this type; code
            /// in this class reads base.Text instead.
            /// </summary>
            internal new string Text
            {
                get
                {
                    throw new NotSupportedException(NonTextNumericUpDown.TextNotSupportedMessage);
                }
                set
                {
                    throw new NotSupportedException(NonTextNumericUpDown.TextNotSupportedMessage);
                }
            }

            /// <summary>
            /// The getter can return a typed number that is not committed yet; the setter writes
            /// the base value, and currentValue follows through the OnValueChanged override.
            /// </summary>
            internal new decimal Value
            {
                get
                {
                    return currentValue;
                }
                set
                {
                    base.Value=value;
                }
            }

            protected override void OnTextChanged(EventArgs e)
            {
                // Parses on every keystroke so that Value follows the typing.
                ValidateValue(false);
                base.OnTextChanged (e);
            }

            protected override void OnValueChanged(EventArgs e)
            {
                // Keeps currentValue in step when the spin buttons or the base's own validation
                // change the value.
                currentValue=base.Value;
                base.OnValueChanged (e);
            }

            protected override void OnLeave(EventArgs e)
            {
                ValidateValue(true);
                base.OnLeave (e);
            }

            protected override void OnEnter(EventArgs e)
            {
                // Selects all the text on entry, so typing replaces the old number.
                Select(0,base.Text.Length);
                base.OnEnter (e);
            }

            /// <summary>
            /// Routes the base's validation calls to the non-committing path; only OnLeave commits
            /// the text into base.Value.
            /// </summary>
            protected override void ValidateEditText()
            {
                ValidateValue(false);
            }

            private void ValidateValue(bool commit)
            {
                decimal previousValue=currentValue;
                decimal parsedValue=0;
                bool isValid=true; 
                if (commit)
                {
                    // The commit path lets the base parse the text into base.Value, then copies
                    // the result.
                    base.ValidateEditText();
                    currentValue=base.Value;
                    return;                    
                }
                try
                {
                    // Parses in the current culture; empty or non-numeric text throws and is
                    // treated as invalid.
                    parsedValue=decimal.Parse(base.Text);
                    // Out-of-range text leaves currentValue unchanged and raises nothing: with
                    // Minimum 0 and Maximum 100, "150" is ignored, while "42" becomes the value.
                    if (parsedValue<Minimum)
                    {
                        isValid=false;
                    }
                    else if (parsedValue > Maximum)
                    {
                        isValid=false;
                    }
                }
                catch
                {
                      isValid=false;
                }
                if (isValid)
                {
                    currentValue=parsedValue;
                    if (currentValue!=previousValue)
                    {
                       // Raised only when the number actually changed.
                       RaiseValueChanged(EventArgs.Empty);
                    }
                }
                return;
            }
            private void RaiseValueChanged(EventArgs e)
            {
                // Calls the base handler directly; the override would overwrite currentValue with
                // the older base.Value.
                base.OnValueChanged(e);
            }
        }     
}
