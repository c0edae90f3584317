#region Using directives

using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing.Design;
using System.Security.Permissions;


using Infragistics.Win.AppStyling;
using UIAutomationProvider = System.Windows.Automation.Provider;


using System.Windows.Automation;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;


#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// TrackBar control.
	/// </summary>
	/// <remarks>
	///	<p class="body">
	/// The <b>UltraTrackBar</b> control allows the user to specify relative values. Its
	/// appearance and action model can be quickly and easily customized to meet any requirement, 
	/// from traditional horizontal or vertical trackbars to specialized forms that include hot track, 
	/// hatched, and dotted renderings of the track, and which can display tick marks at developer-specified 
	/// intervals.
	/// </p>
	/// <p class="body">
	/// Use the <see cref="UltraTrackBar.Orientation"/> property to determine whether the 
	/// <b>UltraTrackBar</b> control is a vertical or horizontal track bar.
	/// </p>
	/// <p class="body">
	/// Use the <see cref="UltraTrackBar.MaxValue"/> and the <see cref="UltraTrackBar.MinValue"/> 
	/// properties to set the maximum and minimum positions of the thumb on the <b>UltraTrackBar</b> control.
	/// </p>
	/// <p class="body">
	/// Use the <see cref="UltraTrackBar.ViewStyle"/> property to specify how the <b>UltraTrackBar</b> control 
	/// looks.
	/// </p>
	///	<p class="body">
	///	Use the <see cref="UltraTrackBar.TrackClickAction"/> property to determine what happens when 
	///	the user clicks in the track.
	///	</p>
    /// <p class="body">
    /// Use the <see cref="UltraTrackBar.KeyActionMappings"/> property to attach keys or key 
    /// combinations to actions the user can perform with the <b>UltraTrackBar</b> control.
    /// </p>
    /// <p class="body">
    /// Use <see cref="TrackBarButtonSettings"/> to specify optional buttons on one or both ends
    /// of the track.
    /// </p>
    /// <p class="body">
    /// Use the <see cref="UltraTrackBar.MidpointSettings"/> property to manage the display of the midpoint of the track.
    /// </p>
    /// <p class="body">
    /// Use the <see cref="UltraTrackBar.TickmarkSettingsMajor"/> and <see cref="UltraTrackBar.TickmarkSettingsMinor"/> 
    /// properties to specify tick marks and which you can use as reference points. 
    /// </p>
    /// <p class="body">
    /// Custom appearance aspects such as thumb images can specified through the <see cref="UltraTrackBar.ThumbAppearance"/>.
    /// </p>
    /// <p class="body">
    /// Use the <see cref="UltraTrackBar.Appearance"/> property to specify images and colors.
    /// </p>
	/// </remarks>
	[ ToolboxItem(true) ]
	
	[ Designer("Infragistics.Win.UltraWinEditors.UltraTrackBarDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner)) ]

	[ DefaultEvent("ValueChanged") ]
	[ LocalizedDescription("LD_UltraTrackBar") ]
	[ ToolboxBitmap(typeof(UltraTrackBar), "ToolboxBitmaps.CLR2.UltraTrackBar.png")]
	[ UltraLicense( "UltraTrackBar" ) ]
	[ LicenseProvider( typeof(UltraLicenseProvider) ) ]
	[ DefaultProperty("Value") ]
    [DefaultBindingProperty("Value")]
	public class UltraTrackBar : Infragistics.Win.UltraControlBase,
		Infragistics.Win.IProvidesEmbeddableEditor,
		Infragistics.Shared.IUltraLicensedComponent, 
		ISupportInitialize
	{		
		// Events
		#region Event Support

		// Note that all events should be raised through a dedicated private method.
		// This gives sub-classed controls a single point at which to
		// raise events.

		private static readonly object EVENT_VALUECHANGED =			new object( );
		private static readonly object EVENT_VALUEOBJECTCHANGED =	new object( );
		private static readonly object EVENT_VALUEOBJECTCHANGING =	new object( );

        /// <summary>
        /// Fires when the <see cref="Value"/> property has been changed
        /// </summary>
        [LocalizedDescription("LD_TrackBar_E_ValueChanged")]
        public event System.EventHandler ValueChanged
        {
            add    { this.Events.AddHandler(UltraTrackBar.EVENT_VALUECHANGED, value); }
            remove { this.Events.RemoveHandler(UltraTrackBar.EVENT_VALUECHANGED, value); }
        }

        private void FireValueChanged()
		{
			EventHandler eventHandler = (EventHandler)this.Events[ UltraTrackBar.EVENT_VALUECHANGED ];

            if (null != eventHandler)
				eventHandler( this, System.EventArgs.Empty );
		}
		
		/// <summary>
		/// Event triggered when the <see cref="ValueObject"/> has changed.
		/// </summary>
		/// <seealso cref="ValueObject"/>
		/// <seealso cref="DataFilter"/>
		[LocalizedDescription("LD_TrackBar_E_ValueObjectChanged")]
		public event System.EventHandler ValueObjectChanged
		{
			add    { this.Events.AddHandler(UltraTrackBar.EVENT_VALUEOBJECTCHANGED, value); }
			remove { this.Events.RemoveHandler(UltraTrackBar.EVENT_VALUEOBJECTCHANGED, value); }
		}

		private void FireValueObjectChanged()
		{
			EventHandler eventHandler = (EventHandler)this.Events[ UltraTrackBar.EVENT_VALUEOBJECTCHANGED ];
			if (null != eventHandler)
				eventHandler( this, System.EventArgs.Empty );
		}



		/// <summary>
		/// Occurs before the <see cref="ValueObject"/> is changed. Allows actions to be canceled.
		/// </summary>
		[LocalizedDescription("LD_TrackBar_E_ValueObjectChanging")]
		public event TrackBarValueChangingEventHandler ValueObjectChanging
		{
			add    { this.Events.AddHandler(UltraTrackBar.EVENT_VALUEOBJECTCHANGING, value); }
			remove { this.Events.RemoveHandler(UltraTrackBar.EVENT_VALUEOBJECTCHANGING, value); }
		}

		private void FireValueObjectChanging(TrackBarValueChangingEventArgs e)
		{
			TrackBarValueChangingEventHandler handler =
				(TrackBarValueChangingEventHandler)this.Events[ UltraTrackBar.EVENT_VALUEOBJECTCHANGING];

			// Nothing is converted when there are no handlers. The caller's args then pass through
			// untouched.
			if (null != handler)
			{
				// The editor's change args carry display-side values. Both old and new are run
				// through the data filter toward the editor, so handlers see the same form that
				// ValueObject exposes.
				object oldValue = this.TrackBarEditor.GetDataFilteredDestinationValue( e.OldValue, ConversionDirection.DisplayToEditor, this.TrackBarEditor.ElementBeingEdited.Owner, this.TrackBarEditor.ElementBeingEdited.OwnerContext );
				object changeValue = this.TrackBarEditor.GetDataFilteredDestinationValue( e.NewValue, ConversionDirection.DisplayToEditor, this.TrackBarEditor.ElementBeingEdited.Owner, this.TrackBarEditor.ElementBeingEdited.OwnerContext );

                TrackBarValueChangingEventArgs newEventArgs = new TrackBarValueChangingEventArgs(changeValue, oldValue, e.Source);

				handler( this, newEventArgs );

				// Handlers see the value in editor form, so their NewValue is compared against the
				// converted value. Only a changed value is converted back to display form and
				// written into the caller's args. An unchanged value leaves e.NewValue exactly as
				// it came in.
				if ( ! object.Equals( newEventArgs.NewValue, changeValue ) )
				{
					object transformedNewValue = this.TrackBarEditor.GetDataFilteredDestinationValue( newEventArgs.NewValue, ConversionDirection.EditorToDisplay, this.TrackBarEditor.ElementBeingEdited.Owner, this.TrackBarEditor.ElementBeingEdited.OwnerContext );
					e.NewValue = transformedNewValue;

				}

			}
		}
		#endregion


		/// <summary>
		/// The default <see cref="Value"/> of a new track bar.
		/// </summary>
		private const int DefaultValue = 0;

		#region Private Members

		private UltraTrackBarUIElement		mainElement;

        private Infragistics.Shared.UltraLicense license;
		private System.ComponentModel.Container components = null;

		private TrackBarEditor		editor;
		private UltraTrackBarOwnerInfo			ownerInfo;
		private TrackBarViewStyle				viewStyle;
		private System.Windows.Forms.Orientation orientation;

		private int trackThickness	= -1;
		private int	minValue;
		private int maxValue		= 10;
		private TrackClickAction trackClickAction = TrackClickAction.Default;
		private int largeChange		= 5;
		private int smallChange		= 1;
		private System.Drawing.Color backColorInternal = System.Drawing.Color.Empty;

		private Infragistics.Win.TrackBarEditor providedEditor;

		// This value is used to keep track of the value as 
		// set through the Value property so
		// we can compare it to the value as obtained through
		// the editor so that if they are not equal
		// we can raise the Change and ValueChanged events.
		private int originalValue;

		AppearanceHolder appearanceHolder;

		// Create the event handler once rather than each time our 
		// sub objects are hooked up.
		private SubObjectPropChangeEventHandler		subObjectPropChangeHandler		= null;

		private UIElementButtonStyle				buttonStyle						= UIElementButtonStyle.Default;

		Size padding, defaultPadding;

		static Size DefaultHorizontalPadding = new Size( 8, 02 );
		static Size DefaultVerticalPadding = new Size( 2, 8 );

		bool isInitializing;

		private TrackBarEditorUIAutomationStub trackBarEditorUIAutomationStub;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the UltraTrackBar class.
		/// </summary>
		public UltraTrackBar()
			: base()
		{
			try
			{
				// If the license file is missing, the control is still built and this.license
				// stays null.
				this.license = System.ComponentModel.LicenseManager.Validate( typeof( UltraTrackBar ), this ) as UltraLicense;
			}
			catch ( FileNotFoundException )
			{
				// do nothing...let control throw when attempt
				// to draw it
			}

            // Transparent back colors are enabled. The back color resolved through appearance may
            // be transparent.
            base.SetStyle( ControlStyles.SupportsTransparentBackColor, true );

            this.InitializeComponent();

			// The initial padding is chosen from the orientation: (8,2) for horizontal and (2,8)
			// for vertical. The thinner side runs across the track.
			if ( this.orientation == Orientation.Horizontal )
				this.defaultPadding = UltraTrackBar.DefaultHorizontalPadding;
			else
				this.defaultPadding = UltraTrackBar.DefaultVerticalPadding;

			this.padding = this.defaultPadding;
			// AutoSize starts out true, matching the DefaultValue attribute on the property.
			base.AutoSize				= true;
		}
		#endregion

		#region Properties

		#region Protected

		#region AutoSize

		/// <summary>
		/// Gets or sets whether the control is automatically resized to display its entire contents.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ DefaultValue( true ) ]
		[ LocalizedDescription("LD_UltraTrackBar_P_AutoSize")]
		[ LocalizedCategory("LC_Behavior")]
		[ Browsable( true )]
        public override bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
                // The change is measured before the base is set, so a notification goes out only
                // on a real transition.
                bool sizingPropertyChanged = this.AutoSize != value;

				base.AutoSize = value;

				// Turning AutoSize on snaps the thickness immediately, rather than waiting for the
				// next bounds change.
				if ( value )
					this.UpdateSize();

                if (sizingPropertyChanged)
				    this.NotifyPropChange( TrackBarPropertyIds.AutoSize );
			}
		}
		#endregion //AutoSize

		#region BackColor
		/// <summary>
		/// Gets/sets the background color of the control
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
        [ Browsable( false ) ]
		public override System.Drawing.Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				// The color is also stored separately, so SyncBackColor can re-resolve it later,
				// for instance after an app style change.
				this.BackColorInternal = value;
			}
		}
		#endregion

		#region BackgroundImage
		/// <summary>
		/// Gets/sets the background Image of the control
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        [ Browsable( false ) ]
		public override System.Drawing.Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}
		#endregion

		#region ControlUIElement

		/// <summary>
		/// Gets the control's main UI element.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.mainElement )
				{
					this.mainElement = new UltraTrackBarUIElement( this );

					this.mainElement.Rect = this.Bounds;
				}

				return this.mainElement;
			}
		}
		#endregion //ControlUIElement

		#region CreateAccessibilityInstance
		/// <summary>
		/// Creates a new accessibility instance for the control.
		/// </summary>
		/// <returns></returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraTrackBarAccessibleObject( this );
		}
		#endregion //CreateAccessibilityInstance

		#region CreateComponentRole

		/// <summary>
		/// Called when a component role should be created. This method is typically used by derived controls to provide specific control roles.
		/// </summary>
		/// <returns>An instance of the control's <see cref="ComponentRole"/></returns>
		protected override ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraTrackBar);
		}
		#endregion //CreateComponentRole

		#region Cursor
		/// <summary>
		/// Gets or sets the current cursor for the control
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        [ Browsable( false ) ]
		public override Cursor Cursor
		{
			get	
			{
				return base.Cursor;
			}
			set	
			{
				base.Cursor = value;
				// Cursor and ForeColor are copied into Appearance, so appearance resolution sees
				// them too. Reading Appearance creates it if needed.
				this.Appearance.Cursor = value;
			}
		}
		#endregion Cursor

		#region DefaultSize

		/// <summary>
		/// Gets the default size of the control
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				if ( this.Orientation == Orientation.Horizontal )
					return new System.Drawing.Size( 150, 31 );
				else
					return new System.Drawing.Size( 31, 150 );
			}
		}

		#endregion //DefaultSize	

		#region Dispose
		/// <summary>
		/// Perform necessary cleanup for control disposal.
		/// </summary>
		/// <param name="disposing">True if object is under direct user control and not being finalized by the GC.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					this.components.Dispose();
				}

				if ( null != this.editor  )
				{
					// Handlers are removed before Dispose, so the editor's own disposal cannot
					// call back into this control while it is being torn down.
					this.editor.ValueObjectChanging -= new TrackBarValueChangingEventHandler( this.TrackBarEditor_ValueObjectChanging );
					this.editor.ValueChanged -= new EventHandler(TrackBarEditor_ValueChanged);
					this.editor.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					
					this.editor.Dispose();
					this.editor = null;
				}

				if ( null != this.providedEditor  )
				{
					this.providedEditor.Dispose();
					this.providedEditor = null;
				}

                // The main element may already have been disposed by another path, so it is
                // disposed only if still live.
                if (this.mainElement != null && !this.mainElement.Disposed)
                    this.mainElement.Dispose();
			}

			base.Dispose( disposing );
		}
		#endregion //Dispose

		#region Font
		/// <summary>
		/// Gets or sets the font used to display text in the control
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        [ Browsable( false ) ]
		public override System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}
			set	
			{
				base.Font = value;
			}
		}
		#endregion

		#region ForeColor
		/// <summary>
		/// Gets/sets the foreground color of the control. 
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        [ Browsable( false ) ]
		public override System.Drawing.Color ForeColor
		{
			get{ return base.ForeColor; }
			set
			{
				base.ForeColor = value;
				this.Appearance.ForeColor = value;
			}
        }
        #endregion ForeColor

        #region GetPreferredSize

        /// <summary>
		/// Returns the preferred size for the control.
		/// </summary>
		/// <param name="proposedSize">Proposed size of the control</param>
		/// <returns>Preferred size of the control</returns>
		public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
		{
			int preferredThickness = this.TrackBarEditor.CalculatePreferredThickness();

            if (this.Orientation == Orientation.Horizontal)
            {
                int widthPref = proposedSize.Width;

                // A proposed length of 0 or 1 means "no constraint" in WinForms layout. It is
                // widened to int.MaxValue so that Math.Min keeps the current width.
                if ( widthPref == 0 || widthPref == 1 )
                    widthPref = int.MaxValue;

                // The preferred length never exceeds the current length. Only the thickness is
                // computed, which keeps the user's length.
                int width = Math.Min(this.Width, widthPref);

                return new System.Drawing.Size(width, preferredThickness);
            }
            else
            {
                int heightPref = proposedSize.Height;

                if ( heightPref == 0 || heightPref == 1 )
                    heightPref = int.MaxValue;

                int height = Math.Min(this.Height, heightPref);

                return new System.Drawing.Size(preferredThickness, height);
            }
		}

        #endregion // GetPreferredSize

		#region IsInputKey
		/// <summary>
		/// Overridden. Determines whether the specified key is a regular input key
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			return this.TrackBarEditor.IsInputKey( keyData );
		}


		#endregion //IsInputKey

		#region OnCreateControl

		/// <summary>
		/// Overridden. WinForms override of OnCreateControl
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			this.SyncBackColor();
		}
		#endregion //OnCreateControl

		#region OnGotFocus

		/// <summary>
		/// Overridden. Raises the GotFocus event and notifies accessibility clients of the focus change.
		/// </summary>
		/// <param name="e">The event parameters</param>
		protected override void OnGotFocus( System.EventArgs e )
		{			
			base.OnGotFocus(e);

			if (this.IsHandleCreated)
				this.AccessibilityNotifyClients(AccessibleEvents.Focus, 1);
		}

		#endregion // OnGotFocus

		#region OnKeyDown

		/// <summary>
		/// Overridden. Allows us to perform a scroll action on the control based on
		/// virtual key hit.
		/// </summary>
		/// <param name="e">A KeyEventArgs object containing the key code of the key that has been pressed</param>
		protected override void OnKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
			// Keys go to the owner first, which routes them to the editor's key mappings. The base
			// call then raises the control's own KeyDown.
			this.OwnerInfo.RaiseKeyDown( e );

			// NOTE:  we can't set e.Handled = true because we don't have a good way
			// to determine whether it's actually something we can handle
			// until we actually went ahead and tried to process the action
			// and it didn't succeed
			//
			base.OnKeyDown(e);
		}
		#endregion //OnKeyDown

        #region OnPropertyChanged

        /// <summary>
		/// Allows the control to intercept property changed notifications so it can take its own actions
		/// before the notification is propagated to listeners
		/// </summary>
		/// <param name="e">A event parameter object that contains a list of properties that have changed</param>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if ( this.IsHandleCreated )
			{
				// Only the originating trigger is checked. Nested sub-object changes that bubble
				// up are routed by their root property id.
				PropChangeInfo notification = e.ChangeInfo.FindTrigger( null );

				if (notification != null && notification.PropId is TrackBarPropertyIds)
				{
					switch ( (TrackBarPropertyIds)notification.PropId)
					{
						// Padding changes need no accessibility notice, so the base notification
						// alone is enough.
						case TrackBarPropertyIds.Padding:
							break;
						case TrackBarPropertyIds.Orientation:
						case TrackBarPropertyIds.Editor:
						case TrackBarPropertyIds.ViewStyle:
							// the value will likely have changed
							this.AccessibilityNotifyClients(AccessibleEvents.Reorder, -1);

							// The UIA structure event is raised only after a client has requested
							// the provider, which is when the stub exists.
							if (null != this.trackBarEditorUIAutomationStub)
								this.RaiseUIAutomationEvent(AutomationEventIds.StructureChangedEvent, this.trackBarEditorUIAutomationStub.Provider);
							break;
						case TrackBarPropertyIds.Value:
						case TrackBarPropertyIds.ValueObject:
							this.AccessibilityNotifyClients(AccessibleEvents.ValueChange, 0);
							break;
					}
				}
			}

			base.OnPropertyChanged (e);
		}
        #endregion //OnPropertyChanged

        #region Padding
        /// <summary>
        /// Returns or sets the relative distance between the embeddable editor's displayed value and one or more of
        /// its borders.
        /// </summary>
        /// <remarks>
		/// <p class="body">
		/// The <see cref="UltraTrackBar.Padding"/> property stores the relative distance between the editors 
		/// display area and the edges of the control. The size is specified in pixels.
		/// </p>
        /// </remarks>
        /// <example>
        /// <code>
        /// // Set the internal padding of the control
        /// this.ultraTrackBar1.Padding = new System.Drawing.Size(10, 5);
        /// </code>
        /// <code>
        /// 'Set the internal padding of the control
        /// Me.UltraTrackBar1.Padding = New System.Drawing.Size(10, 5)
        /// </code>
        /// </example>
        [LocalizedDescription("LD_UltraTrackBar_P_Padding")]
        [LocalizedCategory("LC_Appearance")]
        public System.Drawing.Size Padding
        {
            get
            {
                return this.padding;
            }

            set
            {
                // Equal sizes are ignored, which avoids a resize and a notification.
                if (this.padding != value)
                {
                    this.padding = value;										

                    // need to update the size if the prevous size
                    // was too small to fit the content.
                    this.UpdateSize();

                    // Child elements are marked dirty only once a handle exists. Before that there
                    // is nothing laid out.
                    if (this.IsHandleCreated)
                        // The thickness of the ui element may have changed.
                        this.ControlUIElement.DirtyChildElements();

                    this.NotifyPropChange(TrackBarPropertyIds.Padding);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="UltraTrackBar.Padding"/> property should be persisted.
        /// </summary>
        /// <returns>A boolean indicating whether the property value differs from the default value.</returns>
        protected bool ShouldSerializePadding()
        {
            return this.padding != this.defaultPadding;
        }

        /// <summary>
        /// Restores the default <see cref="UltraTrackBar.Padding"/> for the track bar.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPadding()
        {
            this.Padding = this.defaultPadding;
        }

        #endregion // Padding

		#region SetBoundsCore

		/// <summary>
		/// Overriden. Actually sets the bounds of the control.
		/// </summary>
		/// <param name="x">The new left border of the control</param>
		/// <param name="y">The new top border of the control</param>
		/// <param name="height">The new height of the control.</param>
		/// <param name="specified">A bitwise combination of the <see cref="BoundsSpecified"/>
		/// values. <see cref="BoundsSpecified.X">BoundsSpecified.X</see>, 
		/// <see cref="BoundsSpecified.Y">BoundsSpecified.Y</see>,
		/// <see cref="BoundsSpecified.Width">BoundsSpecified.Width</see>,
		/// <see cref="BoundsSpecified.Height">BoundsSpecified.Height</see>, or
		/// <see cref="BoundsSpecified.All"/>.
		/// </param>
		/// <param name="width">The new width of the control.</param>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// we only care about setting the 'thickness' of the control but not the length
            if ( this.AutoSize && !this.isInitializing )
            {
				// Under AutoSize only the thickness axis is forced, to the editor's preferred
				// thickness. The length stays as the caller asked. While initializing, the
				// designer's bounds are applied unchanged.
				if ( this.orientation == Orientation.Horizontal )
				{
					// The height is overridden only when the caller actually specified it. Moves
					// and width-only changes pass through untouched.
					if ( 0 != ( specified & BoundsSpecified.Height ) )
						height = this.TrackBarEditor.CalculatePreferredThickness();      
				}
				else // vertical
				{
					if ( 0 != ( specified & BoundsSpecified.Width ) )
						width = this.TrackBarEditor.CalculatePreferredThickness();
				}
			}

			base.SetBoundsCore (x, y, width, height, specified);

		}
		#endregion //SetBoundsCore

		#region Text

		/// <summary>
		/// Gets/sets the text associated with the control.
		/// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        [ Browsable( false ) ]
		public override string Text
		{
			get { return string.Empty; }
			set 
			{ 
				// The control has no text. Setting it is rejected, while reading always returns an
				// empty string.
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_Text"));
			}
		}
		#endregion //Text


		#endregion //Protected

		#endregion //Properties	

		#region Methods


		#region Private Methods

        #region OnAppStyleChanged

		/// <summary>
		/// Invoked when the app style has been changed.
		/// </summary>
		internal void OnAppStyleChanged()
		{
			this.SyncBackColor();
		}
		#endregion //OnAppStyleChanged

        #region OnSubObjectPropChanged
        private void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// see if the change is from the editor
			if ( propChange.PropId is TrackBarPropertyIds )
			{
				switch ( (TrackBarPropertyIds)propChange.PropId )
				{
					case TrackBarPropertyIds.ButtonSettings:
					case TrackBarPropertyIds.MidpointSettings:
					case TrackBarPropertyIds.ThumbImage:
					case TrackBarPropertyIds.ThumbImageSize:
					case TrackBarPropertyIds.ThumbOffset:
					case TrackBarPropertyIds.ThumbSize:
					case TrackBarPropertyIds.TickmarkSettingsMajor:
					case TrackBarPropertyIds.TickmarkSettingsMinor:
					case TrackBarPropertyIds.TrackThickness:
						this.UpdateSize();
						this.ControlUIElement.DirtyChildElements();
						break;
					case TrackBarPropertyIds.PaintBackground:
						this.ControlUIElement.DirtyChildElements();
						break;

					case TrackBarPropertyIds.Minimum:
						// The editor reports a minimum change, so only the cached field is updated
						// here. Going through the MinValue setter would re-enter the editor and
						// raise the notification again.
						this.minValue = this.TrackBarEditor.MinValue;
						break;

					case TrackBarPropertyIds.Maximum:
						// The cached maximum is synced from the editor without using the MaxValue
						// setter, to avoid a feedback loop.
						this.maxValue = this.TrackBarEditor.MaxValue;
						break;

					case TrackBarPropertyIds.Orientation:
						{
							// Switching orientation swaps width and height so the long axis
							// follows the track. For example 150x31 becomes 31x150. During
							// designer initialization the serialized size is already correct, so
							// it is left alone.
							if (!this.isInitializing)
								this.Size = new Size(this.Size.Height, this.Size.Width);

							this.ControlUIElement.DirtyChildElements();
						}
						break;
				}
			}
				// else it may be from the element's appearance
			else if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
			{
				this.ControlUIElement.DirtyChildElements();
				this.NotifyPropChange( TrackBarPropertyIds.Appearance, propChange );
				return;
			}

			// Any other sub-object change is passed up unchanged, keeping its original trigger.
			this.NotifyPropChange( propChange.PropId, propChange.Trigger );
		}
        #endregion // OnSubObjectPropChanged

        #region SyncBackColor

		private void SyncBackColor()
		{						
			// The resolved back color combines app style, the Appearance and the internal color.
			// It is written to the base so the framework paints the resolved value and not just
			// the user setting.
			base.BackColor = Utilities.ResolveControlBackColor(StyleUtils.GetMainRole(this), 
				StyleUtils.GetResolutionOrder(this),
				this.HasAppearance ? this.Appearance : null,
				this.BackColorInternal);
		}
        #endregion // SyncBackColor

        #region UpdateSize

        private void UpdateSize()
		{
            // Autosizing is skipped during ISupportInitialize, because the thickness depends on
            // properties that may not be loaded yet. EndInit calls this again once they are.
            if (this.AutoSize && !this.isInitializing)
                this.Size = this.GetPreferredSize(this.Size);
		}
        #endregion // UpdateSize

		#endregion //Private Methods

		#region Public Methods

		#region PerformAction

        /// <summary>
        /// Performs one of the <see cref="TrackBarAction"/> methods.
        /// </summary>
        /// <param name="actionCode">The track bar action to perform</param>
        /// <param name="shift">True if the shift key should be considered to be pressed.</param>
        /// <param name="control">True if the control key should be considered to be pressed.</param>
        /// <returns>True if the action was performed.</returns>
        /// <seealso cref="TrackBarAction"/>
        public virtual bool PerformAction(TrackBarAction actionCode, bool shift, bool control)
		{
			return this.TrackBarEditor.PerformAction( actionCode, shift, control );
		}
		#endregion //PerformAction

		#region ResolveAppearance

		/// <summary>
		/// Used to resolve the appearance based upon the current state of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <b>ResolveAppearance</b> is provided to allow an easy way to retrieve resolved appearance 
		/// information based upon the current state of the control. The <i>Appearance</i>&#160; 
		/// object and <i>requestedProps</i>&#160; flags values should contain the default values you 
		/// want used if a value is not specified in the current state or skin. When the method returns, 
		/// the <i>appearance</i>&#160; object and <i>requestedProps</i>&#160; flags will 
		/// contain the resolved values with which the element should  be drawn. 
		/// </p>
		/// </remarks>
		/// <param name="appearance">Uninitialized AppearanceData object to which resolved value(s) should be returned. </param>
		/// <param name="requestedProps">AppearancePropFlags object containing flag values for members requested to be resolved. </param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );

			Infragistics.Win.AppStyling.UIRole styleRole = StyleUtils.GetMainRole(this);

			// Resolution order decides whether style values come before or after the control's own
			// Appearance. The earlier source wins because it resolves first.
			if (order.UseStyleBefore && styleRole != null)
				styleRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			if (order.UseControlInfo && this.HasAppearance)
				this.Appearance.MergeData( ref appearance, ref requestedProps );


			if (order.UseStyleAfter && styleRole != null)
				styleRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);
		}
		#endregion ResolveAppearance


		#region PropertyIds support methods
		#region SubObjectChangeHandler
		private Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// The delegate is cached, so the same instance is used for += and -=. A new
				// delegate would be equal anyway, but this avoids allocating one each time.
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion //SubObjectChangeHandler

		#region About
		
		/// <summary>
		/// Returns an 'About' editor that allows the developer to view information about the 
		/// products and active versions.
		/// </summary>
		[ ParenthesizePropertyName( true ) ]
		[ LocalizedDescription("LD_UltraTrackBar_P_About") ]
		[ LocalizedCategory("LC_Design") ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ DesignOnly(true) ]
		[ Editor( typeof( AboutDialogEditor ), typeof( UITypeEditor ) ) ]
		public object About
		{
			get
			{
				return null;
			}
		}
		#endregion //About

		#region Appearance
		
		/// <summary>
		/// Returns or sets a object that determines the appearance (color, image, etc.) of a control element.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBar_P_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
                if (null == this.appearanceHolder)
                {
                    this.appearanceHolder = new AppearanceHolder();
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

				return this.appearanceHolder.Appearance;
			}

			set
			{
                // The assignment also proceeds when the holder has no appearance yet, so the first
                // set always notifies. Otherwise it proceeds only when the instance actually
                // differs.
                if (null == this.appearanceHolder || false == this.appearanceHolder.HasAppearance ||
                    value != this.appearanceHolder.Appearance)
                {
                    if (null == this.appearanceHolder)
                    {
                        this.appearanceHolder = new AppearanceHolder();
                        this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.appearanceHolder.Appearance = value;

                    this.SyncBackColor();

                    this.NotifyPropChange(TrackBarPropertyIds.Appearance);
                }
			}
		}

		/// <summary>
		/// Indicates whether the appearance property has been set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		

		/// <summary>
		/// Returns true if one or more of the appearance properties require serialization.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			if (this.HasAppearance && this.appearanceHolder.ShouldSerialize())
				return true;
			else
				return false;
		}

		/// <summary>
		/// Resets the appearance properties to default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange(TrackBarPropertyIds.Appearance);
			}
		}
		#endregion //Appearance

		#region BackColorInternal
		/// <summary>
		/// Returns or sets the Background color of the control
		/// </summary>
		[ DefaultValue( typeof( System.Drawing.Color ), "" ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        [ Browsable( false ) ]
		public System.Drawing.Color BackColorInternal
		{
			get
			{
				return backColorInternal;
			}
			set
			{
				if (value != this.backColorInternal)
				{
					this.backColorInternal = value;

					this.SyncBackColor();
				}
			}
		}
		#endregion //BackColorInternal	

		#region ButtonSettings
		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinEditors.TrackBarButtonSettings"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <see cref="TrackBarButtonSettings"/> define properties for the lower and upper tick buttons.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("LD_TrackBar_P_ButtonSettings")]
		public TrackBarButtonSettings ButtonSettings
		{
			get { return this.TrackBarEditor.ButtonSettings; }
		}

		/// <summary>
		/// Determines whether <see cref="UltraTrackBar.ButtonSettings"/> should be persisted.
		/// </summary>
		/// <returns>True, if one or more properties should be persisted.</returns>
		protected bool ShouldSerializeButtonSettings()
		{
			return ButtonSettings.ShouldSerialize();
		}

		/// <summary>
		/// Restores the default properties for the <see cref="UltraTrackBar.ButtonSettings"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonSettings()
		{
			this.ButtonSettings.Reset();	
		}

		#endregion //ButtonSettings

		#region ButtonStyle
		/// <summary>
		/// Returns or sets a value indicating whether the buttons should be flat or 3D as possible.
		/// </summary>
		[LocalizedDescription("LD_UltraTrackBar_P_ButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementButtonStyle.Default)]
		public UIElementButtonStyle ButtonStyle
		{
			get{ return this.buttonStyle; }
			set
			{
				if(this.buttonStyle != value)
				{
					// Undefined enum values are rejected only when they differ from the current
					// style.
					if(!Enum.IsDefined(typeof(UIElementButtonStyle), value))
						throw new InvalidEnumArgumentException("value", (int) value, typeof(UIElementButtonStyle));

					this.buttonStyle = value;

					if (this.IsHandleCreated)
						this.UIElement.DirtyChildElements();

					this.NotifyPropChange(TrackBarPropertyIds.ButtonStyle);
				}
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="ButtonStyle"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedButtonStyle(this, StyleUtils.GetMainRole(this), this.buttonStyle, UIElementButtonStyle.Button);
			}
		}

		#endregion ButtonStyle

		#region CurrentState

		/// <summary>
        /// Determines the current visual state of the TrackBar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TrackBarState CurrentState
		{
			get { return this.TrackBarEditor.CurrentState; }
		}
		#endregion //CurrentState


		#region DataFilter
		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.IEditorDataFilter"/> used to perform conversions 
		/// on data as it is transferred to and from the database.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorControl_P_DataFilter")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[DefaultValue(null)]
		public Infragistics.Win.IEditorDataFilter DataFilter
		{
			get
			{
				IEditorDataFilter filter = this.Editor.DataFilter;
				return filter;
			}
			set
			{
				// The filter is set on both editors: the private one used for editing and the
				// clone handed out through Editor. Otherwise they would convert values
				// differently.
				this.TrackBarEditor.DataFilter = value;
				this.Editor.DataFilter = value;
			}
		}
		#endregion DataFilter

		#region KeyActionMappings

		/// <summary>
		/// Returns a collection of actions that map to keyboard input action codes.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TrackBarKeyActionMappings KeyActionMappings
		{
			get { return this.TrackBarEditor.KeyActionMappings; }
		}
		#endregion //KeyActionMappings	

		#region LargeChange

		/// <summary>
		/// Gets or sets the value to be added or subtracted to the Value property when the user clicks the track objects.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use the <b>LargeChange</b> property to specify how much you want the thumb to move when a user clicks in the 
		/// track to the left or right.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_TrackBar_P_LargeChange")]
		[LocalizedCategory("LC_Behavior")]
        public int LargeChange
		{
			get{ return this.largeChange; }
			set
			{
				// The value is forwarded to the editor even when unchanged, so the editor stays in
				// sync if it was altered directly. Only a real change repaints.
				this.TrackBarEditor.LargeChange = value;

				if (this.largeChange != value)
				{
					this.largeChange = value;
					this.ControlUIElement.DirtyChildElements();
				}
			}
		}

		/// <summary>
		/// Determines whether <see cref="TrackBarEditor.LargeChange"/> should be persisted.
		/// </summary>
		/// <returns>A boolean indicating whether the property value differs from the default value.</returns>
		protected bool ShouldSerializeLargeChange()
		{
			return this.largeChange != 5;
		}

		/// <summary>
		/// Restores the default value for the <see cref="TrackBarEditor.LargeChange"/>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLargeChange()
		{
			this.LargeChange = 5;
		}

		#endregion //LargeChange

		#region MaxValue

		/// <summary>
		/// Returns or sets the the maximum value of the edit.
		/// </summary>
		/// <remarks><b>MaxValue</b> must be a value greater than or equal to the <see cref="MinValue"/>.</remarks>
		[ RefreshProperties( RefreshProperties.Repaint ) ]
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_TrackBar_P_MaxValue")]
		public int MaxValue
		{
			get
			{
				return this.maxValue;
			}
			set
			{
				if (this.maxValue == value)
					return;

				// Lowering the maximum below the minimum drags the minimum down with it, so
				// MinValue <= MaxValue still holds. MinValue's setter only calls back here when
				// its value exceeds MaxValue, so the two setters cannot recurse endlessly.
				if (value < this.MinValue)
					this.MinValue = value;

				// If the current value is no longer valid 
				// after the change then set it now so 
				// we get an exception immediately.
				//
				if (this.TrackBarEditor.IsInEditMode && value < this.Value)
				{
					object updatedValue = this.TrackBarEditor.GetDataFilteredDestinationValue( value, ConversionDirection.DisplayToEditor, this.TrackBarEditor.ElementBeingEdited.Owner, this.TrackBarEditor.ElementBeingEdited.OwnerContext );
					this.ValueObject = updatedValue;
				}

				this.maxValue = value;

				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange(TrackBarPropertyIds.Maximum);			
			}
		}

		/// <summary>
		/// Determines whether <see cref="TrackBarEditor.MaxValue"/> should be persisted.
		/// </summary>
		/// <returns>A boolean indicating whether the property value differs from the default value.</returns>
		protected bool ShouldSerializeMaxValue()
		{
			return this.maxValue != 10;
		}

		/// <summary>
		/// Restores the default value for <see cref="TrackBarEditor.MaxValue"/>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxValue()
		{
			this.MaxValue = 10;
		}

		#endregion //MaxValue

		#region MidpointSettings

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinEditors.MidpointSettings"/> instance.
		/// </summary>
		/// <remarks>
		/// <p>The <b>MidpointSettings</b> property is used to manage the display of the midpoint.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ LocalizedDescription("LD_TrackBar_P_MidpointSettings")]
		public MidpointSettings MidpointSettings
		{
			get { return this.TrackBarEditor.MidpointSettings; }
		}

		/// <summary>
		/// Determines whether <see cref="UltraTrackBar.MidpointSettings"/> should be persisted.
		/// </summary>
		/// <returns>True, if any of the individual properties differs from the default values.</returns>
		protected bool ShouldSerializeMidpointSettings()
		{
			return this.TrackBarEditor.HasMidpointSettings && 
						this.TrackBarEditor.MidpointSettings.ShouldSerialize();
		}

		/// <summary>
		/// Restores the default value for the <see cref="UltraTrackBar.MidpointSettings"/>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMidpointSettings()
		{
			if ( this.TrackBarEditor.HasMidpointSettings )
				this.TrackBarEditor.MidpointSettings.Reset();
		}
		#endregion //MidpointSettings

		#region MinValue

		/// <summary>
		/// Returns or sets the the minimum value of the edit.
		/// </summary>
		/// <remarks> <b>MinValue</b> must be a value less than or equal to the <see cref="MaxValue"/>.</remarks>
		[ RefreshProperties( RefreshProperties.Repaint ) ]
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_TrackBar_P_MinValue")]
		public int MinValue
		{
			get
			{
				return this.minValue;
			}
			set
			{
				if (this.minValue == value)
					return;

				// This mirrors MaxValue. Raising the minimum above the maximum pushes the maximum
				// up first. Example: with min 0 and max 10, setting min to 15 gives max 15.
				if (value > this.MaxValue)
					this.MaxValue = value;

				// If the current value is no longer valid 
				// after the change then set it now so 
				// we get an exception immediately.
				//
				if (this.TrackBarEditor.IsInEditMode && value > this.Value)
				{
					object updatedValue = this.TrackBarEditor.GetDataFilteredDestinationValue( value, ConversionDirection.DisplayToEditor, this.TrackBarEditor.ElementBeingEdited.Owner, this.TrackBarEditor.ElementBeingEdited.OwnerContext );
					this.ValueObject = updatedValue;
				}

				this.minValue = value;

				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange(TrackBarPropertyIds.Minimum);
			}
		}

		/// <summary>
		/// Determines whether <see cref="TrackBarEditor.MinValue"/> should be persisted.
		/// </summary>
		/// <returns>A boolean indicating whether the property value differs from the default value.</returns>
		protected bool ShouldSerializeMinValue()
		{
			return this.minValue != 0;
		}

		/// <summary>
		/// Restores the default value for <see cref="TrackBarEditor.MinValue"/>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinValue()
		{
			this.MinValue = 0;
		}
		#endregion //MinValue	

		#region Orientation

		/// <summary>
		/// Returns or sets a value indicating the trackbar should be vertical or horizontal.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use the <b>Orientation</b> property to determine whether the trackbar is a vertical or horizontal track bar.
		/// </p>
		/// </remarks>
		/// <seealso cref="System.Windows.Forms.Orientation"/>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_TrackBar_P_Orientation")]
		public System.Windows.Forms.Orientation Orientation
		{
			get{ return this.orientation; }
			set
			{				

				if (this.orientation != value)
				{
					this.orientation = value;

					this.TrackBarEditor.Orientation = value;
					
					// Change the default padding
					if ( this.orientation == Orientation.Horizontal )
						this.defaultPadding = UltraTrackBar.DefaultHorizontalPadding;
					else
						this.defaultPadding = UltraTrackBar.DefaultVerticalPadding;

					// Padding is transposed along with the orientation. A horizontal (8,2) becomes
					// (2,8), which matches the vertical default, so a default padding is still
					// treated as default afterwards.
					this.Padding				= new Size(this.Padding.Height, this.Padding.Width);

					this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}

		/// <summary>
		/// Determines whether <see cref="TrackBarEditor.Orientation"/> should be persisted.
		/// </summary>
		/// <returns>A boolean indicating whether the property value differs from the default value.</returns>
		protected bool ShouldSerializeOrientation()
		{
			return this.orientation != System.Windows.Forms.Orientation.Horizontal;
		}

		/// <summary>
		/// Restores the default borders for <see cref="TrackBarEditor.Orientation"/>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOrientation()
		{
			Orientation = System.Windows.Forms.Orientation.Horizontal;
		}

		#endregion //Orientation	

		#region SmallChange

		/// <summary>
		/// Gets or sets the value to be added or subtracted to the Value property when the user moves the thumb.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use the <b>SmallChange</b> property to specify how much you want the thumb to move when a user uses the direction keys.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TrackBar_P_SmallChange")]
		[DefaultValue(1)]
		public int SmallChange
		{
			get{ return this.smallChange; }
			set
			{
				// As with LargeChange, the editor always receives the value, and only a change
				// triggers a repaint.
				this.TrackBarEditor.SmallChange = value;

				if (this.smallChange != value)
				{
					this.smallChange = value;
					this.ControlUIElement.DirtyChildElements();
				}
			}
		}

		/// <summary>
		/// Determines whether <see cref="TrackBarEditor.SmallChange"/> should be persisted.
		/// </summary>
		/// <returns>A boolean indicating whether the property value differs from the default value.</returns>
		protected bool ShouldSerializeSmallChange()
		{
			return this.smallChange != 1;
		}

		/// <summary>
		/// Restores the default value for <see cref="TrackBarEditor.SmallChange"/>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSmallChange()
		{
			this.SmallChange = 1;
		}

		#endregion //SmallChange

		#region ThumbAppearance
		/// <summary>
		/// Returns or sets a object that determines the appearance (colors, images, etc.) of the thumb area of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use <see cref="ThumbAppearance"/> property to specify images and colors for the thumb.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBar_P_ThumbAppearance")]
		public Infragistics.Win.AppearanceBase ThumbAppearance
		{
			get
			{
				return this.TrackBarEditor.ThumbAppearance;
			}
			set
			{
				this.TrackBarEditor.ThumbAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="UltraTrackBar.ThumbAppearance"/> property should be persisted.
		/// </summary>
		/// <returns>True, if one or more of the <see cref="TrackBarEditor.ThumbAppearance"/> properties should be persisted.</returns>
		protected bool ShouldSerializeThumbAppearance()
		{
			return this.TrackBarEditor.HasThumbAppearance && 
				this.TrackBarEditor.ThumbAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Restores the default values of the <see cref="TrackBarEditor.ThumbAppearance"/> properties.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThumbAppearance()
		{
			this.TrackBarEditor.ResetThumbAppearance();
		}

		#endregion //ThumbAppearance

		#region ThumbHotTrackAppearance

		/// <summary>
		/// Returns or sets a object that determines the appearance (colors, images, etc.) of the thumb area of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use <see cref="ThumbAppearance"/> property to specify images and colors for the thumb.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBar_P_ThumbHotTrackAppearance")]
		public Infragistics.Win.AppearanceBase ThumbHotTrackAppearance
		{
			get
			{
				return this.TrackBarEditor.ThumbHotTrackAppearance;
			}
			set
			{
				this.TrackBarEditor.ThumbHotTrackAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="UltraTrackBar.ThumbHotTrackAppearance"/> property should be persisted.
		/// </summary>
		/// <returns>True, if one or more of the <see cref="TrackBarEditor.ThumbAppearance"/> properties should be persisted.</returns>
		protected bool ShouldSerializeThumbHotTrackAppearance()
		{
			return this.TrackBarEditor.HasThumbHotTrackAppearance && 
				this.TrackBarEditor.ThumbHotTrackAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Restores the default values of the <see cref="TrackBarEditor.ThumbAppearance"/> properties.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThumbHotTrackAppearance()
		{
			this.TrackBarEditor.ResetThumbHotTrackAppearance();
		}

		#endregion //ThumbHotTrackAppearance

		#region ThumbOffset

		/// <summary>
		/// Returns or sets the amount of offset that can be applied to the bounding rect of the thumb.
		/// </summary>
		[LocalizedDescription("LD_TrackBar_P_ThumbOffset")]
		[LocalizedCategory("LC_Appearance")]
		public System.Drawing.Point ThumbOffset
		{
			get
			{
				return this.TrackBarEditor.ThumbOffset;
			}
			set
			{
				this.TrackBarEditor.ThumbOffset = value;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="TrackBarEditor.ThumbOffset"/> should be persisted.
		/// </summary>
		/// <returns>A boolean indicating whether the property value differs from the default value.</returns>
		protected bool ShouldSerializeThumbOffset()
		{
			return this.ThumbOffset != Point.Empty;
		}

		/// <summary>
		/// Restores the default value for the <see cref="TrackBarEditor.ThumbOffset"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThumbOffset()
		{
			this.ThumbOffset = Point.Empty;
		}
		#endregion //ThumbOffset

		#region ThumbPressedAppearance

		/// <summary>
		/// Returns or sets a object that determines the appearance (colors, images, etc.) of the thumb area of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use <see cref="ThumbAppearance"/> property to specify images and colors for the thumb.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_TrackBar_P_ThumbPressedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public Infragistics.Win.AppearanceBase ThumbPressedAppearance
		{
			get
			{
				return this.TrackBarEditor.ThumbPressedAppearance;
			}
			set
			{
				this.TrackBarEditor.ThumbPressedAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="UltraTrackBar.ThumbPressedAppearance"/> property should be persisted.
		/// </summary>
		/// <returns>True, if one or more of the <see cref="TrackBarEditor.ThumbAppearance"/> properties should be persisted.</returns>
		protected bool ShouldSerializeThumbPressedAppearance()
		{
			return this.TrackBarEditor.HasThumbPressedAppearance && 
				this.TrackBarEditor.ThumbPressedAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Restores the default values of the <see cref="TrackBarEditor.ThumbAppearance"/> properties.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThumbPressedAppearance()
		{
			this.TrackBarEditor.ResetThumbPressedAppearance();
		}

		#endregion //ThumbPressedAppearance

		#region TickmarkSettingsMajor

		/// <summary>
		/// Returns the <see cref="TickmarkSettings"/> for the major tickmarks.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <b>TickmarkSettings</b> define the spacing,
		/// placement and style of the tickmarks that are displayed beside the track.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("LD_TrackBar_P_TickmarkSettingsMajor")]
		public TickmarkSettings TickmarkSettingsMajor
		{
			get { return this.TrackBarEditor.TickmarkSettingsMajor; }
		}

		/// <summary>
		/// Determines whether the <see cref="UltraTrackBar.TickmarkSettingsMajor"/> should be persisted.
		/// </summary>
		/// <returns>A boolean indicating whether the property value differs from the default value.</returns>
		protected bool ShouldSerializeTickmarkSettingsMajor()
		{
			return this.TickmarkSettingsMajor.ShouldSerialize();
		}

		/// <summary>
		/// Restores the default value for the <see cref="TrackBarEditor.TickmarkSettingsMajor"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTickmarkSettingsMajor()
		{
			this.TickmarkSettingsMajor.Reset();
		}

		#endregion //TickmarkSettingsMajor	

		#region TickmarkSettingsMinor

		/// <summary>
		/// Gets the <see cref="TickmarkSettings"/> for the minor tickmarks.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <b>TickmarkSettings</b> define the spacing,
		/// placement and style of the tickmarks that are displayed beside the track.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_TrackBar_P_TickmarkSettingsMinor")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("LC_Appearance")]
		public TickmarkSettings TickmarkSettingsMinor
		{
			get { return this.TrackBarEditor.TickmarkSettingsMinor; }
		}

		/// <summary>
		/// Determines whether the <see cref="UltraTrackBar.TickmarkSettingsMinor"/> should be persisted.
		/// </summary>
		/// <returns>A boolean indicating whether the property value differs from the default value.</returns>
		protected bool ShouldSerializeTickmarkSettingsMinor()
		{
			return this.TickmarkSettingsMinor.ShouldSerialize();
		}

		/// <summary>
		/// Restores the default value for the <see cref="TrackBarEditor.TickmarkSettingsMinor"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTickmarkSettingsMinor()
		{
			this.TickmarkSettingsMinor.Reset();
		}


		#endregion //TickmarkSettingsMinor	

		#region TrackAppearance
		/// <summary>
		/// Returns or sets a object that determines the appearance (colors, images, etc.) of the TrackBar's track.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use <see cref="TrackAppearance"/> property to specify images and colors for the track.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBar_P_TrackAppearance")]
		public Infragistics.Win.AppearanceBase TrackAppearance
		{
			get
			{
				return this.TrackBarEditor.TrackAppearance;
			}
			set
			{
				this.TrackBarEditor.TrackAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="UltraTrackBar.TrackAppearance"/> property should be persisted.
		/// </summary>
		/// <returns>True, if one or more of the <see cref="TrackBarEditor.TrackAppearance"/> properties should be persisted.</returns>
		protected bool ShouldSerializeTrackAppearance()
		{
			return this.TrackBarEditor.HasTrackAppearance && 
				this.TrackBarEditor.TrackAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Restores the default values of the <see cref="TrackBarEditor.TrackAppearance"/> properties.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrackAppearance()
		{
			this.TrackBarEditor.ResetTrackAppearance();
		}

		#endregion //TrackAppearance

		#region TrackClickAction

		/// <summary>
		/// Gets or sets the interaction behavior that determines what happens when a user clicks on the track.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TrackBar_P_TrackClickAction")]
		public TrackClickAction TrackClickAction
		{
			get { return this.trackClickAction; }
			set 
			{ 
				if ( value == this.trackClickAction )
					return;

				// The field is stored before the editor is updated, so the getter reflects the new
				// action right away.
				this.trackClickAction = value;
				this.TrackBarEditor.TrackClickAction = value;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="UltraTrackBar.TrackClickAction"/> should be persisted.
		/// </summary>
		/// <returns>A boolean indicating whether the property value differs from the default value.</returns>
		protected bool ShouldSerializeTrackClickAction()
		{
			return this.trackClickAction != TrackClickAction.Default;
		}

		/// <summary>
		/// Restores the default value for the <see cref="TrackBarEditor.TrackClickAction"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrackClickAction()
		{
			this.TrackClickAction = TrackClickAction.Default;
		}

		#endregion //TrackClickAction

		#region TrackThickness
		/// <summary>
		/// Gets or sets the tickness of the track object.
		/// </summary>
		[LocalizedDescription("LD_TrackBar_P_TrackThickness")]
		[DefaultValue(-1)]
		[LocalizedCategory("LC_Appearance")]
		public int TrackThickness
		{
			get
			{
				return this.trackThickness;
			}
			set
			{
				// The editor is always updated. The child elements are fully rebuilt on change
				// because the thickness alters the layout.
				this.TrackBarEditor.TrackThickness = value;

				if (this.trackThickness != value)
				{
					this.trackThickness = value;
					this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}

        /// <summary>
		/// Returns the resolved value of the <see cref="UltraTrackBar.TrackThickness"/> 
		/// </summary>		
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int TrackThicknessResolved
		{
			get { return this.TrackBarEditor.TrackThicknessResolved; }
		}

		/// <summary>
		/// Determines whether <see cref="TrackBarEditor.TrackThickness"/> should be persisted.
		/// </summary>
		/// <returns>A boolean indicating whether the property value differs from the default value.</returns>
		protected bool ShouldSerializeTrackThickness()
		{
			return this.trackThickness != -1;
		}

		/// <summary>
		/// Restores the default borders for <see cref="TrackBarEditor.TrackThickness"/>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrackThickness()
		{
			this.TrackThickness = -1;
		}

        #endregion //TrackThickness

        #region UIElement

        /// <summary>
		/// Gets the main ui element for the control 
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UIElement UIElement
		{
			get { return this.ControlUIElement; }
		}
		#endregion UIElement

		#region Value
		/// <summary>
		/// Allows you to manipulate and retrieve the numeric embeddableEditor value directly as an integer. 
		/// </summary>
		/// <seealso cref="ValueObject"/>
		/// <seealso cref="ValueObjectChanged"/>
		[RefreshProperties (RefreshProperties.Repaint)]
		[Bindable (true)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_TrackBar_P_Value")]
		public int Value
		{
			get
			{
				object v = this.TrackBarEditor.GetDataFilteredDestinationValue( this.ValueObject, ConversionDirection.EditorToDisplay, this.TrackBarEditor.ElementBeingEdited.Owner, this.TrackBarEditor.ElementBeingEdited.OwnerContext );

				// A null or DBNull editor value is shown as the minimum. Value therefore always
				// returns an int and never throws for an empty bound source.
				if (EditorUtilities.IsNullOrDBNull(v))
					return this.minValue;

				return (int)v;
			}
			set
			{
				// The old value is read before assignment so the UI Automation event can report
				// the transition. It is the display int, not the raw object.
				int old = this.Value;

				object v = this.TrackBarEditor.GetDataFilteredDestinationValue( value, ConversionDirection.DisplayToEditor, this.TrackBarEditor.ElementBeingEdited.Owner, this.TrackBarEditor.ElementBeingEdited.OwnerContext );
				this.ValueObject = v;

				if (null != this.trackBarEditorUIAutomationStub)
				{
					object newValue = ValueConstraint.ValueToDataValue(v, typeof(double), null, null);
					// A value that converts to null or DBNull is reported to UI Automation as 0.0.
					// That keeps the double cast below from throwing.
					if (newValue == null || newValue == DBNull.Value)
						newValue = 0d;

					this.RaiseUIAutomationPropertyChangedEvent(AutomationPropertyIds.RangeValueValuePropertyId, (double)old, (double)newValue, this.trackBarEditorUIAutomationStub.Provider);
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="UltraTrackBar.Value"/> property should be persisted.
		/// </summary>
		/// <returns>A boolean indicating whether the property value differs from the default value.</returns>
		protected bool ShouldSerializeValue()
		{
			// An empty value displays as MinValue. It is not persisted in that case, or the empty
			// value would come back as a concrete number on reload.
			if (EditorUtilities.IsNullOrDBNull(this.ValueObject))
			{
				if (this.Value == this.MinValue)
					return false;
			}

			// Otherwise the value is persisted only when it differs from the default of 0.
			return (0 != this.Value);
		}

		/// <summary>
		/// Restores the value of the given control property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValue()
		{
			this.ResetValueObject();
		}
		#endregion Value	

		#region ValueObject
		/// <summary>
		/// Returns the value of the embeddable editor as an object.
		/// </summary>
		/// <seealso cref="Value"/>
		/// <seealso cref="ValueObjectChanged"/>
		[TypeConverter(typeof(System.ComponentModel.StringConverter))]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Bindable(true)]
		[LocalizedDescription("LD_TrackBar_P_ValueObject")]
		[LocalizedCategory("LC_Data")]
		public object ValueObject
		{
			get
			{
				return this.TrackBarEditor.Value;
			}
			set
			{
                // At design time the property grid uses StringConverter, which turns a cleared
                // entry into an empty string. That is stored as null here, so the editor never has
                // to parse an empty string.
                if (this.DesignMode && value is string && ((string)value).Length == 0)
                    value = null;

				// This snapshot of the display value is what TrackBarEditor_ValueChanged compares
				// against. It has to be taken before the editor value is assigned, because that
				// assignment can raise ValueChanged at once.
				this.originalValue = this.Value;

				this.TrackBarEditor.Value = value;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="UltraTrackBar.ValueObject"/> property should be persisted.
		/// </summary>
		/// <returns>A boolean indicating whether the property value differs from the default value.</returns>
		protected bool ShouldSerializeValueObject()
		{
			// This compares against the same 0 that ResetValueObject assigns, so a reset value is
			// not written out.
			return false == EditorUtilities.AreValuesEqual(this.ValueObject, 0);
		}

		/// <summary>
		/// Restores the value of the given control property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueObject()
		{
			this.ValueObject = 0;
		}
		#endregion ValueObject	

		#region ViewStyle

		/// <summary>
		/// Returns or sets a value that determines how the track bar appears.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use the <b>ViewStyle</b> property to specify how the <see cref="UltraTrackBar"/> control looks.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBar_P_ViewStyle")]
		public TrackBarViewStyle ViewStyle
		{
			get{ return this.viewStyle; }
			set
			{	
				// The editor is set before the comparison. A changed style can alter the preferred
				// thickness, so the size is recalculated.
				this.TrackBarEditor.ViewStyle = value;

				if (this.viewStyle != value)
				{
					this.viewStyle = value;
					this.UpdateSize();

					this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}

		/// <summary>
		/// Determines whether <see cref="TrackBarEditor.ViewStyle"/> should be persisted.
		/// </summary>
		/// <returns>A boolean indicating whether the property value differs from the default value.</returns>
		protected bool ShouldSerializeViewStyle()
		{
			return this.viewStyle != TrackBarViewStyle.Standard;
		}

		/// <summary>
		/// Restores the default value for <see cref="UltraTrackBar.ViewStyle"/>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetViewStyle()
		{
			this.ViewStyle = TrackBarViewStyle.Standard;
		}

		#endregion //ViewStyle

		#region TrackBarEditor

		/// <summary> 
        /// Gets a value that indicates whether the container control is in design mode.
		/// </summary>
		internal bool IsDesignMode
		{ 
			get
			{ 
				return this.DesignMode;
			}
		}

		internal EmbeddableEditorOwnerBase OwnerInfo
		{
			get
			{
				if (null == this.ownerInfo)
					this.ownerInfo = new UltraTrackBarOwnerInfo(this);

				return this.ownerInfo;
			}
		}

		/// <summary>
		/// Virtualizes the creation of a trackBarEditor. Use this method instead of accessing
		/// the trackBarEditor field directly.
		/// </summary>
		internal TrackBarEditor TrackBarEditor
		{
			get
			{
				if (null == this.editor)
				{
					// The editor is created on demand with this control as owner, and its events
					// are hooked once here. Any field access that bypasses this getter may see
					// null.
					this.editor = new TrackBarEditor(this.OwnerInfo);

                    this.editor.ValueObjectChanging += new TrackBarValueChangingEventHandler( this.TrackBarEditor_ValueObjectChanging );
					this.editor.ValueChanged += new EventHandler(this.TrackBarEditor_ValueChanged);
					this.editor.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.editor.SubObjectDisposed += new Infragistics.Shared.SubObjectDisposedEventHandler( TrackBarEditor_SubObjectDisposed );

					TrackBarEmbeddableUIElement trackbarElement = 
						(TrackBarEmbeddableUIElement)this.ControlUIElement.GetDescendant( typeof(TrackBarEmbeddableUIElement) );
				}
				return this.editor;
			}
		}

        private void TrackBarEditor_ValueObjectChanging(object sender, TrackBarValueChangingEventArgs e)
        {
            this.FireValueObjectChanging(e);
        }

        // Since the editor may be disposed on its own, we need to unhook from it then.
        //
		private void TrackBarEditor_SubObjectDisposed( Infragistics.Shared.SubObjectBase notifier )
		{
			// Only the editor this control created is unhooked and cleared. The TrackBarEditor
			// getter then builds a fresh one on next access.
			if ( notifier == this.editor )
			{
				this.editor.ValueObjectChanging -= new TrackBarValueChangingEventHandler( this.TrackBarEditor_ValueObjectChanging );
				this.editor.ValueChanged -= new EventHandler(this.TrackBarEditor_ValueChanged);
				this.editor.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.editor.SubObjectDisposed -= new Infragistics.Shared.SubObjectDisposedEventHandler( TrackBarEditor_SubObjectDisposed );
				this.editor = null;
			}
		}

        /// <summary>
        /// Call back for handling changes to the value property.
        /// </summary>
        /// <param name="sender">The control that was changed.</param>
        /// <param name="e">The events associated with the change.</param>
        private void TrackBarEditor_ValueChanged( object sender, System.EventArgs e )
		{
			this.ControlUIElement.DirtyChildElements(true);

			int newValue = this.Value;

			// If the value changed the way we think of
			// it and the actual value differ, raise the 
			// Changed and ValueChanged events for this control.
			// 
            if ( !EditorUtilities.AreValuesEqual( newValue, this.originalValue ) )
			{
				this.originalValue	= newValue;
				this.NotifyPropChange( TrackBarPropertyIds.Value );
				this.FireValueChanged();
			}

			// ValueObject notifications are raised on every editor change, even when Value itself
			// stayed the same.
			this.NotifyPropChange( TrackBarPropertyIds.ValueObject );
			this.FireValueObjectChanged ();
		}
		#endregion //TrackBarEditor

		#region Editor

		/// <summary>
		/// Virtualizes the creation of a editor. Use this method instead of accessing
		/// the editor field directly.
		/// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        [ Browsable( false ) ]
		public EmbeddableEditorBase Editor
		{
			get
			{
				if ( null == this.providedEditor )
				{
					// The provided editor is a clone owned by this control for outside use. It is
					// separate from the internal TrackBarEditor and is disposed with the control.
					this.providedEditor = (TrackBarEditor)this.TrackBarEditor.Clone( this.OwnerInfo );	
				}

				return this.providedEditor;
			}
		}
		#endregion //Editor


		#region IUltraLicensedComponent.License

		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}
		#endregion //IUltraLicensedComponent.License	
    
		#region ISupportInitialize interface

		void ISupportInitialize.BeginInit()
		{
			this.isInitializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			this.isInitializing = false;
			// Any resize deferred during initialization is applied here, once every property has
			// been set.
			this.UpdateSize();
		}
		#endregion //ISupportInitialize interface

		#endregion //PropertyIds support methods

		#endregion //Public Methods

		#endregion //Methods        

		#region Component Code


		/// <summary>
		/// Required designer method.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region IProvidesEmbeddableEditor Members

        #region CreateUIAutomationProvider

        /// <summary>
        /// Returns an instance of a UIA provider for the control, or null to use the default UIA provider.
        /// </summary>
        /// <param name="context">The context. This is generally used to limit which UIA provider will be created, in the case 
        /// that there are multiple UIA providers in a control.</param>
        /// <returns>An instance of an IRawElementProviderFragment, or null to request the default UIA provider should occur.</returns>
        protected override UIAutomationProvider.IRawElementProviderFragment CreateUIAutomationProvider(object context)
        {
			// A custom provider is returned only for the control itself. Other contexts get the
			// default provider.
			if (context == this)
			{
				if (null == this.trackBarEditorUIAutomationStub)
                    this.trackBarEditorUIAutomationStub = new TrackBarEditorUIAutomationStub(this, this.TrackBarEditor, this.ownerInfo);

				return this.trackBarEditorUIAutomationStub.Provider;
			}

            return base.CreateUIAutomationProvider(context);
        }

        #endregion // CreateUIAutomationProvider

		#endregion

        #region UltraTrackBarAccessibleObject class

        /// <summary>
		/// Accessible counterpart for the <see cref="UltraTrackBar"/> control.
		/// </summary>
		protected class UltraTrackBarAccessibleObject : System.Windows.Forms.Control.ControlAccessibleObject
		{
			AccessibleObject trackbar;
			UltraTrackBar trackBarControl;

			/// <summary>
			/// Creates a new accessibility object for the <see cref="UltraTrackBar"/> control.
			/// </summary>
			/// <param name="ownerControl">Control associated with this accessibility object</param>
			public UltraTrackBarAccessibleObject( UltraTrackBar ownerControl ) : 
						base( ownerControl )
			{
				this.trackBarControl = ownerControl;
			}

			/// <summary>
			/// Gets the accessible child corresponding to the specified index.
			/// </summary>
			/// <param name="index">Child to retrieve</param>
			/// <returns>AccessibileObject for the specified child.</returns>
			public override AccessibleObject GetChild( int index )
			{
				if(index == 0)
				{
					// The child is created lazily and cached, so repeated queries return the same
					// accessible object.
					if (null == this.trackbar)
						this.trackbar = trackBarControl.TrackBarEditor.CreateAccessibilityInstance(this, this.trackBarControl.OwnerInfo, this.Owner);

					return this.trackbar;
				}
				
				return base.GetChild( index );
			}

			/// <summary>
			/// The number of children in the accessible object.
			/// </summary>
			public override int GetChildCount()
			{
				// There is one child control (the TrackBar).
				return 1;
			}

			/// <summary>
			/// Returns the accessible object role.
			/// </summary>
			public override AccessibleRole Role
			{
				get { return AccessibleRole.Slider; }
			}
        }
        #endregion // UltraTrackBarAccessibleObject class

		#region TrackBarEditorUIAutomationStub class

		internal class TrackBarEditorUIAutomationStub : EditorControlUIAProviderStub
		{
			internal TrackBarEditorUIAutomationStub(UltraTrackBar ultraTrackBar, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner)
				: base(ultraTrackBar, editor, editorOwner)
			{
			}

			private UltraTrackBar UltraTrackBar
			{
				get { return this.UltraControl as UltraTrackBar; }
			}
		}

		#endregion // TrackBarEditorUIAutomationStub class
    }
}
