/*
 * Hosts an UltraGrid inside the gantt view's grid area and adapts its behavior to the gantt view's
 * tasks and settings. Each row is bound to a TaskProxy. The appearance, activation, value list and
 * row-height hooks read the proxy's Task and the gantt view's GridSettings, and fall back to the
 * base grid when nothing is stored. Sorting flows both ways: user sorts are pushed into
 * Tasks.SortedFields, and TaskManager sort-criteria events push back into the band's sorted
 * columns, with a reentrancy flag breaking the loop. Scrolling, header heights and expansion
 * follow TaskManager events that are subscribed in the constructor and removed in Dispose, while
 * the cell editors are created lazily by properties and disposed with the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;
using Infragistics.Win.UltraWinGanttView.Internal;

using GANTTVG = Infragistics.Win.UltraWinGanttView;
using GantTVUIANI = Infragistics.Win.UltraWinGanttView.UIActionNotification;
using GridVG = Infragistics.Win.UltraWinGrid;
using WinUIANI = Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinGanttView.Grid
{
	/// <summary>
	/// Its root UI element is the gantt view's grid-area element rather than one the grid builds.
	/// Its client rectangle, font, editor hosting, key handling, mouse wheel and print measurement
	/// graphics all defer to the owning UltraGanttView.
	/// </summary>
	internal class GanttViewGrid : UltraGrid
	{
		#region Private Members 

		/// <summary>
		/// Owning control, set once in the constructor, which throws on null, so it is never null
		/// afterwards; nearly every override reads from it.
		/// </summary>
		private UltraGanttView ganttView;
        /// <summary>
        /// Created on first access of ConstraintEditor.
        /// </summary>
        private EditorWithCombo constraintEditor;
		/// <summary>
		/// Created on first access of ExpandableEditorWithText, which also hooks its expansion and
		/// indentation events; Dispose unhooks the expansion handler, disposes the editor and
		/// clears the field.
		/// </summary>
		private ExpandableEditorWithText expandableEditorWithText;
		/// <summary>
		/// Created on first access of TimeSpanEditor with a TimeSpanEditorDefaultOwner, so its days
		/// per week follow the gantt view's calendar info.
		/// </summary>
		private Infragistics.Win.TimeSpanEditor timeSpanEditor;
		/// <summary>
		/// Reentrancy guard that is true only while OnAfterSortChange pushes the grid's sort into
		/// Tasks.SortedFields. While it is set, OnAfterSortChange and SynchronizeSortedColumns both
		/// return at once, so the change echoed back through TaskSortCriteriaChanged does not
		/// rewrite the grid's sorted columns mid-update.
		/// </summary>
		private bool isInAfterSortChange;

		/// <summary>
		/// Cached grid-area element of the gantt view's UI element; CreateRootElement returns it in
		/// place of a grid-built root and looks it up only while it is still null.
		/// </summary>
		private Infragistics.Win.UltraWinGanttView.UIElements.GridAreaUIElement rootElement;
		/// <summary>
		/// The grid's own root element, built by the base class for the display layout only;
		/// ProcessKeyDown and OnPreMouseDown route to it and do nothing while it is null.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraGridUIElement realGridUIElement;

        /// <summary>
        /// Owns the calendar combo editor; it is created together with calendarComboEditor on first
        /// access of CalendarComboEditor, and Dispose disposes it after the editor.
        /// </summary>
        private UltraCalendarCombo			calendarComboEditorProvider;
		private CalendarComboEditor			calendarComboEditor;

		/// <summary>
		/// Row that was active before the last deactivation, captured in OnBeforeRowDeactivate so
		/// that OnBeforeRowActivate can pass both the old and the new row to
		/// RaiseActiveTaskChanging.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraGridRow lastActiveRow;
		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Binds the grid to a gantt view and subscribes to its TaskManager and property-change
		/// events. The matching unsubscriptions are in Dispose, so any handler added here must also
		/// be removed there.
		/// </summary>
		internal GanttViewGrid( UltraGanttView ganttView )
		{
			if ( null == ganttView )
				throw new ArgumentNullException( "ganttView" );

			// Setting the BindingContext to an non-null object will prevent us from getting
			// PropertiesChanged callbacks (which are meant for top level controls).
			//
			this.BindingContext = new BindingContext();

			this.ganttView = ganttView;

			this.SyncWithCurrencyManagerAfterRowDeletion = true;

			// Initialize members.
			//
			TaskManager tm = this.ganttView.TaskManager;
			// Vertical scrolling is driven by the TaskManager: each scroll sets the first row of
			// the grid's row scroll region, so the grid follows the gantt view's scroll position.
			tm.VerticalScroll += new ScrollBarValueChangedHandler( this.TaskManager_VerticalScroll );
			// Header height, row height and expanded-state changes reported by the TaskManager are
			// copied onto the grid's columns and rows in TaskManager_PropertyChanged.
			tm.PropertyChanged += new GANTTVG.Internal.TaskManagerPropertyChangedHandler( this.TaskManager_PropertyChanged );
			tm.TaskSortCriteriaChanged += new System.EventHandler( this.TaskManager_TaskSortCriteriaChanged );

			// Only flat-mode property changes are acted on; they copy the gantt view's UseFlatMode
			// to the grid.
			this.ganttView.PropertyChanged += new PropertyChangedEventHandler( this.ganttView_PropertyChanged );
		}

		#endregion // Constructor

		#region Base class overrides

		#region ControlForGridDisplay

		/// <summary>
		/// The control that is used when aligning grid relative to an owner.
		/// </summary>
		protected internal override Control ControlForGridDisplay
		{
			// Grid alignment uses the gantt view, not this grid, as the owner control.
			get { return ganttView; }
		}
		#endregion //ControlForGridDisplay

		#region ControlForGridDisplayClientAreaRectangle

		internal override Rectangle ControlForGridDisplayClientAreaRectangle
		{
			// Reuses GridClientAreaRectangle, so this is the gantt view's client rectangle cut to
			// the grid area width.
			get { return this.GridClientAreaRectangle; }
		}
		#endregion //ControlForGridDisplayClientAreaRectangle

		#region Dispose

		/// <summary>
		/// The base dispose runs first. Then the lazily created editors are disposed and nulled,
		/// and the constructor's event subscriptions are removed so that the TaskManager and the
		/// gantt view stop calling into this grid.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );

			if ( disposing )
			{
				// Editors that were never accessed are still null here and are skipped.
				if ( this.expandableEditorWithText != null )
				{
					this.expandableEditorWithText.ExpandedStateChanging -= new ExpandableEditorWithText.ExpandedStateChangingHandler( this.expandableEditorWithText_ExpandedStateChanging );
					this.expandableEditorWithText.Dispose();
					this.expandableEditorWithText = null;
				}

				if ( this.calendarComboEditor != null )
				{
					this.calendarComboEditor.Dispose();
					this.calendarComboEditor = null;
				}

				if ( this.calendarComboEditorProvider != null )
				{
					this.calendarComboEditorProvider.Dispose();
					this.calendarComboEditorProvider = null;
				}

				if ( this.timeSpanEditor != null )
				{
					this.timeSpanEditor.Dispose();
					this.timeSpanEditor = null;
				}

				// Handlers are removed with new delegate instances; this works because delegate
				// removal matches on target and method, not on instance identity.
				TaskManager tm = this.ganttView.TaskManager;
				tm.VerticalScroll -= new ScrollBarValueChangedHandler( this.TaskManager_VerticalScroll );
				tm.PropertyChanged -= new GANTTVG.Internal.TaskManagerPropertyChangedHandler( this.TaskManager_PropertyChanged );
				tm.TaskSortCriteriaChanged -= new System.EventHandler( this.TaskManager_TaskSortCriteriaChanged );

				this.ganttView.PropertyChanged -=new PropertyChangedEventHandler(this.ganttView_PropertyChanged);
			}
		}
		#endregion //Dispose

		#region EditorContainerControl

		internal override Control EditorContainerControl
		{
			// Editors embedded in cells are hosted by the gantt view control, not by the grid.
			get { return this.ganttView; }
		}

		#endregion //EditorContainerControl

		#region EditorContainerControlOnKeyDown

		internal override void EditorContainerControlOnKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
			// Key-downs raised inside an embedded editor go to the gantt view instead of the
			// grid's own handling.
			this.ganttView.OnKeyDownForwarded( e );
		}
		#endregion //EditorContainerControlOnKeyDown

		#region Font
		/// <summary>
		/// The font always comes from the gantt view, and assigning one throws
		/// NotSupportedException, so font changes must be made on the gantt view.
		/// </summary>
		public override Font Font
		{
			get { return this.ganttView.Font; }

			set { throw new NotSupportedException(); }
		}

		#endregion // Font

		#region GetDefaultColumnHeaderVisiblePosition
		/// <summary>
		/// Gives task-field columns a fixed default order, from 0 for BarText upward. Columns that
		/// are not task fields go to the base, and task fields not listed get int.MaxValue so they
		/// follow all others. OnInitializeLayout also uses this to fill
		/// TaskColumnSettings.VisiblePosition values that are still -1.
		/// </summary>
		internal override int GetDefaultColumnHeaderVisiblePosition( UltraGridColumn column )
		{
			TaskField? taskField = GanttViewUtilities.TaskFieldFromColumn( column );

			if ( null == taskField )
				return base.GetDefaultColumnHeaderVisiblePosition( column );

			switch ( taskField )
			{
				// Default display order: BarText, TaskNumber, Task, StartDate, EndDate, PercentComplete, Dependencies
				// 

				case TaskField.BarText:
					return 0;

				case TaskField.TaskNumber:
					return 1;

				case TaskField.Task:
					return 2;

				case TaskField.StartDate:
					return 3;

				case TaskField.EndDate:
					return 4;

				case TaskField.PercentComplete:
					return 5;

				case TaskField.Predecessors:
					return 6;

				case TaskField.Successors:
					return 7;

				case TaskField.AssignedTo:
					return 8;

				case TaskField.Constraint:
					return 9;

				case TaskField.Constraintdate:
					return 10;

				case TaskField.Cost:
					return 11;

				case TaskField.Duration:
					return 12;

				case TaskField.Effort:
					// Effort is offset by the column key's index in CustomTaskColumns: a key at
					// index 2 gives 13 + 2 = 15, and a key not in the list gives 13 + (-1) = 12.
					return 13 + this.ganttView.CalendarInfo.CustomTaskColumns.IndexOf( column.Key );

				default:
					return int.MaxValue;
			}
		}
		#endregion //GetDefaultColumnHeaderVisiblePosition

		#region GetExternalCellAppearance

		/// <summary>
		/// Looks up per-task, per-column cell settings. The row's TaskProxy gives the Task, and the
		/// Task's GridSettings map column keys to TaskCellSettings. A stored Appearance wins and
		/// returns true, and any other case with settings falls through to the base. Rows without a
		/// TaskProxy, and tasks without grid settings, return false without asking the base.
		/// </summary>
		internal override bool GetExternalCellAppearance( UltraGridColumn column, UltraGridRow row, out Infragistics.Win.Appearance appearance )
		{
			appearance = null;

			// Not sure how this could happen but the BR seems to indicate 
			// this is the case.
			//
			if ( column == null || row == null )
				return false;

			TaskProxy proxy = row.ListObject as TaskProxy;

			if ( null == proxy )
				return false;

			Task task = proxy.Task;

			// ShouldSerializeGridSettings serves as an "anything set" test, so a task whose grid
			// settings are all defaults is treated as having none.
			TaskGridSettings gridSettings = task.ShouldSerializeGridSettings() ? task.GridSettings : null;

			if ( null == gridSettings )
				return false;

			TaskCellSettings cellSettings = null;
			bool cellAppearanceSet = gridSettings.CellSettings.TryGetValue( column.Key, out cellSettings );

			if ( cellAppearanceSet && cellSettings.ShouldSerializeAppearance() )
			{
				// The appearance is cast with as, so a value that is not an Appearance is ignored
				// and the base is asked instead.
				Infragistics.Win.Appearance appear = cellSettings.Appearance as Appearance;

				if ( null != appear )
				{
					appearance = appear;
					return true;
				}
			}

			return base.GetExternalCellAppearance( column, row, out appearance );
		}
		#endregion //GetExternalCellAppearance

		#region GetExternalColumnCellAppearance
		/// <summary>
		/// Column-wide cell appearance comes from the gantt view's GridSettings.ColumnSettings,
		/// keyed by column key. When the gantt view has no grid settings, false is returned; when
		/// the column has no stored CellAppearance, the base decides.
		/// </summary>
		internal override bool GetExternalColumnCellAppearance( UltraGridColumn column, out Infragistics.Win.AppearanceBase appearance )
		{
			appearance = null;

			if ( null == column )
				return false;

			GridSettings settings = this.ganttView.ShouldSerializeGridSettings() ?
				this.ganttView.GridSettings :
				null;

			if ( null == settings )
				return false;

			TaskColumnSettings columnSettings = null;
			bool propertySet = settings.ColumnSettings.TryGetValue( column.Key, out columnSettings );

			if ( propertySet && columnSettings.ShouldSerializeCellAppearance() )
			{
				Infragistics.Win.Appearance appear = columnSettings.CellAppearance as Appearance;

				if ( null != appear )
				{
					appearance = appear;
					return true;
				}
			}

			return base.GetExternalColumnCellAppearance( column, out appearance );
		} 
		#endregion //GetExternalColumnCellAppearance

		#region GetExternalColumnHeaderAppearance
		/// <summary>
		/// Same lookup as the column cell appearance, but it reads the column settings'
		/// HeaderAppearance to style that column's header.
		/// </summary>
		internal override bool GetExternalColumnHeaderAppearance( UltraGridColumn column, out Infragistics.Win.AppearanceBase appearance )
		{
			appearance = null;

			if ( null == column )
				return false;

			GridSettings settings = this.ganttView.ShouldSerializeGridSettings() ?
				this.ganttView.GridSettings :
				null;

			if ( null == settings )
				return false;

			TaskColumnSettings columnSettings = null;
			bool propertySet = settings.ColumnSettings.TryGetValue( column.Key, out columnSettings );

			if ( propertySet && columnSettings.ShouldSerializeHeaderAppearance() )
			{
				Infragistics.Win.Appearance appear = columnSettings.HeaderAppearance as Appearance;

				if ( null != appear )
				{
					appearance = appear;
					return true;
				}
			}

			return base.GetExternalColumnHeaderAppearance( column, out appearance );
		} 
		#endregion //GetExternalColumnHeaderAppearance
		
		#region GetExternalDisplayStyle

		/// <summary>
		/// Maps the gantt view's resolved view style onto the embedded editors' display style:
		/// Standard gives OfficeXP, and VisualStudio2005 gives null. Styles not listed defer to the
		/// base.
		/// </summary>
		internal override EmbeddableElementDisplayStyle? GetExternalDisplayStyle()
		{
			switch ( this.ganttView.ViewStyleResolved )
			{
				case Infragistics.Win.UltraWinSchedule.ViewStyle.Standard:
					return EmbeddableElementDisplayStyle.OfficeXP;
				case Infragistics.Win.UltraWinSchedule.ViewStyle.Office2007:
					return EmbeddableElementDisplayStyle.Office2007;
				case Infragistics.Win.UltraWinSchedule.ViewStyle.VisualStudio2005:
					return null;
				case Infragistics.Win.UltraWinSchedule.ViewStyle.Office2003:
					return EmbeddableElementDisplayStyle.Office2003;
				default:
					return base.GetExternalDisplayStyle();
			}
		}

		#endregion //GetExternalDisplayStyle

		#region GetExternalOverrideCellAppearance

		/// <summary>
		/// Only a call with a null band consults the gantt view's GridSettings.CellAppearance; a
		/// call for a specific band returns false with no appearance. When grid settings or their
		/// cell appearance are not set, the base decides.
		/// </summary>
		internal override bool GetExternalOverrideCellAppearance( UltraGridBand band, out Infragistics.Win.AppearanceBase appearance )
		{
			// As the grid contains only one band, the cell appearance of the grid
			// settings is used as the override cell appearance.
			//
			if ( null != band )
			{
				appearance = null;
				return false;
			}

			if ( this.ganttView.ShouldSerializeGridSettings( ) )
			{
				GridSettings gridSettings = this.ganttView.GridSettings;

				if ( gridSettings.ShouldSerializeCellAppearance( ) )
				{
					appearance = gridSettings.CellAppearance;
					return true;
				}
			}

			return base.GetExternalOverrideCellAppearance( band, out appearance );
		}

		#endregion  // GetExternalOverrideCellAppearance

		#region GetExternalOverrideHeaderAppearance

		/// <summary>
		/// Same pattern as the override cell appearance, using GridSettings.ColumnHeaderAppearance.
		/// </summary>
		internal override bool GetExternalOverrideHeaderAppearance( UltraGridBand band, out Infragistics.Win.AppearanceBase appearance )
		{
			if ( null != band )
			{
				appearance = null;
				return false;
			}

			if ( this.ganttView.ShouldSerializeGridSettings( ) )
			{
				GridSettings gridSettings = this.ganttView.GridSettings;

				if ( gridSettings.ShouldSerializeColumnHeaderAppearance( ) )
				{
					appearance = gridSettings.ColumnHeaderAppearance;
					return true;
				}
			}

			return base.GetExternalOverrideHeaderAppearance( band, out appearance );
		}

		#endregion  // GetExternalOverrideHeaderAppearance

		#region GetExternalOverrideRowAppearance

		/// <summary>
		/// Same pattern as the override cell appearance, using GridSettings.RowAppearance.
		/// </summary>
		internal override bool GetExternalOverrideRowAppearance( UltraGridBand band, out Infragistics.Win.AppearanceBase appearance )
		{
			if ( null != band )
			{
				appearance = null;
				return false;
			}

			if ( this.ganttView.ShouldSerializeGridSettings( ) )
			{
				GridSettings gridSettings = this.ganttView.GridSettings;

				if ( gridSettings.ShouldSerializeRowAppearance( ) )
				{
					appearance = gridSettings.RowAppearance;
					return true;
				}
			}

			return base.GetExternalOverrideRowAppearance( band, out appearance );
		}

		#endregion  // GetExternalOverrideRowAppearance

		#region GetExternalOverrideRowSelectorAppearance

		/// <summary>
		/// Same pattern as the override cell appearance, using GridSettings.RowSelectorAppearance.
		/// </summary>
		internal override bool GetExternalOverrideRowSelectorAppearance( UltraGridBand band, out Infragistics.Win.AppearanceBase appearance )
		{
			if ( null != band )
			{
				appearance = null;
				return false;
			}

			if ( this.ganttView.ShouldSerializeGridSettings( ) )
			{
				GridSettings gridSettings = this.ganttView.GridSettings;

				if ( gridSettings.ShouldSerializeRowSelectorAppearance( ) )
				{
					appearance = gridSettings.RowSelectorAppearance;
					return true;
				}
			}

			return base.GetExternalOverrideRowSelectorAppearance( band, out appearance );
		}

		#endregion  // GetExternalOverrideRowSelectorAppearance

		#region GetExternalOverrideRowSelectorHeaderAppearance

		/// <summary>
		/// Same pattern as the override cell appearance, using
		/// GridSettings.RowSelectorHeaderAppearance.
		/// </summary>
		internal override bool GetExternalOverrideRowSelectorHeaderAppearance( UltraGridBand band, out Infragistics.Win.AppearanceBase appearance )
		{
			if ( null != band )
			{
				appearance = null;
				return false;
			}

			if ( this.ganttView.ShouldSerializeGridSettings( ) )
			{
				GridSettings gridSettings = this.ganttView.GridSettings;

				if ( gridSettings.ShouldSerializeRowSelectorHeaderAppearance() )
				{
					appearance = gridSettings.RowSelectorHeaderAppearance;
					return true;
				}
			}

			return base.GetExternalOverrideRowSelectorHeaderAppearance( band, out appearance );
		}
		#endregion //GetExternalOverrideRowSelectorHeaderAppearance

		#region GetExternalRowAppearance

		/// <summary>
		/// A task's own stored RowAppearance overrides the row's appearance. Rows without a
		/// TaskProxy, and tasks whose grid settings are all defaults, return false without asking
		/// the base.
		/// </summary>
		internal override bool GetExternalRowAppearance( UltraGridRow row, out Infragistics.Win.Appearance appearance )
		{
			appearance = null;

			if ( null == row )
				return false;

			TaskProxy proxy = row.ListObject as TaskProxy;
			if ( null == proxy )
				return false;

			Task task = proxy.Task;

			TaskGridSettings gridSettings = task.ShouldSerializeGridSettings( ) ? task.GridSettings : null;
			if ( null == gridSettings )
				return false;

			// Verify the row color
			TaskGridSettings rowGridSettings = null;
			rowGridSettings = task.ShouldSerializeGridSettings( ) ? task.GridSettings : null;

			if ( null != rowGridSettings && rowGridSettings.ShouldSerializeRowAppearance( ) )
			{
				Infragistics.Win.Appearance rowAppear = rowGridSettings.RowAppearance as Appearance;

				if ( null != rowAppear )
				{
					appearance = rowAppear;
					return true;
				}
			}

			return base.GetExternalRowAppearance( row, out appearance );
		}

		#endregion  // GetExternalRowAppearance

		#region GetExternalAllowRowLayoutColMovingResolved
		/// <summary>
		/// Always returns true, so row-layout column moving is always decided here. It is None only
		/// when the gantt view has grid settings with AllowColumnMoving off; otherwise it is
		/// AllowAll.
		/// </summary>
		internal override bool GetExternalAllowRowLayoutColMovingResolved(out GridBagLayoutAllowMoving externalGridBagLayoutAllowMoving)
		{
			if (this.ganttView.ShouldSerializeGridSettings())
			{
				if (this.ganttView.GridSettings.AllowColumnMoving)
					externalGridBagLayoutAllowMoving = GridBagLayoutAllowMoving.AllowAll;
				else
					externalGridBagLayoutAllowMoving = GridBagLayoutAllowMoving.None;
			}
			else
				externalGridBagLayoutAllowMoving = GridBagLayoutAllowMoving.AllowAll;
			
			return true;
		}
		#endregion //GetExternalAllowRowLayoutColMovingResolved

		#region GetExternalSelectionOverlayColor
		/// <summary>
		/// Always returns true; without grid settings the color is
		/// GridSettings.DEFAULT_SELECTIONOVERLAYCOLOR.
		/// </summary>
		internal override bool GetExternalSelectionOverlayColor( out Color externalColor )
		{
			if ( this.ganttView.ShouldSerializeGridSettings( ) )
			{
				externalColor = this.ganttView.GridSettings.SelectionOverlayColor;
			}
			else
			{
				externalColor = GridSettings.DEFAULT_SELECTIONOVERLAYCOLOR;
			}

			return true;
		}
		#endregion //GetExternalSelectionOverlayColor
		
		#region GetExternalSelectionOverlayBorderColor
		/// <summary>
		/// Always returns true; without grid settings the color is
		/// GridSettings.DEFAULT_SELECTIONOVERLAYBORDERCOLOR.
		/// </summary>
		internal override bool GetExternalSelectionOverlayBorderColor( out Color externalColor )
		{
			if ( this.ganttView.ShouldSerializeGridSettings( ) )
			{
				externalColor = this.ganttView.GridSettings.SelectionOverlayBorderColor;
			}
			else
			{
				externalColor = GridSettings.DEFAULT_SELECTIONOVERLAYBORDERCOLOR;
			}

			return true;
		}
		#endregion //GetExternalSelectionOverlayBorderColor
		
		#region GetExternalSelectionOverlayBorderThickness
		/// <summary>
		/// Always returns true; without grid settings the border thickness is 3.
		/// </summary>
		internal override bool GetExternalSelectionOverlayBorderThickness( out int externalThickness )
		{
			if ( this.ganttView.ShouldSerializeGridSettings( ) )
			{
				externalThickness = this.ganttView.GridSettings.SelectionOverlayBorderThickness;
			}
			else
			{
				externalThickness = 3;
			}

			return true;
		}
		#endregion //GetExternalSelectionOverlayBorderThickness

		#region GetExternalSupportsVerticalMousePanning
		internal override bool? GetExternalSupportsVerticalMousePanning(ColScrollRegion colScrollRegion)
		{
			// The grid supports panning whenever the gantt view's vertical scrolling is enabled.
			//
			return this.ganttView.ScrollManager.VScrollEnabled;
		}
		#endregion //GetExternalSupportsVerticalMousePanning

		#region ResolveExternalCellAppearanceDefaults
		// Overrode ResolveExternalCellAppearanceDefaults so we can resolve
		// the defaults. If the task is a summary task, we should resolve
		// the bold FontData to true. In Word's GV it appears that the
		// ItemAppearance's FontData.Bold gets resvoled to true for summary
		// tasks. It seems to be done at the grid and not at the gantt 
		// bars because the column always seems to use bold font no matter
		// what the bar's bold is set to. Basically we want some appearance
		// default resolved. Only if the Bold property hasn't been set on
		// the cell appearance. Note that we want to have bold resolved to
		// true in the prop grid as you can see on the tasks taskgriddata,
		// which is not a column and hence that's why we are doing it
		// here instead of in OnInitializeRow.
		// 
		internal override void ResolveExternalCellAppearanceDefaults(
			UltraGridRow row, UltraGridColumn column, ref AppearanceData appData,
			ref AppearancePropFlags requestedProps, bool cellAppearanceOnly,
			bool forceSelected, ForceActive forceActive, bool isMergedCell,
			bool hotTrackingCell, bool hotTrackingRow, bool isProxyResolution )
		{
			// Only do it if we are resolving the actual appearance and not the default 
			// appearance object.
			// 
			if ( ! isProxyResolution )
			{
				Task task = GanttViewUtilities.GetTaskFromGridRow( row );

				// Only do it for the column that does resolve fonts (the bar text column).
				// 
				if ( null != task && task.IsSummary
					&& ( requestedProps & AppearancePropFlags.FontData ) == AppearancePropFlags.FontData
					// Only if the summary task bold appearance hasn't been set.
					// 
					&& ! appData.HasPropertyBeenSet( AppearancePropFlags.FontData ) )
				{
					// Clearing FontData from requestedProps marks font data as resolved, so the
					// base call that follows no longer sees it as requested. Because of the
					// HasPropertyBeenSet test, a Bold value that an earlier layer has set is kept.
					appData.FontData.Bold = DefaultableBoolean.True;
					requestedProps &= ~AppearancePropFlags.FontData;
				}
			}

			base.ResolveExternalCellAppearanceDefaults( row, column, ref appData, ref requestedProps,
				cellAppearanceOnly, forceSelected, forceActive, isMergedCell, hotTrackingCell,
				hotTrackingRow, isProxyResolution );
		}
		#endregion // ResolveExternalCellAppearanceDefaults

		#region ExternalOnMousePanVertical
		/// <summary>
		/// Vertical mouse pans are passed to the gantt view's scroll manager, and true is returned
		/// to report the pan as handled.
		/// </summary>
		internal override bool ExternalOnMousePanVertical( int delta )
		{
			this.ganttView.ScrollManager.ProcessMousePan( System.Windows.Forms.Orientation.Vertical, delta );
			return true;
		}
		#endregion //ExternalOnMousePanVertical

		#region GridClientAreaRectangle

		/// <summary>
		/// Starts from the gantt view's client rectangle and narrows only its width to
		/// ResizeManager.GridAreaWidth. For example, an 800x400 client area with a grid area width
		/// of 300 gives 0, 0, 300, 400.
		/// </summary>
		internal override System.Drawing.Rectangle GridClientAreaRectangle
		{
			get 
			{
				Rectangle rect = this.ganttView.ClientRectangle;
				ResizeManager resizeManager = this.ganttView.ResizeManager;
				rect.Width = resizeManager.GridAreaWidth;

				return rect;
			}
		}

		#endregion //GridClientAreaRectangle

		#region OnAfterColPosChanged
		/// <summary>
		/// A move resyncs the visible positions of all task column settings through the moved
		/// header's layout. A hide or show resyncs the visibility of the first reported column
		/// only. Other changes just reach the base; both branches expect at least one column header
		/// in the arguments.
		/// </summary>
		protected override void OnAfterColPosChanged( AfterColPosChangedEventArgs e )
		{
			PosChanged change = e.PosChanged;
			if ( change == PosChanged.Moved )
			{
				this.ganttView.SynchTaskColumnSettingsVisiblePosition( e.ColumnHeaders[ 0 ].Column.Band.Layout );
			}
			else if ( change == PosChanged.HiddenStateChanged )
			{
				this.ganttView.SynchTaskColumnSettingsVisibility( e.ColumnHeaders[ 0 ].Column );
			}

			base.OnAfterColPosChanged( e );
		}
		#endregion //OnAfterColPosChanged

		#region OnHandleCreated

		protected override void OnHandleCreated( System.EventArgs e )
		{
			base.OnHandleCreated( e );
		}

		#endregion // OnHandleCreated

		#region OnInitializeLayout

		/// <summary>
		/// Fixes the grid as a single-band column layout with single-row selection, free row sizing
		/// and row-index row selectors. It then copies captions, header heights, sort behavior and
		/// column properties from the gantt view. Column settings are synchronized before missing
		/// visible positions are filled. RowSelectorHeaderStyle from the grid settings replaces the
		/// ColumnChooserButton default only when grid settings are serialized.
		/// </summary>
		protected override void OnInitializeLayout( Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e )
		{
			base.OnInitializeLayout( e );

			UltraGridLayout layout = e.Layout;
			UltraGridBand band = layout.Bands[ 0 ];
			UltraGridOverride layoutOverride = layout.Override;

			layout.UseScrollWindow = UseScrollWindow.None;
			band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
			layout.MaxBandDepth = 1;
			layout.ViewStyle = GridVG.ViewStyle.SingleBand;

			layoutOverride.RowSizing = RowSizing.AutoFree;
			layoutOverride.RowSizingArea = RowSizingArea.EntireRow;
			layoutOverride.AllowRowLayoutLabelSizing = RowLayoutSizing.Vertical;
			layoutOverride.SelectTypeCell = SelectType.None;
			layoutOverride.SelectTypeCol = SelectType.None;
			layoutOverride.SelectTypeRow = SelectType.Single;
			layoutOverride.RowSelectorNumberStyle = RowSelectorNumberStyle.RowIndex;
			layoutOverride.RowSelectorHeaderStyle = RowSelectorHeaderStyle.ColumnChooserButton;

			// Reuses the named appearance if the layout already has one, so initializing the
			// layout again does not try to add a second "RowSelectorAppearance".
			Appearance rowSelectorAppearance = layout.Appearances.Exists( "RowSelectorAppearance" ) ?
				layout.Appearances[ "RowSelectorAppearance" ] : layout.Appearances.Add( "RowSelectorAppearance" );
			rowSelectorAppearance.TextHAlign = HAlign.Center;
			layoutOverride.RowSelectorAppearance = rowSelectorAppearance;

			// With the selector images cleared, the row selector shows only the centered row
			// index.
			layout.RowSelectorImages.ActiveRowImage = null;
			layout.RowSelectorImages.DataChangedImage = null;
			layout.RowSelectorImages.ActiveAndDataChangedImage = null;

			foreach ( UltraGridColumn column in band.Columns )
			{
				// Set the Nullable property on all string columns.
				//
				if ( typeof( string ).IsAssignableFrom( column.DataType ) )
					column.Nullable = GridVG.Nullable.Nothing;

				// Non-sortable task fields get a disabled sort indicator, which also makes
				// OnAfterSortChange and DrawSortIndicator skip them.
				if ( false == SortedTaskField.IsFieldSortable( column.Key ) )
					column.SortIndicator = SortIndicator.Disabled;

				column.Header.Caption = this.ganttView.GetResolvedColumnHeaderText( column );
			}

			// Requires the band to have a column keyed "Notes"; its cells are shown as formatted
			// text.
			band.Columns[ "Notes" ].Style = ColumnStyle.FormattedText;

			// Only a horizontal scrollbar is shown; vertical position is set by the TaskManager's
			// VerticalScroll event.
			layout.Scrollbars = GridVG.Scrollbars.Horizontal;
			
			// Header heights start from the gantt view's metrics and later follow
			// ColumnHeaderAreaHeight changes from the TaskManager.
			SetColumnHeaderHeights( this.ganttView.Metrics.ColumnHeaderAreaHeight );

			// With external multi-column sorting, header clicks change sort indicators without the
			// grid sorting the rows itself; OnAfterSortChange then pushes those indicators into
			// Tasks.SortedFields.
			layoutOverride.HeaderClickAction = HeaderClickAction.ExternalSortMulti;

			// Synchronize various column properties between the TaskColumnSettings
			// and UltraGridColumns.
			//
			this.ganttView.SynchGridColumnProperties( layout, null );

			this.ganttView.SynchTaskColumnSettingsEditor( layout );

			// Initialize the visible positions of the column settings that don't have one
			// so the grid's default column order matches the task settings' column order.
			//
			foreach ( UltraGridColumn gridColumn in layout.Bands[0].Columns )
			{
				// -1 marks a visible position that was never assigned. It is filled from
				// GetDefaultColumnHeaderVisiblePosition, so an unpositioned StartDate column gets
				// 3.
				TaskColumnSettings columnSettings = this.ganttView.GridSettings.ColumnSettings[ gridColumn.Key ];

				if ( -1 == columnSettings.VisiblePosition )
					columnSettings.VisiblePosition = this.GetDefaultColumnHeaderVisiblePosition( gridColumn );
			}

			if ( this.ganttView.ShouldSerializeGridSettings( ) )
				layoutOverride.RowSelectorHeaderStyle = this.ganttView.GridSettings.RowSelectorHeaderStyleResolved;

			// Flat mode follows the gantt view here and later in ganttView_PropertyChanged.
			this.UseFlatMode = this.ganttView.UseFlatMode;
		}

		#endregion // OnInitializeLayout

		#region OnInitializeRow

		/// <summary>
		/// The ListObject is cast to TaskProxy directly, so every row must be bound to one. A
		/// stored row height is applied only on first initialization, not on ReInitialize. The
		/// InitializeTaskGridRow event is raised in both cases, and Hidden is recomputed each time
		/// from the proxy's resolved visibility.
		/// </summary>
		protected override void OnInitializeRow(InitializeRowEventArgs e)
		{
			base.OnInitializeRow( e );

			TaskProxy proxy = (TaskProxy)e.Row.ListObject;

			if ( false == e.ReInitialize )
			{
				Task task = proxy.Task;

				if ( task.ShouldSerializeRowHeight( ) )
					e.Row.Height = this.ganttView.GetTaskRowHeight( task );
			}

            InitializeTaskGridRowEventArgs taskGridRowEventArgs = new InitializeTaskGridRowEventArgs(proxy.Task, e.ReInitialize);
            this.ganttView.OnInitializeTaskGridRow(taskGridRowEventArgs);

			// If the task is not displayed, then we need to hide the grid row representing
			// task as well.
			//
			e.Row.Hidden = false == proxy.GetVisibleResolved();
		}

		#endregion // OnInitializeRow

		#region OnBeforeRowsDeleted

		/// <summary>
		/// Suppresses the grid's own deletion prompt and lets the gantt view's TaskDeleting result
		/// set Cancel. The matching RaiseTaskDeleted fires from OnAfterRowsDeleted.
		/// </summary>
		protected override void OnBeforeRowsDeleted( BeforeRowsDeletedEventArgs e )
		{
			// suppress the native row deletion dialog
			e.DisplayPromptMsg = false;

			// don't allow multi row deletes
			if ( e.Rows.Length != 1 )
				e.Cancel = true;

            TaskProxy taskProxy = e.Rows[0].ListObject as TaskProxy;
            Task task = null;

            if ( taskProxy != null )
                task = taskProxy.Task;

            e.Cancel = this.ganttView.RaiseTaskDeleting( task );            

			base.OnBeforeRowsDeleted( e );
		}
		#endregion // OnBeforeRowsDeleted

		#region ResetFirstDrawFlagInternal
		// Made internal method to expose protexted base class method
		//
		internal void ResetFirstDrawFlagInternal()
		{
			base.ResetFirstDrawFlag();
		}
		#endregion //ResetFirstDrawFlagInternal

		#region CreateRootElement

		/// <summary>
		/// Returns the gantt view's grid-area element as the grid's root. The base is still called
		/// for the display layout so that the real UltraGridUIElement exists for key and mouse
		/// routing; for any other layout the base is not called. If the gantt view has no UI
		/// element yet, rootElement stays null and is looked up again on the next call.
		/// </summary>
		internal override UIElement CreateRootElement( UltraGridLayout layout )
		{
			if ( this.rootElement == null )
			{
				Infragistics.Win.UltraWinGanttView.UIElements.UltraGanttViewUIElement rootElement = null;

				if ( this.ganttView != null )
					rootElement = this.ganttView.UIElement;

				if ( rootElement != null )
					this.rootElement = rootElement.GridAreaElement;
			}

			if ( layout.IsDisplayLayout )
				this.realGridUIElement = (UltraGridUIElement)base.CreateRootElement( layout );

			return this.rootElement;
		}

		#endregion // CreateRootElement

		#region OnMouseWheel
		/// <summary>
		/// Because base.OnMouseWheel is not called, the grid's own wheel handling does not run.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
            // Call this publically exposed event on the ganttview 
			// so it can be forwarded to the and evntually the scrollmanager.
			//
			ganttView.InternalOnMouseWheel(e);
		}
		#endregion //OnMouseWheel

		#region OnAfterRowResize
		/// <summary>
		/// Saves the row's HeightIncludingPadding to the task, whereas OnAfterRowLayoutItemResized
		/// saves the layout item's target height.
		/// </summary>
		protected override void OnAfterRowResize( RowEventArgs e )
		{
			base.OnAfterRowResize( e );

			this.ProcessRowResize( e.Row, e.Row.HeightIncludingPadding );
		}
		#endregion //OnAfterRowResize

		#region OnAfterRowLayoutItemResized
		// Overrode On... method to get notification of the size change
		//
		protected override void OnAfterRowLayoutItemResized( AfterRowLayoutItemResizedEventArgs e)
		{
			// If the resized item's a cell layout item get the associated UltraGridRow.
			UltraGridRow row = e.RowLayoutItem is RowAutoSizeLayoutManagerHolder.CellLayoutItem
				? (e.RowLayoutItem as RowAutoSizeLayoutManagerHolder.CellLayoutItem).Row : null;

			// If we have a row, make sure to persist the row's heights back to
			// the data.
			if ( null != row )
				this.ProcessRowResize( row, e.ItemTargetSize.Height );

			// A resized column, or the column behind a resized column header, writes its new width
			// back to its TaskColumnSettings.
			UltraGridColumn column = e.RowLayoutItem as UltraGridColumn;
			if ( null == column && e.RowLayoutItem is GridVG.ColumnHeader )
				column = ((GridVG.ColumnHeader)e.RowLayoutItem).Column;

			if ( null != column )
				this.ganttView.SynchTaskColumnSettingsWidth( column );

			base.OnAfterRowLayoutItemResized( e );

			// The notification fires after the base call, carrying the row's height as it stands
			// at that point.
			if ( null != row )
				this.ganttView.UIActionNotifier.FireEvent( GantTVUIANI.GanttViewUINotification.GridRowResized, new GantTVUIANI.GridRowResizedEventArgs( WinUIANI.UIAction.MouseDrag, row, row.Height ) );
		}
		#endregion //OnAfterRowLayoutItemResized

		#region ProcessRowResize
		// Added helper method to persist the row resize back to the data
		//
		private void ProcessRowResize( UltraGridRow row, int newHeight )
		{
			if ( row == null )
				return;

			// Rows not bound to a TaskProxy are ignored, so only task rows store a height.
			TaskProxy proxy = row.ListObject as TaskProxy;

			if ( proxy != null )
			{
				proxy.SetRowHeight( this, newHeight );
			}
		}
		#endregion //ProcessRowResize

		#region OnAfterEnterEditMode

		protected override void OnAfterEnterEditMode()
		{
			base.OnAfterEnterEditMode();
		}

		#endregion //OnAfterEnterEditMode

		#region OnError

		/// <summary>
		/// Runs the base handler first. Data errors that come from a TaskException, or that concern
		/// a specific cell, are then canceled and shown in a warning box; all other errors keep the
		/// base behavior. A TaskException shows its own message. Otherwise the text names the
		/// invalid value and the column key, so a value "abc" rejected by the Cost column is
		/// reported with "abc" and "Cost".
		/// </summary>
		protected override void OnError( Infragistics.Win.UltraWinGrid.ErrorEventArgs e )
		{
			base.OnError( e );

			var dataErrorInfo = e.DataErrorInfo;
			Exception exception = dataErrorInfo != null ? dataErrorInfo.Exception : null;
			bool taskException = exception is TaskException;
			UltraGridCell cell = dataErrorInfo != null ? dataErrorInfo.Cell : null;
			UltraGridColumn column = cell != null ? cell.Column : null;

			if ( taskException || null != column )
			{
				e.Cancel = true;
			
				string caption = taskException ?
					SR.GetString( "Grid_Error_MessageBoxTitle_TaskException" ) :
					SR.GetString( "Grid_Error_MessageBoxTitle_Generic" );
                // Included the column name in the error message. Use the column.Key
                // instead of header's tool tip text because the column header may be 
                // null which would cause the error message to lack a specific column
                // name.
                //
				string message = taskException ?
					exception.Message :
                    ( null == column
						? dataErrorInfo.ErrorText
						: SR.GetString( "Grid_Error_MessageBoxText_Generic", dataErrorInfo.InvalidValue, column.Key ) );

				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		#endregion //OnError

		#region GetDefaultValueList
		/// <summary>
		/// Supplies a value list only for the Constraint column of task rows that have no
		/// column-level ValueList. Summary tasks get TaskContraintValueListSummary and other tasks
		/// get TaskContraintValueList; every other case returns null.
		/// </summary>
		internal override IValueList GetDefaultValueList( UltraGridRow row, UltraGridColumn column )
		{
			// If the row is null, return immediately because the whole point is to do
			// that based on the task.
			//
			if ( null == row || null == column || null != column.ValueList )
				return null;

			IValueList nativeValueList = null;

			TaskProxy proxy = null != row ? row.ListObject as TaskProxy : null;
			Task task = null != proxy ? proxy.Task : null;

			if ( null != task )
			{
				bool isSummary = task.IsSummary;

				string key = column.Key;
				switch ( key )
				{
					case "Constraint":
						if ( isSummary )
							nativeValueList = this.ganttView.TaskContraintValueListSummary;
						else
							nativeValueList = this.ganttView.TaskContraintValueList;

						break;

				}
			}

			return nativeValueList;
		}
		#endregion //GetDefaultValueList

		#region OnAfterSortChange
		// Since we are using grid for sorting, keep it in sync with the Tasks.SortedFields.
		//
		protected override void OnAfterSortChange( BandEventArgs e )
		{
			// Rebuilds the sort from the band's SortedColumns in order, skipping Disabled or None
			// indicators and non-sortable keys, and hands the list to SortedFields.AddRange. For
			// example, sorting StartDate descending and then Task ascending gives two fields in
			// that order. The flag is cleared in finally so that an exception cannot leave later
			// sort changes ignored.
			base.OnAfterSortChange( e );

			if ( this.isInAfterSortChange )
				return;

			try
			{
				this.isInAfterSortChange = true;

				SortedColumnsCollection sortedColumns = e.Band.SortedColumns;

				int count = sortedColumns.Count;

				List<SortedTaskField> sortedFields = new List<SortedTaskField>( count );

				for ( int i = 0; i < count; i++ )
				{
					UltraGridColumn column = sortedColumns[i];
					if ( column.SortIndicator == SortIndicator.Disabled
						|| column.SortIndicator == SortIndicator.None )
						continue;

					if ( false == SortedTaskField.IsFieldSortable( column.Key ) )
						continue;
					
					SortOrder order = column.SortIndicator == SortIndicator.Ascending ?
						SortOrder.Ascending : SortOrder.Descending;

					sortedFields.Add( new SortedTaskField( column.Key, order ) );
				}

				this.ganttView.CalendarInfo.Tasks.SortedFields.AddRange( 
					sortedFields, true, true );
			}
			finally
			{
				this.isInAfterSortChange = false;
			}
		}
		#endregion //OnAfterSortChange

		#region ProcessKeyDown

		/// <summary>
		/// Lets the gantt view route key-downs to the grid's real root element once
		/// CreateRootElement has built it.
		/// </summary>
		internal void ProcessKeyDown( KeyEventArgs e )
		{
			if ( this.realGridUIElement != null )
				this.realGridUIElement.ProcessKeyDown(e);
		}

		#endregion // ProcessKeyDown

		#region DrawSortIndicator
		/// <summary>
		/// Draws an anti-aliased, filled and outlined triangle centered in bounds, pointing up for
		/// ascending and down for descending; it returns false when the column has no indicator to
		/// show. The fill uses the header's fore color or disabled fore color, falling back to
		/// GrayText or ControlDark, and the outline uses the border color or ControlDarkDark.
		/// </summary>
		internal override bool DrawSortIndicator( UltraGridColumn column, Rectangle bounds, Size indicatorSize, ref UIElementDrawParams drawParams )
		{
			if ( null == column 
				|| column.SortIndicator == SortIndicator.Disabled
				|| column.SortIndicator == SortIndicator.None )
				return false;

			bool isAscending = column.SortIndicator == SortIndicator.Ascending;

			// Draw the triangle in gray color when the column header is disabled. Otherwise
			// draw it in black.
			//
			bool headerEnabled = column.Header.Enabled;
			Color foreColor = headerEnabled ? drawParams.AppearanceData.ForeColor : drawParams.AppearanceData.ForeColorDisabled;
			if ( foreColor.IsEmpty )
				foreColor = headerEnabled ? SystemColors.GrayText : SystemColors.ControlDark;
			Color borderColor = drawParams.AppearanceData.BorderColor;
			if ( borderColor.IsEmpty )
				borderColor = SystemColors.ControlDarkDark;

			// Make width and height odd.
			//
			if ( indicatorSize.Width % 2 == 0 )
				indicatorSize.Width -= 1;
			if ( indicatorSize.Height % 2 == 0 )
				indicatorSize.Height -= 1;

			// Center the indicator rectangle in the specified bounds.
			//
			Rectangle indicatorRect = bounds;
			// Centering example: bounds at X = 100 and width 20 with an indicator width of 9 give
			// X = 100 + 10 - 4 = 106.
			indicatorRect.X += bounds.Width / 2;
			indicatorRect.X -= indicatorSize.Width / 2;
			indicatorRect.Y += bounds.Height / 2;
			indicatorRect.Y -= indicatorSize.Height / 2;
			indicatorRect.Size = indicatorSize;

			// Only X of this point is used, as the apex column; the apex's Y is the rectangle's
			// top or bottom edge.
			Point topPoint = new Point( indicatorRect.X + indicatorRect.Width / 2, indicatorRect.Y + indicatorRect.Height / 2 );

			Graphics g = drawParams.Graphics;
			using ( Pen pen = new Pen( borderColor ) )
			using ( Brush brush = new SolidBrush( foreColor ) )
			using ( GraphicsPath path = new GraphicsPath( ) )
			{
				// The caller's Graphics is shared, so its smoothing mode is restored in finally
				// even if drawing throws.
				SmoothingMode oldMode = g.SmoothingMode;
				try
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;

					if ( isAscending )
					{
						// Ascending: the base runs along the bottom edge and the apex is at the
						// top center.
						path.AddLine( indicatorRect.X, indicatorRect.Bottom - 1, indicatorRect.Right - 1, indicatorRect.Bottom - 1 );
						path.AddLine( indicatorRect.Right - 1, indicatorRect.Bottom - 1, topPoint.X, indicatorRect.Y );
						path.AddLine( topPoint.X, indicatorRect.Y, indicatorRect.X, indicatorRect.Bottom - 1 );
					}
					else
					{
						// Descending: the base runs along the top edge and the apex is at the
						// bottom center.
						path.AddLine( indicatorRect.X, indicatorRect.Y, indicatorRect.Right - 1, indicatorRect.Y );
						path.AddLine( indicatorRect.Right - 1, indicatorRect.Y, topPoint.X, indicatorRect.Bottom - 1 );
						path.AddLine( topPoint.X, indicatorRect.Bottom - 1, indicatorRect.X, indicatorRect.Y );
					}

					// The path is filled first and then outlined, so the border is drawn on top of
					// the fill.
					g.FillPath( brush, path );
					g.DrawPath( pen, path );
				}
				finally
				{
					g.SmoothingMode = oldMode;
				}
			}

			return true;
		}
		#endregion //DrawSortIndicator

		#region GetCellActivationResolved
		/// <summary>
		/// Per-cell activation comes from the gantt view's resolved settings for the row's task,
		/// keyed by column key. Rows without a task return null and set no activation of their own.
		/// </summary>
		internal override Activation? GetCellActivationResolved( UltraGridRow row, UltraGridColumn column )
		{
			TaskProxy proxy = row != null ? row.ListObject as TaskProxy : null;
			Task task = proxy != null ? proxy.Task : null;

			if ( null == task )
				return null;

			ResolvedTaskSettings resolvedSettings = ganttView.GetResolvedTaskSettings( task );
			return resolvedSettings.GetCellActivation( column.Key );
		}
		#endregion // GetCellActivationResolved

		#region OnBeforeRowActivate
		protected override void OnBeforeRowActivate( Infragistics.Win.UltraWinGrid.RowEventArgs e )
		{
			base.OnBeforeRowActivate( e );
			// Pairs the row captured in OnBeforeRowDeactivate with the row about to become active.
			this.ganttView.RaiseActiveTaskChanging( lastActiveRow, e.Row );
		}
		#endregion // OnBeforeRowActivate

		#region OnAfterRowActivate
		/// <summary>
		/// Selection follows activation: the active row becomes selected, or every selected row is
		/// cleared when no row is active. ActiveTaskChanged is raised afterwards.
		/// </summary>
		protected override void OnAfterRowActivate( )
		{
			base.OnAfterRowActivate( );

			// Keep the selection in sync with the active row.
			//
			UltraGridRow activeRow = this.ActiveRow;
			if ( null != activeRow )
				activeRow.Selected = true;
			else
				this.Selected.Rows.Clear( );

			this.ganttView.RaiseActiveTaskChanged( );
		}
		#endregion // OnAfterRowActivate

		#region OnBeforeCellActivate
		/// <summary>
		/// The gantt view's CellActivating event is consulted only if the base has not already
		/// canceled, so either one can veto.
		/// </summary>
		protected override void OnBeforeCellActivate( CancelableCellEventArgs e )
		{
			base.OnBeforeCellActivate( e );

			if ( ! e.Cancel )
				e.Cancel = this.ganttView.RaiseCellActivating( e.Cell );
		}
		#endregion // OnBeforeCellActivate

		#region OnBeforeCellDeactivate
		/// <summary>
		/// Same veto chain as cell activation, using the gantt view's CellDeactivating result.
		/// </summary>
		protected override void OnBeforeCellDeactivate( System.ComponentModel.CancelEventArgs e )
		{
			base.OnBeforeCellDeactivate( e );

			if ( ! e.Cancel )
				e.Cancel = this.ganttView.RaiseCellDeactivating( );
		}
		#endregion // OnBeforeCellDeactivate

		#region OnAfterCellActivate
		protected override void OnAfterCellActivate( )
		{
			base.OnAfterCellActivate( );
			this.ganttView.RaiseCellActivated( );
		}
		#endregion // OnAfterCellActivate

		#region OnAfterRowRegionScroll
		protected override void OnAfterRowRegionScroll( RowScrollRegionEventArgs e )
		{
			base.OnAfterRowRegionScroll( e );
		}
		#endregion // OnAfterRowRegionScroll

		#region GetMinimumBandHeadersHeight
		/// <summary>
		/// Uses the first column's preferred label height. SetColumnHeaderHeights gives every
		/// column the same height, so one column is enough. A band without columns returns null.
		/// </summary>
		internal override int? GetMinimumBandHeadersHeight( UltraGridBand band )
		{
			// In GanttView, we know that no grouping occurs therefore we can return height of 
			// just one column header which avoids unncessary group checking.
			// 
			if ( band.Columns.Count > 0 )
				return band.Columns[0].RowLayoutColumnInfo.PreferredLabelSize.Height;

			return null;
		}
		#endregion // GetMinimumBandHeadersHeight

		#region OnAfterRowsDeleted

		/// <summary>
		/// The gantt view's TaskDeleted event is raised before the base processing.
		/// </summary>
		protected override void OnAfterRowsDeleted()
		{
            ganttView.RaiseTaskDeleted();
            
			base.OnAfterRowsDeleted();
		}

		#endregion // OnAfterRowsDeleted
		
		#region GetRowActivation
		/// <summary>
		/// Disabled tasks make their rows NoEdit. Enabled tasks and non-task rows return null, and
		/// per-cell activation is left to GetCellActivationResolved.
		/// </summary>
		internal override Activation? GetRowActivation( UltraGridRow row )
		{
			TaskProxy proxy = GanttViewUtilities.ToTaskProxy( row );
			Task task = null != proxy ? proxy.Task : null;

			if ( null != task )
			{
				ResolvedTaskSettings resolvedSettings = ganttView.GetResolvedTaskSettings( task );
				if ( null != resolvedSettings )
					return resolvedSettings.Enabled 
						? null
						: (Activation?)Activation.NoEdit;
			}

			return null;
		}
		#endregion // GetRowActivation

		#region OnBeforeRowDeactivate
		protected override void OnBeforeRowDeactivate( System.ComponentModel.CancelEventArgs e )
		{
			// Captured before the base call, while ActiveRow still holds the outgoing row.
			lastActiveRow = this.ActiveRow;
			base.OnBeforeRowDeactivate( e );
		}
		#endregion // OnBeforeRowDeactivate

		#region GetCachedGraphics
		/// <summary>
		/// When the gantt view's print document is an UltraGanttViewPrintDocument, measurement uses
		/// that document's graphics. ReleaseCachedGraphics skips the base release for the same
		/// case, so both methods must keep the same condition.
		/// </summary>
		internal override System.Drawing.Graphics GetCachedGraphics( bool isPrint )
		{
            UltraGanttViewPrintDocument document = this.ganttView.PrintDocument as UltraGanttViewPrintDocument;
			if ( document != null )
				return document.GetMeasurementGraphics();

			return base.GetCachedGraphics( isPrint );
		}
		#endregion // GetCachedGraphics

		#region ReleaseCachedGraphics
		internal override void ReleaseCachedGraphics( bool isPrint, System.Drawing.Graphics gr )
		{
			UltraGanttViewPrintDocument document = this.ganttView.PrintDocument as UltraGanttViewPrintDocument;
			if ( document != null )
				return;

			base.ReleaseCachedGraphics( isPrint, gr );
		}
		#endregion // ReleaseCachedGraphics

		#endregion //Base class overrides

		#region IsInputCharInternal
		/// <summary>
		/// Exposes the protected IsInputChar and IsInputKey checks so the gantt view can ask the
		/// grid which keys it consumes.
		/// </summary>
		internal bool IsInputCharInternal( char charCode )
		{
			return this.IsInputChar( charCode );
		}
		#endregion // IsInputCharInternal

		#region IsInputKeyInternal
		internal bool IsInputKeyInternal( Keys keyData )
		{
			return this.IsInputKey( keyData );
		}
		#endregion // IsInputKeyInternal

		#region Methods

		#region EventHandlers

		#region TaskManager_VerticalScroll
		private void TaskManager_VerticalScroll( Infragistics.Win.UltraWinScrollBar.ScrollBarInfo sender, int firstRowIndex )
		{
			// The TaskManager's index is used as given on base.Rows, so it must be a valid row
			// index. The grid's first row scroll region then starts at that row.
			this.DisplayLayout.RowScrollRegions[ 0 ].FirstRow = base.Rows[ firstRowIndex ];
		}
		#endregion //TaskManager_VerticalScroll

		#region TaskManager_PropertyChanged
		private void TaskManager_PropertyChanged( GANTTVG.Internal.TaskManager sender, GANTTVG.Internal.TaskManagerPropertyChangedEventArgs e )
		{
			// e.Context carries an int whose meaning depends on ChangeType: a header height for
			// ColumnHeaderAreaHeight and a task index for RowHeight. Other change types carry no
			// context used here.
			switch ( e.ChangeType )
			{
				case Internal.TaskManagerPropertyChangedType.ColumnHeaderAreaHeight:
				{
					int value = (int)e.Context;
					SetColumnHeaderHeights( value );
					break;
				}
				case Internal.TaskManagerPropertyChangedType.RowHeight:
				{
					// The index is bounds-checked, and then the proxy's RowNumber must equal index
					// + 1. For example, index 4 requires RowNumber 5; otherwise the handler
					// returns without resizing.
					int taskIndex = (int)e.Context;
					UltraGridRow row = taskIndex >= 0 && taskIndex < base.Rows.Count ?
						base.Rows[taskIndex] : null;

					TaskProxy proxy = null != row ? row.ListObject as TaskProxy : null;

					if ( proxy != null )
					{
						// make sure the path is correct
						if ( proxy.RowNumber != taskIndex + 1 )
							return;

						row.Height = this.ganttView.GetTaskRowHeight( proxy.Task );
					}
					break;
				}
				case Internal.TaskManagerPropertyChangedType.ExpandedStateChanged:
					// FireInitializeRow reruns OnInitializeRow for every row, which recomputes
					// Hidden from each proxy's resolved visibility after an expand or collapse.
					this.Rows.Refresh( RefreshRow.FireInitializeRow );
					break;

				default:
					break;
			}

		}
		#endregion //TaskManager_PropertyChanged

		#region TaskManager_TaskSortCriteriaChanged
		// Since we are using grid for sorting, keep the two in sync.
		//
		private void TaskManager_TaskSortCriteriaChanged( object sender, System.EventArgs e )
		{
			this.SynchronizeSortedColumns( );
		}
		#endregion // TaskManager_TaskSortCriteriaChanged

		#endregion // EventHandlers

		#region Miscellaneous

		#region SynchronizeSortedColumns
		// Since we are using grid for sorting, keep it in sync with the Tasks.SortedFields.
		//
		private void SynchronizeSortedColumns( )
		{
			// Builds a key-to-indicator map from SortedFields, skipping None and treating anything
			// other than Descending as Ascending, and lets the band reinitialize its SortedColumns
			// from it. Keys must be unique, since Dictionary.Add throws on a repeated key. The
			// method returns early while OnAfterSortChange is writing, or when BandZero does not
			// exist yet.
			if ( this.isInAfterSortChange )
				return;

			UltraGridBand band = this.DisplayLayout.BandZero;

			if ( null == band )
				return;

			UltraCalendarInfo ci = this.ganttView.CalendarInfo;
			SortedTaskFieldsCollection sortedFields = ci.Tasks.SortedFields;

			List<SortedTaskField> internalSortedFields = sortedFields.InternalList;
			int count = internalSortedFields.Count;

			Dictionary<string, SortIndicator> si = new Dictionary<string, SortIndicator>( count );

			for ( int i = 0; i < count; i++ )
			{
				SortedTaskField stf = internalSortedFields[i];

				SortIndicator sortIndicator;
				switch ( stf.SortOrder )
				{
					case SortOrder.None:
						continue;
					case SortOrder.Descending:
						sortIndicator = SortIndicator.Descending;
						break;
					default:
						sortIndicator = SortIndicator.Ascending;
						break;
				}

				si.Add( stf.Key, sortIndicator );
			}

			band.SortedColumns.InitializeFrom( si );
		}

		#endregion // SynchronizeSortedColumns

		#region SetColumnHeaderHeights

		/// <summary>
		/// Keeps each column's preferred label width and replaces only the height, so a 120x20
		/// label with value 34 becomes 120x34. Does nothing before BandZero exists.
		/// </summary>
		private void SetColumnHeaderHeights( int value )
		{
			UltraGridBand band = this.DisplayLayout.BandZero;
			ColumnsCollection columns = null != band ? band.Columns : null;

			if ( null == columns )
				return;

			for ( int i = 0, count = columns.Count; i < count; i++ )
			{
				UltraGridColumn column = columns[i];

				Size size = column.RowLayoutColumnInfo.PreferredLabelSize;
				column.RowLayoutColumnInfo.PreferredLabelSize = new Size( size.Width, value );
			}

		}
		#endregion //SetColumnHeaderHeights

		#region ExitEditMode

		/// <summary>
		/// Returns false only when a cell is in edit mode and its ExitEditMode(false, false) call
		/// returns true; otherwise it returns true. Both editor event handlers stop without
		/// changing the task when this returns false.
		/// </summary>
		internal bool ExitEditMode()
		{
			UltraGridCell cell = this.ActiveCell;
            
            if ( null != cell 
				&& cell.IsInEditMode 
				&& 
				cell.ExitEditMode( false, false )
				)
				return false;

			return true;

		}

		#endregion // ExitEditMode

		#endregion //Miscellaneous

		#endregion //Methods

		#region GetCurrentState
		/// <summary>
		/// Adds gantt-specific bits to the grid's state only when no cell is in edit mode. One bit
		/// is set for an active task and one for a task with subtasks. One of two mutually
		/// exclusive bits reflects the expanded or collapsed state, and one bit is set when default
		/// context menus are enabled for the grid area.
		/// </summary>
		protected internal override long GetCurrentState()
		{
			long state = base.GetCurrentState();

			UltraGridCell cell = this.ActiveCell;
			if ( cell == null || false == cell.IsInEditMode )
			{
				Task task = this.ganttView.ActiveTask;
				if ( null != task )
				{
					state |= 0x200000000L;
					if ( task.HasTasks )
						state |= 0x40000000L;

					if ( this.ganttView.GetTaskExpanded( task ) )
						state |= 0x80000000L;
					else
						state |= 0x100000000L;
				}

				if ( ( this.ganttView.AutoDisplayDefaultContextMenu & AutoDisplayDefaultContextMenu.GridArea ) == AutoDisplayDefaultContextMenu.GridArea )
					state |= 0x400000000L;
			}

			return state;

		}
		#endregion //GetCurrentState

		#region CreateKeyActionMappings
		internal override GridKeyActionMappings CreateKeyActionMappings()
		{
			// Returns the gantt view's own key mapping set in place of the grid's default one.
			return new GanttViewGridKeyActionMappings();
		}
		#endregion // CreateKeyActionMappings

		// Expands or collapses the active task and displays the default context menu
		// by overriding PerformKeyAction.
		//
		#region PerformKeyAction
		protected internal override bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			// Handles gantt actions itself, and intercepts AboveCell and BelowCell to skip hidden
			// rows. Gantt actions never reach the base; every other action, and any intercepted
			// move that finds no active cell or task, goes to the base.
			Task task = this.ganttView.ActiveTask;

			if ( actionCode is GanttViewGridAction )
			{
				GanttViewGridAction action = (GanttViewGridAction)actionCode;
				switch ( action )
				{
					case GanttViewGridAction.CollapseTask:
					case GanttViewGridAction.ExpandTask:
					{
						if ( null == task )
							return false;

						// Sets Expanded and then reports success only if the gantt view's resolved
						// expanded state matches, so an expand that the gantt view does not honor
						// returns false.
						bool expand = GanttViewGridAction.ExpandTask == action;
						task.Expanded = expand;
						return this.ganttView.GetTaskExpanded( task ) == expand;
					}

					// Made the grid display the default context menu.
					// 
					case GanttViewGridAction.ShowDefaultContextMenu:
					{
						if ( null == task )
							return false;

						// The menu opens at the bottom-left of the active row's element, clamped
						// to the gantt view element's left edge.
						UIElement ganttViewElement = this.ganttView.UIElement;
						UltraGridRow activeRow = this.ActiveRow;
						if ( null != activeRow && null != ganttViewElement )
						{
							RowUIElement rowElement = 
								ganttViewElement.GetDescendant( typeof( RowUIElement ), activeRow ) as RowUIElement;

							if ( null != rowElement )
							{
								Rectangle rect = rowElement.Rect;
								Point pt = new Point( rect.Left, rect.Bottom );

								// If the active row element is scrolled out of the left of the
								// view area then we need to adjust the cm display point because
								// otherwise the cm will be displayed outside the grid area.
								// 
								if ( pt.X < ganttViewElement.Rect.Left )
									pt.X = ganttViewElement.Rect.Left;

								this.ganttView.ShowDefaultContextMenuHelper( task, ContextMenuArea.Grid, pt,
									WinUIANI.UIAction.KeyDown );
							}
						}
						break;
					}
				}

				// Gantt actions return false here, including after a context menu has been shown.
				return false;
			}
			else if ( actionCode is UltraGridAction )
			{
				UltraGridAction action = (UltraGridAction)actionCode;
				switch ( action )
				{
					case UltraGridAction.AboveCell:
					case UltraGridAction.BelowCell:
					{
						UltraGridBand band = this.DisplayLayout.BandZero;
						bool rowLayoutStyle = null != band && band.UseRowLayoutResolved;

						UltraGridCell activeCell = this.ActiveCell;

						if ( null != activeCell && null != task )
						{
							bool previous = action == UltraGridAction.AboveCell;

							UltraGridRow activeRow = activeCell.Row;
							int startIndex = activeRow.Index;
							RowsCollection rows = this.Rows;
							int rowsCount = rows.Count;

							// Search for the row to activate.
							//
							int currIndex = previous ? startIndex - 1 : startIndex + 1;
							int incDelta = previous ? -1 : 1;
							UltraGridRow destRow = null;
							for ( int i = currIndex; previous ? i >= 0 : i < rowsCount; i += incDelta )
							{
								UltraGridRow tmpRow = rows[i];

								if ( false == tmpRow.HiddenResolved )
								{
									destRow = tmpRow;
									break;
								}
							}

							// If we ran out of visible rows in the above for loop then cancel.
							//
							if ( null == destRow )
								return true;

							// Finally activate the cell in the column that currently active one is
							// in.
							//
							UltraGridCell destCell = null != destRow ? destRow.Cells[activeCell.Column] : null;
							if ( null != destCell )
								return false == destCell.Activate( );
						}

						// Without an active cell or an active task, the base handles the move.
						break;
					}
				}
			}

			return base.PerformKeyAction( actionCode, shiftKeyDown, ctlKeyDown );
		} 
		#endregion //PerformKeyAction

		#region OnCalendarLookChanged
		internal void OnCalendarLookChanged( UltraCalendarLook newLook )
		{
            // The look is passed on only when the provider has been created and neither control is
            // disposed. The ScrollBarLook is copied whenever the look is not null.
            if ( false == ganttView.IsDisposedOrDisposing
                && false == this.IsDisposed
                && null != this.calendarComboEditorProvider )
                this.calendarComboEditorProvider.CalendarLook = newLook;

			if ( null != newLook )
				this.DisplayLayout.ScrollBarLook = newLook.ScrollBarLook;
		} 
		#endregion // OnCalendarLookChanged

		#region OnPreMouseDown
		internal bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			// Pre-mouse-down handling is delegated to the real grid element, with the gantt view's
			// element passed along; it returns false until that element exists.
			if ( null != this.realGridUIElement )
				return this.realGridUIElement.OnPreMouseDownInternal( ref msgInfo, this.ganttView.UIElement );

			return false;
		} 
		#endregion // OnPreMouseDown

		#region VerifyRowBorderStyle
		internal override void VerifyRowBorderStyle( ref UIElementBorderStyle borderStyle )
		{
			// Border styles that the layout cannot merge between adjacent rows are replaced with
			// Solid.
			if ( false == this.DisplayLayout.CanMergeAdjacentBorders( borderStyle ) )
			{
				borderStyle = UIElementBorderStyle.Solid;
			}
		} 
		#endregion // VerifyRowBorderStyle

		#region VerifyFirstRow

		internal void VerifyFirstRow( )
		{
			// Lets the gantt view's scroll manager check the grid's current first row against its
			// own scroll state.
			RowScrollRegion region = this.ActiveRowScrollRegion;
			UltraGridRow firstRow = null != region ? region.FirstRow : null;
            if ( null != firstRow )
				this.ganttView.ScrollManager.VerifyFirstRow( firstRow );
		}

		#endregion // VerifyFirstRow

		#region Properties

		#region ConstraintEditor
		internal EditorWithCombo ConstraintEditor
		{
			get
			{
				// Created on first access and kept for the grid's lifetime.
				if ( null == this.constraintEditor )
					this.constraintEditor = new EditorWithCombo( );
				return this.constraintEditor;
			}
		}
		#endregion //ConstraintEditor
		
		#region ExpandableEditorWithText
		internal ExpandableEditorWithText ExpandableEditorWithText
		{
			get
			{
				// Created on first access with an owner that answers expansion and indentation
				// queries; both of its changing events are hooked at the same time.
				if ( null == this.expandableEditorWithText )
				{
					this.expandableEditorWithText = new ExpandableEditorWithText( new ExpandableEditorWithTextDefaultOwner( this.ganttView ) );
					this.expandableEditorWithText.ExpandedStateChanging += new ExpandableEditorWithText.ExpandedStateChangingHandler( this.expandableEditorWithText_ExpandedStateChanging );

					// Subscribe to indentation changing as well to call Indent/Outdent on the tasks.
					// 
					this.expandableEditorWithText.IndentationLevelChanging += new ExpandableEditorWithText.IndentationLevelChangingHandler( this.expandableEditorWithText_IndentationLevelChanging );
				}

				return this.expandableEditorWithText;
			}
		}
		#endregion //ExpandableEditorWithText

		#region TimeSpanEditor
		internal Infragistics.Win.TimeSpanEditor TimeSpanEditor
		{
			get
			{
				if ( null == this.timeSpanEditor )
				{
					this.timeSpanEditor = new Infragistics.Win.TimeSpanEditor( new TimeSpanEditorDefaultOwner( this.ganttView ) );
				}
				return this.timeSpanEditor;
			}
		}
		#endregion //TimeSpanEditor

        #region CalendarComboEditor

        internal CalendarComboEditor CalendarComboEditor
		{
			get
			{
                // Creating the provider also sets its null-date label and current calendar look,
                // takes its editor as a CalendarComboEditor and turns on PreserveTimePortion.
                // OnCalendarLookChanged later keeps the look in step.
                if ( null == this.calendarComboEditorProvider )
				{
                    this.calendarComboEditorProvider = new UltraCalendarCombo( true );

					this.calendarComboEditorProvider.NullDateLabel = SR.GetString( "DateTimeColumn_NullText" );

					this.calendarComboEditorProvider.CalendarLook = this.ganttView.CalendarLook;

					this.calendarComboEditor = this.calendarComboEditorProvider.Editor as CalendarComboEditor;

					this.calendarComboEditor.PreserveTimePortion = true;
				}
				return this.calendarComboEditor;
            }
		}

        #endregion // CalendarComboEditor

		#endregion // Properties

		#region Event Handlers

		#region expandableEditorWithText_ExpandedStateChanging
		private void expandableEditorWithText_ExpandedStateChanging( object sender, ExpandableEditorWithText.ExpandedStateChangingEventArgs e )
		{
			// Any cell edit is ended first; if that fails, nothing is expanded or collapsed.
			if ( false == this.ExitEditMode( ) )
				return;

			UIElement element = e.Element.OwnerContext as UIElement;

			if ( null != element )
			{
				// The row comes from the editor element's owner context. Its proxy is then
				// expanded or collapsed, and an Expanded or Collapsed notification sourced from a
				// mouse click is fired.
				UltraGridRow activeRow = element.GetContext( typeof( UltraGridRow ) ) as UltraGridRow;

				if ( null != activeRow )
				{
					TaskProxy proxy = (TaskProxy)activeRow.ListObject;

					// Expand/collapse the task.
					// 
					proxy.SetExpanded( e.NewExpandedState );

					Infragistics.Win.UltraWinGanttView.UIActionNotification.GanttViewUINotification gvUI = 
						e.NewExpandedState 
						? GantTVUIANI.GanttViewUINotification.Expanded
						: GantTVUIANI.GanttViewUINotification.Collapsed;

					this.ganttView.UIActionNotifier.FireEvent( gvUI, new GantTVUIANI.TaskEventArgs( WinUIANI.UIAction.MouseClick, proxy.Task ) );
				}
			}
		}
		#endregion //expandableEditorWithText_ExpandedStateChanging

		#region expandableEditorWithText_IndentationLevelChanging
		private void expandableEditorWithText_IndentationLevelChanging( object sender, ExpandableEditorWithText.IndentationLevelChangingEventArgs e )
		{
			if ( ! this.ExitEditMode( ) )
				return;

			TaskProxy taskProxy = GanttViewUtilities.ToTaskProxy( e.Element );
			if ( null == taskProxy )
				return;

			// A positive Delta indents one level and zero or a negative Delta outdents, so 1
			// indents and -1 outdents. A notification sourced from a mouse drag follows either
			// way.
			bool indent = e.Delta > 0;

			if ( indent )
				taskProxy.Indent( );
			else
				taskProxy.Outdent( );

            Infragistics.Win.UltraWinGanttView.UIActionNotification.GanttViewUINotification gvUI =
                indent 
                ? GantTVUIANI.GanttViewUINotification.IndentedOneLevel
                : GantTVUIANI.GanttViewUINotification.OutdentedOneLevel;

            this.ganttView.UIActionNotifier.FireEvent( gvUI, new GantTVUIANI.TaskEventArgs( WinUIANI.UIAction.MouseDrag, taskProxy.Task ) );
		}
		#endregion // expandableEditorWithText_IndentationLevelChanging

		#region ganttView_PropertyChanged

		private void ganttView_PropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			// Only UltraControlPropIds changes are examined, and only the FlatMode and UseFlatMode
			// ids act, copying UseFlatMode to the grid.
			if ( e.ChangeInfo.PropId is UltraControlPropIds )
			{
				UltraControlPropIds propId = (UltraControlPropIds)e.ChangeInfo.PropId;

				switch ( propId )
				{
					case UltraControlPropIds.FlatMode:
					case UltraControlPropIds.UseFlatMode:
						
						this.UseFlatMode = this.ganttView.UseFlatMode;

						break;
				}
			}
		}
		#endregion //ganttView_PropertyChanged

		#endregion //Event Handlers

		#region ExpandableEditorWithTextDefaultOwner
		/// <summary>
		/// Editor owner that answers the tree editor's questions about a row: its level, whether it
		/// has subtasks and is expanded, and whether it may be indented or outdented.
		/// </summary>
		private class ExpandableEditorWithTextDefaultOwner : Infragistics.Win.UltraWinEditors.DefaultEditorOwner
		{
			UltraGanttView ganttView = null;

			internal ExpandableEditorWithTextDefaultOwner( UltraGanttView ganttView )
			{
				this.ganttView = ganttView;
			}

			// GetExtendedInfo is called after the editor object is created. In it we check
			// the extended info request and set the appropiate data on the result ExpansionInfo.
			// We need this because in CellDisplayStyle we don't have onwer context and
			// thus we can't determine the level of the row and thus this functionality needs
			// to happen at the editor level. We can't Initlialize the editor because the 
			// processing in CellDisplayStyle happens after the editor's value is set and thus
			// setting the value of the editor will cause the editor to draw (ExpandableEditorWithText.DrawEditor)
			// and Initialize would have been called after it and hence would have got the
			// Initialize invoked after painting would have occured. So we need to use 
			// GetExtendedInfo instead which gets invoked when the editor object is created (pre-resolution)
			// and before the delayed initializion of the editor (value setting).
			// 
			public override bool GetExtendedInfo( object ownerContext, ref object info )
			{
				ExpandableEditorWithText.ExpansionInfo expansionInfo = info as ExpandableEditorWithText.ExpansionInfo;
				ExpandableEditorWithText.IndentationInfo indentationInfo = null == expansionInfo ? info as ExpandableEditorWithText.IndentationInfo : null;

				if ( null != expansionInfo || null != indentationInfo )
				{
					// Indentation info is checked only when expansion info was not requested. Any
					// other info type, or a context without a TaskProxy, goes to the base.
					UltraGridRow row = GetGridRowFromOwnerContext( ref ownerContext );
					TaskProxy proxy = null != row ? row.ListObject as TaskProxy : null;
					Task task = null != proxy ? proxy.Task : null;

					if ( null != proxy )
					{
						if ( null != expansionInfo )
						{
							// Level, child presence from Tasks.Count and the proxy's expanded
							// state drive how the editor draws the row's tree portion.
							int level = proxy.Task.Level;
							bool hasTasks = proxy.Task.Tasks.Count > 0;
							bool expanded = proxy.GetExpanded( );

							expansionInfo.Initialize( level, hasTasks, expanded );
							return true;
						}
						else if ( null != indentationInfo )
						{
							bool canIndent = false, canOutdent = false;

							// Indenting and outdenting are considered only when the gantt view has
							// no grid settings or its settings allow changing indentation;
							// otherwise both flags stay false.
							if ( ! ganttView.ShouldSerializeGridSettings( ) || ganttView.GridSettings.AllowChangeIndentation )
							{
								int dependecy;
								UltraCalendarInfo newSuccessorTaskUI;
								proxy.Task.CanIndentOutdentHelper( out canIndent, out canOutdent, out dependecy, out newSuccessorTaskUI );
							}

							indentationInfo.CanIndent = canIndent;
							indentationInfo.CanOutdent = canOutdent;

							return true;
						}
					}
				}

				return base.GetExtendedInfo( ownerContext, ref info );
			}

			/// <summary>
			/// Because ownerContext is passed by ref, the caller's variable is also replaced with
			/// the unwrapped context, so the base call at the end of GetExtendedInfo receives the
			/// unwrapped context.
			/// </summary>
			internal static UltraGridRow GetGridRowFromOwnerContext( ref object ownerContext )
			{
				// If the owner context is ToolTipOwnerContext then extract the actual
				// owner context from it. Here is why:
				// 1. The grid displays the tool tip when the editors call the
				//    ToolTipProvider.ShowToolTipText
				// 2. When the grid tries to show the tool tip, it passes in ToolTipOwnerContext
				// 3. ToolTipOwnerContext only has identity relationship and no sub object information
				//    related to owner context.
				// 4. Because it doesn't have any sub object info, the row can't be determined
				//    from it directly.
				//
				GridVG.ToolTipOwnerContext ttOwnerContext = ownerContext as GridVG.ToolTipOwnerContext;
				if ( null != ttOwnerContext )
					ownerContext = ttOwnerContext.ownerContext;

				return GanttViewUtilities.GridRowFromOwnerContext( ownerContext );
			}
		} 
		#endregion //ExpandableEditorWithTextDefaultOwner

		#region TimeSpanEditorDefaultOwner
		// We need to supply the days per week.
		// 
		internal class TimeSpanEditorDefaultOwner : Infragistics.Win.UltraWinEditors.DefaultEditorOwner
		{
			UltraGanttView ganttView = null;

			internal TimeSpanEditorDefaultOwner( UltraGanttView ganttView )
			{
				this.ganttView = ganttView;
			}

			/// <summary>
			/// In Absolute working-hour mode the days per week come from WorkDaysPerWeek, cast
			/// directly to TimeSpanDaysPerWeek; every other mode uses Days7.
			/// </summary>
			public override bool GetExtendedInfo( object ownerContext, ref object info )
			{
				TimeSpanFormatInfo timeSpanFormatInfo = info as TimeSpanFormatInfo;

				if ( null != timeSpanFormatInfo )
				{
					UltraCalendarInfo ci = this.ganttView.CalendarInfo;
					if ( ci.TaskWorkingHourMode == TaskWorkingHourMode.Absolute )
						timeSpanFormatInfo.DaysPerWeek = (TimeSpanDaysPerWeek)ci.WorkDaysPerWeek;
					else
						timeSpanFormatInfo.DaysPerWeek = TimeSpanDaysPerWeek.Days7;

					if ( null == info )
						info = timeSpanFormatInfo;

					return true;
				}

				return base.GetExtendedInfo( ownerContext, ref info );
			}

			/// <summary>
			/// Starts from a clone of formatInfo, or from a new TimeSpanFormatInfo when formatInfo
			/// is null, and has the owner fill that object using a null context. It returns null
			/// when the owner is null.
			/// </summary>
			internal static TimeSpanFormatInfo GetResolvedTimeSpanFormatInfo( EmbeddableEditorOwnerBase owner, TimeSpanFormatInfo formatInfo )
			{
				if ( null == owner )
					return null;

				object cloneInfo1 = null != formatInfo ? formatInfo.Clone( ) : new TimeSpanFormatInfo( );
				owner.GetExtendedInfo( null, ref cloneInfo1 );

				return cloneInfo1 as TimeSpanFormatInfo;
			}
		}
		#endregion // TimeSpanEditorDefaultOwner
	}
}
