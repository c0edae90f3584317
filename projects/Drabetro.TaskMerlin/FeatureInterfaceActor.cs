/*
 * Each Handle method checks its matching Can method and returns true when the feature is allowed,
 * and throws otherwise. Every Can method here returns true, so a subclass must override one to
 * return false before its Handle call throws.
 */
using System;

namespace Drabetro.TaskMerlin
{
	public class FeatureInterfaceActor
	{
		public FeatureInterfaceActor()
		{
		}
		public virtual bool CanManagePermissions() { return true; }
		public virtual bool HandleManagePermissions() {
			if(this.CanManagePermissions()) { 
				return true; 
			}
			throw new Exception("Managing permissions is not supported"); 
		}
		public virtual bool CanSetPassword() { return true; }
		public virtual bool HandleSetPassword() {
			if(this.CanSetPassword()) { 
				return true; 
			}
			throw new Exception("Setting passwords is not supported"); 
		}
		public virtual bool CanReplicate() { return true; }
		public virtual bool HandleReplicate() {
			if(this.CanReplicate()) { 
				return true; 
			}
			throw new Exception("Replication is not supported"); 
		}
	}
}
