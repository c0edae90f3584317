/*
 * Serializable permission setting with one flag, enabled by default.
 */
using System;

namespace Drabetro.TaskMerlin
{
	[Serializable]
	public class DBEPermissionSettings
	{
		public bool Enabled = true;
	}

}
