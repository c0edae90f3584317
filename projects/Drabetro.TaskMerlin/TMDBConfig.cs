using System;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Settings kept beside a database (&lt;database&gt;.tmdbconfig): web locking and shared use.
	/// </summary>
	[Serializable()]
	public class TMDBConfig
	{
		public bool Shared = true;
		public WebLockingSettings WebLocking = new WebLockingSettings();
	}

	[Serializable()]
	public class WebLockingSettings
	{
		public bool Enabled;
	}
}
