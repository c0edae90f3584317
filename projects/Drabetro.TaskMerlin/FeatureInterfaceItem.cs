/*
 * HandleUpdate returns true when CanUpdate allows it and throws otherwise. CanUpdate defaults to
 * true.
 */
using System;

namespace Drabetro.TaskMerlin
{
	public class FeatureInterfaceItem
	{
		public FeatureInterfaceItem()
		{
		}
		public virtual bool CanUpdate() { return true; }
		public virtual bool HandleUpdate() {
			if(this.CanUpdate()) { 
				return true; 
			}
			throw new Exception("Updating items is not supported"); 
		}
	}
}
