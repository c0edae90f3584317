/*
 * Works out when recurring items are next due, makes the new copy of each item that has come due,
 * and builds the text that describes an item's recurrence schedule. HandleRecurringItems is the
 * entry point: it calls addRecurringItems, which uses CollectDueItems to walk the item tree,
 * checks each due item with CountPendingOccurrences, then hands it to Recur. Recur copies the
 * item, moves its dates forward and calls CalculateNextDate on the copy. CalculateNextDate is the
 * core calculation and is also used by the end-date, occurrence-count and display helpers. A few
 * static flags hold state for the whole process: whether a run is in progress, whether the user
 * cancelled recurrence, and whether dates are shown with their time.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin.Cpts.Item
{
    /// <summary>
    /// Has only static members, so the cancel and in-progress flags below are shared by every
    /// database layer set in the process.
    /// </summary>
    public class Recurrence
    {
        /// <summary>
        /// Upper limit on loop passes in CalculateEndDate and CalculateOccurrences, so a schedule
        /// that never ends cannot loop forever.
        /// </summary>
        internal const int MaxIterations = 99999;
        /// <summary>
        /// When an item has at least this many pending occurrences, the user is asked before it
        /// recurs.
        /// </summary>
        internal const int WarnOccurrenceCount = 10;
        /// <summary>
        /// Items with at least this many pending occurrences have their recurrence cleared without
        /// asking. CountPendingOccurrences also stops counting at this value.
        /// </summary>
        internal const int MaxOccurrencesAllowed = 100;
        /// <summary>
        /// How many minutes a recurrence run may go before the user is asked whether to continue.
        /// The timer restarts after each "Yes".
        /// </summary>
        internal const int ProgressIntervalMinutes = 10;

        private const string NO_RECURRENCE_USER = "No recurrence will occur";
        private const string NO_RECURRENCE_ITEM = "This item will not recur";

        /// <summary>
        /// Chooses whether formatRecurrenceDate shows the time of day as well as the date.
        /// </summary>
        public static bool IncludeTime = false;

        /// <summary>
        /// Set when the user answers "No" to the progress prompt. No code here resets it, so once
        /// set, later runs return early.
        /// </summary>
        private static bool _recurrenceCancelled = false;
        /// <summary>
        /// Guard that stops HandleRecurringItems from running again while a run is already under
        /// way.
        /// </summary>
        private static bool _recurrenceInProgress = false;

        /// <summary>
        /// Copies the stored next date into the row's DateRecurrence column, or stores null when no
        /// next date is set. The stored value is the early-notice date: RecurDaysBeforeDue is not
        /// added back.
        /// </summary>
        internal static void CalculateRecurrenceColumnForCptOnly(ItemCpt cpt)
        {
            if (cpt == null)
                return;

            DBRecurrenceSettings recurSettings = cpt.DBRow.Data.Item.Recurrence;

            // The max date is the "no date" marker for NextDate, so it becomes a null column
            // instead of a far-future date.
            if (Time.IsMaxDate(recurSettings.NextDate))
            {
                cpt.DBRow.DateRecurrence = null;
                return;
            }

            cpt.DBRow.DateRecurrence = recurSettings.NextDate;
        }

        /// <summary>
        /// Returns the stored next date for every recurrence type except None, which gives the max
        /// date. CompletionPeriod is different: when no next date is stored yet but the item has a
        /// completion date, the result is worked out as completion date plus the interval.
        /// </summary>
        internal static DateTime GetNextOccurrenceDate(ItemCpt cpt)
        {
            DateTime returnDate = Time.MaxDate;

            DBRecurrenceSettings recurSettings = cpt.DBRow.Data.Item.Recurrence;

            if (recurSettings.Type == RecurrenceType.CompletionPeriod)
            {
                // A CompletionPeriod item waits with NextDate at the max date until it is
                // completed. Until then it has no due date. Unlike CalculateNextDate, this path
                // does not cut the time off, apply the StartDate floor or shift by
                // RecurDaysBeforeDue.
                if (Time.IsMaxDate(recurSettings.NextDate))
                {
                    if (!Time.IsMaxDate(cpt.DBRow.Data.Item.DateCompleted))
                        returnDate = Time.AddUnits(cpt.DBRow.Data.Item.DateCompleted, recurSettings.Interval, (int)recurSettings.IntervalUnits);
                }
                else
                    returnDate = recurSettings.NextDate;

            }
            else if (recurSettings.Type != RecurrenceType.None)
                returnDate = recurSettings.NextDate;

            return returnDate;
        }

        /// <summary>
        /// An item is due to recur when it has any next occurrence date other than the max date,
        /// whether that date is past or future.
        /// </summary>
        internal static bool DueToRecur(ItemCpt cpt)
        {
            DateTime nextDate = GetNextOccurrenceDate(cpt);

            return !Time.IsMaxDate(nextDate);
        }

        public static void CalculateNextDate(ItemCpt cpt)
        {
            CalculateNextDate(cpt, false);
        }

        /// <summary>
        /// Reads the recurrence settings, closed flag, completion date and completed folder from
        /// the item and passes them to the main overload. The settings object is changed in place.
        /// </summary>
        public static void CalculateNextDate(ItemCpt cpt, bool firstTime)
        {
            CalculateNextDate(
                cpt.DBRow.Data.Item.Recurrence,
                firstTime,
                cpt.StatusTypeCpt.DBRow.Flags_Closed,
                cpt.DBRow.Data.Item.DateCompleted,
                cpt.DBRow.Data.Item.CompletedFolderID);
        }

        /// <summary>
        /// Version used for stepping through occurrences without an item: it counts as a later step
        /// (so occurrences are decremented), not closed, not completed, and with no completed
        /// folder.
        /// </summary>
        public static void CalculateNextDate(DBRecurrenceSettings recur)
        {
            CalculateNextDate(recur, false, false, Time.MaxDate, -1);
        }

        /// <summary>
        /// Moves recur forward one occurrence, in place. It shifts NextDate from the stored
        /// early-notice date to the due date, moves it by the rule for its type, applies the end
        /// conditions, then shifts it back by RecurDaysBeforeDue. For example, with 2 days' notice,
        /// a 7-day Period and a stored date of day 8: due day 10 becomes day 17, which is stored as
        /// day 15.
        /// </summary>
        public static void CalculateNextDate(DBRecurrenceSettings recur, bool firstTime, bool closed, DateTime dateCompleted, int completedFolderID)
        {
            if (recur.Type == RecurrenceType.None)
                return;

            if (Time.IsMaxDate(recur.StartDate))
                return;

            // The first call, made when the schedule is set up, does not use up an occurrence.
            // Every later call takes one off Occurrences.
            bool reduceOccurrences = !firstTime;

            if (!Time.IsMaxDate(recur.NextDate))
            {
                recur.NextDate = recur.NextDate.AddDays(recur.RecurDaysBeforeDue);
            }

            // Period: the first call starts from StartDate. Later calls move StartDate up to the
            // previous due date. In both cases the interval is then added once.
            if (recur.Type == RecurrenceType.Period)
            {
                if (Time.IsMaxDate(recur.NextDate))
                {
                    recur.NextDate = recur.StartDate;
                }
                else
                {
                    recur.StartDate = recur.NextDate;
                }

                // Interval units are passed as an int. When the units are Day or coarser, the time
                // of day is dropped so the due dates stay at midnight.
                recur.NextDate = Time.AddUnits(recur.NextDate, recur.Interval, (int)recur.IntervalUnits);

                if ((int)recur.IntervalUnits >= (int)TimeUnit.Day)
                {
                    recur.NextDate = recur.NextDate.Date;
                }
            }
            else if (recur.Type == RecurrenceType.WeekDays || recur.Type == RecurrenceType.MonthDays)
            {
                // WeekDays and MonthDays step from StartDate on the first call and from the
                // previous due date after that, then look for the next listed day.
                if (Time.IsMaxDate(recur.NextDate))
                {
                    recur.NextDate = recur.StartDate;
                }
                else
                {
                    recur.StartDate = recur.NextDate;
                }

                if (recur.Type == RecurrenceType.WeekDays)
                {
                    recur.NextDate = calculateNextDateDayOfWeek(recur);
                }
                else
                {
                    recur.NextDate = calculateNextDateDayOfMonth(recur);
                }
            }
            else if (recur.Type == RecurrenceType.CompletionPeriod)
            {
                // CompletionPeriod: if the item is open, or closed without a completion date, any
                // pending date moves into StartDate and NextDate goes back to the max date, so the
                // item waits for its next completion.
                if (!closed)
                {
                    if (Time.IsSet(recur.NextDate))
                    {
                        recur.StartDate = recur.NextDate;
                    }
                    recur.NextDate = Time.MaxDate;
                }
                else if (Time.IsMaxDate(dateCompleted))
                {
                    if (Time.IsSet(recur.NextDate))
                    {
                        recur.StartDate = recur.NextDate;
                    }
                    recur.NextDate = Time.MaxDate;
                }
                else
                {
                    // Only when completed with no pending date: next due is completion date plus
                    // interval, never earlier than StartDate. An already pending date is left as
                    // it is.
                    if (!Time.IsSet(recur.NextDate))
                    {
                        // A target folder of 0 is replaced by the folder the item was completed
                        // in. ResetCreateInFolder makes Recur set the copy back to 0, so a later
                        // completion picks its folder again.
                        if (recur.CreateInFolderID == 0)
                        {
                            recur.CreateInFolderID = completedFolderID;
                            recur.ResetCreateInFolder = true;
                        }

                        recur.NextDate = Time.AddUnits(dateCompleted, recur.Interval, (int)recur.IntervalUnits);

                        if (recur.NextDate < recur.StartDate)
                        {
                            recur.NextDate = recur.StartDate;
                        }

                        if ((int)recur.IntervalUnits >= (int)TimeUnit.Day)
                        {
                            recur.NextDate = recur.NextDate.Date;
                        }
                    }
                }
            }

            // Date end: the schedule is cleared once the next due date is after EndDate. The test
            // is skipped when no next date is set.
            if (recur.EndType == RecurrenceEndType.Date)
            {
                if (!Time.IsMaxDate(recur.NextDate) && recur.NextDate > recur.EndDate)
                {
                    recur.ClearRecurrence();
                }
            }
            else if (recur.EndType == RecurrenceEndType.Occurrences)
            {
                // Occurrences end: a later call uses up one occurrence, and the schedule is
                // cleared when none are left. For example, 1 left goes to 0 on the next call,
                // which clears it.
                if (reduceOccurrences)
                {
                    recur.Occurrences -= 1;
                }

                if (recur.Occurrences < 1)
                {
                    recur.ClearRecurrence();
                }
            }


            // Takes back off the notice days added at the start, giving the stored early-notice
            // date. A cleared or unset max date is left alone.
            if (!Time.IsMaxDate(recur.NextDate))
            {
                recur.NextDate = recur.NextDate.AddDays(-recur.RecurDaysBeforeDue);
            }
        }

        /// <summary>
        /// Finds the nearest listed weekday strictly after currentDate, using the comma-separated
        /// day numbers in periods (0 = Sunday). Any entry that does not convert makes the result
        /// the max date. The time of day is kept.
        /// </summary>
        private static DateTime calculateNextDateDayOfWeek(DateTime currentDate, string periods)
        {
            int currentDay = (int)currentDate.DayOfWeek; // 0 = Sunday, 1 = Monday, etc.
            string[] days = periods.Split(",".ToCharArray());

            int leastDaysDelta = 999;
            int day;

            foreach (string dayString in days)
            {
                day = 0;
                try
                {
                    day = Convert.ToInt32(dayString);
                }
                catch
                {
                    return Time.MaxDate;
                }

                // Days on or before today are pushed into next week. From Wednesday (3) with
                // "1,5": 1 becomes 8, 5 stays 5, and the smallest is 5, so the date moves 5−3 = 2
                // days to Friday. "3" alone gives 10, a full week ahead.
                if (day <= currentDay)
                    day += 7;

                if (day < leastDaysDelta)
                    leastDaysDelta = day;
            }

            DateTime newDate = currentDate;

            // The 999 sentinel is still there only if no entries were seen.
            if (leastDaysDelta < 999)
                newDate = newDate.AddDays(leastDaysDelta - currentDay);
            else
                newDate = Time.MaxDate;

            return newDate;
        }

        private static DateTime calculateNextDateDayOfWeek(DBRecurrenceSettings recur)
        {
            return calculateNextDateDayOfWeek(recur.NextDate, recur.Periods);
        }

        /// <summary>
        /// Finds the next listed day of the month after currentDate. monthsString holds month
        /// numbers and datesString holds day numbers, where negative values count back from the
        /// month's end. A day later in the current month (if that month is listed) wins. Otherwise
        /// the earliest listed day of the next listed month is used. The result is at midnight, and
        /// any entry that does not convert gives the max date.
        /// </summary>
        private static DateTime calculateNextDateDayOfMonth(DateTime currentDate, string monthsString, string datesString)
        {
            int currentYear = currentDate.Year;
            int occurYear = currentYear;
            int currentMonth = currentDate.Month; // 1 = January, 2 = February, etc.
            string[] months = monthsString.Split(",".ToCharArray());

            int leastMonthDelta = 999; // For this current year
            int currentMonthDelta = 999;

            int month;

            foreach (string monthString in months)
            {
                month = 0;
                try
                {
                    month = Convert.ToInt32(monthString);
                }
                catch
                {
                    return Time.MaxDate;
                }

                // leastMonthDelta ends up as the current month only if that month is listed.
                // Otherwise it stays at 999 and the current month is never used.
                if (month == currentMonth)
                    leastMonthDelta = month;

                // Listed months on or before the current month move to next year (+12), so
                // currentMonthDelta becomes the next listed month strictly after this one. From
                // March with "3,6" it is 6. With "3" alone it is 15, which rolls over into next
                // March.
                if (month <= currentMonth)
                    month += 12;

                if (month < currentMonthDelta)
                    currentMonthDelta = month;
            }

            // A value over 12 means the next listed month falls in the following year.
            if (currentMonthDelta > 12)
            {
                occurYear += 1;
                currentMonthDelta -= 12;
            }

            int currentDay = currentDate.Day;

            string[] datesSplit = datesString.Split(",".ToCharArray());
            int leastDatesDelta = 999;
            int currentDatesDelta = 999;

            bool leastToMonth = false;
            bool currentToMonth = false;
            int dateValue;
            int daysInMonth;
            int daysInPreviousMonth;

            foreach (string dateString in datesSplit)
            {
                dateValue = 0;
                try
                {
                    dateValue = Convert.ToInt32(dateString);
                }
                catch
                {
                    return Time.MaxDate;
                }

                // Negative days count back from the month's end: −1 is the last day and −2 the day
                // before it. In a 30-day month, −1 gives 30.
                if (dateValue < 0) // Counting down from end of month
                {
                    int dayAdjust = dateValue + 1;

                    if (leastMonthDelta < 999)
                    {
                        dateValue = DateTime.DaysInMonth(currentYear, leastMonthDelta) + dayAdjust;
                        if (dateValue > currentDay && dateValue < leastDatesDelta)
                        {
                            leastDatesDelta = dateValue;
                            leastToMonth = false;
                        }
                    }

                    if (currentMonthDelta < 999)
                    {
                        dateValue = DateTime.DaysInMonth(occurYear, currentMonthDelta) + dayAdjust;
                        if (dateValue < currentDatesDelta)
                        {
                            currentDatesDelta = dateValue;
                            currentToMonth = false;
                        }
                    }
                }
                else // Counting up from start of month
                {
                    if (leastMonthDelta < 999 && dateValue > currentDay && dateValue < leastDatesDelta)
                    {
                        leastDatesDelta = dateValue;
                        leastToMonth = false;
                        daysInMonth = DateTime.DaysInMonth(currentYear, leastMonthDelta);
                        if (leastDatesDelta > daysInMonth)
                        {
                            leastDatesDelta = daysInMonth;
                            leastToMonth = true;
                        }
                    }

                    // For the next listed month any day qualifies, and it is capped in the same
                    // way. currentToMonth marks the cap for the same one-day move.
                    if (currentMonthDelta < 999 && dateValue < currentDatesDelta)
                    {
                        currentDatesDelta = dateValue;
                        currentToMonth = false;
                        daysInPreviousMonth = DateTime.DaysInMonth(occurYear, currentMonthDelta);
                        if (currentDatesDelta > daysInPreviousMonth)
                        {
                            currentDatesDelta = daysInPreviousMonth;
                            currentToMonth = true;
                        }
                    }
                }
            }

            DateTime newDate = Time.MaxDate;

            // The current-month candidate wins over the next-month one. From the 20th of March
            // with months "3,6" and days "15,25", the result is 25 March. With days "15" alone, it
            // is 15 June.
            if (leastDatesDelta < 999)
                newDate = new DateTime(currentYear, leastMonthDelta, leastDatesDelta);
            else if (currentDatesDelta < 999)
                newDate = new DateTime(occurYear, currentMonthDelta, currentDatesDelta);

            // Applies the one-day move only to the candidate actually used, turning a capped day
            // into the 1st of the following month.
            if ((leastDatesDelta < 999 && leastToMonth) || (leastDatesDelta >= 999 && currentDatesDelta < 999 && currentToMonth))
                newDate = newDate.AddDays(1);

            return newDate;
        }

        private static DateTime calculateNextDateDayOfMonth(DBRecurrenceSettings recur)
        {
            return calculateNextDateDayOfMonth(recur.NextDate, recur.Periods, recur.Dates);
        }

        /// <summary>
        /// Counts how many occurrences have come due up to now by stepping a new settings object,
        /// built from the item's settings, until its next date is in the future. Counting stops at
        /// MaxOccurrencesAllowed, so that result means "at least that many".
        /// </summary>
        internal static int CountPendingOccurrences(ItemCpt cpt)
        {
            int recurrences = 0;

            DBRecurrenceSettings recur = new DBRecurrenceSettings(cpt.DBRow.Data.Item.Recurrence);

            DateTime now = DateTime.Now;

            while (recur.NextDate <= now && recurrences < MaxOccurrencesAllowed)
            {
                recurrences++;
                CalculateNextDate(recur);
            }

            return recurrences;
        }

        /// <summary>
        /// Changes recur in place: it forces an occurrence-count end and steps forward until one
        /// occurrence is left, then returns that last stored date. For a weekly Period with 3
        /// occurrences from day 1, the dates go day 8, then day 15, and day 15 is returned. The
        /// loop also ends when EndType becomes None or after MaxIterations steps.
        /// </summary>
        public static DateTime CalculateEndDate(DBRecurrenceSettings recur)
        {
            recur.EndType = RecurrenceEndType.Occurrences;

            int recurrences = 0;

            while (recur.EndType != RecurrenceEndType.None)
            {
                if (recur.Occurrences <= 1)
                {
                    return recur.NextDate;
                }

                recurrences++;

                CalculateNextDate(recur);

                if (recurrences >= MaxIterations)
                    break;
            }

            return recur.NextDate;
        }

        /// <summary>
        /// Changes recur in place: it forces a date end and counts steps until NextDate is the max
        /// date, which happens once a step goes past EndDate or a calculator returns no date. The
        /// loop also ends when EndType becomes None or after MaxIterations steps.
        /// </summary>
        public static int CalculateOccurrences(DBRecurrenceSettings recur)
        {
            recur.EndType = RecurrenceEndType.Date;

            int recurrences = 0;

            while (recur.EndType != RecurrenceEndType.None)
            {
                if (Time.IsMaxDate(recur.NextDate))
                {
                    return recurrences;
                }

                recurrences++;

                CalculateNextDate(recur);

                if (recurrences >= MaxIterations)
                    break;
            }

            return recurrences;
        }

        /// <summary>
        /// Makes the next copy of a due item and clears the original's schedule. The copy gets new
        /// dates, reminders and a summary, and its own schedule is moved forward. Returns null, and
        /// makes no copy, when the original is in the archives or the bin. The original's
        /// recurrence is cleared either way.
        /// </summary>
        private static ItemCpt Recur(ItemCpt origCpt)
        {
            DBCptLayers layers = origCpt.Layer.DBLayers;

            ItemCpt parentCpt = origCpt.Parent;
            ItemCpt createInFolderCpt;

            // Any ID other than −1, including 0, is looked up. The found item is used as the
            // parent only if it exists and is a folder. Otherwise the copy goes beside the
            // original.
            if (origCpt.DBRow.Data.Item.Recurrence.CreateInFolderID != -1)
            {
                createInFolderCpt = origCpt.Layer.FindCptByID(origCpt.DBRow.Data.Item.Recurrence.CreateInFolderID);

                if (createInFolderCpt != null && createInFolderCpt.DBRow.Folder)
                    parentCpt = createInFolderCpt;
            }

            ItemCpt newCpt = null;

            if (!origCpt.Layer.InvariantCpts.IsInArchives(origCpt) && !origCpt.Layer.InvariantCpts.IsInBin(origCpt))
                newCpt = (ItemCpt)layers.Item.Copy(origCpt, parentCpt);

            // Read before the original's recurrence is cleared, so it reflects the original's
            // schedule. It is the stored early-notice date.
            DateTime dueDate = GetNextOccurrenceDate(origCpt);

            origCpt.DBRow.Data.Item.Recurrence.ClearRecurrence();
            origCpt.DBRow.Data.Write();

            // With no copy made, only the cleared original is saved. Database write errors are
            // ignored.
            if (newCpt == null)
            {
                try
                {
                    origCpt.Layer.ModifyComponentRow(origCpt);
                }
                catch (ItemCptRowException)
                {
                    // Ignore if there are database write problems here (even if access level insufficient)
                }

                return null;
            }

            DBRecurrenceSettings recur = newCpt.DBRow.Data.Item.Recurrence;

            newCpt.DBRow.DateCreated = DateTime.Now;
            newCpt.DBRow.DateModified = newCpt.DBRow.DateCreated;

            newCpt.DBRow.CreatedByID = layers.Actor.InvariantCpts.SystemCpt.ID;
            newCpt.DBRow.ModifiedByID = layers.Actor.InvariantCpts.SystemCpt.ID;

            // Reset flags on the copy's settings decide which of its fields go back to defaults,
            // and the one-off folder choice from CalculateNextDate is undone here.
            if (recur.ResetCreateInFolder)
            {
                recur.CreateInFolderID = 0;
                recur.ResetCreateInFolder = false;
            }

            if (recur.ResetStatus)
            {
                newCpt.DBRow.StatusID = layers.Attributes.StatusType.DefaultCpt.ID;
            }

            if (recur.ResetContent)
            {
                newCpt.DBRow.Content = string.Empty;
                newCpt.DBRow.ContentText = string.Empty;
            }

            if (recur.ResetAssignedTo)
            {
                newCpt.DBRow.AssignedToID = 2;
            }

            newCpt.DBRow.Progress = 0;

            // Adds the notice days back to get the true due date. The copy's StartDate is read
            // before CalculateNextDate(newCpt) moves it forward. For example, with StartDate day 3
            // and due day 10, daysToJump is 7 and an original due date of day 3 becomes day 10.
            // Whole days only: part days are dropped.
            DateTime newDueDate = dueDate.AddDays(recur.RecurDaysBeforeDue);
            int daysToJump = newDueDate.Subtract(recur.StartDate).Days;
            DSDatabase.EventRow eventRow;
            DateTime eventDate;

            if (origCpt.DBRow.DateStart != null)
                newCpt.DBRow.DateStart = origCpt.DBRow.DateStart.Value.AddDays(daysToJump);

            if (origCpt.DBRow.DateEnd != null)
                newCpt.DBRow.DateEnd = origCpt.DBRow.DateEnd.Value.AddDays(daysToJump);

            if (origCpt.DBRow.DateDue != null)
                newCpt.DBRow.DateDue = origCpt.DBRow.DateDue.Value.AddDays(daysToJump);

            if (origCpt.DBRow.DateNotify != null)
                newCpt.DBRow.DateNotify = origCpt.DBRow.DateNotify.Value.AddDays(daysToJump);

            // Each top-level actor's reminder on the original is moved by the same day offset and
            // set on the copy.
            foreach (ActorCpt actor in layers.Actor.Root.ChildList)
            {
                eventRow = layers.Database.Tables.Event.FindRow(actor.ID, origCpt.ID);

                if (eventRow != null)
                {
                    eventDate = eventRow.EventDate.AddDays(daysToJump);
                    Reminder.SetReminder(newCpt, actor, eventDate);
                }
            }

            // Both $DATE and $SEQUENCE are matched without regard to case. $DATE is replaced with
            // the formatted due date, or with nothing when no date is set. $SEQUENCE gets the
            // sequence number before the increment below.
            if (recur.SpecifyNextSummary)
            {
                string formatString = layers.DBSettings.RecurrenceSummaryDateFormat;
                string newSummary = recur.NextSummary;

                string dateString = string.Empty;

                if (!Time.IsMaxDate(dueDate))
                    dateString = dueDate.ToString(formatString);

                newSummary = (new Regex("\\$DATE", RegexOptions.IgnoreCase)).Replace(newSummary, dateString);

                string sequenceString = recur.Sequence.ToString();
                newSummary = (new Regex("\\$SEQUENCE", RegexOptions.IgnoreCase)).Replace(newSummary, sequenceString);

                newCpt.DBRow.Summary = newSummary;
            }

            recur.Sequence++;

            // This order matters: the item data is cleared, the copy's next occurrence is
            // calculated, and only then is the data written, before the row is saved.
            newCpt.DBRow.Data.Item.Clear();
            CalculateNextDate(newCpt);
            newCpt.DBRow.Data.Write();

             try
                {
                    newCpt.Layer.ModifyComponentRow(newCpt);
                }
                catch (ItemCptRowException)
                {
                    // Ignore if there are database write problems here (even if access level insufficient)
                }

            try
            {
                origCpt.Layer.ModifyComponentRow(origCpt);
            }
            catch (ItemCptRowException)
            {
                // Ignore if there are database write problems here (even if access level insufficient)
            }

            return newCpt;
        }

        /// <summary>
        /// Clears the recurrence, writes the data and saves the row, ignoring row write errors. It
        /// is used when an item is skipped, so the item is not collected again.
        /// </summary>
        internal static void ClearRecurrenceOnItem(ItemCpt cpt)
        {
            cpt.DBRow.Data.Item.Recurrence.ClearRecurrence();
            cpt.DBRow.Data.Write();

            try
            {
                cpt.Layer.ModifyComponentRow(cpt);
            }
            catch (ItemCptRowException)
            {
                // Ignore if there are database write problems here (even if access level insufficient)
            }
        }

        internal static CptList CollectDueItems(ItemCptLayer layer)
        {
            CptList recur = new CptList();

            CollectDueItems(recur, layer.Root, DateTime.Now);

            return recur;
        }

        /// <summary>
        /// Depth-first walk from cpt. An item is added if it has a next occurrence on or before
        /// upTo. Children are visited after their parent.
        /// </summary>
        private static void CollectDueItems(CptList recur, ItemCpt cpt, DateTime upTo)
        {
            if (DueToRecur(cpt))
            {
                try
                {
                    // The row check throws when the row cannot be used. If the row is stale, it is
                    // refreshed, its data is read again and its recurrence column is recalculated
                    // before testing again. For any other row state, the return skips both this
                    // item and its children.
                    cpt.Layer.TestComponentRow(cpt);
                }
                catch (ItemCptRowException)
                {
                    if (cpt.DBRow.State != DBRowState.Stale)
                        return;

                    cpt.Layer.RefreshCptStaleRow(cpt);
                    cpt.DBRow.Data.Read();
                    cpt.CalculateColumns(Calculation.Recurrence);
                    cpt.Layer.NotifyRowModified(cpt);
                }

                // Tested again because the refreshed data may no longer have a next occurrence.
                if (DueToRecur(cpt))
                {
                    DateTime dueDate = Recurrence.GetNextOccurrenceDate(cpt);

                    if (dueDate <= upTo)
                    {
                        recur.Add(cpt);
                    }
                }
            }

            foreach (ItemCpt childCpt in cpt.ChildList)
            {
                CollectDueItems(recur, childCpt, upTo);
            }
        }

        private static string formatRecurrenceDate(DateTime date)
        {
            if (IncludeTime)
                return Time.FormatLongDateTime(date);

            return date.ToLongDateString();
        }

        /// <summary>
        /// Builds tooltip text from the recurrence text. It decides whether the item will recur by
        /// checking that the "no recurrence" phrase is absent.
        /// </summary>
        public static string GetRecurrenceTip(ItemCpt cpt)
        {
            string tip = string.Empty;

            if (cpt == null)
                tip = "Schedule item recurrence";
            else
            {
                tip = GetRecurrenceText(cpt, false);

                bool willRecur = WillRecur(tip, false);

                if (willRecur)
                    tip = "item currently scheduled to recur " + tip;
                else
                    tip = "no recurrence is currently scheduled";

                tip = "Schedule item recurrence (" + tip + ")";
            }

            return tip;

        }

        public static bool WillRecur(ItemCpt cpt)
        {
            string tip = GetRecurrenceText(cpt, false);

            return WillRecur(tip, false);
        }

        /// <summary>
        /// Looks for whichever "no recurrence" phrase GetRecurrenceText used in that mode. An
        /// appended database-disabled note does not change the result.
        /// </summary>
        private static bool WillRecur(string recurrenceText, bool includeItemReference)
        {
            bool ret = false;

            if (includeItemReference)
                ret = recurrenceText.IndexOf(NO_RECURRENCE_ITEM) == -1;
            else
                ret = recurrenceText.IndexOf(NO_RECURRENCE_USER) == -1;

            return ret;
        }

        public static bool HasRecurrenceInformation(ItemCpt cpt)
        {
            return (cpt.DBRow.Data.Item.Recurrence.Type != RecurrenceType.None);
        }

        public static string GetRecurrenceText(ItemCpt cpt, bool includeItemReference)
        {
            return GetRecurrenceText(cpt, cpt.DBRow.Data.Item.Recurrence, includeItemReference);
        }

        /// <summary>
        /// Adds the notice days to the stored next date so users see the due date. The max date is
        /// returned unchanged.
        /// </summary>
        private static DateTime getUserViewableRecurrenceDate(DBRecurrenceSettings recur)
        {
            if (Time.IsMaxDate(recur.NextDate))
                return recur.NextDate;

            return recur.NextDate.AddDays(recur.RecurDaysBeforeDue);
        }

        /// <summary>
        /// Returns a sentence describing the schedule. When includeItemReference is set, it uses
        /// the "This item will..." wording and adds a full stop. A note is appended whenever
        /// recurrence is disabled in the database settings.
        /// </summary>
        public static string GetRecurrenceText(ItemCpt cpt, DBRecurrenceSettings recur, bool includeItemReference)
        {
            string forUser = string.Empty;

            string none = NO_RECURRENCE_USER;

            if (includeItemReference)
            {
                forUser = "This item will recur ";
                none = NO_RECURRENCE_ITEM;
            }

            string recurText = string.Empty;

            if (recur.Type == RecurrenceType.None)
                recurText = none;
            else if (recur.Type == RecurrenceType.CompletionPeriod)
            {
                // Lowercases the first letter of the unit name so it reads inside the sentence.
                string units = Time.UnitName(recur.Interval, (int)recur.IntervalUnits);
                if (units.Length > 0)
                    units = Char.ToLower(units[0]) + units.Substring(1, units.Length - 1);

                // Adds the StartDate floor to the text only while StartDate is still in the
                // future.
                string startString = recur.StartDate > DateTime.Now ? " (but not before " + recur.StartDate.ToShortDateString() + ")" : string.Empty;

                if (!Time.IsMaxDate(recur.NextDate))
                {
                    recurText = forUser + "on " + formatRecurrenceDate(getUserViewableRecurrenceDate(recur));
                }
                else
                {
                    // With no pending date, the next date is estimated from the completion date,
                    // or from now if the item is not completed. If the estimate is past EndDate,
                    // the text is "none", whatever the end type.
                    DateTime referenceDate = Time.IsMaxDate(cpt.DBRow.Data.Item.DateCompleted) ? DateTime.Now : cpt.DBRow.Data.Item.DateCompleted;
                    DateTime nextDate = Time.AddUnits(referenceDate, recur.Interval, (int)recur.IntervalUnits);
                    if ((int)recur.IntervalUnits >= (int)TimeUnit.Day)
                    {
                        nextDate = nextDate.Date;
                    }

                    if (nextDate > recur.EndDate)
                        recurText = none;
                    else if (Time.IsMaxDate(cpt.DBRow.Data.Item.DateCompleted))
                    {
                        // An item that is not yet completed shows the wait after completion. An
                        // interval of 0 reads "immediately".
                        if (recur.Interval == 0)
                            recurText = forUser + "immediately after completion" + startString;
                        else
                            recurText = forUser + recur.Interval + " " + units + " after completion" + startString;
                    }
                    else
                        recurText = none;
                }
            }
            else
            {
                // Period, WeekDays and MonthDays show the visible next date, or "none" once the
                // schedule is cleared.
                if (Time.IsMaxDate(recur.NextDate))
                    recurText = none;
                else
                    recurText = forUser + "on " + formatRecurrenceDate(getUserViewableRecurrenceDate(recur));
            }

            if (includeItemReference)
                recurText += ".";

            if (!cpt.Layer.DBLayers.DBSettings.RecurrenceEnabled)
                recurText += " [Note: Database recurrence is currently disabled]";

            return recurText;
        }

        /// <summary>
        /// Runs one recurrence pass and returns the copies it made. It returns an empty list when
        /// recurrence is disabled, the user has cancelled, nothing is due, or another session holds
        /// the shared lock.
        /// </summary>
        private static CptList addRecurringItems(DBCptLayers layers)
        {
            CptList list = new CptList();

            if (!layers.DBSettings.RecurrenceEnabled)
            {
                return list;
            }

            if (_recurrenceCancelled)
                return list;

            CptList recur = CollectDueItems(layers.Item);

            if (recur.Count == 0)
                return list;

            // In shared mode, an existing lock means another session is running recurrence, so
            // this pass skips. Taking the lock can also fail.
            if (layers.DBPort.IsSharedMode)
            {
                bool locked = layers.Database.GetRecurLock();

                if (locked)
                {
                    return list;
                }

                locked = layers.Database.SetRecurLock(layers.LoginCpt.ID, layers.HostCpt.ID, true);

                if (!locked)
                    return list;
            }

            try
            {
                DateTime safetyRecurrenceTime = DateTime.Now;

                int totalCount = recur.Count;

                string message = "Adding " + recur.Count + " recurring item" + Drabetro.TaskMerlin.Utils.String.Plural(totalCount) + "...";
                layers.Item.StatusMessage(message);

                int added = 0;

                foreach (ItemCpt cpt in recur)
                {
                    // After each ProgressIntervalMinutes of work, the user can stop. "No" sets the
                    // process-wide cancel flag and ends this pass.
                    if (DateTime.Now > safetyRecurrenceTime.AddMinutes(ProgressIntervalMinutes))
                    {
                        DialogResult answer = layers.MsgHandler.StartupMessageBox(
                                "After " + ProgressIntervalMinutes + " minutes, " + added +
                                " of " + totalCount + " recurring items" +
                                " have been added.\n\nContinue with recurrence?",
                                  "Item Recurrence",
                                 MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                        if (answer == DialogResult.No)
                        {
                            _recurrenceCancelled = true;
                            break;
                        }

                        safetyRecurrenceTime = DateTime.Now;
                    }

                    // Items with too many pending occurrences are cleared without asking. Those
                    // above the warning level need a "Yes", and "No" clears them.
                    int future = CountPendingOccurrences(cpt);

                    if (future >= Recurrence.MaxOccurrencesAllowed)
                    {
                        layers.MsgHandler.StartupMessageBox(
                            "The item \"" + cpt.Name + "\" was about to recur more than " + Recurrence.MaxOccurrencesAllowed + " times, exceeding the maximum allowed.\n\nThe recurrence information will be reset.",
                             "Item Recurrence",
                             MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        ClearRecurrenceOnItem(cpt);
                        continue;
                    }

                    if (future >= Recurrence.WarnOccurrenceCount)
                    {
                        DialogResult answer = layers.MsgHandler.StartupMessageBox(
                            "The item \"" + cpt.Name + "\" is about to recur " + future + " times." +
                             "\n\nProceed with recurrence?",
                             "Item Recurrence",
                             MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (answer == DialogResult.No)
                        {
                            ClearRecurrenceOnItem(cpt);
                            continue;
                        }
                    }

                    ItemCpt newCpt = Recurrence.Recur(cpt);

                    if (newCpt != null)
                        list.Add(newCpt);

                    added++;
                }

                // Copies that are already due are collected again and made to recur until none are
                // due. This pass skips the occurrence and time checks but still stops if the
                // cancel flag is set.
                while (!_recurrenceCancelled)
                {
                    message += ".";
                    layers.Item.StatusMessage(message);
                    recur = CollectDueItems(layers.Item);

                    if (recur.Count == 0)
                        break;

                    foreach (ItemCpt cpt in recur)
                    {
                        ItemCpt newCpt = Recurrence.Recur(cpt);

                        if (newCpt != null)
                            list.Add(newCpt);
                    }
                }

                layers.Item.ClearStatusMessage();
            }
            finally
            {
                // Runs even if copying fails, so the shared recurrence lock taken above is always
                // released.
                if (layers.DBPort.IsSharedMode)
                {
                    // Release flag bit set for carrying out scheduling
                    layers.Database.SetRecurLock(layers.LoginCpt.ID, layers.HostCpt.ID, false);
                }
            }

            return list;
        }

        /// <summary>
        /// Entry point. It ignores calls made while a run is in progress, shows any exception as a
        /// warning instead of passing it on, and discards the list of new copies.
        /// </summary>
        public static void HandleRecurringItems(DBCptLayers dbLayers)
        {
            if (_recurrenceInProgress)  //Avoid recursive calls
                return;

            try
            {
                _recurrenceInProgress = true;
                addRecurringItems(dbLayers);
            }
            catch (Exception systemException)
            {
                dbLayers.MsgHandler.Warning("Item Recurrence Failed", "", systemException);
            }
            finally
            {
                _recurrenceInProgress = false;
            }
        }
    }
}
