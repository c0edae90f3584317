namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A row operation of a DatabaseCpt failed.
	/// </summary>
	public class DatabaseCptRowException : CptRowException
	{
		public DatabaseCptRowException(DatabaseCpt cpt, string message)
			: base(cpt, message)
		{
		}
		public new DatabaseCpt Cpt
		{
			get { return (DatabaseCpt)base.Cpt; }
		}
	}
}
