/*
 * Two serializable splash-screen switches, both on until set false.
 */
using System;

namespace Drabetro.TaskMerlin
{
	[Serializable()]
	public class SplashScreenSettings
	{
		public bool ShowOnStartup = true;
		public bool ShowOnShutdown = true;
	}
}
