namespace Infragistics.Win.UltraWinGanttView
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.Serialization;
    using Infragistics.Shared;
    using Infragistics.Win.UltraWinSchedule;

    [System.ComponentModel.Design.Serialization.DesignerSerializer("Infragistics.Win.Design.GanttView.TaskColumnSettingsSerializer, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [Serializable()]
    public class TaskColumnSettings : TaskFieldSettingsBase, ISerializable
    {
        #region Private Vars

        /// <summary>
        /// The marker for a position that has not been set. It is also the value used when a saved
        /// stream lacks a VisiblePosition entry.
        /// </summary>
        internal const int DEFAULT_VISIBLEPOSITION = -1;
        /// <summary>
        /// The marker for a width that has not been set. Zero is treated as unset, so a width of 0
        /// is never serialized.
        /// </summary>
        internal const int DEFAULT_WIDTH = 0;

        private DefaultableBoolean visible;
        private int width;
        private string format;
        private IFormatProvider formatInfo;
        private EmbeddableEditorBase editor;
        private IValueList valueList;
        private string text;
        private DefaultableBoolean cellMultiLine;
        private int visiblePosition = DEFAULT_VISIBLEPOSITION;
        private ImeMode imeMode = ImeMode.Inherit;

        #endregion // Private Vars

        #region Constructors

        /// <summary>
        /// Creates settings for a column identified by a string key.
        /// </summary>
        internal TaskColumnSettings(string columnKey, AppearancesCollection appearances)
            : base(columnKey, appearances)
        {
        }

        /// <summary>
        /// Creates settings for a column bound to a built-in task field. That field is what
        /// IsColumnVisibleByDefault uses for this column.
        /// </summary>
        internal TaskColumnSettings(Infragistics.Win.UltraWinSchedule.TaskField taskField, AppearancesCollection appearances)
            : base(taskField, appearances)
        {
        }

        #endregion //Constructors       
    
        #region Serializable Constructor

		/// <summary>
		/// Rebuilds the instance from the entries written by GetObjectData. Only names that the
		/// stream actually contains are applied. Any setting missing from the stream keeps its
		/// field initializer, so a saved stream without a VisiblePosition entry loads as -1 and one
		/// without ImeMode loads as Inherit.
		/// </summary>
		protected TaskColumnSettings(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Entry names that are not recognized are skipped, so entries handled by the base
			// class or unknown entries do not cause an error.
			foreach (SerializationEntry o in info)
			{
				switch (o.Name)
				{
					case "CellMultiLine":
						// The current field value is passed as the fallback, so an entry that
						// cannot be converted leaves the default value in place.
						this.cellMultiLine = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(o, typeof(DefaultableBoolean), this.cellMultiLine);
						break;
					case "Format":
						this.format = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(o, typeof(string), this.format);
						break;
					case "ImeMode":
						this.imeMode = (ImeMode)Infragistics.Shared.Serialization.Utils.DeserializeProperty(o, typeof(ImeMode), this.imeMode);
						break;
					case "Text":
						// Uses 'as' rather than a cast, so a value that is not a string leaves
						// text null, and the Text getter then returns an empty string.
						this.text = Infragistics.Shared.Serialization.Utils.DeserializeProperty(o, typeof(string), this.text) as string;
						break;
					case "Visible":
						this.visible = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(o, typeof(DefaultableBoolean), this.visible);
						break;
					case "VisiblePosition":
						this.visiblePosition = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(o, typeof(int), this.visiblePosition);
						break;
					case "Width":
						this.width = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(o, typeof(int), this.width);
						break;
				}
			}
		}
        #endregion //Serializable Constructor
             
        #region Public Properties

        #region CellMultiLine

        /// <summary>
        /// Gets/sets whether the cells for the column support multi-line text.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_TaskColumnSettings_P_CellMultiLine")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public DefaultableBoolean CellMultiLine
        {
            get
            {
                return this.cellMultiLine;
            }
            set
            {
                // Setting the same value again returns before the enum check and raises no
                // notification.
                if (this.cellMultiLine == value)
                {
                    return;
                }

                // Rejects numeric values that are not defined members of the enum. An example is
                // casting 99 to DefaultableBoolean.
                if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
                {
                    throw new InvalidEnumArgumentException("CellMultiLine");
                }

                this.cellMultiLine = value;

                this.NotifyPropChange(TaskColumnSettingsPropertyIds.CellMultiLine);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="CellMultiLine"/> property needs to be serialized. 
        /// </summary>
        /// <remarks>
        /// <para class="body">Also implemented as a hook to allow for run-time property serialization. Can be overridden to control run-time property persistence.</para>
        /// </remarks>
        protected internal bool ShouldSerializeCellMultiLine()
        {
            // Only True or False is saved. Default means the column follows the inherited
            // behaviour.
            return (this.cellMultiLine != DefaultableBoolean.Default);
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCellMultiLine()
        {
            this.CellMultiLine = DefaultableBoolean.Default;
        }
        #endregion //CellMultiLine

        #region CellAppearance

        /// <summary>
        /// Gets or sets a value that determines the appearance for a cell or column.
        /// </summary>
        [LocalizedCategoryAttribute("LC_Appearance")]
        [LocalizedDescriptionAttribute("LD_TaskColumnSettings_P_CellAppearance")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        public AppearanceBase CellAppearance
        {
            get
            {
                // Reads through the appearance manager using the Cell slot. Whether an appearance
                // object is created on first access is decided by the manager.
                return this.AppearanceManager.GetAppearance((int)TaskColumnSettingsAppearanceIndex.Cell);
            }
            set
            {
                this.AppearanceManager.SetAppearance((int)TaskColumnSettingsAppearanceIndex.Cell, value);
            }
        }


        /// <summary>
        /// Indicates whether the object has the property set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasCellAppearance
        {
            get
            {
                // Lets callers test for a cell appearance without going through the CellAppearance
                // getter.
                return this.AppearanceManager.HasAppearance((int)TaskColumnSettingsAppearanceIndex.Cell);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="CellAppearance"/> property needs to be serialized. 
        /// </summary>
        /// <remarks>
        /// <para class="body">Also implemented as a hook to allow for run-time property serialization.  Can be overridden to control run-time property persistence.</para>
        /// </remarks>
        protected internal bool ShouldSerializeCellAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance((int)TaskColumnSettingsAppearanceIndex.Cell);
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        /// <remarks>
        /// <para class="body">Also implemented as a hook to allow for run-time property management. Can be overridden to control run-time property persistence.</para>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCellAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)TaskColumnSettingsAppearanceIndex.Cell);
        }
        #endregion //CellAppearance

        #region HeaderAppearance

        /// <summary>
        /// Gets or sets a value that determines the appearance for the column header.
        /// </summary>
        [LocalizedCategoryAttribute("LC_Appearance")]
        [LocalizedDescriptionAttribute("LD_TaskColumnSettings_P_HeaderAppearance")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        public AppearanceBase HeaderAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)TaskColumnSettingsAppearanceIndex.Header);
            }
            set
            {
                this.AppearanceManager.SetAppearance((int)TaskColumnSettingsAppearanceIndex.Header, value);
            }
        }


        /// <summary>
        /// Indicates whether the object has the property set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public bool HasHeaderAppearance
        {
            get
            {
                // Lets callers test for a header appearance without going through the
                // HeaderAppearance getter.
                return this.AppearanceManager.HasAppearance((int)TaskColumnSettingsAppearanceIndex.Header);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="HeaderAppearance"/> property needs to be serialized. 
        /// </summary>
        /// <remarks>
        /// <para class="body">Also implemented as a hook to allow for run-time property serialization.  Can be overridden to control run-time property persistence.</para>
        /// </remarks>
        protected internal bool ShouldSerializeHeaderAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance((int)TaskColumnSettingsAppearanceIndex.Header);
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        /// <remarks>
        /// <para class="body">Also implemented as a hook to allow for run-time property management. Can be overridden to control run-time property persistence.</para>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHeaderAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)TaskColumnSettingsAppearanceIndex.Header);
        }
        #endregion // HeaderAppearance

        #region Editor

        /// <summary>
        /// Determines the editor that are being used to present this column when its cells are activated for editing.
        /// </summary>
        [Browsable(false)]
        [LocalizedCategoryAttribute("LC_Behavior")]
        [LocalizedDescriptionAttribute("LD_TaskColumnSettings_P_Editor")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public EmbeddableEditorBase Editor
        {
            get
            {
                return this.editor;
            }
            set
            {
                // The comparison is by reference, so assigning a different editor instance raises
                // a notification even if it is configured the same way.
                if (this.editor != value)
                {
                    this.editor = value;
                    this.NotifyPropChange(TaskColumnSettingsPropertyIds.Editor);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="Editor"/> property needs to be serialized. 
        /// </summary>
        /// <remarks>
        /// <para class="body">Also implemented as a hook to allow for run-time property serialization. Can be overridden to control run-time property persistence.</para>
        /// </remarks>
        protected internal bool ShouldSerializeEditor()
        {
            // Any non-null editor counts as set. Note that GetObjectData does not write it.
            return this.editor != null;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetEditor()
        {
            this.Editor = null;
        }
        #endregion //Editor

        #region Format

        /// <summary>
        /// Returns/sets the format string that will be used to format the value when it is displayed
        /// </summary>
        /// <remarks>
        /// <p class="body">The value of this property is the format string that will be used to format the 
        /// value when it is displayed.</p>
        /// </remarks>
		[Localizable(true)]
		[LocalizedCategoryAttribute("LC_Appearance")]
		[LocalizedDescriptionAttribute("LD_TaskColumnSettings_P_Format")]
        public string Format
        {
            get
            {                
                return this.format;
            }
            set
            {                
                // String equality here is ordinal and by value, so assigning an equal string does
                // not notify.
                if (this.format != value)
                {                    
                    this.format = value;

                    this.NotifyPropChange(TaskColumnSettingsPropertyIds.Format);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="Format"/> property needs to be serialized. 
        /// </summary>
        /// <remarks>
        /// <para class="body">Also implemented as a hook to allow for run-time property serialization. Can be overridden to control run-time property persistence.</para>
        /// </remarks>
        protected internal bool ShouldSerializeFormat()
        {
            // An empty string counts as set and is saved, unlike Text, where empty is treated as
            // unset.
            return this.format != null;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFormat()
        {
            this.Format = null;
        }

        #endregion // Format

        #region FormatInfo

		/// <summary>
		/// Returns/sets an object that exposes an IFormatProvider interface that 
		/// will be used to format the value when it is displayed
		/// </summary>
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public System.IFormatProvider FormatInfo
        {
            get
            {
                return this.formatInfo;
            }
            set
            {
                // The comparison is by reference, so only a different provider object raises a
                // notification.
                if (this.formatInfo != value)
                {
                    this.formatInfo = value;
                    this.NotifyPropChange(TaskColumnSettingsPropertyIds.FormatInfo );
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="FormatInfo"/> property needs to be serialized. 
        /// </summary>
        /// <remarks>
        /// <para class="body">Also implemented as a hook to allow for run-time property serialization. Can be overridden to control run-time property persistence.</para>
        /// </remarks>
        protected internal bool ShouldSerializeFormatInfo()
        {
            // Any non-null provider counts as set. Note that GetObjectData does not write it.
            return this.formatInfo != null;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFormatInfo()
        {
            this.FormatInfo = null;
        }
        #endregion // FormatInfo        
    
        #region ImeMode

        /// <summary>
        /// Gets or sets the IME mode for this object
        /// </summary>
		[LocalizedCategoryAttribute("LC_Behavior")]
        [LocalizedDescriptionAttribute("LD_TaskColumnSettings_P_ImeMode")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public ImeMode ImeMode
		{
			get
			{
				return this.imeMode;
			}
			set
			{
				// The equality test comes before validation, which means reassigning the current
				// IME mode is a silent no-op.
				if (this.imeMode == value)
				{
					return;
				}

				// Values that are not defined members of ImeMode throw an exception. Inherit is
				// the unset state used by the reset and by ShouldSerialize.
				if (!Enum.IsDefined(typeof(ImeMode), value))
				{
					throw new InvalidEnumArgumentException("ImeMode");
				}

				this.imeMode = value;

				this.NotifyPropChange(TaskColumnSettingsPropertyIds.ImeMode);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ImeMode"/> property needs to be serialized. 
		/// </summary>
		/// <remarks>
		/// <para class="body">Also implemented as a hook to allow for run-time property serialization.  Can be overridden to control run-time property persistence.</para>
		/// </remarks>
		protected internal bool ShouldSerializeImeMode()
		{
			// Inherit is the unset state. Every other defined mode is saved.
			return this.imeMode != ImeMode.Inherit;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImeMode()
		{
			this.ImeMode = ImeMode.Inherit;
		}
        #endregion // ImeMode        

		#region Text
		
		/// <summary>
        /// Returns/sets the column's text.
        /// </summary>
        /// <remarks>
        /// <p class="body">If set to: <b>null/Nothing/empty string</b>, the column displays title with the same 
        /// text as column's key.</p>
        /// </remarks>
        [LocalizedCategoryAttribute("LC_Appearance")]
        [LocalizedDescriptionAttribute("LD_TaskColumnSettings_P_Text")]
        [Localizable(true)]
        public string Text
        {
            get
            {
                // A null text is reported as an empty string, so callers never see null. This also
                // means that setting the text to an empty string and resetting it both read back
                // the same way.
                return (null != this.text) ? this.text : string.Empty;
            }
            set
            {
                // The comparison is made against the raw field, so changing the value from null to
                // an empty string still raises a notification even though Text reads the same
                // before and after.
                if (this.text != value)
                {
                    this.text = value;

                    this.NotifyPropChange(TaskColumnSettingsPropertyIds.Text);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="Text"/> property needs to be serialized. 
        /// </summary>
        /// <remarks>
        /// <para class="body">Also implemented as a hook to allow for run-time property serialization. Can be overridden to control run-time property persistence.</para>
        /// </remarks>
        protected internal bool ShouldSerializeText()
        {
            // Uses the property rather than the field so that null and the empty string are
            // treated as the same unset state.
            return (false == string.IsNullOrEmpty(this.Text));
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetText()
        {
            // Sets the property to null rather than to an empty string, which keeps the field in
            // the same state as a freshly created instance.
            this.Text = null;
        }
        #endregion // Text

        #region ValueList

        /// <summary>
        /// Returns/sets value list object which will be used to display the cell's value
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>ValueList</b> property determines the <see cref="ValueList"/> that is used
        /// if and when the cell is placed in edit mode. A valuelist can be used to display multiple choices
        /// in the form of either a dropdown, list, picklist or picklist with custom editor.</p>
        /// </remarks>
		[Browsable(false)]
        [TypeConverter(typeof(IValueListTypeConverter))]
		[Editor(typeof(ValueListEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedDescription("LD_TaskColumnSettings_P_ValueList")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [LocalizedCategoryAttribute("LC_Behavior")]
        public IValueList ValueList
        {
            get
            {                
                return this.valueList;
            }
            set
            {                
                // The comparison is by reference on the value list.
                if (this.valueList != value)
                {                    
                    this.valueList = value;

                    this.NotifyPropChange(TaskColumnSettingsPropertyIds.ValueList);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="ValueList"/> property needs to be serialized. 
        /// </summary>
        /// <remarks>
        /// <para class="body">Also implemented as a hook to allow for run-time property serialization. Can be overridden to control run-time property persistence.</para>
        /// </remarks>
        protected internal bool ShouldSerializeValueList()
        {
            // Any non-null value list counts as set. Note that GetObjectData does not write it.
            return this.valueList != null;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetValueList()
        {
            this.ValueList = null;
        }
        #endregion // ValueList

        #region Visible

        /// <summary>
        /// Determines whether a column will be displayed.
        /// </summary>
        /// <remarks>
        /// <p class="body">To exclude the column from being displayed, set the Visible property to False.</p>
        /// <p class="body">Using the <b>DefaultableBoolean</b> assignments, you can also have the default visibility setting 
        /// used at run time.</p>
        /// </remarks>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [LocalizedCategoryAttribute("LC_Appearance")]
        [LocalizedDescription("LD_TaskColumnSettings_P_Visible")]
        public DefaultableBoolean Visible
        {
            get
            {                
                return this.visible;
            }
            set
            {
                // The equality test comes before validation, so assigning the current value never
                // throws and never notifies.
                if (this.visible == value)
                {                    
                    return;
                }

                // The code that tests for valid enum values must be updated 
                // if the enum changes.
                //
                if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
                {                    
                    throw new InvalidEnumArgumentException("Visible");
                }

                // set the new value for the visible member
                this.visible = value;

                this.NotifyPropChange(TaskColumnSettingsPropertyIds.Visible);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="Visible"/> property needs to be serialized. 
        /// </summary>
        /// <remarks>
        /// <para class="body">Also implemented as a hook to allow for run-time property serialization. Can be overridden to control run-time property persistence.</para>
        /// </remarks>
        protected internal bool ShouldSerializeVisible()
        {
            // Only an explicit True or False is saved. Default defers to the visibility rule for
            // the task field.
            return (this.visible != DefaultableBoolean.Default);
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisible()
        {
            this.Visible = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Returns a True/False indicating whether the column should be made visible, using the default visibility of its task field when <see cref="Visible"/> is not set
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool VisibleResolved
        {
            get
            {
				// An explicit True or False wins. Only Default, or any other value that reaches
				// this point, falls back to the default for the task field.
				switch (this.visible)
				{		
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
					default:
						return this.DefaultVisible;
				}				                                           
            }
        }
        #endregion // Visible

        #region VisiblePosition

        /// <summary>
        /// Returns/sets the relative position where the column will be displayed in relation to the other 
        /// columns.
        /// </summary>
        [LocalizedCategoryAttribute("LC_Appearance")]
        [LocalizedDescription("LD_TaskColumnSettings_P_VisiblePosition")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        public int VisiblePosition
        {
            get
            {                
                return this.visiblePosition;
            }
            set
            {
                // No range check is made, so any integer is accepted. The value -1 is the unset
                // marker that ShouldSerialize and the reset rely on.
                if (this.visiblePosition == value)
                {                    
                    return;
                }

                 this.visiblePosition = value;

                this.NotifyPropChange(TaskColumnSettingsPropertyIds.VisiblePosition);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="VisiblePosition"/> property needs to be serialized. 
        /// </summary>
        /// <remarks>
        /// <para class="body">Also implemented as a hook to allow for run-time property serialization. Can be overridden to control run-time property persistence.</para>
        /// </remarks>
        protected internal bool ShouldSerializeVisiblePosition()
        {
            // Any position other than -1 is written, including 0 and negative numbers other than
            // -1.
            return this.visiblePosition != DEFAULT_VISIBLEPOSITION;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisiblePosition()
        {
            this.VisiblePosition = DEFAULT_VISIBLEPOSITION;
        }
        #endregion // VisiblePosition

        #region Width

        /// <summary>
        /// Returns/sets the width of the column in pixels.
        /// </summary>
        /// <remarks>
        /// <p class="body">The value of this property will determine how many pixels
        /// wide the column will be when it's displayed.</p>
        /// </remarks>
        [LocalizedCategoryAttribute("LC_Appearance")]
        [LocalizedDescriptionAttribute("LD_TaskColumnSettings_P_Width")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        public int Width
        {
            get
            {                
                return this.width;
            }
            set
            {                                
                // No range check is made on the width. A negative or zero value is stored as
                // given, and zero reads as unset.
                if (this.width == value)
                {                    
                    return;
                }

                this.width = value;    
                                                
                this.NotifyPropChange(TaskColumnSettingsPropertyIds.Width);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="Width"/> property needs to be serialized. 
        /// </summary>
        /// <remarks>
        /// <para class="body">Also implemented as a hook to allow for run-time property serialization. Can be overridden to control run-time property persistence.</para>
        /// </remarks>
        protected internal bool ShouldSerializeWidth()
        {
            // Any width other than zero is written. For example, 120 is saved while 0 is left out.
            return this.width != DEFAULT_WIDTH;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]        
        public void ResetWidth()
        {                        
            this.Width = DEFAULT_WIDTH;
        }
        #endregion // Width

        #region DefaultVisible

        /// <summary>
        /// Derived from the task field each time it is read, so changing the TaskField changes the
        /// result for a column that is left at Default.
        /// </summary>
        private bool DefaultVisible
        {
            get
            {
                return IsColumnVisibleByDefault(this.TaskField);
            }
        }

        #endregion // DefaultVisible

        #endregion // Public Properties

        #region Methods

        #region Base Class Overrides

        #region Reset

        /// <summary>
        /// Resets all properties of the column.
        /// </summary>
        public override void Reset()
        {
            // The base settings are reset first. Each Reset call below goes through its property
            // setter, so one notification is raised for every value that actually changes and none
            // for values already at their default.
            base.Reset();
			this.ResetEditor();
			this.ResetFormat();
			this.ResetFormatInfo();
			this.ResetImeMode();
			this.ResetText();
			this.ResetValueList();
			this.ResetVisible();
			this.ResetVisiblePosition();
			this.ResetWidth();
			this.ResetCellMultiLine();
        }
        #endregion //Reset

		#region ShouldSerialize

		/// <summary>
		/// Determines if an object needs to be serialized.
		/// </summary>
		/// <remarks>
		/// <para class="body">If True, one or more of the column's properties are non-default.</para>
		/// </remarks>
		public override bool ShouldSerialize()
		{						
			// Returns true as soon as any single setting differs from its default. The order only
			// affects which checks are evaluated before the first true result.
			return base.ShouldSerialize() ||				
				this.ShouldSerializeEditor() ||
				this.ShouldSerializeFormat() ||
				this.ShouldSerializeFormatInfo() ||
				this.ShouldSerializeImeMode() ||
				this.ShouldSerializeText() ||
				this.ShouldSerializeValueList() ||
				this.ShouldSerializeVisible() ||
				this.ShouldSerializeVisiblePosition() ||
				this.ShouldSerializeWidth() ||
				this.ShouldSerializeCellMultiLine();
		}
		#endregion // ShouldSerialize

		#endregion Base Class Overrides

		#region Internal Methods

		#region InitializeFrom

		/// <summary>
		/// Copies the serializable values from another instance. It writes the fields directly, so
		/// no property change notifications are raised and the enum values are not checked again.
		/// Editor, FormatInfo and ValueList are not copied, so this instance keeps its own values
		/// for those three.
		/// </summary>
		internal void InitializeFrom(TaskColumnSettings taskColumnSettings)
		{
			// The order does not matter here because each line assigns a field without side
			// effects.
			this.cellMultiLine = taskColumnSettings.cellMultiLine;
			this.format = taskColumnSettings.format;
			this.imeMode = taskColumnSettings.imeMode;
			this.text = taskColumnSettings.text;
			this.visible = taskColumnSettings.visible;
			this.visiblePosition = taskColumnSettings.visiblePosition;
			this.width = taskColumnSettings.width;
		}
		#endregion //InitializeFrom

		#region IsColumnVisibleByDefault
        
        /// <summary>
        /// Decides whether a column whose Visible is Default is shown. Name, Start, End, Duration,
        /// Dependencies, Resources and Custom columns appear; every other field, including any
        /// field not listed here, falls through to the hidden group.
        /// </summary>
        internal static bool IsColumnVisibleByDefault(Infragistics.Win.UltraWinSchedule.TaskField taskField)
		{
            switch (taskField)
            {
                case Infragistics.Win.UltraWinSchedule.TaskField.Dependencies:
                case Infragistics.Win.UltraWinSchedule.TaskField.Duration:
                case Infragistics.Win.UltraWinSchedule.TaskField.EndDateTime:
                case Infragistics.Win.UltraWinSchedule.TaskField.Name:
                case Infragistics.Win.UltraWinSchedule.TaskField.Resources:
                case Infragistics.Win.UltraWinSchedule.TaskField.StartDateTime:
                case Infragistics.Win.UltraWinSchedule.TaskField.Custom:
                    return true;

                // The default label shares the hidden group, so a task field that is not named in
                // either group resolves to hidden rather than shown.
                default:
                case Infragistics.Win.UltraWinSchedule.TaskField.Constraint:
                case Infragistics.Win.UltraWinSchedule.TaskField.ConstraintDateTime:
                case Infragistics.Win.UltraWinSchedule.TaskField.Deadline:
                case Infragistics.Win.UltraWinSchedule.TaskField.Milestone:
                case Infragistics.Win.UltraWinSchedule.TaskField.Notes:
                case Infragistics.Win.UltraWinSchedule.TaskField.PercentComplete:
                case Infragistics.Win.UltraWinSchedule.TaskField.RowNumber:
                    return false;
            }
		}
		#endregion // IsColumnVisibleByDefault

		#endregion // Internal Methods

		#endregion // Methods
       
        #region AppearanceManagerPropIds

        /// <summary>
        /// Returns the list of appearance ids supported by this object.
        /// </summary>
        protected override Enum[] AppearanceManagerPropIds
        {
            get
            {
                // A new array is built on every read. Its entries must line up with the indexes
                // passed to the appearance manager for the cell and header appearances.
                return new Enum[]{ TaskColumnSettingsPropertyIds.CellAppearance, 
								   TaskColumnSettingsPropertyIds.HeaderAppearance
								 };   
            }
        }
        #endregion // AppearanceManagerPropIds

        #region GetObjectData

        /// <summary>
		/// Used to populate a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <remarks>
		/// <para class="body">Implemented as a hook to allow for run-time serialization.</para>
		/// </remarks>
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base data is written first, and then only the values that differ from their
			// defaults. Editor, FormatInfo and ValueList are never written, so they do not survive
			// a round trip through a stream.
			base.GetObjectData(info, context);

			if (this.ShouldSerializeCellMultiLine())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "CellMultiLine", this.cellMultiLine);

			if (this.ShouldSerializeFormat())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Format", this.format);

			if (this.ShouldSerializeImeMode())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ImeMode", this.imeMode);

			// Goes through the Text getter, so both a null value and an empty string count as
			// unset and are left out of the stream.
			if (this.ShouldSerializeText())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Text", this.text);

			if (this.ShouldSerializeVisible())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Visible", this.visible);

			if (this.ShouldSerializeVisiblePosition())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "VisiblePosition", this.visiblePosition);

			if (this.ShouldSerializeWidth())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Width", this.width);
		}
        #endregion // GetObjectData

		#region ToString
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <remarks>
		/// <para class="body">Returns the Key of the column.</para>
		/// </remarks>
		public override string ToString()
		{
			// Returns the Key, which is how the column is labelled in lists and in the debugger.
			return this.Key;
		}
		#endregion // ToString

        #region ISerializable Members
		/// <summary>
		/// The explicit interface member forwards to the protected override, so subclasses extend
		/// serialization by overriding GetObjectData and calling the base.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion //ISerializable Members

    }
}
