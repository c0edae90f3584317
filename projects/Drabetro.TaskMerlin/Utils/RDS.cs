/*
 * Wraps a server name in a bracketed prefix placed before a path, and splits such strings back
 * into server and path.
 */
using System;
namespace Drabetro.TaskMerlin.Utils
{
	/// <summary>
	/// RDS stands for Remote Data Service
	/// </summary>
	public class RDS
	{
		public RDS()
		{
		}
		/// <summary>
		/// An empty name stays empty, so a local path gets no server prefix.
		/// </summary>
		static public string GetFullServerName(string name)
		{
			string fullName = name;
			if (fullName != string.Empty)
			{
				fullName = "[http://" + name + "]";
			}
			return fullName;
		}
		/// <summary>
		/// Returns the text after the first "]", or the whole string if it has none.
		/// </summary>
		static public string GetPath(string fullpath)
		{
			int closingSquareBracket = fullpath.IndexOf("]");
			if (closingSquareBracket == -1)
			{
				return fullpath;
			}
			return fullpath.Substring(closingSquareBracket + 1);
		}
		/// <summary>
		/// Returns the text between the prefix and the first "]". Example: the prefix followed by
		/// "host]data" gives "host". The result is empty if either marker is missing.
		/// </summary>
		static public string GetServer(string fullpath)
		{
			string openingPattern = "[http://";
			int opening = fullpath.IndexOf(openingPattern, 0);
			int closing = fullpath.IndexOf("]", 0);

			if (opening == -1 || closing == -1)
			{
				return string.Empty;
			}

			return fullpath.Substring(openingPattern.Length, closing - openingPattern.Length);
		}
		/// <summary>
		/// Plain concatenation; the server part is expected to be GetFullServerName's bracketed
		/// form.
		/// </summary>
		static public string GetServerAndPath(string server, string path)
		{
			return server + path;
		}
	}
}
