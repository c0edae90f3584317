namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A row operation of a FilterCpt failed.
	/// </summary>
	public class FilterCptRowException : DBCptRowException
	{
		public FilterCptRowException(FilterCpt cpt, string message)
			: base(cpt, message)
		{
		}
		public new FilterCpt Cpt
		{
			get { return (FilterCpt)base.Cpt; }
		}
	}
}
