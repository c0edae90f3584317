/*
 * Event data that pairs an edited recurrence, which is required, with the original one, which may
 * be null. It also holds three outcomes a handler may set: SaveChanges and CloseDialog, both true
 * by default, and a Message that starts empty.
 */
using System;

namespace Infragistics.Win.UltraWinSchedule
{
	public class ValidateAppointmentRecurrenceEventArgs : EventArgs
	{
		private AppointmentRecurrence recurrence;
		private AppointmentRecurrence originalRecurrence;
		private bool saveChanges = true;
		private bool closeDialog = true;
		private string message = string.Empty;

		public ValidateAppointmentRecurrenceEventArgs( AppointmentRecurrence recurrence, AppointmentRecurrence originalRecurrence )
		{
			// Only the edited recurrence is checked, so a null originalRecurrence is stored as is
			// and readers of OriginalRecurrence must allow for null.
			if ( recurrence == null )
				throw new ArgumentNullException();

			this.recurrence = recurrence;
			this.originalRecurrence = originalRecurrence;
		}

		public bool SaveChanges
		{
			get
			{
				return this.saveChanges;
			}

			set
			{
				this.saveChanges = value;
			}
		}

		public bool CloseDialog
		{
			get
			{
				return this.closeDialog;
			}

			set
			{
				this.closeDialog = value;
			}
		}

		public AppointmentRecurrence OriginalRecurrence
		{
			get
			{
				return this.originalRecurrence;
			}
		}

		public AppointmentRecurrence Recurrence
		{
			get
			{
				return this.recurrence;
			}
		}

		public string Message
		{
			get
			{
				return this.message;
			}

			set
			{
				this.message = value;
			}
		}

	}
}
