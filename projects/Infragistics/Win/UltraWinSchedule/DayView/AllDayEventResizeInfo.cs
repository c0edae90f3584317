/*
 * Holds the state of an all day appointment while it is being resized, so that a cancelled resize
 * can put the appointment back. The constructor captures the appointment's start and end and the
 * dragged edge. Reset clears everything. Once Reset has run, RestoreOriginalAppointmentInfo has no
 * appointment and does nothing.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	#region AllDayEventResizeInfo

	// Added class to encapsulate info about the all day event currently being resized.
	internal class AllDayEventResizeInfo
	{
		internal bool wasMoved;
		internal DateTime originalStartDateTime = DateTime.MinValue;
		internal DateTime originalEndDateTime = DateTime.MinValue;
		/// <summary>
		/// Starts at the dragged edge: the start date for a left resize, the end date for a right
		/// one. It stays MinValue for any other direction.
		/// </summary>
		private DateTime lastResizeDate = DateTime.MinValue;

		private Appointment appointmentBeingResized = null;
		private ResizeDirection resizeDirection;

		#region Constructor

		/// <summary>
		/// The appointment is read at once, so it must not be null here.
		/// </summary>
		public AllDayEventResizeInfo( Appointment appointmentBeingResized, 
			ResizeDirection resizeDirection )
		{
			this.appointmentBeingResized = appointmentBeingResized;
			this.originalStartDateTime = appointmentBeingResized.StartDateTime;
			this.originalEndDateTime = appointmentBeingResized.EndDateTime;
			this.resizeDirection = resizeDirection;

			switch ( this.resizeDirection )
			{
				case ResizeDirection.Left:
					this.lastResizeDate = this.appointmentBeingResized.StartDateTime;
					break;
				case ResizeDirection.Right:
					this.lastResizeDate = this.appointmentBeingResized.EndDateTime;
					break;
			}
		}

		#endregion //Constructor

		#region Properties

		#region AppointmentBeingResized
		public Appointment AppointmentBeingResized
		{
			get { return this.appointmentBeingResized; }
			set { this.appointmentBeingResized = value; }
		}
		#endregion //AppointmentBeingResized

		#region IsRightResize
		/// <summary>
		/// Both this and IsLeftResize return false after Reset, since the direction becomes
		/// Undefined.
		/// </summary>
		public bool IsRightResize
		{
			get { return this.resizeDirection == ResizeDirection.Right; }
		}
		#endregion //IsRightResize

		#region IsLeftResize
		public bool IsLeftResize
		{
			get { return this.resizeDirection == ResizeDirection.Left; }
		} 
		#endregion //IsLeftResize

		#region LastResizeDate
		/// <summary>
		/// Gets/sets the last one reported by the mouse move
		/// </summary>
		public DateTime LastResizeDate
		{
			get { return this.lastResizeDate; }
			set { this.lastResizeDate = value; }
		}
		#endregion //LastResizeDate

		#endregion //Properties

		#region Methods

		#region Reset
		public void Reset()
		{
			this.appointmentBeingResized = null;
			this.originalStartDateTime = DateTime.MinValue;
			this.originalEndDateTime = DateTime.MinValue;
			this.lastResizeDate = DateTime.MinValue;
			this.resizeDirection = ResizeDirection.Undefined;
			this.wasMoved = false;
		} 
		#endregion //Reset

		#region RestoreOriginalAppointmentInfo
		/// <summary>
		/// Writes back the start and end captured by the constructor. Call it before Reset, because
		/// Reset nulls the appointment.
		/// </summary>
		public void RestoreOriginalAppointmentInfo()
		{
			if (this.appointmentBeingResized != null)
			{
				this.appointmentBeingResized.StartDateTime = this.originalStartDateTime;
				this.appointmentBeingResized.EndDateTime = this.originalEndDateTime; 
			}
		}
		#endregion //RestoreOriginalAppointmentInfo

		#endregion //Methods
	}

	#endregion //AllDayEventResizeInfo
}
