/*
 * Maps the item grid's keys and double click to item commands. Initialize hooks the grid's events
 * and Terminate unhooks them. Terminate reaches the grid through Explorer, so it works only before
 * Dispose clears that field. Every command runs through Run, which shows its exception as a
 * warning.
 */
using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The keys and the double click of the item grid: Enter or a double click opens the item,
	/// Alt+Enter edits it, F2 switches in-place editing, Delete or Shift+Delete deletes the selected items,
	/// Ctrl+C and Ctrl+V copy and paste them.
	/// </summary>
	internal class ItemCommandHandler : IDisposable
	{
		private ExplorerController Explorer;

		private ItemGridPane GridPane { get { return Explorer.ItemGridPane; } }
		private ItemCptDataGridEx TaskGrid { get { return GridPane.ItemDataGrid; } }

		internal ItemCommandHandler(ExplorerController explorer)
		{
			Explorer = explorer;
		}

		internal void Initialize()
		{
			TaskGrid.DataGrid.KeyDown += new KeyEventHandler(DataGrid_KeyDown);
			TaskGrid.DataGrid.DoubleClick += new EventHandler(DataGrid_DoubleClick);
		}

		internal void Terminate()
		{
			TaskGrid.DataGrid.KeyDown -= new KeyEventHandler(DataGrid_KeyDown);
			TaskGrid.DataGrid.DoubleClick -= new EventHandler(DataGrid_DoubleClick);
		}

		public void Dispose()
		{
			Explorer = null;
		}

		private void DataGrid_DoubleClick(object sender, EventArgs e)
		{
			Run(delegate
			{
				ItemCpt cpt = TaskGrid.GetSelectedCpt();
				if (cpt != null)
				{
					GridPane.OpenItem(cpt);
				}
			});
		}

		private void DataGrid_KeyDown(object sender, KeyEventArgs e)
		{
			Action action = null;
			// The switch matches the whole KeyData, so a modifier that no case lists, such as
			// Ctrl+Enter, leaves the key to the grid.
			switch (e.KeyData)
			{
				case Keys.Return:
					action = delegate { ItemCpt cpt = TaskGrid.GetSelectedCpt(); if (cpt != null) GridPane.OpenItem(cpt); };
					break;
				case Keys.Return | Keys.Alt:
					action = delegate { ItemCpt cpt = TaskGrid.GetSelectedCpt(); if (cpt != null) GridPane.EditItem(cpt); };
					break;
				case Keys.F2:
					action = delegate { TaskGrid.Inline.ToggleEdit(); };
					break;
				case Keys.Delete:
				// Shift+Delete runs the same deletion as Delete, with the same true flag.
				case Keys.Delete | Keys.Shift:
					action = delegate { CptControls.Explorer.Item.DeleteSelectedItems(Explorer, TaskGrid.SelectedCpts, true); };
					break;
				case Keys.C | Keys.Control:
					action = delegate { Explorer.Clipboard.CopyItems(TaskGrid.SelectedCpts, false); };
					break;
				case Keys.V | Keys.Control:
					action = delegate { Explorer.Clipboard.PasteItems(null); };
					break;
			}
			if (action != null)
			{
				// Handled is set only for a key that maps to a command, and before that command
				// runs, so the grid skips its own handling even when the command fails.
				e.Handled = true;
				Run(action);
			}
		}

		private void Run(Action action)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				Explorer.MsgHandler.Warning("Item grid command failed", "", ex);
			}
		}
	}
}
