/*
 * Shares one Windows Forms timer and one static event among every attached handler, and tracks
 * only the earliest pending reminder time. Attach and NextNotification lower that time and re-arm
 * the timer. When the timer ticks or the system clock changes, InternalTimeElapsed raises
 * TimeElapsed. The handlers then report their next due time through
 * TimeElapsedEventArgs.NextNotification, and that value becomes the new reminder time. Detach
 * stops the timer once the last handler is removed.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Microsoft.Win32;

namespace Infragistics.Win.UltraWinSchedule
{
	internal class TimerServer
	{
		/// <summary>
		/// Applies only until the first Attach or NextNotification call, since both recompute the
		/// interval from NextReminder.
		/// </summary>
		private const int intervalDefault = 60000;
		private const int intervalMin = 1000;
		private static System.Windows.Forms.Timer timer = null;
		private static event TimeElapsedEventHandler TimeElapsed = null;

		private static System.DateTime nextReminderDefault = DateTime.MaxValue;
		private static System.DateTime nextReminder = nextReminderDefault;
		
		static TimerServer()
		{
			TimerServer.timer = Utilities.CreateTimer();
			TimerServer.timer.Interval = TimerServer.intervalDefault;
			TimerServer.timer.Tick += new System.EventHandler(OnTimerElapsed);
			// A change to the system clock runs the same check as a tick, so reminders that a
			// clock jump has made due fire without waiting for the timer.
			SystemEvents.TimeChanged += new System.EventHandler(OnSystemTimeChanged);
		}

		/// <summary>
		/// The interval is recomputed before the handler is added, so enabling the timer here
		/// starts it with a delay matched to the new reminder time.
		/// </summary>
		public static void Attach(DateTime reminderTime, TimeElapsedEventHandler timeElapsedHandler)
		{
			TimerServer.NextNotification = reminderTime;
			TimerServer.timer.Interval = GetInterval();
			TimeElapsed += timeElapsedHandler;
			if (!TimerServer.timer.Enabled)
				TimerServer.timer.Enabled = true;
		}

		private static DateTime NextReminder
		{
			get
			{
				return TimerServer.nextReminder;
			}
			// A stored reminder already in the past is dropped first, so a later value can replace
			// it; otherwise only an earlier value wins, and DateTime.MaxValue always resets it.
			set
			{
				if (TimerServer.nextReminder < DateTime.Now)
					TimerServer.nextReminder = DateTime.MaxValue;
				if (value < nextReminder)
					TimerServer.nextReminder = value;
				if (value == DateTime.MaxValue)
					TimerServer.nextReminder = value;
			}
		}

		public static DateTime NextNotification
		{
			get
			{
				return NextReminder;
			}
			set
			{
				// Only one date time (the minimum) can be accessed at a time.
				if (value >= NextReminder && 
					NextReminder != DateTime.MinValue &&
					TimerServer.timer.Enabled)
					return;

				// The guard above skips this whenever the timer is running and the value is not
				// earlier than the current reminder.
				NextReminder = value;
				
				TimerServer.timer.Interval = GetInterval();

				if (!TimerServer.timer.Enabled)
					TimerServer.timer.Enabled = true;
			}
		}

		/// <summary>
		/// This is used internally (eg. when empty appointments/avariable
		/// appointments need to display reminders).
		/// </summary>
		internal static void CheckAppointmentReminders(DateTime time)
		{
			//NOTE:  We can call this method directly because it becomes a 'no-op'
			//if there is nothing to do.
			TimerServer.FireTimeElapsedEvent(time, true);
		}

		public static void Detach(TimeElapsedEventHandler timeElapsedHandler)
		{
			// Clearing NextReminder to MaxValue goes through the setter's MaxValue rule, so the
			// next Attach starts from an empty state.
			TimeElapsed -= timeElapsedHandler;
			if (TimerServer.TimeElapsed == null)
			{
				TimerServer.timer.Enabled = false;
				TimerServer.NextReminder = DateTime.MaxValue;
			}
		}

		private static void OnTimerElapsed(object sender, System.EventArgs e)
		{
			TimerServer.InternalTimeElapsed();
		}

		private static void OnSystemTimeChanged(object sender, System.EventArgs e)
		{
			TimerServer.InternalTimeElapsed();
		}

		private static void InternalTimeElapsed()
		{
			if (!TimerServer.timer.Enabled)
				return;

			// Stopping here keeps the tick from repeating while the handlers run; the timer
			// restarts only if the refreshed NextReminder is still in the future.
			TimerServer.timer.Stop();
			
			if (TimerServer.TimeElapsed == null)
				return;

			DateTime currentTime = DateTime.Now;
			if (NextReminder <= currentTime)
				TimerServer.FireTimeElapsedEvent(currentTime);
			if (NextReminder > currentTime)
			{
				TimerServer.timer.Interval = GetInterval();
				TimerServer.timer.Start();
			}
		}

		/// <summary>
		/// Clamps the wait to between intervalMin and int.MaxValue milliseconds: a reminder 2.5 s
		/// away gives 2500, a past reminder gives 1000, and MaxValue gives int.MaxValue.
		/// </summary>
		private static int GetInterval()
		{
			int interval = TimerServer.intervalMin;
			
			TimeSpan intervalSpan = NextReminder.Subtract(System.DateTime.Now);
			if (intervalSpan.TotalMilliseconds > int.MaxValue)
				interval = int.MaxValue;
			else if (intervalSpan.TotalMilliseconds < TimerServer.intervalMin)
				interval = TimerServer.intervalMin;
			else
				interval = (int)Math.Round(intervalSpan.TotalMilliseconds);

			return interval;
		}

		private static void FireTimeElapsedEvent(DateTime signalTime)
		{
			FireTimeElapsedEvent(signalTime, false);
		}

		private static void FireTimeElapsedEvent(DateTime signalTime, bool immediate)
		{
			if (TimerServer.TimeElapsed == null)
				return;

			TimeElapsedEventArgs e = new TimeElapsedEventArgs(signalTime, immediate);
			TimerServer.TimeElapsed(null, e);

			// MinValue means no handler set NextNotification, so the reminder is cleared to
			// MaxValue.
			if (e.NextNotification == DateTime.MinValue)
			{
				TimerServer.NextReminder = DateTime.MaxValue;
			}
			else
				TimerServer.NextReminder = e.NextNotification;
		}

	}

	internal class TimeElapsedEventArgs : EventArgs
	{
		private DateTime signalTime;
		private DateTime nextDueTime = DateTime.MinValue;
		private bool immediate;

		internal TimeElapsedEventArgs(DateTime signalTime, bool immediate)
		{
			this.signalTime = UltraCalendarInfo.RemoveSeconds(signalTime);
			this.immediate = immediate;
		}

		public DateTime NextNotification
		{
			get
			{
				return UltraCalendarInfo.RemoveSeconds(nextDueTime);
			}
			// Keeps the earliest value at or after the signal time, with each time passed through
			// RemoveSeconds. For a 9:00 signal, setting 9:30 and then 9:15 leaves 9:15, while 8:45
			// is ignored. The first value is accepted only if it is later than the signal.
			set
			{
				this.nextDueTime = UltraCalendarInfo.RemoveSeconds(this.nextDueTime);
				this.signalTime = UltraCalendarInfo.RemoveSeconds(this.signalTime);
				value = UltraCalendarInfo.RemoveSeconds(value);

				if (this.nextDueTime < this.signalTime)
				{
					if (value > this.signalTime )
					this.nextDueTime = value;
				}
				else if (value < this.nextDueTime &&
					value >= this.signalTime)
					this.nextDueTime = value;
			}
		}

		public DateTime SignalTime
		{
			get
			{
				return UltraCalendarInfo.RemoveSeconds(signalTime);
			}
		}

		public bool Immediate 
		{
			get
			{
				return this.immediate;
			}
		}
	}
}
