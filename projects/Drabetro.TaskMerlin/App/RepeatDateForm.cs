/*
 * Edits an item's repeat settings in a modal dialog. Load copies the item's DBRepeatSettings into
 * the interval combo, the start picker and the end radios. The checked-change handlers keep the
 * range controls enabled to match those values. OK writes the controls back into the repeat
 * settings and persists the item's row data. The combo's item order is what links loading and
 * saving, and KeyPreview lets the form see Escape and F1 before its child controls do.
 */
using System;
using System.Windows.Forms;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin.App
{
    [DoNotObfuscate()]
    internal partial class RepeatDateForm
    {
        /// <summary>
        /// Load reads Cpt.DBRow.Data.Item.Repeat, so cpt must not be null.
        /// </summary>
        internal RepeatDateForm(DBCptLayers dbLayers, ItemCpt cpt)
        {
            InitializeComponent();

            DBLayers = dbLayers;
            Cpt = cpt;
        }

        private void EditUserForm_Load(object sender, EventArgs e)
        {
            DBRepeatSettings repeat = Cpt.DBRow.Data.Item.Repeat;

            // Items are added in a fixed order, so indexes 0 to 3 mean None, Weekly, Monthly and
            // Yearly, and SaveChanges switches on the same indexes. Setting SelectedIndex raises
            // SelectedIndexChanged, which already updates the range group here.
            cbDateStart.Items.Clear();
            cbDateStart.Items.Add("None");
            cbDateStart.Items.Add("Weekly");
            cbDateStart.Items.Add("Monthly");
            cbDateStart.Items.Add("Yearly");
            cbDateStart.SelectedIndex = 0;

            // A repeating setting whose units are not weeks, months or years keeps index 0 and so
            // shows as None.
            if (repeat.IsRepeating)
            {
                if (repeat.IntervalUnits == TimeUnit.Weeks)
                {
                    cbDateStart.SelectedIndex = 1;
                }
                else if (repeat.IntervalUnits == TimeUnit.Months)
                {
                    cbDateStart.SelectedIndex = 2;
                }
                else if (repeat.IntervalUnits == TimeUnit.Years)
                {
                    cbDateStart.SelectedIndex = 3;
                }
            }

            Utils.Time.SetPickerFormat(dtRangeStart, Time.LongDateFormat);
            Utils.Time.SetPickerFormat(dtRangeEndBy, Time.LongDateFormat);

            // A maximum date marks an unset start, so the item's own start date is offered
            // instead.
            if (Time.IsMaxDate(repeat.StartDate))
            {
                dtRangeStart.Value = Cpt.DBRow.DateStart.Value;
            }
            else
            {
                dtRangeStart.Value = repeat.StartDate;
            }
            rbRangeEndNever.Checked = !repeat.HasEndDate;
            if (repeat.HasEndDate)
            {
                if (repeat.EndType == RepeatEndType.By)
                {
                    rbRangeEndBy.Checked = true;
                    // When the stored end date is the maximum date, the end picker keeps its
                    // default value.
                    if (!Time.IsMaxDate(repeat.EndDate))
                    {
                        dtRangeEndBy.Value = repeat.EndDate;
                    }
                }
            }

            // Both are reapplied after every value is set, so the enabled state matches the final
            // control values.
            SetDateRepeatVisibility();
            SetEndByVisibility();
        }

        private void cbDateStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDateRepeatVisibility();
        }

        private void SetDateRepeatVisibility()
        {
            // Index 0 (None) disables the whole range group, and any other interval enables it.
            bool flag = (cbDateStart.SelectedIndex > 0) ? true : false;
            grpRange.Enabled = flag;
        }

        private bool SaveChanges()
        {
            DBRepeatSettings repeat = Cpt.DBRow.Data.Item.Repeat;
            // Type is set to Simple first and reset to None only for index 0, which leaves
            // IntervalUnits as it was.
            repeat.Type = RepeatType.Simple;
            switch (cbDateStart.SelectedIndex)
            {
                case 1:
                    repeat.IntervalUnits = TimeUnit.Weeks;
                    break;
                case 2:
                    repeat.IntervalUnits = TimeUnit.Months;
                    break;
                case 3:
                    repeat.IntervalUnits = TimeUnit.Years;
                    break;
                default:
                    repeat.Type = RepeatType.None;
                    break;
            }
            // The start date is saved even when the type is None.
            repeat.StartDate = dtRangeStart.Value;
            repeat.HasEndDate = !rbRangeEndNever.Checked;
            if (repeat.HasEndDate)
            {
                // EndType and EndDate are written only for the "End by" choice; otherwise their
                // stored values are kept.
                if (rbRangeEndBy.Checked)
                {
                    repeat.EndType = RepeatEndType.By;
                    repeat.EndDate = dtRangeEndBy.Value;
                }
            }

            // Write persists the item's row data after the repeat fields are set.
            Cpt.DBRow.Data.Write();
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK carries DialogResult OK, so success closes the dialog with OK; a false result
            // would reset DialogResult to None and keep the dialog open.
            if (SaveChanges())
            {
                Close();
                return;
            }
            DialogResult = DialogResult.None;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void RepeatDateForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape cancels only when the login component's EscToCancel setting is on;
                // otherwise the key is ignored.
                if (Cpt.Layer.DBLayers.LoginCpt.Settings.EscToCancel)
                {
                    btnCancel.PerformClick();
                }
            }
            else
            {
                // KeyData includes modifiers, so only an unmodified F1 opens help.
                if (e.KeyData == Keys.F1)
                {
                    ShowHelp();
                }
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void ShowHelp()
        {
            Help.ShowTopic(@"WebHelp\Using\item_repeat.htm");
        }

        private void rbRangeEndNever_CheckedChanged(object sender, EventArgs e)
        {
            SetEndByVisibility();
        }

        private void rbRangeEndBy_CheckedChanged(object sender, EventArgs e)
        {
            SetEndByVisibility();
        }

        private void SetEndByVisibility()
        {
            // Both radios call this, so a change to either one enables the end-by picker exactly
            // while "End by" is checked.
            dtRangeEndBy.Enabled = rbRangeEndBy.Checked;
        }
    }
}
