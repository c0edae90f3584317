/*
 * Caches and invalidates layout metrics for the Gantt view control, on top of the shared timeline
 * metrics base. OnPropertyChanged flattens each property change and its chain of triggers into
 * sets grouped by id type, and maps them to a dirty context that it passes to Dirty. It then
 * refreshes the main UI element and re-raises the change through the PropertyChanged event. Dirty
 * invalidates the scroll manager's horizontal metrics, the column metrics table and the per-task
 * row height caches, as far as the context asks. The sizing properties derive scrollbar sizes, the
 * chart header resize rectangle and the task area height from the control's size. GetRowHeight
 * serves grid row heights from the caches, and a version counter lets callers detect that a
 * property change happened since they last looked.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinGanttView
{
	using System.Collections.Generic;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinSchedule;
	using Infragistics.Win.UltraWinSchedule.Timeline;	
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinMaskedEdit;
	using PropertyIds = Infragistics.Win.UltraWinSchedule.PropertyIds;
	using Infragistics.Win.UltraWinGanttView.Internal;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinGanttView.UIElements;

    #region GanttViewMetrics
    
    internal class GanttViewMetrics : TimelineMetricsBase
	{
		#region Private Vars

		/// <summary>
		/// Owning control; every metric here is read through it, and the base class receives the
		/// same instance.
		/// </summary>
		private UltraGanttView control;         

		/// <summary>
		/// Raised at the end of OnPropertyChanged with the same arguments, after the metrics have
		/// been dirtied.
		/// </summary>
		internal event EventHandler<Infragistics.Win.PropertyChangedEventArgs> PropertyChanged;
		
		/// <summary>
		/// Per-task row heights computed by GetRowHeight; created lazily and set to null by Dirty
		/// with the All context.
		/// </summary>
		Dictionary<Task, int> rowHeightCache;

		internal const int DefaultSplitterWidth = 5;
		private int splitterWidth = DefaultSplitterWidth;
		/// <summary>
		/// Bumped on each OnPropertyChanged; because it starts at int.MinValue, a caller whose
		/// saved copy starts at 0 sees its first check as dirty.
		/// </summary>
		private int propertyChangeVersion = int.MinValue;

		/// <summary>
		/// Row height shared by rows that may use the default; null until GetRowHeight first needs
		/// it, and null again after Dirty(All).
		/// </summary>
		private int? defaultRowHeight = null;

		#endregion // Private Vars

		#region Constructor

		internal GanttViewMetrics( UltraGanttView control ): base( control ) 
		{
			this.control = control;
			Initialize();
		}

		#endregion // Constructor

		#region CommonOnPropertyChanged

		/// <summary>
		/// Turns a property change notification into cache invalidation. The change and every
		/// trigger beneath it are examined, so a nested change is still seen even when the outer
		/// PropId belongs to another id type.
		/// </summary>
		internal override void OnPropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			propertyChangeVersion++;

			// A Name change while the project is unassigned sets the control's Project to null and
			// calls the task manager's calendar-info attach helper with the control's
			// CalendarInfo.
			if ( 	e.ChangeInfo.PropId is PropertyIds 
				&&  (PropertyIds)e.ChangeInfo.PropId == PropertyIds.Name )
			{
				Project project = this.control.Project;
				if ( project.IsUnassigned )
				{
					this.control.Project = (Project)null;
					this.control.TaskManager.OnCalendarInfoAttachedHelper( null, this.control.CalendarInfo );
				}
			}

			UIElement element = this.control.UIElement;
			// None means nothing is dirtied. The blocks below assign this value, and each
			// assignment replaces the previous one, so when several tests match, the last one in
			// source order decides.
			Infragistics.Win.UltraWinSchedule.Timeline.TimelineMetricsBase.DirtyMetricsContext context = Infragistics.Win.UltraWinSchedule.Timeline.TimelineMetricsBase.DirtyMetricsContext.None;
			bool bumpShortCircuitCache = false;

            // Walks the Trigger chain outermost first: for a change A triggered by B triggered by
            // C, the list is A, B, C.
            List<PropChangeInfo> lstChanges = new List<PropChangeInfo>(5);
            for (PropChangeInfo changeInfo = e.ChangeInfo; changeInfo != null; changeInfo = changeInfo.Trigger)
                lstChanges.Add(changeInfo);

            Dictionary<TimelineViewPropertyIds, object> timelineViewPropChanges = null;
            Dictionary<GanttViewPropertyIds, object> ganttViewPropChanges = null;
            Dictionary<PropertyIds, object> propertyIdsPropChanges = null;
            Dictionary<AppearancePropIds, object> appearancePropIdsPropChanges = null;
            Dictionary<Infragistics.Shared.SubObjectBase.NotifyId, object> notifyIdPropChanges = null;
            Dictionary<TaskSettingsPropertyIds, object> taskSettingsPropIdsPropChanges = null;

            // Sorts each entry into a dictionary for its id type. A dictionary is created only
            // when an entry of that type appears, so null below means no change of that type was
            // present. Each stored value is the entry's own Trigger.
            foreach (PropChangeInfo changeInfo in lstChanges)
            {
                if (changeInfo.PropId is PropertyIds) 
                {
                    if (null == propertyIdsPropChanges)
                        propertyIdsPropChanges = new Dictionary<PropertyIds, object>();

                    if (false == propertyIdsPropChanges.ContainsKey((PropertyIds)changeInfo.PropId)) // only log the first trigger
                        propertyIdsPropChanges.Add((PropertyIds)changeInfo.PropId, changeInfo.Trigger);
                }
                else if (changeInfo.PropId is GanttViewPropertyIds) 
                {
                    if (null == ganttViewPropChanges)
                        ganttViewPropChanges = new Dictionary<GanttViewPropertyIds, object>();

                    if (false == ganttViewPropChanges.ContainsKey((GanttViewPropertyIds)changeInfo.PropId)) // only log the first trigger
                        ganttViewPropChanges.Add((GanttViewPropertyIds)changeInfo.PropId, changeInfo.Trigger);
                }
                else if (changeInfo.PropId is TimelineViewPropertyIds) 
                {
                    if (null == timelineViewPropChanges)
                        timelineViewPropChanges = new Dictionary<TimelineViewPropertyIds, object>();

                    if (false == timelineViewPropChanges.ContainsKey((TimelineViewPropertyIds)changeInfo.PropId)) // only log the first trigger
                        timelineViewPropChanges.Add((TimelineViewPropertyIds)changeInfo.PropId, changeInfo.Trigger);
                }
                else if (changeInfo.PropId is AppearancePropIds) 
                {
                    if (null == appearancePropIdsPropChanges)
                        appearancePropIdsPropChanges = new Dictionary<AppearancePropIds, object>();

                    if (false == appearancePropIdsPropChanges.ContainsKey((AppearancePropIds)changeInfo.PropId)) // only log the first trigger
                        appearancePropIdsPropChanges.Add((AppearancePropIds)changeInfo.PropId, changeInfo.Trigger);
                }
                else if (changeInfo.PropId is Infragistics.Shared.SubObjectBase.NotifyId)
                {
                    if (null == notifyIdPropChanges)
                        notifyIdPropChanges = new Dictionary<Infragistics.Shared.SubObjectBase.NotifyId, object>();

                    if (false == notifyIdPropChanges.ContainsKey((Infragistics.Shared.SubObjectBase.NotifyId)changeInfo.PropId)) // only log the first trigger
                        notifyIdPropChanges.Add((Infragistics.Shared.SubObjectBase.NotifyId)changeInfo.PropId, changeInfo.Trigger);
                }
                else if (changeInfo.PropId is TaskSettingsPropertyIds) 
                {
                    if (null == taskSettingsPropIdsPropChanges)
                        taskSettingsPropIdsPropChanges = new Dictionary<TaskSettingsPropertyIds, object>();

                    if (false == taskSettingsPropIdsPropChanges.ContainsKey((TaskSettingsPropertyIds)changeInfo.PropId)) // only log the first trigger
                        taskSettingsPropIdsPropChanges.Add((TaskSettingsPropertyIds)changeInfo.PropId, changeInfo.Trigger);
                }
            }

            // Calendar, format and interval changes select ColumnMetrics; visible range changes
            // also reset the visible intervals and select All.
            if (null != timelineViewPropChanges)
            {
                if ( timelineViewPropChanges.ContainsKey( TimelineViewPropertyIds.DateTimeFormatInfoAssigned )
                    || timelineViewPropChanges.ContainsKey( TimelineViewPropertyIds.CalendarInfo )
                    || timelineViewPropChanges.ContainsKey( TimelineViewPropertyIds.DisplayDateTimeFormatInfo )
                    || timelineViewPropChanges.ContainsKey( TimelineViewPropertyIds.PrimaryInterval )
                    || timelineViewPropChanges.ContainsKey( TimelineViewPropertyIds.AdditionalIntervals ) )
                {
                    context = DirtyMetricsContext.ColumnMetrics;
                }

                if ( timelineViewPropChanges.ContainsKey( TimelineViewPropertyIds.VisibleDateTimeRange )
                    || timelineViewPropChanges.ContainsKey( TimelineViewPropertyIds.VisibleDateTimeRangeActual ) )
                {
                    control.TimelineSettings.ResetVisibleIntervals( );
                    context = DirtyMetricsContext.All;
                }

                if ( timelineViewPropChanges.ContainsKey( TimelineViewPropertyIds.AdvancedImagesVisible ) )
                {
                    control.ScrollManager.DirtyHorizontalMetrics( );
                }

                // Interval changes are also reported to the control through
                // OnPrimaryIntervalFormatChanged, independent of the dirty context.
                if ( timelineViewPropChanges.ContainsKey( TimelineViewPropertyIds.PrimaryInterval )
                    || timelineViewPropChanges.ContainsKey( TimelineViewPropertyIds.SecondaryInterval )
                    || timelineViewPropChanges.ContainsKey( TimelineViewPropertyIds.AdditionalIntervals ) )
                {
                    control.OnPrimaryIntervalFormatChanged( );
                }
            }

            if (null != ganttViewPropChanges)
            {
                if ( ganttViewPropChanges.ContainsKey( GanttViewPropertyIds.ColumnHeaderAppearance )
                    || ganttViewPropChanges.ContainsKey( GanttViewPropertyIds.NonWorkingHourAppearance )
                    || ganttViewPropChanges.ContainsKey( GanttViewPropertyIds.WorkingHourAppearance )
                    || ganttViewPropChanges.ContainsKey( GanttViewPropertyIds.AutoAddAdditionalInterval ) )
                {
                    context = DirtyMetricsContext.ColumnMetrics;
                }
                
                if ( ganttViewPropChanges.ContainsKey( GanttViewPropertyIds.AdditionalIntervals )
                    || ganttViewPropChanges.ContainsKey( GanttViewPropertyIds.PrimaryInterval ) )
                {
                    control.TimelineSettings.ResetVisibleIntervals( );
                    context = DirtyMetricsContext.All;
                }

                // Grid settings dirty the vertical scroll metrics directly, because the All
                // context passed to Dirty only reaches the horizontal scroll metrics and the
                // caches.
                if ( ganttViewPropChanges.ContainsKey( GanttViewPropertyIds.GridSettings ) )
                {
                    control.ScrollManager.DirtyVerticalMetrics( );
                    context = DirtyMetricsContext.All;
                }

                if ( ganttViewPropChanges.ContainsKey( GanttViewPropertyIds.PrimaryInterval ) )
                {
                    control.OnPrimaryIntervalFormatChanged( );
                }
            }

            if (null != propertyIdsPropChanges) {
                if (propertyIdsPropChanges.ContainsKey(PropertyIds.StartTimeOnTimeline))
                    context = DirtyMetricsContext.All; // the grid's rows may need to be recalced too

                // These two select ScrollManagerMetrics. Because this test follows the
                // StartTimeOnTimeline test, it replaces an All set there, unless the next test
                // sets All again.
                if ( propertyIdsPropChanges.ContainsKey( PropertyIds.PositionLinksBarEdgeDirectly ) 
                    || propertyIdsPropChanges.ContainsKey( PropertyIds.PrintAutoEnlargeRowHeight ) )
                {
                    context = DirtyMetricsContext.ScrollManagerMetrics;
                }

                if ( propertyIdsPropChanges.ContainsKey( PropertyIds.RowConnectorSettingsAppearance )
                    || propertyIdsPropChanges.ContainsKey( PropertyIds.LinkLineHighlightMargin )
                    || propertyIdsPropChanges.ContainsKey( PropertyIds.Appearance )
                    || propertyIdsPropChanges.ContainsKey( PropertyIds.Settings ) )
                {
                    context = DirtyMetricsContext.All; 
                }
            }

            // Any appearance property change, whatever its id, selects All.
            if (null != appearancePropIdsPropChanges) {
                context = DirtyMetricsContext.All;
            }

            // Expanding or collapsing a task only bumps the cell child element cache version; it
            // leaves the dirty context unchanged.
            if (null != taskSettingsPropIdsPropChanges)
            {
                if (taskSettingsPropIdsPropChanges.ContainsKey(TaskSettingsPropertyIds.Expanded))
                    bumpShortCircuitCache = true;
            }

			if ( context != DirtyMetricsContext.None )
				this.Dirty( context );

			// Without a main UI element, the cache bump and the element refresh are both skipped,
			// but Dirty has already run and the event is still raised.
			if ( null != element )
			{
				if ( bumpShortCircuitCache )
					this.control.BumpCellChildElementsCacheVersion( true, false );

				element.DirtyChildElements( true );
			}

			RaisePropertyChanged( e );
		}
		
		#endregion // CommonOnPropertyChanged

		#region RaisePropertyChanged

		/// <summary>
		/// Forwards the arguments unchanged, with this metrics object as sender; nothing happens
		/// when no handler is attached.
		/// </summary>
		private void RaisePropertyChanged( PropertyChangedEventArgs args )
		{
			if ( null != this.PropertyChanged )
				this.PropertyChanged( this, args );
		}

		#endregion // RaisePropertyChanged

		#region Dirty
		
		/// <summary>
		/// Dirties the cached metrics
		/// </summary>
		/// <param name="context"></param>
		public override void Dirty( Infragistics.Win.UltraWinSchedule.Timeline.TimelineMetricsBase.DirtyMetricsContext context )
		{
			// All runs every branch below, so the horizontal scroll metrics are dirtied twice and
			// the row height caches are cleared; no other context clears those caches.
			bool all = ( context == TimelineMetricsBase.DirtyMetricsContext.All );

			if ( all
				|| context == TimelineMetricsBase.DirtyMetricsContext.ColumnMetrics
				)
			{
				control.ScrollManager.DirtyHorizontalMetrics();

				// Checked first so that a column metrics table that was never created is left
				// alone.
				if ( this.HasColumnMetricsTableBeenCreated )
					this.ColumnMetrics.DirtyMetrics( );

				// Passes the current ColumnHeaderAreaHeight to the task manager as a
				// code-triggered change, after the column metrics were dirtied.
				this.control.TaskManager.FirePropertyChanged( Infragistics.Win.UltraWinGanttView.Internal.TaskManagerPropertyChangedType.ColumnHeaderAreaHeight,
					this.ColumnHeaderAreaHeight,
					Infragistics.Win.UltraWinGanttView.Internal.TaskManagerPropertyChangedTrigger.Code );


			}

			if ( all || context == TimelineMetricsBase.DirtyMetricsContext.ScrollManagerMetrics )
			{
				// VerifyForLogicalDay runs before the horizontal metrics are dirtied.
				control.ScrollManager.VerifyForLogicalDay( );

				// We also need to dirty the horizontal metrics because currently in DirtyMetrics
				// there is no way of not dirtying the metrics.
				// 
				control.ScrollManager.DirtyHorizontalMetrics( );
			}

			if ( all )
			{
				// The next GetRowHeight calls rebuild both caches.
				this.rowHeightCache = null;
				this.defaultRowHeight = null;
			}
		}
		
		#endregion // Dirty

		#region TimeSlotAreaWidth

		public override int TimeSlotAreaWidth
		{
			get
			{
				// The time slot area is the chart pane, so its width is the control's resolved
				// chart area width.
				return this.control.ChartAreaWidthResolved;
			}
		}
		#endregion // TimeSlotAreaWidth

		#region HasVerticalScrollBar
		/// <summary>
		/// Always reports a vertical scrollbar as present; only the enabled flag varies, and it is
		/// false while the control has no scroll manager.
		/// </summary>
		public override bool HasVerticalScrollBar( out bool enabled )
		{
			// Since the Gantt view has only one vertical scrollbar, check the vertical
			// scrollbar's associated with the control.
			// 
			enabled = this.control.HasScrollManager
				? this.control.ScrollManager.VScrollEnabled : false;

			return true;
		}
		#endregion // HasVerticalScrollBar

		#region TimelineColumnHeaderResizeArea

		/// <summary>
		/// Returns the area where the timeline column headers will be displayed.
		/// The area doesn't include the area for the primary header line.
		/// </summary>
		public override Rectangle TimelineColumnHeaderResizeArea
		{
			get
			{
				// Starts at the control's full size and is then right-aligned to the chart: with
				// an 800 by 400 control and a 500 wide time slot area, X becomes 300 and Width
				// 500.
				Rectangle area = new Rectangle( System.Drawing.Point.Empty, this.GetControlSize( false ) );

				int timeSlotAreaWidth = this.TimeSlotAreaWidth;
				area.X =  area.Right - timeSlotAreaWidth;
				area.Width = timeSlotAreaWidth;

				// subtract the horizontal scrollbar height.
				//
				if ( null != control && this.HasHorizontalScrollBar )
				{
					// The scrollbar look comes from the calendar look when one exists; otherwise
					// null is passed along with the component role.
					UltraWinScrollBar.ScrollBarLook scrollBarLook = control.HasCalendarLook ? control.CalendarLook.GetScrollBarLookIfAllocated() : null;
					area.Height -= UltraWinScrollBar.ScrollBarLook.GetHorizontalScrollBarHeightResolved( scrollBarLook, control.ComponentRole );
				}

				return area;
			}
		}
		#endregion // TimelineColumnHeaderResizeArea

		#region SplitterWidth

		/// <summary>
		/// ResizeManager does not read this value; it uses the control's
		/// VerticalSplitterWidthResolved instead.
		/// </summary>
		public int SplitterWidth
		{
			get
			{
				return this.splitterWidth;
			}
		}

		#endregion // SplitterWidth

		#region VerticalScrollBarWidth

		public int VerticalScrollBarWidth
		{
			get
			{
                // When printing, no width is reserved for the scrollbar.
                if (this.control.IsPrint)
                    return 0;

				// The parameterless HasVerticalScrollBar decides whether any width is reserved;
				// the width resolves from the scrollbar look as in TimelineColumnHeaderResizeArea.
				if ( null != this.control && this.HasVerticalScrollBar( ) )
				{
					UltraWinScrollBar.ScrollBarLook scrollBarLook = control.HasCalendarLook ? control.CalendarLook.GetScrollBarLookIfAllocated() : null;
					return UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved( scrollBarLook, control.ComponentRole );
				}

				return 0;
			}
		}

		#endregion // VerticalScrollBarWidth

		#region HorizontalScrollBarHeight

		public int HorizontalScrollBarHeight
		{
			get
			{
                // Same rules as VerticalScrollBarWidth, applied to the horizontal bar.
                if (this.control.IsPrint)
                    return 0;

				if ( null != this.control && this.HasHorizontalScrollBar )
				{
					UltraWinScrollBar.ScrollBarLook scrollBarLook = control.HasCalendarLook ? control.CalendarLook.GetScrollBarLookIfAllocated() : null;
					return UltraWinScrollBar.ScrollBarLook.GetHorizontalScrollBarHeightResolved( scrollBarLook, control.ComponentRole );
				}

				return 0;
			}
		}

		#endregion // HorizontalScrollBarHeight	
	
		#region TaskAreaHeight

		public int TaskAreaHeight
		{
			get
			{
				// Control height minus the column header area and the horizontal scrollbar, for
				// example 400 - 40 - 17 = 343. There is no clamp, so a very short control yields a
				// negative value.
				Size controlSize = this.GetControlSize( false );
				controlSize.Height -= this.ColumnHeaderAreaHeight;
				controlSize.Height -= this.HorizontalScrollBarHeight;
				return controlSize.Height;
			}
		}

		#endregion // TaskAreaHeight

		#region PropertyChangeVersion

		internal int PropertyChangeVersion
		{
			get
			{
				return this.propertyChangeVersion;
			}
		}

		/// <summary>
		/// Compares the caller's saved version with the current one and writes the current one
		/// back, so a second call with the same variable returns false until another property
		/// change arrives.
		/// </summary>
		internal bool IsPropertyChangeVersionDirty( ref int value )
		{
			bool ret = ( value != this.propertyChangeVersion );
			value = this.propertyChangeVersion;
			return ret;
		}

		#endregion // PropertyChangeVersion

		#region GetRowHeight

		/// <summary>
		/// An explicit height from the control wins and is never cached. Otherwise a cached
		/// per-task value is used, then the shared default when allowed, then a freshly computed
		/// per-task value.
		/// </summary>
		public int GetRowHeight( UltraGridLayout layout, UltraGridRow row, Task task, bool canUseDefaultHeight )
		{
			if ( null == this.rowHeightCache )
				this.rowHeightCache = new Dictionary<Task, int>( );

			int rowHeight = this.control.GetTaskRowHeight( task );
			if ( rowHeight > 0 )
			{
				// Explicit heights are reduced by one but never below the row's inner height plus
				// one: a height of 20 with an inner height of 15 gives max(16, 19) = 19.
				int minH = row.HeightInsideRowBorders + 1;
				return Math.Max( minH, rowHeight - 1 );
			}
			else
			{
				if ( this.rowHeightCache.TryGetValue( task, out rowHeight ) )
					return rowHeight;

				if ( canUseDefaultHeight )
				{
					// Taken from the first row that asks for it and reused for every row until
					// Dirty(All) clears it; it is not stored per task.
					if ( !this.defaultRowHeight.HasValue )
						this.defaultRowHeight = row.HeightInsideRowBorders + 1;

					return this.defaultRowHeight.Value;
				}
				else
				{
					// Computed once per task; the TryGetValue check above keeps Add from meeting a
					// duplicate key.
					rowHeight = row.HeightInsideRowBorders + 1;
					this.rowHeightCache.Add( task, rowHeight );
					return rowHeight;
				}
			}
		}

		#endregion // GetRowHeight
	}
	
	#endregion // GanttViewMetrics    
}
