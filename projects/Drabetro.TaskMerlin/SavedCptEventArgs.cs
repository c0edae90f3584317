namespace Drabetro.TaskMerlin
{
	public delegate void SavedCptEventHandler(object sender, SavedCptEventArgs e);

	/// <summary>
	/// A cpt saved by an editor; IsNew when the editor added it.
	/// </summary>
	public class SavedCptEventArgs : CptEventArgs
	{
		private bool mIsNew;

		public SavedCptEventArgs(Cpt cpt, bool isNew)
			: base(cpt)
		{
			mIsNew = isNew;
		}
		public bool IsNew
		{
			get { return mIsNew; }
		}
	}
}
