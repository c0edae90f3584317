using System;

namespace Drabetro.TaskMerlin
{
	public delegate void CptViewEventHandler(object sender, CptViewEventArgs e);

	/// <summary>
	/// The item and filter a view is attached to.
	/// </summary>
	public class CptViewEventArgs : EventArgs
	{
		private ItemCpt mItemCpt;
		private FilterCpt mFilterCpt;

		public CptViewEventArgs(ItemCpt itemCpt, FilterCpt filterCpt)
		{
			mItemCpt = itemCpt;
			mFilterCpt = filterCpt;
		}
		public ItemCpt ItemCpt
		{
			get { return mItemCpt; }
		}
		public FilterCpt FilterCpt
		{
			get { return mFilterCpt; }
		}
	}
}
