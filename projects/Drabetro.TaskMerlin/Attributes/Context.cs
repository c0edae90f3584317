namespace Drabetro.TaskMerlin.Attributes
{
	/// <summary>
	/// The Ids used for the Default Context attributes
	/// </summary>
	internal enum Context
	{
		/// <summary>
		/// Context ids sit in the 500000 block, with None as the block base.
		/// </summary>
		None = 500000,
		Home = 500001,
		Office = 500002,
		Computer = 500003,
		Telephone = 500004
	}
}
