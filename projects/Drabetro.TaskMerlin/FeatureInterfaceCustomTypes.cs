/*
 * HandleAddCustomTypes passes the layer to CanAddCustomTypes and throws if that returns false. By
 * default it always returns true.
 */
using System;

namespace Drabetro.TaskMerlin
{
	public class FeatureInterfaceCustomTypes
	{
		public FeatureInterfaceCustomTypes()
		{
		}
		public virtual bool CanAddCustomTypes(AttributeCptLayer layer) { return true; }
		public virtual bool HandleAddCustomTypes(AttributeCptLayer layer) {
			if(this.CanAddCustomTypes(layer)) { 
				return true; 
			}
			throw new Exception("Adding custom types is not supported"); 
		}
	}
}
