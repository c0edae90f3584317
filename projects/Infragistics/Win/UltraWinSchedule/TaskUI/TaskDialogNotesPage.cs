/*
 * Lets a user view and edit a task's notes in a formatted text editor, with a row of buttons that
 * pick a font and color, set text alignment or open the editor's image dialog. Formatting is
 * applied by passing "Name: value" style strings to the editor's EditInfo.ApplyStyle. InitDialog
 * loads the notes, lays out the buttons, sets the label text and then applies enablement, in that
 * order. UpdateTask writes the editor's value back to the current task and reports failure through
 * its out parameter instead of throwing.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;

using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGanttView;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
    [ToolboxItem(false)]
    internal partial class TaskDialogNotesPage: TaskDialogPageControl
    {
        public TaskDialogNotesPage() : 
            base()
        {
            // Only the designer-built controls exist here; loading the task's notes, layout and
            // enablement wait for InitDialog.
            this.InitializeComponent();            
        }

        private void InitializeLocalizableDialogStrings()
        {
            this.lblNotes.Text = SR.GetString("TaskDialog_lblNotes");            
        }

        private void PositionButtons()
        {
            // With the designer's 24-pixel button widths, the lefts come out as 2, 28, 54, 80 and
            // 106.
            int padding = 2;  // buttons are graphically nice when the padding is 2

            //Dont need height because buttons are being positioned linearly on the container panel
            int ClientAreaHeight = buttonContainerPanel.ClientArea.Height;
            int top = padding;
            int left;

            left = padding;
            btnFontDialog.Location = new System.Drawing.Point(left, top);

            // Each left is the previous button's right edge plus the padding, so the buttons stay
            // in one row in the order font, left, center, right, object.
            left = btnFontDialog.Location.X + btnFontDialog.Width + padding;
            btnLeftAlign.Location = new System.Drawing.Point(left, top);

            left = btnLeftAlign.Location.X + btnLeftAlign.Width + padding;
            this.btnCenterAlign.Location = new System.Drawing.Point(left, top);

            left = btnCenterAlign.Location.X + btnCenterAlign.Width + padding;
            this.btnRightAlign.Location = new System.Drawing.Point(left, top);
            
            left = btnRightAlign.Location.X + btnRightAlign.Width + padding;
            this.btnObject.Location = new System.Drawing.Point(left, top);
        }

        private void btnFontDialog_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DialogResult diagResult = this.fontDialogForNotes.ShowDialog();
            // Cancelling the dialog leaves the editor's styles unchanged.
            if (diagResult == DialogResult.OK) //Only update properties if the user clicked 'OK'
            {
                //Set font family.
                string fontName = this.fontDialogForNotes.Font.Name;
                // For example, choosing Arial at 10 points sends "Font-family: Arial", then the
                // color styles, then "Font-size: 10".
                this.formattedTxtEditorNotes.EditInfo.ApplyStyle("Font-family: " + fontName, false);
                                
                this.ApplyFontForeColor();
                
                //Set font size.
                string fontSize = this.fontDialogForNotes.Font.Size.ToString();
                this.formattedTxtEditorNotes.EditInfo.ApplyStyle("Font-size: " + fontSize, false); 
            }
        }

        private void btnLeftAlign_Click(object sender, EventArgs e)
        {
            string left = this.GetStyleStringForTextStyle(TextStyleType.Left);
            this.AlignText(left);    
        }

        private void btnCenterAlign_Click(object sender, EventArgs e)
        {
            string center = this.GetStyleStringForTextStyle(TextStyleType.Center);
            this.AlignText(center);
        }

        private void btnRightAlign_Click(object sender, EventArgs e)
        {
            string right = this.GetStyleStringForTextStyle(TextStyleType.Right);
            this.AlignText(right);
        }

        private void btnObject_Click(object sender, EventArgs e)
        {
            this.formattedTxtEditorNotes.EditInfo.ShowImageDialog(); 
        }

        private void AlignText(string key)
        {         
            // Alignment calls pass true as ApplyStyle's second argument, while the font and color
            // calls pass false.
            this.formattedTxtEditorNotes.EditInfo.ApplyStyle("Text-align: " + key, true);             
        }

        /// <summary>
        /// No button on this page passes Justify, and any value not matched by a case returns
        /// string.Empty.
        /// </summary>
        private string GetStyleStringForTextStyle(TextStyleType textFormat)
        {
            string s = string.Empty;
            switch (textFormat)
            {
                case TextStyleType.Center:
                    s = "Center";
                    break;
                case TextStyleType.Left:
                    s = "Left";
                    break;
                case TextStyleType.Right:
                    s = "Right";
                    break;
                case TextStyleType.Justify:
                    s = "Justify";
                    break;
            }
            return s;
        }

        private void ApplyFontForeColor()
        {
            Color foreColor = this.fontDialogForNotes.Color;
            // ColorTranslator.ToHtml returns the color's name for named colors such as Red and a
            // "#RRGGBB" value otherwise.
            string styleString = System.Drawing.ColorTranslator.ToHtml(foreColor);

            this.formattedTxtEditorNotes.EditInfo.ApplyStyle("Color: " + styleString, false);
            // The color picked in the font dialog sets both the text color and the border color.
            this.formattedTxtEditorNotes.EditInfo.ApplyStyle("Border-color: " + styleString, false);            
        }

        /// <summary>
        /// Values run from 1 to 4 and are only read by the switch in GetStyleStringForTextStyle.
        /// </summary>
        private enum TextStyleType
        {
            Left = 1,
            Center = 2,
            Right = 3,
            Justify = 4
        }

        private void InitializePropertiesOfChildControls()
        {
            // When task settings are off, the editor and all five buttons are disabled whatever
            // the Notes field's activation is.
            if (!this.IsTaskSettingsEnabled)
            {
                this.formattedTxtEditorNotes.Enabled = false;
                this.btnCenterAlign.Enabled = false;                
                this.btnFontDialog.Enabled = false;
                this.btnLeftAlign.Enabled = false;
                this.btnObject.Enabled = false;
                this.btnRightAlign.Enabled = false;
            }
            else
            {
                //Check for Task.Notes to see if field is readonly                
                ResolvedTaskSettings currentTaskSettings = this.CurrentTaskResolvedTaskSettings;                                
                
                Activation notesActivation = currentTaskSettings.GetCellActivation(TaskField.Notes);

                switch (notesActivation)
                {
                    // ActivateOnly and NoEdit make only the editor read-only, so the formatting
                    // buttons stay enabled.
                    case Activation.ActivateOnly:
                    case Activation.NoEdit:
                        this.formattedTxtEditorNotes.ReadOnly = true;
                        break;
                    case Activation.Disabled:
                        this.formattedTxtEditorNotes.Enabled = false;
                        this.btnCenterAlign.Enabled = false;
                        this.btnFontDialog.Enabled = false;
                        this.btnLeftAlign.Enabled = false;
                        this.btnObject.Enabled = false;
                        this.btnRightAlign.Enabled = false;
                        break;
                    default: // includes - ActivationAllowEdit                        
                        break;
                }
            }         

            int TEXT_MARGIN_DEFAULT_VALUE = 3;

            //Size the Notes label to its text.
            Size lbltxtSize = TextRenderer.MeasureText(this.lblNotes.Text, this.lblNotes.Font);
            // Width is the measured text plus three margins of 3 pixels, so text measuring 40
            // pixels gives a 49-pixel label. This reads the text set by
            // InitializeLocalizableDialogStrings, so it must run after that call.
            this.lblNotes.Size = new Size(lbltxtSize.Width + (3 * TEXT_MARGIN_DEFAULT_VALUE), lbltxtSize.Height);
        }

        internal override void InitDialog(TaskDialog dialog)
        {
            base.InitDialog(dialog);

            Task currentTaskInDialog = dialog.CurrentTask;
            // Without a current task the editor is cleared, so nothing from an earlier task
            // carries over.
            if (currentTaskInDialog != null)
            {
                this.formattedTxtEditorNotes.EditInfo.Editor.Value = currentTaskInDialog.Notes;
            }
            else
            {
                this.formattedTxtEditorNotes.EditInfo.Editor.Value = string.Empty;
            }
            
            this.PositionButtons();
            this.InitializeLocalizableDialogStrings();
            this.InitializePropertiesOfChildControls();
        }

        internal override bool UpdateTask(out System.Exception exception)
        {
            exception = null;

            try
            {
                // Any exception thrown while reading the editor's value or setting Notes is
                // caught, handed back in exception, and reported as false.
                this.CurrentTask.Notes = this.formattedTxtEditorNotes.EditInfo.Editor.Value.ToString();
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }

            return true;
        }
    }
}
