using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Data;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;
using Microsoft.Win32;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinEditors
{
    #region UltraTimeZoneEditor
    /// <summary>
    /// Embeddable control 
    /// </summary>
	[ToolboxBitmap( typeof( Infragistics.Win.UltraWinEditors.UltraTextEditor ), "ToolboxBitmaps.CLR2.UltraTimeZoneEditor.png" )]
	[DefaultProperty( "Text" )]
    [Designer( "Infragistics.Win.UltraWinEditors.UltraComboEditorDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner) )]
    [LookupBindingProperties]
	[DefaultEvent( "ValueChanged" )]
	[LicenseProvider( typeof( Infragistics.Shared.UltraLicenseProvider ) )]
	[Infragistics.Shared.UltraLicense( "UltraTimeZoneEditor" )]
	[Infragistics.Shared.LocalizedDescription( "LD_UltraTimeZoneEditor" )]
	public class UltraTimeZoneEditor : UltraComboEditor, IProvidesEmbeddableEditor, IUltraLicensedComponent
	{

        #region Member Variables

        private UltraLicense license;

        private bool isValueListSubObjectPropChangeEventHooked = false;

        private const bool defaultShowFontTypeIndicator = true;
        private const bool defaultShowTimeZonesInFont = true;

        #endregion Member Variables
		
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraTimeZoneEditor( ) : base( )
		{
			try
			{
				// Validation may return a license of another type, which leaves the field null;
				// that null is what the licensed component interface later hands out.
				this.license = LicenseManager.Validate( typeof( UltraTimeZoneEditor ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException ){}

		}

		#endregion Constructor

        #region OverRides

        #region TimeZoneEditor Property
        /// <summary>
        /// The editor with combo used by the UltraTimeZoneEditor.
        /// </summary>
        protected internal virtual TimeZoneEditor TimeZoneEditor
        {
            // Null when the base editor is not a TimeZoneEditor; the members below dereference it
            // without a check.
            get { return this.EditorWithCombo as TimeZoneEditor; }
        }
        #endregion //TimeZoneEditor Property

		#region ValueList

		/// <summary>
		/// Returns the <see cref="UltraTimeZoneEditor"/>'s valuelist.
        /// </summary>
        [Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override ValueList ValueList
        { 
            get 
			{
				// The list comes from the time zone editor itself, so the control's own list
				// cannot be swapped out.
				ValueList ret = this.TimeZoneEditor.InternalValueList;

				// The flag makes the handler attach only once however often the getter runs;
				// Dispose uses the same flag to detach it.
				if ( ! this.isValueListSubObjectPropChangeEventHooked )
				{
					this.TimeZoneEditor.InternalValueList.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.isValueListSubObjectPropChangeEventHooked = true;
				}

                // Checked-list settings are applied on every read, so callers always see the
                // current settings on the list.
                this.ApplyCheckedListSettings( ret );

                return ret; 
			}
        }

		// The ProvidedEditor returns a shared instance. In this control we need
		// the editor on a per-instance basis.
		//
		internal TimeZoneEditor TimeZoneEditorCopy
		{
			// Returns the per-instance ProvidedEditor, not the shared one, so each control embeds
			// its own editor.
			get { return this.ProvidedEditor as TimeZoneEditor; }
		}

        /// <summary>
        /// DropDownListWidth Default (-1)
        /// </summary>
        /// <remarks>
        /// <para class="body">This member contains an implementation of the property used.</para>
        /// </remarks>
        protected internal override int DefaultDropDownListWidth
        {
            // -1 leaves the drop-down width to the base class instead of fixing a width.
            get { return -1; }
        }

        /// <summary>
        /// Indicates whether the most recently used list contains items from the list portion of the control.
        /// </summary>
        protected internal override bool DefaultHasMRUList
        {
            get { return false; }
        }

        /// <summary>
        /// Return the maximum number of most recently used entries to keep in the MRU cache. (Default "5")
        /// </summary>
        protected internal override int DefaultMaxMRUItems
        {
            get { return 5; }
        }

        /// <summary>
        /// Number of visible rows in the dropdown up to 15. (Default "15")
        /// </summary>
        protected internal override int DefaultMaxDropDownItems
        {
            get { return 15; }
        }

        /// <summary>
        /// The default style of the drop down.
        /// </summary>
        protected internal override DropDownStyle DefaultDropDownStyle
        {
            get { return DropDownStyle.DropDown; }
        }


        /// <summary>
        /// Determines the style of the resize handle of the drop down.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [DefaultValue( DropDownResizeHandleStyle.Default )]
		public override Infragistics.Win.DropDownResizeHandleStyle DropDownResizeHandleStyle 
		{
			get
			{
				// Both accessors go through ValueList, so a read also attaches the property-change
				// handler if it is not yet attached.
				return this.ValueList.DropDownResizeHandleStyle;
			}
			set
			{
				this.ValueList.DropDownResizeHandleStyle = value;
			}
		}

        /// <summary>
        /// Returns a collection of <see cref="ValueListItem"/> objects.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property provides direct access to the <b>ValueListItems</b> collection for the built-in ValueList of the <b>UltraTimeZoneEditor</b>.</p>
        /// </remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public override ValueListItemsCollection Items
        {
            get { return base.Items; }
        }

        /// <summary>
		/// Called when the control is entered.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnEnter( EventArgs e )
		{
			base.OnEnter( e );

			// Selecting all only in always-in-edit mode lets typing replace the zone name at once;
			// otherwise the text box may not be active yet.
			if (  this.AlwaysInEditMode )
				this.EditorWithCombo.TextBox.SelectAll();
		}

        /// <summary>
        /// Called when the control is first created.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // The list is filled before the lookup below, which depends on the items being
            // present.
            this.RefreshList();

            // Set the Text to the display text of the time zone corresponding to the current timezone
            // only if the Value has not been set yet.
            //
            if ( -1 == this.cachedSelectedIndex )
            {
                Infragistics.Win.TimeZoneInfo tz = this.TimeZoneEditor.FindByStandardName( TimeZone.CurrentTimeZone.StandardName );
                // With no matching zone the text is cleared instead of being left as it was.
                string text = null != tz ? tz.DisplayName : string.Empty;
                this.Text = text;
            }
        }

        /// <summary>
        /// Called when the initialization of the control begins.
        /// </summary>
        protected override void OnBeginInit()
        {
            base.OnBeginInit();

            // Filling at begin-init lets values loaded during initialization match list items.
            this.RefreshList();
        }

        #endregion Overrides



		#region Implementation of IProvidesEmbeddableEditor
        
		/// <summary>
		/// For internal use.
		/// </summary>
		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor{ get { return this.TimeZoneEditorCopy; } }

		#endregion

		#region Implementation of IUltraLicensedComponent

        /// <summary>
        /// Returns the license used at design-time.
        /// </summary>
        UltraLicense IUltraLicensedComponent.License
        {
            get
            {
                return this.license;
            }
        }

		#endregion
            


        /// <summary>
        /// Repopulates the time zone list.
        /// </summary>
        public override void RefreshList()
        {
            this.TimeZoneEditor.RefreshList();
        }


        /// <summary>
        /// Searches for item starting from 0 index that begins with the 
        /// string specified and returns the index into the items collection.
        /// </summary>
        /// <param name="s">The string we are searching for.</param>
        /// <returns>-1 if the string is not found</returns>
        public override int FindString( string s ) 
        {
			// Populate the list if it is empty.
			//
            if ( this.TimeZoneEditor.InternalValueList.ValueListItems.Count == 0 )
                this.RefreshList();

            // -1 tells GetValue to search from the start; it writes the match index back, and that
            // index is returned.
            int index = -1;
			this.TimeZoneEditor.ValueList.GetValue( s, ref index );
            return index;
        }

        /// <summary>
        /// Searches for item starting from given index that begins with the 
        /// string specified and returns the index into the items collection.
        /// </summary>
        /// <param name="s">The string we are searching for.</param>
        /// <param name="startIndex">The index to start the search from</param>
        /// <returns>-1 if the string is not found</returns>
        public override int FindString( string s, int startIndex )
        {
			// Populate the list if it is empty.
			//
            if ( this.TimeZoneEditor.InternalValueList.ValueListItems.Count == 0 )
                this.RefreshList();

            // startIndex is passed in as the ref seed, so the search begins there and the result
            // replaces it.
            int index = startIndex;
			this.TimeZoneEditor.ValueList.GetValue( s, ref index );
            return index;
        }

        /// <summary>
        /// Searches for item starting from 0 index with the string equal to the 
        /// specified string and returns the index to the start of the matched item.
        /// </summary>
        /// <param name="s">The string we are searching for.</param>
        /// <returns>-1 if the string is not found</returns>
        public override int FindStringExact( string s )
        {
			// Populate the list if it is empty.
			//
            if ( this.TimeZoneEditor.InternalValueList.ValueListItems.Count == 0 )
                this.RefreshList();

            int index = -1;
            object o = null;
			o = this.TimeZoneEditor.ValueList.GetValue( s, ref index );
            // A null value or a -1 index means no match, and the item lookup below would fail on
            // -1.
            if ( null == o || -1 == index )
                return -1;

			// GetValue can match on a prefix, so the display text is compared ordinally and
			// case-sensitively to accept only whole matches.
			if (s.Equals(this.TimeZoneEditor.InternalValueList.ValueListItems[index].DisplayText))
            {
                // found exact match, return it
                return index;
            }
            return -1;    
        }

        /// <summary>
        /// Searches for item starting from the start index with the string equal to the 
        /// specifed string.  Returns index.
        /// </summary>
        /// <param name="s">The string we are searching for.</param>
        /// <param name="startIndex">The index to start the search from.</param>
        /// <returns>-1 if the string is not found</returns>
        public override int FindStringExact( string s, int startIndex )
        {
			// Populate the list if it is empty.
			//
            if ( this.TimeZoneEditor.InternalValueList.ValueListItems.Count == 0 )
                this.RefreshList();

            int index = startIndex;
            object o = null;
			// Works like the overload above, with the search seeded from startIndex.
			o = this.TimeZoneEditor.ValueList.GetValue( s, ref index );
            if ( null == o || -1 == index )
                return -1;

			if (s.Equals(this.TimeZoneEditor.InternalValueList.ValueListItems[index].DisplayText))
            {
                // found exact match, return it
                return index;
            }
            return -1;    
        }

        /// <summary>
        /// Finds an item in the list with the specified standard name.
        /// </summary>
        /// <param name="standardName"></param>
        /// <returns></returns>
        public Infragistics.Win.TimeZoneInfo FindByStandardName( string standardName )
        {
            return this.TimeZoneEditor.FindByStandardName( standardName );
        }


		// Refresh the list when the Appearances property off the value list changes.
		// 
		/// <summary>
		/// Called when a sub object is modified.
		/// </summary>
		/// <param name="propChangeInfo">Provides information about the modification.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// Only an appearance change on the value list rebuilds the items, since the list
			// display depends on those appearances.
			if ( propChangeInfo.Source is ValueList &&
				null    != propChangeInfo.Trigger      &&
				(AppearancePropIds) propChangeInfo.Trigger.PropId == AppearancePropIds.Appearances )
			{
				this.TimeZoneEditor.RefreshList( );
			}

			// The base handler runs after the rebuild, so any listeners see the refreshed list.
			base.OnSubObjectPropChanged( propChangeInfo );
		}

        /// <summary>
        /// Used internally at design-time to create the default role to use for the editor. The role specifies how the editor's layout elements are presented in the UI, which StyleSetting properties are consumed, and similar factors that relate to how the editor looks like.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method returns an instance of the WinEditorsControlRole class.</p>
        /// </remarks>
        /// <returns>By default this method returns a WinEditorsControlRole instance.</returns>
        protected override ComponentRole CreateComponentRole()
        {
            return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraTimeZoneEditor);
        }


        /// <summary>
        /// Overridden. Called to release resources that this component is holding on to.
        /// </summary>
        /// <param name="disposing"></param>
        /// <remarks>
        /// <para class="body">Releases unmanaged and - optionally - managed resources</para>
        /// <para class="note"><b>Note:</b> Make sure to call base class' Dispose method from within the overridden methods.</para>
        /// </remarks>
        protected override void Dispose(bool disposing)
        {
            // Unhooking only when disposing and hooked matches the single attach in ValueList, so
            // the handler is never removed twice.
            if (disposing && this.isValueListSubObjectPropChangeEventHooked)
            {
                this.TimeZoneEditor.InternalValueList.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.isValueListSubObjectPropChangeEventHooked = false;
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Used internally to create the editor with combo object.
        /// </summary>
        /// <returns></returns>
        protected override EditorWithText CreateEditorWithText()
        {
            // Both factories build a TimeZoneEditor, which the TimeZoneEditor property and its
            // cast rely on.
            return new TimeZoneEditor();
        }

        /// <summary>
        /// Used internally to create the editor with combo object.
        /// </summary>
        /// <param name="owner">The owner control of the EditorWithCombo to be created.</param>
        /// <returns></returns>
        protected override EditorWithText CreateEditorWithText( EmbeddableEditorOwnerBase owner )
        {
            return new TimeZoneEditor( owner );
        }

        #endregion
        #region Properties and Events

        #region Non public properties not to be documented

        /// <summary>
        /// This property is not supported
        /// </summary>
        [Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public new event InitializeDataItemHandler InitializeDataItem
		{
			add
			{
				// Handlers are passed straight to the base event, so hiding the member changes
				// only its design-time visibility, not its behavior.
				base.InitializeDataItem += value;
			}

			remove
			{
				base.InitializeDataItem -= value;
			}
		}

		/// <summary>
		/// This property is not relevant to this control.
		/// </summary>                
        [EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public new string ValueMember
		{
			get
			{
                // Binding members still go to the base, but they are hidden because the list comes
                // from the time zone editor.
                return base.ValueMember;
			}
			set
			{
                base.ValueMember = value;
			}
		}

        /// <summary>
        /// This property is not relevant to this control.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
		public new string DisplayMember
		{
			get
			{
                return base.DisplayMember;
			}
			set
			{
                base.DisplayMember = value;
			}
		}

		/// <summary>
		/// This property is not relevant to this control.
		/// </summary>        
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]		
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public new string DataMember
		{
			get
			{
                return base.DataMember;
			}
			set
			{
                base.DataMember = value;
			}
		}

		/// <summary>
		/// This property is not relevant to this control.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public new object DataSource 
		{
			get
			{
                return base.DataSource;
			}
			set
			{
                base.DataSource = value;
			}
		}
		#endregion //Non public properties not to be documented



        #endregion
    }
	#endregion // UltraTimeZoneEditor
}
