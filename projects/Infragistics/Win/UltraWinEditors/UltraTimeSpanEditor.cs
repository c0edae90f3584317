using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Data;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win.UltraWinEditors
{
	#region UltraTimeSpanEditor

	/// <summary>
	/// Provides masked editing of a time interval value.
	/// </summary>
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    [Infragistics.Shared.UltraLicense("UltraTimeSpanEditor")]
	[DefaultProperty("Value")]
	[LocalizedDescription("LD_UltraTimeSpanEditor")]
	[DefaultBindingProperty("Value")]
	[Designer("Infragistics.Win.UltraWinEditors.UltraTimeSpanEditorDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
	[System.Drawing.ToolboxBitmap(typeof(Infragistics.Win.UltraWinEditors.UltraTimeSpanEditor), "ToolboxBitmaps.CLR2.UltraTimeSpanEditor.png")]
	public class UltraTimeSpanEditor : UltraTextEditor, IUltraLicensedComponent, IProvidesEmbeddableEditor
	{
		#region Member Variables

		private UltraLicense license;

		private TimeSpanEditor editor;
		private TimeSpanEditor providedEditor;
		private TimeSpanFormatInfo formatInfo;
		private TimeSpanEditorOwner editorOwner;

		private FormattedTimeSpan? value;
		private TimeSpan minValue = TimeSpanEditor.MinValue;
		private TimeSpan maxValue = TimeSpanEditor.MaxValue;
		private static FormattedTimeSpan DefaultValue = FormattedTimeSpan.Empty;

		private static readonly object EVENT_ValidationError = new object( );

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new UltraTimeSpanEditor.
		/// </summary>
		public UltraTimeSpanEditor()
		{
			try
			{
				this.license = LicenseManager.Validate( typeof(UltraTimeSpanEditor), this ) as UltraLicense;
			}
			catch( System.IO.FileNotFoundException )
			{
			}


			this.editorOwner = new TimeSpanEditorOwner(this);
		}

		#endregion // Constructor

		#region Events

		/// <summary>
		/// Occurs when the editor fails to validate. This event is fired when a user types an invalid value or 
		/// when the <see cref="Infragistics.Win.BeforeExitEditModeEventArgs.Cancel"/> property of the BeforeExitEditMode event handler 
		/// is set to true and exiting the editor fails.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// <b>Note:</b> If the PromptUser property is true then the editor's text of the editor is restored back to the previous editor's 
		/// text instead of firing this event.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTimeSpanEditor_E_ValidationError")]
		public event TimeSpanEditorValidationErrorHandler ValidationError
		{
			add
			{
				Events.AddHandler( EVENT_ValidationError, value );
			}
			remove
			{
				Events.RemoveHandler( EVENT_ValidationError, value );
			}
		}

		/// <summary>
		/// Raises the ValidationError event.
		/// </summary>
		protected virtual void OnValidationError( TimeSpanEditorValidationErrorEventArgs e )
		{
			TimeSpanEditorValidationErrorHandler eventDelegate = 
				(TimeSpanEditorValidationErrorHandler)this.Events[EVENT_ValidationError];

			if ( eventDelegate != null )
			{
				eventDelegate( this, e );
			}
		}

		#endregion // Events

		#region Overridden Properties

		#region AcceptsTab

		/// <summary>
		/// This property is not meaningful for the UltraTimeSpanEditor and setting it throws an exception.
		/// </summary>		
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]		
		public override bool AcceptsTab
		{
			get
			{
				return false;
			}

			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion // AcceptsTab

		#region AcceptsReturn

		/// <summary>
		/// This property is not meaningful for the UltraTimeSpanEditor and setting it throws an exception.
		/// </summary>		
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override bool AcceptsReturn
		{
			get
			{
				return false;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion // AcceptsReturn

		#region Multiline

		/// <summary>
		/// This property is not meaningful for the UltraTimeSpanEditor and setting it throws an exception.
		/// </summary>		
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override bool Multiline
		{
			get
			{
				return false;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion // Multiline

		#region PasswordChar

		/// <summary>
		/// This property is not meaningful for the UltraTimeSpanEditor and setting it throws an exception.
		/// </summary>		
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override char PasswordChar
		{
			get
			{
				return '\0';
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion // PasswordChar

		#region ScrollBars

		/// <summary>
		/// This property is not meaningful for the UltraTimeSpanEditor and setting it throws an exception.
		/// </summary>		
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override ScrollBars Scrollbars
		{
			get
			{
				return ScrollBars.None;
			}

			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion // ScrollBars

		#region SpellChecker

		/// <summary>
		/// This property is not meaningful for the UltraTimeSpanEditor and setting it throws an exception.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker SpellChecker
		{
			get
			{
				return null;
			}

			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion // SpellChecker

		#region WordWrap

		/// <summary>
		/// This property is not meaningful for the UltraTimeSpanEditor and setting it throws an exception.
		/// </summary>		
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override bool WordWrap
		{
			get
			{
				return false;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion // WordWrap

		#region Editor

		/// <summary>
		/// Returns the <see cref="EmbeddableEditorBase"/> instance associated with this editor.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// <b>Note:</b> This property will return null until the underlying handle has been created. The 
		/// handle is often created when Show() is called on the associated form. The 
		/// handle can also be created manually or via embedding this control inside
		/// another which already contains a handle or has already been shown.
		/// </p>
		/// </remarks>
		public override EmbeddableEditorBase Editor
		{
			get
			{
				return this.CreateEditorWithText( ) as TimeSpanEditor;
			}
		}

		#endregion // Editor

		#region Value

		private void SyncEditorProperties( )
		{
			if ( null != this.editor && null != this.providedEditor )
				this.providedEditor.SpinButtonVisible = this.editor.SpinButtonVisible;
		}

		/// <summary>
		/// Gets/sets the editor value.
		/// </summary>
		[Bindable( BindableSupport.Yes )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public override object Value
		{
			get
			{
				TimeSpan timeSpan = TimeSpan.MinValue;

				TimeSpanEditor timeSpanEditor = this.Editor as TimeSpanEditor;
				// Uses the editor's live value only while edit mode is fully entered and the typed
				// text is valid; otherwise the stored field is the source, so invalid or
				// half-entered text never leaks out through Value.
				if ( timeSpanEditor.IsInEditMode && ! timeSpanEditor.IsEnteringEditMode && timeSpanEditor.IsValid )
				{
					if ( null == timeSpanEditor.Value )
					{
						// An empty editor value becomes null when Nullable, otherwise a zero
						// interval carrying the current Format, so callers never see null on a
						// non-nullable control.
						return this.Nullable ? null
							: (object)new FormattedTimeSpan( TimeSpan.Zero, this.Format );
					}
					else if ( timeSpanEditor.Value is FormattedTimeSpan )
						return (FormattedTimeSpan)timeSpanEditor.Value;
					else if ( timeSpanEditor.Value is TimeSpan )
						timeSpan = (TimeSpan)timeSpanEditor.Value;
				}
				else
                {
                    if ( this.value != null )
                        return this.value.Value;
                    timeSpan = TimeSpan.MinValue;

                }
				
                // TimeSpan.MinValue serves as the "no value" marker here, so a genuine
                // TimeSpan.MinValue would also read back as null or zero. Example: value field
                // null and Nullable false gives TimeSpan.Zero.
                return timeSpan != TimeSpan.MinValue ? timeSpan : this.Nullable ? null : (object)TimeSpan.Zero;
			}
			set
			{
				#region Validation checks.
				// The min/max check is skipped only when the incoming value empties a Nullable
				// control.
				bool valueIsNull = this.Nullable && ( null == value || DBNull.Value == value );
				// Throws ArgumentOutOfRangeException before any state changes, so a rejected
				// assignment leaves value, editor and text untouched.
				VerifyValue( value, this.MinValue, this.MaxValue, valueIsNull, "Value" );
				#endregion // Validation checks.

				#region Determine new value.
				object oldValue = this.Value;
				TimeSpan oldTimeSpan = DefaultValue.TimeSpan;
				TimeSpanFormat oldFormat = DefaultValue.Format;
				// The out parameters receive the new interval and format, despite the "old" names;
				// the old value only supplies defaults and the comparison.
				bool isValueDifferent = GetValue( value, oldValue, out oldTimeSpan, out oldFormat );
				#endregion // Determine new value.

				#region Update editor and notify Value change.
				if ( isValueDifferent )
				{
					TimeSpanEditor editor = this.Editor as TimeSpanEditor;
					// A null or DBNull assignment empties the control only when Nullable; on a
					// non-nullable control it stores a zero interval instead.
					bool isValueNull = this.Nullable && ( null == value || DBNull.Value == value );

					// In edit mode the editor owns the value, and OnValueChanged copies it back
					// into the field and raises ValueChanged; outside edit mode the field is
					// written directly and the event is raised here.
					if ( editor.IsInEditMode )
					{
						editor.Value = isValueNull ? (object)null : (object)new FormattedTimeSpan( oldTimeSpan, oldFormat );
					}
					else
					{
						this.value = isValueNull ? (FormattedTimeSpan?)null : (FormattedTimeSpan?)new FormattedTimeSpan( oldTimeSpan, oldFormat );
						this.FireValueChanged( EventArgs.Empty );
					}

					this.DirtyElement();
					this.NotifyPropChange( PropertyID.Value );
				}
				#endregion // Update editor and notify Value change.
			}
		}

		private static bool GetValue( object newValue, object oldValue, out TimeSpan timeSpan, out TimeSpanFormat format )
		{
			TimeSpan oldTimeSpan = DefaultValue.TimeSpan;
			TimeSpanFormat oldFormat = DefaultValue.Format;
			bool wasValueNull = false;
			GetValue(oldValue, out oldTimeSpan, out oldFormat, out wasValueNull);

			TimeSpan newTimeSpan = DefaultValue.TimeSpan;
			TimeSpanFormat newFormat = DefaultValue.Format;
			bool isValueNull = false;
			// The old interval and format become the defaults for the new value, so assigning a
			// plain TimeSpan keeps the current Format instead of resetting it.
			GetValue( newValue, oldTimeSpan, oldFormat, out newTimeSpan, out newFormat, out isValueNull );

			// A null input is reported as zero, so the caller never stores a stale interval along
			// with a null flag.
			timeSpan = isValueNull ? TimeSpan.Zero : newTimeSpan;
			format = newFormat;

			// A change in null-ness alone counts as different. Example: null to zero with the same
			// format returns true even though both intervals are zero.
			return isValueNull != wasValueNull || newTimeSpan != oldTimeSpan || newFormat != oldFormat;
		}

		private static void GetValue( object value, out TimeSpan timeSpan, out TimeSpanFormat format )
		{
			bool isValueNull = false;
			GetValue( value, out timeSpan, out format, out isValueNull );
		}

		private static void GetValue( object value, out TimeSpan timeSpan, out TimeSpanFormat format, out bool isNull )
		{
			TimeSpan defaultTimeSpan = DefaultValue.TimeSpan;
			TimeSpanFormat defaultFormat = DefaultValue.Format;
			GetValue( value, defaultTimeSpan, defaultFormat, out timeSpan, out format, out isNull );
		}

		/// <summary>
		/// Accepts null, DBNull, FormattedTimeSpan, TimeSpan and TimeSpan?; any other type silently
		/// keeps the defaults and is not flagged as null.
		/// </summary>
		private static void GetValue( object value, TimeSpan defaultTimeSpan, TimeSpanFormat defaultFormat, out TimeSpan timeSpan, out TimeSpanFormat format, out bool isNull )
		{
			timeSpan = defaultTimeSpan;
			format = defaultFormat;
			isNull = false;

			// Boxing a TimeSpan? with no value gives null, so empty nullables end up in this
			// branch and are flagged as null.
			if ( null == value || value == DBNull.Value )
			{
				isNull = true;
			}
			else if ( value is FormattedTimeSpan )
			{
				FormattedTimeSpan fts = (FormattedTimeSpan)value;
				timeSpan = fts.TimeSpan;
				format = fts.Format;
			}
			else if ( value is TimeSpan )
			{
				timeSpan = (TimeSpan)value;
			}
			else if ( value is TimeSpan? )
			{
				TimeSpan? ts = (TimeSpan?)value;
				timeSpan = ts.HasValue ? ts.Value : TimeSpan.Zero;
			}
		}

		internal FormattedTimeSpan? InternalValue
		{
			get
			{
				// An empty field on a non-nullable control is presented as a zero interval in the
				// current Format, never null.
				return this.Nullable && ! this.value.HasValue
					? (FormattedTimeSpan?)null
					: this.value.HasValue ? this.value.Value :
					new FormattedTimeSpan( TimeSpan.Zero, this.Format );
			}
		}

		private static void VerifyValue( object value, TimeSpan min, TimeSpan max, bool valueIsNull, string propertyName )
		{
			TimeSpan timeSpan = TimeSpan.Zero;
			TimeSpanFormat format = default( TimeSpanFormat );
			GetValue( value, out timeSpan, out format );
			
			string message = null;
			// Negative intervals are rejected even when the control is empty or Nullable, because
			// this check comes before the null test.
			if ( timeSpan < TimeSpan.Zero )
			{
				message = SR.GetString( "LD_UltraTimeSpanEditor_Exception_NegativeValue", propertyName );
			}
			else if ( ! valueIsNull )
			{
				// Min and max are enforced only when the caller does not report the value as null.
				if ( timeSpan < min )
				{
					message = SR.GetString( "LD_UltraTimeSpanEditor_Exception_ValueLessThanMin", propertyName );
				}
				else if ( timeSpan > max )
				{
					message = SR.GetString( "LD_UltraTimeSpanEditor_Exception_ValueGreaterThanMax", propertyName );
				}

			}

			if ( ! string.IsNullOrEmpty( message ) )
				throw new ArgumentOutOfRangeException( "value", message );
		}

		private bool ValueIsNull
		{
			get
			{
				return this.Nullable && ! this.value.HasValue;
			}
		}

		#endregion // Value

		#region Text

		/// <summary>
		/// The text being displayed in the editor. Do not set this property to change the value. Use the Value property instead.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Bindable( BindableSupport.No )]
		[Browsable( false )]
		public override string Text
		{
			get
			{
				// The text always comes from the stored interval and Format rather than from typed
				// input, so it shows zero while the control is empty.
				TimeSpan timeSpan = this.TimeSpan;
				return TimeSpanEditor.Format( timeSpan, this.Format, this.FormatInfo );
			}
			set
			{
				throw new NotSupportedException( );
			}
		}

		#endregion // Text

		#endregion // Overridden Properties
		
		#region Overridden Implementation

		#region EditorOwner

		/// <summary>
		/// Gets the stored EditorOwner
		/// </summary>
		protected override EmbeddableEditorOwnerBase EditorOwner
		{
			get
			{
				return this.editorOwner;
			}
		}
		#endregion //EditorOwner
		
		#region CreateComponentRole

		/// <summary>
		/// Called when creating a new <see cref="RootControlFamily"/> to create the <see cref="ComponentRole"/> that will be used for the control.
		/// </summary>
		/// <returns>The <see cref="ComponentRole"/> that will be used by the associated <see cref="RootControlFamily"/>.</returns>
		protected override ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraTimeSpanEditor );
		}
		#endregion //CreateComponentRole

		#region CreateEditorWithText

		/// <summary>
		/// A single TimeSpanEditor is created lazily and reused; the owner passed in is used only
		/// on that first creation.
		/// </summary>
		private EditorWithText CreateEditorWithText_AvoidStackOverflow( EmbeddableEditorOwnerBase owner )
		{
			if ( null == this.editor )
			{
				this.editor = new TimeSpanEditor( owner );
				// This handler is detached in Dispose; Dispose dereferences the editor, so it must
				// exist by then.
				this.editor.TextChanged += new EventHandler( this.OnEditorTextChanged );
			}

			return this.editor;
		}

		private void OnEditorTextChanged( object sender, EventArgs e )
		{
			TimeSpanEditor ed = sender as TimeSpanEditor;

			// Call SetText to make sure a new text is saved.
			//
			string oldTextValue = this.textValue;
			// SetText updates textValue, which the next line compares against the old text.
			this.SetText( ed.CurrentEditText );

			bool isTextValueDifferent = ! string.Equals( oldTextValue, this.textValue );

			// Only fire the textchanged if the text has changed otherwise it causes the editor to go into edit mode 
			// because it thinks the setattachedobjectproperty for text changed came from somewhere other than the 
			// editor itself. 
			// 
			if ( isTextValueDifferent )
				this.OnTextChanged( EventArgs.Empty );
		}

		/// <summary>
		/// Returns an EditorWithText for use by this control.
		/// </summary>
		/// <returns></returns>
		protected override EditorWithText CreateEditorWithText()
		{
			return this.CreateEditorWithText_AvoidStackOverflow( this.EditorOwner );
		}

		/// <summary>
		/// Returns an EditorWithText for use by this control.
		/// </summary>
		/// <param name="owner">The EmbeddableEditorOwnerBase owner.</param>
		/// <returns></returns>
		protected override EditorWithText CreateEditorWithText( EmbeddableEditorOwnerBase owner )
		{
			return this.CreateEditorWithText_AvoidStackOverflow( owner );
		}
		#endregion //CreateEditorWithText

		#region CreateOwner

		/// <summary>
		/// Returns a new EmbeddableOwner for this editor wrapper.
		/// </summary>
		/// <returns></returns>
		protected override EmbeddableEditorOwnerBase CreateOwner()
		{
			return this.editorOwner;
		}
		#endregion //CreateOwner

		#region Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the control and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">Flag that specified if the method is called from the dispose method.</param>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				// Unsubscribes before disposing so the editor holds no reference back to this
				// control.
				this.editor.TextChanged -= new EventHandler( this.OnEditorTextChanged );
				this.editor.Dispose( );
			}

			base.Dispose(disposing);
		}

		#endregion // Dispose

		#region OnValueChanged

		/// <summary>
		/// Called when the value of the editor has changed.
		/// </summary>
		/// <param name="args">An event args object containing related information.</param>
		/// <remarks>
		/// <p class="body"><b>Note: </b>This method is only meaningful when the editor is in edit mode.</p>
		/// </remarks>
		protected override void OnValueChanged(EventArgs args)
		{
			TimeSpanEditor editor = this.Editor as TimeSpanEditor;
			if ( editor.IsInEditMode )
			{
				FormattedTimeSpan? oldValue = this.value;

				// Invalid text leaves the stored value as it was, so the comparison below raises
				// no event for it.
				if ( editor.IsValid )
				{
					object theValue = editor.Value;
					// An empty editor clears the value only when Nullable; otherwise GetValue
					// turns null into the default value.
					if ( theValue	 == null && this.Nullable )
						this.value = null;
					else
					{
						TimeSpan timeSpan = DefaultValue.TimeSpan;
						TimeSpanFormat format = DefaultValue.Format;
						GetValue( theValue, out timeSpan, out format );
						this.value = new FormattedTimeSpan( timeSpan, format );
					}
				}

				// only fire the valuechanged if the value has changed this can happen
				// if the value is programatically changed in the TextChanged event for example
				//
				if ( ! object.Equals( oldValue, this.value ) )
					this.FireValueChanged(args);
			}
		}

		#endregion // OnValueChanged

		/// <summary>
		/// Called before the control exits edit mode. You can cancel out of the edit mode by setting the Cancel property 
		/// of the BeforeExitEditModeEventArgs to true
		/// </summary>
		/// <param name="args">An instance of the BeforeExitEditModeEventArgs</param>
		protected override void OnBeforeExitEditMode(BeforeExitEditModeEventArgs args)
		{
			// The base handler runs first so its Cancel takes precedence and skips validation.
			base.OnBeforeExitEditMode( args );

			if ( ! args.Cancel )
			{
				// Use CurrentEditText which is the text as typed in.
				//
				string theText = this.editor.CurrentEditText;

				bool retainFocus = true;
				// Validates the raw typed text, not the formatted text, so partial or malformed
				// input is caught.
				bool valid = this.Validate( theText, true, out retainFocus );

				// An invalid entry keeps the editor in edit mode only if the ValidationError
				// handler left RetainFocus set.
				args.Cancel = valid ? false : retainFocus;
			}

			if ( args.Cancel )
			{
				// Selects all text while edit mode stays active, so the next keystroke replaces
				// the rejected entry.
				this.editor.TextBox.Select( );
				this.editor.TextBox.SelectAll( );
			}
		}

		/// <summary>
		/// Called when the EndInit method has been invoked on the control.
		/// </summary>
		protected override void OnEndInit()
		{
			base.OnEndInit();

			string theText = string.Empty;

			if ( ((EditorWithText)this.Editor).IsInEditMode )			
				theText = ((EditorWithText)this.Editor).CurrentEditText;
			else
			{
				// Make sure editor text is set correctly after the initialization.
				TimeSpan timeSpan = this.TimeSpan;
				// A Nullable control holding zero shows empty text, since an empty field and a
				// zero interval cannot be told apart.
				theText = this.Nullable && timeSpan == TimeSpan.Zero ? string.Empty
					: TimeSpanEditor.Format( timeSpan, this.Format, this.FormatInfo );
			}

			this.SetText( theText );
		}

		#endregion // Overridden Implementation

		#region Nullable

		/// <summary>
		/// Determines whether the editor can be set to null by the end user. If true, and the editor is empty the Value
		/// property will return null. Default value is False.
        /// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_Nullable")]
		public override bool Nullable
		{
			get
			{
				return base.Nullable;
			}
			set
			{
				bool oldValue = this.Nullable;
				
				if (value == oldValue)
					return;

				base.Nullable = value;

				// When switching to non-nullable, a value below MinValue is raised to the minimum
				// so the control holds an in-range value.
				if ( ! value )
				{
					TimeSpan currentValue = this.TimeSpan;
					if ( currentValue < this.MinValue )
						this.TimeSpan = this.MinValue;
				}
			}
		}

		#endregion // Nullable

		#region CanSetText

		/// <summary>
		/// Specifies whether we can set text used for a case when the 
        /// control is empty since we need to skip the setting of the text.
        /// Value of the timespan editor should be based off of the TimeSpan and Format not off of the value of
        /// the Text property. We need to still store off the Text so we can restore 
        /// it in exit edit mode in case the value of the text is invalid.
		/// </summary>
		internal override bool CanSetText
		{
			get
			{
				// Returning false keeps the value driven by TimeSpan and Format rather than by the
				// text.
				return false;
			}
		}

		#endregion // CanSetText

		#region TimeSpan

		/// <summary>
		/// Sets/gets a TimeSpan value for the editor.
		/// </summary>
        [Editor("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Data")]
        [TypeConverter("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeConverter, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_TimeSpan")]
		public TimeSpan TimeSpan
		{
			get
			{
				return this.value == null ? TimeSpan.Zero : this.value.Value.TimeSpan;
			}
			set
			{
				TimeSpan timeSpan = this.TimeSpan;
				TimeSpanFormat format = this.Format;

				// Do nothing if the value hasn't changed.
				//
				if ( value != timeSpan )
				{
					#region Validation checks.
					bool valueIsNull = this.ValueIsNull;
					VerifyValue( value, this.MinValue, this.MaxValue, valueIsNull, "TimeSpan" );
					#endregion // Validation checks.
					
					#region Update editor and notify TimeSpan property change
					// Routed through Value so the edit-mode and ValueChanged handling is shared;
					// the current Format is kept.
					this.Value = new FormattedTimeSpan( value, format );
					this.NotifyPropChange( PropertyID.TimeSpan );
					#endregion // Update editor and notify TimeSpan property change
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TimeSpan"/> should be persisted.
		/// </summary>
		/// <seealso cref="TimeSpan"/>
		/// <seealso cref="ResetTimeSpan"/>
		protected bool ShouldSerializeTimeSpan()
		{
			return this.TimeSpan != System.TimeSpan.Zero;
		}

		/// <summary>
		/// Resets the <see cref="TimeSpan"/> to its default value.
		/// </summary>
		/// <seealso cref="TimeSpan"/>
		/// <seealso cref="ShouldSerializeTimeSpan"/>
		public void ResetTimeSpan()
		{
			bool dirtyElement = false;
			if ( this.value != null )
			{
				// Redraw and notify only when the stored interval actually was non-zero.
				dirtyElement = this.value.Value.TimeSpan != TimeSpan.Zero;
				// A non-nullable control resets to MinValue, a Nullable one to zero; an empty
				// control is left empty.
				TimeSpan timeSpan = this.Nullable ? TimeSpan.Zero : this.MinValue;
				this.value = new FormattedTimeSpan( timeSpan, this.Format );
			}

			if ( dirtyElement )
			{
				this.DirtyElement( );
				this.NotifyPropChange( PropertyID.TimeSpan );
			}
		}

		#endregion // TimeSpan

		#region Format

		/// <summary>
		/// Gets/sets the format used to display the TimeSpan value.
		/// </summary>
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_Format")]
		[LocalizedCategory("LC_Data")]
		public TimeSpanFormat Format
		{
			get
			{
                return this.value == null ? DefaultValue.Format : this.value.Value.Format;
			}
			set
			{
				TimeSpan timeSpan = this.value == null ? DefaultValue.TimeSpan : this.value.Value.TimeSpan;
				TimeSpanFormat format = this.value == null ? DefaultValue.Format : this.value.Value.Format;
				if ( value != format )
				{
					#region Update editor and notify Format property change
					// Routed through Value so the edit-mode and ValueChanged handling is shared;
					// an empty control gets the default interval with the new format.
					this.Value = new FormattedTimeSpan( timeSpan, value );
					this.NotifyPropChange( PropertyID.Format );
					#endregion // Update editor and notify Format property change
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Format"/> should be persisted.
		/// </summary>
		/// <seealso cref="Format"/>
		/// <seealso cref="ResetFormat"/>
		protected bool ShouldSerializeFormat()
		{
			return this.Format != DefaultValue.Format;
		}

		/// <summary>
		/// Resets the <see cref="Format"/> to its default value.
		/// </summary>
		/// <seealso cref="Format"/>
		/// <seealso cref="ShouldSerializeFormat"/>
		public void ResetFormat()
		{
			this.Format = DefaultValue.Format;
		}

		#endregion // Format

		#region FormatInfo
		/// <summary>
		/// Returns a FormatInfo object defining the culture for formatting the time span value.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_FormatInfo")]
		[LocalizedCategory("LC_Data")]
		public TimeSpanFormatInfo FormatInfo
		{
			get
			{	
				// Created on first access and subscribed for changes, so formatting updates redraw
				// the control.
				if ( this.formatInfo == null )
				{
					this.formatInfo = new TimeSpanFormatInfo( );
					this.formatInfo.SubObjectPropChanged += new PropChangeEventHandler ( this.SubObjectPropChangeHandler );
				}

				return this.formatInfo;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="FormatInfo"/> should be persisted.
		/// </summary>
		/// <seealso cref="FormatInfo"/>
		/// <seealso cref="ResetFormatInfo"/>
		protected bool ShouldSerializeFormatInfo( )
		{
			// Checks the field, not the property, so asking never creates the object.
			return this.formatInfo != null && formatInfo.ShouldSerialize();
		}

		internal bool HasFormatInfo
		{
			get
			{
				return this.ShouldSerializeFormatInfo();
			}
		}

		/// <summary>
		/// Resets the <see cref="FormatInfo"/> to its default value.
		/// </summary>
		/// <seealso cref="FormatInfo"/>
		/// <seealso cref="ShouldSerializeFormatInfo"/>
		public void ResetFormatInfo( )
		{
			// Checks the field so resetting never creates the object just to reset it.
			if ( this.formatInfo != null )
				this.FormatInfo.Reset( );
		}
		#endregion // FormatInfo

		#region SpinButtonVisible

		/// <summary>
		/// Determines the visibility of the spin button.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_SpinButtonVisible")]
		public bool SpinButtonVisible
		{
			get
			{
				return ( this.Editor as TimeSpanEditor ).SpinButtonVisible;
			}
			set
			{
				bool oldValue = this.SpinButtonVisible;

				TimeSpanEditor editor = this.Editor as TimeSpanEditor;
				// The embedded editor from ProvidedTimeSpanEditor is kept in step so both show the
				// same button.
				editor.SpinButtonVisible = value;
				
				// Make sure property on the provided editor is in sync with the one on this editor.
				if ( null != this.providedEditor )
					this.providedEditor.SpinButtonVisible = value;

				if ( value != oldValue )
					this.NotifyPropChange( PropertyID.SpinButtonVisible );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="SpinButtonVisible"/> should be persisted.
		/// </summary>
		/// <seealso cref="SpinButtonVisible"/>
		protected bool ShouldSerializeSpinButtonVisible()
		{
			// SpinButtonVisible defaults to true so serialize
			// it whenever it is false.
			return ! this.SpinButtonVisible;
		}
		#endregion // SpinButtonVisible

		#region SpinButtonAlignment

		/// <summary>
		/// SpinButton location.
		/// </summary>
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_SpinButtonAlignment")]
		[LocalizedCategory("LC_Behavior")]
		public ButtonAlignment SpinButtonAlignment
		{
			get
			{
				return ( this.Editor as TimeSpanEditor ).SpinButtonAlignment;
			}

			set
			{
				ButtonAlignment oldValue = this.SpinButtonAlignment;

				TimeSpanEditor editor = this.Editor as TimeSpanEditor;
				editor.SpinButtonAlignment = value;
				
				// Make sure property on the provided editor is in sync with the one on this editor.
				if ( null != this.providedEditor )
					this.providedEditor.SpinButtonAlignment = value;

				if ( value != oldValue )
					this.NotifyPropChange( PropertyID.SpinButtonAlignment );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="SpinButtonAlignment"/> should be persisted.
		/// </summary>
		/// <seealso cref="SpinButtonAlignment"/>
		protected bool ShouldSerializeSpinButtonAlignment()
		{
			return this.SpinButtonAlignment != default( ButtonAlignment );
		}
		#endregion // SpinButtonAlignment

		#region MinValue

		/// <summary>
		/// Specifies the minimum value to accept.
        /// </summary>
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_MinValue")]
		[LocalizedCategory("LC_Data")]
        [TypeConverter("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeConverter, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
        [Editor("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public TimeSpan MinValue
		{
			get
			{
				return this.minValue;
			}
			set
			{
				if ( value != this.minValue )
				{
					// Only the lower bound of the editor is checked; a MinValue above MaxValue is
					// not rejected here.
					if ( value < TimeSpanEditor.MinValue )
						throw new ArgumentOutOfRangeException( "LD_UltraTimeSpanEditor_Exception_InvalidMinValue" );

					this.minValue = value;

					bool valueIsNull = this.ValueIsNull;

					// If the value is less than the new min value then update the value to be equal to the new min value.
					//
					if ( ! valueIsNull && this.TimeSpan < this.minValue )
						this.Value = this.minValue;

					this.NotifyPropChange( PropertyID.MinValue );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MinValue"/> should be persisted.
		/// </summary>
		/// <seealso cref="MinValue"/>
		/// <seealso cref="ResetMinValue"/>
		protected bool ShouldSerializeMinValue()
		{
			return this.MinValue != TimeSpanEditor.MinValue;
		}

		/// <summary>
		/// Resets the <see cref="MinValue"/> to its default value.
		/// </summary>
		/// <seealso cref="MinValue"/>
		/// <seealso cref="ShouldSerializeMinValue"/>
		public void ResetMinValue()
		{
			this.MinValue = TimeSpanEditor.MinValue;
		}

		#endregion // MinValue

		#region MaxValue

		/// <summary>
		/// Specifies the maximum value to accept.
		/// </summary>
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_MaxValue")]
		[LocalizedCategory("LC_Data")]
        [TypeConverter("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeConverter, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
        [Editor("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public TimeSpan MaxValue
		{
			get
			{
				return this.maxValue;
			}
			set
			{
				if ( value != this.maxValue )
				{
					// Only the upper bound of the editor is checked; a MaxValue below MinValue is
					// not rejected here.
					if ( value > TimeSpanEditor.MaxValue )
						throw new ArgumentOutOfRangeException( "LD_UltraTimeSpanEditor_Exception_InvalidMaxValue" );

					this.maxValue = value;

					bool valueIsNull = this.ValueIsNull;

					// If the value is greater than the new max value then 
					// update the value to be equal to the new max value
					if ( ! valueIsNull && this.TimeSpan > this.maxValue )
						this.Value = this.maxValue;

					this.NotifyPropChange( PropertyID.MaxValue );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MaxValue"/> should be persisted.
		/// </summary>
		/// <seealso cref="MaxValue"/>
		/// <seealso cref="ResetMaxValue"/>
		protected bool ShouldSerializeMaxValue()
		{
			return this.MaxValue != TimeSpanEditor.MaxValue;
		}

		/// <summary>
		/// Resets the <see cref="MaxValue"/> to its default value.
		/// </summary>
		/// <seealso cref="MaxValue"/>
		/// <seealso cref="ShouldSerializeMaxValue"/>
		public void ResetMaxValue()
		{
			this.MaxValue = TimeSpanEditor.MaxValue;
		}

		#endregion // MaxValue

		#region About

        /// <summary>
        /// Opens the AboutBox for Infragistics components (Design-Time only).
        /// </summary>
        [LocalizedCategory("LC_Design")]
        [LocalizedDescription("LD_UltraTextEditor_P_About")]
        [Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor))]
        [DesignOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ParenthesizePropertyName(true)]
        public object About
        {
            get
            {
                return null;
            }
        }
		#endregion About

		#region IUltraLicensedComponent Members

		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}
		#endregion // IUltraLicensedComponent Members

		#region IProvidesEmbeddableEditor Members

		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get
			{
                return this.ProvidedTimeSpanEditor;
			}
		}

        internal TimeSpanEditor ProvidedTimeSpanEditor
        {
            get
            {
				// This is a second editor, separate from the control's own, for use inside other
				// controls; it shares the control's owner.
				if ( null == this.providedEditor )
					this.providedEditor = new TimeSpanEditor( this.EditorOwner );

				// Resynced on every access because spin visibility can change before the editor is
				// requested.
				this.SyncEditorProperties( );
				return this.providedEditor;
            }
        }

		#endregion IProvidesEmbeddableEditor Members

		#region Base Class Overrides

		#region OnSubObjectPropChange

		/// <summary>
		/// Called when a notification is received from a sub-object such as an appearance.
		/// </summary>
		/// <param name="propChangeInfo">Provides information about the notification.</param>
		protected override void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
		{
			// check to see if this notification came from the format info object 
			// because, if it did, all we will want to do is redraw
			if (propChangeInfo.Source == this.formatInfo )
			{
				this.DirtyElement();
				this.NotifyPropChange( PropertyID.FormatInfo );
			}

			base.OnSubObjectPropChange(propChangeInfo);
		}

		#endregion // OnSubObjectPropChange

		#region DirtyElement

		private void DirtyElement()
		{
			// The element may not exist yet before the handle is created, so the redraw is skipped
			// then.
			UIElement ue = this.UIElement;
			if ( null != ue )
				ue.DirtyChildElements( true );
		}

		#endregion // DirtyElement

		#endregion // Base Class Overrides

		#region Methods

		internal bool Validate( string text, bool fireEvent, out bool retainFocus )
		{
			retainFocus = true;

			string formattedValue = null;
			// formattedValue is filled only as output for the event arguments; the stored value is
			// not changed here.
			TimeSpanEditorInvalidValueReason failureReason = TimeSpanEditor.Validate( text, this.FormatInfo, this.MinValue, this.MaxValue, this.Nullable, ref formattedValue );
			if ( failureReason != TimeSpanEditorInvalidValueReason.None )
			{
				TimeSpanEditorValidationErrorEventArgs args = new TimeSpanEditorValidationErrorEventArgs( text, failureReason, formattedValue );
				
				// Then fire the ValidationError event.
				this.OnValidationError( args );

				// The message box appears only when a handler asks for it through PromptUser.
				if ( args.PromptUser )
					UltraMessageBox.UltraMessageBoxManager.Show( args.Message, args.MessageBoxTitle, MessageBoxButtons.OK, args.MessageBoxIcon );

				retainFocus = args.RetainFocus;
				// Returns false on any failure; the caller decides from retainFocus whether to
				// stay in edit mode.
				return false;
			}

			return true;
		}

		#endregion // Methods
    }
	#endregion // UltraTimeSpanEditor
}
