using System;

namespace Drabetro.TaskMerlin {
	#region RECURRENCE SETTINGS
	/// <summary>
	/// Stores all the recurrence settings for a merlin task.
	/// </summary>
	[Serializable]
	public class RecurrenceSettings {
		// recurrence of the task
		public int Type = 0; // default
		public int Interval = 1; // default (should be 1, every X days/weeks/months etc.)
		public int IntervalUnits = 5; // default
		public string Periods = string.Empty; // for tasks recurring on various days/weeks/months
		public string Dates = string.Empty; // for tasks recurring on specified dates
		/// <summary>
		/// DateTime.MaxValue stands for "not set" here and on the other dates; check against it
		/// rather than a nullable value.
		/// </summary>
		public DateTime StartDate = DateTime.MaxValue;
		public int EndType = 0; // default
		public int Occurrences = 10;
		public DateTime EndDate = DateTime.MaxValue;
		public DateTime NextDate = DateTime.MaxValue;	// to store this so you know what the next recurred-task will be called,
														// if specifySummary is set
		public bool HasEndDate = false; // whether an end date is set for recurrence
		public bool HasDueDate = false; // whether the task has a due date
		public int RecurDaysBeforeDue = 0; // defaults to zero
		public int CreateInFolderID = -1;
		public bool ResetStatus = true;
		public bool ResetContent = true;
		public bool SpecifyNextSummary = false;
		public string NextSummary = string.Empty;
		/// <summary>
		/// Starts at 1, so the first instance created is number 1 in the sequence.
		/// </summary>
		public int Sequence = 1;	// number of instances of this created, for the TaskSequence token
	}
	#endregion // RECURRENCE SETTINGS

	#region DOCUMENT SETTINGS
	/// <summary>
	/// Stores saveable settings for a document (notice or task)
	/// </summary>
	[Serializable]
	public class DocumentSettings {
		/// <summary>
		/// Created inline so a new settings object never has a null Recurrence to check for.
		/// </summary>
		public RecurrenceSettings Recurrence = new RecurrenceSettings();
        /// <summary>
        /// MaxValue means the document has not been completed; CompletedFolderID stays -1 meaning
        /// no folder.
        /// </summary>
        public DateTime DateCompleted = DateTime.MaxValue;
        public int CompletedFolderID = -1;
	}
	#endregion // DOCUMENT SETTINGS
}
