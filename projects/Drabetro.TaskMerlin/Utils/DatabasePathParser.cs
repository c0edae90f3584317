namespace Drabetro.TaskMerlin.Utils
{
	/// <summary>
	/// A database as text: its path, or "server|path" for a database on a server ('|' cannot be
	/// part of a file name).
	/// </summary>
	internal class DatabasePathParser
	{
		private const char Separator = '|';

		internal static string GetServer(string text)
		{
			int i = text.IndexOf(Separator);
			return i < 0 ? string.Empty : text.Substring(0, i).Trim();
		}

		internal static string GetPath(string text)
		{
			return text.Substring(text.IndexOf(Separator) + 1).Trim();
		}

		/// <summary>
		/// The server as it leads a database path: empty for a local database.
		/// </summary>
		internal static string GetFullServerName(string server)
		{
			return server == string.Empty ? string.Empty : server + Separator;
		}
	}
}
