/*
 * A serializable Clip subtype for item fields that adds no members of its own.
 */
using System;
using Drabetro.ProductLib;
namespace Drabetro.TaskMerlin
{
[Serializable]
[DoNotObfuscate]
public class ClipItemField : Clip
{
	public ClipItemField()
	{
	}
}
}
