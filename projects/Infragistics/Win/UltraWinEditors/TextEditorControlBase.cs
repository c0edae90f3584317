using System;
using System.Drawing;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Reflection;
using System.Globalization;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Base class for the text based editors.
    /// </summary>
	[DesignerSerializer( "Infragistics.Win.UltraWinEditors.TextEditorControlBaseCodeDomSerializer, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
    [DefaultBindingProperty("Text")]
    public abstract class TextEditorControlBase : EditorButtonControlBase, IProvidesEmbeddableEditor, ISupportInitialize
	{
        #region Member Variables

        // textbox
        #region textbox member vars
        // default defaultBorderStyle
        private const UIElementBorderStyle defaultBorderStyle    = UIElementBorderStyle.Default;
		
        // default displayStyle
        private const EmbeddableElementDisplayStyle defaultDisplayStyle = EmbeddableElementDisplayStyle.Standard;

		private const bool defaultAcceptsTab = false;
		private const bool defaultAcceptsReturn = false;
		private const bool defaultAutoSize = true;
		private const CharacterCasing defaultCharacterCasing = CharacterCasing.Normal;
		private const bool defaultHideSelection = true;
		private const int defaultMaxLength = 32767;
		private const bool defaultReadOnly = false;
		private const bool defaultAlwaysInEditMode = false;
		private const bool defaultNullable = true;

		// padding added to the measured text height when auto sizing
		internal const int defaultTextPadding = 4;

		protected UIElement mainElement;

        // Embeddable Owner Class
        //
        private EmbeddableEditorOwnerBase embeddableOwner = null;
        
        // border Style
        private UIElementBorderStyle borderStyle  = TextEditorControlBase.defaultBorderStyle;
		
        // display Style
        private EmbeddableElementDisplayStyle displayStyle = TextEditorControlBase.defaultDisplayStyle;

		// autosize
        private bool autoSize = true;

        // SubObjectChange Handler
        //
        private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

        // PropertyChange Handler
        //
        private Infragistics.Win.PropertyChangedEventHandler propChangedEventHandler;

		// case
		private CharacterCasing characterCasing = TextEditorControlBase.defaultCharacterCasing;

		// text
		protected string textValue = string.Empty;

		// null text
		protected string nullTextValue = string.Empty;

		internal bool isInGetValue = false;

		// hideSelection
		private bool hideSelection = TextEditorControlBase.defaultHideSelection;

		// maxLength
		private int maxLength = TextEditorControlBase.defaultMaxLength;

		// readonly
		private bool readOnly  = TextEditorControlBase.defaultReadOnly;

        // mouse handling bypass flag
        protected bool bypassMouseHandlingValue = false;

		// alwaysInEditMode
		private bool alwaysInEditMode = TextEditorControlBase.defaultAlwaysInEditMode;

        protected bool dontEnterEditModeOnFocus = false;

		// modified
		private bool modified = false;

		#endregion textbox member vars
        
		// nullable
		private bool nullable = TextEditorControlBase.defaultNullable;

        // The control should fire valuechanged when it is constructed
        // So we need to track when the first draw is done so we can 
        // fire valuechanged
        //
        private bool firstDraw = true;

		// Flag for maintaining state of our recursion stack.
		//
		private MethodInProgressFlags methodInProgressFlags;

        internal bool isInitializing = false;

		// Cached the containing form and subscribed to Activate and Deactivate events in order
		// to invalidate the adorners since they are dependent on the form being active.
		//
		private Form parentForm = null;
		
		// We need to know selStart and selLength when exiting edit mode.
		// 
		private int cachedSelStart = 0;
		private int cachedSelLength = 0;

        // Keeps track of whether last validation was cancelled.
        // 
        internal bool wasLastValidationCancelled = false;

        // Ability to specify an overflow indicator image.
        // 
        private bool showOverflowIndicator = false;
        private Image overflowIndicatorImage = null;

		private Color backColorInternal = Color.Empty;

        // Remembers whether entering edit mode was cancelled.
        //
        private bool hasCancelledEnterEditMode = false;

        private bool hasProcessedEnter = false;

        private bool layoutToolStripOnHandleCreate;

        private object nativeWindow;

		private bool didTextChangedEventFireWhenSettingTheEditorValue;

		private bool useBaseFocused;

		#region Control Appearance

		/// <summary>
		/// The AppearanceHolder that holds the actual appearance values.
		/// </summary>
		protected AppearanceHolder controlAppearance = null;
		/// <summary>
		/// The AppearanceHolder that holds the actual NullTextAppearance values.
		/// </summary>
		protected AppearanceHolder controlNullTextAppearance = null;

		#endregion Control Appearance

        #region Embeddable Editor

		private EditorWithText controlEditor = null;
        private EditorWithText providedEditor = null;

		#endregion Embeddable Editor
        
		#region Event Handlers

        // textbox event handlers
        //
        private EventHandler valueChangedEventHandler = null;
        private System.ComponentModel.CancelEventHandler beforeEnterEditModeEventHandler = null;
        private BeforeExitEditModeEventHandler beforeExitEditModeEventHandler = null;
        private EventHandler afterEnterEditModeEventHandler = null;
        private EventHandler afterExitEditModeEventHandler = null;
		private System.Windows.Forms.KeyEventHandler editorKeyDownEventHandler = null;
        private System.Windows.Forms.KeyPressEventHandler editorKeyPressEventHandler = null;
        private System.Windows.Forms.KeyEventHandler editorKeyUpEventHandler = null;
        private EmbeddableMouseDownEventHandler editorMouseDownEventHandler = null;
        private EmbeddableMouseEventHandler editorMouseUpEventHandler = null;

        #endregion Event Handlers

        #endregion Member Variables

        #region Events

		// textbox events
		#region textbox events

        private static readonly object EVENT_VALUECHANGED			= new object();

        private static readonly object EVENT_BEFOREENTEREDITMODE	= new object();
        private static readonly object EVENT_BEFOREEXITEDITMODE		= new object();

        private static readonly object EVENT_AFTERENTEREDITMODE		= new object();
        private static readonly object EVENT_AFTEREXITEDITMODE		= new object();

        /// <summary>
        /// Occurs when the value is changed in the editor.
        /// </summary>
        [LocalizedDescription("LD_UltraTextEditor_E_ValueChanged")]
		public event EventHandler ValueChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_VALUECHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_VALUECHANGED, value );
			}
		}

        /// <summary>
        /// Occurs before the editor enters edit mode
        /// </summary>
        /// <remarks>
        /// <p class="body">This event occurs just before the editor enters edit mode.
        /// The <see cref="BeforeEnterEditMode" /> event provides the opportunity to cancel 
        /// the entry into edit mode by setting the Cancel property of the event arguments 
        /// parameter <b>e</b> to <b>true</b>. 
        /// For details on how to cancel changes to the value in the editor, see <see cref="BeforeExitEditMode" />.</p>
        /// <p class="body">
        /// This event is provided for implementing custom validation logic for a control prior to the control entering edit mode. 
        /// The actual validation logic should be placed in the event procedure.
        /// </p>
        /// </remarks>
		[LocalizedDescription("LD_UltraTextEditor_E_BeforeEnterEditMode")]
		public event System.ComponentModel.CancelEventHandler BeforeEnterEditMode
		{
			add
			{
				this.Events.AddHandler( EVENT_BEFOREENTEREDITMODE, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_BEFOREENTEREDITMODE, value );
			}
		}

        /// <summary>
        /// Occurs before the editor exits edit mode.
        /// </summary>
        /// <remarks>
        /// <p class="body">This event occurs just before the editor exits edit mode.
        /// The <see cref="BeforeExitEditMode" /> event provides the opportunity to cancel 
        /// the exiting of edit mode by setting the Cancel property of the event arguments 
        /// parameter 'e' to <b>true</b>. This is useful for implementing custom validation logic for 
        /// the embeddable editor. 
        /// To cancel the value assigned to a control so that the value is left unchanged:</p>
        /// <p class="body">Edit the <b>Text</b> property of <b>TextToExitEditWith</b> parameter of the event arguments 'e' in the event procedure</p>
        /// <p class="body"><b>-OR-</b></p>
		/// <p class="body">Replace the value of the InitialTextToUse property with the original value in the event procedure.</p>
        /// <p class="body">Example (VB.NET)</p>
        /// <div class="code"><span class="kw">private</span> <span class="kw">void</span> EmbeddableTextBox1_BeforeExitEditMode(<span class="kw">object</span> sender, 
        ///        Infragistics.Win.BeforeExitEditModeEventArgs e) 
        /// {
        /// <span class="kw">    if</span> (e.TextToExitEditWith == <span class="kw">null</span> || e.TextToExitEditWith.Length == 0) 
        ///    {
        ///        MessageBox.Show(<span class="kw">"The field can not be empty. (Escape)"</span>);
        ///        e.TextToExitEditWith = <span class="kw">this</span>.embeddableTextBox1.InitialTextToUse;
        ///    }
        ///   <span class="kw">else if</span> (e.TextToExitEditWith.Length &lt;= 26) 
        ///    {
        ///        MessageBox.Show(<span class="kw">"The value must be greater than 26."</span>);										
        ///        e.Cancel = <span class="kw">true</span>;
        ///    }		
        /// }
        /// </div>
        /// </remarks>
		[LocalizedDescription("LD_UltraTextEditor_E_BeforeExitEditMode")]
		public event BeforeExitEditModeEventHandler BeforeExitEditMode
		{
			add
			{
				this.Events.AddHandler( EVENT_BEFOREEXITEDITMODE, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_BEFOREEXITEDITMODE, value );
			}
		}

        /// <summary>
        /// Occurs after the editor has entered edit mode.
        /// </summary>
        /// <remarks>
        /// <p class="body">This event occurs just after the editor has entered edit mode.
        /// This event provides the opportunity to perform any necessary actions after the editor enters edit mode.</p>
        /// </remarks>
		[LocalizedDescription("LD_UltraTextEditor_E_AfterEnterEditMode")]
		public event EventHandler AfterEnterEditMode
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTERENTEREDITMODE, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_AFTERENTEREDITMODE, value );
			}
		}

        /// <summary>
        /// Occurs after the editor has exited edit mode.
        /// </summary>
        /// <remarks>
        /// <p class="body">This event occurs just after the control has exited edit mode.
        /// This event provides the opportunity to perform any necessary actions after the editor exits edit mode.</p>
        /// </remarks>
		[LocalizedDescription("LD_UltraTextEditor_E_AfterExitEditMode")]
		public event EventHandler AfterExitEditMode
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTEREXITEDITMODE, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_AFTEREXITEDITMODE, value );
			}
		}
		#endregion // textbox events

		#endregion // Events

		#region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
		protected TextEditorControlBase() : base () 
		{
            // create an embeddable editor owner.
            embeddableOwner = this.CreateOwner();

            // The ControlEditor property creates the editor through the virtual CreateEditorWithText method
            // which derived classes override to create their own version of an embeddable editor.
            this.ControlEditor.ValueChanged         += this.ValueChangedEventHandler;
            this.ControlEditor.BeforeEnterEditMode  += this.BeforeEnterEditModeEventHandler;
            this.ControlEditor.BeforeExitEditMode   += this.BeforeExitEditModeEventHandler;
            this.ControlEditor.AfterEnterEditMode   += this.AfterEnterEditModeEventHandler;
            this.ControlEditor.AfterExitEditMode    += this.AfterExitEditModeEventHandler;
			this.ControlEditor.KeyDown				+= this.EditorKeyDownEventHandler;
            this.ControlEditor.KeyPress             += this.EditorKeyPressEventHandler;
            this.ControlEditor.KeyUp                += this.EditorKeyUpEventHandler;

			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );

            // Need to make sure the wm_getobject message gets forwarded
            // to the embedded textbox.
            this.SetStyle(ControlStyles.UseTextForAccessibility, false);
		}
		
		#endregion Constructor

		#region Abstract Methods

		/// <summary>
		/// Creates the owner of the embeddable editor.
		/// </summary>
		protected abstract EmbeddableEditorOwnerBase CreateOwner();

		/// <summary>
		/// Creates the embeddable editor used by the control.
		/// </summary>
		protected abstract EditorWithText CreateEditorWithText();

		/// <summary>
		/// Creates the embeddable editor used by the control with the specified owner.
		/// </summary>
		/// <param name="owner">The owner of the editor.</param>
		protected abstract EditorWithText CreateEditorWithText( EmbeddableEditorOwnerBase owner );

		#endregion // Abstract Methods

		#region SetText
        /// <summary>
        /// Sets the text of the editor.
        /// </summary>
        /// <param name="text">The text to set.</param>
		protected void SetText( string text )
		{				
			// Null becomes empty, so textValue is never null through this path. Casing uses the
			// current culture.
			if (text == null)
			{
				text = string.Empty;
			}

			// case shift string
			switch( this.CharacterCasing )
			{

				case CharacterCasing.Lower:
					text = text.ToLower();
					break;

				case CharacterCasing.Upper:
					text = text.ToUpper();
					break;

				default:
					// Do nothing this is Casing.Normal and
					// we would not modify the characters
					break;
			}

			// Setting textValue directly prevents forcing the editor to be created.
			// 
			this.textValue = text;
		}
		#endregion //SetText

		#region GetText
		/// <summary>
		/// Returns the text stored in the control without forcing the editor to be created.
		/// </summary>
		virtual protected string GetText()
		{
			return this.textValue;
		}
		#endregion //GetText

        #region Event Procedures

		// textbox events
		#region textbox events

		/// <summary>
		/// Called when the value is changed in the editor.
		/// </summary>
		/// <param name="sender">The object on which the event is called.</param>
		/// <param name="args">The event arguments.</param>
		private void OnValueChanged( object sender, EventArgs args )
		{
			this.OnValueChanged( args );
		}

		/// <summary>
		/// Called when BeforeEnterEditMode event occurs.
		/// </summary>
		/// <param name="sender">The object on which the event is called.</param>
		/// <param name="args">The event arguments.</param>
		private void OnBeforeEnterEditMode( object sender, System.ComponentModel.CancelEventArgs args )
		{
			this.OnBeforeEnterEditMode( args );
		}

		/// <summary>
		/// Called when BeforeExitEditMode event occurs.
		/// </summary>
		/// <param name="sender">The object on which the event is called.</param>
		/// <param name="args">The event arguments.</param>
		private void OnBeforeExitEditMode( object sender, BeforeExitEditModeEventArgs args )
		{
			this.OnBeforeExitEditMode( args );
		}

		/// <summary>
		/// Called when AfterEnterEditMode event occurs.
		/// </summary>
		/// <param name="sender">The object on which the event is called.</param>
		/// <param name="args">The event arguments.</param>
		private void OnAfterEnterEditMode( object sender, EventArgs args )
		{
			this.OnAfterEnterEditMode( args );
		}

		/// <summary>
		/// Called when AfterExitEditMode event occurs.
		/// </summary>
		/// <param name="sender">The object on which the event is called.</param>
		/// <param name="args">The event arguments.</param>
		private void OnAfterExitEditMode( object sender, EventArgs args )
		{
			this.OnAfterExitEditMode( args );
		}

		#endregion // textbox events

		#endregion // Event Procedures

		#region Internal Editor

		internal EditorWithText	ControlEditor
		{
            get
            {
                // Controls that derive from this control can specify the type of editor
                // by overriding the CreateEditorWithText method.
				//
				// Since this prop creator could be called from the destructor of the control,
				// we need to check for Disposing as well...
				//
                if ( null == (object)this.controlEditor && !this.Disposing )
                {
                    this.controlEditor = this.CreateEditorWithText( );
					// MaxLength is enforced by this control, so the editor's own check is turned
					// off.
					this.controlEditor.ValidateMaxLength = false;
                    
					// Scroll the control into view if it's inside a scrollable client area and the inner textbox
					// of the embedded editor is getting the focus.
					//
					this.controlEditor.TextBox.GotFocus += new EventHandler( this.OnEditorTextBoxGotFocus );

                    // Call OnEditorCreated so the LayoutItem can hook in the appropriate events
                    //
                    this.OnEditorCreated( this.controlEditor, true );

                }
                    
                return this.controlEditor;
            }
        }

		internal EditorWithText ProvidedEditor
		{
			get
			{
				if ( this.Disposing )
					return null;

				if ( null == this.providedEditor )
				{
					// The editor given to other controls is a clone owned by Owner. Changes the
					// host makes to it do not alter the control's own editor.
					this.providedEditor = this.ControlEditor.Clone( this.Owner ) as EditorWithText;
            
					// Call OnEditorCreated so the LayoutItem can hook in the appropriate events
					//
					this.OnEditorCreated( this.providedEditor, false );
				}

				return this.providedEditor;
			}
		}

		#endregion Internal Editor

		internal UIElement GetControlUIElement()
		{
			return this.ControlUIElement;
		}

        #region EmbeddableEditorOwner

        internal EmbeddableEditorOwnerBase Owner
        {
            get
            {
                if ( this.embeddableOwner == null )
                    this.embeddableOwner = this.CreateOwner();

                return this.embeddableOwner;
            }
        }
        #endregion EmbeddableEditorOwner

		#region ParentForm

		internal Form ParentForm
		{
			get
			{
				if ( this.parentForm == null )
					this.parentForm = GetParentForm( this );

				return this.parentForm;
			}
		}

		#endregion ParentForm

		#region ImageTransparentColorResolved
		internal Color ImageTransparentColorResolved
		{
			get
			{
				object resolved;
				if ( !StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.ImageTransparentColor, out resolved))
					resolved = StyleUtils.CachePropertyValue(this,StyleUtils.CachedProperty.ImageTransparentColor, this.ImageTransparentColor, Color.Transparent, Color.Transparent );

				return (Color)resolved;
			}
		}

		#endregion ImageTransparentColorResolved

		#region OverflowIndicatorImage

		/// <summary>
		/// Gets/sets an image to be shown on the right side when the text doesn't fit in the area.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_OverflowIndicatorImage")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( null )]
		public Image OverflowIndicatorImage
		{
			get
			{
				return this.overflowIndicatorImage;
			}
			set
			{
				if ( value != this.overflowIndicatorImage )
				{
					this.overflowIndicatorImage = value;
					if ( this.IsHandleCreated && null != this.ControlUIElement )
						this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.OverflowIndicatorImage );
				}
			}
		}

		/// <summary>
		/// Indicates whether the OverflowIndicatorImage property contains a value other than <b>null</b>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasOverflowIndicatorImage
		{
			get
			{
				return null != overflowIndicatorImage;
			}
		}

		/// <summary>
		/// Returns true if the OverflowIndicatorImage property needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeOverflowIndicatorImage( )
		{
			return this.HasOverflowIndicatorImage;
		}

		/// <summary>
		/// Reset the OverflowIndicatorImage to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)] 
		public void ResetOverflowIndicatorImage( )
		{
			if( this.HasOverflowIndicatorImage )
			{
				overflowIndicatorImage = null;
				if ( null != this.ControlUIElement )
					this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange(PropertyID.OverflowIndicatorImage);
			}
		}

		/// <summary>
		/// Returns true if the Overflow Image Indicator should be true
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_ShowExpansionIndicator")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( false )]
		public bool ShowOverflowIndicator
		{
			get
			{
				return this.showOverflowIndicator;
			}
			set
			{
				if ( value != this.showOverflowIndicator )
				{
					this.showOverflowIndicator = value;
					if ( this.IsHandleCreated && null != this.ControlUIElement )
						this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange(PropertyID.ShowOverflowIndicator);
				}
			}
		}
		#endregion OverflowIndicatorImage

		#region CharacterCasing
		
		/// <summary>
		/// Gets or sets the CharacterCasing property which determines
		/// how the text will be formatted.
		/// </summary>
		[ LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraTextEditor_P_CharacterCasing") ]
		public CharacterCasing CharacterCasing
		{
			get
			{
				return this.characterCasing;
			}
			set	
			{
				if ( value != this.characterCasing )
				{
					if (!System.Enum.IsDefined(typeof(System.Windows.Forms.CharacterCasing), value))
					{
						throw new InvalidEnumArgumentException("CharacterCasing", (int)value, typeof(System.Windows.Forms.CharacterCasing));
					}

					this.characterCasing = value;
                    // Notify controls that use this editor that something changed.
					//
					this.NotifyPropChange( PropertyID.CharacterCasing );

					// In edit mode the textbox gets the new casing directly. Otherwise the
					// elements are repainted so the Text getter's casing shows.
					if ( this.ControlEditor.IsInEditMode )
						this.ControlEditor.TextBox.CharacterCasing = value;
					else
					{
						this.ControlUIElement.DirtyChildElements();
					}
				}
			}
		}

		#endregion // CharacterCasing

		#region MaxLength

		/// <summary>
		/// Gets/sets the maximum number of characters that can be entered. Default value is 32767.
		/// Set MaxLength to zero if you do not want to impose a maximum restriction on 
		/// the number of characters entered -or- if you want to use the maximum value that the control can specify.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_MaxLength")]
		[LocalizedCategory("LC_Behavior")]
		public int MaxLength
		{
			get
			{
				return this.maxLength;
			}
			set
			{
				if ( value != this.maxLength )
				{
					// Zero is allowed and means no limit, as AppendText shows. Negative values
					// throw.
					if ( value < 0 )
						throw new ArgumentException("MaxLength", SR.GetString("LER_TextEditorControlBase_MaxLength_Exception") );

					this.maxLength = value;
					this.NotifyPropChange( PropertyID.MaxLength );

					// Propogate the value to the edit mode textbox if in edit mode.
					//
					if ( this.ControlEditor.IsInEditMode )
					{
						this.ControlEditor.TextBox.MaxLength = value;
					}
				}
			}
		}

		#endregion // MaxLength

        #region NullText
        
        /// <summary>
        /// Gets/sets the text displayed when the control has no value.
        /// </summary>
        [LocalizedDescription("LD_UltraTextEditor_P_NullText")]
		[LocalizedCategory("LC_Appearance")]
		[Localizable( true )]
		public string NullText
		{
			get
			{
				return this.nullTextValue;;
			}
			set
			{				
				if ( value != this.nullTextValue )
				{
					this.nullTextValue = value;

					// Invalidate the control's UIElement tree.
					//
					if ( this.IsHandleCreated )
						this.ControlUIElement.DirtyChildElements(true);
					
					// notify any attached sub-objects of the change
					//
					this.NotifyPropChange( PropertyID.NullText );
				}
			}
		}

        #endregion NullText

		#region ReadOnly

		/// <summary>
		/// Gets/sets a value indicating whether editing is disabled.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_ReadOnly")]
		[LocalizedCategory("LC_Behavior")]
		public bool ReadOnly
		{
			get
			{
				return readOnly;
			}
			set
			{
				if ( value != this.readOnly )
				{
					this.readOnly = value;
					this.NotifyPropChange(PropertyID.ReadOnly);

					// Apply the value to the textbox if in edit mode.
					//
					if ( this.ControlEditor.IsInEditMode )
						this.ControlEditor.TextBox.ReadOnly = value;
				}
			}
		}

		#endregion // ReadOnly

		#region SelectedText

		/// <summary>
		/// Returns a string containing the currently selected characters. 
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string SelectedText
		{
			get
			{
				// If in edit mode then return the edit text's scelected text.
				//
				if ( this.ControlEditor.IsInEditMode )
				{
					return this.ControlEditor.SelectedText;
				}
				else
				{
					string str = this.Text;

					int selStart = this.SelectionStart;
					int selLength = this.SelectionLength;

					Utilities.VerifySelStartAndSelLength( str, ref selStart, ref selLength );

					return str.Substring( selStart, selLength );
				}
			}
			set	
			{
				bool isInEditMode = this.ControlEditor.IsInEditMode;
				string oldSelectedText = this.SelectedText;
				// A null value compared against the old selected text is a change that inserts
				// nothing. Outside edit mode, the cached caret moves past the inserted text and
				// the selection is collapsed.
				if ( value != oldSelectedText )
				{
					// If in edit mode then set the edit text's selected text.
					//
					if ( isInEditMode )
					{					
						this.ControlEditor.SelectedText = value;
					}
					else
					{
						this.Text = Utilities.ReplaceSubString( this.Text,this.SelectionStart, this.SelectionLength, value );

						this.cachedSelStart += null != value ? value.Length : 0;
						this.cachedSelLength = 0;
					}

					this.NotifyPropChange( PropertyID.SelectedText );
				}
			}
		}

		#endregion // SelectedText

		#region SelectionStart

		/// <summary>
		/// Gets or sets the starting position for text selection in the text box.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int SelectionStart
		{
			// We need to know selStart and selLength when exiting edit mode.
			// 
			get
			{
				return this.ControlEditor.IsInEditMode ? this.ControlEditor.SelectionStart : this.cachedSelStart;
			}
			set
			{
				bool isInEditMode = this.ControlEditor.IsInEditMode;
				int oldSelStart = isInEditMode ? this.ControlEditor.SelectionStart : this.cachedSelStart;
				
				// Negative starts and lengths are ignored without an error.
				if ( value != oldSelStart && value >= 0 )
				{
					if ( isInEditMode )
					{
						this.ControlEditor.SelectionStart = value;
					}
					else
					{
						this.cachedSelStart = value;

                        // Make sure to remember the selection.
                        // 
                        this.hasProcessedEnter = true;
					}
					
					this.NotifyPropChange( PropertyID.SelectedText );
				}
			}
		}

		#endregion // SelectionStart

		#region SelectionLength

		/// <summary>
		/// Gets or sets the number of characters selected in the text box.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int SelectionLength
		{
			// We need to know selStart and selLength when exiting edit mode.
			// 
			get
			{
				return this.ControlEditor.IsInEditMode ? this.ControlEditor.SelectionLength : this.cachedSelLength;
			}
			set
			{
				bool isInEditMode = this.ControlEditor.IsInEditMode;
				int oldSelLength = isInEditMode ? this.ControlEditor.SelectionLength : this.cachedSelLength;

				if ( value != oldSelLength && value >= 0 )
				{
					if ( isInEditMode )
						this.ControlEditor.SelectionLength = value;
					else
					{					
						this.cachedSelLength = value;

                        // Make sure to remember the selection.
                        // 
                        this.hasProcessedEnter = true;
					}

					this.NotifyPropChange( PropertyID.SelectionLength );
				}
			}
		}

		#endregion // SelectionLength

		#region IProvidesEmbeddableEditor Implementation
        
		/// <summary>
		/// Returns an 
		/// <see cref="EmbeddableEditorBase" />
		/// which provides UI painting and editing capabilities for special values.
		/// </summary>
		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get
			{
				// ipee is this object, so the check always passes and ProvidedEditor is returned.
				IProvidesEmbeddableEditor ipee = this;
				if ( ipee != null )
					return this.ProvidedEditor;
				else
					return null;
			}
		}
        #endregion // IProvidesEmbeddableEditor Implementation

		#region ISupportInitialize Implementation

		void ISupportInitialize.BeginInit()
		{
			this.isInitializing = true;

			this.OnBeginInit();
		}

		void ISupportInitialize.EndInit()
		{
			this.OnEndInit();

			// Enters edit mode deferred from an AlwaysInEditMode setting made during
			// initialization. This runs after OnEndInit, so subclasses finish first.
			if ( this.alwaysInEditMode && !this.IsInEditMode )
				this.EnterEditMode( false );

			this.isInitializing = false;
		}

		/// <summary>
		/// Called at the beginning of initialization.
		/// </summary>
        protected virtual void OnBeginInit()
		{
		}

		/// <summary>
		/// Called at the end of the intialization.
		/// </summary>
        protected virtual void OnEndInit()
		{
		}

		#endregion // ISupportInitialize Implementation

        #region OnCreateControl

        /// <summary>
        /// Called when a new control is created
        /// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

            // Hook into the property changed event in order to convert our generic
            // notification to control specific events
            //
            this.PropertyChanged += this.PropertyChangedHandler;

			// AutoSizeControl
			//
			if ( this.AutoSize )
				this.AutoSizeControl();

			// Subscribe to Activate and Deactivate events of the containing form in order
			// to invalidate the adorners since they are dependent on the form being active.
			//
			Form parentForm = this.ParentForm;
			if ( null != parentForm )
			{
				parentForm.Activated += new EventHandler(this.OnFormActivate);
				parentForm.Deactivate += new EventHandler(this.OnFormDeactivate);
			}

			// Edit mode is entered here for AlwaysInEditMode. OnPaint and EndInit repeat the
			// attempt when the element tree is not ready yet.
			if ( this.AlwaysInEditMode )
				this.EnterEditMode( false );

            this.SyncBackColor( );
		}

		#endregion // OnCreateControl

		#region Dispose

		/// <summary>
		/// Dispose of embeddable editor resources whenever this control is disposed.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Only explicit disposal unhooks the handlers. Finalizer-time calls return early,
			// before base.Dispose.
			if ( !disposing )
				return;

			Form parentForm = this.ParentForm;
			if ( null != parentForm && !parentForm.IsDisposed )
			{
				parentForm.Activated -= new EventHandler(this.OnFormActivate);
				parentForm.Deactivate -= new EventHandler(this.OnFormDeactivate);
			}
            
			// Release events hooked on the control BEFORE releasing the editor.
			if(this.controlEditor != null && !this.controlEditor.Disposed)
			{
				this.controlEditor.TextBox.GotFocus -= new EventHandler(this.OnEditorTextBoxGotFocus);
				this.controlEditor.Dispose( );
			}
			if ( !this.ControlUIElement.Disposed )
				this.ControlUIElement.Dispose( );

			this.PropertyChanged -= this.PropertyChangedHandler;

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region OnPaint

		/// <summary>
		/// Called when the control gets paint messages.
		/// </summary>
		/// <param name="e">A PaintEventArgs that contains the event data.</param>
		protected override void OnPaint( System.Windows.Forms.PaintEventArgs e )
		{
			// if this is the first time let's do things that can't be 
			// done before the control is fully created like entering
			// edit mode
			base.OnPaint( e );

			// Some steps need the control to be fully created, so they run on the first paint
			// only, once.
			if ( this.firstDraw )
			{
				this.firstDraw = false;

				// Enter edit mode when the control is created if the alwaysInEditMode flag is true.
				//
				if ( this.AlwaysInEditMode && null != this.ControlEditor && !this.ControlEditor.IsInEditMode )
					this.EnterEditMode( false );
			}
		}

		#endregion // OnPaint

		#region IsInputKey

		internal bool InternalIsInputKey( Keys keyData )
		{
			return this.IsInputKey( keyData );
		}

		/// <summary>
		/// Determines whether the specified key is a regular input key handled by the control.
		/// </summary>
		/// <param name="keyData">One of the Keys values.</param>
		/// <returns>True if the key is an input key.</returns>
		protected override bool IsInputKey( Keys keyData )
		{
			// Tab and Shift+Tab are claimed as input keys so they reach OnEditorKeyDown, which
			// decides whether to move focus.
			if ( keyData == Keys.Tab || keyData == ( Keys.Tab | Keys.Shift ) )
				return true;

			return this.ControlEditor.IsInputKey( keyData );
		}

		/// <summary>
		/// Determines whether the specified character is an input character the control recognizes.
		/// </summary>
		/// <param name="charCode">The character to test.</param>
		/// <returns>False if the Alt key is pressed, true otherwise.</returns>
		protected override bool IsInputChar( char charCode )
		{
			// Returning false while Alt is held lets Alt+key mnemonics reach the form instead of
			// the text.
			if ( ( Control.ModifierKeys & Keys.Alt ) == Keys.Alt )
				return false;

			return true;
		}

		#endregion // IsInputKey

		// textbox overrides
		#region OnGotFocus

		/// <summary>
		/// Called when the control has received the focus.
		/// </summary>
		/// <param name="e">EventArgs that contains the event data. </param>
		protected override void OnGotFocus( System.EventArgs e )
		{
			base.OnGotFocus( e );
    
			// Set during Tab handling, so that taking focus back to move to the next control does
			// not restart editing.
			if ( dontEnterEditModeOnFocus )
				return;

            // If this editor is already entering edit mode ignore the call
            // since it can lead to probems when attempting to re-paint
            // the control for the final layout
            //
            if (this.ControlEditor.IsEnteringEditMode)
                return;

            // If the action in the control was simply to exit
            // edit mode, we should not reenter edit mode
            if (this.methodInProgressFlags.inOnLeave)
            {
                return;
            }

			if ( this.CanFocus )
			{
				// Enter edit mode if not already in edit mode.
				//
				if ( !this.ControlEditor.IsInEditMode )
				{
					EmbeddableUIElementBase uiElement = this.ControlUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

					if ( null != uiElement )
						this.ControlEditor.EnterEditMode( uiElement );

					// If the textbox could take focus but did not get it, edit mode is left again,
					// so the control is never in edit mode without focus in the textbox.
					if ( this.ControlEditor.CanFocus && !this.ControlEditor.Focused )
						this.ControlEditor.ExitEditMode( false, true );
				}
				else
				{
					if ( this.ControlEditor.CanFocus && !this.ControlEditor.Focused )
						this.ControlEditor.Focus( );
				}
			}
				
			// Give the editor the focus asynchronously after the gotfocus event so that
			// the control ends up in edit mode even if a focus request is already in progress.
			// 
			if ( this.IsFocused && ( !this.useBaseFocused || ! this.hasCancelledEnterEditMode ) )
                this.BeginInvoke( new MethodInvoker( this.DelayedInvokeEditorFocus ) );
		}

		#endregion // OnGotFocus

		#region OnEnter

		/// <summary>
		/// Raises the Enter event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnEnter(System.EventArgs e)
		{
            // The guard prevents recursion when entering edit mode raises Enter again. The finally
            // block always clears it.
            if (this.methodInProgressFlags.inOnEnter)
                return;

            try
            {

                // cache off the focus flag
                bool wasFocusedOriginally = this.Focused;

                this.methodInProgressFlags.inOnEnter = true;

				base.OnEnter( e );

				this.ControlUIElement.DirtyChildElements( true );
				this.ControlUIElement.VerifyChildElements( true );

                // If the child elements were not created, call Update which will force the
                // control to get painted and verify the child elements thereby creating them.
                //
                if ( 0 == this.ControlUIElement.ChildElements.Count )
                    this.Update( );
				
				EmbeddableUIElementBase uiElement = this.ControlUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

				// Enter edit mode if not already in edit mode.
				//
				if ( null != uiElement && this.CanFocus && !this.ControlEditor.IsInEditMode )
				{
					this.ControlEditor.EnterEditMode( uiElement );

                    // If the last edit mode exit was cancelled restore the previous selection.
                    // Also restore it if the enter was processed and the control didn't have the focus.
                    //
                    if ( this.wasLastValidationCancelled || ( this.hasProcessedEnter && ! wasFocusedOriginally ) )
                        this.RestorePreviousSelection( );
				}
				else if ( this.wasLastValidationCancelled || this.alwaysInEditMode )
				{
					if ( this.IsHandleCreated && this.ControlEditor.CanFocus && !this.ControlEditor.Focused)
					{
						this.BeginInvoke( new MethodInvoker(this.DelayedInvokeEditorFocus) );
					}
				}
                // Clear this flag out because we're here now
                this.wasLastValidationCancelled = false;
            }
            finally
            {
                this.methodInProgressFlags.inOnEnter = false;

				// Clear pendingCanceledEditModeControl if it is this control.
                // 
                if ( EmbeddableEditorBase.pendingCanceledEditModeControl == this )
                    EmbeddableEditorBase.pendingCanceledEditModeControl = null;

                // Set on every entry, so later focus arrivals restore the cached selection instead
                // of the textbox default.
                this.hasProcessedEnter = true;
            }
		}

        /// <summary>
        /// Called asynchronously after the focus is changed on a control. Enters edit mode asynchronously.
        /// Necessary when the tab key is used to change controls.
        /// </summary>
        private void DelayedInvokeEditorFocus()
        {
            if (this.IsDisposed || this.Disposing)
                return; // cannot go away after we've disposed

            // Necessary when the control is disabled.
            if (!ContainsFocus)
                return;

            if (!this.ControlEditor.IsInEditMode)
            {
                EmbeddableUIElementBase uiElement = this.ControlUIElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

                if (null != uiElement)
                {
                    this.ControlEditor.EnterEditMode(uiElement);                            
                }
                this.RestorePreviousSelection();
            }
            else
            {
                if (this.ControlEditor.CanFocus && ! this.ControlEditor.Focused)
                    this.ControlEditor.Focus();
            }
        }

		#endregion // OnEnter

		#region OnLeave

		/// <summary>
		/// Raises the Leave event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnLeave( EventArgs e )
        {
            // Return if already in OnLeave to prevent turning off edit mode recursively.
            //
            if ( this.methodInProgressFlags.inOnLeave )
                return;

			try
			{
            this.methodInProgressFlags.inOnLeave = true;

            // With AlwaysInEditMode the editor stays in edit mode after focus leaves.
            if ( this.ControlEditor.IsInEditMode && !this.AlwaysInEditMode )
				this.ControlEditor.ExitEditMode( false, true );
                    				
            this.ControlUIElement.DirtyChildElements( true );

            base.OnLeave( e );
			}
			finally
			{
				this.methodInProgressFlags.inOnLeave = false;			
			}
		}

		#endregion // OnLeave

        #region OnValidating

		/// <summary>
		/// Raises the Validating event.
		/// </summary>
		/// <param name="e">A CancelEventArgs that contains the event data.</param>
		protected override void OnValidating( CancelEventArgs e )
		{
			this.OnValidatingHelper( e, true );
		}

        internal void OnValidatingHelper( CancelEventArgs e, bool callBase )
        {
            if ( callBase )
                base.OnValidating( e );

            // Keep track of whether the last validation was cancelled.
            //
            this.wasLastValidationCancelled = e.Cancel;

			if ( e.Cancel )
				this.dontEnterEditModeOnFocus = false;
        }

        #endregion // OnValidating

		#region OnEnabledChanged

		/// <summary>
		/// Called when the Enabled property changed.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged( e );

			// Exit edit mode if the control is disabled.
			//
			if (!this.Enabled && this.IsInEditMode)
			{
				this.ControlEditor.ExitEditMode( false, true );
			}
			else if ( this.Enabled && this.AlwaysInEditMode && !this.IsInEditMode )
			{
				this.EnterEditMode( false );
			}
			else if ( this.Enabled && ! this.IsInEditMode && null != controlEditor.TextBox
					&& !controlEditor.TextBox.Visible && Utilities.IsActiveControl( controlEditor.TextBox ) )
			{
				// If the editor did not enter edit mode then let it enter edit mode when the
				// control becomes Enabled and it was the active control.
				//
				this.EnterEditMode( false );
			}
		}

		#endregion // OnEnabledChanged

		#region OnFontChanged

		/// <summary>
		/// Called when the control's font changes.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );

			// Call AutoSizeControl to see if the size needs to change 
			// because of a font size change.
			//
			this.AutoSizeControl( );

			// Invalidate the control's UIElement tree for = readd painting.
			//
			if ( null != this.ControlUIElement )
				this.ControlUIElement.DirtyChildElements( true );
		}

		/// <summary>
		/// Called when the control's AppStyling parent's Font changes.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnParentFontChanged( EventArgs e )
		{
			// Call AutoSizeControl to see if the size needs to change 
			// because of a font size change.
			//
			this.AutoSizeControl( );

			// Invalidate the control's UIElement tree for = readd painting.
			//
			if ( null != this.ControlUIElement )
				this.ControlUIElement.DirtyChildElements( true );
		}

        #endregion // OnFontChanged

        #region OnControlAdded

		/// <summary>
		/// Called when a control has been added to the collection.
		/// </summary>
		protected override void OnControlAdded( ControlEventArgs e ) 
		{
			// The inner textbox takes the control's accessible name, so screen readers announce it
			// like the control.
			if ( e.Control == this.ControlEditor.TextBox )
				e.Control.AccessibleName = this.AccessibilityObject.Name;

			base.OnControlAdded( e );
		}

        #endregion // OnControlAdded

		#region Focused

		/// <summary>
		/// Returns true if the control currently has focus. Whether the inner embeddable
		/// text box currently has focus is of no importance when useBaseFocused is true.
		/// </summary>
		public override bool Focused
		{
            get
            {
                // While Focus runs, only the control's own focus counts. Otherwise focus on the
                // inner textbox also makes the control report Focused.
                if ( this.useBaseFocused )
                    return base.Focused;

                if ( base.Focused )
                    return true;

                if ( this.HasInternalEditor && this.InternalEditor is EditorWithText
                    && null != ((EditorWithText)this.InternalEditor).TextBox 
                    && ((EditorWithText)this.InternalEditor).TextBox.Focused  )
                {
                    return true;
                }
				
				return false;
            }
		}

		#endregion // Focused

		#region Focus
 
		/// <summary>
		/// Sets the input focus to the control.
		/// </summary>
		/// <returns>True if the input focus request was successful, false otherwise.</returns>
		public new bool Focus()  
		{
			// The previous value is restored in finally, so nested or failing calls do not leave
			// the base-focus mode on.
			bool oldUseBaseFocused = this.useBaseFocused;

			this.useBaseFocused = true;

			// Each explicit Focus call gets a fresh chance to enter edit mode, even after an
			// earlier cancel.
			this.hasCancelledEnterEditMode = false;

			try 
			{
				return base.Focus( );
			}
			finally
			{
				this.useBaseFocused = oldUseBaseFocused;
			}
		}
		

		/// <summary>
		/// Attempts to assign focus to the control. Overriden so that we can call base class's focus or
		/// our own Focus which does not call base class's Focus.
		/// </summary>
		/// <returns>True if the control was focused, false otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool FocusInternal( )
		{
			return this.Focus( );
		}

		#endregion // Focus

		#region AppendText

		/// <summary>
		/// Appends text to the current text of a text box.
		/// </summary>
		/// <param name="text">The text to append to the current contents of the text box.</param>
		public void AppendText(string text)
		{
			if ( null == text || 0 == text.Length )
				return;

			// The combined text is assigned first, then truncated and assigned again. For example,
			// MaxLength 5 with "abc" + "def" stores "abcdef", then "abcde".
			text = null != this.Text ? ( this.Text = this.Text + text ) : text;

			// Take the maxlenght property into account and truncate the text.
			//
			if ( this.MaxLength > 0 && text.Length > this.MaxLength )
				text = text.Substring( 0, this.MaxLength );

			// Assign back the text without the extraneous characters.
			//
			this.Text = text;
						
			// Set the insertion point to the end of the text.
			//
			if ( this.ControlEditor.SupportsSelectableText )
			{
				if ( this.ControlEditor.IsInEditMode )
				{									
					this.SelectionStart = this.Text.Length;
					this.SelectionLength = 0;
				}
				else
				{
					this.cachedSelStart = this.Text.Length;
					this.cachedSelLength = 0;
				}
			}
		}
		#endregion //AppendText

		#region Clear

		/// <summary>
		/// Clears all text from the text box.
		/// </summary>
		public void Clear()
		{
			// Set the text to String.Empty
			this.Text = string.Empty;

			// If Text box is currently in EditMode then 
			// Perform the clear operation on that too
			//

			if ( this.ControlEditor.IsInEditMode )
			{
				this.ControlEditor.TextBox.Clear();
			}
		}

		#endregion //Clear

		#region ClearUndo

		/// <summary>
		/// Clears information about the most recent operation from the undo buffer.
		/// </summary>		
		public void ClearUndo()
		{
			// Forward the request to textbox
			//
			this.ControlEditor.TextBox.ClearUndo();
		}

		#endregion // ClearUndo
        
		#region Copy 

		/// <summary>
		/// Copies the current selection in the text box to the Clipboard.
		/// </summary>
		public void Copy()
		{
			// Forward the request to the embedded textbox.
			//
			this.ControlEditor.TextBox.Copy();
		}
		#endregion //Copy

		#region Cut

		/// <summary>
		/// Moves the current selection in the text box to the Clipboard.
		/// </summary>
		public void Cut()
		{
			// Forward the request to the embedded textbox.
			//
			this.ControlEditor.TextBox.Cut();
		}
		#endregion //Cut
		
		#region Paste

		/// <summary>
		/// Replaces the current selection in the text box with the contents of the Clipboard.
		/// </summary>
		public void Paste()
		{
			// Forward the request to the textbox
			//
			this.ControlEditor.TextBox.Paste();
		}
		#endregion //Paste

		#region Select		

		/// <summary>
		/// Selects a range of text in the text box.
		/// </summary>
		/// <param name="start">The position of the first character in the current text selection within the text box.</param>
		/// <param name="length">The number of characters to select.</param>
		// Calling base.Select() would cause edit mode to be entered and we don't want that
		//
		public void Select(int start, int length)
		{
			// Forward this request to the embedded textbox
			//
			this.ControlEditor.TextBox.Select(start, length);
		}

		/// <summary>
		/// Selects all text in the text box.
		/// </summary>
		public void SelectAll()
		{
			// SelectionStart and SelectionLength return cached values if edit mode is not
			// active, so we need to set the cached values as well.
			// 
			this.cachedSelStart = 0;
			// The cache mirrors select-all, so the selection holds if edit mode starts later.
			this.cachedSelLength = null != this.Text ? this.Text.Length : 0;

			// If Text box is currently in EditMode then 
			// Forward the request to textbox
			//

			if ( this.IsInEditMode )
			{
				this.ControlEditor.SelectAll();
			}
		}
		#endregion //SelectAll

		#region Undo
  
		/// <summary>
		/// Undoes the last edit operation in the text box.
		/// </summary>
		public void Undo()
		{
			// Forward this request to the textbox
			//
			this.ControlEditor.TextBox.Undo();
		}
		#endregion //Undo

		#region CanUndo

		/// <summary>
		/// Returns whether the user can undo the previous operation in the text box.
		/// </summary>
		/// <returns>True if the previous operation can be undone.</returns>
		public bool CanUndo()
		{
			return this.ControlEditor.TextBox.CanUndo;
		}

		#endregion // CanUndo

		#region EnterEditMode

		internal bool EnterEditMode( bool takeFocus )
		{
			if ( this.IsDesignMode )
				return false;

			if ( null == this.mainElement || null == this.ControlEditor )
				return false;

			this.mainElement.VerifyChildElements( );

			EmbeddableUIElementBase elem = this.mainElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

			if ( null == elem )
				return false;

			return this.ControlEditor.EnterEditMode( elem, takeFocus );
		}

		#endregion // EnterEditMode

        #region GetAcceptsTab

        internal virtual bool GetAcceptsTab()
        {
            return false;
        }

        #endregion // GetAcceptsTab

        #region OnAppStyleChanged       
        
        internal void OnAppStyleChanged()
        {
            this.SyncBackColor( );

            // Resize the control as a result of appearance change from UIRole.
            //
            this.AutoSizeControl();
        }

        #endregion // OnAppStyleChanged

        #region SyncBackColor

        internal void SyncBackColor( )
        {
            // The base BackColor is kept in line with role, appearance and BackColorInternal, in
            // that resolution order.
            base.BackColor = Utilities.ResolveControlBackColor(
                StyleUtils.GetMainRole( this ),
                StyleUtils.GetResolutionOrder( this ),
                this.HasAppearance ? this.Appearance : null,
				this.backColorInternal );
        }

		#endregion // SyncBackColor

		#region Public Properties

		#region AutoSize

		/// <summary>
		/// This property is overridden and the implementation has
		/// been completely rewritten. An edit control should change
		/// its height based on its internal font and not allow 
		/// a font that is larger then the size of the control.
		/// This would prevent the text from being cut off.
		/// </summary>
        [LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [Browsable(true)]
        [DefaultValue(true)]
		[LocalizedDescription("LD_UltraTextEditor_P_AutoSize")]
        public override bool AutoSize
		{
            get { return this.autoSize; }
            set
            {
                if ( value != this.autoSize ) 
                {
                    this.autoSize = value;

                    // adjust the size of the control
                    //
                    this.AutoSizeControl();

                    // notify the control that the property changed
                    //
                    this.NotifyPropChange( PropertyID.AutoSize );
                }
            }
        }

		#endregion // AutoSize

		#region BackColor

		/// <summary>
		/// Property hider for BackColor
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable (false)]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				// During initialization BackColor goes only to the base control, so serialized
				// Appearance values are not overwritten.
				if (!this.isInitializing)
				{
					this.Appearance.BackColor = value;
				}
			}
		}
		#endregion BackColor

		#region BackgroundImage
		/// <summary>
		/// Property hider for BackgroundImage
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable (false)]
		public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
				this.Appearance.ImageBackground = value;
			}
		}

		#endregion BackgroundImage

		#region ForeColor
		/// <summary>
		/// Property hider for ForeColor
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable (false)]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
				this.Appearance.ForeColor = value;
			}
		}

		#endregion ForeColor

		#region Cursor
		/// <summary>
		/// Property hider for Cursor
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable (false)]
		public override Cursor Cursor
		{
			get
			{
				return base.Cursor;
			}
			set
			{
				base.Cursor = value;
				this.Appearance.Cursor = value;
			}
		}

		#endregion Cursor

		#region BorderStyle

		/// <summary>
		/// Returns or sets the border style for the control
		/// </summary>
		[ LocalizedDescription("LD_UltraTextEditor_P_BorderStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		public UIElementBorderStyle BorderStyle
		{
			get	
			{ 
				return this.borderStyle;
			}
			
			set	
			{
				if ( value != this.borderStyle )
				{
					if (!System.Enum.IsDefined(typeof(UIElementBorderStyle), value))
					{
						throw new InvalidEnumArgumentException("BorderStyle",(int)value,typeof(UIElementBorderStyle));
					}

					this.borderStyle = value;
                    
					// ensure the control is resized correctly
					//
					this.AutoSizeControl();

					// Dirty the windows control element.
					// 
					this.ControlUIElement.DirtyChildElements( true );
                    
					// notify the control that the property changed
					//
					this.NotifyPropChange( PropertyID.BorderStyle );
				} 
			}
		}

		#endregion //BorderStyle

		#region DisplayStyle

		/// <summary>
		/// Gets/sets teh Display Style. This can be adjusted to specify how the control 
		/// will look based on its role. If this is set to 'standard' then the control 
		/// will display as Standard Edit control otherwise the control will appear as a
		/// filterrows like cell.
		/// </summary>
        [LocalizedDescription("LD_UltraTextEditor_P_DisplayStyle")]
        [LocalizedCategory("LC_Appearance")]
        public EmbeddableElementDisplayStyle DisplayStyle
		{
			get	
			{
				return this.displayStyle;
			}
			set	
			{
				if ( value != this.displayStyle )
				{
					if (!System.Enum.IsDefined(typeof(EmbeddableElementDisplayStyle), value))
					{
						throw new InvalidEnumArgumentException("DisplayStyle",(int)value,typeof(EmbeddableElementDisplayStyle));
					}
					
					this.displayStyle = value;

					// Invalidate the control's ui element tree for readding painting after having
					// changed display style.
					//					
					this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.DisplayStyle );
				}
			}
		}

		#endregion // DisplayStyle

		#region HideSelection

		/// <summary>
		/// Gets/sets a value indicating whether the selected text in the text box control remains  
		/// highlighted when the text box control loses focus.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_HideSelection")]
		[LocalizedCategory("LC_Appearance")]
		public bool HideSelection
		{
			get
			{
				return this.hideSelection;
			}
			set
			{
				if ( value != this.hideSelection )
				{
					this.hideSelection = value;
					
					// Apply the value to the textbox if in edit mode.
					//
					if ( this.ControlEditor.IsInEditMode )
						this.ControlEditor.TextBox.HideSelection = value;

					this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.HideSelection );
				}
			}
		}

		#endregion // HideSelection
		
		#region Modified

		/// <summary>
		/// Gets/sets a value that determines whether the control has been modified
		/// since the last time the change is accepted. 
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool Modified
		{
			get
			{
				return this.modified;
			}
			set
			{
				if ( value != this.modified )
				{
					this.modified = value;
					this.NotifyPropChange( PropertyID.Modified );
				}
			}
		}

		#endregion //Modified

        #region Text
        
		/// <summary>
        /// Gets or sets the text associated with this control.
        /// </summary>				
		[ Bindable( true )]
		[ LocalizedCategory("LC_Data") ]
		[ LocalizedDescription("LD_UltraTextEditor_P_Text") ]
        public override string Text
        {         
			get
			{	
               EmbeddableEditorBase editor = this.ControlEditor;
               
               // if not in edit mode then return the value from the textValue.
				//
				if ( !editor.IsInEditMode || editor.IsEnteringEditMode )
					{
					// If CharacterCasing is set then we need
					// apply it to the text value before returning it
					//
					if (this.textValue != null && this.textValue.Length > 0)
						{
						switch (this.CharacterCasing)
							{
							case CharacterCasing.Lower:
								this.textValue = this.textValue.ToLower(CultureInfo.CurrentCulture);
							break;

							case CharacterCasing.Upper:
								this.textValue = this.textValue.ToUpper(CultureInfo.CurrentCulture);
							break;
	
							default:
							break;
							};
						}

					return ( this.textValue != null ) ? this.textValue : string.Empty;
					}
				// if in edit mode then return the currently edited text
				//
				else
               {
					// In edit mode the editor's value wins and is copied into textValue. With a
					// null value and no stored text, NullText is returned.
					object value = editor.Value;
					if ( value != null )
						return textValue = value.ToString();

					if ( textValue == null )
						textValue = this.NullText;

					return textValue;
               }
            }
			set
			{				
				// A value equal to the stored text changes nothing and raises no events.
				if (value != this.textValue)
				{
					try
					{
						// set flag that we are in the text property
						this.methodInProgressFlags.inTextPropertySet = true;

						// Setting Text in code always clears Modified, so only user edits after
						// this point count as modifications.
						this.Modified = false;

						if ( ! this.ControlEditor.IsInEditMode )
						{
							this.textValue = value;
							
							//Set the control to dirty so that it will repaint
							//
							this.ControlUIElement.DirtyChildElements( true );

							this.NotifyPropChange( PropertyID.Text );

							this.FireValueChanged( new EventArgs( ) );

							OnTextChanged(System.EventArgs.Empty); 
				        }
						else
						{	
							// TextChanged event is only fired here if setting the editor's
							// value didn't already fire it. See OnTextChanged.
							this.didTextChangedEventFireWhenSettingTheEditorValue = false;

							// Set the value in the editor. The textValue gets updated
							// through the editor's ValueChanged notification.
							//
							this.ControlEditor.Value = value;
	
							this.ControlUIElement.DirtyChildElements( true );

							this.NotifyPropChange( PropertyID.Text );

							if(!this.didTextChangedEventFireWhenSettingTheEditorValue)
								OnTextChanged(new EventArgs());
				        }
				    }
				    finally
				    {
						this.methodInProgressFlags.inTextPropertySet = false;
				    }
				}
			}
        }
		#endregion // Text

        #region Value

		/// <summary>
		/// Gets/sets the current value of the control.
		/// </summary>
		[LocalizedDescription("LD_TextEditorControlBase_P_Value")]
		[Bindable(true)]
        [LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public virtual object Value
		{
            get
            {
				// Only return the text if it is not empty or the nullable
				// property is set to false. Otherwise return null.
				// 
				if ( this.Nullable && this.Text.Length <= 0 )
					return null;
				return this.Text;
			}
			set
			{
				// Both null and DBNull clear the text. Any other value is stored as its ToString()
				// form.
				if (value == null || value == DBNull.Value)
				{
					this.Text = string.Empty;
					return;
				}

				// Set the Text, which will attempt to apply the value to the editor.
				this.Text = value.ToString();
            }
        }
		#endregion Value

        #region TextLength

        /// <summary>
        /// Returns the length of the control's text. If in edit mode, the length is 
        /// of the in-edit text. If not in edit mode, the length is of the formatted text.
        /// </summary>
        [Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public int TextLength
        {
            get	
            {
                if ( this.ControlEditor.IsInEditMode )
                {
                    return null == this.ControlEditor.CurrentEditText 
                        ? 0 : this.ControlEditor.CurrentEditText.Length;
                }
                else
                {
                    return null == this.Text ? 0 : this.Text.Length;
                }
            }
        }

        #endregion // TextLength

        #region AlwaysInEditMode

		/// <summary>
		/// Gets/sets whether the control stays in edit mode always or exits edit mode when clicked somewhere else.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTextEditor_P_AlwaysInEditMode")]
		public bool AlwaysInEditMode
		{
			get
			{
				return this.alwaysInEditMode;
			}
			set
			{
				if ( this.alwaysInEditMode != value )
				{
					this.alwaysInEditMode = value;
					this.NotifyPropChange( PropertyID.AlwaysInEditMode );

					// Setting AlwaysInEditMode on during ISupportInitialize waits for EndInit to
					// enter edit mode. Turning it off leaves edit mode only when focus is not
					// inside the control.
					if ( this.alwaysInEditMode && !this.isInitializing )
						this.EnterEditMode( false );
					else if ( !this.ContainsFocus )
						this.Editor.ExitEditMode( false, true );
                }
            }
        }
        #endregion AlwaysInEditMode

		#region DefaultSize

		/// <summary>
		/// Returns a Size object indicating the default initial size of the control.
		/// </summary>
		[Browsable( false )]
		protected override System.Drawing.Size  DefaultSize 
		{
			get
			{
				return new Size( TextEditorControlBase.defaultTextBasedControlWidth, TextEditorControlBase.defaultTextBasedControlHeight );
			}
		}
		#endregion DefaultSize
        
		#region Nullable

		/// <summary>
		/// Gets/sets whether the value can be nullable. If the value is set to false, then if it contains a null value 
		/// when the validation takes place, it is considered invalid.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraTextEditor_P_Nullable")]
		public virtual bool Nullable
		{
			get
			{
				return this.nullable;
			}
			set
			{
				if ( value != this.nullable )
				{
					this.nullable = value;
					this.ControlUIElement.DirtyChildElements( true );
					this.NotifyPropChange( PropertyID.Nullable );
				}
			}
		}
		#endregion Nullable
        
		#region IsInEditMode
		/// <summary>
		/// Returns true if control is currently in edit mode.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool  IsInEditMode 
		{
			get
			{
				// Not when in design mode
				//
				if ( this.IsDesignMode )
					return false;

                return null != this.ControlEditor && this.ControlEditor.IsInEditMode;
            }
		}
		#endregion IsInEditMode

        #region Editor

        /// <summary>
        /// Returns the editor that provides the functionality for this control.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public virtual EmbeddableEditorBase Editor
        {
            get
            {
            	return this.ControlEditor; 
            }
        }
        #endregion Editor

		#region BackColorInternal
        
		/// <summary>
		/// Returns or sets the internal back color of the object. If this property is set then the border
		/// and any other unspecified colors get derived from this color.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this is not set then the colors get resolved as follows: 
		/// <ol>
		/// <li>Color from the owner control (if BackColor of the control that contains this object is set to a non empty color that is not System.Windows.Forms.Control color then
		/// the control's Color will be used), otherwise</li>
		/// <li>Color resolved from the UIRole associated with this object (if there is a UIRole - by default each object's Role property is set to a UIRole - by
		/// then the Color resolved from the UIRole will be used), otherwise</li>
		/// <li>Appearance of the object is consulted, otherwise.</li>
		/// <li>This property is consulted either for the unspecified properties or for the backcolor if it is set</li>
		/// </ol></p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Never )   ]
		[ Browsable( false )  ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )   ]
		[ DefaultValue( typeof( Color ), "" )   ]
		public Color BackColorInternal
		{
			get
			{
				return this.backColorInternal;
			}
			set
			{
                if ( value != this.backColorInternal )
                {
                    this.backColorInternal = value;
					this.SyncBackColor( );
                }
			}
		}
		
		#endregion // BackColorInternal

        #region IsDesignMode

        internal bool IsDesignMode
        {
            get
            {
	            return this.DesignMode;
            }
        }

		#endregion // IsDesignMode
        
        #region BorderStyleResolved

        internal UIElementBorderStyle BorderStyleResolved
        {
            get
            {
				return StyleUtils.GetResolvedBorderStyle( this, StyleUtils.GetMainRole( this ),
					this.borderStyle,
					UIElementBorderStyle.Inset );        
			}
        }

		#endregion // BorderStyleResolved

		#region IsFocused

		internal bool IsFocused
		{
			get
			{
				return base.Focused;
			}
		}

		#endregion // IsFocused

		#endregion // Public Properties

		#region ResetBordeStyle

		/// <summary>
		/// Resets the Border style to its default style.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)] 
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
			this.ControlUIElement.DirtyChildElements();
		}

		#endregion ResetBordeStyle

        #region ResetDisplayStyle

		/// <summary>
		/// Resets the DisplayStyle to Standard
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)] 
		public void ResetDisplayStyle()
		{
			this.DisplayStyle = EmbeddableElementDisplayStyle.Standard;
			this.ControlUIElement.DirtyChildElements();
		}

        #endregion ResetDisplayStyle
        
		#region ResetAutoSize

		/// <summary>
		/// Resets the Autosize property back to its default vlue.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)] 
		public void ResetAutoSize()
		{
			this.AutoSize = true;
			this.ControlUIElement.DirtyChildElements();
		}

		#endregion ResetAutoSize

		#region ResetCharacterCasing

		/// <summary>
		///  Resets the Character Casing to its default appearance. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)] 
		public void ResetCharacterCasing()
		{
			this.CharacterCasing = CharacterCasing.Normal;
			this.ControlUIElement.DirtyChildElements();
		}
            

		#endregion ResetCharacterCasing

        #region ResetHideSelection

		/// <summary>
		/// Resets the Hide Selection in the TextBox.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)] 
		public void ResetHideSelection()
		{
			this.HideSelection = true;
			this.ControlUIElement.DirtyChildElements();
		}
            
		#endregion ResetHideSelection

		#region ResetMaxLength

		/// <summary>
		/// Resets the Maximum Length of the TextBox to its default length.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)] 
		public void ResetMaxLength()
		{
			this.MaxLength = TextEditorControlBase.defaultMaxLength;
			this.ControlUIElement.DirtyChildElements();
		}

		#endregion ResetMaxLength

		#region ResetReadOnly
     
		/// <summary>
		/// Resets the Text Box to Read/Write entry status.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)] 
		public void ResetReadOnly()
		{
			this.ReadOnly = false;
			this.ControlUIElement.DirtyChildElements();
		}

		#endregion ResetReadOnly
        
		#region ResetAlwaysInEditMode

		/// <summary>
		/// Resets AlwaysInEditMode property to false.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)] 
		public void ResetAlwaysInEditMode()
		{
			this.AlwaysInEditMode = false;
			this.ControlUIElement.DirtyChildElements();
		}

		#endregion ResetAlwaysInEditMode
        
		#region ResetNullable

		/// <summary>
		/// Resets Nullable property to true.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)] 
		public void ResetNullable()
		{
			this.Nullable = true;
			this.ControlUIElement.DirtyChildElements();
		}
		#endregion ResetNullable

		#region ResetNullText

		/// <summary>
		/// Resets the NullText property to the default text.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)] 
		public void ResetNullText()
		{
			this.NullText = string.Empty;
			this.ControlUIElement.DirtyChildElements();
		}

		#endregion ResetNullText

		#region ShouldSerialize methods
		
		/// <summary>
		/// Determines whether the Borde style should be serealized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeBorderStyle()
		{
			// Only non-default values are serialized. For example, MaxLength is written only when
			// it differs from 32767.
			return this.borderStyle != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Determines whether DisplayStyle should be serealized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDisplayStyle()
		{
			return this.displayStyle != EmbeddableElementDisplayStyle.Standard;
		}

		/// <summary>
		/// Determines whether AutoSize should be serealized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAutoSize()
		{
			return !this.AutoSize;
		}

		/// <summary>
		/// Determines whether CharacterCasing should be serealized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeCharacterCasing()
		{
			return this.CharacterCasing != CharacterCasing.Normal;
		}

		/// <summary>
		/// Determines whether HideSelection should be serealized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeHideSelection()
		{
			return !this.HideSelection;
		}

		/// <summary>
		/// Determines whether MaxLength should be serealized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeMaxLength()
		{
			return this.MaxLength != TextEditorControlBase.defaultMaxLength;
		}
		
		/// <summary>
		/// Determines whether ReadOnly should be serealized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeReadOnly()
		{
			return this.ReadOnly;
		}

		/// <summary>
		/// Determines whether AlwaysInEditMode should be serealized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAlwaysInEditMode()
		{
			return this.alwaysInEditMode;
		}
		
		/// <summary>
		/// Determines whether Nullable should be serealized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeNullable()
		{
			return !this.Nullable;
		}

		/// <summary>
		/// Determines whether NullText should be serealized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeNullText()
		{
			return this.nullTextValue != string.Empty;
		}

        #endregion //ShouldSerialize methods

        #region Internals

		#region GetHorizontalAlignmentFromHAlign
		internal static HorizontalAlignment GetHorizontalAlignmentFromHAlign( HAlign alignment )
		{
			// Default maps to Left. Unknown values also fall back to Left.
			if ( alignment == HAlign.Default || alignment == HAlign.Left )
				return HorizontalAlignment.Left;
			if ( alignment == HAlign.Center )
				return HorizontalAlignment.Center;
			if ( alignment == HAlign.Right )
				return HorizontalAlignment.Right;
			
			return HorizontalAlignment.Left;
		}
		#endregion // GetHorizontalAlignmentFromHAlign

		#region AutoSizeControl

        internal bool AutoSizeControl()
        {
            int height;
            bool autoSized = this.ShouldAutoSizeHeight( out height );

            if ( autoSized )
            {
                this.SetBounds( this.Left, this.Top, this.Width, height, BoundsSpecified.Height );
                return true;
            }

            return false;
        }

		#endregion // AutoSizeControl

		#region ShouldAutoSizeHeight

		// Calculates the height of the control when it is auto sized.
		//
		private bool ShouldAutoSizeHeight( out int height )
		{
			// -1 means no height was computed. Multiline editors and AutoSize off are never
			// height-fixed.
			height = -1;

			if ( !this.AutoSize )
				return false;

			if ( this.IsMultiline )
				return false;			

			Font font = this.Font;
			Font disposableFont = null;
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.FontData | AppearancePropFlags.BorderColor | AppearancePropFlags.Image;
            this.ResolveAppearance( ref appData, ref flags );

			// We might need to create the font with a different size. So create the font
			// before creating the graphics so the graphics object doesn't hold onto the 
			// old non-disposed font (although this should be ok).
			//
			disposableFont = appData.CreateFont( font );
			if ( null != disposableFont )
				font = disposableFont;

			int imageHeight = 0;
			Image image = appData.GetImage( this.ImageList );
			if ( null != image )
				imageHeight = image.Height + 2;

			Graphics graphics = this.EditorOwner.GetCachedGraphics( this );

			try
			{ 
				// "Wj" covers a tall cap and a descender, so the measured height fits any single
				// line. For example, a text height of 13 + padding 4 = 17, then borders of 2 + 2
				// give 21.
				height = Infragistics.Win.DrawUtility.MeasureString( graphics, "Wj", font, 
					this.Owner, this ).ToSize( ).Height;
				
				// Take into consideration the Padding
				//
				height += TextEditorControlBase.defaultTextPadding;
        
				// Honor the image height.
				//
				height = Math.Max( height, imageHeight );

				bool areTouchMetricsEnabled = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled( this );
				if ( areTouchMetricsEnabled )
				{
					// When touch metrics are on, the height is raised to the editor's
					// touch-friendly minimum.
					int minTouchFriendlyHeight = this.InternalEditor.GetMinimumTouchFriendlyHeight( this.Owner, null );
					height = Math.Max( height, minTouchFriendlyHeight );
				}
				
				// Take into consideration the border widths.
				// 
				UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(
					this.BorderStyleResolved, Border3DSide.All, this.mainElement );
                
				height += ( borderWidths.Bottom + borderWidths.Top );

				// Take the SpellChecker Icon's height into account.
				height += this.SpellCheckerErrorMarkerHeight;
			}
            finally
            {
				if ( null != disposableFont )
					disposableFont.Dispose( );

                this.EditorOwner.ReleaseCachedGraphics( graphics );
            }
			
			return true;
		}

		#endregion // ShouldAutoSizeHeight

		#region ApplyTextBoxAppearance

		internal void ApplyTextBoxAppearance( PropChangeInfo propChangeInfo )
		{
			if ( !this.IsInEditMode )
				return;

			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags propFlags = 0;

			if ( null != propChangeInfo.FindPropId( AppearancePropIds.BackColor )
				|| null != propChangeInfo.FindPropId( AppearancePropIds.ForeColor )
				|| null != propChangeInfo.FindPropId( AppearancePropIds.BorderColor3DBase )
				|| null != propChangeInfo.FindPropId( AppearancePropIds.TextHAlign )
				|| null != propChangeInfo.FindPropId( AppearancePropIds.FontData )
				|| null != propChangeInfo.FindPropId( AppearancePropIds.ImageBackground )
				|| null != propChangeInfo.FindPropId( PropertyID.Appearance ) )
			{
				propFlags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.BorderColor3DBase
					| AppearancePropFlags.TextHAlign | AppearancePropFlags.FontData | AppearancePropFlags.ImageBackground
					| AppearancePropFlags.Cursor;
                this.ResolveAppearance( ref appData, ref propFlags );

				this.ControlEditor.TextBox.ApplyAppearance( appData );
			}
		}

		#endregion // ApplyTextBoxAppearance

		#region ResolvedDisplayStyle

		internal EmbeddableElementDisplayStyle DisplayStyleResolved
		{
			get
			{				
				object resolved;
				if  (!StyleUtils.GetCachedPropertyVal(this,StyleUtils.CachedProperty.DisplayStyle, out resolved) )
					resolved = StyleUtils.CachePropertyValue(
						this,StyleUtils.CachedProperty.DisplayStyle, 
						Infragistics.Win.AppStyling.StyleUtilities.ViewStyleToEditorDisplayStyle( this.ComponentRole ), 
						DisplayStyle, EmbeddableElementDisplayStyle.Standard, EmbeddableElementDisplayStyle.Office2007  );

				return (EmbeddableElementDisplayStyle) resolved;
			}
		}

		#endregion // ResolvedDisplayStyle		

		#region IsMultiline

		// Multiline editors override this property.
		//
		internal protected virtual bool IsMultiline
		{
			get 
			{
				return false;
			}
		}

		#endregion // IsMultiline
        
		#region Event Procedures
	
		private void OnFormActivate( object sender, EventArgs e )
		{
			this.OnFormActivate( e );
		}

		/// <summary>
		/// Invoked when the parent form is activated.
		/// </summary>
		protected internal void OnFormActivate( EventArgs e )
		{
			if ( this.mainElement != null )
				this.ControlUIElement.DirtyChildElements( true );
		}

		private void OnFormDeactivate( object sender, EventArgs e )
		{
			this.OnFormDeactivate( e );
		}

		/// <summary>
		/// Invoked when the form is deactivated (or another form has been activated).
		/// </summary>
		protected internal void OnFormDeactivate( EventArgs e )
		{
			if ( this.mainElement != null )
				this.ControlUIElement.DirtyChildElements( true );
		}

		#endregion // Event Procedures

        #region Appearance

		#region Appearance (Property)

		/// <summary>
		/// Returns or sets the object that controls the visual appearance of this control.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.controlAppearance )
				{
					this.controlAppearance = new AppearanceHolder();
					this.controlAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.controlAppearance.Collection = this.Appearances;
				}
				return this.controlAppearance.Appearance;
			}
			set
			{
				if ( null == this.controlAppearance ||
					!controlAppearance.HasAppearance ||
					value != controlAppearance.Appearance )
				{
					if ( null == this.controlAppearance )
					{
						this.controlAppearance = new AppearanceHolder();
						this.controlAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					controlAppearance.Collection = this.Appearances;
					this.controlAppearance.Appearance = value;
					this.NotifyPropChange( PropertyID.Appearance );
					this.ControlUIElement.Invalidate();
				}
            }

		}

		/// <summary>
		/// Indicates whether the Appearance property contains a value other than <b>null</b>.
		/// </summary>		
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				return null != this.controlAppearance;
			}
		}

		/// <summary>
		/// Returns true if the Appearance property needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.controlAppearance.ShouldSerialize();
 		}

		/// <summary>
		/// Resets the control Appearance to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				// Checked before the reset, because afterwards the font and image that affected
				// auto size are gone.
				bool couldAffectAutoSize = this.Appearance.ShouldSerializeFontData() || null != this.Appearance.Image;
				
				this.controlAppearance.Reset();

				if (couldAffectAutoSize)
					this.AutoSizeControl();

				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( PropertyID.Appearance );
			}
		}

		#endregion // Appearance (Property)

		#region SubObjectPropChangeHandler

		/// <summary>
		/// returns the EventHandler for SubObjectPropertyChanged
		/// </summary>
		/// <remarks>
		/// <p class="body">For sub objects we need to hook into their property changed events 
		/// in order to notify our 'owner' that they got changed</p>
		/// </remarks>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
				{
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				}
				return this.subObjectPropChangeHandler;
			}
		}

		#endregion // SubObjectPropChangeHandler

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance of this control.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( ref appearance, ref requestedProps, false );
		}

		/// <summary>
		/// Resolves the appearance of this control.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="includeNullTextAppearance"></param>
		public void ResolveAppearance(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			bool includeNullTextAppearance)
		{
			if (includeNullTextAppearance && this.HasNullTextAppearance)
				this.NullTextAppearance.MergeData(ref appearance, ref requestedProps);

			ResolutionOrderInfo roleResOrder = StyleUtils.GetResolutionOrder( this );
			UIRole role = StyleUtils.GetMainRole( this );

			if ( ( roleResOrder.UseStyleBefore || roleResOrder.UseStyleAfter ) && null != role )
			{
				// Hot-tracked and read-only role states are merged before Normal, so they take
				// priority over it.
				if ( StyleUtils.IsHottracking( this ) )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );

				// Dial up the read only role state here.
				// 
				if ( this.ReadOnly )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.ReadOnly );
			}

			// The role is applied before or after the control's Appearance, depending on the
			// resolution order. Whichever is merged first wins, because later merges fill only
			// unset properties.
			if ( roleResOrder.UseStyleBefore && null != role ) 
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

            if (HasAppearance && roleResOrder.UseControlInfo)
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			if ( roleResOrder.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			// fill in values not specified for bordercolor
			// in the role or this appearance
			//
			if (((long)requestedProps & (long)AppearancePropFlags.BorderColor3DBase) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
			{
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			ResolveRemainingFontSettings( ref appearance, ref requestedProps );
		}

		#endregion // ResolveAppearance

		#region ResolveRemainingFontSettings

		internal void ResolveRemainingFontSettings( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// Since the control element will always have a non-null
			// font, the font driver would always try to resolve the font
			// so we need to force it to resolve here.
			//
			if ((requestedProps & AppearancePropFlags.FontData) != 0 &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.FontData))
			{
				AppearancePropFlags tempFlags = AppearancePropFlags.FontData;
				this.ResolveControlAppearance( ref appData, ref tempFlags );
				requestedProps &= ~AppearancePropFlags.FontData;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				AppearancePropFlags tempFlags = AppearancePropFlags.ForeColor;
				this.ResolveControlAppearance( ref appData, ref tempFlags );
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
			{
				AppearancePropFlags tempFlags = AppearancePropFlags.ForeColorDisabled;
				this.ResolveControlAppearance( ref appData, ref tempFlags );
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}

			if ((requestedProps & AppearancePropFlags.BackColorDisabled) != 0 &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
			{
				AppearancePropFlags tempFlags = AppearancePropFlags.BackColorDisabled;
				this.ResolveControlAppearance( ref appData, ref tempFlags );
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				AppearancePropFlags tempFlags = AppearancePropFlags.BorderColor;
				this.ResolveControlAppearance( ref appData, ref tempFlags );
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ((requestedProps & AppearancePropFlags.Image) != 0 &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.Image))
			{
				AppearancePropFlags tempFlags = AppearancePropFlags.Image;
				this.ResolveControlAppearance( ref appData, ref tempFlags );
				requestedProps &= ~AppearancePropFlags.Image;
			}
		}

		#endregion // ResolveRemainingFontSettings

		#region MergeAppearance

		internal void MergeAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            ResolutionOrderInfo roleResOrder = StyleUtils.GetResolutionOrder( this );
            UIRole role = StyleUtils.GetMainRole( this );
            
            if ( roleResOrder.UseStyleBefore && null != role ) 
                role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

            if ( HasAppearance && roleResOrder.UseControlInfo )
                this.Appearance.MergeData( ref appearance, ref requestedProps );

            if ( roleResOrder.UseStyleAfter && null != role ) 
                role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
		}

		#endregion // MergeAppearance

		#region ResolveControlAppearance

		internal protected virtual void ResolveControlAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// Appearances should be combined in the following order/priority:
			//
			//		ViewStyle/AppStyling
			//		Control Appearance
			//		Individual control properties 
			//
			this.MergeAppearance( ref appData, ref requestedProps );

			if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
                appData.BackColor = this.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appData.ForeColor = this.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ((requestedProps & AppearancePropFlags.BackColorDisabled) != 0 &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
			{
				appData.BackColorDisabled = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

			if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
			{
				appData.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}
            
			if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				appData.BorderColor = this.ForeColor;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( (requestedProps & AppearancePropFlags.Image ) != 0 &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.Image) )
			{
				// The control's BackgroundImage fills ImageBackground only when none was resolved.
				if ( appData.ImageBackground == null )
					appData.ImageBackground = this.BackgroundImage;

				requestedProps &= ~AppearancePropFlags.Image;
			}

			// The control's Cursor is used when the appearance's Cursor has been set
			// without a value.
			// 
			if ( 0 != ( requestedProps & AppearancePropFlags.Cursor )
				&& appData.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
			{
				if ( null == appData.Cursor )
					appData.Cursor = this.Cursor;

				requestedProps &= ~AppearancePropFlags.Cursor;
			}
		}

		#endregion // ResolveControlAppearance

		#endregion // Appearance

        #region NullTextAppearance

		#region NullTextAppearance

		/// <summary>
		/// Returns or sets the object that controls the visual appearance of the <see cref="NullText"/>.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_NullTextAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase NullTextAppearance
		{
			get
			{
				if (null == this.controlNullTextAppearance)
				{
					this.controlNullTextAppearance = new AppearanceHolder();
					this.controlNullTextAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.controlNullTextAppearance.Collection = this.Appearances;
				}
				return this.controlNullTextAppearance.Appearance;
			}
			set
			{
				if (null == this.controlNullTextAppearance ||
					!controlNullTextAppearance.HasAppearance ||
					value != controlNullTextAppearance.Appearance)
				{
					if (null == this.controlNullTextAppearance)
					{
						this.controlNullTextAppearance = new AppearanceHolder();
						this.controlNullTextAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					controlNullTextAppearance.Collection = this.Appearances;
					this.controlNullTextAppearance.Appearance = value;
					this.NotifyPropChange(PropertyID.NullTextAppearance);
					this.ControlUIElement.Invalidate();
				}
			}

		}

		/// <summary>
		/// Indicates whether the NullTextAppearance property contains a value other than <b>null</b>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasNullTextAppearance
		{
			get
			{
				return null != this.controlNullTextAppearance;
			}
		}

		/// <summary>
		/// Returns true if the NullTextAppearance property needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeNullTextAppearance()
		{
			return this.HasNullTextAppearance && this.controlNullTextAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the NullTextAppearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNullTextAppearance()
		{
			if (this.HasNullTextAppearance)
			{
				bool couldAffectAutoSize = this.NullTextAppearance.ShouldSerializeFontData() || null != this.NullTextAppearance.Image;
				
				this.controlNullTextAppearance.Reset();

				if (couldAffectAutoSize)
					this.AutoSizeControl();

				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange(PropertyID.NullTextAppearance);
			}
		}

		#endregion // NullTextAppearance

		#region OnSubObjectPropChanged

		/// <summary>
		/// Handles a property change in a child object.
		/// </summary>
		/// <param name="propChangeInfo">Change info object.</param>
        protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
        {
			// Only re-autosize and dirty child elements if the control has been created.
			// 
			if ( this.Created )
			{
				if ( this.IsInEditMode )
					this.ApplyTextBoxAppearance( propChangeInfo );

				// Handle the padding and border widths.
				//
				if ( null != propChangeInfo.FindPropId( AppearancePropIds.FontData )
					|| null != propChangeInfo.FindPropId( AppearancePropIds.SpacingBefore ) )
				{
					this.AutoSizeControl();
				}

				this.ControlUIElement.DirtyChildElements( true );

				if ( this.autoSize )
				{
					if ( AppearancePropIds.FontData == (AppearancePropIds)propChangeInfo.PropId
						|| AppearancePropIds.SpacingBefore == (AppearancePropIds)propChangeInfo.PropId )
					{
						this.AutoSizeControl( );
					}
				}

				// Use the propChangeInfo so we propogate the prop change 
				// notification's further down.
				//
				if (propChangeInfo.PropId is AppearancePropIds)
				{
					// Changes are re-raised under the property that owns the appearance, so
					// listeners can tell which one changed.
					if (propChangeInfo.Source == this.Appearance)
						this.NotifyPropChange(PropertyID.Appearance, propChangeInfo);
					else if (propChangeInfo.Source == this.NullTextAppearance)
						this.NotifyPropChange(PropertyID.NullTextAppearance, propChangeInfo);
				}

				// Only changes to the root appearance affect the synced back color.
				if ( this.HasAppearance && this.controlAppearance.RootAppearance == propChangeInfo.Source )
					this.SyncBackColor( );
			}
		}
		#endregion // OnSubObjectPropChanged

		#endregion // NullTextAppearance
 
		#region PropertyChangedHandler

		/// <summary>
		/// Special property changed event with argument class for cleaner handling
		/// and easier use.
		/// </summary>
		protected Infragistics.Win.PropertyChangedEventHandler PropertyChangedHandler
		{
			get
			{
				if (this.propChangedEventHandler == null)
				{
					this.propChangedEventHandler = new Infragistics.Win.PropertyChangedEventHandler(this.OnPropChanged);
				}
				return this.propChangedEventHandler;
			}
		}


		private void OnPropChanged(object sender, Infragistics.Win.PropertyChangedEventArgs args)
		{
			this.OnPropChanged( args );
		}

		/// <summary>
		/// Called when a property that is stored in this object gets changed.
		/// </summary>
		protected virtual void OnPropChanged(Infragistics.Win.PropertyChangedEventArgs args)
		{
			PropertyID propId = (PropertyID)args.ChangeInfo.PropId;

			// Only set the appearance on the embeddable textbox editor if
			// we are in edit mode
			//
			if ( this.IsInEditMode && propId == PropertyID.Appearance )
			{
				this.ApplyTextBoxAppearance( args.ChangeInfo );
			}
 
			// PropertyID.AutoSize is handled elsewhere
			if ( PropertyID.CharacterCasing ==  propId ||
				PropertyID.HideSelection == propId ||
				PropertyID.MaxLength == propId ||
				PropertyID.ReadOnly == propId ||
				PropertyID.ScrollBars == propId ||
				PropertyID.SelectionLength == propId ||
				PropertyID.SelectedText == propId ||
				PropertyID.ShadowCursorStart == propId ||
				PropertyID.Text == propId ) 
			{
				this.ControlUIElement.DirtyChildElements( true );
			}

			// Cached style values depend on these properties, so the cache is cleared when they
			// change.
			if ( PropertyID.LocaleIdProperty == propId
				|| PropertyID.DisplayStyle == propId )
			{
				StyleUtils.DirtyCachedPropertyVals( this );
			}
		}
		#endregion // PropertyChangedHandler
        
		#region FireEvents

		#region FireValueChanged

		/// <summary>
		/// Fires the ValueChanged event.
		/// </summary>
		protected internal virtual void FireValueChanged( EventArgs e )
		{
			EventHandler eh = (EventHandler)this.Events[ EVENT_VALUECHANGED ];
			if ( eh != null )
				eh( this, e );
		}
		#endregion // FireValueChanged

		#region FireBeforeEnterEditMode

		/// <summary>
		/// Fires the BeforeEnterEditMode event.
		/// </summary>
		protected internal virtual void FireBeforeEnterEditMode( System.ComponentModel.CancelEventArgs e )
		{
			System.ComponentModel.CancelEventHandler eh = (System.ComponentModel.CancelEventHandler)this.Events[ EVENT_BEFOREENTEREDITMODE ];
			if ( eh != null )
				eh( this, e );
		}

		#endregion // FireBeforeEnterEditMode

		#region FireBeforeExitEditMode

		/// <summary>
		/// Fires the BeforeExitEditMode event.
		/// </summary>
		protected internal virtual void FireBeforeExitEditMode( BeforeExitEditModeEventArgs e )
		{
			BeforeExitEditModeEventHandler eh = (BeforeExitEditModeEventHandler)this.Events[ EVENT_BEFOREEXITEDITMODE ];
			if ( eh == null )
				return;
			
			// After the handlers run, a cancel only takes effect for one control at a time. If
			// another control already holds the pending cancel, this cancel is undone, so two
			// editors cannot each keep focus.
			eh( this, e );

			// Use the control currently specified in pendingCanceledEditModeControl for
			// cancelling exiting out of edit mode.
            //
			if ( e.Cancel ) 
			{
				if ( null != EmbeddableEditorBase.pendingCanceledEditModeControl 
					&& EmbeddableEditorBase.pendingCanceledEditModeControl != this )
                {
                    // If there is a pendingCanceledEditModeControl set but it is not this control, then
                    // reset the cancel state.
                    // 
					e.Cancel = false;
                    return;
                }

                // Set this control as the one now causing the exiting of edit mode (or the next chain
                // of events leading up to it) to be cancelled.
				//
				EmbeddableEditorBase.pendingCanceledEditModeControl = this;
                
				// BeginInvoke needs a live handle, so focus is not posted while disposing or
				// before a handle exists.
				if ( ! this.Disposing && ! this.IsDisposed && this.IsHandleCreated	)
					this.BeginInvoke( new MethodInvoker( this.Select ) );
			}
		}

		#endregion // FireBeforeExitEditMode

		#region FireAfterEnterEditMode

		/// <summary>
		/// Fires the AfterEnterEditMode event.
		/// </summary>
		protected internal virtual void FireAfterEnterEditMode( EventArgs e )
		{
			EventHandler eh = (EventHandler)this.Events[ EVENT_AFTERENTEREDITMODE ];
			if ( eh != null )
				eh( this, e );
		}

		#endregion // FireAfterEnterEditMode

		#region FireAfterExitEditMode

		/// <summary>
		/// Fires the AfterExitEditMode event.
		/// </summary>
		protected internal virtual void FireAfterExitEditMode( EventArgs e )
		{
			EventHandler eh = (EventHandler)this.Events[ EVENT_AFTEREXITEDITMODE ];
			if ( eh != null )
				eh( this, e );
		}

		#endregion // FireAfterExitEditMode

        #endregion // FireEvents

        #region EventHandlers

		// textbox event handlers
		//
		#region textbox event handlers
		/// <summary>
		/// Returns the EventHandler for the ValueChanged event of the internal editor.
		/// </summary>
		protected EventHandler ValueChangedEventHandler
		{
			get
			{
				if( this.valueChangedEventHandler == null )
					this.valueChangedEventHandler = new EventHandler( this.OnValueChanged );

				return this.valueChangedEventHandler;
			}
		}

		/// <summary>
		/// Returns the event handler for the BeforeEnterEditMode event of the internal editor.
		/// </summary>
		protected System.ComponentModel.CancelEventHandler BeforeEnterEditModeEventHandler
		{
			get
			{
				if( this.beforeEnterEditModeEventHandler == null )
					this.beforeEnterEditModeEventHandler = new System.ComponentModel.CancelEventHandler( this.OnBeforeEnterEditMode );

				return this.beforeEnterEditModeEventHandler;
			}
		}

		/// <summary>
		/// Returns the event handler for the BeforeExitEditMode event of the internal editor.
		/// </summary>
		protected BeforeExitEditModeEventHandler BeforeExitEditModeEventHandler
		{
			get
			{
				if( this.beforeExitEditModeEventHandler == null )
					this.beforeExitEditModeEventHandler = new BeforeExitEditModeEventHandler( this.OnBeforeExitEditMode );

				return this.beforeExitEditModeEventHandler;
			}
		}

		/// <summary>
		/// Returns the event handler for the AfterEnterEditMode event of the internal editor.
		/// </summary>
		protected EventHandler AfterEnterEditModeEventHandler
		{
			get
			{
				if( this.afterEnterEditModeEventHandler == null )
					this.afterEnterEditModeEventHandler = new EventHandler( this.OnAfterEnterEditMode );

				return this.afterEnterEditModeEventHandler;
			}
		}

		/// <summary>
		/// Returns the event handler for the AfterExitEditMode event of the internal editor.
		/// </summary>
		protected EventHandler AfterExitEditModeEventHandler
		{
			get
			{
				if( this.afterExitEditModeEventHandler == null )
					this.afterExitEditModeEventHandler = new EventHandler( this.OnAfterExitEditMode );

				return this.afterExitEditModeEventHandler;
			}
		}
		#endregion // textbox event handlers

		#region editor event handlers
		/// <summary>
		/// Returns the event handler for the KeyDown event of the internal editor.
		/// </summary>
		protected System.Windows.Forms.KeyEventHandler EditorKeyDownEventHandler
		{
			get
			{
				if( this.editorKeyDownEventHandler == null )
					this.editorKeyDownEventHandler = new System.Windows.Forms.KeyEventHandler( this.OnEditorKeyDown );

				return this.editorKeyDownEventHandler;
			}
		}
		#endregion // editor event handlers

		#region KeyPressEventHandler
		/// <summary>
		/// Returns the event handler for the KeyPress event of the internal editor.
		/// </summary>
		protected System.Windows.Forms.KeyPressEventHandler EditorKeyPressEventHandler
		{
			get
			{
				if( this.editorKeyPressEventHandler == null )
					this.editorKeyPressEventHandler = new System.Windows.Forms.KeyPressEventHandler( this.OnEditorKeyPress );

				return this.editorKeyPressEventHandler;
			}
		}
		#endregion // KeyPressEventHandler

		#region KeyUpEventHandler
		/// <summary>
		/// Returns the event handler for the KeyUp event of the internal editor.
		/// </summary>
		protected System.Windows.Forms.KeyEventHandler EditorKeyUpEventHandler
		{
			get
			{
				if( this.editorKeyUpEventHandler == null )
					this.editorKeyUpEventHandler = new System.Windows.Forms.KeyEventHandler( this.OnEditorKeyUp );

				return this.editorKeyUpEventHandler;
			}
		}
		#endregion // KeyUpEventHandler

		#region MouseEventHandlers
		/// <summary>
		/// Returns the event handler for the MouseDown event.
		/// </summary>
		protected EmbeddableMouseDownEventHandler EditorMouseDownEventHandler
		{
			get
			{
				if( this.editorMouseDownEventHandler == null )
					this.editorMouseDownEventHandler = new EmbeddableMouseDownEventHandler( this.OnEditorMouseDown );

				return this.editorMouseDownEventHandler;
			}
		}

		/// <summary>
		/// Returns the event handler for the MouseUp event.
		/// </summary>
		protected EmbeddableMouseEventHandler EditorMouseUpEventHandler
		{
			get
			{
				if( this.editorMouseUpEventHandler == null )
					this.editorMouseUpEventHandler = new EmbeddableMouseEventHandler( this.OnEditorMouseUp );

				return this.editorMouseUpEventHandler;
			}
		}
		#endregion // MouseEventHandlers

		#region textbox event handler procedures

		/// <summary>
		/// Called when the value is changed in the editor.
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnValueChanged( EventArgs args )
		{
			string s = this.ControlEditor.CurrentEditText;
			object value = this.ControlEditor.Value;

			string oldText = this.GetText();
			try
			{
				if(value != null)
				{
					// With Nullable set, an empty value is stored as null, which SetText turns
					// into an empty string. A null value stores NullText instead.
					if(value.ToString() == string.Empty && this.Nullable)
						this.SetText(null);
					else
						this.SetText(value.ToString());
				}
				else
					this.SetText(this.NullText);
			}
			finally
			{
				// Events fire only when a non-null value's text differs from the text held before.
				// While the Text setter runs (inTextPropertySet), Modified is left alone so that
				// setting Text in code does not mark the control as user-modified.
				if(value != null && value.ToString() != oldText)
				{
					if ( !this.methodInProgressFlags.inTextPropertySet )
						this.Modified = true;
					OnTextChanged(System.EventArgs.Empty);
					FireValueChanged(args);
				}
			}
		}
		
		/// <summary>
		/// Called when BeforeEnterEditMode event occurs.
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnBeforeEnterEditMode( System.ComponentModel.CancelEventArgs args )
		{	
			// If we have previously cancelled entering edit mode,
			// then we have to cancel this attempt too.
			// 
			if ( this.useBaseFocused && this.hasCancelledEnterEditMode )
			{
				args.Cancel = true;
				return;
			}

			FireBeforeEnterEditMode( args );

			// Remember that we have cancelled this editor enter edit mode attempt.
			// 
			if ( args.Cancel )
				this.hasCancelledEnterEditMode = true;
		}
		
		/// <summary>
		/// Called when BeforeExitEditMode event occurs.
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnBeforeExitEditMode( BeforeExitEditModeEventArgs args )
		{
			// If we always want to be in edit mode we don't want to trigger the 
			// BeforeExitEditMode event
			//
			if ( this.AlwaysInEditMode )
			{
				args.Cancel = true;
				return;
			}
			else if ( this.ControlEditor.SupportsSelectableText )
			{
				// We need to know last selection start and length, so we can restore 
				// the selection if edit mode wasn't allowed to be exited.
				// 
				this.cachedSelStart = this.ControlEditor.SelectionStart;
				this.cachedSelLength = this.ControlEditor.SelectionLength;
			}

			FireBeforeExitEditMode( args );
		}
		
		/// <summary>
		/// Called when AfterEnterEditMode event occurs.
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnAfterEnterEditMode( EventArgs args )
		{
            // With AlwaysInEditMode the textbox stays live, so HideSelection is pushed to it here;
            // it would not be applied otherwise.
            if (this.AlwaysInEditMode &&
                this.ControlEditor.TextBox.HideSelection != this.HideSelection)
                this.ControlEditor.TextBox.HideSelection = this.HideSelection;

			this.ControlEditor.TextBox.AccessibleName = this.AccessibilityObject.Name;
			
			// Make sure that the text area ui element is refreshed right away so there is
			// not white space while the control's ui elements are being built and refreshed.
			//
			this.Update( );

			FireAfterEnterEditMode( args );
		}
		
		/// <summary>
		/// Called when AfterExitEditMode event occurs.
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnAfterExitEditMode( EventArgs args )
		{
			// Fire the event.
			//
			FireAfterExitEditMode( args );
		}
		#endregion // textbox event handler procedures

		#region editor event handler procedures

		/// <summary>
		/// Called when editor's KeyDown event occurs.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnEditorKeyDown( object sender, System.Windows.Forms.KeyEventArgs args )
		{
		        this.OnEditorKeyDown( args );
		}
		
		/// <summary>
		/// Called when editor's KeyDown event occurs.
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnEditorKeyDown( System.Windows.Forms.KeyEventArgs args )
		{
			// ask the textbox control to raise the OnKeyDown event
			//
			this.OnKeyDown( args );

			// If the args were already handled then we are done
			//
           if (args.Handled)
           {
	           return;
           }
	
			// Only plain Tab and Shift+Tab are treated as navigation. Tab with other modifiers
			// goes to the editor like any other key.
			bool tabKeyOrShiftTabKeyDown = ( args.KeyData == Keys.Tab 
				|| args.KeyData == ( Keys.Tab | Keys.Shift ) );

			// if we got a tab key event then we need to do some 
			// special processing
			//
			if ( tabKeyOrShiftTabKeyDown )
			{
				EmbeddableEditorBase editor = this.ControlEditor;

				// Multiline editors that accept tabs handle the tab key themselves.
				//
				if ( this.IsMultiline && this.GetAcceptsTab() )
					return;

				// exit edit mode - and stop the processing of this event if 
				// editmode was not exited
				//
				if ( editor.IsInEditMode && !this.alwaysInEditMode && !this.ControlEditor.ExitEditMode( false, true ) )
					return;

				try
				{
					// Focus is taken back to the control before ProcessDialogKey moves on. The
					// flag stops OnGotFocus from re-entering edit mode during that step, and
					// finally clears it even if Focus or navigation throws.
					this.dontEnterEditModeOnFocus = true;

					if ( ! this.Focus( ) )
						return;

					// Move to the next/prev control
					//
					args.Handled = this.ProcessDialogKey( args.KeyData );
				}
				finally
				{
					this.dontEnterEditModeOnFocus = false;
				}
			}
			else
			{
				// Keys other than Tab are passed to the editor's own key handling, unless a
				// KeyDown handler has marked them Handled.
				IEmbeddableTextBoxListener textBoxListener = this.ControlEditor;
				textBoxListener.OnKeyDown( args );
			}
		}

		/// <summary>
		/// Called when editor's KeyPress event occurs.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnEditorKeyPress( object sender, System.Windows.Forms.KeyPressEventArgs args )
		{
			this.OnEditorKeyPress( args );
		}
		
		/// <summary>
		/// Called when editor's KeyPress event occurs.
		/// </summary>
		/// <remarks>
		/// <p class="body">KeyDown,KeyPress and KeyUp</p>
		/// <p class="body"><BR/> When processing a key
		/// event you will typically want to deal with either of   
		/// KeyDown, KeyPress, or KeyUp.   With respect to these events
		/// there are 3 styles that you may choose to adopt:   
		/// <BR/><BR/>If you are counting on special modifier keys like   
		/// Caps Lock, Ctrl, Alt, or Shift to modify the action   you should   
		/// assign your logic to the KeyDown or KeyUp events.&nbsp;   Handling   
		/// the keys at this level assures you are getting   the first word   
		/// from the user as to whether a key like Caps Lock is down   or not.   
		/// <BR/><BR/>If you are dealing with regular keys you will probably   
		/// want to handle the keys in the KeyPress event.&nbsp;   This event offers   
		/// you the following benefits:   <BR/> <BR/>1.   Key chords   
		/// composed of deadkeys will be composed and provide a single   
		/// Unicode&nbsp;value   in the KeyPressEventArgs.   <BR/>2.   Multiple-   
		/// stroke international characters will be composed and   
		/// provide   a single Unicode value in the KeyPressEventArgs.&nbsp;   <BR/>> 
		/// 3.   Dead key sequences which do not translate into a valid   
		/// composable character   will be provided as individual Unicode   values   
		/// in the KeyPressEventArgs (ie. Ctrl-C would be delivered as   
		/// Ctrl and   then   "c").T   <BR/><BR/>If at any point in processing the   
		/// key the handler chooses not to further process the key, the   
		/// handler may set the KeyPressEventArgs.Handled to false.   When a   
		/// handler does this the KeyDown event is implicitly set to   
		/// Handled also.<BR/></p>
		/// </remarks>
		/// <param name="args"></param>
		protected virtual void OnEditorKeyPress( System.Windows.Forms.KeyPressEventArgs args )
		{
			// Ask the textbox control to raise the OnKeyPress event
			//
			this.OnKeyPress( args );
		}

		/// <summary>
		/// Called when editor's KeyUp event occurs.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnEditorKeyUp( object sender, System.Windows.Forms.KeyEventArgs args )
		{
			this.OnEditorKeyUp( args );
		}
		
		/// <summary>
		/// Called when editor's KeyUp event occurs.
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnEditorKeyUp( System.Windows.Forms.KeyEventArgs args )
		{
			// Fire the KeyUp event
			//
			this.OnKeyUp( args );
		}
		
		/// <summary>
		/// Called when editor's MouseDown event occurs.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnEditorMouseDown( object sender, EmbeddableMouseDownEventArgs e )
        {
            try
            {
                this.bypassMouseHandlingValue = true;
            }
            finally
            {
                this.bypassMouseHandlingValue = false;
            }
        }
		
		/// <summary>
		/// Called when editor's MouseUp event occurs.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnEditorMouseUp( object sender, EmbeddableMouseEventArgs e )
        {
            try
            {
                this.bypassMouseHandlingValue = true;
            }
            finally
            {
                this.bypassMouseHandlingValue = false;
            }
		}

        #endregion // event handler procedures

        #region MouseHandling Helper Methods 

        #region HookIntoEditorMouseEvents
		
        /// <summary>
        /// Hooks into the inner editor's mouse events.
        /// </summary>
        /// <param name="element"></param>
        internal void HookIntoEditorMouseEvents(
			EmbeddableUIElementBase element)
        {
            element.MouseDown   += this.EditorMouseDownEventHandler;
            element.MouseUp     += this.EditorMouseUpEventHandler;
        }
        #endregion // HookIntoEditorMouseEvents

        #region UnhookFromEditorMouseEvents

        /// <summary>
        /// Unhook from the inner editors mouse events
        /// </summary>
        /// <param name="element"></param>
        internal void UnhookFromEditorMouseEvents(
			EmbeddableUIElementBase element)
        {
            element.MouseDown   -= this.EditorMouseDownEventHandler;
            element.MouseUp     -= this.EditorMouseUpEventHandler;
        }
		#endregion // UnhookFromEditorMouseEvents

		#region BypassMouseHandling

		internal bool BypassMouseHandling
		{
			get
			{
				return bypassMouseHandlingValue;
			}
		}
		#endregion BypassMouseHanding

        #endregion // MouseHandling Helper Methods 

        #endregion // EventHandlers

		#region Handle and Parent Handling

		/// <summary>
		/// Called when the handle of the control is created.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnHandleCreated( EventArgs e )
		{
			// The overflow layout was deferred in OnParentChanged because BeginInvoke needs a
			// handle. It runs now and the flag is cleared.
			if ( this.layoutToolStripOnHandleCreate )
			{
				this.BeginInvoke( new MethodInvoker( this.LayoutToolStripOwningOverflow ) );
				this.layoutToolStripOnHandleCreate = false;
			}

			// The subclasser is created only once per control. A handle that is being recreated is
			// not subclassed again.
			if ( !this.RecreatingHandle )
				this.CreateSubclasser( );

			base.OnHandleCreated( e );
		}

		/// <summary>
		/// Called when the parent of the control changes.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnParentChanged( EventArgs e )
		{
			this.layoutToolStripOnHandleCreate = false;

			// In an overflow the owning ToolStrip must lay out again. Without a handle, the layout
			// waits for OnHandleCreated.
			ToolStripOverflow overflow = Utilities.GetParent( this ) as ToolStripOverflow;
			if ( overflow != null )
			{
				if ( this.IsHandleCreated )
					this.BeginInvoke( new MethodInvoker( this.LayoutToolStripOwningOverflow ) );
				else
					this.layoutToolStripOnHandleCreate = true;
			}

			base.OnParentChanged( e );
		}

		// Forces the ToolStrip that owns the containing overflow to lay out again.
		//
		private void LayoutToolStripOwningOverflow( )
		{
			ToolStripOverflow overflow = Utilities.GetParent( this ) as ToolStripOverflow;
			if ( overflow == null )
				return;

			try
			{
				ReflectionPermission permission = new ReflectionPermission( ReflectionPermissionFlag.MemberAccess );
				permission.Assert( );

				// ParentToolStrip is a non-public member of ToolStripOverflow, so it is read by
				// reflection under an asserted permission. If the member is missing, the value is
				// null, or a SecurityException is thrown, the layout is simply skipped.
				PropertyInfo property = typeof( ToolStripOverflow ).GetProperty( "ParentToolStrip", BindingFlags.Instance | BindingFlags.NonPublic );
				if ( property == null )
					return;

				ToolStrip toolStrip = property.GetValue( overflow, BindingFlags.Instance | BindingFlags.NonPublic, null, null, CultureInfo.CurrentCulture ) as ToolStrip;
				if ( toolStrip == null )
					return;

				toolStrip.PerformLayout( );
			}
			catch ( SecurityException )
			{
			}
		}

		#endregion // Handle and Parent Handling

		#region Form Helpers

		internal static bool SelectNextControl( Control control, bool forward )
		{
			Control container = null;
			try
			{
				Form form = GetParentForm( control );
				if ( form != null )
					container = form;
			}
			catch
			{
				container = control.Parent;
			}

			return container.SelectNextControl( control, forward, true, true, true );
		}

		internal static Form GetParentForm( Control control )
		{
			if ( control == null )
				return null;

			try
			{
				return control.FindForm( );
			}
			catch
			{
				return null;
			}
		}

		internal static bool IsActiveForm( Form form )
		{
			if ( form == null )
				return false;

			if ( form == Form.ActiveForm )
				return true;

			// An MDI child counts as active when it is its parent's active child, even though
			// Form.ActiveForm is the parent.
			if ( form.MdiParent != null && form == form.MdiParent.ActiveMdiChild )
				return true;

			return false;
		}

		internal static bool IsOnUserControl( Control control )
		{
			if ( control == null )
				return false;

			try
			{
				for ( Control parent = control.Parent; parent != null; parent = parent.Parent )
				{
					if ( parent is UserControl )
						return true;
				}
			}
			catch
			{
				return false;
			}

			return false;
		}

		#endregion // Form Helpers

		#region Protected/Internal

		/// <summary>
		/// Returns the editor used by the control itself.
		/// </summary>
		protected override EmbeddableEditorButtonBase InternalEditor { get { return this.ControlEditor; } }

		/// <summary>
		/// Returns whether the internal editor has been created.
		/// </summary>
		protected override bool HasInternalEditor { get { return null != this.controlEditor; } }		

		/// <summary>
		/// Returns the editor provided to other controls.
		/// </summary>
		protected override EmbeddableEditorButtonBase ExternalEditor { get { return this.ProvidedEditor; } }
		
		/// <summary>
		/// Returns whether the external editor has been created.
		/// </summary>
		protected override bool HasExternalEditor { get { return null != this.providedEditor; } }

		/// <summary>
		/// Returns the owner of the editors.
		/// </summary>
		protected override EmbeddableEditorOwnerBase EditorOwner { get { return this.Owner; } }

		// Added SpellChecker icon's height to autosizing.
		// 
		internal protected virtual int SpellCheckerErrorMarkerHeight
		{
			get { return 0; }
		}

		internal virtual void RestorePreviousSelection( )
		{
			// Restores only when the editor supports selection and is in edit mode; otherwise the
			// cache is kept.
			if ( this.ControlEditor.SupportsSelectableText && this.ControlEditor.IsInEditMode )
			{
				this.SelectionStart = this.cachedSelStart;
				this.SelectionLength = this.cachedSelLength;
			}
		}

		/// <summary>
		/// Raises the TextChanged event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnTextChanged( EventArgs e )
		{
			// Records that TextChanged fired, for the Text setter's check.
			this.didTextChangedEventFireWhenSettingTheEditorValue = true;
			base.OnTextChanged( e );
		}

		/// <summary>
		/// Called when a property of the editor changes.
		/// </summary>
		/// <param name="propChangeInfo">Change info object.</param>
		protected override void OnEditorPropertyChanged( PropChangeInfo propChangeInfo )
		{
			PropChangeInfo trigger = propChangeInfo.FindTrigger( null );
			// Editor button changes can change the height.
			if ( trigger.PropId is EditorButtonPropertyId )
				this.AutoSizeControl( );

			base.OnEditorPropertyChanged( propChangeInfo );
		}

		/// <summary>
		/// Called when the registration of a touch provider changes.
		/// </summary>
		protected override void OnTouchProviderRegistrationChanged( Infragistics.Win.Touch.ITouchProvider touchProvider, int touchProviderListVersion )
		{
			this.AutoSizeControl( );
			base.OnTouchProviderRegistrationChanged( touchProvider, touchProviderListVersion );
		}

		/// <summary>
		/// Called when the state of the touch provider changes.
		/// </summary>
		protected override void OnTouchProviderStateChange( bool invalidate )
		{
			this.AutoSizeControl( );
			base.OnTouchProviderStateChange( invalidate );
		}

		#endregion // Protected/Internal

		#region Private

		// Scroll the control into view if it's inside a scrollable client area and the inner textbox
		// of the embedded editor is getting the focus.
		//
		private void OnEditorTextBoxGotFocus( object sender, EventArgs e )
		{
			// Scrolls into view using only the nearest AutoScroll parent; outer scrollable parents
			// are left alone.
			for ( Control c = Utilities.GetParent( this ); null != c; c = Utilities.GetParent( c ) )
			{
				ScrollableControl sc = c as ScrollableControl;
				if ( null != sc && sc.AutoScroll )
				{
					sc.ScrollControlIntoView( this );
					return;
				}
			}
		}

		#region ApplyBoundsConstraints
		private void ApplyBoundsConstraints( ref Size proposedSize )
		{
			Size minSize = this.MinimumSize;
			Size maxSize = this.MaximumSize;

			// A zero MaximumSize dimension means no maximum.
			if ( maxSize.Width == 0 )
				maxSize.Width = int.MaxValue;

			if ( maxSize.Height == 0 )
				maxSize.Height = int.MaxValue;

			proposedSize.Width = Math.Max( minSize.Width, Math.Min( proposedSize.Width, maxSize.Width ) );
			proposedSize.Height = Math.Max( minSize.Height, Math.Min( proposedSize.Height, maxSize.Height ) );
		}
		#endregion // ApplyBoundsConstraints

		#region GetPreferredSize
        
		/// <summary>
		/// Retrieves the size of a rectangular area into which the control can be fitted.
		/// </summary>
		/// <param name="proposedSize">The custom-sized area for the control.</param>
		/// <returns>The preferred size of the control.</returns>
		public override Size GetPreferredSize( Size proposedSize )
		{
			bool isWidthSpecified = true, isHeightSpecified = true;			

			// A width or height of 0 or 1 means that the value is not specified.
			// 
			if ( proposedSize.Width == 0 || proposedSize.Width == 1 )
			{
				proposedSize.Width = 2000000000;
				isWidthSpecified = false;
			}

			if ( proposedSize.Height == 0 || proposedSize.Height == 1 )
			{
				proposedSize.Height = 2000000000;
				isHeightSpecified = false;
			}

			this.ApplyBoundsConstraints( ref proposedSize );
			Size sz = proposedSize;

			Control parent = Utilities.GetParent( this );

			// The width is never changed by the preferred size. Inside a ToolStrip or its
			// overflow, the current width is always used.
			if ( !isWidthSpecified || parent is ToolStrip || parent is ToolStripOverflow )
			{
				sz.Width = base.Width;
			}

			int height;
			if ( this.ShouldAutoSizeHeight( out height ) )
				sz.Height = Math.Min( sz.Height, height );
			else if ( !isHeightSpecified )
				sz.Height = this.Height;

			this.ApplyBoundsConstraints( ref sz );

			// Since the size of the control is not changed when it is autosized,
			// we need to return the autosized size here.
			//
			return sz;
		}
		#endregion // GetPreferredSize

		#region SetBoundsCore

		/// <summary>
		/// Performs the work of setting the specified bounds of this control.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="specified"></param>
		protected override void SetBoundsCore(
			int x, int y, int width, int height, BoundsSpecified specified )
		{
			int height2;
			// Auto-sizing overrides any height passed in, so the height stays fixed while AutoSize
			// is on.
			if ( this.ShouldAutoSizeHeight( out height2 ) )
				height = height2;

			base.SetBoundsCore( x, y, width, height, specified );
		}
		#endregion // SetBoundsCore

		#region CanSetText
		internal virtual bool CanSetText
		{
			get
			{
				return true;
			}
		}
		#endregion // CanSetText
        
		#region Subclassing Related Code

		private void CreateSubclasser( )
		{
			try
			{
				SecurityPermission permission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				if ( Utilities.CanAssert )
					permission.Assert( );

				this.CreateSubclasserUnsafe( );
			}
			catch ( SecurityException )
			{
			}
		}

		private void CreateSubclasserUnsafe( )
		{
			this.nativeWindow = new TextEditorControlBaseNativeWindow( this );
		}

        // The control is 'subclassed' to handle textbox messages sent to it.
        // When in edit mode the messages are forwarded to the internal textbox,
        // otherwise they are answered from the control's text and ui elements.
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode ),
		 System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.InheritanceDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode )]
		private class TextEditorControlBaseNativeWindow : NativeWindow
		{
            TextEditorControlBase control;

            /// <summary>
            /// If the handle does not exist yet, the window is attached once HandleCreated fires.
            /// The handler then unsubscribes itself, so it runs only once.
            /// </summary>
            internal TextEditorControlBaseNativeWindow(TextEditorControlBase control)
            {
                this.control = control;
                if (control.IsHandleCreated)
                    this.AssignHandle( control.Handle );
                else
                    control.HandleCreated += new EventHandler(control_HandleCreated);
            }

			/// <summary>
			/// Assumes the internal editor is an EditorWithText with a created TextBox. The result
			/// from the TextBox is stored in msg.Result, so the original caller receives it.
			/// </summary>
			private Message ForwardMessageToTextBox(Message msg)
			{
				// Forward the message directly to the inner textbox.
				EditorWithText controlEditor = this.control.InternalEditor as EditorWithText;

				TextBox textBox = controlEditor.TextBox;
				
				msg.Result = NativeWindowMethods.SendMessageApi(
					textBox.Handle,
					msg.Msg,
					msg.WParam, 
					msg.LParam);

				return msg;
			}
            
            private TextUIElement GetTextUIElement()
            {
                UIElement control = this.control.ControlUIElement;
                EmbeddableUIElementBase textboxUI = 
                    control != null ?
                    control.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase :
                    null;
                return textboxUI != null ? 
                    textboxUI.GetDescendant(typeof(TextUIElement)) as TextUIElement :
                    null;
            }

			private int GetFirstLastLineCaretPosition(TextUIElement textUIElement, int caretPosition, bool first)
			{
				// Find the current line number
				int targetLineNumber = textUIElement.GetLineNumber(caretPosition);

				return GetFirstLastLineCaretPosition(textUIElement, caretPosition, targetLineNumber, first);
			}

			/// <summary>
			/// Walks from caretPosition one character at a time while it stays on targetLineNumber.
			/// Backward (first) gives the start of the line; forward gives the end. The result is
			/// clamped to [0, Text.Length], so an index at either edge of the text never falls
			/// outside the string.
			/// </summary>
			private int GetFirstLastLineCaretPosition(TextUIElement textUIElement, int caretPosition, int targetLineNumber, bool first)
			{
				int returnValue = caretPosition;
				int lnNumber = targetLineNumber;

				// Move the caret position while it stays on the target line.
				while (lnNumber == targetLineNumber && caretPosition >= 0)
				{
					if (first)
					{
						// The position is on the target line, so we can save it
						returnValue = caretPosition;

						caretPosition--;
					}
					else
					{
						// When walking forward, the position is saved after the increment. The
						// returned end is therefore the first index past the last character still
						// on the line, and endOfLine - startOfLine is the line length.
						caretPosition++;

						returnValue = caretPosition;
					}

					// We've either get to the beginning of the text
					// or the end of the text
					if (caretPosition < 0 || caretPosition >= textUIElement.Text.Length)
						break;

					lnNumber = textUIElement.GetLineNumber(caretPosition);
				}

				if (first)
					returnValue = Math.Max(returnValue, 0);
				else
					returnValue = Math.Min(returnValue, textUIElement.Text.Length);

				return returnValue;
			}

			private int GetLineLength(TextUIElement textUIElement, int caretPosition, int lineNumber)
			{
				int ofsetOfLine;
				int endOfLine;
				return GetLineLength(textUIElement, caretPosition, lineNumber, out ofsetOfLine, out endOfLine);
			}

			private int GetLineLength(TextUIElement textUIElement, int caretPosition, int lineNumber, out int startOfLine, out int endOfLine)
			{
				startOfLine = GetFirstLastLineCaretPosition(textUIElement, caretPosition, lineNumber, true);
				endOfLine = GetFirstLastLineCaretPosition(textUIElement, caretPosition, lineNumber, false);

				// For example, a line covering indexes 10..14 gives start 10 and end 15, so the
				// length is 5.
				return endOfLine - startOfLine;
			}      
 
            protected override void WndProc(ref Message msg)
			{
                // If the message is one of the pertinent messages (see below),
                // then handle the message ourselves without letting it hit
                // the base implementation. Otherwise, let the base implementation
                // continue to do it's work.
                if (Enum.IsDefined(typeof(NativeWindowMethods.WindowMessages), msg.Msg))
                {
                    // If the control is in edit mode, just forward the
                    // message to the editor's textbox and return a result. 
                    if (this.control.IsInEditMode)
                    {
                        msg = this.ForwardMessageToTextBox(msg);
                        return;
                    } 
         
                    NativeWindowMethods.WindowMessages wm = (NativeWindowMethods.WindowMessages)msg.Msg;
                    switch (wm)
                    {
                        // Obtains the text from the control.
                        case NativeWindowMethods.WindowMessages.WM_GETTEXT:
                        // Obtains the length of the text from the control.
                        case NativeWindowMethods.WindowMessages.WM_GETTEXTLENGTH:
                        // Get the first visible line.
                        case NativeWindowMethods.WindowMessages.EM_GETFIRSTVISIBLELINE:
                        // Determines the position of a character.
                        case NativeWindowMethods.WindowMessages.EM_POSFROMCHAR:
                        // Retrieves formatting information about selected text in a rich edit control.
                        case NativeWindowMethods.WindowMessages.EM_GETCHARFORMAT:
                            break;

                        // Clears the selected contents of an edit control.
                        case NativeWindowMethods.WindowMessages.WM_CLEAR:
                            // WM_CLEAR is consumed even when text cannot be set, so the base
                            // procedure never sees it.
                            if ( this.control.CanSetText )
                                this.control.SelectedText = null;
                            return;

                        // Retrieves the zero-based line number of the line containing a specified character index.
                        case NativeWindowMethods.WindowMessages.EM_LINEFROMCHAR:
                            TextUIElement textUIElement = this.GetTextUIElement();

                            if (textUIElement == null)
                                break;
                       
                            int caretPosition = (int)msg.WParam.ToInt64();

                            // -1 indicates that the caret position is where the 
                            // caret is.
                            if (caretPosition == -1)
                                caretPosition = this.control.SelectionStart;

                            int lineNumber = textUIElement.GetLineNumber(caretPosition);
                            msg.Result = new IntPtr(lineNumber);

                            return;

                        // Retrieves the current selection range for an edit control. 
                        case NativeWindowMethods.WindowMessages.EM_GETSEL:

                            int selStart;
                            int selEnd;
                            if (this.control.InternalEditor.SupportsSelectableText)
                            {
                                selStart = this.control.SelectionStart;
                                selEnd = selStart + this.control.SelectionLength;
                            }
                            else
                            {
                                selStart = 0;
                                selEnd = 0;
                            }

                            if (msg.WParam != IntPtr.Zero)
                                System.Runtime.InteropServices.Marshal.WriteInt32(msg.WParam, selStart);

                            if (msg.LParam != IntPtr.Zero)
                                System.Runtime.InteropServices.Marshal.WriteInt32(msg.LParam, selEnd);
                                
                            // The EM_GETSEL result packs the start into the low word and the end
                            // into the high word. For example, start 3 and end 8 give 3 + (8 <<
                            // 16) = 524291. The out-pointers in WParam and LParam are written only
                            // when non-zero, so callers that pass null still get the packed
                            // result.
                            msg.Result = new IntPtr(selStart + (selEnd << 16));

                            return;

                        // Selects a span of characters in an edit control.
                        case NativeWindowMethods.WindowMessages.EM_SETSEL:
                            int start = (int)msg.WParam.ToInt64();
                            int end = (int)msg.LParam.ToInt64();

                            // If the starting position is 0 and the ending position is -1, the
                            // caller wants to select all text.
                            if (start == 0 && end == -1)
                            {
                                this.control.SelectAll();
                                return;
                            }

                            // If the starting position is -1, selection should be removed
                            if (start == -1)
                            {
                                this.control.SelectionLength = 0;
                                return;
                            }

                            // The two ends may arrive in either order. Swapping them keeps
                            // SelectionLength non-negative, because the setter ignores negative
                            // values. For example, (8, 3) becomes start 3, length 5.
                            if (start > end)
                            {
                                int temp = start;
                                start = end;
                                end = temp;
                            }

                            this.control.SelectionStart = start;
                            this.control.SelectionLength = (end - start);

                            return;

                        // Replaces the selection in a text box
                        case NativeWindowMethods.WindowMessages.EM_REPLACESEL:
                            // When text cannot be set, or the editor has no selectable text,
                            // EM_REPLACESEL falls through to the base procedure instead of
                            // changing anything.
                            if (!this.control.CanSetText)
                            {
                                break;
                            }

                            EditorWithText textControlEditor = this.control.InternalEditor as EditorWithText;

                            if (!textControlEditor.SupportsSelectableText)
                            {
                                break;
                            }

                            IntPtr lParam = msg.LParam;

                            // LParam points to a null-terminated string in the platform's default
                            // character set. Replacing SelectedText also moves the cached caret to
                            // the end of the inserted text.
                            string newText = System.Runtime.InteropServices.Marshal.PtrToStringAuto(lParam);
                                
                            this.control.SelectedText = newText;

                            return;

                        // Retrieves the number of lines in a text box control.
                        case NativeWindowMethods.WindowMessages.EM_GETLINECOUNT:

                            TextUIElement lineCountUIElem = this.GetTextUIElement();
                            if (lineCountUIElem == null)
                                break;

                            msg.Result = new IntPtr(lineCountUIElem.GetLineCount());
                            return;

                        // Retrieves the character index of the first character of a specified line. 
                        case NativeWindowMethods.WindowMessages.EM_LINEINDEX:

                            UltraTextEditor textEditor = this.control as UltraTextEditor;

                            // Only a multiline UltraTextEditor has more than one line. Any other
                            // control answers 0, the index of the single line's first character.
                            if (textEditor == null || !textEditor.Multiline)
                            {
                                msg.Result = IntPtr.Zero;
                                return;
                            }
                
                            IntPtr wParam = msg.WParam;
                            int targetLineNumber = (int)wParam.ToInt64();
                            int lineIndex = -1;

                            TextUIElement uiElement = this.GetTextUIElement();
                            if (uiElement == null)
                                break;

                            // -1 means the current line
                            if (targetLineNumber == -1)
								targetLineNumber = uiElement.GetLineNumber(this.control.SelectionStart);
                            
                            int lineCount = uiElement.GetLineCount();

                            // Line numbers are zero-based, so a line equal to or past the count
                            // does not exist. The result is -1 in that case.
                            if (targetLineNumber >= lineCount)
                            {
                                msg.Result = new IntPtr(-1);
                                return;
                            }

                            // Implement a binary search strategy to find the caret position
                            // that appears on the target line.
                            int start_LI = 0;
                            int textLength_LI = this.control.Text.Length;
                            int end_LI = textLength_LI - 1;
                            int mid_LI = -1; 
                            
                            // We're going to work towards matching the line number with the desired
                            // line number.
                            while (lineIndex != targetLineNumber && start_LI <= end_LI)
                            {
                                mid_LI = start_LI + (end_LI - start_LI) / 2;

                                lineIndex = uiElement.GetLineNumber(mid_LI);
                                if (lineIndex == targetLineNumber)
                                    break;

                                if (lineIndex < targetLineNumber)
                                {
                                    start_LI = mid_LI + 1;
                                }
                                else
                                {
                                    end_LI = mid_LI - 1;
                                }
                            }

                            if (mid_LI < 0 || mid_LI >= textLength_LI || lineIndex != targetLineNumber)
                                break;

                            // The binary search can land anywhere on the target line. Walking back
                            // from mid_LI gives the index of the first character on that line,
                            // which is what EM_LINEINDEX returns.
                            int returnValue = GetFirstLastLineCaretPosition(uiElement, mid_LI, targetLineNumber, true);

                            msg.Result = new IntPtr(returnValue);

                            return;

                        // Retrieves the length, in characters, of a line. 
                        // If it's -1, then we retrieving the length of the current line.
                        case NativeWindowMethods.WindowMessages.EM_LINELENGTH:

                            int caretPos = (int)msg.WParam.ToInt64();
                            int textLength = this.control.Text.Length;

                            // An index past the end of the text has no line, so the answer is 0.
                            // The text element is not queried in that case.
                            if (caretPos > textLength)
                            {
                                msg.Result = IntPtr.Zero;
                                return;
                            }

                            TextUIElement lineLengthUIElem = this.GetTextUIElement();
                            if (lineLengthUIElem != null)
                            {
                                int lineLength = 0;
                                int startOfLine = -1;
                                int endOfLine = -1;

                                // Find the length of the line containing the character index specified by
                                // caretPos. 
                                if (caretPos != -1)
                                {
                                    int lineNumber_LL = lineLengthUIElem.GetLineNumber(caretPos);
                                    lineLength = this.GetLineLength(lineLengthUIElem, caretPos, lineNumber_LL, out startOfLine, out endOfLine);
                                }
                                else
                                {
                                    // Get the selection and calculate the number of
                                    // characters in all the rows that have appeared in the
                                    // selection. 
                                    int selectionStart = this.control.SelectionStart;
                                    int selectionLength = this.control.SelectionLength;

                                    // The first line number is the line number of the caretPos
                                    int lineNumber1 = lineLengthUIElem.GetLineNumber(selectionStart);

                                    // Second line number is usually the line number of the end of the selection range.
                                    int lineNumber2 = selectionLength == 0 ? lineNumber1 : lineLengthUIElem.GetLineNumber(selectionStart + selectionLength);

                                    // Initialize our first temp line caret position to be the caret position.
                                    int textPosition = selectionStart;

                                    // The line lengths are summed across each line from the
                                    // selection's first line to its last. After each line,
                                    // textPosition moves one past that line's end, so the next
                                    // call starts on the next line.
                                    for (int i = lineNumber1; i <= lineNumber2; i++)
                                    {
                                        int oneLineLength = this.GetLineLength(lineLengthUIElem, textPosition, i, out startOfLine, out endOfLine);

                                        lineLength += oneLineLength;

                                        // Get the last position of this line + 1
                                        textPosition = GetFirstLastLineCaretPosition(lineLengthUIElem, textPosition, i, false) + 1;
                                    }

                                    // Subtract the selection length. It still needs to be there
                                    // because the call to GetLineLength needs it.
                                    lineLength -= selectionLength;

                                    // A line end counted in the last line's span is removed,
                                    // because it is not a visible character. A full NewLine
                                    // removes its whole length; a lone '\r' or '\n' removes 1.
                                    if (startOfLine > -1 || endOfLine > -1)
                                    {
                                        string selectedText = lineLengthUIElem.Text.Substring(startOfLine, endOfLine - startOfLine);

                                        if (selectedText.EndsWith(Environment.NewLine))
                                        {
                                            lineLength -= Environment.NewLine.Length;
                                        }
                                        // account for the presence of a carriage return or newline
                                        // for the final line
                                        //
                                        else if (selectedText.EndsWith("\r") || selectedText.EndsWith("\n"))
                                            lineLength -= 1;
                                    }
                                }

                                msg.Result = new IntPtr(lineLength);
                                return;
                            }
                            break;
                    }
                }

                base.WndProc (ref msg);
            }

            private void control_HandleCreated(object sender, EventArgs e)
            {
                this.control.HandleCreated -= new EventHandler(control_HandleCreated);
                this.AssignHandle(control.Handle);
            }
        }

		#endregion // Subclassing Related Code
        #endregion // Private

		#endregion // Internals

		internal static readonly int defaultTextBasedControlWidth = 100;
		internal static readonly int defaultTextBasedControlHeight = 20;
    }
}
