using System;
using System.IO;

namespace Drabetro.TaskMerlin.Utils
{
	internal class DatabaseUtils
	{
		/// <summary>
		/// Whether the database file is reached over the network: a UNC path or a network drive.
		/// </summary>
		internal static bool GetRemoteFromOpenableMDB(string path)
		{
			if (path.StartsWith(@"\\") || path.StartsWith("//"))
			{
				return true;
			}
			string root = Path.GetPathRoot(Path.GetFullPath(path));
			return !string.IsNullOrEmpty(root) && new DriveInfo(root).DriveType == DriveType.Network;
		}
	}
}
