namespace Infragistics.Win.UltraWinSchedule
{
    using System;
	using System.Collections;

	// We need to store the lastTotalTimeSlotsSpanned value persistently so when we resize an 
	// appt from the bottom and drag above the first slot it won't mess up.  We always want to resize
	// according to the bottom of the appointment.
	internal class AppointmentResizeData
	{
		// if resizing from the bottom then resizing will
		// go off the endDateTime of the appointment otherwise
		// it will base it from the startDateTime of the appointment.
		private int lastTotalTimeSlotsSpanned;
		/// <summary>
		/// Resizing from the bottom moves the end time and keeps the start fixed; otherwise the
		/// start moves against the original end.
		/// </summary>
		private bool resizingFromBottom = true;
		private bool resizing = false;

        private DateTime	originalApptStartTime;
        private DateTime    originalApptEndTime;
		private Appointment appointment;
		private int pivotTimeSlotOverallPosition;
		private bool wasMoved;

		internal AppointmentResizeData()
		{
		}

		internal void StartResize(bool resizingFromBottom, Appointment appointment,
			int pivotTimeSlotOverallPosition)
		{
            // Locked or null appointments leave the previous state untouched, so Resizing stays as
            // it was.
            if (null == appointment || appointment.LockedResolved)
                return;

			this.resizing = true;
			this.resizingFromBottom = resizingFromBottom;
			this.appointment = appointment;
			// The original times are kept so the resize can be measured against, or restored to,
			// the appointment as it was before the drag.
			this.originalApptStartTime = this.appointment.StartDateTime;
			this.originalApptEndTime = this.appointment.EndDateTime;			
			this.pivotTimeSlotOverallPosition = pivotTimeSlotOverallPosition;			
		}

        /// <summary>
        /// LastTotalTimeSlotsSpanned and the original times are not cleared here; only the resizing
        /// flag, the appointment and the moved flag are reset.
        /// </summary>
        internal void EndResize()
        {
			this.resizing = false;
			this.appointment = null;
			// Reset the flag that we have set if the
			// appt was moved during the resize
			//
			this.wasMoved = false;
        }

		internal Appointment Appointment
		{
			get { return this.appointment; }
		}

		internal int LastTotalTimeSlotsSpanned
		{
			get { return this.lastTotalTimeSlotsSpanned; }
			set { this.lastTotalTimeSlotsSpanned = value; }
		}
        internal bool Resizing
        {
            get { return this.resizing; }
        }
		
		internal bool ResizingFromBottom
		{
			get { return this.resizingFromBottom; }
		}
		internal DateTime OriginalAppointmentStartTime
		{
			get { return this.originalApptStartTime; }
		}
		
		internal DateTime OriginalAppointmentEndTime
		{
			get { return this.originalApptEndTime; }
		}

		internal int PivotTimeSlotOverallPosition
		{
			get { return this.pivotTimeSlotOverallPosition; }
		}

		internal bool WasMoved
		{
			get 
			{
				return this.wasMoved; 
			}
			set 
			{
				this.wasMoved = value; 
			}
		}
	}

	
	// Helps manage the moving of an appointment between Days.  We need to keep
	// track of information that needs to persist.
	internal class AppointmentDragData
	{	    	    
	    internal Appointment		PrimaryAppointment;
		internal DateTime			LastAllDayEventAreaDragDate;

        internal Infragistics.Win.UltraWinSchedule.DayView.TimeSlotUIElement LastTimeSlot = null;
	    internal DateTime	        LastDateTime = DateTime.MinValue;
	    internal ArrayList	        DuplicatedAppointments;
        internal ArrayList		    HoldAppointmentInfo;
        internal bool		        ReceivedInitialTimeSlotDrag;
        internal DateTime	        OriginStartDateTime;
        internal DateTime	        OriginEndDateTime;
        internal Owner			    OriginOwner;
        internal Infragistics.Win.UltraWinSchedule.DayView.TimeSlotUIElement	InitialTimeSlot;
        internal Owner				LastOwner;
        internal bool				LastDragWasInAllDayEventArea;
        internal bool               CopyStatusChangingProcessedForKeyDown;

    
        private UltraDayView	dayView;
        
        internal AppointmentDragData(
            UltraDayView dayView,
            Appointment primaryAppointment,
            DateTime originStartDateTime,
            DateTime originEndDateTime,
            Owner originalOwner )
        {
            this.dayView				= dayView;			
            this.PrimaryAppointment		= primaryAppointment;
            this.OriginStartDateTime	= originStartDateTime;
            this.OriginEndDateTime		= originEndDateTime;
            this.OriginOwner			= originalOwner;
            this.LastOwner				= OriginOwner;

            // Create a help collections for our appointment and a new list containing 
            // all the selected appointments, setting up our initialization variables
            this.DuplicatedAppointments = new ArrayList(this.dayView.CalendarInfo.SelectedAppointments.Count);
            this.HoldAppointmentInfo	= new ArrayList(this.dayView.CalendarInfo.SelectedAppointments.Count);	
            
            TimeSpan offset			    = new TimeSpan(0); 
            bool isDisplayInAllDayEvent = false;
            DateTime dt;
        
            // Store all the appointment information.  
            // This will be used in determining where we 
            // are so that we might undo our actions if needbe
			foreach ( Appointment appt in this.dayView.CalendarInfo.SelectedAppointments )
			{
				isDisplayInAllDayEvent = dayView.DisplayAppointmentInAllDayEventArea(appt);

                dt = originStartDateTime;

                // For appointments shown in the all-day area, the drag date is combined with the
                // appointment's own time of day. For example, a drag origin of Tue 14:00 and a
                // start at 09:00 give Tue 09:00, so only the day part counts toward the offset.
                if (isDisplayInAllDayEvent)
                {
                    dt = dt.Add(appt.StartDateTime.TimeOfDay);
                    dt = dt.Subtract(originStartDateTime.TimeOfDay);
                }

				// Offset of the drag origin relative to the appointment's start.
				offset = dt - appt.StartDateTime;
            
				HoldAppointmentInfo.Add( new AppointmentInfo( appt, appt.StartDateTime, appt.EndDateTime, appt.AllDayEvent,isDisplayInAllDayEvent, offset, appt.Owner) );
				
            }

            // Setup our initialization values
            this.LastAllDayEventAreaDragDate	= new DateTime(1,1,1);
            this.ReceivedInitialTimeSlotDrag	= false;
        }

        internal AppointmentInfo GetAppointmentInfo( Appointment appt )
        {
			// The match uses IsSameAppointment rather than reference equality; null means the
			// appointment was not selected when the drag began.
			foreach ( object o in this.HoldAppointmentInfo )
				if ( ((AppointmentInfo)o).Appt.IsSameAppointment( appt ) )
					return o as AppointmentInfo;

			return null;
        }
    }


    internal class AppointmentInfo
    {
        internal Appointment Appt;
        internal Owner								OriginalOwner;
        internal DateTime							OriginalStartDateTime;
        internal DateTime							OriginalEndDateTime;
        internal bool								OriginalAllDayEvent;
        internal bool								OriginalDisplayInAllDayEventArea;
        internal TimeSpan							OriginalOffsetFromPrimaryAppointment;
        internal bool								DatesAdjusted;


        internal AppointmentInfo(Appointment appt, 
			DateTime startTime, DateTime endTime, bool allDayEvent, bool displayInAllDayEventArea, 
			TimeSpan originalOffsetFromPrimaryAppointment, Owner originalOwner )
		{
			Appt = appt;
			OriginalStartDateTime = startTime;
			OriginalEndDateTime	= endTime;
			OriginalAllDayEvent	= allDayEvent;
			OriginalDisplayInAllDayEventArea = displayInAllDayEventArea;
			OriginalOffsetFromPrimaryAppointment = originalOffsetFromPrimaryAppointment;
			DatesAdjusted = false;
			OriginalOwner = originalOwner;
			       
        }
    }
}
