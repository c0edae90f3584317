#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Printing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.AppStyling;

using Infragistics.Win.UltraWinEditors.UltraWinCalc;

#endregion // Using directives

namespace Infragistics.Win.UltraDataGridView
{
    #region UltraCalculatorEditorColumn class

    /// <summary>
    /// Represents a column object in an UltraDataGridView
    /// </summary>
    [ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraCalculatorDropDown.png")]
    public class UltraCalculatorEditorColumn : UltraTextDropDownEditorColumnBase
    {
        #region Private Members

        private UltraCalculatorDropDown ultraCalculatorDropDown;

        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraCalculatorEditorColumn"/> class.
        /// </summary>
        /// <exclude/>
        public UltraCalculatorEditorColumn()
        {
        }//end UltraCalculatorEditorColumn ()

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraCalculatorEditorColumn"/> class.
        /// </summary>
        /// <param name="container">container.</param>
        /// <exclude/>
        public UltraCalculatorEditorColumn(System.ComponentModel.IContainer container)
            : this()
        {
        }//end UltraCalculatorEditorColumn(IContainer)

        #endregion //Constructor

        #region Base Class Overrides

        #region CreateEditor

        /// <summary>
        /// Provides the mechanism for creating a new <see cref="CalcDropDownEditor"/> instance.
        /// </summary>
        /// <returns>A <see cref="CalcDropDownEditor"/></returns>
        protected override EmbeddableEditorBase CreateEditor()
        {
            // The cell editor is the drop-down's own editor, not a separate instance, so every
            // setting forwarded to the drop-down below also shapes how cells edit. Calling this
            // forces the lazy drop-down creation above. The "as" cast yields null if the
            // drop-down's editor is some other type.
            return this.UltraCalculatorDropDown.Editor as CalcDropDownEditor;
        }//end CreateEditor()

        #endregion //CreateEditor

        #region CreateOwner

        /// <summary>
        /// Creates a new instance of an <see cref="ColumnOwner"/> object.
        /// </summary>
        /// <returns>A new instance of type ColumnOwner.</returns>
        protected override UltraColumnBase.ColumnOwner CreateOwner()
        {
            // A ColumnOwner of the nested type below, bound to this column, is supplied to the
            // base class in place of the base owner.
            return new ColumnOwner(this);
        }//end CreateOwner

        #endregion //CreateOwner

        #endregion //Base Class Overrides

        #region Properties

        #region Public Properties

        #region AutoCloseUpOnEquals

        /// <summary>
        /// Return or set whether the CalculatorDropDown closes after the action key is pressed
        /// </summary>
        /// <remarks>
        /// <p class="body">The default value of this property is False.</p>
        /// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_AutoCloseUpOnEquals")]
        [DefaultValue(false)]
        public bool AutoCloseUpOnEquals
        {
            // DefaultValue(false) on this property must match the drop-down's own default. If they
            // differ, the designer writes or resets this property against the wrong baseline.
            get
            {
                return this.UltraCalculatorDropDown.AutoCloseUpOnEquals;
            }
            set
            {
                this.UltraCalculatorDropDown.AutoCloseUpOnEquals = value;
            }
        }//end AutoCloseUpOnEquals

        #endregion //AutoCloseUpOnEquals

        #region AutoDetectDecimalSymbol

        /// <summary>
        /// Return or set whether the Windows regional setting is used when an edit first drops down a calculator
        /// </summary>
        /// <remarks>
        /// <p class="body">The default value of this property is True.</p>
        /// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_AutoDetectDecimalSymbol")]
        [DefaultValue(true)]
        public bool AutoDetectDecimalSymbol
        {
            // DefaultValue(true) must match the drop-down's default for the same reason.
            get
            {
                return this.UltraCalculatorDropDown.AutoDetectDecimalSymbol;
            }
            set
            {
                this.UltraCalculatorDropDown.AutoDetectDecimalSymbol = value;
            }
        }//end AutoDetectDecimalSymbol

        #endregion //AutoDetectDecimalSymbol

        #region AutoDetectGroupSymbol

        /// <summary>
        /// Return or set whether the Windows regional setting is used for the group symbol when an edit first drops down a calculator
        /// </summary>
        /// <remarks>
        /// <p class="body">The default value of this property is True.</p>
        /// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_AutoDetectGroupSymbol")]
        [DefaultValue(true)]
        public bool AutoDetectGroupSymbol
        {
            // DefaultValue(true) must match the drop-down's default for the same reason.
            get
            {
                return this.UltraCalculatorDropDown.AutoDetectGroupSymbol;
            }
            set
            {
                this.UltraCalculatorDropDown.AutoDetectGroupSymbol = value;
            }
        }//end AutoDetectGroupSymbol

        #endregion //AutoDetectGroupSymbol

        #region CalculatorButtons

        /// <summary>
        /// Returns a reference to the <see cref="CalculatorButtonCollection"/> used to supply the buttons on the utility calculator.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorButtons")]
        [Editor(typeof(System.Drawing.Design.UITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CalculatorButtonCollection CalculatorButtons
        {
            get
            {
                // Returns the drop-down's live collection, not a copy, so adding or removing
                // buttons changes the calculator directly. There is no setter; with Content
                // visibility the designer serializes the items, not the reference.
                return this.UltraCalculatorDropDown.Buttons;
            }
        }//end CalculatorButtons

        #endregion  //CalculatorButtons

        #region CalculatorDropDownStyle

        /// <summary>
        /// Gets or sets the style of the calculator drop down. Default is ResetToZero
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> to resize the calculator use the DropDownSize property.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorDropDownStyle")]
        [DefaultValue(CalculatorDropDownStyle.ResetToZero)]
        public CalculatorDropDownStyle CalculatorDropDownStyle
        {
            // DefaultValue(ResetToZero) must match the drop-down's default for the same reason.
            get
            {
                return this.UltraCalculatorDropDown.CalculatorDropDownStyle;
            }
            set
            {
                this.UltraCalculatorDropDown.CalculatorDropDownStyle = value;
            }
        }//end CalculatorDropDownStyle

        #endregion //CalculatorDropDownStyle

        #region CalculatorAppearance

        /// <summary>
        /// This property has no DefaultValue, so the designer relies on the ShouldSerialize and
        /// Reset methods below. They are found by name, so renaming either one breaks persistence
        /// and Reset.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorAppearance")]
        public AppearanceBase CalculatorAppearance
        {
            get
            {
                return this.UltraCalculatorDropDown.CalculatorAppearance;
            }
            set
            {
                this.UltraCalculatorDropDown.CalculatorAppearance = value;
            }
        }//end CalculatorAppearance

        #region public bool ShouldSerializeCalculatorAppearance()

        /// <summary>
        ///  Returns whether the <b>CalculatorAppearance</b> property should be serialized at run-time or design-time.
        /// </summary>
        /// <returns>True if the CalculatorAppearance should be serialized.</returns>
        /// <remarks>
        /// <p class="body">Returns whether the <b>CalculatorAppearance</b> property should be serialized at run-time or design-time.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeCalculatorAppearance()
        {
            // Delegates wholly to the drop-down, so the column persists the appearance only when
            // the drop-down reports it changed.
            return this.UltraCalculatorDropDown.ShouldSerializeCalculatorAppearance();
        }//end ShouldSerializeCalculatorAppearance

        #endregion //ShouldSerializeCalculatorAppearance

        #region public void ResetCalculatorAppearance()

        /// <summary>
        /// Resets the CalculatorAppearance back to its default state.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this method to restore the CalculatorAppearance to its initial settings. This method
        /// is also used by the 
        /// Visual Studio environment at design-time to restore the default value when the user 
        /// right-clicks on the property and selects the Reset option.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCalculatorAppearance()
        {
            this.UltraCalculatorDropDown.ResetCalculatorAppearance();
        }//end ResetCalculatorAppearance

        #endregion //ResetCalculatorAppearance

        #endregion //CalculatorAppearance

        #region CalculatorButtonHotTrackingAppearance

        /// <summary>
        /// This property has no DefaultValue and depends on the name-matched ShouldSerialize and
        /// Reset methods below.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorButtonHotTrackingAppearance")]
        public AppearanceBase CalculatorButtonHotTrackingAppearance
        {
            get
            {
                return this.UltraCalculatorDropDown.CalculatorButtonHotTrackingAppearance;
            }
            set
            {
                this.UltraCalculatorDropDown.CalculatorButtonHotTrackingAppearance = value;
            }
        }//end CalculatorButtonHotTrackingAppearance

        #region public bool ShouldSerializeCalculatorButtonHotTrackingAppearance()

        /// <summary>
        ///  Returns whether the <b>CalculatorButtonHotTrackingAppearance</b> property should be serialized at run-time or design-time.
        /// </summary>
        /// <returns>True if the CalculatorButtonHotTrackingAppearance should be serialized.</returns>
        /// <remarks>
        /// <p class="body">Returns whether the <b>CalculatorButtonHotTrackingAppearance</b> property should be serialized at run-time or design-time.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeCalculatorButtonHotTrackingAppearance()
        {
            return this.UltraCalculatorDropDown.ShouldSerializeCalculatorButtonHotTrackingAppearance();
        }//end ShouldSerializeCalculatorButtonHotTrackingAppearance

        #endregion //ShouldSerializeCalculatorButtonHotTrackingAppearance

        #region public void ResetCalculatorButtonHotTrackingAppearance()

        /// <summary>
        /// Resets the CalculatorButtonHotTrackingAppearance back to its default state.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this method to restore the CalculatorButtonHotTrackingAppearance to its initial settings. This method
        /// is also used by the 
        /// Visual Studio environment at design-time to restore the default value when the user 
        /// right-clicks on the property and selects the Reset option.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCalculatorButtonHotTrackingAppearance()
        {
            this.UltraCalculatorDropDown.ResetCalculatorButtonHotTrackingAppearance();
        }//end ResetCalculatorButtonHotTrackingAppearance

        #endregion //ResetCalculatorButtonHotTrackingAppearance

        #endregion //CalculatorButtonHotTrackingAppearance

        #region CalculatorButtonAppearance

        /// <summary>
        /// Appearance used when drawing the buttons for the utility calculator.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this property to specify the look of the buttons on the utility calculator.</p>
        /// <p class="body">This property is read/write</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorButtonAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase CalculatorButtonAppearance
        {
            get
            {
                return this.UltraCalculatorDropDown.CalculatorButtonAppearance;
            }
            set
            {
                this.UltraCalculatorDropDown.CalculatorButtonAppearance = value;
            }
        }//end CalculatorButtonAppearance

        #region public bool ShouldSerializeCalculatorButtonAppearance()

        /// <summary>
        ///  Returns whether the <b>CalculatorButtonAppearance</b> property should be serialized at run-time or design-time.
        /// </summary>
        /// <returns>True if the CalculatorButtonAppearance should be serialized.</returns>
        /// <remarks>
        /// <p class="body">Returns whether the <b>CalculatorButtonAppearance</b> property should be serialized at run-time or design-time.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeCalculatorButtonAppearance()
        {
            return this.UltraCalculatorDropDown.ShouldSerializeCalculatorButtonAppearance();
        }//end ShouldSerializeCalculatorButtonAppearance

        #endregion //ShouldSerializeCalculatorButtonAppearance

        #region public void ResetCalculatorButtonAppearance()

        /// <summary>
        /// Resets the CalculatorButtonAppearance back to its default state.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this method to restore the CalculatorButtonAppearance to its initial settings. This method
        /// is also used by the 
        /// Visual Studio environment at design-time to restore the default value when the user 
        /// right-clicks on the property and selects the Reset option.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCalculatorButtonAppearance()
        {
            this.UltraCalculatorDropDown.ResetCalculatorButtonAppearance();
        }//end ResetCalculatorButtonAppearance

        #endregion //ResetCalculatorButtonAppearance

        #endregion //CalculatorButtonAppearance

        #region CalculatorEditAppearance

        /// <summary>
        /// This property has no DefaultValue and depends on the name-matched ShouldSerialize and
        /// Reset methods below.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorEditAppearance")]
        public AppearanceBase CalculatorEditAppearance
        {
            get
            {
                return this.UltraCalculatorDropDown.CalculatorEditAppearance;
            }
            set
            {
                this.UltraCalculatorDropDown.CalculatorEditAppearance = value;
            }
        }//end CalculatorEditAppearance

        #region public bool ShouldSerializeCalculatorEditAppearance()

        /// <summary>
        ///  Returns whether the <b>CalculatorEditAppearance</b> property should be serialized at run-time or design-time.
        /// </summary>
        /// <returns>True if the CalculatorEditAppearance should be serialized.</returns>
        /// <remarks>
        /// <p class="body">Returns whether the <b>CalculatorEditAppearance</b> property should be serialized at run-time or design-time.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeCalculatorEditAppearance()
        {
            return this.UltraCalculatorDropDown.ShouldSerializeCalculatorEditAppearance();
        }//end ShouldSerializeCalculatorEditAppearance

        #endregion //ShouldSerializeCalculatorEditAppearance

        #region public void ResetCalculatorEditAppearance()

        /// <summary>
        /// Resets the CalculatorEditAppearance back to its default state.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this method to restore the CalculatorEditAppearance to its initial settings. This method
        /// is also used by the 
        /// Visual Studio environment at design-time to restore the default value when the user 
        /// right-clicks on the property and selects the Reset option.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCalculatorEditAppearance()
        {
            this.UltraCalculatorDropDown.ResetCalculatorEditAppearance();
        }//end ResetCalculatorEditAppearance

        #endregion //ResetCalculatorEditAppearance

        #endregion //CalculatorEditAppearance

        #region CalculatorMemoryDisplayText

        /// <summary>
        /// Returns or sets the prefix text displayed before the memory values on the edit of the utility calculator
        /// </summary>
        /// <remarks>
        /// <p class="body">This indicates the text used before the memory value appears on 
        /// the calculator&apos;s edit control. The default value is the letter &quot;M&quot;.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorMemoryDisplayText")]
        [DefaultValue("M")]
        public string CalculatorMemoryDisplayText
        {
            // DefaultValue("M") must match the drop-down's default for the same reason.
            get
            {
                return this.UltraCalculatorDropDown.CalculatorMemoryDisplayText;
            }
            set
            {
                this.UltraCalculatorDropDown.CalculatorMemoryDisplayText = value;
            }
        }//end CalculatorMemoryDisplayText

        #endregion //CalculatorMemoryDisplayText

        #region CalculatorShowCustomButtons

        /// <summary>
        /// Return or set whether custom buttons are shown on the UltraWinCalc.UltraCalculatorDropDown in addition to the function keys 
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorShowCustomButtons")]
        [DefaultValue(false)]
        public bool CalculatorShowCustomButtons
        {
            // DefaultValue(false) must match the drop-down's default for the same reason.
            get
            {
                return this.UltraCalculatorDropDown.CalculatorShowCustomButtons;
            }
            set
            {
                this.UltraCalculatorDropDown.CalculatorShowCustomButtons = value;
            }
        }//end CalculatorShowCustomButtons

        #endregion //CalculatorShowCustomButtons

        #region CalculatorShowMemoryButtons

        /// <summary>
        /// Return or set whether the Memory buttons are shown on the UltraWinCalc.UltraCalculatorDropDown 
        /// </summary>
        /// <remarks>
        /// <p class="body">Indicates whether the memory buttons (MS, M+, M-, MR, MC) are shown on the utility calculator.
        /// Set this property to True to show the memory buttons and set this property to False to remove the memory buttons 
        /// from the utility calculator.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorShowMemoryButtons")]
        [DefaultValue(true)]
        public bool CalculatorShowMemoryButtons
        {
            // DefaultValue(true) must match the drop-down's default for the same reason.
            get
            {
                return this.UltraCalculatorDropDown.CalculatorShowMemoryButtons;
            }
            set
            {
                this.UltraCalculatorDropDown.CalculatorShowMemoryButtons = value;
            }
        }//end CalculatorShowMemoryButtons

        #endregion //CalculatorShowMemoryButtons

        #region DecimalSymbol

        /// <summary>
        /// Return or set the decimal symbol
        /// </summary>
        /// <remarks>
        /// <p class="body">This indicates the symbol used for the decimal delimiter.
        /// Typical values are the PERIOD (.) or COMMA(,) depending on the language.
        /// You can use  AutoDetectDecimalSymbol to specifies whether the 
        /// <see cref="DecimalSymbol"/> property should be automatically detected.</p>
        /// </remarks>        
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_DecimalSymbol")]
        public string DecimalSymbol
        {
            // This property has no DefaultValue because its default comes from the drop-down.
            // Persistence is decided by ShouldSerializeDecimalSymbol.
            get
            {
                return this.UltraCalculatorDropDown.DecimalSymbol;
            }
            set
            {
                this.UltraCalculatorDropDown.DecimalSymbol = value;
            }
        }//end DecimalSymbol

        #region public bool ShouldSerializeDecimalSymbol()

        /// <summary>
        ///  Returns whether the <b>DecimalSymbol</b> property should be serialized at run-time or design-time.
        /// </summary>
        /// <returns>True if the DecimalSymbol should be serialized.</returns>
        /// <remarks>
        /// <p class="body">Returns whether the <b>DecimalSymbol</b> property should be serialized at run-time or design-time.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeDecimalSymbol()
        {
            return this.UltraCalculatorDropDown.ShouldSerializeDecimalSymbol();
        }//end ShouldSerializeDecimalSymbol

        #endregion //ShouldSerializeDecimalSymbol

        #region public void ResetDecimalSymbol()

        /// <summary>
        /// Resets the 
        /// <see cref="DecimalSymbol"/>
        /// back to its default state.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this method to restore the <see cref="DecimalSymbol"/> to its initial settings. This method
        /// is also used by the 
        /// Visual Studio environment at design-time to restore the default value when the user 
        /// right-clicks on the property and selects the Reset option.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDecimalSymbol()
        {
            this.UltraCalculatorDropDown.ResetDecimalSymbol();
        }//end ResetDecimalSymbol

        #endregion //ResetDecimalSymbol

        #endregion //DecimalSymbol

        #region DigitGrouping

        /// <summary>
        /// Return or set whether a grouping character is used between group sizes
        /// </summary>
        /// <remarks>
        /// <p class="body">This property sets the UltraCalculatorDropDown to use a grouping character between 
        /// digits. The group character is set using <b>GroupSymbol</b> property, and the group size (number of digit 
        /// allowed in each group) is set using <b>GroupSize</b> property. Set this property to True to 
        /// use group separators when displaying the value, False to suppress group separators. The default is True.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_DigitGrouping")]
        [DefaultValue(true)]
        public bool DigitGrouping
        {
            // DefaultValue(true) must match the drop-down's default for the same reason.
            get
            {
                return this.UltraCalculatorDropDown.DigitGrouping;
            }
            set
            {
                this.UltraCalculatorDropDown.DigitGrouping = value;
            }
        }//end DigitGrouping

        #endregion //DigitGrouping

        #region DropDownSize

        /// <summary>
        /// Return or set the size of the dropdown
        /// </summary>
        /// <remarks>
        /// <p class="body">Returns the size of the calculator when the edit drops down the calculator.</p>
        /// </remarks>        
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_DropDownSize")]
        public Size DropDownSize
        {
            // Size is a value type, so the getter returns a copy. Changing a field of the returned
            // Size does not resize the calculator; assign a whole Size instead.
            get
            {
                return this.UltraCalculatorDropDown.DropDownSize;
            }

            set
            {
                this.UltraCalculatorDropDown.DropDownSize = value;
            }
        }//end DropDownSize

        #region protected bool ShouldSerializeDropDownSize()

        /// <summary>
        /// Returns whether this property 
        /// should be persisted. 
        /// </summary>
        /// <returns>True if the DropDownSize should be persisted.</returns>
        /// <remarks>
        /// <p class="body">Use this method to determine whether the 
        /// <b>DropDownSize</b> property should be persisted by the
        /// development environment. This method is used at design-time and run-time.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeDropDownSize()
        {
            // The designer finds this method by name even though it is protected, so it still
            // controls whether DropDownSize is persisted.
            return this.UltraCalculatorDropDown.ShouldSerializeDropDownSize();
        }//end ShouldSerializeDropDownSize

        #endregion //ShouldSerializeDropDownSize

        #region public void ResetDropDownSize()

        /// <summary>
        /// Resets the 
        /// <see cref="DropDownSize"/> property back 
        /// to its default state.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this method to restore the <see cref="DropDownSize"/> to its initial settings. This method
        /// is also used by the 
        /// Visual Studio environment at design-time to restore the default value when the user 
        /// right-clicks on the property and selects the Reset option.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDropDownSize()
        {
            this.UltraCalculatorDropDown.ResetDropDownSize();
        }//end ResetDropDownSize

        #endregion //ResetDropDownSize

        #endregion //DropDownSize

        #region GroupSize

        /// <summary>
        /// Return or set the size of the group set
        /// </summary>
        /// <remarks>
        /// <p class="body">Specifies the number of digits that appear between group separators. 
        /// The grouping symbol is set with the <b>GroupSymbol</b> property.</p>
        /// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_GroupSize")]
        public int GroupSize
        {
            // This property has no DefaultValue and is persisted through the name-matched
            // ShouldSerializeGroupSize and ResetGroupSize methods. Range checks, if any, are left
            // to the drop-down.
            get
            {
                return this.UltraCalculatorDropDown.GroupSize;
            }
            set
            {
                this.UltraCalculatorDropDown.GroupSize = value;
            }
        }//end GroupSize

        #region public bool ShouldSerializeGroupSize()

        /// <summary>
        ///  Returns whether the <b>GroupSize</b> property should be serialized at run-time or design-time.
        /// </summary>
        /// <returns>True if the GroupSize should be serialized.</returns>
        /// <remarks>
        /// <p class="body">Returns whether the <b>GroupSize</b> property should be serialized at run-time or design-time.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeGroupSize()
        {
            return this.UltraCalculatorDropDown.ShouldSerializeGroupSize();
        }//end ShouldSerializeGroupSize

        #endregion //ShouldSerializeGroupSize

        #region public void ResetGroupSize()

        /// <summary>
        /// Resets the 
        /// <see cref="GroupSize"/>
        /// back to its default state.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this method to restore the <see cref="GroupSize"/> to its initial settings. This method
        /// is also used by the 
        /// Visual Studio environment at design-time to restore the default value when the user 
        /// right-clicks on the property and selects the Reset option.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetGroupSize()
        {
            this.UltraCalculatorDropDown.ResetGroupSize();
        }//end ResetGroupSize

        #endregion //ResetGroupSize

        #endregion //GroupSize

        #region GroupSymbol

        /// <summary>
        /// Return or set the grouping symbol  
        /// </summary>
        /// <remarks>
        /// <p class="body"> Sets the character used to group digits of numbers. This string is used with GroupSize to group the digits of numbers.</p>
        /// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_GroupSymbol")]        
        public string GroupSymbol
        {
            // This property has no DefaultValue and is persisted through the name-matched
            // ShouldSerializeGroupSymbol and ResetGroupSymbol methods.
            get
            {
                return this.UltraCalculatorDropDown.GroupSymbol;
            }
            set
            {
                this.UltraCalculatorDropDown.GroupSymbol = value;
            }
        }//end GroupSymbol

        #region public bool ShouldSerializeGroupSymbol()

        /// <summary>
        ///  Returns whether the <b>GroupSymbol</b> property should be serialized at run-time or design-time.
        /// </summary>
        /// <returns>True if the GroupSymbol should be serialized.</returns>
        /// <remarks>
        /// <p class="body">Returns whether the <b>GroupSymbol</b> property should be serialized at run-time or design-time.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeGroupSymbol()
        {
            return this.UltraCalculatorDropDown.ShouldSerializeGroupSymbol();
        }//end ShouldSerializeGroupSymbol

        #endregion //ShouldSerializeGroupSymbol

        #region public void ResetGroupSymbol()

        /// <summary>
        /// Resets the 
        /// <see cref="GroupSymbol"/>
        /// back to its default state.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this method to restore the <see cref="GroupSymbol"/> to its initial settings. This method
        /// is also used by the 
        /// Visual Studio environment at design-time to restore the default value when the user 
        /// right-clicks on the property and selects the Reset option.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetGroupSymbol()
        {
            this.UltraCalculatorDropDown.ResetGroupSymbol();
        }//end ResetGroupSymbol

        #endregion //ResetGroupSymbol

        #endregion //GroupSymbol

        #endregion //Public Properties
        #region Private Properties

        /// <summary>
        /// Every setting, event wiring and the editor itself goes through this getter, so reading
        /// or writing any column setting creates the calculator drop-down on first use. The ten
        /// handlers are attached only inside the null branch, so each is attached exactly once,
        /// however often the property is read. Handlers for all ten calculator events are attached
        /// even when the column has no subscribers of its own; the column's raisers then find no
        /// handler and do nothing.
        /// </summary>
        private UltraCalculatorDropDown UltraCalculatorDropDown
        {
            get
            {
                if (this.ultraCalculatorDropDown == null)
                {
                    // The column creates this drop-down and holds the only reference to it shown
                    // here, so the column is its one source of settings and events.
                    this.ultraCalculatorDropDown = new UltraCalculatorDropDown();
                    // Each forwarder below raises the column's own event with the column as
                    // sender. A handler attached here must have a matching forwarder and event
                    // key, or that calculator event never reaches the column's subscribers.
                    this.ultraCalculatorDropDown.AfterActionButtonPressed += new EventHandler(this.ultraCalculatorDropDown_AfterActionButtonPressed);
                    this.ultraCalculatorDropDown.AfterButtonClicked += new CalculatorButtonEventHandler(this.ultraCalculatorDropDown_AfterButtonClicked);
                    this.ultraCalculatorDropDown.AfterCalculateImmediate += new EventHandler(this.ultraCalculatorDropDown_AfterCalculateImmediate);
                    this.ultraCalculatorDropDown.AfterCalculatePending += new EventHandler(this.ultraCalculatorDropDown_AfterCalculatePending);
                    this.ultraCalculatorDropDown.AfterCalculationComplete += new EventHandler(this.ultraCalculatorDropDown_AfterCalculationComplete);
                    this.ultraCalculatorDropDown.BeforeActionButtonPressed += new BeforeCalculateImmediateEventHandler(this.ultraCalculatorDropDown_BeforeActionButtonPressed);
                    this.ultraCalculatorDropDown.BeforeButtonClicked += new BeforeButtonClickedEventHandler(this.ultraCalculatorDropDown_BeforeButtonClicked);
                    this.ultraCalculatorDropDown.BeforeCalculateImmediate += new BeforeCalculateImmediateEventHandler(this.ultraCalculatorDropDown_BeforeCalculateImmediate);
                    this.ultraCalculatorDropDown.BeforeCalculatePending += new BeforeCalculatePendingEventHandler(this.ultraCalculatorDropDown_BeforeCalculatePending);
                    this.ultraCalculatorDropDown.DefaultCalculationFail += new BeforeDefaultCalculationFailEventHandler(this.ultraCalculatorDropDown_DefaultCalculationFail);
                }
                return this.ultraCalculatorDropDown;
            }
        }//end UltraCalculatorDropDown

        #endregion //Private Properties

        #endregion //Properties
        #region Events

        #region Event Delegation

        /// <summary>
        /// The sender is replaced by the column; subscribers that need the calculator itself cannot
        /// get it from sender.
        /// </summary>
        private void ultraCalculatorDropDown_AfterActionButtonPressed(object sender, EventArgs e)
        {
            this.OnAfterActionButtonPressed(e);
        }//end ultraCalculatorDropDown_AfterActionButtonPressed

        private void ultraCalculatorDropDown_AfterButtonClicked(object sender, CalculatorButtonEventArgs e)
        {
            this.OnAfterButtonClicked(e);
        }//end ultraCalculatorDropDown_AfterButtonClicked

        private void ultraCalculatorDropDown_AfterCalculateImmediate(object sender, EventArgs e)
        {
            this.OnAfterCalculateImmediate(e);
        }//end ultraCalculatorDropDown_AfterCalculateImmediate

        private void ultraCalculatorDropDown_AfterCalculatePending(object sender, EventArgs e)
        {
            this.OnAfterCalculatePending(e);
        }//end ultraCalculatorDropDown_AfterCalculatePending

        private void ultraCalculatorDropDown_AfterCalculationComplete(object sender, EventArgs e)
        {
            this.OnAfterCalculationComplete(e);
        }//end ultraCalculatorDropDown_AfterCalculationComplete

        /// <summary>
        /// Passes the calculator's args object on unchanged, so a subscriber's change to it is
        /// visible to the calculator.
        /// </summary>
        private void ultraCalculatorDropDown_BeforeActionButtonPressed(object sender, OnCalculateImmediateEventArgs e)
        {
            this.OnBeforeActionButtonPressed(e);
        }//end ultraCalculatorDropDown_BeforeActionButtonPressed

        /// <summary>
        /// Passes the calculator's args object on unchanged, so a subscriber's change to it is
        /// visible to the calculator.
        /// </summary>
        private void ultraCalculatorDropDown_BeforeButtonClicked(object sender, OnBeforeButtonClickedEventArgs e)
        {
            this.OnBeforeButtonClicked(e);

        }//end ultraCalculatorDropDown_BeforeButtonClicked

        /// <summary>
        /// Passes the calculator's args object on unchanged, so a subscriber's change to it is
        /// visible to the calculator.
        /// </summary>
        private void ultraCalculatorDropDown_BeforeCalculateImmediate(object sender, OnCalculateImmediateEventArgs e)
        {
            this.OnBeforeCalculateImmediate(e);
        }//end ultraCalculatorDropDown_BeforeCalculateImmediate

        /// <summary>
        /// Passes the calculator's args object on unchanged, so a subscriber's change to it is
        /// visible to the calculator.
        /// </summary>
        private void ultraCalculatorDropDown_BeforeCalculatePending(object sender, OnCalculatePendingEventArgs e)
        {
            this.OnBeforeCalculatePending(e);
        }//end ultraCalculatorDropDown_BeforeCalculatePending

        /// <summary>
        /// Routed to OnDefaultCalculationFail, which raises the DefaultCalcuationFail event.
        /// </summary>
        private void ultraCalculatorDropDown_DefaultCalculationFail(object sender, OnDefaultCalculationFailEventArgs e)
        {
            this.OnDefaultCalculationFail(e);
        }//end ultraCalculatorDropDown_DefaultCalculationFail

        #endregion // Event Delegation

        /// <summary>
        /// These static objects serve only as identity keys into the per-instance Events list. They
        /// are shared by all columns, but each column stores its own handlers under them. Each
        /// event's add, remove and raise must use the same key object; using another key silently
        /// splits the handlers from the raiser.
        /// </summary>
        private static readonly object EVENT_AFTERACTIONBUTTONPRESSED = new object();
        private static readonly object EVENT_AFTERBUTTONCLICKED = new object();
        private static readonly object EVENT_AFTERCALCULATEIMMEDIATE = new object();
        private static readonly object EVENT_AFTERCALCULATEPENDING = new object();
        private static readonly object EVENT_AFTERCALCULATIONCOMPLETE = new object();
        private static readonly object EVENT_BEFOREACTIONBUTTONPRESSED = new object();
        private static readonly object EVENT_BEFOREBUTTONCLICKED = new object();
        private static readonly object EVENT_BEFORECALCULATEIMMEDIATE = new object();
        /// <summary>
        /// Key for BeforeCalculatePending. The add and remove accessors and
        /// OnBeforeCalculatePending all refer to it by this exact field name.
        /// </summary>
        private static readonly object EVENT_BEFORECALUTEBEPENDING = new object();
        /// <summary>
        /// Key for the public DefaultCalcuationFail event and its raiser, OnDefaultCalculationFail.
        /// </summary>
        private static readonly object EVENT_DEFAULTCALCULATIONFAIL = new object();

        #region public event EventHandler AfterActionButtonPressed

        /// <summary>
        /// Occurs after an action button in the UltraCalculatorDropDown sends it value to the default edit
        /// </summary>
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_E_AfterActionButtonPressed")]
        public event EventHandler AfterActionButtonPressed
        {
            add
            {
                // Subscribing does not create the calculator drop-down. Handlers stored here are
                // called only after some other member has created it and it raises
                // AfterActionButtonPressed.
                this.Events.AddHandler(UltraCalculatorEditorColumn.EVENT_AFTERACTIONBUTTONPRESSED, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraCalculatorEditorColumn.EVENT_AFTERACTIONBUTTONPRESSED, value);
            }
        }//end AfterActionButtonPressed

        #endregion //AfterActionButtonPressed

        #region public event CalculatorButtonEventHandler AfterButtonClicked

        /// <summary>
        /// Occurs after any button in the CalculatorDropDown has been clicked
        /// </summary>
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_E_AfterButtonClicked")]
        public event CalculatorButtonEventHandler AfterButtonClicked
        {
            add
            {
                this.Events.AddHandler(UltraCalculatorEditorColumn.EVENT_AFTERBUTTONCLICKED, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraCalculatorEditorColumn.EVENT_AFTERBUTTONCLICKED, value);
            }
        }//end AfterButtonClicked

        #endregion //AfterButtonClicked

        #region public event EventHandler AfterCalculateImmediate

        /// <summary>
        /// Occurs after the calculator has calculated an immediate result
        /// </summary>
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_E_AfterCalculateImmediate")]
        public event EventHandler AfterCalculateImmediate
        {
            add
            {
                this.Events.AddHandler(UltraCalculatorEditorColumn.EVENT_AFTERCALCULATEIMMEDIATE, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraCalculatorEditorColumn.EVENT_AFTERCALCULATEIMMEDIATE, value);
            }
        }//end AfterCalculateImmediate

        #endregion //AfterCalculateImmediate

        #region public event EventHandler AfterCalculatePending

        /// <summary>
        /// Occurs after the calculator has calculated a pending result
        /// </summary>
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_E_AfterCalculatePending")]
        public event EventHandler AfterCalculatePending
        {
            add
            {
                this.Events.AddHandler(UltraCalculatorEditorColumn.EVENT_AFTERCALCULATEPENDING, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraCalculatorEditorColumn.EVENT_AFTERCALCULATEPENDING, value);
            }
        }//end AfterCalculatePending

        #endregion //AfterCalculatePending

        #region public event EventHandler AfterCalculationComplete

        /// <summary>
        /// Occurs after the new value has been returned from the calculator.
        /// </summary>
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_E_AfterCalculationComplete")]
        public event EventHandler AfterCalculationComplete
        {
            add
            {
                this.Events.AddHandler(UltraCalculatorEditorColumn.EVENT_AFTERCALCULATIONCOMPLETE, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraCalculatorEditorColumn.EVENT_AFTERCALCULATIONCOMPLETE, value);
            }
        }//end AfterCalculationComplete

        #endregion //AfterCalculationComplete

        #region BeforeActionButtonPressed

        /// <summary>
        /// Occurs before an action button in the UltraCalculatorDropDown calculator is processed
        /// </summary>
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_E_BeforeActionButtonPressed")]
        public event BeforeCalculateImmediateEventHandler BeforeActionButtonPressed
        {
            add
            {
                this.Events.AddHandler(UltraCalculatorEditorColumn.EVENT_BEFOREACTIONBUTTONPRESSED, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraCalculatorEditorColumn.EVENT_BEFOREACTIONBUTTONPRESSED, value);
            }
        }//end BeforeActionButtonPressed

        #endregion //BeforeActionButtonPressed

        #region BeforeButtonClicked

        /// <summary>
        /// Occurs before any button in the CalculatorDropDown is processed
        /// </summary>
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_E_BeforeButtonClicked")]
        public event BeforeButtonClickedEventHandler BeforeButtonClicked
        {
            add
            {
                this.Events.AddHandler(UltraCalculatorEditorColumn.EVENT_BEFOREBUTTONCLICKED, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraCalculatorEditorColumn.EVENT_BEFOREBUTTONCLICKED, value);
            }
        }//end BeforeButtonClicked

        #endregion //BeforeButtonClicked

        #region public event BeforeCalculateImmediateEventHandler BeforeCalculateImmediate

        /// <summary>
        /// Occurs before the UltraCalculatorDropDown calculator has calculated Output as an immediate result
        /// </summary>
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_E_BeforeCalculateImmediate")]
        public event BeforeCalculateImmediateEventHandler BeforeCalculateImmediate
        {
            add
            {
                this.Events.AddHandler(UltraCalculatorEditorColumn.EVENT_BEFORECALCULATEIMMEDIATE, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraCalculatorEditorColumn.EVENT_BEFORECALCULATEIMMEDIATE, value);
            }
        }//end BeforeCalculateImmediate

        #endregion //BeforeCalculateImmediate

        #region public event BeforeCalculatePendingEventHandler BeforeCalculatePending

        /// <summary>
        /// Occurs before the UltraCalculatorDropDown calculator has calculated a pending result
        /// </summary>
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_E_BeforeCalculatePending")]
        public event BeforeCalculatePendingEventHandler BeforeCalculatePending
        {
            add
            {
                // Must be the same key that OnBeforeCalculatePending reads, or subscribers are
                // never called.
                this.Events.AddHandler(UltraCalculatorEditorColumn.EVENT_BEFORECALUTEBEPENDING, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraCalculatorEditorColumn.EVENT_BEFORECALUTEBEPENDING, value);
            }
        }//end BeforeCalculatePending

        #endregion //BeforeCalculatePending

        #region public event BeforeDefaultCalculationFailEventHandler DefaultCalcuationFail

        /// <summary>
        /// Occurs when a default action invoked a callback and the calculator does not recognize the action.
        /// </summary>
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_E_DefaultCalcuationFail")]
        public event BeforeDefaultCalculationFailEventHandler DefaultCalcuationFail
        {
            add
            {
                // Stored under the key OnDefaultCalculationFail reads, so this event is raised by
                // a method whose name is spelled differently from the event's.
                this.Events.AddHandler(UltraCalculatorEditorColumn.EVENT_DEFAULTCALCULATIONFAIL, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraCalculatorEditorColumn.EVENT_DEFAULTCALCULATIONFAIL, value);
            }
        }//end DefaultCalcuationFail

        #endregion //DefaultCalcuationFail

        #region Event Raisers

        #region protected virtual void OnAfterActionButtonPressed(EventArgs e)

        /// <summary>
        /// Raises the <see cref="AfterActionButtonPressed"/> event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        /// <remarks>
        /// <p class="body">
        /// The OnAfterActionButtonPressed method raises the <see cref="AfterActionButtonPressed"/> event. If you are creating a class derived from UltraCalculatorEditorColumn, calling OnAfterActionButtonPressed before any other code in the event handler will cause the <see cref="AfterActionButtonPressed"/> event to occur first.</p>
        /// <p class="body">This does nothing more than raise the event. If you create an UltraCalculatorEditorColumn derived control and override this method then you will need to call the base class implementation if you want to raise the <see cref="AfterActionButtonPressed"/> event.</p>
        /// <p class="body">
        /// An example of using the OnAfterActionButtonPressed method would be in a class that is derived from UltraCalculatorEditorColumn and you want to raise the <see cref="AfterActionButtonPressed"/> event at a certain time during the execution of your code.</p>
        /// </remarks>
        protected virtual void OnAfterActionButtonPressed(EventArgs e)
        {

            // The handler is looked up when the event is raised, so subscriptions added or removed
            // between raises take effect at once. The "as" cast returns null when nothing is
            // stored under the key, and then nothing is called.
            EventHandler eh = this.Events[UltraCalculatorEditorColumn.EVENT_AFTERACTIONBUTTONPRESSED] as EventHandler;
            if (eh != null)
            {
                // Call the event handler
                eh(this, e);
            }//end if
        }//end OnAfterActionButtonPressed

        #endregion //OnAfterActionButtonPressed

        #region protected virtual void OnAfterButtonClicked(CalculatorButtonEventArgs e)

        /// <summary>
        /// Raises the <see cref="AfterButtonClicked"/> event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        /// <remarks>
        /// <p class="body">
        /// The OnAfterButtonClicked method raises the <see cref="AfterButtonClicked"/> event. If you are creating a class derived from UltraCalculatorEditorColumn, calling OnAfterButtonClicked before any other code in the event handler will cause the <see cref="AfterButtonClicked"/> event to occur first.</p>
        /// <p class="body">This does nothing more than raise the event. If you create an UltraCalculatorEditorColumn derived control and override this method then you will need to call the base class implementation if you want to raise the <see cref="AfterButtonClicked"/> event.</p>
        /// <p class="body">
        /// An example of using the OnAfterButtonClicked method would be in a class that is derived from UltraCalculatorEditorColumn and you want to raise the <see cref="AfterButtonClicked"/> event at a certain time during the execution of your code.</p>
        /// </remarks>
        protected virtual void OnAfterButtonClicked(CalculatorButtonEventArgs e)
        {

            // Same lookup-then-call pattern as above. The args object is the one the calculator
            // raised, passed on unchanged.
            CalculatorButtonEventHandler eh = this.Events[UltraCalculatorEditorColumn.EVENT_AFTERBUTTONCLICKED] as CalculatorButtonEventHandler;
            if (eh != null)
            {
                // Call the event handler
                eh(this, e);
            }//end if
        }//end OnAfterButtonClicked

        #endregion //OnAfterButtonClicked

        #region protected virtual void OnAfterCalculationComplete(EventArgs e)

        /// <summary>
        /// Raises the <see cref="AfterCalculationComplete"/> event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        /// <remarks>
        /// <p class="body">
        /// The OnAfterCalculationComplete method raises the <see cref="AfterCalculationComplete"/> event. If you are creating a class derived from UltraCalculatorEditorColumn, calling OnAfterCalculationComplete before any other code in the event handler will cause the <see cref="AfterCalculationComplete"/> event to occur first.</p>
        /// <p class="body">This does nothing more than raise the event. If you create an UltraCalculatorEditorColumn derived control and override this method then you will need to call the base class implementation if you want to raise the <see cref="AfterCalculationComplete"/> event.</p>
        /// <p class="body">
        /// An example of using the OnAfterCalculationComplete method would be in a class that is derived from UltraCalculatorEditorColumn and you want to raise the <see cref="AfterCalculationComplete"/> event at a certain time during the execution of your code.</p>
        /// </remarks>
        protected virtual void OnAfterCalculationComplete(EventArgs e)
        {

            EventHandler eh = this.Events[UltraCalculatorEditorColumn.EVENT_AFTERCALCULATIONCOMPLETE] as EventHandler;
            if (eh != null)
            {
                // Call the event handler
                eh(this, e);
            }//end if
        }//end OnAfterCalculationComplete

        #endregion //OnAfterCalculationComplete

        #region protected virtual void OnAfterCalculateImmediate(EventArgs e)

        /// <summary>
        /// Raises the <see cref="AfterCalculateImmediate"/> event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        /// <remarks>
        /// <p class="body">
        /// The OnAfterCalculateImmediate method raises the <see cref="AfterCalculateImmediate"/> event. If you are creating a class derived from UltraCalculatorEditorColumn, calling OnAfterCalculateImmediate before any other code in the event handler will cause the <see cref="AfterCalculateImmediate"/> event to occur first.</p>
        /// <p class="body">This does nothing more than raise the event. If you create an UltraCalculatorEditorColumn derived control and override this method then you will need to call the base class implementation if you want to raise the <see cref="AfterCalculateImmediate"/> event.</p>
        /// <p class="body">
        /// An example of using the OnAfterCalculateImmediate method would be in a class that is derived from UltraCalculatorEditorColumn and you want to raise the <see cref="AfterCalculateImmediate"/> event at a certain time during the execution of your code.</p>
        /// </remarks>
        protected virtual void OnAfterCalculateImmediate(EventArgs e)
        {

            EventHandler eh = this.Events[UltraCalculatorEditorColumn.EVENT_AFTERCALCULATEIMMEDIATE] as EventHandler;
            if (eh != null)
            {
                // Call the event handler
                eh(this, e);
            }//end if
        }//end OnAfterCalculateImmediate

        #endregion //OnAfterCalculateImmediate

        #region protected virtual void OnAfterCalculatePending(EventArgs e)

        /// <summary>
        /// Raises the <see cref="AfterCalculatePending"/> event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        /// <remarks>
        /// <p class="body">
        /// The OnAfterCalculatePending method raises the <see cref="AfterCalculatePending"/> event. If you are creating a class derived from UltraCalculatorEditorColumn, calling OnAfterCalculatePending before any other code in the event handler will cause the <see cref="AfterCalculatePending"/> event to occur first.</p>
        /// <p class="body">This does nothing more than raise the event. If you create an UltraCalculatorEditorColumn derived control and override this method then you will need to call the base class implementation if you want to raise the <see cref="AfterCalculatePending"/> event.</p>
        /// <p class="body">
        /// An example of using the OnAfterCalculatePending method would be in a class that is derived from UltraCalculatorEditorColumn and you want to raise the <see cref="AfterCalculatePending"/> event at a certain time during the execution of your code.</p>
        /// </remarks>
        protected virtual void OnAfterCalculatePending(EventArgs e)
        {

            EventHandler eh = this.Events[UltraCalculatorEditorColumn.EVENT_AFTERCALCULATEPENDING] as EventHandler;
            if (eh != null)
            {
                // Call the event handler
                eh(this, e);
            }//end if
        }//end OnAfterCalculatePending

        #endregion //OnAfterCalculatePending
        #region protected virtual void OnBeforeActionButtonPressed(OnCalculateImmediateEventArgs e)

        /// <summary>
        /// Raises the <see cref="BeforeActionButtonPressed"/> event.
        /// </summary>
        /// <param name="e">An <see cref="OnCalculateImmediateEventArgs"/> that contains the event data.</param>
        /// <remarks>
        /// <p class="body">
        /// The OnBeforeActionButtonPressed method raises the <see cref="BeforeActionButtonPressed"/> event. If you are creating a class derived from UltraCalculatorEditorColumn, calling OnBeforeActionButtonPressed before any other code in the event handler will cause the <see cref="BeforeActionButtonPressed"/> event to occur first.</p>
        /// <p class="body">This does nothing more than raise the event. If you create an UltraCalculatorEditorColumn derived control and override this method then you will need to call the base class implementation if you want to raise the <see cref="BeforeActionButtonPressed"/> event.</p>
        /// <p class="body">
        /// An example of using the OnBeforeActionButtonPressed method would be in a class that is derived from UltraCalculatorEditorColumn and you want to raise the <see cref="BeforeActionButtonPressed"/> event at a certain time during the execution of your code.</p>
        /// </remarks>
        protected virtual void OnBeforeActionButtonPressed(OnCalculateImmediateEventArgs e)
        {

            // The args instance is the one the calculator passed to the forwarder, so any change a
            // subscriber makes to it is visible to the calculator that raised the event.
            BeforeCalculateImmediateEventHandler eh = this.Events[UltraCalculatorEditorColumn.EVENT_BEFOREACTIONBUTTONPRESSED] as BeforeCalculateImmediateEventHandler;
            if (eh != null)
            {
                // Call the event handler
                eh(this, e);
            }//end if
        }//end OnBeforeActionButtonPressed

        #endregion //OnBeforeActionButtonPressed

        #region protected virtual void OnBeforeButtonClicked(OnBeforeButtonClickedEventArgs e)

        /// <summary>
        /// Raises the <see cref="BeforeButtonClicked"/> event.
        /// </summary>
        /// <param name="e">An <see cref="OnBeforeButtonClickedEventArgs"/> that contains the event data.</param>
        /// <remarks>
        /// <p class="body">
        /// The OnBeforeButtonClicked method raises the <see cref="BeforeButtonClicked"/> event. If you are creating a class derived from UltraCalculatorEditorColumn, calling OnBeforeButtonClicked before any other code in the event handler will cause the <see cref="BeforeButtonClicked"/> event to occur first.</p>
        /// <p class="body">This does nothing more than raise the event. If you create an UltraCalculatorEditorColumn derived control and override this method then you will need to call the base class implementation if you want to raise the <see cref="BeforeButtonClicked"/> event.</p>
        /// <p class="body">
        /// An example of using the OnBeforeButtonClicked method would be in a class that is derived from UltraCalculatorEditorColumn and you want to raise the <see cref="BeforeButtonClicked"/> event at a certain time during the execution of your code.</p>
        /// </remarks>
        protected virtual void OnBeforeButtonClicked(OnBeforeButtonClickedEventArgs e)
        {

            // As above, subscribers here write into the calculator's own args object, not into a
            // copy.
            BeforeButtonClickedEventHandler eh = this.Events[UltraCalculatorEditorColumn.EVENT_BEFOREBUTTONCLICKED] as BeforeButtonClickedEventHandler;
            if (eh != null)
            {
                // Call the event handler
                eh(this, e);
            }//end if
        }//end OnBeforeButtonClicked

        #endregion //OnBeforeButtonClicked

        #region protected virtual void OnBeforeCalculateImmediate(OnCalculateImmediateEventArgs e)

        /// <summary>
        /// Raises the <see cref="BeforeCalculateImmediate"/> event.
        /// </summary>
        /// <param name="e">An <see cref="OnCalculateImmediateEventArgs"/> that contains the event data.</param>
        /// <remarks>
        /// <p class="body">
        /// The OnBeforeCalculateImmediate method raises the <see cref="BeforeCalculateImmediate"/> event. If you are creating a class derived from UltraCalculatorEditorColumn, calling OnBeforeCalculateImmediate before any other code in the event handler will cause the <see cref="BeforeCalculateImmediate"/> event to occur first.</p>
        /// <p class="body">This does nothing more than raise the event. If you create an UltraCalculatorEditorColumn derived control and override this method then you will need to call the base class implementation if you want to raise the <see cref="BeforeCalculateImmediate"/> event.</p>
        /// <p class="body">
        /// An example of using the OnBeforeCalculateImmediate method would be in a class that is derived from UltraCalculatorEditorColumn and you want to raise the <see cref="BeforeCalculateImmediate"/> event at a certain time during the execution of your code.</p>
        /// </remarks>
        protected virtual void OnBeforeCalculateImmediate(OnCalculateImmediateEventArgs e)
        {

            // The same args type serves BeforeActionButtonPressed, so one handler method can be
            // attached to both events.
            BeforeCalculateImmediateEventHandler eh = this.Events[UltraCalculatorEditorColumn.EVENT_BEFORECALCULATEIMMEDIATE] as BeforeCalculateImmediateEventHandler;
            if (eh != null)
            {
                // Call the event handler
                eh(this, e);
            }//end if
        }//end OnBeforeCalculateImmediate

        #endregion //OnBeforeCalculateImmediate

        #region protected virtual void OnBeforeCalculatePending(OnCalculatePendingEventArgs e)

        /// <summary>
        /// Raises the <see cref="BeforeCalculatePending"/> event.
        /// </summary>
        /// <param name="e">An <see cref="OnCalculatePendingEventArgs"/> that contains the event data.</param>
        /// <remarks>
        /// <p class="body">
        /// The OnBeforeCalculatePending method raises the <see cref="BeforeCalculatePending"/> event. If you are creating a class derived from UltraCalculatorEditorColumn, calling OnBeforeCalculatePending before any other code in the event handler will cause the <see cref="BeforeCalculatePending"/> event to occur first.</p>
        /// <p class="body">This does nothing more than raise the event. If you create an UltraCalculatorEditorColumn derived control and override this method then you will need to call the base class implementation if you want to raise the <see cref="BeforeCalculatePending"/> event.</p>
        /// <p class="body">
        /// An example of using the OnBeforeCalculatePending method would be in a class that is derived from UltraCalculatorEditorColumn and you want to raise the <see cref="BeforeCalculatePending"/> event at a certain time during the execution of your code.</p>
        /// </remarks>
        protected virtual void OnBeforeCalculatePending(OnCalculatePendingEventArgs e)
        {

            // Reads the key that the BeforeCalculatePending accessors write.
            BeforeCalculatePendingEventHandler eh = this.Events[UltraCalculatorEditorColumn.EVENT_BEFORECALUTEBEPENDING] as BeforeCalculatePendingEventHandler;
            if (eh != null)
            {
                // Call the event handler
                eh(this, e);
            }//end if
        }//end OnBeforeCalculatePending

        #endregion //OnBeforeCalculatePending

        #region protected virtual void OnDefaultCalculationFail(OnDefaultCalculationFailEventArgs e)

        /// <summary>
        /// Raises the <see cref="DefaultCalcuationFail"/> event.
        /// </summary>
        /// <param name="e">An <see cref="OnDefaultCalculationFailEventArgs"/> that contains the event data.</param>
        /// <remarks>
        /// <p class="body">
        /// The OnDefaultCalculationFail method raises the <see cref="DefaultCalcuationFail"/> event. If you are creating a class derived from UltraCalculatorEditorColumn, calling OnDefaultCalculationFail before any other code in the event handler will cause the <see cref="DefaultCalcuationFail"/> event to occur first.</p>
        /// <p class="body">This does nothing more than raise the event. If you create an UltraCalculatorEditorColumn derived control and override this method then you will need to call the base class implementation if you want to raise the <see cref="DefaultCalcuationFail"/> event.</p>
        /// <p class="body">
        /// An example of using the OnDefaultCalculationFail method would be in a class that is derived from UltraCalculatorEditorColumn and you want to raise the <see cref="DefaultCalcuationFail"/> event at a certain time during the execution of your code.</p>
        /// </remarks>
        protected virtual void OnDefaultCalculationFail(OnDefaultCalculationFailEventArgs e)
        {

            // Reads the key that the DefaultCalcuationFail accessors write.
            BeforeDefaultCalculationFailEventHandler eh = this.Events[UltraCalculatorEditorColumn.EVENT_DEFAULTCALCULATIONFAIL] as BeforeDefaultCalculationFailEventHandler;
            if (eh != null)
            {
                // Call the event handler
                eh(this, e);
            }//end if
        }//end OnDefaultCalculationFail

        #endregion //OnDefaultCalculationFail

        #endregion // Event Raisers
        #endregion //Events
        #region Column Owner

        #region ColumnOwner Class

        /// <summary>
        /// The owner class for UltraCalculatorEditorColumn.
        /// </summary>
        protected class ColumnOwner : UltraTextDropDownEditorColumnBase.ColumnOwner
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="column">UltraCalculatorEditorColumn column.</param>
            public ColumnOwner(UltraCalculatorEditorColumn column)
                : base(column)
            {
            }//end ColumnOwner


            /// <summary>
            /// Returns null if the owner's Column is not an UltraCalculatorEditorColumn. The
            /// constructor accepts only that type, so the cast holds for owners created here.
            /// </summary>
            private UltraCalculatorEditorColumn UltraCalculatorEditorColumn
            {
                get
                {
                    // Column is the base owner's reference to the column passed to the
                    // constructor.
                    return this.Column as UltraCalculatorEditorColumn;
                }
            }//end UltraCalculatorEditorColumn


        } // UltraCalculatorEditorColumn ColumnOwner

        #endregion //UltraCalculatorEditorColumn ColumnOwner

        #endregion //ColumnOwner
    } // UltraCalculatorEditorColumn
    #endregion //UltraCalculatorEditorColumn class
}
