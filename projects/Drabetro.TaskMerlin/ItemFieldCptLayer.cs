/*
 * Loads the item field components from the ItemField table into a tree under a single root built
 * from a new clip, and exposes typed versions of the base layer's load, create, modify and destroy
 * operations. OnLoadComponents loads the root first, then one child per table row in ID order,
 * both through OnLoadComponent. Fields are then found by ID, by header name or by position under
 * the root. The invariant component set is created after the base constructor runs and is disposed
 * before the base layer.
 */
using System;
using System.Data;

using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Columns;
using CT=Drabetro.TaskMerlin.Columns.ItemColumn;

namespace Drabetro.TaskMerlin
{
    public class ItemFieldCptLayer : FieldCptLayer
    {
        public ItemFieldInvariantCpts InvariantCpts;

        protected ItemFieldCpt LoadComponent(ItemFieldCpt parentCpt,DSDatabase.ItemFieldRow row){return (ItemFieldCpt)base.LoadComponent(parentCpt,row);}
        public new ClipItemField CreateClip(){return (ClipItemField)base.CreateClip();}
        public new ItemFieldCpt LoadComponent(ItemFieldCpt parentCpt,ClipItemField data){return (ItemFieldCpt)base.LoadComponent(parentCpt,data);}
        public new void UnloadComponent(ItemFieldCpt cpt){base.UnloadComponent(cpt);}
        public new ItemFieldCpt CreateComponent(ItemFieldCpt parentCpt,ClipItemField data){return (ItemFieldCpt)base.CreateComponent(parentCpt,data);}
        public new ItemFieldCpt ModifyComponentRow(ItemFieldCpt cpt){return (ItemFieldCpt)base.ModifyComponentRow(cpt);}
        public new void DestroyComponent(ItemFieldCpt cpt){base.DestroyComponent(cpt);}
        public new void TestComponentRow(ItemFieldCpt cpt){base.TestComponentRow(cpt);}
        /// <summary>
        /// Maps the column ID to a child position by subtracting one, so an ID with value 3 returns
        /// the root's third child (index 2). This relies on children being loaded in ID order, as
        /// OnLoadComponents does.
        /// </summary>
        public ItemFieldCpt FieldCpt(CT id){return  (ItemFieldCpt)Root.ChildCpt(((int)id)-1);}

        internal ItemFieldCptLayer(DBCptLayers dbLayers)
            : base(dbLayers, dbLayers.Database.Tables.ItemField)
        {
            InvariantCpts = new ItemFieldInvariantCpts(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                InvariantCpts.Dispose();
                InvariantCpts = null;
            }
            base.Dispose(disposing);
        }
        public string HeaderName(Cpt cpt) { return ((ItemFieldCpt)cpt).HeaderName; }
        public string NameCptHeaderName(Cpt cpt) { return ((ItemFieldCpt)cpt).NameFieldCpt.HeaderName; }
        /// <summary>
        /// Removes every ":Time" in the name field's header, so "Due:Time" becomes "Due".
        /// </summary>
        public string ShortNameCptHeaderName(Cpt cpt) { return NameCptHeaderName(cpt).Replace(":Time", ""); }

        new public DBItemFieldTable DBTable{get { return (DBItemFieldTable)_DBTable; }}
        new public ItemFieldCpt Root { get { return (ItemFieldCpt)_Root; } }
        public override string ShortTypeName { get { return "ItemField"; } }
        public override string TypeName { get { return "Item Field"; } }
        public ItemFieldCpt FindCptByID(int ID){ return (ItemFieldCpt)this.OnFindCptByID(ID); }
        public ItemFieldCpt FindCptByID(CT ID) { return this.FindCptByID((int)ID); }

        public override bool IsWritable(FieldCpt cpt){return Cpts.Actor.Permission.IsFieldWritable(LoginActor,(ItemFieldCpt) cpt);}

        /// <summary>
        /// Searches only the root's direct children, comparing case-sensitively, and returns the
        /// first match or null when none matches.
        /// </summary>
        public ItemFieldCpt FindCptByHeaderName(string headerName)
        {
            foreach (ItemFieldCpt cpt in Root.ChildList)
            {
                if (cpt.HeaderName == headerName)
                    return cpt;
            }
            return null;
        }
        
        protected override void OnLoadComponents()
        {
            // The root must exist first because each row is loaded with Root as its parent.
            LoadRootCpt();
            DataView ViewOfTable;
            ViewOfTable = new DataView(DBTable.DSTable);
            ViewOfTable.Sort = DBTable.IDColumn.ColumnName; // sort on id 

            foreach (DataRowView row in ViewOfTable)
            {
                DSDatabase.ItemFieldRow rowItemField = (DSDatabase.ItemFieldRow)row.Row;
                LoadComponent(Root, rowItemField);
            }
            ViewOfTable.Dispose();
            ViewOfTable = null;

            // Marks the table rows unchanged after loading, so loading does not count as pending
            // edits.
            DBTable.AcceptChanges();
        }
        private ItemFieldCpt LoadRootCpt() 
        {
            ClipItemField headerClip = CreateClip();
            _Root = LoadComponent((ItemFieldCpt) null,headerClip);
            return  Root;
        }

        protected override Cpt OnLoadComponent(Cpt parentCpt, Clip clip)
        {
            ClipItemField c = (ClipItemField)clip;
            DSDatabase.ItemFieldRow nullRow = null;
            // Loads through the row overload with a null row, so clip-based and row-based loads
            // build components the same way.
            return OnLoadComponent(parentCpt, nullRow);
        }
        protected override Cpt OnLoadComponent(Cpt parentCpt,DataRow row)
        {
            ItemFieldCpt p = (ItemFieldCpt)parentCpt;
            DSDatabase.ItemFieldRow r = (DSDatabase.ItemFieldRow)row;
            // A null parent falls back to Root; LoadRootCpt assigns _Root only after its own load
            // returns.
            if (p == null)
                p = Root;
            
            DBItemFieldRow dbRow = new DBItemFieldRow(DBTable, r);
            ItemFieldCpt cpt = new ItemFieldCpt(this,p,dbRow);
            return cpt;
        }
        protected override Clip OnCreateClip() { ClipItemField clip = new ClipItemField(); return clip; }
     }
}
