using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;
using Infragistics.Win.UIActionNotification;


namespace Infragistics.Win.UltraWinSchedule.Timeline.UIActionNotification
{
	/// <summary>
	/// Keeps one EventHandlerList keyed by private static objects, so adding or removing a handler
	/// touches one shared list and no separate delegate field is needed for each event.
	/// </summary>
	internal class TimelineUIActionNotifierBase
	{
		/// <summary>
		/// Each key is a distinct object instance that is compared by reference, so two events
		/// never share a slot even if their names did.
		/// </summary>
		private static readonly object EVENTKEY_ColumnResizing      = new object( );
		private static readonly object EVENTKEY_ColumnResized       = new object( );
		private static readonly object EVENTKEY_ColumnAutoSizing    = new object( );
		private static readonly object EVENTKEY_ColumnAutoSized     = new object( );

		private ITimelineControl timelineControl = null;

		/// <summary>
		/// Protected so derived notifiers add their own keys to the same list, and one Dispose
		/// clears all of them.
		/// </summary>
		protected EventHandlerList events = new EventHandlerList();

		internal TimelineUIActionNotifierBase( ITimelineControl timelineControl )
		{
			this.timelineControl = timelineControl;
		}


		#region Events

		#region ColumnResized

		public event Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnResizedHandler ColumnResized
		{
			add { this.events.AddHandler( EVENTKEY_ColumnResized, value ); }
			remove { this.events.RemoveHandler( EVENTKEY_ColumnResized, value ); }
		}

		#endregion // ColumnResized

		#region ColumnResizing

		/// <summary>
		/// Occurs while the user is resizing a column.
		/// </summary>
		public event Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnResizingHandler ColumnResizing
		{
			add { this.events.AddHandler( EVENTKEY_ColumnResizing, value ); }
			remove { this.events.RemoveHandler( EVENTKEY_ColumnResizing, value ); }
		}

		#endregion // ColumnResizing

        #region ColumnAutoSized

        /// <summary>
        /// Occurs when one or more columns have been autosized.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b></para>
        /// <para class="body">
        /// The Autosized event is fired only if the <see cref="Infragistics.Win.UltraWinSchedule.Timeline.TimelineControlBase.ColumnSizing"/> property is of value 
        /// <b>Column</b> or <b>GroupsAndColumns</b> 
        /// and the column is automatically sized either via the <see cref="Infragistics.Win.UltraWinSchedule.Timeline.TimelineControlBase.ColumnAutoSize"/> method or via double-clicking.
        /// </para>
        /// </remarks>
        /// <seealso cref="ColumnAutoSizedEventArgs"/>
        /// <seealso cref="ColumnAutoSized"/>
        /// <seealso cref="ColumnAutoSizing"/>
        /// <seealso cref="ColumnAutoSizingEventArgs"/>
        public event Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnAutoSizedHandler ColumnAutoSized
        {
            add { this.events.AddHandler(EVENTKEY_ColumnAutoSized, value); }
            remove { this.events.RemoveHandler(EVENTKEY_ColumnAutoSized, value); }
        }

        #endregion // ColumnAutoSized

        #region ColumnAutoSizing

        /// <summary>
        /// Occurs before the column is about to be automatically sized.
        /// </summary>   
        /// <remarks>
        /// <para class="note"><b>Note:</b></para>
        /// <para class="body">
        /// The AutoSizing event is fired only if the <see cref="Infragistics.Win.UltraWinSchedule.Timeline.TimelineControlBase.ColumnSizing"/> property is of value 
        /// <b>Column</b> or <b>GroupsAndColumns</b> 
        /// and the column is automatically sized either via the <see cref="Infragistics.Win.UltraWinSchedule.Timeline.TimelineControlBase.ColumnAutoSize"/> method or via double-clicking.
        /// </para>
        /// </remarks>
        /// <seealso cref="ColumnAutoSized"/>
        /// <seealso cref="ColumnAutoSizedEventArgs"/>
        /// <seealso cref="ColumnAutoSizingEventArgs"/>
        public event Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnAutoSizingHandler ColumnAutoSizing
        {
            add { this.events.AddHandler( EVENTKEY_ColumnAutoSizing, value ); }
            remove { this.events.RemoveHandler( EVENTKEY_ColumnAutoSizing, value ); }
        }

        #endregion // ColumnAutoSizing

        #endregion // Events

        #region FireEvent

		public virtual void FireEvent( TimelineViewUINotification notificationId, EventArgs args )
		{
			// Null args are dropped before dispatch, so no handler is ever called with null event
			// data.
			if ( null == args )
				return;

			// IDs that no case here handles are ignored; a derived notifier has to handle its own.
			switch ( notificationId )
			{
				case TimelineViewUINotification.ColumnResizing:
					{
						Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnResizingHandler handler = (Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnResizingHandler)this.events[EVENTKEY_ColumnResizing];

						if ( null != handler )
							handler( this.timelineControl.Control, args as Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnResizingEventArgs );

						break;
					}

				case TimelineViewUINotification.ColumnResized:
					{
						Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnResizedHandler handler = (Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnResizedHandler)this.events[EVENTKEY_ColumnResized];

						if ( null != handler )
							handler( this.timelineControl.Control, args as Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnResizedEventArgs );

						break;
					}

                #region Autosizing Events

                case TimelineViewUINotification.ColumnAutoSizing:
                    {
                        Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnAutoSizingHandler handler = (Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnAutoSizingHandler)this.events[EVENTKEY_ColumnAutoSizing];

                        if (null != handler)
                            handler(this.timelineControl.Control, args as Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnAutoSizingEventArgs);

                        break;
                    }

                case TimelineViewUINotification.ColumnAutoSized:
                    {
                        Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnAutoSizedHandler handler = (Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnAutoSizedHandler)this.events[EVENTKEY_ColumnAutoSized];

                        if (null != handler)
                            handler(this.timelineControl.Control, args as Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ColumnAutoSizedEventArgs);

                        break;
                    }

                #endregion // Autosizing Events
            }
		}

		#endregion // FireEvent

		#region Dispose

		public void Dispose()
		{
			// Handlers added after Dispose go to a disposed list; the notifier is not meant to be
			// used again once disposed.
			this.events.Dispose();
		}
		
		#endregion // Dispose
	}
}
