/*
 * Exposes read-only views of Filename: the path unchanged, the name without directory or
 * extension, and whether the file currently exists.
 */
using System.IO;

namespace Drabetro.ProductLib
{
	public abstract partial class XmlFileBase
	{
		public string FullPath
		{
			get
			{
				return Filename;
			}
		}
		
		public string Description
		{
			get
			{
				return Path.GetFileNameWithoutExtension(Filename);
			}
		}
		
		public bool Exists
		{
			get
			{
				FileInfo fileInfo = new FileInfo(Filename);
				return fileInfo.Exists;
			}
		}
	}
}
