namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A row operation of a ComputerCpt failed.
	/// </summary>
	public class ComputerCptRowException : DBCptRowException
	{
		public ComputerCptRowException(ComputerCpt cpt, string message)
			: base(cpt, message)
		{
		}
		public new ComputerCpt Cpt
		{
			get { return (ComputerCpt)base.Cpt; }
		}
	}
}
