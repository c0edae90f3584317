/*
 * Builds and tears down one database session: the constructor loads the image cache, initializes
 * the document database, loads components, connects, and only then creates the database, host and
 * login contexts and the view manager. Data, global and user state load in that order and unload
 * in reverse. Rebind first unbinds at a chosen level, saving the login ID and the level in fields,
 * and then binds back from them. The bLoaded flag stops a user from being loaded twice. The Raise
 * methods rethrow any handler exception wrapped with a context message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.Cpts.Item;
using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Images;
using Drabetro.TaskMerlin.Resources.Library;
using Profile = Drabetro.TaskMerlin.Utils.Profile;

namespace Drabetro.TaskMerlin {
	public class DBCptLayers: IDisposable {
		public DatabaseCptLayer DatabaseLayer;
		private DatabaseCptLayerHandler dbc;
		public HostCptContext HostComputer;
		public LoginCptContext LoginUser;
		public DBCptViewManager ViewManager;

		private TMImagesHandler image_handler;
		public DBPort DBPort;
		public DocDB Database;
		public DBMsgHandler MsgHandler;
		public DBCptFeatures Features;

		#region Data Cpts
		/// <summary>
		/// These settings and layer properties all pass through DatabaseCpt, which is
		/// DatabaseLayer.Root.
		/// </summary>
		public TMDBSettings DBSettings { get { return DatabaseCpt.DBSettings; } }
		public void ReadDBSettings() { DatabaseCpt.ReadDBSettings(); }
		public void WriteDBSettings() { DatabaseCpt.WriteDBSettings(); }

		public ComputerCptLayer Computer { get { return DatabaseCpt.Computer; } }
		public ActorCptLayer Actor { get { return DatabaseCpt.Actor; } }
		public AttributeCptLayers Attributes { get { return DatabaseCpt.Attributes; } }
		public ItemCptLayer Item { get { return DatabaseCpt.Item; } }
		public FilterCptLayer Filter { get { return DatabaseCpt.Filter; } }
		public PermissionCptLayer Permission { get { return DatabaseCpt.Permission; } }

		public DatabaseCpt DatabaseCpt { get { return DatabaseLayer.Root; } }
		/// <summary>
		/// Returns null unless the database handler is in context, so callers can tell a connected
		/// session from one that is not.
		/// </summary>
		public DatabaseCpt LiveDatabaseCpt { get { if(dbc.InContext) { return dbc.Cpt; } else { return null; } } }
		/// <summary>
		/// Falls back to ID 1 when no live database component exists; the host and login variants
		/// below use the same fallback.
		/// </summary>
		public int SafeLiveDatabaseCptID { get { if(LiveDatabaseCpt==null) return 1; else return LiveDatabaseCpt.ID; } }

		public ComputerCpt HostCpt { get { if(HostComputer.InContext) { return HostComputer.Cpt; } else { return null; } } }
		public int SafeHostCptID { get { if(HostCpt==null) return 1; else return HostCpt.ID; } }

		/// <summary>
		/// Needs both contexts: if the host computer is not in context, this returns null even when
		/// LoginUser is contextualized.
		/// </summary>
		public ActorCpt LoginCpt { get { if(HostComputer.InContext && LoginUser.InContext) { return LoginUser.Cpt; } else { return null; } } }
		public int SafeLoginCptID { get { if(LoginCpt==null) return 1; else return LoginCpt.ID; } }
		#endregion

		#region Images
		private Images.ImageCache i_images;

		public ImageList ImageList {
			get {
				if(i_images!=null) return i_images.ImageList;

				return null;
			}
		}
		public GenericImageList SimpleImageList {
			get {
				if(i_images!=null) return i_images.GenericImages;

				return null;
			}
		}

		public Image Image(int index) {
			// Bounds-checked lookup: an index of -1, or one equal to Count, returns Library.Blank
			// instead of throwing.
			if(index>=0&&index<SimpleImageList.Count) return SimpleImageList[index];

			return Resources.Library.Library.Blank;
		}
		#endregion

		#region Datapack
		/// <summary>
		/// Holds the image ID list built from the image XML; it is rebuilt by the constructor and
		/// ReloadImages and emptied on dispose.
		/// </summary>
		public string ImageViewSetting = String.Empty;
		#endregion

		#region Class events
		#region 'Add data' event
		private CptDataLoadEventHandler DB_DataLoaded;
		/// <summary>
		/// The events use explicit accessors over private delegate fields so that the Raise methods
		/// below can invoke those fields directly.
		/// </summary>
		public event CptDataLoadEventHandler DataLoaded { add { DB_DataLoaded+=value; } remove { DB_DataLoaded-=value; } }
		#endregion
		#region 'Remove data' event
		private CptDataLoadEventHandler DB_DataUnloading;
		public event CptDataLoadEventHandler DataUnloading { add { DB_DataUnloading+=value; } remove { DB_DataUnloading-=value; } }
		#endregion
		#region 'Add global info' event
		private System.EventHandler DB_GlobalLoaded;
		public event System.EventHandler GlobalLoaded { add { DB_GlobalLoaded+=value; } remove { DB_GlobalLoaded-=value; } }
		#endregion
		#region 'Remove global info' event
		private System.EventHandler DB_GlobalUnloading;
		public event System.EventHandler GlobalUnloading { add { DB_GlobalUnloading+=value; } remove { DB_GlobalUnloading-=value; } }
		#endregion
		#endregion

		#region Data datapack and database structure
		public DBCptLayers(DBCptApplication application,DBPort dbPort,DBMsgHandler msgHandler,TMImagesHandler tmImagesHandler,DBCptFeatures features) {
			DBPort=dbPort;
			MsgHandler=msgHandler;
			image_handler=tmImagesHandler;
			Features=features;

			MsgHandler.StartupInformation("Loading images...");

			Profile.Main.Start("Loading images");

			// The image file name comes from the database port's file name. The handler must be
			// initialized before the cache is built from its XmlFile, and it must be read before
			// LoadImages runs.
			string image_file=TMImagesHandler.GetFilename(DBPort.Filename);
			image_handler.Initialize(image_file);

			//load images
			i_images=new Images.ImageCache(image_handler.XmlFile);

			image_handler.Read();
			i_images.LoadImages();

			ImageViewSetting=Images.View.BuildImageIdList(image_handler.XmlFile.TMImages);

			Profile.Main.Stop();

			Database=new DocDB(DBPort,msgHandler);

			MsgHandler.StartupInformation("Initializing data...");
			Database.Initialize();

			DatabaseLayer=new DatabaseCptLayer(Database,this);
			DatabaseLayer.LoadComponents();

			Profile.Main.Start("Open database");
			bool connected=DatabaseLayer.Root.Connect();
			Profile.Main.Stop();

			// When Connect fails, construction stops here and dbc, HostComputer, LoginUser and
			// ViewManager stay null, which is why Dispose null-checks them.
			if(!connected) return;

			dbc=new DatabaseCptLayerHandler(DatabaseLayer);
			// Puts the root database component into context, so LiveDatabaseCpt returns it from
			// now on.
			dbc.Contextualize(DatabaseLayer.Root);

			HostComputer=new HostCptContext(DatabaseLayer.Root.Computer,application);
			LoginUser=new LoginCptContext(DatabaseLayer.Root.Actor);

			ViewManager=new DBCptViewManager(this);
			ViewManager.Initialize();
		}
		#endregion

		#region Destructors
		/// <summary>
		/// The finalizer path only marks the object disposed; managed resources are released only
		/// by an explicit Dispose.
		/// </summary>
		~DBCptLayers() {
			Dispose(false);
		}
	
		public void Dispose() {
			if(disposed) return;

			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases in dependency order: the view manager, then the login, host and database
		/// contexts, then disconnects and unloads the database layer, then the images, the database
		/// and the image handler. The empty catch swallows any failure, and disposed is still set
		/// afterwards.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if(disposed) return;

			if(disposing) {
				try {
					if(ViewManager!=null) {
						ViewManager.Terminate();
						ViewManager.Dispose();
						ViewManager=null;
					}

					if(LoginUser!=null) {
						LoginUser.Dispose();
						LoginUser=null;
					}

					if(HostComputer!=null) {
						HostComputer.Dispose();
						HostComputer=null;
					}

					if(dbc!=null) {
						if(dbc.InContext) {
							dbc.Decontextualize();
						}

						dbc.Dispose();
						dbc=null;
					}

					DatabaseLayer.Root.Disconnect();
					DatabaseLayer.UnloadComponents();
					DatabaseLayer.Dispose();
					DatabaseLayer=null;

					ImageViewSetting=String.Empty;
					i_images.ReleaseImages();
					i_images.Dispose();
					i_images=null;

					Database.Dispose();
					Database=null;

					image_handler.Terminate();
					image_handler=null;

					DBPort=null;
					MsgHandler=null;
					image_handler=null;
				} catch {
				}
			}

			disposed=true;
		}
		#endregion

		#region Reload
		#region 'Reload error'
		private ExceptionHandler DB_ReloadException;
		public event ExceptionHandler ReloadException { add { DB_ReloadException+=value; } remove { DB_ReloadException-=value; } }
		#endregion
	
		/// <summary>
		/// Returns false when RestoreConnection fails, after resetting the cursor and clearing the
		/// status message. On success it rebinds at Data level, which unloads and reloads the user,
		/// global and data state and keeps the same login. If an exception occurs, it goes to
		/// ReloadException subscribers when there are any and is rethrown otherwise.
		/// </summary>
		public bool Reload(Form form) {
			try {
				Item.StatusMessage(null,"Refreshing data ...",Images.Index.MessageType.Retrieve);

				if(form!=null) form.Cursor=Cursors.WaitCursor;

				if(!Database.RestoreConnection()) {
					if(form!=null) form.Cursor=Cursors.Default;

					Item.ClearStatusMessage();

					return false;
				}

				Rebind(BindLevel.Data);

				if(form!=null) form.Cursor=Cursors.Default;

				return true;
			}
			catch(System.Exception x) {
				if(form!=null) form.Cursor=Cursors.Default;

				if(DB_ReloadException!=null) DB_ReloadException(this,x);
				else throw x;

				return false;
			}
		}
		#endregion
	
		#region Reload images
		/// <summary>
		/// Re-reads the image XML, trims the cache, adds user images and rebuilds ImageViewSetting;
		/// the finally block restores the cursor even if a step throws.
		/// </summary>
		public void ReloadImages(Form form) {
			try {
				if(form!=null) form.Cursor=Cursors.WaitCursor;

				image_handler.Read();

				i_images.TrimImages();
				i_images.AddUserImages();

				ImageViewSetting=Images.View.BuildImageIdList(image_handler.XmlFile.TMImages);
			} finally {
				if(form!=null) form.Cursor=Cursors.Default;
			}
		}
		#endregion

		#region Load & Unload
		/// <summary>
		/// Order matters: data with firstTime set, then global data, then the user found by
		/// loginID, loaded with the login flag. Unload runs the same steps in reverse.
		/// </summary>
		public void Load(int loginID) {
			LoadData(true);
			LoadGlobal();

			ActorCpt actorCpt=Actor.FindCptByID(loginID);
			LoadUserAndLogin(actorCpt);
		}

		public void Unload() {
			UnloadUserAndLogout();
			UnloadGlobal();
			UnloadData(true);
		}
		#endregion
		#region Load/Unload tree
		#region Load/Unload data
		public void LoadData(bool firstTime) {
			DatabaseCpt.LoadData(firstTime);
		}

		public void UnloadData(bool lastTime) {
			DatabaseCpt.UnloadData(lastTime);
		}

		/// <summary>
		/// A handler exception is rethrown as a new exception with a context message, with the
		/// original kept as the inner exception; the other Raise methods do the same.
		/// </summary>
		internal void RaiseDataLoaded(bool firstTime) {
			try {
				if(DB_DataLoaded!=null) DB_DataLoaded(this,firstTime);
			} catch(System.Exception x) {
				throw new System.Exception("Error loading database data",x);
			}
		}

		internal void RaiseDataUnloading(bool lastTime) {
			try {
				if(DB_DataUnloading!=null) DB_DataUnloading(this,lastTime);
			} catch(System.Exception x) {
				throw new System.Exception("Error unloading database data",x);
			}
		}
		#endregion
		#region Load/Unload global
		public void LoadGlobal() {
			DatabaseCpt.LoadGlobal();
		}

		public void UnloadGlobal() {
			DatabaseCpt.UnloadGlobal();
		}

		internal void RaiseGlobalLoaded() {
			try {
				if(DB_GlobalLoaded!=null) DB_GlobalLoaded(this,EventArgs.Empty);
			} catch(System.Exception x) {
				throw new System.Exception("Error loading global data",x);
			}
		}

		internal void RaiseGlobalUnloading() {
			try {
				if(DB_GlobalUnloading!=null) DB_GlobalUnloading(this,EventArgs.Empty);
			} catch(System.Exception x) {
				throw new System.Exception("Error unloading global data",x);
			}
		}
		#endregion
		#endregion

		#region Load and unload records
		#region 'Load user' event
		private ActorCptLoadEventHandler ASv_UserLoaded;
		public event ActorCptLoadEventHandler UserLoaded { add { ASv_UserLoaded+=value; } remove { ASv_UserLoaded-=value; } }
		#endregion
		#region 'Unload user' event
		private ActorCptUnloadEventHandler AS_UserUnloading;
		public event ActorCptUnloadEventHandler UserUnloading { add { AS_UserUnloading+=value; } remove { AS_UserUnloading-=value; } }
		#endregion
		#region 'Suspend user' event
		private ActorCptEventHandler AS_UserSuspending;
		public event ActorCptEventHandler UserSuspending { add { AS_UserSuspending+=value; } remove { AS_UserSuspending-=value; } }
		#endregion
		#region 'Resume user' event
		private ActorCptEventHandler AS_UserResumed;
		public event ActorCptEventHandler UserResumed { add { AS_UserResumed+=value; } remove { AS_UserResumed-=value; } }
		#endregion

		#region Load and unload user data
		public void LoadUserAndLogin(ActorCpt actorCpt) {
			LoadUser(actorCpt,true);
		}

		public void LoadUser(ActorCpt actorCpt) {
			LoadUser(actorCpt,false);
		}

		/// <summary>
		/// Throws if a user is already loaded. The steps run in this order: login context, user
		/// column calculation, table relations, recurring and repeating items, then the UserLoaded
		/// event. bLoaded is set only when every step succeeds. On failure, relations are removed
		/// and the login is decontextualized, cleanup errors are ignored, and the original
		/// exception is rethrown.
		/// </summary>
		private void LoadUser(ActorCpt actorCpt,bool loggingIn) {
			if(bLoaded) {
				throw new System.Exception("User data already loaded");
			}

			try {
				Profile.Main.Start("Login");
				LoginUser.Contextualize(actorCpt,loggingIn);
				Profile.Main.Stop();

				Profile.Main.Start("CalculateColumns");
				Item.Root.CalculateColumns(Calculation.User);
				Profile.Main.Stop();

				MsgHandler.StartupInformation("Adding table relationships...");

				Profile.Main.Start("Relations");
				Database.Tables.CreateRelations();
				Profile.Main.Stop();

				MsgHandler.StartupInformation("Adding recurring items...");
				Profile.Main.Start("Recurrence");
				Drabetro.TaskMerlin.Cpts.Item.Recurrence.HandleRecurringItems(this);
				Profile.Main.Stop();

				MsgHandler.StartupInformation("Adding repeating items...");
				Profile.Main.Start("Repeat");
				Drabetro.TaskMerlin.Cpts.Item.Repeat.HandleRepeatingItems(this);
				Profile.Main.Stop();

				MsgHandler.StartupInformation("Loading user data...");
				Profile.Main.Start("Load User Event");
				RaiseUserLoaded(loggingIn);
				Profile.Main.Stop();

				MsgHandler.StartupInformation("Loaded user data...");

				bLoaded=true;
			} catch(System.Exception x) {
				try {
					Database.Tables.RemoveRelations();

					LoginUser.Decontextualize(loggingIn);
				} catch {
				}

				throw x;
			}
		}

		internal void RaiseUserLoaded(bool loggingIn) {
			try {
				if(ASv_UserLoaded!=null) ASv_UserLoaded(this,LoginCpt,loggingIn);
			} catch(System.Exception x) {
				throw new System.Exception("Error loading user data",x);
			}
		}

		internal void RaiseUserUnloading(bool loggingOut) {
			try {
				if(AS_UserUnloading!=null) AS_UserUnloading(this,LoginCpt,loggingOut);
			} catch(System.Exception x) {
				throw new System.Exception("Error unloading user data",x);
			}
		}

		/// <summary>
		/// Handlers are notified before Suspended becomes true, and ResumeUser clears the flag
		/// before notifying, so handlers always run while the user is not marked suspended.
		/// </summary>
		internal void SuspendUser() {
			try {
				if(AS_UserSuspending!=null) AS_UserSuspending(this,LoginCpt);

				LoginUser.Suspended=true;
			} catch(System.Exception x) {
				throw new System.Exception("Error suspending user",x);
			}
		}

		internal void ResumeUser() {
			try {
				LoginUser.Suspended=false;

				if(AS_UserResumed!=null) AS_UserResumed(this,LoginCpt);
			} catch(System.Exception x) {
				throw new System.Exception("Error resuming user",x);
			}
		}

		public void UnloadUserAndLogout() {
			UnloadUser(true);
		}

		internal void UnloadUser() {
			UnloadUser(false);
		}

		/// <summary>
		/// Does nothing when no user is loaded. The unloading event fires first, while LoginCpt is
		/// still valid, and then relations are removed and the login context is released.
		/// </summary>
		private void UnloadUser(bool loggingOut) {
			if(!bLoaded) return;

			RaiseUserUnloading(loggingOut);

			Database.Tables.RemoveRelations();

			LoginUser.Decontextualize(loggingOut);

			bLoaded=false;
		}
		#endregion
		#endregion

		#region Rebind
		/// <summary>
		/// Saves the form's cursor and refreshes the form so the wait cursor shows during the
		/// rebind, then puts the saved cursor back.
		/// </summary>
		public void Rebind(BindLevel level,Form form) {
			if(form==null) Rebind(level);
			else {
				Cursor save_cursor=form.Cursor;
				form.Cursor=Cursors.WaitCursor;
				form.Refresh();

				Rebind(level);

				form.Cursor=save_cursor;
			}
		}

		public void Rebind(BindLevel level) {
			UnBind(level);
			Bind();
		}

		public void UnBind(BindLevel level) {
			UnBind(level,false);
		}

		/// <summary>
		/// Stores the level for the next Bind and resets login_id. The Data and User paths then
		/// record the current login ID, and the Relations path only suspends the user.
		/// BindLevel.None does nothing.
		/// </summary>
		public void UnBind(BindLevel level,bool loggingOut) {
			bind_level=level;
			login_id=0;

			switch(bind_level) {
				case BindLevel.Data:
					DataUnbind();
					break;

				case BindLevel.User:
					UserUnbind(loggingOut);
					break;

				case BindLevel.Relations:
					RelationsUnbind();
					break;
			}
		}

		public void Bind() {
			Bind(false);
		}

		/// <summary>
		/// Binds using the level left by UnBind and then resets it to None, so a Bind without an
		/// UnBind before it, or a second Bind, does nothing.
		/// </summary>
		public void Bind(bool loggingIn) {
			switch(bind_level) {
				case BindLevel.Data:
					DataBind();
					break;

				case BindLevel.User:
					UserBind(loggingIn);
					break;

				case BindLevel.Relations:
					RelationsBind();
					break;
			}

			bind_level=BindLevel.None;
		}

		private void RelationsUnbind() {
			SuspendUser();

			Database.Tables.RemoveRelations();
		}

		private void RelationsBind() {
			Database.Tables.CreateRelations();

			ResumeUser();
		}

		/// <summary>
		/// Saves the login ID before unloading so that DataBind can find the same actor again. The
		/// false flags mean this is neither a logout nor the final unload.
		/// </summary>
		private void DataUnbind() {
			login_id=LoginCpt.ID;

			UnloadUser();
			UnloadGlobal();
			UnloadData(false);
		}

		/// <summary>
		/// Reloads data and global state as a refresh rather than a first load, then loads the
		/// saved user without the login flag.
		/// </summary>
		private void DataBind() {
			LoadData(false);
			LoadGlobal();

			ActorCpt actorCpt=Actor.FindCptByID(login_id);
			LoadUser(actorCpt);
		}

		/// <summary>
		/// Saves the login ID so that UserBind can reload the same actor afterwards.
		/// </summary>
		private void UserUnbind(bool loggingOut) {
			login_id=LoginCpt.ID;

			UnloadUser(loggingOut);
		}

		private void UserBind(bool loggingIn) {
			ActorCpt actorCpt=Actor.FindCptByID(login_id);
			LoadUser(actorCpt,loggingIn);
		}
		#endregion

		/// <summary>
		/// True only between a successful LoadUser and the next UnloadUser.
		/// </summary>
		private bool bLoaded=false;
		private bool disposed=false;

		/// <summary>
		/// Carries the level from UnBind to Bind; it is None at other times.
		/// </summary>
		private BindLevel bind_level=BindLevel.None;
		/// <summary>
		/// The actor ID saved by DataUnbind or UserUnbind, and reset to 0 by each UnBind.
		/// </summary>
		private int login_id=0;
	}

	#region DBEPermissionSettings
	/// <summary>
	/// A serializable settings holder whose Enabled flag defaults to true.
	/// </summary>
	[Serializable]
	public class DBEPermissionSettings {
		public bool Enabled=true;
	}
	#endregion
}
