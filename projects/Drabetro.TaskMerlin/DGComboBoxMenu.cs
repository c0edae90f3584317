using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Image combo menu laid over a grid cell while it is edited; SpecialKeySent sees the dialog
	/// keys before the menu does.
	/// </summary>
	public class DGComboBoxMenu : Riverview.ComboBoxMenu
	{
		internal event PreProcessKeyHandler SpecialKeySent;

		internal DGComboBoxMenu(List<Image> images) : base(images)
		{
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			return DialogKey.Process(SpecialKeySent, keyData) ?? base.ProcessDialogKey(keyData);
		}
	}
}
