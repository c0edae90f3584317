using System;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Start and duration of a task.
    /// </summary>
	internal class TaskTimeInfo
	{
		#region Member Variables

        private DateTime start = new DateTime();		

		private TimeSpan duration = new TimeSpan();

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="TaskTimeInfo"/>.
		/// </summary>
		/// <param name="start">Start time.</param>
		/// <param name="duration">Duration.</param>
        public TaskTimeInfo(DateTime start, TimeSpan duration)
		{
			this.start = start;
			this.duration = duration;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="TaskTimeInfo"/>.
		/// </summary>
		/// <param name="start">Start time.</param>
		/// <param name="end">End time.</param>
        public TaskTimeInfo(DateTime start, DateTime end)
		{
			if ( end < start )
			{
				// Rejects a negative span; an end equal to start gives a zero duration.
				throw new ArgumentException("end");
			}

			this.start = start;
			// The stored duration is exact; only the Duration getter rounds it through
			// ActivityBase.Ceiling.
			this.duration = end.Subtract( this.start );
		}

		#endregion Constructor

		#region Properties

		#region Public Properties

		/// <summary>
		/// Start time of the task.
		/// </summary>
        public DateTime Start
		{
			get
			{
				return this.start;
			}
		}

		/// <summary>
		/// Duration of the task.
		/// </summary>
		public TimeSpan Duration
		{
			get
			{
				// The rounded value is what callers see, so Duration can differ from End minus
				// Start.
				return ActivityBase.Ceiling( this.duration );
			}
		}

        public DateTime End
        {
            get
            {
                // End uses the unrounded duration, which keeps it equal to the end passed to the
                // constructor.
                return this.start.Add(this.duration);
            }
        }

		#endregion Public Properties

		#endregion Properties
    }
}
