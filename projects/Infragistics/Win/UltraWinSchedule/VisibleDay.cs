using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.WeekView;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represent a day in a UltraDayView.
	/// </summary>
	public class VisibleDay : SubObjectBase, ISelectableItem
	{
		#region Private Members

		private UltraDayView dayView;
		private DateTime date;
		private string text = string.Empty;

		#endregion Private Members

		#region Constructor
		
		/// <summary>
		/// Stores only the date and the owning view; the Day and its appointments are looked up on
		/// demand.
		/// </summary>
		internal VisibleDay( UltraDayView dayView, DateTime date )
		{
            this.dayView = dayView;
            this.date = date;
        }

		#endregion Constructor

		#region GetAppointments
		/// <summary>
		/// Returns a AppointmentsSubsetCollection that represents a set of appointments that 
        /// occur between the specified timeslot.
		/// </summary>
		/// <param name="timeSlot">Represents the time interval from which the appointments are selected.</param>
		/// <returns></returns>
		public AppointmentsSubsetCollection GetAppointments(TimeSlot timeSlot)
		{
			return GetAppointments(timeSlot.StartTime, timeSlot.EndTime);
		}

		/// <summary>
		/// Returns a AppointmentsSubsetCollection that represents a set of appointments that 
        /// occur between the specified dates.
		/// </summary>
		/// <param name="startTime">The starting dateTime</param>
		/// <param name="endTime">The ending DateTime</param>
		/// <returns></returns>
		public AppointmentsSubsetCollection GetAppointments(DateTime startTime, DateTime endTime)
		{
			// Only the hour and minute of each argument are used, placed on this visible day's
			// date (a later end at midnight becomes the following midnight), and seconds are
			// dropped. Reversed arguments are swapped, so start is never
			// after end.
			DateTime start, end;
            if (startTime <= endTime)
            {
                start = new DateTime(date.Year, date.Month, date.Day, startTime.Hour, startTime.Minute, 0);
                end = new DateTime(date.Year, date.Month, date.Day, endTime.Hour, endTime.Minute, 0);
                if (endTime.TimeOfDay == TimeSpan.Zero && endTime > startTime)
                    end = end.AddDays(1);
            }
            else
            {
                start = new DateTime(date.Year, date.Month, date.Day, endTime.Hour, endTime.Minute, 0);
                end = new DateTime(date.Year, date.Month, date.Day, startTime.Hour, startTime.Minute, 0);
                if (startTime.TimeOfDay == TimeSpan.Zero)
                    end = end.AddDays(1);
            }
			return new AppointmentsSubsetCollection(dayView.CalendarInfo, start, end, false);
		}
		#endregion GetAppointments

		#region Properties
        #region Non Browsable
		#region Control
		/// <summary>
		/// Returns the associated UltraDayView control.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public UltraDayView Control
		{
			get
			{
				return dayView;
			}
		}
		#endregion Control

		#region Day
		/// <summary>
		/// Gets the associated Day from the UltraCalendarInfo object.
		/// </summary>
		[ LocalizedCategory( "LC_Data" ),
		LocalizedDescription("LD_VisibleDay_P_Day") ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Day Day
		{
			get
			{
				// Passes true to GetDay on each access; the Day is not cached here.
				return this.Control.CalendarInfo.GetDay( date, true );
			}
		}
		#endregion Day

		#region Date
		/// <summary>
		/// Gets the associated Date for this VisibleDay.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		LocalizedDescription("LD_VisibleDay_P_Date"),
		LocalizedCategory( "LC_Data" ) ]
		public DateTime Date
		{
			get
			{
				return date;
			}
		}
		#endregion Date
		#endregion Non Browsable

		#region Text

		[ LocalizedCategory( "LC_Appearance" ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		LocalizedDescription("LD_VisibleDay_P_Text") ]
		public string Text
		{
			get
			{
				return text;
			}

			set
			{
				// Skips the element refresh and change notification when the text is unchanged.
				if ( value != text )
				{
					text = value;

					// Dirties the header element so the new text is drawn; when no header element
					// is showing, only the notification is sent.
					DayHeaderUIElement elem = this.HeaderUIElement;
					if ( null != elem )
						elem.DirtyChildElements( true );

					this.NotifyPropChange(PropertyIds.Text);
				}
			}
		}

		#region HeaderUIElement

		internal DayHeaderUIElement HeaderUIElement
		{
			get
			{
				// Before the control's UI element exists there is no header element to find.
				if ( null == this.Control.UIElement )
					return null;				

				return this.Control.UIElement.GetDescendant( typeof( Infragistics.Win.UltraWinSchedule.DayView.DayHeaderUIElement ),
					this ) as Infragistics.Win.UltraWinSchedule.DayView.DayHeaderUIElement;
			}
		}

		#endregion HeaderUIElement
		#endregion Text

		#endregion Properties

		#region ISelectableItem Members

		bool ISelectableItem.IsSelectable
		{
			get 
			{
				return true;
			}
		}

		bool ISelectableItem.IsTabStop
		{
			get { return true; }
		}

		bool ISelectableItem.IsDraggable
		{
			get { return false; }
		}

		bool ISelectableItem.IsSelected
		{
			get
			{
				// Selection is judged by date membership in the view's selected days, not by
				// object identity.
				return this.dayView.SelectedVisibleDays.Exists( this.Date );
			}
		}

		#endregion ISelectableItem Members
	}

	
}
