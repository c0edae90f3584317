using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Combo box laid over a grid cell while it is edited; SpecialKeySent sees the dialog keys
	/// before the box does.
	/// </summary>
	public class DGComboBox : ComboBox
	{
		internal event PreProcessKeyHandler SpecialKeySent;

		protected override bool ProcessDialogKey(Keys keyData)
		{
			return DialogKey.Process(SpecialKeySent, keyData) ?? base.ProcessDialogKey(keyData);
		}
	}
}
