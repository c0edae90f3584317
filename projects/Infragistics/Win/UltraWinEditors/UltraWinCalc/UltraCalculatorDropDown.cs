using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;
using System.Drawing;   
using System.Drawing.Design;
using System.Windows.Forms;
using System.Text;
using System.Drawing.Text;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// This Control is used to edit numeric values with a drop down calculator.  It inherits from the <see cref="EditorWithTextDropDownControlBase"/>.
	/// </summary>
	[DefaultEvent("ValueChanged")]
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[DefaultProperty("Buttons")]
	[Designer("Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculatorDropDownDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	[LocalizedDescription("LD_UltraCalculatorDropDown")]
	[ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraCalculatorDropDown.png")]
	[UltraLicense("UltraCalculatorDropDown")]
	public class UltraCalculatorDropDown : EditorWithTextDropDownControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent
	{
		private System.ComponentModel.Container	components			= null;

		/// <summary>
		/// This is the reference value for ShouldSerializeDropDownSize and ResetDropDownSize. It
		/// must match the initializer of dropDownSize.
		/// </summary>
		readonly Size	defaultDropDownSize						= new Size(256, 210);

		/// <summary>
		/// The default calculator drop down style
		/// </summary>
		private const CalculatorDropDownStyle	defaultCalculatorDropDownStyle	= CalculatorDropDownStyle.ResetToZero;

		private UltraLicense license;

		/// <summary>
		/// UltraCalculatorDropDown constructor.
		/// </summary>
		public UltraCalculatorDropDown() : base()
		{
			// If the license file is missing, the FileNotFoundException is swallowed and license
			// stays null. The same happens when the validator returns something that is not an
			// UltraLicense, because of the "as" cast. Any other exception from Validate propagates
			// out of the constructor.
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraCalculatorDropDown ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		
		/// <summary>
		/// The container is created here so that components always refers to an instance after
		/// construction.
		/// </summary>
		private void InitializeComponent()
		{
			this.components	 = new System.ComponentModel.Container();
		}
		
		#region Events

		#region Private Constants

		/// <summary>
		/// Each key is a distinct object because EventHandlerList matches keys by reference. Two
		/// events sharing one key would receive each other's handlers.
		/// </summary>
		static readonly object EVENT_BEFOREBUTTONCLICKED			= new object();
		static readonly object EVENT_BEFORECALCULATEPENDING			= new object();
		static readonly object EVENT_AFTERCALCULATEPENDING			= new object();
		static readonly object EVENT_AFTERCALCULATIONCOMPLETE		= new object();
		static readonly object EVENT_BEFORECALCULATEIMMEDIATE		= new object();
		static readonly object EVENT_AFTERCALCULATEIMMEDIATE		= new object();
		static readonly object EVENT_DEFAULTCALCULATIONFAIL			= new object();
		static readonly object EVENT_BEFOREACTIONBUTTONPRESSED		= new object();
		static readonly object EVENT_AFTERACTIONBUTTONPRESSED		= new object();
		static readonly object EVENT_AFTERBUTTONCLICKED				= new object();

		#endregion

		#region BeforeButtonClicked

		/// <summary> 
		/// Occurs before a calculator button is clicked.  For fine-grained events,
		/// see BeforeCalculateImmediate, BeforeCalculatePending, and BeforeActionButtonPressed
		/// </summary>
		[LocalizedDescription("LD_UltraCalculator_E_BeforeButtonClicked")]
		[LocalizedCategory("LC_Action")]
		public event BeforeButtonClickedEventHandler BeforeButtonClicked
		{
			add { this.Events.AddHandler( UltraCalculatorDropDown.EVENT_BEFOREBUTTONCLICKED, value ); }
			remove { this.Events.RemoveHandler( UltraCalculatorDropDown.EVENT_BEFOREBUTTONCLICKED, value ); }
		}

		/// <summary>
		/// This adapter has the (sender, e) shape of the event delegate so it can be attached as a
		/// handler. Its sender argument is discarded, and the event is re-raised from this control.
		/// </summary>
		internal void OnBeforeButtonClicked( object sender, OnBeforeButtonClickedEventArgs e ) { this.OnBeforeButtonClicked(e); }

		/// <summary>
		/// Raises the <see cref="BeforeButtonClicked"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnBeforeButtonClicked( OnBeforeButtonClickedEventArgs e )
		{
			BeforeButtonClickedEventHandler handler = (BeforeButtonClickedEventHandler)this.Events[UltraCalculatorDropDown.EVENT_BEFOREBUTTONCLICKED];

			// The handler is looked up before e is checked. A null e therefore throws only when at
			// least one handler is subscribed; with no subscribers, a null e is accepted silently.
			// The same order is used in every raiser below that checks e.
			if( handler != null )
			{
				if( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );
				// The handler always receives this control as sender, whatever the original sender
				// was.
				handler( this, e );
			}
		}

		#endregion BeforeButtonClicked

		#region BeforeCalculatePending

		/// <summary> 
		/// Occurs before the pending calculation is calculated. A calculation is 
		/// deferred until an operator is hit or the equals key is hit. For instance,
		/// if you type 1 + 5 * 3 =, it will first calculate 1 + 5 when the multiplication
		/// button is clicked, and then after the equals is hit, it will calculate 6 * 3.
		/// So this event will fire twice in this instance.  To set the pending value,
		/// the caclulator can provide the pending value in the event args.
		/// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraCalculator_E_BeforeCalculatePending")]
		public event BeforeCalculatePendingEventHandler BeforeCalculatePending
		{
			add { this.Events.AddHandler( UltraCalculatorDropDown.EVENT_BEFORECALCULATEPENDING, value ); }
			remove { this.Events.RemoveHandler( UltraCalculatorDropDown.EVENT_BEFORECALCULATEPENDING, value ); }
		}

		internal void OnBeforeCalculatePending( object sender, OnCalculatePendingEventArgs e ) { this.OnBeforeCalculatePending(e); }

		/// <summary>
		/// Raises the <see cref="BeforeCalculatePending"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnBeforeCalculatePending( OnCalculatePendingEventArgs e )
		{
			BeforeCalculatePendingEventHandler handler = (BeforeCalculatePendingEventHandler)this.Events[UltraCalculatorDropDown.EVENT_BEFORECALCULATEPENDING];

			if( handler != null )
			{
				if( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );
				handler( this, e );
			}
		}

		#endregion BeforeCalculatePending

		#region AfterCalculatePending

		/// <summary> 
		/// Occurs after the pending calculation is calculated. A calculation is 
		/// deferred until an operator is hit or the equals key is hit. For instance,
		/// if you type 1 + 5 * 3 =, it will first calculate 1 + 5 when the multiplication
		/// button is clicked, and then after the equals is hit, it will calculate 6 * 3.
		/// So this event will fire twice in this instance.
		/// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraCalculator_E_AfterCalculatePending")]
		public event EventHandler AfterCalculatePending
		{
			add { this.Events.AddHandler( UltraCalculatorDropDown.EVENT_AFTERCALCULATEPENDING, value ); }
			remove { this.Events.RemoveHandler( UltraCalculatorDropDown.EVENT_AFTERCALCULATEPENDING, value ); }
		}

		internal void OnAfterCalculatePending( object sender, EventArgs e ) { this.OnAfterCalculatePending(e); }

		/// <summary>
		/// Raises the <see cref="AfterCalculatePending"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnAfterCalculatePending( EventArgs e )
		{
			EventHandler handler = (EventHandler)this.Events[UltraCalculatorDropDown.EVENT_AFTERCALCULATEPENDING];

			if( handler != null )
			{
				if( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );
				handler( this, e );
			}
		}

		#endregion AfterCalculatePending

		#region AfterCalculationComplete

		/// <summary>
		/// Occurs after a calculation has been completed.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculator_E_AfterCalculationComplete")]
		[LocalizedCategory("LC_Action")]
		public event EventHandler AfterCalculationComplete
		{
			add { this.Events.AddHandler( UltraCalculatorDropDown.EVENT_AFTERCALCULATIONCOMPLETE, value ); }
			remove { this.Events.RemoveHandler( UltraCalculatorDropDown.EVENT_AFTERCALCULATIONCOMPLETE, value ); }
		}

		internal void OnAfterCalculationComplete( object sender, EventArgs e ) { this.OnAfterCalculationComplete(e); }

		/// <summary>
		/// Raises the <see cref="AfterCalculationComplete"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnAfterCalculationComplete( EventArgs e )
		{
			EventHandler handler = (EventHandler)this.Events[UltraCalculatorDropDown.EVENT_AFTERCALCULATIONCOMPLETE];

			if( handler != null )
			{
				if( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );
				handler( this, e );
			}
		}

		#endregion AfterCalculationComplete

		#region BeforeCalculateImmediate

		/// <summary> 
		/// Occurs before the calculation of the immediate action is calculated. An action 
		/// is a calculation that occurs when you hit a button that returns you a
		/// different value. For instance, if you type 1 + sqrt 4 +/-, the action buttons
		/// that are hit are square root and the +/- button. This event will fire after
		/// a pending operation is calculated. So if you typed 1 + 7 = and then sqrt 4 +/-,
		/// BeforeCalculatePending and BeforeCalculateImmediate would be fired when the addition
		/// operation is hit and BeforeCalculateImmediate would be fired when the sqrt 4 and 
		/// +/- are hit.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculator_E_BeforeCalculateImmediate")]
		[LocalizedCategory("LC_Action")]
		public event BeforeCalculateImmediateEventHandler BeforeCalculateImmediate
		{
			add { this.Events.AddHandler( UltraCalculatorDropDown.EVENT_BEFORECALCULATEIMMEDIATE, value ); }
			remove { this.Events.RemoveHandler( UltraCalculatorDropDown.EVENT_BEFORECALCULATEIMMEDIATE, value ); }
		}

		internal void OnBeforeCalculateImmediate( object sender, OnCalculateImmediateEventArgs e ) { this.OnBeforeCalculateImmediate(e); }

		/// <summary>
		/// Raises the <see cref="BeforeCalculateImmediate"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnBeforeCalculateImmediate( OnCalculateImmediateEventArgs e )
		{
			BeforeCalculateImmediateEventHandler handler = (BeforeCalculateImmediateEventHandler)this.Events[UltraCalculatorDropDown.EVENT_BEFORECALCULATEIMMEDIATE];

			if( handler != null )
			{
				if( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );
				handler( this, e );
			}
		}

		#endregion BeforeCalculateImmediate

		#region AfterCalculateImmediate

		/// <summary> 
		/// Occurs after the calculation of the immediate action is calculated. An action 
		/// is a calculation that occurs when you hit a button that returns you a
		/// different value. For instance, if you type 1 + sqrt 4 +/-, the action buttons
		/// that are hit are square root and the +/- button. This event will fire after
		/// a pending operation is calculated. So if you typed 1 + 7 = and then sqrt 4 +/-,
		/// BeforeCalculatePending and BeforeCalculateImmediate would be fired when the addition
		/// operation is hit and this event would be fired when the sqrt 4 and 
		/// +/- are hit.
		/// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraCalculator_E_AfterCalculateImmediate")]
		public event EventHandler AfterCalculateImmediate
		{
			add { this.Events.AddHandler( UltraCalculatorDropDown.EVENT_AFTERCALCULATEIMMEDIATE, value ); }
			remove { this.Events.RemoveHandler( UltraCalculatorDropDown.EVENT_AFTERCALCULATEIMMEDIATE, value ); }
		}

		internal void OnAfterCalculateImmediate( object sender, EventArgs e ) { this.OnAfterCalculateImmediate(e); }

		/// <summary>
		/// Raises the <see cref="AfterCalculateImmediate"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnAfterCalculateImmediate( EventArgs e )
		{
			EventHandler handler = (EventHandler)this.Events[UltraCalculatorDropDown.EVENT_AFTERCALCULATEIMMEDIATE];

			if( handler != null )
			{
				if( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );
				handler( this, e );
			}
		}

		#endregion AfterCalculateImmediate

		#region DefaultCalculationFail

		/// <summary>
		/// Occurs when a error occurs in a calculation operation
		/// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraCalculator_E_DefaultCalculationFail")]
		public event BeforeDefaultCalculationFailEventHandler DefaultCalculationFail
		{
			add { this.Events.AddHandler( UltraCalculatorDropDown.EVENT_DEFAULTCALCULATIONFAIL, value ); }
			remove { this.Events.RemoveHandler( UltraCalculatorDropDown.EVENT_DEFAULTCALCULATIONFAIL, value ); }
		}

		/// <summary>
		/// Same adapter shape as the other forwarding overloads, but private. The sender is dropped
		/// and the event is raised with this control as sender.
		/// </summary>
		private void OnDefaultCalculationFail( object sender, OnDefaultCalculationFailEventArgs e ) { this.OnDefaultCalculationFail(e); }

		/// <summary>
		/// Raises the <see cref="DefaultCalculationFail"/> event
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnDefaultCalculationFail( OnDefaultCalculationFailEventArgs e )
		{
			BeforeDefaultCalculationFailEventHandler handler = (BeforeDefaultCalculationFailEventHandler)this.Events[UltraCalculatorDropDown.EVENT_DEFAULTCALCULATIONFAIL];

			if( handler != null )
			{
				if( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );
				handler( this, e );
			}
		}

		#endregion DefaultCalculationFail

		#region BeforeActionButtonPressed

		/// <summary> 
		/// This event is fired before the action button is pressed.  An action occurs on
		/// an immediate calculation, rather than a pending button.  So a MC or M+ button is
		/// considered an action while a plus, equals, minus etc., are not.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculator_E_BeforeActionButtonPressed")]
		[LocalizedCategory("LC_Action")]
		public event BeforeCalculateImmediateEventHandler BeforeActionButtonPressed
		{
			add { this.Events.AddHandler( UltraCalculatorDropDown.EVENT_BEFOREACTIONBUTTONPRESSED, value ); }
			remove { this.Events.RemoveHandler( UltraCalculatorDropDown.EVENT_BEFOREACTIONBUTTONPRESSED, value ); }
		}

		internal void OnBeforeActionButtonPressed( object sender, OnCalculateImmediateEventArgs e ) { this.OnBeforeActionButtonPressed(e); }

		/// <summary>
		/// Raises the <see cref="BeforeActionButtonPressed"/> event
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnBeforeActionButtonPressed( OnCalculateImmediateEventArgs e )
		{
			// BeforeActionButtonPressed reuses the BeforeCalculateImmediate delegate type but has
			// its own key. The cast must match the type used in the add accessor for this key, or
			// the lookup throws InvalidCastException.
			BeforeCalculateImmediateEventHandler handler = (BeforeCalculateImmediateEventHandler)this.Events[UltraCalculatorDropDown.EVENT_BEFOREACTIONBUTTONPRESSED];

			if( handler != null )
			{
				if( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );
				handler( this, e );
			}
		}

		#endregion BeforeActionButtonPressed

		#region AfterActionButtonPressed

		/// <summary>
		/// This event is fired after the action button is pressed.  An action occurs on
		/// an immediate calculation, rather than a pending button.  So a MC or M+ button is
		/// considered an action while a plus, equals, minus etc., are not.
		/// </summary>		
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraCalculator_E_AfterActionButtonPressed")]
		public event EventHandler AfterActionButtonPressed
		{
			add { this.Events.AddHandler( UltraCalculatorDropDown.EVENT_AFTERACTIONBUTTONPRESSED, value ); }
			remove { this.Events.RemoveHandler( UltraCalculatorDropDown.EVENT_AFTERACTIONBUTTONPRESSED, value ); }
		}

		internal void OnAfterActionButtonPressed( object sender, EventArgs e ) { this.OnAfterActionButtonPressed(e); }

		/// <summary>
		/// Raises the <see cref="AfterActionButtonPressed"/> event
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnAfterActionButtonPressed( EventArgs e )
		{
			EventHandler handler = (EventHandler)this.Events[UltraCalculatorDropDown.EVENT_AFTERACTIONBUTTONPRESSED];

			if( handler != null )
			{
				if( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );
				handler( this, e );
			}
		}

		#endregion AfterActionButtonPressed

		#region AfterButtonClicked

		/// <summary> 
		/// Occurs after a calculator button is clicked.  For fine-grained events,
		/// see AfterCalculateImmediate, AfterCalculatePending, and AfterActionButtonPressed
		/// </summary>
		[LocalizedDescription("LD_UltraCalculator_E_AfterButtonClicked")]
		[LocalizedCategory("LC_Action")]
		public event CalculatorButtonEventHandler AfterButtonClicked
		{
			add { this.Events.AddHandler( UltraCalculatorDropDown.EVENT_AFTERBUTTONCLICKED, value ); }
			remove { this.Events.RemoveHandler( UltraCalculatorDropDown.EVENT_AFTERBUTTONCLICKED, value ); }
		}

		/// <summary>
		/// Raises the <see cref="AfterButtonClicked"/> event
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnAfterButtonClicked( CalculatorButtonEventArgs e )
		{
			// This raiser does not check e for null, so handlers receive e exactly as passed.
			CalculatorButtonEventHandler handler = (CalculatorButtonEventHandler)this.Events[UltraCalculatorDropDown.EVENT_AFTERBUTTONCLICKED];

			if( handler != null )
				handler( this, e );
		}

		#endregion AfterButtonClicked

		#endregion Events

		/// <summary>
		/// The host of the drop down calculator.
		/// </summary>
		protected CalcDropDownHost calcDropDownHostValue;

		internal CalcDropDownHost CalcDropDownHost
		{
			get	
			{
				// The host is created lazily on first access. Any forwarding property, including
				// Buttons and the appearance properties, creates the host and its inner
				// calculator. Because Dispose nulls the field, an access after Dispose builds a
				// fresh host.
				if (this.calcDropDownHostValue == null)
				{
					this.calcDropDownHostValue = new CalcDropDownHost(this);
				}

				// The getter re-applies DropDownSize on every access, not only on creation. A size
				// set directly on the host is therefore overwritten the next time any member
				// reaches the host through this property. Changing DropDownSize takes effect on
				// the next access.
				this.calcDropDownHostValue.Size				= this.DropDownSize;

				return this.calcDropDownHostValue;
			}
		}

		/// <summary>
		/// Returns a reference to the top-level <see cref="UIElement"/> object of the control.
		/// </summary>
		/// <remarks>
		/// <para>Use this property to access the children of the control.</para>
		/// </remarks>
		/// <seealso cref="EmbeddableUIElementBase"/>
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

		#region AutoCloseUpOnEquals

		private bool autoCloseUpOnEquals = false;

		/// <summary>
		/// Determines if the drop down will automatically close when the user clicks the 
		/// equals button.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorDropDown_P_AutoCloseUpOnEquals")]
		[LocalizedCategory("LC_Behavior")]
		public bool AutoCloseUpOnEquals
		{
			get 
			{
				return this.autoCloseUpOnEquals;
			}
			set
			{
				this.autoCloseUpOnEquals = value;
			}
		}

		/// <summary>
		/// Determines if the owner is serializing AutoCloseUpOnEquals.
		/// </summary>
		/// <returns>Returns true if AutoCloseUpOnEquals does not equal the default</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeAutoCloseUpOnEquals( ) 
		{
			// Returning the value itself works only because the default is false, as set at the
			// field initializer and in ResetAutoCloseUpOnEquals. If the default changes, this must
			// become a comparison against it.
			return this.AutoCloseUpOnEquals;
		}

		#endregion AutoCloseUpOnEquals 

		#region CalculatorDropDownStyle

		private CalculatorDropDownStyle calculatorDropDownStyle = UltraCalculatorDropDown.defaultCalculatorDropDownStyle;

		/// <summary>
		/// Determines the way the calculator edit part resets itself when
		/// the drop down is used.
		/// </summary>
		[LocalizedDescription("LDR_UltraCalculator_P_CaclulatorDropDownStyle")]
		[LocalizedCategory("LC_Appearance")]
		public CalculatorDropDownStyle CalculatorDropDownStyle
		{
			get 
			{ 
				return this.calculatorDropDownStyle; 
			}
			set 
			{ 
				this.calculatorDropDownStyle = value; 
			}
		}

		/// <summary>
		/// Determines the way the calculator edit part resets itself when
		/// the drop down is used.
		/// </summary>
		[LocalizedDescription("LDR_UltraCalculator_P_CaclulatorDropDownStyle")]
		[LocalizedCategory("LC_Appearance")]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public CaclulatorDropDownStyle CaclulatorDropDownStyle 
		{
			get 
			{ 
				// This maps the current style onto the misspelled enum. Only ResetToZero maps to
				// ResetToZero. Every other stored value, including any undefined numeric value,
				// reads back as KeepCurrentValue.
				switch ( this.calculatorDropDownStyle )
				{
					case UltraWinCalc.CalculatorDropDownStyle.ResetToZero:
						return Infragistics.Win.UltraWinEditors.UltraWinCalc.CaclulatorDropDownStyle.ResetToZero;
					default:
						return Infragistics.Win.UltraWinEditors.UltraWinCalc.CaclulatorDropDownStyle.KeepCurrentValue;

				}
			}
			set 
			{ 
				// Any incoming value other than ResetToZero, including an undefined numeric value,
				// is stored as KeepCurrentValue. This property and CalculatorDropDownStyle share
				// one field, so a write here is visible there.
				switch ( value )
				{
					case Infragistics.Win.UltraWinEditors.UltraWinCalc.CaclulatorDropDownStyle.ResetToZero:
						this.calculatorDropDownStyle = CalculatorDropDownStyle.ResetToZero;
						break;
					default:
						this.calculatorDropDownStyle = CalculatorDropDownStyle.KeepCurrentValue;
						break;
				}
			}
		}

		/// <summary>
		/// Determines if the owner is serializing CaclulatorDropDownStyle.
		/// </summary>
		/// <returns>Returns true if CalculatorDropDownStyle does not equal the default</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeCaclulatorDropDownStyle( ) 
		{
			// The misspelled property is hidden from designer serialization and delegates its
			// checks to CalculatorDropDownStyle. As a result, only the correctly spelled property
			// carries the persisted value.
			return this.ShouldSerializeCalculatorDropDownStyle( );
		}

		/// <summary>
		/// Resets the CaclulatorDropDownStyle to its default value. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetCaclulatorDropDownStyle( ) 
		{
			this.ResetCalculatorDropDownStyle( );
		}

		/// <summary>
		/// Determines if the owner is serializing CalculatorDropDownStyle.
		/// </summary>
		/// <returns>Returns true if CalculatorDropDownStyle does not equal the default</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCalculatorDropDownStyle( ) 
		{
			// This compares against the ResetToZero literal rather than
			// defaultCalculatorDropDownStyle. The two must name the same member, or a fresh
			// control would serialize its style.
			return this.CalculatorDropDownStyle != UltraWinCalc.CalculatorDropDownStyle.ResetToZero;
		}

		/// <summary>
		/// Resets CalculatorDropDownStyle to its default value (ResetToZero).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCalculatorDropDownStyle( ) 
		{
			// This must assign the same value that ShouldSerializeCalculatorDropDownStyle treats
			// as default. Otherwise a reset property would still be written out.
			this.CalculatorDropDownStyle = UltraWinCalc.CalculatorDropDownStyle.ResetToZero;
		}

		/// <summary>
		/// Resets AutoCloseUpOnEquals to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAutoCloseUpOnEquals( ) 
		{
			// This default must stay in step with the field initializer and with
			// ShouldSerializeAutoCloseUpOnEquals, which treats true as non-default.
			this.AutoCloseUpOnEquals = false;
		}

		#endregion CalculatorDropDownStyle

		#region Buttons

		/// <summary>
		/// The collection of calculator buttons that have been defined.
		/// </summary>
		[LocalizedDescription("LDR_UltraCalculatorDropDown_P_Buttons")]
		[LocalizedCategory("LC_Appearance")]
		[Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CalculatorButtonCollection Buttons
		{
			get
			{
				// Buttons is serialized as content of the inner calculator's collection. Reading
				// it creates the host and calculator if they do not exist yet.
				return CalcDropDownHost.UltraCalculator.Buttons;
			}
		}

		#endregion

		#region AutoDetectDecimalSymbol

		/// <summary>
		/// Determines weather the decimalSymbol will be gotten from the machine setting or not
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalculator_P_AutoDetectDecimalSymbol")]
		public bool AutoDetectDecimalSymbol
		{
			get
			{
				// Most calculator settings are not stored on this control. They live on the inner
				// calculator, and reads, writes, ShouldSerialize and Reset are all passed through
				// to it. Their values last only as long as the current host.
				return this.CalcDropDownHost.UltraCalculator.AutoDetectDecimalSymbol;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.AutoDetectDecimalSymbol = value;

			}
		}

        /// <summary>
        /// This method is used to determine if ShouldSerialzie needs to be generated for this property
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeAutoDetectDecimalSymbol()
        {
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeAutoDetectDecimalSymbol();
		}

        /// <summary>
        /// Resets the property
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAutoDetectDecimalSymbol()
        {
			this.CalcDropDownHost.UltraCalculator.ResetAutoDetectDecimalSymbol();
		}
		#endregion AutoDetectDecimalSymbol

		#region AutoDetectGroupSymbol

		/// <summary>
		/// Determines weather the groupSymbol will be gotten from the machine setting or not
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalculator_P_AutoDetectGroupSymbol")]
		public bool AutoDetectGroupSymbol
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.AutoDetectGroupSymbol;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.AutoDetectGroupSymbol = value;

			}
		}

		/// <summary>
		/// This method is used to determine if ShouldSerialzie needs to be generated for this property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeAutoDetectGroupSymbol()
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeAutoDetectGroupSymbol();
		}

		/// <summary>
		/// Resets the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoDetectGroupSymbol()
		{
			this.CalcDropDownHost.UltraCalculator.ResetAutoDetectGroupSymbol();
		}
		#endregion AutoDetectGroupSymbol

		#region CalculatorMemoryDisplayText

		/// <summary>
		/// Determines whether to serialize the MemoryDisplayText of the calculator inside the drop down.
		/// </summary>
		/// <returns>Returns true if <see cref="CalculatorMemoryDisplayText"/> does not equal the default.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCalculatorMemoryDisplayText( ) 
		{
			return CalcDropDownHost.UltraCalculator.ShouldSerializeMemoryDisplayText( );
		}

		/// <summary>
		/// Resets the CalculatorMemoryDisplayText to its default value. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCalculatorMemoryDisplayText( ) 
		{
			this.CalcDropDownHost.UltraCalculator.ResetMemoryDisplayText( );
		}

		/// <summary>
		/// The text displayed in the MemoryDisplayText edit box of the calculator inside the drop down.
		/// </summary>
		[LocalizedDescription("LDR_UltraCalculatorDropDown_P_CalculatorMemoryText")]
		[LocalizedCategory("LC_Appearance")]
		public string CalculatorMemoryDisplayText
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.MemoryDisplayText;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.MemoryDisplayText = value;
			}
		}

		#endregion

		#region CalculatorShowCustomButtons 

		/// <summary>
		/// Determines whether to serialize the ShowCustomButtons of the calculator inside the drop down.
		/// </summary>
		/// <returns>Returns true if <see cref="CalculatorShowCustomButtons"/> does not equal the default.</returns>
		public bool ShouldSerializeCalculatorShowCustomButtons( ) 
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeShowCustomButtons( );
		}

		/// <summary>
		/// Resets the CalculatorShowCustomButtons to its default value. 
		/// </summary>
		public void ResetCalculatorShowCustomButtons( ) 
		{
			this.CalcDropDownHost.UltraCalculator.ResetShowCustomButtons( );
		}

		/// <summary>
		/// Gets or sets if the custom buttons on the calculator inside the drop down are displayed.
		/// </summary>
		[LocalizedDescription("LDR_UltraCalculatorDropDown_P_CalculatorShowCustomButtons")]
		[LocalizedCategory("LC_Appearance")]
		public bool CalculatorShowCustomButtons
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.ShowCustomButtons;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.ShowCustomButtons = value;
			}
		}

		#endregion

		#region CalculatorAppearance

		/// <summary>
		/// Returns or sets the appearance of the calculator inside the drop down.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorDropDown_P_CalculatorAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Infragistics.Win.AppearanceBase CalculatorAppearance
		{
			get { return this.CalcDropDownHost.UltraCalculator.Appearance; }
			set { this.CalcDropDownHost.UltraCalculator.Appearance = value; }
		}

		#endregion

		#region CalculatorButtonHotTrackingAppearance

		/// <summary>
		/// Returns or sets the hot tracking appearance of the calculator buttons.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorDropDown_P_CalculatorButtonHotTrackingAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Infragistics.Win.AppearanceBase CalculatorButtonHotTrackingAppearance
		{
			get { return this.CalcDropDownHost.UltraCalculator.ButtonHotTrackingAppearance; }
			set { this.CalcDropDownHost.UltraCalculator.ButtonHotTrackingAppearance = value; }
		}

		#endregion

		#region CalculatorButtonAppearance

		/// <summary>
		/// Returns or sets the appearance of the calculator buttons.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorDropDown_P_CalculatorButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Infragistics.Win.AppearanceBase CalculatorButtonAppearance
		{
			get { return this.CalcDropDownHost.UltraCalculator.ButtonAppearance; }
			set { this.CalcDropDownHost.UltraCalculator.ButtonAppearance = value; }
		}

		#endregion

		#region CalculatorEditAppearance

		/// <summary>
		/// Returns or sets the edit appearance of the calculator inside the drop down.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorDropDown_P_CalculatorEditAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Infragistics.Win.AppearanceBase CalculatorEditAppearance
		{
			get { return this.CalcDropDownHost.UltraCalculator.EditAppearance; }
			set { this.CalcDropDownHost.UltraCalculator.EditAppearance = value; }
		}

		/// <summary>
		/// Returns true if the ButtonHotTrackingAppearance property has been set to a non-default value.
		/// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		internal bool HasCalculatorButtonHotTrackingAppearance
		{ get { return this.CalcDropDownHost.UltraCalculator.HasButtonHotTrackingAppearance; } }

		/// <summary>
		/// Returns true if the ButtonAppearance property has been set to a non-default value.
		/// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		internal bool HasCalculatorButtonAppearance
		{ get { return this.CalcDropDownHost.UltraCalculator.HasButtonAppearance; } }

		/// <summary>
		/// Returns true if the CalculatorAppearance property has been set to a non-default value.
		/// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		internal bool HasCalculatorAppearance
		{ get { return this.CalcDropDownHost.UltraCalculator.HasAppearance; } }

		/// <summary>
		/// Returns true if the CalculatorEditAppearance property has been set to a non-default value.
		/// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		internal bool HasCalculatorEditAppearance
		{ get { return this.CalcDropDownHost.UltraCalculator.HasEditAppearance; } }

		/// <summary>
		/// Determines whether to serialize the CalculatorButtonAppearance.
		/// </summary>
		/// <returns>Returns true if the CalculatorButtonAppearance property has been changed from its default value.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCalculatorButtonAppearance( )
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeButtonAppearance( );
		}

		/// <summary>
		/// Determines whether to serialize the CalculatorButtonHotTrackingAppearance.
		/// </summary>
		/// <returns>Returns true if the CalculatorButtonHotTrackingAppearance property has been changed from its default value.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCalculatorButtonHotTrackingAppearance( )
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeButtonHotTrackingAppearance( );
		}

		/// <summary>
		/// Determines whether to serialize the CalculatorAppearance.
		/// </summary>
		/// <returns>Returns true if the CalculatorAppearance property has been changed from its default value.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCalculatorAppearance( )
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeAppearance( );
		}

		/// <summary>
		/// Determines whether to serialize the CalculatorEditAppearance.
		/// </summary>
		/// <returns>Returns true if the CalculatorEditAppearance property has been changed from its default value.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCalculatorEditAppearance( )
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeEditAppearance( );
		}

		/// <summary>
		/// Resets the CalculatorAppearance.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCalculatorAppearance( )
		{
			this.CalcDropDownHost.UltraCalculator.ResetAppearance( );
		}

		/// <summary>
		/// Resets the CalculatorButtonAppearance.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCalculatorButtonAppearance( )
		{
			this.CalcDropDownHost.UltraCalculator.ResetButtonAppearance( );
		}

		/// <summary>
		/// Resets the CalculatorButtonHotTrackingAppearance.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCalculatorButtonHotTrackingAppearance( )
		{
			this.CalcDropDownHost.UltraCalculator.ResetButtonHotTrackingAppearance( );
		}

		/// <summary>
		/// Resets the CalculatorEditAppearance.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCalculatorEditAppearance( )
		{
			this.CalcDropDownHost.UltraCalculator.ResetEditAppearance( );
		}
		#endregion

		#region CalculatorShowMemoryButtons
		
		/// <summary>
		/// Gets or sets if the Memory Buttons (MS, M, M+, M-, MC, MR) are displyed on the calculator inside the drop down.
		/// </summary>
		[LocalizedDescription("LDR_UltraCalculatorDropDown_P_CalculatorShowMemoryButtons")]
		[LocalizedCategory("LC_Appearance")]
		public bool CalculatorShowMemoryButtons
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.ShowMemoryButtons;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.ShowMemoryButtons = value;
			}
		}

		/// <summary>
		/// Determines whether to serialize the ShowMemoryButtons of the calculator inside the drop down.
		/// </summary>
		/// <returns>Returns true if <see cref="CalculatorShowMemoryButtons"/> does not equal the default.</returns>
		public bool ShouldSerializeCalculatorShowMemoryButtons( ) 
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeShowMemoryButtons( );
		}

		/// <summary>
		/// Resets the CalculatorShowMemoryButtons to its default value. 
		/// </summary>
		public void ResetCalculatorShowMemoryButtons( ) 
		{
			this.CalcDropDownHost.UltraCalculator.ResetShowMemoryButtons( );
		}

		#endregion 

		#region DecimalSymbol

		/// <summary>
		/// Resets the DecimalSymbol to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDecimalSymbol () 
		{
			this.CalcDropDownHost.UltraCalculator.ResetDecimalSymbol();
		}
		/// <summary>
		/// This method is used to determine if ShouldSerialzie needs to be generated for this property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeDecimalSymbol()
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeDecimalSymbol();
		}
		/// <summary>
		/// Returns or sets the DecimalSymbol property. This property specifies how the number will be displayed.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LDR_UltraCalculator_P_DecimalSymbol")]
		public string DecimalSymbol
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.DecimalSymbol;
			}

			set
			{
				// Assigning a symbol is rejected only when all three hold: auto-detection is on,
				// the control is in design mode, and it is not initializing. The initializing
				// exemption lets serialized designer code between BeginInit and EndInit restore
				// the stored symbol without throwing. At run time the assignment always goes
				// through.
				if (this.AutoDetectDecimalSymbol && this.DesignMode && !this.isInitializing)
					throw (new Exception(SR.GetString("LE_UltraCalculator_Exception_DecimalSymbol")));
				this.CalcDropDownHost.UltraCalculator.DecimalSymbol = value;
			}
		}
		#endregion

		#region DigitGrouping

        /// <summary>
        /// Resets the property to its default value
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDigitGrouping()
        {
			this.CalcDropDownHost.UltraCalculator.ResetDigitGrouping();
		}

        /// <summary>
        /// This method is used to determine if ShouldSerialzie needs to be generated for this property
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeDigitGrouping()
        {
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeDigitGrouping();
		}

		/// <summary>
		/// Returns or sets the DigitGrouping property. This property specifies whether the editor will be numerically grouped.
		/// </summary>
		[LocalizedDescription("LDR_UltraCalculator_P_DigitGrouping")]
		[LocalizedCategory("LC_Appearance")]
		public bool DigitGrouping
		{
			get { return this.CalcDropDownHost.UltraCalculator.DigitGrouping; }
			set
			{
				this.CalcDropDownHost.UltraCalculator.DigitGrouping = value;
			}
		}
		#endregion

		#region DropDownSize

        /// <summary>
        /// This method is used to determine if ShouldSerialzie needs to be generated for this property
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeDropDownSize()
        {
			// Width and height are compared separately against defaultDropDownSize. For example,
			// 256 x 300 differs in height only and is still serialized.
			return (this.DropDownSize.Height != this.defaultDropDownSize.Height || this.DropDownSize.Width != this.defaultDropDownSize.Width);  
		}

		/// <summary>
		/// This initial value must stay equal to defaultDropDownSize (256 x 210).
		/// ShouldSerializeDropDownSize compares against that field. If the two differ, a freshly
		/// created control reports a changed size and the designer persists it.
		/// </summary>
		Size dropDownSize = new Size(256, 210);

		/// <summary>
		/// Returns or sets the size of the drop down window.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorDropDown_P_DropDownSize")]
		[LocalizedCategory("LC_Behavior")]
		[Localizable(true)]
		public Size DropDownSize
		{
			get 
			{
				return this.dropDownSize; 
			}
			set 
			{ 
				this.dropDownSize = value;
			}
		}

        /// <summary>
        /// Reset the property to its default value
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDropDownSize()
        {
			this.DropDownSize = this.defaultDropDownSize;
		} 
		#endregion

		#region GroupSize

        /// <summary>
        /// Resets the property
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetGroupSize()
        {
			this.CalcDropDownHost.UltraCalculator.ResetGroupSize();
		}

        /// <summary>
        /// This method is used to determine if ShouldSerialzie needs to be generated for this property
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeGroupSize()
        {
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeGroupSize();
		}

		/// <summary>
		/// Returns or sets the GroupSize property. This property specifies how many digits will be contained
		/// in one group.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorDropDown_P_GroupSize")]
		[LocalizedCategory("LC_Behavior")]
		public int GroupSize
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.GroupSize;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.GroupSize = value;
			}
		}
		#endregion

		#region GroupSymbol

        /// <summary>
        /// Resets the property
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetGroupSymbol()
        {
			this.CalcDropDownHost.UltraCalculator.ResetGroupSymbol();
		}

        /// <summary>
        /// This method is used to determine if ShouldSerialzie needs to be generated for this property
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeGroupSymbol()
        {
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeGroupSymbol();
		}

		/// <summary>
		/// Returns or sets the GroupSymbol property. This property specifies the symbol that will be 
		/// inserted between every GroupSize digits of the number when DigitGrouping is true.
		/// </summary>
		[LocalizedDescription("LDR_UltraCalculator_P_DecimalSymbol")]
		[LocalizedCategory("LC_Appearance")]
		public string GroupSymbol
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.GroupSymbol;
			}
			set
			{
				// Same rule as DecimalSymbol. A design-time assignment throws only while
				// AutoDetectGroupSymbol is true and the control is outside initialization.
				if (this.AutoDetectGroupSymbol && this.DesignMode && !this.isInitializing)
					throw (new Exception(SR.GetString("LE_UltraCalculator_Exception_GroupSymbol")));
				this.CalcDropDownHost.UltraCalculator.GroupSymbol = value;
			}
		}
		#endregion

		#region Editor

		/// <summary>
		/// Returns an instance of the editor.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]		
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override EmbeddableEditorBase Editor
		{ 
			get
			{
				// Use the ProvidedEditor property which will create an editor as needed.
				//
				return this.ProvidedEditor;
			}
		}

		#endregion

		#region CreateEditorWithText

		/// <summary>
		/// Called when the embedded editor needs to be created.
		/// </summary>
		protected override EditorWithText CreateEditorWithText( EmbeddableEditorOwnerBase owner ) 
		{
			// This is the editor created when an owner is supplied. It passes both the owner and
			// this control to the CalcDropDownEditor.
			return new CalcDropDownEditor(owner, this);
		}

		/// <summary>
		/// Called when the embedded editor needs to be created.
		/// </summary>
		protected override EditorWithText CreateEditorWithText() 
		{
			// This overload creates the editor without an explicit owner. Only this control is
			// passed.
			return new CalcDropDownEditor(this);
		}
		#endregion

		#region CalculatorDisplayValue

		/// <summary>
		/// Retrieves the current value displayed in the calculator.  If the calculator is not visible, this will default to itself.Value.
		/// </summary>
		[Browsable( false )]
		[LocalizedDescription("LDR_UltraCalculatorDropDown_P_CalculatorDisplayValue")]
		[LocalizedCategory("LC_Appearance")]
		public decimal CalculatorDisplayValue
		{ 
			get
			{
				// This reads the inner calculator's current display, not this control's Value. The
				// two differ until CloseUp commits the display value without cancel.
				return this.CalcDropDownHost.UltraCalculator.DisplayValue;
			}
		}

		#endregion

		/// <summary>
		/// Called when the dropdown is closing.
		/// </summary>
		/// <param name="cancel">Indicates whether the drop down was cancelled.</param>
		public void CloseUp( bool cancel )
		{
			if (!cancel)
			{
				// The calculator's displayed value is committed to the editor before the drop down
				// closes, and only when not cancelled. On cancel, the editor keeps the value it
				// had before dropping down.
				this.ControlEditor.Value = 	this.CalcDropDownHost.UltraCalculator.DisplayValue;
			}

			// Close-up runs in both the cancelled and the committed case. The value assignment
			// above must come first, so the editor already holds the new value when it closes.
			this.ControlEditor.CloseUp();
		}

		/// <summary>
		/// Simulates the clicking of one of the calculator buttons.
		/// </summary>
		/// <param name="key">The text of the button to be clicked.</param>
		public void PushButton( string key )
		{
			// The key is handed to the inner calculator unchanged. Matching it to a button is left
			// to the calculator.
			this.CalcDropDownHost.UltraCalculator.PushButton(key);
		}

		/// <summary>
		/// Returns true if the drop down is showing.
		/// </summary>
		[Browsable( false )]
		public bool IsDroppedDown
		{
			// This reflects the editor's drop-down state, not whether the calculator host exists.
			get { return this.ControlEditor.IsDroppedDown; }
		}

		/// <summary>
		/// Performs a "C" on the drop down calculator.
		/// </summary>
		public void CalculatorClear()
		{
			this.CalcDropDownHost.UltraCalculator.Clear();
		}
		/// <summary>
		/// Performs a "CE" on the drop down calculator.
		/// </summary>
		public void CalculatorClearEntry()
		{
			this.CalcDropDownHost.UltraCalculator.ClearEntry();
		}

		/// <summary>
		/// Performs a "Backspace" on the drop down calculator.
		/// </summary>
		public void CalculatorBackspace()
		{
			this.CalcDropDownHost.UltraCalculator.BackSpace();
		}
		/// <summary>
		/// Performs an "M+" on the drop down calculator.
		/// </summary>
		public void CalculatorMemoryAdd()
		{
			this.CalcDropDownHost.UltraCalculator.MemoryAdd();
		}
		/// <summary>
		/// Performs an "M+" on the drop down calculator.
		/// </summary>
		/// <param name="number">The number to be added to the memory.</param>
		public void CalculatorMemoryAdd(decimal number)
		{
			// This overload adds the given number to memory instead of the current display value.
			this.CalcDropDownHost.UltraCalculator.MemoryAdd(number);
		}

		/// <summary>
		/// Performs an "MR" on the drop down calculator.
		/// </summary>
		public void CalculatorMemoryRecall()
		{
			this.CalcDropDownHost.UltraCalculator.MemoryRecall();
		}

		/// <summary>
		/// Performs an "MS" on the drop down calculator.
		/// </summary>
		public void CalculatorMemoryStore()
		{
			this.CalcDropDownHost.UltraCalculator.MemoryStore();
		}
		/// <summary>
		/// Performs an "MS" on the drop down calculator.
		/// </summary>
		/// <param name="number">The number to be stored in the memory.</param>
		public void CalculatorMemoryStore(decimal number)
		{
			// This overload stores the given number in memory instead of the current display
			// value.
			this.CalcDropDownHost.UltraCalculator.MemoryStore(number);
		}
		/// <summary>
		/// Performs an "MC" on the drop down calculator.
		/// </summary>
		public void CalculatorMemoryClear()
		{
			this.CalcDropDownHost.UltraCalculator.MemoryClear();
		}

		#region OnBeforeDropDown

		/// <summary>
		/// Raised before the drop down is about to open
		/// </summary>
		protected override void OnBeforeDropDown(System.ComponentModel.CancelEventArgs args)
		{
			// We need to set the drop down host's UseOsThemes to match the calculatorDropDown's.
			//
			if (null != this.CalcDropDownHost)
			{
				// Theme settings are copied to the host and its inner drop down before the base
				// raises the drop down. This means the popup is built with the control's current
				// UseOsThemes rather than a stale one.
				this.CalcDropDownHost.UseOsThemes = this.UseOsThemes;

				if (null != this.CalcDropDownHost.UltraCalculatorDropDown)
					this.CalcDropDownHost.UltraCalculatorDropDown.UseOsThemes = this.UseOsThemes;
			}

			// The base call comes last, after the host has been brought up to date. A cancel set
			// by a handler on args is still honored by the base.
			base.OnBeforeDropDown(args);
		}

		#endregion //OnBeforeDropDown

		#region UIAutomation Helpers

		#region CreateOwner
		/// <summary>
		/// Creates the owner of the embedded editor.
		/// </summary>
		protected override EmbeddableEditorOwnerBase CreateOwner()
		{
			// The embedded editor's owner is a dedicated owner info bound to this control.
			// CreateOwner returns that object for the editor to use.
			return new UltraCalculatorDropDownOwnerInfo(this);
		}
		#endregion //CreateOwner

		#endregion //UIAutomation Helpers

		#region Code to expose child ui elements (CalcDropDownEditorUIElement)
		#region OnBeginInit
		/// <summary>
		/// Called when initialization has begun.
		/// </summary>
		protected override void OnBeginInit()
		{ 
			// Reaching the calculator here creates the host if needed, so the calculator exists
			// before serialized property assignments arrive. Those assignments are wrapped in the
			// calculator's own BeginInit/EndInit.
			System.ComponentModel.ISupportInitialize sInitCalc = this.CalcDropDownHost.UltraCalculator;

			// The null test guards against a null UltraCalculator on the host. The assignment
			// itself already requires the calculator to implement ISupportInitialize.
			if ( null != sInitCalc )
				sInitCalc.BeginInit( );

			base.OnBeginInit();
		}
		#endregion //OnBeginInit

		#region OnEndInit
		/// <summary>
		/// Called when initialization has ended.
		/// </summary>
		protected override void OnEndInit()
		{
			// The calculator ends its initialization before the base does. All property values
			// restored during initialization are applied to the calculator by the time the base
			// finishes.
			System.ComponentModel.ISupportInitialize sInitCalc = this.CalcDropDownHost.UltraCalculator;

			if ( null != sInitCalc )
				sInitCalc.EndInit( );

			base.OnEndInit();
		}
		#endregion
		#endregion

		#region Dispose

		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the <see cref="UltraCalculatorDropDown"/> is reclaimed by garbage collection. 
		/// </summary>
		/// <param name="disposing">false to release only unmanaged objects</param>
		protected override void Dispose(bool disposing)
		{
			// The host is disposed only on the managed path. On the finalizer path it is left
			// alone, because it is a managed object that may already be finalized.
			if (disposing == true)
			{
				// Cleanup the CalcDropDownHostValue.
				if (this.calcDropDownHostValue != null)
				{
					this.calcDropDownHostValue.Dispose();
					// The field is cleared so the host is not disposed twice. Any later access
					// through CalcDropDownHost creates a new host, with all calculator settings
					// back at their defaults.
					this.calcDropDownHostValue = null;
				}
			}

			// The base is disposed after the host in both paths.
			base.Dispose(disposing);
		}
		#endregion

		#region CreateComponentRole
		/// <summary>
		/// Creates a <see cref="Infragistics.Win.AppStyling.ComponentRole"/> instance for the control ui role.
		/// </summary>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			// The AppStyling role identifies this control as the UltraCalculatorDropDown component
			// type. Styles for that type apply to it.
			return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraCalculatorDropDown);
		}
		#endregion //CreateComponentRole


		#region About
        /// <summary>
        /// Displays the About dialog at design time.
        /// </summary>

		[LocalizedDescription("LD_UltraCalculatorDropDown_P_About")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ParenthesizePropertyName(true)]
        [Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
        [LocalizedCategory("LC_Design")]
        [DesignOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public object About
		{
			// This always returns null. The property exists only so the designer can show the
			// about editor attached to it.
			get { return null; }
		}
		#endregion // About
		#region IUltraLicensedComponent Members

		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				// This can be null when construction-time validation produced no UltraLicense.
				return this.license;
			}
		}

		#endregion
	}
}
