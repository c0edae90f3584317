/*
 * Wraps a RecurrenceSettings object and exposes its fields as properties, turning the
 * integer-coded type, units and end type into enums. Every property reads and writes straight
 * through to the wrapped object, so the wrapper holds no state of its own besides that reference.
 * Assign copies one set of settings into another, and ClearRecurrence and ClearOptions reset the
 * two groups of values to defaults.
 */
using System;

namespace Drabetro.TaskMerlin
{                  //wrapper
    public class DBRecurrenceSettings
    {
        /// <summary>
        /// Public, so callers can reach or replace the wrapped object directly. Every property goes
        /// through this field, so a null value makes them throw NullReferenceException.
        /// </summary>
        public RecurrenceSettings Recurrence;
 
        public DBRecurrenceSettings()
        {
            this.Recurrence = new RecurrenceSettings();
            return;
        }

        /// <summary>
        /// Wraps the given settings object rather than creating a new one.
        /// </summary>
        internal DBRecurrenceSettings(RecurrenceSettings recurrence)
        { 
            this.Recurrence = recurrence;
            return;
        } //ctor
        
        /// <summary>
        /// Starts from a fresh RecurrenceSettings and copies values in through Assign, so the new
        /// wrapper does not share the source's object.
        /// </summary>
        internal DBRecurrenceSettings(DBRecurrenceSettings recur)
        {
            this.Recurrence = new RecurrenceSettings();
            this.Assign(recur);
            return;
        } //ctor

        /// <summary>
        /// Copies sixteen values. Periods, CreateInFolderID, ResetCreateInFolder and
        /// ResetAssignedTo are not copied and keep this object's values. A null argument throws
        /// NullReferenceException at the first read.
        /// </summary>
        public void Assign(DBRecurrenceSettings recur)
        {
            this.Type = recur.Type;
            this.Interval = recur.Interval;
            this.IntervalUnits = recur.IntervalUnits;
            this.Dates = recur.Dates;
            this.StartDate = recur.StartDate;
            this.EndType = recur.EndType;
            this.HasEndDate = recur.HasEndDate;
            this.Occurrences = recur.Occurrences;
            this.EndDate = recur.EndDate;
            this.NextDate = recur.NextDate;
            this.ResetStatus = recur.ResetStatus;
            this.ResetContent = recur.ResetContent;
            this.RecurDaysBeforeDue = recur.RecurDaysBeforeDue;
            this.SpecifyNextSummary = recur.SpecifyNextSummary;
            this.NextSummary = recur.NextSummary;
            this.Sequence = recur.Sequence;
            return;
        } //Assign
        
        /// <summary>
        /// Resets both groups. The two calls touch separate properties, so their order does not
        /// matter.
        /// </summary>
        public void ClearAll()
        {
            this.ClearRecurrence();
            this.ClearOptions();
            return;
        } //ClearAll

        /// <summary>
        /// Defaults to no recurrence, an interval of one day and ten occurrences. Start and end
        /// dates take DateTime.MaxValue, while NextDate takes Utils.Time.MaxDate. Periods is left
        /// unchanged.
        /// </summary>
        public void ClearRecurrence()
        {
            this.Type = RecurrenceType.None;
            this.Interval = 1;
            this.IntervalUnits = TimeUnit.Days;
            this.Dates = string.Empty;
            this.StartDate = System.DateTime.MaxValue;
            this.EndType = RecurrenceEndType.None;
            this.HasEndDate = false;
            this.Occurrences = 10;
            this.EndDate = System.DateTime.MaxValue;
            this.NextDate = Utils.Time.MaxDate;
            return;
        } //ClearRecurrence

        /// <summary>
        /// Sets the status and content flags to true, days before due to zero, clears the next
        /// summary and sets Sequence back to 1. CreateInFolderID, ResetCreateInFolder and
        /// ResetAssignedTo are left unchanged.
        /// </summary>
        public void ClearOptions()
        {
            this.ResetStatus = true;
            this.ResetContent = true;
            this.RecurDaysBeforeDue = 0;
            this.SpecifyNextSummary = false;
            this.NextSummary = string.Empty;
            this.Sequence = 1;
            return;
        } //ClearOptions

        /// <summary>
        /// The enum-typed properties cast to and from int without checking, so a stored number
        /// outside the enum comes back as an unnamed enum value.
        /// </summary>
        public RecurrenceType Type
        {
            get { return ((RecurrenceType)this.Recurrence.Type); }
            set { this.Recurrence.Type = (int)value; }
        } //Type Property

        public int Interval
        {
            get { return(this.Recurrence.Interval); }
            set { this.Recurrence.Interval = value; }
        } //Interval Property

        public TimeUnit IntervalUnits
        {
            get { return ((TimeUnit)this.Recurrence.IntervalUnits); }
            set { this.Recurrence.IntervalUnits = (int)value; }
        } //IntervalUnits Property

        public string Periods
        {
            get { return (this.Recurrence.Periods); }
            set { this.Recurrence.Periods = value; }
        } //Periods Property

        public string Dates
        {
            get { return (this.Recurrence.Dates); }
            set { this.Recurrence.Dates = value; }
        } //Dates Property

        public System.DateTime StartDate
        {
            get { return (this.Recurrence.StartDate); }
            set { this.Recurrence.StartDate = value; }
        } //StartDate Property

        public RecurrenceEndType EndType
        {
            get { return((RecurrenceEndType)this.Recurrence.EndType); }
            set { this.Recurrence.EndType = (int)value; }
        } //EndType Property

        public bool HasEndDate
        {
            get { return (this.Recurrence.HasEndDate); }
            set { this.Recurrence.HasEndDate = value; }
        } //HasEndDate Property

        public int Occurrences
        {
            get { return (this.Recurrence.Occurrences); }
            set { this.Recurrence.Occurrences = value; }
        } //Occurrences Property

        public System.DateTime EndDate
        {
            get { return (this.Recurrence.EndDate); }
            set { this.Recurrence.EndDate = value; }
        } //EndDate Property

        public System.DateTime NextDate
        {
            get { return (this.Recurrence.NextDate); }
            set { this.Recurrence.NextDate = value; }
        } //NextDate Property

        public int CreateInFolderID
        {
            get { return (this.Recurrence.CreateInFolderID); }
            set { this.Recurrence.CreateInFolderID = value; }
        } //CreateInFolderID Property

        public bool ResetCreateInFolder
        {
            get { return (this.Recurrence.ResetCreateInFolder); }
            set { this.Recurrence.ResetCreateInFolder = value; }
        } //ResetCreateInFolder Property

        public bool ResetStatus
        {
            get { return (this.Recurrence.ResetStatus); }
            set { this.Recurrence.ResetStatus = value; }
        } //ResetStatus Property

        public bool ResetContent
        {
            get { return (this.Recurrence.ResetContent); }
            set { this.Recurrence.ResetContent = value; }
        } //ResetContent Property

        public bool ResetAssignedTo
        {
            get { return (this.Recurrence.ResetAssignedTo); }
            set { this.Recurrence.ResetAssignedTo = value; }
        } //ResetAssignedTo Property

        public int RecurDaysBeforeDue
        {
            get { return (this.Recurrence.RecurDaysBeforeDue); }
            set { this.Recurrence.RecurDaysBeforeDue = value; }
        } //RecurDaysBeforeDue Property

        public bool SpecifyNextSummary
        {
            get { return (this.Recurrence.SpecifyNextSummary); }
            set { this.Recurrence.SpecifyNextSummary = value; }
        } //SpecifyNextSummary Property

        public string NextSummary
        {
            get { return (this.Recurrence.NextSummary); }
            set { this.Recurrence.NextSummary = value; }
        } //NextSummary Property

        public int Sequence
        {
            get { return (this.Recurrence.Sequence); }
            set { this.Recurrence.Sequence = value; }
        } //Sequence Property
    } //DBRecurrenceSettings
} //namespace
