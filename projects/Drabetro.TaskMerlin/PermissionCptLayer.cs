/*
 * Builds and tracks the tree of permission components over the database's Permission table, and
 * wraps the DBCptLayer methods so they take and return permission types. OnLoadComponents first
 * loads the root row into _Root. It then loads every other row, sorted by name, as a child of the
 * root, and finally accepts the table's changes. A component can come from a data row or from a
 * clip; the clip path turns the clip into a new row and then follows the row path.
 */
using System;
using System.Data;

using Drabetro.TaskMerlin.DB;


namespace Drabetro.TaskMerlin
{
	//
	//PermissionCptLayer.
	//
	public class PermissionCptLayer : DBCptLayer
	{
		//
		//Creating.
		//
		protected override Clip OnCreateClip()
		{
			ClipPermission clip = new ClipPermission();
			
			// New clips are placed under the root by default, so a clip made without a chosen
			// parent still has a usable ParentPermissionID.
			clip.ParentPermissionID = Root.ID;
			clip.Name = "<new item>";

			return clip;
		}	
		
		//
		//Factory function.
		//
		internal PermissionCptLayer( DBCptLayers dbLayers ) :
			base( dbLayers, dbLayers.Database.Tables.Permission )
		{
		}

		public new DBPermissionTable DBTable
		{
			get
			{
				return (DBPermissionTable)_DBTable;
			}
		}

		public new PermissionCpt Root
		{
			get
			{
				return (PermissionCpt)_Root;
			}
		}

		public override string ShortTypeName
		{
			get
			{
				return "Permission";
			}
		}
	
		public override string TypeName
		{
			get
			{
				return "Permission";
			}
		}
		
		
		//
		//Find.
		//
		public new PermissionCpt FindCptByID( int ID )
		{
			return (PermissionCpt)base.FindCptByID( ID );
		}

		//
		//Load.
		//
		protected new PermissionCpt LoadComponent( PermissionCpt parentCpt, DSDatabase.PermissionRow row )
		{
			return (PermissionCpt)base.LoadComponent( parentCpt, row );
		}

		public new PermissionCpt HandleCptRowException( PermissionCptRowException ex )
		{
			return (PermissionCpt)base.HandleCptRowException( ex );
		}

		//
		//Clips.
		//
		public new ClipPermission CreateClip()
		{
			return (ClipPermission)base.CreateClip();
		}	
				
		public new PermissionCpt LoadComponent( PermissionCpt parentCpt, ClipPermission clip )
		{
			return (PermissionCpt)base.LoadComponent( parentCpt, clip );
		}

		public  void UnloadComponent( PermissionCpt cpt )
		{
			base.UnloadComponent( cpt );
		}

		//
		//Create.
		//
		public new PermissionCpt CreateComponent( PermissionCpt parentCpt, ClipPermission clip )
		{
			return (PermissionCpt)base.CreateComponent( parentCpt, clip );
		}
	
		//
		//Modify.
		//
		public new PermissionCpt ModifyComponentRow( PermissionCpt cpt )
		{
			return (PermissionCpt)base.ModifyComponentRow( cpt );
		}

		//
		//Delete.
		//
		public new void DestroyComponent( PermissionCpt cpt )
		{
			base.DestroyComponent( cpt );
		}
		
		//
		//Test.
		//
		public new void TestComponentRow( PermissionCpt cpt )
		{
			base.TestComponentRow( cpt );
		}

		//
		//OnLoadComponents() virtual override.
		//
		protected override void OnLoadComponents()
		{
			//Load the handle to the root cpt.
			LoadRootCpt();
			
			//Load the rest in alphabetical order.
			
			DataView view = new DataView( DBTable.Database.DSDatabase.Permission );

			// The filter keeps the root row out of the view because LoadRootCpt has already loaded
			// it; with a root ID of 5 the text reads "<PermissionID column name> <> 5".
			view.RowFilter = DBTable.DSTable.PermissionIDColumn.ColumnName + " <> " + DBTable.RootID.ToString();
			view.Sort      = DBTable.NameColumn.ColumnName;
						
			DSDatabase.PermissionRow row;

			foreach( DataRowView rowView in view)
			{
				row = (DSDatabase.PermissionRow)rowView.Row;

				//Skip root.
				if( row.PermissionID != Root.ID )
				{
					LoadComponent( Root, row );
				}
			}

			// Only the view is released here; the rows it showed stay in the table.
			view.Dispose();
			view = null;
			
			//Clear the dataset's modified status for the above row loads.
			DBTable.AcceptChanges();
		}

		//
		//Load the handle to the root cpt.
		//
		private PermissionCpt LoadRootCpt()
		{
			//Find the root row:
			DSDatabase.PermissionRow row = DBTable.FindRow( DBTable.RootID );

			// Every other row is loaded under the root, so without a root row loading cannot go on
			// and stops with an exception.
			if( row == null )
			{
				throw new Exception( "Cannot find topmost permission component" );
			}

			//Create its cpt:
			_Root = LoadComponent( (PermissionCpt)null, row );

			return Root;
		} 

		
		//
		//Factory virtual override.
		//
		protected override Cpt OnLoadComponent( Cpt parentCpt, Clip clip )
		{
			// The base call runs first and its result is dropped; the component that is returned
			// comes from the row overload.
			base.OnLoadComponent( parentCpt, clip );
			
			ClipPermission clipPermission = (ClipPermission)clip;

			// The clip's values become a new Permission row, so components made from clips are
			// built the same way as rows read from the database.
			DSDatabase.PermissionRow newRow =

				DBTable.NewPermissionRow( clipPermission );

			return OnLoadComponent( parentCpt, newRow );
		}

		//
		//Factory virtual override.
		//
		protected override Cpt OnLoadComponent( Cpt parentCpt, DataRow row )
		{
			PermissionCpt parent = (PermissionCpt)parentCpt;
			
			DSDatabase.PermissionRow permissionRow = (DSDatabase.PermissionRow)row;

			// A null parent is taken to mean the root, so rows loaded without a parent end up as
			// children of the root.
			if( parent == null )
			{
				parent = Root;
			}
			
			// Each component gets its own DBPermissionRow, which pairs this layer's table with the
			// typed row, and is built with its resolved parent.
			DBPermissionRow dbPermissionRow = new DBPermissionRow( DBTable, permissionRow );

			PermissionCpt newPermissionCpt = new PermissionCpt( this, parent, dbPermissionRow );
			
			return newPermissionCpt;
		}
	}
	//
	//End PermissionCptLayer.
	//
}
