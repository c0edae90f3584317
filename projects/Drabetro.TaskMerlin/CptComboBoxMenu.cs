/*
 * Wraps a Riverview ComboBoxMenu with its CptLayer so the Cpt chosen in the menu can be read back
 * from the selected item's Tag. Disposal drops both references before the base dispose runs.
 */
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
	{
	public class CptComboBoxMenu : CptControl
		{
		internal Drabetro.Riverview.ComboBoxMenu menu;
		internal CptLayer Layer;

		internal CptComboBoxMenu(Drabetro.Riverview.ComboBoxMenu comboBoxMenu, CptLayer layer)
			{
			this.menu = comboBoxMenu;
			this.Layer = layer;
			}
		protected override void Dispose(bool disposing)
			{
			if (disposing)
				{
				menu = null;
				Layer = null;
				}

			base.Dispose(disposing);
			}

		internal Cpt GetSelectedCpt()
			{
			// When the menu allows checking, no Cpt is returned. Otherwise the selected item's Tag
			// must hold a Cpt, or the cast throws.
			if (this.menu.CanCheck) return null;

			Cpt result = null;
			Riverview.ImageMenuItem menuItem = this.menu.SelectedItem;
			if (menuItem != null) result = (Cpt)menuItem.Tag;
			return result;
			}
		internal void SetSelectedCpt(Cpt cpt)
			{
			}
		}
	}
