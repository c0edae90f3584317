namespace Drabetro.TaskMerlin.Attributes
{
	/// <summary>
	/// The Ids used for the Default Impact attributes
	/// </summary>
	internal enum Impact
	{
		/// <summary>
		/// Impact ids sit in the 400000 block and rise with severity from Negligible to Critical.
		/// </summary>
		None = 400000,
		Negligible = 400001,
		Minor = 400002,
		Moderate = 400003,
		Major = 400004,
		Severe = 400005,
		Critical = 400006
	}
}
