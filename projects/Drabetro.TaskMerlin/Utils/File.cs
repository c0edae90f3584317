namespace Drabetro.TaskMerlin.Utils
{
	using System;
	using System.IO;

	/// <summary>
	/// wraps all the IO file functions required by the taskmerlin.
	/// </summary>
	public class File
	{
		/// <summary>
		/// Writes the file using the system default encoding.
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="text"></param>
		public static void WriteToFile(string filename, string text)
		{
			// FileMode.Create truncates an existing file. The stream is not closed if Write
			// throws.
			FileStream fs = new FileStream(filename, FileMode.Create);
			byte[] bytes = System.Text.Encoding.Default.GetBytes(text);
			fs.Write(bytes, 0, bytes.Length);
			fs.Close();
		}

		/// <summary>
		/// combine a folder and a name into a path.
		/// </summary>
		/// <param name="folder"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public static string GetFilePath(string folder, string name)
		{
			// if there is noname, return folder, else make
			if(name == string.Empty)
				return folder;

			// if folder already ends in pathsep, dont add it to path
			if(folder.EndsWith("\\"))
				return folder + name;
			else
				return folder + "\\" + name;
		}

		/// <summary>
		/// make a unique file with the specified subextension (inserted after the filename and
		// before the file extension).
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="subextension"></param>
		/// <returns></returns>
		public static string UniqueFilename(string filename, string subextension)
		{
			string extension = Path.GetExtension(filename);
			// ChangeExtension puts the subextension where the extension was, so "a.txt" with "bak"
			// gives "a.bak", then "a.bak1.txt", "a.bak2.txt" and so on.
			string noExtensionPath = Path.ChangeExtension(filename, subextension);
			int index = 1;

			// The counter starts at 1 and rises until no such file exists; another process may
			// still create it before use.
			for(; System.IO.File.Exists(noExtensionPath + index.ToString() + extension); index++);

			//
			// this is a unique file:
			//
			string uniqueFilename = noExtensionPath + index.ToString() + extension;

			return uniqueFilename;
		}
	}
}
