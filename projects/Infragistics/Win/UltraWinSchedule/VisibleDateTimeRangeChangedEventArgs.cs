#region Using directives

using Infragistics.Win;
using Infragistics.Win.UIActionNotification;
using System;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Event arguments for the <see cref="TimelineView.UltraTimelineViewControlBase.VisibleDateTimeRangeChanged"/> event on the <see cref="TimelineView.UltraTimelineViewControl"/>.
	/// </summary>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.VisibleDateTimeRangeChanged"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.VisibleDateTimeRange"/>
	public class VisibleDateTimeRangeChangedEventArgs : EventArgs, IUIActionEventArgs
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="VisibleDateTimeRangeChangedEventArgs"/>.
		/// </summary>
		/// <param name="range">The visible <see cref="DateTimeRange"/> in the <see cref="TimelineView.UltraTimelineViewControlBase"/></param>
		public VisibleDateTimeRangeChangedEventArgs( DateTimeRange range ) : this( range, default( UIAction ) ) { }

		/// <summary>
		/// The public constructor chains through here with default(UIAction), so events raised
		/// without an explicit reason always report ScrollPosition.
		/// </summary>
		internal VisibleDateTimeRangeChangedEventArgs( DateTimeRange range, UIAction uiAction ) : this( range, VisibleDateTimeRangeChangedReason.ScrollPosition, uiAction ) { }

        /// <summary>
        /// The only constructor that takes a reason; callers that need a value other than
        /// ScrollPosition must use this overload.
        /// </summary>
        internal VisibleDateTimeRangeChangedEventArgs(DateTimeRange range, VisibleDateTimeRangeChangedReason reason, UIAction uiAction)
		{
			this.range    = range;
			this.reason   = reason;
			this.uiAction = uiAction;
		}
		#endregion // Constructor

		#region Properties

        /// <summary>
        /// The DateTimeRange that is now visible.
        /// </summary>
        public DateTimeRange VisibleDateTimeRange
        {
            get
            {
                return this.range;
            }
        }

        /// <summary>
        /// Returns an enum value that indicates why the visible DateTimeRange for the control has changed.
        /// </summary>
        public VisibleDateTimeRangeChangedReason Reason
        {
            get { return this.reason; }
        }
		#endregion // Properties

		#region Member Variables

		private DateTimeRange range;
		private UIAction uiAction;
		private VisibleDateTimeRangeChangedReason reason;
		#endregion // Member Variables

		#region IUIActionEventArgs Members

		/// <summary>
		/// Implemented explicitly, so the action is reachable only through IUIActionEventArgs and
		/// not from the public surface of the class.
		/// </summary>
		UIAction IUIActionEventArgs.Action
		{
			get { return this.uiAction; }
		}

		#endregion
	}
}
