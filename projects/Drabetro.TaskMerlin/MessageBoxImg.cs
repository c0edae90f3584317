/*
 * Shows a modal dialog with an optional system icon, wrapped text, an optional check box and a row
 * of buttons chosen from a MessageBoxButtons value. The constructor measures the text, icon and
 * check box first and derives every position from those sizes. Results and IconImage turn the enum
 * arguments into button results and a bitmap. Each Show overload builds a box, shows it modally
 * and disposes it. The overload with option text loads the check box from the static OptionChecked
 * and writes it back after the dialog closes, so that field carries the choice from one call to
 * the next.
 */
using System;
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
		/// <summary>
		/// Static, so it is shared by every box; only the Show overload that takes option text
		/// reads or writes it.
		/// </summary>
		public static bool OptionChecked;

		private CheckBox option = new CheckBox();

		private MessageBoxImg(string text, string caption, MessageBoxButtons buttons, MessageBoxImgIcon icon, string optionText)
		{
			Text = caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;

			// Laid out from the size of the text, the client size set before the controls are
			// added (Mono's auto-sized flow panels put the buttons outside the box).
			Image image = IconImage(icon);
			// The text column starts at the 12-pixel margin, or after the icon plus an 8-pixel
			// gap; a 32-pixel icon puts it at 52.
			int left = image == null ? 12 : 12 + image.Width + 8;
			Label label = new Label();
			// A zero maximum height with width 400 wraps the label at 400 pixels and lets it grow
			// downward; GetPreferredSize with the same limit returns the wrapped height.
			label.MaximumSize = new Size(400, 0);
			label.Text = text;
			Size textSize = label.GetPreferredSize(new Size(400, 0));
			option.AutoSize = true;
			option.Text = optionText;
			// The check box sits below whichever is taller, text or icon, with 12 pixels above and
			// below.
			int top = 12 + Math.Max(textSize.Height, image == null ? 0 : image.Height) + 12;
			// The button row moves down by the check box height plus 8 only when there is option
			// text.
			int buttonsTop = optionText == null ? top : top + option.PreferredSize.Height + 8;
			DialogResult[] results = Results(buttons);
			// Each button takes 81 pixels (75 wide plus a 6 gap), less the trailing gap. For three
			// buttons the row needs 12 + 243 - 6 = 249; with no icon and 300-pixel text the
			// content needs 312, which wins, and the 12-pixel right margin makes the width 324.
			int width = Math.Max(left + Math.Max(textSize.Width, optionText == null ? 0 : option.PreferredSize.Width), 12 + results.Length * 81 - 6) + 12;
			// The height is the button row's top plus the 23-pixel button height and a 12-pixel
			// bottom margin.
			ClientSize = new Size(width, buttonsTop + 23 + 12);

			if (image != null)
			{
				PictureBox picture = new PictureBox();
				picture.Image = image;
				picture.Bounds = new Rectangle(12, 12, image.Width, image.Height);
				Controls.Add(picture);
			}
			label.Bounds = new Rectangle(left, 12, textSize.Width, textSize.Height);
			Controls.Add(label);

			option.Location = new Point(left, top);
			if (optionText != null)
				Controls.Add(option);

			// Right-aligns the buttons: with width 324 and three buttons the first starts at 324 -
			// 12 - 243 + 6 = 75, and the last ends at 312, which is the width less the margin.
			int x = width - 12 - results.Length * 81 + 6;
			foreach (DialogResult result in results)
			{
				Button button = new Button();
				// The caption is the enum name, for example "OK", "Yes" or "Retry".
				button.Text = result.ToString();
				button.DialogResult = result;
				button.Bounds = new Rectangle(x, buttonsTop, 75, 23);
				x += 81;
				Controls.Add(button);
				// The first button becomes the Enter button; CancelButton is reassigned on each
				// pass, so the last button answers Escape. With a single OK button, both are the
				// same button.
				if (AcceptButton == null)
					AcceptButton = button;
				CancelButton = button;
			}
		}

		/// <summary>
		/// Any value not listed, including MessageBoxButtons.OK, gives a single OK button.
		/// </summary>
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

		/// <summary>
		/// None, or any unlisted value, returns null, which leaves out the picture box and starts
		/// the text at 12.
		/// </summary>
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
			// The using block disposes the form after ShowDialog returns.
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
				// Whatever button closes the dialog, the check box state is stored back into
				// OptionChecked.
				box.option.Checked = OptionChecked;
				DialogResult result = box.ShowDialog();
				OptionChecked = box.option.Checked;
				return result;
			}
		}
	}
}
