/*
 * Computes document recurrence and creates the recurring copies. RecurTaskNow is the core step: it
 * advances a RecurrenceData's NextDate (and usually StartDate) by its recurrence type, then
 * applies the end-by-date or end-after-occurrences rule. CountPendingRecurrences, GetEndDate and
 * GetNumberOfRecurrences call that step in a loop to project dates and counts.
 * CheckForPastDueReccuringTasks walks the document tree for recurring documents whose visible next
 * date has passed, asks the user when the count is large, and for each one AddRecurrence copies
 * the document and ends recurrence on the original. A static flag keeps that processing from
 * running inside itself.
 */
using System;
using Drabetro.TaskMerlin.Utils;
using Drabetro.TaskMerlin.App;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Drabetro.TaskMerlin.Cpts.Document
{
	internal class Recurrence
	{
		/// <summary>
		/// Caps the stepping loops in GetEndDate and GetNumberOfRecurrences.
		/// </summary>
		internal const int NUM_RECUR_ITERATIONS_MAX = 99999;
		/// <summary>
		/// Caps CountPendingRecurrences; a document that reaches this count has its recurrence
		/// removed instead of copied.
		/// </summary>
		internal const int NUM_RECURRENCES_MAX = 100;
		/// <summary>
		/// A pending count at or above this, but below the maximum, makes ProcessRecurringTasks ask
		/// before recurring.
		/// </summary>
		internal const int NUM_RECURRENCES_WARN = 10;
		
		/// <summary>
		/// Only read by FormatRecurrenceDate: false gives the long date string, true gives
		/// Time.DateWithWeekday.
		/// </summary>
		internal static bool IncrementInDays = false;
		/// <summary>
		/// Set for the length of one CheckForPastDueReccuringTasks call so a nested call returns at
		/// once.
		/// </summary>
		private static bool RecurringNow = false;

		// if possible, set NextDate
		internal static void SetVisibleNextDate(Document e)
		{
			// Copies the stored NextDate into Record.DateRecurrence, or null when NextDate is the
			// default time.
			if (e == null) return;

			RecurrenceData _rd = e.Record.Data.Document.Recurrence;
			if (Time.IsDefaultTime(_rd.NextDate))
				e.Record.DateRecurrence = null;
			else e.Record.DateRecurrence = _rd.NextDate;
		}

		/// <summary>
		/// A CompletionPeriod recurrence with no NextDate yet gets a projected date of
		/// DateCompleted plus the interval, or the default time if the document isn't completed.
		/// Every other non-None type returns NextDate unchanged.
		/// </summary>
		internal static DateTime GetVisibleNextDate(Document e)
		{
			DateTime date = Time.DefaultTime;
			RecurrenceData _rd = e.Record.Data.Document.Recurrence;

			if (_rd.Type == RecurrenceType.CompletionPeriod)
			{
				if (Time.IsDefaultTime(_rd.NextDate)) // first time
				{
					if (!Time.IsDefaultTime(e.Record.Data.Document.DateCompleted))
						date = Time.AddInterval(e.Record.Data.Document.DateCompleted, _rd.Interval, (int)_rd.IntervalUnits);
				}
				else date = _rd.NextDate;
			}
			else if (_rd.Type != RecurrenceType.None)
				date = _rd.NextDate;

			return date;
		}

		internal static bool IsRecurring(Document e)
		{
			DateTime date = GetVisibleNextDate(e);
			// A document counts as recurring only while its visible next date is set.
			return Time.IsDefaultTime(date) ? false : true;
		}

		// this function is called when the status of a task is set to complete
		// it sets the next date for recurrence if any and removes its reminder
		internal static void RecurTaskNow(Document e)
		{
			RecurTaskNow(e, false);
		}

		internal static void RecurTaskNow(Document e, bool IncludeThisDocOccurrence)
		{
			RecurrenceData _rd = e.Record.Data.Document.Recurrence;
			RecurTaskNow(_rd,
				IncludeThisDocOccurrence, // this is an extra occurrence to include
				e.Pending.Status.Completing, // whether the task is being completed
				e.Record.Data.Document.DateCompleted, // in case this is a completion recurrence
				e.Record.Data.Document.CompletedFolderID);  // in case this is a completion recurrence
		}

		internal static void RecurTaskNow(RecurrenceData _rd)
		{
			RecurTaskNow(_rd, false, false, Time.DefaultTime, -1);
		}

		internal static void RecurTaskNow(RecurrenceData _rd, bool IncludeThisDocOccurrence, bool TaskCompleting,
			DateTime DateCompleted, int RootID)
		{
			if (_rd.Type == RecurrenceType.None) return;

			// if we do not have a start date, we cannot calculate a next date
			if (Time.IsDefaultTime(_rd.StartDate)) return;
			
			// When this call's own document occurrence is included, the occurrence count is not
			// decremented.
			bool AdjustOccurrences = !IncludeThisDocOccurrence;	// for recurrence of 2 tasks

			// recalculate next date
			if (_rd.HasDueDate && !Time.IsDefaultTime(_rd.NextDate))
			{
				// for now, we allow tasks to recur based from the Due Date.
				_rd.NextDate = _rd.NextDate.AddDays(_rd.RecurDaysBeforeDue);
			}

			// Period: the first call seeds NextDate from StartDate; later calls move StartDate up
			// to the old NextDate before adding the interval. Units of a day or larger drop the
			// time of day.
			if (_rd.Type == RecurrenceType.Period)
			{
				if (Time.IsDefaultTime(_rd.NextDate))
					_rd.NextDate = _rd.StartDate;
				else _rd.StartDate = _rd.NextDate;

				_rd.NextDate = Time.AddInterval(_rd.NextDate, _rd.Interval, (int)_rd.IntervalUnits);
				if (_rd.IntervalUnits >= RecurrenceIntervalUnit.Day) _rd.NextDate = _rd.NextDate.Date;
			}
			else if (
				(_rd.Type == RecurrenceType.WeekDays) ||
				(_rd.Type == RecurrenceType.MonthDays))
			{
				// Same seeding as Period, then the weekday or month-day helper picks the next
				// listed date after NextDate.
				if (Time.IsDefaultTime(_rd.NextDate))
					_rd.NextDate = _rd.StartDate;
				else _rd.StartDate = _rd.NextDate;

				if (_rd.Type == RecurrenceType.WeekDays) _rd.NextDate = GetNextRecurrenceWeekday(_rd);
				else _rd.NextDate = GetNextRecurrenceDay(_rd);
			}
			else if (_rd.Type == RecurrenceType.CompletionPeriod)
			{
				// A completion-based recurrence has no next date until the task is actually being
				// completed with a completion date.
				if (TaskCompleting == false) // if not completing, just leave it until we do
				{
					_rd.NextDate = Time.DefaultTime;
				}
				else
				{
					if (Time.IsDefaultTime(DateCompleted))
						_rd.NextDate = Time.DefaultTime;
					else
					{
						// A next date that is already set is kept. RootID is stored so
						// AddRecurrence can place the copy in that folder. The result is never
						// earlier than StartDate.
						if (!Time.IsNotDefaultTime(_rd.NextDate))
						{
							// remember where we were when completed
							_rd.CreateInFolderID = RootID;
							_rd.NextDate = Time.AddInterval(DateCompleted, _rd.Interval, (int)_rd.IntervalUnits);
							if (_rd.NextDate < _rd.StartDate) _rd.NextDate = _rd.StartDate;
							if (_rd.IntervalUnits >= RecurrenceIntervalUnit.Day)
								_rd.NextDate = _rd.NextDate.Date;
						}
					}
				}
			}

			// A next date past EndDate ends the recurrence.
			if (_rd.EndType == RecurrenceEndType.Date)
			{
				if (!Time.IsDefaultTime(_rd.NextDate))
				{
					if (_rd.NextDate > _rd.EndDate)
						_rd.End();
				}
			}
			else if (_rd.EndType == RecurrenceEndType.Occurrences)
			{
				// Each step uses up one occurrence unless this document's occurrence is included.
				// The recurrence ends once fewer than one is left.
				if (AdjustOccurrences) _rd.Occurrences--;
				if (_rd.Occurrences < 1)
					_rd.End();
			}

			// Undoes the forward shift made at the start, so the stored NextDate stays
			// RecurDaysBeforeDue days ahead of the due date. AddRecurrence adds those days back
			// when it sets DateDue.
			if (_rd.HasDueDate && !Time.IsDefaultTime(_rd.NextDate))
			{
				_rd.NextDate = _rd.NextDate.AddDays(-_rd.RecurDaysBeforeDue);
			}
		}

		/// <summary>
		/// Periods holds comma-separated DayOfWeek numbers (Sunday 0). Listed days at or before
		/// today's weekday get +7, and the smallest offset wins. Example: NextDate on Wednesday
		/// (3), Periods "1,5" gives 8 and 5, so the result is 2 days later, on Friday. The time of
		/// day is kept. An entry that doesn't parse returns the default time.
		/// </summary>
		private static DateTime GetNextRecurrenceWeekday(RecurrenceData _rd)
		{
			int day = (int)_rd.NextDate.DayOfWeek;
			
			string[] days = _rd.Periods.Split(",".ToCharArray());
			int tday = 999;
			int a;
			foreach(string s in days)
			{
				a = 0;
				try {a = Convert.ToInt32(s);}
				catch {return Time.DefaultTime;}
				if (a <= day) a+=7;
				if (a < tday) tday = a;
			}

			DateTime date = _rd.NextDate;
			if (tday < 999) date = date.AddDays(tday - day);
			else date = Time.DefaultTime;

			return date;
		}

		/// <summary>
		/// Periods lists months and Dates lists days of the month; a negative day counts from the
		/// month's end, so -1 is the last day. nm is the current month if it is listed. nm2 is the
		/// next listed month after it, which wraps into the next year (year2).
		/// </summary>
		private static DateTime GetNextRecurrenceDay(RecurrenceData _rd)
		{
			int year = _rd.NextDate.Year;
			int year2 = year;

			int month = _rd.NextDate.Month;

			string[] months = _rd.Periods.Split(",".ToCharArray());
			int a;
			int nm = 999;
			int nm2 = 999;
			int cm;
			foreach(string s in months)
			{
				cm = 0;
				try {cm = Convert.ToInt32(s);}
				catch {return Time.DefaultTime;}
				if (cm == month) nm = cm;
				if (cm <= month) cm += 12;
				if (cm < nm2) nm2 = cm;
			}
			if (nm2 > 12)
			{
				year2++;
				nm2 -=12;
			}

			// tday is the smallest listed day after today in the current month; tday2 is the
			// smallest listed day in nm2. Example: NextDate April 10, Periods "4,7", Dates "5,-1":
			// -1 becomes 30 and gives tday 30, and 5 gives tday2. The result is April 30. Stepping
			// again from April 30 gives July 5.
			int day = _rd.NextDate.Day;
			string[] days = _rd.Dates.Split(",".ToCharArray());
			int tday = 999;
			int tday2 = 999;
			foreach(string s in days)
			{
				a = 0;
				try {a = Convert.ToInt32(s);}
				catch {return Time.DefaultTime;}
				if (a < 0) // relative day -x
				{
					int ra = a + 1;
					if (nm < 999)
					{
						a = DateTime.DaysInMonth(year, nm) + ra;
						if ((a > day) && (a < tday)) tday = a;
					}
					if (nm2 < 999)
					{
						a = DateTime.DaysInMonth(year2, nm2) + ra;
						if (a < tday2) tday2 = a;
					}
				}
				else
				{
					if ((nm < 999) && (a > day) && (a < tday))
						tday = a;
					if ((nm2 < 999) && (a < tday2))
						tday2 = a;
				}
			}
			DateTime nd = Time.DefaultTime;
			// A listed day past the month length, such as 31 in April, is not used for that
			// month.
			if ((tday < 999) && (tday <= DateTime.DaysInMonth(year, nm))) nd = new DateTime(year, nm, tday);
			else if ((tday2 < 999) && (tday2 <= DateTime.DaysInMonth(year2, nm2))) nd = new DateTime(year2, nm2, tday2);

			return nd;
		}

		/// <summary>
		/// Steps a new RecurrenceData built from the document's data, so the document itself is
		/// unchanged. It counts how many recurrences fall due up to now and stops at
		/// NUM_RECURRENCES_MAX or when no next date is left.
		/// </summary>
		internal static int CountPendingRecurrences(Document e)
		{
			int cnt = 0;

			RecurrenceData _rd = new RecurrenceData(e.Record.Data.Document.Recurrence);
		
			DateTime date = DateTime.Now;
			while ((_rd.NextDate <= date) && (cnt < NUM_RECURRENCES_MAX))
			{
				cnt++;
				RecurTaskNow(_rd);
				if (Time.IsDefaultTime(_rd.NextDate)) break;
			}

			return cnt;
		}	// CountPendingRecurrences

		/// <summary>
		/// Forces the end-after-occurrences rule on the given data and steps it until one
		/// occurrence remains, returning that NextDate. The passed data is changed.
		/// </summary>
		internal static DateTime GetEndDate(RecurrenceData _rd)
		{
			_rd.EndType = RecurrenceEndType.Occurrences;

			int cnt = 0;
			while (_rd.EndType != RecurrenceEndType.None)
			{
				if (_rd.Occurrences <= 1) 
					return _rd.NextDate;
				cnt++;
				RecurTaskNow(_rd);
				if (cnt >= NUM_RECUR_ITERATIONS_MAX)
				{
					break;
				}
			}
			return _rd.NextDate;
		}

		/// <summary>
		/// Forces the end-by-date rule on the given data and counts steps until the next date
		/// becomes the default time. The passed data is changed.
		/// </summary>
		internal static int GetNumberOfRecurrences(RecurrenceData _rd)
		{
			_rd.EndType = RecurrenceEndType.Date;

			int cnt = 0;
			while (_rd.EndType != RecurrenceEndType.None)
			{
				if (Time.IsDefaultTime(_rd.NextDate))
					return cnt;
				cnt++;
				RecurTaskNow(_rd);
				if (cnt >= NUM_RECUR_ITERATIONS_MAX)
				{
					break;
				}
			}

			return cnt;
		}

		/// <summary>
		/// The copy goes to the document's parent, or to the folder recorded in CreateInFolderID
		/// when that ID resolves to a folder.
		/// </summary>
		private static Document AddRecurrence(Document e)
		{
			DBLayers _db = e.Layer.DBLayers;

			Document _root = e.Parent;
			if (e.Record.Data.Document.Recurrence.CreateInFolderID != -1)
			{
				Document testRoot = e.Layer.GetDocumentByID(e.Record.Data.Document.Recurrence.CreateInFolderID);
				if (testRoot != null && testRoot.Record.Folder)
					_root = testRoot;
			}

			Document _d = null;
			// The copy is made and the visible date is read before the original's recurrence is
			// ended, so both still see the recurrence settings.
			_d = API.Document.Copy(e, _root);

			
			DateTime _old_date = GetVisibleNextDate(e);
			// clear recurrence
			e.Record.Data.Document.Recurrence.End();
			e.Record.Data.Write();

			if (_d != null)
			{
				RecurrenceData _rd = _d.Record.Data.Document.Recurrence;

				_d.Record.DateCreated = DateTime.Now;
				_d.Record.DateModified = _d.Record.DateCreated;
				_d.Record.CreatedByID = _db.Actor.CurrentUser.ID;
				_d.Record.ModifiedByID = _db.Actor.CurrentUser.ID;
				if (_rd.ResetStatus)
					_d.Record.StatusID = _db.Attributes.StatusType.DefaultStatus.ID;
				if (_rd.ResetContent)
				{
					_d.Record.Content = string.Empty;
					_d.Record.ContentText = string.Empty;
				}
				_d.Record.Progress = 0;

				// The due date is the old recurrence date plus RecurDaysBeforeDue, matching the
				// offset RecurTaskNow keeps.
				if (_rd.HasDueDate)
				{
					_d.Record.DateDue = _old_date.AddDays(_rd.RecurDaysBeforeDue);
				}
				else
					_d.Record.DateDue = null;

				// $DATE and $SEQUENCE are replaced case-insensitively. $DATE becomes empty when
				// there is no old date. Example: "Report #$SEQUENCE" with Sequence 4 gives "Report
				// #4", and the copy's Sequence then becomes 5.
				if (_rd.SpecifyNextSummary)
				{
					string d = _db.DBSettings.RecurrenceSummaryDateFormat;
					string s = _rd.NextSummary;
					string d2 = string.Empty;
					if (!Time.IsDefaultTime(_old_date)) d2 = _old_date.ToString(d);
					s = new Regex("\\$DATE", RegexOptions.IgnoreCase).Replace(s, d2);
					string n = _rd.Sequence.ToString();
					s = new Regex("\\$SEQUENCE", RegexOptions.IgnoreCase).Replace(s, n);
					_d.Record.Summary = s;
				}

				_rd.Sequence++;

				// this will clear the next date calculation for new recurrence
				_d.Record.Data.Document.Clear();
				// Advances the copy's recurrence so it holds its own next date before it is
				// written.
				RecurTaskNow(_d);
			
				_d.Record.Data.Write();

				_d.Layer.DoOneDocument(_d.Record);
				_d.UpdateDisplay();
				_d.UpdateBindings();
				_d.Refresh();
			}

			// The original is redrawn too, since its recurrence was ended above.
			e.Layer.DoOneDocument(e.Record);
			e.UpdateDisplay();
			e.UpdateBindings();
			e.Refresh();

			return _d;
		}

		internal static void RemoveRecurrence(Document e)
		{
			e.Record.Data.Document.Recurrence.End();
			e.Record.Data.Write();

			e.Layer.DoOneDocument(e.Record);
			e.Refresh();
		}

		internal static DocumentList FindRecurringTasksPastDue(MenuAction ma)
		{
			DocumentList dl = new DocumentList();
			FindRecurringTasksPastDue(dl, ma.Document, DateTime.Now);
			return dl;
		}

		/// <summary>
		/// Depth-first over the tree, adding documents whose visible next date is at or before dt.
		/// </summary>
		private static void FindRecurringTasksPastDue(DocumentList dl, Document parent, DateTime dt)
		{
			if (IsRecurring(parent))
			{
				// we have to do this in case the data is not loaded correct
				// if the recurrence has an exception date so the recurrence data is empty
				// then the doc has an unloaded recurrence node
				// then the stuff below doesnt work right because it Recurrence is not complete
				parent.Layer.EnsureDocumentIsLoaded(parent.Record);
				// If the record is still not loaded and its load state isn't Complete, the method
				// returns. That skips this document and all of its children.
				if (!parent.Record.Loaded)
				{
					if (parent.Record.LoadState != DocumentRecord.DocLoadState.Complete) return;
					parent.Record.ClearLoadState();
					parent.Record.PrepareRead();
					parent.Record.Data.Read();
					parent.Updatex(ref_update.Recurrence);
					parent.Layer.RefreshDocument(parent);
				}

				// Rechecked because reloading may have changed the recurrence data.
				if (IsRecurring(parent))
				{
					DateTime nd = GetVisibleNextDate(parent);
					if (nd <= dt) dl.Add(parent);
				}
			}

			foreach (Document pd in parent.Children)
				FindRecurringTasksPastDue(dl, pd, dt);
		}

		private static string FormatRecurrenceDate(DateTime e)
		{
			if (!IncrementInDays)
				return e.ToLongDateString();
			return Time.DateWithWeekday(e);
		}

		internal static string GetRecurrenceString(Document e, bool fullspec)
		{
			return GetRecurrenceString(e, e.Record.Data.Document.Recurrence, fullspec);
		}

		/// <summary>
		/// fullspec adds a sentence prefix and a trailing period.
		/// </summary>
		internal static string GetRecurrenceString(Document e, RecurrenceData _rd, bool fullspec)
		{
			string i = string.Empty, none = "No recurrence will occur";
			if (fullspec)
			{
				i = "This document will recur ";
				none = "This document will not recur";
			}

			string s = string.Empty;
			if (_rd.Type == RecurrenceType.None)
				s = none;
			else if (_rd.Type == RecurrenceType.CompletionPeriod)
			{
				string unit = Drabetro.TaskMerlin.Utils.Time.IntervalUnitName(_rd.Interval, (int)_rd.IntervalUnits);
				if (unit.Length > 0)
					unit = char.ToLower(unit[0]) + unit.Substring(1, unit.Length-1);
				string boundname = (DateTime.Now < _rd.StartDate) ? " (but not before " + _rd.StartDate.ToShortDateString() + ")" : string.Empty;
				
				if (!Time.IsDefaultTime(_rd.NextDate))
					s = i + "on " + FormatRecurrenceDate(_rd.NextDate);
				else
				{
					// With no next date yet, the date is projected from the completion date, or
					// from now. A document that is already completed yields the "none" text.
					DateTime dbase = Time.IsDefaultTime(e.Record.Data.Document.DateCompleted) ? DateTime.Now : e.Record.Data.Document.DateCompleted;
					DateTime proposedNextDate = Time.AddInterval(dbase, _rd.Interval, (int)_rd.IntervalUnits);
					if (_rd.IntervalUnits >= RecurrenceIntervalUnit.Day)
						proposedNextDate = proposedNextDate.Date;


					if (proposedNextDate > _rd.EndDate)
						s = none;
					else if (Time.IsDefaultTime(e.Record.Data.Document.DateCompleted))
					{
						if (_rd.Interval == 0)
							s = i + "immediately after completion" + boundname;
						else
						{
							if (_rd.HasDueDate && _rd.RecurDaysBeforeDue > 0)
							{
								s = i + _rd.Interval + " " + unit + " (minus " + _rd.RecurDaysBeforeDue + " days) after completion" + boundname;
							}
							else
								s = i + _rd.Interval + " " + unit + " after completion" + boundname;
						}
					}
					else s = none;
				}
			}
			else if (Time.IsDefaultTime(_rd.NextDate))
				s = none;
			else s = i + "on " + FormatRecurrenceDate(_rd.NextDate);

			if (fullspec) s += ".";
			// The note is added whether or not a recurrence is described.
			if (!e.Layer.DBLayers.DBSettings.RecurrenceEnabled)
				s += " [Note: Database recurrence is currently disabled]";
			
			return s;
		}

		/// <summary>
		/// Returns the copies created. Nothing is done when recurrence is disabled in the database
		/// settings.
		/// </summary>
		private static DocumentList ProcessRecurringTasks(DBLayers _db)
		{
			DocumentList dl = new DocumentList();
			if (!_db.DBSettings.RecurrenceEnabled) return dl;

			DocumentList tmpl = FindRecurringTasksPastDue(_db.Document);
			if (tmpl.Count == 0) return dl;

			string s;
			int num_times;
			DialogResult r;
			Document d, d2;

			s = "Adding " + tmpl.Count + " recurring document" + Drabetro.TaskMerlin.Utils.String.Plural(tmpl.Count) + "...";
			_db.Document.ShowStatus(s);
			// Only this first pass checks the pending count and prompts. Removing recurrence on
			// refusal or overflow stops the document from being found again.
			foreach(Document doc in tmpl)
			{
				num_times = CountPendingRecurrences(doc);
				if (num_times >= NUM_RECURRENCES_MAX)
				{
					MessageBox.Show("The document \"" + doc.Name + "\" was about to recur more than " + NUM_RECURRENCES_MAX + " times, exceeding the maximum allowed." +
							"\n\nThe recurrence information will be reset.",
						"Document Recurrence", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					RemoveRecurrence(doc);
					continue;
				}
				else if (num_times >= NUM_RECURRENCES_WARN)
				{
					r = MessageBox.Show("The document \"" + doc.Name + "\" is about to recur " + num_times +
						" times." +
						"\n\nProceed with recurrence?",
						"Document Recurrence", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (r == DialogResult.No)
					{
						RemoveRecurrence(doc);
						continue;
					}
				}

				d = AddRecurrence(doc);
				if (d != null) dl.Add(d);
			}
			
			// Each pass can produce copies whose own next date is still past due, so passes repeat
			// until none is found. Each pass adds a dot to the status text.
			while(true)
			{
				s += ".";
				_db.Document.ShowStatus(s);
				tmpl = FindRecurringTasksPastDue(_db.Document);
				if (tmpl.Count == 0) break;

				foreach(Document doc in tmpl)
				{
					d2 = AddRecurrence(doc);
					if (d2 != null) dl.Add(d2);
				}
			}

			_db.Document.HideStatus();
			return dl;
		}	// ProcessRecurringTasks

		internal static void CheckForPastDueReccuringTasks(DBLayers _db)
		{
			// The finally block clears the flag even when processing throws. Errors are shown as a
			// warning and are not passed on to the caller.
			if (RecurringNow) return; // dont recalculate if already doing recurrence

			try
			{
				RecurringNow = true;
			
				ProcessRecurringTasks(_db);
			}
			catch (Exception e) {ErrorForm.Warning("Document Recurrence Failed", "", e);}
			finally
			{
				RecurringNow = false;
			}

			return;
		}

		/// <summary>
		/// After the dialog is accepted, the new recurrence text is shown and past-due processing
		/// runs at once, so a setting that is already due produces its copies immediately.
		/// </summary>
		internal static void RecureDocumentNow(Document e)
		{
			if (e == null) return;

			RecurDocumentForm f = new RecurDocumentForm(e);
			DialogResult r = f.ShowDialog();
			if (r == DialogResult.OK)
			{
				string s = GetRecurrenceString(e, true);
				e.Layer.ShowStatus(s);
				CheckForPastDueReccuringTasks(e.Layer.DBLayers);
			}
		}	// RecurDocumentNow
	}	// Recurrence
}	// namespace
