namespace Drabetro.TaskMerlin
{
	using System;

	/// <summary>
	/// Attribute targets to indicate that a block string should not be obfuscated.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
	public class ObfuscateBlockAttribute : Attribute
	{
		/// <summary>
		/// Held only; nothing in this class reads it.
		/// </summary>
		string _blockString;

		/// <summary>
		/// Constructor that takes a blockstring.
		/// </summary>
		public ObfuscateBlockAttribute(string blockString)
		{
			_blockString = blockString;
		}
	}
}
