/*
 * Converts an ItemSettings object to and from an XML string with one XmlSerializer created per
 * instance. Read replaces the ItemSettings field with a newly deserialized object.
 */
using System.Data.OleDb;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Drabetro.ProductLib;
using Drabetro.TaskMerlin.DB;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// XmlItemSettings reads and writes item settings as XML.
	/// </summary>
	public class XmlItemSettings : XmlStringBase
	{
		internal ItemSettings ItemSettings=new ItemSettings();

		private XmlSerializer serializer=new XmlSerializer(typeof(ItemSettings));

		internal XmlItemSettings()
			: base()
		{
		}

		public override string Write()
		{
			StringWriter sw=new StringWriter();

			serializer.Serialize(sw,ItemSettings);
			sw.Close();

			// StringWriter.ToString still returns the written text after Close, because its
			// underlying buffer stays readable.
			return sw.ToString();
		}

		public override void Read(string text)
		{
			StringReader sr=new StringReader(text);

			// DTDs are prohibited and no resolver is set, so a document that contains a DTD makes
			// Deserialize throw instead of being processed.
			XmlReaderSettings settings=new XmlReaderSettings();
			settings.DtdProcessing=DtdProcessing.Prohibit;
			settings.XmlResolver=null;
			XmlReader xr=XmlReader.Create(sr,settings);

			// This assigns a new object rather than merging into the old one; if deserialization
			// throws, ItemSettings keeps its previous value.
			ItemSettings=(ItemSettings)serializer.Deserialize(xr);
			xr.Close();
			sr.Close();
		}
	}
}
