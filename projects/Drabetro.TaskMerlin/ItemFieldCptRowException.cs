namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A row operation of a ItemFieldCpt failed.
	/// </summary>
	public class ItemFieldCptRowException : DBCptRowException
	{
		public ItemFieldCptRowException(ItemFieldCpt cpt, string message)
			: base(cpt, message)
		{
		}
		public new ItemFieldCpt Cpt
		{
			get { return (ItemFieldCpt)base.Cpt; }
		}
	}
}
