/*
 * Represents the database as the top Cpt and owns the six Cpt layers together with the database
 * settings handler. LoadData fills the tables and LoadGlobal loads the settings and the
 * components, then binds the host computer; each is guarded by its own flag and each has an Unload
 * counterpart that runs its steps in reverse. Dispose unloads whatever is still loaded and then
 * disposes the layers. The layers are all built from DBLayers, which the base class's layer
 * provides.
 */
using System;

using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// TaskMerlin top-level DatabaseCpt loading and unloading system.
    /// </summary>
    public class DatabaseCpt : Cpt
    {
        /// internal member updated to mirror DatabaseCpt.DatabaseCptLayer.DBLayers.Database
        /// This is used for debugging only, so we can see the database with the debugger
        /// before running initializes the db cpt.
        internal DocDB Database;

        /// DBASE SETTINGS HANDLER
        private TMDBSettingsHandler TMDBSettingsHandler;

        /// Sorted CptLayers
        internal ComputerCptLayer Computer;
        /// <summary>
        /// Created in the constructor, loaded in LoadGlobal and disposed in Dispose; each of these
        /// steps touches all six layers in its own fixed order.
        /// </summary>
        internal ActorCptLayer Actor;
        internal AttributeCptLayers Attributes;
        internal ItemCptLayer Item;
        internal FilterCptLayer Filter;
        internal PermissionCptLayer Permission;

        /// <summary>
        /// These flags guard against a double load, make the unloads no-ops when nothing is loaded,
        /// and tell Dispose what still needs to be unloaded.
        /// </summary>
        private bool loadedData;
        private bool loadedGlobal;

        #region Database side
        internal TMDBSettings DBSettings
        {
            get
            {
                return TMDBSettingsHandler.XmlFile.TMDBSettings;
            }
        }
        internal void ReadDBSettings()
        {
            TMDBSettingsHandler.Read(DBLayers.SafeLoginCptID, DBLayers.SafeHostCptID);
        }
        internal void WriteDBSettings()
        {
            TMDBSettingsHandler.Write(DBLayers.SafeLoginCptID, DBLayers.SafeHostCptID);
        }
        #endregion


        internal DBCptLayers DBLayers
        {
            get
            {
                return Layer.DBLayers;
            }
        }
        /// <summary>
        /// The settings handler is initialized here but is read only later, in LoadGlobal.
        /// </summary>
        internal DatabaseCpt(DatabaseCptLayer layer, DatabaseCpt parentCpt)
                              : base(layer, parentCpt)
        {
            /// Convenience for debugging
            Database = layer.Database;

            /// Start up the dbase settings handler
            TMDBSettingsHandler = new TMDBSettingsHandler(Database.Tables.Setting);
            TMDBSettingsHandler.Initialize();

            /// Initialize Sorted Cpt Layer objects, our extensions to Cpt
            Computer = new ComputerCptLayer(DBLayers);

            Actor = new ActorCptLayer(DBLayers);

            Attributes = new AttributeCptLayers(DBLayers);

            Item = new ItemCptLayer(DBLayers);

            Filter = new FilterCptLayer(DBLayers);

            Permission = new PermissionCptLayer(DBLayers);

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Global components are unloaded before the data, and UnloadData receives
                    // lastTime = true.
                    if (loadedGlobal)
                    {
                        UnloadGlobal();
                    }
                    if (loadedData)
                    {
                        UnloadData(true);
                    }
                    // The layers are disposed in reverse of the order in which the constructor
                    // created them.
                    Permission.Dispose();
                    Permission = null;

                    Filter.Dispose();
                    Filter = null;

                    Item.Dispose();
                    Item = null;

                    Attributes.Dispose();
                    Attributes = null;

                    Actor.Dispose();
                    Actor = null;

                    Computer.Dispose();
                    Computer = null;

                    TMDBSettingsHandler.Terminate();
                    TMDBSettingsHandler = null;
                }
                catch
                {
                }
                // An exception anywhere in the try block skips the steps after it and is
                // discarded; Database is still cleared and base.Dispose still runs.
                Database = null;
            }
            base.Dispose(disposing);
        }
        protected override void OnThrowCptRowException(string message)
        {
            throw new DatabaseCptRowException(this, message);
        }

        // For safety, use casting to get these members to the proper cast type 
        #region ---------------------------- default overloads
        internal DatabaseCptLayer Layer
        {
            get
            {
                return (DatabaseCptLayer)_Layer;
            }
        }

        internal DatabaseCpt Parent
        {
            get
            {
                return (DatabaseCpt)_Parent;
            }
        }
        public override int ID
        {
            get
            {
                // The database Cpt always reports ID 1, whatever row data exists.
                return 1;	// reserved
            }
        }
        public override string Name
        {
            get
            {
                return "Database";
            }
        }
        public override int ImageIndex
        {
            get
            {
                return 0;
            }
        }
        protected override bool StoredInDatabase
        {
            get
            {
                return true;
            }
        }
        protected override bool IsShown
        {
            get
            {
                // This is false when the parent has the same ID, which is the case for a
                // self-parented database Cpt.
                return !(ID == Parent.ID);
            }
        }
        #endregion



        /// ------------------------------ Semi Generic objects - overrides

        /// =====================DATABSE OBJECT=================================

        internal bool Connect()
        {
            /// Ensures connectivity and automatically tries to repair errors
            bool valid = DBLayers.DBPort.Connect();
            return valid;
        }

        internal void Disconnect()
        {
            DBLayers.DBPort.Disconnect();
        }
        /// <summary>
        /// Throws if called twice without UnloadData in between. Calculated columns are added
        /// before the tables fill, and the layers' RaiseDataLoaded runs last.
        /// </summary>
        internal void LoadData(bool firstTime)
        {
            if (loadedData)
            {
                throw new Exception("Database data already loaded");
            }

            Database.Tables.AddCalculatedColumns();
            DBLayers.MsgHandler.StartupInformation("Loading data.....");

            ///Load Database tables	
            Profile.Main.Start("Load Data");
            Database.Tables.LoadData();
            Profile.Main.Stop();
            DBLayers.MsgHandler.StartupInformation("Loading data.......");

            /// Allow overriders to load their layers
            DBLayers.RaiseDataLoaded(firstTime);
            DBLayers.MsgHandler.StartupInformation("Data loaded...");

            // The flag is set only after every step succeeds. If a step throws, loadedData stays
            // false even though the calculated columns have already been added.
            loadedData = true;
        }
        internal void UnloadData(bool lastTime)
        {
            if (!loadedData)
            {
                return;
            }
            // Teardown runs in the reverse order of LoadData: the layers are notified first, then
            // the tables are emptied, and the calculated columns are removed last.
            DBLayers.RaiseDataUnloading(lastTime);
            Database.Tables.UnloadData();
            Database.Tables.RemoveCalculatedColumns();
            loadedData = false;
        }

        /// ------------------------------------ Global operations -----------------------------------
        internal void LoadGlobal()
        {
            if (loadedGlobal)
            {
                throw new Exception("Global data already loaded");
            }

            /// Prepare the Database's settings
            DBLayers.MsgHandler.StartupInformation("Loading settings...");
            // The database settings are read before any components are loaded.
            TMDBSettingsHandler.Read(DBLayers.SafeLoginCptID, DBLayers.SafeHostCptID);

            #region --------------- Load Cpts
            DBLayers.MsgHandler.StartupInformation("Loading components....");

            Profile.Main.Start("Load Global (permissions)");
            // Permissions load first and items load last. UnloadGlobal runs these steps in
            // reverse.
            Permission.LoadComponents();
            Profile.Main.Stop();

            Profile.Main.Start("Load Global (computer)");
            Computer.LoadComponents();
            Profile.Main.Stop();

            Profile.Main.Start("Load Global (actor)");
            Actor.LoadComponents();
            Profile.Main.Stop();

            Profile.Main.Start("Load Global (attributes)");
            Attributes.EnableLayers();
            Profile.Main.Stop();

            /// We need the actor set up to load the items
            Profile.Main.Start("Load Global (items)");
            Item.LoadComponents();
            Profile.Main.Stop();

            #endregion

            #region ------------------ Initialize all predefined cpts and bootstrap the whole thing

            Profile.Main.Start("Boot");
            DBLayers.MsgHandler.StartupInformation("Loading context...");

            /// We need the host computer cpt
            string computerName = string.Empty;
            try
            {
                // The host name is upper-cased, and if the lookup throws the empty string is used
                // instead.
                computerName = System.Net.Dns.GetHostName().ToUpper();
            }
            catch { }
            ComputerCpt self = Computer.Root;
            self = Computer.LoadSelf(computerName);

            /// If we do not have the computer cpt, create it
            if (self == null)
            {
                try
                {
                    ComputerCptLayer layer = DBLayers.Computer;
                    ClipComputer clip = layer.CreateClip();
                    clip.Name = computerName;
                    self = layer.CreateComponent(layer.Root, clip);
                }
                catch (ComputerCptRowException)
                {
                    throw new Exception("Could not create computer cpt");
                }
            }
            // The host computer must be contextualized before RaiseGlobalLoaded; UnloadGlobal
            // decontextualizes it right after RaiseGlobalUnloading.
            DBLayers.HostComputer.Contextualize(self);
            Profile.Main.Stop();
            DBLayers.MsgHandler.StartupInformation("Components loaded...");

            #endregion

            Profile.Main.Start("Global event");
            DBLayers.RaiseGlobalLoaded();
            Profile.Main.Stop();

            // The flag is set only after RaiseGlobalLoaded returns. If an earlier step throws, the
            // flag stays false.
            loadedGlobal = true;
            DBLayers.MsgHandler.StartupInformation("Components loaded....");
        }
        internal void UnloadGlobal()
        {
            if (!loadedGlobal)
            {
                return;
            }

            #region ------------------ Unload Cpts

            DBLayers.RaiseGlobalUnloading();

            /// Must be contextualized...
            DBLayers.HostComputer.Decontextualize();

            // Components are unloaded in the reverse of LoadGlobal's order: items, attributes,
            // actors, computers and then permissions.
            Item.UnloadComponents();

            Attributes.DisableLayers();

            Actor.UnloadComponents();

            Computer.UnloadComponents();

            Permission.UnloadComponents();

            #endregion

            loadedGlobal = false;
        }
    }
}
