using System;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Shared;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinSchedule
{
	#region SelectionStrategyExtended Class

    /// <summary>
    /// Extended selection strategy class.
    /// </summary>
	/// <remarks>
    /// <p class="body">The Widths, Accelerations, and Latencies arrays can be used as follows - 
    /// The delta in Widths determines the amount to scroll, the difference
    /// in accel determines how fast to scroll and latency determines what the
    /// timer interval should be. Consider the following example.
    /// Widths : 0, 7, 14, 28, 42, (indices)
    /// Accelerations : 1, 50, 75, 150, 200, (indices)
    /// Latencies : 350, 250, 150, 100, 50 (indices)
    /// In the above example, if the mouse moves in 7 pixels outside the control, 
    /// then it will cause the control to scroll by 2.5/4.5 * container's width.<br/>
    /// If the mouse moves in more than 42 pixels, then scroll is SelectionMultiplier * container's width.<br/>
    /// If Accelerations is null, the drag-scroll recognizer will set the default values for Accelerations[].<br/>
    /// ScrollDurations[] is calculated by interpolating between the appropriate Accelerations[] and Latencies[]
    /// based on how far the mouse has been dragged beyond Widths[] boundaries. Note that the first 
    /// element in the widths array must always be 0.
    /// </p>
	/// </remarks>
    /// <seealso cref="SelectionStrategyExtendedAutoDrag"/>
    /// <seealso cref="UltraCalendarCombo.SelectionStrategy"/>
	public class SelectionStrategyExtended : Infragistics.Win.SelectionStrategyExtended
	{		
		#region Constructor

        /// <summary>
        /// Initializes a new <see cref="SelectionStrategyExtended"/> instance.
        /// </summary>
        /// <param name="selectionManager">Object that implements the <see cref="ISelectionManager"/> interface.</param>
        public SelectionStrategyExtended(ISelectionManager selectionManager) : base(selectionManager)
		{
		}
		#endregion // Constructor		

		#region Overridden Methods

		/// <summary>
		/// Returns true if the anchor needs to be reset on mouse up. For adding derived 
		/// classes to the ActivityManager framework.
		/// </summary>
		protected override bool SetPivotItemOnMouseUp
		{
			// Returning false keeps the pivot item when the mouse button is released, so a later
			// shift-selection still ranges from it.
			get { return false; }
		}

		/// <summary>
		/// Returns true if pivot item reset should wait till OnDragEnd() is called. 
		/// For adding derived classes to the ActivityManager framework.
		/// </summary>
		protected override bool CallMouseUpAfterDragEnd
		{
			// Returning false means the mouse-up handling does not wait for the drag to end first.
			get { return false; }
		}		
		#endregion Overridden Methods
	}
#endregion SelectionStrategyExtended Class		
}
