using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinSchedule.Timeline.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UIActionNotification;


namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{


	/// <summary>
	/// Adds key, row and scroll events on top of the column events in the base, and hands those
	/// column IDs back to the base's FireEvent.
	/// </summary>
	internal class TimelineViewUIActionNotifier : TimelineUIActionNotifierBase
	{

		#region Private Vars

		private static readonly object EVENTKEY_KeyActionPerforming = new object( );
		private static readonly object EVENTKEY_KeyActionPerformed = new object( );

		private static readonly object EVENTKEY_RowResizing = new object( );
		private static readonly object EVENTKEY_RowResized = new object( );

		private static readonly object EVENTKEY_Scroll = new object( );
		
		/// <summary>
		/// Kept typed as UltraTimelineView so the events raised here use the view itself as the
		/// sender.
		/// </summary>
		private UltraTimelineView control = null;
		
		#endregion Private Vars

		#region Constructor
		internal TimelineViewUIActionNotifier( UltraTimelineView control ) : base( control )
		{
			this.control = control;
		}
		#endregion Constructor

		#region Events
		#region KeyActionPerformed
		/// <summary>
		/// Occurs after the specified key gets pressed and the action is performed.
		/// </summary>
		public event KeyActionPerformedHandler KeyActionPerformed
		{
			add
			{
				this.events.AddHandler( EVENTKEY_KeyActionPerformed, value );
			}

			remove
			{
				this.events.RemoveHandler( EVENTKEY_KeyActionPerformed, value );
			}
		}
		#endregion KeyActionPerformed

		#region KeyActionPerforming
		/// <summary>
		/// Occurs when a keyboard action is first detected. 
		/// Cancel this event to cancel keyboard action at hand.
		/// </summary>
		public event KeyActionPerformingHandler KeyActionPerforming
		{
			add
			{
				this.events.AddHandler( EVENTKEY_KeyActionPerforming, value );
			}

			remove
			{
				this.events.RemoveHandler( EVENTKEY_KeyActionPerforming, value );
			}
		}
		#endregion KeyActionPerforming

		#region RowResizing
		/// <summary>
		/// Occurs when the user resizes a row. The event is also fired during the 
		/// resizing ( on mouse moves ) unlike other events for which you would 
		/// call the FireEvents methods on OnElementAdjusting, OnElementAdjusted
		/// and OnCaptureAborted.
		/// </summary>
		public event RowResizingHandler RowResizing
		{
			add
			{
				this.events.AddHandler( EVENTKEY_RowResizing, value );
			}

			remove
			{
				this.events.RemoveHandler( EVENTKEY_RowResizing, value );
			}
		}
		#endregion RowResizing

		#region RowResized
		/// <summary>
		/// Occurs when the user resizes a row.
		/// </summary>
		public event RowResizedHandler RowResized
		{
			add
			{
				this.events.AddHandler( EVENTKEY_RowResized, value );
			}

			remove
			{
				this.events.RemoveHandler( EVENTKEY_RowResized, value );
			}
		}
		#endregion RowResized

		#region Scroll

		/// <summary>
		/// Occurs after the vertical scroll position of the UltraTimelineView changes.
		/// </summary>
		public event ScrollHandler Scroll
		{
			add { this.events.AddHandler( EVENTKEY_Scroll, value ); }
			remove { this.events.RemoveHandler( EVENTKEY_Scroll, value ); }
		}

		#endregion Scroll	

		#endregion // Events

		#region FireEvent

		/// <summary>
		/// Fires the corresponding event.
		/// </summary>
		/// <param name="notificationId">Id of the notification message that reflects the event to be fired.</param>
		/// <param name="args">Event argument of the event.</param>
		public override void FireEvent( TimelineViewUINotification notificationId, EventArgs args )
		{
			// This repeats the base check because the cases below raise events here without
			// passing through the base.
			if ( null == args )
				return;

			switch ( notificationId )
			{
				// IDs that match no case are ignored and no event is raised.
				default:
					{
						break;
					}

				case TimelineViewUINotification.ColumnResizing:
				case TimelineViewUINotification.ColumnResized:
                case TimelineViewUINotification.ColumnAutoSizing:
                case TimelineViewUINotification.ColumnAutoSized:
					{
						// These are handled at the TimelineUIActionNotifierBase level.
						// 
						base.FireEvent( notificationId, args );
						break;
					}

				case TimelineViewUINotification.KeyActionPerforming:
					{

						// The args are cast with 'as', so args of the wrong type reach the handler
						// as null and not as an exception.
						KeyActionPerformingHandler keyActionPerformingHandler = (KeyActionPerformingHandler)this.events[EVENTKEY_KeyActionPerforming];
						if ( null != keyActionPerformingHandler )
							keyActionPerformingHandler( this.control, args as KeyActionPerformingEventArgs );

						break;
					}

				case TimelineViewUINotification.KeyActionPerformed:
					{

						KeyActionPerformedHandler keActionPerformedHandler = (KeyActionPerformedHandler)this.events[EVENTKEY_KeyActionPerformed];
						if ( null != keActionPerformedHandler )
							keActionPerformedHandler( this.control, args as KeyActionPerformedEventArgs );

						break;
					}

				case TimelineViewUINotification.RowResizing:
					{

						RowResizingHandler rowResizingHandler = (RowResizingHandler)this.events[EVENTKEY_RowResizing];
						if ( null != rowResizingHandler )
							rowResizingHandler( this.control, args as RowResizingEventArgs );

						break;
					}

				case TimelineViewUINotification.RowResized:
					{

						RowResizedHandler rowResizedHandler = (RowResizedHandler)this.events[EVENTKEY_RowResized];
						if ( null != rowResizedHandler )
							rowResizedHandler( this.control, args as RowResizedEventArgs );

						break;
					}

				case TimelineViewUINotification.Scroll:
					{
						ScrollHandler handler = (ScrollHandler)this.events[EVENTKEY_Scroll];

						if ( null != handler )
							handler( this.control, args as ScrollEventArgs );

						break;
					}

			}
		}
		#endregion  // FireEvent

	}


	/// <summary>
	/// Event arguments object stored inside the EventArgs for ColumnResizing event
	/// </summary>
    /// <remarks>
    /// <para class="note"><b>Note:</b> Since there is no common base class for resizable ui elements, the Element property of type <see cref="UIElement"/> will never be null.</para>
    /// </remarks>
    public class ColumnResizingEventArgs : Infragistics.Win.UIActionNotification.UIActionCancelableEventArgs
	{
		#region Private Vars

		/// <summary>
		/// Stored as AdjustableUIElement but exposed as UIElement, so handlers see only the base
		/// type.
		/// </summary>
		private AdjustableUIElement element;
		/// <summary>
		/// In the Continuing phase this is the width being proposed; the resize handling only
		/// accepts it when the event is not canceled.
		/// </summary>
		private int newColumnWidth;
		private TimelineViewAdjustableElementResizingPhase phase;

		#endregion Private Vars

		#region Constructor

		internal ColumnResizingEventArgs( UIAction action,
			AdjustableUIElement element,
			TimelineViewAdjustableElementResizingPhase phase,
			int newColumnWidth ) : base( action )
		{
			this.element = element;
			this.newColumnWidth = newColumnWidth;
			this.phase = phase;
		}
		#endregion Constructor

		#region Action

        #region Element
		/// <summary>
		/// Gets the resizable UIElement
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> Since there is no common base class for resizable ui elements, the Element property of type <see cref="UIElement"/> will never be null.</para>
        /// </remarks>
        public UIElement Element
		{
			get
			{
				return this.element;
			}
		}
		#endregion // Element

		#region NewColumnWidth

		/// <summary>
		/// Gets the new column width.
		/// </summary>
		public int NewColumnWidth
		{
			get
			{
				return this.newColumnWidth;
			}
		}

		#endregion // NewColumnWidth

		#region Phase
        /// <summary>
		/// Returns a value indicating where in the resizing process the event occurred
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This property comes in handy when handling the <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnResizingHandler"/> event.</para>
        /// </remarks> 
        /// <example>
		/// <para class="body">
		/// The following code sample illustrates the usage of this property:
		/// </para>
		/// <code>
		/// private void UltraTimelineView1_ColumnResizing(System.Object sender, Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnResizingEventArgs e)
		/// {
		/// 	if ( e.Phase != TimelineViewAdjustableElementResizingPhase.Continuing )
		/// 	{
		/// 		 e.Cancel = true;
		/// 		 e.ResumeAction( );
		///	  }
		/// }
		/// </code>
		/// </example>
        public TimelineViewAdjustableElementResizingPhase Phase
        {
            get
            {
                return this.phase;
            }
        }

		#endregion // Phase

		#endregion // Action
	}

	/// <summary>
	/// Event arguments object stored inside the EventArgs for ColumnResized event
	/// </summary>
    /// <remarks>
    /// <para class="note"><b>Note:</b> Since there is no common base class for resizable ui elements, the Element property of type <see cref="UIElement"/> will never be null.</para>
    /// </remarks>
    public class ColumnResizedEventArgs : Infragistics.Win.UIActionNotification.UIActionEventArgs
	{
		#region Private Vars

		private AdjustableUIElement element;
		private int columnWidth;

		#endregion Private Vars

		#region Constructor

		internal ColumnResizedEventArgs( UIAction action, AdjustableUIElement element, int columnWidth ) : base( action )
		{
			this.element = element;
			this.columnWidth = columnWidth;
		}
		#endregion Constructor

		#region Action

        #region Element
		/// <summary>
		/// Gets the resizable UIElement
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> Since there is no common base class for resizable ui elements, the Element property of type <see cref="UIElement"/> will never be null.</para>
        /// </remarks>
        public UIElement Element
		{
			get
			{
				return this.element;
			}
		}
		#endregion // Element

		#region ColumnWidth

		/// <summary>
		/// Gets the newly resized column width.
		/// </summary>
		public int ColumnWidth
		{
			get
			{
				return this.columnWidth;
			}
		}

		#endregion // ColumnWidth

		#endregion // Action
	}

    #region Autosizing Event Args

    /// <summary>
    /// Event arguments object stored inside the EventArgs for ColumnAutoSizing event
    /// </summary>
    /// <remarks>
    /// <para class="note"><b>Note:</b> Since there is no common base class for resizable ui elements, the Element property of type <see cref="UIElement"/> will never be null.</para>
    /// </remarks>
    public class ColumnAutoSizingEventArgs : Infragistics.Win.UIActionNotification.UIActionCancelableEventArgs
    {
        #region Private Vars

        /// <summary>
        /// Unlike the resizing args, the autosizing args hold a ColumnHeaderUIElement and expose
        /// that exact type.
        /// </summary>
        private ColumnHeaderUIElement element;

        private int newColumnWidth;

        #endregion Private Vars

        #region Constructor

        internal ColumnAutoSizingEventArgs(UIAction action,
            ColumnHeaderUIElement element,
            int newColumnWidth)
            : base(action)
        {
            this.element = element;
            this.newColumnWidth = newColumnWidth;
        }

        #endregion Constructor

        #region Action

        #region Element

        /// <summary>
        /// Gets the resizable UIElement
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> Since there is no common base class for resizable ui elements, the Element property of type <see cref="UIElement"/> will never be null.</para>
        /// </remarks>
        public ColumnHeaderUIElement Element
        {
            get
            {
                return this.element;
            }
        }

        #endregion // Element

        #region NewColumnWidth

        /// <summary>
        /// Gets the new column width.
        /// </summary>
        public int NewColumnWidth
        {
            get
            {
                return this.newColumnWidth;
            }
        }

        #endregion // NewColumnWidth

        #endregion // Action
    }

    /// <summary>
    /// Event arguments object stored inside the EventArgs for ColumnAutoSized event
    /// </summary>
    /// <remarks>
    /// <para class="note"><b>Note:</b> Since there is no common base class for resizable ui elements, the Element property of type <see cref="UIElement"/> will never be null.</para>
    /// </remarks>
    public class ColumnAutoSizedEventArgs : Infragistics.Win.UIActionNotification.UIActionEventArgs
    {
        #region Private Vars

        private ColumnHeaderUIElement element;

        private int columnWidth;

        #endregion Private Vars

        #region Constructor

        internal ColumnAutoSizedEventArgs(UIAction action, ColumnHeaderUIElement element, int columnWidth)
            : base(action)
        {
            this.element = element;
            this.columnWidth = columnWidth;
        }
        #endregion Constructor

        #region Action

        #region Element

        /// <summary>
        /// Gets the resizable UIElement
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> Since there is no common base class for resizable ui elements, the Element property of type <see cref="UIElement"/> will never be null.</para>
        /// </remarks>
        public ColumnHeaderUIElement Element
        {
            get
            {
                return this.element;
            }
        }

        #endregion // Element

        #region ColumnWidth

        /// <summary>
        /// Gets the newly resized column width.
        /// </summary>
        public int ColumnWidth
        {
            get
            {
                return this.columnWidth;
            }
        }

        #endregion // ColumnWidth

        #endregion // Action
    }

    #endregion // Autosizing Event Args

    /// <summary>
	/// Event arguments object stored inside the EventArgs for KeyActionPerformed event
	/// </summary>
	public class KeyActionPerformedEventArgs : UIActionEventArgs
	{
		#region Private Vars
		private UltraTimelineViewAction actionCode;
		#endregion Private Vars

		#region Constructor
		internal KeyActionPerformedEventArgs( UIAction action, UltraTimelineViewAction actionCode ) : base( action )
		{
			this.actionCode = actionCode;
		}
		#endregion Constructor

		#region Action
		#region ActionCode
		/// <summary>
		/// Gets a value indicating the action that occurred as a result of a performed keyboard action.
		/// </summary>
		public UltraTimelineViewAction ActionCode
		{
			get
			{
				return this.actionCode;
			}
		}
		#endregion ActionCode
		#endregion Action
	}

	/// <summary>
	/// Event arguments object stored inside the EventArgs for KeyActionPerforming event
	/// </summary>
	public class KeyActionPerformingEventArgs : UIActionCancelableEventArgs
	{
		#region Private Vars
		private UltraTimelineViewAction actionCode;
		#endregion Private Vars

		#region Constructor
		internal KeyActionPerformingEventArgs( UIAction action, UltraTimelineViewAction actionCode ) : base( action )
		{
			this.actionCode = actionCode;
		}
		#endregion Constructor

		#region Action
		#region ActionCode
		/// <summary>
		/// Gets a value indicating the action that is about to occur as a result of a keyboard action.
		/// </summary>
		public UltraTimelineViewAction ActionCode
		{
			get
			{
				return this.actionCode;
			}
		}
		#endregion ActionCode
		#endregion Action
	}


	/// <summary>
	/// Event arguments object stored inside the EventArgs for RowResizing event
	/// </summary>
    /// <remarks>
    /// <para class="note"><b>Note:</b> Since there is no common base class for resizable ui elements, the Element property of type <see cref="UIElement"/> will never be null.</para>
    /// </remarks>
    public class RowResizingEventArgs : Infragistics.Win.UIActionNotification.UIActionCancelableEventArgs
	{
		#region Private Vars
		private AdjustableUIElement element;
		/// <summary>
		/// For row resizing the change is given as the count of owners visible at once, not as a
		/// pixel height.
		/// </summary>
		private int newMaximumOwnersInView;
		private TimelineViewAdjustableElementResizingPhase phase;
		#endregion Private Vars

		#region Constructor
		internal RowResizingEventArgs( UIAction action,
			AdjustableUIElement element,
			TimelineViewAdjustableElementResizingPhase phase,
			int newMaximumOwnersInView )
			: base( action )
		{
			this.element = element;
			this.newMaximumOwnersInView = newMaximumOwnersInView;
			this.phase = phase;
		}
		#endregion Constructor

		#region Action

        #region Element
		/// <summary>
		/// Gets the resizable UIElement
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> Since there is no common base class for resizable ui elements, the Element property of type <see cref="UIElement"/> will never be null.</para>
        /// </remarks>
        public UIElement Element
		{
			get
			{
				return this.element;
			}
		}
		#endregion // Element

		#region NewMaximumOwnersInView
		/// <summary>
		/// Gets the new maximum number of owner in view
		/// </summary>
		public int NewMaximumOwnersInView
		{
			get
			{
				return this.newMaximumOwnersInView;
			}
		}
		#endregion NewMaximumOwnersInView

		#region Phase
		/// <summary>
		/// Returns a value indicating where in the resizing process the event occurred
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This property comes in handy when handling the <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.RowResizingHandler"/> event.</para>
		/// </remarks> 
		/// <example>
		/// <para class="body">
		/// The following code sample illustrates the usage of this property:
		/// </para>
		/// <code>
		/// private void UltraTimelineView1_RowResizing(System.Object sender, Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.RowResizingEventArgs e)
		/// {
		/// 	if ( e.Phase != TimelineViewAdjustableElementResizingPhase.Continuing )
		/// 	{
		/// 		 e.Cancel = true;
		/// 		 e.ResumeAction( );
		/// 	}
		/// }
		/// </code>
		/// </example>
		public TimelineViewAdjustableElementResizingPhase Phase
		{
			get
			{
				return this.phase;
			}
		}

		#endregion // Phase

		#endregion // Action
	}


	/// <summary>
	/// Event arguments object stored inside the EventArgs for RowResized event
	/// </summary>
    /// <remarks>
    /// <para class="note"><b>Note:</b> Since there is no common base class for resizable ui elements, the Element property of type <see cref="UIElement"/> will never be null.</para>
    /// </remarks>
    public class RowResizedEventArgs : UIActionEventArgs
	{
		#region Private Vars
		private AdjustableUIElement element;
		private int maximumOwnersInView;
		#endregion Private Vars

		#region Constructor
		internal RowResizedEventArgs( UIAction action, AdjustableUIElement element, int maximumOwnersInView )
			: base( action )
		{
			this.element = element;
			this.maximumOwnersInView = maximumOwnersInView;
		}
		#endregion Constructor

		#region Action

        #region Element
        /// <summary>
        /// Gets the resizable UIElement
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> Since there is no common base class for resizable ui elements, the Element property of type <see cref="UIElement"/> will never be null.</para>
        /// </remarks>
        public UIElement Element
		{
			get
			{
				return this.element;
			}
		}
		#endregion // Element

		#region MaximumOwnersInView

		/// <summary>
		/// Gets the new maximum number of owner in view
		/// </summary>
		public int MaximumOwnersInView
		{
			get
			{
				return this.maximumOwnersInView;
			}
		}
		#endregion MaximumOwnersInView

		#endregion // Action
	}

	/// <summary>
	/// Event arguments object stored inside the EventArgs for Scroll event
	/// </summary>
	public class ScrollEventArgs : UIActionEventArgs
	{
		#region Private Vars
		/// <summary>
		/// The orientation tells which scrollbar raised the event, since the same event covers
		/// both.
		/// </summary>
		private Orientation orientation;
		private ScrollEventType scrollEventType;
		#endregion Private Vars

		#region Constructor
		internal ScrollEventArgs( UIAction action, Orientation orientation, ScrollEventType scrollEventType )
			: base( action )
		{
			this.orientation = orientation;
			this.scrollEventType = scrollEventType;
		}
		#endregion Constructor

		#region Action

		#region ScrollEventType
		/// <summary>
		/// Gets the ScrollEventType that indicates how the scroll was performed.
		/// </summary>
		public ScrollEventType ScrollEventType
		{
			get
			{
				return this.scrollEventType;
			}
		}
		#endregion // ScrollEventType

		#region Orientation
		/// <summary>
		/// Gets the Orientation of the scrollbar that originated the scroll event
		/// </summary>
		public Orientation Orientation
		{
			get
			{
				return this.orientation;
			}
		}
		#endregion // Orientation

		#endregion Action
	}
}
