using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Shared;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A UltraNumericEditor control.
	/// </summary>
	/// <remarks>
	/// <p class="body">The UltraNumericEditor is a control that allows users to enter numeric values (specifically double, integer and decimal) in the format described by the Windows regional settings. The user enters the values by simply keying them in.
	/// </p>
	/// <p><b>Note: </b>In the case when a CultureInfo was set through the <see cref="UltraNumericEditorBase.FormatProvider"/> property, the UltraNumericEditor takes this format instead of the Windows regional settings.
	/// </p>
	/// </remarks>
	[ DefaultProperty( "Value" ),
	DefaultEvent( "ValueChanged" ) , 
	ToolboxItem(true) , 
	ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraNumericEditor.png"),
	Infragistics.Shared.UltraLicense("UltraNumericEditor") , 
	LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider)) ,
	Designer("Infragistics.Win.UltraWinEditors.UltraNumericEditorDesigner, Fensarix.Win.v"+ AssemblyVersion.Version + ".Design, Version=" + AssemblyVersion.VersionWithPublicKeyToken,typeof(IDesigner)) , 
	LocalizedDescription("LD_UltraNumericEditor") ,
	DefaultBindingProperty("Value")
	]
	public class UltraNumericEditor : UltraNumericEditorBase, Infragistics.Shared.IUltraLicensedComponent, IEditType
	{
		private const NumericType	defaultNumericType           = NumericType.Integer;
		private const int			defaultMinValue              = int.MinValue;
		private const int			defaultMaxValue              = int.MaxValue;
		private const int			defaultValue                 = 0;
		private const bool			defaultNullable              = false;

		#region Member Variables

		private			Infragistics.Shared.UltraLicense		license;
		private			NumericType	numericType= defaultNumericType;
		protected		object		controlMinValue = defaultMinValue;
		protected		object		controlMaxValue = defaultMaxValue;
		private			bool		nullable =defaultNullable;
		private			string		nullText = string.Empty;

		#endregion Member Variables
        
		#region Constructors / Destructors

		/// <summary>
		/// Constructor for the UltraNumericEditor control.
		/// </summary>
		public UltraNumericEditor() : base()
		{
			// A missing license file is swallowed so the control can still be constructed; license
			// then stays null.
			try
			{
				license=LicenseManager.Validate( typeof( UltraNumericEditor ), this ) as Infragistics.Shared.UltraLicense;
			}				
			catch ( System.IO.FileNotFoundException )
			{
			}
		}

		#endregion Constructors / Destructors

		/// <summary>
		/// Gets or sets the Type of value that is displayed by the control.
		/// </summary>
		[ LocalizedCategory("LC_Behavior"),          
		LocalizedDescription("LD_UltraNumericEditor_P_NumericType") ,
		RefreshProperties(RefreshProperties.All)
		]
		public NumericType NumericType
		{
			get
			{
				return this.numericType;
			}
			set
			{
				// Setting the same type again is a no-op, so no mask check or change notification
				// happens.
				if ( this.numericType != value )
				{
					// If we've already initialized and there is a mask, we need to validate that the mask 
					// can work with the new datatype.
					//
					if (!this.IsInitializing && this.MaskInput != null && this.MaskInput.Length > 0)
					{
						// Maps the requested NumericType to the CLR type the mask validator checks
						// against; any type other than Double or Decimal is treated as int.
						Type newDataType = typeof(int);
						if (value == NumericType.Double)
							newDataType = typeof(double);
						else if (value == NumericType.Decimal)
							newDataType = typeof(decimal);

						// verify the new mask will work with the new datatype
						if (!EditorWithMask.IsMaskValidForDataType(newDataType, this.MaskInput, this.FormatProvider as System.Globalization.CultureInfo))
							throw new ArgumentException(SR.GetString("LER_UltraNumericEditor_NumericType_Exception"));
					}

                    // The field is only assigned after the mask check passes, so a rejected type
                    // leaves the control unchanged.
                    this.numericType = value; 
					this.mainElement.DirtyChildElements();
					this.NotifyPropChange((PropertyID)PropertyIds.NumericType);
				}
			}
		}
        
		/// <summary>
		/// Gets or sets the data pattern used while rendering the value as well as entering the value.
		/// </summary>
		[ 
		LocalizedCategory("LC_Behavior"), 
		
		Editor(typeof(MaskUITypeEditor), typeof(UITypeEditor)),
		TypeConverter(typeof(MaskTypeConverter)),
		LocalizedDescription("LD_UltraNumericEditorBase_P_MaskInput")
		]
		public override string MaskInput
		{
			get
			{
				return base.MaskInput;
			}
			set
			{
				// Reset the mask if the value is null or its length is 0
				if (string.IsNullOrEmpty(value))
				{
					// A null or empty mask falls back to the default mask rather than being stored
					// as empty.
					this.ResetMaskInput();
					return;
				}				

				// When the mask is serialized we may not have the numerictype to verify against 
				// if the type was serialized after the mask if the mask was set in code.
				//
				if (!this.IsInitializing)
				{				
					// Same NumericType-to-type mapping as the NumericType setter; the two must
					// stay in step or a mask could pass one check and fail the other.
					Type newDataType = typeof(int);
					if (this.NumericType == NumericType.Double)
					{
						newDataType = typeof(double);
					}
					else if (this.NumericType == NumericType.Decimal)
					{
						newDataType = typeof(decimal);
					}

					// verify the new mask will work with the new datatype
					if (!EditorWithMask.IsMaskValidForDataType(newDataType, value, this.FormatProvider as System.Globalization.CultureInfo))
					{
						throw new ArgumentException(SR.GetString("LER_UltraNumericEditor_MaskInput_Exception"));
					}
				}
				// Store the new value
				base.MaskInput = value;
			}
		}

        /// <summary>
        /// Returns or sets the object containing the currently entered numeric value. 
        /// </summary>
        /// <remarks>
        /// <p class="body">The Value property determines the value displayed in the control. Not all values are supported, as the value is constrained to the range of values defined by the <see cref="P:Infragistics.Win.UltraWinEditors.UltraNumericEditor.MaxValue">MaxValue</see> and <see cref="P:Infragistics.Win.UltraWinEditors.UltraNumericEditor.MinValue">MinValue</see> properties. The end user can also set the value by modifying the contents of the numeric edit window. The Value property has a default value of <b>0</b> if the <see cref="P:Infragistics.Win.UltraWinEditors.UltraNumericEditor.Nullable">Nullable</see> property is set to false. Otherwise the default value is the <see cref="P:Infragistics.Win.UltraWinEditors.UltraNumericEditor.NullText">NullText</see> property. If <See cref="P:Infragistics.Win.UltraWinEditors.UltraNumericEditor.Nullable">Nullable</see> property is set to false and the user tries to remove or invalidate the editor value an exception will be thrown.
        /// </p>        
        /// <p class="body">The property is bindable and its value may be accessed in design and code using a data source/member construct rather than directly setting or getting the property value. The type of the property depends on the <see cref="P:Infragistics.Win.UltraWinEditors.UltraNumericEditor.NumericType">NumericType</see> property. If type is set to Double than the Integer values will be converted to Doubles before assigning them to the value of the control.
        /// </p>
        /// <p class="body">When the UltraNumericEditor is in edit mode (has focus), get operations on the Value property will return the Value of the underlying <see cref="T:Infragistics.Win.EditorWithMask">EditorWithMask</see> editor rather than the the Value property. This could lead to a situation where invalid values (based on the contents of the display) would be returned in order to assure that data is not lost due to an exception related to typing errors early in the input process. Should an invalid entry be present when the user attempts to exit edit mode, the Value will attempt to restore the last valid value and display an exception. 
        /// </p>
        /// <p class="body">If there are invalid characters in the buffer when users exit edit mode will not lose the buffer contents. Before exiting, the mask clipboard is cleared, the caret is moved to the beginning of the mask and any prompt/delimiters that were present in the buffer are moved to the clipboard. This allows the end user to type the buffer contents and have them succeed in being placed into the Value property. If there is an exception when exiting edit mode, the exception event will be raised with the operation parameter set to OperationCancelled.
        /// </p>
        /// <p class="body">To determine this value at any given time while your application is running, simply use code to retrieve the property. The <see cref="P:Infragistics.Win.UltraWinEditors.UltraNumericEditor.Value">Value</see> property value can also be selected without using any code at design time.  Clicking the arrow button next to the Value property in the Properties Window will display a numeric editor. Select the desired Value property by scrolling with the arrow and clicking on it.
        /// </p>
		/// <p class="body"><b>Note: </b>If the property is set through code with a value which is outside the range (specified by MinValue and MaxValue) then an exception will be thrown. 
		/// </p>
        /// </remarks>
        [
        TypeConverter(typeof(StringConverter)),
        Bindable(true),
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraNumericEditor_P_Value") ,
		]
        public Object Value
		{
            get
			{
				// Outside edit mode the stored value is coerced to the CLR type of the current
				// NumericType, e.g. an int 5 stored before switching to Double is returned as 5.0.
				// In edit mode the raw value is returned unchanged.
				if ( this.EditorWithMask.IsInEditMode == false && this.editorValue != DBNull.Value && this.editorValue != null )
				{
					// A failed conversion is ignored and the unconverted stored value is returned
					// instead.
					try 
					{
						if ( this.NumericType == NumericType.Double && this.editorValue.GetType( ) != typeof( double ) )
						{
							return System.Convert.ToDouble( this.editorValue );
						}
						else if ( this.NumericType == NumericType.Integer && this.editorValue.GetType( ) != typeof( int ) )
						{
							return System.Convert.ToInt32( this.editorValue );
						}
						else if ( this.NumericType == NumericType.Decimal && this.editorValue.GetType( ) != typeof( decimal ) )
						{
							return System.Convert.ToDecimal( this.editorValue );
						}
					}
					catch
					{
					}
				}
				return this.editorValue;
			}
			set
			{
                // In edit mode neither the range check nor the string conversion runs; the value
                // is passed straight to the editor.
                if ( this.Editor.IsInEditMode )
                {
					// if we are in edit mode then just set the editor value
					// and that is it
					//
					if ( isProcessingEditorValueChanged == false )
						this.Editor.Value = value;

					this.editorValue = value;
				}
				else
				{
					// Only a real change proceeds, so setting an equal value raises no
					// ValueChanged. Equals compares boxed types too, so int 5 and double 5.0 count
					// as different.
					if ( (value == null && this.editorValue != null) || 
						 (value != null && value.Equals( this.editorValue ) == false) )
					{
						//need to convert value when it's a string and nullable
						if ( value is string )
						{
							// An empty string becomes null only when Nullable is true; otherwise
							// it goes to parsing, which throws for an empty string.
							if ( (string)value == string.Empty && this.Nullable == true )
								value = null;
							else
							{
								object objectValue;
								if ( this.ConvertStringToNumericValue( value as string, out objectValue ) == true )
								{
									value = objectValue;
								}
								else
								{
									throw new InvalidCastException( SR.GetString("LER_Exception_1", value.GetType().ToString() ) );
								}
							}
						}

						// verify the value is withn the min-max range
						if ( this.IsValueWithinMinMaxRange( value ) == false )
						{
							throw new Exception( SR.GetString("LE_V2_Exception_4" ) );
						}
				
						// store the new value
						this.editorValue = value;

						// Since we are not in edit mode select all the contents of the editor
						// when we get focus
						//
						this.selectAllInGotFocus = true;
                        
						// notify listeners property is changed
						//
						if ( this.Editor.IsInEditMode == false )
							this.FireValueChanged( new EventArgs() );
						else if ( this.isProcessingEditorValueChanged == false )
							this.Editor.Value = this.editorValue;
						// The element tree is rebuilt and re-verified at once so the new value is
						// shown without waiting for the next layout pass.
						if (this.UIElement != null)
						{
							this.UIElement.DirtyChildElements(true);
							this.UIElement.VerifyChildElements(true);
						}

						this.NotifyPropChange( (PropertyID)PropertyIds.Value );
					}
				}
			}
		}

        /// <summary>
		/// Returns or sets an object containing the minimum value a end user can specify in the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">The MinValue property specifies the minimum value the end user can specify in the control. It is also used to determines the lower limit for the <see cref="P:Infragistics.Win.UltraWinEditors.UltraNumericEditor.Value">Value</see> property. The MinValue property has a default value of <b>Int.MinValue</b>.
        /// </p>
        /// <p class="body">The MinValue is converted to the appropriate value based on the NumericType property, and the resulting value will then be constrained by the Min and Max values for the corresponding data type. Underlying masked edit will assures the values are represented appropriately for their data type (e.g. a value of 1.234 will become 1.23 if the editor's numeric type is integer). The value will become what the user typed if not well formed and the editor loses focus or the next edit function (if FocusExit is not CommitValue) is done.
		/// </p>
        /// </remarks>
		[
		TypeConverter(typeof(StringConverter)),
		LocalizedCategory("LC_Behavior"),          
		LocalizedDescription("LD_UltraNumericEditor_P_MinValue") 
		]
        public Object MinValue
		{
            get
			{
				return this.controlMinValue;
			}
			set
			{
				// This compares references of boxed objects, so an equal value in a new box still
				// counts as a change and is stored again.
				if ( value != this.controlMinValue )
				{
					// Strings, such as designer input, are parsed with the current NumericType and
					// FormatProvider; values of other types are stored as given, with no range or
					// type check.
					if ( value is string )
					{
						object objectValue;
						if ( this.ConvertStringToNumericValue( value as string, out objectValue ) == true )
						{
							value = objectValue;
						}
						else
						{
							throw new InvalidCastException( SR.GetString("LER_Exception_2", value.GetType().ToString() ) );
						}
					}
					this.controlMinValue = value;
					this.NotifyPropChange( (PropertyID)PropertyIds.MinValue );
				}
				// Set even when the value is unchanged, so assigning the default still counts as
				// an explicit minimum. MaxValue keeps no such flag.
				this.isMinValueExplicitlySet = true;
			}
		}

		/// <summary>
		/// Returns or sets an object containing the maximum value a end user can specify in the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">The MaxValue property specifies the maximum value the end user can specify in the control. It is also used to determines the upper limit for the <see cref="P:Infragistics.Win.UltraWinEditors.UltraNumericEditor.Value">Value</see> property. The MaxValue property has a default value of <b>Int.MaxValue</b>.
		/// </p>
		/// <p class="body">The MaxValue is converted to the appropriate value based on the NumericType property, and the resulting value will then be constrained by the Min and Max values for the corresponding data type. Underlying masked edit will assures the values are represented appropriately for their data type (e.g. a value of 1.234 will become 1.23 if the editor's numeric type is integer). The value will become what the user typed if not well formed and the editor loses focus or the next edit function (if FocusExit is not CommitValue) is done.
		/// </p>
		/// </remarks>
		[
		TypeConverter(typeof(StringConverter)),
		LocalizedCategory("LC_Behavior"),          
		LocalizedDescription("LD_UltraNumericEditor_P_MaxValue") 
		]
		public Object MaxValue
		{
			get
			{
				return this.controlMaxValue;
			}
			set
			{
				if ( value != this.controlMaxValue )
				{
					if ( value is string )
					{
						object objectValue;
						if ( this.ConvertStringToNumericValue( value as string, out objectValue ) == true )
						{
							value = objectValue;
						}
						else
						{
							throw new InvalidCastException( SR.GetString("LER_Exception_3", value.GetType().ToString() ) );
						}
					}
					this.controlMaxValue = value;
					this.NotifyPropChange( (PropertyID)PropertyIds.MaxValue );
				}
			}
		}

		/// <summary>
		/// Indicates whether or not the Value property may contain a null value. 
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>Nullable: </b> This is the mode where Value is allowed to be null. The <see cref="P:Infragistics.Win.UltraWinEditors.UltraNumericEditor.NullText">NullText</see> property specifies what is displayed in the control (edit window) when in this mode and the Value is null. The default value for the Nullable property is false.
		/// </p>
		/// </remarks>
		[ LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_UltraNumericEditor_P_Nullable"),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public bool Nullable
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
					// Turning Nullable off while the value is empty forces a value: 0 if it lies
					// in range, otherwise MinValue. This goes through the Value setter, so
					// ValueChanged fires.
					if ( this.nullable == false )
					{
						if ( this.editorValue == null || this.editorValue == DBNull.Value )
                        {
						    if ( this.IsValueWithinMinMaxRange( 0 ) )
							    this.Value = 0;
						    else
							    this.Value = this.MinValue;
					    }
					}
					this.mainElement.DirtyChildElements(true);
					this.NotifyPropChange( (PropertyID)PropertyIds.Nullable );
				}
			}
		}

		/// <summary>
		/// Gets or sets the text displayed in the editor area when the Value is null. 
		/// </summary>
		/// <remarks>
		/// <p> When <see cref="P:Infragistics.Win.UltraWinEditors.UltraNumericEditor.Nullable" /> property is set to true then NullText property is observed for the text to be displayed in the editor area.
		/// </p>
		/// <p class="body"><b>Note: </b>If the Nullable property is set to false then the setting of this property will have no affect.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraNumericEditor_P_NullText"),]
		public string NullText
		{
			get
			{
				return this.nullText;
			}
			set
			{ 
				if ( value != this.nullText )
				{
					this.nullText = value;
					this.NotifyPropChange( (PropertyID)PropertyIds.NullText );
				}
			}
		}

		/// <summary>
		/// Gets or sets the increment by which to automatically spin the value up or down respectively when one of the spin buttons in the embedded spin editor is clicked.
		/// </summary>
		/// <remarks>
		/// <p class="body">Set this property to override the increment that is automatically determined by the engine for spinning the value up or down respectively when one of the spin buttons in the embedded spin editor is clicked or when the <see cref="M:Infragistics.Win.UltraWinEditors.UltraNumericEditor.PerformAction(Infragistics.Win.UltraWinEditors.UltraNumericEditorAction)">PerformAction</see> method is called with either the SpinUp or SpinDown enumerator.
		/// </p>
		///	<p class="body">Note that even when set, this value may by ignored if usage of it would result in unexpected behavior based on the <see cref="P:Infragistics.Win.UltraWinEditors.UltraNumericEditor.Value">Value</see> property, <see cref="P:Infragistics.Win.UltraWinEditors.UltraNumericEditor.MinValue">MinValue</see> property or <see cref="P:Infragistics.Win.UltraWinEditors.UltraNumericEditor.MaxValue">MaxValue</see> property, or if the associated data type is an enum with specific valid values (rather than incrementing sequentially).
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraNumericEditor_P_SpinIncrement"),
		TypeConverter( typeof( System.ComponentModel.StringConverter) ),
		DefaultValue(null)]
		public object SpinIncrement
		{
			get { return this.GetEditor().SpinIncrement; }
			set
			{
				EditorWithMask editor = this.GetEditor();

				// Reference comparison of boxed objects, as in MinValue.
				if (value != editor.SpinIncrement)
				{
					if (value is String)
					{
                        // An empty string clears the increment, so the editor falls back to its
                        // own step.
                        if ((string)value == String.Empty)
                            value = null;
                        else
                        {
						    object newNumVal;
						    if (ConvertStringToNumericValue((string)value, out newNumVal) == true)
						    {
							    value = newNumVal;
						    }
						    else
						    {
							    throw new InvalidCastException( SR.GetString("LER_Exception_4", value.GetType().ToString() ) );
						    }
                        }
					}

					editor.SpinIncrement = value;
					// The copy used by an external editor is kept in step with the control's own
					// editor.
					if (this.HasExternalEditor)
						this.EditorCopy.SpinIncrement = value;
					this.NotifyPropChange(Infragistics.Win.UltraWinMaskedEdit.PropertyIds.SpinIncrement);
				}
			}
		}

		/// <summary>
		/// Resets the NumericType property to its default value: NumericType.Integer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNumericType()
		{
			// Unlike the NumericType setter, this neither checks the mask nor sends a change
			// notification.
			this.numericType = NumericType.Integer;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets the Value property to its default value: 0.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValue()
		{
			// Writes the field directly, so no range check and no ValueChanged event happen.
			this.editorValue = defaultValue;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets the MinValue property to its default value: Int.MinValue.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinValue()
		{
			this.controlMinValue = defaultMinValue;
			this.mainElement.DirtyChildElements();
			this.isMinValueExplicitlySet = false;
		}

		/// <summary>
		/// Resets the MaxValue property to its default value: Int.MaxValue.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxValue()
		{
			this.controlMaxValue = defaultMaxValue;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets the Nullable property to its default value: false.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNullable()
		{
			this.nullable = defaultNullable;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets the NullText property to its default value (String.Empty).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNullText()
		{
			this.nullText = String.Empty;
			this.mainElement.DirtyChildElements();
		}
        
        #region ShouldSerialize Methods

        /// <summary>
		/// Called by the designer to determine whether or not to persist the NumericType property.
		/// </summary>
		/// <returns>True if the value of the property has changed from its default value otherwise false.</returns>
		protected bool ShouldSerializeNumericType()
		{
			return this.numericType != defaultNumericType;
		}

		/// <summary>
		/// Called by the designer to determine whether or not to persist the Value property.
		/// </summary>
		/// <returns>True if the value of the property has changed from its default value otherwise false.</returns>
		protected bool ShouldSerializeValue()
		{
			// A null value always differs from the default of 0, so it is persisted.
			if ( this.editorValue == null || this.editorValue == DBNull.Value )
			   return true;
			if ( this.NumericType == NumericType.Integer )
			{
			   int iValue = System.Convert.ToInt32( this.editorValue, this.FormatProvider ); 
			   return iValue != 0;
			}
			if ( this.NumericType == NumericType.Double )
			{
			   double dValue = System.Convert.ToDouble( this.editorValue, this.FormatProvider ); 
			   double dDefault = System.Convert.ToDouble( 0, this.FormatProvider );
			   return dValue != dDefault;
			}
			if ( this.NumericType == NumericType.Decimal )
			{
			   decimal llValue = System.Convert.ToDecimal( this.editorValue, this.FormatProvider ); 
			   decimal llDefault = System.Convert.ToDecimal( 0, this.FormatProvider );
			   return llValue != llDefault;
			}
			return true;
		}

		/// <summary>
		/// Called by the designer to determine whether or not to persist the MinValue property.
		/// </summary>
		/// <returns>True if the value of the property has changed from its default value otherwise false.</returns>
		protected bool ShouldSerializeMinValue()
		{
			// MinValue is converted to the type that matches the NumericType before it is
			// compared with the default.
			if ( this.NumericType == NumericType.Integer )
			   return System.Convert.ToInt32( this.controlMinValue, this.FormatProvider ) != defaultMinValue;
			if ( this.NumericType == NumericType.Double )
			{
				double deffaultIValue = System.Convert.ToDouble( defaultMinValue, this.FormatProvider );
			   return System.Convert.ToDouble( this.controlMinValue, this.FormatProvider ) != deffaultIValue;
			}
			if ( this.NumericType == NumericType.Decimal )
			{
			   decimal llMinValue = System.Convert.ToDecimal( defaultMinValue, this.FormatProvider ); 
			   decimal llControlMinValue = System.Convert.ToDecimal( this.controlMinValue, this.FormatProvider );
			   return llMinValue != llControlMinValue;
			}
			return true;
		}

		/// <summary>
		/// Called by the designer to determine whether or not to persist the MaxValue property.
		/// </summary>
		/// <returns>True if the value of the property has changed from its default value otherwise false.</returns>
		protected bool ShouldSerializeMaxValue()
		{	
			// MaxValue is converted to the type that matches the NumericType before it is
			// compared with the default.
			if ( this.NumericType == NumericType.Integer )
			   return System.Convert.ToInt32( this.controlMaxValue, this.FormatProvider ) != defaultMaxValue;
			if ( this.NumericType == NumericType.Double )
			{
				double defaultIValue = System.Convert.ToDouble( defaultMaxValue, this.FormatProvider ); 
			   return System.Convert.ToDouble( this.controlMaxValue, this.FormatProvider ) != defaultIValue;
			}
			if ( this.NumericType == NumericType.Decimal )
			{
			   decimal llMaxValue = System.Convert.ToDecimal( defaultMaxValue, this.FormatProvider ); 
			   decimal llControlMaxValue = System.Convert.ToDecimal( this.controlMaxValue, this.FormatProvider ); 
			   return llMaxValue != llControlMaxValue;
			}
			return true;
		}

		/// <summary>
	    /// Called by the designer to determine whether or not to persist the Nullable property.
	    /// </summary>
		/// <returns>True if the value of the property has changed from its default value otherwise false.</returns>		
		protected bool ShouldSerializeNullable()
		{
			return this.nullable;
		}

		/// <summary>
		/// Called by the designer to determine whether or not to persist the NullText property.
		/// </summary>
		/// <returns>True if the value of the property has changed from its default value otherwise false.</returns>		
		protected bool ShouldSerializeNullText()
		{
			return this.nullText != String.Empty;
		}

        #endregion ShouldSerialize Methods

        #region Base Class Overrides

        internal protected override bool ConvertStringToNumericValue( string stringVal, out object objectValue )
		{
			// Decimal text is parsed as decimal to keep its precision; Integer and Double are both
			// parsed as double first.
			if ( this.NumericType == NumericType.Decimal )
			{
				if ( this.FormatProvider != null )
					objectValue = Decimal.Parse( stringVal, this.FormatProvider );
				else
					objectValue = Decimal.Parse( stringVal );
			}
			else
			{
				if ( this.FormatProvider != null )
					objectValue = Double.Parse( stringVal, this.FormatProvider );
				else
					objectValue = Double.Parse( stringVal );
			}
			// Parse throws on bad text rather than returning null, so failure reaches the caller
			// as an exception, not as false.
			if ( objectValue == null )
				return false;
			if ( this.NumericType == NumericType.Integer )
				objectValue = Convert.ChangeType( objectValue, typeof(int) );
			if ( objectValue == null )
				return false;
			return true;
		}

		internal protected override bool IsValueWithinMinMaxRange( object val )
		{
			if ( val == null || val == DBNull.Value ) 
				return true;

			// If we have a dataFilter which may supply us with a value that
			// is different than the primary value then we assume the value
			// is out of control.
			//
			if (this.DataFilter != null && (val.GetType() != typeof(int) && val.GetType() != typeof(double)))
				return true;

			// All three values are compared as doubles, so Decimal values past double precision
			// may compare as equal. The null test that follows can never be true, because a boxed
			// double is never null.
			IComparable minValue = Convert.ToDouble( this.InternalMinValue , this.FormatProvider );
			IComparable maxValue = Convert.ToDouble( this.InternalMaxValue, this.FormatProvider  );
			IComparable currentValue = Convert.ToDouble( val, this.FormatProvider );

			if ( minValue == null && maxValue == null ) // not enough info to make a valid comparison
			{
			    return true;
			}
				
			// Both limits are inclusive, e.g. with MinValue 1 and MaxValue 10, both 1 and 10 pass.
			if ( currentValue.CompareTo(minValue) >= 0 && currentValue.CompareTo(maxValue) <=0 )
				return true;

			return false;
		}

        internal protected override void CreateEmbeddableEditorOwner()
		{
			this.embeddableOwner = new NumericEditorOwner( this );
		}

		internal int CompareValues( object arg1, object arg2 ) 
		{
			// Returns 0, meaning equal, when either argument is null or not comparable.
			IComparable x = arg1 as IComparable;
			IComparable y = arg2 as IComparable;
			if ( x != null && y != null )
				return x.CompareTo( y );
			else
				return 0;
		}

        #endregion Base Class Overrides 

        #region Properties

        /// <summary>
		/// Gets the owner of this control.
		/// </summary>
        internal protected override NumericEditorOwnerBase Owner
		{
			get
			{
                // Created lazily, so the owner exists even if it is read before
                // CreateEmbeddableEditorOwner has run.
                if (this.embeddableOwner == null)
					this.embeddableOwner = new NumericEditorOwner( this );
				return this.embeddableOwner;
			}
		}

        internal protected override object InternalValue
        {
			get
			{
				return this.Value;
			}
			set
			{
				this.Value = value;
			}
		}

        internal protected override object InternalMinValue
        {
			get
			{
				return this.MinValue;
			}
		}

        internal protected override object InternalMaxValue
        {
			get
			{
				return this.MaxValue;
			}
		}

        #endregion Properties

  		/// <summary>
		/// About box
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Provides access to the UltraNumericEditor About Box.</p>
		/// </remarks>
		[Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor) ) ]
		[LocalizedDescription("LD_UltraNumericEditor_P_About")]
		[DesignOnly(true)]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ParenthesizePropertyName(true)]
		public object About { get { return null; } }

        #region IUltraLicensedComponent Members

        Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License 
		{
			get { return this.license; }
		}

        #endregion IUltraLicense Members Members

        #region Base class overriden for embeddable editors please see Embeddable_Editors.txt
        
        internal protected override bool GetNullable()
		{
			return this.Nullable;
		}

        internal protected override string GetNullText()
		{
			return this.NullText;
		}

        internal protected override object GetValue()
		{
			return this.Value;
		}

		#endregion Base class overriden for embeddable editors please see Embeddable_Editors.txt

        #region IEditType Members

        System.Type IEditType.EditType
        {
		    get
		    {
                // Decimal is reported as int here, unlike NumericEditorOwner.GetDataType, which
                // returns decimal.
                if (this.NumericType == NumericType.Double)
                    return typeof(double);
                else
                    return typeof(int);
		    }
	    }

        #endregion IEditType Members

        #region CreateComponentRole

        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            return new WinEditorsControlRole(this, 
                StyleUtils.ComponentType.UltraNumericEditor);
        }

        #endregion CreateComponentRole
    }

	/// <summary>
	/// Numeric Editor Owner.
	/// </summary>
	public class NumericEditorOwner : NumericEditorOwnerBase
	{
		/// <summary>
		/// Constructor for the NumericEditorOwner.
		/// </summary>
		/// <param name="control">UltraNumericEditor control.</param>
		public NumericEditorOwner(UltraNumericEditor control) : base( control )
		{
			// The null check runs after the base constructor has already been given the control.
			if ( control == null )
			{
				throw new ArgumentException(SR.GetString("LE_V2_Exception_3"));
			}
			this.control = control;
		}


		/// <summary>
		/// Gets the data type.
		/// </summary>
		/// <param name="ownerContext">Owner's Context object.</param>
		/// <returns>Type.</returns>
		public override Type GetDataType(object ownerContext)
		{
			UltraNumericEditor editor = this.control as UltraNumericEditor;
			if ( editor.NumericType == NumericType.Integer )
			{
				return typeof(int);
			}
			else if ( editor.NumericType == NumericType.Double )
			{
				return typeof(double);
			}
			else if ( editor.NumericType == NumericType.Decimal )
			{
				return typeof(decimal);
			}
			// Falls back to int for any NumericType not handled above.
			return typeof(int);
		}

		/// <summary>
		/// Gets the image list.
		/// </summary>
		/// <param name="ownerContext">Owner's Context object.</param>
		/// <returns>ImageList.</returns>
		public override System.Windows.Forms.ImageList GetImageList(object ownerContext)
		{
			return this.control.ImageList;
		}

		/// <summary>
		/// Gets whether the value is nullable.
		/// </summary>
		/// <param name="ownerContext">Owner's Context object.</param>
		/// <returns>Whether the value is nullable.</returns>
		public override bool IsNullable(object ownerContext)
		{
			UltraNumericEditor control = this.control as UltraNumericEditor;
			if ( control == null )
				return base.IsNullable(ownerContext);
			return control.Nullable;
		}
        
		/// <summary>
		/// Gets the null text, if any.
		/// </summary>
		/// <param name="ownerContext">Owner's Context object.</param>
		/// <param name="nullText">Out parameter. A string which is the null text.</param>
		/// <returns>bool value. Indicates whether nullText has been set.</returns>
		public override bool GetNullText(object ownerContext, out string nullText)
		{
			UltraNumericEditor control = this.control as UltraNumericEditor;
			if ( control == null )
				return base.GetNullText(ownerContext, out nullText);
			nullText = control.NullText;
			return true;
		}
	}
}
