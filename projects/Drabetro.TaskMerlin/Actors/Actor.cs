namespace Drabetro.TaskMerlin.Actors
{
	/// <summary>
	/// The default actors
	/// </summary>
	public enum Actor
	{
		/// <summary>
		/// Actor ids are fixed numbers, and 4 is left unused, so Administrator stays 5.
		/// </summary>
		None = 0,
		System = 1,
		Blank = 2,
		Unassigned = 3,
		Administrator = 5
	}
}
