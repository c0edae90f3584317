using System;
using System.IO;
using System.Xml.Serialization;

namespace Drabetro.TaskMerlin.Utils
{
	/// <summary>
	/// Reads the web lock files beside a database (XML of a TMWebLock).
	/// </summary>
	internal class FileLock
	{
		/// <summary>
		/// False when the file holds no lock that can be read.
		/// </summary>
		internal static bool Read(string path, ref TMWebLock webLock)
		{
			try
			{
				using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					webLock = (TMWebLock)new XmlSerializer(typeof(TMWebLock)).Deserialize(stream);
				}
				return webLock != null;
			}
			catch (InvalidOperationException)
			{
				return false;
			}
		}
	}
}
