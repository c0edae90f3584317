namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A row operation of a ItemCpt failed.
	/// </summary>
	public class ItemCptRowException : DBCptRowException
	{
		public ItemCptRowException(ItemCpt cpt, string message)
			: base(cpt, message)
		{
		}
		public new ItemCpt Cpt
		{
			get { return (ItemCpt)base.Cpt; }
		}
	}
}
