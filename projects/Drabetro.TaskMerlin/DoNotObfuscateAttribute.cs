namespace Drabetro.TaskMerlin
{
	using System;

	/// <summary>
	/// Attribute targets to indicate that a class, method or field should NOT be obfuscated.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Field | AttributeTargets.Parameter)]
	public class DoNotObfuscateAttribute : Attribute
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DoNotObfuscateAttribute()
		{
		}

	}
}
