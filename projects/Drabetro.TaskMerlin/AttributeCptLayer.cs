/*
 * Presents the attribute rows of the database as a tree of AttributeCpt components hanging under
 * one root row, whose ID is ParentID. OnLoadComponents loads that root first, then every attribute
 * row whose parent column equals ParentID, in default-order sequence; each row passes through the
 * row overload of OnLoadComponent, which wraps it in a DBAttributeRow and an AttributeCpt. The
 * typed New, Load, Modify, Destroy and Refresh methods only cast the base results to attribute
 * types. The tree-text properties build category strings for display. Those strings turn out empty
 * whenever Customizable is false.
 */
using System;
using System.Data;
using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Attributes;
using Drabetro.TaskMerlin.Images;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// This class layer implements the DBAttributes (standard) database attribute component layer.
	/// </summary>
	public abstract class AttributeCptLayer : DBCptLayer
	{
		/// <summary>
		/// When false, Tree and SystemTree return empty strings, so AppendCategorizedTree adds only
		/// the action title or the prior tree.
		/// </summary>
		public bool SupportsDefaultOrder;     // allows attributes featureLayers to be custom ordered.
		public bool Customizable = true;        // allows system attributes featureLayers to be customized, modified or deleted.
		public ImageView ImageView;           // indicates which image ids are associated with this featureLayers.
		/// <summary>
		/// Cleared to 0 by Dispose.
		/// </summary>
		public int GenericImageIndex;         // indicates the index of the image associated with generic method calls for this featureLayers.

		/// <summary>
		/// Decided entirely by DBLayers.Features.CustomTypes for this layer.
		/// </summary>
		public bool CanAddCustomTypes
		{
			get
			{
				return DBLayers.Features.CustomTypes.CanAddCustomTypes(this);
			}
		}

		public bool HandleAddCustomTypes()
		{
			return DBLayers.Features.CustomTypes.HandleAddCustomTypes(this);
		}

		public abstract Meta ParentID { get; }
		public abstract DBAttributeClass AttributeClass { get; }
		public abstract DataColumn ItemAttributeColumn { get; } // selected item pointer for this featureLayers
		public abstract AttributeCpt DefaultCpt { get; set; } // alpha keyboard comparison component default for this featureLayers.
		public abstract string DefaultAttributeViewTree { get; }  // derived from default cpt to font, highlight and region color settings

		public abstract string AttributeViewTree { get; set; }    // derived from associated markerset(s) 

		/// <summary>
		/// Always binds to the database's Attribute table; subclasses choose only ParentID and the
		/// other abstract members.
		/// </summary>
		internal AttributeCptLayer(DBCptLayers dbLayers)
			: base(dbLayers, dbLayers.Database.Tables.Attribute)
		{
		}

		/// <summary>
		/// On an explicit dispose, turns customization off and clears the image settings before the
		/// base layer releases its own state.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.Customizable = false;
				this.ImageView = ImageView.None;
				this.GenericImageIndex = 0;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Hides the base property; the cast holds because the constructor always passes the
		/// Attribute table.
		/// </summary>
		public new DBAttributeTable DBTable
		{
			get
			{
				return (DBAttributeTable)_DBTable;
			}
		}

		/// <summary>
		/// Hides the base Root with a typed cast; it is null until LoadRootCpt has run.
		/// </summary>
		public new AttributeCpt Root
		{
			get
			{
				Cpt rootCpt = _Root;
				return (AttributeCpt)rootCpt;
			}
		}

		public AttributeCpt FindCptByID(int ID)
		{
			return (AttributeCpt)base.FindCptByID(ID);
		}

		/// <summary>
		/// Searches only the root's direct children and ignores case by upper-casing both names; it
		/// returns the first match, or null when no child matches.
		/// </summary>
		public AttributeCpt FirstChildWithAttributeName(string childName)
		{
			foreach (AttributeCpt attrCpt in this.Root.ChildList)
			{
				if (attrCpt.Name.ToUpper() == childName.ToUpper())
					return attrCpt;
			}
			return null;
		}

		/// <summary>
		/// Returns true exactly when the component is persistent.
		/// </summary>
		public bool IsUserEditableCpt(AttributeCpt cpt)
		{
			// Nothing more to do unless the cpt is persistent.
			if (cpt.Persistent == false)
				return false;

			// Cpt is a user editable cpt.
			return true;
		}

        /// <summary>
        /// A persistent component counts here only when its row's system flag is clear.
        /// </summary>
        public bool IsUserEditableNonSystemCpt(AttributeCpt cpt)
        {
            // Nothing more to do unless the cpt is persistent.
            if (cpt.Persistent == false)
                return false;

            return !cpt.DBRow.Flags_System;

        }

		public string GetAttributeViewAndCategorizedTree
			(
			bool includeSystem,
			bool includeAction
			)
		{
			string categorized = AppendCategorizedTree
				(
				includeSystem,
				includeAction,
				AttributeViewTree
				);
			return categorized;
		}

		/// <summary>
		/// Wraps the prior tree and this layer's entries in "+(" ... ")" groups and puts ",-,"
		/// between them when both are present. Example: prior "A" and system "B" give
		/// "+(A,-,+(B))"; prior "" and system "B" give "+(B)"; prior "A" and system "" give "+(A)";
		/// both empty give "".
		/// </summary>
		public string AppendCategorizedTree
			(
			bool includeSystem,      // don't include if not customizable
			bool includeAction,
			string priorTree
			)
		{
            // Both choices return an empty string when Customizable is false.
            string system = includeSystem ? SystemTree : Tree;
			string action;
			if (includeAction)
			{
				action = ManageTitle;
				// An empty ManageTitle leaves the entry list unchanged.
				if (action != string.Empty)
				{
						system = TreeParser.JoinTrees(action, system, true);
				}
			}


			string categorizedTree = string.Empty;
			if (priorTree != string.Empty)
			{
				categorizedTree = "+(" + priorTree;
				if (system != string.Empty)
					categorizedTree += ",-,";
			}
			if (system != string.Empty)
			{
				categorizedTree += "+(" + system + ")";
			}
			if (priorTree != string.Empty)
				categorizedTree += ")";
			return categorizedTree;
		}

		public override string AlphabeticTree
		{
			get
			{
				return GetAlphabeticTree(ParentID, false);
			}
		}

		public string AlphabeticTreeWithSystem
		{
			get
			{
				return GetAlphabeticTree(ParentID, true);
			}
		}

		private string Tree
		{
			get
			{
				if (Customizable)
					return AlphabeticTree;
				return string.Empty;
			}
		}

		private string SystemTree
		{
			get
			{
				if (Customizable)
					return AlphabeticTreeWithSystem;
				return string.Empty;
			}
		}

		/// <summary>
		/// The system variant filters components with the Attributes.Utils IsUserEditableCpt
		/// predicate. The other variant uses IsUserEditableNonSystemCpt, so system rows are left
		/// out.
		/// </summary>
		private string GetAlphabeticTree(Meta parentID, bool includeSystem)
		{
			if (includeSystem)
				return GetAlphabeticTree(new CptBoolMethod(Drabetro.TaskMerlin.Attributes.Utils.IsUserEditableCpt));
			return GetAlphabeticTree(new CptBoolMethod(Drabetro.TaskMerlin.Attributes.Utils.IsUserEditableNonSystemCpt));
		}


		protected AttributeCpt LoadComponent(AttributeCpt parentCpt, DSDatabase.AttributeRow row)
		{
			return (AttributeCpt) this.LoadComponent(parentCpt, (DataRow) row);
		}

		/// <summary>
		/// Runs only for components that are not yet persistent. If an existing component already
		/// has the same ID, the component gets a fresh ID from the table. If a persistent root
		/// child has the same name, ignoring case, the component is renamed to a unique child name.
		/// </summary>
		protected override void PreValidate(DBCpt cpt)
		{
			AttributeCpt attrCpt = (AttributeCpt)cpt;
			if (attrCpt.Persistent == false)
			{
				AttributeCpt attrCptWithID = FindCptByID(attrCpt.ID);
				if (attrCptWithID != null)
				{
					attrCpt.DBRow.AttributeID = this.DBTable.NewAttributeID(this);
				}
				if (FindChildWithName(attrCpt.DBRow.Name) != null)
				{
					attrCpt.DBRow.Name = Root.GetUniqueChildName(attrCpt.DBRow.Name);
				}
			}
		}

		/// <summary>
		/// Skips non-persistent children, so a new component being checked is not compared with
		/// other unsaved components.
		/// </summary>
		private Cpt FindChildWithName(string name)
		{
			foreach (Cpt cpt in Root.ChildList)
			{
				if (cpt.Persistent && cpt.Name.ToUpper() == name.ToUpper())
					return cpt;
			}
			return null;
		}
      		// AttributeCpt R/W methods

		public new ClipAttribute CreateClip()
		{
			return (ClipAttribute)base.CreateClip();
		}

		public AttributeCpt LoadComponent(AttributeCpt parentCpt, ClipAttribute clip)
		{
			return (AttributeCpt)base.LoadComponent(parentCpt, clip);
		}

		public new void UnloadComponent(AttributeCpt cpt)
		{
			base.UnloadComponent(cpt);
		}


		public new AttributeCpt CreateComponent(AttributeCpt parentCpt, ClipAttribute clip)
		{
			return (AttributeCpt)base.CreateComponent(parentCpt, clip);
		}

		public new AttributeCpt ModifyComponentRow(AttributeCpt cpt)
		{
			return (AttributeCpt)base.ModifyComponentRow(cpt);
		}

		public new void DestroyComponent(AttributeCpt cpt)
		{
			base.DestroyComponent(cpt);
		}

		public new void TestComponentRow(AttributeCpt cpt)
		{
			base.TestComponentRow(cpt);
		}

		public new AttributeCpt RefreshComponentRow(AttributeCpt cpt)
		{
			return (AttributeCpt)base.RefreshComponentRow(cpt);
		}

		/// <summary>
		/// The root must be loaded first, because LoadComponent resolves a null parent to Root and
		/// the child loop compares IDs against Root.ID.
		/// </summary>
		protected override void OnLoadComponents()
		{
			LoadRootCpt();

			DataView childRowView = new DataView(this.DBTable.Database.DSDatabase.Attribute);
			// Example: if ParentID casts to 7, the filter reads "<parent column name> = 7", so
			// only direct children of the root row are selected.
			childRowView.RowFilter = this.DBTable.DSTable.ParentAttributeIDColumn.ColumnName + " = " + ((int)this.ParentID).ToString();
			// The sort fixes the order in which children are added under the root.
			childRowView.Sort = this.DBTable.Columns.BKDefaultOrderColumnName;
			foreach (DataRowView childRowV in childRowView)
			{
				DSDatabase.AttributeRow childRow = (DSDatabase.AttributeRow)childRowV.Row;
				if (childRow.AttributeID != this.Root.ID)   // clone method may have already loaded the top most component
					LoadComponent(this.Root, childRow);
			}
			childRowView.Dispose();
			childRowView = null;
			// Runs after all rows have been read into components.
			this.DBTable.AcceptChanges();
		}


		/// <summary>
		/// Throws when no row has the ID given by ParentID. During this call _Root is not yet
		/// assigned, so the null parent passed in resolves to whatever _Root held before.
		/// </summary>
		private AttributeCpt LoadRootCpt()
		{
			DSDatabase.AttributeRow attributeRow = this.DBTable.FindRow((int)this.ParentID);
			if (attributeRow == null)
				throw new Exception("Cannot find topmost attribute component");
			this._Root = LoadComponent(null, attributeRow); // top most cpt is stored without a parent
			return this.Root;
		}

		/// <summary>
		/// Ensure that loadRootCpt is called prior to the first call to this method.
		/// </summary>
		protected override Cpt OnLoadComponent(Cpt parentCpt, Clip clip)
		{
			// Builds a fresh attribute row from the clip's values and then follows the same path
			// as a row loaded from the database.
			base.OnLoadComponent(parentCpt, clip);
			ClipAttribute attributeClip = (ClipAttribute)clip;
			DSDatabase.AttributeRow row = this.DBTable.NewAttributeRow(attributeClip);
			return OnLoadComponent(parentCpt, row);
		}

		/// <summary>
		/// A null parent becomes Root, so components without a given parent are attached under the
		/// root.
		/// </summary>
		protected override Cpt OnLoadComponent(Cpt parentCpt, DataRow row)
		{
			AttributeCpt attributeParentCpt = (AttributeCpt) parentCpt;

			DSDatabase.AttributeRow attributeRow = (DSDatabase.AttributeRow) row;
			if (attributeParentCpt == null)
				attributeParentCpt = this.Root;
			DBAttributeRow dbAttributeRow = new DBAttributeRow(this.DBTable, attributeRow);
			AttributeCpt attributeCpt = new AttributeCpt(this, attributeParentCpt, dbAttributeRow);
			return attributeCpt;
		}

		/// <summary>
		/// Needs Root to be loaded, since the new clip's parent ID is the root's ID. The name
		/// starts empty and both stamps start at 1.
		/// </summary>
		protected override Clip OnCreateClip()
		{
			ClipAttribute result = new ClipAttribute();
			result.ParentAttributeID = this.Root.ID;
			result.Name = "";
			result.ActorIDStamp = 1;
			result.ComputerIDStamp = 1;
			return result;
		}
	}
}
