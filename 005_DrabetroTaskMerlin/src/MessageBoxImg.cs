using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A message box with a check box under the text ("do this from now on"); OptionChecked holds
	/// the state of the check box when the box closed.
	/// </summary>
	public class MessageBoxImg : Form
	{
		public static bool OptionChecked;

		private CheckBox option = new CheckBox();

		private MessageBoxImg(string text, string caption, MessageBoxButtons buttons, MessageBoxImgIcon icon, string optionText)
		{
			Text = caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.FlowDirection = FlowDirection.TopDown;
			panel.AutoSize = true;
			panel.Padding = new Padding(12);
			Controls.Add(panel);

			Label label = new Label();
			label.AutoSize = true;
			label.MaximumSize = new Size(400, 0);
			label.Text = text;
			label.Image = IconImage(icon);
			label.ImageAlign = ContentAlignment.TopLeft;
			if (label.Image != null)
				label.Padding = new Padding(label.Image.Width + 8, 0, 0, 0);
			panel.Controls.Add(label);

			option.AutoSize = true;
			option.Text = optionText;
			panel.Controls.Add(option);

			FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
			buttonPanel.AutoSize = true;
			panel.Controls.Add(buttonPanel);
			foreach (DialogResult result in Results(buttons))
			{
				Button button = new Button();
				button.Text = result.ToString();
				button.DialogResult = result;
				buttonPanel.Controls.Add(button);
				if (AcceptButton == null)
					AcceptButton = button;
				CancelButton = button;
			}
		}

		private static DialogResult[] Results(MessageBoxButtons buttons)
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

		private static Image IconImage(MessageBoxImgIcon icon)
		{
			switch (icon)
			{
				case MessageBoxImgIcon.Information: return SystemIcons.Information.ToBitmap();
				case MessageBoxImgIcon.Question: return SystemIcons.Question.ToBitmap();
				case MessageBoxImgIcon.Warning: return SystemIcons.Warning.ToBitmap();
				case MessageBoxImgIcon.Error: return SystemIcons.Error.ToBitmap();
			}
			return null;
		}

		/// <summary>
		/// The plain form: no option check box, OptionChecked left alone.
		/// </summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxImgIcon icon)
		{
			using (MessageBoxImg box = new MessageBoxImg(text, caption, buttons, icon, null))
			{
				box.option.Visible = false;
				return box.ShowDialog();
			}
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxImgIcon icon, string optionText)
		{
			using (MessageBoxImg box = new MessageBoxImg(text, caption, buttons, icon, optionText))
			{
				box.option.Checked = OptionChecked;
				DialogResult result = box.ShowDialog();
				OptionChecked = box.option.Checked;
				return result;
			}
		}
	}
}
