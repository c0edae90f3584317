/*
 * Converts the held TMPermissions object to and from XML text with XmlSerializer. Write serializes
 * the current object; Read parses the given text and replaces the object with the result.
 */
using System;
using Drabetro.ProductLib;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Drabetro.TaskMerlin;

namespace Drabetro.TaskMerlin
{
	public class XmlPermissions : XmlStringBase
	{
		internal TMPermissions TMPermissions;

		#region Create / Destoy
		internal XmlPermissions()
		{
			TMPermissions = new TMPermissions();
		}
		#endregion

		#region Write / Read
		public override string Write()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(TMPermissions));
			System.IO.StringWriter SW = new System.IO.StringWriter();
			serializer.Serialize(SW,TMPermissions);
			SW.Close();

			// ToString still returns the written text after Close, since StringWriter keeps its
			// underlying StringBuilder.
			return SW.ToString();
		}

		public override void Read( string text )
		{
			XmlSerializer serializer = new XmlSerializer( typeof( TMPermissions ) );
			StringReader sr = new StringReader( text );
			// With DTDs prohibited, a document that contains a DOCTYPE fails with XmlException,
			// and a null resolver stops external resources from being fetched while parsing.
			TMPermissions = (TMPermissions) serializer.Deserialize( XmlReader.Create( sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null } ) );
			sr.Close();
		}
		#endregion
	}

	#region PermissionsAccess
	[Serializable]

	public class PermissionsAccess
	{
		public bool AllItems = true;
		public string ExcludedItems = string.Empty;
	}
	#endregion
}
