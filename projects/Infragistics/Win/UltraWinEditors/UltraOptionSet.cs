#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Shared;
using System.Reflection;
using System.Security.Permissions;
using Infragistics.Win.UIAutomation.Stubs;

#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors
{

	#region UltraOptionSet
    /// <summary>
    /// A control that displays one or more text items, of which exactly one at a time can have a check mark displayed to its left (like option buttons/radio buttons).  
    /// </summary>
    /// <remarks>
    /// The <see cref="UltraOptionSet"/> control is an option button set control which adds support for data binding, keyboard navigation, accessibility and editing.
    /// </remarks>
    /// <seealso cref="ValueListItem"/> 
    /// <seealso cref="ValueListItemsCollection"/> 
    /// <seealso cref="Appearance"/> 
    /// <seealso cref="System.Windows.Forms.CheckBox"/>
    /// <seealso cref="UltraOptionSet.BorderStyle"/> 
    /// <seealso cref="UltraOptionSet.BackColor"/>
	[DefaultBindingProperty("Value")] // is used to specify the default data binding property when only a data source has been set for a binding.
	[ LocalizedDescription("LD_UltraOptionSet") ]
	[DefaultProperty("Items")]
	[ LookupBindingProperties("DataSource", "DisplayMember", "ValueMember", "Value")]
	[ ToolboxBitmapAttribute(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraOptionSet.png") ]
	[UltraLicense("UltraOptionSet")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
    [Designer("Infragistics.Win.UltraWinEditors.UltraOptionSetControlDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    [DefaultEvent("ValueChanged")]
    public partial class UltraOptionSet : Infragistics.Win.UltraControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent, System.ComponentModel.ISupportInitialize
	{
		#region Constants
		/// <summary>
		/// Mnemonics stay off unless turned on; ShouldSerializeUseMnemonics compares against this
		/// value, so changing it changes what the designer writes out.
		/// </summary>
		private static readonly bool defaultUseMnemonics = false;
		/// <summary>
		/// -1 means no item is checked. EndInit only reapplies a stored index that differs from
		/// this value, so a stored -1 is never pushed back.
		/// </summary>
		private const int defaultCheckedIndex = -1;

		/// <summary>
		/// Keys into the control's Events list. Handlers are stored under these objects instead of
		/// in delegate fields, so only events that are actually used take storage.
		/// </summary>
		private static readonly object EVENT_VALUECHANGED = new object();
		private static readonly object EVENT_INITIALIZEDATAITEM = new object();
		#endregion Constants

		#region Private vars

		private UltraLicense license;
		private ValueList internalValueList;
		private UIElementBorderStyle borderStyle;
		
		private System.ComponentModel.Container components = null;
		
		private Color transparentColor = System.Drawing.Color.Transparent;
		
		private bool useMnemonics = defaultUseMnemonics;

		private UltraOptionSetUIElement mainElement			= null;

		private SubObjectPropChangeEventHandler subObjectPropChangeHandler	= null;

		private OptionSetEditor optionSetEditor					= null;
		private OptionSetEditor providedEditor					= null;
		private AppearanceHolder appearanceHolder				= null; // normal state appearance

		private UltraOptionSetControlOwnerInfo ownerInfo=null;

		// the backcolor to restore to when certain appearance properties get reset
		// 
		private Color backColorInternal = Color.Empty;

		private GlyphStyle glyphStyle = GlyphStyle.Default;
		private GlyphInfoBase glyphInfo;

		/// <summary>
		/// True between BeginInit and EndInit. During that time CheckedIndex reads and writes
		/// storedCheckedIndex, because the items may not have been loaded yet.
		/// </summary>
		private bool inInit;
		/// <summary>
		/// Holds the CheckedIndex set during initialization. EndInit applies it once the items
		/// exist.
		/// </summary>
		private int storedCheckedIndex = defaultCheckedIndex;

		private OptionSetEditorUIAutomationStub optionSetEditorUIAutomationStub;

		#endregion Private vars


		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraOptionSet"/> control.
		/// </summary>
		public UltraOptionSet()
		{
			// This constructor gets the license object. If the Validate method does
			// not throw any exceptions, everything is fine and we continue with the
			// initialization.
			//
			try 
			{ 
				// A missing license file is tolerated, and the control then runs with a null
				// license. Any other exception from Validate propagates out of the constructor.
				this.license = LicenseManager.Validate(typeof(UltraOptionSet), this) as UltraLicense;
			} 
			catch (System.IO.FileNotFoundException)
			{
			}

			// Lets BackColor be set to Transparent. SyncBackColor can resolve to a transparent
			// color, and without this style the base setter would throw.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// This call is required by the Windows.Forms Designer
			InitializeComponent();
		}
		#endregion Constructor
		#region InitializeComponent
		/// <summary>
		/// Initializes the component for use within the Windows.Forms Designer.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion InitializeComponent

		#region OnKeyDown
		/// <summary>
		/// Handles the <see cref="Control.OnKeyDown"/> event.
		/// </summary>
		/// <param name="e">The key event arguments.</param>
		protected override void OnKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
			// Give the OptionEditor a chance to handle this key first, in case this is customized
			//		

			this.OwnerInfo.RaiseKeyDown( e );

			// The owner sees the key first, so a handler there can mark it handled before the base
			// KeyDown processing runs.
			base.OnKeyDown( e );
		}
		#endregion OnKeyDown

		#region OnGotFocus
		/// <summary>
		/// <see cref="Control.OnGotFocus"/>
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void OnGotFocus( System.EventArgs e )
		{
			// Focus is passed on to the editor before the accessibility Focus event is raised, so
			// that clients querying the focused child get the editor's item.
			this.OptionSetEditor.Focus();

			// Fire Windows accessibility events.
			// 
			this.OnEditorAccessibleEventOccurred(AccessibleEvents.Focus);

			base.OnGotFocus(e);

			// The child elements are dirtied with a full repaint so the focus rectangle around the
			// focused option is redrawn.
			if (this.UIElement != null)
				this.UIElement.DirtyChildElements(true);
		}
		#endregion OnGotFocus

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed members are only released on an explicit dispose. On the finalizer path they
			// may already have been collected.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
				if (this.optionSetEditor != null)
				{
					// The handler is detached before disposing, so the disposed editor keeps no
					// reference to this control and raises no late ValueChanged into it.
					this.optionSetEditor.ValueChanged -= new EventHandler(this.OptionEditor_ValueChanged);
					this.optionSetEditor.Dispose();
					this.optionSetEditor = null;
				}
				// The cloned editor exposed through Editor is owned here as well and is released
				// along with the rest.
				if (this.providedEditor != null)
				{
					this.providedEditor.Dispose();
					this.providedEditor = null;
				}
				if (mainElement != null)
				{
					mainElement.Dispose();
					mainElement = null;
				}
				if (this.internalValueList != null)
				{
					this.internalValueList.Dispose();
					this.internalValueList = null;
				}
			}

			base.Dispose( disposing );
		}
		#endregion Dispose

		#region OnCreateControl
		
		/// <summary>
		/// <see cref="Control.OnCreateControl"/>
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// Once the control is created, focus starts on the first option when there are items
			// and nothing is focused yet. With no items the focus stays at -1.
			if ( this.Items.Count > 0 && this.FocusedIndex == -1 )
				this.FocusedIndex = 0;

			// Resolve back color from the app style once on creation regardless of BorderStyle.
			this.SyncBackColor( );
		}
		#endregion OnCreateControl

		#region ControlUIElement
		/// <summary>
		/// Returns the control's main UI element.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// The UI element is created lazily, on the first request.
				if ( this.mainElement == null )
				{
					this.mainElement = new UltraOptionSetUIElement( this );
				}
				return mainElement;
			}
		}
		#endregion ControlUIElement 

		#region ProcessMnemonic
		/// <summary>
		/// <see cref="Control.ProcessMnemonic"/>
		/// </summary>
		/// <param name="ch">The character to process.</param>
		/// <returns>True if the character was processed as a mnemonic.</returns>
		[UIPermission(SecurityAction.InheritanceDemand, Window=UIPermissionWindow.AllWindows)]
		[UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
		protected override bool ProcessMnemonic(char ch)
		{
			// Mnemonics are only handled when UseMnemonics is on. Otherwise the base
			// implementation runs.
			if (this.UseMnemonics)
			{
				//  this is one way of getting the focus - we may
				//  give it a different one later to handle the case where the
				//  the layout isn't in contiguous order
				if (this.Focus())
				{
					//  make sure we can get a ValueList
					int i = 0;
					// Reading ValueList creates the list on first use, so this loop works even
					// before any items have been accessed.
					for ( ; i < this.ValueList.ValueListItems.Count; i++)
					{
						string t = this.ValueList.ValueListItems[i].DisplayText;
						// The first item whose display text has a matching mnemonic wins. If no
						// item matches, the flow continues to the base implementation below.
						if (Control.IsMnemonic(ch, t))
						{	
							// Need to set both the SelectedIndex/CheckedItem
							// and the FocusedIndex, else no "focus" would get set and the focus
							// would not "follow" the selected index
							this.CheckedIndex = i;
							// CheckedIndex and FocusedIndex are both set. Without FocusedIndex,
							// the focus outline would not move to the newly checked item.
							this.FocusedIndex = i;
							return true;
						}
					}
				}
				else
				{
					// If focus could not be taken, the mnemonic is reported as not handled, and
					// the base implementation is not tried.
					return false;
				}
			}

			return base.ProcessMnemonic(ch);
		}
		#endregion ProcessMnemonic

		#region IsInputChar
		/// <summary>
		/// <see cref="Control.IsInputChar"/>
		/// </summary>
		/// <param name="charCode">The character to test.</param>
		/// <returns>False if the Alt key is pressed, else true.</returns>
		protected override bool IsInputChar(char charCode) 
		{
			// When Alt is held, the character is not treated as input, so Alt+key can still reach
			// mnemonic processing.
			if ((ModifierKeys & Keys.Alt) == Keys.Alt)
			{
				return false;
			}

			// Every other character goes to the control, so the editor can handle character
			// navigation.
			return true;
		}
		#endregion IsInputChar

        #region CreateAccesibilityInstance
        /// <remarks>
        /// <para class="body">Creates a new accessibility object for the control.</para>
        /// </remarks>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new UltraOptionSetControlAccessibleObject(this);
        }
		#endregion CreateAccesibilityInstance

		#region OnLeave
		/// <summary>
		/// Called when the control loses focus.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void OnLeave(EventArgs e)
		{
			// When the control is left, the elements are repainted so the focus cues are removed.
			this.UIElement.DirtyChildElements( );

			base.OnLeave(e);
		}
		#endregion // OnLeave

		#region CreateComponentRole
		/// <summary>
		/// Creates the component role used for application styling.
		/// </summary>
		protected override AppStyling.ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraOptionSet );
		}
		#endregion // CreateComponentRole

		#region BackColor
		/// <summary>
		/// Gets or sets the background color of the control.
		/// </summary>
		public override Color BackColor
		{
			// The getter returns the base value, which SyncBackColor may have resolved from the
			// app style. It is not the same as the stored BackColorInternal.
			get { return base.BackColor; }
			set
			{
				// The value is also recorded in BackColorInternal. When the appearance or the app
				// style changes later, SyncBackColor re-resolves from that recorded value.
				base.BackColor = value;
				this.BackColorInternal = value;
			}
		}
		#endregion // BackColor

		#region OnChangeUICues
		/// <summary>
		/// <see cref="Control.OnChangeUICues"/>
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void OnChangeUICues(UICuesEventArgs e)
		{
			base.OnChangeUICues(e);

			// When the keyboard cues change, the elements are redrawn so mnemonic underlines
			// appear or disappear.
			if ( e.ChangeKeyboard && this.ControlUIElement != null )
				this.ControlUIElement.DirtyChildElements( true );
		}
		#endregion // OnChangeUICues

		#region ResetValueList
		/// <summary>
		/// Resposible for resetting the value list object <see cref="UltraOptionSet.ValueList"/>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueList()
        {
			// Reading ValueList creates the list if it does not exist yet, so the reset always has
			// something to act on.
			this.ValueList.Reset();
		}
		#endregion // ResetValueList

		#region ResetBorderStyle
		/// <summary>
		/// Resets the <see cref="UltraOptionSet.BorderStyle"/> property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}
		
		/// <summary>
		/// Returns true if the border style should be serialized. This is only valid at design-time.
		/// </summary>
		/// <returns>True if the border style value is not UIElementBorderStyle.Default.</returns>
		protected bool ShouldSerializeBorderStyle()
		{
			// Only a non-default border style is written out by the designer.
			return this.borderStyle != UIElementBorderStyle.Default;
		}
		#endregion // ResetBorderStyle

		#region OptionSetEditor

		internal OptionSetEditor OptionSetEditor
		{
			get
			{
				// The editor is created lazily and lives as long as the control. All layout
				// properties, such as spacing, origin and column widths, are stored on it.
				if ( this.optionSetEditor == null )
				{
					this.optionSetEditor = new OptionSetEditor( this.OwnerInfo );
					this.optionSetEditor.ValueChanged += new EventHandler( this.OptionEditor_ValueChanged );
				}

				return this.optionSetEditor;
			}
		}

		private void OptionEditor_ValueChanged( object sender, EventArgs e )
		{
			// Set the Text property, so that filters that apply to Text also apply to the OptionSet
			//
			IValueList list = this.ValueList;
			// Text is kept equal to the checked item's display text, so data filters and bindings
			// that apply to Text also see the selection.
			string newValue = list.GetText( this.ValueList.SelectedIndex );
			if ( this.Text != newValue )
				base.Text = newValue;

			// ValueChanged is raised after Text has been updated, so handlers already see the new
			// Text.
			EventHandler valueChanging = (EventHandler)this.Events[ EVENT_VALUECHANGED ];
			if ( valueChanging != null )
				valueChanging( this, e );
		}
		#endregion OptionSetEditor

		#region ValueChanged
		/// <summary>
		/// Occurs when the value of the control changes.
		/// </summary>
		[ LocalizedDescription("LD_UltraOptionEditor_E_ValueChanged") ]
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
		#endregion // ValueChanged

		#region IsDesignMode

		internal bool IsDesignMode
		{
			get
			{					
				// Exposes the protected DesignMode flag to other classes in this assembly.
				return base.DesignMode;
			}
		}

		#endregion IsDesignMode
	
		#region BorderStyleResolved

		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				// Never default OptionSets to the WindowsVista border style.
				//
				return StyleUtils.GetResolvedBorderStyle(this,StyleUtils.GetMainRole(this), this.borderStyle, UIElementBorderStyle.Inset );
			}
		}

		#endregion BorderStyleResolved

		#region ImageTransparentColorResolved

		internal Color ImageTransparentColorResolved
		{
			get
			{
				object value;				
				// The resolved value is cached per control. Setting ImageTransparentColor dirties
				// this cache, so the next read re-resolves it.
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ImageTransparentColor, out value ) )
					value = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ImageTransparentColor, this.ImageTransparentColor, Color.Transparent, Color.Transparent );

				return (Color)value;
			}
		}

		#endregion ImageTransparentColorResolved

		#region ShouldShowKeyboardCues

		internal bool ShouldShowKeyboardCues
		{
			get
			{
				return this.ShowKeyboardCues;
			}
		}
		#endregion // ShouldShowKeyboardCues

		#region ImageTransparentColor

		/// <summary>
		/// Returns or sets the transparent color used when drawing images associated with items.
		/// </summary>
		[ LocalizedDescription("LD_UltraTextEditor_P_ImageTransparentColor") ]
		[ LocalizedCategory("LC_Appearance") ]
		public Color ImageTransparentColor
		{
			get
			{
				return this.transparentColor;
			}
			set
			{
				if ( value != this.transparentColor ) 
				{
					this.transparentColor = value;

					// dirty the cached prop val
					StyleUtils.DirtyCachedPropertyVals( this );
					
					this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.ImageTransparentColor );
				}
			}
		}
		#endregion ImageTransparentColor 

		#region Value
		/// <summary>
		/// Returns or sets the data value of the currently selected option.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable(false) ]
		[Bindable(true)]
		public object Value
		{
			
			get
			{
				// When nothing is checked, the value is null. The data filter is not consulted in
				// that case.
				if ( this.CheckedItem == null )
					return null;

				// The item's DataValue goes through the editor's data filter (EditorToDisplay), so
				// Value reflects the filtered value rather than the raw item data.
				return this.OptionSetEditor.GetDataFilteredDestinationValue( this.CheckedItem.DataValue, ConversionDirection.EditorToDisplay, this.OwnerInfo, this );
			}
			set
			{
				// The comparison uses the filtered Value. Assigning the current value does nothing
				// and raises no notifications.
				if ( object.Equals( this.Value, value ) )
					return;

				// This may build the child elements, which can bring the editor into edit mode.
				// Which path is taken below depends on that.
				this.VerifyEditorIsInEditMode();

				// Set this value on the current editor
				// 
				if ( this.OptionSetEditor.IsInEditMode )
					this.OptionSetEditor.Value = value;

					// However, if we're not in edit mode, just set the underlying value (without messing around with fireing ValueChanged and entering/exiting the edit mode)
				else
				{
					// The index is looked up from the value. If no item matches, the index stays
					// -1 and the selection is cleared.
					int index = -1;
					((IValueList)this.ValueList).GetText( value, ref index );
					// Out of edit mode, this only changes the selection. The ValueChanged event is
					// not raised here.
					this.ValueList.SelectedIndex = index;
				}

				if ( this.UIElement != null )
					this.UIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.Value );
			}
		}
		#endregion Value 

		#region CheckedItem
		/// <summary>
		/// Gets or sets the selected <see cref="ValueListItem"/>.
		/// </summary>
		/// <remarks>
		/// This property represents the current selection in the control. The corresponding DataValue of this ValueListItem can be retrieved via the <see cref="UltraOptionSet.Value"/> property.
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public ValueListItem CheckedItem
		{
			
			get
			{
				// The index is clamped first, so an index left over after items were removed is
				// reset to -1 before it is used.
				VerifyCheckedIndex();
				
				if ( this.ValueList.SelectedIndex == -1 )
					return null;

				return this.ValueList.ValueListItems[ this.ValueList.SelectedIndex ];
			}
			set 
			{
				// When the item is already checked, nothing is done and no notification is raised.
				if ( this.CheckedItem == value )
					return;

				this.VerifyEditorIsInEditMode( );
				
				// Null clears the selection. If nothing was checked, the loop below runs, finds no
				// match, and nothing changes.
				if ( value == null && this.CheckedIndex != -1 )
					this.ValueList.SelectedIndex = -1;

					// find the index, since we don't know it 
				else
				{
					// Matching uses Equals. An item that is not in the list leaves the selection
					// unchanged.
					for ( int i = 0; i < this.ValueList.ValueListItems.Count; i ++ )
					{
						if ( this.ValueList.ValueListItems[ i ].Equals( value ) ) 
						{
							this.ValueList.SelectedIndex = i;
							break;
						}
					}
				}

				// since we don't know how it will be undone, make sure focused index is set
				if ( this.FocusedIndex == -1 && this.CheckedIndex > -1 )
					this.FocusedIndex = this.CheckedIndex;

				this.NotifyPropChange( PropertyID.CheckedItem );
			}
		}
        #endregion CheckedItem 

		#region CheckedIndex
		/// <summary>
		/// Gets or sets the index of the currently selected ValueListItem. Defaults to -1.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ LocalizedDescription("LD_UltraOptionSet_P_CheckedIndex") ]
		[ LocalizedCategory( "LC_Data" ) ]
		public int CheckedIndex
		{

			get
			{
				// During initialization, only the stored index is used and the value list is not
				// touched. EndInit applies the stored index.
				if ( this.inInit )
				{
					return this.storedCheckedIndex;
				}

				// A stale index beyond the item count is reported as -1.
				this.VerifyCheckedIndex();
				return this.ValueList.SelectedIndex;
			}
			set
			{
				// Reading CheckedIndex during init returns the stored index, so setting the same
				// value again is a no-op.
				if ( this.CheckedIndex == value )
					return;

				if ( this.inInit )
				{
					// The value is stored during initialization. EndInit applies it once the
					// items exist.
					this.storedCheckedIndex = value;
					return;
				}

				this.VerifyEditorIsInEditMode();

				// let the editor do the work
				if ( this.OptionSetEditor.IsInEditMode )
				{
					// -1 or an index past the last item means no value. For example, with 3 items,
					// indices 3 and above give null.
					object newValue = ( value == -1 || value > this.Items.Count - 1 ) ? null : this.ValueList.ValueListItems[ value ].DataValue;
					// Through the editor, filters apply and the editor raises ValueChanged via
					// OptionEditor_ValueChanged.
					this.OptionSetEditor.Value = newValue;
				}
				else if ( value != this.ValueList.SelectedIndex )
				{
					// This path changes the list directly, so ValueChanged is raised here by hand.
					// Text is not updated on this path.
					this.ValueList.SelectedIndex = value;

					// fire off an event telling things have changed
					EventHandler valueChanging = (EventHandler)this.Events[ EVENT_VALUECHANGED ];
					if ( valueChanging != null )
						valueChanging(this, EventArgs.Empty);
				}

				// since we don't know how it will be undone make sure FocusedIndex is set
				if ( this.FocusedIndex == -1 && this.CheckedIndex > -1 )
					this.FocusedIndex = this.CheckedIndex;

				this.NotifyPropChange( PropertyID.CheckedIndex );
			}
		}
		#endregion CheckedIndex 

		#region FocusedIndex
		/// <summary>
		/// Gets or sets the index of the option which can individually be focused. The focused option will have a dashed outline surrounding it.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property is used to maintain the focus on an option when tab keys or other keys are used to navigate the options in the control, without affecting the selected option. You can display a dashed, rectangular outline around an option by setting the FocusedIndex property to the index of the desired option. The dashed outline will follow which ever item is focused and does not get turned on or off when the control receives or loses focus. </para>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public int FocusedIndex
		{
			get
			{
				return this.OptionSetEditor.FocusedIndex;
			}
			set
			{
				// Setting the same index again is a no-op, so no notification is raised.
				if ( this.FocusedIndex == value )
					return;

				this.OptionSetEditor.FocusedIndex = value;

				this.NotifyPropChange( PropertyID.FocusedIndex );
			}
        }
        #endregion FocusedIndex 

		#region Items
		/// <summary>
		/// Specifies a collection of <see cref="ValueListItem"/> instances.  The <see cref="ValueListItemsCollection"/> is a collection of ValueListItems.  The options displayed in the control are based on the contents of the <see cref="UltraOptionSet.ValueList"/> object.  
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_UltraOptionSet_P_Items") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor("Infragistics.Win.UltraWinEditors.ItemsUITypeEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public ValueListItemsCollection Items
		{
			get
			{
				// Reading Items creates the value list if it does not exist.
				return this.ValueList.ValueListItems;
			}
		}
		#endregion Items

		#region ValueList
		/// <summary>
		/// Returns or sets the <see cref="ValueList"/> object used by the <see cref="UltraOptionSet"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">The value list holds the items displayed by the control. The value of the control is the <see cref="ValueListItem.DataValue"/> of the <see cref="UltraOptionSet.CheckedItem"/>.</para>
		/// <para class="body">The value list cannot be set while the control is bound to a <see cref="UltraOptionSet.DataSource"/>.</para>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public ValueList ValueList
		{
			get
			{
				if ( this.internalValueList == null )
				{
					// Always create a BindableValueList so that a data source
					// can be assigned later on.
					//
					this.internalValueList = new BindableValueList( );
					( (BindableValueList)this.internalValueList ).BindingContextControl = this;
					( (BindableValueList)this.internalValueList ).InitializeDataItem += new InitializeDataItemHandler( this.OnBindableValueListInitializeDataItem );

					IValueList valueListInterface = this.internalValueList;

					// The list is activated against this control's editor. Without that, selection
					// changes would not reach the editor.
					valueListInterface.Activate( this.OptionSetEditor );

					// ListChanged triggers a resync that keeps the checked item across list
					// changes.
					this.internalValueList.ListChanged += new ValueListChangedEventHandler( this.ValueList_ListChanged );
					
					// Changes to items and appearance inside the list come back through
					// OnSubObjectPropChanged, for removal handling and repainting.
					this.internalValueList.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.internalValueList;
			}
			set
			{
				// Replacing the list while it is bound would lose the data source.
				if ( this.IsBound )
					throw new InvalidOperationException( SR.GetString( "LE_UltraOptionSet_ValueList_NotWhenBound" ) );

				if ( this.internalValueList == value )
					return;

				// Every handler attached to the old list is detached, so the old list no longer
				// drives this control.
				if ( this.internalValueList != null )
				{
					this.internalValueList.ListChanged -= new ValueListChangedEventHandler( this.ValueList_ListChanged );
					
					this.internalValueList.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					if ( this.internalValueList is BindableValueList )
						this.BindableValueList.InitializeDataItem -= new InitializeDataItemHandler( this.OnBindableValueListInitializeDataItem );
				}

				if ( value != null )
				{
					this.internalValueList = value;

					IValueList valueListInterface = this.internalValueList;
					
					valueListInterface.Activate( this.OptionSetEditor );

					this.internalValueList.ListChanged += new ValueListChangedEventHandler( this.ValueList_ListChanged );
					
					this.internalValueList.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					if ( this.internalValueList is BindableValueList )
						this.BindableValueList.InitializeDataItem += new InitializeDataItemHandler( this.OnBindableValueListInitializeDataItem );
                }
                else
                {
					// A null list is stored as null. The next read of ValueList creates a fresh
					// bindable list, which VerifyValueListIsBindable relies on.
					this.internalValueList = value;
				}

				// Avoid getting the checked item from the old value list in the 
				// CheckedItem getter.
				//
				this.CheckedItem = null;

				// Repaint the control because the options might have changed
				//
				this.ControlUIElement.DirtyChildElements( true );
				
				this.NotifyPropChange( PropertyID.ValueList );
			}
        }
        #endregion ValueList 

		#region ItemAppearance
		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> object used by the option items when drawing (this property affects all items in the collection).  This is a reference to a shared <see cref="Infragistics.Win.AppearanceBase"/> object.
		/// </summary>
		[ LocalizedDescription("LD_UltraOptionSet_P_ItemAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase ItemAppearance
		{
			get
			{
				// The item appearance lives on the value list, so it follows the list when the
				// list is replaced.
				return this.ValueList.Appearance;
			}
			set
			{
				if ( this.ItemAppearance == value )
					return;

				// It's possible that the value being set is the same as the existing value, in which
				// case we don't want to do anything. Added the if below.
				// 
				if ( value != this.ValueList.Appearance )
					this.ValueList.Appearance = value;				
				
				this.NotifyPropChange( PropertyID.ItemAppearance );
			}
		}
        #endregion ItemAppearance 

		#region Appearance
		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> object used by the <see cref="UltraOptionSet"/> when drawing its background.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraOptionSet_P_Appearance") ]
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();

					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// The appearance is applied when no appearance exists yet, or when a different
				// object is assigned. Assigning the current appearance again does nothing.
				if ( this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder( );

						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;

					// The control's back color depends on this appearance, so it is re-resolved
					// now.
					this.SyncBackColor( );

					this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );
				}
			}
		}
		#endregion Appearance 

		#region HasAppearance
		/// <summary>
		/// Indicates if the control has an assigned appearance.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable( false ) ]
		public bool HasAppearance
		{
			get
			{
				// A holder can exist without an appearance being set. For example, reading
				// Appearance creates a holder but leaves HasAppearance false.
				return ( this.appearanceHolder != null 
					&& this.appearanceHolder.HasAppearance ); 
			}
		}
		#endregion // HasAppearance

		#region BorderStyle
		/// <summary>
		/// Returns or sets the border appearance of the control.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraOptionSet_P_BorderStyle")]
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
					// Undefined enum values are rejected before they are stored.
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "BorderStyle", (int)value, typeof( UIElementBorderStyle ) );

					this.borderStyle = value;

					this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( PropertyID.BorderStyle );
				}
			}
		}
		#endregion BorderStyle

		#region IsInputKey
		/// <summary>
		/// <see cref="Control.IsInputKey"/>
		/// </summary>
		/// <param name="keyData">The key to test.</param>
		/// <returns>True if the editor handles the key.</returns>
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			// The editor decides which keys, such as arrows, are handled by the control instead of
			// moving focus to another control.
			return this.OptionSetEditor.IsInputKey( keyData );
		}
		#endregion IsInputKey

		#region UseMnemonics
		/// <summary>
		/// Indicates whether mnemnonics are used. This property is false by default.
		/// </summary>
		/// <remarks>
		/// <p class="body">Specifies whether mnemnonics are processed. By default this property is false.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraOptionSet_P_UseMnemonics") ]
		[ LocalizedCategory("LC_Behavior")]
		public bool UseMnemonics
		{
			get
			{
				return this.useMnemonics;
			}
			set
			{
				if ( value != this.useMnemonics )
				{
					this.useMnemonics = value;

					this.NotifyPropChange( PropertyID.UseMnemonics );

					// dirty the displayed text of the elements
					if ( this.UIElement != null )
						this.UIElement.DirtyChildElements(true);
				}
			}
		}
		#region ShouldSerializeUseMnemonics
		/// <summary>
		/// Determines if the <see cref="UseMnemonics"/> property has a value other than the default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeUseMnemonics()
		{
			return this.UseMnemonics != defaultUseMnemonics;
		}
		#endregion // ShouldSerializeUseMnemonics

		#region ResetUseMnemonics
		/// <summary>
		/// Resets the <see cref="UseMnemonics"/> property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetUseMnemonics()
		{
			this.UseMnemonics = defaultUseMnemonics;
		}
		#endregion // ResetUseMnemonics

		#endregion UseMnemonics
        
		#region BackColorInternal

		/// <summary>
		/// The back color explicitly set on the control.
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Color), "")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color BackColorInternal
		{
			get { return this.backColorInternal; }
			set
			{
				// Setting the same color again is a no-op. A different color re-resolves the
				// displayed back color.
				if( value != this.backColorInternal )
				{
					this.backColorInternal = value;
					this.SyncBackColor();
				}
			}
		}

		#endregion BackColorInternal
	
		#region OnLeaveEditor

		/// <summary>
		/// Informs the control that the editor has lost focus.
		/// </summary>
		/// <param name="editor">Instance of an <see cref="EmbeddableEditorBase"/> derived object.</param>
		public void OnLeaveEditor( EmbeddableEditorBase editor )
		{
			// When edit mode ends, changes are kept: the first argument, false, means the edit is
			// not cancelled.
			if ( this.OptionSetEditor.IsInEditMode )
			{
				this.OptionSetEditor.ExitEditMode( false, true );
				this.ControlUIElement.DirtyChildElements();
			}
		}
		#endregion OnLeaveEditor

		#region OwnerInfo

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal EmbeddableEditorOwnerBase OwnerInfo
		{
			get 
			{
				// The owner info is created lazily and shared by the editor, the cloned Editor and
				// accessibility.
				if (this.ownerInfo==null)
					this.ownerInfo = new UltraOptionSetControlOwnerInfo(this);
			
				return this.ownerInfo; 
			}
		}

		#endregion // OwnerInfo

		#region Editor
		
		/// <summary>
		/// Returns a clone (sibling) of the editor returned by <see cref="UltraOptionSet.OptionSetEditor"/>.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ Browsable( false ) ]
		public Infragistics.Win.EmbeddableEditorBase Editor
		{
			get
			{
				// A clone is handed out, so callers that embed it do not share state with the
				// editor that drives this control.
				if ( this.providedEditor == null )
					this.providedEditor = this.OptionSetEditor.Clone( OwnerInfo ) as OptionSetEditor;

				return this.providedEditor;
            }
        }
		#endregion // Editor

		#region ResolveItemAppearance

		/// <summary>
		/// Called by an object associated with the control when the object's appearance needs to be resolved, such as ValueListItem.
		/// </summary>
		/// <param name="appearance">Reference to the <see cref="Infragistics.Win.AppearanceData"/> structure which holds the resolved values.</param>
		/// <param name="requestedProps">Property flags indicating which properties are requested.</param>
		public void ResolveItemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Item's appearance
			//
			if ( this.ValueList.HasAppearance )
				this.ValueList.Appearance.MergeData( ref appearance, ref requestedProps );

			// Control's appearance
			if ( this.HasAppearance )
			{
				// The image flags are saved here so they can be added back after the control's
				// appearance has been merged.
				AppearancePropFlags imageProps = requestedProps & ( AppearancePropFlags.Image | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled );

				// Clear out the Image props so that they are not resolved from the control's appearance
				requestedProps = requestedProps & ( ~( AppearancePropFlags.Image | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled ) );

				// Merge the control's appearance's color properties
				this.Appearance.MergeData( ref appearance,
					ref requestedProps );

				// Add the Image props we turned off
				requestedProps = requestedProps | imageProps;
			}


			// Resolve appearance's defaults. Has the same effect as calling ColorAppearance's
			// ResolveAppearanceHelper so make sure to synchronize the two.
			//
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) 
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// Items default to a transparent background, so the control's background shows
				// through.
				appearance.BackColor = Color.Transparent;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColorDisabled ) 
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appearance.BackColorDisabled = SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) 
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColorDisabled ) 
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appearance.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) 
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = SystemColors.WindowText;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) 
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) 
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ImageHAlign ) 
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ImageVAlign ) 
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}
		}
		#endregion ResolveItemAppearance

		#region ResolveAppearance
		/// <summary>
		/// Called by an object associated with the control when the object's appearance needs to be resolved, such as ValueListItem.
		/// </summary>
		/// <param name="appearance">Reference to the <see cref="Infragistics.Win.AppearanceData"/> structure which holds the resolved values.</param>
		/// <param name="requestedProps">Property flags indicating which properties are requested.</param>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Use the ResolutionOrderInfo struct to determine what we should do
			AppStyling.ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder( this );

			// Get the role to resolve from
			AppStyling.UIRole role = StyleUtils.GetMainRole( this );

			// Merge the appearance data from the role if it should go first
			if ( orderInfo.UseStyleBefore && role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			// Merge the control's own appearance if it has one and it's settings should be used
			if ( this.HasAppearance && orderInfo.UseControlInfo )
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			// Merge the appearance data from the role if it should go after
			if ( orderInfo.UseStyleAfter && role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			// Resolve appearance's defaults. Has the same effect as calling ColorAppearance's
			// ResolveAppearanceHelper so make sure to synchronize the two.

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColorDisabled ) 
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appearance.BackColorDisabled = SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColorDisabled ) 
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appearance.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
			}
		}
		#endregion ResolveAppearance 

		#region SubObjectPropChangeHandler
		/// <summary>
		/// Event handler that will handle SubObjectPropChanged events.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// A single delegate instance is cached, so the -= in the ValueList setter removes
				// the same delegate that was added.
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// <see cref="SubObjectPropChangeHandler"/>
		/// </summary>
		/// <param name="propChangeInfo">Information about the property change.</param>
		protected void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// If ValueListItem gets removed from the collection, then reset the CheckItem
			// property to null.
			//
			PropChangeInfo pci = propChangeInfo.FindTrigger( null );
			// FindTrigger returns the innermost change. A removed item that is currently checked
			// clears the selection, so CheckedItem never points to an item outside the list.
			if ( pci.PropId.Equals( ValueListPropIds.Remove ) )
			{
				ValueListItem removedItem = pci.Source as ValueListItem;
				if ( null != removedItem && this.CheckedItem == removedItem )
					this.CheckedItem = null;
			}

			// Until the handle is created there is nothing to repaint. Notifications from
			// sub-objects are dropped in that case.
			if ( this.Created )
			{
				PropertyID propId = PropertyID.Other;
				
				if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
					this.ControlUIElement.DirtyChildElements( );

				if ( propChangeInfo.Source == this.ValueList )
				{
					propId = PropertyID.ValueList;

					this.ControlUIElement.DirtyChildElements( );
				}

				base.NotifyPropChange( propId, propChangeInfo );
			}
		}
		#endregion SubObjectPropChangeHandler

		#region ShouldSerializeAppearance

		/// <summary>
		/// Determines if any appearance properties have been set.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeAppearance()
		{ 
			// The holder can exist with nothing set, so both checks are needed.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize(); 
		}

		#endregion ShouldSerializeAppearance

		#region ResetAppearance

		/// <summary>
		/// Resets appearance back to default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();

				this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );
				this.Invalidate();
			}
		}

		#endregion ResetAppearance

		#region ShouldSerializeItemAppearance

		// ValueList now has it's own appearance.
		//
		/// <summary>
		/// Determines if any appearance properties have been set.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeItemAppearance()
		{ 
			return this.ValueList.HasAppearance && this.ValueList.Appearance.ShouldSerialize(); 
		}

		#endregion ShouldSerializeItemAppearance

		#region ResetItemAppearance

		// ValueList now has it's own appearance.
		//
		/// <summary>
		/// Resets appearance back to default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetItemAppearance()
		{
			if ( this.ValueList.HasAppearance )
			{
				this.ValueList.ResetAppearance();

				this.NotifyPropChange( PropertyID.ItemAppearance );
				this.Invalidate();
			}
		}

		#endregion ResetItemAppearance

		#region GetItemText
		/// <summary>
		/// Retrieves the display string that would be associated with the passed option (item).
		/// </summary>
		/// <param name="item">An item in the <see cref="UltraOptionSet.ValueList"/> collection.</param>
		/// <returns>Returns the display text corresponding to the passed in item.</returns>
		public string GetItemText( object item )
		{
			// We can just delegate to the value list.
			//
			return this.ValueList.GetItemText( item );
		}
		#endregion GetItemText 

		#region VerifyCheckedIndex
		private void VerifyCheckedIndex()
		{
			// Indexes at or beyond the item count become -1. For example, if 2 items remain and
			// SelectedIndex is 2, it is reset. Negative values are left as they are.
			if ( this.ValueList.SelectedIndex >= this.ValueList.ValueListItems.Count )
				this.ValueList.SelectedIndex = -1;
		}
		#endregion VerifyCheckedIndex

		#region ResyncValueListContents

		private void ResyncValueListContents( )
		{
			// If no list has been created there is nothing to resync. Reading ValueList here would
			// create one.
			if ( null == this.internalValueList )
				return;

			// Save the checked item so that we can reselect it after re-creation of the elements
			//
			ValueListItem backupCheckedItem = this.ValueList.SelectedItem as ValueListItem;

			this.internalValueList.ReSyncContents();

			for ( int i = 0; i < this.ValueList.ValueListItems.Count; i ++ )
			{
				// If the saved item is gone after the resync, the selection is left as the resync
				// set it.
				if ( this.ValueList.ValueListItems[ i ].Equals( backupCheckedItem ) )
				{
					this.ValueList.SelectedIndex = i;
					break;
				}
			}
		}

		#endregion ResyncValueListContents

		#region VerifyEditorIsInEditMode
		private void VerifyEditorIsInEditMode()
		{			
			// When the editor is not in edit mode, verifying the elements may put it into edit
			// mode, so Value and CheckedIndex setters can go through the editor.
			if ( this.OptionSetEditor.IsInEditMode ) 
				return;

			if ( this.UIElement != null )
			{
				// Use DirtyChildElements and VerifyChildElements 
				// instead of PositionChildElements
				this.UIElement.DirtyChildElements( false );
				this.UIElement.VerifyChildElements( true );
			}
		}
		#endregion VerifyEditorIsInEditMode

		#region OnAppStyleChanged
		internal void OnAppStyleChanged( )
		{
			this.SyncBackColor( );
        }
		#endregion // OnAppStyleChanged

		#region SyncBackColor

		private void SyncBackColor( )
		{
			// The back color is resolved from the role, the resolution order, the appearance and
			// the explicit color, and written straight to base.BackColor. This skips the override,
			// so BackColorInternal keeps the user's value.
			AppStyling.UIRole role = StyleUtils.GetRole( this, StyleUtils.Role.UltraOptionSet );

			base.BackColor
				= Utilities.ResolveControlBackColor(
					role, StyleUtils.GetResolutionOrder( this ), 
					this.HasAppearance ? this.Appearance : null, 
					this.BackColorInternal );
		}

		#endregion // SyncBackColor

		#region ValueList_ListChanged
		private void ValueList_ListChanged( object sender, ValueListChangedEventArgs e )
		{
			// Until the main element exists, there are no elements to resync or repaint.
			if ( this.mainElement != null && this.internalValueList != null )
			{
				this.ResyncValueListContents();
				this.mainElement.DirtyChildElements( true );
			}
		}
		#endregion ValueList_ListChanged

		#region About

		/// <summary>
		/// Displays the About dialog at design time. This property is not used at runtime.
		/// </summary>
		[
		Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor)),
		DesignOnly(true),
		LocalizedCategory("LC_Design"),
		LocalizedDescription("LD_UltraOptionSet_P_About"),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		ParenthesizePropertyName(true)
		]
		public object About { get { return null; } }
		#endregion // About

		#region License

		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion // License

		#region BackgroundImage

		/// <summary>
		/// This property is not functional.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable( false )]
		public override System.Drawing.Image BackgroundImage
		{
			get{ return base.BackgroundImage; }
			set{ base.BackgroundImage = value; }
		}

		#endregion // BackgroundImage

		#region Text

		/// <summary>
		/// Gets or sets the text associated with this control.
		/// </summary>
		/// <remarks>
		/// <p class="body">The Text property is used to find the ValueListItem whose DisplayText matches the specified text assigned to the Text property. If a matching ValueListItem is found, the ValueListItem is selected.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public override string Text
		{
			get{ return base.Text; }
			set
			{
				if ( this.Text == value )
					return;

				this.VerifyEditorIsInEditMode();

				IValueList list = this.ValueList;
				if ( list != null )
				{
					// The search starts from the current index, passed by ref. GetValue returns
					// the matching index through it, or -1 when nothing matches.
					int newIndex = this.CheckedIndex;
					object newValue = list.GetValue( value, ref newIndex );

					// Text without a matching item becomes empty, not the given string, so Text
					// always matches an item or is empty.
					if ( newIndex > -1 )
						base.Text = value;
					else
						base.Text = string.Empty;

					// only allow the filters and restrictions to modify this value if we are in edit mode
					if ( this.OptionSetEditor.IsInEditMode )
					{
						// In edit mode, the editor applies filters. OptionEditor_ValueChanged then
						// sets Text again from the checked item.
						this.OptionSetEditor.Value = newValue;
						return;
					}

					// If we're not in edit mode, just set the underlying value (without fireing ValueChanged)
					else
						this.ValueList.SelectedIndex = newIndex;
				}
			}
		}

		#endregion // Text

		#region ForeColor

		/// <summary>
		/// This property is not functional.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable( false )]
		public override Color ForeColor
		{
			get{ return base.ForeColor; }
			set{ base.ForeColor = value; }
		}

		#endregion // ForeColor
	
		#region Font
		
		/// <summary>
		/// This property is not functional.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable( false )]
		public override System.Drawing.Font Font
		{
			get{ return base.Font; }
			set{ base.Font = value; }
		}

		#endregion // Font

		#region ItemSpacingHorizontal

		/// <summary>
		/// Returns or sets the horizontal spacing between items.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraOptionSet_P_ItemSpaceHorizontal") ]
		public int ItemSpacingHorizontal
		{
			get{ return this.OptionSetEditor.HorizontalItemSpacing; }
			set
			{
				if ( this.ItemSpacingHorizontal == value )
					return;
		
				this.OptionSetEditor.HorizontalItemSpacing = value;

				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.ItemSpacingHorizontal );
			}
		}

		#endregion ItemSpacingHorizontal

		#region ItemSpacingVertical

		/// <summary>
		/// Returns or sets the vertical spacing between items.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraOptionSet_P_ItemSpacingVertical") ]
		public int ItemSpacingVertical
		{
			get{ return this.OptionSetEditor.VerticalItemSpacing; }
			set
			{
				if ( this.ItemSpacingVertical == value )
					return;
		
				this.OptionSetEditor.VerticalItemSpacing = value;

				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.ItemSpacingVertical );
			}
		}

		#endregion ItemSpacingVertical	
	
		#region TextIndentation
		/// <summary>
		/// Returns or sets the text indentation of each option button.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the <see cref="TextIndentation"/> property to specify the space between the option button and its associated text.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraOptionSet_P_TextIndentation") ]
		public int TextIndentation
		{
			get{ return this.OptionSetEditor.TextIndentation; }
			set
			{
				if ( this.TextIndentation == value )
					return;
		
				this.OptionSetEditor.TextIndentation = value;

				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.TextIndentation );
			}
		}
		#endregion TextIndentation
		#region ItemOrigin

		/// <summary>
		/// Returns or sets the upper-left of the first item in the collection.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraOptionSet_P_ItemOrigin") ]
		public Point ItemOrigin
		{
			get{ return this.OptionSetEditor.ItemOrigin; }
			set
			{
				if ( this.ItemOrigin == value )
					return;

				this.OptionSetEditor.ItemOrigin = value;
				
				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.ItemOrigin );
			}
		}
		#endregion ItemOrigin
	
		#region MinColumnWidth
		/// <summary>
		/// Returns or sets the minmimum column width when arranging items.
		/// </summary>
		[ DefaultValue( 0 ) ]
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraOptionSet_P_MinColumnWidth") ]
		public int MinColumnWidth
		{
			get{ return this.OptionSetEditor.MinColumnWidth; }
			set
			{
				if ( this.MinColumnWidth == value )
					return;
		
				this.OptionSetEditor.MinColumnWidth = value;

				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.MinColumnWidth );
			}
		}
		#endregion MinColumnWidth
	
		#region MaxColumnWidth
		/// <summary>
		/// Returns or sets the maximum column width when arranging items.
		/// </summary>
		[ DefaultValue( 0 ) ]
		[ LocalizedCategory("LC_Appearance" ) ]
		[ LocalizedDescription("LD_UltraOptionSet_P_MaxColumnWidth") ]
		public int MaxColumnWidth
		{
			get{ return this.OptionSetEditor.MaxColumnWidth; }
			set
			{
				if ( this.MaxColumnWidth == value )
					return;
		
				this.OptionSetEditor.MaxColumnWidth = value;

				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.MaxColumnWidth );
			}
		}
		#endregion MaxColumnWidth

		#region ShouldSerializeImageTransparentColor
		/// <summary>
		/// Determines if the <see cref="ImageTransparentColor"/> property should be persisted in code generation and in the .resx file.
		/// </summary>
		/// <returns>True if the value of the <see cref="UltraOptionSet.ImageTransparentColor"/> property is other than <see cref="System.Drawing.Color.Transparent"/>, else false.</returns>
		protected bool ShouldSerializeImageTransparentColor()
		{
			return this.transparentColor != System.Drawing.Color.Transparent;
		}
		#endregion // ShouldSerializeImageTransparentColor

		#region ResetImageTransparentColor
		/// <summary>
		/// Resets the <see cref="UltraOptionSet.ImageTransparentColor"/> property to its default value of <see cref="System.Drawing.Color.Transparent"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = Color.Transparent;
		}
		#endregion // ResetImageTransparentColor
	
		#region ShouldSerializeItemSpacingHorizontal
		/// <summary>
		/// Determines if the <see cref="ItemSpacingHorizontal"/> property should be persisted in code generation and in the .resx file.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeItemSpacingHorizontal() { return this.OptionSetEditor.ShouldSerializeHorizontalItemSpacing(); }
		#endregion //ShouldSerializeItemSpacingHorizontal

		#region ResetItemSpacingHorizontal
		/// <summary>
		/// Resets the <see cref="ItemSpacingHorizontal"/> property to its default value of 0.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemSpacingHorizontal() { this.ItemSpacingHorizontal = 0; }
		#endregion //ResetItemSpacingHorizontal

		#region ShouldSerializeItemSpacingVertical
		/// <summary>
		/// Determines if the <see cref="ItemSpacingVertical"/> property should be persisted in code generation and in the .resx file.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeItemSpacingVertical() { return this.OptionSetEditor.ShouldSerializeVerticalItemSpacing(); }
		#endregion //ShouldSerializeItemSpacingVertical

		#region ResetItemSpacingVertical
		/// <summary>
		/// Resets the <see cref="ItemSpacingVertical"/> property to its default value of 0.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemSpacingVertical() { this.ItemSpacingVertical = 0; }
		#endregion //ResetItemSpacingVertical

		#region ShouldSerializeItemOrigin
		/// <summary>
		/// Determines if the <see cref="ItemOrigin"/> property should be persisted in code generation and in the .resx file.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeItemOrigin() { return this.OptionSetEditor.ShouldSerializeItemOrigin(); }
		#endregion //ShouldSerializeItemOrigin

		#region ResetItemOrigin
		/// <summary>
		/// Resets the <see cref="ItemOrigin"/> property to its default value of <see cref="Point.Empty"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemOrigin() { this.ItemOrigin = Point.Empty; }
		#endregion //ResetItemOrigin

		#region ShouldSerializeTextIndentation
		/// <summary>
		/// Determines if the <see cref="TextIndentation"/> property should be persisted in code generation and in the .resx file.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeTextIndentation() { return this.OptionSetEditor.ShouldSerializeTextIndentation(); }
		#endregion //ShouldSerializeTextIndentation

		#region ResetTextIndentation
		/// <summary>
		/// Resets the <see cref="TextIndentation"/> property to its default value of 0.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTextIndentation() { this.TextIndentation = 0; }
		#endregion //ResetTextIndentation

		#region ShouldSerializeCheckedIndex
		/// <summary>
		/// Determines if the <see cref="UltraOptionSet.CheckedIndex"/> property should be persisted in code generation and in the .resx file.
		/// </summary>
		/// <returns>True if an item is checked.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCheckedIndex() { return this.CheckedIndex != -1; }
		#endregion //ShouldSerializeCheckedIndex

		#region ResetCheckedIndex
		/// <summary>
		/// Resets the <see cref="UltraOptionSet.CheckedIndex"/> property to its default value of -1.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetCheckedIndex()
		{
			this.CheckedIndex = -1;
		}
		#endregion //ResetCheckedIndex

		#region DefaultSize

		/// <summary>
		/// Returns the default size of this control.
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				// The default size is 96 by 32 pixels.
				return new System.Drawing.Size(96,32);
			}
		}

		#endregion // DefaultSize

		#region UIElement
		/// <summary>
		/// Returns the ui element of the control.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public UIElement UIElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}
		#endregion UIElement

		#region ISupportInitialize Members

		/// <summary>
		/// See <see cref="ISupportInitialize.BeginInit"/>
		/// </summary>
		public void BeginInit()
		{
			this.inInit = true;
		}

		/// <summary>
		/// See <see cref="ISupportInitialize.EndInit"/>
		/// </summary>
		public void EndInit()
		{
			this.inInit = false;

			// A stored -1 is the default and is skipped, so an unset index leaves the loaded
			// selection alone.
			if ( this.storedCheckedIndex != defaultCheckedIndex )
			{
				this.CheckedIndex = this.storedCheckedIndex;
			}
		}

		#endregion ISupportInitialize Memebers

		
		#region DataFilter
		/// <summary>
		/// Gets or sets <see cref="IEditorDataFilter"/> object that will be called when data is transfered to and from the underlying <see cref="UltraOptionSet.Value"/>. Note that this is a shared object, therefor exphasizing the important that filters should be multi-thread safe objects since they might be called from multiple UltraValueEditors simultaneously (for example from different threads).
		/// </summary>
		/// <remarks>
		/// <p class="body">The control will check to see if the object set to the DataFilter property also implements the <see cref="IEditorDataFilterEx"/> interface. The control will call the methods on the IEditorDataFilterEx prior to transfering data to and from the underlying <see cref="UltraOptionSet.Value"/>, by first calling the OnBeforeFormatDisplayValue, OnBeforeParseEditValue, OnBeforeFormatEditValue and finally the OnBeforeFormatDisplayValue methods. Please see the description of the IEditorDataFilterEx to see more about how this notifies the filter what data is about to be filtered in a particular direction.</p>
		/// <p class="body">Please remember that if unbound the control has it's own notion of what the value of the control, that is the means by which data can be added to the control directly at run-time. In order to avoid corruption of the control's underlying value, the control will transfer values to and from the underlying control only when necessary, such as when the control receives input focus or receives input from the user directly. If you want to apply a data filter to a non-input data you must use the <see cref="UltraOptionSet.Value"/> property to do so.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraEditorControl_P_DataFilter") ]
		[DefaultValue( null )]
		public IEditorDataFilter DataFilter
		{
			get
			{
				// The filter is read from the cloned Editor. The setter writes it to both the
				// Editor and OptionSetEditor so the two stay the same.
				IEditorDataFilter result = this.Editor.DataFilter;
				return result;
			}

			set
			{
				if ( this.DataFilter == value )
					return;

				// Editor should always be in sync.
				//
				this.Editor.DataFilter = value;

				this.OptionSetEditor.DataFilter = value;

				this.NotifyPropChange(PropertyID.DataFilter);
			}
		}
		#endregion // DataFilter

		#region OnEditorAccessibleEventOccurred
		// Fires Windows accessibility events.
		// 

		/// <summary>
		/// Raises events that represent WinForms <b>Accessibility</b> events.
		/// </summary>
		/// <param name="eventId">The accessibility event to raise.</param>
		protected internal virtual void OnEditorAccessibleEventOccurred(AccessibleEvents eventId)
		{
			// With no handle, there is no window to raise accessibility events for.
			if ( !this.IsHandleCreated )
				return;

			switch (eventId)
			{
				case AccessibleEvents.Selection:
					this.AccessibilityNotifyClients( eventId, this.AccessibleIndexCheckedItem );
					break;
				case AccessibleEvents.Reorder:
					// AccessibleEvents.Reorder should always go with the index
					// of the child element. In this case, we're using 0.
					//
					this.AccessibilityNotifyClients( eventId, 0 );
					break;
				case AccessibleEvents.ValueChange:
					this.AccessibilityNotifyClients( eventId, this.AccessibleIndexCheckedItem );
					break;
				case AccessibleEvents.Focus:
					this.AccessibilityNotifyClients( eventId, this.AccessibleIndexFocusedItem );
					break;
			}

		}

		private int AccessibleIndexCheckedItem
		{
			get
			{
				// The numbers match the child layout in the accessible object. 0 is the editor, 1
				// is the focused child when the control has focus, and the checked child comes
				// next. Without focus, the checked child moves down to 1.
				if ( this.CheckedItem == null )
					return 0;
				
				if ( !this.Focused )
					return 1;

				return 2;
			}
		}

		private int AccessibleIndexFocusedItem
		{
			get
			{
				// When the control is focused, the focused child is always at index 1.
				return 1;
			}
		}

		#endregion // OnEditorAccessibleEventOccurred

		#region DataBind
		/// <summary>
		/// Rebinds the control to the data source.
		/// </summary>
		public void DataBind()
		{
			// Value list must be bound in order for this to work
			//
			if ( !this.ShouldSerializeDataSource() )
				throw new InvalidOperationException( SR.GetString(	"LE_UltraOptionSet_M_DataBind_NotBound" ) );

			// Refresh items with the new data, we don't want to destroy the old ones
			// because a user may have already customized them.
			//
			this.BindableValueList.RefreshDataItems();

			// Need to verify the child elements because items may have been added to
			// or removed from the valuelist upon rebind.
			//
			if ( this.UIElement != null )
			{
				// Items may have been added or removed, so the elements are rebuilt immediately.
				this.UIElement.DirtyChildElements( true );
				this.UIElement.VerifyChildElements( true );
			}
        }
		#endregion // DataBind

		#region DataSource
		/// <summary>
		/// Returns or sets the source of data for the data-bound UltraOptionSet control.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the <see cref="UltraOptionSet"/> control is data bound, its items are obtained through the <see cref="UltraOptionSet.DataSource"/> property. Use the <see cref="UltraOptionSet.DataMember"/> property to bind to a specific list in a multi-member data source, and the <see cref="UltraOptionSet.DisplayMember"/> and <see cref="UltraOptionSet.ValueMember"/> properties to specify the displayed text and the value of each item.</p>
		/// <p class="body">While the control is bound, the <see cref="UltraOptionSet.ValueList"/> property cannot be set.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Data") ]
		[ RefreshProperties( RefreshProperties.All )]
		[ AttributeProvider(typeof(IListSource))]
		[ LocalizedDescription("LD_UltraOptionSet_P_DataSource") ]
		public object DataSource
		{
			get
			{
				if ( this.HasBindableValueList )
					return this.BindableValueList.DataSource;

				return null;
			}
			set
			{
				// Clearing the data source when no list exists does nothing, so no list gets
				// created just to hold null.
				if ( null == this.internalValueList && null == value )
					return;

				// A plain ValueList is dropped, so BindableValueList below sees a bindable list.
				this.VerifyValueListIsBindable( );

				if ( this.DataSource == value )
					return;

				// If UltraOptionSet.ValueList has not been bound, 
				if ( base.DesignMode && null != this.internalValueList && !this.internalValueList.IsBound )
				{
					// Reset the item collection of the valuelist
					//
					this.internalValueList.ValueListItems.Clear( );
				}

				this.BindableValueList.DataSource = value;

				this.NotifyPropChange( PropertyID.DataSource );
			}
		}

		/// <summary>
		/// Determines if the <see cref="DataSource"/> property should be persisted in code generation and in the .resx file. Data Source is serialized when it is not null and a bindable valuelist has been created for this control.
		/// </summary>
		/// <returns>True if the data source should be serialized.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeDataSource( )
		{
			// IsBound uses this check too. A bindable list with a null data source counts as
			// unbound.
			return this.HasBindableValueList && null != this.DataSource;
		}

		/// <summary>
		/// Resets the <see cref="DataSource"/> property to its default value of null.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetDataSource( )
		{
			if ( this.HasBindableValueList )
				this.DataSource = null;
		}
		#endregion // DataSource

		#region DataMember

		/// <summary>
		/// Gets or sets the string that specifies the name of the list in a data source that the control is bound to if a multimember data source is used. Used in conjunction with the DataSource property.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="UltraOptionSet.DataMember"/> property specifies the name of the list in a data source to which UltraOptionSet is currently bound. If the <see cref="UltraOptionSet.DataSource"/> is set to a DataSet or DataViewManager, the DataMember property determines the particular table that will be bound. If the DataSource is an array or other collection of values, DataMember should be left empty.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Data") ]
		[ Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", typeof(UITypeEditor))]
		[ LocalizedDescription("LD_UltraOptionSet_P_DataMember") ]
		[ RefreshProperties( RefreshProperties.All )]
		public string DataMember
		{
			get
			{
				if ( this.HasBindableValueList )
					return this.BindableValueList.DataMember;

				return null;
			}
			set
			{
				if ( null == this.internalValueList && null == value )
					return;

				this.VerifyValueListIsBindable( );

				if ( this.DataMember == value )
					return;

				this.BindableValueList.DataMember = value;
				
				this.NotifyPropChange( PropertyID.DataMember );
			}
		}

		/// <summary>
		/// Determines if the <see cref="DataMember"/> property should be persisted in code generation and in the .resx file. Data Member is serialized when its value is not null or empty and a bindable valuelist has been created for this control.
		/// </summary>
		/// <returns>True if the data member should be serialized.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeDataMember( )
		{
			return this.HasBindableValueList
				&& null != this.DataMember
				&& this.DataMember.Length > 0;
		}

		/// <summary>
		/// Resets the <see cref="DataMember"/> property to its default value of null.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetDataMember( )
		{
			if ( this.HasBindableValueList )
				this.DataMember = null;
		}
		#endregion // DataMember

		#region DisplayMember

		/// <summary>
		/// Gets or sets the string that specifies the text displayed in the <see cref="UltraOptionSet"/> control.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="UltraOptionSet.DisplayMember"/> property allows you to specify the column from the data source the control should display for the text portion of the option control.</p>
		/// </remarks>
		[ DefaultValue( null )]
		[ LocalizedCategory("LC_Data") ]
		[ Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor))]
		[ LocalizedDescription("LD_UltraOptionSet_P_DisplayMember") ]
		public string DisplayMember
		{
			get
			{
				if ( this.HasBindableValueList )
					return this.BindableValueList.DisplayMember;

				return null;
			}
			set
			{
				if ( null == this.internalValueList && null == value )
					return;

				this.VerifyValueListIsBindable( );

				// Added the ability to be able to specify data member like TableName.ColumnName
				// in the DisplayMember. If value has data member like format, then strip out the
				// data member part and only retain the data field.
				//
				string newVal = ( null != value ) ? Infragistics.Win.DataBindingUtils.StripMember( value ) 
					: null; 
						
				if ( this.DisplayMember == newVal )
					return;

				this.BindableValueList.DisplayMember = newVal;
				
				this.NotifyPropChange( PropertyID.DisplayMember );
			}
		}
		#endregion // DisplayMember

		#region InitializeDataItem

		/// <summary>
		/// Occurs after a <see cref="ValueListItem"/> is added to the data bound <see cref="UltraOptionSet.ValueList"/> for an UltraOptionSet control providing you a hook to customize the item.
		/// </summary>
		/// <remarks>
		/// <p class="body">Occurs after a new list item is added to the value list of the option set control due to data binding. Use this event to modify new items just added to a data-bound value list of the option set.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraOptionSet_E_InitializeDataItem") ]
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
		#endregion // InitializeDataItem

		#region SetDataBinding

		/// <summary>
		/// Binds the control to a data source
		/// </summary>
		/// <param name="dataSource">
		/// An Array of objects, IList, IListSource, DataSet, or DataViewManager to bind an <see cref="UltraOptionSet"/> control to.
		/// </param>
		/// <param name="dataMember">
		/// A navigation path or column name, the <see cref="UltraOptionSet"/> control is to display.
		/// </param>
		public void SetDataBinding( object dataSource, string dataMember )
		{
			// The data source is set before the data member, so the member is resolved against the
			// new source.
			this.DataSource = dataSource;
			this.DataMember = dataMember;
		}
		#endregion // SetDataBinding

		#region ValueMember

		/// <summary>
		/// Gets or sets a string that specifies the property name of a data source to get the value of the <see cref="UltraOptionSet"/> control from.
		/// </summary>
		/// <remarks>
		/// <p class="body"><see cref="UltraOptionSet"/> controls are data-bound through their <see cref="UltraOptionSet.DataSource"/> and <see cref="UltraOptionSet.ValueMember"/> properties. DataSource represents the source of data for the <see cref="UltraOptionSet"/> control. ValueMember represents a column in the datasource that is bound to the <see cref="UltraOptionSet"/> control.</p>
		/// </remarks>
		[ DefaultValue( null ) ]
		[ LocalizedCategory("LC_Data") ]
		[ Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor))]
		[ LocalizedDescription("LD_UltraOptionSet_P_ValueMember") ]
		public string ValueMember
		{
			get
			{
				if ( this.HasBindableValueList )
					return this.BindableValueList.ValueMember;

				return null;
			}
			set
			{
				if ( null == this.internalValueList && null == value )
					return;

				this.VerifyValueListIsBindable( );

				// Added the ability to be able to specify data member like TableName.ColumnName
				// in the ValueMember. If value has data member like format, then strip out the
				// data member part and only retain the data field.
				//
				string newVal = ( null != value ) ? Infragistics.Win.DataBindingUtils.StripMember( value ) 
					: null; 

				if ( this.ValueMember == newVal )
					return;

                this.BindableValueList.ValueMember = newVal;
				
				this.NotifyPropChange( PropertyID.ValueMember );
			}
		}
		#endregion // ValueMember
	
		#region BindableValueList

		private BindableValueList BindableValueList
		{
			get
			{
				// Returns null when a plain ValueList has been assigned. Callers either check
				// HasBindableValueList first or call VerifyValueListIsBindable.
				return this.ValueList as BindableValueList;
			}
		}

		#endregion BindableValueList

		#region FireInitializeDataItem

		/// <summary>
		/// Raises the <see cref="InitializeDataItem"/> event.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected internal virtual void FireInitializeDataItem( InitializeDataItemEventArgs e )
		{
			InitializeDataItemHandler dataItemHandler = (InitializeDataItemHandler)this.Events[ EVENT_INITIALIZEDATAITEM ];
			if ( null != dataItemHandler )
				dataItemHandler( this, e );
		}

		#endregion // FireInitializeDataItem

		#region HasBindableValueList

		private bool HasBindableValueList
		{
			get
			{
				// Uses the field, so checking never creates a list.
				return this.internalValueList is BindableValueList;
			}
		}

		#endregion // HasBindableValueList

		#region IsBound

		private bool IsBound
		{
			get
			{
				return this.ShouldSerializeDataSource( );
			}
		}

		#endregion // IsBound

		#region OnBindableValueListInitializeDataItem
		private void OnBindableValueListInitializeDataItem( object sender, InitializeDataItemEventArgs e )
		{			
			this.FireInitializeDataItem( e );
		}
		#endregion // OnBindableValueListInitializeDataItem

		#region VerifyValueListIsBindable

		private void VerifyValueListIsBindable( )
		{
			// Setting null drops the plain list. The next read of ValueList creates a bindable
			// one, and the selection is cleared.
			if ( !this.HasBindableValueList )
				this.ValueList = null;
		}

		#endregion // VerifyValueListIsBindable

		#region GlyphStyle
		
		/// <summary>
		/// Gets or sets the style of the glyphs drawn for the option buttons.
		/// </summary>
		[Obsolete("The GlyphStyle property has been replaced by the GlyphInfo property.")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraOptionSet_P_GlyphStyle")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public GlyphStyle GlyphStyle
		{
			get { return this.glyphStyle; }
			set
			{
				if ( value == this.glyphStyle )
					return;

				this.glyphStyle = value;

				// dirty the cached prop val
				StyleUtils.DirtyCachedPropertyVals( this );

				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.GlyphStyle );

				// These are provided to make it easier to switch styles.
				switch ( this.glyphStyle )
				{
					default:
						break;
                    case GlyphStyle.Default:
						this.ResetGlyphInfo( );
						break;
					case GlyphStyle.Standard:
						this.GlyphInfo = UIElementDrawParams.StandardRadioButtonGlyphInfo;
						break;
					case GlyphStyle.Office2007:
						this.GlyphInfo = UIElementDrawParams.Office2007RadioButtonGlyphInfo;
						break;
				}
			}
		}

		/// <summary>
		/// Determines if the <see cref="GlyphStyle"/> property should be persisted in code generation and in the .resx file.
		/// </summary>
		/// <returns>True if the glyph style is not the default.</returns>
		protected bool ShouldSerializeGlyphStyle()
		{
			return GlyphStyle.Default != this.glyphStyle;
		}

		/// <summary>
		/// Resets the <see cref="GlyphStyle"/> property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetGlyphStyle()
		{
			this.GlyphStyle = GlyphStyle.Default;
		}

		internal GlyphStyle GlyphStyleResolved
		{
			get
			{
				object value;
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.GlyphStyle, out value))
				{
					value = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.GlyphStyle, this.GlyphStyle, GlyphStyle.Default, GlyphStyle.Default);
				}
				return (GlyphStyle)value;
			}
		}

		#endregion //GlyphStyle

		#region GlyphInfo

		/// <summary>
		/// Gets or sets the glyph information used to draw the option buttons.
		/// </summary>
		[Editor("Infragistics.Win.SupportDialogs.Glyphs.Design.RadioButtonGlyphInfoUITypeEditor, Fensarix.Win.SupportDialogs.v13.1, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Infragistics.Win.GlyphInfoBase GlyphInfo
		{
			get { return this.glyphInfo; }
			set
			{
				if (this.glyphInfo == value)
					return;

				this.glyphInfo = value;

				// dirty the cached prop val
				StyleUtils.DirtyCachedPropertyVals(this);

				this.ControlUIElement.DirtyChildElements(true);

				this.NotifyPropChange(PropertyID.GlyphInfo);
			}
		}

		/// <summary>
		/// Determines if the <see cref="GlyphInfo"/> property should be persisted in code generation and in the .resx file.
		/// </summary>
		/// <returns>True if a glyph info has been set.</returns>
		protected bool ShouldSerializeGlyphInfo()
		{
			return this.glyphInfo != null;
		}

		/// <summary>
		/// Resets the <see cref="GlyphInfo"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetGlyphInfo()
		{
			this.GlyphInfo = null;
		}

		internal GlyphInfoBase GlyphInfoResolved
		{
			get
			{
				object value;
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.RadioButtonGlyphInfo, out value))
				{
					value = StyleUtils.CachePropertyValue(
						this,
						StyleUtils.CachedProperty.RadioButtonGlyphInfo, 
						this.GlyphInfo, 
						null, 
						null);
				}
				// When no glyph info is set or styled, it falls back to the resolved GlyphStyle.
				// Default resolves to null, and the drawing code then picks its own glyph.
				if ( value == null )
				{
					switch ( this.GlyphStyleResolved )
					{
						case GlyphStyle.Office2007:
							value = UIElementDrawParams.Office2007RadioButtonGlyphInfo;
							break;

						case GlyphStyle.Standard:
							value = UIElementDrawParams.StandardRadioButtonGlyphInfo;
							break;
							// In the case of Default we need to return null.
						default:
							break;
					}
				}


				return (GlyphInfoBase)value;
			}
		}

		#endregion //GlyphInfo

		#region OnTouchProviderRegistrationChanged

		/// <summary>
		/// Called when the registration of a touch provider for the control changes.
		/// </summary>
		protected override void OnTouchProviderRegistrationChanged(Infragistics.Win.Touch.ITouchProvider touchProvider, int touchProviderListVersion)
		{
			bool touchMetricsEnabled = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled(this);

			// Both the internal editor and the cloned Editor are updated, so they keep the same
			// touch metrics.
			this.OptionSetEditor.OnTouchMetricsChanged(touchMetricsEnabled);
			this.Editor.OnTouchMetricsChanged(touchMetricsEnabled);
			
			base.OnTouchProviderRegistrationChanged(touchProvider, touchProviderListVersion);
		}
		#endregion //OnTouchProviderRegistrationChanged

		#region OnTouchProviderStateChange

		/// <summary>
		/// Called when the state of the touch provider for the control changes.
		/// </summary>
		protected override void OnTouchProviderStateChange(bool invalidate)
		{
			bool touchMetricsEnabled = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled(this);

			this.OptionSetEditor.OnTouchMetricsChanged(touchMetricsEnabled);
			this.Editor.OnTouchMetricsChanged(touchMetricsEnabled);

			base.OnTouchProviderStateChange(invalidate);
		}

		#endregion //OnTouchProviderStateChange

		#region CreateUIAutomationProvider
		/// <summary>
		/// Creates the UI Automation provider for the control.
		/// </summary>
		protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider(object context)
		{
			// Only a request for this control gets the editor stub. The stub is created once and
			// reused. Other contexts go to the base.
			if (context == this)
			{
				if (this.optionSetEditorUIAutomationStub == null)
					this.optionSetEditorUIAutomationStub = new OptionSetEditorUIAutomationStub(this, this.OptionSetEditor, this.ownerInfo);

				return this.optionSetEditorUIAutomationStub.Provider;
			}

			return base.CreateUIAutomationProvider(context);
		}
		#endregion //CreateUIAutomationProvider
	}
	#endregion UltraOptionSet
}
