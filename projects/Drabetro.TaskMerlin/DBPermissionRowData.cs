/*
 * Keeps a permission row's Data string and a parsed XmlPermissions object in step, exposing the
 * result through TMPermissions. The constructor builds the parser and wrapper, then calls Read;
 * Write serializes back into the row.
 */
using System.Windows.Forms;

namespace Drabetro.TaskMerlin {
	/// <summary>DBPermissionRowData gets a DBRow and gives the next level of parsing for the "data" string.</summary>
	public class DBPermissionRowData
	{
		///--------------------------------------------------
		private DBPermissionRow DBRow; 
		private XmlPermissions Permissions;
		public DBPermissions TMPermissions;
		///--------------------------------------------------
		internal DBPermissionRowData(DBPermissionRow row)
		{//--------------------------------------------------
			DBRow=row;//pointer to parent row.
			Permissions= new XmlPermissions();
			TMPermissions=new DBPermissions(Permissions.TMPermissions);
			Read();
		}
		///--------------------------------------------------
		public string RawData //-------------accessor to the xml string (updating)
		{ //--------------------------------------------------
			get
			{return DBRow.DSRow.Data;}
			set
			{DBRow.DSRow.Data=value;}
		}
		///--------------------------------------------------
		public void Read()
		{//--------------------------------------------------
			try
			{if(DBRow.DSRow==null) return;
				Permissions.Read(DBRow.DSRow.Data);
			}
			catch
			{Write();
				Permissions.Read(DBRow.DSRow.Data);
			}
			// Re-points the public wrapper at the parser's permissions after each parse.
			TMPermissions.TMPermissions=Permissions.TMPermissions;
		}
		///----------------------------------------------
		public void Write()
		{//-------------------------------------------
			DBRow.DSRow.Data=Permissions.Write();
		}
	}//-------------------------------------------
}//-----------------------------------------------
