using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Text;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UltraWinSchedule.TimelineView.Design;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinGanttView
{
	/// <summary>
	/// Class that encapsulates usage of gantt view timeline.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
    public class Timeline : TimelineSettings
    {
        /// <summary>
        /// The three index constants below must stay in the range 0 to 2, because they index the
        /// holder array of this size.
        /// </summary>
        private const int AppearancePropertyCount = 3;

		private const int ColumnHeaderAppearanceIndex		= 0;
		private const int NonWorkingHourAppearanceIndex		= 1;
		private const int WorkingHourAppearanceIndex		= 2;
        
		private const bool defaultDrawDependencyLines = true;
		private const TimelineTaskPositioning DefaultTaskPositioning  = TimelineTaskPositioning.FillTimeSlots;
		private const int DefaultMinimumTaskWidth = 10;
		private UltraGanttView control;
        #region Private Vars

        private AppearanceHolder[] appearanceHolders;

		private UltraWinSchedule.TimelineViewColumnAutoSizing	columnAutoSizing           = UltraWinSchedule.TimelineViewColumnAutoSizing.SizeToHeader;
		private UltraWinSchedule.TimelineViewColumnSizing		columnSizing               = UltraWinSchedule.TimelineViewColumnSizing.AutoSize;

        private int									columnWidth = 0;
        private bool								autoAddAdditionalInterval  = true;
        private Color								dependencyLinkColor		= Color.Empty;
		private bool								drawDependencyLines		= defaultDrawDependencyLines;
        private int									minimumColumnResizeWidth   = 0;
		private TimeSpan							taskDragIncrement			= TimeSpan.Zero;
		private int									minimumTaskWidth			= DefaultMinimumTaskWidth;

		
		private UltraWinSchedule.DateInterval		defaultPrimaryInterval  = null;		// default timeline primary interval 
		internal UltraWinSchedule.DateInterval		defaultAdditionalInterval = null;	// default timeline secondary interval
		private UltraWinSchedule.TimelineView.HorizontalScrollSettings			hScrollSettings;
		private UltraWinSchedule.DateTimeInterval primaryInterval = null;
		private DateTimeIntervalsCollection additionalIntervals	 = null;
		private DateTimeIntervalsCollectionBase visibleIntervals = null;	
			
		private ToolTipSettings toolTipSettings = null;
		private ToolTipSettingsSummary toolTipSettingsSummary = null;
		private ToolTipSettingsMilestone toolTipSettingsMilestone = null;
		private ToolTipSettingsDeadline toolTipSettingsDeadline = null;
		private ToolTipSettingsPercentComplete toolTipSettingsPercentComplete = null;
		private ToolTipSettingsTaskDependency toolTipSettingsTaskDependency = null;
		
		private TimelineTaskPositioning taskPositioning = DefaultTaskPositioning;



        #endregion Private Vars

        #region Constructor
		internal Timeline( UltraGanttView control )
		{
			this.control = control;
		}
		#endregion //Constructor
	 
		#region Internal Properties
      

        #region Design Properties
        #region AutoAddAdditionalInterval
        /// <summary>
        /// Gets/sets whether a default additional interval is automatically added to the visible intervals.
        /// </summary>
        [ LocalizedCategory("LC_DateTimeInterval") ]
        [ LocalizedDescription("LD_Timeline_AutoAddAdditionalInterval") ]
        public bool AutoAddAdditionalInterval
        {
            get
            {
                return this.autoAddAdditionalInterval;
            }

            set
            {
                if ( value != this.autoAddAdditionalInterval )
                {
                    this.autoAddAdditionalInterval = value;
                    // Dropping the cached list makes VisibleIntervals rebuild it with or without
                    // the default additional interval.
                    this.visibleIntervals = null;
                    this.NotifyPropChange( GanttViewPropertyIds.AutoAddAdditionalInterval );
                }
            }
        }

        /// <summary>
        /// Returns true if the AutoAddAdditionalInterval property is not set to its default value.
        /// </summary>
        protected bool ShouldSerializeAutoAddAdditionalInterval()
        {
            return !this.autoAddAdditionalInterval;
        }

        /// <summary>
        /// Resets the AutoAddAdditionalInterval property to its default value.
        /// </summary>
        public void ResetAutoAddAdditionalInterval()
        {
            this.AutoAddAdditionalInterval = true;
        }
        #endregion	//AutoAddAdditionalInterval
        #region AdditionalIntervals
        /// <summary>
        /// Gets a list of additional intervals for this timeline.
        /// </summary>
        [ LocalizedCategory("LC_DateTimeInterval")]
        [ LocalizedDescription("LD_Timeline_AdditionalIntervals")]
        [ TypeConverter( typeof( AdditionalIntervalsTypeConverter ) ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
        [Editor("Infragistics.Win.UltraWinSchedule.TimelineView.Design.AdditionalIntervalsUITypeEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))] 
        public DateTimeIntervalsCollection AdditionalIntervals
        {
            get
            {
                if ( this.additionalIntervals == null )
                {
                    this.additionalIntervals = new DateTimeIntervalsCollection( this.control );
                    this.additionalIntervals.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.additionalIntervals;	
            }
        }

        /// <summary>
        /// Returns true if the collection should be serialized.
        /// </summary>
        protected bool ShouldSerializeAdditionalIntervals()
        {
            return this.additionalIntervals != null &&
				this.additionalIntervals.ShouldSerialize();
        }

        /// <summary>
        /// Resets the collection.
        /// </summary>
        public void ResetAdditionalIntervals()
        {
            if ( null != this.additionalIntervals )
                this.additionalIntervals.Reset();
        }
        #endregion	//AdditionalIntervals
        #region ColumnHeaderAppearance
        /// <summary>
        /// Gets or sets the appearance object used for the column header.
        /// </summary>
        [ LocalizedCategory("LC_DateTimeInterval") ]
        [ LocalizedDescription("LD_Timeline_ColumnHeaderAppearance")]
        public Infragistics.Win.AppearanceBase ColumnHeaderAppearance
        {
            get
            {
                return this.GetAppearance(ColumnHeaderAppearanceIndex);
            }

            set
            {
                bool wasChanged = this.SetAppearance(ColumnHeaderAppearanceIndex, value);

                if (wasChanged)
                    this.NotifyPropChange(GanttViewPropertyIds.ColumnHeaderAppearance);
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether an object has been allocated for the ColumnHeaderAppearance property. Using this property
        /// avoids triggering the creation of an object if one is not already present. 
        /// </summary>
        [ Browsable(false) ]
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        public bool HasColumnHeaderAppearance
        {
            get
            {
                return this.GetHasAppearance(ColumnHeaderAppearanceIndex);
            }
        }
        /// <summary>
        /// Indicates if appearance has been allocated.
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        protected bool ShouldSerializeColumnHeaderAppearance()
        {
            return this.GetShouldSerializeAppearance(ColumnHeaderAppearanceIndex);
        }

		/// <summary>
		/// Resets this appearance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetColumnHeaderAppearance()
		{
            this.ResetAppearance(ColumnHeaderAppearanceIndex);
		}
        #endregion	//ColumnHeaderAppearance    

        #region ColumnAutoSizing
        /// <summary>
        /// Gets or sets a value that determines whether and when columns are automatically resized to fit their contents.
        /// </summary>
        /// <seealso cref="ColumnAutoSizingResolved"/>
        /// <seealso cref="ColumnSizing"/>
        /// <seealso cref="ColumnWidth"/>
        [LocalizedDescription("LD_Timeline_ColumnAutoSizing")]
        [LocalizedCategory("LC_UserInteraction")]
		public UltraWinSchedule.TimelineViewColumnAutoSizing ColumnAutoSizing
        {
            get
            {
                return this.columnAutoSizing; 
            }

            set
            {
                if ( value != this.columnAutoSizing )
                {
                    this.columnAutoSizing = value;
                    this.NotifyPropChange( GanttViewPropertyIds.ColumnAutoSizing );
                }
            }
        }

        /// <summary>
        /// Returns true if the ColumnAutoSizing property is not set to its default value. 
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        protected bool ShouldSerializeColumnAutoSizing()
        {
            return this.columnAutoSizing != UltraWinSchedule.TimelineViewColumnAutoSizing.SizeToHeader;
        }

        /// <summary>
        /// Resets the ColumnAutoSizing property to its default value. 
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        public void ResetColumnAutoSizing()
        {
            this.ColumnAutoSizing = UltraWinSchedule.TimelineViewColumnAutoSizing.SizeToHeader;
        }

        /// <summary>
        /// Returns the effective column auto-sizing value (read-only)
        /// </summary>
        /// <remarks>
        /// ColumnAutoSizingResolved resolves the ColumnSizing and ColumnAutoSizing properties to specify
        /// the effective resizing behavior for columns. If the return value is
        /// <b>TimelineViewColumnAutoSizing.None</b>, the values of the ColumnWidth and MinimumColumnResizeWidth
        /// properties are strictly observed at run-time.
        /// </remarks>
        /// <seealso cref="ColumnAutoSizing"/>
        /// <seealso cref="ColumnSizing"/>
        /// <seealso cref="ColumnWidth"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public UltraWinSchedule.TimelineViewColumnAutoSizing ColumnAutoSizingResolved
        {
            get
            {
                UltraWinSchedule.TimelineViewColumnSizing columnSizing = this.ColumnSizing;

                // Without the AutoSize flag, auto-sizing is off regardless of ColumnAutoSizing.
                if ( ( columnSizing & UltraWinSchedule.TimelineViewColumnSizing.AutoSize ) == 0 )
					return UltraWinSchedule.TimelineViewColumnAutoSizing.None;

                return this.ColumnAutoSizing;
            }
        }
        #endregion	//ColumnAutoSizing
        #region ColumnSizing
        /// <summary>
        /// Determines if and how the columns can be auto-sized and/or resized by the user.
        /// </summary>
        /// <remarks>
        /// ResolvedColumnSizing appears as a sum of all the flags which are set in property ColumnSizing.	
        /// If both flags are set ColumnAutoSizing property settings are ignored.
        /// </remarks>
        /// <seealso cref="ColumnAutoSizingResolved"/>
        /// <seealso cref="ColumnWidth"/>
        [LocalizedCategory("LC_UserInteraction")]
        [LocalizedDescription("LD_Timeline_ColumnSizing")]
		public UltraWinSchedule.TimelineViewColumnSizing ColumnSizing
        {
            get
            {
                return this.columnSizing; 
            }

            set
            {
                if ( value != this.columnSizing )
                {
                    this.columnSizing = value;
                    this.NotifyPropChange( GanttViewPropertyIds.ColumnSizing );
                }
            }
        }

        /// <summary>
        /// Returns true if the ColumnSizing property is not set to its default value. 
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        protected bool ShouldSerializeColumnSizing()
        {
            return this.columnSizing != UltraWinSchedule.TimelineViewColumnSizing.AutoSize;
        }

        /// <summary>
        /// Resets the ColumnSizing property to its default value. 
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        public void ResetColumnSizing()
        {
            this.ColumnSizing = UltraWinSchedule.TimelineViewColumnSizing.AutoSize;
        }
        #endregion	//ColumnSizing
        #region ColumnWidth
        /// <summary>
        /// Gets/sets the column width.
        /// </summary>
        [ LocalizedCategory("LC_DateTimeInterval")]
        [ LocalizedDescription("LD_Timeline_ColumnWidth")]
        public int ColumnWidth
        {
            get
            {
                return this.columnWidth;
            }

            set
            {
                if (value != this.columnWidth)
                {
                    this.columnWidth = value;
                    this.NotifyPropChange(GanttViewPropertyIds.ColumnWidth);
                }
            }
        }

        /// <summary>
        /// Returns true if the ColumnWidth property is not set to its default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeColumnWidth()
        {
            return this.columnWidth != 0;
        }

        /// <summary>
        /// Resets the ColumnWidth property to its default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetColumnWidth()
        {
            this.ColumnWidth = 0;
        }

        /// <summary>
        /// Gets the resolved value for the ColumnWidth property.
        /// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [Browsable(false)]
        public int ColumnWidthResolved
        {
            get
            {
                // Zero or a negative width means no explicit width, so the ideal header width of
                // the primary interval's column metrics is used instead.
                if ( this.columnWidth <= 0 )
                {
					// PrimaryInterval never returns null, because it falls back to the default
					// interval, so this lookup always has a key.
					return this.control.Metrics.ColumnMetrics[ PrimaryInterval ].IdealHeaderWidth;
                }

                return this.columnWidth;
            }
        }
        #endregion //ColumnWidth
        #region Control
		internal UltraGanttView Control
		{
			get
			{
				return this.control;
			}
		}

		internal void InitControl(UltraGanttView control)
		{
			this.control = control;
		}
        #endregion //Control
        #region DependencyLinkColor
        /// <summary>
        /// Gets or sets the color of the links the show task dependencies.
        /// </summary>
        [ LocalizedCategory("LC_Appearance") ]
        [ LocalizedDescription("LD_Timeline_DependencyLinkColor") ]
        public Color DependencyLinkColor
        {
            get
            {
                return this.dependencyLinkColor;
            }

            set
            {
                if ( value != this.dependencyLinkColor )
                {
                    this.dependencyLinkColor = value;
                    this.NotifyPropChange( GanttViewPropertyIds.DependencyLinkColor );
                }
            }
        }

        /// <summary>
        /// Returns true if the <b>DependencyLinkColor</b> property is not Color.Empty.
        /// </summary>
        protected bool ShouldSerializeDependencyLinkColor()
        {
            return false == this.dependencyLinkColor.IsEmpty;
        }

        /// <summary>
        /// Resets the <b>DependencyLinkColor</b> to Color.Empty.
        /// </summary>
        public void ResetDependencyLinkColor()
        {
            this.DependencyLinkColor = Color.Empty;
        }
        #endregion //DependencyLinkColor
		#region DrawDependencyLines
		/// <summary>
		/// Gets/sets whether dependency lines will be drawn between tasks.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ),
		LocalizedDescription("LD_Timeline_DrawDependencyLines") ]
		public bool DrawDependencyLines
		{
			get
			{
				return this.drawDependencyLines;
			}
			set
			{
				if ( value != this.drawDependencyLines )
				{
					drawDependencyLines = value;
					this.NotifyPropChange( GanttViewPropertyIds.DrawDependencyLines );
				}
			}
		}

		/// <summary>
		/// Returns true if the object is 'dirty' and should be serialized
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeDrawDependencyLines()
		{
			return drawDependencyLines != defaultDrawDependencyLines;
		}

		/// <summary>
		/// Resets the properties values to their default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDrawDependencyLines()
		{
			this.DrawDependencyLines = defaultDrawDependencyLines;
		}
		#endregion //DrawDependencyLines
		#region HorizontalScrollSettings
		/// <summary>
		/// Gets properties specific to a horizontal scrollbar.
		/// </summary>
		[LocalizedDescription("LD_Timeline_HorizontalScrollSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_UserInteraction")]
		public UltraWinSchedule.TimelineView.HorizontalScrollSettings HorizontalScrollSettings
		{
			get
			{
				if (this.hScrollSettings == null)
				{
					this.hScrollSettings = new UltraWinSchedule.TimelineView.HorizontalScrollSettings();

					this.hScrollSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.hScrollSettings;
			}
		}

		internal bool HasHorizontalScrollSettings 
		{ 
			get
			{
				return this.hScrollSettings != null && this.hScrollSettings.ShouldSerialize(); 
			}
		}

		/// <summary>
		/// Returns true if the HorizontalScrollSettings property is not set to its default value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeHorizontalScrollSettings()
		{
			return this.hScrollSettings != null && this.hScrollSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the HorizontalScrollSettings property to its default value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHorizontalScrollSettings()
		{
			if (this.hScrollSettings != null)
				this.hScrollSettings.Reset();
		}
		#endregion //HorizontalScrollSettings
        #region MinimumColumnResizeWidth
        /// <summary>
        /// Sets/gets the minimum width that a user can resize a column to using
        /// a splitter with the mouse.
        /// </summary>
        [ LocalizedCategory("LC_UserInteraction") ]
        [ LocalizedDescription("LD_Timeline_MinimumColumnResizeWidth") ]
        public int MinimumColumnResizeWidth
        {
            get
            {
                return this.minimumColumnResizeWidth;
            }

			set
			{
				if (value != this.minimumColumnResizeWidth)
				{
					// This check runs only when the value differs from the current one, so
					// assigning the current value never throws.
					if (value < 0)
						throw new ArgumentOutOfRangeException("value");

					this.minimumColumnResizeWidth = value;
					this.NotifyPropChange(GanttViewPropertyIds.MinimumColumnResizeWidth);
				}
			}
        }

        /// <summary>
        /// Returns true if the MinimumColumnResizeWidth property 
        /// is not set to its default value. 
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeMinimumColumnResizeWidth()
        {
            return this.minimumColumnResizeWidth != 0;
        }

        /// <summary>
        /// Resets the MinimumColumnResizeWidth property to its default value.
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        public void ResetMinimumColumnResizeWidth()
        {
            this.MinimumColumnResizeWidth = 0;
        }

        /// <summary>
        /// Gets the resolved MinimumColumnResizeWidth value.
        /// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [Browsable(false)]
        public int MinimumColumnResizeWidthResolved
        {
            get
            {
                // Zero, the default, resolves to 20 pixels. The setter rejects negative values, so
                // only zero reaches this fallback through the property.
                if ( this.minimumColumnResizeWidth <= 0 )
                    return 20;

                return this.minimumColumnResizeWidth;
            }
        }
        #endregion //MinimumColumnResizeWidth
        #region NonWorkingHourAppearance
        /// <summary>
        /// Gets or sets the appearance object used for the non-working hours
        /// </summary>
        [ LocalizedCategory("LC_DateTimeInterval") ]
        [ LocalizedDescription("LD_Timeline_NonWorkingHourAppearance")]
        public Infragistics.Win.AppearanceBase NonWorkingHourAppearance
        {
            get
            {
                return this.GetAppearance(NonWorkingHourAppearanceIndex);
            }

            set
            {
                bool wasChanged = this.SetAppearance(NonWorkingHourAppearanceIndex, value);

                if (wasChanged)
                    this.NotifyPropChange(GanttViewPropertyIds.NonWorkingHourAppearance);
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether an 
        /// object has been allocated for the NonWorkingHourAppearance property.
        /// </summary>
        [ Browsable(false) ]
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        public bool HasNonWorkingHourAppearance
        {
            get
            {
                return this.GetHasAppearance(NonWorkingHourAppearanceIndex);
            }
        }
        /// <summary>
        /// Indicates if appearance has been allocated.
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        protected bool ShouldSerializeNonWorkingHourAppearance()
        {
            return this.GetShouldSerializeAppearance(NonWorkingHourAppearanceIndex);
        }

        /// <summary>
        /// Resets this appearance.
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        public void ResetNonWorkingHourAppearance()
        {
            this.ResetAppearance(NonWorkingHourAppearanceIndex);
        }
        #endregion	//NonWorkingHourAppearance        
        #region PrimaryInterval
        /// <summary>
        /// Gets/sets the timeline primary interval.
        /// </summary>
        [ LocalizedCategory("LC_DateTimeInterval") ]
		[ TypeConverter(typeof(DateTimeIntervalTypeConverter)) ]
        [ Editor("Infragistics.Win.UltraWinSchedule.TimelineView.Design.PrimaryIntervalUITypeEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)) ] 
        [ LocalizedDescription("LD_Timeline_PrimaryInterval") ]
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
        public UltraWinSchedule.DateTimeInterval PrimaryInterval
        {
            get
            {
                return null != this.primaryInterval
                    ? this.primaryInterval
                    : this.DefaultPrimaryInterval;
            }
            set			
            {
                if ( this.primaryInterval != value )
                {
					// An interval may not be shared with another control.
					if ( value != null && value.Control != null && value.Control != this.control )
						throw new Exception( SR.GetString( "UltraTimelineView_E_DateTimeIntervalAssociatedWithOtherControl" ) );

					// The outgoing interval is detached and unbound before the new one is bound,
					// so it no longer sends change notifications here.
					if ( this.primaryInterval != null )
					{
						this.primaryInterval.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.primaryInterval.SetControl( null );
					}

                    this.primaryInterval = value;
                    
					if ( null != this.primaryInterval )
					{
						this.primaryInterval.SetControl( this.control );

                        // The handler is not attached when the value is already in
                        // AdditionalIntervals. That collection already forwards its changes, so
                        // attaching it here would report them twice.
                        if (null == this.additionalIntervals || !this.additionalIntervals.Contains(value))
                        {
                            this.primaryInterval.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        }
                    }
					
					// Listeners get the effective interval, which is the default interval when
					// null is assigned, never null.
					UltraWinSchedule.DateTimeInterval resolvedInterval = null != this.primaryInterval ? this.primaryInterval : this.DefaultPrimaryInterval;

					PrimaryIntervalChangedEventArgs e = new PrimaryIntervalChangedEventArgs( resolvedInterval );
					this.control.EventManager.FireEvent( GanttViewEventIds.TimelinePrimaryIntervalChanged, e );

					this.NotifyPropChange( GanttViewPropertyIds.PrimaryInterval );
                }
            }
        }
        
        /// <summary>
        /// Returns true if the primary interval should be serialized.
        /// </summary>
        protected bool ShouldSerializePrimaryInterval()
        {
            // An explicitly assigned TimeInterval is always serialized, even with default
            // settings. A DateInterval is serialized only when its own state differs from its
            // default.
            return null == this.primaryInterval 
                ? this.DefaultPrimaryInterval.ShouldSerialize() 
                : this.primaryInterval.ShouldSerialize() || this.primaryInterval is TimeInterval;
        }

        /// <summary>
        /// Resets the primary interval back to its default.
        /// </summary>
        public void ResetPrimaryInterval()
        {
            // Clearing an explicit interval falls back to the default. If none was assigned, the
            // default interval's own settings are reset in place instead.
            if ( null != this.primaryInterval )
                this.PrimaryInterval = null;
            else
                this.DefaultPrimaryInterval.Reset();
        }

        /// <summary>
        /// Gets the default PrimaryInterval. PrimaryInterval returns this instance unless the user assigns its own 
        /// </summary>
        internal UltraWinSchedule.DateInterval DefaultPrimaryInterval
        {
            get
            {
                if ( null == this.defaultPrimaryInterval )
                {
                    // The default primary interval is a day-based DateInterval, created on first
                    // access and kept bound to the control.
                    this.defaultPrimaryInterval = new UltraWinSchedule.DateInterval( 0, DateIntervalUnits.Days );
					this.defaultPrimaryInterval.SetControl( this.control );
                    this.defaultPrimaryInterval.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                return this.defaultPrimaryInterval;
            }
        }
        #endregion	//PrimaryInterval     
   
        #region ToolTipSettings

        /// <summary>
        /// Gets an object that specifies how to display the tooltips for the task bars in horizontal timeline cells.
        /// </summary>
        [ LocalizedCategory("LC_Behavior") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
        [LocalizedDescription("LD_Timeline_ToolTipSettings")]
        public ToolTipSettings ToolTipSettings 
        { 
            get
            {
                if( null == this.toolTipSettings )
                {
                    this.toolTipSettings = new ToolTipSettings();
                    this.toolTipSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.toolTipSettings;
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether tooltip settings should be serialized.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeToolTipSettings()
        {
            return ( null != this.toolTipSettings && this.toolTipSettings.ShouldSerialize( ) ); 
        }

        /// <summary>
        /// Resets tooltip settings.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetToolTipSettings( )
        {
            if( null != this.toolTipSettings )
                this.toolTipSettings.Reset( );
        }

        internal bool HasToolTipSettings { get { return this.ShouldSerializeToolTipSettings( ); } }
        #endregion	//ToolTipSettings

        #region ToolTipSettingsSummary

        /// <summary>
        /// Gets an object that specifies how to display the tooltips for the task bars in the summary portion timeline cells.
        /// </summary>
        [ LocalizedCategory("LC_Behavior") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
        [LocalizedDescription("LD_Timeline_ToolTipSettingsSummary")]
        public ToolTipSettingsSummary ToolTipSettingsSummary 
        { 
            get
            {
                if( null == this.toolTipSettingsSummary )
                {
                    this.toolTipSettingsSummary = new ToolTipSettingsSummary();
                    this.toolTipSettingsSummary.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.toolTipSettingsSummary;
            }
        }

        internal bool HasToolTipSettingsSummary { get { return this.ShouldSerializeToolTipSettingsSummary( ); } }

        /// <summary>
        /// Returns a boolean value indicating whether tooltip settings for summaries should be serialized.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeToolTipSettingsSummary()
        {
            return ( null != this.toolTipSettingsSummary && this.toolTipSettingsSummary.ShouldSerialize( ) ); 
        }

        /// <summary>
        /// Resets tooltip settings for summaries.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetToolTipSettingsSummary( )
        {
            if( null != this.toolTipSettingsSummary )
                this.toolTipSettingsSummary.Reset( );
        }
        #endregion	//ToolTipSettingsSummary

        #region ToolTipSettingsMilestone

        /// <summary>
        /// Gets an object that specifies how to display the tooltips for the task bars in the milestone portion timeline cells.
        /// </summary>
        [ LocalizedCategory("LC_Behavior") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
        [LocalizedDescription("LD_Timeline_ToolTipSettingsSummary")]
        public ToolTipSettingsMilestone ToolTipSettingsMilestone 
        { 
            get
            {
                if( null == this.toolTipSettingsMilestone )
                {
                    this.toolTipSettingsMilestone = new ToolTipSettingsMilestone();
                    this.toolTipSettingsMilestone.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.toolTipSettingsMilestone;
            }
        }

        internal bool HasToolTipSettingsMilestone { get { return this.ShouldSerializeToolTipSettingsMilestone( ); } }

        /// <summary>
        /// Returns a boolean value indicating whether tooltip settings for milestone should be serialized.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeToolTipSettingsMilestone()
        {
            return ( null != this.toolTipSettingsMilestone && this.toolTipSettingsMilestone.ShouldSerialize( ) ); 
        }

        /// <summary>
        /// Resets tooltip settings for milestones.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetToolTipSettingsMilestone( )
        {
            if( null != this.toolTipSettingsMilestone )
                this.toolTipSettingsMilestone.Reset( );
        }
        #endregion	//ToolTipSettingsMilestone

        #region ToolTipSettingsPercentComplete

        /// <summary>
        /// Gets an object that specifies how to display the tooltips for the percent complete sections in fixed timeline cells.
        /// </summary>
        [ LocalizedCategory("LC_Behavior") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
        [LocalizedDescription("LD_Timeline_ToolTipSettingsPercentComplete")]
        public ToolTipSettingsPercentComplete ToolTipSettingsPercentComplete 
        { 
            get
            {
                if( null == this.toolTipSettingsPercentComplete )
                {
                    this.toolTipSettingsPercentComplete = new ToolTipSettingsPercentComplete();
                    this.toolTipSettingsPercentComplete.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.toolTipSettingsPercentComplete;
            }
        }

        internal bool HasToolTipSettingsPercentComplete { get { return this.ShouldSerializeToolTipSettingsPercentComplete( ); } }

        /// <summary>
        /// Returns a boolean value indicating whether tooltip settings for percent complete shoudl be serialized.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeToolTipSettingsPercentComplete()
        {
            return ( null != this.toolTipSettingsPercentComplete && this.toolTipSettingsPercentComplete.ShouldSerialize( ) ); 
        }

        /// <summary>
        /// Resets tooltip settings for percent complete.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetToolTipSettingsPercentComplete( )
        {
            if( null != this.toolTipSettingsPercentComplete )
                this.toolTipSettingsPercentComplete.Reset( );
        }
        #endregion	//ToolTipSettingsPercentComplete

        #region ToolTipSettingsDeadline

        /// <summary>
        /// Gets an object that specifies how to display the tooltips for the deadline sections in fixed timeline cells.
        /// </summary>
        [ LocalizedCategory("LC_Behavior") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
        [LocalizedDescription("LD_Timeline_ToolTipSettingsDeadline")]
        public ToolTipSettingsDeadline ToolTipSettingsDeadline 
        { 
            get
            {
                if( null == this.toolTipSettingsDeadline )
                {
                    this.toolTipSettingsDeadline = new ToolTipSettingsDeadline();
                    this.toolTipSettingsDeadline.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.toolTipSettingsDeadline;
            }
        }

        internal bool HasToolTipSettingsDeadline { get { return this.ShouldSerializeToolTipSettingsDeadline( ); } }

        /// <summary>
        /// Returns a boolean value indicating whether tooltip settings for deadline shoudl be serialized.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeToolTipSettingsDeadline()
        {
            return ( null != this.toolTipSettingsDeadline && this.toolTipSettingsDeadline.ShouldSerialize( ) ); 
        }

        /// <summary>
        /// Resets tooltip settings for deadline.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetToolTipSettingsDeadline( )
        {
            if( null != this.toolTipSettingsDeadline )
                this.toolTipSettingsDeadline.Reset( );
        }
        #endregion	//ToolTipSettingsDeadline

        #region ToolTipSettingsTaskDependency

        /// <summary>
        /// Gets an object that specifies how to display the tooltips for task dependencies in the timeline area.
        /// </summary>
        [ LocalizedCategory("LC_Behavior") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
        [LocalizedDescription("LD_Timeline_ToolTipSettingsTaskDependency")]
        public ToolTipSettingsTaskDependency ToolTipSettingsTaskDependency 
        { 
            get
            {
                if( null == this.toolTipSettingsTaskDependency )
                {
                    this.toolTipSettingsTaskDependency = new ToolTipSettingsTaskDependency();
                    this.toolTipSettingsTaskDependency.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.toolTipSettingsTaskDependency;
            }
        }

        internal bool HasToolTipSettingsTaskDependency { get { return this.ShouldSerializeToolTipSettingsTaskDependency( ); } }

        /// <summary>
        /// Returns a boolean value indicating whether tooltip settings for task dependency shoudl be serialized.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeToolTipSettingsTaskDependency()
        {
            return ( null != this.toolTipSettingsTaskDependency && this.toolTipSettingsTaskDependency.ShouldSerialize( ) ); 
        }

        /// <summary>
        /// Resets tooltip settings for task dependency.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetToolTipSettingsTaskDependency( )
        {
            if( null != this.toolTipSettingsTaskDependency )
                this.toolTipSettingsTaskDependency.Reset( );
        }
        #endregion	//ToolTipSettingsTaskDependency

		#region VisibleDateTimeRange
		/// <summary>
		/// Returns the DateTimeRange that is currently visible.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public DateTimeRange VisibleDateTimeRange
		{
			get
			{
				return this.control.ScrollManager.GetVisibleDateTimeRange( );
			}
		}
		#endregion //VisibleDateTimeRange

		#region VisibleIntervals
		/// <summary>
		/// Returns a list of VisibleInterval objects
		/// </summary>
		[Browsable(false)]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public DateTimeIntervalsCollectionBase VisibleIntervals
		{
			get
			{
				// The list is rebuilt only when it is null or empty; AutoAddAdditionalInterval
				// clears the cached field and ResetVisibleIntervals empties it, so either one
				// forces the next read to rebuild it.
				if (null == this.visibleIntervals || this.visibleIntervals.Count == 0 )
				{
					if (null == this.visibleIntervals)
						this.visibleIntervals = new DateTimeIntervalsCollectionBase(this.control);

					// get the primaryInterval.
					UltraWinSchedule.DateTimeInterval primaryInterval = this.PrimaryInterval;

					// loop thru additionalIntervals
					//
					foreach ( UltraWinSchedule.DateTimeInterval di in this.AdditionalIntervals)
					{
						// add any interval that is visible and is at least as wide as the primaryInterval
						if  (di != primaryInterval && di.Visible)
						{
							TimeSpan diN = di.NormalSpan;
                            // Only intervals whose NormalSpan is at least the primary's are kept.
                            // For example, with a one-day primary interval, an hourly additional
                            // interval is dropped and a weekly one is kept.
                            if (diN.CompareTo(primaryInterval.NormalSpan) >= 0)
								this.visibleIntervals.InternalAdd(di);
						}
					}
					if( this.autoAddAdditionalInterval)
					{
						if ( null == this.defaultAdditionalInterval)
						{
							// The default additional interval is created lazily, once, and bound
							// to the control. It is not subscribed to SubObjectPropChanged, so
							// changes to it raise no notification.
							this.defaultAdditionalInterval = new UltraWinSchedule.DateInterval( 0, DateIntervalUnits.Weeks );
							this.defaultAdditionalInterval.SetControl( this.control );
						}

						if ( this.autoAddAdditionalInterval)
						{
                            if (this.defaultAdditionalInterval.NormalSpan.CompareTo(primaryInterval.NormalSpan) >= 0)
								this.visibleIntervals.InternalAdd(this.defaultAdditionalInterval);
						}
						
						// The sort runs only when auto-add is on. With auto-add off, additional
						// intervals stay in collection order.
						this.visibleIntervals.Sort(SortOrder.Descending);
					}

					// The primary interval is appended after the sort, so it is always the last
					// entry whatever its span.
					this.visibleIntervals.InternalAdd(primaryInterval);

				}

				return this.visibleIntervals;
			}
			
		}
		internal void ResetVisibleIntervals()
		{
			if (null != this.visibleIntervals)
				this.visibleIntervals.ClearCollection();
		}
		#endregion //VisibleIntervals

        #region WorkingHourAppearance
        /// <summary>
        /// Gets or sets the appearance object used for the working hours
        /// </summary>
        [ LocalizedCategory("LC_DateTimeInterval")]
        [ LocalizedDescription("LD_Timeline_WorkingHourAppearance")]
        public Infragistics.Win.AppearanceBase WorkingHourAppearance
        {
            get
            {
                return this.GetAppearance(WorkingHourAppearanceIndex);
            }

            set
            {
                bool wasChanged = this.SetAppearance(WorkingHourAppearanceIndex, value);

                if (wasChanged)
                    this.NotifyPropChange(GanttViewPropertyIds.WorkingHourAppearance);
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether an 
        /// object has been allocated for the WorkingHourAppearance property. 
        /// Using this property avoids triggering the creation of an object if 
        /// one is not already present. 
        /// </summary>
        [ Browsable(false) ]
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        public bool HasWorkingHourAppearance
        {
            get
            {
                return this.GetHasAppearance(WorkingHourAppearanceIndex);
            }
        }
        /// <summary>
        /// Indicates if appearance has been allocated.
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        protected bool ShouldSerializeWorkingHourAppearance()
        {
            return this.GetShouldSerializeAppearance(WorkingHourAppearanceIndex);
        }

        /// <summary>
        /// Resets this appearance.
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        public void ResetWorkingHourAppearance()
        {
            this.ResetAppearance(WorkingHourAppearanceIndex);
        }
        #endregion	//WorkingHourAppearance        

		#region TaskPositioning
		/// <summary>
		/// Gets/sets the style in which tasks are positioned in the timeline area.
		/// </summary>
		[ LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_Timeline_TaskPositioning") ]
		public TimelineTaskPositioning TaskPositioning
		{
			get
			{
				return this.taskPositioning;
			}
			set
			{
				if ( value != this.taskPositioning )
				{
					this.taskPositioning = value;
					this.NotifyPropChange( GanttViewPropertyIds.TaskPositioning );
				}
			}
		}

		/// <summary>
		/// Returns true if the object is 'dirty' and should be serialized
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeTaskPositioning()
		{
			return this.taskPositioning != Timeline.DefaultTaskPositioning;
		}

		/// <summary>
		/// Resets the properties values to their default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTaskPositioning()
		{
			this.TaskPositioning = Timeline.DefaultTaskPositioning;
		}
		#endregion //TaskPositioning

		#region TaskDragIncrement
		/// <summary>
		/// Gets/sets the maximum increment which tasks will resize to when dragged.
		/// </summary>
		[ TypeConverter("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeConverter, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
        [ Editor("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)) ]
		[ LocalizedCategory("LC_UserInteraction"),
		LocalizedDescription("LD_Timeline_TaskDragIncrement") ]
		public TimeSpan TaskDragIncrement
		{
			get
			{
				return this.taskDragIncrement;
			}
			set
			{
				if ( value != this.taskDragIncrement )
				{
					// Negative spans are rejected. Zero is allowed and is also the default, which
					// is not serialized.
					if (value < TimeSpan.Zero)
						throw new Exception( SR.GetString("LD_Timeline_Exception_ValueCannotBeNegative","TaskDragIncrement") );

					// A value with a nonzero seconds component is passed through
					// ActivityBase.Ceiling before it is stored, so the stored value can differ
					// from the value that was assigned.
					if (value.Seconds > 0)
						value = ActivityBase.Ceiling( value );

					this.taskDragIncrement = value;

					this.NotifyPropChange( GanttViewPropertyIds.TaskDragIncrement );
				}
			}
		}

		/// <summary>
		/// Returns true if the object is 'dirty' and should be serialized
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeTaskDragIncrement()
		{
			return this.taskDragIncrement != TimeSpan.Zero;
		}

		/// <summary>
		/// Resets the properties values to their default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTaskDragIncrement()
		{
			this.TaskDragIncrement = TimeSpan.Zero;
		}
		#endregion //TaskDragIncrement

		#region MinimumTaskWidth
		/// <summary>
		/// Gets/sets the minimum width of a task bar.
		/// </summary>
		[ LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_Timeline_MinimumTaskWidth") ]
		public int MinimumTaskWidth
		{
			get
			{
				return this.minimumTaskWidth;
			}
			set
			{
				if ( value != this.minimumTaskWidth )
				{
					if (value < 0)
						throw new Exception( SR.GetString("LD_Timeline_Exception_ValueCannotBeNegative","MinimumTaskWidth") );

					this.minimumTaskWidth = value;

					this.NotifyPropChange( GanttViewPropertyIds.MinimumTaskWidth );
				}
			}
		}

		/// <summary>
		/// Returns true if the object is 'dirty' and should be serialized
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeMinimumTaskWidth()
		{
			return this.minimumTaskWidth != Timeline.DefaultMinimumTaskWidth;
		}

		/// <summary>
		/// Resets the properties values to their default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMinimumTaskWidth()
		{
			this.MinimumTaskWidth = Timeline.DefaultMinimumTaskWidth;
		}

		internal int GetResolvedMinimumTaskWidth( Task task )
		{
			if ( task == null )
				return Timeline.DefaultMinimumTaskWidth;

			// A milestone that is not a summary gets the fixed default width, whatever
			// MinimumTaskWidth says.
			bool lineItem = task.MilestoneResolved && !task.IsSummary;
            //      - Rely on the TimelineView task implementation if the task is not a summary and a milestone.

			if ( lineItem )
				return Timeline.DefaultMinimumTaskWidth;

			int minResult = this.MinimumTaskWidth;

			// The minimum is capped at the resolved column width, then floored at 1. For example,
			// MinimumTaskWidth 10 with a column width of 6 gives 6, and MinimumTaskWidth 0 gives
			// 1.
			minResult = Math.Min( minResult, this.ColumnWidthResolved );

			minResult = Math.Max( minResult, 1 );

			return minResult;
		}
		#endregion //MinimumTaskWidth
		#endregion //Design Properties

		#endregion //Internal Properties

		#region Public Methods

        #region ShouldSerialize
        /// <summary>
        /// Returns true if any one the Timeline's properties are dirty.
        /// </summary>
        public override bool ShouldSerialize()
        {
            // This includes a check for ToolTipSettingsTaskDependency, so changes limited to those
            // settings also make this method return true.
            return base.ShouldSerialize()
                || this.ShouldSerializeAutoAddAdditionalInterval()
                || this.ShouldSerializeAdditionalIntervals()
                || this.ShouldSerializeColumnAutoSizing()
                || this.ShouldSerializeColumnHeaderAppearance()
                || this.ShouldSerializeColumnSizing()
                || this.ShouldSerializeColumnWidth()
                || this.ShouldSerializeDependencyLinkColor()
                || this.ShouldSerializeDrawDependencyLines()
                || this.ShouldSerializeHorizontalScrollSettings()
                || this.ShouldSerializeMinimumColumnResizeWidth()
                || this.ShouldSerializeNonWorkingHourAppearance()
                || this.ShouldSerializePrimaryInterval()
                || this.ShouldSerializeToolTipSettings()
                || this.ShouldSerializeToolTipSettingsSummary()
                || this.ShouldSerializeToolTipSettingsMilestone()
                || this.ShouldSerializeToolTipSettingsDeadline()
                || this.ShouldSerializeToolTipSettingsPercentComplete()
                || this.ShouldSerializeToolTipSettingsTaskDependency()
                || base.ShouldSerializeTag()
                || this.ShouldSerializeWorkingHourAppearance() 
				|| this.ShouldSerializeTaskPositioning()
				|| this.ShouldSerializeTaskDragIncrement()
				|| this.ShouldSerializeMinimumTaskWidth();
        }
        #endregion	//ShouldSerialize

        #region Reset
        /// <summary>
        /// Resets the object back to its unitialized (default) state and restores the default values of its properties.
        /// </summary>
        public override void Reset()
        {
            // The base settings are reset first, then each property in turn. Each reset goes
            // through its setter or Reset method, so changed values raise notifications.
            base.Reset();

 
            this.ResetAutoAddAdditionalInterval();
            this.ResetAdditionalIntervals();
            this.ResetColumnAutoSizing();
            this.ResetColumnHeaderAppearance();
            this.ResetColumnSizing();
            this.ResetColumnWidth();
            this.ResetDependencyLinkColor();
            this.ResetDrawDependencyLines();
            this.ResetHorizontalScrollSettings();
            this.ResetMinimumColumnResizeWidth();
            this.ResetNonWorkingHourAppearance();
            this.ResetPrimaryInterval();
            this.ResetToolTipSettings();
            this.ResetToolTipSettingsSummary();
            this.ResetToolTipSettingsMilestone();
            this.ResetToolTipSettingsDeadline();
            this.ResetToolTipSettingsPercentComplete();
            this.ResetToolTipSettingsTaskDependency();
            this.ResetTag();
            this.ResetWorkingHourAppearance();
			this.ResetTaskPositioning();
			this.ResetTaskDragIncrement();
			this.ResetMinimumTaskWidth();
        }
        #endregion	//Reset

		#region ToString
        /// <summary>
        /// Returns empty string.
        /// </summary>
        public override string ToString()
        {
            // Returns an empty string.
            return string.Empty;
        }
		#endregion

		#endregion //Public Methods

		#region Protected Methods
        /// <summary>
        /// OnSubObjectPropChanged
        /// </summary>
        /// <param name="propChangeInfo"></param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            UltraGanttView control = this.Control;
            if (control == null)
                return;

            GanttViewPropertyIds propId = GanttViewPropertyIds.None;
            object objSource = propChangeInfo.Source;

            if (objSource is UltraWinSchedule.DateTimeInterval)
            {
                // The default primary interval counts only while no explicit primary interval is
                // assigned. Once one is assigned, changes to the default interval no longer map to
                // PrimaryInterval.
                if (objSource == this.defaultPrimaryInterval  && null == this.primaryInterval
                    || objSource == primaryInterval)
                {
                    propId = GanttViewPropertyIds.PrimaryInterval;

                    PropChangeInfo trigger = propChangeInfo.FindTrigger(null);
                    // The switch below casts to TimelineViewPropertyIds, but the guard tests for
                    // GanttViewPropertyIds, so the cases are reached only when the trigger's id
                    // has the Gantt type.
                    if (trigger.PropId is GanttViewPropertyIds)
                    {

                        // Only these trigger properties re-raise TimelinePrimaryIntervalChanged.
                        // Other interval changes only produce the property notification below.
                        switch ((UltraWinSchedule.TimelineViewPropertyIds)trigger.PropId)
                        {
                            case UltraWinSchedule.TimelineViewPropertyIds.ViewStyle:
                            case UltraWinSchedule.TimelineViewPropertyIds.NonWorkingDays:
                            case UltraWinSchedule.TimelineViewPropertyIds.LabelFormat:

                                PrimaryIntervalChangedEventArgs args = new PrimaryIntervalChangedEventArgs(objSource as UltraWinSchedule.DateTimeInterval);
                                control.EventManager.FireEvent(GanttViewEventIds.TimelinePrimaryIntervalChanged, args);
                                break;
                        }
                    }
                }
            }
            else if (objSource == additionalIntervals)
            {
                propId = GanttViewPropertyIds.AdditionalIntervals;
			}

            else if (objSource is AppearanceBase)
            {
                if (GetHasAppearance(ColumnHeaderAppearanceIndex) &&
                    objSource == this.appearanceHolders[ColumnHeaderAppearanceIndex].RootAppearance)
                {
                    propId = GanttViewPropertyIds.ColumnHeaderAppearance;
                }
                else if (GetHasAppearance(NonWorkingHourAppearanceIndex) &&
                    objSource == this.appearanceHolders[NonWorkingHourAppearanceIndex].RootAppearance)
                {
                    propId = GanttViewPropertyIds.NonWorkingHourAppearance;
                }
                else if (GetHasAppearance(WorkingHourAppearanceIndex) &&
                    objSource == this.appearanceHolders[WorkingHourAppearanceIndex].RootAppearance)
                {
                    propId = GanttViewPropertyIds.WorkingHourAppearance;
                }

            }
            // tooltips
            else if ( objSource == this.toolTipSettings )
            {
                propId = GanttViewPropertyIds.ToolTipSettings;
            }
            else if ( objSource == this.toolTipSettingsSummary )
            {
                propId = GanttViewPropertyIds.ToolTipSettingsSummary;
            }
            else if ( objSource == this.toolTipSettingsMilestone )
            {
                propId = GanttViewPropertyIds.ToolTipSettingsMilestone;
            }
            else if ( objSource == this.toolTipSettingsPercentComplete )
            {
                propId = GanttViewPropertyIds.ToolTipSettingsPercentComplete;
            }
            else if ( objSource == this.toolTipSettingsDeadline )
            {
                propId = GanttViewPropertyIds.ToolTipSettingsDeadline;
            }
            else if ( objSource == this.toolTipSettingsTaskDependency )
            {
                propId = GanttViewPropertyIds.ToolTipSettingsTaskDependency;
            }

            if (GanttViewPropertyIds.None != propId)
                this.NotifyPropChange(propId, propChangeInfo);

            // The base handler runs for every source, including sources that mapped to no property
            // id.
            base.OnSubObjectPropChanged (propChangeInfo);
        }
        #endregion	//OnSubObjectPropChanged

		#region Timeline Auto-Resize logic
		/// <summary>
		/// Performs timeline auto-resize operation.
		/// </summary>
		public void PerformColumnAutoResize()
		{
			UltraWinSchedule.TimelineViewColumnAutoSizing columnAutoSizing = this.ColumnAutoSizing;
			
			// default autosize.
			if ( columnAutoSizing == UltraWinSchedule.TimelineViewColumnAutoSizing.None )
				columnAutoSizing = UltraWinSchedule.TimelineViewColumnAutoSizing.SizeToHeader;

            this.PerformColumnAutoResize( columnAutoSizing );
		}

		/// <summary>
		/// Performs timeline auto-resize operation.
		/// </summary>
		/// <param name="columnAutoSizing">TimelineViewColumnAutoSizing flag indicating how specifically to do the auto-resize.</param>
		public void PerformColumnAutoResize( UltraWinSchedule.TimelineViewColumnAutoSizing columnAutoSizing )
		{
            // The call is tagged as automation, not as a user action.
            UltraTimelineView.ColumnAutoSizingHelper(this.control, null, columnAutoSizing, UIAction.Automation);

		}
		#endregion // Timeline Auto-Resize logic

		#region Private/Internal Methods

		#region Appearance Handling
		internal AppearanceBase GetAppearance(int index)
		{
			int propertyCount = AppearancePropertyCount;

			if (index < 0 || index >= propertyCount)
				return null;

			// The holder array is allocated on first access with one slot per appearance index and
			// never grows.
			CreateAppearanceHolderArray(propertyCount);

			if (null == this.appearanceHolders[index])
			{
				this.appearanceHolders[index] = new AppearanceHolder();

				this.appearanceHolders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// A holder is bound to the control's Appearances collection once. If no control is set
			// yet, it stays unbound and is tried again on the next access.
			SetCollection(this.appearanceHolders[index]);

			return this.appearanceHolders[index].Appearance;
		}

		internal bool SetAppearance( int index, AppearanceBase value )
		{
			int propertyCount = AppearancePropertyCount;

			if (index < 0 || index >= propertyCount)
				return false;

			CreateAppearanceHolderArray(propertyCount);

			if (null == this.appearanceHolders[index])
			{
				this.appearanceHolders[index] = new AppearanceHolder();

				this.appearanceHolders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			SetCollection(this.appearanceHolders[index]);

			// The change is reported only when a different object is assigned, so assigning the
			// same appearance again does not notify.
			if ( value != this.appearanceHolders[index].Appearance )
			{
				this.appearanceHolders[index].Appearance = value;

				return true;
			}

			return false;
		}

		internal void CreateAppearanceHolderArray(int propertyCount)
		{
			if (null == this.appearanceHolders)
			{
				this.appearanceHolders = new AppearanceHolder[propertyCount];
			}
		}

		internal bool GetHasAppearance(int index)
		{
			int propertyCount = AppearancePropertyCount;

			if (index < 0 ||  index >= propertyCount)
				return false;

			// Reading this never allocates the array or a holder, unlike GetAppearance.
			return this.appearanceHolders != null && 
				this.appearanceHolders[index] != null &&
				this.appearanceHolders[index].HasAppearance;
		}

		internal bool GetShouldSerializeAppearance(int index)
		{
			int propertyCount = AppearancePropertyCount;

			if (index < 0 || index >= propertyCount)
				return false;

			return this.GetHasAppearance(index) && this.appearanceHolders[index].ShouldSerialize();
		}

		internal void ResetAppearance(int index)
		{
			int propertyCount = AppearancePropertyCount;

			if (index < 0 || index >= propertyCount)
				return;

			// Only allocated appearances are reset and notified, so resetting an untouched
			// appearance does nothing.
			if (this.GetHasAppearance(index))
			{
				this.appearanceHolders[index].Reset();
				this.NotifyPropChange(PropIdFromAppearanceIndex(index));
			}
		}

        private void SetCollection(AppearanceHolder appearanceHolder)
        {
            // A collection that is already set is kept, so a holder is never moved to another
            // control's collection here.
            if (null != appearanceHolder && null == appearanceHolder.Collection)
                appearanceHolder.Collection = null != this.control ? this.control.Appearances : null;
        }

        internal void DisposeAppearances()
        {
            if (null != this.appearanceHolders)
            {
                int numHolders = AppearancePropertyCount;
                // Each holder is unsubscribed and its appearance disposed. Its slot is set to null
                // so that later access creates a fresh holder.
                for (int i = 0; i < numHolders; i++)
                {
                    AppearanceHolder appearanceHolder = this.appearanceHolders[i];
                    if (appearanceHolder != null)
                    {
                        appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                        if (appearanceHolder.HasAppearance)
                            appearanceHolder.Appearance.Dispose();
                        this.appearanceHolders[i] = null;
                    }

                }

            }
        }

		private static GanttViewPropertyIds PropIdFromAppearanceIndex(int index)
		{
			switch (index)
			{
				case ColumnHeaderAppearanceIndex:
					return GanttViewPropertyIds.ColumnHeaderAppearance;
				case NonWorkingHourAppearanceIndex: 
					return GanttViewPropertyIds.NonWorkingHourAppearance;
				case WorkingHourAppearanceIndex: 
					return GanttViewPropertyIds.WorkingHourAppearance;
				default:
					return GanttViewPropertyIds.None;
			}
		}
		#endregion	//Appearance Handling

		#endregion //Private Methods
    }
}
