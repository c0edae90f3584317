using System;

namespace Drabetro.TaskMerlin
{
	public delegate void CptEventHandler(object sender, CptEventArgs e);

	/// <summary>
	/// Event data that carries one cpt.
	/// </summary>
	public class CptEventArgs : EventArgs
	{
		private Cpt mCpt;

		public CptEventArgs(Cpt cpt)
		{
			mCpt = cpt;
		}
		public Cpt Cpt
		{
			get { return mCpt; }
		}
	}
}
