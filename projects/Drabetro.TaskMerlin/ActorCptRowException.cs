namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A row operation of a ActorCpt failed.
	/// </summary>
	public class ActorCptRowException : DBCptRowException
	{
		public ActorCptRowException(ActorCpt cpt, string message)
			: base(cpt, message)
		{
		}
		public new ActorCpt Cpt
		{
			get { return (ActorCpt)base.Cpt; }
		}
	}
}
