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
	}
}
