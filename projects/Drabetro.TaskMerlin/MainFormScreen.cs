/*
 * Wires startup and shutdown to the main form's Load, FormClosing and KeyDown events. On load it
 * builds the explorer, logs in and may open an item named in the startup settings. On closing it
 * either hides the form to the tray or logs out and disposes the explorer. Handlers are detached
 * only by an explicit Dispose call. NewItem and EditItem act on the explorer, so they depend on
 * Load having created it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Utils;


namespace Drabetro.TaskMerlin {

	[DoNotObfuscate]
	internal class MainFormScreen: IDisposable {
		
		/// <summary>
		/// The form, options, message handler, account and tray are all read through Handler on
		/// each access, so it must be set before LoadEventHandlers runs.
		/// </summary>
		private MainFormHandler Handler;	
		private DBCptLayers DBLayers;
		private ExplorerController Explorer;
		 
		private bool Disposed;
		private bool FormLoaded;
		
		private MainForm MainForm {get { return Handler.MainForm; }}
		private AppOptions	Options {get { return Handler.App.Options;}}
		private AppMsgHandler	MsgHandler {get { return Handler.App.MsgHandler;}}
	    
	    internal MainFormScreen(MainFormHandler handler, DBCptLayers dbLayers) {
	     	Handler = handler;
			DBLayers = dbLayers;
			 
			LoadEventHandlers();
	    } //Constructor
	
		~MainFormScreen() {
			Dispose(false);
		}
			
		public void Dispose()	{
			if (Disposed) {
				return;}
			         
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	        
		protected virtual void Dispose(bool disposing) {
			if (Disposed) 
				return;
			 
			if (disposing) {
				// Occurs when any *Dispose method is called explicitly
				UnloadEventHandlers();
			}
				
			// On the finalizer path nothing is detached; the flag only stops a second run.
			Disposed = true;
		} //Dispose
		
		 private void LoadEventHandlers() {
	     	MainForm.Load += new EventHandler(this.MainForm_Load);
			MainForm.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
			MainForm.KeyDown += new KeyEventHandler(this.MainForm_KeyDown);   
		}
	       
		private void UnloadEventHandlers() {
			// A new delegate removes the earlier one because delegates to the same method on the
			// same instance compare equal.
			MainForm.Load -= new EventHandler(this.MainForm_Load);
			MainForm.FormClosing -= new FormClosingEventHandler(this.MainForm_FormClosing);
			MainForm.KeyDown -= new KeyEventHandler(this.MainForm_KeyDown);
		}
		 
		private void MainForm_KeyDown(object sender, KeyEventArgs e) {
			// Escape restores a form whose location lies on no visible screen and moves it to a
			// fixed point.
			if(e.KeyData == Keys.Escape && !MultiScreen.IsLocationVisible(MainForm.Location)){
				MainForm.WindowState = FormWindowState.Normal;
				MainForm.Location = new Point(12,20); 
			}
		}
		
		private void MainForm_Load(object sender, EventArgs e) {
			try {
				MsgHandler.StartupInformation("Initializing TaskMerlin...");
				 Explorer = new ExplorerController(Handler, MainForm, DBLayers);
			
				MsgHandler.StartupInformation("Initializing TaskMerlin....");
				bool loggedIn = Handler.Account.Login(DBLayers);
				// A failed login closes the app and skips the startup item, yet the finally block
				// still ends the startup message and sets FormLoaded.
				if(!loggedIn){
					Handler.CloseApp();
					return;
				}
				
				  string edit = App.StartupSettings.EditItem;
				 if (edit != string.Empty) {
				 	EditItem(edit);
				 }

			} catch (Exception ex) {
				MsgHandler.CriticalError("An error occurred while loading TaskMerlin", "", ex);
			} finally {
				MsgHandler.StartupEnd();
				FormLoaded = true;
			}
		} //MainForm_Load
		
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
            try {
				// FormLoaded is set even when Load threw, so this only skips closes that happen
				// before Load has finished.
				if(!FormLoaded)
					return;
				
				if (Handler.Tray.CloseButtonPressed) {
					// The flag is cleared so that a later close is not taken as a tray button
					// press.
					Handler.Tray.CloseButtonPressed = false;
					if (Handler.Tray.HideOnClose) {
						e.Cancel = true;
						MainForm.Hide();
						return;
					}
				}

				if(Options.TMConfig.SplashScreen.ShowOnShutdown)
					MsgHandler.ShutdownBegin();

				Handler.Account.Logout(DBLayers);				
				if (Explorer!=null) { 
					Explorer.Dispose(); 
					Explorer = null;
				}

			} catch (Exception ex) {
				MsgHandler.Warning("An error occurred while unloading TaskMerlin", "", ex);
			}
		}
		
		internal bool IsLoggedIn { get { return Handler.Account.IsLoggedIn(DBLayers); } }
		
		internal void NewItem() {
			try {
				// Acts as a toggle: when logged out it shows the app, and when an editor is open
				// it closes it; any exception is dropped.
				if (IsLoggedIn == false) {
					Handler.ShowApp();
					return;
				}

				if (ItemEditor.IsOpen) {
					ItemEditor.Close();
					return;
				}
				
				 Explorer.Main.CreateItem(DBLayers.Item.InvariantCpts.InboxCpt, DBLayers.Attributes.ItemType.DefaultCpt);
			} catch {
			}
		} //NewItem
		
		private ItemCpt EditItem(string item) {
			try {
				if(item == string.Empty)
					return null;
				
				ItemCpt found = null;
				// "#1259" looks up ID 1259. Any other text is resolved as a backslash-separated
				// path from the root. A non-numeric ID throws, and the catch below reports it and
				// returns null.
				if(item[0]=='#'){// User can pass either item=#1259 or item=Folder\Subfolder\Item
					int id = Convert.ToInt32(item.Substring(1));
					found = DBLayers.Item.FindCptByID(id);
				}else{
					found = (ItemCpt) DBLayers.Item.Root.GetFullyQualifiedCpt(item, '\\');
				}
				
				if(found==null) 
					throw (new Exception("Item not found"));
				
				return Explorer.Main.EditItem(found);
				
		    } catch (Exception e) {
		    	Explorer.MsgHandler.Warning("Unable to determine item from \"" + item + "\"","",e);
		    }
			return null;
		} //EditItem
	} //Class MainFormScreen
} //Namespace
