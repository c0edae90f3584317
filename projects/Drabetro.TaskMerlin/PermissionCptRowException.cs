namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A row operation of a PermissionCpt failed.
	/// </summary>
	public class PermissionCptRowException : DBCptRowException
	{
		public PermissionCptRowException(PermissionCpt cpt, string message)
			: base(cpt, message)
		{
		}
		public new PermissionCpt Cpt
		{
			get { return (PermissionCpt)base.Cpt; }
		}
	}
}
