namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// IDs of the actors every database holds: the System root and the Blank and Unassigned actors.
	/// </summary>
	public enum DBActorInvariants
	{
		System = 1,
		Blank = 2,
		Unassigned = 3
	}
}
