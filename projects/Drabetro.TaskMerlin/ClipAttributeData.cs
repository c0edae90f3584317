/*
 * Serializable attribute record whose defaults describe a new entry: zero IDs, a placeholder name,
 * order one, stamped with actor 1 and the creation time.
 */
using System;

namespace Drabetro.TaskMerlin
{
	[DoNotObfuscate]
	[Serializable]
	public class ClipAttributeData
	{
		internal int AttributeID=0;

		internal int ParentAttributeID=0;
		internal string Name="<new type>";
		internal int ImageID=0;
        internal int DefaultOrder = 1;
        internal int Flags=0;

		internal int ActorIDStamp=1;
		internal DateTime DateStamp = System.DateTime.Now;
	}
}
