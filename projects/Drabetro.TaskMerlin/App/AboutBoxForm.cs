/*
 * Builds the About dialog's contents at run time and handles its buttons and links. On Load,
 * InitializeAbout copies product, version and license data from Product and LicenseChecker
 * (reading the registration in Options) into the labels, and fills the Details box through
 * InstallationDetails. The same method runs again after a successful license edit. Website,
 * license and update links open their label text with a query string that carries the product
 * code, the version and a per-link id. The Copy button puts the Details text on the clipboard
 * between separator lines.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.App
{
    [DoNotObfuscate]
    internal partial class AboutBoxForm : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region Constants
        private const string Copyright = "(c) Alex Sample, Drabetro, LLC";
        #endregion

        #region Variables
        /// <summary>
        /// DB and Options come from the constructor and are only read afterwards, by
        /// InitializeAbout and the license editor. A null DefaultTabPage leaves the designer's
        /// first tab selected.
        /// </summary>
        private DocDB                   DB;
        private AppOptions              Options;
        private System.Windows.Forms.TabPage DefaultTabPage;
        #endregion

        #region Public Handlers
        internal AboutBoxForm(DocDB db, AppOptions options)
        {
            InitializeComponent();
            DB = db;
            Options = options;
            DefaultTabPage = null;
        }
        /// <summary>
        /// When ShowUpdatesTab is false, DefaultTabPage keeps its default of null, so this behaves
        /// like the two-argument constructor.
        /// </summary>
        internal AboutBoxForm(DocDB db, AppOptions options, bool ShowUpdatesTab)
        {
            InitializeComponent();
            DB = db;
            Options = options;
            if (ShowUpdatesTab)
            {
                DefaultTabPage = tpUpdates;
            }
        }

        private void AboutBoxForm_Load(object Sender, EventArgs e)
        {
            // This runs after InitializeComponent, so it replaces the designer's placeholder texts
            // with live values.
            this.InitializeAbout();

        }
        #endregion

        #region Private Handlers
        private void InitializeAbout()
        {
            pbIcon.Image = Product.Image(64);

            lblVersion.Text = Product.Name + " " + LicenseChecker.EditionLabel + " " + Product.DisplayVersion;
            lblUpdateVersion.Text = Product.Name + " " + LicenseChecker.EditionLabel + " " + Product.DisplayVersion;
            lblCopyright.Text = Product.Copyright;

            lblLicenseName.Text = LicenseChecker.GetLicenseName(Options.TMReg);
            lblLicenseOrganization.Text = LicenseChecker.GetLicenseOrganization(Options.TMReg);
            string EditionText = Product.Name + " " + LicenseChecker.GetLicenseEdition(Options.TMReg);
            // Count is compared as a string. Any value other than "0", including an empty one,
            // adds the count in parentheses, so "TaskMerlin Edition" becomes "TaskMerlin Edition
            // (N)".
            if (Options.TMReg.Registration.Count != "0")
            {
                EditionText = EditionText + " (" + LicenseChecker.LicenseCount(Options.TMReg) + ")";
            }
            lblLicenseEdition.Text = EditionText;

            // One assignment chain gives all five footer links the same address text.
            lnkWebsite1.Text = lnkWebsite2.Text = lnkWebsite3.Text = lnkWebsite4.Text = lnkWebsite5.Text = Product.Website;

            // The box is cleared first so that a repeat call from btnLicense_Click starts from an
            // empty box.
            rtxtDetails.Clear();
            InstallationDetails.FillDetails(rtxtDetails, DB, Options);

            if (LicenseChecker.IsUnlicensed)
            {
                btnLicense.Text = "Enter &License Information";
            }
            else
            {
                btnLicense.Text = "Change &License Information";
            }

            // Only the constructor chooses this tab. After a license edit, btnLicense_Click
            // selects tpVersion instead.
            if (DefaultTabPage != null)
            {
                tcAbout.SelectedTab = DefaultTabPage;
            }
        }
        
        /// <summary>
        /// KeyPreview is set on the form, so Escape reaches this handler even when a child control
        /// has focus. Clicking btnClose, whose DialogResult is OK, ends a modal showing.
        /// </summary>
        private void AboutBoxForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnClose.PerformClick();
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// For id 3 this returns "?prod=" + product code + "&amp;ver=" + version + "&amp;id=ab3".
        /// The license and updates links both pass 0.
        /// </summary>
        private string QueryStringParameters(int id)
        {
            return "?prod=" + LicenseChecker.ProductCode +
                "&ver=" + Product.Version.ToString() +
                "&id=ab" + id.ToString();

        }


        private void lnkWebsite1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Utils.Hyperlink.FollowLink(lnkWebsite1.Text + QueryStringParameters(1));
        }

        private void lnkWebsite2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Utils.Hyperlink.FollowLink(lnkWebsite2.Text + QueryStringParameters(2));
        }

        private void lnkWebsite3_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Utils.Hyperlink.FollowLink(lnkWebsite3.Text + QueryStringParameters(3));
        }

        private void lnkWebsite4_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Utils.Hyperlink.FollowLink(lnkWebsite5.Text + QueryStringParameters(4));
        }

        private void lnkWebsite5_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Utils.Hyperlink.FollowLink(lnkWebsite5.Text + QueryStringParameters(5));
        }


        private void lnkLicense_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Utils.Hyperlink.FollowLink(lnkLicense.Text + QueryStringParameters(0));
        }

        private void lnkUpdates_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Utils.Hyperlink.FollowLink(lnkUpdates.Text + QueryStringParameters(0));
        }

        private void lnkContact_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The label text becomes a mailto target, so it must stay a bare address.
            Utils.Hyperlink.FollowLink("mailto:" + lnkContact.Text);
        }

        private void btnLicense_Click(object sender, System.EventArgs e)
        {
            // If the edit is cancelled or fails, nothing on the form changes. Otherwise every
            // label is re-read and the About tab is shown, so the new license fields are visible.
            if (!LicenseChecker.EditLicense(Options))
            {
                return;
            }

            InitializeAbout();
            tcAbout.SelectedTab = tpVersion;
        }

        private void btnCopy_Click(object sender, System.EventArgs e)
        {
            string details = string.Empty;

            // Lines are joined with CRLF and no trailing break. Because emptiness of details marks
            // the first line, blank leading lines are dropped, and an empty box copies only the
            // two separators.
            foreach (string LineText in rtxtDetails.Lines)
            {
                if (details == string.Empty)
                {
                    details = LineText;
                }
                else
                {
                    details = details + "\r\n" + LineText;
                }
            }

            Clipboard.SetDataObject("\r\n---\r\n" + details + "\r\n---\r\n");

            MessageBox.Show("The TaskMerlin installation details have been copied to the clipboard. To paste from the clipboard, open an e-mail or document and press Ctrl-V.", "Details Copied To The Clipboard", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

        }

        private void btnLegal_Click(object sender, EventArgs e)
        {
            MessageBox.Show(
                    "Copyright (c) 2005-2012 Drabetro, LLC\nAll Rights Reserved\n\n" +
                    "-----------------------------------\nCalendar.dll licensed under the LGPL v2.1: " +
                    "http://bettercalendar.codeplex.com/license\n\nThe original source code for " +
                    "Calendar.dll is available at http://bettercalendar.codeplex.com/\n\nThe " +
                     "modified source code for Calendar.dll that is used in TaskMerlin is available " +
                    "at http://www.planner-app.example/data/calendar.zip",
                    "Legal Notices");
        }

        #endregion

    }
}
