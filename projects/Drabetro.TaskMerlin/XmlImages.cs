/*
 * Stores a list of image file paths as XML: XmlImages owns one TMImages, whose ImageFileList holds
 * ImageFile entries, and Write serializes that graph to Filename while Read replaces it with the
 * file's contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Drabetro.TaskMerlin
{
	#region support classes

	[Serializable()]
	public class ImageFileList : List<ImageFile>
	{
		public ImageFileList()
		{
		}
	}
	#endregion
	public class XmlImages : Drabetro.ProductLib.XmlFileBase
	{
		public TMImages TMImages;
		
		internal XmlImages(string filename) : base(filename)
		{
			TMImages = new TMImages();
		}

		public override void Write()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(TMImages));
			TextWriter writer = new StreamWriter(Filename);
			serializer.Serialize(writer, TMImages);
			writer.Close();
		}
		
		public override void Read()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(TMImages));
			FileStream fs = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.Read);
			// Read swaps in a newly deserialized TMImages rather than merging into the old one;
			// FileMode.Open makes a missing file throw before anything is replaced.
			TMImages = (TMImages)serializer.Deserialize(fs);
			fs.Close();
		}
	}
	
	[Serializable]
	public class ImageFile
	{
		public string Filename = string.Empty;
	}
	
	[Serializable]
	public class TMImages
	{
		public ImageFileList ImageFileList = new ImageFileList();
	}
}
