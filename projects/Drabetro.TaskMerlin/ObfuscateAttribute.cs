namespace Drabetro.TaskMerlin
{
	using System;

	/// <summary>
	/// Attribute targets to indicate that a class, method or field should be obfuscated.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Field)]
	public class ObfuscateAttribute : Attribute
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ObfuscateAttribute()
		{
		}

	}
}
