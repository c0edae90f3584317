using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Shared.Serialization;
using Color = System.Drawing.Color;

namespace Infragistics.Win.UltraWinGanttView
{
    /// <summary>
    /// This <see cref="SubObjectBase"/> derived class is the class for the <b><i>UltraGanttView's</i></b> <see cref="GridSettings"/> which allows you to control the <b><i>appearances</i></b> and <b><i>behavior</i></b> of the grid within the <b><i>Gantt Section</i></b>.
    /// </summary>
    [Serializable]
    public class GridSettings : SubObjectBaseWithAppearanceManager
    {
        #region Constant member variables

        internal static readonly System.Drawing.Color DEFAULT_SELECTIONOVERLAYCOLOR = SystemColors.Highlight;
        internal static readonly System.Drawing.Color DEFAULT_SELECTIONOVERLAYBORDERCOLOR = Color.Black;
        internal const int DEFAULT_SELECTIONOVERLAYBORDERTHICKNESS = 3;
        internal const bool DEFAULT_ALLOWCOLUMNMOVING = true;
        internal const bool DEFAULT_ALLOWCHANGEINDENTATION = true;

        #endregion End Constant member variables

        #region AppearanceIndex

        /// <summary>
        /// The numeric values are the slots used with AppearanceManager. Row appearance uses the
        /// Task slot.
        /// </summary>
        private enum AppearanceIndex
        {
            TaskCell = 0,
            ColumnHeader = 1,
            Task = 2,
            RowSelector = 3,
            RowSelectorHeader = 4
        }

        #endregion // AppearanceIndex

        #region Member variables

        private TaskColumnSettingsCollection columnSettings;
        private DefaultableBoolean readOnly;
        private UltraControlBase owningControl;
        private RowSelectorHeaderStyle rowSelectorHeaderStyle;

        static internal Dictionary<string, TaskField> taskFieldsDictionary;
        static internal Dictionary<string, SortableTaskField> sortableTaskFieldsDictionary;

        /// <summary>
        /// This initializer reads TaskFieldsDictionary, which builds the static map on first use.
        /// The count is the number of TaskField members, including Custom.
        /// </summary>
        internal static int TaskFieldCount = TaskFieldsDictionary.Count;

        private Color selectionOverlayColor = DEFAULT_SELECTIONOVERLAYCOLOR;
        private Color selectionOverlayBorderColor = DEFAULT_SELECTIONOVERLAYBORDERCOLOR;
        private int selectionOverlayBorderThickness = DEFAULT_SELECTIONOVERLAYBORDERTHICKNESS;
        private bool allowColumnMoving = DEFAULT_ALLOWCOLUMNMOVING;
        private bool allowChangeIndentation = DEFAULT_ALLOWCHANGEINDENTATION;

        #endregion End Member variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GridSettings"/> class.
        /// </summary>
        internal GridSettings(AppearancesCollection appearances, UltraControlBase owningControl)
            : base(appearances)
        {
            this.owningControl = owningControl;
        }

        // Overload that accepts an additional unused parameter to prevent
        // ambiguity with the constructor above.
        // 
        internal GridSettings(AppearancesCollection appearances, UltraControlBase owningControl, bool unused)
            : this(appearances, owningControl)
        {
        }

        #endregion End Constructor

		#region ctor (serialization)

		/// <summary>
		/// Creates a new <see cref="GridSettings"/> instance from the serialized data.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Streaming context</param>
		protected GridSettings( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// Entries are matched by name. Unknown names are ignored, and any property absent from
			// the stream keeps the default set by the field initializers. GetObjectData writes
			// only the non-default values.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					#region Member vars

					case "SelectionOverlayColor":
						this.selectionOverlayColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.selectionOverlayColor );
						break;

					case "SelectionOverlayBorderColor":
						this.selectionOverlayBorderColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.selectionOverlayBorderColor );
						break;

					case "SelectionOverlayBorderThickness":
						this.selectionOverlayBorderThickness = (int)Utils.DeserializeProperty( entry, typeof( int ), this.selectionOverlayBorderThickness );
						break;

					case "ColumnSettings":
						this.columnSettings = (TaskColumnSettingsCollection)Utils.DeserializeProperty( entry,
							typeof( TaskColumnSettingsCollection ), this.columnSettings );
						break;

					case "ReadOnly":
						this.readOnly = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.readOnly);
						break;

					case "AllowColumnMoving":
						this.allowColumnMoving = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.allowColumnMoving);
						break;

					case "AllowChangeIndentation":
						this.allowChangeIndentation = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.allowChangeIndentation);
						break;

					case "RowSelectorHeaderStyle":
						this.rowSelectorHeaderStyle = (RowSelectorHeaderStyle)Utils.DeserializeProperty(entry, typeof(RowSelectorHeaderStyle), this.rowSelectorHeaderStyle);
						break;

						#endregion //Member vars
				}
			}
		}

		#endregion //ctor


        #region Properties

        #region Public Properties


		#region AllowColumnMoving

		/// <summary>
		/// Specifies whether the column headers in the grid can be moved by dragging.
		/// </summary>
		/// <value>A <b>bool</b> instance.</value>
		/// <remarks>
		/// <para class="body">When <i>AllowColumnMoving</i> is True (default), the user may perform a drag-and-drop operation to rearrange the columns in the <b><i>UltraGanttView's</i></b> grid.  
		/// </para>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_GridSettings_P_AllowColumnMoving")]
		public bool AllowColumnMoving
		{
			get { return this.allowColumnMoving; }
			set
			{
				// Setting the current value again raises no notification.
				if (this.allowColumnMoving == value)
					return;

				this.allowColumnMoving = value;

				// Call the NotifyPropChange method to notify the container object 
				// that a sub object needs to be serialized.
				//
				this.NotifyPropChange(GridSettingsPropertyIds.AllowColumnMoving);
			}
		}

		/// <summary>
		/// Conditionally resets the <see cref="AllowColumnMoving"/> property to its default state.
		/// </summary>
		/// <returns><b>True</b> if the <see cref="AllowColumnMoving"/> property should be serialized; otherwise <b>False</b>.</returns>
		/// <seealso cref="AllowColumnMoving"/>
		protected internal bool ShouldSerializeAllowColumnMoving()
		{
			// true is the same value as DEFAULT_ALLOWCOLUMNMOVING, so only a disabled setting is
			// serialized.
			return this.allowColumnMoving != true;
		}

		/// <summary>
		/// Resets the <see cref="AllowColumnMoving"/> to its default value.
		/// </summary>
		/// <seealso cref="AllowColumnMoving"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowColumnMoving()
		{
			this.AllowColumnMoving = DEFAULT_ALLOWCOLUMNMOVING;
		}

		#endregion // AllowColumnMoving

		#region AllowChangeIndentation
		/// <summary>
		/// Specifies whether the indentation of the tasks displayed within the task and row indicator columns in the grid can be modified by the user.  
		/// </summary>
		/// <value>A <b>bool</b> instance.</value>
		/// <remarks>
		/// <para class="body">When <i>AllowChangeIndentation</i> is <b>True</b> (default), the user may alter the indentation of the selected task/s.  
		/// </para>
		/// </remarks>       
		[LocalizedDescription("LD_GridSettings_P_AllowChangeIndentation")]
		[LocalizedCategory("LC_Behavior")]
		public bool AllowChangeIndentation
		{
			get { return this.allowChangeIndentation; }
			set
			{
				if (this.allowChangeIndentation == value)
					return;

				this.allowChangeIndentation = value;

				// Call the NotifyPropChange method to notify the container object 
				// that a sub object needs to be serialized.
				//
				this.NotifyPropChange(GridSettingsPropertyIds.AllowChangeIndentation);
			}
		}

		/// <summary>
		/// Conditionally resets the <see cref="AllowChangeIndentation"/> property to its default state.
		/// </summary>
		/// <returns><b>True</b> if the <see cref="AllowChangeIndentation"/> property should be serialized; otherwise <b>False</b>.</returns>
		/// <seealso cref="AllowChangeIndentation"/>
		protected internal bool ShouldSerializeAllowChangeIndentation()
		{
			// true is the same value as DEFAULT_ALLOWCHANGEINDENTATION, so only a disabled setting
			// is serialized.
			return this.allowChangeIndentation != true;
		}

		/// <summary>
		/// Resets the <see cref="AllowChangeIndentation"/> to its default value.
		/// </summary>
		/// <seealso cref="AllowChangeIndentation"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowChangeIndentation()
		{
			this.AllowChangeIndentation = DEFAULT_ALLOWCHANGEINDENTATION;
		}
		#endregion //AllowChangeIndentation

		#region CellAppearance

		/// <summary>
		/// Returns or sets an <see cref="Infragistics.Win.AppearanceBase"/> object which defines the settings that are used to specify the appearance for a cell.
		/// </summary>
        /// <value>An <see cref="Infragistics.Win.AppearanceBase"/> object containing the cell display properties.</value>
        /// <remarks>
        /// <para class="body">
        /// An <b>Appearance</b> object defines the physical characteristics of the Task display. This includes Color, Border, Alignment, Font, Image, Cursor, and Picture. 
        /// </para>
		/// </remarks>
		/// <seealso cref="HasCellAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GridSettings_P_CellAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase CellAppearance
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIndex.TaskCell ); }
			set { this.AppearanceManager.SetAppearance( (int)AppearanceIndex.TaskCell, value ); }
		}

		/// <summary>
		/// Returns whether the <see cref="CellAppearance"/> property has been set.
		/// </summary>
		/// <seealso cref="CellAppearance"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasCellAppearance
		{
			get { return this.AppearanceManager.HasAppearance( (int)AppearanceIndex.TaskCell ); }
		}

		/// <summary>
		/// Returns whether the <see cref="CellAppearance"/> property should be serialized.
		/// </summary>
        /// <returns>True if the <see cref="CellAppearance"/> property should be serialized; otherwise False.</returns>
		/// <seealso cref="CellAppearance"/>
		protected internal bool ShouldSerializeCellAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( (int)AppearanceIndex.TaskCell );
		}

		/// <summary>
		/// Resets the <see cref="CellAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="CellAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCellAppearance()
		{
			this.AppearanceManager.ResetAppearance( (int)AppearanceIndex.TaskCell );
		}

		#endregion // CellAppearance

		#region ColumnHeaderAppearance

		/// <summary>
		/// Returns or sets an <see cref="Infragistics.Win.AppearanceBase"/> object which defines the settings that are used to specify the appearance for a column header.
		/// </summary>
        /// <value>An <see cref="Infragistics.Win.AppearanceBase"/> object containing the column header display properties.</value>
        /// <remarks>
        /// <para class="body">
        /// An <b>Appearance</b> object defines the physical characteristics of the Column Header. This includes Color, Border, Alignment, Font, Image, Cursor, and Picture. 
        /// </para>
		/// </remarks>
		/// <seealso cref="HasColumnHeaderAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GridSettings_P_ColumnHeaderAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase ColumnHeaderAppearance
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIndex.ColumnHeader ); }
			set { this.AppearanceManager.SetAppearance( (int)AppearanceIndex.ColumnHeader, value ); }
		}

		/// <summary>
		/// Returns whether the <see cref="ColumnHeaderAppearance"/> property has been set.
		/// </summary>
		/// <seealso cref="ColumnHeaderAppearance"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasColumnHeaderAppearance
		{
			get { return this.AppearanceManager.HasAppearance( (int)AppearanceIndex.ColumnHeader ); }
		}

		/// <summary>
		/// Returns whether the <see cref="ColumnHeaderAppearance"/> property should be serialized.
		/// </summary>
        /// <returns>True if the <see cref="ColumnHeaderAppearance"/> property should be serialized; otherwise False.</returns>
		/// <seealso cref="ColumnHeaderAppearance"/>
		protected internal bool ShouldSerializeColumnHeaderAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( (int)AppearanceIndex.ColumnHeader );
		}

		/// <summary>
		/// Resets the <see cref="ColumnHeaderAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="ColumnHeaderAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetColumnHeaderAppearance()
		{
			this.AppearanceManager.ResetAppearance( (int)AppearanceIndex.ColumnHeader );
		}

		#endregion // ColumnHeaderAppearance

		#region ColumnSettings

		/// <summary>
		/// Collection of <see cref="TaskColumnSettings"/> instances.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The collection contains one <see cref="TaskColumnSettings"/> instance for each of the possible Task field
		/// or for custom columns. You can access the <see cref="TaskColumnSettings"/> instance by indexing into
		/// this dictionary using the appropriate <see cref="TaskField"/> value.
		/// </para>
		/// </remarks>
		/// <seealso cref="TaskColumnSettings"/>
		/// <seealso cref="TaskField"/>
		[Editor("Infragistics.Win.Design.GanttView.TaskColumnSettingsDictionaryUITypeEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_GridSettings_P_ColumnSettings")]
		[LocalizedCategory("LC_Behavior")]
		public TaskColumnSettingsCollection ColumnSettings
		{
			get
			{
				// The collection is created on first read only. The ShouldSerialize and Reset
				// members check the field directly so they never force creation.
				if (this.columnSettings == null)
				{
					this.columnSettings = new TaskColumnSettingsCollection(this, this.appearances);

					this.columnSettings.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

					// Pass in the calendar info so it doesn't allocate it unnecessarily.
					// 
					UltraScheduleControlBase ultraSchedControl = this.owningControl as UltraScheduleControlBase;
					// If the owner is not a schedule control, or its calendar info has not been
					// allocated, calInfo stays null and custom column syncing stays off.
					Infragistics.Win.UltraWinSchedule.IProvideCustomColumns calInfo = null != ultraSchedControl ? ultraSchedControl.GetCalendarInfoIfAllocated( ) : null;

					this.columnSettings.InitializeCustomColumnProvider( calInfo );
				}
				return this.columnSettings;
			}
		}

		/// <summary>
		/// ShouldSerializeColumnSettings.
		/// </summary>
		protected internal bool ShouldSerializeColumnSettings()
		{
			// A collection that was never created holds nothing beyond its defaults, so it is not
			// serialized.
			return null != this.columnSettings && this.columnSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets ColumnSettings to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnSettings()
		{
			// With no collection there is nothing to reset, and reading ColumnSettings here would
			// create one.
			if (null != this.columnSettings)
				this.columnSettings.Reset();
		}

		#endregion // ColumnSettings

		#region ReadOnly

		/// <summary>
		/// Returns or sets a value indicating whether the controls data can be modified locally. 
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_GridSettings_P_ReadOnly")]
		public DefaultableBoolean ReadOnly
		{
			get
			{
				return this.readOnly;
			}
			set
			{
				// The equality check runs first, so assigning the same value never reaches
				// validation. Values not defined in DefaultableBoolean throw.
				if (this.readOnly != value)
				{
					if( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "ReadOnly" );

					this.readOnly = value;
					// This notification uses the id from TaskFieldSettingsBasePropertyIds, not
					// GridSettingsPropertyIds.
					this.NotifyPropChange(TaskFieldSettingsBasePropertyIds.ReadOnly);
				}
			}
		}
		  
		/// <summary>
		/// Conditionally resets the <see cref="ReadOnly"/> property to its default state.
		/// </summary>
		/// <returns><b>True</b> if the <see cref="ReadOnly"/> property should be serialized; otherwise <b>False</b>.</returns>
		/// <seealso cref="ReadOnly"/>
		protected internal bool ShouldSerializeReadOnly()
		{
			return ( this.readOnly != DefaultableBoolean.Default );
		}

		/// <summary>
		/// Resets the <see cref="ReadOnly"/> to its default value.
		/// </summary>
		/// <seealso cref="ReadOnly"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetReadOnly()
		{
			this.ReadOnly = DefaultableBoolean.Default;
		}

		#endregion // ReadOnly

		#region RowAppearance

		/// <summary>
		/// Returns or sets an <see cref="Infragistics.Win.AppearanceBase"/> object which defines the settings that are used to specify the appearance for the current focused row.
		/// </summary>
        /// <value>An <see cref="Infragistics.Win.AppearanceBase"/> object containing the focused row display properties.</value>
        /// <remarks>
        /// <para class="body">
        /// An <b>Appearance</b> object defines the physical characteristics of the current focused row. This includes Color, Border, Alignment, Font, Image, Cursor, and Picture. 
        /// </para>
		/// </remarks>
		/// <seealso cref="HasRowAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GridSettings_P_RowAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase RowAppearance
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIndex.Task ); }
			set { this.AppearanceManager.SetAppearance( (int)AppearanceIndex.Task, value ); }
		}

		/// <summary>
		/// Returns whether the <see cref="RowAppearance"/> property has been set.
		/// </summary>
		/// <seealso cref="RowAppearance"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasRowAppearance
		{
			get { return this.AppearanceManager.HasAppearance( (int)AppearanceIndex.Task ); }
		}

		/// <summary>
		/// Returns whether the <see cref="RowAppearance"/> property should be serialized.
		/// </summary>
        /// <returns>True if the <see cref="RowAppearance"/> property should be serialized; otherwise False.</returns>
		/// <seealso cref="RowAppearance"/>
		protected internal bool ShouldSerializeRowAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( (int)AppearanceIndex.Task );
		}

		/// <summary>
		/// Resets the <see cref="RowAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="RowAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetRowAppearance()
		{
			this.AppearanceManager.ResetAppearance( (int)AppearanceIndex.Task );
		}

		#endregion // RowAppearance

		#region RowSelectorAppearance

		/// <summary>
		/// Returns or sets an <see cref="Infragistics.Win.AppearanceBase"/> object which defines the settings that are used to specify the appearance for a row selector.
		/// </summary>
        /// <value>An <see cref="Infragistics.Win.AppearanceBase"/> object containing the row selector properties.</value>
        /// <remarks>
        /// <para class="body">
        /// An <b>Appearance</b> object defines the physical characteristics of the row selector. This includes Color, Border, Alignment, Font, Image, Cursor, and Picture. 
        /// </para>
		/// </remarks>
		/// <seealso cref="HasRowSelectorAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GridSettings_P_RowSelectorAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase RowSelectorAppearance
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIndex.RowSelector ); }
			set { this.AppearanceManager.SetAppearance( (int)AppearanceIndex.RowSelector, value ); }
		}

		/// <summary>
		/// Returns whether the <see cref="RowSelectorAppearance"/> property has been set.
		/// </summary>
		/// <seealso cref="RowSelectorAppearance"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasRowSelectorAppearance
		{
			get { return this.AppearanceManager.HasAppearance( (int)AppearanceIndex.RowSelector ); }
		}

		/// <summary>
		/// Returns whether the <see cref="RowSelectorAppearance"/> property should be serialized.
		/// </summary>
        /// <returns>True if the <see cref="RowSelectorAppearance"/> property should be serialized; otherwise False.</returns>
		/// <seealso cref="RowSelectorAppearance"/>
		protected internal bool ShouldSerializeRowSelectorAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( (int)AppearanceIndex.RowSelector );
		}

		/// <summary>
		/// Resets the <see cref="RowSelectorAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="RowSelectorAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetRowSelectorAppearance()
		{
			this.AppearanceManager.ResetAppearance( (int)AppearanceIndex.RowSelector );
		}

		#endregion // RowSelectorAppearance

		#region RowSelectorHeaderAppearance

		/// <summary>
		/// Returns or sets an <see cref="Infragistics.Win.AppearanceBase"/> object which defines the settings that are used to specify the appearance for a row selector header.
		/// </summary>
        /// <value>An <see cref="Infragistics.Win.AppearanceBase"/> object containing the row selector header display properties.</value>
        /// <remarks>
        /// <para class="body">
        /// An <b>Appearance</b> object defines the physical characteristics of the row selector header. This includes Color, Border, Alignment, Font, Image, Cursor, and Picture.
        /// </para>
		/// </remarks>
		/// <seealso cref="HasRowSelectorHeaderAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GridSettings_P_RowSelectorHeaderAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase RowSelectorHeaderAppearance
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIndex.RowSelectorHeader ); }
			set { this.AppearanceManager.SetAppearance( (int)AppearanceIndex.RowSelectorHeader, value ); }
		}

		/// <summary>
		/// Returns whether the <see cref="RowSelectorHeaderAppearance"/> property has been set.
		/// </summary>
		/// <seealso cref="RowSelectorHeaderAppearance"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasRowSelectorHeaderAppearance
		{
			get { return this.AppearanceManager.HasAppearance( (int)AppearanceIndex.RowSelectorHeader ); }
		}

		/// <summary>
		/// Returns whether the <see cref="RowSelectorHeaderAppearance"/> property should be serialized.
		/// </summary>
        /// <returns>True if the <see cref="RowSelectorHeaderAppearance"/> property should be serialized; otherwise False.</returns>
		/// <seealso cref="RowSelectorHeaderAppearance"/>
		protected internal bool ShouldSerializeRowSelectorHeaderAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( (int)AppearanceIndex.RowSelectorHeader );
		}

		/// <summary>
		/// Resets the <see cref="RowSelectorHeaderAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="RowSelectorHeaderAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetRowSelectorHeaderAppearance()
		{
			this.AppearanceManager.ResetAppearance( (int)AppearanceIndex.RowSelectorHeader );
		}

		#endregion // RowSelectorHeaderAppearance

		#region RowSelectorHeaderStyle

		/// <summary>
		/// Returns or sets a value indicating what style to use for the row selector header display.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_GridSettings_P_RowSelectorHeaderStyle")]
		public RowSelectorHeaderStyle RowSelectorHeaderStyle
		{
			get
			{
				return this.rowSelectorHeaderStyle;
			}
			set
			{
				if (this.rowSelectorHeaderStyle != value)
				{
					// Out-of-range casts to the enum are rejected before they are stored.
					if (!Enum.IsDefined(typeof(RowSelectorHeaderStyle), value))
						throw new InvalidEnumArgumentException("RowSelectorHeaderStyle");

					this.rowSelectorHeaderStyle = value;
				
					this.NotifyPropChange(GridSettingsPropertyIds.RowSelectorHeaderStyle);
				}
			}
		}

		/// <summary>
		/// Returns whether the <see cref="RowSelectorHeaderStyle"/> property should be serialized.
		/// </summary>
        ///<returns>True if the <see cref="RowSelectorHeaderStyle"/> property should be serialized; otherwise false.</returns>
		/// <seealso cref="RowSelectorHeaderStyle"/>
		protected internal bool ShouldSerializeRowSelectorHeaderStyle()
		{
			return this.rowSelectorHeaderStyle != RowSelectorHeaderStyle.Default;
		}

		/// <summary>
		/// Resets the <see cref="RowSelectorHeaderStyle"/> to its default value.
		/// </summary>
		/// <seealso cref="RowSelectorHeaderStyle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRowSelectorHeaderStyle()
		{
			this.RowSelectorHeaderStyle = RowSelectorHeaderStyle.Default;
		}

			/// <summary>
			/// Returns the resolved value of <see cref="RowSelectorHeaderStyle"/> property.
			/// </summary>
			/// <seealso cref="RowSelectorHeaderStyle"/>
			[EditorBrowsable(EditorBrowsableState.Advanced)]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public RowSelectorHeaderStyle RowSelectorHeaderStyleResolved
			{
				get
				{
					// Default resolves to ColumnChooserButton. Every other value is returned
					// unchanged.
					return this.rowSelectorHeaderStyle == RowSelectorHeaderStyle.Default
						? RowSelectorHeaderStyle.ColumnChooserButton
						: this.rowSelectorHeaderStyle;
				}
			}

		#endregion // RowSelectorHeaderStyle

		#region SelectionOverlayColor

		/// <summary>
		/// Returns or sets the color to be painted over an <see cref="TaskUIElement"/> used to indicate that it's selected.
		/// </summary>
		/// <value>A color value which is used to paint over <b><i>Task's</i></b> selection UI in the <see cref="GanttView"/>.</value>
		/// <remarks>
		/// <p class="body">Color is drawn over the area's of a <b><i>Task</i></b> and <b><i>GroupByRow's</i></b> that are selected.  When a <b><i>Task</i></b> is selected, the color is drawn over the <see cref="TaskBarElement"/>.  When a <b><i>GroupByRow</i></b> is selected, the <see cref="SelectionOverlayColor"/> is drawn over the <b><i>the Task's</i></b> contained within the <b><i>GroupByRow</i></b> which are within the current visible range.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GridSettings_P_SelectionOverlayColor")]
		public Color SelectionOverlayColor
		{
			get { return this.selectionOverlayColor; }
			set
			{
				if (this.selectionOverlayColor == value)
					return;

				this.selectionOverlayColor = value;

				// Call the NotifyPropChange method to notify the container object 
				// that a sub object needs to be serialized.
				//
				this.NotifyPropChange(GridSettingsPropertyIds.SelectionOverlayColor);
			}
		}

		/// <summary>
		/// ShouldSerializeSelectionOverlayColor
		/// </summary>
		protected internal bool ShouldSerializeSelectionOverlayColor()
		{
			// A color equal to SystemColors.Highlight counts as the default and is not serialized.
			return this.selectionOverlayColor != GridSettings.DEFAULT_SELECTIONOVERLAYCOLOR;
		}

		/// <summary>
		/// Reset SelectionOverlayColor
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectionOverlayColor()
		{
			this.SelectionOverlayColor = GridSettings.DEFAULT_SELECTIONOVERLAYCOLOR;
		}

		#endregion // SelectionOverlayColor

		#region SelectionOverlayBorderColor

		/// <summary>
		/// Returns or sets the color of the border to be drawn around the <see cref="TaskUIElement"/> used to indicate that it's selected.
		/// </summary>
		/// <value>A color value which is used to paint the border around the selected <b><i>Task</i></b> in the <see cref="GanttView"/>.</value>
		/// <remarks>
		/// <p class="body">The border color is drawn around the <see cref="TaskBarElement"/> when the <b><i>UltraGanttView</i></b> is focused for the visible <b><i>Task's</i></b> that are selected.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GridSettings_P_SelectionOverlayBorderColor")]
		public Color SelectionOverlayBorderColor
		{
			get { return this.selectionOverlayBorderColor; }
			set
			{
				if (this.selectionOverlayBorderColor == value)
					return;

				this.selectionOverlayBorderColor = value;

				// Call the NotifyPropChange method to notify the container object 
				// that a sub object needs to be serialized.
				//
				this.NotifyPropChange(GridSettingsPropertyIds.SelectionOverlayBorderColor);
			}
		}

		/// <summary>
		/// ShouldSerializeSelectionOverlayBorderColor
		/// </summary>
		protected internal bool ShouldSerializeSelectionOverlayBorderColor()
		{
			return this.selectionOverlayBorderColor != GridSettings.DEFAULT_SELECTIONOVERLAYBORDERCOLOR;
		}

		/// <summary>
		/// Reset SelectionOverlayBorderColor
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectionOverlayBorderColor()
		{
			this.SelectionOverlayBorderColor = GridSettings.DEFAULT_SELECTIONOVERLAYBORDERCOLOR;
		}

		#endregion // SelectionOverlayBorderColor

		#region SelectionOverlayBorderThickness

		/// <summary>
		/// Returns or sets the thickness of the border drawn around the <b><i>Task's</i></b> used to indicate that they're selected.
		/// </summary>
		/// <value>A value indicating the thickness of the border drawn around <b><i>Task's</i></b> selected in the <b><i>UltraGanttView</i></b>.</value>
		/// <remarks>
		/// <p class="body">The border thickness is drawn around the <see cref="TaskBarElement"/> when the <b><i>UltraGanttView</i></b> is focused for the visible <b><i>Task's</i></b> that are selected.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GridSettings_P_SelectionOverlayBorderThickness")]
		public int SelectionOverlayBorderThickness
		{
			get { return this.selectionOverlayBorderThickness; }
			set
			{
				// The value is stored as given, with no range check, so zero or negative values
				// are kept as-is.
				if (this.selectionOverlayBorderThickness == value)
					return;

				this.selectionOverlayBorderThickness = value;

				// Call the NotifyPropChange method to notify the container object 
				// that a sub object needs to be serialized.
				//
				this.NotifyPropChange(GridSettingsPropertyIds.SelectionOverlayBorderThickness);
			}
		}

		/// <summary>
		/// ShouldSerializeSelectionOverlayBorderThickness
		/// </summary>
		protected internal bool ShouldSerializeSelectionOverlayBorderThickness()
		{
			// Any value other than 3 is serialized.
			return this.selectionOverlayBorderThickness != GridSettings.DEFAULT_SELECTIONOVERLAYBORDERTHICKNESS;
		}

		/// <summary>
		/// Reset SelectionOverlayBorderThickness
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectionOverlayBorderThickness()
		{
			this.SelectionOverlayBorderThickness = GridSettings.DEFAULT_SELECTIONOVERLAYBORDERTHICKNESS;
		}

		#endregion // SelectionOverlayBorderThickness

		#endregion //Public Properties

			#region Private Properties

		internal UltraControlBase OwningControl
		{
			get { return this.owningControl; }
		}

			#endregion //Private Properties

            // Maps the names of the TaskField values to the values.
            // 
            internal static Dictionary<string, TaskField> TaskFieldsDictionary
            {
                get
                {
                    if ( null == taskFieldsDictionary )
                    {
                        taskFieldsDictionary = new Dictionary<string, TaskField>( );

                        // Each key is the member's name from ToString. Two members sharing a value
                        // would yield one name and a single entry.
                        TaskField[ ] taskFields = (TaskField[])Enum.GetValues( typeof( TaskField ) );
                        foreach ( TaskField taskField in taskFields )
                            taskFieldsDictionary[ taskField.ToString( ) ] = taskField;
                    }
                    
                    return taskFieldsDictionary;
                }
            }

            internal static Dictionary<string, SortableTaskField> SortableTaskFieldsDictionary
            {
                get
                {
                    if ( null == sortableTaskFieldsDictionary )
                    {
                        sortableTaskFieldsDictionary = new Dictionary<string, SortableTaskField>( );

                        // Same name-to-value map as TaskFieldsDictionary, built lazily for
                        // SortableTaskField.
                        SortableTaskField[ ] taskFields = (SortableTaskField[])Enum.GetValues( typeof( SortableTaskField ) );
                        foreach ( SortableTaskField taskField in taskFields )
                            sortableTaskFieldsDictionary[ taskField.ToString( ) ] = taskField;
                    }

                    return sortableTaskFieldsDictionary;
                }
            }

            /// <summary>
            /// Gets value indicating whether key corresponds to one of the TaskField enum values. 
            /// </summary>
            /// <param name="key">Key to check against TaskField enum values.</param>
            /// <returns>True if the key is the name of a TaskField value; otherwise false.</returns>
            internal static bool IsTaskFieldDefined( string key )
            {
                TaskField taskField;
                // The lookup uses the default string comparer, so the key must match the enum name
                // exactly, including case.
                bool defined = TaskFieldsDictionary.TryGetValue( key, out taskField );
                return defined;
            }

        #endregion //Properties

        #region Base class overrides

        #region AppearanceManagerPropIds
		
        /// <summary>
        /// Provides an array of enums corresponding to the appearance property ids that are handled by the appearance manager.
        /// </summary>
        protected override System.Enum[] AppearanceManagerPropIds
        {
			get
			{
				// The ids are listed in the same order as the AppearanceIndex values 0 through 4:
				// cell, column header, row, row selector, then row selector header.
				return new System.Enum[] {
					GridSettingsPropertyIds.CellAppearance,
					GridSettingsPropertyIds.ColumnHeaderAppearance,
					GridSettingsPropertyIds.RowAppearance,
					GridSettingsPropertyIds.RowSelectorAppearance,
					GridSettingsPropertyIds.RowSelectorHeaderAppearance,
				};
			}
		}
		
        #endregion // AppearanceManagerPropIds

		#region GetObjectData

		/// <summary>
		/// For ISerializable
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The base class writes its own data, including appearances, before the members below
			// are added.
			base.GetObjectData( info, context );

			// serialize the members as necessary
			//
			if ( this.ShouldSerializeAllowColumnMoving() )
				Utils.SerializeProperty( info, "AllowColumnMoving", this.allowColumnMoving );

			if ( this.ShouldSerializeAllowChangeIndentation() )
				Utils.SerializeProperty( info, "AllowChangeIndentation", this.allowChangeIndentation );

			// These names must match the case labels in the serialization constructor, or the
			// values will be dropped on load.
			if ( this.ShouldSerializeColumnSettings() )
				Utils.SerializeProperty( info, "ColumnSettings", this.columnSettings );
			if ( this.ShouldSerializeReadOnly() )
				Utils.SerializeProperty( info, "ReadOnly", this.readOnly );
			if ( this.ShouldSerializeRowSelectorHeaderStyle() )
				Utils.SerializeProperty( info, "RowSelectorHeaderStyle", this.rowSelectorHeaderStyle );
			if ( this.ShouldSerializeSelectionOverlayColor() )
				Utils.SerializeProperty( info, "SelectionOverlayColor", this.selectionOverlayColor );
			if ( this.ShouldSerializeSelectionOverlayBorderColor() )
				Utils.SerializeProperty( info, "SelectionOverlayBorderColor", this.selectionOverlayBorderColor );
			if ( this.ShouldSerializeSelectionOverlayBorderThickness() )
				Utils.SerializeProperty( info, "SelectionOverlayBorderThickness", this.selectionOverlayBorderThickness );
		}

        #endregion // GetObjectData

        #region OnDispose

        /// <summary>
        /// Overridden. Called to perform additional tasks when the object is being disposed of.
        /// </summary>
        protected override void OnDispose()
        {
			// Unhook the handler before disposing, so this instance stops receiving events from a
			// collection being torn down.
			if (null != this.columnSettings)
			{
                this.columnSettings.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.columnSettings.Dispose();
			}

			base.OnDispose();
        }

        #endregion // OnDispose

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a sub object's property has changed.
        /// </summary>
        /// <param name="propChange">Property Change Info</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
			// A change anywhere in the column settings is forwarded to this object's listeners
			// under the ColumnSettings id, with the original change nested inside.
			if (propChange.Source is TaskColumnSettingsCollection)
			{
				this.NotifyPropChange(GridSettingsPropertyIds.ColumnSettings, propChange);
			}

			base.OnSubObjectPropChanged(propChange);
        }

        #endregion // OnSubObjectPropChanged

		#region Reset

		/// <summary>
		/// Resets all value.
		/// </summary>
		public override void Reset()
		{
			// The base reset runs first. Each property is then put back through its Reset method,
			// so every changed value raises its own notification.
			base.Reset();

			this.ResetAllowColumnMoving();

			this.ResetAllowChangeIndentation();

			this.ResetColumnSettings();
			this.ResetReadOnly();
			this.ResetRowSelectorHeaderStyle();

			this.ResetSelectionOverlayColor();
			this.ResetSelectionOverlayBorderColor();
			this.ResetSelectionOverlayBorderThickness();
		}

		#endregion //Reset

        /// <summary>
        /// Returns whether any of the properties of the instance have been altered from their default values.
        /// </summary>
        /// <returns>True if any of the properties of the instance are not in their default state; otherwise false.</returns>
        /// <seealso cref="Reset()"/>
        public override bool ShouldSerialize()
        {
			// This is true as soon as any one property differs from its default. The checks
			// short-circuit, and none of them creates the column settings collection.
			return base.ShouldSerialize()
				|| this.ShouldSerializeAllowColumnMoving()
				|| this.ShouldSerializeAllowChangeIndentation()
				|| this.ShouldSerializeColumnSettings()
				|| this.ShouldSerializeReadOnly()
				|| this.ShouldSerializeRowSelectorHeaderStyle()
				|| this.ShouldSerializeSelectionOverlayColor()
				|| this.ShouldSerializeSelectionOverlayBorderColor()
				|| this.ShouldSerializeSelectionOverlayBorderThickness();
        }
        #endregion Base class overrides
    }

    #region KeyedTaskFieldSubObjectDictionaryBase Class

    /// <summary>
    /// Dictionary base keyed by task field names and custom column keys.
    /// </summary>
    public abstract class KeyedTaskFieldSubObjectDictionaryBase<TValue> : SubObjectsDictionaryBase<string, TValue>, System.Collections.IEnumerable
        where TValue : SubObjectBase
	{
		#region TaskColumnsCollectionBase

		/// <summary>
		/// Initializes a new instance of the <see cref="KeyedTaskFieldSubObjectDictionaryBase&lt;TItem&gt;"/> class.
		/// </summary>
		protected KeyedTaskFieldSubObjectDictionaryBase( )
		{
		}

        #endregion // TaskColumnsCollectionBase


        #region Members

        /// <summary>
        /// int.MaxValue is only a starting value. It is replaced as soon as a provider is set, and
        /// with no provider SynchronizeCustomColumns returns before comparing versions.
        /// </summary>
        private int customColumnsVersion = int.MaxValue;
        private IProvideCustomColumns customColumnProvider;
        private bool inSynchronizeCustomColumns = false;
        
        #endregion // Members

        
        #region Base overrides

        /// <summary>
        /// Overridden. Synchronizes the custom columns before returning the dictionary.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<string, TValue> Dictionary
        {
            get
            {
                // Every access through Dictionary first brings custom column entries in step with
                // the provider's columns. Reads therefore never see entries for removed columns,
                // nor miss entries for new ones unless items are created lazily.
                this.SynchronizeCustomColumns( );
                return base.Dictionary;
            }
        }

        /// <summary>
        /// Overridden. Number of predefined Task fields and thus the initial capacity of the dictionary.
        /// </summary>
        protected override int InitialCapacity
        {
            get
            {
                // Sized for one entry per TaskField member. Custom columns grow the dictionary
                // beyond this.
                return GridSettings.TaskFieldCount;
            }
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        public override bool IsFixedSize
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        #endregion // Base overrides


        #region Indexers

        /// <summary>
        /// Allows access to the dictionary using TaskField enum. If you want to access a custom
        /// column then use its key.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes",
            Justification = "TaskField.Custom is the TaskField used for all custom columns and value " +
            "can't be looked up. Perhaps IndexOutOfRange isn't the right exception to be thrown," +
            "but this'd be a very uncommon case that user will have to deal with and all the work " +
            "needed to handle the key-value lookup would be to avoid this extremly uncommon case.")]
        public TValue this[ TaskField taskField ]
        {
            get
            {
                // All custom columns share TaskField.Custom, so its name cannot identify a single
                // entry. Custom columns must be looked up by their key string.
                if ( taskField == TaskField.Custom )
                    throw new IndexOutOfRangeException( "TaskField.Custom is the TaskField setting " +
                        "used for all custom columns and it cannot be used to find a specific column. " +
                        "Use the column's Key, instead." );

                // Predefined entries are keyed by the enum member's name. That is the same string
                // TaskFieldsDictionary uses.
                return this[ taskField.ToString( ) ];
            }
        }

        #endregion // Indexers


        #region Custom Column Management
        
        internal virtual bool LazilyCreateItems
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// A null provider is allowed. It leaves the version untouched and turns synchronization
        /// off.
        /// </summary>
        internal void InitializeCustomColumnProvider( IProvideCustomColumns customColumnProvider )
        {
            this.customColumnProvider = customColumnProvider;
            if (this.customColumnProvider != null)
            {
                // Start one below the provider's current version so the first
                // SynchronizeCustomColumns call always sees a mismatch and runs. For example, a
                // provider at version 5 leaves this at 4.
                this.customColumnsVersion = this.customColumnProvider.TaskColumnsCollection.CustomColumnsVersion - 1;
            }
        }

        // Internal virtual so it can be overridden in derived classes.
        // 
        internal virtual void SynchronizeCustomColumns()
        {
            // This method can be re-entrant. Check for re-entrancy and abort if it is
            // re-entrant and leave the actual synchronization operations to the initial
            // call which will continue on.
            //
            if ( this.inSynchronizeCustomColumns )
                return;

            // Keep the previous flag value and restore it in the finally block, so the guard is
            // released even on the early returns or an exception.
            bool origInsideSS = this.inSynchronizeCustomColumns;
            this.inSynchronizeCustomColumns = true;
            try
            {
                // Without a provider there are no custom columns to track, so the dictionary keeps
                // only what was added directly.
                if (this.customColumnProvider == null)
                {
                    return;
                }

                // If the custom columns version hasn't changed then return right away.
                //
                if (this.customColumnsVersion == this.customColumnProvider.TaskColumnsCollection.CustomColumnsVersion)
                {
                    return;
                }

                // Grab the owning collection.
                //
                TaskColumnsCollection columns = this.customColumnProvider.TaskColumnsCollection;

                // Collect the keys that don't correspond to one of the pre-defined
                // TaskField values.
                //
                List<string> keysToRemove = new List<string>( );
                // Any key that is not a TaskField name is treated as a custom column entry. These
                // keys are collected first because removing entries while enumerating Keys is not
                // allowed.
                foreach ( string key in this.Keys )
                {
                    if ( !GridSettings.IsTaskFieldDefined( key ) )
                        keysToRemove.Add( key );
                }

                // Go through each member of the cache.
                //
                foreach ( string key in keysToRemove )
                {
                    // If the corresponding column doesn't exist in the
                    // columns collection, then remove the column.
                    //
                    if ( !columns.Exists( key ) )
                    {
                        this.InternalRemove( key );
                    }
                }

                // Derived classes that create items on demand skip the bulk add. Those classes
                // still get stale custom entries removed above.
                if ( !this.LazilyCreateItems )
                {
                    // Now go through the column collection,
                    // and add any columns that don't have an entry
                    // in the cache.
                    //
                    foreach ( TaskColumn column in columns )
                    {
                        // Get the column key.
                        //
                        string key = column.Key;

                        // There is an entry in the cache, so we can continue on.
                        //
                        if ( keysToRemove.Contains( key ) )
                            continue;

                        this.AddNewItem( key );
                    }
                }

                // Update the custom columns version.
                //
                this.customColumnsVersion = this.customColumnProvider.TaskColumnsCollection.CustomColumnsVersion;
            }
            finally
            {
                this.inSynchronizeCustomColumns = origInsideSS;
            }
        }

        /// <summary>
        /// Tries to return a value as associated with the specified key.
        /// </summary>
        /// <param name="taskField">TaskField whose value to look for.</param>
        /// <param name="value">The value that is to be returned</param>
        public bool TryGetValue( TaskField taskField, out TValue value )
        {
            // Same rule as the TaskField indexer: Custom cannot name one column and is rejected
            // instead of returning false.
            if ( taskField == TaskField.Custom )
                throw new IndexOutOfRangeException( "TaskField.Custom is the TaskField setting " +
                    "used for all custom columns and it cannot be used to find a specific column. " +
                    "Use the column's Key, instead." );
            else
                return base.TryGetValue( taskField.ToString( ), out value );
        }

        /// <summary>
        /// Called once for each column key that has no entry yet. Implementations create the entry
        /// and add it under that key.
        /// </summary>
        internal abstract void AddNewItem( string key );

        #endregion // Custom Column Management
    }

	#endregion // KeyedTaskFieldSubObjectDictionaryBase Class
}
