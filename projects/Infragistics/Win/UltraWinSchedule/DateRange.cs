using Infragistics.Shared;
using System;

namespace Infragistics.Win.UltraWinSchedule
{
	using System.ComponentModel;

	/// <summary>
	/// Represents a range of dates, used by <see cref="UltraMonthViewMulti"/> and <see cref="UltraDateSelector"/>.
	/// If the range is just one date, both FirstDay and LastDay will return the same <see cref="Day"/>.
	/// </summary>	
	public class DateRange : SubObjectBase
	{
		/// <summary>
		/// Creates a new <see cref="DateRange"/> object.
		/// </summary>
		/// <param name="owningCalendarInfo">The owning <see cref="UltraCalendarInfo"/>object that has access to these Days.</param>
		/// <param name="startDate">A <see cref="System.DateTime"/> representing the first <see cref="Day"/> in the range.</param>
		/// <param name="endDate">A <see cref="System.DateTime"/> representing the last <see cref="Day"/> in the range.</param>
		internal DateRange( UltraCalendarInfo owningCalendarInfo, DateTime startDate, DateTime endDate )
		{
			// Every accessor dereferences owningCalendarInfo without checking it, so null is
			// refused here.
			if ( owningCalendarInfo == null )
			{
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_7"));
			}

			this.owningCalendarInfo = owningCalendarInfo;

			// Reset normalizes the order and strips the time, so StartDate is never after EndDate.
			this.Reset( startDate, endDate );
		}
		
		/// <summary>
		/// Returns the first <see cref="Day"/> in the range.
		/// </summary>
        public Day FirstDay
		{
			get
			{
				if (this.firstDay == null)
				{
					// Created when first read (the true argument) and cached until Reset.
					this.firstDay = this.owningCalendarInfo.GetDay(this.startDate, true);
				}
				return firstDay;
			}
		}

		/// <summary>
		/// Returns the last <see cref="Day"/> in the range.
		/// </summary>		
        public Day LastDay	
		{
			get
			{
				if (this.lastDay == null)
				{
					this.lastDay = this.owningCalendarInfo.GetDay(this.endDate, true);
				}
				return this.lastDay;
			}
		}

		/// <summary>
		/// Returns the end date of the range.
		/// </summary>
        public DateTime EndDate
		{
			get 
			{
				return this.endDate;
			}
		}

		/// <summary>
		/// Returns the start date of the range.
		/// </summary>
        public DateTime StartDate
		{
			get 
			{
				return this.startDate;
			}
		}
		
		/// <summary>
		/// Sets the start and end date fields. If the start date is after the end date, exchanges those days.
		/// </summary>
		/// <param name="startDate">The new startDate.</param>
		/// <param name="endDate">The new endDate.</param>
		internal void Reset(DateTime startDate, DateTime endDate)
		{
			// Equal dates take the else branch, which gives the same result, so a single-day range
			// works.
			if (startDate < endDate)
			{
				this.startDate = UltraCalendarInfo.RemoveTime(startDate);
				this.endDate = UltraCalendarInfo.RemoveTime(endDate);
			}
			else
			{
				// The dates are swapped so the range always runs forward. For example, 10 May to 3
				// May is stored as 3 May to 10 May.
				this.endDate = UltraCalendarInfo.RemoveTime(startDate);
				this.startDate = UltraCalendarInfo.RemoveTime(endDate);
			}

			this.firstDay = null;
			this.lastDay = null;
			// Cached days are dropped, so the next read of FirstDay, LastDay or Days is built from
			// the new dates.
			this.days = null;
		}

		/// <summary>
		/// Returns the <see cref="DaysCollection"/> between the StartDate and the EndDate.
		/// </summary>
		public DaysCollection Days
		{
			get
			{
				if (this.days == null)
				{
					this.days = new DaysCollection( this.CalendarInfo );

					// Both ends are included. Dates that are not selectable are left out, so Days
					// can hold fewer entries than the span, or none.
					for (DateTime dt = startDate, end = endDate; dt <= end; dt = dt.AddDays(1))
					{
						if ( this.CalendarInfo.IsDateSelectable(dt) )
							this.days.Add(this.CalendarInfo.GetDay(dt, true));
					}

					// Sent only when the collection is rebuilt, not on reads that hit the cache.
					this.NotifyPropChange( PropertyIds.SelectedDays );
				}
				return this.days;
			}
		}

		internal bool IsDateInRange(DateTime date)
		{
			// Time is stripped before comparing, so any time on EndDate's day counts as in range.
			DateTime dateWithoutTime = UltraCalendarInfo.RemoveTime(date);
			if ((dateWithoutTime >= this.startDate) && (dateWithoutTime <= this.endDate))
			{
				return true;
			}
			return false;
		}


        /// <summary>
		/// The CalendarInfo this DateRange is bound to.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable( false )]
        public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.owningCalendarInfo;
			}
		}

		/// <summary>
		/// Only Days is dropped here; FirstDay and LastDay stay cached because the dates have not
		/// changed.
		/// </summary>
		internal void ClearDaysCollection()
		{
			this.days = null;
		}


        #region Private Variables

        private UltraCalendarInfo owningCalendarInfo;

		/// <summary>
		/// These defaults are replaced at once by Reset in the constructor.
		/// </summary>
		private DateTime startDate = DateTime.MinValue;
		private DateTime endDate = DateTime.MaxValue;
		private Day firstDay;
		private Day lastDay;
		private DaysCollection days;

        #endregion  // Private Variables
	}
}
