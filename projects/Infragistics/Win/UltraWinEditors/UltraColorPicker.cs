namespace Infragistics.Win.UltraWinEditors
{
	using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Infragistics.Win.UltraWinEditors;

    using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// Represents a Windows control that allows the selection of colors.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	///	The UltraColorPicker is designed to mimic the System.Windows.Forms.ColorDialog found in the Microsoft .NET framework. It features an intuitive user interface and allows an application to ask users to select a color from a palette of colors. In addition, it allows the user to define and select custom colors. 
	///	</para>
	///	<para class="body">
	///	The UltraColorPicker control can be programmatically invoked to display the color picker user interface (UI) by calling PerformAction with the ShowDropDown enum on the UltraColorPicker.
	///	</para>
	///	<para class="body">
	///	The picker allows for the setting of a default color. This default color represents the value to be returned if the user chooses the "Default" color menu item on the color picker. The programmer can set this value through the Editor's DefaultColor property or the UltraColorPicker control's DefaultColor property.
	///	</para>
	/// <para class="body">
	///	Just as they were allowed in the ColorDialog class in System.Windows.Forms, the UltraColorPicker allows its list of custom colors to be defined at design-time and saved with the application. This allows users to define their own preset color values.  
	///	</para>
	///	<para class="body">The UltraColorPicker provides four different  ways a color value can be accessed or set. A color value can be retrieved or set using these four methods: Hexadecimal HTML value, GDI+, OLE, or Win32. The UltraColorPicker inherits from <see cref="EditorWithTextDropDownControlBase"/>.</para>
	/// </remarks>
	[UltraLicense("UltraColorPicker")]
	[LocalizedDescription("LD_UltraColorPicker")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[DefaultProperty("Color")]
	[DefaultEvent("ColorChanged")]
	[ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraColorPicker.png")]
	[Designer("Infragistics.Win.UltraWinEditors.UltraColorPickerDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
    public class UltraColorPicker : EditorWithTextDropDownControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent
	{
		#region Private Members
		/// <summary>
		/// The colour, the default colour and the last valid colour all start at
		/// SystemColors.Control; ShouldSerializeDefaultColor treats that value as the default.
		/// </summary>
		private System.Drawing.Color colorValue = SystemColors.Control;
		private System.Drawing.Color defaultColorValue = SystemColors.Control;
		/// <summary>
		/// Defaults to true; ShouldSerializeAllowEmpty writes the property only when it is false.
		/// </summary>
		private bool allowEmpty = true;
		/// <summary>
		/// Remembers the colour as of the last change notification, so OnValueChanged raises events
		/// only when the colour actually differs.
		/// </summary>
		private System.Drawing.Color lastValidColor = SystemColors.Control;

		private UltraLicense license = null;
		private System.ComponentModel.Container components = null;


		#region EventHandlers
		// Event handlers for non-specific events.
		//
		private EventHandler onSelectionChangeCommitted;
		private EventHandler onSelectionChanged;
		#endregion //EventHandlers

		#endregion //Private Members

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <b>UltraColorPicker</b> class.
		/// </summary>
		public UltraColorPicker() : base()
		{
			// A missing licence file is swallowed so that construction goes on; the licence then
			// stays null.
			try
			{
				// Validate the License
				this.license = LicenseManager.Validate(typeof(UltraColorPicker), this) as UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}
			InitializeComponent();
		}
		#endregion //Constructor
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion //Dispose

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion //Component Designer generated code

		#region ColorPickerEditor
		
		private ColorPickerEditor ColorPickerEditor
		{
			get
			{
				return this.ControlEditor as ColorPickerEditor;
			}
		}
		#endregion //ColorPickerEditor

		#region OnAfterEnterEditMode

		/// <summary>
		/// OnAfterEnterEditMode override.
		/// </summary>
		/// <param name="args">An EventArgs</param>
		protected override void OnAfterEnterEditMode(EventArgs args)
		{
			base.OnAfterEnterEditMode ( args );
			// The control's settings are copied into the editor before its Value is set, so the
			// empty-colour fallback uses the current rules.
			this.ColorPickerEditor.AllowEmpty = this.allowEmpty;
			this.ColorPickerEditor.DefaultColor = this.defaultColorValue;
			Color argb = colorValue;

			// An empty colour is shown as the default colour when empties are not allowed. For
			// example, with AllowEmpty false, DefaultColor Red and an empty colour, the editor
			// opens on Red.
			if (this.colorValue == Color.Empty && !this.AllowEmpty)
			{
				argb = this.defaultColorValue;
			}

			this.ColorPickerEditor.Value = argb;
			// The baseline is reset to the colour just loaded, so entering edit mode does not by
			// itself count as a change.
			this.lastValidColor = argb;
		}

		#endregion OnAfterEnterEditMode

		#region ShouldSerializeColor

		/// <summary>
		/// Returns true of the UltraColorPicker value is not the default value. 
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeColor()
		{
			// In edit mode the editor holds the live colour, so it decides whether the colour is
			// serialized.
			if (this.ColorPickerEditor.IsInEditMode)
			{
				return this.ColorPickerEditor.ShouldSerializeColor();
			}

			// The colour is compared with its initial value, SystemColors.Control, so any other
			// colour is serialized.
			return (this.colorValue != SystemColors.Control);
		}
		#endregion // ShouldSerializeColor

		#region ShouldSerializeDefaultColor

		/// <summary>
		/// Returns true if the UltraColorPicker DefaultValue is not the default value.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeDefaultColor()
		{
			if (this.ColorPickerEditor.IsInEditMode)
			{
				return this.ColorPickerEditor.ShouldSerializeDefaultColor();
			}

			return (this.defaultColorValue != SystemColors.Control);
		}
		#endregion // ShouldSerializeDefaultColor

		#region ResetColor

		/// <summary>
		/// Resets the color value to the default value if <see cref="AllowEmpty"/> property is set to false; otherwise, resets the color value to an empty color if <see cref="AllowEmpty"/> property is set to true.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetColor()
		{
			if (this.ColorPickerEditor.IsInEditMode)
			{
				// The ColorPickerEditor's ResetColor method will actually write the new value
				// across to the owning control's Color property.
				// 
				this.ColorPickerEditor.ResetColor();				
			}
			else
			{
				// Outside edit mode the colour is reset to the default colour, whatever AllowEmpty
				// is set to.
				this.colorValue = this.defaultColorValue;
			}

			// Child elements are dirtied so that the control repaints with the reset value.
			this.ControlUIElement.DirtyChildElements(true);
		}
		#endregion // ResetColor

		#region ResetDefaultColor

		/// <summary>
		/// Sets the <see cref="DefaultColor"/> to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDefaultColor()
		{
			if (this.ColorPickerEditor.IsInEditMode)
			{
				this.ColorPickerEditor.ResetDefaultColor();				
			}
			else
			{
				this.defaultColorValue = SystemColors.Control;
			}

			this.ControlUIElement.DirtyChildElements(true);
		}
		#endregion // ResetDefaultColor

		#region ShouldSerializeAllowEmpty

		/// <summary>
		/// Returns true if the UltraColorPicker AllowEmpty property is not its default value.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeAllowEmpty()
		{
			return !this.allowEmpty;
		}
		#endregion // ShouldSerializeAllowEmpty

		#region ResetAllowEmpty

		/// <summary>
		/// Resets the UltraColorPicker AllowEmpty property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllowEmpty()
		{
			this.allowEmpty = true;
			this.ControlUIElement.DirtyChildElements( true );
		}
		#endregion // ResetAllowEmpty

		#region GetDisplayStrFromColor

		/// <summary>
		/// Runs the colour through the data filter twice, from owner to editor and then from editor
		/// to display, so the shown text matches what the editor would display.
		/// </summary>
		private string GetDisplayStrFromColor(Color ownerColor)
		{
			object dataFilteredValue;
			object tempObj;
			string displayString;

			dataFilteredValue = this.ControlEditor.GetDataFilteredDestinationValue(ownerColor, ConversionDirection.OwnerToEditor, Owner, this);
			tempObj = this.ControlEditor.GetDataFilteredDestinationValue(dataFilteredValue, ConversionDirection.EditorToDisplay, Owner, this);
			// The display conversion is expected to give a string; any other type makes this cast
			// throw.
			displayString = (string)tempObj;
			return displayString;
		}

		#endregion // GetDisplayStrFromColor

		#region Base class method overrides

		#region CreateEditorWithText

		/// <summary>
		/// Creates an <see cref="EditorWithText"/>. This method is used internally by the EditorWithText constructor and typically should not be called directly by your code.
		/// </summary>
		/// <returns>An EditorWithText object.</returns> 
		protected override Infragistics.Win.EditorWithText CreateEditorWithText()
		{
			return new Infragistics.Win.ColorPickerEditor();
		}
		#endregion //CreateEditorWithText

		#region CreateEditorWithText override with owner context

		/// <summary>
		/// Creates instance of the Editor with the owner context.
		/// </summary>
		/// <param name="owner">An EmbeddableEditorOwnerBase instance.</param>
		/// <returns>EditorWithText object.</returns>
		protected override EditorWithText CreateEditorWithText(EmbeddableEditorOwnerBase owner)
		{
			return new Infragistics.Win.ColorPickerEditor(owner);
		}
		#endregion //CreateEditorWithText override with owner context

		#region CreateOwner override

		/// <summary>
		/// Creates the owner of the Editor. The control is the owner.
		/// </summary>
		/// <returns>An EmbeddableEditorOwnerBase class object.</returns>
		protected override EmbeddableEditorOwnerBase CreateOwner()
		{
			// Create the owner that will service the needs of the embedded editor.
			//
			return new ColorPickerControlOwnerInfo(this);
		}
		#endregion //CreateOwner override

		/// <summary>
		/// Fires the OnValueChanged event.
		/// </summary>
		/// <param name="args">An EventArgs.</param>
		protected override void OnValueChanged(EventArgs args)
		{
			// The stored colour is taken only from a valid, non-null editor value. A failed cast
			// is ignored and keeps the previous colour, but SetText below casts again without a
			// guard.
			if (this.ControlEditor.IsValid)
			{
				if (this.ControlEditor.Value != null)
				{
					try
					{
						this.colorValue = (Color)this.ControlEditor.Value;	
					}
					catch{}

					this.SetText(this.GetDisplayStrFromColor((Color)this.ControlEditor.Value));
				}
			}

			// Clearing the text replaces the value with Empty or the default colour, depending on
			// AllowEmpty. This can re-enter OnValueChanged through the editor.
			if (this.ControlEditor.CurrentEditText.Length == 0)
			{
				this.ControlEditor.Value = this.AllowEmpty ? Color.Empty : this.DefaultColor;

				if (this.UIElement != null)
					this.UIElement.DirtyChildElements(true);
			}

			// TextChanged is raised on every editor value change, even when the colour itself is
			// unchanged.
			base.OnTextChanged(new EventArgs());

			this.Modified = true;

			// Colour events fire only when the colour differs from the last one reported, and the
			// baseline is updated after the handlers run.
			if (this.lastValidColor != this.colorValue)
			{
				this.FireValueChanged(args);
				this.OnAllColorChanged();
				this.lastValidColor = this.colorValue;
			}
			
		}

		internal override bool InternalSetValue(object newVal)
		{
			// Only Color values are accepted; anything else, including null, is rejected with
			// false.
			if ( !(newVal is Color) )
				return false;

			Color tmpColor = (Color)newVal;			

			// In edit mode the value goes to the editor, which passes it back through
			// OnValueChanged; otherwise it is stored directly with no events.
			if ( this.IsInEditMode )
			{
				this.ControlEditor.Value = tmpColor;		
			}
			else
			{
				this.colorValue = (Color)newVal;
			}

			return true;
		}

		internal override bool InternalGetValue(out object val)
		{			
			// In edit mode the editor's value is returned, and it may still be uncommitted.
			if ( this.IsInEditMode )
			{
				val = this.ControlEditor.Value;
			}
			else
			{
				val = this.colorValue;
			}

			return true;
		}

		#region CreateComponentRole

		/// <summary>
		/// Creates the role that this component uses.
		/// </summary>
		/// <returns></returns>
		protected override ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraColorPicker);
		}

		#endregion //CreateComponentRole
		#endregion //Base class method overrides

		#region FireEvents

		/// <summary>
		/// All four colour events share one EventArgs and are raised in a fixed order: Color, Html,
		/// Ole, Win32.
		/// </summary>
		private void OnAllColorChanged()
		{
			EventArgs e = new EventArgs();

			this.OnColorChanged(this, e);
			this.OnColorHtmlChanged(this, e);
			this.OnColorOleChanged(this, e);
			this.OnColorWin32Changed(this, e);
		}

		#endregion // FireEvents

		#region Protected and Public Methods

		#region On<Event> methods

		#region OnColorChanged


		private void OnColorChanged(object sender, EventArgs e)
		{
			this.OnColorChanged(e);
		}

		/// <summary>
		/// Raises the ColorChanged event.
		/// </summary>
		protected void OnColorChanged(EventArgs e)
		{
			// Handlers are kept in the control's Events list under static keys, so no storage is
			// used until a handler is attached.
			EventHandler eh = (EventHandler)this.Events[UltraColorPicker.EVENT_COLORCOLORCHANGED];
			if (eh != null)
				eh(this, e);

		}
		#endregion //OnColorChanged

		#region OnColorHtmlChanged


		private void OnColorHtmlChanged(object sender, EventArgs e)
		{
			this.OnColorHtmlChanged(e);
		}
		/// <summary>
		/// Raises the ColorHtmlChanged event.
		/// </summary>
		protected void OnColorHtmlChanged(EventArgs e)
		{
			EventHandler eh = (EventHandler)this.Events[UltraColorPicker.EVENT_COLORHTMLCHANGED];
			if (eh != null)
				eh(this, e);
		}
		#endregion //OnColorHtmlChanged

		#region OnColorOleChanged


		private void OnColorOleChanged(object sender, EventArgs e)
		{
			this.OnColorOleChanged(e);
		}
		/// <summary>
		/// Raises the ColorOleChanged event.
		/// </summary>
		/// <param name="e"></param>
		protected void OnColorOleChanged(EventArgs e)
		{
			EventHandler eh = (EventHandler)this.Events[UltraColorPicker.EVENT_COLOROLECHANGED];
			if (eh != null)
				eh(this, e);
		}
		#endregion //OnColorOleChanged

		#region OnColorWin32Changed


		private void OnColorWin32Changed(object sender, EventArgs e)
		{
			this.OnColorWin32Changed(e);
		}
		/// <summary>
		/// Raises the ColorWin32Changed event.
		/// </summary>
		/// <param name="e"></param>
		protected void OnColorWin32Changed(EventArgs e)
		{
			EventHandler eh = (EventHandler)this.Events[UltraColorPicker.EVENT_COLORWIN32CHANGED];
			if (eh != null)
				eh(this, e);
		}
		#endregion //OnColorWin32Changed

		#endregion //On<Event> methods

		#endregion //Protected and Public Methods

		#region Non-Browsable Properties

		#region Editor


		/// <summary>
		/// Returns an instance of the EmbeddableEditorBase class that is
		/// offered by the IProvideEmbeddableEditor interface. You can access
		/// all the implementation details of the editor using this property.
		/// </summary>
		/// <seealso cref="IProvidesEmbeddableEditor"/>
		/// <seealso cref="EmbeddableEditorBase"/>
		/// <seealso cref="EditorWithText"/>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		EditorBrowsable(EditorBrowsableState.Advanced)]
		public override EmbeddableEditorBase Editor
		{
			get
			{
				return this.ProvidedEditor;
			}

		}
		#endregion //Editor

		#endregion //Protected and Public Properties

		#region PublicProperties

		#region About

		/// <summary>
		/// !-----[NOT USED] DESIGN-TIME Property [NOT USED]-----!
		/// </summary>
		[Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DesignOnly(true)]
		[LocalizedDescription("LD_UltraColorPicker_P_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ParenthesizePropertyName(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object About
		{
			get
			{ 
				return null;
			}
		}
		#endregion //About

		#region Color

		/// <summary>
		/// Gets/sets the Color Value. This is the color chosen by the user (i.e., user clicked the Ok button), but only if it is not a custom color as it would appear in the CustomColor array. It returns the default color if no color has been chosen by the user or set programmatically.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		///	You can check whether a default value was returned by comparing the result of this method to the DefaultColor property. If they are the same then the user cancelled out of the UltraColorPicker and no selection was made. If they are not the same, then the user made a color selection. 
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraColorPicker_P_Color")]
		[LocalizedCategory("LC_Behavior")]
		[Bindable(true)]
		public Color Color
		{
			get
			{				
				// With AllowEmpty false, a stored empty colour is read back as DefaultColor.
				if ( this.colorValue == System.Drawing.Color.Empty && !this.AllowEmpty )
					return this.DefaultColor;
				
				return this.colorValue;
			}
			set
			{
				// The comparison is against the raw stored value before the fallback is applied.
				// Setting Empty while empties are disallowed therefore stores DefaultColor, and
				// setting Empty again will not match.
				if ( this.colorValue != value )
				{
					Color argbColor = value;

					if ( value == Color.Empty && !this.AllowEmpty )
						argbColor = this.DefaultColor;

					this.colorValue = argbColor;

					// Outside edit mode the events are raised here and Modified is cleared, since
					// this is a programmatic set. In edit mode the editor's value change drives
					// OnValueChanged instead.
					if ( !this.ColorPickerEditor.IsInEditMode )
					{
						this.Modified = false;
						this.OnTextChanged( new EventArgs() );
						this.FireValueChanged( new EventArgs() );
						this.OnAllColorChanged();
					}
					else
					{
						this.ColorPickerEditor.Value = argbColor;
					}

					// cause an invalidate
					//
					this.ControlUIElement.DirtyChildElements( true );
				}
			}
		}
		#endregion //Color

		#region ColorOle

		/// <summary>
		/// Gets or sets the ARGB color value in OLE format.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Bindable(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ColorOle
		{
			get
			{
				// ColorOle, ColorHtml and ColorWin32 all go through the Color property, so they
				// share its empty-colour fallback and its change events.
				return System.Drawing.ColorTranslator.ToOle(this.Color);
			}
			set
			{
				this.Color = System.Drawing.ColorTranslator.FromOle(value);
			}
		}
		#endregion //ColorOle

		#region ColorHtml

		/// <summary>
		/// Gets or sets the ARGB color value to and from an Html string representation.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(true)]
		[Browsable(false)]
		public string ColorHtml
		{
			get
			{
				return System.Drawing.ColorTranslator.ToHtml(this.Color);
			}
			
			set
			{
				// ColorTranslator.FromHtml throws on an unrecognized string, so an invalid value
				// leaves the colour unchanged.
				this.Color = System.Drawing.ColorTranslator.FromHtml(value);
			}
		}
		#endregion //ColorHtml

		#region ColorWin32

		/// <summary>
		/// Gets or sets the ARGB color value in Win32 format.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(true)]
		[Browsable(false)]
		public int ColorWin32
		{
			get
			{
				return System.Drawing.ColorTranslator.ToWin32(this.Color);
			}
			set
			{
				this.Color = System.Drawing.ColorTranslator.FromWin32(value);
			}
		}
		#endregion //ColorWin32

		#region DefaultColor

		/// <summary>
		/// Gets/sets the DefaultColor property.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		///	The DefaultColor is the color returned to the application on the closure of the Editor if the user click Cancel in the drop-down window or the user selects the Default Color entry from the color selection list.  
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraColorPicker_P_DefaultColor")]
		[LocalizedCategory("LC_Behavior")]
		public System.Drawing.Color DefaultColor
		{
			get
			{
				// These values live in the control when it is not editing and in the editor while
				// it is; reads and writes follow the same rule.
				if ( !this.ColorPickerEditor.IsInEditMode )
					return this.defaultColorValue;

				return this.ColorPickerEditor.DefaultColor;
			}

			set
			{
				if ( !this.ColorPickerEditor.IsInEditMode )
				{
					this.defaultColorValue = value;
				}
				else
				{
					this.ColorPickerEditor.DefaultColor = value;
				}

				this.ControlUIElement.DirtyChildElements( true );
			}
		}
		#endregion //DefaultColor

		#region AllowEmpty

		/// <summary>
		/// Gets or sets a value indicating whether an empty color is valid.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription( "LD_UltraColorPicker_P_AllowEmpty" )]
		public bool AllowEmpty
		{
			get
			{
				if ( !this.ColorPickerEditor.IsInEditMode )
					return this.allowEmpty;

				return this.ColorPickerEditor.AllowEmpty;
			}
			set
			{
				if ( !this.ColorPickerEditor.IsInEditMode )
				{
					this.allowEmpty = value;
				}
				else
				{
					this.ColorPickerEditor.AllowEmpty = value;
				}

				this.ControlUIElement.DirtyChildElements( true );
			}
		}
		#endregion //AllowEmpty

		#region CustomColors

		/// <summary>
		/// Gets/sets the CustomColors property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CustomColor[] CustomColors
		{
			get
			{
				return this.ColorPickerEditor.CustomColors;
			}
			set
			{
				this.ColorPickerEditor.CustomColors = value;
			}
		}
		#endregion //CustomColors

		#region UIElement

		/// <summary>
		/// Returns a reference to the UIElement associated with this control.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_UIElement")]
		[LocalizedCategory("LC_Misc")]
		[Browsable(false)]
		public Infragistics.Win.UIElement UIElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}
		#endregion //UIElement

		#endregion //PublicProperties

		#region OverriddenProperties

		#region Text

		/// <summary>
		/// Gets or sets the Text associated with this control. The text, in this case, references the hexadecimal HTML string value.
		/// </summary>
		/// <remarks>This control will returned the hexadecimal HTML string value in the close state and the ARGB string value in the active state of control.</remarks>
		public override string Text
		{
			get
			{
				// While editing, the editor's current text is returned and the control's cached
				// text is synced to it as a side effect.
				if (this.ControlEditor.IsInEditMode && !this.ControlEditor.IsEnteringEditMode)
				{
					string newEditText = this.ControlEditor.CurrentEditText;
					this.SetText(newEditText);
					return newEditText;
				}

				return this.GetDisplayStrFromColor( this.colorValue );
			}
			
			set
			{
				if (this.ControlEditor.IsInEditMode && !this.ControlEditor.IsEnteringEditMode)
				{
					// When a data filter is set, the text is parsed to a Color first, so the
					// editor never receives a raw string.
					if (this.DataFilter != null)
					{
						ControlEditor.Value = ColorPickerEditor.ColorFromString(value, this.DefaultColor, this.AllowEmpty);
						return;
					}

					this.ControlEditor.Value = value;
				}
				else
				{
					// Text that cannot be parsed falls back according to DefaultColor and
					// AllowEmpty, as ColorFromString decides.
					Color tmpColor = ColorPickerEditor.ColorFromString(value, this.DefaultColor, this.AllowEmpty);

					// If the colorValue is not equal to the value sent in, we will change it
					//
					if (colorValue != tmpColor)
					{
						this.colorValue = tmpColor;

						this.Modified = false;
						this.OnTextChanged(new EventArgs());
						this.FireValueChanged(new EventArgs());

						this.OnAllColorChanged();

						if (null != this.UIElement)
							this.UIElement.DirtyChildElements(true);
					}
				}
			}
		}
		#endregion // Text

		#region DropDownStyle

		/// <summary>
		/// Not used. Returns Infragistics.Win.DropDownStyle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[System.Obsolete("This property is no longer supported and will be removed in a future version of control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Infragistics.Win.DropDownStyle DropDownStyle
		{
			get
			{
				return Infragistics.Win.DropDownStyle.Default;
			}
			set
			{
			}
		}
		#endregion //DropDownStyle
		#endregion //OverriddenProperties

		#region Events

		#region ColorHtmlChanged


		/// <summary>
		/// Occurs after the color is changed.
		/// </summary>
		[LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
		[LocalizedCategory("LC_Action")]
		public event System.EventHandler ColorHtmlChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_COLORHTMLCHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_COLORHTMLCHANGED, value );
			}
		}
		#endregion //ColorHtmlChanged

		#region ColorOleChanged


		/// <summary>
		/// Occurs after the color is changed.
		/// </summary>
		[LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
		[LocalizedCategory("LC_Action")]
		public event System.EventHandler ColorOleChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_COLOROLECHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_COLOROLECHANGED, value );
			}
		}
		#endregion //ColorOleChanged

		#region ColorWin32Changed


		/// <summary>
		/// Occurs after the color is changed.
		/// </summary>
		[LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
		[LocalizedCategory("LC_Action")]
		public event System.EventHandler ColorWin32Changed
		{
			add
			{
				this.Events.AddHandler( EVENT_COLORWIN32CHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_COLORWIN32CHANGED, value );
			}
		}
		#endregion //ColorWin32Changed

		#region ColorChanged


		/// <summary>
		/// Occurs after the color is changed.
		/// </summary>
		[LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
		[LocalizedCategory("LC_Action")]
		public event System.EventHandler ColorChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_COLORCOLORCHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_COLORCOLORCHANGED, value );
			}
		}
		#endregion //ColorChanged

		#region SelectionChangeCommitted/SelectionChanged

		
		/// <summary>
		/// Not used. This event is not supported.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[System.Obsolete("This event is no longer supported and will be removed in a future version of control.")]
		public override event EventHandler SelectionChangeCommitted
		{
			// A lock-free compare-and-swap loop retries until no other thread has changed the
			// handler list between the read and the write.
			add
			{
				EventHandler handler = this.onSelectionChangeCommitted;
				EventHandler prevHandler;
				do
				{
					prevHandler = handler;
					EventHandler newHandler = (EventHandler)System.Delegate.Combine(prevHandler, value);
					handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.onSelectionChangeCommitted, newHandler, prevHandler);
				} while ((object)handler != (object)prevHandler);
			}
			remove
			{
				EventHandler handler = this.onSelectionChangeCommitted;
				EventHandler prevHandler;
				do
				{
					prevHandler = handler;
					EventHandler newHandler = (EventHandler)System.Delegate.Remove(prevHandler, value);
					handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.onSelectionChangeCommitted, newHandler, prevHandler);
				} while ((object)handler != (object)prevHandler);
			}
		}

		/// <summary>
		/// Not used. This event is not supported.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[System.Obsolete("This event is no longer supported and will be removed in a future version of control.")]
		public override event EventHandler SelectionChanged
		{
			add
			{
				EventHandler handler = this.onSelectionChanged;
				EventHandler prevHandler;
				do
				{
					prevHandler = handler;
					EventHandler newHandler = (EventHandler)System.Delegate.Combine(prevHandler, value);
					handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.onSelectionChanged, newHandler, prevHandler);
				} while ((object)handler != (object)prevHandler);
			}
			remove
			{
				EventHandler handler = this.onSelectionChanged;
				EventHandler prevHandler;
				do
				{
					prevHandler = handler;
					EventHandler newHandler = (EventHandler)System.Delegate.Remove(prevHandler, value);
					handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.onSelectionChanged, newHandler, prevHandler);
				} while ((object)handler != (object)prevHandler);
			}
		}
		#endregion //SelectionChangeCommitted/SelectionChanged

		#region Event Keys

		/// <summary>
		/// Unique identity keys for the Events handler list; only the reference matters.
		/// </summary>
		private static readonly object EVENT_COLORWIN32CHANGED = new object();
		private static readonly object EVENT_COLOROLECHANGED = new object();
		private static readonly object EVENT_COLORHTMLCHANGED = new object();
		private static readonly object EVENT_COLORCOLORCHANGED = new object();

		#endregion //Event Keys

		#endregion //Events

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
