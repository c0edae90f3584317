/*
 * Drives the license-entry and evaluation-status dialogs. It fills evaluation labels, checks that
 * required text boxes are filled, and passes the trimmed name, organization and key to IR.bjo,
 * then reports the outcome in message boxes. SubmitLicense and SubmitLicenseAndClose both go
 * through SubmitLicenseCore, which validates input, calls IR.bjo and then runs either
 * CompleteLicensing or ShowLicenseError. VerifyLicenseKey checks only the key box; values derived
 * from options.TMReg by LicenseChecker.ER and akh fill the name and organization arguments. One
 * shared instance is exposed through the static Handler field.
 */
namespace Drabetro.TaskMerlin
{
    internal class LicenseDialogs
    {
        private const string EmptyText = "";
        private const string EnterNameMessage = "Please enter your Name";
        private const string EnterLicenseKeyMessage = "Please enter your License Key";
        private const string ThankYouMessage = "Thank you for licensing TaskMerlin!";
        private const string PersonalEvaluationMessage = "Personal Evaluation has been enabled";
        private const string ProfessionalEvaluationMessage = "Professional Evaluation has been enabled";
        private string messageCaption = "Drabetro TaskMerlin";
        /// <summary>
        /// Built once per instance from Product.MajorVersion. Because Handler creates the instance
        /// in a static initializer, this happens when the type is first used.
        /// </summary>
        private string licenseErrorCaption = "TaskMerlin Version " + Drabetro.TaskMerlin.App.Product.MajorVersion + " License Error";
        private string incorrectInformationMessage = "Incomplete or incorrect information.\n\nPlease double-check to be sure you have entered the information EXACTLY as shown in the instructions and that your license key details are for TaskMerlin Version " + Drabetro.TaskMerlin.App.Product.MajorVersion + ".\n\nIMPORTANT: PLEASE NOTE THAT YOU CANNOT SUBSTITUTE A DIFFERENT SPELLING OR NAME OR ORGANIZATION.\n\nIf the name or organization needs to be changed (for example, due to a spelling error), please write to \nsupport@vendor.example with the replacement information, and you will receive a new license key.";
        private string incorrectKeyMessage = "The license key has not been entered correctly.";
        /// <summary>
        /// MessageBoxIcon.Hand has the same value as MessageBoxIcon.Error, and Asterisk has the
        /// same value as Information.
        /// </summary>
        private const System.Windows.Forms.MessageBoxIcon ErrorIcon = System.Windows.Forms.MessageBoxIcon.Hand;
        private const System.Windows.Forms.MessageBoxIcon InformationIcon = System.Windows.Forms.MessageBoxIcon.Asterisk;
        private System.Windows.Forms.MessageBoxButtons messageButtons = System.Windows.Forms.MessageBoxButtons.OK;
        /// <summary>
        /// CompleteLicensing assigns this to the form's DialogResult. On a form shown with
        /// ShowDialog, setting a value other than None closes it and returns that value to the
        /// caller.
        /// </summary>
        private System.Windows.Forms.DialogResult successResult = System.Windows.Forms.DialogResult.OK;

        internal LicenseDialogs()
        {
        }

        private void ShowMessage(string text)
        {
            System.Windows.Forms.MessageBox.Show(text);
        }

        private void ShowMessage(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
        {
            System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon);
        }

        private void ShowForm(System.Windows.Forms.Form form)
        {
            form.Show();
        }

        private void FocusTextBox(System.Windows.Forms.TextBox textBox)
        {
            textBox.Focus();
        }

        /// <summary>
        /// Called only from CompleteLicensing, and only when the caller asked for a startup-info
        /// refresh.
        /// </summary>
        private void UpdateStartupInfo()
        {
            Drabetro.TaskMerlin.App.StartupForm.SetInfo();
        }

        /// <summary>
        /// The edition label is changed only when LicenseChecker.bpv is set; otherwise it keeps the
        /// text and colour the form gave it. The form is shown with Show only after both labels are
        /// filled.
        /// </summary>
        internal void UpdateEvaluationLabels(Drabetro.TaskMerlin.AppOptions options, System.Windows.Forms.Form form, System.Windows.Forms.Label editionLabel, System.Windows.Forms.Label periodLabel)
        {
            if (Drabetro.TaskMerlin.App.LicenseChecker.bpv)
            {
                editionLabel.Text = "(Professional evaluation is active)";
                editionLabel.ForeColor = System.Drawing.Color.Red;
            }

            string text;
            int num;
            // Example: if El returns 1, the text reads "1 day" plus Plural(1) and ends in
            // "remains". Any other count, including 0, ends in "remain".
            if (Drabetro.TaskMerlin.App.EvaluationPeriod.bil(options.TMReg))
            {
                text = "Your " + Drabetro.TaskMerlin.App.EvaluationPeriod.bua.ToString() + " day evaluation period has expired!";
            }
            else
            {
                num = Drabetro.TaskMerlin.App.EvaluationPeriod.El(options.TMReg);
                text = num.ToString() + " day" + Drabetro.TaskMerlin.Utils.String.Plural(num) + " of your " + Drabetro.TaskMerlin.App.EvaluationPeriod.bua.ToString() + " day evaluation period remain" + ((num == 1) ? "s" : "") + ".";
            }

            periodLabel.Text = text;
            // bil is evaluated a second time here. The period label turns IndianRed only in the
            // expired case; otherwise its colour is left as the form set it.
            if (Drabetro.TaskMerlin.App.EvaluationPeriod.bil(options.TMReg))
            {
                periodLabel.ForeColor = System.Drawing.Color.IndianRed;
            }

            this.ShowForm(form);
        }

        internal void ShowEvaluationStatus(Drabetro.TaskMerlin.AppOptions options, System.Windows.Forms.Form form, System.Windows.Forms.TextBox textBox)
        {
            // Show must come before Focus, because Control.Focus has no effect on a control that
            // is not yet visible.
            this.ShowForm(form);
            this.FocusTextBox(textBox);
        }

        internal void ShowFormAndFocus(System.Windows.Forms.Form form, System.Windows.Forms.TextBox textBox)
        {
            this.ShowForm(form);
            this.FocusTextBox(textBox);
        }

        /// <summary>
        /// Text that is only whitespace trims to EmptyText, so it counts as missing. On failure the
        /// message is shown and focus goes back to the box so the user can correct it. The method
        /// returns true only for non-blank text.
        /// </summary>
        private bool ValidateRequired(System.Windows.Forms.TextBox textBox, string message)
        {
            bool result;
            if (textBox.Text.Trim() == EmptyText)
            {
                this.ShowMessage(message);
                this.FocusTextBox(textBox);
                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }

        private void ShowLicenseError(System.Windows.Forms.Form form, bool updateStartupInfo)
        {
            this.ShowMessage(this.incorrectInformationMessage, this.licenseErrorCaption, this.messageButtons, ErrorIcon);
        }

        /// <summary>
        /// Order matters. The startup info is refreshed first, then DialogResult is set so a modal
        /// license form closes, and then the confirmation is shown. Personal gives the
        /// personal-evaluation message, Professional gives the professional one, and any other
        /// edition gives the thank-you message.
        /// </summary>
        private void CompleteLicensing(Drabetro.TaskMerlin.AppOptions options, System.Windows.Forms.Form form, bool updateStartupInfo)
        {
            if (updateStartupInfo)
            {
                this.UpdateStartupInfo();
            }

            form.DialogResult = this.successResult;
            if (Drabetro.TaskMerlin.App.EditionHelper.EditionFromRegistration(options.TMReg) == Drabetro.TaskMerlin.App.Edition.Personal)
            {
                this.ShowMessage(PersonalEvaluationMessage, this.messageCaption, this.messageButtons, InformationIcon);
            }
            else if (Drabetro.TaskMerlin.App.EditionHelper.EditionFromRegistration(options.TMReg) == Drabetro.TaskMerlin.App.Edition.Professional)
            {
                this.ShowMessage(ProfessionalEvaluationMessage, this.messageCaption, this.messageButtons, InformationIcon);
            }
            else
            {
                this.ShowMessage(ThankYouMessage, this.messageCaption, this.messageButtons, InformationIcon);
            }
        }

        private bool IsEvaluationKey(System.Windows.Forms.TextBox keyBox)
        {
            return Drabetro.TaskMerlin.IR.bjn(keyBox.Text.Trim());
        }

        private void SubmitLicenseCore(Drabetro.TaskMerlin.AppOptions options, System.Windows.Forms.Form form, System.Windows.Forms.TextBox nameBox, System.Windows.Forms.TextBox organizationBox, System.Windows.Forms.TextBox keyBox, bool updateStartupInfo)
        {
            // When IsEvaluationKey accepts the trimmed key, both required-field checks are
            // skipped, so a blank name still goes to IR.bjo. Otherwise the checks short-circuit.
            // Example: with an empty name, only "Please enter your Name" appears and the key box
            // is not checked.
            if (!this.IsEvaluationKey(keyBox) && (!this.ValidateRequired(nameBox, EnterNameMessage) || !this.ValidateRequired(keyBox, EnterLicenseKeyMessage)))
            {
                return;
            }

            try
            {
                // The final argument is true here and false in VerifyLicenseKey. Exceptions from
                // IR.bjo are shown with the license error caption and are not rethrown.
                if (Drabetro.TaskMerlin.IR.bjo(options, nameBox.Text.Trim(), organizationBox.Text.Trim(), keyBox.Text.Trim(), true))
                {
                    this.CompleteLicensing(options, form, updateStartupInfo);
                }
                else
                {
                    this.ShowLicenseError(form, updateStartupInfo);
                }
            }
            catch (System.Exception ex)
            {
                this.ShowMessage(ex.Message, this.licenseErrorCaption, this.messageButtons, ErrorIcon);
            }
        }

        /// <summary>
        /// Same as SubmitLicense, except that on success the startup form's info is refreshed as
        /// well.
        /// </summary>
        internal void SubmitLicenseAndClose(Drabetro.TaskMerlin.AppOptions options, System.Windows.Forms.Form form, System.Windows.Forms.TextBox nameBox, System.Windows.Forms.TextBox organizationBox, System.Windows.Forms.TextBox keyBox)
        {
            this.SubmitLicenseCore(options, form, nameBox, organizationBox, keyBox, true);
        }

        internal void SubmitLicense(Drabetro.TaskMerlin.AppOptions options, System.Windows.Forms.Form form, System.Windows.Forms.TextBox nameBox, System.Windows.Forms.TextBox organizationBox, System.Windows.Forms.TextBox keyBox)
        {
            this.SubmitLicenseCore(options, form, nameBox, organizationBox, keyBox, false);
        }

        /// <summary>
        /// Returns true only when IR.bjo accepts the key. A blank key that is not an evaluation
        /// key, a rejected key and an exception all give false, each after its own message.
        /// </summary>
        internal bool VerifyLicenseKey(Drabetro.TaskMerlin.AppOptions options, System.Windows.Forms.Form form, System.Windows.Forms.TextBox keyBox)
        {
            bool result;
            if (!this.IsEvaluationKey(keyBox) && !this.ValidateRequired(keyBox, EnterLicenseKeyMessage))
            {
                result = false;
            }
            else
            {
                try
                {
                    bool flag = Drabetro.TaskMerlin.IR.bjo(options, Drabetro.TaskMerlin.App.LicenseChecker.ER(options.TMReg), Drabetro.TaskMerlin.App.LicenseChecker.akh(options.TMReg), keyBox.Text.Trim(), false);
                    if (!flag)
                    {
                        System.Windows.Forms.MessageBox.Show(this.incorrectKeyMessage);
                    }

                    result = flag;
                }
                catch (System.Exception ex)
                {
                    this.ShowMessage(ex.Message, this.licenseErrorCaption, this.messageButtons, ErrorIcon);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// The class keeps no per-call state, so this single instance serves every caller.
        /// </summary>
        internal static Drabetro.TaskMerlin.LicenseDialogs Handler = new Drabetro.TaskMerlin.LicenseDialogs();
    }
}
