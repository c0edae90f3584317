/*
 * Manages a layer that holds only one component, which stands for the database itself. Loading
 * creates one ClipDatabase and one DatabaseCpt and stores the component in _Root, and every lookup
 * by ID returns that root. The typed `new` methods hide the base versions and cast their results
 * to DatabaseCpt or ClipDatabase. The image lists come from the DBCptLayers passed to the
 * constructor.
 */
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	public class DatabaseCptLayer : CptLayer
	{
		#region CptLayer Implementation
		protected override void OnLoadComponents() {
			this.LoadRootCpt();
		}

		/// <summary>
		/// Passes null as the parent because the database component sits at the top of the layer.
		/// The root is then read back through the typed Root property.
		/// </summary>
		DatabaseCpt LoadRootCpt() {
			ClipDatabase rootClip;
			rootClip = this.CreateClip();
			_Root = this.LoadComponent(null,rootClip);

			return this.Root;
		}

		override protected Cpt OnLoadComponent(Cpt parentCpt, Clip clip) {
			ClipDatabase cdb;

			// The cast throws InvalidCastException if the clip is not a ClipDatabase. Otherwise
			// the parent and the clip's contents are not used, and each call replaces _Root with a
			// new DatabaseCpt.
			cdb = (ClipDatabase)clip;

			_Root = new DatabaseCpt(this, null);
			return this.Root;
		}
		#endregion

		#region Components
		public new ClipDatabase CreateClip() { return (ClipDatabase)base.CreateClip(); }
		public override Clip CreateClip(Cpt cpt) {
			return new ClipDatabase();
		}
		protected override Clip OnCreateClip() {
			ClipDatabase clip;

			clip = new ClipDatabase();

			return clip;
		}

		/// <summary>
		/// Each wrapper here forwards to the base method and casts its result. A cast fails if the
		/// base returns a component that is not a DatabaseCpt.
		/// </summary>
		public new DatabaseCpt LoadComponent(DatabaseCpt parentCpt, ClipDatabase clip) { return (DatabaseCpt)(base.LoadComponent(parentCpt, clip)); }
		public new void UnloadComponent(DatabaseCpt cpt) { base.UnloadComponent(cpt); }
		public new DatabaseCpt CreateComponent(DatabaseCpt parentCpt, ClipDatabase clip) { return (DatabaseCpt)(base.CreateComponent(parentCpt, clip)); }
		public new DatabaseCpt ModifyComponentRow(DatabaseCpt cpt) { return (DatabaseCpt)(base.ModifyComponentRow(cpt)); }
		public new void DestroyComponent(DatabaseCpt cpt) { base.DestroyComponent(cpt); }
		public new void TestComponentRow(DatabaseCpt cpt) { base.TestComponentRow(cpt); }
		#endregion

		// references
		internal DocDB Database;
		internal DBCptLayers DBLayers;

		// implementation

		internal DatabaseCptLayer(DocDB database, DBCptLayers dbLayers)
		{
			this.Database = database;
			this.DBLayers = dbLayers;
		}

		public override System.Windows.Forms.ImageList ImageList
		{
			get { return this.DBLayers.ImageList; }
		}
		public override GenericImageList SimpleImageList
		{
			get { return this.DBLayers.SimpleImageList; }
		}
		internal DatabaseCpt Root
		{
			get { return (DatabaseCpt)this._Root; }
		}
		public override string ShortTypeName
		{
			get { return "Database"; }
		}
		public override string TypeName
		{
			get { return "Database"; }
		}

		protected override Cpt OnFindCptByID(int ID) {
			// the database layer only holds its root component
			return this.Root;
		}

		internal DatabaseCpt FindCptByID(int ID) {
			return (DatabaseCpt)base.FindCptByID(ID);
		}
		protected override Cpt OnHandleCptRowException(CptRowException ex) {
			return ex.Cpt;
		}
	}
}
