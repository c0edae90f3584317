/*
 * Saves and loads a TMSettings object of string fields as XML at Filename: the constructor starts
 * with empty settings, Write serializes them, and Read replaces them with what the file holds.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Drabetro.TaskMerlin
{
	public class XmlSettings : Drabetro.ProductLib.XmlFileBase
	{
		public TMSettings TMSettings;
		
		public XmlSettings(string filename) : base(filename)
		{
			TMSettings = new TMSettings();
		}

		public override void Write()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(TMSettings));
			// A StreamWriter given only a path overwrites an existing file instead of appending to
			// it.
			TextWriter writer = new StreamWriter(Filename);
			serializer.Serialize(writer, TMSettings);
			writer.Close();
		}
		
		public override void Read()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(TMSettings));
			FileStream fs = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.Read);
			TMSettings = (TMSettings)serializer.Deserialize(fs);
			fs.Close();
		}
	}
	
	[Serializable]
	public class TMSettings
	{
		/// <summary>
		/// XmlSerializer writes these public fields as elements, and starting them empty keeps them
		/// from being null.
		/// </summary>
		public string Columns = string.Empty;
		public string ItemTypes = string.Empty;
		public string Statuses = string.Empty;
		public string Contexts = string.Empty;
		public string Priorities = string.Empty;
		public string Impacts = string.Empty;
		public string Options = string.Empty;
	}
}
