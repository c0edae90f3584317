namespace Drabetro.TaskMerlin
{
	using System;
	using System.Windows.Forms;
	using System.Data.OleDb;

	/// <summary>
	/// any recurring item that occurs at regular intervals. The
	///	UI for each format should have two ways to specify the repeat information:
	///
	///	Repeat Pattern
	///			This is the approach that the Outlook uses in its UI
	///			each option causes the UI to change the set of options available.
	///		
	///		Type
	///			Simple - the date will repeat each given interval of chosen semantic timeunit - day/week/month/year
	///			Day - the date will repeat each interval of days, or every weekday
	///			Week - the date will repeat each interval of week, on any of the given days (set of weekdays like mon-fri)
	///			Month - the date will repeat on the given day in each interval (or each time interval) ie each month on the third of the month, or the third weekday of the month.
	///			Year - the date will repeat on the given day of the month in the given month of the year.
	///			
	/// End Pages
	///		Ending Date - the date the date repeats though... if no date, it keeps repeating forever...
	///		Ending specified occurrences - specify number of occurrences
	///	
	///	Repeat Pattern Assumptions for Simple format
	///		Each Day - every 1
	///		Each week on the {day names} - every 1
	///		
	///		Interval/Units timespan for Simple Style ex, 1 week
	///		
	/// </summary>

	[Serializable]
	public class RecurrenceSettings
	{
		public int					Type = 0;
		public int					EndType = 0;
		public bool					HasEndDate = false;
		public bool					ResetCreateInFolder = false;
		public bool					ResetAssignedTo = false;
		public int					RecurDaysBeforeDue = 0;
		public bool					SpecifyNextSummary = false;

		/// <summary>
		/// The repeat period is Interval times IntervalUnits, so an Interval of 1 recurs every
		/// unit. A zero Interval would never advance the date.
		/// </summary>
		public int					Interval = 1;
		public int					IntervalUnits = 5;
		public string				Periods = String.Empty;
		public string				Dates = String.Empty;
		/// <summary>
		/// MaxValue stands for "not set" here and in the other dates. Code that compares these
		/// dates has to treat MaxValue as no date rather than a real far-off date.
		/// </summary>
		public DateTime				StartDate = DateTime.MaxValue;
		/// <summary>
		/// Used only when the end type asks for a count of occurrences. With no end date the item
		/// keeps repeating.
		/// </summary>
		public int					Occurrences = 10;
		public DateTime				EndDate = DateTime.MaxValue;

		// internal settings
		public DateTime				NextDate = DateTime.MaxValue;
		public int					Sequence = 1;

		/// <summary>
		/// -1 means no folder is chosen.
		/// </summary>
		public int					CreateInFolderID = -1;
		public bool					ResetStatus = true;
		public bool					ResetContent = true;
		public string				NextSummary = string.Empty;
	}

	/// <summary>
	/// The recurrence settings that determine how items and determine what happens to those items when they recur.
	/// </summary>
	
	[Serializable]
	public class RepeatSettings
	{
		public Int32				Type = 0;
		public Int32				EndType = 0;
		public bool					HasEndDate;
		public Int32				Interval = 1;
		/// <summary>
		/// The default unit here differs from the default of 5 in RecurrenceSettings, so the two
		/// classes are not interchangeable by their defaults alone.
		/// </summary>
		public Int32				IntervalUnits = 6;	// IntervalUnits
		public DateTime				StartDate = DateTime.MaxValue;
		public DateTime				EndDate = DateTime.MaxValue;
		public string				DateFunction = String.Empty;
	}

	/// <summary>
	/// The settings used with this item
	/// </summary>
	
	[Serializable]
	public class ItemSettings
	{
		/// <summary>
		/// Both settings objects are created here, so they are never null on a new instance. An
		/// instance that has been deserialized still depends on the stored data.
		/// </summary>
		public RecurrenceSettings	Recurrence = new RecurrenceSettings();

		public RepeatSettings		Repeat = new RepeatSettings();

		public DateTime				DateCompleted = DateTime.MaxValue;
		/// <summary>
		/// -1 means no completed folder is set.
		/// </summary>
		public Int32				CompletedFolderID = -1;
	}
}
