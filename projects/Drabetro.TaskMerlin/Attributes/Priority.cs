namespace Drabetro.TaskMerlin.Attributes
{
	/// <summary>
	/// The Ids used for the Default Priority attributes
	/// </summary>
	internal enum Priority
	{
		/// <summary>
		/// Priority ids sit in the 300000 block and rise from VeryLow to VeryHigh.
		/// </summary>
		None = 300000,
		VeryLow = 300001,
		Low = 300002,
		Medium = 300003,
		High = 300004,
		VeryHigh = 300005
	}
}
