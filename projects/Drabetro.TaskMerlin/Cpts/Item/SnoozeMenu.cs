/*
 * Builds a Windows Forms context menu of reminder snooze choices and turns each click into an
 * event for whoever holds the menu. The constructor calls Initialize, which creates the strip and
 * its items and then wires their Click handlers. Terminate and Dispose undo this in reverse order.
 * A timed choice becomes a DateTime in SnoozeItem_Click, which passes it through
 * Utils.Time.DateTimeWithoutSeconds and then raises SnoozeChosen. Customize and Dismiss raise
 * plain EventHandler events through Notify. SetCustomReminder is separate from the menu: it shows
 * a modal custom-reminder form for one item and reports whether the user accepted it.
 */
namespace Drabetro.TaskMerlin.Cpts.Item
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	
	
	internal class SnoozeMenu : IDisposable
	{
		/// <summary>
		/// Source of the login component. Only ActorCpt reads it, to get the morning start setting
		/// for the Tomorrow and Monday choices.
		/// </summary>
		private DBCptLayers DBLayers;
		
		private ContextMenuStrip mnuSnooze;
		
		private ToolStripMenuItem miSnoozeNow;
		
		private ToolStripMenuItem miSnooze5Min;
		
		private ToolStripMenuItem miSnooze15Min;
		
		private ToolStripMenuItem miSnooze30Min;
		
		private ToolStripMenuItem miSnooze1Hr;
		
		private ToolStripMenuItem miSnooze2Hr;
		
		private ToolStripMenuItem miSnooze4Hr;
		
		private ToolStripMenuItem miSnoozeTomorrow;
		
		private ToolStripMenuItem miSnooze1Day;
		
		private ToolStripMenuItem miSnooze2Day;
		
		private ToolStripMenuItem miSnoozeMonday;
		
		private ToolStripMenuItem miSnooze1Wk;
		
		private ToolStripMenuItem miSnooze2Wk;
		
		private ToolStripMenuItem miSnoozeCustomize;
		
		private ToolStripMenuItem miDismiss;
		
		private ToolStripSeparator MenuItem25;
		
		private ToolStripSeparator MenuItem26;
		
		private ToolStripSeparator MenuItem21;
		
		private ToolStripSeparator MenuItem22;
		
		private ToolStripSeparator MenuItem27;
		
		private ToolStripSeparator MenuItem29;
		
		/// <summary>
		/// Backing delegates for the three events. Each stays null until something subscribes, so
		/// every raise checks for null first.
		/// </summary>
		private EventHandler customizeRequested;
		
		private TimestampChangedHandler snoozeChosen;
		
		private EventHandler dismissRequested;
		
		/// <summary>
		/// Set once the first Dispose call finishes, so a later Dispose or the finalizer does
		/// nothing.
		/// </summary>
		private bool Disposed;
		
		/// <summary>
		/// Read again on every access, so the Tomorrow and Monday choices use whatever settings the
		/// login component holds at click time.
		/// </summary>
		private ActorCpt ActorCpt
		{
			get
			{
				return this.DBLayers.LoginCpt;
			}
		}
		
		/// <summary>Occurs when the customize item is selected.</summary>
		internal event EventHandler CustomizeRequested
		{
			// Synchronized makes add and remove lock on the instance, so subscriptions changed
			// from different threads do not lose each other's delegate combinations.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.customizeRequested += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.customizeRequested -= value;
			}
		}
		
		/// <summary>Occurs when a snooze time is selected.</summary>
		internal event TimestampChangedHandler SnoozeChosen
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.snoozeChosen += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.snoozeChosen -= value;
			}
		}
		
		/// <summary>Occurs when dismiss is selected.</summary>
		internal event EventHandler DismissRequested
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.dismissRequested += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.dismissRequested -= value;
			}
		}
		
		/// <summary>Gets the popup snooze context menu.</summary>
		internal ContextMenuStrip Menu
		{
			// Returns null once Terminate or Dispose has destroyed the menu.
			get
			{
				return this.mnuSnooze;
			}
		}
		
		/// <summary>
		/// The menu is fully built and wired when the constructor returns, so Menu can be shown
		/// right away.
		/// </summary>
		internal SnoozeMenu(DBCptLayers dbLayers)
		{
			this.DBLayers = dbLayers;
			this.Initialize();
		}
		
		/// <summary>creates the context menu, and </summary>
		/// <summary>loads event handlers for snooze context menu</summary>
		internal void Initialize()
		{
			// Must run before LoadEventHandlers, because that method dereferences the item fields
			// this call assigns.
			this.CreateContextMenu();
			this.LoadEventHandlers();
		}
		
		/// <summary>destroys the context menu, and </summary>
		/// <summary>unloads event handlers for snooze context menu</summary>
		internal void Terminate()
		{
			// Handlers are detached first, because DestroyContextMenu sets the item fields to null
			// and UnloadEventHandlers dereferences them. Terminate is meant to run once per
			// created menu; Dispose ensures this through the Disposed flag.
			this.UnloadEventHandlers();
			this.DestroyContextMenu();
		}
		
		// IDisposable interface
		/// <summary>The destructor</summary>
		~SnoozeMenu()
		{
			// Passes false so that the finalizer thread never touches the Windows Forms objects.
			// Those may already have been finalized, and they belong to the UI thread.
			this.Dispose(false);
		}
		
		// IDisposable interface
		/// <summary>cleans up resources</summary>
		public void Dispose()
		{
			// A repeat call returns before SuppressFinalize, which has already been done once.
			if (this.Disposed == true) {
				return;
			}
			this.Dispose(true);
			// Cleanup has already run, so the finalizer has nothing left to do and is skipped.
			System.GC.SuppressFinalize(this);
		}
		
		// IDisposable interface
		/// <summary>cleans up resources</summary>
		protected virtual void Dispose(bool disposing)
		{
			// Check if the object is allready been disposed
			if (this.Disposed == true) {
				return;
			}
			// if the calling method is the dispose method than remove subscriptions
			if (disposing == true) {
                // Only an explicit Dispose releases the menu and detaches handlers. The finalizer
                // path just marks the object disposed.
                this.Terminate();
			}
			// Set on both paths, so nothing runs Terminate twice.
			this.Disposed = true;
		}
		
		/// <summary>creates the context menu for an item</summary>
		private void CreateContextMenu()
		{
			// Every item and separator is created before the strip, so that the AddRange below can
			// take them all at once.
			this.miSnoozeNow = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItem25 = new System.Windows.Forms.ToolStripSeparator();
			this.miSnooze5Min = new System.Windows.Forms.ToolStripMenuItem();
			this.miSnooze15Min = new System.Windows.Forms.ToolStripMenuItem();
			this.miSnooze30Min = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItem26 = new System.Windows.Forms.ToolStripSeparator();
			this.miSnooze1Hr = new System.Windows.Forms.ToolStripMenuItem();
			this.miSnooze2Hr = new System.Windows.Forms.ToolStripMenuItem();
			this.miSnooze4Hr = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItem21 = new System.Windows.Forms.ToolStripSeparator();
			this.miSnoozeTomorrow = new System.Windows.Forms.ToolStripMenuItem();
			this.miSnooze1Day = new System.Windows.Forms.ToolStripMenuItem();
			this.miSnooze2Day = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItem22 = new System.Windows.Forms.ToolStripSeparator();
			this.miSnoozeMonday = new System.Windows.Forms.ToolStripMenuItem();
			this.miSnooze1Wk = new System.Windows.Forms.ToolStripMenuItem();
			this.miSnooze2Wk = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItem27 = new System.Windows.Forms.ToolStripSeparator();
			this.miSnoozeCustomize = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItem29 = new System.Windows.Forms.ToolStripSeparator();
			this.miDismiss = new System.Windows.Forms.ToolStripMenuItem();
            // The AddRange order below is the display order: Now, then the minute choices, hour
            // choices, day choices and week choices, then Customize and Dismiss. Separators split
            // the groups.
            this.mnuSnooze = new System.Windows.Forms.ContextMenuStrip();
			// 
			// mnuSnooze
			// 
			this.mnuSnooze.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSnoozeNow,
            this.MenuItem25,
            this.miSnooze5Min,
            this.miSnooze15Min,
            this.miSnooze30Min,
            this.MenuItem26,
            this.miSnooze1Hr,
            this.miSnooze2Hr,
            this.miSnooze4Hr,
            this.MenuItem21,
            this.miSnoozeTomorrow,
            this.miSnooze1Day,
            this.miSnooze2Day,
            this.MenuItem22,
            this.miSnoozeMonday,
            this.miSnooze1Wk,
            this.miSnooze2Wk,
            this.MenuItem27,
            this.miSnoozeCustomize,
            this.MenuItem29,
            this.miDismiss});
            this.mnuSnooze.Name = "mnuSnooze";
            // The fixed size matches 15 rows of 22 pixels plus 6 separators of 6 pixels, with a
            // little padding.
            this.mnuSnooze.Size = new System.Drawing.Size(195, 342);
            // 
            // miSnoozeNow
            // 
            this.miSnoozeNow.MergeIndex = 0;
			// The MergeIndex values set just above each Name run from 0 to 20 in the same order as
			// AddRange.
			this.miSnoozeNow.Name = "miSnoozeNow";
			this.miSnoozeNow.Size = new System.Drawing.Size(194, 22);
			// Despite the label, SnoozeItem_Click schedules this choice one minute ahead, not at
			// the current moment.
			this.miSnoozeNow.Text = "Now";
			// 
			// MenuItem25
			// 
			this.MenuItem25.MergeIndex = 1;
			this.MenuItem25.Name = "menuItem25";
			this.MenuItem25.Size = new System.Drawing.Size(191, 6);
			// 
			// miSnooze5Min
			// 
			this.miSnooze5Min.MergeIndex = 2;
			this.miSnooze5Min.Name = "miSnooze5Min";
			this.miSnooze5Min.Size = new System.Drawing.Size(194, 22);
			this.miSnooze5Min.Text = "5 minutes";
			// 
			// miSnooze15Min
			// 
			this.miSnooze15Min.MergeIndex = 3;
			this.miSnooze15Min.Name = "miSnooze15Min";
			this.miSnooze15Min.Size = new System.Drawing.Size(194, 22);
			this.miSnooze15Min.Text = "15 minutes";
			// 
			// miSnooze30Min
			// 
			this.miSnooze30Min.MergeIndex = 4;
			this.miSnooze30Min.Name = "miSnooze30Min";
			this.miSnooze30Min.Size = new System.Drawing.Size(194, 22);
			this.miSnooze30Min.Text = "30 minutes";
			// 
			// MenuItem26
			// 
			this.MenuItem26.MergeIndex = 5;
			this.MenuItem26.Name = "menuItem26";
			this.MenuItem26.Size = new System.Drawing.Size(191, 6);
			// 
			// miSnooze1Hr
			// 
			this.miSnooze1Hr.MergeIndex = 6;
			this.miSnooze1Hr.Name = "miSnooze1Hr";
			this.miSnooze1Hr.Size = new System.Drawing.Size(194, 22);
			this.miSnooze1Hr.Text = "1 hour";
			// 
			// miSnooze2Hr
			// 
			this.miSnooze2Hr.MergeIndex = 7;
			this.miSnooze2Hr.Name = "miSnooze2Hr";
			this.miSnooze2Hr.Size = new System.Drawing.Size(194, 22);
			this.miSnooze2Hr.Text = "2 hours";
			// 
			// miSnooze4Hr
			// 
			this.miSnooze4Hr.MergeIndex = 8;
			this.miSnooze4Hr.Name = "miSnooze4Hr";
			this.miSnooze4Hr.Size = new System.Drawing.Size(194, 22);
			this.miSnooze4Hr.Text = "4 hours";
			// 
			// MenuItem21
			// 
			this.MenuItem21.MergeIndex = 9;
			this.MenuItem21.Name = "menuItem21";
			this.MenuItem21.Size = new System.Drawing.Size(191, 6);
			// 
			// miSnoozeTomorrow
			// 
			this.miSnoozeTomorrow.MergeIndex = 10;
			this.miSnoozeTomorrow.Name = "miSnoozeTomorrow";
			this.miSnoozeTomorrow.Size = new System.Drawing.Size(194, 22);
			this.miSnoozeTomorrow.Text = "Tomorrow morning";
			// 
			// miSnooze1Day
			// 
			this.miSnooze1Day.MergeIndex = 11;
			this.miSnooze1Day.Name = "miSnooze1Day";
			this.miSnooze1Day.Size = new System.Drawing.Size(194, 22);
			this.miSnooze1Day.Text = "1 day";
			// 
			// miSnooze2Day
			// 
			this.miSnooze2Day.MergeIndex = 12;
			this.miSnooze2Day.Name = "miSnooze2Day";
			this.miSnooze2Day.Size = new System.Drawing.Size(194, 22);
			this.miSnooze2Day.Text = "2 days";
			// 
			// MenuItem22
			// 
			this.MenuItem22.MergeIndex = 13;
			this.MenuItem22.Name = "menuItem22";
			this.MenuItem22.Size = new System.Drawing.Size(191, 6);
			// 
			// miSnoozeMonday
			// 
			this.miSnoozeMonday.MergeIndex = 14;
			this.miSnoozeMonday.Name = "miSnoozeMonday";
			this.miSnoozeMonday.Size = new System.Drawing.Size(194, 22);
			this.miSnoozeMonday.Text = "Next Monday morning";
			// 
			// miSnooze1Wk
			// 
			this.miSnooze1Wk.MergeIndex = 15;
			this.miSnooze1Wk.Name = "miSnooze1Wk";
			this.miSnooze1Wk.Size = new System.Drawing.Size(194, 22);
			this.miSnooze1Wk.Text = "1 week";
			// 
			// miSnooze2Wk
			// 
			this.miSnooze2Wk.MergeIndex = 16;
			this.miSnooze2Wk.Name = "miSnooze2Wk";
			this.miSnooze2Wk.Size = new System.Drawing.Size(194, 22);
			this.miSnooze2Wk.Text = "2 weeks";
			// 
			// MenuItem27
			// 
			this.MenuItem27.MergeIndex = 17;
			this.MenuItem27.Name = "menuItem27";
			this.MenuItem27.Size = new System.Drawing.Size(191, 6);
			// 
			// miSnoozeCustomize
			// 
			this.miSnoozeCustomize.MergeIndex = 18;
			this.miSnoozeCustomize.Name = "miSnoozeCustomize";
			this.miSnoozeCustomize.Size = new System.Drawing.Size(194, 22);
			this.miSnoozeCustomize.Text = "Customize...";
			// Only Customize and Dismiss carry images. Both come from the grid toolbar resources.
			this.miSnoozeCustomize.Image = Resources.GridToolbar.GridToolbarImages.SnoozeCustomize;
			// 
			// MenuItem29
			// 
			this.MenuItem29.MergeIndex = 19;
			this.MenuItem29.Name = "menuItem27";
			this.MenuItem29.Size = new System.Drawing.Size(191, 6);
			// 
			// miDismiss
			// 
			this.miDismiss.MergeIndex = 20;
			this.miDismiss.Name = "miDismiss";
			this.miDismiss.Size = new System.Drawing.Size(194, 22);
			this.miDismiss.Text = "Dismiss";
			this.miDismiss.Image = Resources.GridToolbar.GridToolbarImages.DismissReminder;
        }
		
		/// <summary>destroys the context menu for an item</summary>
		private void DestroyContextMenu()
		{
			// Only the strip is null-checked. The items inside are disposed without their own
			// checks, which relies on CreateContextMenu having assigned every field.
			if ((this.mnuSnooze != null)) {
				this.mnuSnooze.Dispose();
				// Each field is set to null after disposal, so a second call finds mnuSnooze null
				// and skips the whole block.
				this.mnuSnooze = null;
				this.miSnoozeNow.Dispose();
				this.miSnoozeNow = null;
				this.MenuItem25.Dispose();
				this.MenuItem25 = null;
				this.miSnooze5Min.Dispose();
				this.miSnooze5Min = null;
				this.miSnooze15Min.Dispose();
				this.miSnooze15Min = null;
				this.miSnooze30Min.Dispose();
				this.miSnooze30Min = null;
				this.MenuItem26.Dispose();
				this.MenuItem26 = null;
				this.miSnooze1Hr.Dispose();
				this.miSnooze1Hr = null;
				this.miSnooze2Hr.Dispose();
				this.miSnooze2Hr = null;
				this.miSnooze4Hr.Dispose();
				this.miSnooze4Hr = null;
				this.MenuItem21.Dispose();
				this.MenuItem21 = null;
				this.miSnoozeTomorrow.Dispose();
				this.miSnoozeTomorrow = null;
				this.miSnooze1Day.Dispose();
				this.miSnooze1Day = null;
				this.miSnooze2Day.Dispose();
				this.miSnooze2Day = null;
				this.MenuItem22.Dispose();
				this.MenuItem22 = null;
				this.miSnoozeMonday.Dispose();
				this.miSnoozeMonday = null;
				this.miSnooze1Wk.Dispose();
				this.miSnooze1Wk = null;
				this.miSnooze2Wk.Dispose();
				this.miSnooze2Wk = null;
				this.MenuItem27.Dispose();
				this.MenuItem27 = null;
				this.miSnoozeCustomize.Dispose();
				this.miSnoozeCustomize = null;
				this.MenuItem29.Dispose();
				this.MenuItem29 = null;
				this.miDismiss.Dispose();
				this.miDismiss = null;
			}
		}
		
		/// <summary>loads event handlers for snooze context menu;</summary>
		private void LoadEventHandlers()
		{
			// All thirteen timed items share one handler. SnoozeItem_Click tells them apart by
			// comparing the sender reference with each field.
			this.miSnoozeNow.Click += new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze5Min.Click += new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze15Min.Click += new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze30Min.Click += new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze1Hr.Click += new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze2Hr.Click += new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze4Hr.Click += new System.EventHandler(this.SnoozeItem_Click);
			this.miSnoozeTomorrow.Click += new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze1Day.Click += new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze2Day.Click += new System.EventHandler(this.SnoozeItem_Click);
			this.miSnoozeMonday.Click += new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze1Wk.Click += new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze2Wk.Click += new System.EventHandler(this.SnoozeItem_Click);
			this.miSnoozeCustomize.Click += new System.EventHandler(this.Customize_Click);
			this.miDismiss.Click += new System.EventHandler(this.Dismiss_Click);
		}
		
		/// <summary>unloads event handlers for snooze context menu;</summary>
		private void UnloadEventHandlers()
		{
			// Removing with a fresh delegate works because delegates compare equal when their
			// target and method match.
			this.miSnoozeNow.Click -= new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze5Min.Click -= new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze15Min.Click -= new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze30Min.Click -= new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze1Hr.Click -= new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze2Hr.Click -= new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze4Hr.Click -= new System.EventHandler(this.SnoozeItem_Click);
			this.miSnoozeTomorrow.Click -= new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze1Day.Click -= new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze2Day.Click -= new System.EventHandler(this.SnoozeItem_Click);
			this.miSnoozeMonday.Click -= new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze1Wk.Click -= new System.EventHandler(this.SnoozeItem_Click);
			this.miSnooze2Wk.Click -= new System.EventHandler(this.SnoozeItem_Click);
			this.miSnoozeCustomize.Click -= new System.EventHandler(this.Customize_Click);
			this.miDismiss.Click -= new System.EventHandler(this.Dismiss_Click);
		}
		
		/// <summary>snooze menu context menu item click</summary>
		private void SnoozeItem_Click(object sender, System.EventArgs e)
		{
			// The cast holds because the handler is attached only to ToolStripMenuItem instances.
			ToolStripMenuItem menuItem = ((ToolStripMenuItem)(sender));
			DateTime reminderDate;
			if ((menuItem == this.miSnoozeNow)) {
				// The shortest snooze is one minute, so the reminder does not fire again
				// immediately.
				reminderDate = DateTime.Now.AddMinutes(1);
			}
			else if ((menuItem == this.miSnooze5Min)) {
				reminderDate = DateTime.Now.AddMinutes(5);
			}
			else if ((menuItem == this.miSnooze15Min)) {
				reminderDate = DateTime.Now.AddMinutes(15);
			}
			else if ((menuItem == this.miSnooze30Min)) {
				reminderDate = DateTime.Now.AddMinutes(30);
			}
			else if ((menuItem == this.miSnooze1Hr)) {
				reminderDate = DateTime.Now.AddHours(1);
			}
			else if ((menuItem == this.miSnooze2Hr)) {
				reminderDate = DateTime.Now.AddHours(2);
			}
			else if ((menuItem == this.miSnooze4Hr)) {
				reminderDate = DateTime.Now.AddHours(4);
			}
			else if ((menuItem == this.miSnoozeTomorrow)) {
				// Anchored at tomorrow's midnight rather than at the current time. With
				// MorningStartSeconds of 28800, the result is 08:00 tomorrow, whatever time it is
				// now.
				DateTime tomorrow = DateTime.Today.AddDays(1);
				reminderDate = tomorrow.AddSeconds(this.ActorCpt.Settings.Reminders.MorningStartSeconds);
			}
			else if ((menuItem == this.miSnooze1Day)) {
				// Unlike Tomorrow, this choice keeps the current time of day. Clicked at 15:40, it
				// gives 15:40 the next day.
				reminderDate = DateTime.Now.AddDays(1);
			}
			else if ((menuItem == this.miSnooze2Day)) {
				reminderDate = DateTime.Now.AddDays(2);
			}
			else if ((menuItem == this.miSnoozeMonday)) {
				// DayOfWeek runs from Sunday as 0 to Saturday as 6. Adding 6 and taking the result
				// mod 7 shifts this to Monday as 0 and Sunday as 6, and subtracting from 7 gives
				// the days to go. Tuesday (2) gives 7 - 1 = 6, Sunday (0) gives 7 - 6 = 1, and
				// Monday (1) gives 7 - 0 = 7. The result is therefore always 1 to 7, and a click
				// on a Monday lands on the following week's Monday.
				int nextMonday = ((7 - (((int)(DateTime.Today.DayOfWeek) + 6) % 7)));
				DateTime monday = DateTime.Today.AddDays(nextMonday);
				// Same morning offset as Tomorrow. With 28800 seconds, this gives 08:00 on that
				// Monday.
				reminderDate = monday.AddSeconds(this.ActorCpt.Settings.Reminders.MorningStartSeconds);
			}
			else if ((menuItem == this.miSnooze1Wk)) {
				reminderDate = DateTime.Now.AddDays(7);
			}
			else if ((menuItem == this.miSnooze2Wk)) {
				reminderDate = DateTime.Now.AddDays(14);
			}
			else {
				// A sender that matches none of the timed items raises nothing.
				return;
			}
			// Every branch that reaches this point goes through the same Utils.Time step before
			// the value is raised.
			reminderDate = Utils.Time.DateTimeWithoutSeconds(reminderDate);
			// Subscribers get the sending SnoozeMenu and the computed time. This class does not
			// store the time anywhere.
			this.OnSnoozeChosen(reminderDate);
		}
		
		/// <summary>snooze customize context menu handler</summary>
		private void Customize_Click(object sender, System.EventArgs e)
		{
			// No time is computed here. The subscriber decides what customizing means, for example
			// by calling SetCustomReminder.
			this.OnCustomizeRequested();
		}
		
		/// <summary>dismiss menu item click</summary>
		private void Dismiss_Click(object sender, System.EventArgs e)
		{
			// Like Customize, this only forwards the request to subscribers with empty event args.
			this.OnDismissRequested();
		}
		
		/// <summary>raises the given event</summary>
		protected void Notify(EventHandler handler)
		{
			// A null handler means there are no subscribers, and the raise is skipped.
			if ((handler != null)) {
				handler(this, System.EventArgs.Empty);
			}
		}
		
		/// <summary>raises the customize requested event</summary>
		private void OnCustomizeRequested()
		{
			// The delegate field is read once and handed to Notify, which then works on that
			// snapshot.
			this.Notify(this.customizeRequested);
		}
		
		/// <summary>raises the snooze chosen event</summary>
		private void OnSnoozeChosen(DateTime snoozedUntil)
		{
			// The same null check as Notify, written out here because TimestampChangedHandler also
			// takes a DateTime argument.
			if ((this.snoozeChosen != null)) {
				this.snoozeChosen(this, snoozedUntil);
			}
		}
		
		/// <summary>raises the dismiss requested event</summary>
		private void OnDismissRequested()
		{
			this.Notify(this.dismissRequested);
		}
		
		/// <summary>allows customization of a popup from the reminder form</summary>
		internal bool SetCustomReminder(ItemCpt cpt)
		{
			// A null item is rejected with a plain Exception before any form is created.
			if ((cpt == null)) {
				throw new Exception("No item defined for setting custom reminder");
			}
			App.ReminderCustomForm customForm = new App.ReminderCustomForm(cpt);
			// ShowDialog is modal: this call blocks until the user closes the custom-reminder
			// form.
			System.Windows.Forms.DialogResult result = customForm.ShowDialog();
			// Only an OK result counts as success. Cancel, or closing the form any other way,
			// returns false.
			return (result == System.Windows.Forms.DialogResult.OK);
		}
	}
}
