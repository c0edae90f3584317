using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGanttView.Grid;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.UltraWinGanttView.Printing;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;

using ErrorEventArgs = Infragistics.Win.UltraWinGanttView.Printing.ErrorEventArgs;
using ErrorEventHandler = Infragistics.Win.UltraWinGanttView.Printing.ErrorEventHandler;

namespace Infragistics.Win.UltraWinGanttView
{
	/// <summary>
	/// Represents an object that can be used to print the values in one ore more columns of a <see cref="UltraGanttView"/>.
	/// </summary>
	[ToolboxBitmap(typeof(UltraGanttView), "ToolboxBitmaps.CLR2.UltraGanttViewPrintDocument.png")]
	[Designer("Infragistics.Win.UltraWinGanttView.UltraGanttViewPrintDocumentDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[LocalizedDescription("LD_UltraGanttViewPrintDocument")]
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[Infragistics.Shared.UltraLicense("UltraGanttViewPrintDocument")]
	public class UltraGanttViewPrintDocument : UltraPrintDocument, Infragistics.Shared.IUltraLicensedComponent, IUltraSchedulePrintDocument
	{
		#region Private members

		#region UltraLicense
		// Members from UltraLicenseComponent
		private Infragistics.Shared.UltraLicense license;
		#endregion //UltraLicense

		private IUIElementCreationFilter creationFilter;
		private IUIElementDrawFilter drawFilter;

		private UltraGanttView ganttView;

		private bool isPrintInProgress;

		private System.ComponentModel.IContainer componentContainer;

		private PrintManager		printManager;


		private bool expandAllTasks;
		private LegendSettings legendSettings;

		private DateTime startDateTime;
		private DateTime endDateTime;
		private int printXColumnsOnEveryPage;
		#endregion //Private members

		#region Constructor
		/// <summary>
		/// Constructs an instance of the <see cref="UltraGanttViewPrintDocument"/> class.
		/// </summary>
		public UltraGanttViewPrintDocument() : this(null)
		{
		}
		#endregion Constructor

		#region Constructor

		/// <summary>
		/// Constructs an instance of the <see cref="UltraGanttViewPrintDocument"/> class.
		/// </summary>
		/// <param name="container">The container into which this object should be added.</param>
		public UltraGanttViewPrintDocument(System.ComponentModel.IContainer container) : base(container)
		{
			#region UltraLicense
			try
			{
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraGanttViewPrintDocument), this) as Infragistics.Shared.UltraLicense;

			}
			catch (System.IO.FileNotFoundException) { }
			#endregion //UltraLicense


			// By default print jobs will print in portrait mode. The GanttView
			// currently tends to be a landscape job. We typically print controls in one
			// direction and will need to rotate the page to accomodate a large GanttView.
			//
			this.DefaultPageSettings.Landscape = true;

		}
		#endregion Constructor

		#region Public Properties
		/// <summary>
		/// Indicates how concrete grid classes will be automaticall resized.
		/// </summary>		
		[LocalizedCategory("LC_Behaviour")]
		[DefaultValue(AutoSizeGrid.SizeColumnsAndRowsToContent)]
		[LocalizedDescription("LD_UltraGanttViewPrintDocument_P_AutoSizeGrid")]
		public AutoSizeGrid AutoSizeGrid
		{
			get { return autoSizeGrid; }
			set
			{
				if (autoSizeGrid == value) return;
				GanttViewUtilities.ValidateEnum("AutoSizeGrid", typeof(Infragistics.Win.UltraWinGanttView.AutoSizeGrid), value);
				autoSizeGrid = value;
				NotifyPropChange(GanttViewPropertyIds.AutoSizeGrid);
			}
		}

		private AutoSizeGrid autoSizeGrid = AutoSizeGrid.SizeColumnsAndRowsToContent;

		/// <summary>
		/// Indicates how the columns in the <see cref="Infragistics.Win.UltraWinSchedule.TimelineView"/> will be automatically resized when a
		/// print operation is initiated.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Behaviour")]
		[DefaultValue(AutoSizeTimelineColumns.Optimized)]
		[Infragistics.Shared.LocalizedDescription("LD_UltraGanttViewPrintDocument_P_AutoSizeTimelineColumns")]
		public Infragistics.Win.UltraWinGanttView.AutoSizeTimelineColumns AutoSizeTimelineColumns
		{
			get { return autoSizeTimelineColumns; }
			set
			{
				if (autoSizeTimelineColumns == value) return;
				GanttViewUtilities.ValidateEnum("AutoSizeTimelineColumns", typeof(AutoSizeTimelineColumns), value);
				autoSizeTimelineColumns = value;
				NotifyPropChange(GanttViewPropertyIds.AutoSizeTimelineColumns);
			}
		}

		private AutoSizeTimelineColumns autoSizeTimelineColumns = AutoSizeTimelineColumns.Optimized;

		/// <summary>
		/// Returns/sets the object that allows changing the creation filter of the object being represented.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///  The IUIElementCreationFilter can be used to proved 
		///  <see cref="Infragistics.Win.UIElement"/> specific 
		/// information, such as the appearance to resolve or an object's tooltip 
		/// <p class="note">
		/// <b>Note:</b> If the CreationFilter property has been set to a non-null value then resetting the property
		/// to null will not automatically reinitialize it to a default value. 
		/// </p>
		/// </p>
		/// <p class="body">
		/// <seealso cref="UltraGanttView.CreationFilter"/>
		/// <seealso cref="Infragistics.Win.UIElement"/>
		/// <seealso cref="Infragistics.Win.IUIElementCreationFilter"/>
		/// <seealso cref="Infragistics.Win.UIElementBorderStyle"/>
		/// <seealso cref="Infragistics.Win.ControlUIElement"/>
		/// <seealso cref="Infragistics.Win.BorderUIElement"/>
		/// </p>
		/// </remarks>
		[Browsable(false)]
		[DefaultValue(null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.Win.IUIElementCreationFilter CreationFilter
		{
			get { return this.creationFilter; }
			set
			{
				if ( value == this.creationFilter )
					return;

				this.creationFilter = value;

				this.NotifyPropChange( GanttViewPropertyIds.CreationFilter );
			}
		}

		/// <summary>
		/// Returns/sets the object that allows overriding of the default drawing behavior of the object being represented.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///  The IUIElementDrawFilter interface can be used to override the way that an object is drawn, draw
		/// additional information and to indicate when updates should be performed in modal operations.
		/// <p class="note">
		/// <b>Note:</b> If the DrawFilter property has been set to a non-null value then resetting the property
		/// to null will not automatically reinitialize it to a default value. 
		/// </p>
		/// </p>
		/// <p class="body">
		/// <seealso cref="UltraGanttView.DrawFilter"/>
		/// <seealso cref="Infragistics.Win.UIElement"/>
		/// <seealso cref="Infragistics.Win.IUIElementDrawFilter"/>
		/// <seealso cref="Infragistics.Win.UIElementBorderStyle"/>
		/// <seealso cref="Infragistics.Win.ControlUIElement"/>
		/// <seealso cref="Infragistics.Win.BorderUIElement"/>
		/// </p>
		/// </remarks>
		[Browsable(false)]
		[DefaultValue(null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.Win.IUIElementDrawFilter DrawFilter
		{
			get { return this.drawFilter; }
			set
			{
				if ( value == this.drawFilter )
					return;

				this.drawFilter = value;

				this.NotifyPropChange( GanttViewPropertyIds.DrawFilter );
			}
		}

		/// <summary>
		/// Returns or sets a DateTime value that corresponds to the latest date displayed in the printout or period to print.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>EndDateTime</b> property must occur after the <see cref="StartDateTime"/>. Setting the property to a non DateTime value will result in an <see cref="System.ArgumentException"/> being thrown.</para>
		/// <para class="body">If the specifed <b>EndDateTime</b> falls outside of the data source associated with this <see cref="UltraGanttView"/> then nothing will be printed for the dates outside of the available data. The date range can be reduced to improve performance when printing a large number of tasks.</para> 
		/// <br/>
		/// </remarks>
		/// <seealso cref="UltraGanttViewPrintDocument.StartDateTime"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraGanttViewPrintDocument_P_EndDateTime")]
		[DefaultValue(typeof(DateTime), "")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public System.DateTime EndDateTime
		{
			get
			{
				// When the stored end precedes the stored start, both getters return the same
				// instant instead of an inverted range: with a start of 10:00 and an end of 09:00,
				// StartDateTime returns 09:00 and EndDateTime returns 10:00 — each returns the
				// start value. The setters themselves never validate the order.
				return (this.endDateTime < this.startDateTime) ? this.startDateTime : this.endDateTime;
			}
			set
			{
				if (value == this.endDateTime)
					return;

				this.endDateTime = value;
				this.NotifyPropChange(GanttViewPropertyIds.EndDateTime);
			}
		}
		
		/// <summary>
		/// Returns/sets a value indicating if all tasks will be expanded prior to the print operation.
		/// </summary>
		[LocalizedCategory("LC_Behaviour")]
		[DefaultValue(false)]
		[LocalizedDescription("LD_UltraGanttViewPrintDocument_P_ExpandAllTasks")]
		public bool ExpandAllTasks
		{
			get { return this.expandAllTasks; }
			set
			{
				if (this.expandAllTasks == value)
					return;

				this.expandAllTasks = value;
				this.NotifyPropChange(GanttViewPropertyIds.ExpandAllTasks);
			}
		}

	
		/// <summary>
		/// Returns the object that controls the font and color of the legend.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The properties of this object provide control over all display-related aspects of the legend within the control's bounds.
		/// </para>
		/// <para class="body">For a detailed discussion of the available formatting options when displaying a <see cref="LegendSettings"/>, see the topic <seealso cref="LegendSettings"/>.</para>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGanttViewPrintDocument_P_LegendSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public LegendSettings LegendSettings
		{
			get 
			{
				if (this.legendSettings == null)
				{
					this.legendSettings = new LegendSettings(this, null);

					// The LegendSettings is basically a permanent object (unless replaced) so we
					// don't need to unhook from it.
					//
					this.legendSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.legendSettings;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="LegendSettings"/> currently has settings that have been made that deviate from the default values.
		/// </summary>
		/// <seealso cref="LegendSettings"/>
		protected internal bool ShouldSerializeLegendSettings()
		{
			return this.legendSettings != null && this.legendSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="UltraGanttView.LegendSettings"/> to its default values.
		/// </summary>
		/// <seealso cref="LegendSettings"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLegendSettings()
		{
			if (this.legendSettings != null)
				this.legendSettings.Reset();
		}

		internal bool HasLegendSettings
		{
			get { return this.ShouldSerializeLegendSettings(); }
		}

		/// <summary>
		/// Indicates how many columns to print on each page before printing the remaining columns on each page.
		/// </summary>
		/// <remarks>
		/// <para class="body">Setting the property to zero will indicate that
		/// there is to be no grouping of columns being printed together. In such a scenario for example, two pages might print
		/// having the same number of columns based on the paper height and therefore the data in the subsequent page horizontally aligned.</para>
		/// <para class="body">While the default value, 0, will indicate that the number of columns per horizontal group will be based on the number of columns that
		/// will fit in the print area, setting the property to a positive value will cause each page to have that many columns
		/// and each horizontal group of pages to be printed will consist of the columns to be printed on every page to be printed vertically 
		/// followed by the data in the next set of columns printed on a vertical set of pages in the same manner. If the <b>TimelineView</b> 
		/// is printing in the daily, hourly or detail date unit then each column printed will have a width based on the <b>ColumnWidth</b>.</para> 
		/// <para class="body">If the <b>AutoSizeTimelineColumns</b> setting is not None then the <b>ColumnWidth</b> will
		/// be resized automatically as part of the print preperation based on the height of the rows in the grid. Otherwise, the relative
		/// <b>ColumnWidth</b> will be related to setting of the <b>ColumnHeaderAppearance.TextHAlign</b> as follows:</para>
		/// <list type="table">
		/// <listheader><term>TextHAlign</term><description>Print width of the column determined by ColumnWidth</description></listheader>
		/// <item><term>Left</term><description>Exact width</description></item>
		/// <item><term>Right</term><description>Exact width</description></item>
		/// <item><term>Center</term><description>One third of stated column width</description></item>
		/// </list> 
		/// </remarks>
		/// <seealso cref="UltraGanttView.PrintXColumnsOnEveryPage"/>
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraGanttViewPrintDocument_P_PrintXColumnsOnEveryPage")]
		[DefaultValue(0)]
		public int PrintXColumnsOnEveryPage
		{
			get { return this.printXColumnsOnEveryPage; }
			set
			{
				if (value == this.printXColumnsOnEveryPage)
					return;

				if (value < 0)
					throw new ArgumentException("PrintXColumnsOnEveryPage must be greater than or equal to zero.");

				this.printXColumnsOnEveryPage = value;
				this.NotifyPropChange(GanttViewPropertyIds.PrintXColumnsOnEveryPage);
			}
		}

		/// <summary>
		/// Returns or sets a DateTime value that corresponds to the earliest date displayed in the printout or period to print.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>StartDateTime</b> property must occur before the <see cref="EndDateTime"/>. Setting the property to a non DateTime value will result in an <see cref="System.ArgumentException"/> being thrown.</para>
		/// <para class="body">If the specifed <b>StartDateTime</b> falls outside of the data source associated with this <see cref="UltraGanttView"/> then nothing will be printed for the dates outside of the available data. The date range can be reduced to improve performance when printing a large number of tasks.</para> 
		/// <br/>
		/// </remarks>
		/// <seealso cref="UltraGanttViewPrintDocument.EndDateTime"/>
		[RefreshProperties(RefreshProperties.Repaint)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraGanttViewPrintDocument_P_StartDateTime")]
		[DefaultValue(typeof(DateTime), "")]
		public System.DateTime StartDateTime
		{
			get
			{
				// This mirrors the EndDateTime getter. If the start is after the end, the end
				// value is returned, so an inverted pair makes the two getters return the same
				// swapped values.
				return (this.startDateTime > this.endDateTime) ? this.endDateTime : this.startDateTime;
			}
			set
			{
				if (value == this.startDateTime)
					return;

				this.startDateTime = value;
				this.NotifyPropChange(GanttViewPropertyIds.StartDateTime);
			}
		}
		#endregion //Public Properties

		#region Internal Properties

		/// <summary>
		/// Returns/sets the <see cref="UltraGanttView"/> to be printed.
		/// </summary>
		[TypeConverter(typeof(ReferenceConverter))]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraGanttViewPrintDocument_P_GanttView")]
		[DefaultValue(null)]
		public UltraGanttView GanttView
		{
			get
			{
				return this.ganttView;
			}
			set
			{
				if( this.ganttView == value)
					return;

				// Replacing the source control while printing would leave the print manager's copy
				// out of sync, so the change is refused.
				this.VerifyNotInPrint( "GanttView" );

				// Unhook from the old control before switching, so that disposing a control this
				// document no longer prints cannot clear the new reference.
				if (this.ganttView != null)
					this.ganttView.Disposed -= this.ganttView_Disposed;

				this.ganttView = value;

				if (this.ganttView != null)
					this.ganttView.Disposed += this.ganttView_Disposed;

				this.NotifyPropChange( GanttViewPropertyIds.GanttView );
			}
		}
		#endregion //Internal Properties

		#region Internal Properties

		/// <summary>
		/// Determines whether text should be clipped by default.
		/// </summary>
		internal bool ClipText
		{
			get
			{
				// always return false since we can handle the scaling of the text
				return false;
			}
		}

		private System.ComponentModel.IContainer ComponentContainer
		{
			get
			{
				if ( this.componentContainer == null )
				{
					this.componentContainer = new System.ComponentModel.Container();
				}

				return this.componentContainer;
			}
		}
		#endregion //Internal Properties
	
		#region Internal Methods

		internal Infragistics.Win.UltraWinGanttView.Printing.PrintManager PrintManager
		{
			get
			{
				if (this.printManager == null)
					this.printManager = new PrintManager(this);

				return this.printManager;
			}
		}

		private void VerifyNotInPrint( string propertyName )
		{
			if ( this.isPrintInProgress )
				throw new InvalidOperationException( String.Format( "The '{0}' property may not be changed while a print operation is in progress.",  propertyName ) );
		}

		private void VerifyEnumPropertyIsValid( Type enumType, int value )
		{
			if (!Enum.IsDefined(enumType, value))
				throw new InvalidEnumArgumentException("value", value, enumType);
		}

		private void CreateAppearanceHolder(ref AppearanceHolder appearanceHolder)
		{
			if (null == appearanceHolder) 
			{
				appearanceHolder = new AppearanceHolder();
				appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		private void SetAppearanceHolder(ref AppearanceHolder appearanceHolder, AppearanceBase value)
		{
			if (appearanceHolder != null && appearanceHolder.HasAppearance && value == appearanceHolder.Appearance)
				return;

			if (appearanceHolder == null)
				this.CreateAppearanceHolder(ref appearanceHolder);

			appearanceHolder.Appearance = value;
		}

		private void InitializePrintSettings(UltraGanttView control, bool beforeInitializeEvent)
		{
			GanttViewGrid gridElement = control.Grid;
			UltraGridLayout layout = gridElement.DisplayLayout;

			if (beforeInitializeEvent)
			{
				control.VerticalSplitterWidth = 1;
				layout.Override.RowSizing = RowSizing.Free;
			}
			else
			{
				layout.Scrollbars = Scrollbars.None;
				layout.ScrollBounds = ScrollBounds.ScrollToFill;

				UltraGridOverride over = layout.Override;

				// disable the selection overlay effects
				control.GridSettings.SelectionOverlayColor = Color.Empty;
				control.GridSettings.SelectionOverlayBorderColor = Color.Empty;
				over.SelectedAppearancesEnabled = DefaultableBoolean.False;

				// disable any themes since visual styles don't print very well
				control.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
				control.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			}
		}

		private static void CopyProperties(UltraGanttView source, UltraGanttView destination)
		{
			Timeline sourceTimeline = source.ShouldSerializeTimelineSettings() ? source.TimelineSettings : null;

			if (sourceTimeline != null)
			{
				Timeline timeline = destination.TimelineSettings;

				// Set the PrimaryInterval
				DateTimeInterval sourceInterval = sourceTimeline.PrimaryInterval;
				// This clone is dereferenced on the next line without a null check, so the primary
				// interval must support ICloneable and clone to a DateTimeInterval.
				DateTimeInterval timelineInterval = sourceInterval is System.ICloneable ? (sourceInterval as System.ICloneable).Clone() as DateTimeInterval : null;
				timelineInterval.SetControl( destination );
				timeline.PrimaryInterval = timelineInterval;

				// Set the AdditionalIntervals
				foreach (DateTimeInterval interval in sourceTimeline.AdditionalIntervals)
				{
					// The primary interval is assigned above. Skipping it here keeps it from being
					// added to the list a second time.
					if (interval.IsPrimaryInterval)
						continue;

					DateTimeInterval clonedInterval = interval is System.ICloneable ? (interval as System.ICloneable).Clone() as DateTimeInterval : null;
					if (clonedInterval != null)
					{
						clonedInterval.SetControl( destination );
						timeline.AdditionalIntervals.Add( clonedInterval );
					}
				}

				if ((sourceTimeline != null) && sourceTimeline.ShouldSerializeBarSettings())
					timeline.BarSettings.InitializeFrom(sourceTimeline.BarSettings);

				if ((sourceTimeline != null) && sourceTimeline.ShouldSerializeBarSettingsMilestone())
					timeline.BarSettingsMilestone.InitializeFrom(sourceTimeline.BarSettingsMilestone);

				if ((sourceTimeline != null) && sourceTimeline.ShouldSerializeBarSettingsSummary())
					timeline.BarSettingsSummary.InitializeFrom(sourceTimeline.BarSettingsSummary);

				if (source.ShouldSerializeAppearance())
					MergeAppearance(source.Appearance, destination.Appearance);

				// Header appearance is obtained off TimelineSettings.
				// 
				if (sourceTimeline.HasColumnHeaderAppearance)
					MergeAppearance(sourceTimeline.ColumnHeaderAppearance, timeline.ColumnHeaderAppearance);
		
				if (sourceTimeline.HasNonWorkingHourAppearance)
					MergeAppearance(sourceTimeline.NonWorkingHourAppearance, timeline.NonWorkingHourAppearance);

				if (sourceTimeline.HasWorkingHourAppearance)
					MergeAppearance(sourceTimeline.WorkingHourAppearance, timeline.WorkingHourAppearance);

				if (sourceTimeline.HasColumnHeaderAppearance)
					MergeAppearance(sourceTimeline.ColumnHeaderAppearance, timeline.ColumnHeaderAppearance);

				timeline.AutoAddAdditionalInterval = sourceTimeline.AutoAddAdditionalInterval;
				timeline.ColumnWidth = sourceTimeline.ColumnWidth;
				timeline.DependencyLinkColor = sourceTimeline.DependencyLinkColor;
				timeline.DrawDependencyLines = sourceTimeline.DrawDependencyLines;
				timeline.MinimumColumnResizeWidth = sourceTimeline.MinimumColumnResizeWidth;
				timeline.TaskPositioning = sourceTimeline.TaskPositioning;
			
				// Set the MinimumTaskWidth.
				//
				timeline.MinimumTaskWidth = sourceTimeline.MinimumTaskWidth;
			}

			GridSettings sourceGridSettings = source.ShouldSerializeGridSettings() ? source.GridSettings : null;

			if (sourceGridSettings != null)
			{
				GridSettings gridSettings = destination.GridSettings;

				if (sourceGridSettings.ShouldSerializeColumnSettings())
				{	
					// Columns are applied in ascending VisiblePosition order, so each
					// VisiblePosition is assigned in sequence on the target, and the columns come
					// out in the same order as on the source.
					List<TaskColumnSettings> settings = new List<TaskColumnSettings>(sourceGridSettings.ColumnSettings.Values);

					Infragistics.Win.Utilities.SortMergeGeneric<TaskColumnSettings>(settings, new TaskColumnSettingsVisiblePositionComparer());

					foreach (TaskColumnSettings setting in settings)
					{
						TaskColumnSettings targetColumnSettings = gridSettings.ColumnSettings[setting.Key];

						targetColumnSettings.CellMultiLine		= setting.CellMultiLine;
						targetColumnSettings.Editor				= setting.Editor;
						targetColumnSettings.Enabled			= setting.Enabled;
						targetColumnSettings.Format				= setting.Format;
						targetColumnSettings.FormatInfo			= setting.FormatInfo;
						targetColumnSettings.ImeMode			= setting.ImeMode;
						targetColumnSettings.ReadOnly			= setting.ReadOnly;
						targetColumnSettings.Tag				= setting.Tag;
						targetColumnSettings.Visible			= setting.Visible;
						targetColumnSettings.VisiblePosition	= setting.VisiblePosition;
						targetColumnSettings.Width				= setting.Width;

						if (setting.ValueList != null)
						{
							ValueList valueList = null;
							// this is going to be a clone
							valueList = setting.ValueList as ValueList;
							if (valueList != null)
								valueList = (ValueList)valueList.Clone();

							targetColumnSettings.ValueList = valueList;
						}
				

						if (setting.ShouldSerializeText())
							targetColumnSettings.Text = setting.Text;

						if (setting.ShouldSerializeCellAppearance())
							MergeAppearance(setting.CellAppearance, targetColumnSettings.CellAppearance);

						if (setting.ShouldSerializeHeaderAppearance())
							MergeAppearance(setting.HeaderAppearance, targetColumnSettings.HeaderAppearance);
					}
				}

				// Since the entire grid area is printed, a column chooser button in the row
				// selector header would look odd in the printout. So in that case the row
				// selector header is printed as a separate element instead.
				// 
				switch ( sourceGridSettings.RowSelectorHeaderStyleResolved )
				{
					case RowSelectorHeaderStyle.Default:
					case RowSelectorHeaderStyle.ColumnChooserButton:
					case RowSelectorHeaderStyle.ColumnChooserButtonFixedSize:
						gridSettings.RowSelectorHeaderStyle = RowSelectorHeaderStyle.SeparateElement;
						break;
					case RowSelectorHeaderStyle.None:
					case RowSelectorHeaderStyle.ExtendFirstColumn:
					case RowSelectorHeaderStyle.SeparateElement:
						// Set to the resolved value
						gridSettings.RowSelectorHeaderStyle = sourceGridSettings.RowSelectorHeaderStyleResolved;
						break;
					default:
						gridSettings.RowSelectorHeaderStyle = RowSelectorHeaderStyle.SeparateElement;
						break;
				}
				
				if (sourceGridSettings.ShouldSerializeCellAppearance())
					MergeAppearance(sourceGridSettings.CellAppearance, gridSettings.CellAppearance);

				if (sourceGridSettings.ShouldSerializeColumnHeaderAppearance())
					MergeAppearance(sourceGridSettings.ColumnHeaderAppearance, gridSettings.ColumnHeaderAppearance);

				if (sourceGridSettings.ShouldSerializeRowAppearance())
					MergeAppearance(sourceGridSettings.RowAppearance, gridSettings.RowAppearance);

				if (sourceGridSettings.ShouldSerializeRowSelectorAppearance())
					MergeAppearance(sourceGridSettings.RowSelectorAppearance, gridSettings.RowSelectorAppearance);

				if (sourceGridSettings.ShouldSerializeRowSelectorHeaderAppearance())
					MergeAppearance(sourceGridSettings.RowSelectorHeaderAppearance, gridSettings.RowSelectorHeaderAppearance);
			}
		
			// Only Enabled and ReadOnly are copied, since the copy resolves these settings again
			// and again, and copying the whole object costs a great deal of time.
			TaskSettings sourceTaskSettings = source.ShouldSerializeTaskSettings() ? source.TaskSettings : null;
			// This is an object that we have to continuously resolve. It has a huge performance
			// impact.
			// 
			if (sourceTaskSettings != null)
			{
				TaskSettings taskSettings = destination.TaskSettings;

				taskSettings.Enabled		= sourceTaskSettings.Enabled;
				taskSettings.ReadOnly		= sourceTaskSettings.ReadOnly;
			}

			// Copy the DisplayAreas as well.
			//
			destination.DisplayAreas = source.DisplayAreas;

			// Copy the Project instance as well. Since the print control is physically not
			// parented to a GanttView, the control will not pick up the Provider from the
			// GanttView.
			//
			destination.Project = source.Project;
		}

		// Merges each property that has been set on the source appearance
		// into the destination appearance.
		//
		private static void MergeAppearance( AppearanceBase source, AppearanceBase destination )
		{
			// This is a quick exit for when nothing renderable has been set. Otherwise every flag
			// in the enum is tried in turn, and each one that has been set is copied onto the
			// target, where it overwrites any value already there.
			if ( ! source.HavePropertiesBeenSet( AppearancePropFlags.AllRender ) )
				return;

			Array values = Enum.GetValues( typeof( AppearancePropFlags ) );
			foreach ( object val in values )
			{
				MergeAppearanceHelper( source, destination, (Infragistics.Win.AppearancePropFlags)val );
			}
		}

		private static void MergeAppearanceHelper( AppearanceBase source, AppearanceBase target, AppearancePropFlags propId )
		{
			// Flags not listed in the switch, combination flags included, fall through and are not
			// copied.
			if ( ! source.HasPropertyBeenSet( propId ) )
				return;

			// Call the getter in question directly instead of using the generic
			// AppearanceBase.GetPropertyValue and AppearanceBase.SetPropertyValue methods.
			//

			switch ( propId )
			{
				case AppearancePropFlags.BackColor :
					target.BackColor = source.BackColor;
					break;
				case AppearancePropFlags.BackColorDisabled :
					target.BackColorDisabled = source.BackColorDisabled;
					break;
				case AppearancePropFlags.BackColor2 :
					target.BackColor2 = source.BackColor2;
					break;
				case AppearancePropFlags.BackColorDisabled2 :
					target.BackColorDisabled2 = source.BackColorDisabled2;
					break;
				case AppearancePropFlags.BackColorAlpha :
					target.BackColorAlpha = source.BackColorAlpha;
					break;
				case AppearancePropFlags.BackHatchStyle :
					target.BackHatchStyle = source.BackHatchStyle;
					break;
				case AppearancePropFlags.BackGradientStyle :
					target.BackGradientStyle = source.BackGradientStyle;
					break;
				case AppearancePropFlags.BackGradientAlignment :
					target.BackGradientAlignment = source.BackGradientAlignment;
					break;
				case AppearancePropFlags.ForeColor :
					target.ForeColor = source.ForeColor;
					break;
				case AppearancePropFlags.ForeColorDisabled :
					target.ForeColorDisabled = source.ForeColorDisabled;
					break;
				case AppearancePropFlags.ForegroundAlpha :
					target.ForegroundAlpha = source.ForegroundAlpha;
					break;
				case AppearancePropFlags.BorderColor :
					target.BorderColor = source.BorderColor;
					break;
				case AppearancePropFlags.BorderColor3DBase :
					target.BorderColor3DBase = source.BorderColor3DBase;
					break;
				case AppearancePropFlags.BorderAlpha :
					target.BorderAlpha = source.BorderAlpha;
					break;
				case AppearancePropFlags.TextHAlign :
					target.TextHAlign = source.TextHAlign;
					break;
				case AppearancePropFlags.TextVAlign :
					target.TextVAlign = source.TextVAlign;
					break;
				case AppearancePropFlags.TextTrimming :
					target.TextTrimming = source.TextTrimming;
					break;
				case AppearancePropFlags.ImageHAlign :
					target.ImageHAlign = source.ImageHAlign;
					break;
				case AppearancePropFlags.ImageVAlign :
					target.ImageVAlign = source.ImageVAlign;
					break;
				case AppearancePropFlags.Image :
					target.Image = source.Image;
					break;
				case AppearancePropFlags.ImageAlpha :
					target.ImageAlpha = source.ImageAlpha;
					break;
				case AppearancePropFlags.ImageBackgroundAlpha :
					target.ImageBackgroundAlpha = source.ImageBackgroundAlpha;
					break;
				case AppearancePropFlags.ImageBackground :
					target.ImageBackground = source.ImageBackground;
					break;
				case AppearancePropFlags.ImageBackgroundOrigin :
					target.ImageBackgroundOrigin = source.ImageBackgroundOrigin;
					break;
				case AppearancePropFlags.ImageBackgroundStyle :
					target.ImageBackgroundStyle = source.ImageBackgroundStyle;
					break;
				case AppearancePropFlags.AlphaLevel :
					target.AlphaLevel = source.AlphaLevel;
					break;
				case AppearancePropFlags.Cursor :
					target.Cursor = source.Cursor;
					break;
				case AppearancePropFlags.FontName :
					target.FontData.Name = source.FontData.Name;
					break;
				case AppearancePropFlags.FontSize :
					target.FontData.SizeInPoints = source.FontData.SizeInPoints;
					break;
				case AppearancePropFlags.FontBold :
					target.FontData.Bold = source.FontData.Bold;
					break;
				case AppearancePropFlags.FontItalic :
					target.FontData.Italic = source.FontData.Italic;
					break;
				case AppearancePropFlags.FontStrikeout :
					target.FontData.Strikeout = source.FontData.Strikeout;
					break;
				case AppearancePropFlags.FontUnderline :
					target.FontData.Underline = source.FontData.Underline;
					break;
				case AppearancePropFlags.ThemedElementAlpha :
					target.ThemedElementAlpha = source.ThemedElementAlpha;
					break;
				case AppearancePropFlags.ImageBackgroundDisabled :
					target.ImageBackgroundDisabled = source.ImageBackgroundDisabled;
					break;
				case AppearancePropFlags.ImageBackgroundStretchMargins :
					target.ImageBackgroundStretchMargins = source.ImageBackgroundStretchMargins;
					break;
			}
		}

		private void DisposePrintManager()
		{
			if ( this.printManager != null )
			{
				// EndPrint must run before Dispose so that the manager can release its print-time
				// state first.
				this.printManager.EndPrint();
				this.printManager.Dispose();
				this.printManager = null;
			}
		}

		private bool AutoSizeColumns
		{
			get 
			{
				return this.AutoSizeGrid == AutoSizeGrid.SizeColumnsAndRowsToContent ||
					this.AutoSizeGrid == AutoSizeGrid.SizeColumnsToContent;
			}
		}
		
		private bool AutoSizeRows
		{
			get
			{
				return this.AutoSizeGrid == AutoSizeGrid.SizeColumnsAndRowsToContent ||
					this.AutoSizeGrid == AutoSizeGrid.SizeRowsToContent;
			}
		}
		#endregion //Internal Methods

		#region Internal Methods V2

		internal Graphics GetMeasurementGraphics()
		{
			return this.PrintManager.GetMeasurementGraphics();
		}

		internal UltraGanttView GetPlaceHolderControl()
		{
			return this.PrintManager.GanttView;
		}

		internal void ResolvePageBodyAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.PageBody.HasAppearance)
				this.PageBody.Appearance.MergeData(ref appearance, ref requestedProps);

			if (this.HasAppearance)
				this.Appearance.MergeData(ref appearance, ref requestedProps);
		}

		internal void ResolveLegendKeyAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.HasLegendSettings)
			{
				LegendSettings legendSettings = this.LegendSettings;

				if (legendSettings.HasKeyAreaSettings)
				{
					var settings = legendSettings.KeyAreaSettings;
					if (legendSettings.KeyAreaSettings.HasAppearance)
						legendSettings.KeyAreaSettings.Appearance.MergeData(ref appearance, ref requestedProps);
				}

				if (legendSettings.HasAppearance)
					legendSettings.Appearance.MergeData(ref appearance, ref requestedProps);
			}
		}

		internal void ResolveLegendDetailsAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.HasLegendSettings)
			{
				LegendSettings legendSettings = this.LegendSettings;

				if (legendSettings.HasDetailsAreaSettings)
				{
					var settings = legendSettings.DetailsAreaSettings;
					if (legendSettings.DetailsAreaSettings.HasAppearance)
						legendSettings.DetailsAreaSettings.Appearance.MergeData(ref appearance, ref requestedProps);
				}

				if (legendSettings.HasAppearance)
					legendSettings.Appearance.MergeData(ref appearance, ref requestedProps);
			}
		}

		private void ganttView_Disposed(object sender, EventArgs e)
		{
			this.GanttView = null;
		}

		#endregion //Internal Methods V2

		#region Events
		
		/// <summary>
		/// Notifies the application when an error condition has occured.
		/// </summary>
		[LocalizedCategory("LC_Format")]
		[LocalizedDescription("LD_UltraGanttViewPrintDocument_E_Error")]
		public event ErrorEventHandler Error
		{
			add
			{
				this.Events.AddHandler(UltraGanttViewPrintDocument.EVENT_ERROR, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraGanttViewPrintDocument.EVENT_ERROR, value);
			}
		}

		/// <summary>
		/// Occurs during a print operation after the <see cref="UltraGanttView"/> has performed the initial layout.
		/// </summary>
		/// <remarks>
		/// <para class="body">An <see cref="InitializeGanttViewEventHandler"/> delegate can be used to initialize the <see cref="UltraGanttView"/> being printed. A common usage scenario would be to manually resize it's <see cref="ColumnWidth"/> or <b>MinimumColumnResizeWidth</b> properties in relation to the page size being printed.</para>
		/// </remarks>
		[LocalizedCategory("LC_Format")]
		[LocalizedDescription("LD_UltraGanttViewPrintDocument_E_InitializeGanttView")]
		public event InitializeGanttViewEventHandler InitializeGanttView
		{
			add
			{
				this.Events.AddHandler(UltraGanttViewPrintDocument.EVENT_INITIALIZEGANTTVIEW, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraGanttViewPrintDocument.EVENT_INITIALIZEGANTTVIEW, value);
			}
		}
		#endregion //Events

		#region OnError

		/// <summary>
		/// Called when an error condition has occured.
		/// </summary>
		/// <param name="e">An <see cref="ErrorEventArgs"/> that contains information about the error condition.</param>
		protected virtual void OnError(ErrorEventArgs e)
		{
			ErrorEventHandler handler = (ErrorEventHandler)this.Events[EVENT_ERROR];

			if (handler != null)
				handler(this, e);
		}
		#endregion //OnError

		#region OnInitializeGanttView

		/// <summary>
		/// This method is invoked prior to initiating a print operation after the <see cref="UltraGanttView"/> has performed the initial layout.
		/// </summary>
		/// <param name="e">An <see cref="InitializeGanttViewEventArgs"/> that has a reference to the GanttView and contains a reference to the event.<seealso cref="InitializeGanttViewEventHandler"/></param>
		protected virtual void OnInitializeGanttView(InitializeGanttViewEventArgs e)
		{
			InitializeGanttViewEventHandler handler = (InitializeGanttViewEventHandler)this.Events[EVENT_INITIALIZEGANTTVIEW];

			if( handler != null )
				handler(this, e);
		}

		/// <summary>
		/// Invoked to notify the inheriting classes that a control to print has been created..
		/// </summary>
		/// <param name="newGanttView">The created GanttView.</param>
		protected internal virtual void OnGanttViewControlCreated(UltraGanttView newGanttView)
		{
			// The placeholder control is not parented to the source view, so it reaches this
			// document only through this back-reference; CalendarInfo and CalendarLook below are
			// likewise copied because nothing is inherited.
			newGanttView.PrintDocument = this;

			// Since it's an external provider, copy the CalendarInfo as well onto the
			// control for printing.
			//
			newGanttView.CalendarInfo = this.GanttView.CalendarInfo;

			// Use the same look for printing.
			// 
			newGanttView.CalendarLook = this.GanttView.CalendarLook;

			// Pass along the filters so that element specific formatting can be applied
			// when printing.
			//
			newGanttView.DrawFilter = this.DrawFilter;
			newGanttView.CreationFilter = this.CreationFilter;

			if (this.ganttView != null)
				CopyProperties(this.ganttView, newGanttView);


			// The first pass (splitter width 1, free row sizing) must come before the autosizing
			// below, since rows can only be autosized and kept at their new height when RowSizing
			// is Free.
			this.InitializePrintSettings(newGanttView, true);

			GanttViewGrid grid = newGanttView.Grid;

			// Grab that first band
			//
			UltraGridBand band = grid.DisplayLayout.Bands[ 0 ];

			// Start with the minimum column width and let the autosize widen the columns.
			if (this.AutoSizeTimelineColumns == AutoSizeTimelineColumns.Optimized)
			{
				// Optimized sizing starts every timeline column at its minimum resize width, so
				// the later PerformColumnAutoResize only ever widens columns to fit.
				newGanttView.TimelineSettings.ColumnWidth = newGanttView.TimelineSettings.MinimumColumnResizeWidthResolved;
			}

			if (this.AutoSizeColumns)
				grid.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);

			foreach (UltraGridRow row in grid.Rows)
			{
				if (this.AutoSizeRows)
				{
					row.PerformAutoSize();
					// Marks the autosized height as user-set so that later layout passes keep it
					// rather than recomputing the row height.
					row.heightSetManually = true;
				}
			}

			// ensure the timeline columns are padded
			//
			if (this.AutoSizeTimelineColumns == AutoSizeTimelineColumns.Optimized)
			{
				// Runs after the grid rows have been sized, because the timeline column widths for
				// printing depend on the row heights.
				newGanttView.TimelineSettings.PerformColumnAutoResize(TimelineViewColumnAutoSizing.VisibleColumns);
			}

			// Let the listeners adjust the control for printing
			//
			InitializeGanttViewEventArgs initializeEvent = new InitializeGanttViewEventArgs(newGanttView);

			// Listeners see the control after all autosizing, so any widths they set here are
			// final and are not overwritten.
			this.OnInitializeGanttView(initializeEvent);

			// The second pass (no scrollbars, scroll-to-fill, no selection overlay, flat mode with
			// no OS themes) comes after the event, so a handler cannot bring these screen-only
			// visuals back into the printout.
			this.InitializePrintSettings(newGanttView, false);
		}



		private void DisposeAppearanceHolder(ref AppearanceHolder appearanceHolder)
		{
			if (null != appearanceHolder) 
			{
				appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				appearanceHolder.Reset();
				appearanceHolder = null;
			}
		}
		#endregion //OnInitializeGanttView

		#region Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="UltraGanttViewPrintDocument" />.
		/// </summary>
		/// <param name="disposing"><b>true</b> if managed resources should be disposed; otherwise, <b>false</b>.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				#region UltraLicense
				// Dispose the license and let the license manager do its thing.
				if (this.license != null)
				{
					this.license.Dispose();
					this.license = null;
				}
				#endregion //UltraLicense

				if ( this.componentContainer != null )
				{
					this.componentContainer.Dispose();
					this.componentContainer = null;
				}
			}

			base.Dispose( disposing );
		}
		#endregion //Dispose

		#region GetFormattedHeaderFooterString
		/// <summary>
		/// Returns a formatted string using the specified text.
		/// </summary>
		/// <param name="headerFooterPageSection">Used to identify if the string being formatted is for a <b>Header</b> or <b>Footer</b> section of the page.</param>
		/// <param name="text">The text to use within the printing of the formatted string.</param>
		/// <returns>Returns a formatted string using the specified text.</returns>
		/// <remarks>
		/// <br />
		/// <p class="body">In addition to all escape sequences that are recognized by the <see cref="UltraPrintDocument.GetFormattedHeaderFooterString"/> method, this method will also recognize the escape sequences defined in the fields of the
		/// <see cref="UltraGanttViewPrintDocument"/> class.</p>
		/// </remarks>
		protected override string GetFormattedHeaderFooterString(Infragistics.Win.Printing.HeaderFooterPageSection headerFooterPageSection, string text)
		{
			StringBuilder sb = new StringBuilder(text);

			// A page number is null outside page layout, so the token stays as literal text, for
			// example "[Horizontal Page #]", and is then passed on to the base formatter.
			if (this.PrintManager.CurrentHorizontalPageNumber != null)
				sb.Replace(UltraGanttViewPrintDocument.HorizontalPageNumberToken, this.PrintManager.CurrentHorizontalPageNumber.Value.ToString());

			if (this.PrintManager.CurrentVerticalPageNumber != null)
				sb.Replace(UltraGanttViewPrintDocument.VerticalPageNumberToken, this.PrintManager.CurrentVerticalPageNumber.Value.ToString());

			// Gantt tokens are replaced first. The base class then handles its own escape
			// sequences in the string that results.
			return base.GetFormattedHeaderFooterString(headerFooterPageSection, sb.ToString());
		}

		internal string GetFormattedDetailsString(HeaderFooterPageSection headerFooterPageSection, string text)
		{
			return this.GetFormattedHeaderFooterString(headerFooterPageSection, text);
		}
		#endregion //GetFormattedHeaderFooterString

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a notification is received that a SubObject's property has been changed. 
		/// </summary>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChangeInfo)
		{
			base.OnSubObjectPropChanged(propChangeInfo);
		}
		#endregion //OnSubObjectPropChanged

		#region Printing

		#region OnBeginPrint

		/// <summary>
		/// Invoked when the <see cref="UltraPrintDocument"/> has begun printing.
		/// </summary>
		protected override void OnBeginPrint( System.Drawing.Printing.PrintEventArgs e )
		{
			base.OnBeginPrint( e );

			if ( e.Cancel )
				return;

			if ( this.GanttView == null )
			{
				throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationExcepyion_GanttViewCannotBeNull" ) );
			}
			else
			{
				// Set before BeginPrint so that GanttView and Reset reject changes while the print
				// manager builds its copy of the control.
				this.isPrintInProgress = true;

				string error;
				bool success = this.PrintManager.BeginPrint(out error);

				if ( !success )
				{
					// On failure the print is cancelled and OnPrintEnded is called directly to
					// dispose the print manager and clear isPrintInProgress.
					e.Cancel = true;

					if ( error != null )
					{
						ErrorEventArgs errorEventArgs = new ErrorEventArgs(SR.GetString("UltraGantViewPrintDocument_Error_Title"), error);

						// A handler that sets Cancel on the event args suppresses the default
						// message box, so the application can report the error in its own way.
						this.OnError(errorEventArgs);

						// display the error 
						if (!errorEventArgs.Cancel)
						{
							UltraMessageBoxManager.Show(errorEventArgs.ErrorDescription, errorEventArgs.ErrorTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
						}
					}
	

					// cleanup the resources
					this.OnPrintEnded();					
				}
			}
		}
		#endregion //OnBeginPrint

		#region OnEndPrint

		/// <summary>
		/// Invoked when the printing is complete.
		/// </summary>
		protected override void OnEndPrint( System.Drawing.Printing.PrintEventArgs e )
		{
			// Both the end-of-print path and OnPrintEnded clear the flag and dispose the manager;
			// DisposePrintManager nulls the field, so the second call does nothing.
			this.isPrintInProgress = false;

			this.DisposePrintManager();

			base.OnEndPrint( e );
		}
		#endregion //OnEndPrint

		#region OnPrintPageBody
		/// <summary>
		/// Invoked when the body a page is being printed.
		/// </summary>
		/// <param name="e">Information about the page.</param>
		protected override void OnPrintPageBody( System.Drawing.Printing.PrintPageEventArgs e )
		{
			// Print the gantt view
			if ( this.printManager != null )
				this.printManager.PrintPage(e);

			base.OnPrintPageBody( e );
		}
		#endregion //OnPrintPageBody

		#region OnPagePrinting

		/// <summary>
		/// Invoked an area is printed to a device context when using the OnPagePrinting method.
		/// </summary>
		protected override void OnPagePrinting( Infragistics.Win.Printing.PagePrintingEventArgs e )
		{
			base.OnPagePrinting( e );

			if ( e.Cancel == false )
			{
				// let the print manager prepare the page
				if ( this.printManager != null )
					this.printManager.PrintPageStart(e);
			}
		}
		#endregion //OnPagePrinting

		#region OnPagePrinted

		/// <summary>
		/// Invoked when the <see cref="UltraPrintDocument"/> has printed the specified page.
		/// </summary>
		protected override void OnPagePrinted( Infragistics.Win.Printing.PagePrintedEventArgs e )
		{
			base.OnPagePrinted( e );

			if ( this.printManager != null )
				this.printManager.PrintPageEnd( e );
		}
		#endregion //OnPagePrinted

		#region OnPrintEnded
		/// <summary>
		/// Invoked when printing has finished.
		/// </summary>
		protected override void OnPrintEnded()
		{
			base.OnPrintEnded();
			
			//free up resources used
			this.DisposePrintManager();

			this.isPrintInProgress = false;
		}
		#endregion //OnPrintEnded

		#endregion //Printing

		#region Implementation of ISerializable

		/// <summary>
		/// Invoked via the <see cref="System.Runtime.Serialization.ISerializable"/> interface when serializing an object.
		/// </summary>
		/// <param name="streamer">Serialization wrapper that provides Infragistics specific functionality.</param>
		protected override void GetObjectData(ObjectStreamer streamer)
		{
			// Base implementation always takes care of writing the
			// SerializationVersion value.
			//
			base.GetObjectData(streamer);

			IDictionary dictionary = streamer.Dictionary;

			if (this.ShouldSerializeLegendSettings())
				dictionary.Add("LegendSettings", this.legendSettings);
		}

		/// <summary>
		/// Invoked for each item that was written via the <see cref="GetObjectData"/> method when deserializing.
		/// </summary>
		/// <param name="entry">SerializationEntry containing name/value for a property.</param>
		/// <remarks>
		/// <p class="body">Note that the name is always the name of the associated member variable, which has been automatically prefixed with "ownerId.".</p>
		/// <p class="note"><b>Note:</b> If you override the method you should always call the base implementation if you don't handle the deserialization yourself.</p>
		/// </remarks>
		protected override void DeserializeProperty(SerializationEntry entry)
		{
			switch (entry.Name)
			{
				case "LegendSettings":

					// Unhook from the old instance before it is replaced, so that a discarded
					// LegendSettings can no longer raise changes on this document.
					if (this.legendSettings != null)
						this.legendSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.legendSettings = (LegendSettings)Utils.DeserializeProperty(entry, typeof(LegendSettings), this.legendSettings);

					if (this.legendSettings != null)
					{
						// A deserialized LegendSettings has no owner yet, so it must be linked
						// back to this document before it is hooked.
						this.legendSettings.InitializePrintDocument(this);
						this.legendSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					break;

				default:
					base.DeserializeProperty(entry);
					break;
			}
		}

		/// <summary>
		/// Helper method used to deserialize an AppearanceHolder.
		/// </summary>
		/// <param name="entry">SerializationEntry containing value.</param>
		/// <param name="appearanceHolder">Reference to appearanceHolder.</param>
		/// <remarks>
		/// <p class="body">The specified AppearanceHolder object is not recreated and will simply have its content copied
		/// from the deserialized instance.</p>
		/// </remarks>
		private void DeserializeAppearancePropertyHelper(SerializationEntry entry, ref AppearanceHolder appearanceHolder)
		{
			AppearanceHolder newInstance = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), appearanceHolder);

			// An existing holder keeps its identity, and only its content is copied, so any
			// existing references to it stay valid. Only a new instance needs the change handler.
			if (appearanceHolder != null)
			{
				appearanceHolder.InitializeFrom(newInstance);
				return;
			}

			appearanceHolder = newInstance;

			if (appearanceHolder != null)
				appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion // ISerializable

		#region Reset
		/// <summary>
		/// Invoked when the component should re-initialize its state.
		/// </summary>
		/// <seealso cref="Serialization"/>
		/// <seealso cref="Layout"/>
		/// <seealso cref="AppearanceHolder"/>
		/// <seealso cref="ValueList"/>
		public override void Reset(bool deserializing)
		{
			// Resetting in mid-print would change settings that the print manager is still
			// reading.
			if (this.isPrintInProgress)
				throw new NotSupportedException("The component cannot be reset nor can a layout be loaded while a print operation is in progress.");

			base.Reset(deserializing);

			this.ResetLegendSettings();

			// When deserializing, the filters and the GanttView reference are kept, because they
			// are runtime links rather than saved layout.
			if (deserializing == false)
			{
				this.CreationFilter = null;
				this.DrawFilter = null;
				this.GanttView = null;
			}
		}
		#endregion //Reset

		#region TotalNumberOfPages

		/// <summary>
		/// Returns the total number of pages to be printed, if known.
		/// </summary>
		protected override int? TotalNumberOfPages
		{
			get
			{
				// Reading this creates a PrintManager if there is none yet. Outside a print, that
				// new manager is what answers.
				return this.PrintManager.TotalNumberOfPages;
			}
		}
		#endregion //TotalNumberOfPages

		#region Public Constants

		/// <summary>
		/// String literal that will be replaced with the current vertical page number when parsing the <see cref="UltraGanttViewPrintDocument.HeaderText"/>, <see cref="UltraPrintDocument.FooterText"/> or <see cref="UltraGanttViewPrintDocument.DetailsHeaderText"/> properties.
		/// </summary>
		public static readonly string VerticalPageNumberToken = "[Vertical Page #]";

		/// <summary>
		/// String literal that will be replaced with the current horizontal page number when parsing the <see cref="UltraGanttViewPrintDocument.HeaderText"/>, <see cref="UltraPrintDocument.FooterText"/> or <see cref="UltraGanttViewPrintDocument.DetailsHeaderText"/> properties.
		/// </summary>
		public static readonly string HorizontalPageNumberToken = "[Horizontal Page #]";
		#endregion //Public Constants

		#region Private Constants
		private static readonly object EVENT_INITIALIZEGANTTVIEW = new object();
		private static readonly object EVENT_ERROR = new object();
		#endregion //Private Constants

		#region IUltraSchedulePrintDocument Members

		#region GetMeasurementGraphics

		Graphics IUltraSchedulePrintDocument.GetMeasurementGraphics()
		{
			return this.PrintManager.GetMeasurementGraphics();
		}
		#endregion //GetMeasurementGraphics

		#region IsDayOfWeekVisible

		bool IUltraSchedulePrintDocument.IsDayOfWeekVisible(Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek, UltraScheduleControlBase control)
		{
			// Day-of-week visibility does not apply to this document, so any caller through the
			// interface gets an exception.
			throw new NotSupportedException();
		}
		#endregion //IsDayOfWeekVisible

		#region PrintColorStyle

		ColorRenderMode IUltraSchedulePrintDocument.PrintColorStyle
		{
			get 
			{ 
				return this.PrintColorStyle;
			}
			set
			{
				this.PrintColorStyle = value;
			}
		}
		#endregion //PrintColorStyle

		#endregion // IUltraSchedulePrintDocument Members

		#region IUltraLicensedComponent Members

		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}
		#endregion //IUltraLicensedComponent Members
	}
}
