/*
 * Wraps a WinForms ContextMenu and re-raises its popup and menu item clicks as this component's
 * own internal events. Each event carries a Cpt argument, and both handlers here pass it as null.
 */
using System;
using System.Windows.Forms;
namespace Drabetro.TaskMerlin
{
	internal delegate void ContextMenuItemClickHandler(object sender, Cpt cpt, MenuItem menuItem);
	internal delegate bool PreProcessKeyHandler(Keys keyData, ref bool handled);

	public class CptContextMenu : CptControl
	{

		internal ContextMenu ContextMenu;

		internal event CptControlEventHandler Popup;
		internal event ContextMenuItemClickHandler MenuItem_Click;

		internal CptContextMenu(ContextMenu contextMenu)
		{
			ContextMenu = contextMenu;
			ContextMenu.Popup += new EventHandler(ContextMenu_Popup);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ContextMenu = null;
			}

			base.Dispose(disposing);
		}

		private void ContextMenu_Popup(object sender, EventArgs e)
		{
			Cpt cpt = null;
			if (this.Popup != null) { Popup(this, cpt); }
		}
		/// <summary>
		/// Expects to be subscribed to menu item Click events. When a handler is attached, the
		/// sender is cast to MenuItem, so any other sender type throws InvalidCastException.
		/// </summary>
		internal void OnMenuItemClick(object sender, EventArgs e)
		{
			Cpt cpt = null;
			if (this.MenuItem_Click != null) { MenuItem_Click(this, cpt, (MenuItem)sender); }
		}
	}
}
