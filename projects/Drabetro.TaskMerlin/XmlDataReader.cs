/*
 * Reads typed values from the named child elements of one XML element and returns the caller's
 * default when a child is absent; text that is present is parsed with XmlConvert.
 */
using System;
using System.Xml;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Reads the named child elements XmlDataWriter wrote; an absent element gives the default back.
	/// </summary>
	public class XmlDataReader
	{
		private XmlElement mElement;

		public XmlDataReader(XmlElement element)
		{
			mElement = element;
		}

		public string Get(string name, string defaultValue)
		{
			// The indexer returns the first child element with that name, or null when there is
			// none.
			XmlElement child = mElement[name];
			return child == null ? defaultValue : child.InnerText;
		}
		public int Get(string name, int defaultValue)
		{
			XmlElement child = mElement[name];
			// Text that is not a valid integer throws a FormatException rather than falling back
			// to the default.
			return child == null ? defaultValue : XmlConvert.ToInt32(child.InnerText);
		}
		public DateTime Get(string name, DateTime defaultValue)
		{
			XmlElement child = mElement[name];
			// RoundtripKind keeps whether the text names UTC, local or unspecified time.
			return child == null ? defaultValue : XmlConvert.ToDateTime(child.InnerText, XmlDateTimeSerializationMode.RoundtripKind);
		}
	}
}
