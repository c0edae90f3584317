namespace Infragistics.Win.UltraWinEditors
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Reflection;
    using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;

    /// <summary>
    /// An editor control which displays a dropdown list of items along with an editing area.
    /// </summary>
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [Designer("Infragistics.Win.UltraWinEditors.UltraComboEditorDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    [DefaultProperty("Text")]
    [UltraLicense("UltraComboEditor")]
    [LocalizedDescription("LD_UltraComboEditor")]
    [ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraComboEditor.png")]
	[DefaultBindingProperty("Value")]
	[LookupBindingProperties("DataSource", "DisplayMember", "ValueMember", "Value")]
	[DefaultEvent("ValueChanged")]
    public class UltraComboEditor : TextEditorControlBase,
        Infragistics.Win.IProvidesEmbeddableEditor, Infragistics.Shared.IUltraLicensedComponent
    {
		#region Private Variables

		private Infragistics.Win.AutoCompleteMode				autoCompleteMode = Infragistics.Win.AutoCompleteMode.Default;
		private CheckedListSettings					checkedListSettings;
		private bool								shouldDisposeValueList = false;
		private bool								suppressSelectionChanged = false;
		private CurrencyManager						currencyManager = null;
        private bool limitToList = false;
        private bool syncWithCurrencyManager = false;
		private bool isSynchingWithCurrencyManager = false;

		private Infragistics.Win.AutoSuggestFilterMode  autoCompleteFilterMode = Infragistics.Win.AutoSuggestFilterMode.Default;

		#endregion //Private Variables

		#region Constants

		private const UIElementBorderStyle		defaultBorderStyle = UIElementBorderStyle.Default;
		private const int						defaultMaxLength = 0x7FFF;
		private const ButtonAlignment			defaultDropDownButtonAlignment = ButtonAlignment.Right;
		private const DropDownListAlignment		defaultDropDownListAlignment = DropDownListAlignment.Left;
		private const ButtonDisplayStyle		defaultDropDownButtonDisplayStyle = ButtonDisplayStyle.Always;
		private const ValueListSortStyle		defaultSortStyle = ValueListSortStyle.None;
		private const DropDownStyle				defaultDropDownStyle = DropDownStyle.DropDown;
		private const UIElementButtonStyle		defaultButtonStyle = UIElementButtonStyle.Default;
		private const EmbeddableElementDisplayStyle defaultDisplayStyle = EmbeddableElementDisplayStyle.Default;
		private const bool						defaultAlwaysInEditMode = false;
		private const bool						defaultNullable = false;

		#endregion //Constants

		#region Private Vars

		private AppearanceHolder				buttonAppearance;
		private Infragistics.Win.ButtonAlignment	dropdownButtonAlignment;
		private Infragistics.Win.DropDownStyle		dropdownStyle;
		private bool								hasMRUList;
		private int								maxMRUItems;
		private object[]							mruList;
		private Infragistics.Win.ValueList			valueList;
		private Infragistics.Win.UIElementButtonStyle buttonStyle;
		private object								lastValidValue = null;

        private Infragistics.Shared.UltraLicense    license = null;

		private EventHandler						beforeDropDownResizeHandler;
		private EventHandler						afterDropDownResizeHandler;
		private EventHandler						beforeDropDownResizeEvent;
		private EventHandler						afterDropDownResizeEvent;

		#endregion //Private Vars

        #region OnEditorAccessibleEventOccurred

        /// <summary>
        /// Called when the accessible source has reported an event occured.
        /// </summary>
        /// <param name="eventId">Event identifier.</param>
        /// <seealso cref="AccessibilityNotifyClients"/>
        protected override void OnEditorAccessibleEventOccurred(AccessibleEvents eventId)
        {
            if (IsHandleCreated == false)
                return;

            switch (eventId)
            {
                case AccessibleEvents.Selection:
                    this.AccessibilityNotifyClients(eventId, 1); 
                    break;
                default:
                    base.OnEditorAccessibleEventOccurred(eventId);
                    break;
            }
        }

        #endregion //OnEditorAccessibleEventOccurred

		#region Events

		/// <summary>
		/// Occurs when the control is validated and its text does not match an item in the list.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_ItemNotInList")]
		public event UltraComboEditor.ItemNotInListEventHandler ItemNotInList
		{
			add
			{
				this.Events.AddHandler(EVENT_ITEMNOTINLIST, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_ITEMNOTINLIST, value);
			}
		}

		/// <summary>
		/// Occurs when the Editor is about to enter resize mode.
		/// </summary>
		public event EventHandler BeforeDropDownResizeStart
		{
			add
			{
				beforeDropDownResizeEvent += value;
			}

			remove
			{
				beforeDropDownResizeEvent -= value;
			}
		}
		
		private EventHandler BeforeDropDownResizeHandler
		{
			get
			{
				if ( this.beforeDropDownResizeHandler == null )
					this.beforeDropDownResizeHandler = new EventHandler( this.OnBeforeDropDownResizeBegin );

				return this.beforeDropDownResizeHandler;
			}
		}

		private void OnBeforeDropDownResizeBegin( object sender, EventArgs e )
		{
            this.OnBeforeDropDownResizeStart(EventArgs.Empty);
		}

		/// <summary>
		/// Raises the <see cref="BeforeDropDownResizeStart"/> event
		/// </summary>
		/// <param name="e">An EventArgs that contains event data.</param>
		protected virtual void OnBeforeDropDownResizeStart(EventArgs e)
		{
			if (this.beforeDropDownResizeEvent != null)
				this.beforeDropDownResizeEvent( this, e );
		}

		/// <summary>
		/// Occurs when a resize operation completes on the Editor.
		/// </summary>
		public event EventHandler AfterDropDownResize
		{
			add
			{
				afterDropDownResizeEvent += value;
			}

			remove
			{
				afterDropDownResizeEvent -= value;
			}
		}

		private EventHandler AfterDropDownResizeHandler
		{
			get
			{
				if ( this.afterDropDownResizeHandler == null )
					this.afterDropDownResizeHandler = new EventHandler( this.OnAfterDropDownResizeComplete );

				return this.afterDropDownResizeHandler;
			}
		}

		private void OnAfterDropDownResizeComplete( object sender, EventArgs e )
		{
			this.OnAfterDropDownResize( EventArgs.Empty );
		}

		/// <summary>
		/// Raises the <see cref="AfterDropDownResize"/> event
		/// </summary>
		/// <param name="e">An EventArgs that contains event data.</param>
		protected virtual void OnAfterDropDownResize(EventArgs e)
		{
			if (this.afterDropDownResizeEvent != null)
				this.afterDropDownResizeEvent( this, e );
		}

		#endregion //Events

		#region Private Variables

		internal int							cachedSelectedIndex = -1;
		private bool							hasNeverEnteredEditModeBefore = true;

		#endregion //Private Variables
		
		#region Constructor

		/// <summary>
		/// Creates a new instance of a UltraComboEditor control.
		/// </summary>
		public UltraComboEditor()
		{
            try
            {
                // A missing license file leaves the license null instead of stopping construction.
                license = LicenseManager.Validate(typeof(UltraComboEditor), this) as Infragistics.Shared.UltraLicense;
            }
            catch (System.IO.FileNotFoundException) { }

			this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);
			this.DropDownListWidth = DefaultDropDownListWidth;
			this.MaxDropDownItems = DefaultMaxDropDownItems;
			this.DropDownListAlignment = defaultDropDownListAlignment;
			this.maxMRUItems = DefaultMaxMRUItems;
			this.hasMRUList = DefaultHasMRUList;
			this.dropdownStyle = DefaultDropDownStyle;
							
			this.mainElement = new Infragistics.Win.UltraWinEditors.UltraComboEditorUIElement(this);

            // Editor events are forwarded through cached handler delegates so the same instances
            // can later be detached.
            this.EditorWithCombo.SelectionChangeCommitted += this.SelectionChangeCommittedEventHandler;
            this.EditorWithCombo.SelectionChanged += this.SelectionChangedEventHandler;
            this.EditorWithCombo.BeforeDropDown += this.BeforeDropDownEventHandler;
            this.EditorWithCombo.AfterCloseUp += this.AfterCloseUpEventHandler;
            this.EditorWithCombo.AfterDropDown += this.AfterDropDownEventHandler;
		}

        #endregion //Constructor
		
		#region CreateEditorWithText
		/// <summary>
		/// Called when an editor hasn't yet been set on this editor and we are taking care of the editing.
		/// </summary>
		/// <returns></returns>
		protected override EditorWithText CreateEditorWithText() 
		{ 
			return new Infragistics.Win.EditorWithCombo();
		}
		#endregion //CreateEditorWithText

		#region CreateEditorWithText
		/// <summary>
		/// Called when an editor hasn't yet been set on this editor and we are taking care of the editing.
		/// </summary>
		/// <param name="owner">The owner for the EditorWithText object</param>
		/// <returns>Returns a new <see cref="EditorWithCombo"/></returns>
		protected override EditorWithText CreateEditorWithText(EmbeddableEditorOwnerBase owner) 
		{ 
			return new Infragistics.Win.EditorWithCombo(owner);
		}
		#endregion //CreateEditorWithText

		#region CreateOwner
        /// <summary>
        /// Called when the owner of the control's editor needs to be created.
        /// </summary>
        /// <returns>The newly created owner</returns>
        protected override EmbeddableEditorOwnerBase CreateOwner()
        {
            return new EditorWithComboOwner(this);
        }
        #endregion //CreateOwner
        
		#region Private Properties

		/// <summary>
		/// Gets the EditorWithCombo object for this control
		/// </summary>
        protected internal Infragistics.Win.EditorWithCombo EditorWithCombo
        {
            get { return this.ControlEditor as Infragistics.Win.EditorWithCombo; }
        }

		/// <summary>
		/// Gets the provided EditorWithCombo object for this control
		/// </summary>
        protected internal Infragistics.Win.EditorWithCombo EditorWithComboCopy
        {
            get { return this.ProvidedEditor as Infragistics.Win.EditorWithCombo; }
        }

		#endregion //Private Properties
		
		#region Overrides

		#region ControlUIElement
		/// <summary>
		/// Returns the control element.
		/// </summary>
		protected override Infragistics.Win.ControlUIElementBase ControlUIElement
		{
			get { return (UltraComboEditorUIElement)this.mainElement; }
		}
		#endregion //ControlUIElement

		#endregion // Overrides

		#region Public Properties

		#region (Miscellaneous Properties)
		/// <summary>
		/// Returns a value that indicates how the mouse interacts with the resize handle on the Editor's drop-down.
		/// </summary>
		[ Browsable(false), EditorBrowsable(EditorBrowsableState.Never) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), DefaultValue( Infragistics.Win.DropDownResizeHandleStyle.Default ) ]
		public virtual DropDownResizeHandleStyle DropDownResizeHandleStyle
		{
			get
			{
				// The backing field is checked so reading the default does not allocate a
				// ValueList.
				return (null != this.valueList) ? this.ValueList.DropDownResizeHandleStyle : Infragistics.Win.DropDownResizeHandleStyle.Default;
			}
			set
			{
				if ( Enum.IsDefined( typeof( Infragistics.Win.DropDownResizeHandleStyle ), value ) == false )
				{
					throw new InvalidEnumArgumentException( "DropDownResizeHandleStyle", (int)value, typeof( Infragistics.Win.DropDownResizeHandleStyle ) );
				}

				if ( this.ValueList.DropDownResizeHandleStyle != value )
				{
					this.ValueList.DropDownResizeHandleStyle = value;
					this.SafeDirtyChildElements( );
					this.NotifyPropChange( PropertyID.DropDownResizeHandleStyle );
				}
			}
		}
		#endregion //(Miscellaneous Properties)
		
		#region (Data Binding Properties)

		/// <summary>
		/// Updates the control immediately with data (for cases where the data source has not notified of a change, for instance)
		/// </summary>
		public void DataBind()
		{
			VerifySupportsDataBinding();
			if (!this.ShouldSerializeDataSource())
				throw new InvalidOperationException(Shared.SR.GetString("LE_UltraComboEditor_M_DataBind_NotBound"));
			
			this.BindableValueList.RefreshDataItems();
			
			if (this.UIElement != null)
			{
				this.UIElement.DirtyChildElements(true);
				this.UIElement.VerifyChildElements(true);
			}
		}

		/// <summary>
		/// Returns or sets the DataSource for the control.
		/// </summary>
		/// <remarks>
		///<p class="note"><b>Note:</b> when assigning a DataSource or DataMember via code, the DataSource
		///should always be set before the DataMember so that the DataMember is validated.</p>
		///</remarks>
		[ LocalizedCategory("LC_Data"), LocalizedDescription("LD_UltraComboEditor_P_DataSource") ]
		[ AttributeProvider(typeof(IListSource)) ]
		[ RefreshProperties( RefreshProperties.All ) ]
		public object DataSource
		{
			get
			{
				return null != this.BindableValueList
					? this.BindableValueList.DataSource
					: null;
			}
			set
			{
				// Setting null with no list yet returns early so reading a property never
				// allocates a ValueList.
				if (null == this.valueList && value == null)
					return;

				if ( this.DataSource == value )
					return;

				this.VerifySupportsDataBinding();

				// The old source's Disposed handler is removed before the swap so a disposed
				// former source cannot unhook the events of the new one.
				IComponent disposableItem = this.BindableValueList.DataSource as IComponent;
				if ( disposableItem != null )
					disposableItem.Disposed -= new EventHandler(disposableDataSource_Disposed);

				// Position handlers are moved from the old currency manager to the one for the new
				// source.
				this.HookDataSourceEvents( false );
				this.currencyManager = null;
				this.BindableValueList.DataSource = value;
				disposableItem = this.BindableValueList.DataSource as IComponent;
				if ( disposableItem != null )
					disposableItem.Disposed += new EventHandler(disposableDataSource_Disposed);

				this.HookDataSourceEvents( true );

				this.NotifyPropChange( PropertyID.DataSource );
			}
		}
		
		/// <summary>
		///  Returns true if the property is other than the default (empty string).
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeDataSource()  
		{ 
			return ( null != this.valueList ) && this.DataSource != null; 
		}

		/// <summary>
		///  Resets the property to its default value (empty string).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDataSource()  
		{ 
			// Only reset the datasource if we have a valuelist so that
			// a valuelist isn't allocated just to reset the property.
			//
			if ( null != this.valueList )
				this.DataSource = null; 
		}

		/// <summary>
		/// Returns or sets the data member of the DataSource from which the items of the list are retrieved.
		/// </summary>
		[ LocalizedCategory("LC_Data"), LocalizedDescription("LD_UltraComboEditor_P_DataMember") ]
		[ Editor( "System.Windows.Forms.Design.DataMemberListEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing") ]
		[ RefreshProperties( RefreshProperties.All ) ]
		public string DataMember
		{
			get
			{
				return (null != this.BindableValueList)
					? this.BindableValueList.DataMember 
					: null;
			}
			set
			{
				if ( null == this.valueList && value == null )
					return;

				if ( this.DataMember == value )
					return;

				this.VerifySupportsDataBinding();

				this.HookDataSourceEvents( false );
				this.currencyManager = null;
				this.BindableValueList.DataMember = value;
				this.HookDataSourceEvents( true );
				this.NotifyPropChange( PropertyID.DataMember );
			}
		}
		
		/// <summary>
		///  Returns true if the property is other than the default (empty string).
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeDataMember()  
		{ 
			return ( null != this.valueList ) && this.DataMember != null && this.DataMember.Length != 0; 
		}

		/// <summary>
		///  Resets the property to its default value (empty string).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDataMember()  
		{
			// Only reset the datamember if we have a valuelist so that
			// a valuelist isn't allocated just to reset the property.
			//
			if ( null != this.valueList )
				this.DataMember = null; 
		}
		
		/// <summary>
		/// Gets or sets a value indicating which property provides the string to display in the list.
		/// </summary>
		/// <remarks>
		/// <p class="body">Used in conjunction with the <see cref="ValueMember"/>, you can specify
		/// which DataSource property provides the displayed text and which provides the value.</p>
		/// <p class="body">For example, you may want to display a CustomerName, but
		/// set the underlying value to the CustomerID. In this case, setting the DisplayMember
		/// to CustomerName and the ValueMember to CustomerID gives you this behaviour.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Data"), LocalizedDescription("LD_UltraComboEditor_P_DisplayMember") ]
		[ Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[ DefaultValue( (string)null ) ]
		public string DisplayMember
		{
			get	
			{
				return null != this.BindableValueList
					? this.BindableValueList.DisplayMember
					: null;
			}
			set	
			{
				if (null == this.valueList && value == null)
					return;

				// The member path is stripped before comparing, so values that differ only in that
				// form do not count as a change.
				string newMemberValue = value == null ? null : DataBindingUtils.StripMember(value);

				if (this.DisplayMember == newMemberValue)
					return;

				this.VerifySupportsDataBinding();
				
				BindableValueList.DisplayMember = newMemberValue;
				this.NotifyPropChange( PropertyID.DisplayMember );
			}
		}

		/// <summary>
		/// Sets the DataSource and DataMember properties.
		/// </summary>
		public void SetDataBinding( object dataSource, string dataMember )
		{
			this.VerifySupportsDataBinding();

			this.DataSource = dataSource;
			this.DataMember = dataMember;
		}

		/// <summary>
		/// Gets or sets a string representing the DataSource field to use in retrieving the value for a row of an UltraComboEditor.
		/// </summary>
		[ LocalizedCategory("LC_Data"), LocalizedDescription("LD_UltraComboEditor_P_ValueMember") ]
		[ Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[ DefaultValue( (string)null ) ]
		public string ValueMember
		{
			get	
			{
				return null != this.BindableValueList
					? this.BindableValueList.ValueMember
					: null;
			}
			set
			{
				if (null == this.valueList && value == null)
					return;

				string newMemberValue = value == null ? null : DataBindingUtils.StripMember(value);

				if (this.ValueMember == newMemberValue)
					return;

				this.VerifySupportsDataBinding();

				BindableValueList.ValueMember = newMemberValue;
				this.NotifyPropChange( PropertyID.ValueMember );
			}
		}

		private Infragistics.Win.BindableValueList BindableValueList
		{
			get
			{
				return this.ValueList as Infragistics.Win.BindableValueList;
			}
		}

		private void OnBindableValueListInitializeDataItem(object sender, InitializeDataItemEventArgs e)
		{
			this.FireInitializeDataItem(e);
		}
		
		private void VerifySupportsDataBinding()
		{
			if (!(this.ValueList is Infragistics.Win.BindableValueList))
			{
				throw new NotSupportedException(Shared.SR.GetString("LE_BindingNotSupported"));
			}
		}
		
		#endregion //(Data Binding Properties)

		#region Items

		/// <summary>
		/// Returns the collection of items displayed in the dropdown list.
		/// </summary>
		[ LocalizedCategory("LC_Data"), LocalizedDescription("LD_UltraComboEditor_P_Items" ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ Editor( "Infragistics.Win.UltraWinEditors.ItemsUITypeEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor) ) ]
		public virtual ValueListItemsCollection Items
		{
			get
			{
				return this.ValueList.ValueListItems;
			}
		}
		
		#endregion //Items

		#region LimitToList

		/// <summary>
		/// Returns or sets a value indicating whether the user can type text in a
		/// combo box that does not already exist in the list.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_LimitToList")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		public bool LimitToList
		{
			get
			{
				return this.limitToList;
			}
			set
			{	
				if (value != this.limitToList)
				{
					this.limitToList = value;

					this.NotifyPropChange(PropertyID.LimitToList);
				}
			}
		}

		#endregion //LimitToList

		#region MaxDropDownItems
		
		/// <summary>
		/// Returns or sets the maximum number of items to display in the dropdown list.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_MaxDropDownItems")]
		[LocalizedCategory("LC_Appearance")]
		public int MaxDropDownItems
		{
			get
			{
				return this.ValueList.MaxDropDownItems;
			}
			set
			{
				if (this.ValueList.MaxDropDownItems != value)
				{
					// Allowed range is 1 to 100 inclusive; 0 or 101 throws.
					if (value < 1 || value > 100)
						throw new ArgumentOutOfRangeException( 
							Shared.SR.GetString("LE_V2_Exception_14"), 
							value, 
							Shared.SR.GetString("LE_V2_Exception_15"));
				
					this.ValueList.MaxDropDownItems = value;
					this.NotifyPropChange(PropertyID.MaxDropDownItems);
				}
			}
		}

		#endregion //MaxDropDownItems
		
		#region ButtonDisplayStyle

		private ButtonDisplayStyle					dropdownButtonDisplayStyle = ButtonDisplayStyle.Always;

		/// <summary>
		/// Returns or sets a value that indicates how and when to display the button on the control.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_ButtonDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public ButtonDisplayStyle DropDownButtonDisplayStyle
		{
			get
			{
				return this.dropdownButtonDisplayStyle;
			}
			set
			{
				if (!Enum.IsDefined(typeof(ButtonDisplayStyle), value))
					throw new System.ComponentModel.InvalidEnumArgumentException("DropDownButtonDisplayStyle", (int)value, typeof(ButtonDisplayStyle));

				// The editor and the stored field are compared separately, because the editor may
				// have been changed without this control.
				if ( value != this.EditorWithCombo.ButtonDisplayStyle )
				{
					this.EditorWithCombo.ButtonDisplayStyle = value;
					
					if ( this.HasExternalEditor )
						this.EditorWithComboCopy.ButtonDisplayStyle = value;
				}

				if (this.dropdownButtonDisplayStyle != value)
				{
					dropdownButtonDisplayStyle = value;
					this.SafeDirtyChildElements();
					this.NotifyPropChange(PropertyID.DropDownButtonDisplayStyle);
				}
			}
		}

		#endregion //ButtonDisplayStyle
		
		#region ButtonStyle

		/// <summary>
		/// Returns or sets the style of button display appearance
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraComboEditor_P_ButtonStyle")]
		public UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}
			set
			{
				if ( this.buttonStyle != value )
				{
					if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("ButtonStyle", (int)value, typeof(UIElementButtonStyle));

					this.buttonStyle = value;
					this.SafeDirtyChildElements();
					this.NotifyPropChange(PropertyID.ButtonStyle);
				}
			}
		}

		#endregion //ButtonStyle
		
		#region DropDownButtonAlignment

		/// <summary>
		/// Returns or sets a value indicating how the button(s) are aligned.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_ButtonAlignment")]
		[LocalizedCategory("LC_Appearance")]
		public ButtonAlignment DropDownButtonAlignment
		{
			get
			{
				return this.dropdownButtonAlignment;
			}
			set
			{
				if (!Enum.IsDefined(typeof(ButtonAlignment), value))
					throw new System.ComponentModel.InvalidEnumArgumentException("DropDownButtonAlignment", (int)value, typeof(ButtonAlignment));

				if ( value != this.EditorWithCombo.ButtonAlignment )
				{
					this.EditorWithCombo.ButtonAlignment = value;
					
					if ( this.HasExternalEditor )
						this.EditorWithComboCopy.ButtonAlignment = value;
				}

				if (this.dropdownButtonAlignment != value)
				{
					dropdownButtonAlignment = value;
					this.SafeDirtyChildElements();
					this.NotifyPropChange(PropertyID.DropDownButtonAlignment);
				}
			}
		}

		#endregion //ButtonAlignment

		#region DropDownListAlignment
		
		/// <summary>
		/// Gets/sets the alignment of the dropdown list in relation to the combo.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_DropDownListAlignment")]
		[LocalizedCategory("LC_Appearance")]
		public DropDownListAlignment DropDownListAlignment
		{
			get
			{
				return this.ValueList.DropDownListAlignment;
			}
			set
			{
				if (this.ValueList.DropDownListAlignment != value)
				{
					if (!Enum.IsDefined(typeof(DropDownListAlignment), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("DropDownListAlignment", (int)value, typeof(DropDownListAlignment));

					this.ValueList.DropDownListAlignment = value;

					if ( this.EditorWithCombo.IsDroppedDown )
						this.EditorWithCombo.CloseUp( );

					this.NotifyPropChange(PropertyID.DropDownListAlignment);
				}
			}
		}

		#endregion //DropDownListAlignment
		
		#region DropDownListWidth

		/// <summary>
		/// Gets/sets the width of the dropdown list
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_DropDownListWidth")]
		[LocalizedCategory("LC_Behavior")]
		public int DropDownListWidth
		{
			get
			{	
				return this.ValueList.DropDownListWidth;
			}
			set
			{
				if (this.ValueList.DropDownListWidth != value)
				{
					// -1 is the lowest accepted width; any value of -1 or more is passed through.
					if (value < -1)
						throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_2"));
				
					this.ValueList.DropDownListWidth = value;

					if ( this.EditorWithCombo.IsDroppedDown )
						this.EditorWithCombo.CloseUp( );

					this.NotifyPropChange(PropertyID.DropDownListWidth);
				}
			}
		}

		#endregion DropDownListWidth

		#region DroppedDown
		
		/// <summary>
		/// Gets/sets a whether the combo is currently displaying the dropdown list.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DroppedDown
		{
			get
			{
				return this.EditorWithCombo.IsDroppedDown;
			}
			set
			{
				if (this.DroppedDown != value)
				{
					if (value == true)
						this.DropDown();
					else
						this.CloseUp();

					this.NotifyPropChange(PropertyID.DroppedDown);
				}
			}
		}

		#endregion DroppedDown

		#region SortStyle

		/// <summary>
		/// Gets/sets the style by which to sort the items of the dropdown list.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_SortStyle")]
		[LocalizedCategory("LC_Behavior")]
		public virtual Infragistics.Win.ValueListSortStyle SortStyle
		{
			get
			{
				return this.ValueList.SortStyle;
			}
			set
			{
				if (this.ValueList.SortStyle != value)
				{
					if (!Enum.IsDefined(typeof(ValueListSortStyle), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("SortStyle", (int)value, typeof(ValueListSortStyle));

					// The list is closed before resorting so an open dropdown never shows items in
					// the old order.
					if ( this.EditorWithCombo.IsDroppedDown )
						this.EditorWithCombo.CloseUp( );

					this.ValueList.SortStyle = value;
					// Sorting moves items, so the cached index is read back from the list to keep
					// pointing at the same item.
					this.cachedSelectedIndex = this.ValueList.SelectedIndex;

					this.NotifyPropChange(PropertyID.SortStyle);
				}
			}
		}

		#endregion //SortStyle
		
		#region DropDownStyle

		/// <summary>
		/// Gets/sets a value indicating whether the combo box is a dropdown, or a dropdown list.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b><see cref="Infragistics.Win.DropDownStyle.DropDown"/></b>: A fully editable UI with a dropdown,
		///editing area, and Text property which may not match any item in the list.</p>
		/// <p class="body"><b><see cref="Infragistics.Win.DropDownStyle.DropDownList"/></b>: A UI with a dropdown and display area.  
		///The Text property will always have exactly the value of an item in the list.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraComboEditor_P_DropDownStyle")]
		[LocalizedCategory("LC_Behavior")]
		public virtual DropDownStyle DropDownStyle
		{
			get
			{
				return dropdownStyle;
			}

			set
			{
				if (this.dropdownStyle != value)
				{
					if (!Enum.IsDefined(typeof(DropDownStyle), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("DropDownStyle", (int)value, typeof(DropDownStyle));

					this.dropdownStyle = value;

					// The editor leaves edit mode so the next edit session starts with the new
					// style.
					if (this.Editor.IsInEditMode)
						this.Editor.ExitEditMode(true, true);

					this.SafeDirtyChildElements();
					this.NotifyPropChange(PropertyID.DropDownStyle);
				}
			}
		}

		#endregion //DropDownStyle
		
		#region HasMRUList

		/// <summary>
		/// Gets/sets whether the combo should provide an MRU list.
		/// </summary>
		/// <remarks>
		///<p class="body">The most recently used items are available through the <see cref="UltraComboEditor.MRUList"/>
		///property.</p>
		///</remarks>
		[LocalizedDescription("LD_UltraComboEditor_P_HasMRUList")]
		[LocalizedCategory("LC_Behavior")]
		public virtual bool HasMRUList
		{
			get
			{
				return hasMRUList;
			}

			set
			{
				if (value != this.EditorWithCombo.HasMRUList)
				{
					this.EditorWithCombo.HasMRUList = value;

					if ( this.HasExternalEditor )
						this.EditorWithComboCopy.HasMRUList = value;
				}

				if (hasMRUList != value)
				{
					hasMRUList = value;
					this.NotifyPropChange(PropertyID.HasMRUList);
				}
			}
		}

		#endregion //HasMRUList

		#region MRUList
		
		/// <summary>
		/// Gets/sets the MRU list of recently edited data.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_MRUList")]
		[TypeConverter(typeof(MRUListTypeConverter))]
		[LocalizedCategory("LC_Data")]
		[Editor(typeof(MRUListUIEditor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public virtual object[] MRUList
		{
			get
			{
				return mruList;
			}

			set
			{
				if (mruList != value)
				{
					mruList = value;

					this.NotifyPropChange(PropertyID.MRUList);
				}
			}
		}

		#endregion //MRUList

		#region MaxMRUItems

		/// <summary>
		/// Gets/sets the maximum number of items to be included in the combo's MRU list.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_MaxMRUItems")]
		[LocalizedCategory("LC_Behavior")]
		public virtual int MaxMRUItems
		{
			get
			{
				return maxMRUItems;
			}

			set
			{
				if (value != this.EditorWithCombo.MaxMRUItems)
				{
					this.EditorWithCombo.MaxMRUItems = value;

					if ( this.HasExternalEditor )
						this.EditorWithComboCopy.MaxMRUItems = value;
				}

				if (maxMRUItems != value)
				{
					maxMRUItems = value;

					this.NotifyPropChange(PropertyID.MaxMRUItems);
				}
			}
		}

		#endregion MaxMRUItems
		
		#region UIElement

		/// <summary>
		/// Gets an element used as the main element for the combo editor.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraComboEditorUIElement UIElement
		{
			get
			{
				return this.mainElement as UltraComboEditorUIElement;
			}
		}

		#endregion //UIElement
		
		#region ValueList

		/// <summary>
		/// Returns or sets the ValueList from which the choices come.
		/// </summary>
		/// <remarks>
		/// <p class="body">If <b>ValueList</b> is changed, and the combo is in edit mode, the new ValueList is not used for the current edit session.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual Infragistics.Win.ValueList ValueList
		{
			get
			{
				// A ValueList disposed from outside is replaced with a fresh BindableValueList,
				// but not while this control is being disposed, so teardown creates no new list.
				if ( this.valueList == null || (this.valueList.Disposed && !this.IsDisposed && !this.Disposing) )
				{
					Infragistics.Win.BindableValueList bevl = new Infragistics.Win.BindableValueList();
					bevl.BindingContextControl = this;
					bevl.InitializeDataItem += new Infragistics.Win.InitializeDataItemHandler(this.OnBindableValueListInitializeDataItem);
					this.valueList = bevl;
					this.valueList.InitAppearances(this.Appearances);
					// Only lists created here are disposed by this control; a list assigned from
					// outside stays the caller's.
					this.shouldDisposeValueList = true;
					bevl.ListChanged += new ValueListChangedEventHandler(ValueList_ListChanged);
					bevl.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					bevl.BeforeDropDownResizeStart += this.BeforeDropDownResizeHandler;
					bevl.AfterDropDownResize += this.AfterDropDownResizeHandler;
				}

				// Set on every read so the list always uses this control's editor as its MRU
				// source.
				this.valueList.MRUListProvider = this.EditorWithCombo;

				this.ApplyCheckedListSettings(this.valueList);

				return this.valueList;
				
			}
			set
			{
				if ( this.valueList == value )
					return;

				// A bound list cannot be replaced; the DataSource must be cleared first.
				if ( null != this.valueList && this.valueList.IsBound )
					throw new InvalidOperationException(Shared.SR.GetString("LE_UltraComboEditor_SetValueListWhenBound"));

				// Save and restore the selected value.
				//
				object selectedVal = this.Value;

				// Disposing detaches all handlers from the old list before the new one is hooked.
				this.DisposeValueList();

				this.valueList = value;

				this.Value = selectedVal;

				if ( this.valueList != null )
				{
					this.valueList.ListChanged   += new ValueListChangedEventHandler(ValueList_ListChanged);
					this.valueList.InitAppearances(this.Appearances);
					this.valueList.SubObjectPropChanged   += this.SubObjectPropChangeHandler;
					this.valueList.BeforeDropDownResizeStart += this.BeforeDropDownResizeHandler;
					this.valueList.AfterDropDownResize += this.AfterDropDownResizeHandler;
				}

				this.NotifyPropChange( PropertyID.ValueList );
			}
		}

		#endregion ValueList

		#region Base Class Overrides

		#region DefaultSize

		/// <summary>
		/// Returns the default control size.
		/// </summary>
		[Browsable(false)]
		protected override Size DefaultSize
		{
			get
			{
				return new Size( EditorWithTextDropDownControlBase.defaultDropDownBasedControlWidth, 
					EditorWithTextDropDownControlBase.defaultDropDownBasedControlHeight);
			}
		}

		#endregion //DefaultSize

		#endregion //Base Class Overrides
		
		#endregion //Public Properties
		
		#region AutoComplete

		/// <summary>
		/// Gets or sets whether the text is automatically completed with a matching item. Use the <see cref="AutoCompleteMode"/> property instead.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_AutoComplete")]
		[LocalizedCategory("LC_Behavior")]
		[Obsolete("This property has been deprecated; use the AutoCompleteMode property instead.", false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool AutoComplete
		{
			get 
			{ 
				return this.AutoComplete_Legacy; 
			}
			set
			{
				this.AutoComplete_Legacy = value;
			}
		}

		/// <summary>
		/// Returns true if the AutoComplete property is not its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		protected bool ShouldSerializeAutoComplete() { return false; }

		/// <summary>
		/// Resets the AutoComplete property to false.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public void ResetAutoComplete()
		{
			this.AutoComplete_Legacy = false;
		}

        internal bool AutoComplete_Legacy
        {
            get { return this.autoCompleteMode == Infragistics.Win.AutoCompleteMode.Append; }
            set
            {
				this.AutoCompleteMode = value ? Infragistics.Win.AutoCompleteMode.Append : Infragistics.Win.AutoCompleteMode.None;
            }
        }

		#endregion //AutoComplete

		#region AutoCompleteMode

		/// <summary>
		/// Determines what type of auto-complete behavior the combo displays.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_AutoCompleteMode")]
		[LocalizedCategory("LC_Behavior")]
		public Infragistics.Win.AutoCompleteMode AutoCompleteMode
		{
			get
			{
				return this.autoCompleteMode;
			}
			set
			{
				if (value != this.autoCompleteMode)
				{
					if (false == Enum.IsDefined(typeof(Infragistics.Win.AutoCompleteMode), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("AutoCompleteMode", (int)value, typeof(Infragistics.Win.AutoCompleteMode));

					this.autoCompleteMode = value;
					this.NotifyPropChange(PropertyID.AutoCompleteMode);
				}			
			}
		}

		/// <summary>
		/// Returns the resolved value for the <see cref="AutoCompleteMode"/> property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]                
		[Browsable(false)]
		public Infragistics.Win.AutoCompleteMode AutoCompleteModeResolved
		{
			get
			{
				// Default resolves to None, so auto-complete is off unless set.
				if (this.autoCompleteMode == Infragistics.Win.AutoCompleteMode.Default)
					return Infragistics.Win.AutoCompleteMode.None;

				return this.autoCompleteMode;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="AutoCompleteMode"/> property is not its default value.
		/// </summary>
		/// <returns>Returns true if the AutoCompleteMode property should be persisted.</returns>
		protected bool ShouldSerializeAutoCompleteMode()
		{
			return (this.autoCompleteMode != Infragistics.Win.AutoCompleteMode.Default);
		}

		/// <summary>
		/// Resets the <see cref="AutoCompleteMode"/> property to its default value.
		/// </summary>
		public void ResetAutoCompleteMode()
		{
			this.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Default;
		}
		#endregion AutoCompleteMode

		#region AutoSuggestFilterMode

		/// <summary>
		/// Determines the items that are displayed with AutoSuggest when the <b>AutoCompleteMode</b> is set to <b>Suggest</b> or <b>SuggestAppend</b>.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_AutoSuggestFilterMode")]
		[LocalizedCategory("LC_Behavior")]
		public Infragistics.Win.AutoSuggestFilterMode AutoSuggestFilterMode
		{
			get
			{
				return this.autoCompleteFilterMode;
			}
			set
			{
				if (value != this.autoCompleteFilterMode)
				{
					if (false == Enum.IsDefined(typeof(AutoSuggestFilterMode), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("AutoSuggestFilterMode", (int)value, typeof(AutoSuggestFilterMode));

					this.autoCompleteFilterMode = value;
					this.NotifyPropChange(PropertyID.AutoSuggestFilterMode);
				}			
			}
		}

		/// <summary>
		/// Returns the resolved value for the <see cref="AutoSuggestFilterMode"/> property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]                
		[Browsable(false)]
		public Infragistics.Win.AutoSuggestFilterMode AutoSuggestFilterModeResolved
		{
			get
			{
				// Default filter resolves to StartsWith.
				if (this.autoCompleteFilterMode == AutoSuggestFilterMode.Default)
					return AutoSuggestFilterMode.StartsWith;

				return this.autoCompleteFilterMode;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="AutoSuggestFilterMode"/> property is not its default value.
		/// </summary>
		/// <returns>Returns true if the AutoSuggestFilterMode property should be persisted.</returns>
		protected bool ShouldSerializeAutoSuggestFilterMode()
		{
			return (this.autoCompleteFilterMode != AutoSuggestFilterMode.Default);
		}

		/// <summary>
		/// Resets the <see cref="AutoSuggestFilterMode"/> property to its default value.
		/// </summary>
		public void ResetAutoSuggestFilterMode()
		{
			this.AutoSuggestFilterMode = AutoSuggestFilterMode.Default;
		}
		#endregion AutoSuggestFilterMode

		#region CheckedListSettings 

		/// <summary>
		/// Returns the CheckedListSettings object that hold multiple check
		/// item related properties.
		/// </summary>
		[ LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraComboEditor_P_CheckedListSettings") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public CheckedListSettings CheckedListSettings
		{
			get
			{
				if ( null == this.checkedListSettings )
				{
					this.checkedListSettings = new CheckedListSettings( this );
					this.checkedListSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.checkedListSettings;
			}
		}

		/// <summary>
		/// Returns true if the property is other than the default.
		/// </summary>
		protected bool ShouldSerializeCheckedListSettings()
		{
			return null != this.checkedListSettings && this.checkedListSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		public void ResetCheckedListSettings()
		{
			if ( null != this.checkedListSettings )
				this.checkedListSettings.Reset();
		}

		internal bool IsValueProvidedByCheckedItems
		{
			get
			{
				return null != this.checkedListSettings &&
					this.checkedListSettings.EditorValueSource == EditorWithComboValueSource.CheckedItems &&
					this.checkedListSettings.CheckBoxStyle != CheckStyle.None;
			}
		}

		#endregion //CheckedListSettings

		#region IProvidesEmbeddableEditor implementation

		Infragistics.Win.EmbeddableEditorBase Infragistics.Win.IProvidesEmbeddableEditor.Editor
		{
			get	{ return this.ProvidedEditor; }
		}

		#endregion //IProvidesEmbeddableEditor implementation

		#region OnCreateControl
		/// <summary>
		/// Overriden. Called to perform actions immediately after a control is created.
		/// </summary>
		protected override void OnCreateControl()
		{
			this.PropertyChanged += this.PropertyChangedHandler;

			this.AutoSizeControl();

			base.OnCreateControl();
			
            ((Infragistics.Win.IValueList)this.ValueList).Activate(this.EditorWithCombo);

			// The ListChanged handler is added here again even though the ValueList getter already
			// hooked it, so a created control may get it twice.
			this.ValueList.ListChanged+= new ValueListChangedEventHandler(this.ValueList_ListChanged);
		}
		#endregion		
		
		#region Dispose

		private void DisposeValueList()
		{
			// Handlers come off any list still alive, including one assigned from outside that is
			// not disposed here.
			if ( null != this.valueList && !this.ValueList.Disposed )
			{
				this.ValueList.ListChanged -= new ValueListChangedEventHandler(this.ValueList_ListChanged);
				this.ValueList.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.valueList.BeforeDropDownResizeStart -= this.BeforeDropDownResizeHandler;
				this.valueList.AfterDropDownResize -= this.AfterDropDownResizeHandler;

				Infragistics.Win.BindableValueList bevl = this.BindableValueList;
				if ( null != bevl )
					bevl.InitializeDataItem -= new Infragistics.Win.InitializeDataItemHandler(this.OnBindableValueListInitializeDataItem);
			}

			// Only a list created by the ValueList getter is disposed; the field is then cleared
			// so the next read creates a new one.
			if ( null != this.valueList && this.shouldDisposeValueList )
			{
				this.valueList.Dispose();
				this.valueList = null;
				this.shouldDisposeValueList = false;
			}
		}

		/// <summary>
		/// Overriden. Called by base class Component to determine whether it should dispose everything.
		/// </summary>
		/// <param name="disposing">If it isn't true, we should only dispose unmanaged objects</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				this.HookDataSourceEvents( false );

				this.DisposeValueList();

				if (this.checkedListSettings != null)
				{
					this.checkedListSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.checkedListSettings = null;
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region IsInputKey
		/// <summary>
		/// Overridden. Determines whether the specified key is a regular input key that the control should process or a
		/// special key that allows the control's parent to process it.
		/// </summary>
		/// <param name="keyData">The key to test.</param>
		/// <returns>true if the specified key is a regular input key; otherwise, false.</returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// In DropDown style Tab is claimed as input so it leaves edit mode instead of moving
			// focus to the dropdown button.
			if ( DropDownStyle == Infragistics.Win.DropDownStyle.DropDown )
			{
				// If the drop down style is DropDown, the dropdown button ends up getting focus
				// when the user presses Tab, which we don't want. When the DropDownStyle is
				// DropDown then the user should be able to press tab to exit edit mode.
				// 
				if ( keyData == Keys.Tab || keyData == ( Keys.Tab | Keys.Shift ) )
					return true;
			}

			return this.EditorWithCombo.IsInputKey(keyData);
		}
		#endregion //IsInputKey

        #region OnGotFocus

        /// <summary>
        /// Method called when the focus moves to the control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            if (this.dontEnterEditModeOnFocus)
                return;

            // If focus was moved to the control and we are not already in edit mode then
            // enter edit mode first.
            //
            if (!this.EditorWithCombo.IsInEditMode)
            {
                EditorWithComboUIElement elemEditor = this.UIElement.GetDescendant(typeof(EditorWithComboUIElement)) as EditorWithComboUIElement;
                if (elemEditor != null)
                    this.EditorWithCombo.EnterEditMode(elemEditor);
            }

            // If the editor cannot take focus, edit mode is left again so the control is not stuck
            // half-editing.
            if ((this.EditorWithCombo.IsInEditMode && this.EditorWithCombo.CanFocus) && false == this.EditorWithCombo.Focus())
                this.EditorWithCombo.ExitEditMode(false, true);
        }
		#endregion //OnGotFocus

		#region OnKeyDown
        /// <summary>
        /// overridden. intercedes keystrokes.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.Handled)
                return;

            // DropDownList has no text box, so keys are passed to the owner for processing.
            if (this.DropDownStyle == DropDownStyle.DropDownList)
            {
                if (IsInputKey(e.KeyData))
                {
                    // Forward the key event on to the container owner
                    this.Owner.RaiseKeyDown(e);
                }
            }
        }

        #endregion //OnKeyDown

		#region OnKeyPress
		/// <summary>
		/// overridden. intercedes keystrokes.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);

			if (e.Handled)
				return;

            if (this.DropDownStyle == DropDownStyle.DropDownList)
            {
                this.Owner.RaiseKeyPress(e);
            }
		}
		#endregion KeyPress

		#region ValueList Methods

		/// <summary>
		/// Finds the first item in the dropdown list which begins with the specified string.
		/// </summary>
		/// <param name="s">The string to find.</param>
		/// <returns>The index of the located item.</returns>
		public virtual int FindString(string s)
		{
			return this.ValueList.FindString(s);
		}

		/// <summary>
		/// Finds the first item in the dropdown list which begins with the specified string, after the specified index.
		/// </summary>
		/// <param name="s">The string to search for.</param>
		/// <param name="startIndex">The index where the search should begin.</param>
		/// <returns>The zero-based index of the located item.</returns>
		public virtual int FindString(string s, int startIndex)
		{
			return this.ValueList.FindString(s, startIndex);
		}

		/// <summary>
		/// Finds the item in the dropdown list which matches the specified string.
		/// </summary>
		/// <param name="s">The string to find.</param>
		/// <returns>The zero-based index of the located item.</returns>
		public virtual int FindStringExact(string s)
		{
			return this.ValueList.FindStringExact(s);
		}

		/// <summary>
		/// Finds the first item in the dropdown list which matches the specified string, immediately after the specified index.
		/// </summary>
		/// <param name="s">The string to find.</param>
		/// <param name="startIndex">The index where the search should begin.</param>
		/// <returns>The zero-based index of the located item.</returns>
		public virtual int FindStringExact(string s, int startIndex)
		{
			return this.ValueList.FindStringExact(s, startIndex);
		}

		/// <summary>
		/// Returns the height of the specified item in the dropdown list.
		/// </summary>
		/// <param name="index">The index of the item.</param>
		/// <returns>The height of the item, in pixels.</returns>
		public int GetItemHeight(int index)
		{
			return this.ValueList.GetItemHeight(index);
		}

		/// <summary>
		/// Returns the text representation of the specified item in the dropdown list.
		/// </summary>
		/// <param name="item">The item from which to get the text representation.</param>
		/// <returns>The text representation of the item</returns>
		public string GetItemText(object item)
		{
			return this.ValueList.GetItemText(item);
		}

		/// <summary>
		/// Resets the corresponding property to its default value.
		/// </summary>
		public void ResetMRUList()
		{
			this.MRUList = null;
		}

		#endregion ValueList Methods

		#region Additional Methods

		/// <summary>
		/// Opens the combo's dropdown list.
		/// </summary>
		/// <returns>True if the dropdown list is opened.</returns>
		public bool DropDown()
		{
			// Call Focus() so that the control enters edit mode.
			//
			this.Focus( );

			if (!this.EditorWithCombo.IsInEditMode)
				return false;

			bool dd = this.EditorWithCombo.DropDown();

			// A null current cursor is replaced with the default while the list is open.
			if ( dd && null == System.Windows.Forms.Cursor.Current )
			{
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}

			return dd;
		}

		/// <summary>
		/// Closes the combo's dropdown list.
		/// </summary>
		public void CloseUp()
		{
			if ( !this.EditorWithCombo.IsInEditMode )
				return;

			this.EditorWithCombo.CloseUp();
		}

		/// <summary>
		/// Re-fills the ValueList.
		/// </summary>
		public virtual void RefreshList()
		{
			this.ValueList.ReSyncContents();
		}

		/// <summary>
		/// Returns a value indicating whether the combo box contains an item which has the same display text as this object.
		/// </summary>
		/// <returns>True if the object is contained in the dropdown list.</returns>
		public bool IsItemInList()
		{
			// In checked-item mode every non-null value is built from list items, so a non-null
			// value counts as in the list.
			if ( this.IsValueProvidedByCheckedItems )
			{
				return null != this.Value;
			}

			return this.IsItemInList(this.Text);
		}

		/// <summary>
		/// Returns a value indicating whether the combo box contains an item which has the same display text as the specified string.
		/// </summary>
		/// <param name="displayText">The string to check for.</param>
		/// <returns>True if the string is contained in the dropdown list.</returns>
		public bool IsItemInList(string displayText)
		{
			// GetValue reports the match through itemIndex; -1 means no item has this display
			// text.
			int itemIndex = -1;
			((Infragistics.Win.IValueList)this.ValueList).GetValue(displayText, ref itemIndex);

			if (-1 == itemIndex)
				return false;

			return true;
		}

		internal bool IsItemInList(string displayText, out object val)
		{
			int itemIndex = -1;
			val = ((Infragistics.Win.IValueList)this.ValueList).GetValue(displayText, ref itemIndex);

			if (-1 == itemIndex)
				return false;

			return true;
		}

		/// <summary>
		/// Sets the CheckState for all items in the dropdown list.
		/// </summary>
		/// <param name="value">The new CheckState for the items.</param>
		public void SetCheckState(CheckState value)
		{
			this.ValueList.SetCheckState(value);
		}

		/// <summary>
		/// Sets the CheckState for the specified items in the dropdown list.
		/// </summary>
		/// <param name="items">The items whose CheckState should be changed.</param>
		/// <param name="value">The new CheckState value.</param>
		public void SetCheckState(System.Collections.Generic.List<ValueListItem> items, CheckState value)
		{
			this.ValueList.SetCheckState(items, value);
		}

		/// <summary>
		/// Sets the CheckState for the specified items in the dropdown list.
		/// </summary>
		/// <param name="items">The items whose CheckState should be changed.</param>
		/// <param name="value">The new CheckState value.</param>
		public void SetCheckState(ValueListItem[] items, CheckState value)
		{
			this.ValueList.SetCheckState(items, value);
		}

		#endregion Additional Methods

		#region Text

		/// <summary>
		/// Gets/sets the text displayed by the control.
		/// </summary>
		[Bindable(BindableSupport.Yes)]
		[LocalizedDescription("LD_UltraComboEditor_P_Text")]
		[LocalizedCategory("LC_Data")]
		public override string Text
		{
			get
			{
				if ( this.IsValueProvidedByCheckedItems )
				{
					ICheckedItemList checkedItemList = this.ValueList;
					return checkedItemList.GetText( checkedItemList.Value, this.checkedListSettings.ListSeparatorResolved );
				}

				if ( !this.EditorWithCombo.IsInEditMode )
				{
					string text = this.GetText();

					if ( text == null )
						text = string.Empty;

					return text;
				}

				return this.EditorWithCombo.CurrentEditText;
			}
			set
			{
				if ( this.IsValueProvidedByCheckedItems )
				{
					this.checkedListSettings.SetControlTextHelper( value );
					return;
				}

				bool textChanged = false;
				int oldSelectedIndex = this.cachedSelectedIndex;

				try
				{
					// Text equal to the current text returns at once, and textChanged stays false
					// so the finally block raises nothing.
					if ( value == this.GetText() )
						return;

					textChanged = true;

					object dataValue = this.EditorWithCombo.GetDataFilteredDestinationValue( value, Infragistics.Win.ConversionDirection.DisplayToEditor, this.Owner, this );

					// In edit mode the editor raises the change events itself, so the events in
					// finally are skipped for that case.
					if ( this.EditorWithCombo.IsInEditMode )
					{
						this.EditorWithCombo.SetEditorValueInternal( dataValue );
						return;
					}

					Infragistics.Win.IValueList valueListO = this.ValueList;
					int index = -1;

					if ( dataValue != null )
						valueListO.GetText( dataValue, ref index );

					this.cachedSelectedIndex = index;

					// A DropDownList cannot show text that matches no item, so unmatched text is
					// cleared.
					if ( this.DropDownStyle == Infragistics.Win.DropDownStyle.DropDownList && this.cachedSelectedIndex == -1 )
						this.SetText( string.Empty );
					else
						this.SetText( value );
				}
				finally
				{
					if ( textChanged )
					{
						this.Modified = true;

						// Outside edit mode this setter raises ValueChanged and TextChanged, and
						// SelectionChanged only when the index moved.
						if ( !this.EditorWithCombo.IsInEditMode )
						{
							this.FireValueChanged( new EventArgs() );
							base.OnTextChanged( new EventArgs() );

							if ( oldSelectedIndex != this.cachedSelectedIndex )
								this.FireSelectionChanged( new EventArgs() );
						}

						this.NotifyPropChange( PropertyID.Text );
						this.SafeDirtyChildElements();
					}
				}
			}
		}

		#endregion //Text

		#region Value

		/// <summary>
		/// Gets/sets the value of the control.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_Value")]
		[Browsable(false)]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(BindableSupport.Yes)]
		public override object Value
		{
			get
			{
				if ( this.IsValueProvidedByCheckedItems )
				{
					ICheckedItemList checkedItemList = this.ValueList;
					return checkedItemList.Value;
				}

				// While editing, the live edit text wins over the stored text, except during the
				// entry into edit mode when the editor is not yet populated.
				string text = this.EditorWithCombo.IsInEditMode && !this.EditorWithCombo.IsEnteringEditMode
					? this.EditorWithCombo.CurrentEditText
					: this.GetText();

				// No selection and no text means no value: non-nullable controls report an empty
				// string so bound targets never receive null.
				if ( this.cachedSelectedIndex == -1 && string.IsNullOrEmpty( text ) )
				{
					if ( !this.Nullable )
						return string.Empty;

					return null;
				}

				if ( this.EditorWithCombo.IsInEditMode && !this.EditorWithCombo.IsEnteringEditMode )
				{
					if ( this.EditorWithCombo.IsValid )
						return this.EditorWithCombo.Value;

					return null;
				}

				// Outside edit mode with no cached selection, a DropDownList has no free text to
				// return, so its value is null; a DropDown tries to match the typed text to an
				// item.
				if ( this.cachedSelectedIndex == -1 )
				{
					if ( this.DropDownStyle == Infragistics.Win.DropDownStyle.DropDownList )
						return null;

					string currentText = this.GetText();

					// In design mode the text is returned as typed without a list lookup.
					if ( this.DesignMode || currentText == null )
					{
						if ( !this.Nullable && currentText == null )
							return string.Empty;

						return currentText;
					}

					Infragistics.Win.IValueList valueListO = this.ValueList;

					if ( valueListO == null )
						return currentText;

					int index = -1;
					bool filterHandled;
					object dataValue = this.EditorWithCombo.GetDataFilteredDestinationValue( currentText, Infragistics.Win.ConversionDirection.DisplayToEditor, out filterHandled, this.Owner, this );

					// The match is looked up by the converted value when the data filter produced
					// it; otherwise the text is matched against the items' display text.
					if ( filterHandled )
						valueListO.GetText( dataValue, ref index );
					else
						valueListO.GetValue( currentText, ref index );

					if ( index == -1 )
						return currentText;

					// A successful lookup caches the index, so later reads skip the text search.
					this.cachedSelectedIndex = index;
				}

				bool isHandled = false;
				string errorMessage = null;
				object selectedValue = this.SelectedItem == null ? null : this.SelectedItem.DataValue;

				// The selected item's data value goes through the data filter as EditorToOwner, so
				// the caller sees the owner-side representation.
				return this.EditorWithCombo.GetDataFilteredDestinationValue( selectedValue, Infragistics.Win.ConversionDirection.EditorToOwner, ref isHandled, this.Owner, this, ref errorMessage, false, false );
			}
			set
			{
				if ( this.IsValueProvidedByCheckedItems )
				{
					ICheckedItemList checkedItemList = this.ValueList;
					checkedItemList.Value = value as System.Collections.IList;
					return;
				}

				// Comparing with the current Value avoids repeated events when the same value is
				// assigned again.
				if ( object.Equals( value, this.Value ) )
					return;

				string oldText = this.GetText();
				int oldSelectedIndex = this.cachedSelectedIndex;

				// Null and DBNull count as no change when nothing is selected and the text is
				// already empty.
				if ( value == null || value == DBNull.Value )
				{
					if ( oldSelectedIndex == -1 && ( oldText == null || oldText.Length == 0 ) )
						return;
				}

				// In edit mode the editor owns the value and raises its own notifications, so none
				// of the bookkeeping below runs.
				if ( this.EditorWithCombo.IsInEditMode )
				{
					this.EditorWithCombo.Value = value;
					return;
				}

				value = this.EditorWithCombo.GetDataFilteredDestinationValue( value, Infragistics.Win.ConversionDirection.OwnerToEditor, this.Owner, this );

				// The index is looked up after the filter converts the value to the editor side,
				// because list items hold editor-side values.
				this.cachedSelectedIndex = this.GetIndexFromDataValue( value );
				this.SynchronizeText( value );
				// Pushing the new selection to the currency manager happens before ValueChanged,
				// so handlers already see the record position moved.
				this.SynchWithCurrencyManagerHelper();
				this.SafeDirtyChildElements();

				this.FireValueChanged( new EventArgs() );

				// TextChanged is raised only when the displayed text really changed, for example
				// when two values show the same text.
				if ( this.GetText() != oldText )
					base.OnTextChanged( new EventArgs() );

				if ( oldSelectedIndex != this.cachedSelectedIndex )
					this.FireSelectionChanged( new EventArgs() );

				this.NotifyPropChange( PropertyID.Value );
			}
		}

		#endregion //Value

		#region CheckedItems

		/// <summary>
		/// Returns the collection of checked items in the dropdown list.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CheckedValueListItemsCollection CheckedItems
		{
			get
			{
				return this.ValueList.CheckedItems;
			}
		}

		#endregion //CheckedItems

		#region ButtonStyleResolved

		internal UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedButtonStyle( this, StyleUtils.GetMainRole( this ), this.buttonStyle, UIElementButtonStyle.WindowsXPCommandButton );
			}
		}

		#endregion //ButtonStyleResolved

		#region CodeDOM Related Methods

		#region Reset

		/// <summary>
		/// Resets the DropDownListWidth property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownListWidth()
		{
			this.DropDownListWidth = DefaultDropDownListWidth;
		}

		/// <summary>
		/// Resets the DropDownButtonAlignment property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonAlignment()
		{
			this.DropDownButtonAlignment = defaultDropDownButtonAlignment;
		}

		/// <summary>
		/// Resets the DropDownListAlignment property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownListAlignment()
		{
			this.DropDownListAlignment = defaultDropDownListAlignment;
		}

		/// <summary>
		/// Resets the DropDownButtonDisplayStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonDisplayStyle()
		{
			this.DropDownButtonDisplayStyle = defaultDropDownButtonDisplayStyle;
			this.SafeDirtyChildElements();
		}

		/// <summary>
		/// Resets the ButtonStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonStyle()
		{
			this.ButtonStyle = defaultButtonStyle;
			this.SafeDirtyChildElements();
		}

		/// <summary>
		/// Resets the MaxDropDownItems property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxDropDownItems()
		{
			this.MaxDropDownItems = DefaultMaxDropDownItems;
		}

		/// <summary>
		/// Resets the SortStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSortStyle()
		{
			this.SortStyle = defaultSortStyle;
		}

		/// <summary>
		/// Resets the DropDownStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownStyle()
		{
			this.DropDownStyle = DefaultDropDownStyle;
			this.SafeDirtyChildElements();
		}

		/// <summary>
		/// Resets the HasMRUList property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHasMRUList()
		{
			this.HasMRUList = DefaultHasMRUList;
		}

		/// <summary>
		/// Resets the MaxMRUItems property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxMRUItems()
		{
			this.MaxMRUItems = DefaultMaxMRUItems;
		}

		#endregion //Reset
		
		#region ShouldSerialize

		#region ShouldSerializeDropDownListWidth
		
		/// <summary>
		/// Returns true if the DropDownListWidth property is not the default value.
		/// </summary>
		/// <returns>Returns true if the DropDownListWidth property is not the default value.</returns>
		protected bool ShouldSerializeDropDownListWidth()
		{
			return (this.DropDownListWidth != DefaultDropDownListWidth);
		}

		#endregion ShouldSerializeDropDownListWidth

		#region ShouldSerializeDropDownButtonAlignment
		/// <summary>
		/// Returns true if the DropDownButtonAlignment property is not the default value.
		/// </summary>
		/// <returns>Returns true if the DropDownButtonAlignment property is not the default value.</returns>
		protected bool ShouldSerializeDropDownButtonAlignment()
		{
			return (this.dropdownButtonAlignment != defaultDropDownButtonAlignment);
		}

		#endregion ShouldSerializeDropDownButtonAlignment

		#region ShouldSerializeDropDownListAlignment
		/// <summary>
		/// Returns true if the DropDownListAlignment property is not the default value.
		/// </summary>
		/// <returns>Returns true if the DropDownListAlignment property is not the default value.</returns>
		protected bool ShouldSerializeDropDownListAlignment()
		{
			return (this.DropDownListAlignment != defaultDropDownListAlignment);
		}

		#endregion ShouldSerializeDropDownListAlignment

		#region ShouldSerializeDropDownButtonDisplayStyle
		/// <summary>
		/// Returns true if the DropDownButtonDisplayStyle property is not the default value.
		/// </summary>
		/// <returns>Returns true if the DropDownButtonDisplayStyle property is not the default value.</returns>
		protected bool ShouldSerializeDropDownButtonDisplayStyle()
		{
			return (this.dropdownButtonDisplayStyle != defaultDropDownButtonDisplayStyle);
		}
		#endregion ShouldSerializeDropDownButtonDisplayStyle

		#region ShouldSerializeButtonStyle
		/// <summary>
		/// Returns true if the ButtonStyle property is not the default value.
		/// </summary>
		/// <returns>Returns true if the ButtonStyle property is not the default value.</returns>
		protected bool ShouldSerializeButtonStyle()
		{
			return (this.buttonStyle != defaultButtonStyle);
		}

		#endregion ShouldSerializeButtonStyle

		#region ShouldSerializeItems
		/// <summary>
		/// Returns true if the Items property is not the default value.
		/// </summary>
		/// <returns>Returns true if the Items property is not the default value.</returns>
		protected virtual bool ShouldSerializeItems()
		{
			// When datasource is set, we should not serialize Items.
			//
			if ( this.ShouldSerializeDataSource( ) )
				return false;

			return this.Items.Count > 0;
		}

		#endregion ShouldSerializeItems

		#region ShouldSerializeMaxDropDownItems
		/// <summary>
		/// Returns true if the MaxDropDownItems property is not the default value.
		/// </summary>
		/// <returns>Returns true if the MaxDropDownItems property is not the default value.</returns>
		protected bool ShouldSerializeMaxDropDownItems()
		{
			return (this.MaxDropDownItems != DefaultMaxDropDownItems);
		}

		#endregion ShouldSerializeMaxDropDownItems

		#region ShouldSerializeSortStyle
		/// <summary>
		/// Returns true if the SortStyle property is not the default value.
		/// </summary>
		/// <returns>Returns true if the SortStyle property is not the default value.</returns>
		protected bool ShouldSerializeSortStyle()
		{
			return (this.SortStyle != defaultSortStyle);
		}

		#endregion ShouldSerializeSortStyle

		#region ShouldSerializeDropDownStyle
		/// <summary>
		/// Returns true if the DropDownStyle property is not the default value.
		/// </summary>
		/// <returns>Returns true if the DropDownStyle property is not the default value.</returns>
		protected bool ShouldSerializeDropDownStyle()
		{
			return (this.dropdownStyle != DefaultDropDownStyle);
		}

		#endregion ShouldSerializeDropDownStyle

		#region ShouldSerializeHasMRUList
		
		/// <summary>
		/// Returns true if the HasMRUList property is not the default value.
		/// </summary>
		/// <returns>Returns true if the HasMRUList property is not the default value.</returns>
		protected bool ShouldSerializeHasMRUList()
		{
			return (this.hasMRUList != DefaultHasMRUList);
		}

		#endregion ShouldSerializeHasMRUList

		#region ShouldSerializeMaxMRUItems

		/// <summary>
		/// Returns true if the MaxMRUItems property is not the default value.
		/// </summary>
		/// <returns>Returns true if the MaxMRUItems property is not the default value.</returns>
		protected bool ShouldSerializeMaxMRUItems()
		{
			return (this.maxMRUItems != DefaultMaxMRUItems);
		}

		#endregion ShouldSerializeMaxMRUItems

		#region ShouldSerializeMRUList
		
		/// <summary>
		/// Returns true if the MRUList property is not the default value.
		/// </summary>
		/// <returns>Returns true if the MRUList property is not the default value.</returns>
		protected bool ShouldSerializeMRUList()
		{
			return this.mruList != null && this.mruList.Length > 0;
		}

        #endregion ShouldSerializeMRUList

        internal void InternalOnLeave()
        {
            this.OnLeave(EventArgs.Empty);
        }

		/// <summary>
		/// Copies the editor related settings of the control's editor to the provided editor.
		/// </summary>
        protected internal virtual void SynchronizeEditorProperties()
        {
			this.EditorWithComboCopy.ButtonAlignment = this.EditorWithCombo.ButtonAlignment;
			this.EditorWithComboCopy.ButtonDisplayStyle = this.EditorWithCombo.ButtonDisplayStyle;
			this.EditorWithComboCopy.HasMRUList = this.EditorWithCombo.HasMRUList;
			this.EditorWithComboCopy.MaxMRUItems = this.EditorWithCombo.MaxMRUItems;
        }

        #endregion //ShouldSerialize
		
		#endregion //CodeDOM Related Methods
		
		#region Private Methods
		internal string GetValueListItemDisplayString(Infragistics.Win.ValueListItem item)
		{
			if (item == null)
				return string.Empty;

			if ( item.DisplayText == null || item.DisplayText == string.Empty )
				return Infragistics.Shared.Serialization.Utils.ConvertToString( item.DataValue, true );

			return item.DisplayText;
		}

		internal void VerifySelectedIndex( ref int newValue )
		{
			// Any index below -1 or at or past the item count becomes -1; for 3 items, 3 becomes
			// -1 and 2 stays.
			if ( newValue < -1 || newValue > this.Items.Count - 1 )
				newValue = -1;
		}

		internal int GetIndexFromDataValue( object dataValue )
		{
			Infragistics.Win.IValueList valueListO = this.ValueList;

			if ( valueListO == null )
				return -1;

			int outIndex = -1;
			valueListO.GetText( dataValue, ref outIndex );
			return outIndex;
		}

		internal void SynchronizeText()
		{
			this.SynchronizeText( null );
		}

		internal void SynchronizeText( object currentValue )
		{
			Infragistics.Win.IValueList valueListO = this.ValueList;

			if ( valueListO == null )
				return;

			object temp = null;

			if (this.DataFilter != null)
			{
				// With a data filter, no selection shows empty text; a selection shows the item
				// value converted by the filter.
				if (this.cachedSelectedIndex == -1)
					temp = string.Empty;
				else
					temp = this.EditorWithCombo.GetDataFilteredDestinationValue(valueListO.GetValue(this.cachedSelectedIndex), Infragistics.Win.ConversionDirection.EditorToDisplay, this.Owner, this);
			}

			string textToDisplay;

			if ( this.DataFilter != null && 
				 this.EditorWithCombo.CanHandleConversionInternal( Infragistics.Win.ConversionDirection.EditorToDisplay ) == Infragistics.Win.DefaultableBoolean.True )
			{
				textToDisplay = (string)temp;

				// Only DropDown can show a value that matches no item; it is shown as converted
				// text.
				if ( this.DropDownStyle == Infragistics.Win.DropDownStyle.DropDown )
				{
					if ( this.cachedSelectedIndex == -1 && currentValue != null )
					{
						bool filterHandled;
						textToDisplay = (string)this.EditorWithCombo.GetDataFilteredDestinationValue(currentValue, Infragistics.Win.ConversionDirection.EditorToDisplay, out filterHandled, this.Owner, this);

						// If the filter does not convert the value, the editor's default
						// value-to-text conversion is used.
						if (filterHandled == false)
							textToDisplay = this.EditorWithCombo.DataValueToText(currentValue, this.Owner, null);
					}
				}
				else if ( this.cachedSelectedIndex == -1 && currentValue is string )
					textToDisplay = string.Empty;
			}
			else
			{
				// cachedSelectedIndex can be out of bounds of the element count so 
				// the GetText method on the value list is used.
				//
				textToDisplay = this.cachedSelectedIndex == -1 ? string.Empty : valueListO.GetText( this.cachedSelectedIndex );

				if ( this.DropDownStyle == Infragistics.Win.DropDownStyle.DropDown )
				{
					if ( this.cachedSelectedIndex == -1 && currentValue != null )
						textToDisplay = this.EditorWithCombo.DataValueToText(currentValue, this.Owner, null);
				}
				else if ( this.cachedSelectedIndex == -1 && currentValue is string )
					textToDisplay = string.Empty;
			}

			this.SetText(textToDisplay);
		}

		internal void SafeDirtyChildElements( )
		{
			if ( this.UIElement != null )
				this.UIElement.DirtyChildElements( true );
		}

		internal bool HasSelectedItemDataValueChanged( int lastSelectedIndex )
		{
			// Out-of-range indexes count as no selection, so both sides compare as null.
			object oldVal = lastSelectedIndex == -1 || lastSelectedIndex >= this.Items.Count ? null : this.Items[ lastSelectedIndex ].DataValue;
			object newVal = this.cachedSelectedIndex == -1 || this.cachedSelectedIndex >= this.Items.Count ? null : this.Items[ this.cachedSelectedIndex ].DataValue;

			// Reference comparison: two boxed equal values from different items count as changed.
			return oldVal != newVal;
		}

		#endregion //Private Methods

		#region Accessibility Related

        #region CreateAccessibilityInstance

        /// <summary>
        /// Creates a new accessibility object for this control.
        /// </summary>
        /// <returns>A new <see cref="System.Windows.Forms.AccessibleObject"/> for this control.</returns>
        protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
        {
            return new UltraComboEditorAccessibleObject(this);
        } 
        #endregion //CreateAccessibilityInstance
		#endregion	// Accessibility Related

		#region Item/Items Changed

		#region ItemAppearance

		/// <summary>
		/// Returns or sets the display layout appearance for the valuelist items.
		/// </summary>
		[ LocalizedDescription("LD_UltraComboEditor_P_ItemAppearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ItemAppearance 
		{
			get
			{
				return this.ValueList.Appearance;
			}
			set 
			{ 
				if ( value != this.ValueList.Appearance )
				{
					this.ValueList.Appearance = value;
					this.NotifyPropChange( PropertyID.ItemAppearance );
				}
			}
		}	
	
		/// <summary>
		/// Resets the corresponding property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemAppearance() 
		{
			if ( this.HasItemAppearance )
			{
				this.ValueList.ResetAppearance();
				this.NotifyPropChange( PropertyID.ItemAppearance );
			}
		}

		/// <summary>
		/// Clears the Items collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual void ResetItems()
		{
			this.Items.Clear();
		}

		/// <summary>
		/// Indicates whether the common ItemAppearance property has been changed from its default state.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasItemAppearance
		{
			get
			{
				return null != this.ItemAppearance;
			}
		}

		/// <summary>
		/// Returns true if the property is other than the default.
		/// </summary>
		protected bool ShouldSerializeItemAppearance() 
		{ 
			return this.HasItemAppearance && this.ItemAppearance.ShouldSerialize();
		}
        #endregion //ItemAppearance

		#region ResolveItemAppearance

		/// <summary>
		/// Resolves the appearance for items in the list of the control.
		/// </summary>
		public void ResolveItemAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Get the settings from the object's control appearance
			if ( this.ValueList.HasAppearance )
				this.ValueList.Appearance.MergeData(ref appearance, ref requestedProps);

			// Now resolve any remaining unresolved
			// properties with our default values.
			//
			if ( 0 != (requestedProps & AppearancePropFlags.BackColor) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = System.Drawing.SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.BackColorDisabled) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appearance.BackColorDisabled = System.Drawing.SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.ForeColor) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = System.Drawing.SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.ForeColorDisabled) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appearance.ForeColorDisabled = System.Drawing.SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = System.Drawing.SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.TextHAlign) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = Infragistics.Win.HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.TextVAlign) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.ImageHAlign) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = Infragistics.Win.HAlign.Left;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.ImageVAlign) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			this.ResolveRemainingFontSettings(ref appearance, ref requestedProps);

		}
		
		#endregion ResolveItemAppearance

		#region ResolveButtonAppearance
		/// <summary>
		/// Resolves the appearance for the UltraComboEditor's Button, if available and 
		/// applies defaults for any unresolved property values.
		/// </summary>
		public void ResolveButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Get the settings from the object  
			if ( this.HasButtonAppearance )
				this.ButtonAppearance.MergeData(ref appearance, ref requestedProps);

			// Use defaults for remainder
			if ( 0 != (requestedProps & AppearancePropFlags.BackColor) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = System.Drawing.SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.BackColorDisabled) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appearance.BackColorDisabled = System.Drawing.SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

			if ( 0!= (requestedProps & AppearancePropFlags.ForeColor) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = System.Drawing.SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( 0!= (requestedProps & AppearancePropFlags.ForeColorDisabled) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appearance.ForeColorDisabled = System.Drawing.SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.BorderColor3DBase) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
			{
				appearance.BorderColor3DBase = System.Drawing.SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.TextHAlign) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = Infragistics.Win.HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.TextVAlign) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.ImageHAlign) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.ImageVAlign) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			// Take care of the font.
			this.ResolveRemainingFontSettings(ref appearance, ref requestedProps);

		}
		#endregion ResolveButtonAppearance

		#region ResolveSelectedTextAppearance
		internal bool ResolveSelectedTextAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Get the settings from the object  
			this.MergeAppearance( ref appearance, ref requestedProps );

			// If focus isn't on the control we shouldn't show SelectionText
			if ( ! this.Focused || this.DropDownStyle == DropDownStyle.DropDown || this.EditorWithCombo.IsDroppedDown || this.DisplayStyleResolved == EmbeddableElementDisplayStyle.Office2007 )
				return false;

			appearance.BackColor = SystemColors.Highlight;
			requestedProps = requestedProps & ~AppearancePropFlags.BackColor;

			appearance.ForeColor = SystemColors.HighlightText;
			requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;

			return true;
		}
		#endregion ResolveSelectedTextAppearance
		#endregion //ItemAppearance/ItemsChanged

		#region ButtonAppearance
		/// <summary>
		/// Returns or sets the  appearance for the area where the button appears
		/// when in edit mode.
		/// </summary>
		[ LocalizedDescription("LD_UltraComboEditor_P_ButtonAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase ButtonAppearance 
		{
			get
			{
				if (this.buttonAppearance == null)
				{
					this.buttonAppearance = new AppearanceHolder();
					this.buttonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.buttonAppearance.Appearance;
			}
			set  
			{ 
				if ( null == this.buttonAppearance || !this.buttonAppearance.HasAppearance || value != this.buttonAppearance.Appearance )
				{
					if (this.buttonAppearance == null)
					{
						this.buttonAppearance = new AppearanceHolder();
						this.buttonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					
					this.buttonAppearance.Appearance = value;
					this.mainElement.Invalidate();
					this.NotifyPropChange( PropertyID.ButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the common Button appearance property has been changed from its default state.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasButtonAppearance
		{
			get
			{
				return null != this.buttonAppearance;
			}
		}

		/// <summary>
		/// Returns true if the property is other than the default.
		/// </summary>
		protected bool ShouldSerializeButtonAppearance() 
		{ 
			return this.HasButtonAppearance && this.buttonAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonAppearance() 
		{ 
			if (this.HasButtonAppearance)
			{
				this.buttonAppearance.Reset();
				this.SafeDirtyChildElements( );
				this.NotifyPropChange( PropertyID.ButtonAppearance );
			}
		}
		#endregion //ButtonAppearance

		#region OnSubObjectPropChanged

		/// <summary>
		/// Invoked when a sub-object associated with this object notifies us of a property change.
		/// </summary>
		/// <param name="propChangeInfo"></param>
		protected override	void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			if ( this.Created )
			{
				// Border or font changes alter the needed height, so the control resizes.
				if ( null != propChangeInfo.FindPropId( AppearancePropIds.BorderStyle ) ||
					null != propChangeInfo.FindPropId( AppearancePropIds.FontData ) )
				{
					this.AutoSizeControl();
				}

				this.SafeDirtyChildElements( );

				if ( AppearancePropIds.FontData.Equals( propChangeInfo.PropId ) ||
						AppearancePropIds.BorderStyle.Equals( propChangeInfo.PropId ) )
				{
					this.AutoSizeControl();
				}

				if ( propChangeInfo.Source == this.ValueList )
				{
					if ( propChangeInfo.Trigger != null && propChangeInfo.Trigger.PropId is AppearancePropIds )
						this.NotifyPropChange( PropertyID.ItemAppearance, propChangeInfo.Trigger );
					else
						this.NotifyPropChange( PropertyID.ValueList, propChangeInfo.Trigger );
				}

				if ( propChangeInfo.PropId is AppearancePropIds )
				{
					if ( propChangeInfo.Source == this.Appearance )
						this.NotifyPropChange( PropertyID.Appearance, propChangeInfo );
					else if ( propChangeInfo.Source == this.ButtonAppearance )
						this.NotifyPropChange( PropertyID.ButtonAppearance, propChangeInfo );
					else if ( propChangeInfo.Source == this.NullTextAppearance )
						this.NotifyPropChange( PropertyID.NullTextAppearance, propChangeInfo );
				}

                // Sync the back color in case the editable area of the control
                // is disabled.
				if (this.HasAppearance && 
					 this.controlAppearance.RootAppearance == propChangeInfo.Source)
					this.SyncBackColor();

				if ( propChangeInfo.Source == this.checkedListSettings )
				{
					// If dropped down, the drop down will already dirty child elems.
					//
					if ( ! this.DroppedDown && ! this.IsDisposed && ! this.Disposing )
						this.UIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.CheckedListSettings, propChangeInfo );
				}
			}
		}

		#endregion //OnSubObjectPropChanged
		
		#region Events and Event Handlers

		#region SelectionChangeCommitted
		/// <summary>
		/// Occurs when the value has been selected from the list and the change has been committed.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_SelectionChangeCommitted")]
		public event EventHandler SelectionChangeCommitted
		{
			add
			{
				this.Events.AddHandler( EVENT_SELECTIONCHANGECOMMITTED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_SELECTIONCHANGECOMMITTED, value );
			}
		}
		#endregion SelectionChangeCommitted

		#region SelectionChanged
		/// <summary>
		/// Occurs when the selected item of the dropdown list changes.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_SelectionChanged")]
		public event EventHandler SelectionChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_SELECTIONCHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_SELECTIONCHANGED, value );
			}
		}
		#endregion SelectionChanged

		#region BeforeDropDown
		/// <summary>
		/// Occurs just before the list portion of the ComboBox is dropped down.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_BeforeDropDown")]
		public event System.ComponentModel.CancelEventHandler BeforeDropDown
		{
			add
			{
				this.Events.AddHandler( EVENT_BEFOREDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_BEFOREDROPDOWN, value );
			}
		}
		#endregion BeforeDropDown

		#region AfterDropDown
		/// <summary>
		/// Occurs after the list portion of the ComboBox is shown.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_AfterDropDown")]
		public event System.EventHandler AfterDropDown
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTERDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_AFTERDROPDOWN, value );
			}
		}
		#endregion AfterDropDown

		#region AfterCloseUp
		/// <summary>
		/// Occurs after the DropDown portion of the ComboBox is closed.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_AfterCloseUp")]
		public event System.EventHandler AfterCloseUp
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTERCLOSEUP, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_AFTERCLOSEUP, value );
			}
		}
		#endregion AfterCloseUp

		#region InitializeDataItem
		/// <summary>
		/// Called when a data item is first fetched from the underlying data
		/// so that the user can provide initialization for any required properties.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_InitializeDataItem")]
		public event InitializeDataItemHandler InitializeDataItem
		{
			add
			{
				this.Events.AddHandler( EVENT_INITIALIZEDATAITEM, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_INITIALIZEDATAITEM, value );
			}
		}

		#endregion //InitializeDataItem
		
		#region SelectionChangeCommittedHandler (Methods/Property)
		/// <summary>
		/// Returns the handler for the SelectionChangeCommitted event.
		/// </summary>
		protected System.EventHandler SelectionChangeCommittedEventHandler
		{
			get
			{
				if (this.selectionChangeCommittedEventHandler == null)
					selectionChangeCommittedEventHandler = new EventHandler(this.OnSelectionChangeCommitted);

				return this.selectionChangeCommittedEventHandler;
			}
		}

		private void OnSelectionChangeCommitted(object sender, System.EventArgs args)
		{
			this.OnSelectionChangeCommitted(args);
		}

		/// <summary>
		/// Raises the <b>OnSelectedChangeCommitted</b> event. Override this method if you wish to be notified directly of the underlying combo event.
		/// </summary>
		/// <param name="args">Event args containing information about the event.</param>
		protected virtual void OnSelectionChangeCommitted( EventArgs args )
		{
			this.FireSelectionChangeCommitted( args );
		}

		/// <summary>
		/// Raises the <b>SelectionChangeCommitted</b> event. Override this method to consume the event.
		/// </summary>
		protected internal virtual void FireSelectionChangeCommitted( EventArgs e )
		{
			EventHandler eventHandler = (EventHandler) this.Events[EVENT_SELECTIONCHANGECOMMITTED];
			if( eventHandler != null ) eventHandler( this, e );
		}
		#endregion //SelectionChangeCommittedHandler

		#region SelectionChangedHandler (Methods/Property)
		/// <summary>
		/// Returns the handler for the SelectionChanged event.
		/// </summary>
		protected System.EventHandler SelectionChangedEventHandler
		{
			get
			{
				if (this.selectionChangedEventHandler == null)
					selectionChangedEventHandler = new EventHandler(this.OnSelectionChanged);

				return this.selectionChangedEventHandler;
			}
		}

		private void OnSelectionChanged(object sender, System.EventArgs args)
		{
			this.OnSelectionChanged(args);
		}

		/// <summary>
		/// Raises the <b>OnSelectedChanged</b> event. Override this method if you wish to be notified directly of the underlying combo event.
		/// </summary>
		/// <param name="args">Event args containing information about the event.</param>
		protected virtual void OnSelectionChanged( EventArgs args )
		{
			this.cachedSelectedIndex = this.EditorWithCombo.SelectedIndex;

			if ( ! this.suppressSelectionChanged )
				this.FireSelectionChanged( args );
		}

		/// <summary>
		/// Raises the <b>SelectionChanged</b> event. Override this method to consume the event.
		/// </summary>
		protected internal virtual void FireSelectionChanged( EventArgs e )
		{
			EventHandler eventHandler = (EventHandler) this.Events[EVENT_SELECTIONCHANGED];
			if( eventHandler != null ) eventHandler( this, e );
		}

		/// <summary>
		/// Raises the <b>ItemNotInList</b> event. Override this method to consume the event.
		/// </summary>
		protected internal virtual void FireItemNotInList(ValidationErrorEventArgs e)
		{
			ItemNotInListEventHandler eventHandler = (ItemNotInListEventHandler) this.Events[EVENT_ITEMNOTINLIST];
			if( eventHandler != null ) eventHandler( this, e );
		}

		/// <summary>
		/// Raises the <b>InitializeDataItem</b> event. Override this method to consume the event.
		/// </summary>
		protected internal virtual void FireInitializeDataItem( InitializeDataItemEventArgs e )
		{
			InitializeDataItemHandler eventHandler = (InitializeDataItemHandler) this.Events[EVENT_INITIALIZEDATAITEM];
			if( eventHandler != null ) eventHandler( this, e );
		}

		#endregion //SelectionChangedHandler		
	
		#region OnValidating
        
		/// <summary>
		/// Called when the control is validating
		/// </summary>
		/// <param name="e"></param>
		protected override void OnValidating(CancelEventArgs e)
		{
			// Unmatched text raises ItemNotInList; with LimitToList the default keeps focus, and
			// handlers can change Beep and RetainFocus.
			if ( ! this.IsItemInList() )
			{
				ValidationErrorEventArgs errorEvent = new ValidationErrorEventArgs(this.lastValidValue, this.Text);

				errorEvent.Beep = false;

				if (this.LimitToList)
					errorEvent.RetainFocus = true;
				else
					errorEvent.RetainFocus = false;


				this.FireItemNotInList(errorEvent);

				if (errorEvent.Beep)
					Microsoft.VisualBasic.Interaction.Beep();

				if (errorEvent.RetainFocus)
				{
					e.Cancel = true;
				}
			}

			// A cancelled validation skips the base logic and goes to the helper with false
			// instead.
			if (!e.Cancel)
				base.OnValidating(e);
			else
				OnValidatingHelper(e, false);

		}
		#endregion
		
		#region OnValueChanged
		/// <summary>
		/// Sends notification when a value has changed.
		/// </summary>
		/// <param name="args"></param>
		protected override void OnValueChanged(EventArgs args)
		{
			#region CheckState

			// If we are providing the value via the checkedItems collection
			// then handle things a little differently
			if (this.IsValueProvidedByCheckedItems)
			{
				// In checked-item mode the text is built from the checked items, so equal text
				// means the change came from the checked collection itself and must not be pushed
				// back.
				string oldCheckedText = GetText();
				string newText = this.Editor.CurrentEditText;

				// check for same value in case the change on the text
				// was just reflecting an update of the text from a change
				// to the checked item collection
				bool fTextChanged = !string.Equals(oldCheckedText, newText);

				// always fire an update since in the case of general object types
				// we cannot check to see if it has changed
				this.FireValueChanged(EventArgs.Empty);

				// check for changed value
				if (fTextChanged)
				{
                    this.SetText(newText);
					this.CheckedListSettings.SetControlTextHelper(newText, false);
					this.OnTextChanged(EventArgs.Empty);
				}

				return;
			}
			#endregion CheckState

			// While the filtered dropdown is processing a text change, only
			// sync the text and raise the value change.
			// 
			EditorWithCombo ewtO = this.EditorWithCombo;
			// Auto-complete info is read only in edit mode; outside it there is no filtered
			// dropdown.
			EditorWithCombo.AutoCompleteInfo ac = (ewtO != null && ewtO.IsInEditMode) ? ewtO.AutoCompleteModeInfo
				: null;
			// While the filtered dropdown handles a keystroke, the selected index is in flux, so
			// only the text is synced; running the full index sync here would move the selection
			// mid-typing.
			if (ac != null && ac.IsFilteredDropDownVisible && ac.IsProcessingTextChanged)
			{
				this.SetText(ewtO.CurrentEditText);
				this.FireValueChanged(EventArgs.Empty);
				return;
			}

			// Save the old text so we can check to see if the value change changed the text
			// or not.
			//
			string oldText = this.GetText( );

			int oldSelectedIndex = this.cachedSelectedIndex;

			// The editor's index is copied first so HasSelectedItemDataValueChanged compares the
			// old cached index against the current one.
			if ( this.cachedSelectedIndex != this.EditorWithCombo.SelectedIndex )
				this.cachedSelectedIndex = this.EditorWithCombo.SelectedIndex;

			// Get the current value from the editor
			//
			object controlValue = this.EditorWithCombo.IsValid 
				? this.EditorWithCombo.GetDataFilteredDestinationValue( this.EditorWithCombo.Value, Infragistics.Win.ConversionDirection.OwnerToEditor, this.Owner, this ) : null;

			// A DropDownList may only show list items, so the index is taken again from the value
			// itself: a null value clears the selection.
			if ( this.DropDownStyle == Infragistics.Win.DropDownStyle.DropDownList )
			{
				if ( controlValue == null )
					this.cachedSelectedIndex = -1;
				else
				{
					Infragistics.Win.IValueList valueList = this.ValueList;
					valueList.GetText( controlValue, ref cachedSelectedIndex );
				}
			}

			// Update our Text
			//
			this.SynchronizeText( controlValue );

            this.SynchWithCurrencyManagerHelper();

			// See if the selected items data value has changed
			//
			if ( this.HasSelectedItemDataValueChanged( oldSelectedIndex ) )
			{
				this.Modified = true;
				this.FireValueChanged(args);
			}
			else if ( this.DropDownStyle == Infragistics.Win.DropDownStyle.DropDown && 
				oldText != this.GetText( ) )
			{
				this.Modified = true;
				this.FireValueChanged( args );
			}

			// TextChanged is checked separately, because the text can change while the data value
			// stays the same.
			if ( oldText != this.GetText( ) )
			{
				this.Modified = true;

				// Call the OnTextChanged to fire the events
				//
				this.OnTextChanged(new EventArgs());
			}
		}
		#endregion //OnValueChanged

		#region ValueList_ListChanged
		private void ValueList_ListChanged(object sender, ValueListChangedEventArgs e)
		{
			try
			{
				Infragistics.Win.IValueList valueListO = this.ValueList;

				if ( valueListO != null )
				{
					string selectedText = this.GetText();
					// An index past the item count, for example after items were removed, is
					// treated as no selection instead of indexing out of range.
					string cachedText = this.cachedSelectedIndex >= 0 && this.cachedSelectedIndex < this.Items.Count
						? valueListO.GetText( this.cachedSelectedIndex )
						: string.Empty;

					// When the list changes under the current text, the index is found again by
					// matching the text, so the same entry stays selected after a sort or reload.
					if (selectedText != cachedText)
					{
						int dummy = -1;
						valueListO.GetValue(selectedText, ref dummy);
						this.cachedSelectedIndex = dummy;
					}
				}
			}
			finally
			{
				this.SafeDirtyChildElements( );
			}
		}
		#endregion // ValueList_ListChanged

		#region DropDownHandler & OnDropDown
		/// <summary>
		/// Returns the handler for the BeforeDropDown event.
		/// </summary>
		protected System.ComponentModel.CancelEventHandler BeforeDropDownEventHandler
		{
			get
			{
				if (this.beforeDropDownEventHandler == null)
					this.beforeDropDownEventHandler = new CancelEventHandler(this.OnBeforeDropDown);

				return this.beforeDropDownEventHandler;
			}
		}

		private void OnBeforeDropDown(object sender, System.ComponentModel.CancelEventArgs args)
		{
			// Cancel the drop down if we're not focused
			//
			if ( ! this.Focused )
			{
				args.Cancel = true;
				return;
			}

			this.OnBeforeDropDown(args);
		}

		/// <summary>
		/// Raises the <b>OnBeforeDropDown</b> event. Override this method if you wish to be notified directly of the underlying combo event.
		/// </summary>
		/// <param name="args">Event args containing information about the event.</param>
		protected virtual void OnBeforeDropDown( CancelEventArgs args )
		{
			this.FireBeforeDropDown( args );
		}

		/// <summary>
		/// Raises the <b>BeforeDropDown</b> event. Override this method to consume the event.
		/// </summary>
		protected internal virtual void FireBeforeDropDown( CancelEventArgs e )
		{
			CancelEventHandler eventHandler = (CancelEventHandler) this.Events[EVENT_BEFOREDROPDOWN];
			if( eventHandler != null ) eventHandler( this, e );
		}
		#endregion //BeforeDropDownHandler & OnBeforeDropDown

		#region AfterDropDownHandler & OnAfterDropDown

		/// <summary>
		/// Returns the handler for the AfterDropDown event.
		/// </summary>
		protected System.EventHandler AfterDropDownEventHandler
		{
			get
			{
				if (this.afterDropDownEventHandler == null)
					this.afterDropDownEventHandler = new EventHandler(this.OnAfterDropDown);

				return this.afterDropDownEventHandler;
			}
		}

		private void OnAfterDropDown(object sender, System.EventArgs args)
		{
			this.OnAfterDropDown(args);
		}

		/// <summary>
		/// Raises the <b>OnAfterDropDown</b> event. Override this method if you wish to be notified directly of the underlying combo event.
		/// </summary>
		/// <param name="args">Event args containing information about the event.</param>
		protected virtual void OnAfterDropDown( EventArgs args )
		{
			this.FireAfterDropDown( args );
		}

		/// <summary>
		/// Raises the <b>AfterDropDown</b> event. Override this method to consume the event.
		/// </summary>
		protected internal virtual void FireAfterDropDown( EventArgs e )
		{
			EventHandler eventHandler = (EventHandler) this.Events[EVENT_AFTERDROPDOWN];
			if( eventHandler != null ) eventHandler( this, e );
		}
		#endregion //AfterDropDownHandler & OnAfterDropDown

		#region AfterCloseUpHandler & OnAfterCloseUp

		/// <summary>
		/// Returns the handler for the AfterCloseUp event.
		/// </summary>
		protected System.EventHandler AfterCloseUpEventHandler
		{
			get
			{
				if (this.afterCloseUpEventHandler == null)
					this.afterCloseUpEventHandler = new EventHandler(this.OnAfterCloseUp);

				return this.afterCloseUpEventHandler;
			}
		}

		private void OnAfterCloseUp(object sender, System.EventArgs args)
		{
			this.OnAfterCloseUp(args);
		}

		/// <summary>
		/// Raises the <b>OnAfterCloseUp</b> event. Override this method if you wish to be notified directly of the underlying combo event.
		/// </summary>
		/// <param name="args">Event args containing information about the event.</param>
		protected virtual void OnAfterCloseUp( EventArgs args )
		{
			this.FireAfterCloseUp( args );
		}

		/// <summary>
		/// Raises the <b>AfterCloseUp</b> event. Override this method to consume the event.
		/// </summary>
		protected internal virtual void FireAfterCloseUp( EventArgs e )
		{
			EventHandler eventHandler = (EventHandler) this.Events[EVENT_AFTERCLOSEUP];
			if( eventHandler != null ) eventHandler( this, e );
		}
		#endregion //AfterCloseUpHandler & OnAfterCloseUp

        #region OnBeforeExitEditMode

		/// <summary>
		/// Notifies the editor that it is about to exit edit mode.
		/// </summary>
		/// <param name="args">A <see cref="BeforeExitEditModeEventArgs"/> that contains the event data.</param>
		protected override void OnBeforeExitEditMode(BeforeExitEditModeEventArgs args)
		{
			base.OnBeforeExitEditMode(args);

			if (args.Cancel)
				return;

			// The editor's MRU list is saved on leaving so the next edit session restores it.
			if ( !args.Cancel )
				this.mruList = this.EditorWithCombo.MRUList;
		}
        #endregion //OnBeforeExitEditMode

		#region OnAfterEnterEditMode
		
		/// <summary>
		/// Sets up the editor state after an <see cref="Infragistics.Win.EmbeddableEditorBase"/> has entered edit mode.
		/// </summary>
		/// <param name="args">Empty event data</param>
		protected override void OnAfterEnterEditMode(EventArgs args)
		{
			// Initialize the combo with settings from the properties

			if (this.MaxMRUItems != this.EditorWithCombo.MaxMRUItems)
			{
				this.EditorWithCombo.MaxMRUItems = this.MaxMRUItems;

				if ( this.HasExternalEditor )
					this.EditorWithComboCopy.MaxMRUItems = this.MaxMRUItems;
			}

			if (this.HasMRUList != this.EditorWithCombo.HasMRUList)
			{
				this.EditorWithCombo.HasMRUList = this.HasMRUList;

				if ( this.HasExternalEditor )
					this.EditorWithComboCopy.HasMRUList = this.HasMRUList;
			}

			if (this.DropDownButtonAlignment != this.EditorWithCombo.ButtonAlignment)
			{
				this.EditorWithCombo.ButtonAlignment = this.DropDownButtonAlignment;

				if ( this.HasExternalEditor )
					this.EditorWithComboCopy.ButtonAlignment = this.DropDownButtonAlignment;
			}

			if (this.DropDownButtonDisplayStyle != this.EditorWithCombo.ButtonDisplayStyle)
			{
				this.EditorWithCombo.ButtonDisplayStyle = this.DropDownButtonDisplayStyle;

				if ( this.HasExternalEditor )
					this.EditorWithComboCopy.ButtonDisplayStyle = this.DropDownButtonDisplayStyle;
			}

			// The saved MRU list is restored each time edit mode is entered.
			this.EditorWithCombo.MRUList = this.mruList;

			// If we are always in edit mode then keep the selection visible
			// without giving the appearance of being in edit mode
			//
			if ( this.AlwaysInEditMode )
			{
				// The focus flag is set during the HideSelection change so focus effects of that
				// change do not start another edit session.
				bool oldDontEnterEditModeOnFocus = this.dontEnterEditModeOnFocus;
				this.dontEnterEditModeOnFocus = true;
				this.ControlEditor.TextBox.HideSelection = false;
				this.dontEnterEditModeOnFocus = oldDontEnterEditModeOnFocus;
			}

			// Sync the textbox's accessible name with the control's name.
			if (this.DropDownStyle == Infragistics.Win.DropDownStyle.DropDown)
				this.ControlEditor.TextBox.AccessibleName = this.AccessibilityObject.Name;

			this.Update();


			this.FireAfterEnterEditMode( args );            
            
            if (this.hasNeverEnteredEditModeBefore)
                this.hasNeverEnteredEditModeBefore = false;
			
		}
		
		#endregion OnAfterEnterEditMode

        #region CreateComponentRole

        /// <summary>
        /// Creates an instance of a RoleState object for the component.
        /// </summary>
        /// <returns>An instance of a RoleState object for the component.</returns>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
            return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraComboEditor);
		}

		#endregion CreateComponentRole

		#region GetText

		/// <summary>
		/// Returns the text of the control.
		/// </summary>
		/// <returns>The text of the control.</returns>
		protected override string GetText()
		{
			// A DropDownList without a selection always reports empty text, even if stale text is
			// stored.
			if ( this.DropDownStyle == Infragistics.Win.DropDownStyle.DropDownList && this.cachedSelectedIndex == -1 )
				this.textValue = string.Empty;

			return base.GetText();
		}

		#endregion //GetText

		#endregion //Events and Event Handlers

		#region DropDownHandler

		/// <summary>
		/// Returns the default width of the dropdown list.
		/// </summary>
		protected internal virtual int DefaultDropDownListWidth
		{
			get { return 0; }
		}

		/// <summary>
		/// Returns whether the MRU list should be shown.
		/// </summary>
		protected internal virtual bool DefaultHasMRUList
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the default number of MRU items.
		/// </summary>
		protected internal virtual int DefaultMaxMRUItems
		{
			get { return 5; }
		}

		/// <summary>
		/// Returns the default number of dropdown items.
		/// </summary>
		protected internal virtual int DefaultMaxDropDownItems
		{
			get { return 8; }
		}

		/// <summary>
		/// Returns the default dropdown style.
		/// </summary>
		protected internal virtual DropDownStyle DefaultDropDownStyle
		{
			get { return DropDownStyle.DropDown; }
		}
		

		#endregion // DropDownHandler

		#region Licensing

		/// <summary>
		/// Displays the about dialog at design time.
		/// </summary>
		[Editor(typeof(Shared.AboutDialogEditor), typeof(UITypeEditor)) ]
		[LocalizedCategory("LC_Design")]
		[ParenthesizePropertyName(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DesignOnly(true)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[LocalizedDescription("LD_UltraComboEditor_P_About")]
		public object About
		{
			get {return null;}
		}

		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion //Licensing
		
		#region Behavior

		#region OnEnter

		/// <summary>
		/// Called when the focus is entered to the ultra combo.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEnter(EventArgs e)
		{
			try
			{
				// The index is restored with SelectionChanged suppressed, so getting focus does
				// not look like a user selection.
				this.suppressSelectionChanged = true;

				this.ValueList.SelectedIndex = this.cachedSelectedIndex;
			}
			finally
			{
				this.suppressSelectionChanged = false;
			}

			if (this.IsValueProvidedByCheckedItems)
			{
				object checkedValue = this.Value;
				// The last valid value is kept for ItemNotInList; an empty checked value leaves
				// the earlier one.
				this.lastValidValue = checkedValue != null ? checkedValue : this.lastValidValue;
			}
			else
			{
				object newVal;
				if (this.IsItemInList(this.Text, out newVal))
					this.lastValidValue = newVal;
			}

			base.OnEnter(e);
			
			if ((this.EditorWithCombo.ElementBeingEdited != null) &&
				(this.EditorWithCombo.DropDownStyle == Infragistics.Win.DropDownStyle.DropDownList))
				this.EditorWithCombo.ElementBeingEdited.DirtyChildElements( );
		}

		#endregion //OnEnter
		
		#region SelectedItem

		/// <summary>
		/// Gets/sets the selected item.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ValueListItem SelectedItem
		{
			get
			{
				// During edit mode the editor's live index wins; while edit mode is still being
				// entered the cached index is used.
				if ( this.EditorWithCombo.IsInEditMode &&
					this.EditorWithCombo.IsEnteringEditMode == false )
				{
					int idx = this.EditorWithCombo.SelectedIndex;

					return idx != -1
						? this.Items[ idx ]
						: null;
				}

				// The cached index is clamped first so a stale index after items were removed
				// returns null instead of throwing.
				this.VerifySelectedIndex( ref cachedSelectedIndex );

				return this.cachedSelectedIndex != -1
					? this.Items[ this.cachedSelectedIndex ]
					: null;
			}
			set
			{
				// Save the older cachedSelectedIndex and text for later comparison so we can determine
				// whether we should fire the ValueChanged, TextChanged and SelectionChanged events.
				//
				int oldCachedSelectedIndex = this.cachedSelectedIndex;

				string oldText = this.GetText( );

				// An item not in this list gives IndexOf -1, which clears the selection.
				int newSelectedIndexValue = null == value ? -1 : this.Items.IndexOf( value );

				if ( this.EditorWithCombo.IsInEditMode &&
					this.EditorWithCombo.IsEnteringEditMode == false )
				{
					this.EditorWithCombo.SelectedIndex = newSelectedIndexValue;
					return;
				}
				else
				{
					if ( null == value )
					{
						// If it's already null, don't bother with the change.
						// 
						if ( this.cachedSelectedIndex != -1 )
							this.cachedSelectedIndex = -1;
						else
							return;
					}
					else
						this.cachedSelectedIndex = this.Items.IndexOf( value );

						this.SynchronizeText();

					if ( oldCachedSelectedIndex != this.cachedSelectedIndex )
					{
						this.FireValueChanged( EventArgs.Empty );
						this.FireSelectionChanged( EventArgs.Empty );

						if ( oldText != this.GetText( ) )
							this.OnTextChanged( EventArgs.Empty );

						this.NotifyPropChange( PropertyID.SelectedItem );
					}
				}

				this.SafeDirtyChildElements( );
			}
		}

		#endregion //SelectedItem

		#region SelectedIndex

		/// <summary>
		/// Gets/sets the selected index.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex
		{
			get
			{
				// Before the first edit session has finished, the editor's index may not be set
				// yet, so the cached index is returned.
				if ( this.EditorWithCombo.IsInEditMode &&
					this.EditorWithCombo.IsEnteringEditMode == false && 
					this.hasNeverEnteredEditModeBefore == false )
					return this.EditorWithCombo.SelectedIndex;

				return this.cachedSelectedIndex;
			}
			set
			{
				// In edit mode the editor validates and raises events; no range check is done
				// here.
				if ( this.EditorWithCombo.IsInEditMode )
				{
					this.EditorWithCombo.SelectedIndex = value;
					return;
				}
				else
				{
					if ( value == this.cachedSelectedIndex )
						return;

					int oldSelectedIndex = this.cachedSelectedIndex;
					string oldText = GetText();

					int newCachedValue = value;
					this.VerifySelectedIndex( ref newCachedValue );

					this.cachedSelectedIndex = newCachedValue;
					this.SynchronizeText();

					if ( oldSelectedIndex != this.cachedSelectedIndex )
					{
						this.FireValueChanged( EventArgs.Empty );
						this.FireSelectionChanged(EventArgs.Empty);

						if ( oldText != this.GetText() )
							this.OnTextChanged(EventArgs.Empty);
					}
				}

				this.SafeDirtyChildElements( );
				this.NotifyPropChange( PropertyID.SelectedIndex );
			}
		}

		#endregion //SelectedIndex
        
		#endregion //Behavior
		#region CurrencyManager

		#region SyncWithCurrencyManager

		/// <summary>
		/// When this property is set to true the combo will automatically bind to its underlying control
		/// in a manner similar to the behavior for a simple data bound combo box.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraComboEditor_P_SyncWithCurrencyManager")]
		[DefaultValue(false)]
		public bool SyncWithCurrencyManager
		{
			get
			{
				return this.syncWithCurrencyManager;
			}
			set
			{
				if (this.syncWithCurrencyManager == value)
					return;

				this.syncWithCurrencyManager = value;

				this.NotifyPropChange(PropertyID.SyncWithCurrencyManager);
			}
		}

		#endregion //SyncWithCurrencyManager

		#region Private Methods

		private void SynchWithCurrencyManagerHelper()
		{
			// The flag stops the loop: setting cm.Position raises PositionChanged, which calls
			// back into SynchFromCurrencyManagerHelper.
			if (this.isSynchingWithCurrencyManager)
				return;

			if (this.SyncWithCurrencyManager)
			{
                if (this.ValueList.IsBound)
				{
                    this.isSynchingWithCurrencyManager = true;

                    try
                    {
                        Infragistics.Win.BindableValueList bevl = this.ValueList as Infragistics.Win.BindableValueList;

                        if (bevl != null)
                        {
                            CurrencyManager cm = this.CurrencyManager;

                            if (cm != null)
                            {
                                // Use the index from the underlying list and not our
                                // index since our valuelist might be filtered or have
                                // its sort style changed
                                int newSelectionIndex = this.cachedSelectedIndex == -1 ? -1
                                    : bevl.ValueListItems[this.cachedSelectedIndex].ListIndex;

                                // Setting Position to -1 for no selection is left to the currency
                                // manager to handle.
                                cm.Position = newSelectionIndex;
                            }
                        }
                    }
                    finally
                    {
                        this.isSynchingWithCurrencyManager = false;
                    }
                }
			}
		}

		internal void RaiseTextChanged()
		{
			this.OnTextChanged(EventArgs.Empty);
		}

		internal virtual void ApplyCheckedListSettings(Infragistics.Win.ValueList valueList)
		{
			if (this.checkedListSettings != null && valueList != null)
			{
				valueList.CheckBoxStyle = this.checkedListSettings.CheckBoxStyle;
				valueList.CheckBoxAlignment = this.checkedListSettings.CheckBoxAlignment;
			}
		}

		private void HookDataSourceEvents( bool attach )
		{
			this.HookDataSourceEvents( attach, this.CurrencyManager );
		}

		private void HookDataSourceEvents( bool attach, CurrencyManager currencyManager )
		{
			if ( currencyManager == null )
				return;

			if ( attach )
				currencyManager.PositionChanged += new EventHandler(currencyManager_PositionChanged);
			else
				currencyManager.PositionChanged -= new EventHandler(currencyManager_PositionChanged);
		}

		private void currencyManager_PositionChanged(object sender, EventArgs e)
		{
			this.SynchFromCurrencyManagerHelper();
		}
	
		private void SynchFromCurrencyManagerHelper()
		{
			// Guards against re-entry from SelectedIndex, which ends up in
			// SynchWithCurrencyManagerHelper through the value sync.
			if (this.isSynchingWithCurrencyManager)
				return;

			if (this.SyncWithCurrencyManager)
			{
				if (this.ValueList.IsBound)
				{
					this.isSynchingWithCurrencyManager = true;

					try
					{
						Infragistics.Win.BindableValueList bevl = this.ValueList as Infragistics.Win.BindableValueList;

						if (bevl != null)
						{
							CurrencyManager cm = this.CurrencyManager;

							if (cm != null)
							{
								// A source position with no matching item yields IndexOf(null),
								// which is -1 and clears the selection.
								ValueListItem item = bevl.GetItemWithListIndex(cm.Position);

								int index = bevl.ValueListItems.IndexOf(item);

								if (this.SelectedIndex != index)
									this.SelectedIndex = index;
							}
						}
					}
					finally
					{
						this.isSynchingWithCurrencyManager = false;
					}
				}
			}
		}

		private void disposableDataSource_Disposed(object sender, EventArgs e)
		{
			this.HookDataSourceEvents( false );
		}

		private System.Windows.Forms.CurrencyManager CurrencyManager
		{
			get
			{
				if ( this.currencyManager == null )
				{
					// The manager is created lazily and cached; with no binding context or data
					// source it stays null and later calls retry.
					if (this.BindingContext != null &&
						this.DataSource != null)
					{
						try
						{
							// An ArgumentException, for example from a DataMember that does not
							// fit the source, leaves the manager null instead of failing.
							this.currencyManager = DataBindingUtils.GetCurrencyManager(this.BindingContext, this.DataSource, this.DataMember);
						}
						catch (ArgumentException)
						{
						}
					}					
				}

				return this.currencyManager;
			}
		}

		#endregion //Private Methods

		#region OnBindingContextChanged

		/// <summary>
		/// Called when the underlying <see cref="Control.BindingContext"/> for the ultra combo changes
		/// </summary>
        protected override void OnBindingContextChanged(EventArgs e)
		{
			// The cached field is read before the property so the old manager can be unhooked; the
			// property may then create a manager for the new context.
			CurrencyManager oldCurrencyManager = this.currencyManager;
			this.currencyManager = null;
			CurrencyManager newCurrencyManager = this.CurrencyManager;

			if ( oldCurrencyManager != newCurrencyManager )
			{
				// The old manager is detached before the new one is hooked, so position changes
				// are not received twice.
				this.HookDataSourceEvents( false, oldCurrencyManager );
				this.HookDataSourceEvents( true );
				
				this.SynchFromCurrencyManagerHelper();
			}

			base.OnBindingContextChanged(e);
		}

		#endregion //OnBindingContextChanged

		#region RestorePreviousSelection

		internal override void RestorePreviousSelection()
		{
			if ( this.wasLastValidationCancelled )
			    base.RestorePreviousSelection();
			else
			{
				if (this.ControlEditor.SupportsSelectableText && 
					this.ControlEditor.IsInEditMode)
				{
					this.SelectAll();
				}
			}		
		}
		#endregion	//RestorePreviousSelection
		#endregion //CurrencyManager
        
        #region Events

		private static readonly object EVENT_SELECTIONCHANGECOMMITTED = new object();
		private static readonly object EVENT_SELECTIONCHANGED = new object();
		private static readonly object EVENT_BEFOREDROPDOWN = new object();
		private static readonly object EVENT_AFTERDROPDOWN = new object();
		private static readonly object EVENT_AFTERCLOSEUP = new object();
		private static readonly object EVENT_INITIALIZEDATAITEM = new object();
		private static readonly object EVENT_ITEMNOTINLIST = new object();

		private System.EventHandler									selectionChangeCommittedEventHandler;
		private System.EventHandler									selectionChangedEventHandler;
		private System.ComponentModel.CancelEventHandler			beforeDropDownEventHandler;
		private System.EventHandler									afterDropDownEventHandler;
		private System.EventHandler									afterCloseUpEventHandler;

        #endregion //Events
        
		#region UltraComboEditorAccessibleObject type

		/// <summary>
		/// AccessibleObject used by the <see cref="UltraComboEditor"/>.
		/// </summary>
		protected class UltraComboEditorAccessibleObject : Infragistics.Win.UltraWinEditors.EditorButtonControlBase.EditorButtonControlAccessibleObject
		{
			/// <summary>
			/// Initializes a new <see cref="UltraComboEditorAccessibleObject"/>
			/// </summary>
			/// <param name="ownerControl">The control owning the accessible object.</param>
			public UltraComboEditorAccessibleObject(UltraComboEditor ownerControl) : base(ownerControl)
			{
			}

			/// <summary>
			/// The number of children belonging to an accessible object.
			/// </summary>
			/// <returns>The number of children belonging to an accessible object.</returns>
			public override int GetChildCount()
			{
				int itemCount = base.GetChildCount();

				// The selected item counts as an extra child after the main element.
				if (((UltraComboEditor)this.Owner).SelectedIndex >= 0)
					itemCount++;

				return itemCount;
			}

			/// <summary>
			/// Returns the object at the specified index.
			/// </summary>
			/// <param name="index">The index of the accessible child.</param>
			/// <returns>The object at the specified index.</returns>
			public override System.Windows.Forms.AccessibleObject GetChild(int index)
			{
				// the control always returns the main element as the first child
				// (index = 0) so we should return it for that index.
				if (index == 0)
					return base.GetChild(0);

				// Index 0 belongs to the main element; the next index is the selected item when
				// there is one, and later indexes map to child controls.
				index--;

				if (index == 0)
				{
					if (((UltraComboEditor)this.Owner).SelectedIndex >= 0)
						return this.GetSelected();
				}

				// The index is lowered again even with no selection, so with no selection child
				// index 1 has no object.
				index--;

				return base.GetChildControlAccessibleObject(index);
			}
		}
		#endregion //UltraComboEditorAccessibleObject type

		#region ItemNotInListEventHandler

		/// <summary>
		/// Delegate for the <see cref="ItemNotInList"/> event.
		/// </summary>
		public delegate void ItemNotInListEventHandler(object sender, ValidationErrorEventArgs e);

		#endregion //ItemNotInListEventHandler
	}
}
