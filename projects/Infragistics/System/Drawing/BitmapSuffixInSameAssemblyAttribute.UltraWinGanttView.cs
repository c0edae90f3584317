namespace System.Drawing
{
	/// <summary>
	/// Marks the assembly as holding its own toolbox bitmaps.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	internal class BitmapSuffixInSameAssemblyAttribute : Attribute
	{
		/// <summary>
		/// Marker attribute with no data. Its presence on the assembly is the only signal.
		/// </summary>
		public BitmapSuffixInSameAssemblyAttribute()
		{
		}
	}
}
