using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Shows or hides the properties (details) pane beside the item preview, keeping the preview
	/// button and the View menu item in step, and switches the main menu shortcuts off while a
	/// pane edits in place so the keys reach the edit control.
	/// </summary>
	internal class PreviewLayoutController : IDisposable
	{
		private MainFormHandler Handler;
		private ExplorerController Explorer;

		internal PreviewLayoutController(MainFormHandler handler, ExplorerController explorer)
		{
			Handler = handler;
			Explorer = explorer;
		}

		internal void Initialize()
		{
		}

		internal void Terminate()
		{
			SetShortcutItemsEnabled(true);
		}

		internal void ToggleDetails()
		{
			ToggleProperties(!Explorer.ItemPreviewPane.IsPropertiesPaneOpen);
		}

		internal void ToggleProperties(bool visible)
		{
			Explorer.ItemPreviewPane.SetPaneVisible(visible);
			Handler.MainForm.ItemPreviewControl.DetailButton.Checked = visible;
			Handler.MainForm.miViewPreviewPaneDetails.Checked = visible;
		}

		/// <summary>
		/// Enables or disables the main menu items that have shortcut keys.
		/// </summary>
		internal void SetShortcutItemsEnabled(bool enabled)
		{
			foreach (ToolStripItem menu in Handler.MainForm.mnuMain.Items)
			{
				foreach (ToolStripItem item in ((ToolStripMenuItem)menu).DropDownItems)
				{
					ToolStripMenuItem menuItem = item as ToolStripMenuItem;
					if (menuItem != null && menuItem.ShortcutKeys != Keys.None)
					{
						menuItem.Enabled = enabled;
					}
				}
			}
		}

		public void Dispose()
		{
			Handler = null;
			Explorer = null;
		}
	}
}
