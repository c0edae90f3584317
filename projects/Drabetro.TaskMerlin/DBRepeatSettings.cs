/*
 * Wraps a RepeatSettings object and exposes its integer fields as typed enum properties, with
 * clear and copy helpers. Every property reads and writes the Repeat field directly, casting enums
 * to and from int.
 */
namespace Drabetro.TaskMerlin
{
	using System;

	public class DBRepeatSettings
	{
		public RepeatSettings Repeat;

		// Constructors:
		public DBRepeatSettings()
		{
			Repeat = new RepeatSettings();
		}

		internal DBRepeatSettings(RepeatSettings repeat)
		{
			Repeat = repeat;
		}

		internal DBRepeatSettings(DBRepeatSettings repeat)
		{
			Repeat = new RepeatSettings();
			Assign(repeat);
		}

		/// <summary>
		/// Copies the seven repeat properties one by one through the setters.
		/// </summary>
		public void Assign(DBRepeatSettings repeat)
		{
			Type = repeat.Type;
			Interval = repeat.Interval;
			IntervalUnits = repeat.IntervalUnits;
			StartDate = repeat.StartDate;
			EndType = repeat.EndType;
			HasEndDate = repeat.HasEndDate;
			EndDate = repeat.EndDate;
		}
	
		public void ClearAll()
		{
			ClearRepeat();
		}

		public void ClearRepeat()
		{
			// Cleared state is no repeat, a one-day interval, no end, and DateTime.MaxValue for
			// both dates.
			Type = RepeatType.None;
			Interval = 1;
			IntervalUnits = TimeUnit.Days;
			StartDate = DateTime.MaxValue;
			EndType = RepeatEndType.None;
			HasEndDate = false;
			EndDate = DateTime.MaxValue;
		}

		///////////////////////
		// Repeat Properties
		public RepeatType Type
		{
			get { return (RepeatType)Repeat.Type; }
			set { Repeat.Type = (int)value; }
		}

		public bool IsRepeating
		{
			// Only Type decides this; the interval and dates are ignored.
			get { return Type != RepeatType.None; }
		}

		public int Interval
		{
			get { return Repeat.Interval; }
			set { Repeat.Interval = value; }
		}

		public TimeUnit IntervalUnits
		{
			get { return (TimeUnit)Repeat.IntervalUnits; }
			set { Repeat.IntervalUnits = (int)value; }
		}

		public DateTime StartDate
		{
			get { return Repeat.StartDate; }
			set { Repeat.StartDate = value; }
		}

		public RepeatEndType EndType
		{
			get { return (RepeatEndType)Repeat.EndType; }
			set { Repeat.EndType = (int)value; }
		}

		public bool HasEndDate
		{
			get { return Repeat.HasEndDate; }
			set { Repeat.HasEndDate = value; }
		}

		public DateTime EndDate
		{
			get { return Repeat.EndDate; }
			set { Repeat.EndDate = value; }
		}
	}
}
