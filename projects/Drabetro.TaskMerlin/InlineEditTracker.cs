using System;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Acts on the in-place editing of all four panes at once: the folder tree, the item grid, the
	/// calendar and the preview.
	/// </summary>
	internal class InlineEditTracker : IDisposable
	{
		private ExplorerController Explorer;

		internal InlineEditTracker(ExplorerController explorer)
		{
			Explorer = explorer;
		}

		private CptControlInplace[] Inlines
		{
			get
			{
				return new CptControlInplace[] { Explorer.FoldersPane.FolderTree.Inline, Explorer.ItemGridPane.ItemDataGrid.Inline, Explorer.CalendarViewPane.CalendarCpt.Inline, Explorer.ItemPreviewPane.Inline };
			}
		}

		/// <summary>
		/// Interrupts the running edits; Resume restarts those that were running.
		/// </summary>
		internal void Suspend()
		{
			foreach (CptControlInplace inline in Inlines)
			{
				inline.Suspend();
			}
		}

		internal void Resume()
		{
			foreach (CptControlInplace inline in Inlines)
			{
				inline.Resume();
			}
		}

		internal void EndEdit()
		{
			foreach (CptControlInplace inline in Inlines)
			{
				inline.EndEdit();
			}
		}

		/// <summary>
		/// Writes the pending edits and leaves the edit controls open.
		/// </summary>
		internal void FlushEdit()
		{
			foreach (CptControlInplace inline in Inlines)
			{
				inline.FlushEdit();
			}
		}

		public void Dispose()
		{
			Explorer = null;
		}
	}
}
