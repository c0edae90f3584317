using System;

namespace Infragistics.Win.UltraWinSchedule.Printing
{

	/// <summary>
	/// Event fired when an instance of an UltraDayView control to be used during printing needs to be initialized.
	/// </summary>
	/// <value>This property is of type <see cref="System.EventArgs"/>.</value>
	/// <remarks>
	/// <p class="body">
	/// This event is fired when an instance of an <see cref="Infragistics.Win.UltraWinSchedule.UltraDayView"/>
	/// control used during printing is created to allow initialization of the specified control.
	/// </p>
	/// <p class="body">
	/// Using the <see cref="InitializeDayViewEventArgs.Control"/> property, you can get access to the
	/// instance of the <see cref="Infragistics.Win.UltraWinSchedule.UltraDayView"/> that is being
	/// initialized for the printing operation. 
	/// </p>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.Printing.UltraSchedulePrintDocument.InitializeDayView"/>
	/// </remarks>
	public class InitializeDayViewEventArgs : System.EventArgs
	{
		// member variables
		private UltraDayView dayView = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="InitializeDayViewEventArgs"/> object.
		/// </summary>
		/// <param name="dayView">UltraDayView that triggered event.</param>
		public InitializeDayViewEventArgs ( UltraDayView dayView )
		{
			this.dayView = dayView;
		}

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinSchedule.UltraDayView"/> control being
		/// initialized for a printing operation.
		/// </summary>
		public UltraDayView Control
		{
			get
			{
				return this.dayView;
			}
		} //Control

	} //InitializeDayViewEventArgs

	/// <summary>
	/// Event fired when an instance of an UltraWeekView control to be used during printing needs to be initialized.
	/// </summary>
	/// <value>This property is of type <see cref="System.EventArgs"/>.</value>
	/// <remarks>
	/// <p class="body">
	/// This event is fired when an instance of an <see cref="Infragistics.Win.UltraWinSchedule.UltraWeekView"/>
	/// control used during printing is created to allow initialization of the specified control.
	/// </p>
	/// <p class="body">
	/// Using the <see cref="InitializeWeekViewEventArgs.Control"/> property, you can get access to the
	/// instance of the <see cref="Infragistics.Win.UltraWinSchedule.UltraWeekView"/> that is being
	/// initialized for the printing operation. 
	/// </p>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.Printing.UltraSchedulePrintDocument.InitializeWeekView"/>
	/// </remarks>
	public class InitializeWeekViewEventArgs : System.EventArgs
	{
		// member variables
		private UltraWeekView dayView = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="InitializeWeekViewEventArgs"/> object.
		/// </summary>
		/// <param name="dayView">UltraWeekView control that triggered event.</param>
		public InitializeWeekViewEventArgs ( UltraWeekView dayView )
		{
			this.dayView = dayView;
		}

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinSchedule.UltraWeekView"/> control being
		/// initialized for a printing operation.
		/// </summary>
		public UltraWeekView Control
		{
			get
			{
				return this.dayView;
			}
		} //Control

	} //InitializeWeekViewEventArgs

	/// <summary>
	/// Event fired when an instance of an UltraMonthViewSingle control to be used during printing needs to be initialized.
	/// </summary>
	/// <value>This property is of type <see cref="System.EventArgs"/>.</value>
	/// <remarks>
	/// <p class="body">
	/// This event is fired when an instance of an <see cref="Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle"/>
	/// control used during printing is created to allow initialization of the specified control.
	/// </p>
	/// <p class="body">
	/// Using the <see cref="InitializeMonthViewSingleEventArgs.Control"/> property, you can get access to the
	/// instance of the <see cref="Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle"/> that is being
	/// initialized for the printing operation. 
	/// </p>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.Printing.UltraSchedulePrintDocument.InitializeMonthViewSingle"/>
	/// </remarks>
	public class InitializeMonthViewSingleEventArgs : System.EventArgs
	{
		// member variables
		private UltraMonthViewSingle dayView = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="InitializeMonthViewSingleEventArgs"/> object.
		/// </summary>
		/// <param name="dayView">UltraMonthViewSingle that triggered event.</param>
		public InitializeMonthViewSingleEventArgs ( UltraMonthViewSingle dayView )
		{
			this.dayView = dayView;
		}

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle"/> control being
		/// initialized for a printing operation.
		/// </summary>
		public UltraMonthViewSingle Control
		{
			get
			{
				return this.dayView;
			}
		} //Control

	} //InitializeMonthViewSingleEventArgs

	/// <summary>
	/// Event fired when an instance of an UltraMonthViewMulti control to be used during printing needs to be initialized.
	/// </summary>
	/// <value>This property is of type <see cref="System.EventArgs"/>.</value>
	/// <remarks>
	/// <p class="body">
	/// This event is fired when an instance of an <see cref="Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti"/>
	/// control used during printing is created to allow initialization of the specified control.
	/// </p>
	/// <p class="body">
	/// Using the <see cref="InitializeMonthViewMultiEventArgs.Control"/> property, you can get access to the
	/// instance of the <see cref="Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti"/> that is being
	/// initialized for the printing operation. 
	/// </p>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.Printing.UltraSchedulePrintDocument.InitializeMonthViewMulti"/>
	/// </remarks>
	public class InitializeMonthViewMultiEventArgs : System.EventArgs
	{
		// member variables
		private UltraMonthViewMulti dayView = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="InitializeMonthViewMultiEventArgs"/> object.
		/// </summary>
		/// <param name="dayView">UltraMonthViewMulti that triggered event.</param>
		public InitializeMonthViewMultiEventArgs ( UltraMonthViewMulti dayView )
		{
			this.dayView = dayView;
		}

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti"/> control being
		/// initialized for a printing operation.
		/// </summary>
		public UltraMonthViewMulti Control
		{
			get
			{
				return this.dayView;
			}
		} //Control

	} //InitializeMonthViewMultiEventArgs

	/// <summary>
	/// Event fired when an instance of an UltraTimelineView control to be used during printing needs to be initialized.
	/// </summary>
	/// <value>This property is of type <see cref="System.EventArgs"/>.</value>
	/// <remarks>
	/// <p class="body">
	/// This event is fired when an instance of an <see cref="Infragistics.Win.UltraWinSchedule.UltraTimelineView"/>
	/// control used during printing is created to allow initialization of the specified control.
	/// </p>
	/// <p class="body">
	/// Using the <see cref="InitializeTimelineViewEventArgs.Control"/> property, you can get access to the
	/// instance of the <see cref="Infragistics.Win.UltraWinSchedule.UltraTimelineView"/> that is being
	/// initialized for the printing operation. 
	/// </p>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.Printing.UltraSchedulePrintDocument.InitializeTimelineView"/>
	/// </remarks>
	public class InitializeTimelineViewEventArgs : System.EventArgs
	{
		// member variables
		private UltraTimelineView timeLineView = null;
		/// <summary>
		/// Stays null until set internally; nothing here sets it.
		/// </summary>
		private DateTimeInterval adjustedPrimaryInterval;
		/// <summary>
		/// Adjustment is allowed by default; handlers can turn it off.
		/// </summary>
		private bool allowAdjustmentOfPrimaryInterval = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="InitializeTimelineViewEventArgs"/> object.
		/// </summary>
		/// <param name="timeLineView">UltraTimelineView that triggered event.</param>
		public InitializeTimelineViewEventArgs ( UltraTimelineView timeLineView )
		{
			this.timeLineView = timeLineView;
		}

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinSchedule.UltraTimelineView"/> control being
		/// initialized for a printing operation.
		/// </summary>
		public UltraTimelineView Control
		{
			get
			{
				return this.timeLineView;
			}
		} //Control

		/// <summary>
		/// Gets/Sets whether the primary interval being displayed on the printed page can be adjusted by printing
		/// and resizing the primaryinterval span area.
		/// </summary>
		public bool AllowAdjustmentOfPrimaryInterval
		{
			// Set by an event handler to stop the printed primary interval being resized to fit
			// the page.
			get { return this.allowAdjustmentOfPrimaryInterval; }
			set { this.allowAdjustmentOfPrimaryInterval = value; }
		}

		/// <summary>
		/// Gets the primary interval adjusted to fit on the printed page based on page width, row height and
		/// orientation of the page.
		/// </summary>
		/// <remarks>
		/// This DateTimeInterval will be null if the AllowAdjustmentOfPrimaryInterval is set to false or if
		/// printing Html.
		/// <p>If the AdjustPrimaryIntervalSpanOption property of the
		/// UltraTimelineView is not set to None then the AutoAdjustedPrimaryInterval property will be set
		/// according to the setting of the AdjustPrimaryIntervalSpanOption property.</p>
		/// </remarks>
		public DateTimeInterval AdjustedPrimaryInterval
		{
			get { return this.adjustedPrimaryInterval; }
			// Only the printing code can set it; handlers read it.
			internal set { this.adjustedPrimaryInterval = value; }
		}
	} //InitializeTimelineViewEventArgs
}
