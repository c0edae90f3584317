namespace Drabetro.TaskMerlin
{
	public delegate void CptMoveEventHandler(object sender, CptMoveEventArgs e);

	/// <summary>
	/// A cpt that moves under a new parent at a new index.
	/// </summary>
	public class CptMoveEventArgs : CptEventArgs
	{
		private Cpt mNewParentCpt;
		private int mNewIndex;

		public CptMoveEventArgs(Cpt cpt, Cpt newParentCpt, int newIndex)
			: base(cpt)
		{
			mNewParentCpt = newParentCpt;
			mNewIndex = newIndex;
		}
		public Cpt NewParentCpt
		{
			get { return mNewParentCpt; }
		}
		public int NewIndex
		{
			get { return mNewIndex; }
		}
	}
}
