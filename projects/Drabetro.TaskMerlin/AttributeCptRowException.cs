namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A row operation of a AttributeCpt failed.
	/// </summary>
	public class AttributeCptRowException : DBCptRowException
	{
		public AttributeCptRowException(AttributeCpt cpt, string message)
			: base(cpt, message)
		{
		}
		public new AttributeCpt Cpt
		{
			get { return (AttributeCpt)base.Cpt; }
		}
	}
}
