/*
 * Wraps an RMonthView calendar with a toolbar that moves or resizes the date selection by day,
 * week, work week or month. Initialize must be called with an ExplorerController before anything
 * else, because every settings lookup goes through it to the login actor's settings. Those
 * settings supply the first day of week, the work-week bounds, the font and colors, and which
 * toolbar buttons are shown. The add-or-remove drop-down toggles buttons: each menu handler writes
 * the stored flag, shows or hides the matching button and tidies separators. Navigation methods
 * compute a new start and end for MonthView.SetSelectionRange and scroll the displayed months when
 * the selection leaves them; Terminate detaches the handlers and drops the explorer link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
  {
  /// <summary>
  /// Hosts the month calendar and its navigation toolbar; it owns no data of its own and reads and
  /// writes the current actor's settings through the explorer.
  /// </summary>
  public class MonthViewControl :UserControl
    {
    /// <summary>
    /// Null until Initialize and set back to null by Terminate; Terminate also uses null here to
    /// tell that it has already run.
    /// </summary>
    private ExplorerController Explorer = null;
    /// <summary>
    /// Re-entry flag for SetSelectionRangeQuietly; while true, further quiet calls return without
    /// touching the selection.
    /// </summary>
    private bool isSettingSelection = false;
    private System.ComponentModel.IContainer components;
    internal ToolStrip MonthViewToolBar;
    internal Drabetro.Riverview.RMonthView MonthView;
    internal ToolStripButton DayButton;
    internal ToolStripButton WeekButton;
    internal ToolStripButton WorkWeekButton;
    internal ToolStripButton MonthButton;
    private ToolStripDropDownButton AddRemoveButtonsDropDown;
    internal ToolStripMenuItem PreviousMenuItem;
    internal ToolStripMenuItem NextMenuItem;
    internal ToolStripMenuItem DayMenuItem;
    internal ToolStripMenuItem WeekMenuItem;
    internal ToolStripMenuItem WorkWeekMenuItem;
    internal ToolStripMenuItem MonthMenuItem;
    private ToolStripSeparator AddRemoveSeparator;
    internal ToolStripMenuItem ResetToolbarMenuItem;
    internal ToolStripMenuItem ResetFullToolbarMenuItem;
    internal ToolStripButton PreviousButton;
    internal ToolStripButton NextButton;
    private ToolStripSeparator ToolBarSeparator;
    internal ToolStripButton TodayButton;
    internal ToolStripMenuItem TodayMenuItem;

    /// <summary>
    /// Attached by Initialize and detached by UnloadEventHandlers with the same three
    /// subscriptions, so the two lists must be kept in step.
    /// </summary>
    private void LoadEventHandlers()
      {
      this.MonthView.DoubleClick += this.MonthView_DoubleClick;
      this.DBLayers.Item.CptUnloading += this.Layer_CptUnloading;
      this.DBLayers.Item.CptRowModified += this.Layer_CptRowModified;
      }

    private void UnloadEventHandlers()
      {
      this.MonthView.DoubleClick -= this.MonthView_DoubleClick;
      this.DBLayers.Item.CptUnloading -= this.Layer_CptUnloading;
      this.DBLayers.Item.CptRowModified -= this.Layer_CptRowModified;
      }

    /// <summary>
    /// Acts only when a day lay under the last mouse press; it then widens the selection to the
    /// week that holds the current SelectionStart, through the same path as the Week button.
    /// </summary>
    private void MonthView_DoubleClick(object sender, System.EventArgs e)
      // This routine is invoked when a DoubleClick event occurs
      {
      if (this.MonthView.LastMouseDownDay == null)
        {
        return;
        }
      this.SelectWeek();
      }

    /// <summary>
    /// Repaints the control when a layer unloads, so the calendar stops showing the unloaded data.
    /// </summary>
    private void Layer_CptUnloading(object sender, CptEventArgs e)
      {
      this.Refresh();
      }

    /// <summary>
    /// Repaints after any row change in the layer so the calendar reflects the edit.
    /// </summary>
    private void Layer_CptRowModified(object sender, CptEventArgs e)
      {
      this.Refresh();
      }

    private void ApplyToolbarSettings()
      {
      this.PreviousMenuItem.Checked = this.ActorCpt.Settings.MonthViewButtons.Previous;
      this.PreviousMenuItem_CheckedChanged(this, System.EventArgs.Empty);
      this.NextMenuItem.Checked = this.ActorCpt.Settings.MonthViewButtons.Next;
      this.NextMenuItem_CheckedChanged(this, System.EventArgs.Empty);
      this.TodayMenuItem.Checked = this.ActorCpt.Settings.MonthViewButtons.Today;
      this.TodayMenuItem_CheckedChanged(this, System.EventArgs.Empty);
      this.DayMenuItem.Checked = this.ActorCpt.Settings.MonthViewButtons.Day;
      this.DayMenuItem_CheckedChanged(this, System.EventArgs.Empty);
      this.WeekMenuItem.Checked = this.ActorCpt.Settings.MonthViewButtons.Week;
      this.WeekMenuItem_CheckedChanged(this, System.EventArgs.Empty);
      this.WorkWeekMenuItem.Checked = this.ActorCpt.Settings.MonthViewButtons.WorkWeek;
      this.WorkWeekMenuItem_CheckedChanged(this, System.EventArgs.Empty);
      this.MonthMenuItem.Checked = this.ActorCpt.Settings.MonthViewButtons.Month;
      this.MonthMenuItem_CheckedChanged(this, System.EventArgs.Empty);
      
      // Remove any leading or trailing separator
      this.HideRedundantSeparators();
      }

    /// <summary>
    /// A separator is shown only when at least one visible non-separator item has come since the
    /// start of the strip or the previous separator. Example: with Previous and Next hidden, the
    /// walk reaches ToolBarSeparator with the flag still false, so it is hidden.
    /// </summary>
    private void HideRedundantSeparators()
      {
      bool separator = false;
      foreach (ToolStripItem item in this.MonthViewToolBar.Items)
        {
        if (item is ToolStripSeparator)
          {
          // Hides a separator that would stand first or directly follow another one, and restarts
          // the count for the next group.
          item.Visible = separator;
          separator = false;
          }
        else
          {
          if (item.Visible)
            {
            separator = true;
            }
          }
        }
      }

    /// <summary>
    /// Replaces the whole button settings object with a fresh MonthViewButtonSettings, so the
    /// toolbar returns to whatever that type's constructor sets; failures are shown as a warning,
    /// not thrown.
    /// </summary>
    private void ResetToolbarMenuItem_Click(object sender, System.EventArgs e)
      {
      try
        {
        // Remove all settings
        ActorCpt.Settings.MonthViewButtons = new MonthViewButtonSettings();

        // Apply the settings
        this.ApplyToolbarSettings();
        }
      catch (Exception ex)
        {
        Explorer.MsgHandler.Warning("Month View reset toolbar button click failed", "", ex);
        }
      }

    /// <summary>
    /// Sets every button flag to true and reapplies them, so all seven buttons become visible.
    /// </summary>
    private void ResetFullToolbarMenuItem_Click(object sender, System.EventArgs e)
      {
      try
        {
        // Update the settings
        ActorCpt.Settings.MonthViewButtons.Previous = true;
        ActorCpt.Settings.MonthViewButtons.Next = true;
        ActorCpt.Settings.MonthViewButtons.Today = true;
        ActorCpt.Settings.MonthViewButtons.Day = true;
        ActorCpt.Settings.MonthViewButtons.Week = true;
        ActorCpt.Settings.MonthViewButtons.WorkWeek = true;
        ActorCpt.Settings.MonthViewButtons.Month = true;

        // Apply the settings
        this.ApplyToolbarSettings();
        }
      catch (Exception ex)
        {
        Explorer.MsgHandler.Warning("Month View reset toolbar button click failed", "", ex);
        }
      }

    /// <summary>
    /// Previous and Next are tied together: changing one menu item copies its state to the other.
    /// Setting NextMenuItem.Checked can raise NextMenuItem_CheckedChanged, which assigns Previous
    /// the value it already has, so no further event follows and the pair settles after one round.
    /// </summary>
    private void PreviousMenuItem_CheckedChanged(object sender, System.EventArgs e)
      {
      try
        {
        // Update the settings
        ActorCpt.Settings.MonthViewButtons.Previous = this.PreviousMenuItem.Checked;

        // Apply the settings
        this.PreviousButton.Visible = ActorCpt.Settings.MonthViewButtons.Previous;

        // Keep the next button in step with the previous button
        this.NextMenuItem.Checked = this.PreviousMenuItem.Checked;
        ActorCpt.Settings.MonthViewButtons.Next = this.NextMenuItem.Checked;
        this.NextButton.Visible = ActorCpt.Settings.MonthViewButtons.Next;

        // Remove any leading or trailing separator
        this.HideRedundantSeparators();
        }
      catch (Exception ex)
        {
        Explorer.MsgHandler.Warning("Month View add or remove button click failed", "", ex);
        }
      }

    /// <summary>
    /// Mirror of the Previous handler; the same one-round settling holds in the other direction.
    /// </summary>
    private void NextMenuItem_CheckedChanged(object sender, System.EventArgs e)
      {
      try
        {
        // Update the settings
        ActorCpt.Settings.MonthViewButtons.Next = this.NextMenuItem.Checked;

        // Apply the settings
        this.NextButton.Visible = this.ActorCpt.Settings.MonthViewButtons.Next;

        // Keep the previous button in step with the next button
        this.PreviousMenuItem.Checked = this.NextMenuItem.Checked;
        ActorCpt.Settings.MonthViewButtons.Previous = this.PreviousMenuItem.Checked;
        this.PreviousButton.Visible = ActorCpt.Settings.MonthViewButtons.Previous;

        // Remove any leading or trailing separator
        this.HideRedundantSeparators();
        }
      catch (Exception ex)
        {
        Explorer.MsgHandler.Warning("Month View add or remove button click failed", "", ex);
        }
      }

    /// <summary>
    /// The handlers from here to MonthMenuItem_CheckedChanged all follow one pattern: store the
    /// menu item's state, show or hide its button, then rerun separator tidying; any error becomes
    /// a warning.
    /// </summary>
    private void TodayMenuItem_CheckedChanged(object sender, System.EventArgs e)
      {
      try
        {
        // Update the settings
        ActorCpt.Settings.MonthViewButtons.Today = this.TodayMenuItem.Checked;

        // Apply the settings
        this.TodayButton.Visible = this.ActorCpt.Settings.MonthViewButtons.Today;

        // Remove any leading or trailing separator
        this.HideRedundantSeparators();
        }
      catch (Exception ex)
        {
        Explorer.MsgHandler.Warning("Month View add or remove button click failed", "", ex);
        }
      }

    private void DayMenuItem_CheckedChanged(object sender, System.EventArgs e)
      {
      try
        {
        // Update the settings
        ActorCpt.Settings.MonthViewButtons.Day = this.DayMenuItem.Checked;

        // Apply the settings
        this.DayButton.Visible = this.ActorCpt.Settings.MonthViewButtons.Day;

        // Remove any leading or trailing separator
        this.HideRedundantSeparators();
        }
      catch (Exception ex)
        {
        Explorer.MsgHandler.Warning("Month View add or remove button click failed", "", ex);
        }
      }

    private void WeekMenuItem_CheckedChanged(object sender, System.EventArgs e)
      {
      try
        {
        // Update the settings
        ActorCpt.Settings.MonthViewButtons.Week = this.WeekMenuItem.Checked;

        // Apply the settings
        this.WeekButton.Visible = this.ActorCpt.Settings.MonthViewButtons.Week;

        // Remove any leading or trailing separator
        this.HideRedundantSeparators();
        }
      catch (Exception ex)
        {
        Explorer.MsgHandler.Warning("Month View add or remove button click failed", "", ex);
        }
      }

    private void WorkWeekMenuItem_CheckedChanged(object sender, System.EventArgs e)
      {
      try
        {
        // Update the settings
        ActorCpt.Settings.MonthViewButtons.WorkWeek = this.WorkWeekMenuItem.Checked;

        // Apply the settings
        this.WorkWeekButton.Visible = this.ActorCpt.Settings.MonthViewButtons.WorkWeek;

        // Remove any leading or trailing separator
        this.HideRedundantSeparators();
        }
      catch (Exception ex)
        {
        Explorer.MsgHandler.Warning("Month View add or remove button click failed", "", ex);
        }
      }

    private void MonthMenuItem_CheckedChanged(object sender, System.EventArgs e)
      {
      try
        {
        // Update the settings
        ActorCpt.Settings.MonthViewButtons.Month = this.MonthMenuItem.Checked;

        // Apply the settings
        this.MonthButton.Visible = this.ActorCpt.Settings.MonthViewButtons.Month;

        // Remove any leading or trailing separator
        this.HideRedundantSeparators();
        }
      catch (Exception ex)
        {
        Explorer.MsgHandler.Warning("Month View add or remove button click failed", "", ex);
        }
      }

    /// <summary>
    /// These four properties all reach through Explorer, so they throw NullReferenceException
    /// before Initialize and after Terminate.
    /// </summary>
    private MonthViewPane MonthViewPane
      { get { return this.Explorer.MonthViewPane; } }
    private MainForm MainForm
      { get { return this.Explorer.MainForm; } }
    private DBCptLayers DBLayers
      { get { return this.Explorer.DBLayers; } }
    /// <summary>
    /// The settings of the logged-in actor; every setting read or written in this control comes
    /// from here.
    /// </summary>
    private ActorCpt ActorCpt
      { get { return this.DBLayers.LoginCpt; } }

    /// <summary>
    /// Builds only the child controls; the control stays unusable until Initialize supplies the
    /// explorer.
    /// </summary>
    public MonthViewControl()
      {
      InitializeComponent();
      }

    /// <summary>
    /// Order matters: Explorer must be stored first because ActorCpt is reached through it, and
    /// toolbar handlers are wired inside InitializeToolbar before the settings are applied. Errors
    /// from the color settings are not caught here and reach the caller.
    /// </summary>
    internal void Initialize(ExplorerController explorer)
      {
      // Store a link to active explorer
      this.Explorer = explorer;

      // Out-of-range values are clamped to the nearest end of 0..6 rather than rejected: 7 becomes
      // 6 and -1 becomes 0, and the result is cast to System.DayOfWeek, where 0 is Sunday and 6 is
      // Saturday.
      CalendarViewSettings settings = this.ActorCpt.Settings.Calendar;

      // Ensure that first day of week setting has a correct value
      // The setting first day week originally stored as 0-Sunday..6-Saturday
      // but in version setting it could be 1..7 because default for database
      // field is 1
      if (settings.FirstDayOfWeek < 0)
        settings.FirstDayOfWeek = 0;
      if (settings.FirstDayOfWeek > 6)
        settings.FirstDayOfWeek = 6;

      // Convert the setting into an enum
      this.MonthView.FirstDayOfWeek =
        (DayOfWeek)settings.FirstDayOfWeek;

      this.InitializeToolbar();

      this.LoadEventHandlers();

      this.ApplyFontAndColors();
      }

    /// <summary>
    /// Safe to call more than once: the null check turns later calls into no-ops. Explorer is
    /// cleared last because UnloadEventHandlers still needs it to reach DBLayers.
    /// </summary>
    internal void Terminate()
      {
      if (this.Explorer == null)
        {
        // The explorer has already been terminated
        return;
        }
      this.UnloadEventHandlers();

      this.ReleaseResources();

      // Release the explorer
      this.Explorer = null;
      }

    /// <summary>
    /// Sets the selection with the re-entry flag raised; a nested call made while the flag is up
    /// returns at once. The finally block lowers the flag even when SetSelectionRange throws, so
    /// later calls are not blocked.
    /// </summary>
    internal void SetSelectionRangeQuietly(DateTime start, DateTime end)
      {
      if (this.isSettingSelection)
      {
        return;
      }

      try
        {
        DateTime c = this.MonthView.SelectionStart;
        DateTime d = this.MonthView.SelectionEnd;
        this.isSettingSelection = true;
        this.SetSelectionRange(start, end);
        }
      finally
        {
        this.isSettingSelection = false;
        }
      }

    internal void SetSelectionRange(DateTime a, DateTime b)
      {
      this.MonthView.SetSelectionRange(a, b);
      }

    /// <summary>
    /// Holding Shift replaces the requested day with today; the selection becomes that single day,
    /// with start equal to end.
    /// </summary>
    internal void SelectDay(DateTime a)
      {
      bool shifted = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
      if (shifted)
        {
        a = DateTime.Today;
        }
      DateTime b = a;
      this.SetSelectionRange(b, b);
      }

    internal void SelectToday()
      {
      this.SelectDay(DateTime.Today);
      }

    internal void SelectDay()
      {
      this.SelectDay(this.MonthView.SelectionStart);
      }

    /// <summary>
    /// Moves back to the configured first day of week, then steps a week back if that landed after
    /// the given day. Example with FirstDayOfWeek 1 (Monday): a Wednesday gives a - 3 + 1, the
    /// Monday before; a Sunday gives a + 1, the next Monday, which is later than a, so it moves
    /// back to the prior Monday and the range runs Monday through Sunday.
    /// </summary>
    internal void SelectWeek(DateTime a)
      {
      bool shifted = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
      if (shifted)
        {
        a = DateTime.Today;
        }

      // Move back to the firstDay of week
      DateTime b = a.AddDays(-(int)a.DayOfWeek + this.ActorCpt.Settings.Calendar.FirstDayOfWeek);

      // Need to go back a week
      if (b > a)
        {
        b = b.AddDays(-7);
        }

      DateTime c = b.AddDays(6);
      this.SetSelectionRange(b, c);
      }

    internal void SelectWeekOfToday()
      {
      this.SelectWeek(DateTime.Today);
      }

    internal void SelectWeek()
      {
      this.SelectWeek(this.MonthView.SelectionStart);
      }

    /// <summary>
    /// Start is placed like SelectWeek but on FirstDayOfWorkWeek; the end walks forward one day at
    /// a time until its day number reaches LastDayOfWorkWeek. Example with 1 and 5: a Wednesday
    /// gives Monday to Friday of that week; a Sunday first gives the following Monday to Friday,
    /// which starts later than a, so both ends move back seven days.
    /// </summary>
    internal void SelectWorkWeek(DateTime a)
      {
      // Change current day if SHIFT key is pressed
      bool shifted = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
      if (shifted)
        {
        a = DateTime.Today;
        }
      // New dates
      // Move back to the firstDayOfWorkWeek

      DateTime b = a.AddDays(-(int)a.DayOfWeek + this.ActorCpt.Settings.Calendar.FirstDayOfWorkWeek);
      DateTime c = b;

      while ((int)(c.DayOfWeek) < this.ActorCpt.Settings.Calendar.LastDayOfWorkWeek)
        {
        c = c.AddDays(1);
        }

      // Need to go back a week
      if (b > a)
        {
        b = b.AddDays(-7);
        c = c.AddDays(-7);
        }

      this.SetSelectionRange(b, c);
      }

    internal void SelectWorkWeekOfToday()
      {
      this.SelectWorkWeek(DateTime.Today);
      }

    internal void SelectWorkWeek()
      {
      this.SelectWorkWeek(this.MonthView.SelectionStart);
      }

    /// <summary>
    /// Start is the 1st of the month holding the given day, and end is one month later minus a day.
    /// Example: February 14, 2024 gives February 1 to February 1 + 1 month - 1 day = February 29.
    /// </summary>
    internal void SelectMonth(DateTime a)
      {
      // Move selection to today when SHIFT key is pressed
      bool shifted = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
      if (shifted)
        {
        a = DateTime.Today;
        }

      // New dates
      DateTime b = a.AddDays(-a.Day + 1);
      DateTime c = b.AddMonths(1).AddDays(-1);
      this.SetSelectionRange(b, c);
      }

    internal void SelectMonthOfToday()
      {
      this.SelectMonth(DateTime.Today);
      }

    /// <summary>
    /// If the day seven days after SelectionStart falls on day 1 to 7, that day is in the next
    /// month, so the next month is chosen. Example: a start of January 27 looks ahead to February
    /// 3, so February is selected; a start of January 20 looks ahead to January 27 and January is
    /// kept.
    /// </summary>
    internal void SelectMonth()
      {
      DateTime a = this.MonthView.SelectionStart;
      // Let's look ahead to make sure the new day remains inside the month
      if (a.AddDays(7).Day <= 7)
        {
        // If we're trying to go to a date past the end of the month, shove us into the next month
        a = a.AddDays(7);
        }

      this.SelectMonth(a);
      }

    /// <summary>
    /// The span counts days inclusively: End + 1 - Start, so Monday to Sunday gives 7. Shift always
    /// moves by one day. Under 7 days, an exact work-week selection moves by a week and anything
    /// else by a day; 7 to 27 days moves by a week; 28 or more moves by a month when the selection
    /// starts on the 1st and by 28 days otherwise.
    /// </summary>
    internal void MovePreviousPeriod()
      {
      // Switch to the previous period
      bool shifted = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;

      TimeSpan b = this.MonthView.SelectionEnd.AddDays(1)
        .Subtract(this.MonthView.SelectionStart);
      if (shifted)
        {
        this.SetSelectionRange(this.MonthView.SelectionStart.AddDays(-1),
          this.MonthView.SelectionEnd.AddDays(-1));
        }
      else if (b.Days < 7)
        {
        if ((int)(this.MonthView.SelectionStart.DayOfWeek)
            == this.ActorCpt.Settings.Calendar.FirstDayOfWorkWeek
          && (int)(this.MonthView.SelectionEnd.DayOfWeek)
            == this.ActorCpt.Settings.Calendar.LastDayOfWorkWeek)
          {
          this.SetSelectionRange(this.MonthView.SelectionStart.AddDays(-7),
            this.MonthView.SelectionEnd.AddDays(-7));
          }
        else
          {
          this.SetSelectionRange(this.MonthView.SelectionStart.AddDays(-1),
            this.MonthView.SelectionEnd.AddDays(-1));
          }
        }
      else if (b.Days < 28)
        {
        this.SetSelectionRange(this.MonthView.SelectionStart.AddDays(-7),
          this.MonthView.SelectionEnd.AddDays(-7));
        }
      else
        {
        if (this.MonthView.SelectionStart.Day == 1)
          {
          // A selection starting on the 1st is taken as a whole month: the new range runs from one
          // month earlier up to the day before the old start. Example: March 1 to 31 becomes
          // February 1 to 28 or 29.
          this.SetSelectionRange(this.MonthView.SelectionStart.AddMonths(-1),
            this.MonthView.SelectionStart.AddDays(-1));
          }
        else
          {
          this.SetSelectionRange(this.MonthView.SelectionStart.AddDays(-28),
            this.MonthView.SelectionEnd.AddDays(-28));
          }
        }

      // Year * 12 + Month turns a date into a single month count that grows by one per month, so
      // months in different years compare correctly. Example: March 2024 gives 24291 and February
      // 2024 gives 24290, which is smaller, so the view scrolls back one month.
      int viewMonths = this.MonthView.ViewStart.Year * 12
        + this.MonthView.ViewStart.Month;
      int selectionMonths = this.MonthView.SelectionStart.Year * 12
        + this.MonthView.SelectionStart.Month;
      if (selectionMonths < viewMonths)
        {
        this.MonthView.GoBackward(1);
        }
      }

    /// <summary>
    /// Mirror of MovePreviousPeriod with the same span rules; Shift always moves by one day.
    /// </summary>
    internal void MoveNextPeriod()
      {
      // Switch to the next period
      bool shifted = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;

      TimeSpan b = this.MonthView.SelectionEnd.AddDays(1)
        .Subtract(this.MonthView.SelectionStart);
      if (shifted)
        {
        this.SetSelectionRange(this.MonthView.SelectionStart.AddDays(1),
          this.MonthView.SelectionEnd.AddDays(1));
        }
      else if (b.Days < 7)
        {
        if ((int)(this.MonthView.SelectionStart.DayOfWeek)
            == this.ActorCpt.Settings.Calendar.FirstDayOfWorkWeek
          && (int)(this.MonthView.SelectionEnd.DayOfWeek)
            == this.ActorCpt.Settings.Calendar.LastDayOfWorkWeek)
          {
          this.SetSelectionRange(this.MonthView.SelectionStart.AddDays(7),
            this.MonthView.SelectionEnd.AddDays(7));
          }
        else
          {
          this.SetSelectionRange(this.MonthView.SelectionStart.AddDays(1),
            this.MonthView.SelectionEnd.AddDays(1));
          }
        }
      else if (b.Days < 28)
        {
        this.SetSelectionRange(this.MonthView.SelectionStart.AddDays(7),
          this.MonthView.SelectionEnd.AddDays(7));
        }
      else
        {
        if (this.MonthView.SelectionStart.Day == 1)
          {
          // For a whole-month selection the new end is start + 2 months - 1 day. Example: January
          // 1, 2024 gives February 1 to March 1 - 1 day, which is February 29.
          this.SetSelectionRange(this.MonthView.SelectionStart.AddMonths(1),
            this.MonthView.SelectionStart.AddMonths(2).AddDays(-1));
          }
        else
          {
          this.SetSelectionRange(this.MonthView.SelectionStart.AddDays(28),
            this.MonthView.SelectionEnd.AddDays(28));
          }
        }

      // Compared against the end of the displayed range rather than its start, so the view scrolls
      // forward only once the selection's last day goes past the last month shown.
      int viewMonths = this.MonthView.ViewEnd.Year * 12
        + this.MonthView.ViewEnd.Month;
      int selectionMonths = this.MonthView.SelectionEnd.Year * 12
        + this.MonthView.SelectionEnd.Month;
      if (selectionMonths > viewMonths)
        {
        this.MonthView.GoForward(1);
        }
      }

    /// <summary>
    /// Any error while building either font is ignored, leaving the previous font in place; the
    /// color assignments after the try are not protected, so a failure there reaches Initialize's
    /// caller. The stored colors are 32-bit ARGB integers passed to Color.FromArgb.
    /// </summary>
    private void ApplyFontAndColors()
      {
      // Get the font for the Calendar from the Settings for Current User
      try
        {
        ((System.Windows.Forms.Control)this.MonthView).Font = new System.Drawing.Font(
          this.ActorCpt.Settings.MonthViewFontAndColor.FontName,
          this.ActorCpt.Settings.MonthViewFontAndColor.FontSize);
        this.MonthView.ActiveFont =
          new System.Drawing.Font(
            this.ActorCpt.Settings.MonthViewFontAndColor.FontName,
            this.ActorCpt.Settings.MonthViewFontAndColor.FontSize,
            System.Drawing.FontStyle.Bold);
        }
      catch
        {
        // Errors while changing the font are ignored
        }

      ((System.Windows.Forms.Control)this.MonthView).ForeColor =
        System.Drawing.Color.FromArgb(this.ActorCpt.Settings.MonthViewFontAndColor.ForegroundColor);
      this.MonthView.SetColors();
      this.MonthView.DayBackgroundColor =
        System.Drawing.Color.FromArgb(this.ActorCpt.Settings.MonthViewFontAndColor.BackgroundColor);
      }

    /// <summary>
    /// Handlers must be wired before ApplyToolbarSettings so that menu items whose checked state
    /// actually changes also update the stored settings through their own events.
    /// </summary>
    private void InitializeToolbar()
      {
      // General routine for initializing some other stuff
      this.LoadToolbarEventHandlers();

      // Adjust the various navigations buttons
      this.ApplyToolbarSettings();
      }

    /// <summary>
    /// Only the toolbar handlers are released here; the calendar and layer handlers are detached
    /// separately by UnloadEventHandlers in Terminate.
    /// </summary>
    private void ReleaseResources()
      {
      // Prevent memory leaks
      this.UnloadToolbarEventHandlers();
      }

    private void LoadToolbarEventHandlers()
      {
      this.PreviousButton.Click += this.PreviousButton_Click;
      this.NextButton.Click += this.NextButton_Click;
      this.DayButton.Click += this.DayButton_Click;
      this.WeekButton.Click += this.WeekButton_Click;
      this.WorkWeekButton.Click += this.WorkWeekButton_Click;
      this.MonthButton.Click += this.MonthButton_Click;
      this.TodayButton.Click += this.TodayButton_Click;
      this.PreviousMenuItem.CheckedChanged += this.PreviousMenuItem_CheckedChanged;
      this.NextMenuItem.CheckedChanged += this.NextMenuItem_CheckedChanged;
      this.DayMenuItem.CheckedChanged += this.DayMenuItem_CheckedChanged;
      this.WeekMenuItem.CheckedChanged += this.WeekMenuItem_CheckedChanged;
      this.WorkWeekMenuItem.CheckedChanged += this.WorkWeekMenuItem_CheckedChanged;
      this.MonthMenuItem.CheckedChanged += this.MonthMenuItem_CheckedChanged;
      this.TodayMenuItem.CheckedChanged += this.TodayMenuItem_CheckedChanged;
      this.ResetToolbarMenuItem.Click += this.ResetToolbarMenuItem_Click;
      this.ResetFullToolbarMenuItem.Click += this.ResetFullToolbarMenuItem_Click;
      }

    private void UnloadToolbarEventHandlers()
      {
      this.PreviousButton.Click -= this.PreviousButton_Click;
      this.NextButton.Click -= this.NextButton_Click;
      this.DayButton.Click -= this.DayButton_Click;
      this.WeekButton.Click -= this.WeekButton_Click;
      this.WorkWeekButton.Click -= this.WorkWeekButton_Click;
      this.MonthButton.Click -= this.MonthButton_Click;
      this.TodayButton.Click -= this.TodayButton_Click;
      this.PreviousMenuItem.CheckedChanged -= this.PreviousMenuItem_CheckedChanged;
      this.NextMenuItem.CheckedChanged -= this.NextMenuItem_CheckedChanged;
      this.DayMenuItem.CheckedChanged -= this.DayMenuItem_CheckedChanged;
      this.WeekMenuItem.CheckedChanged -= this.WeekMenuItem_CheckedChanged;
      this.WorkWeekMenuItem.CheckedChanged -= this.WorkWeekMenuItem_CheckedChanged;
      this.MonthMenuItem.CheckedChanged -= this.MonthMenuItem_CheckedChanged;
      this.TodayMenuItem.CheckedChanged -= this.TodayMenuItem_CheckedChanged;
      this.ResetToolbarMenuItem.Click -= this.ResetToolbarMenuItem_Click;
      this.ResetFullToolbarMenuItem.Click -= this.ResetFullToolbarMenuItem_Click;
      }

    /// <summary>
    /// Invokes the given handler with this control as sender and empty arguments, and does nothing
    /// when the handler is null.
    /// </summary>
    protected void Notify(EventHandler handler)
      {
      if (handler != null)
        {
        handler.Invoke(this, System.EventArgs.Empty);
        }
      }
    /// <summary>
    /// Each toolbar button handler first tells the explorer's Main object about the click, then
    /// changes the selection; any exception is shown as a warning and not rethrown.
    /// </summary>
    private void PreviousButton_Click(object sender, System.EventArgs e)
      {
      try
        {
        this.Explorer.Main.OnToolBarClicked();
        this.MovePreviousPeriod();
        }
      catch (Exception ex)
        {
        this.Explorer.MsgHandler.Warning("Calendar View button click failed", "", ex);
        }
      }

    private void NextButton_Click(object sender, System.EventArgs e)
      {
      try
        {
        this.Explorer.Main.OnToolBarClicked();
        this.MoveNextPeriod();
        }
      catch (Exception ex)
        {
        this.Explorer.MsgHandler.Warning("Calendar View button click failed", "", ex);
        }
      }

    private void DayButton_Click(object sender, System.EventArgs e)
      {
      try
        {
        this.Explorer.Main.OnToolBarClicked();
        this.SelectDay();
        }
      catch (Exception ex)
        {
        this.Explorer.MsgHandler.Warning("Calendar View button click failed", "", ex);
        }
      }

    private void WeekButton_Click(object sender, System.EventArgs e)
      {
      try
        {
        this.Explorer.Main.OnToolBarClicked();
        this.SelectWeek();
        }
      catch (Exception ex)
        {
        this.Explorer.MsgHandler.Warning("Calendar View button click failed", "", ex);
        }
      }

    private void WorkWeekButton_Click(object sender, System.EventArgs e)
      {
      try
        {
        this.Explorer.Main.OnToolBarClicked();
        this.SelectWorkWeek();
        }
      catch (Exception ex)
        {
        this.Explorer.MsgHandler.Warning("Calendar View button click failed", "", ex);
        }
      }

    private void MonthButton_Click(object sender, System.EventArgs e)
      {
      try
        {
        this.Explorer.Main.OnToolBarClicked();
        this.SelectMonth();
        }
      catch (Exception ex)
        {
        this.Explorer.MsgHandler.Warning("Calendar View button click failed", "", ex);
        }
      }

    private void TodayButton_Click(object sender, System.EventArgs e)
      {
      try
        {
        this.Explorer.Main.OnToolBarClicked();
        this.SelectToday();
        }
      catch (Exception ex)
        {
        this.Explorer.MsgHandler.Warning("Calendar View button click failed", "", ex);
        }
      }

    /// <summary>
    /// Disposes the component container when called from Dispose rather than from a finalizer, then
    /// lets the base class release the child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

      /// <summary>
      /// Builds the child controls. The order of MonthViewToolBar.Items set here is the order
      /// HideRedundantSeparators walks, which places the single toolbar separator between the
      /// Previous/Next pair and the remaining buttons.
      /// </summary>
      private void InitializeComponent()
      {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonthViewControl));
      this.MonthViewToolBar = new System.Windows.Forms.ToolStrip();
      this.PreviousButton = new System.Windows.Forms.ToolStripButton();
      this.NextButton = new System.Windows.Forms.ToolStripButton();
      this.ToolBarSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.DayButton = new System.Windows.Forms.ToolStripButton();
      this.WeekButton = new System.Windows.Forms.ToolStripButton();
      this.WorkWeekButton = new System.Windows.Forms.ToolStripButton();
      this.MonthButton = new System.Windows.Forms.ToolStripButton();
      this.TodayButton = new System.Windows.Forms.ToolStripButton();
      this.AddRemoveButtonsDropDown = new System.Windows.Forms.ToolStripDropDownButton();
      this.PreviousMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.NextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.DayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.WeekMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.WorkWeekMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.MonthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.TodayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.AddRemoveSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.ResetToolbarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ResetFullToolbarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.MonthView = new Drabetro.Riverview.RMonthView();
      this.MonthViewToolBar.SuspendLayout();
      this.SuspendLayout();
      // 
      // tbMonthView
      // 
      this.MonthViewToolBar.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.MonthViewToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.MonthViewToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PreviousButton,
            this.NextButton,
            this.ToolBarSeparator,
            this.TodayButton,
            this.DayButton,
            this.WeekButton,
            this.WorkWeekButton,
            this.MonthButton,
            this.AddRemoveButtonsDropDown});
      this.MonthViewToolBar.Location = new System.Drawing.Point(0, 0);
      this.MonthViewToolBar.Name = "tbMonthView";
      this.MonthViewToolBar.Size = new System.Drawing.Size(222, 25);
      this.MonthViewToolBar.TabIndex = 21;
      // 
      // tbPrevious
      // 
      this.PreviousButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.PreviousButton.Image = ((System.Drawing.Image)(resources.GetObject("tbPrevious.Image")));
      this.PreviousButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.PreviousButton.Name = "tbPrevious";
      this.PreviousButton.Size = new System.Drawing.Size(23, 22);
      this.PreviousButton.Text = "Previous period";
      // 
      // tbNext
      // 
      this.NextButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.NextButton.Image = ((System.Drawing.Image)(resources.GetObject("tbNext.Image")));
      this.NextButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.NextButton.Name = "tbNext";
      this.NextButton.Size = new System.Drawing.Size(23, 22);
      this.NextButton.Text = "Next period";
      // 
      // tbSeparator0
      // 
      this.ToolBarSeparator.Name = "tbSeparator0";
      this.ToolBarSeparator.Size = new System.Drawing.Size(6, 25);
      // 
      // tbDay
      // 
      this.DayButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.DayButton.Image = ((System.Drawing.Image)(resources.GetObject("tbDay.Image")));
      this.DayButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.DayButton.Name = "tbDay";
      this.DayButton.Size = new System.Drawing.Size(23, 22);
      this.DayButton.Text = "Day";
      // 
      // tbWeek
      // 
      this.WeekButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.WeekButton.Image = ((System.Drawing.Image)(resources.GetObject("tbWeek.Image")));
      this.WeekButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.WeekButton.Name = "tbWeek";
      this.WeekButton.Size = new System.Drawing.Size(23, 22);
      this.WeekButton.Text = "Week";
      // 
      // tbWorkWeek
      // 
      this.WorkWeekButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.WorkWeekButton.Image = ((System.Drawing.Image)(resources.GetObject("tbWorkWeek.Image")));
      this.WorkWeekButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.WorkWeekButton.Name = "tbWorkWeek";
      this.WorkWeekButton.Size = new System.Drawing.Size(23, 22);
      this.WorkWeekButton.Text = "Work week";
      // 
      // tbMonth
      // 
      this.MonthButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.MonthButton.Image = ((System.Drawing.Image)(resources.GetObject("tbMonth.Image")));
      this.MonthButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.MonthButton.Name = "tbMonth";
      this.MonthButton.Size = new System.Drawing.Size(23, 22);
      this.MonthButton.Text = "Month";
      // 
      // tbToday
      // 
      this.TodayButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TodayButton.Image = ((System.Drawing.Image)(resources.GetObject("tbToday.Image")));
      this.TodayButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TodayButton.Name = "tbToday";
      this.TodayButton.Size = new System.Drawing.Size(23, 22);
      this.TodayButton.Text = "Today";
      // 
      // tbAddRemoveButtons
      // 
      this.AddRemoveButtonsDropDown.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.AddRemoveButtonsDropDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
      this.AddRemoveButtonsDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PreviousMenuItem,
            this.NextMenuItem,
            this.TodayMenuItem,
            this.DayMenuItem,
            this.WeekMenuItem,
            this.WorkWeekMenuItem,
            this.MonthMenuItem,
            this.AddRemoveSeparator,
            this.ResetToolbarMenuItem,
            this.ResetFullToolbarMenuItem});
      this.AddRemoveButtonsDropDown.Image = ((System.Drawing.Image)(resources.GetObject("tbAddRemoveButtons.Image")));
      this.AddRemoveButtonsDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.AddRemoveButtonsDropDown.Name = "tbAddRemoveButtons";
      this.AddRemoveButtonsDropDown.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
      this.AddRemoveButtonsDropDown.Size = new System.Drawing.Size(13, 22);
      this.AddRemoveButtonsDropDown.Text = "Add or Remove Buttons";
      // 
      // miARPrevious
      // 
      this.PreviousMenuItem.CheckOnClick = true;
      this.PreviousMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("miARPrevious.Image")));
      this.PreviousMenuItem.Name = "miARPrevious";
      this.PreviousMenuItem.Size = new System.Drawing.Size(206, 22);
      this.PreviousMenuItem.Text = "Previous time period";
      // 
      // miARNext
      // 
      this.NextMenuItem.CheckOnClick = true;
      this.NextMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("miARNext.Image")));
      this.NextMenuItem.Name = "miARNext";
      this.NextMenuItem.Size = new System.Drawing.Size(206, 22);
      this.NextMenuItem.Text = "Next time period";
      // 
      // miARDay
      // 
      this.DayMenuItem.CheckOnClick = true;
      this.DayMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("miARDay.Image")));
      this.DayMenuItem.Name = "miARDay";
      this.DayMenuItem.Size = new System.Drawing.Size(206, 22);
      this.DayMenuItem.Text = "View day";
      // 
      // miARWeek
      // 
      this.WeekMenuItem.CheckOnClick = true;
      this.WeekMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("miARWeek.Image")));
      this.WeekMenuItem.Name = "miARWeek";
      this.WeekMenuItem.Size = new System.Drawing.Size(206, 22);
      this.WeekMenuItem.Text = "View week";
      // 
      // miARWorkWeek
      // 
      this.WorkWeekMenuItem.CheckOnClick = true;
      this.WorkWeekMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("miARWorkWeek.Image")));
      this.WorkWeekMenuItem.Name = "miARWorkWeek";
      this.WorkWeekMenuItem.Size = new System.Drawing.Size(206, 22);
      this.WorkWeekMenuItem.Text = "View work week";
      // 
      // miARMonth
      // 
      this.MonthMenuItem.CheckOnClick = true;
      this.MonthMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("miARMonth.Image")));
      this.MonthMenuItem.Name = "miARMonth";
      this.MonthMenuItem.Size = new System.Drawing.Size(206, 22);
      this.MonthMenuItem.Text = "View month";
      // 
      // miARToday
      // 
      this.TodayMenuItem.CheckOnClick = true;
      this.TodayMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("miARToday.Image")));
      this.TodayMenuItem.Name = "miARToday";
      this.TodayMenuItem.Size = new System.Drawing.Size(206, 22);
      this.TodayMenuItem.Text = "View today";
      // 
      // miARSeparator0
      // 
      this.AddRemoveSeparator.Name = "miARSeparator0";
      this.AddRemoveSeparator.Size = new System.Drawing.Size(203, 6);
      // 
      // miARResetToolbar
      // 
      this.ResetToolbarMenuItem.Name = "miARResetToolbar";
      this.ResetToolbarMenuItem.Size = new System.Drawing.Size(206, 22);
      this.ResetToolbarMenuItem.Text = "Add default buttons only";
      // 
      // miARResetFullToolbar
      // 
      this.ResetFullToolbarMenuItem.Name = "miARResetFullToolbar";
      this.ResetFullToolbarMenuItem.Size = new System.Drawing.Size(206, 22);
      this.ResetFullToolbarMenuItem.Text = "Add all buttons";
      // 
      // MonthView
      // 
      this.MonthView.ArrowsColor = System.Drawing.SystemColors.Window;
      this.MonthView.ArrowsSelectedColor = System.Drawing.Color.Gold;
      this.MonthView.DayBackgroundColor = System.Drawing.Color.Empty;
      this.MonthView.DayGrayedText = System.Drawing.SystemColors.GrayText;
      this.MonthView.DaySelectedBackgroundColor = System.Drawing.SystemColors.Highlight;
      this.MonthView.DaySelectedColor = System.Drawing.SystemColors.WindowText;
      this.MonthView.DaySelectedTextColor = System.Drawing.SystemColors.HighlightText;
      this.MonthView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.MonthView.ItemPadding = new System.Windows.Forms.Padding(2);
      this.MonthView.Location = new System.Drawing.Point(0, 25);
      this.MonthView.MonthTitleColor = System.Drawing.SystemColors.ActiveCaption;
      this.MonthView.MonthTitleColorInactive = System.Drawing.SystemColors.InactiveCaption;
      this.MonthView.MonthTitleTextColor = System.Drawing.SystemColors.ActiveCaptionText;
      this.MonthView.MonthTitleTextColorInactive = System.Drawing.SystemColors.InactiveCaptionText;
      this.MonthView.Name = "MonthView";
      this.MonthView.Size = new System.Drawing.Size(222, 173);
      this.MonthView.TabIndex = 22;
      this.MonthView.Text = "monthView1";
      this.MonthView.TodayBorderColor = System.Drawing.Color.Maroon;
      // 
      // MonthViewControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.MonthView);
      this.Controls.Add(this.MonthViewToolBar);
      this.Name = "MonthViewControl";
      this.Size = new System.Drawing.Size(222, 198);
      this.MonthViewToolBar.ResumeLayout(false);
      this.MonthViewToolBar.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
        }
    }
  }
