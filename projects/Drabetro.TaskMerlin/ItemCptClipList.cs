/*
 * Declares a named, serializable list type of ClipItem entries that adds no members to List.
 */
namespace Drabetro.TaskMerlin
{
	using System;
	using Drabetro.TaskMerlin.Cpts.Attribute;
	// --------------------------------------------------------------------------
	// ItemCptClipList
	//
	[Serializable]
	[DoNotObfuscate]
	public class ItemCptClipList : System.Collections.Generic.List<ClipItem>
	{
		public ItemCptClipList() : base()
		{
		}
	}
}
