using System;
using System.Windows.Forms;
using Drabetro.TaskMerlin.Utils;
using Object = System.Object;

namespace Drabetro.TaskMerlin;

/// <summary>
/// Taskbar notification icon class encapsulation
/// </summary>
internal class TrayIconController : IDisposable
{
    /// <summary>
    /// Handles the main form functions
    /// </summary>
    private MainFormHandler Handler;

    /// <summary>
    /// Application properties to be saved to the user's profile
    /// </summary>
    private AppOptions AppOptions;

    /// <summary>
    /// Notification Icon on the Windows Taskbar Status Area
    /// </summary>
    internal System.Windows.Forms.NotifyIcon NotifyIcon;

    /// <summary>
    /// Database layers of the application
    /// </summary>
    private DBCptLayers DBLayers;

    /// <summary>
    /// Not read or written anywhere in this class.
    /// </summary>
    internal bool AltDown;

    /// <summary>
    /// Set when the window's close button was pressed; the closing main window reads and clears
    /// it.
    /// </summary>
    internal bool CloseButtonPressed;

    /// <summary>
    /// With a tray icon, the close button hides the window into the tray.
    /// </summary>
    internal bool HideOnClose
    {
        get { return IsIconVisible; }
    }

    /// <summary>
    /// Define if the object is disposed
    /// </summary>
    private Boolean Disposed;

    //----------------------------------------------------------------------
    /// <summary>
    /// The main application form
    /// </summary>
    private MainForm MainForm
    {
        get
        {
            return Handler.MainForm;
        }
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Menu item in the notification menu to activate the TaskMerlin application
    /// </summary>
    internal ToolStripMenuItem OpenMenuItem
    {
        get
        {
            return this.MainForm.miNotifyOpen;
        }
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Menu item in the notification menu to go to the Quick Notes Folder
    /// </summary>
    internal ToolStripMenuItem QuickNotesMenuItem
    {
        get
        {
            return this.MainForm.miNotifyQuickNotes;
        }
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Menu item in the notification menu to go to the Reminders Folder
    /// </summary>
    internal ToolStripMenuItem RemindersMenuItem
    {
        get
        {
            return this.MainForm.miNotifyReminders;
        }
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Menu item in the notification menu to create a new item
    /// </summary>
    internal ToolStripMenuItem NewItemMenuItem
    {
        get
        {
            return this.MainForm.miNotifyNewItem;
        }
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Menu item in the notification menu to exit the TaskMerlin application
    /// </summary>
    internal ToolStripMenuItem ExitMenuItem
    {
        get
        {
            return this.MainForm.miNotifyExit;
        }
    }

    #region Constructors and Destructors
    //----------------------------------------------------------------------
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="handler">Handles the main form functions</param>
    /// <param name="dbLayers">Database layers of the application</param>
    internal TrayIconController(MainFormHandler handler, DBCptLayers dbLayers)
    {
        this.Handler = handler;
        this.AppOptions = Handler.App.Options;
        this.DBLayers = dbLayers;

        NotifyIcon = new System.Windows.Forms.NotifyIcon();
        NotifyIcon.Text = "TaskMerlin";
        // The icon is taken at the system's small-icon size to match the taskbar status area.
        NotifyIcon.Icon = App.Product.Icon(SystemInformation.SmallIconSize.Width);
        // The context menu and its items belong to MainForm; this class only attaches and detaches
        // handlers on them.
        NotifyIcon.ContextMenuStrip = MainForm.mnuNotify;

        // Handlers must be attached before the first visibility and text updates, and detached
        // again in Dispose before the icon is released.
        LoadEventHandlers();
        ApplyTrayVisibility(this.AppOptions);
        SetText(DBLayers.Database, this.AppOptions);
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Dispose of the notification icon
    /// </summary>
    ~TrayIconController()
    {
        // When finalising, only the flag is set: managed objects such as the icon and the event
        // hookups are not touched from the finaliser thread.
        Dispose(false);
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Dispose of the notification icon
    /// </summary>
    public void Dispose()
    {
        if (Disposed)
            return;

        Dispose(true);
        GC.SuppressFinalize(this);
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Dispose method
    /// </summary>
    /// <param name="disposing">Indicates if we are disposing of the object (true) or finalizing an object (false)</param>
    protected virtual void Dispose(bool disposing)
    {
        if (Disposed)
            return;

        if (disposing)
        {
            // Dispose of managed resources
            UnloadEventHandlers();
            NotifyIcon.Dispose();
            NotifyIcon = null;

            Handler = null;
            this.AppOptions = null;
            DBLayers = null;
        }

        Disposed = true;
    }

    #endregion

    #region Private Methods
    //----------------------------------------------------------------------
    /// <summary>
    /// Load any event handlers
    /// </summary>
    private void LoadEventHandlers()
    {
        NotifyIcon.DoubleClick += OnTrayDoubleClick;
        OpenMenuItem.Click += new EventHandler(OnOpenClick);
        QuickNotesMenuItem.Click += new EventHandler(OnQuickNotesClick);
        RemindersMenuItem.Click += new EventHandler(OnRemindersClick);
        NewItemMenuItem.Click += new EventHandler(OnNewItemClick);
        ExitMenuItem.Click += new EventHandler(OnExitClick);
        DBLayers.GlobalLoaded += OnCacheLoaded;
        DBLayers.UserLoaded += OnUserLoaded;
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Unload any event handlers
    /// </summary>
    private void UnloadEventHandlers()
    {
        NotifyIcon.DoubleClick -= OnTrayDoubleClick;
        OpenMenuItem.Click -= new EventHandler(OnOpenClick);
        QuickNotesMenuItem.Click -= new EventHandler(OnQuickNotesClick);
        RemindersMenuItem.Click -= new EventHandler(OnRemindersClick);
        NewItemMenuItem.Click -= new EventHandler(OnNewItemClick);
        ExitMenuItem.Click -= new EventHandler(OnExitClick);
        DBLayers.GlobalLoaded -= OnCacheLoaded;
        DBLayers.UserLoaded -= OnUserLoaded;
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Called when the database cache is loaded
    /// before a user has logged in
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void OnCacheLoaded(Object sender, EventArgs e)
    {
        // Visibility and tooltip are refreshed once the cache loads, because the database
        // description may only be available then.
        ApplyTrayVisibility(this.AppOptions);
        SetText(DBLayers.Database, this.AppOptions);
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Called when the user actor is loaded
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="actorCpt">Actor component</param>
    /// <param name="e">Event arguments</param>
    private void OnUserLoaded(Object sender, ActorCpt actorCpt, bool e)
    {
        ApplyTrayVisibility(this.AppOptions);
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Toggles the display of the TaskMerlin application
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    internal void OnTrayDoubleClick(Object sender, EventArgs e) {
        Handler.ToggleShowApp();
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Activates the TaskMerlin application
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    internal void OnOpenClick(Object sender, EventArgs e) {
        Handler.ShowApp();
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Show the TaskMerlin application when no user is logged in
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    internal void OnQuickNotesClick(Object sender, EventArgs e) {
        // Only acts when no user is logged in; when logged in, these menu items do nothing here.
        if (!Handler.Screen.IsLoggedIn)
        {
            Handler.ShowApp();
        }
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Show the TaskMerlin application when no user is logged in
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    internal void OnRemindersClick(Object sender, EventArgs e) {
        if (!Handler.Screen.IsLoggedIn)
        {
            Handler.ShowApp();
        }
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Show the TaskMerlin application when no user is logged in
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    internal void OnNewItemClick(Object sender, EventArgs e) {
        if (!Handler.Screen.IsLoggedIn)
        {
            Handler.ShowApp();
        }
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Closes the TaskMerlin application and unloads the database
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    internal void OnExitClick(Object sender, EventArgs e) {
        Handler.CloseApp();
    }

    #endregion

    #region Internal Properties and Methods
    //----------------------------------------------------------------------
    /// <summary>
    /// Is the notification icon is visible
    /// </summary>
    internal bool IsIconVisible
    {
        get
        {
            // Returns false after Dispose, because NotifyIcon is then null.
            return NotifyIcon != null && NotifyIcon.Visible;
        }
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Set the tooltip text of the notification icon
    /// </summary>
    internal void SetText(DocDB db, AppOptions options)
    {
        string databasePath = DatabasePathParser.GetFullServerName(options.General.ServerName) +
            System.IO.Path.GetFileName(options.General.DatabasePath);
        string description = db.Tables.Information.Description;
        // With no database description, the tooltip shows only the product name and the database
        // path.
        if (description == string.Empty)
        {
            string pathText = "TaskMerlin\n" + databasePath;
            // Truncated to 63 characters, because NotifyIcon.Text throws if set to 64 characters
            // or more.
            if (pathText.Length >= 64)
                pathText = pathText.Substring(0, 63);
            NotifyIcon.Text = pathText;
            return;
        }

        string text = "TaskMerlin\n" + description + "\n" + databasePath;
        if (text.Length >= 64)     //Notify text has a 63 character limit
            text = text.Substring(0, 63);
        NotifyIcon.Text = text;
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Show or hide the notification icon as set in the options
    /// </summary>
    /// <param name="options">Application properties</param>
    internal void ApplyTrayVisibility(AppOptions options)
    {
        // Always applied from the options passed in, so calling this again after the options
        // change updates the icon straight away.
        if (options.TMConfig.ShowInStatusArea)
        {
            NotifyIcon.Visible = true;
        }
        else
        {
            NotifyIcon.Visible = false;
        }
    }

    #endregion
}
