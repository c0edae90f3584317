using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Keeps the window placement in the configuration, and puts the selection back after the
	/// interface was reloaded (the start-up selection is restored by the explorer itself).
	/// </summary>
	internal class LayoutStore : IDisposable
	{
		private ExplorerController Explorer;

		internal LayoutStore(ExplorerController explorer)
		{
			Explorer = explorer;
		}

		/// <summary>
		/// Location and size are taken only from a normal window, so a maximized or minimized
		/// window keeps the last normal placement; a window state of 2 reopens maximized.
		/// </summary>
		internal static void SaveWindow(Form form, TMConfig config)
		{
			if (form.WindowState == FormWindowState.Normal)
			{
				config.Location = form.Location;
				config.Size = form.Size;
			}
			config.WindowState = (form.WindowState == FormWindowState.Maximized) ? (int)FormWindowState.Maximized : (int)FormWindowState.Normal;
		}

		internal void Save()
		{
			SaveWindow(Explorer.MainForm, Explorer.Options.TMConfig);
		}

		/// <summary>
		/// After a reload the saved selection is restored without jumping to the home item.
		/// </summary>
		internal void LoadRepeats()
		{
			ExplorerSelectionState.RestoreSelection(Explorer, Explorer.DBLayers.LoginCpt, false);
		}

		public void Dispose()
		{
			Explorer = null;
		}
	}
}
