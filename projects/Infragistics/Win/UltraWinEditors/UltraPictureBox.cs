namespace Infragistics.Win.UltraWinEditors
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win;
    using Infragistics.Shared;
	using System.Drawing.Design;
	using Infragistics.Win.AppStyling;

	[ ToolboxBitmap( typeof( UltraTextEditor ), "ToolboxBitmaps.CLR2.UltraPictureBox.png" ) ]
    [ DesignerAttribute( "Infragistics.Win.UltraWinEditors.UltraPictureBoxDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.ComponentModel.Design.IDesigner ) )]
    [ DefaultBindingProperty("Image")]
	[ DefaultProperty("Image") ]
	[ UltraLicense("UltraPictureBox") ]
    [LicenseProvider(typeof(UltraLicenseProvider))]
	[ LocalizedDescription("LD_UltraPictureBox")]
	public class UltraPictureBox : UltraControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent
	{
		// Used to license the control
		//
		private UltraLicense license = null;

		private EmbeddableImageRenderer imageRenderer = null;
		private EmbeddableImageRenderer imageRendererExternal = null;
		private UltraPictureBoxEmbeddableEditorOwner editorOwner = null;

		// The cached image
		//
		private object image = null;

		// This contains the cached version of all the ui elements used for drawing.
		//
		private UltraPictureBoxControlUIElement	controlElement;

		// Private members for tracking the properties
		//
		private Color			borderShadowColor = Color.Empty;
		private byte			borderShadowDepth = 5;
		private bool			drawBorderShadow = false;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private bool			maintainAspectRatio = true;
		private ScaleImage		scaleImage = ScaleImage.OnlyWhenNeeded;
		private AppearanceHolder appearanceHolder = null;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;
		private bool			autoSize = false;
		private Size			preferredSize = UninitializedSize;
		private Size			nonAutoSize = UninitializedSize;
		private Image			defaultImage;
		private Color		    imageTransparentColor = Color.Empty;
		private Size		    padding = Size.Empty;

		private UltraPictureBoxUIAutomationStub ultraPictureBoxUIAutomationStub;

		// Private constant
		//
		private	static readonly	Size		UninitializedSize = new Size( -1, -1 );

		// Event keys
		//
		private static readonly object EVENT_IMAGECHANGED = new object();

		/// <summary>
		/// Constructor for UltraPictureBox
		/// </summary>
		public UltraPictureBox()
		{
			// A missing license file is swallowed, leaving license null instead of failing
			// construction.
			try
			{
				license = LicenseManager.Validate(typeof(UltraPictureBox), this) as UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}

			// The control cannot take focus: it is not a tab stop and is not selectable.
			this.TabStop = false;
		
			// Set style bits
            //
            this.SetStyle(ControlStyles.Selectable, false);

			this.SetStyle( ControlStyles.ResizeRedraw, true );
			// Double buffering is switched off, while all painting goes through WM_PAINT with user
			// painting.
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.UserPaint, true );
			// Lets a transparent BackColor show the parent through the control.
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
		}

		/// <summary>
		/// The EmbeddableImageRenderer for EmbeddableEditorBase.IsDefaultStyle(EmbeddableEditorStyle) == true
		/// </summary>
		protected internal EmbeddableImageRenderer ImageRenderer
		{
			get 
			{ 
				if ( null == this.imageRenderer ) 
				{
					// Created on first use and initialised from the control's current settings;
					// the editor owner is shared with ImageRendererExternal.
					this.imageRenderer = new EmbeddableImageRenderer( this.EditorOwner );
					this.InitializeEditor( this.imageRenderer );
				}

				return this.imageRenderer; 
			}
		}

		/// <summary>
		/// Returns true if the internal instance of the <see cref="EmbeddableImageRenderer"/> has been instantiated
		/// </summary>
		protected bool HasImageRenderer
		{
			get 
			{ 
				return null != this.imageRenderer; 
			}
		}

		/// <summary>
		/// The EmbeddableImageRenderer for EmbeddableEditorBase.IsDefaultStyle(EmbeddableEditorStyle) == false
		/// </summary>
		protected internal EmbeddableImageRenderer ImageRendererExternal
		{
			get 
			{ 
				if ( null == this.imageRendererExternal ) 
				{
					// A second renderer, handed out through IProvidesEmbeddableEditor.Editor,
					// while painting, accessibility and UI automation use ImageRenderer; both are
					// kept in sync by the property setters.
					this.imageRendererExternal = new EmbeddableImageRenderer( this.EditorOwner );
					this.InitializeEditor( this.imageRendererExternal );
				}

				return this.imageRendererExternal; 
			}
		}

		/// <summary>
		/// Returns true if the internal instance of the <see cref="EmbeddableImageRenderer"/> has been instantiated
		/// </summary>
		protected bool HasImageRendererExternal
		{
			get 
			{ 
				return null != this.imageRendererExternal; 
			}
		}

		/// <summary>
		/// Returns the <see cref="EmbeddableEditorOwnerBase"/> object that has a default instance created automatically.
		/// </summary>
		protected internal virtual UltraPictureBox.UltraPictureBoxEmbeddableEditorOwner EditorOwner
		{
			get 
			{
				if ( null == this.editorOwner )
				{
					this.editorOwner = new UltraPictureBox.UltraPictureBoxEmbeddableEditorOwner( this );
				}

				return this.editorOwner; 
			}
		}

		/// <summary>
		/// Returns the control's ui element used for drawing
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.controlElement == null )
					this.controlElement = new UltraPictureBoxControlUIElement( this );
                return this.controlElement;
			}
		}

        /// <summary>
        /// Gets the default size of the control.
        /// </summary>
		protected override Size DefaultSize
		{
			get
			{
				return new Size( 100, 50 );
			}
		}

		/// <summary>
		/// Gets our internal <see cref="SubObjectPropChangeEventHandler"/> delegate to hook the
		/// sub-object's <see cref="SubObjectPropChangeEventArgs"/> event.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler		
		{
			get {
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChange );
				return this.subObjectPropChangeHandler;
			}
		}
		
		/// <summary>
		/// The image used to paint the control. May not be <b>null</b>.
		/// </summary>		
		[Editor("System.Drawing.Design.ImageEditor, System.Drawing.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", 
			typeof(UITypeEditor))]
		[DefaultValue((string)null), Bindable(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPictureBox_P_Image")]
		public object Image
		{
			get 
			{
				return this.image;
			}
			set
			{
				// Reference comparison, so assigning the same object again raises no notification
				// and no ImageChanged event.
				if ( value != this.image )
				{
					this.image = value;

					// Only dirty the elements when a window handle exists, since the
					// designer may set this property before the handle can be created.
					if (this.IsHandleCreated)
						this.ControlUIElement.DirtyChildElements();

					// The property change notification goes out before ImageChanged, so by the
					// time handlers run the preferred size has already been dirtied through
					// OnPropertyChanged.
					this.NotifyPropChange( UltraPictureBoxPropertyIds.Image );
					
					// Notify the sub-classes on image being changed.
					// 
					this.OnImageChanged( EventArgs.Empty );
				}
			}
		}

		// Returns the image to display, falling back to the DefaultImage.
		internal object ImageResolved
		{
			// A null Image falls back to DefaultImage; a DBNull Image is not null and is passed
			// through unchanged.
			get { return this.Image == null ? this.DefaultImage : this.Image; }
		}

		/// <summary>
		/// Determines whether or not a border shadow is drawn for the image.
		/// </summary> 
		[DefaultValue(false)]		
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPictureBox_P_DrawBorderShadow")]
		public bool DrawBorderShadow
		{
			get
			{
				return this.drawBorderShadow;
			}
			set
			{
				if ( value != this.drawBorderShadow )
				{
					this.drawBorderShadow = value;

					// Each setting is pushed only into renderers that already exist; a renderer
					// created later receives the current values from InitializeEditor, so both
					// paths must be kept in step.
					if ( this.HasImageRenderer )
						this.ImageRenderer.DrawBorderShadow = value;

					if ( this.HasImageRendererExternal )
						this.ImageRendererExternal.DrawBorderShadow = value;

					if (this.IsHandleCreated)
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( UltraPictureBoxPropertyIds.DrawBorderShadow );
				}
			}
		}

		/// <summary>
		/// The color for the border shadow drawn for the image.
		/// </summary> 
		[LocalizedDescription("LD_UltraPictureBox_P_BorderShadowColor")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(typeof(Color),(string)null)]
		public Color BorderShadowColor
		{
			get
			{
				return this.borderShadowColor;
			}
			set
			{
				if ( value != this.borderShadowColor )
				{
					this.borderShadowColor = value;

					if ( this.HasImageRenderer )
						this.ImageRenderer.BorderShadowColor = value;

					if ( this.HasImageRendererExternal )
						this.ImageRendererExternal.BorderShadowColor = value;

					if (this.IsHandleCreated)
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderShadowColor );
				}
			}
		}
		/// <summary>
		/// The depth of the shadow drawn for the image.
		/// </summary>
		[LocalizedDescription("LD_UltraPictureBox_P_BorderShadowDepth")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue((byte)5)]	
		public byte BorderShadowDepth
		{
			get
			{
				return this.borderShadowDepth;
			}
			set
			{
				if ( value != this.borderShadowDepth )
				{
					this.borderShadowDepth = value;

					if ( this.HasImageRenderer )
						this.ImageRenderer.BorderShadowDepth = value;

					if ( this.HasImageRendererExternal )
						this.ImageRendererExternal.BorderShadowDepth = value;

					if (this.IsHandleCreated)
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderShadowDepth );					
				}
			}
		}

		/// <summary>
		/// Indicates where the image should maintain its aspect ratio when scaled.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		[LocalizedDescription("LD_UltraPictureBox_P_MaintainAspectRatio")]
		public bool MaintainAspectRatio
		{
			get
			{
				return this.maintainAspectRatio;
			}
			set
			{
				if ( value != this.maintainAspectRatio )
				{
					this.maintainAspectRatio = value;
					
					if ( this.HasImageRenderer )
						this.ImageRenderer.MaintainAspectRatio = value;

					if ( this.HasImageRendererExternal )
						this.ImageRendererExternal.MaintainAspectRatio = value;

					if (this.IsHandleCreated)
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( UltraPictureBoxPropertyIds.MaintainAspectRatio );					
				}
			}
		}

		/// <summary>
		/// Determines if the image is scaled to fit in the control.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ScaleImage.OnlyWhenNeeded)]
		[LocalizedDescription("LD_UltraPictureBox_P_ScaleImage")]
		public ScaleImage ScaleImage
		{
			get
			{
				return this.scaleImage;
			}
			set
			{
				if ( value != this.scaleImage )
				{
					// Validation only runs when the value differs, so setting an undefined value
					// equal to the current one would not throw; the field is only assigned after
					// validation passes.
					if ( !Enum.IsDefined( typeof( ScaleImage ), value ) )
						throw new InvalidEnumArgumentException("ScaleImage", (int) value, typeof( ScaleImage ) ); 

					this.scaleImage = value;

					if ( this.HasImageRenderer )
						this.ImageRenderer.ScaleImage = value;

					if ( this.HasImageRendererExternal )
						this.ImageRendererExternal.ScaleImage = value;

					if (this.IsHandleCreated)
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( UltraPictureBoxPropertyIds.ScaleImage );					
				}
			}
		}

		/// <summary>
		/// Determines the border style of the control.
		/// </summary>
		[LocalizedDescription("LD_UltraPictureBox_P_BorderStyle")]
		[DefaultValue(UIElementBorderStyle.Default)]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyle 
		{
			get 
			{
				return this.borderStyle;
			}
			set
			{
				if ( this.borderStyle != value )
				{
					// An undefined border style throws before the field is changed.
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new InvalidEnumArgumentException("BorderStyle", (int) value, typeof( UIElementBorderStyle ) ); 

					this.borderStyle = value;

					if (this.IsHandleCreated)
						this.ControlUIElement.DirtyChildElements();
				
					this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderStyle );					
				}
			}
		}

		
		/// <summary>
		/// Returns the resolved border style for this instance.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElementBorderStyle BorderStyleResolved
		{
			// Falls back to UIElementBorderStyle.None when neither the property nor the
			// application style supplies a border style.
			get { return StyleUtils.GetResolvedBorderStyle( this, StyleUtils.GetMainRole(this), this.borderStyle, UIElementBorderStyle.None ); }
		}

		/// <summary>
		/// Returns or sets the appearance used to draw the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Appearance</b> object provides details on the visual characteristics of the control, such as color, background/foreground image, border style, and text.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]		
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPictureBox_P_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					// The handler is hooked once when the holder is created and unhooked in
					// Dispose, so appearance changes redraw the control.
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// Assigns even when the value matches the holder's reference if the holder has no
				// appearance yet, so the first assignment always notifies.
				if ( null == this.appearanceHolder || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Indicates if an Appearance instance has been created.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get	{ return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the object should be serialized.
		/// </summary>
		/// <returns>True if object properties have been modified since the object was intialized, otherwise False</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAppearance( )
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the properties of the associated Appearance object to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance( )
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Determines whether the control is automatically resized to display its entire contents.
		/// </summary>
		/// <value>
		/// A boolean value indicating whether or not the control is automatically resized to display its entire contents.
		/// </value>
		/// <remarks>
		/// <p class="body">When the value of this property is set to <b>true</b>, the control will always be resized to optimally fit the content inside the control.</p>
		/// <p class="body">If the value of this property is set to <b>false</b>, it is permissible for control content to be larger than the control itself, and in that case the control content will be clipped.</p>
		/// </remarks>
		[DefaultValue(false)]
		[LocalizedCategory("LC_Behavior")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraPictureBox_P_AutoSize")]
		public override bool AutoSize
		{
			get
			{
				return this.autoSize;
			}
			set
			{
				if ( this.autoSize != value )
				{
					this.autoSize = value;
					// FixedHeight and FixedWidth stop the user from resizing the control while it
					// sizes itself.
					this.SetStyle( ControlStyles.FixedHeight, value );
					this.SetStyle( ControlStyles.FixedWidth, value );

					// Turning AutoSize on remembers the manual size; turning it off restores that
					// size, but only if one was recorded, since nonAutoSize starts as (-1, -1).
					if ( value )
						this.nonAutoSize = this.Size;
					else if ( this.nonAutoSize.Width >= 0	&& 
						this.nonAutoSize.Height >= 0 )
						this.Size = this.nonAutoSize;
				
					this.NotifyPropChange( UltraPictureBoxPropertyIds.AutoSize );					
				}
			}
		}

		
		/// <summary>
		/// Color of the image that should be made transparent.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// You can specify colors by:<br />
		/// <list type="bullet">
		/// <item>
		///	<term>(1) Name</term>
		///	<description>For example, you can pass "Black" to specify the Black
		/// color. ColorConverter has a StandardValuesSupported property
		/// that is set to true, and hence it provides a drop-down list.</description>
		/// </item>
		/// <item>
		/// 	<term>(2) "Html" Codes</term>
		///	<description>You would pass this value as a string "#FF00FF"</description>
		/// </item>
		/// <item>
		///  <term>(3) String</term>
		///  <description>If you using such literal in the code directly,
		/// you can use "Color.Black" although you would use the free-form
		/// string - "Black"</description>
		///  </item>
		/// </list>
		/// </p>
		/// </remarks>
		[DefaultValue(typeof(Color), "")]
		[LocalizedDescription("LD_UltraTextEditor_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
		public Color ImageTransparentColor
		{
			get
			{
				return this.imageTransparentColor;
			}
			set
			{
				if ( value != this.imageTransparentColor )
				{
					// Clear the cached property
                    StyleUtils.DirtyCachedPropertyVals( this );

					this.imageTransparentColor = value;

					if (this.IsHandleCreated)
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( UltraPictureBoxPropertyIds.ImageTransparentColor );
				}
			}
		}
		
		/// <summary>
		/// The amount in pixels that the image should be inset from the edge
		/// of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">If Padding.Height is greater than zero, the image will be inset vertically and if Padding.Width
		/// is greater than zero the image will be inset horizontally.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(typeof(Size), "0,0")]
		[LocalizedDescription("LD_UltraPictureBox_P_Padding")]
		public Size Padding
		{
			get
			{
				return this.padding;
			}
			set
			{
				if ( value != this.padding )
				{
					// Clear the cached property
                    StyleUtils.DirtyCachedPropertyVals( this );

					this.padding = value;

					if (this.IsHandleCreated)
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( UltraPictureBoxPropertyIds.Padding );
				}
			}
		}

		/// <summary>
		/// The image displayed if Image is null and DefaultImage is not null.
		/// </summary>
		[DefaultValue(null)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPictureBox_P_DefaultImage")]
		public System.Drawing.Image DefaultImage
		{
			get
			{
				return this.defaultImage;
			}

			set
			{
				if ( this.defaultImage != value )
				{
					this.defaultImage = value;

					if ( this.HasImageRenderer )
						this.ImageRenderer.DefaultImage = value;

					if ( this.HasImageRendererExternal )
						this.ImageRendererExternal.DefaultImage = value;

					if (this.IsHandleCreated)
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( UltraPictureBoxPropertyIds.DefaultImage );
				}
			}
		}

        /// <summary>
        /// Gets or sets the background image that is rendered behind the ultra picture box control.
        /// </summary>
        /// <value>A <see cref="Image"/> representing the background image that is rendered behind the ultra picture box control.</value>
		[EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        /// <summary>
        /// Gets the font of the text displayed by the control.
        /// </summary>
        /// <value>A <see cref="Font"/> that represents the font of the text displayed by the control. The default is the value of the <see cref="Control.DefaultFont"/> property.</value>
        [Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
        public override Font Font 
        { 
            get { return base.Font; }
            set { base.Font = value; }
        }

        /// <summary>
        /// Gets the foreground color of the control.
        /// </summary>
        /// <value>The foreground <see cref="Color"/> of the control. The default value is <see cref="System.Windows.Forms.Control.DefaultForeColor"/>.</value>
        [Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user can give the focus to this control using the TAB key.
        /// </summary>
        [DefaultValue(false)]
        public bool TabStop 
        { 
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }

		/// <summary>
		/// Overridden. Returns ImeMode.Disable.
		/// </summary>
		protected override ImeMode DefaultImeMode
		{
			get
			{
				return ImeMode.Disable;
			}
		}

        /// <summary>
        /// Gets or sets the state of the Input Method Editor (IME) associated with this control.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ImeMode ImeMode
        {
            get { return base.ImeMode; }
            set { base.ImeMode = value; }
        }

        /// <summary>
        /// Overridden. Hidden from intellisense.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

        internal Color ImageTransparentColorResolved
        {
			get
			{
				// Use cached properties. Obtain it from there or if 
				// not found then cache the resolved value there.
				// 
				object valObj;
				// On a cache miss the value is resolved against the application style with
				// Color.Empty as the default and stored, so later reads skip the resolution.
				if ( ! StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ImageTransparentColor, out valObj ) )
				{
					valObj = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ImageTransparentColor, this.ImageTransparentColor, Color.Empty, Color.Empty );
				}

				return (System.Drawing.Color)valObj;	
			}
		}

		/// <summary>
		/// Our internal <see cref="SubObjectPropChangeEventHandler"/> delegate for the <see cref="SubObjectPropChangeEventArgs"/> event.
		/// </summary>
		/// <param name="propChangeInfo">An instance of <see cref="PropChangeInfo"/> with information about who/what changed.</param>
		protected virtual void OnSubObjectPropChange( PropChangeInfo propChangeInfo )
		{
			// Only changes coming from this control's root appearance redraw and notify; changes
			// from other sources are ignored.
			if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
			{
				if (this.IsHandleCreated)
					this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance, propChangeInfo );
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The appearance handler is detached before the holder is dropped, so the holder
			// cannot call back into a disposed control.
			if( disposing )
			{
				// Release Appearance object
				if ( null != this.appearanceHolder )
				{
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder = null;
				}

				// Release Embedabble editors
				//
				if ( null != this.imageRenderer )
				{
					this.imageRenderer.Dispose();
					this.imageRenderer = null;
				}

				if ( null != this.imageRendererExternal )
				{
					this.imageRendererExternal.Dispose();
					this.imageRendererExternal = null;
				}
			}

			// Call base class's Dispose
			//
			base.Dispose( disposing );
		}

		/// <summary>
		/// Copies every renderer setting held by the control into a freshly created renderer; any
		/// new setting forwarded by the property setters must also be copied here or a lazily
		/// created renderer would miss it.
		/// </summary>
		private void InitializeEditor( EmbeddableImageRenderer editor )
		{
			editor.DrawBorderShadow = this.drawBorderShadow;

			editor.BorderShadowColor = this.borderShadowColor;

			editor.BorderShadowDepth = this.borderShadowDepth;

			editor.MaintainAspectRatio = this.maintainAspectRatio;

			editor.ScaleImage = this.scaleImage;

			editor.DefaultImage = this.defaultImage;

			// Disabled images are not drawn in grayscale by this control's renderers.
			editor.RenderGrayScaleDisabledImages = false;
		}

		/// <summary>
		/// Sets the bounds of the control to the specified location and size.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="specified"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			base.SetBoundsCore (x, y, width, height, specified);
		}

		private Size CalculatePreferredSize()
		{
			// Measured through ImageRenderer, creating it if needed.
			return this.ImageRenderer.GetSize( this.EditorOwner, this, false, true, true );
		}

		private void DirtyPreferredSize()
		{
			// Resetting to UninitializedSize (-1, -1) forces GetPreferredSize to recalculate on
			// its next call; this must happen before ApplyAutoSize, which reads PreferredSize.
			this.preferredSize = UltraPictureBox.UninitializedSize;

            // Before the control is created there is nothing to resize yet; OnCreateControl
            // applies the auto size once creation finishes.
            if ( ! this.Created )
                return;

            if ( this.AutoSize )
                this.ApplyAutoSize();
        }

        private void ApplyAutoSize()
        {
            // With no image to show (null or DBNull) and no DefaultImage either, the current size
            // is kept rather than shrinking the control to an empty preferred size.
            if (this.Image == null || this.Image is DBNull)
                if (this.DefaultImage == null)
                    return;

            this.Size = this.PreferredSize;
        }

        /// <summary>
        /// Applies the auto size once the control has been created.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if ( this.AutoSize )
                this.ApplyAutoSize();
        }

		/// <summary>
		/// Handles notification of a property change.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPropertyChanged(Infragistics.Win.PropertyChangedEventArgs e)
		{
            // Only the properties that change the rendered extent invalidate the preferred size;
            // changes such as BorderShadowColor, MaintainAspectRatio or ScaleImage do not reach
            // DirtyPreferredSize.
            if (e.ChangeInfo.PropId is UltraPictureBoxPropertyIds)
            {
                switch ((UltraPictureBoxPropertyIds)e.ChangeInfo.PropId)
                {
                    case UltraPictureBoxPropertyIds.Image:
                    case UltraPictureBoxPropertyIds.DrawBorderShadow:
                    case UltraPictureBoxPropertyIds.BorderStyle:
                    case UltraPictureBoxPropertyIds.BorderShadowDepth:
                    case UltraPictureBoxPropertyIds.AutoSize:
                    case UltraPictureBoxPropertyIds.Padding:
                    case UltraPictureBoxPropertyIds.DefaultImage:
                        {
                            this.DirtyPreferredSize();
                            break;
                        }
                }
            }
            else if (e.ChangeInfo.PropId is UltraControlPropIds)
            {
                switch ((UltraControlPropIds)e.ChangeInfo.PropId)
                {
                    // Reset the preferred size when the font is changed
                    case UltraControlPropIds.Font:
                        {
                            this.DirtyPreferredSize();
                            break;
                        }
                }
            }

			// The base handler runs after the preferred size has been dirtied, so anything
			// reacting to the notification sees the new size.
			base.OnPropertyChanged (e);
		}

		/// <summary>
		/// Creates the accessible object for the control.
		/// </summary>
		/// <returns>An <see cref="UltraPictureBoxControlAccessibleObject"/> for this control.</returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraPictureBoxControlAccessibleObject( this );
		}

		#region IProvidesEmbeddableEditor Members

		Infragistics.Win.EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get { return this.ImageRendererExternal; }
		}

		#endregion

		#region UltraPictureBoxControlAccessibleObject

		/// <summary>
		/// A class that provides the accessibility information for the UltraPictureBox control. An instance of UltraPictureBoxUltraPictureBoxControlAccessibleObject is only provided if CreateAccessibilityInstance is not overridden by the derived control class.
		/// </summary>
		protected class UltraPictureBoxControlAccessibleObject: System.Windows.Forms.Control.ControlAccessibleObject
		{
			private AccessibleObject editor = null;

			/// <summary>
			/// Initializes a new instance of the UltraPictureBoxUltraPictureBoxControlAccessibleObject 
			/// class.
			/// </summary>
			/// <param name="ownerControl">The control that owns this accessible object.</param>
			public UltraPictureBoxControlAccessibleObject( UltraPictureBox ownerControl ) : base( ownerControl )
			{
			}	
			
			/// <summary>
			/// Gets the role for this UltraPictureBox control.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get
				{
					if (this.Owner.AccessibleRole != AccessibleRole.Default)
						return this.Owner.AccessibleRole;

					// GetChildCount always returns 1, so without an explicit AccessibleRole the
					// role comes from the editor's accessible object.
					if (this.GetChildCount() > 0)
						return this.GetChild(0).Role;

					return base.Role;
				}
			}

			/// <summary>
			/// Gets the accessibility object of the underlying editor.
			/// </summary>
			/// <param name="index">Index of the accessibility object</param>
			/// <returns>Returns the accessible object of the editor.</returns>
			public override AccessibleObject GetChild(int index)
			{
				if ( 0 == index ) 
				{
					// The editor's accessible object is created once and reused for later calls.
					if ( null == this.editor )
						this.editor = ((UltraPictureBox)this.Owner).ImageRenderer.CreateAccessibilityInstance( 

							this, ((UltraPictureBox)this.Owner).EditorOwner, this.Owner );

					return this.editor;
				}

				return base.GetChild( index );
			}
			
			/// <summary>
			/// Returns the number of child objects in UltraPictureBoxUltraPictureBoxControlAccessibleObject.
			/// </summary>
			public override int GetChildCount()
			{
				// Just return 1. We need to show the picture box itself because
				// it has properties, events, etc... Also via the role property for
				// this accessible object we are setting the role and name based on
				// the editor. See role property.
				//
				return 1;
			}
		}

		#endregion 

		#region UltraPictureBoxEmbeddableEditorOwner

		/// <summary>
		/// The UltraPictureBoxEmbeddableEditorOwner class 
		/// that is used to set the 
		/// behaviors for the UltraPictureBox control.
		/// </summary>
		protected internal class UltraPictureBoxEmbeddableEditorOwner : EmbeddableEditorOwnerBase
		{
			private UltraPictureBox control; 

			/// <summary>
			/// Initializes a new instance of the UltraPictureBoxEmbeddableEditorOwner class.
			/// </summary>
			/// <param name="pictureBox">specifies the owner of the editor.</param>
			public UltraPictureBoxEmbeddableEditorOwner( UltraPictureBox pictureBox )
				: base()
			{
				this.control = pictureBox;
			}	

			/// <summary>
			/// Returns the value of UltraPictureBoxtetEditorOwner.Control property.
			/// </summary>
			public UltraPictureBox Control
			{
				get { return this.control; }
			}
	
			/// <summary>
			/// Returns whether the design mode is set or not. 
			/// </summary>
			public override bool DesignMode
			{
				get 
				{ 
					return this.control.DesignMode; 
				}	
			}
			
			/// <summary>		
			/// Returns the current instance of the embeddable editor.
			/// </summary>
			/// <param name="ownerContext">An OwnerContext specifying the context of the call.</param>
			/// <returns>An instance of current editor.</returns>
			public override EmbeddableEditorBase GetEditor( object ownerContext )
			{
				// The owner always hands out ImageRenderer, whatever the owner context.
				return this.Control.ImageRenderer;
			}
	
			/// <summary>
			/// Gets the value from the current control.
			/// </summary>
			/// <param name="ownerContext">An OwnerContext specifying the context of call.</param>
			/// <returns>Cell value.</returns>
			public override object GetValue( object ownerContext )
			{
				return this.control.ImageResolved;
			}		

			/// <summary>
			/// Gets the appearance for the specified element area. 	
			/// </summary>
			/// <param name="ownerContext">An OwnerContext specifying the context of call.</param>
			/// <param name="appearance">An AppearanceData class.</param>
			/// <param name="requestedProps">An instance of AppearancePropFlags class.</param>
			/// <param name="area">Specified the editor area.</param>
			/// <param name="hotTracking">Specified whether performing hot track operation.</param>
			/// <param name="customArea">Specifies the custom part of the editor.</param>
			/// <returns>true if appearance is changed; otherwise false.</returns>
			public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
			{
				Control c = this.Control;

                if (area == EmbeddableEditorArea.Editor)
                {
                    // Follow the resolution order to get the right appearance
                    UIRole role = StyleUtils.GetMainRole(c);
                    ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder(c);
                    // Hot-tracking styles are resolved first, with the Active state, so they take
                    // precedence over the Normal role appearance and the control's own appearance.
                    if ((resOrder.UseStyleBefore || resOrder.UseStyleAfter) && (role != null && StyleUtils.IsHottracking(c)))
                    {
                        role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active);
                    }

                    // When the style is to apply before the control's appearance, the role's
                    // Normal state is merged first and wins over Appearance; otherwise it is
                    // merged afterwards and only fills properties left unset.
                    if (resOrder.UseStyleBefore && (role != null))
                        role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

                    if (this.Control.HasAppearance)
                    {
                        this.Control.Appearance.MergeData(ref appearance, ref requestedProps);
                    }

                    if (resOrder.UseStyleAfter && role != null)
                    {
                        role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);
                    }

					// Image alignment that no appearance set defaults to centred horizontally and
					// middle vertically, and the flag is cleared so the base class does not
					// resolve it again.
					if ( (requestedProps & AppearancePropFlags.ImageHAlign) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
					{
						appearance.ImageHAlign = HAlign.Center;
						requestedProps &= ~AppearancePropFlags.ImageHAlign;
					}
		
					if ( (requestedProps & AppearancePropFlags.ImageVAlign) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
					{
						appearance.ImageVAlign = VAlign.Middle;
						requestedProps &= ~AppearancePropFlags.ImageVAlign;
					}
				}
		
				return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
			}			

			/// <summary>
			/// Gets the EmbeddableUIElementBase associated with a particular editor owner.
			/// </summary>
			/// <param name="ownerContext">
			/// The EditorOwner context that needs to associated with its EmbeddableEditorBase object.
			/// </param>
			/// <returns>A <see cref="EmbeddableUIElementBase"/> associated with the current edior owner.</returns>
			public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
			{
				UIElement mainElement = ((IUltraControlElement)this.control).MainUIElement;
				// Before the element tree exists there is no editor element to return.
				if ( null == mainElement )
					return null;

				return mainElement.GetDescendant( typeof(EmbeddableUIElementBase) ) as EmbeddableUIElementBase;
			}

			/// <summary>
			/// Gets the border style of the editor.
			/// </summary>
			/// <param name="ownerContext">
			/// The editor owner context.
			/// </param>
			/// <param name="borderStyle">
			/// If the method returns true then this variable 
			/// will contain the border style
			/// of the editor.
			/// </param>
			/// <returns>
			/// Returns true if the editor owner
			/// provided the border style info.
			/// </returns>
			public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
			{
				borderStyle = this.control.BorderStyleResolved;
				// Always reports a border style, so the editor uses the control's resolved style
				// rather than its own default.
				return true;
			}


			/// <summary>
			/// Returns the transparent color for the image.
			/// </summary>
			public override System.Drawing.Color GetImageTransparentColor( object ownerContext )
			{
				System.Drawing.Color color = this.control.ImageTransparentColorResolved;
			
				return color;
			}


			/// <summary>
			/// Returns the amount in pixels that the image is to be inset from the edge of the control.
			/// </summary>
			/// <param name="ownerContext">The owner context for the UltraPictureBox.</param>
			/// <param name="size">The size object that stores the Width and Height margins.</param>
			public override bool GetPadding( object ownerContext, out System.Drawing.Size size )
			{
				size = this.control.Padding;
                // Always reports padding, even when it is Size.Empty.
                return true;
			}


			/// <summary>
			/// Returns the associated instance of the
			/// control for the editor owner. 
			/// </summary>
			/// <param name="ownerContext">
			/// The editor owner context.
			/// </param>
			/// <returns>Control associated with this editor.</returns>
			public override System.Windows.Forms.Control GetControl( object ownerContext )
			{
				return this.control;
			}

			/// <summary>
			/// Passes accessibility events of the editor on to the control.
			/// </summary>
			public override void AccessibilityNotifyClients( object ownerContext, System.Windows.Forms.AccessibleEvents eventId )
			{
				this.control.OnEditorAccessibleEventOccurred( eventId );
			}
		}

		#endregion // UltraPictureBoxEmbeddableEditorOwner

		/// <summary>
		/// Called when a change is made to any editor's property
		/// </summary>
		/// <param name="eventId">AccessibleEvents.ValueChanged.</param>
		protected internal virtual void OnEditorAccessibleEventOccurred( AccessibleEvents eventId )
		{
			// Accessibility notifications need a window handle, so they are dropped until one
			// exists.
			if ( ! this.IsHandleCreated )
				return;

			// Only Reorder and ValueChange are forwarded to accessibility clients; other events
			// are ignored.
			switch( eventId )
			{
				case AccessibleEvents.Reorder:
				case AccessibleEvents.ValueChange:
				{
					this.AccessibilityNotifyClients( eventId, 0 );
					break;
				}
			}
		}

		/// <summary>
		/// Returns the preferred size of the text box editor.
		/// </summary>
		/// <param name="proposedSize">
		/// A <see cref="Size"/> that specifies the size that the
		/// calculated preferred size should cover.
		/// </param>
		/// <returns>
		/// A <see cref="Size"/> structure representing the preferred size
		/// of the text box editor.
		/// </returns>
		public override Size GetPreferredSize( Size proposedSize )
		{
			// The preferred size is computed once and cached until DirtyPreferredSize resets it to
			// UninitializedSize; proposedSize is ignored, so the result depends only on the image,
			// padding, border and font, never on the space offered.
			if ( this.preferredSize == UltraPictureBox.UninitializedSize )
				this.preferredSize = this.CalculatePreferredSize();
			return this.preferredSize;
		}

		#region CreateComponentRole

		/// <summary>
		/// Creates the component role used for application styling of the control.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraPictureBox );
		}

		#endregion //CreateComponentRole

		#region About

		/// <summary>
		/// Displays about dialog. Exposed at design-time only.
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_About")]
		[LocalizedCategory("LC_Design")]
		[DesignOnly( true )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[ParenthesizePropertyName( true ), System.ComponentModel.Editor( typeof( AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public object About
		{
			get
			{
				// This member returns a null on purpose
				//
				return null;
			}
		}

		#endregion // About
		
		#region Infragistics.Shared.IUltraLicensedComponent implementation

		/// <summary>
		/// Used to license a control
		/// This property is used internally by the infragistics licensing mechanism to
		/// provide full licensing or bits. Do not remove this member
		/// </summary>
		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion
		
		#region ImageChanged

		/// <summary>
		/// Occurs when the <see cref="Infragistics.Win.UltraWinEditors.UltraPictureBox.Image"/> property changes.
		/// </summary>
		[LocalizedCategory("LC_Property Changed")]
        [LocalizedDescription("LD_UltraPictureBoxControlAccessibleObject_P_ImageChanged")]
        public event EventHandler ImageChanged
        {
            add { base.Events.AddHandler(EVENT_IMAGECHANGED, value); }
            remove { base.Events.RemoveHandler(EVENT_IMAGECHANGED, value); }
        }

		/// <summary>
		/// Invokes the changed event for the picture box
		/// </summary>
		/// <param name="e">Event Arguments associated with the event</param>
		protected virtual void OnImageChanged( System.EventArgs e )
		{
			// Handlers are stored in the control's Events list under EVENT_IMAGECHANGED rather
			// than a delegate field.
			EventHandler eDelegate = (EventHandler)Events[EVENT_IMAGECHANGED];
			if ( eDelegate != null )
				eDelegate( this, e );
		}
				
		#endregion // ImageChanged
		
        #region Hidden ControlBase Events

        /// <summary>
        /// Hidden event
        /// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		new public event System.EventHandler Enter
		{
			add
			{
				base.Enter += value;
			}

			remove
			{
				base.Enter -= value;
			}
		}

        /// <summary>
        /// Hidden event
        /// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		new public event System.EventHandler Leave
		{
			add
			{
				base.Leave += value;
			}

			remove
			{
				base.Leave -= value;
			}
		}

        /// <summary>
        /// Hidden event
        /// </summary>
        [Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		new public event System.Windows.Forms.KeyEventHandler KeyDown
		{
			add
			{
				base.KeyDown += value;
			}

			remove
			{
				base.KeyDown -= value;
			}
		}

        /// <summary>
        /// Hidden event
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public event System.Windows.Forms.KeyEventHandler KeyUp
		{
			add
			{
				base.KeyUp += value;
			}

			remove
			{
				base.KeyUp -= value;
			}
		}

        /// <summary>
        /// Hidden event
        /// </summary>
        [Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		new public event System.Windows.Forms.KeyPressEventHandler KeyPress
		{
			add
			{
				base.KeyPress += value;
			}

			remove
			{
				base.KeyPress -= value;
			}
		}
        #endregion //Hidden ControlBase Events

		#region DataFilter

		/// <summary>
		/// Returns or sets a value used to filter the entered text.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used to customize the text entered in the edit control. An application can assign a custom object that implements <b>IEditorDataFilter</b> interface to programmatically verify the value specific to the editor control. It is called whenever the edit control is about to validate it.</p>
		/// </remarks>
		/// <seealso cref="IEditorDataFilter"/>
		[LocalizedDescription("LD_UltraEditorControl_P_DataFilter")]
		[DefaultValue(null)]
		public IEditorDataFilter DataFilter
		{
			// Setting the filter forces both renderers into existence so both always share the
			// same filter.
			set
			{
				this.ImageRenderer.DataFilter = value;
				this.ImageRendererExternal.DataFilter = value;
			}
			get
			{
				// Reading the filter creates ImageRenderer if it does not yet exist.
				IEditorDataFilter df = this.ImageRenderer.DataFilter;

				return df;
			}
		}

		#endregion // DataFilter

		#region CreateUIAutomationProvider

		/// <summary>
		/// Creates the provider for this element.
		/// </summary>
		protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider(object context)
		{
			// Only a request for this control itself gets the stub, created once and reused; other
			// contexts go to the base implementation.
			if (context == this)
			{
				if (this.ultraPictureBoxUIAutomationStub == null)
					this.ultraPictureBoxUIAutomationStub = new UltraPictureBoxUIAutomationStub(this, this.ImageRenderer, this.EditorOwner);

				return this.ultraPictureBoxUIAutomationStub.Provider;
			}

			return base.CreateUIAutomationProvider(context);
		}

		#endregion // CreateUIAutomationProvider

		#region UltraPictureBoxUIAutomationStub

		internal class UltraPictureBoxUIAutomationStub : UIAutomation.Stubs.EditorControlUIAProviderStub
		{
			#region Constructor

			internal UltraPictureBoxUIAutomationStub(UltraPictureBox ultraPictureBox, 
													 EmbeddableEditorBase editor, 
													 EmbeddableEditorOwnerBase editorOwner) :
				base(ultraPictureBox, editor, editorOwner)
			{

			}
			#endregion Constructor

			#region properties

			private UltraPictureBox UltraPictureBox 
			{
				get
				{
					return this.UltraControl as UltraPictureBox;
				}
			}

			#endregion properties
		}

		#endregion UltraPictureBoxUIAutomationStub
	}
}
