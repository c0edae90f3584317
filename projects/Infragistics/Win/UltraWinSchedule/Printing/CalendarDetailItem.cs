/*
 * Pairs one appointment with the text and measurements used to lay it out in a calendar details
 * printout. The constructor fixes the appointment and the print manager. Every other value is a
 * plain field that stays at its default (null, false or zero) until a caller assigns it, so layout
 * code must fill in the heights, widths and strings before anything reads them.
 */
namespace Infragistics.Win.UltraWinSchedule.Printing
{
		/// <summary>
		/// Holds the appointment as well as the information to print it.
		/// </summary>
		internal class CalendarDetailItem
		{
	#region Private Data Members

			private PrintManager printManager;
			private Appointment appointment;
			private string description;
			/// <summary>
			/// Starts as false and changes only through IsFirstInstance, which stores whatever the
			/// caller assigns.
			/// </summary>
			private bool isFirstInstance;
			/// <summary>
			/// Backs TotalAppointmentHeight and is stored exactly as assigned. It is not computed
			/// from apptHeaderHeight and apptDetailsHeight, so a caller that changes either of
			/// those must update this value itself.
			/// </summary>
			private int apptHeight;

			/// <summary>
			/// The date header this item is printed under. It is null until a caller assigns it
			/// after construction.
			/// </summary>
			private DateHeaderInfo dateHeader;
			/// <summary>
			/// Width reserved for the time range text, stored as given. The class does not measure
			/// timeRange to get it.
			/// </summary>
			private int apptTimeRangeWidth;

			private int apptHeaderHeight;
			private int apptDetailsHeight;
			private string timeRange;
			private string appointmentInfo;
	#endregion

	#region Constructor

			/// <summary>
			/// Only the appointment and print manager are captured here. No caption text or height
			/// is computed at construction.
			/// </summary>
			internal CalendarDetailItem(Appointment appointment, PrintManager printManager)
			{
				this.appointment = appointment;
				this.printManager = printManager;

			}
	#endregion

			#region Properties


			#region Appointment

			internal Appointment Appointment
			{
				get
				{
					return this.appointment;
				}
			}

			#endregion
	        
			#region IsFirstInstance

			internal bool IsFirstInstance
			{
				get
				{
					return this.isFirstInstance;
				}
				set
				{
					this.isFirstInstance = value;
				}
			}

			#endregion

			#region Description

			internal string Description
			{
				get
				{
					return this.description;
				}
				set
				{
					this.description = value;
				}
			}

			#endregion

	#region TotalAppointmentHeight

			internal int TotalAppointmentHeight
			{
				get
				{
					return this.apptHeight;
				}
				set
				{
					this.apptHeight = value;
				}
			}

			#endregion

	        #region DateHeader

			internal DateHeaderInfo DateHeader
			{
				get
				{
					return this.dateHeader;
				}
				set
				{
					this.dateHeader = value;
				}
			}

			#endregion //DateHeader

			#region AppointmentTimeRangeWidth

			internal int AppointmentTimeRangeWidth
			{
				get { return this.apptTimeRangeWidth; }
				set { this.apptTimeRangeWidth = value; }
			}

			#endregion //AppointmentTimeRangeWidth

			#region AppointmentHeaderHeight
			internal int AppointmentHeaderHeight
			{
				get
				{
					return this.apptHeaderHeight;
				}
				set
				{
					this.apptHeaderHeight = value;
				}
			}
			#endregion

			#region AppointmentDescriptionHeight
			internal int AppointmentDetailsHeight
			{
				get
				{
					return this.apptDetailsHeight;
				}
				set
				{
					this.apptDetailsHeight = value;
				}
			}

			#endregion

			#region TimeRange
			internal string TimeRange
			{
				get
				{
					return this.timeRange;
				}
				set
				{
					this.timeRange = value;
				}
			}
			#endregion

			#region AppointmentInfo
			internal string AppointmentInfo
			{
				get
				{
					return this.appointmentInfo;
				}
				set
				{
					this.appointmentInfo = value;
				}
			}

			#endregion

	#endregion
		}
}
