using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	internal enum MessageBoxImgIcon
	{
		Information,
		Question,
		Warning,
		Error
	}

	/// <summary>
	/// A message box with its icon and, when an option text is given, a check box under the
	/// message ("Don't show this message again"); OptionChecked holds its state after Show.
	/// </summary>
	internal class MessageBoxImg : Form
	{
		internal static bool OptionChecked;

		private CheckBox chkOption;

		private MessageBoxImg(string text, string caption, MessageBoxButtons buttons, MessageBoxImgIcon icon, string option)
		{
			Text = caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;

			PictureBox picture = new PictureBox();
			picture.Image = IconOf(icon).ToBitmap();
			picture.Location = new Point(12, 12);
			picture.Size = new Size(32, 32);
			Label label = new Label();
			label.Text = text;
			label.Location = new Point(56, 12);
			label.MaximumSize = new Size(360, 0);
			label.AutoSize = true;
			Controls.Add(picture);
			Controls.Add(label);
			int y = Math.Max(52, label.PreferredHeight + 24);

			chkOption = new CheckBox();
			chkOption.Text = option;
			chkOption.Location = new Point(56, y);
			chkOption.AutoSize = true;
			chkOption.Visible = !string.IsNullOrEmpty(option);
			chkOption.Checked = OptionChecked;
			Controls.Add(chkOption);
			if (chkOption.Visible)
			{
				y += 28;
			}

			DialogResult[] results = ResultsOf(buttons);
			int x = 420 - results.Length * 82;
			foreach (DialogResult result in results)
			{
				Button button = new Button();
				button.Text = result.ToString();
				button.DialogResult = result;
				button.Location = new Point(x, y);
				Controls.Add(button);
				x += 82;
				if (AcceptButton == null)
				{
					AcceptButton = button;
				}
				if (result == DialogResult.Cancel || result == DialogResult.No || results.Length == 1)
				{
					CancelButton = button;
				}
			}
			ClientSize = new Size(430, y + 36);
		}

		private static Icon IconOf(MessageBoxImgIcon icon)
		{
			switch (icon)
			{
				case MessageBoxImgIcon.Question: return SystemIcons.Question;
				case MessageBoxImgIcon.Warning: return SystemIcons.Warning;
				case MessageBoxImgIcon.Error: return SystemIcons.Error;
			}
			return SystemIcons.Information;
		}

		private static DialogResult[] ResultsOf(MessageBoxButtons buttons)
		{
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel: return new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
				case MessageBoxButtons.YesNo: return new DialogResult[] { DialogResult.Yes, DialogResult.No };
				case MessageBoxButtons.YesNoCancel: return new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
				case MessageBoxButtons.RetryCancel: return new DialogResult[] { DialogResult.Retry, DialogResult.Cancel };
				case MessageBoxButtons.AbortRetryIgnore: return new DialogResult[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
			}
			return new DialogResult[] { DialogResult.OK };
		}

		internal static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxImgIcon icon)
		{
			return Show(text, caption, buttons, icon, null);
		}

		internal static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxImgIcon icon, string option)
		{
			using (MessageBoxImg box = new MessageBoxImg(text, caption, buttons, icon, option))
			{
				DialogResult result = box.ShowDialog();
				if (box.chkOption.Visible)
				{
					OptionChecked = box.chkOption.Checked;
				}
				return result;
			}
		}

		/// <summary>
		/// Yes or No; Escape or closing the box answers No.
		/// </summary>
		internal static DialogResult ShowYesNoWithEscape(string text, string caption, MessageBoxImgIcon icon)
		{
			DialogResult result = Show(text, caption, MessageBoxButtons.YesNo, icon, null);
			return result == DialogResult.Yes ? DialogResult.Yes : DialogResult.No;
		}
	}
}
