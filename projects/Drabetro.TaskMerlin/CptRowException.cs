using System;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A row operation of a cpt failed; the layer's HandleCptRowException decides what follows.
	/// </summary>
	public class CptRowException : Exception
	{
		private Cpt mCpt;

		public CptRowException(Cpt cpt, string message)
			: base(message)
		{
			mCpt = cpt;
		}
		public Cpt Cpt
		{
			get { return mCpt; }
		}
	}
}
