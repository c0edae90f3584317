/*
 * Appends each named value as a new child of one element, created in that element's document.
 * Numbers and dates go through XmlConvert, so the text does not depend on culture.
 */
using System;
using System.Xml;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Writes named values as child elements of one XML element.
	/// </summary>
	public class XmlDataWriter
	{
		private XmlElement mElement;

		public XmlDataWriter(XmlElement element)
		{
			mElement = element;
		}

		public void Add(string name, string value)
		{
			XmlElement child = mElement.OwnerDocument.CreateElement(name);
			child.InnerText = value;
			mElement.AppendChild(child);
		}
		public void Add(string name, int value)
		{
			Add(name, XmlConvert.ToString(value));
		}
		public void Add(string name, DateTime value)
		{
			Add(name, XmlConvert.ToString(value, XmlDateTimeSerializationMode.RoundtripKind));
		}
	}
}
