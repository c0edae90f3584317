/*
 * Declares an assembly-only marker attribute that carries no data, so applying it conveys nothing
 * beyond its presence.
 */
namespace System.Drawing
{
	#region BitmapSuffixInSameAssemblyAttribute

	using System;

	[AttributeUsage( AttributeTargets.Assembly )]
	internal class BitmapSuffixInSameAssemblyAttribute : Attribute
	{
		public BitmapSuffixInSameAssemblyAttribute() : base() {}
	}

	#endregion BitmapSuffixInSameAssemblyAttribute
}
