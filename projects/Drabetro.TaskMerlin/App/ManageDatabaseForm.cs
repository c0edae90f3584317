/*
 * Fills a read-only dialog with properties of one database: its path, whether the connection is
 * local or remote, shared or exclusive mode, whether web locking is on, any web lock files beside
 * the database file, and, when the database is open, item, filter and computer summaries. The
 * constructor stores the database layers, path and open flag and reads the XML database config.
 * The Load handler then writes every line through ListAdd. The item, filter and computer sections
 * each catch their own exception and write a placeholder line, so later sections still appear; an
 * exception that escapes them ends in an error box and closes the form.
 */
using System;
using Diagnostics 								= System.Diagnostics;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Threading;

using FL										= Drabetro.TaskMerlin.Utils.FileLock;
using DatabaseUtils								= Drabetro.TaskMerlin.Utils.DatabaseUtils;
using StringUtils								= Drabetro.TaskMerlin.Utils.String;

namespace Drabetro.TaskMerlin.App
{
	// DO NOT OBFUSCATE
	[DoNotObfuscate()]
	internal class ManageDatabaseForm : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.HelpProvider hlpManageDatabase;
		private System.Windows.Forms.ListBox lstProperties;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.PictureBox pbIcon;

        /// <summary>
        /// DBIsOpen decides whether the connection type is read from the open port or probed from
        /// the file, and whether the item, filter and computer sections are added at all.
        /// </summary>
        private DBCptLayers DBLayers;
        private string      DBPath;
        private Boolean     DBIsOpen;

        /// <summary>
        /// The filename is derived from the database path by TMDBConfigHandler.GetFilename, and the
        /// config is read once in the constructor.
        /// </summary>
        private String XmlDBConfigFilename;			// TMDBConfig*xml
        private XmlDBConfig XmlDBConfig;			// TMDBConfig*xml

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageDatabaseForm));
			this.pnlMain = new System.Windows.Forms.Panel();
			this.lstProperties = new System.Windows.Forms.ListBox();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblDesc = new System.Windows.Forms.Label();
			this.pbIcon = new System.Windows.Forms.PictureBox();
			this.hlpManageDatabase = new System.Windows.Forms.HelpProvider();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
			this.pnlMain.Controls.Add(this.lstProperties);
			this.pnlMain.Controls.Add(this.btnHelp);
			this.pnlMain.Controls.Add(this.btnClose);
			this.pnlMain.Location = new System.Drawing.Point(0, 80);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(368, 320);
			this.pnlMain.TabIndex = 2;
			// 
			// lstProperties
			// 
			this.hlpManageDatabase.SetHelpString(this.lstProperties, "Information about the current database.");
			this.lstProperties.HorizontalScrollbar = true;
			this.lstProperties.Location = new System.Drawing.Point(16, 16);
			this.lstProperties.Name = "lstProperties";
			this.hlpManageDatabase.SetShowHelp(this.lstProperties, true);
			this.lstProperties.Size = new System.Drawing.Size(328, 251);
			this.lstProperties.TabIndex = 20;
			// 
			// btnHelp
			// 
			this.hlpManageDatabase.SetHelpString(this.btnHelp, "Displays the help page for this dialog box.");
			this.btnHelp.Location = new System.Drawing.Point(272, 280);
			this.btnHelp.Name = "btnHelp";
			this.hlpManageDatabase.SetShowHelp(this.btnHelp, true);
			this.btnHelp.Size = new System.Drawing.Size(75, 23);
			this.btnHelp.TabIndex = 52;
			this.btnHelp.Text = "Help";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.hlpManageDatabase.SetHelpString(this.btnClose, "Close the dialog box.");
			this.btnClose.Location = new System.Drawing.Point(192, 280);
			this.btnClose.Name = "btnClose";
			this.hlpManageDatabase.SetShowHelp(this.btnClose, true);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 50;
			this.btnClose.Text = "Close";
			// 
			// lblDesc
			// 
			this.lblDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDesc.Location = new System.Drawing.Point(72, 32);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(224, 16);
			this.lblDesc.TabIndex = 1;
			this.lblDesc.Text = "Database Properties";
			// 
			// pbIcon
			// 
			this.pbIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbIcon.Image")));
			this.pbIcon.Location = new System.Drawing.Point(16, 16);
			this.pbIcon.Name = "pbIcon";
			this.pbIcon.Size = new System.Drawing.Size(48, 48);
			this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbIcon.TabIndex = 17;
			this.pbIcon.TabStop = false;
			// 
			// ManageDatabaseForm
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(362, 392);
			this.Controls.Add(this.pbIcon);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.pnlMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(350, 400);
			this.Name = "ManageDatabaseForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Database Properties";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ManageDatabaseForm_KeyDown);
			this.Load += new System.EventHandler(this.ManageDatabaseForm_Load);
			this.pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		internal ManageDatabaseForm(DBCptLayers dbLayers, String dbPath, Boolean dbIsOpen)
		{
			InitializeComponent();

			DBLayers = dbLayers;
			DBPath   = dbPath;
            DBIsOpen = dbIsOpen;

			// The config object is built before Read so that it exists even if reading fails.
			this.XmlDBConfigFilename = TMDBConfigHandler.GetFilename(dbPath);
			this.XmlDBConfig         = new XmlDBConfig(this.XmlDBConfigFilename);

			// Read Database settings, if any
			try
			{
				// A read failure is swallowed, so the dialog still opens and Load uses whatever
				// XmlDBConfig holds for WebLocking.Enabled.
				this.XmlDBConfig.Read();
			}
			catch
			{
			}
		}

		private void ManageDatabaseForm_Load(object sender, EventArgs e)
		{
			try
			{
				ListAdd("Database Path: " + DBPath + " ", false);

				Boolean remote = false;
				if (this.DBIsOpen)
				{
					// For an open database the flag comes from the port already in use, so the
					// file is not touched again.
					remote = DBLayers.DBPort.IsRemote;
				}
				else
				{
					this.Cursor = Cursors.WaitCursor;
								
					// Determining whether local or remote connect has side-effects.
					// We need to know whether the database is locked by others.
					// This happens when we try an exclusive mode connection.
					// So, we must do this not-otherwise-needed exclusive mode connection, and 
					// then we must close it within the same method.
					remote = DatabaseUtils.GetRemoteFromOpenableMDB(DBPath);

					this.Cursor = Cursors.Default;
				}
				ListAdd((remote ? "Remote Connection" : "Local Connection"), false);

				ListAdd(String.Empty,     false);
				ListAdd("[Configuration]",false);
				ListAdd((DBLayers.DBPort.IsSharedMode ? "Shared Mode" : "Exclusive Mode"), false);
				ListAdd("Web locking is " + (this.XmlDBConfig.TMDBConfig.WebLocking.Enabled ? "on" : "off"), false);

				ListAdd(String.Empty,     false);

				// The web lock section is listed only when the config has web locking enabled.
				if (this.XmlDBConfig.TMDBConfig.WebLocking.Enabled)
				{
					ListAddWebLockInfo();
				}

				// These summaries read loaded tables, the current login and the computer tree,
				// which exist only for an open database.
				if (DBIsOpen)
				{
					ListAddItemInfo();
					ListAddFilterInfo();
					ListAddComputerInfo();
				}
			}
			catch (Exception ex)
			{
				// Any exception not caught inside a section ends up here, and the dialog closes
				// after the message.
				MessageBox.Show("Could not load form: " + ex.Message, 
								  "Error", 
								  MessageBoxButtons.OK, 
								  MessageBoxIcon.Error);
				this.Close();
			}
		}

		/// <summary>
		/// Indent adds four spaces; some callers also put four spaces in the text, so those lines
		/// end up with eight.
		/// </summary>
		private void ListAdd(String line, Boolean indent)
		{
			// Indent
			if (indent)
			{
				lstProperties.Items.Add("    "+line);
			}
			else
			{
				lstProperties.Items.Add(line);
			}
		}

		private void ListAddWebLockInfo()
		{
			ListAdd("[Web Lock Summary]", false);

			String dbpath = this.DBPath;
			// The exclusive lock file is the database path plus a suffix, e.g. C:\data\TMData.mdb
			// gives C:\data\TMData.mdb.lock.exclusive.
			String exclusive_path = dbpath + ".lock.exclusive";
			if (!File.Exists(exclusive_path))
			{
				ListAdd("No exclusive web lock", false);
			}
			else
			{
				ListAdd("Exclusive web lock: " + exclusive_path, false);
				this.ListAddWebLockInfo(exclusive_path, true);
			}

			// Shared webownlocks
			// ... like this: TMData.mdb.lock.shared.8cdc070a-7e05-41e4-b847-83328042ffdf
			String dir = Path.GetDirectoryName(dbpath);
			String fn  = Path.GetFileName     (dbpath);
			// The ? wildcards match files named like the database file with ".lock.shared." and a
			// GUID-shaped suffix, searched in the database directory.
			String pat = fn+".lock.shared.????????-????-????-????-??????????????";
			String[] sharedlockpaths = null;
			try
			{
				// If the search throws, sharedlockpaths stays null and is reported the same as
				// finding none.
				sharedlockpaths = Directory.GetFiles(dir, pat);
			} 
			catch
			{
			}

			if (sharedlockpaths == null)
			{
				ListAdd("No shared web locks", false);
			}
			else
			{
				Int32 n = sharedlockpaths.Length;
				if (n == 0)
				{
					ListAdd("No shared web locks", false);
				}
				else
				{
					// StringUtils.Plural supplies the suffix for the count n.
					ListAdd(n+" shared web lock" + StringUtils.Plural(n), false);
				}

				foreach (String shared_path in sharedlockpaths)
				{
					ListAdd(shared_path, true);
					this.ListAddWebLockInfo(shared_path, true);
				}
			}

			ListAdd(String.Empty, false);
		}

		/// <summary>
		/// FL.Read fills webLock from the file; a false return and an exception give different
		/// placeholder lines.
		/// </summary>
		private void ListAddWebLockInfo(String path, Boolean indent)
		{
			try
			{
				TMWebLock webLock = new TMWebLock();
				if (!FL.Read(path, ref webLock))
				{
					ListAdd("    <web lock information not determined>", indent);
				}
				else
				{
					ListAdd("    Created by "+webLock.UserName+" on "+webLock.ComputerName+" at " + webLock.DateCreated, indent);
				}
			}
			catch
			{
				ListAdd("    <unable to read web lock information>", indent);
			}
		}

		private void ListAddItemInfo()
		{
			// Number of items and root group children
			// i.e. no filter, top-level folders
			try
			{
				ListAdd("[Item Summary]", false);

				// Compute filter string
				String filter = DBLayers.LoginCpt.PermissionCpt.RowFilter;

				if (filter==String.Empty)
				{
					// An empty filter is replaced by an expression that is true for every row.
					filter = "(TRUE = TRUE)";
				}

				// Add row filtering
				DataView dv    = new DataView(DBLayers.Database.Tables.Item.DSTable);
				         dv.RowFilter = filter;

				Int32 n = dv.Count;
				ListAdd(n.ToString()+" items", false);

				Int32 nf = DBLayers.Item.Root.NumberOfAccessibleDescendentFolders;
				// One is added to the accessible descendant folders so the root folder counts too,
				// e.g. 4 descendants gives "5 folders".
				nf++;
				ListAdd(nf.ToString()+" folders", false);
			}
			catch
			{
				ListAdd("<unable to determine item information>", false);
			}
		}

		private void ListAddFilterInfo()
		{
			// Number of filters
			try
			{
				ListAdd(String.Empty, false);
				ListAdd("[Filter Summary]", false);

				DataView dv       = new DataView(DBLayers.Database.Tables.Filter.DSTable);
						 // Counts filters owned by the current login whose editor type is Wizard,
						 // Design or Query, e.g. "OwnedByID = 7 AND EditorType IN (...)" with the
						 // enum values cast to integers.
						 dv.RowFilter = "OwnedByID = " + DBLayers.LoginCpt.ID + 
                                    " AND EditorType IN (" + (Int32)DBFilter.EditorType.Wizard + "," + (Int32)DBFilter.EditorType.Design + "," + (Int32)DBFilter.EditorType.Query + ")";

				Int32 n = dv.Count;
				ListAdd(n.ToString()+" filters", false);
			}
			catch
			{
				ListAdd("<unable to determine filter information>", false);
			}
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowTopic("WebHelp\\Using\\database.htm");
		}

		private void ManageDatabaseForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Escape clicks Close, whose DialogResult of OK closes the dialog.
			if (e.KeyData == Keys.Escape)
			{
				this.btnClose.PerformClick();
			}
		}

		private void ListAddComputerInfo()
		{
			try
			{
				ListAdd(String.Empty, false);
				ListAdd("[Computer Summary]", false);

				// Only the root computer and its direct children are listed; n counts those
				// reported as logged in.
				Int32 n = 0;
				Boolean lis = ListAddComputerInfo(DBLayers.Computer.Root);
				if (lis)
				{
					n++;
				}
				foreach (ComputerCpt x in DBLayers.Computer.Root.ChildList)
				{
					lis = ListAddComputerInfo(x);
					if (lis)
					{
						n++;
					}
				}
				ListAdd("Number of logged in users: " + n, false);
			}
			catch
			{
				ListAdd("<unable to determine computer information>", false);
			}
		}

		/// <summary>
		/// Writes a header line and any recorded login, logout, refresh and application details for
		/// one computer, and returns true only when its state is LoggedIn.
		/// </summary>
		private Boolean ListAddComputerInfo(ComputerCpt cpt)
		{
			TMComputerState    state    = cpt.DBRow.Data.TMComputer.Settings;
			TMEventState       login    = state.Login;
			TMEventState       logout   = state.Logout;
			TMEventState       refresh  = state.Refresh;
			TMApplicationState appstate = state.Application;

			ComputerLoginState loginstate = cpt.LoginState;

			// A root computer that is not logged in writes no lines and is not counted.
			if (cpt.IsRoot && loginstate != ComputerLoginState.LoggedIn) return false;
				
			// Current login state
			String currentlogin = String.Empty;
			switch (loginstate)
			{
				case ComputerLoginState.LoggedIn:
					currentlogin = "Logged in";
					break;
				case ComputerLoginState.NotLoggedIn:
					currentlogin = "Not logged in";
					break;
				case ComputerLoginState.LoggedInStale:
					currentlogin = "Logged in (stale)";
					break;
				default:
					currentlogin = "Unknown";
					break;
			}

			// Header
			String line = cpt.Name + ":\t" + currentlogin;
			ListAdd(line, false);

			// Last login
			if (login.Time != null)
			{
				String actorname = "<unknown user>";
				// A login whose actor ID no longer resolves is shown as "<unknown user>".
				ActorCpt lastloginby = DBLayers.Actor.FindCptByID(login.ActorID);
				if (lastloginby != null)
				{
					actorname = lastloginby.Name;
				}
				line = "\t" + actorname + " last logged in on " + login.Time;
				ListAdd(line, false);
			}

			// Last logout
			if (logout.Time != null)
			{
				String actorname = "<unknown user>";
				ActorCpt lastlogoutby = DBLayers.Actor.FindCptByID(logout.ActorID);
				if (lastlogoutby != null)
				{
					actorname = lastlogoutby.Name;
				}
				line =  "\t" + actorname + " last logged out on " + logout.Time;
				ListAdd(line, false);
			}

			// Last refresh
			if (refresh.Time != null)
			{
				String actorname = "<unknown user>";
				ActorCpt lastrefreshby = DBLayers.Actor.FindCptByID(refresh.ActorID);
				if (lastrefreshby != null)
				{
					actorname = lastrefreshby.Name;
				}
				line = "\t" + actorname + " last refresh on " + refresh.Time;
				ListAdd(line, false);
			}

			// App, version and count
			if (appstate.Time != null)
			{
				String specid  = appstate.ID.ToString();
				String specmap = EditionHelper.GetEditionName((Edition)appstate.Edition);

				System.Version version = appstate.Version.Get();
				Int32   count   = appstate.Count;

				String acq  = String.Empty;
				// Acquired is treated as seconds; zero or less shows no date.
				if (appstate.Acquired > 0)
				{
					try
					{
						// Each second is 10,000,000 DateTime ticks of 100 ns, e.g. Acquired = 2
						// gives 20,000,000 ticks; a value out of DateTime's range throws, is
						// caught, and leaves acq empty.
						Int64 ticks = appstate.Acquired * (10 * 1000 * 1000);
						DateTime dt = new DateTime(ticks);
						acq = ": "+dt.ToString("MMM dd, yyyy");
					}
					catch
					{
					}
				}

				// Line format: ID, edition name, "V" and version, then count and optional acquired
				// date in parentheses.
				line = "\t" + specid + " " + specmap + " V" + version + " (" + count + acq + ")";
				ListAdd(line, false);
			}

			// The caller adds one to its logged-in count for each true result.
			return loginstate == ComputerLoginState.LoggedIn;
		}
	}


}
