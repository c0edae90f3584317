/*
 * Carries one permission's ID, parent ID, weight and comment as a clip, and moves these four
 * values to and from XML under the "Permission" tag before handing over to the base class for its
 * own data.
 */
using System;
using System.Xml;

using Drabetro.TaskMerlin.DB;


namespace Drabetro.TaskMerlin
{
	//
	//ClipPermission.
	//
	public class ClipPermission :
		ClipCpt
	{
		public override string TagName
		{
			get
			{
				return "Permission";
			}
		}

		public int PermissionID = DSDatabase.ID_NULL;
	 
		public int ParentPermissionID = DSDatabase.ID_ROOT;
	 
		public int Weight = DSDatabase.WEIGHT_NULL;
	 
		public string Comment = "";
	 

		//
		//Text.
		//
		protected override string OnGetText()
		{
			throw new Exception( "Clip text functionality not implemented." );
		}
	
		//
		//Xml.
		//
		protected override void OnWriteXmlData( XmlDataWriter writer )
		{
			writer.Add( "PermissionID", PermissionID );
			writer.Add( "ParentPermissionID", ParentPermissionID );
			writer.Add( "Weight", Weight );
			writer.Add( "Comment", Comment );
			
			base.OnWriteXmlData( writer );
		}

		protected override void OnReadXmlData( XmlDataReader reader )
		{
			// Reads the same four keys that OnWriteXmlData writes and passes each field's current
			// value to Get, so the defaults set on the fields above go along with every read.
			PermissionID = reader.Get( "PermissionID", PermissionID );
			ParentPermissionID = reader.Get( "ParentPermissionID", ParentPermissionID );
			Weight = reader.Get( "Weight", Weight );
			Comment = reader.Get( "Comment", Comment );
			
			base.OnReadXmlData( reader );
		}		
	}
	//
	//End ClipPermission.
	//
}
