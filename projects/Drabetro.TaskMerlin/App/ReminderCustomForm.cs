/*
 * Shows the item's name and a date-time picker set to its current reminder, or to the login's
 * default snooze time when it has none. OK sets the reminder to the picked time with the seconds
 * removed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// Sets the reminder of an item to a time of the user's choice.
	/// </summary>
	internal class ReminderCustomForm : KryptonForm
	{
		private ItemCpt Cpt;
		private DateTimePicker dtpReminder;

		internal ReminderCustomForm(ItemCpt cpt)
		{
			Cpt = cpt;
			InitializeComponent();
			DateTime? current = cpt.DBRow.DateReminder;
			dtpReminder.Value = (current != null) ? (DateTime)current : cpt.Layer.DBLayers.LoginCpt.ReminderSnoozeDefault;
		}

		private void InitializeComponent()
		{
			Label lblSummary = new Label();
			lblSummary.Text = Cpt.Name;
			lblSummary.UseMnemonic = false;
			lblSummary.Location = new Point(12, 12);
			lblSummary.Size = new Size(290, 20);
			dtpReminder = new DateTimePicker();
			dtpReminder.Format = DateTimePickerFormat.Custom;
			dtpReminder.CustomFormat = "ddd dd MMM yyyy HH:mm";
			dtpReminder.Location = new Point(12, 38);
			dtpReminder.Width = 290;
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Location = new Point(146, 72);
			btnOK.Click += new EventHandler(btnOK_Click);
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(227, 72);
			Controls.AddRange(new Control[] { lblSummary, dtpReminder, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(314, 106);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Set Reminder";
			Name = "ReminderCustomForm";
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Cpts.Item.Reminder.SetReminder(Cpt, Utils.Time.DateTimeWithoutSeconds(dtpReminder.Value));
			DialogResult = DialogResult.OK;
		}
	}
}
