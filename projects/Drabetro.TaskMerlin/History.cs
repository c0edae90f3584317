using System;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The navigation history behind the Back and Forward buttons. HistoryPtr indexes the current
	/// entry of HistoryList; -1 when the list is empty.
	/// </summary>
	internal class History : IDisposable
	{
		internal HistoryList HistoryList = new HistoryList();
		internal int HistoryPtr = -1;

		/// <summary>
		/// While set, AddItemToHistory records nothing. It is also set while an entry is replayed,
		/// so the selections made by the replay do not become new entries.
		/// </summary>
		internal bool IgnoreHistory;

		internal event HistoryEventHandler HistoryChanged;
		internal event HistoryEventHandler ItemSelected;

		internal void AddItemToHistory(HistoryItem item)
		{
			if (IgnoreHistory || item == null)
			{
				return;
			}

			// Showing the current entry again adds nothing.
			if (HistoryPtr >= 0 && HistoryList[HistoryPtr].Equals(item))
			{
				return;
			}

			// A new entry after going back drops the entries that were ahead of it.
			HistoryList.RemoveRange(HistoryPtr + 1, HistoryList.Count - HistoryPtr - 1);
			HistoryList.Add(item);
			HistoryPtr = HistoryList.Count - 1;
			OnHistoryChanged();
		}

		internal void Back()
		{
			if (HistoryPtr > 0)
			{
				Select(HistoryPtr - 1);
			}
		}

		internal void Forward()
		{
			if (HistoryPtr < HistoryList.Count - 1)
			{
				Select(HistoryPtr + 1);
			}
		}

		internal void Clear(bool notify)
		{
			HistoryList.Clear();
			HistoryPtr = -1;
			if (notify)
			{
				OnHistoryChanged();
			}
		}

		private void Select(int index)
		{
			HistoryPtr = index;
			bool ignore = IgnoreHistory;
			IgnoreHistory = true;
			try
			{
				if (ItemSelected != null)
				{
					ItemSelected(this, new HistoryEventArgs(HistoryList[index]));
				}
			}
			finally
			{
				IgnoreHistory = ignore;
			}
			OnHistoryChanged();
		}

		private void OnHistoryChanged()
		{
			if (HistoryChanged != null)
			{
				HistoryChanged(this, new HistoryEventArgs(null));
			}
		}

		public void Dispose()
		{
			HistoryList.Clear();
			HistoryChanged = null;
			ItemSelected = null;
		}
	}
}
