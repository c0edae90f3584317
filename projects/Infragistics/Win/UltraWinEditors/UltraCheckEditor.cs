using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation.Stubs;
using System.Drawing.Design;
using System.Security;
using System.Security.Permissions;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinEditors
{
	#region UltraCheckEditor

	/// <summary>
	/// The UltraCheckEditor control input class that supports CheckBox, RadioButton and Button controls
	/// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Framework code.")] 
	[DefaultProperty("Checked")]
	[Designer("Infragistics.Win.UltraWinEditors.UltraCheckEditorDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
		[DefaultEvent("CheckedChanged")]		
		[System.Drawing.ToolboxBitmap( typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraCheckEditor.png")]			
    [Infragistics.Shared.LocalizedDescription("LD_UltraCheckEditor")]
	[Infragistics.Shared.UltraLicenseAttribute("UltraCheckEditor")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[DefaultBindingProperty("CheckedValue")]
	public class UltraCheckEditor : Infragistics.Win.UltraControlBase,
		IProvidesEmbeddableEditor, Infragistics.Shared.IUltraLicensedComponent,
        System.ComponentModel.ISupportInitialize
	{
        private static readonly bool defaultUseMnemonics = false;

		private static readonly object EVENT_BEFORECHECKSTATECHANGED = new object();
		private static readonly object EVENT_AFTERCHECKSTATECHANGED	= new object();		
		private static readonly object EVENT_VALIDATECHECKSTATE = new object();		
		private static readonly object EVENT_CHECKEDCHANGED = new object();		
		private static readonly object EVENT_CHECKEDVALUECHANGED = new object();		
		private static readonly object EVENT_CHECKSTATECHANGED = new object();	

		private static readonly int defaultControlWidth = 120;
		private static readonly int defaultControlHeight = 20;
		
		#region Defaults

		private const CheckState defaultCheckState = CheckState.Unchecked;

		private const bool defaultChecked = false;

		private const ContentAlignment defaultCheckAlign = ContentAlignment.MiddleLeft;
		private const EditCheckStyle defaultStyle = EditCheckStyle.CheckBox;
		private const bool defaultThreeState = false;
		private const int DefaultElementPadding = 2;
		#endregion //Defaults

		private Infragistics.Shared.UltraLicense license = null;

		private System.ComponentModel.Container components = null;

		#region Private Vars
		private Infragistics.Win.CheckEditor checkEditor = null;

		// Editor handed out through the Editor property
		//
		private Infragistics.Win.CheckEditor providedEditor = null;

		private Infragistics.Win.AppearanceHolder appearanceHolder = null;

		private UltraCheckControlUIElement mainElement = null;

		// Provides the embeddable editor the owner information it needs.
		//
		private CheckControlOwnerInfo ownerInfo = null;

		private Color transparentColor = Color.Transparent;

		private bool useMnemonics = defaultUseMnemonics;

		private object checkedValue = false;

		private bool lastCheckedValue = false;

		private CheckState checkState;

		private UIElementButtonStyle buttonStyle;

		private GlyphStyle glyphStyle;
		
		private Color backColorInternal = Color.Empty;

		private Size nonAutoSize = Size.Empty;

		private UIElementBorderStyle borderStyle = UIElementBorderStyle.None;

		private UltraCheckEditorUIAutomationStub ultraCheckEditorUIAutomationStub;

		#endregion //Private Vars

        #region Windows Form Designer generated code
        
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion

		/// <summary>
		/// UltraCheckEditor class constructor
		/// </summary>
		public UltraCheckEditor()
		{	
			// If licence validation throws FileNotFoundException, the control is still constructed
			// and the licence stays null. Other exceptions from validation propagate.
			try
			{
				license = LicenseManager.Validate( typeof( UltraCheckEditor ), this ) as Infragistics.Shared.UltraLicense;
			}
			catch( FileNotFoundException )
			{
			}

			// Transparent BackColor values are rejected by Control unless this style is set, and
			// SyncBackColor may assign one.
			base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            InitializeComponent();
		}

		#region HookIntoEditorMouseEvents
		internal void HookIntoEditorMouseEvents( EmbeddableUIElementBase element )
		{
			element.MouseDown += this.EditorMouseDownEventHandler;
		}
		#endregion //HookIntoEditorMouseEvents

		#region EditorMouseDownEventHandler

		private EmbeddableMouseDownEventHandler editorMouseDownEventHandler;

		private EmbeddableMouseDownEventHandler EditorMouseDownEventHandler
		{
			get
			{
				// Cached so the same delegate instance is used every time it is added to an
				// element.
				if ( null == this.editorMouseDownEventHandler )
					editorMouseDownEventHandler = new EmbeddableMouseDownEventHandler( this.Editor_MouseDown );
				
				return editorMouseDownEventHandler;
			}
		}

		#endregion //EditorMouseDownEventHandler

		#region Editor_MouseDown
		
		/// <summary>
		/// Marks every mouse-down on the hooked editor element as consumed.
		/// </summary>
		private void Editor_MouseDown(object sender, EmbeddableMouseDownEventArgs e)
		{
			e.EatMessage = true;
		}
		#endregion //Editor_MouseDown

		#region Dispose
		/// <summary>
		/// Releases the unmanaged resources used by the UltraCheckEditor class and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			// The owned components are released only on an explicit Dispose. The editors and the
			// UI element below are released on both paths.
			if( disposing )
			{
				if ( this.components != null )
				{
					this.components.Dispose();
				}
			}
			// The handlers are removed before the editor is disposed, so the disposed editor no
			// longer raises events into this control. The field is then cleared so that the
			// CheckEditor getter would build a fresh, hooked editor.
			if ( this.checkEditor !=null ) 
			{
				this.checkEditor.BeforeCheckStateChanged -= new Infragistics.Win.CheckEditor.BeforeCheckStateChangedHandler(this.CheckEditor_BeforeCheckChanged);
				this.checkEditor.AfterCheckStateChanged -= new Infragistics.Win.CheckEditor.AfterCheckStateChangedHandler(this.CheckEditor_AfterCheckChanged);
				this.checkEditor.ValidateCheckState -= new Infragistics.Win.CheckEditor.ValidateCheckStateHandler(this.CheckEditor_ValidateCheckState);
				this.checkEditor.BeforeEnterEditMode -= new System.ComponentModel.CancelEventHandler(this.CheckEditor_BeforeEnterEditMode);
				this.checkEditor.AfterEnterEditMode -= new System.EventHandler(this.CheckEditor_AfterEnterEditMode);
				this.checkEditor.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.CheckEditor_OnSubObjectPropChange );
				this.checkEditor.Dispose( );
				this.checkEditor = null;
			}
			// The clone handed out through the Editor property is owned by this control and is
			// disposed with it.
			if ( this.providedEditor != null )
			{
				this.providedEditor.Dispose();
				this.providedEditor = null;
			}

			// Release the control ui element upon disposing this control.
			//
			if ( null != this.mainElement )
			{
				this.mainElement.Dispose( );
				this.mainElement = null;
			}

			base.Dispose( disposing );
		}
		#endregion

		#region OnGotFocus
		protected override void OnGotFocus(EventArgs e)
		{		
			// Focus is forwarded to the embedded editor before the base raises the GotFocus event.
			this.CheckEditor.Focus();

			base.OnGotFocus( e );
		}
		#endregion

		#region OnPaint
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint( pe );
		}
		#endregion		

		 #region ControlUIElement
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// Created on first access, so that callers reading ControlUIElement always get an
				// element.
				if ( this.mainElement == null )
					this.mainElement = new UltraCheckControlUIElement( this );
				return this.mainElement;
			}
		}
		#endregion

		#region ProcessMnemonic
		[UIPermissionAttribute(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
		[UIPermissionAttribute(SecurityAction.InheritanceDemand, Window=UIPermissionWindow.AllWindows)]
		protected override bool ProcessMnemonic( char ch )
		{
			// Mnemonics apply only when UseMnemonics is on and the text contains a matching marked
			// character. The state toggles only if the control actually took focus. If focus fails
			// the key is reported as unhandled and is not passed to the base.
			if ( this.UseMnemonics && Control.IsMnemonic( ch, this.Text ) ) 
			{
				if ( base.Focus() ) 
				{
					this.DoCheck();
					return true;
				}
				return false;
			}
			return base.ProcessMnemonic( ch );
		}

		#endregion //ProcessMnemonic
		
		#region IsInputChar
		// If Alt is pressed, don't pass the character to the parent.
		protected override bool IsInputChar(char charCode)            
		{
			// While Alt is down, characters are not treated as input, so Alt-key combinations go
			// to mnemonic and menu processing instead of the editor.
			if( ( Control.ModifierKeys & Keys.Alt ) == Keys.Alt )
				return false;

			return true;
		}
		#endregion

		#region OnEnabledChanged
		// When the Enabled state changes, re-dirty the UIElement
		// so the drawing will reflect the changes.
		//
		protected override void OnEnabledChanged( EventArgs e )
		{
			base.OnEnabledChanged(e);

			if ( null != this.UIElement )
				this.UIElement.DirtyChildElements( );
		}
		#endregion

		#region BackColor
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				// The requested colour is stored as BackColorInternal. SyncBackColor then replaces
				// base.BackColor with the colour resolved from the style role, the appearance and
				// this value, so the getter can return something other than what was set.
				base.BackColor = value;
				this.BackColorInternal = value;
			}
		}
		#endregion

		#region OnCreateControl

		/// <summary>
		/// Called when the control is created.
		/// </summary>
		protected override void OnCreateControl()
		{
			// The base runs first so the control is fully created before the colour is resolved.
			base.OnCreateControl();

			// Synchronize the appearance at creation, since the back color may have
			// been set before the control was created.
			//
			this.SyncBackColor();
		}
		#endregion

		#region OnChangeUICues
		protected override void OnChangeUICues(UICuesEventArgs e)
		{
			base.OnChangeUICues(e);

			// Use ControlUIElement instead of UIElement, so an element is created if none exists.
			//
			if ( e.ChangeKeyboard && null != this.ControlUIElement )
				this.ControlUIElement.DirtyChildElements( true );
		}
		#endregion

		#region OwnerInfo
		internal EmbeddableEditorOwnerBase OwnerInfo
		{
			get
			{
				if ( this.ownerInfo == null )
					this.ownerInfo = new CheckControlOwnerInfo( this );
				return this.ownerInfo;
			}
		}
		#endregion

		#region Editor
		/// <summary>
		/// Gets the appropriate editor object.
		/// </summary>
        /// <remarks>
        /// <para class="body">
        /// The Editor property is read-only internal state and is used by advanced aspects of concrete control classes to access the editor instance. This property is invisible in the designer and is hidden at runtime because it has an advanced use.
        /// </para>
        /// </remarks>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EmbeddableEditorBase Editor
		{
			get
			{
				// The handed-out editor is a clone of the internal editor, bound to OwnerInfo.
				// SynchronizeEditorProperties has to copy layout and state properties into it
				// whenever they change on the internal editor.
				if ( this.providedEditor == null )
				{					
					this.providedEditor = this.CheckEditor.Clone( this.OwnerInfo ) as Infragistics.Win.CheckEditor;
				}
				return this.providedEditor;
			}
		}

		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}

		#endregion

		#region ImageTransparentColorResolved

		/// <summary>
		/// Helper method to resolve the ImageTransparentColor.
		/// </summary>
		internal Color ImageTransparentColorResolved
		{
			get
			{
				object val;
				// The resolved value is cached by the style utilities. Setting
				// ImageTransparentColor clears the cache so the value is recomputed. When nothing
				// else is set, Color.Transparent is the default.
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ImageTransparentColor, out val ) )
				{
					val = StyleUtils.CachePropertyValue( 
						this, StyleUtils.CachedProperty.ImageTransparentColor, this.ImageTransparentColor, 
						Color.Transparent, Color.Transparent );
				}
				return (Color)val;
			}
		}

		#endregion // ImageTransparentColorResolved

		#region ShouldShowKeyboardCues
		internal bool ShouldShowKeyboardCues
		{
			get
			{
				return this.ShowKeyboardCues;
			}
		}
		#endregion // ShouldShowKeyboardCues

		#region Text
		/// <summary>
		/// Gets or sets the text displayed by the control.
		/// </summary>
		public override string Text
		{
			get
			{
				return this.CheckEditor.Text;
			}
			set
			{
				// An unchanged text returns early, so no resize, redraw or TextChanged is raised.
				if ( this.CheckEditor.Text == value )
					return;

				// The old text is captured before the change because the UI Automation Name event
				// needs both values.
				string oldText = this.CheckEditor.Text;
				this.CheckEditor.Text = value;

				// Synchronize first so the handed-out editor has the new text. UpdateSize measures
				// this.Text, which reads the internal editor.
				this.SynchronizeEditorProperties();
				this.UpdateSize( );
				this.ControlUIElement.DirtyChildElements( true );

				this.OnTextChanged( EventArgs.Empty );

				// The automation event is raised only once a UI Automation provider has been
				// created.
				if ( null != this.ultraCheckEditorUIAutomationStub )
					this.RaiseUIAutomationPropertyChangedEvent( Infragistics.Win.UIAutomation.AutomationPropertyIds.Name, oldText, value, this.ultraCheckEditorUIAutomationStub.Provider );
			}
		}
		#endregion // Text

		#region Appearance

        /// <summary>
        /// Returns or sets an <b>Appearance</b> object that governs the display properties of the object.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The <b>Appearance</b> property can be used to set the display properties for an object. The user can choose from a number of properties including <b>BackColor</b>, <b>BorderColor</b>, and <b>Image</b> for example.
        /// </para>
        /// </remarks>
		[LocalizedDescription("LD_UltraCheckEditor_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				// The holder is created on first read and hooked, so that changes to the
				// appearance's own properties come back through OnSubObjectPropChanged.
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new Infragistics.Win.AppearanceHolder(); 
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}
			
			set
			{
				// The assignment is skipped only when a holder already has an appearance and the
				// same object is assigned again.
				if ( this.appearanceHolder == null || 
					!this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new Infragistics.Win.AppearanceHolder(); 
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;

					// The back colour depends on the appearance, so it is recomputed after each
					// assignment.
					this.SyncBackColor();

					this.NotifyPropChange( CheckEditorPropertyIds.Appearance );
				}

			}
		}

		/// <summary>
		/// Gets a value indicating whether this control has an appearance.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		public bool HasAppearance
		{
			get
			{
				return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
			}
		}
		#endregion

		#region HasHotTrackingAppearance
		/// <summary>
		/// Returns true if the object's HotTrackingAppearance property or its subproperties have been set. Otherwise returns false.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
	   	[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool HasHotTrackingAppearance
		{
			get
			{
					return this.CheckEditor.HasHotTrackingAppearance;
			}
		}

		#endregion // HasHotTrackingAppearance

		#region HasIndeterminateAppearance
		
		/// <summary>
		/// Returns true if the object's IndeterminateAppearance property or its subproperties have been set. Otherwise returns false.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool HasIndeterminateAppearance
		{
			get
			{
				return this.CheckEditor.HasIndeterminateAppearance;
			}
		}
		#endregion

		#region HasCheckedAppearance
		/// <summary>
		/// Returns true if the object's CheckedAppearance property or its subproperties have been set. Otherwise returns false.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool HasCheckedAppearance
		{
			get
			{
				return this.CheckEditor.HasCheckedAppearance;
			}
		}
		#endregion

		#region HotTrackingAppearance

		/// <summary>
		/// Returns a special Appearance object for use while the cursor is hovering over the object.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("LD_UltraCheckEditor_P_HotTrackingAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase HotTrackingAppearance
		{
			get
			{
				return this.CheckEditor.HotTrackingAppearance;
			}
			set
			{
				// Nothing happens when the same appearance is reassigned, or when null is assigned
				// while none is set. This avoids a needless property-change notification.
				if ( ( this.HasHotTrackingAppearance && this.HotTrackingAppearance == value ) || 
					( !this.HasHotTrackingAppearance && value == null ) )
					return;
								
				this.CheckEditor.HotTrackingAppearance = value;
				
				this.NotifyPropChange( PropertyID.HotTrackingAppearance );
			}
		}
		#endregion

		#region ImageTransparentColor
		
		/// <summary>
		/// Specifies the transparent color for the ValueImage and all editor images if the editor doesn't have an image.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]		
		public Color ImageTransparentColor
		{
			get
			{
				return this.transparentColor;
			}
			set
			{
				if(value != this.transparentColor)
				{
					this.transparentColor = value;

					// The cached resolved transparent colour must be dropped, or
					// ImageTransparentColorResolved keeps returning the old value.
					this.ControlUIElement.DirtyChildElements( true );

					StyleUtils.DirtyCachedPropertyVals( this );

					// notify the property change
					this.NotifyPropChange( PropertyID.ImageTransparentColor );
				}
			}
		}
		#endregion

		#region CheckedAppearance
		/// <summary>
		/// Returns a special Appearance object for use when the check box is checked.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraCheckEditor_P_CheckedAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase CheckedAppearance
		{
			get
			{
				return this.CheckEditor.CheckedAppearance;
			}
			set
			{
				// Same no-op rules as HotTrackingAppearance: the same object, or null while none
				// is set.
				if ( ( this.HasCheckedAppearance && this.CheckedAppearance == value ) || 
					( !this.HasCheckedAppearance && value == null ) )
					return;
								
				this.CheckEditor.CheckedAppearance = value;
				
				this.NotifyPropChange( PropertyID.CheckedAppearance );
			}
		}
		#endregion

		#region IndeterminateAppearance

		/// <summary>
		/// Returns a special Appearance object for use when the check box is in an indeterminate state.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraCheckEditor_P_IndeterminateAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase IndeterminateAppearance
		{
			get
			{
				return this.CheckEditor.IndeterminateAppearance;
			}
			set
			{
				// Same no-op rules as HotTrackingAppearance: the same object, or null while none
				// is set.
				if ( ( this.HasIndeterminateAppearance && this.IndeterminateAppearance == value ) || 
					( !this.HasIndeterminateAppearance && value == null ) )
					return;
								
				this.CheckEditor.IndeterminateAppearance = value;
				
				this.NotifyPropChange( PropertyID.IndeterminateAppearance );
			}
		}
		#endregion


		#region UseMnemonics
		/// <summary>
		/// Determines if '&#38;' characters in the label's text are displayed as underlined (and the next character processed as a mnemonic). Default is False.
		/// </summary>
        /// <remarks>
        /// <para class="body">
        /// If <b>UseMnemonics</b> is True, any character preceded by an ampersand will be designated as a mnemonic for the control and the ampersand will not be shown in the Text property of the UltraCheckEditor. If <b>UseMnemonics</b> is False, the ampersand will be shown in the Text with no mnemonic denoted.
        /// </para>
        /// </remarks>
		[LocalizedDescription("LD_UltraCheckEditor_P_UseMnemonics")]
		[LocalizedCategory("LC_Behavior")]
		public bool UseMnemonics
		{
			get
			{
				return this.useMnemonics;
			}
			set
			{
				if(value != this.useMnemonics)
				{
					this.useMnemonics = value;
					this.NotifyPropChange( PropertyID.UseMnemonics );

					// The underline display depends on this flag, so the text elements are
					// rebuilt.
					if ( null != this.UIElement )
						this.UIElement.DirtyChildElements( true );
				}				
			}
		}

		/// <summary>
		/// Returns a value indicating whether the value should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeUseMnemonics()
		{
			return this.UseMnemonics != defaultUseMnemonics;
		}

		/// <summary>
		/// Resets the UseMnemonics property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseMnemonics()
		{
			this.UseMnemonics = defaultUseMnemonics;
		}
		#endregion

		#region ButtonStyle

		/// <summary>
		/// The appearance that's used when the check edit style is <b>Button</b>.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>UIElementButtonStyle</b> can be used to determine the appearance of the <b>Button</b>.
		/// </para>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementButtonStyle.Default)]
		[LocalizedDescription("LD_UltraCheckEditor_P_ButtonStyle")]
		public UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}
			set
			{
				if(this.buttonStyle != value)
				{
					// Undefined enum values are rejected only when they differ from the current
					// value.
					if(!Enum.IsDefined(typeof(UIElementButtonStyle), value))
					{
						throw new System.ComponentModel.InvalidEnumArgumentException("ButtonStyle", (int)value, typeof(UIElementButtonStyle));
					}

					this.buttonStyle = value;

					// The element is redrawn only when a window handle exists.
					if(this.IsHandleCreated)
						this.UIElement.DirtyChildElements();

					this.NotifyPropChange(PropertyID.ButtonStyle);
				}
			}
		}

		/// <summary>
		/// Returns the button style that will be used.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				//get the main role off of our component
				UIRole uiRole = StyleUtils.GetMainRole( this );

				// Resolve the ButtonStyle to be used
				return StyleUtils.GetResolvedButtonStyle( this, uiRole, this.buttonStyle, UIElementButtonStyle.Button );
			}
		}

		#endregion ButtonStyle

		#region BackColorInternal
		/// <summary>
		/// Returns or sets the internal background color of the object when not using a style.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( typeof( Color ), "" )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public Color BackColorInternal
		{
			get { return this.backColorInternal; }
			set
			{
				if ( value != this.backColorInternal )
				{
					this.backColorInternal = value;
					this.SyncBackColor();
				}
			}
		}
		#endregion // BackColorInternal

		#region Implementation of IProvidesAppearance

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance of the control.
		/// </summary>
		/// <param name="appearance">Referenced instance of an AppearanceData structure. Overlaid with requested ap</param>
		/// <param name="requestedProps">Appearance properties that need to be resolved.</param>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveAppearance( ref appearance, ref requestedProps, 
				this.CheckState );
		}

		/// <summary>
		/// Resolves the appearance of the control.
		/// </summary>
		/// <param name="appearance">Referenced instance of an AppearanceData structure. Overlaid with requested ap</param>
		/// <param name="requestedProps">Appearance properties that need to be resolved.</param>
		/// <param name="checkState">CheckState of checkbox</param>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, CheckState checkState)
		{
			// Checked appearance.
			//
			if ( AppearancePropFlags.None != requestedProps &&
				CheckState.Checked == checkState &&
				this.CheckEditor.HasCheckedAppearance )
			{
				this.CheckEditor.CheckedAppearance.MergeData( ref appearance, ref requestedProps );
			}
			else if ( AppearancePropFlags.None != requestedProps &&
				CheckState.Indeterminate == checkState &&
				this.CheckEditor.HasIndeterminateAppearance )
			{
				this.CheckEditor.IndeterminateAppearance.MergeData( ref appearance, ref requestedProps );
			}

			//get the ResolutionOrderInfo to know how to resolve appearance
			ResolutionOrderInfo ordInfo = StyleUtils.GetResolutionOrder( this );

			//get the UIRole for this component
			UIRole role = StyleUtils.GetMainRole( this );

			// Merge the role before.
			if ( ordInfo.UseStyleBefore && role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			// Merge the local copy.
			if ( AppearancePropFlags.None != requestedProps &&
				this.HasAppearance && ordInfo.UseControlInfo )
				this.Appearance.MergeData( ref appearance, ref requestedProps );
		
			// Merge the resolved role after.
			if ( ordInfo.UseStyleAfter && role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
		
			// if we have a valign requested, but not set, set the default value of middle
			//
			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				// A requested vertical alignment that no source set defaults to Middle. XOR clears
				// the flag because the check above proved that it is set.
				appearance.TextVAlign = VAlign.Middle;
				requestedProps ^= AppearancePropFlags.TextVAlign;
			}
		}

		#endregion // ResolveAppearance
		
		#region OnSubObjectPropChanged
		/// <summary>
		/// PropChange event handler. Used to pick up notifications of changes to the appearance.
		/// </summary>
		/// <param name="propChangeInfo">PropChangeInfo for the current event notification.</param>
		protected void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// Changes are ignored until the control is created. Only changes on the root
			// appearance are forwarded. They are re-announced as an Appearance change after
			// resizing and redrawing.
			if ( this.Created )
			{
				// If any property changed on the Appearance object, renotify listeners of
				// the change to the Appearance property
				//
				CheckEditorPropertyIds id;
				if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
				{
					id = CheckEditorPropertyIds.Appearance;

					this.UpdateSize( );
					this.ControlUIElement.DirtyChildElements( );
				}
				else
					return;


				this.NotifyPropChange( id, propChangeInfo );
			}

		}
		#endregion // OnSubObjectPropChanged

		#region SubObjectPropChangeHandler

		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler	= null;

		/// <summary>
		/// Returns the SubObjectPropChangeEventHandler instance which is used to
		/// register and unregister listener for SubObjectPropChange events on a subobject.
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion	// SubObjectPropChangeHandler
		
		#endregion // Implementation of IProvidesAppearance

		#region Color Syncronizing

		#region CreateComponentRole
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole( )
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraCheckEditor );
		}
		#endregion //CreateComponentRole

		#endregion //Color Syncronizing
		
		#region Implementation of IPropertyChangeListener

		#region SynchronizeEditorProperties
		/// <summary>
		/// Updates the states of the editor in Editor property.
		/// </summary>
		internal void SynchronizeEditorProperties()
		{
			// Copies the properties that affect layout and state from the internal editor into the
			// clone returned by Editor. The Editor getter creates that clone on the first call.
			CheckEditor editor = this.Editor as CheckEditor;
			if ( editor == null )
				return;
						
			editor.CheckAlign = this.CheckEditor.CheckAlign;
			editor.ThreeState = this.CheckEditor.ThreeState;
			editor.Style = this.CheckEditor.Style;
			editor.Text = this.CheckEditor.Text;
		}
		#endregion

		#endregion
		/// <summary>
		/// Toggles state.
		/// </summary>
		internal void DoCheck()
		{
			// Advances the state the way a click or mnemonic does. Unchecked goes to Indeterminate
			// when ThreeState is on and to Checked otherwise. Indeterminate goes to Checked, and
			// Checked goes to Unchecked. Every change goes through the CheckState setter, so it can be
			// cancelled.
			if (this.CheckState == CheckState.Unchecked)
			{
				this.CheckState = this.ThreeState ? CheckState.Indeterminate : CheckState.Checked;
			}
			else if (this.CheckState == CheckState.Indeterminate)
			{
				this.CheckState =  CheckState.Checked;
			}
			else if (this.ThreeState == true)
			{
				this.CheckState = CheckState.Unchecked;
			}
			else
			{
				this.CheckState = CheckState.Unchecked;
			}
		}

		#region OnAppStyleChanged
		internal void OnAppStyleChanged( )
		{
			this.SyncBackColor( );
		}
		#endregion //OnAppStyleChanged

		#region Editor Event Handlers

		private void CheckEditor_OnSubObjectPropChange( PropChangeInfo propChangeInfo )
		{
			// The control is redrawn only when a handle exists, but the change is always passed on
			// to property-change listeners.
			if ( this.IsHandleCreated ) 
				this.Invalidate( );

			this.NotifyPropChange( propChangeInfo.PropId, propChangeInfo.Trigger );
		}

		#endregion

		#region CheckBox

		#region CheckEditor

		internal CheckEditor CheckEditor
		{
			get
			{
				// Created on first use, with all editor events hooked at once. Dispose removes the
				// same handlers.
				if ( this.checkEditor == null )
				{
					this.checkEditor = new Infragistics.Win.CheckEditor();
					this.checkEditor.BeforeCheckStateChanged += new CheckEditor.BeforeCheckStateChangedHandler( this.CheckEditor_BeforeCheckChanged );
					this.checkEditor.AfterCheckStateChanged += new CheckEditor.AfterCheckStateChangedHandler(this.CheckEditor_AfterCheckChanged);
					this.checkEditor.ValidateCheckState += new CheckEditor.ValidateCheckStateHandler( this.CheckEditor_ValidateCheckState );
					this.checkEditor.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.CheckEditor_BeforeEnterEditMode);
					this.checkEditor.AfterEnterEditMode += new System.EventHandler(this.CheckEditor_AfterEnterEditMode);
					this.checkEditor.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.CheckEditor_OnSubObjectPropChange );
				}

				return this.checkEditor;
			}
		}
		#endregion

		#region CheckEditor_BeforeCheckChanged
		private void CheckEditor_BeforeCheckChanged ( object sender, System.ComponentModel.CancelEventArgs e  )
		{
			// The editor's event is forwarded to handlers attached to this control, with this
			// control as the sender, so cancelling in a handler cancels the editor's change.
			CheckEditor.BeforeCheckStateChangedHandler onEvent = 
				(CheckEditor.BeforeCheckStateChangedHandler)this.Events[ EVENT_BEFORECHECKSTATECHANGED ];
			if ( null != onEvent )
				onEvent( this, e );
		}
		#endregion
		
		#region AfterCheckChangedHelper
		/// <summary>
		/// Runs for every completed state change, whether it came from the editor or from the
		/// CheckState setter. The events fire in this order: AfterCheckStateChanged,
		/// CheckStateChanged, CheckedChanged, CheckedValueChanged. The field is stored first so
		/// that handlers already read the new state.
		/// </summary>
		private void AfterCheckChangedHelper( CheckState newVal, EventArgs e )
		{
			this.checkState = newVal;

			CheckEditor.AfterCheckStateChangedHandler onEvent = 
				(CheckEditor.AfterCheckStateChangedHandler)this.Events[ EVENT_AFTERCHECKSTATECHANGED ];
			if ( null != onEvent )
				onEvent( this, e );

			this.OnCheckStateChanged();
			
			// CheckedChanged fires only when the two-state view flips. Indeterminate counts as
			// checked, so going from Checked to Indeterminate raises CheckStateChanged but not
			// CheckedChanged.
			if ( this.lastCheckedValue != this.Checked )
			{
				this.OnCheckedChanged();
			}
			this.lastCheckedValue = this.Checked;

			// Keeps the bound value in step with the state. Indeterminate becomes DBNull.Value and
			// Checked or Unchecked becomes a bool. For example, Checked is stored as true and
			// Indeterminate as DBNull.Value. CheckedValueChanged is raised on every call, even
			// when the stored value did not change.
			CheckState checkState = this.CheckState;
			if ( checkState == CheckState.Indeterminate )
				this.checkedValue = System.DBNull.Value;
			else
				this.checkedValue = checkState == CheckState.Checked;

			this.OnCheckedValueChanged();
		}
		#endregion AfterCheckChangedHelper

		#region CheckEditor_AfterCheckChanged
		private void CheckEditor_AfterCheckChanged(object sender, 
			System.EventArgs e)
		{
			this.AfterCheckChangedHelper( this.CheckEditor.CheckState, e );
		}

		#endregion

		#region CheckEditor_ValidateCheckState
		private void CheckEditor_ValidateCheckState ( object sender, Infragistics.Win.ValidateCheckStateEventArgs e  )
		{
			// Forwards the editor's validation to handlers on this control. Those handlers can
			// change or reject the state the editor is about to apply.
			CheckEditor.ValidateCheckStateHandler onEvent = 
				(CheckEditor.ValidateCheckStateHandler)this.Events[ EVENT_VALIDATECHECKSTATE ];
			if ( null != onEvent )
				onEvent( this, e );
		}
		#endregion


		#region CheckEditor.BeforeCheckStateChangedHandler
		/// <summary>
		/// BeforeCheckStateChanged event is invoked before the check state changes.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_E_BeforeCheckStateChanged")]
		public event CheckEditor.BeforeCheckStateChangedHandler BeforeCheckStateChanged
		{
			add
			{		
				this.Events.AddHandler( EVENT_BEFORECHECKSTATECHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_BEFORECHECKSTATECHANGED, value ); 
			}
		}
		#endregion //CheckEditor.BeforeCheckStateChangedHandler

		#region CheckEditor.AfterCheckStateChangedHandler
		/// <summary>
		/// AfterCheckStateChanged event is invoked after the state has changed.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_E_AfterCheckStateChanged")]
		public event CheckEditor.AfterCheckStateChangedHandler AfterCheckStateChanged
		{
			add
			{		
				this.Events.AddHandler( EVENT_AFTERCHECKSTATECHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_AFTERCHECKSTATECHANGED, value ); 
			}
		}
		#endregion	//CheckEditor.AfterCheckStateChangedHandler

		#region CheckEditor.ValidateCheckStateHandler
		/// <summary>
		/// ValidateCheckState event is invoked to validate the CheckState
		/// that the checkbox will change to.
		/// </summary>
        /// <remarks>
        /// <para class="body">
		/// Can be used to restrict the checkbox to check states.
		/// </para>
        /// </remarks>
		[LocalizedDescription("LD_UltraCheckEditor_E_ValidateCheckState")]
		public event CheckEditor.ValidateCheckStateHandler ValidateCheckState
		{
			add
			{		
				this.Events.AddHandler( EVENT_VALIDATECHECKSTATE, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_VALIDATECHECKSTATE, value ); 
			}
		}
		#endregion	//CheckEditor.ValidateCheckStateHandler

		#region CheckedChanged Event

		/// <summary>
		/// Occurs when the value of Checked changes.
		/// </summary>
        [LocalizedDescription("LD_UltraCheckEditor_E_CheckedChanged")]
		public event System.EventHandler CheckedChanged
		{
			add
			{		
				this.Events.AddHandler( EVENT_CHECKEDCHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_CHECKEDCHANGED, value ); 
			}
		}

		/// <summary>
		/// Occurs when the value of CheckedValue changes.
		/// </summary>
        [LocalizedDescription("LD_UltraCheckEditor_E_CheckedValueChanged")]
		public event System.EventHandler CheckedValueChanged
		{
			add
			{		
				this.Events.AddHandler( EVENT_CHECKEDVALUECHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_CHECKEDVALUECHANGED, value ); 
			}
		}
		/// <summary>
		/// Occurs when the value of CheckState changes.
		/// </summary>
        [LocalizedDescription("LD_UltraCheckEditor_E_AfterCheckStateChanged")]
		public event System.EventHandler CheckStateChanged
		{
			add
			{		
				this.Events.AddHandler( EVENT_CHECKSTATECHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_CHECKSTATECHANGED, value ); 
			}
		}
		/// <summary>
		/// Raises the CheckStateChanged event.
		/// </summary>
		/// <remarks>
		/// <p class="body">The OnCheckStateChanged method is called after the CheckState property has changed. 
		/// You can override the OnCheckStateChanged method to change the default behavior when the check state changes.</p>
		/// </remarks>
		protected virtual void OnCheckStateChanged()
		{
			// Invoke the events
			System.EventHandler onEvent = ( System.EventHandler )this.Events[ EVENT_CHECKSTATECHANGED ];                
			if ( onEvent != null )
				onEvent( this, System.EventArgs.Empty );
		}

		/// <summary>
		/// Raises the CheckedChanged event.
		/// </summary>
		/// <remarks>
		/// <p class="body">The OnCheckedChanged method is called after the Checked property has changed. 
		/// You can override the OnCheckedChanged method to change the default behavior when the Checked state changes.</p>
		/// </remarks>
		protected virtual void OnCheckedChanged() 
		{
			System.EventHandler onEvent = ( System.EventHandler )this.Events[ EVENT_CHECKEDCHANGED ];                
			if ( onEvent != null )
				onEvent( this, System.EventArgs.Empty );
		}

		/// <summary>
		/// Raises the CheckedValueChanged event.
		/// </summary>
		/// <remarks>
		/// <p class="body">The OnCheckedValueChanged method is called after the CheckedValue property has changed. 
		/// You can override the OnCheckedValueChanged method to change the default behavior when the CheckedValue changes.</p>
		/// </remarks>
		protected virtual void OnCheckedValueChanged() 
		{
			System.EventHandler onEvent = ( System.EventHandler )this.Events[ EVENT_CHECKEDVALUECHANGED ];                
			if ( onEvent != null )
				onEvent( this, System.EventArgs.Empty );
		}
		#endregion

		#region ShouldSerializeCheckState
		/// <summary>
		/// Returns a value indicating whether the property should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCheckState()
		{				
			// Unchecked is the default, so only Checked and Indeterminate are written to designer
			// code.
			return this.CheckState != CheckState.Unchecked;
		}
		#endregion

		#region CheckAlign

        /// <summary>
        /// Specifies the alignment of the check within the check box
        /// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCheckEditor_P_CheckAlign")]
		[Bindable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public ContentAlignment CheckAlign
		{
			get
			{
				return this.CheckEditor.CheckAlign;
			}
			set
			{
				if ( this.CheckAlign == value )
					return;

				// The equality test comes first, so an undefined value equal to the current one is
				// accepted silently.
				if ( !System.Enum.IsDefined( typeof(ContentAlignment), value ) )
                    throw new InvalidEnumArgumentException("CheckAlign", (int)value, typeof(ContentAlignment));
						
				this.CheckEditor.CheckAlign = value;

				// update the Editor property
				this.SynchronizeEditorProperties();
				this.UpdateSize( );
				this.ControlUIElement.DirtyChildElements( true );
				this.NotifyPropChange( PropertyID.CheckAlign );
			}
		}

		/// <summary>
		/// Returns a value indicating whether the value should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCheckAlign()
		{				
			return this.CheckAlign != defaultCheckAlign;
		}
		#endregion

		#region CheckState
        /// <summary>
        /// Specifies the check state of the check box.
        /// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_CheckState")]
		[LocalizedCategory("LC_Appearance")]
		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[RefreshProperties(RefreshProperties.All)]
		public CheckState CheckState
		{
			// Only an editor that is fully in edit mode owns the live state. While edit mode is
			// still being entered, and whenever edit mode is off, the cached field is the answer.
			// Reading the editor state at those times could start edit mode.
			get
			{		
				// Return the checkState field so that we don't start edit mode.
				if ( this.CheckEditor.IsInEditMode && !this.IsEnteringEditMode )
                    return this.CheckEditor.CheckState;
				else
					return this.checkState;
			}
			set
			{
				if ( value == this.CheckState )
					return;

				if ( !System.Enum.IsDefined( typeof(CheckState), value ) )
					throw new InvalidEnumArgumentException("CheckState", (int)value, typeof(CheckState));

				// Outside edit mode the control raises BeforeCheckStateChanged itself and applies
				// the change directly. In edit mode the value goes to the editor, which raises its
				// own before and after events through the handlers hooked in the CheckEditor
				// getter.
				if ( !this.CheckEditor.IsInEditMode )
				{
					System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs( false );

					// The event is raised only when the value differs from the cached field. That
					// can be false even though the equality check above passed, because the getter
					// may have read the editor state instead of the field.
					if ( value != this.checkState )
					{
						CheckEditor.BeforeCheckStateChangedHandler onEvent = 
							(CheckEditor.BeforeCheckStateChangedHandler)this.Events[ EVENT_BEFORECHECKSTATECHANGED ];
						if ( null != onEvent )
							onEvent( this, e );
					}

					// Change the check state
					//
					if ( !e.Cancel )
						this.checkState = value;

					// A cancelled change leaves the field untouched and raises no after-change
					// events. The element is still dirtied and the property change is still
					// notified below.
					if ( !e.Cancel )
						this.AfterCheckChangedHelper( value, new System.EventArgs( ) );
				}
				else
					this.CheckEditor.CheckState = value;
					
				this.ControlUIElement.DirtyChildElements( true );
                          
				this.NotifyPropChange( PropertyID.CheckState );
			}
		}
		#endregion

		#region Checked
        /// <summary>
        /// Specifies whether the check is on or off in a binary State.
        /// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_Checked")]
		[LocalizedCategory("LC_Appearance")]
		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[RefreshProperties(RefreshProperties.All)]
		public bool Checked
		{
			get
			{				
				// Return the checkState field so that we don't start
				// edit mode.
				CheckState checkState = ( this.CheckEditor.IsInEditMode ) ? 
					this.CheckEditor.CheckState : 
					this.checkState;

				// Indeterminate reads as true here.
				return checkState != CheckState.Unchecked ? true : false;
			}
			set
			{
				// Assigning true or false always ends up as Checked or Unchecked, never
				// Indeterminate. Assigning true while Indeterminate does nothing, because Checked
				// already reads true in that state.
				if ( value == this.Checked )
					return;
				
				if ( true == value )
					this.CheckState = CheckState.Checked;
				else
					this.CheckState = CheckState.Unchecked;
				
				this.ControlUIElement.DirtyChildElements( true );
                          
				this.NotifyPropChange( PropertyID.Checked );
			}
		}

		/// <summary>
		/// Returns a value indicating whether the value should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeChecked()
		{				
			return this.Checked != defaultChecked;
		}

		#endregion // Checked

		#region CheckedValue
		/// <summary>
		/// Property for bound data checkbox.
		/// Specifies how you determine the value of the underlying data to be represented by the check state.
		/// </summary>
        /// <remarks>
        /// <para class="body">
        /// This property is invisible in the designer and is hidden at runtime because it has an advanced use.
        /// </para>
        /// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Bindable(true)]
		public object CheckedValue
		{
			get
			{			
				// Runs the stored value through the editor's data filter, converting from the
				// editor side to the display side, so that bound consumers see the filtered form.
				return this.CheckEditor.GetDataFilteredDestinationValue( this.checkedValue, ConversionDirection.EditorToDisplay, this.OwnerInfo, this );
			}
			set
			{
				// get the validated value using the editor values from data converters applied
				value = this.CheckEditor.GetDataFilteredDestinationValue( value, ConversionDirection.DisplayToEditor, this.OwnerInfo, this );

				// See if this value is new
				if ( this.checkedValue != value )
				{
					// Can't set an numerical value into CheckValue
					if ( value is bool ||
						 value == System.DBNull.Value ||
						 value == null ||
						 value is System.Windows.Forms.CheckState )
					{
						// Set the new data value
						object strValue = (value == null ? System.DBNull.Value : value);

						// Conversion rules for the bound value: a CheckState is used as is, true
						// maps to Checked, false to Unchecked, and null or DBNull maps to
						// Indeterminate. null is stored as DBNull.Value. Any other type, such as a
						// number or a string, throws.
						CheckState checkState = CheckState.Indeterminate;
						if ( value is System.Windows.Forms.CheckState )
							checkState = (CheckState)value;
						else if ( strValue is bool )
							checkState = (bool)strValue ? CheckState.Checked : CheckState.Unchecked;

						// Setting CheckState can be cancelled through BeforeCheckStateChanged. The
						// value is stored and notified only if the state really changed to the
						// target.
						this.CheckState = checkState;

						// See if we were successful in setting the new value
						if ( this.CheckState == checkState )
						{
							// Save the new value
							this.checkedValue = strValue;

							// Send notification about the changed property
							this.NotifyPropChange( PropertyID.CheckedValue );

							// See if the UI has been setup yet
							if ( this.UIElement != null )
							{
								// Force a redraw
								this.UIElement.DirtyChildElements();
							}
						}
					}
					else
					{
						throw new Exception(Shared.SR.GetString("LER_Exception_UltraCheckEditor_Invalid_CheckedValue"));
					}
				}
			}
		}
		#endregion

		#region Style

        /// <summary>
        /// Specifies how the control is to be displayed.
        /// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCheckEditor_P_Style")]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public EditCheckStyle Style
		{
			get
			{
				return this.CheckEditor.Style;
			}
			set
			{
				if ( this.Style == value )
					return;

				// The equality test comes first, so an undefined value equal to the current one is
				// accepted silently.
				if ( !System.Enum.IsDefined( typeof(EditCheckStyle), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("Style", (int)value, typeof(EditCheckStyle));
						
				this.CheckEditor.Style = value;

				// update the Editor property
				this.SynchronizeEditorProperties();
				this.UpdateSize( );
				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.Style );
			}
		}
		
		/// <summary>
		/// Returns a value indicating whether the value should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeStyle()
		{				
			return this.Style != defaultStyle;
		}
				
		#endregion
		
		#region ThreeState
        /// <summary>
        /// Enables you to specify whether the CheckState supports a third state as well as Checked and Unchecked.
        /// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_ThreeState")]
		[LocalizedCategory("LC_Appearance")]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[RefreshProperties(RefreshProperties.All)]
		public bool ThreeState
		{
			get
			{
				return this.CheckEditor.ThreeState;
			}
			set
			{
				if ( value == this.ThreeState )
					return;
				
				// Changing ThreeState does not reset an existing Indeterminate state. It does not
				// resize either, unlike Style and CheckAlign.
				this.CheckEditor.ThreeState = value; 

				// update the Editor property
				this.SynchronizeEditorProperties();
                          
				this.ControlUIElement.DirtyChildElements( true );
                          
				this.NotifyPropChange( PropertyID.ThreeState );
			}
		}
		
		/// <summary>
		/// Returns a value indicating whether the value should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeThreeState()
		{				
			return this.ThreeState != defaultThreeState;
		}
				
		#endregion ThreeState

		#region ResetCheckState
		/// <summary>
		/// Resets the CheckState property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckState()
		{
			this.CheckState = CheckState.Unchecked;
		}
		#endregion

		#region ResetCheckAlign
		/// <summary>
		/// Resets the CheckAlign property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckAlign()
		{
			this.CheckAlign = defaultCheckAlign;
		}
		#endregion // ResetCheckAlign

		#region ShouldSerializeImageTransparentColor
		/// <summary>
		/// Indicates whether the <see cref="ImageTransparentColor" /> should be serialized.
		/// </summary>
		protected bool ShouldSerializeImageTransparentColor()
		{
			return this.transparentColor != Color.Transparent;
		}
		#endregion

		#region ResetImageTransparentColor
		/// <summary>
		/// Resets the ImageTransparentColor property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = Color.Transparent;
		}
		#endregion // ResetImageTransparentColor

		#region ResetChecked
		/// <summary>
		/// Resets the Checked property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetChecked()
		{				
			this.Checked = false;
		}
		#endregion

		#region ResetStyle
		/// <summary>
		/// Resets the Style property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStyle()
		{				
			this.Style = defaultStyle;
		}
				
		#endregion

		#region ResetThreeState
		/// <summary>
		/// Resets the ThreeState property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThreeState()
		{				
			this.ThreeState = defaultThreeState;
		}
				
		#endregion // ResetThreeState

		#region ShouldSerializeAppearance
		/// <summary>
		/// Returns a value indicating whether the Appearance should be serialized.
		/// </summary>
		/// <returns>True if the Appearance has been set.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeAppearance() 
		{	
			// Written only when a holder exists, it has an appearance and the holder reports
			// serializable content.
			return HasAppearance && this.appearanceHolder.ShouldSerialize();
		}
		#endregion

		#region ShouldSerializeHotTrackingAppearance

		/// <summary>
		/// Returns a value indicating whether the HotTrackingAppearance should be serialized.
		/// </summary>
		/// <returns>True if the HotTrackingAppearance has been set.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public  bool ShouldSerializeHotTrackingAppearance() 
		{
			return this.CheckEditor.ShouldSerializeHotTrackingAppearance();
		}
		#endregion

		#region ShouldSerializeCheckedAppearance
		/// <summary>
		/// Returns a value indicating whether the value should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCheckedAppearance() 
		{
			return this.CheckEditor.ShouldSerializeCheckedAppearance();
		}

		#endregion

		#region ShouldSerializeIndeterminateAppearance
		/// <summary>
		/// Returns a value indicating whether the value should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeIndeterminateAppearance() 
		{
			return this.CheckEditor.ShouldSerializeIndeterminateAppearance();
		}

		#endregion

		#region ResetAppearance
		/// <summary>
		///  Resets the Appearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			// Does nothing when no appearance was set.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( CheckEditorPropertyIds.Appearance );
				this.Invalidate();
			}
		}
		#endregion //ResetAppearance

		#region ResetCheckedAppearance
		/// <summary>
		///  Resets the CheckedAppearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckedAppearance()
		{
			if ( this.HasCheckedAppearance )
			{
				this.CheckEditor.ResetCheckedAppearance();			
				this.NotifyPropChange( PropertyID.CheckedAppearance );
			}
		}

		#endregion //ResetCheckedAppearance
		
		#region ResetHotTrackingAppearance
		/// <summary>
		/// Resets the HotTrackingAppearance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackingAppearance( )
		{
			if ( this.HasHotTrackingAppearance )
			{
				this.CheckEditor.ResetHotTrackingAppearance( );			
				this.NotifyPropChange( PropertyID.HotTrackingAppearance );
			}
		}
		#endregion // ResetHotTrackingAppearance

		#region ResetIndeterminateAppearance
		/// <summary>
		/// Resets the IndeterminateAppearance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIndeterminateAppearance()
		{
			if ( this.HasIndeterminateAppearance )
			{
				this.CheckEditor.ResetIndeterminateAppearance();			
				this.NotifyPropChange( PropertyID.IndeterminateAppearance );
			}
		}
		#endregion

		#endregion // CheckBox

		#region IsInputKey

		/// <summary>
		/// Determines whether the non-modifer key parameter is a known and therefore valid input key.
		/// </summary>
		/// <param name="keyData">
		/// A bitwise combination of the Keys values indicating which non-modifier key is pressed.
		/// </param>
		/// <returns>
		/// true if keyData is an input key; otherwise, false.
		/// </returns>
		protected override bool IsInputKey(Keys keyData)
		{
			return this.CheckEditor.IsInputKey( keyData );
		}

		#endregion // IsInputKey
		
		#region Design Time Properties

		#region About
		/// <summary>
		/// Shows the about box.
		/// </summary>
        /// <remarks>
        /// <para class="body">
        /// This member is used to popup the design-time-only about dialog. It is hidden in the designer and has no effect at runtime.
        /// </para>
        /// </remarks>
		[LocalizedCategory("LC_Design")]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraCheckEditor_P_About")]
		[DesignOnly( true )]
        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object About
		{ 
			get
			{
				return null;
			}
		}

		#endregion // About
		
		#endregion // Design Time Properties

		#region License
		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}
		#endregion
		
		#region OnKeyUp
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp( e );
			
			// Only keys the editor treats as input are passed to the owner's KeyUp.
			if ( this.CheckEditor.IsInputKey( e.KeyData ) )
				this.OwnerInfo.RaiseKeyUp(e);
		}
		#endregion

		#region Properties For ToolStrip

		#region ForeColor
        /// <summary>
        /// Gets/sets the foreground color of the control. This is a terminal property, and will always return the .NET FCL value.
        /// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}
		#endregion //ForeColor

		#region Font
        /// <summary>
        /// Gets/sets the font for text displayed in the control. This is a terminal property and will always return the .NET FCL value.
        /// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public override Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}
		#endregion

		#region BackgroundImage
        /// <summary>
        /// Gets/sets an image to display in the background of the control. This is a terminal property, and will always return the .NET FCL value.
        /// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public override Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}
		#endregion

		#endregion Properties For ToolStrip

		#region DefaultSize
		/// <summary>
		/// Gets the default size of the control.
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				// This size applies when the designer or code creates the control without an
				// explicit size.
				return new Size( defaultControlWidth, defaultControlHeight );
			}
		}
		#endregion // DefaultSize

		#region UIElement
		/// <summary>
		/// Returns the main UIElement of the control.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public UIElement UIElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}
		#endregion // UIElement

		#region CreateAccessibilityInstance
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraCheckEditorAccessibleObject(this);
		}
		#endregion

		#region DataFilter
		/// <summary>
		/// Gets or sets the data filter used to convert values between the control and the data.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorControl_P_DataFilter")]
		[DefaultValue( null )]
		public IEditorDataFilter DataFilter
		{
			get
			{
				IEditorDataFilter dataFilter = this.Editor.DataFilter;
				return dataFilter;
			}
			set
			{
				// The comparison is with the internal editor's filter. Both editors then get the
				// filter, so conversions match for the handed-out clone and for CheckedValue.
				if ( value == this.CheckEditor.DataFilter )
					return;

				this.Editor.DataFilter = value;
				this.CheckEditor.DataFilter = value;

				this.NotifyPropChange( PropertyID.DataFilter );
			}
		}
		#endregion // DataFilter

		#region OnEditorAccessibleEventOccurred
		/// <summary>
		/// Invoked when the editor raises an accessibility event.
		/// </summary>
		/// <param name="eventId">The accessibility event that occurred.</param>
		protected internal virtual void OnEditorAccessibleEventOccurred( AccessibleEvents eventId )
		{
			// No accessibility or automation events are sent before the window handle exists.
			if ( !this.IsHandleCreated )
				return;

			switch ( eventId )
			{
				case AccessibleEvents.Reorder:
				case AccessibleEvents.ValueChange:
					this.AccessibilityNotifyClients( eventId, -1 );

					// A value change is also announced as a state change. It is reported to UI
					// Automation as a toggle-state change from the derived previous state to the
					// current one.
					if ( eventId == AccessibleEvents.ValueChange )
					{
						this.AccessibilityNotifyClients( AccessibleEvents.StateChange, -1 );

						this.RaiseUIAutomationPropertyChangedEvent(
							Infragistics.Win.UIAutomation.AutomationPropertyIds.ToggleToggleState,
							Infragistics.Win.UIAutomation.Utilities.ConvertCheckStateToToggleState( this.UIAGetPreviousCheckState() ),
							Infragistics.Win.UIAutomation.Utilities.ConvertCheckStateToToggleState( this.CheckState ),
							null );
					}
					break;
			}
		}
		#endregion // OnEditorAccessibleEventOccurred

		#region Edit Mode Tracking

		private bool isEnteringEditMode;

		internal bool IsEnteringEditMode
		{
			get { return this.isEnteringEditMode; }
		}

		/// <summary>
		/// Marks the window in which the editor is entering edit mode. The CheckState getter keeps
		/// returning the cached field during this window. A cancelled entry leaves the flag
		/// cleared.
		/// </summary>
		private void CheckEditor_BeforeEnterEditMode( object sender, System.ComponentModel.CancelEventArgs e )
		{
			this.isEnteringEditMode = !e.Cancel;
		}

		/// <summary>
		/// Edit mode is now fully entered, so the CheckState getter reads the editor from here on.
		/// </summary>
		private void CheckEditor_AfterEnterEditMode( object sender, System.EventArgs e )
		{
			this.isEnteringEditMode = false;
		}

		#endregion // Edit Mode Tracking

		#region UltraCheckEditorAccessibleObject
		/// <summary>
		/// Accessibility object for the UltraCheckEditor
		/// </summary>
		protected class UltraCheckEditorAccessibleObject : Control.ControlAccessibleObject
		{
			/// <summary>
			/// Lazily created accessible object for the embedded check editor; it is cached, so the
			/// owner keeps returning the same child instance.
			/// </summary>
			private AccessibleObject editor;

			/// <summary>
			/// Initializes a new instance of the UltraCheckEditorAccessibleObject.
			/// </summary>
			/// <param name="ownerControl">The UltraCheckEditor object to create the accessibility object for.</param>
			public UltraCheckEditorAccessibleObject(UltraCheckEditor ownerControl) 
				: base(ownerControl)
			{
			}

			/// <summary>
			/// Gets the accessible role.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
                    // An explicitly set AccessibleRole overrides the default CheckButton role.
                    if (this.Owner.AccessibleRole != AccessibleRole.Default)
                        return this.Owner.AccessibleRole;

                    return AccessibleRole.CheckButton;
				}
			}

			/// <summary>
			/// Returns the accessibility object for a child.
			/// </summary>
			/// <param name="index">The index of the child</param>
			/// <returns>An AccessibleObject representing the child.</returns>
			public override AccessibleObject GetChild(int index)
			{
				// The embedded editor is always child 0 and the only child. Other indexes go to
				// the base.
				if (0 == index) // We know that the editor will always be the child for us
				{			
					if (null == this.editor)
					{
                        // Pass in the OwnerInfo as well so the check editor doesn't rely on values
                        // from the control, which won't be available if the control is being disposed.
						this.editor = 
                            ((UltraCheckEditor)this.Owner).CheckEditor.CreateAccessibilityInstance(this, ((UltraCheckEditor)this.Owner).OwnerInfo, this.Owner);
					}

					return this.editor;				
				}

				return base.GetChild(index);
			}


			/// <summary>
			/// Returns the number of child accessibility objects.
			/// </summary>
			/// <returns>Number of child accessibility objects.</returns>
			public override int GetChildCount()
			{
				// Fixed at one, matching GetChild, which always returns the editor for index 0.
				return 1; // We know that we will just have one child
			}
			

			public override AccessibleStates State
			{
				get
				{
					AccessibleStates states = base.State;

					CheckState state = ( (UltraCheckEditor)this.Owner).CheckState;
			
					// The check state is added to the base states: Checked as Checked and
					// Indeterminate as Mixed.
					if (CheckState.Checked == state)
						states = states | AccessibleStates.Checked;
					else if ( CheckState.Indeterminate == state )
						states = states | AccessibleStates.Mixed;


					return states; 
				}
			}

			/// <summary>
			/// Returns the object which currently has the focus
			/// </summary>
			public override AccessibleObject GetFocused()
			{
				// Focus is reported from the editor child.
				return this.GetChild( 0 ).GetFocused();
			}

			/// <summary>
			/// AccessibleObject override to set and return the object's name.
			/// </summary>
			public override string Name
			{
				get
				{
					// Return the name of the child if we don't have one.
					//
					string name = base.Name;

					// The editor child's name is used only when no name is set on the control.
					if (name == null)
						name = this.GetChild(0).Name;

					return name;
				}

				set
				{
					base.Name = value;
				}
			}
		}
		#endregion UltraCheckEditorAccessibleObject

		#region GlyphStyle
		/// <summary>
		/// Specifies the GlyphStyle that will be used when rendering the check box.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraCheckEditor_P_GlyphStyle")]
		[Obsolete("The GlyphStyle property has been replaced by the GlyphInfo property.")]
		public GlyphStyle GlyphStyle
		{
			get { return this.glyphStyle; }
			set
			{
				if ( this.glyphStyle == value )
					return;

				this.glyphStyle = value;

				// Cached resolved values, including the glyph style, are dropped so the new style
				// takes effect.
				StyleUtils.DirtyCachedPropertyVals( this );

				// We also need to make sure that the UI Element dims are synchronized
				this.ControlUIElement.DirtyChildElements( true );

                this.NotifyPropChange(PropertyID.GlyphStyle);

				// Now set the GlyphInfo so the check glyph provider changes to something that matches
				// the assigned GlyphStyle appropriately.
				switch ( this.glyphStyle )
				{
					case GlyphStyle.Default:
						this.ResetGlyphInfo();
						break;
					case GlyphStyle.Standard:
						this.GlyphInfo = UIElementDrawParams.StandardCheckBoxGlyphInfo;
						break;
					case GlyphStyle.Office2007:
						this.GlyphInfo = UIElementDrawParams.Office2007CheckBoxGlyphInfo;
						break;
				}
			}
		}

		/// <summary>
		/// Returns whether the value should be serialized
		/// </summary>
		protected bool ShouldSerializeGlyphStyle()
		{
			return this.glyphStyle != GlyphStyle.Default;
		}

		/// <summary>
		/// Resets the GlyphStyle to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGlyphStyle()
		{
			this.GlyphStyle = GlyphStyle.Default;
		}

		/// <summary>
		/// Gets the resolved GlyphStyle applied to the control.
		/// </summary>
		internal GlyphStyle GlyphStyleResolved
		{
            get
            {
                object val;
                if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.GlyphStyle, out val ) )
                {
                    val = StyleUtils.CachePropertyValue(
                        this, StyleUtils.CachedProperty.GlyphStyle, this.GlyphStyle, GlyphStyle.Default, GlyphStyle.Default );
                }
                return (GlyphStyle)val;
            }
		}
		#endregion // GlyphStyle

        #region SyncBackColor
        private void SyncBackColor()
        {
            // Resolves the background from the style role, the resolution order, the appearance if
            // one is set, and the stored internal colour. It writes to base.BackColor so that this
            // control's own setter is not run again.
            base.BackColor = Utilities.ResolveControlBackColor(
                StyleUtils.GetRole(this, StyleUtils.Role.UltraCheckEditor),
                StyleUtils.GetResolutionOrder(this),
                this.HasAppearance ? Appearance : null,
                this.BackColorInternal);
        }
        #endregion //SyncBackColor

		#region GlyphInfo

		private GlyphInfoBase glyphInfo;

		/// <summary>
		/// Specifies the object which provides information about the glyph 
		/// used when rendering the check box.
		/// </summary>
		[Editor( "Infragistics.Win.SupportDialogs.Glyphs.Design.CheckBoxGlyphInfoUITypeEditor, Fensarix.Win.SupportDialogs.v13.1, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_UltraCheckEditor_P_GlyphInfo" )]
		public GlyphInfoBase GlyphInfo
		{
			get { return this.glyphInfo; }
			set
			{
				if ( this.glyphInfo == value )
					return;

				this.glyphInfo = value;

				// The resolved glyph is cached, so the cache must be cleared before resizing.
				// Otherwise UpdateSize would measure with the old glyph.
				StyleUtils.DirtyCachedPropertyVals( this );

				// We also need to make sure that the UI Element dims are synchronized
				this.UpdateSize( );
				this.ControlUIElement.DirtyChildElements( true );

                this.NotifyPropChange(PropertyID.GlyphInfo);
			}
		}
		/// <summary>
		/// Returns whether the value should be serialized
		/// </summary>
		protected bool ShouldSerializeGlyphInfo()
		{
			// Only an explicitly assigned GlyphInfo is written to designer code.
			return null != this.glyphInfo;
		}

		/// <summary>
		/// Resets the GlyphInfo to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGlyphInfo()
		{
			this.GlyphInfo = null;
		}

		/// <summary>
		/// Gets the resolved GlyphInfo applied to the control.
		/// </summary>
		internal GlyphInfoBase GlyphInfoResolved
		{
			get
			{
				object val;
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.CheckBoxGlyphInfo, out val ) )
					val = StyleUtils.CachePropertyValue(
						this, StyleUtils.CachedProperty.CheckBoxGlyphInfo, this.GlyphInfo, null, null );

				// With no GlyphInfo set anywhere, the resolved GlyphStyle chooses a built-in
				// glyph. For Default or any other style the value stays null.
				if ( null == val )
				{
					switch ( this.GlyphStyleResolved )
					{
						case GlyphStyle.Standard:
							val = UIElementDrawParams.StandardCheckBoxGlyphInfo;
							break;
						case GlyphStyle.Office2007:
							val = UIElementDrawParams.Office2007CheckBoxGlyphInfo;
							break;

					}
				}

				return (GlyphInfoBase)val;
			}
		}

		#endregion // GlyphInfo

		#region AutoSize
		/// <summary>
		/// Determines if the size of the control should be automatically adjusted to fit its contents.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override bool AutoSize
		{
			get { return base.AutoSize;	}

			set
			{
				if ( value == this.AutoSize )
					return;
				
				// Keep track of the non-autosize value so it can be restored
				if ( value )
					this.nonAutoSize = base.Size;

				base.AutoSize = value;

				if ( value )
				{
					this.UpdateSize( );
				}
				else if ( this.nonAutoSize.Width >= 0 && this.nonAutoSize.Height >= 0 )
					base.Size = this.nonAutoSize;

				this.NotifyPropChange( PropertyID.AutoSize );
			}
		}

	    /// <summary>
		/// Returns the size of a rectangular area into which the control can fit.
		/// </summary>
		/// <param name="proposedSize">The custom-sized area for the control.</param>
		public override Size GetPreferredSize( Size proposedSize )
		{
			// When AutoSize is off the base size logic applies. Otherwise the size is built from
			// the pieces below, in this order: image, text, check glyph or button borders, touch
			// minimum, then the MinimumSize and MaximumSize limits.
			if ( !this.AutoSize )
				return base.GetPreferredSize( proposedSize );

            // Both dimensions start at -1, meaning "nothing measured yet". They must start below
            // zero so that the Math.Max calls below pick up the first real measurement.
            int height = -1;
            int width = -1;

            AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.FontData |
				AppearancePropFlags.ForeColor;

			this.ResolveAppearance( ref appearance, ref flags );

            Font font = this.Font;

			Font newFont = appearance.CreateFont( font );

			if ( newFont != null )
				font = newFont;			

			System.Drawing.Image image = appearance.GetImage( null );

			if ( image != null )
			{
                // The image height replaces the -1, but its width is added to it. For example, a
                // 16x16 image gives height 16 + 2*2 = 20 and width -1 + 16 + 4 = 19.
                height = image.Height + DefaultElementPadding * 2;
                width += image.Width + DefaultElementPadding * 2;
			}

			// Add the text size padding from the text in the element
			//
			if ( !string.IsNullOrEmpty( this.Text ) )
			{
                // The graphics object is borrowed from the owner's cache and must go back in the
                // finally block even if measuring throws.
                Graphics g = this.OwnerInfo.GetCachedGraphics(this);

                try
                {
                    Size labelSize = DrawUtility.MeasureString(g, this.Text, font, this.OwnerInfo, this).ToSize();
                    // Text lies beside the image, so its width adds up while its height competes
                    // with the image height. For example, a 19-wide image plus a 60x15 label gives
                    // width 19 + 64 = 83 and height max(20, 19) = 20.
                    width += labelSize.Width + DefaultElementPadding * 2;
                    height = Math.Max(height, labelSize.Height + DefaultElementPadding * 2);
                }
                finally
                {
                    if (newFont != null)
                        newFont.Dispose();

                    this.OwnerInfo.ReleaseCachedGraphics(g);
                }
			}

			if ( EditCheckStyle.CheckBox == this.Style )
			{
				// Determine the glyph size
				Size checkGlyphSize = UIElementDrawParams.CheckBoxGlyphInfo.GlyphSize;

				if ( null != this.ControlUIElement )
				{
					EmbeddableUIElementBase editorElem = this.ControlUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
					if ( null != editorElem )
						checkGlyphSize = UIElementDrawParams.GetGlyphSize( GlyphType.CheckBox, editorElem );
				}

				switch ( this.CheckAlign )
				{
						// If the Box is next to the text we need to account for that in our sizing
						//
					case ContentAlignment.TopLeft:
					case ContentAlignment.TopRight: 
					case ContentAlignment.BottomLeft: 
					case ContentAlignment.BottomRight: 
					case ContentAlignment.MiddleLeft: 
					case ContentAlignment.MiddleRight: 
                        {
                            // A glyph on the left or right lies beside the content. It adds its
                            // width plus one padding, and its height competes with the content
                            // height. For example, a 13x13 glyph with content 83x20 gives 98x20.
                            width += checkGlyphSize.Width + DefaultElementPadding;
                            height = Math.Max( height, checkGlyphSize.Height );
                            break;
                        }
						// If the Box is on top or bottom, we need to account for that separately
						//
					case ContentAlignment.TopCenter: 										
					case ContentAlignment.BottomCenter: 
                        {
                            // A glyph above or below the content stacks vertically. It adds its
                            // height plus one padding, and its width competes with the content
                            // width.
                            height += checkGlyphSize.Height + DefaultElementPadding;
                            width = Math.Max( width, checkGlyphSize.Width );
                            break;
                        }
						// If the Box is in the middle we have to account for it in the width and height
						//
					case ContentAlignment.MiddleCenter: 
                        {
                            // A centred glyph lies over the content. The content height is doubled
                            // before the glyph height and padding are added. For example, content
                            // 20 high with a 13-high glyph gives 20*2 + 13 + 2 = 55.
                            height *= 2;
                            height += checkGlyphSize.Height + DefaultElementPadding;
                            width = Math.Max( width, checkGlyphSize.Width );
                            break;
                        }
				}
			}
			else if ( EditCheckStyle.Button == this.Style )
			{
				// Button style has no glyph and only reserves room for the pressed 3D border on
				// all four sides.
				UIElementBorderWidths borderWidths = 
                    DrawUtility.CalculateButtonBorderWidths( this.ButtonStyleResolved, UIElementButtonState.Border3DPressed );

				width += borderWidths.Left + borderWidths.Right;
				height += borderWidths.Bottom + borderWidths.Top;
			}

			// With touch metrics enabled the control is never smaller than the touch element size
			// in either direction.
			bool touchEnabled = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled( this );
			if ( touchEnabled )
			{
				Size size = Touch.TouchUtilities.GetTouchElementSize( );
				height = Math.Max( height, size.Height );
				width = Math.Max( width, size.Width );
			}

			Size preferredSize = new Size( width, height );

			this.ApplyBoundsConstraints( ref preferredSize );

			return preferredSize;
		}

		/// <summary>
		/// Limits the size to the minimum and maximum size of the control.
		/// </summary>
		/// <param name="proposedSize">New Size.</param>
		private void ApplyBoundsConstraints( ref System.Drawing.Size proposedSize )
		{			
			// Clamps the proposed size to the control limits. A MaximumSize of 0 in either
			// dimension means no limit in that dimension. The minimum is applied last, so it wins
			// if it exceeds the maximum. For example, width 300 with a maximum of 200 and a
			// minimum of 250 gives 250.
			System.Drawing.Size minSize = this.MinimumSize;
			System.Drawing.Size maxSize = this.MaximumSize;
			if ( maxSize.Width == 0 )
				maxSize.Width = int.MaxValue;

			if ( maxSize.Height == 0 )
				maxSize.Height = int.MaxValue;

			proposedSize.Width = Math.Max ( minSize.Width,  Math.Min(proposedSize.Width , maxSize.Width) );
			proposedSize.Height = Math.Max( minSize.Height, Math.Min(proposedSize.Height, maxSize.Height) );
		}


		/// <summary>
		/// Recalculates the size of the object for autosize
		/// </summary>
		private void UpdateSize()
		{
			// Resizing is skipped between BeginInit and EndInit, so that properties set one by one
			// during initialization do not each trigger a resize. EndInit then applies the final
			// size once.
			if( this.AutoSize == true && isInitializing == false)
				this.Size = this.GetPreferredSize( this.Size );
		}

		#endregion // AutoSize

		#region ISupportInitialize Implementation
		private bool isInitializing = false;

		/// <summary>
		/// Suspends auto-sizing until EndInit is called.
		/// </summary>
		void System.ComponentModel.ISupportInitialize.BeginInit( )
		{
			this.isInitializing = true;
		}

		void System.ComponentModel.ISupportInitialize.EndInit( )
		{
			// The flag must be cleared before UpdateSize, or the resize would still be suppressed.
			this.isInitializing = false;
			this.UpdateSize( );
		}
		#endregion // ISupportInitialize Implementation

		#region BorderStyle

		/// <summary>
		/// Specifies the border style for the object.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraCheckEditor_P_BorderStyle")]
		[Bindable(false)]
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				// Unlike the other enum properties, validation runs before the equality test, so
				// an undefined value always throws.
				if( !Enum.IsDefined( typeof(UIElementBorderStyle), value ) )
				{
					throw new System.ComponentModel.InvalidEnumArgumentException("BorderStyle", (int)value, typeof(UIElementBorderStyle));
				}

				if ( value != this.borderStyle )
				{
					this.borderStyle = value;

					ControlUIElementBase controlUIElement = this.ControlUIElement;

					// Through ControlUIElement, the element is created if it does not exist yet.
					if ( controlUIElement != null )
						controlUIElement.DirtyChildElements();

					this.NotifyPropChange( PropertyID.BorderStyle );
				}
			}
		}

		/// <summary>
		/// Returns whether the BorderStyle property should be serialized or not.
		/// </summary>
		protected bool ShouldSerializeBorderStyle()
		{
			return borderStyle != UIElementBorderStyle.None;
		}

		/// <summary>
		/// Resets the value of the BorderStyle property to its default value
		/// </summary>
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.None;
		}

		#endregion // BorderStyle

		#region OnTouchProviderRegistrationChanged

		/// <summary>
		/// Invoked when touch provider registration changes.
		/// </summary>
		/// <param name="touchProvider">Touch provider that was registration or unregistered.</param>
		/// <param name="touchProviderListVersion">Version number of the touch provider list. You can compare the version number passed in to the version number that was last reported previously to see if the registration changed since then.</param>
		protected override void OnTouchProviderRegistrationChanged( Touch.ITouchProvider touchProvider, int touchProviderListVersion )
		{
			// Update the size of the control to account for the new touch metrics
			this.UpdateSize();

			// Both the internal editor and the handed-out clone must learn the new touch state,
			// since each lays out its own elements. The size has already been updated above.
			bool touchMetricsEnabled = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled( this );

			this.CheckEditor.OnTouchMetricsChanged( touchMetricsEnabled );
			this.Editor.OnTouchMetricsChanged( touchMetricsEnabled );

			base.OnTouchProviderRegistrationChanged( touchProvider, touchProviderListVersion );
		}

		#endregion // OnTouchProviderRegistrationChanged

		#region OnTouchProviderStateChange

		/// <summary>
		/// Invoked when adjustable touch metric providers' enabled state changes.
		/// </summary>
		/// <param name="invalidate">Whether the control should be invalidated.</param>
		protected override void OnTouchProviderStateChange( bool invalidate )
		{
			// Update the size of the control to account for the new touch metrics
			this.UpdateSize();

			// Same as on registration changes: both editors are told about the touch state after
			// resizing.
			bool touchMetricsEnabled = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled( this );

			this.CheckEditor.OnTouchMetricsChanged( touchMetricsEnabled );
			this.Editor.OnTouchMetricsChanged( touchMetricsEnabled );

			base.OnTouchProviderStateChange( invalidate );
		}

		#endregion // OnTouchProviderStateChange

        #region Infra Stubs

        #region CreateUIAutomationProvider

        /// <summary>
        /// Returns an IRawElementProviderFragment implementation for the control.
        /// </summary>
        /// <param name="context">This should be null, unless it is a stub consuming an event, in which case it should be a reference to the stub</param>
        /// <returns>
        /// An IRawElementProviderFragment object for the stub.
        /// </returns>
        /// <remarks>
        /// <para class="body">
        /// This method is used to obtain an IRawElementProviderFragment implementation for the control, item or row.  Since this is 
        /// stubbing the control, it is expected that a null context be provided, and this method will return a reference to the
        /// provider for the stub.  If another stub needs to use a provider because it is consuming an event, pass a context of
        /// itself, and the stub will return a reference to the consumer's provider in the consumer's CreateUIAutomationProvider
        /// method in response to the event.
        /// </para>
        /// </remarks>
        protected override IRawElementProviderFragment CreateUIAutomationProvider(object context)
        {
            // A provider is built for the stub only when the control passes itself as context. The
            // stub is created once and reused. Any other context goes to the base.
            if (context == this)
            {
                if (this.ultraCheckEditorUIAutomationStub == null)
                    this.ultraCheckEditorUIAutomationStub = new UltraCheckEditorUIAutomationStub(this, this.checkEditor, this.ownerInfo);

                return this.ultraCheckEditorUIAutomationStub.Provider;
            }
            else
                return base.CreateUIAutomationProvider(context);
        }

        #endregion //CreateUIAutomationProvider

        #endregion //Infra Stubs

        #region UIAutomation Support

        #region Methods

        #region UIAGetPreviousCheckState

        /// <summary>
        /// Works out the state the control was in before the current one, so the UI Automation
        /// toggle-state event can report an old and a new value. In three-state mode the mapping is
        /// Checked from Indeterminate, Unchecked from Checked and Indeterminate from Unchecked. In
        /// two-state mode Checked and Unchecked simply swap. Indeterminate in two-state mode falls
        /// through to Unchecked.
        /// </summary>
        private CheckState UIAGetPreviousCheckState()
        {
            CheckState previousState = CheckState.Unchecked;

            // If we're a 3-state control, then handle it differently
            if (this.ThreeState)
            {
                switch (this.CheckState)
                {
                    case CheckState.Checked:
                        previousState = CheckState.Indeterminate;
                        break;
                    case CheckState.Unchecked:
                        previousState = CheckState.Checked;
                        break;
                    case CheckState.Indeterminate:
                        previousState = CheckState.Unchecked;
                        break;
                }
            }
            else
            {
                // Otherwise, just toggle between checked or unchecked
                switch (this.CheckState)
                {
                    case CheckState.Checked:
                        previousState = CheckState.Unchecked;
                        break;
                    case CheckState.Unchecked:
                        previousState = CheckState.Checked;
                        break;
                }
            }

            return previousState;
        }

        #endregion //UIAGetPreviousCheckState

        #endregion //Methods

        #region Class UltraCheckEditorUIAutomationStub

        /// <summary>
        /// Provides customized UI Automation information about the UltraCheckEditor control.
        /// </summary>
        internal class UltraCheckEditorUIAutomationStub : EditorControlUIAProviderStub
        {
            /// <summary>
            /// Initializes a new instance of <see cref="UltraCheckEditorUIAutomationStub"/>.
            /// </summary>
            /// <param name="ultraCheckEditor">The <see cref="UltraCheckEditor"/> for which automation information e.g. control type, localized control type, etc needs to be returned.</param>
            /// <param name="editor">The <see cref="EmbeddableEditorBase"/> used to resolve properties on the editor, if needed.</param>
            /// <param name="editorOwner">The <see cref="EmbeddableEditorOwnerBase"/> of which the editor is an embedded component.</param>
            internal UltraCheckEditorUIAutomationStub(UltraCheckEditor ultraCheckEditor, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner)
                : base(ultraCheckEditor, editor, editorOwner)
            { }

            #region Properties

            #region Private

            private UltraCheckEditor UltraCheckEditor
            {
                get { return this.UltraControl as UltraCheckEditor; }
            }

            #endregion //Private

            #endregion //Properties
        }

        #endregion //Class UltraCheckEditorUIAutomationStub

        #endregion //UIAutomation Support
    }
	#endregion // UltraCheckEditor
}
