using System;
using System.Data;

using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Cpts.Filter;
using Drabetro.TaskMerlin.Attributes;

namespace Drabetro.TaskMerlin
{

	/// <summary>
	/// Represents an actor component layer, providing methods that affect actor components in general as well
	/// as methods that provides information relative to that particular database dimension.
	/// <para>
	/// A reference to this class can be obtained from a reference to <see cref="DBCptLayers" />.
	/// </para>
	/// </summary>
	/// <example>
	/// <code>
	/// using System;
	/// using Drabetro.TaskMerlin;
	/// 
	/// namespace TaskMerlinExamples
	/// {
	///     class MainClass
	///     {
	///         public static void Main(string[] args)
	///         {
	///             string dbFile="Example.tmd";
	///             
	///             DBCptLayers dbLayers = new DBCptLayers(dbFile, "Maintenance", "");
	///             Console.WriteLine ("Opening file {0} with login cpt {1}", dbFile, dbLayers.LoginCpt.Name);
	///             
	///             ActorCptLayer actors = dbLayers.Actor;
	///             int cpts = actors.ComponentCount;
	///             Console.WriteLine ("There are {0} actors in the system", cpts);
	///         }
	///     }
	/// }
	/// </code>
	/// </example>
	public class ActorCptLayer : DBCptLayer
	{
		/// <summary>
		/// Reference to actor setting table.
		/// </summary>
		public DBActorSettingTable ActorSettingTable = null;

		private DBAttributeTable AttrTable = null;
		
		///<summary>
		///References to important actor components.
		///</summary>
		public ActorInvariantCpts InvariantCpts = null;
		        
        ///<summary>
        ///Delegate to use when configuring an actor.
        ///</summary>
        internal ActorCptConfigureHandler CptConfigure = null;


		#region Permissions

		/// <summary>
		/// Is the current manipulator allowed to manage permissions?
		/// </summary>
		public bool CanManagePermissions
		{
			get { return DBLayers.Features.Actor.CanManagePermissions(); }
		}

		/// <summary>
		/// Is the current manipulator allowed to manage permissions?
		/// </summary>
		public bool HandleManagePermissions()
		{
			return DBLayers.Features.Actor.HandleManagePermissions();
		}

		/// <summary>
		/// Is the current manipulator allowed to modify the password?
		/// </summary>
		public bool CanSetPassword
		{
			get { return DBLayers.Features.Actor.CanSetPassword(); }
		}

		/// <summary>
		/// Is the current manipulator allowed to modify the password?
		/// </summary>
		public bool HandleSetPassword()
		{
			return DBLayers.Features.Actor.HandleSetPassword();
		}

		#endregion

		/// <summary>
		/// The base receives the actor table, which DBTable casts back to DBActorTable.
		/// InvariantCpts is created empty here; its members are only filled by OnLoadComponents.
		/// </summary>
		internal ActorCptLayer(DBCptLayers dbLayers) : base (dbLayers, dbLayers.Database.Tables.Actor)
		{
			this.ActorSettingTable = dbLayers.Database.Tables.ActorSetting;
			this.AttrTable = dbLayers.Database.Tables.Attribute;
			this.InvariantCpts = new ActorInvariantCpts(this);
		}

		#region Implementation of DBCptLayer
				
		/// <summary>
		/// Disposes of resources held by the object.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// References are released only on an explicit dispose, but the base call runs in both
			// cases. InvariantCpts is disposed before it is dropped so that its own resources are
			// released.
			if (disposing)
			{
				this.InvariantCpts.Dispose();
				this.InvariantCpts = null;
				this.ActorSettingTable = null;
				this.AttrTable = null;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Retrieves a strongly-typed reference of the virtual base class <see cref="DBTable" />.
		/// </summary>
		public DBActorTable DBTable
		{
			get
			{
				// The base keeps the table passed to the constructor, which is always the actor
				// table, so this cast holds.
				return (DBActorTable) this._DBTable;
			}
		}

		/// <summary>
		/// Gets the topmost node of the tree holding the actors.
		/// </summary>
		/// <remarks>
		/// <para>
		/// <see cref="Root" /> will not be available until <see cref="ComponentsLoaded" /> returns <see langword="true" />.
		/// </para>
		/// </remarks>
		public ActorCpt Root
		{
			get
			{
				// This is null until LoadRootCpt has run during component loading.
				return (ActorCpt) this._Root;
			}
		}

		/// <summary>
		/// Returns the abbreviated name for an actor data type.
		/// </summary>
		public override string ShortTypeName
		{
			get 
			{
				return "Actor";
			}
		}

		/// <summary>
		/// Returns a name for an actor data type.
		/// </summary>
		public override string TypeName
		{
			get 
			{
				return "Actor";
			}
		}

		/// <summary>
		/// Returns the actor component based on a given ID, or <see langword="null" /> if the component could not be found.
		/// </summary>
		/// <param name="ID">The ID of the component.
		/// <para>
		/// An exception is thrown if <paramref name="ID"/> is less than 1.
		/// </para>
		/// </param>
		/// <remarks>
		/// <para>
		/// This function won't work until <see cref="ComponentsLoaded" /> returns <see langword="true" />.
		/// <seealso cref="CptLayer.ComponentsLoaded" />
		/// <seealso cref="CptLayer.LoadComponents" />
		/// </para>
		/// </remarks>
		public new ActorCpt FindCptByID(int ID)
		{
			// The base lookup returns a generic component. A null result passes through the cast
			// as null.
			return (ActorCpt) base.FindCptByID(ID);
		}

		// This function is here just to support ViewOfFilters as a property of the CptLayer class.
		internal string GetViewOfFilters(ActorCpt actor)
		{
			// All the ViewOf* accessors below share one rule. A null actor reads as an empty
			// string, and a write to a null actor is silently dropped, so callers need no null
			// checks of their own.
			if (actor != null)
				return actor.ViewOfFilters;

			return "";
		}
		
		// This function is here just to support ViewOfFilters as a property of the CptLayer class.
		internal void SetViewOfFilters(ActorCpt actor, string value)
		{			
			if (actor != null)
				actor.ViewOfFilters = value;
		}

		// This function is here just to support ViewOfItemTypes as a property of the CptLayer class.
		internal string GetViewOfItemTypes(ActorCpt actor)
		{
			if (actor != null)
				return actor.ViewOfItemTypes;

			return "";
		}
		
		// This function is here just to support ViewOfItemTypes as a property of the CptLayer class.
		internal void SetViewOfItemTypes(ActorCpt actor, string value)
		{			
			if (actor != null)
				actor.ViewOfItemTypes = value;
		}

		// This function is here just to support ViewOfStatuses as a property of the CptLayer class.
		internal string GetViewOfStatuses(ActorCpt actor)
		{
			if (actor != null)
				return actor.ViewOfStatuses;

			return "";
		}
		
		// This function is here just to support ViewOfStatuses as a property of the CptLayer class.
		internal void SetViewOfStatuses(ActorCpt actor, string value)
		{			
			if (actor != null)
				actor.ViewOfStatuses = value;
		}

		// This function is here just to support ViewOfPriorities as a property of the CptLayer class.
		internal string GetViewOfPriorities(ActorCpt actor)
		{
			if (actor != null)
				return actor.ViewOfPriorities;

			return "";
		}
		
		// This function is here just to support ViewOfPriorities as a property of the CptLayer class.
		internal void SetViewOfPriorities(ActorCpt actor, string value)
		{			
			if (actor != null)
				actor.ViewOfPriorities = value;
		}

		// This function is here just to support ViewOfImpacts as a property of the CptLayer class.
		internal string GetViewOfImpacts(ActorCpt actor)
		{
			if (actor != null)
				return actor.ViewOfImpacts;

			return "";
		}
		
		// This function is here just to support ViewOfImpacts as a property of the CptLayer class.
		internal void SetViewOfImpacts(ActorCpt actor, string value)
		{			
			if (actor != null)
				actor.ViewOfImpacts = value;
		}

		// This function is here just to support ViewOfContexts as a property of the CptLayer class.
		internal string GetViewOfContexts(ActorCpt actor)
		{
			if (actor != null)
				return actor.ViewOfContexts;

			return "";
		}
		
		// This function is here just to support ViewOfContexts as a property of the CptLayer class.
		internal void SetViewOfContexts(ActorCpt actor, string value)
		{			
			if (actor != null)
				actor.ViewOfContexts = value;
		}


		// This function takes a permission fragment and returns a query for those items that the manipulator can see.
		private string MakeCanTree(PermissionsActor perms, string canFilter)
		{
			// Starts from the layer's base filter. When the permission is limited, the filter is
			// narrowed to the listed actor IDs.
			string query = canFilter;

			if (perms.IsLimited)
			{
				string ids = Drabetro.TaskMerlin.Cpts.Filter.Utils.ProcessFilter(perms.LimitedIDs, this.LoginActor);
				// An empty limit list means no actor may be chosen. An always-false condition is
				// joined instead of building "ActorID IN ()", which is not a valid filter. The ID
				// list is processed before this test but used only in the non-empty branch.
				if (perms.LimitedIDs == string.Empty)
					query = this.DBTable.Database.JoinQueries(query, "TRUE = FALSE");
				else
					query = this.DBTable.Database.JoinQueries(query, "ActorID IN (" + ids + ")");
			}

			// The resulting tree is sorted by the short-name column.
			return QueryTree(query, this.DBTable.DSTable.ShortNameColumn.ColumnName);
		}


		/// <summary>
		/// Gets a context tree based on the components that the current manipulator (actor) may own.
		/// </summary>
		public string CanOwnByTree
		{
			get
			{
				// Uses the item "owned by" permission, so owner choices follow the limits of the
				// login permission component.
				return this.MakeCanTree(LoginActor.PermissionCpt.DBRow.Data.TMPermissions.TMPermissions.Item.OwnedBy, this.DBTable.CanOwnByFilter);
			}
		}

		/// <summary>
		/// Gets a context tree based on the components that the current manipulator (actor) 
		/// may assign to.
		/// </summary>
		public string CanAssignToTree
		{
			get
			{
				// Works like CanOwnByTree but uses the "assigned to" permission and the assign-to
				// filter.
				return this.MakeCanTree(LoginActor.PermissionCpt.DBRow.Data.TMPermissions.TMPermissions.Item.AssignedTo, this.DBTable.CanAssignToFilter);
			}
		}
		
		/// <summary>
		/// Gets a context tree based on the components the current manipulator may contact.
		/// </summary>
		public string CanContactTree
		{
			get
			{
				// No permission limit applies here; only the layer's contact filter is used.
				return QueryTree(this.DBTable.CanContactFilter, this.DBTable.DSTable.ShortNameColumn.ColumnName);
			}
		}

		/// <summary>
		/// Gets a context tree based on the components the current manipulator may assign to.
		/// </summary>
		/// <seealso cref="CanAssignToTree" />
		public string AdminCanAssignToTree
		{
			get
			{
				// Uses the same filter as CanAssignToTree without the permission narrowing, so
				// every assignable actor is listed.
				return QueryTree(this.DBTable.CanAssignToFilter, this.DBTable.DSTable.ShortNameColumn.ColumnName);
			}
		}
		

		/// <summary>
		/// Gets a context tree based on the components that can log on.
		/// </summary>
		public string CanLogonTree
		{
			get
			{
				return QueryTree(this.DBTable.CanLogonFilter, this.DBTable.DSTable.ShortNameColumn.ColumnName);
			}
		}

		/// <summary>
		/// Gets a context tree based on the components which have an e-mail address.
		/// </summary>
		public string HasEMailAddressTree
		{
			get
			{
				return QueryTree(this.DBTable.HasEMailAddressFilter, this.DBTable.DSTable.ShortNameColumn.ColumnName);
			}
		}

		/// <summary>
		/// Gets a context tree based on the components that are in the enabled dimension.
		/// </summary>
		public string EnabledTree
		{
			get
			{
				return QueryTree(this.DBTable.EnabledFilter, this.DBTable.DSTable.ShortNameColumn.ColumnName);
			}
		}
	
        /// <summary>
        /// Opens an external modal form for configuring a specified actor.
        /// </summary>
        /// <param name="cpt">The actor to configure (may be <see langword="null" />).</param>
        /// <param name="context">Object defining a context for this function (assumed to be a Windows form if not null).</param>
        /// <example>
        /// <para>
        /// The <c>ActorCptLayer.Configure()</c> function accepts a generic object as a "context" for configuring actors.
        /// How this context is used depends on the delegate assigned to <see cref="CptConfigure" />.
        /// You can use this context to specify a window in which configuration dialog will be modal.
        /// </para>
        /// <para>
        /// The <c>ActorCptLayer.Configure()</c> function then invokes the <see cref="CptConfigure" /> delegate, which
        /// is responsible for opening a configuration dialog.
        /// </para>
        /// </example>
		/// <seealso cref="ActorCptConfigureHandler" />
        /// <seealso cref="CptConfigure" />
        public void Configure(ActorCpt cpt, object context)
        {
            // No saved handler is passed to the delegate.
            this.Configure(cpt, context, null);
        }

        /// <summary>
        /// Opens an external modal form for configuring a specified actor.
        /// </summary>
        /// <param name="cpt">The actor to configure (may be <see langword="null" />).</param>
        /// <param name="context">Object defining a context for this function (assumed to be a Windows form if not null).</param>
        /// <param name="savedHandler">A <see cref="ActorCptConfigureSavedHandler" /> delegate passed on to <see cref="CptConfigure" />.</param>
        /// <example>
        /// <para>
        /// The <c>ActorCptLayer.Configure()</c> function accepts a generic object as a "context" for configuring actors.
        /// How this context is used depends on the delegate assigned to <see cref="CptConfigure" />.
        /// You can use this context to specify a window in which configuration dialog will be modal.
        /// </para>
        /// <para>
        /// The <c>ActorCptLayer.Configure()</c> function then invokes the <see cref="CptConfigure" /> delegate, which
        /// is responsible for opening a configuration dialog.
        /// </para>
        /// </example>
		/// <seealso cref="ActorCptConfigureHandler" />
        /// <seealso cref="CptConfigure" />
        internal void Configure(ActorCpt cpt, object context, ActorCptConfigureSavedHandler savedHandler)
        {
            // With no delegate assigned, configuring does nothing and raises no error.
            if (this.CptConfigure != null)
                this.CptConfigure(this, cpt, context, savedHandler);
        }

		/// <summary>
		/// Generic function to create an actor clip.
		/// </summary>
		/// <returns></returns>
		protected override Clip OnCreateClip()
		{
			ClipActor clip = new ClipActor();
			clip.ParentActorID = 1;				// Everything belongs to SYSTEM
			return clip;
		}
		
		/// <summary>
		/// Clip method to load a component from an existing DB row.
		/// </summary>
		/// <param name="parentCpt">The parent of the loaded component, or <see langword="null" /> to use the <see cref="Root" /> component of the layer as the parent.</param>
		/// <param name="row">The DB row to load the component from.</param>
		/// <returns>The loaded component.</returns>
		protected ActorCpt LoadComponent(ActorCpt parentCpt, Drabetro.TaskMerlin.DB.DSDatabase.ActorRow row) 
		{
			return (ActorCpt) base.LoadComponent(parentCpt, row);
		}

		/// <summary>
		/// Generic function to store a new row into the database.
		/// </summary>
		/// <param name="cpt">The cpt for which a row is to be created.</param>
		/// <returns>The component.</returns>
		protected override Cpt OnAddComponentRow(Cpt cpt)
		{
			ActorCpt actor = (ActorCpt) base.OnAddComponentRow (cpt);
			actor.PropagateActorID();
			this.DBTable.AcceptChanges();		 // commit or the system can't locate the item just added
			return actor;
		}		


		/// <summary>
		/// Gets the new component if the user elected to address an <see cref="ActorCptRowException"/> by using another component.
		/// </summary>
		/// <param name="ex">The exception that was thrown.</param>
		/// <returns>The component, or <see langword="null" /> if the user rejected it.</returns>
		public new ActorCpt HandleCptRowException(ActorCptRowException ex)
		{
			return (ActorCpt) base.HandleCptRowException (ex);
		}

		/// <summary>
		/// Creates a <see cref="ClipActor" /> object containing default information for the type of object this layer is representing.
		/// </summary>
		/// <returns>Returns a valid Clip object.</returns>
		public new ClipActor CreateClip()
		{
			return (ClipActor) base.CreateClip();
		}
							
		/// <summary>
		/// Loads an item into a hidden row of the DB table; does NOT set internal object variables.
		/// Call only in response to a user waiting environment -- during this call, the user may choose to
		/// assign the node to a different in-memory object, so any internal variables you may have set prior to calling this
		/// function may not be accurate or relevant afterwards.
		/// </summary>
		/// <param name="parentCpt">The parent Cpt.</param>
		/// <param name="clip">An object containing the data for the new component.</param>
		/// <returns>The component.</returns>
		public new ActorCpt LoadComponent(ActorCpt parentCpt, ClipActor clip) 
		{
			return (ActorCpt) base.LoadComponent(parentCpt, clip);
		}

		/// <summary>
		/// Unloads a component from the database.
		/// </summary>
		/// <param name="cpt">A reference to the component to unload.</param>
		public new void UnloadComponent(ActorCpt cpt)
		{
			base.UnloadComponent(cpt);
		}
		
		/// <summary>
		/// Creates a new component; stores data in the database.
		/// </summary>
		/// <param name="parentCpt">The parent Cpt.</param>
		/// <param name="clip">An object containing the data for the new component.</param>
		/// <remarks>
		/// <para>
		/// The function determines what Layer is responsible for handling information
		/// for the cpt, and then proceeds to ask that layer to take over the task of creating
		/// and storing the new component.
		/// </para>
		/// <para>
		/// Sometimes there is bad data that prevents the component from being created.  Therefore,
		/// the function will return a reference to any new cpt that had to be created to represent
		/// the original clip's caller.
		/// </para>
		/// </remarks>
		public new ActorCpt CreateComponent(ActorCpt parentCpt, ClipActor clip)
		{
			return (ActorCpt) base.CreateComponent(parentCpt, clip);
		}


		/// <summary>
		/// Stores new information for the clip identified by <paramref name="cpt" />.
		/// </summary>
		/// <param name="cpt">The cpt for which data is to be stored.</param>
		/// <returns>The component.</returns>
		/// <remarks>
		/// <para>
		/// The function determines what Layer is responsible for handling information
		/// for the cpt, and then proceeds to ask that layer to take over the task of modifying
		/// the associated component, if it exists.
		/// </para>
		/// <para>
		/// Sometimes there is bad data that prevents the component from being modified.  Therefore,
		/// the function will return a reference to any new cpt that had to be created to represent
		/// the original clip's caller.
		/// </para>
		/// </remarks>
		public new ActorCpt ModifyComponentRow(ActorCpt cpt)
		{
			return (ActorCpt) base.ModifyComponentRow(cpt);
		}
			
		/// <summary>
		/// Destroys a component; removes its data from the database.
		/// </summary>
		/// <param name="cpt">A reference to the component to destroy.</param>
		public new void DestroyComponent(ActorCpt cpt)
		{
			base.DestroyComponent(cpt);
		}

		/// <summary>
		/// Tests if data is storable for the component identified by <paramref name="cpt" />.
        /// <para>
		/// The function determines what Layer is responsible for handling information
		/// for the cpt, and then tell's that layer handle verifying that it has valid 
		/// information.  If it doesn't, the function throws a <see cref="CptException"/>.
        /// </para>
		/// </summary>
		/// <param name="cpt">The component to test (may be <c>null</c>).</param>
		/// <exception cref="CptException" />
		public new void TestComponentRow(ActorCpt cpt)
		{
			base.TestComponentRow(cpt);
		}

		/// <summary>
		/// Called by <see cref="LoadComponents" /> to load components in a layer-dependent way.
		/// </summary>
		protected override void OnLoadComponents()
		{
			// Get the top most node
			this.InvariantCpts.SystemCpt = this.LoadRootCpt();
			// load the rest of the cpts
			DataView dataView = new DataView(this.DBTable.DSTable);
			// An empty filter keeps every row. Sorting by short name makes the components load in
			// alphabetical order.
			dataView.RowFilter = "";
			dataView.Sort = this.DBTable.DSTable.ShortNameColumn.ColumnName;

			foreach (DataRowView drv in dataView) 
			{
				DSDatabase.ActorRow row = (DSDatabase.ActorRow) drv.Row;
				if (row.ActorID == (int) DBActorInvariants.System)	// skip SYSTEM since it is loaded by LoadRootCpt()
					continue;

				// Every other actor gets SYSTEM as its parent component, so the loaded tree is one
				// level deep under the root.
				this.LoadComponent(this.InvariantCpts.SystemCpt, row);
			}

			dataView.Dispose();
			dataView = null;
			
			this.DBTable.AcceptChanges();	// fix the row states since we reloaded them all

			// Identify the invariants
			this.InvariantCpts.BlankCpt = this.FindCptByID((int) DBActorInvariants.Blank);
			this.InvariantCpts.UnassignedCpt = this.FindCptByID((int) DBActorInvariants.Unassigned);

			// A missing SYSTEM, Blank or Unassigned component aborts loading, so none of them
			// remains null past this point.
			if(this.InvariantCpts.SystemCpt == null || this.InvariantCpts.BlankCpt == null || this.InvariantCpts.UnassignedCpt == null)
			{
				// The message carries a bit mask of what was not found: 1 for SYSTEM, 2 for Blank
				// and 4 for Unassigned. For example, with SYSTEM and Unassigned missing it reads
				// "(5)", which is 1 | 4.
				int unfound = 0;
				if(this.InvariantCpts.SystemCpt == null) unfound = unfound | 1;
				if(this.InvariantCpts.BlankCpt == null) unfound = unfound | 2;
				if(this.InvariantCpts.UnassignedCpt == null) unfound = unfound | 4;

				throw new System.Exception("Core actor components not found in database (" + unfound + ")");
			}
			
			
		}

		/// <summary>
		/// Loads the <see cref="Root" /> component of the layer; the <see cref="ReloadComponents" /> method
		/// will not be available until <see cref="ComponentsLoaded" /> returns <see langword="true" />.
		/// </summary>
		private ActorCpt LoadRootCpt()
		{
			// Find the the top-most Actor (i.e. "SYSTEM")
			DSDatabase.ActorRow row = this.DBTable.FindRow((int) DBActorInvariants.System);
			// A database without the SYSTEM row cannot be loaded at all. Nothing has been attached
			// to the layer before this check.
			if (row == null)
				throw new System.Exception("Cannot find topmost Actor component");

			// load it
			this._Root = this.LoadComponent(null, row);
			// Root is assigned before returning, so later loads can fall back to it as the default
			// parent.
			return this.Root;
		}

		/// <summary>
		/// Generic function to create a component into the layer.
		/// </summary>
		/// <param name="parentCpt">The parent cpt of the cpt to load.</param>
		/// <param name="clip">The cpt to load.</param>
		/// <remarks><para>Invoked by <see cref="CptLayer.LoadComponent" />.</para></remarks>
		protected override Cpt OnLoadComponent(Cpt parentCpt, Clip clip) 
		{
			// let the parent do some validation
			base.OnLoadComponent (parentCpt, clip);
			// The base validation above runs before any row is created. The new row is built from
			// the clip and then wrapped through the DataRow overload, so both load paths build
			// components the same way.
			ClipActor actorClip = (ClipActor) clip;

			// Now create a database entry
			DSDatabase.ActorRow row = this.DBTable.NewActorRow(actorClip);
			// Create component from entry
			return this.OnLoadComponent(parentCpt, row);
		}


		/// <summary>
		/// Generic function to create a component into the layer.
		/// </summary>
		/// <param name="parentCpt">The parent cpt of the cpt to load.</param>
		/// <param name="row">The row to load.</param>
		protected override Cpt OnLoadComponent(Cpt parentCpt, DataRow row) 
		{
			// Get and verify the parent cpt
			ActorCpt pCpt = (ActorCpt) parentCpt;
			// A null parent falls back to Root. This relies on LoadRootCpt having already assigned
			// it.
			DSDatabase.ActorRow dr = (DSDatabase.ActorRow) row;
			// we know Root node is loaded already
			if (pCpt == null)
				pCpt = this.Root;

			// Create wrapper for DataRow
			DBActorRow aRow = new DBActorRow(this.DBTable, dr);

			// Create component that wraps database
			return new ActorCpt(this, pCpt, aRow);
		}
		
		/// <summary>
		/// Releases the references to the invariant components.
		/// </summary>
		protected override void OnUnloadComponents()
		{
			// Invariant references are cleared before the base unloads the components, so none of
			// them keeps pointing at an unloaded component.
			this.InvariantCpts.UnassignedCpt = this.InvariantCpts.BlankCpt = this.InvariantCpts.SystemCpt = null;
			base.OnUnloadComponents ();
		}

		#endregion
	}
}
