using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Text box laid over a grid cell while it is edited; SpecialKeySent sees the dialog keys
	/// (Return, Escape, Tab) before the box does.
	/// </summary>
	public class DGTextBox : TextBox
	{
		/// <summary>
		/// The handler sets handled to claim a key; its return value is used only then.
		/// </summary>
		internal event PreProcessKeyHandler SpecialKeySent;

		protected override bool ProcessDialogKey(Keys keyData)
		{
			return DialogKey.Process(SpecialKeySent, keyData) ?? base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// The grid previews only the keys that move between rows: Mono's grid starts a new edit of
		/// the cell on any key it previews, and that commits the text typed so far.
		/// </summary>
		protected override bool ProcessKeyMessage(ref Message m)
		{
			switch ((Keys)m.WParam.ToInt32() & Keys.KeyCode)
			{
				case Keys.Up: case Keys.Down: case Keys.PageUp: case Keys.PageDown:
					return base.ProcessKeyMessage(ref m);
			}
			return ProcessKeyEventArgs(ref m);
		}
	}
}
