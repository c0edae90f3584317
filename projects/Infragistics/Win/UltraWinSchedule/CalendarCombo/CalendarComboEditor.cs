#region Using directives


using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Touch;

using Infragistics.Win.UltraWinSchedule.MonthViewMulti;


using System.Threading;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// An embeddable editor implementation
	/// </summary>
	/// <remarks>
	/// <para><seealso cref="Infragistics.Win.EmbeddableEditorBase"/></para>
	/// </remarks>
	public class CalendarComboEditor : EditorWithText, IEmbeddableTextBoxListener
	{
		#region Constants

			private const int idealWidth                  = 120;
			private const int idealHeight                 = 21;

		#endregion // Constants

		#region Member Variables

			private UltraCalendarCombo		calendarComboControl;
			private bool					isStandalone;
			private EventHandler			calendarCloseUpHandler = null;

			private bool                    isInOnAfterEnterEditMode = false;
			private object                  lastEditorValue = null;

			private bool					isInOnBeforeExitEditMode;

			private object                  ownerValueBeforeEnteringEditMode = null;
            private bool                    preserveTimePortion = false;

		#endregion // Member Variables

		#region Constructor

			/// <summary>
			/// CalendarComboEditor's constructor
			/// </summary>
			public CalendarComboEditor( UltraCalendarCombo control, bool isStandalone )
			{
				this.calendarComboControl = control;
				this.isStandalone = isStandalone;
			}
			
			/// <summary>
			/// CalendarComboEditor's constructor
			/// </summary>
			public CalendarComboEditor( UltraCalendarCombo control, bool isStandalone, EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
			{
				this.calendarComboControl = control;
				this.isStandalone = isStandalone;
			}
        #endregion // Constructor

        #region Base Class Overrides

        #region DoDropDown
        /// <summary>
		/// User defined drop-down method that is called when an attempt is made to drop down the embedded editor.
		/// </summary>
		/// <returns>
		/// True if the editor has been dropped down; false, otherwise.
		/// </returns>
		protected override bool DoDropDown()
		{
            if ( null == this.ElementBeingEdited )
                return false;

			if (! this.IsInEditMode 
                ||	this.ElementBeingEdited.Owner.IsReadOnly( this.ElementBeingEdited.OwnerContext )
                || ! this.ElementBeingEdited.Owner.IsEnabled( this.ElementBeingEdited.OwnerContext ) )
				return false;

            // Keeps the owner from reacting to the text box losing focus while the calendar opens.
            // DoCloseUp sets it back to false.
            TextBox.DisableOwnerOnLeaveNotification = true;

            CalendarComboEditorUIElement calendarComboEditorElement = this.ElementBeingEdited as CalendarComboEditorUIElement;

            if (calendarComboEditorElement == null)
                return false;

			// Get CalendarDropDownButtonUIElement element within the editor element
			CalendarDropDownButtonUIElement calendarElement = this.ElementBeingEdited.GetDescendant( typeof( CalendarDropDownButtonUIElement ) ) as CalendarDropDownButtonUIElement;
			if ( calendarElement != null ) 
			{
				// Set the element state to pressed
				calendarElement.Pushed = true;
				calendarElement.ButtonState = UIElementButtonState.MouseDownAndOver;
			}
			// The drop down method can take a while and we don't want to leave the user in pressed state for a 
			// long time. Since I don't want to mess up the drop down methods - which might rely on the element being pressed - and 
			// I want to leave the element pressed while the methods are performed, I am breaking out here instead of at the end of
			// this method. If for some reason we plan to remove the sleep call below, then this should be removed as well since
			// it is the only call that requires the element to be pressed.
			//
			if (!this.IsInEditMode)
			{
				if (calendarElement != null) 
				{
					calendarElement.Pushed = false;
					calendarElement.ButtonState = UIElementButtonState.MouseOver;
				}
				return false;
			}
			 
			// May need to reset state of things that get showcalendar to reflect the current size, so call method.
			this.CalendarComboControl.InternalMetricsChanged();

			// calculate the rect
			Size sizeToShowAll = this.CalendarComboControl.MonthSizeInfo.SizeToShowAllMonths;

			// Get the rectangle which encloses the date portion of the 
			// calendar render element
			Rectangle textRect = calendarComboEditorElement.Rect;
			Size dropDownListOffset = this.ElementBeingEdited.Owner.GetDropDownListOffset(this.ElementBeingEdited.OwnerContext);

			// add the dropdown list offset.
			textRect.Offset(dropDownListOffset.Width, dropDownListOffset.Height);

			// Convert the textRectangle to screen coordinates
			Point dropDownTopLeft;
			// Right alignment anchors at the field's bottom-right corner, otherwise at its
			// bottom-left. If the owner control is hidden, the anchor is its screen origin.
			if (this.CalendarComboControl.DropDownAlignRight)
                dropDownTopLeft = calendarComboEditorElement.OwnerControl.PointToScreen(
					calendarComboEditorElement.OwnerControl.Visible ? new Point(textRect.Right, textRect.Bottom) : new Point(0, 0));
			else
                dropDownTopLeft = calendarComboEditorElement.OwnerControl.PointToScreen(
					calendarComboEditorElement.OwnerControl.Visible ? new Point(0, textRect.Bottom) : new Point(0, 0));

			// The exclude area is the field on screen, or empty when the owner control is hidden.
			Rectangle excludeRect = calendarComboEditorElement.OwnerControl.Visible ?
				calendarComboEditorElement.OwnerControl.RectangleToScreen(textRect)
				: Rectangle.Empty;

			object textBoxValue = this.GetDateFromTextBoxText();
			// An empty field opens the calendar on today. The stored pre-drop-down value stays
			// DBNull.
			DateTime textBoxDate = Convert.IsDBNull(textBoxValue) ? DateTime.Today : (DateTime)textBoxValue;

		    // The text value and a snapshot of the selection are stored before the drop-down
		    // changes the control's value and selection.
		    this.CalendarComboControl.InternalPreDropDownValue = textBoxValue;
			this.CalendarComboControl.InternalPreDropDownSelection = this.CalendarComboControl.SelectedDateRanges.CreateSnapShot();
			// Set the value of the dropdown to the value of the edit area.
			//
			object dbVal = this.calendarComboControl.ConvertEditorValueToOwnerValue( textBoxValue );

			// ValueChanged is raised only when the control's date actually differs from the text's
			// date.
			bool dateValueChanged = this.calendarComboControl.SetDateValue( dbVal );

			if ( dateValueChanged )
				this.calendarComboControl.FireEvent( CalendarComboEventIds.ValueChanged, EventArgs.Empty );


			// If the view is set to with a selection type of day, then select the
			// dateInEdit when it is dropped down.
			//
			if (SelectType.None != this.CalendarComboControl.SelectTypeDay &&
				this.CalendarComboControl.AutoSelect )
			{
				// Always set the bool to false. This parameter is only relevent when performing a mouse move.
				bool multipleDateRangesAdded = false;

				// An empty field clears the selection instead of selecting a day.
				if ( Convert.IsDBNull( textBoxValue ) )
				{
					this.CalendarComboControl.SelectedDateRanges.Clear();
				}
				else
				{
					// We should use ApplySelectionChange here instead of ApplySelectionForMouseMove because
					// ApplySelectionForMouseMove caused the selection state to straddle two different behavior modes.
					this.CalendarComboControl.SelectedDateRanges.ApplySelectionChange(
						null, textBoxDate, textBoxDate, true, true, ref multipleDateRangesAdded );
				}
			}

			// The active cell needs to be visible before we show the drop
			// down.
			//

			this.CalendarComboControl.CalendarInfo.ActiveDay =
				this.CalendarComboControl.CalendarInfo.GetDay( textBoxDate, true );

			// Scroll the calendar so the month of the active day is shown before it opens.
			this.CalendarComboControl.InternalInternalEnsureVisible(this.CalendarComboControl.CalendarInfo.ActiveDay.Month);

			// Before/AfterDropDown events are raised only in standalone mode. A cancel returns
			// false before the calendar is shown.
			if ( this.isStandalone )
			{
                // No need to create a new CancelEventArgs instance if we aren't in standalone mode. 
				CancelEventArgs e = new CancelEventArgs();
                this.CalendarComboControl.FireEvent(CalendarComboEventIds.BeforeDropDown, e);

				if (e.Cancel)
				{
					TextBox.DisableOwnerOnLeaveNotification = false;
					if (calendarElement != null) 
					{
						calendarElement.Pushed = false;
						calendarElement.ButtonState = UIElementButtonState.MouseOver;
					}
					return false;
				}
			}


			// Keep the drop-down element sized to the drop-down control's client area before
			// showing it.
			if (this.calendarComboControl.CalendarDropDownUIElement.Rect != this.CalendarComboControl.InternalCalendarDropDownControl.ClientRectangle)
				calendarComboControl.CalendarDropDownUIElement.Rect = this.CalendarComboControl.InternalCalendarDropDownControl.ClientRectangle;


            Control dropDownOwner = this.ElementBeingEdited.Owner.GetControl(this.ElementBeingEdited.OwnerContext);
			// Owner may have overridden the primary control
			DropDownManager.DropDown(
                dropDownOwner,
				this.CalendarComboControl.InternalCalendarDropDownControl,
				null, 
				this.CalendarCloseUpHandler, 
				excludeRect, 
				sizeToShowAll,
				dropDownTopLeft,
				this.CalendarComboControl.DropDownAlignRight);

			// Forcibly close the dropdown if the form of the owner control is not active.
			// Otherwise close up when that form (or its mdi parent) is deactivated.

            // Owner may have overridden the primary control
            EmbeddableUIElementBase ownerElement = this.ElementBeingEdited;
            object ownerContext = ownerElement.OwnerContext;
            EmbeddableEditorOwnerBase owner = ownerElement.Owner;
            // Owners that require picking from the list get focus moved back to their control
            // after the drop-down opens.
            if (owner.MustSelectFromList(ownerContext))
                ScheduleUtilities.FocusIGControl(owner.GetControl(ownerContext));

			Control parent = this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext );

			if ( parent != null )
			{
				try
				{
					Form parentForm = ScheduleUtilities.FindForm( parent );

					// If the owning form is not active and the calendar does not hold focus, close
					// at once. Otherwise close when the form or its MDI parent deactivates;
					// DoCloseUp unhooks these handlers.
					if (parentForm != null 
						&& !UltraScheduleControlBase.IsFormActive( parentForm )
						&& !this.CalendarComboControl.InternalCalendarDropDownControl.ContainsFocus )
					{
						this.CloseUp();
					}
					else if ( parentForm != null )
					{
						parentForm.Deactivate +=new EventHandler(OnFormDeactivate);

						Form mdiParent = ScheduleUtilities.GetMdiParent( parentForm );
						if (parentForm.IsMdiChild && mdiParent != null )
							mdiParent.Deactivate +=new EventHandler(OnFormDeactivate);
					}
				}
				catch 
				{
				}
			}

			if ( this.isStandalone )
			{
				EventArgs e = new EventArgs();
				this.CalendarComboControl.FireEvent( CalendarComboEventIds.AfterDropDown, e );
			}

			// A 100 ms pause lets the pressed look paint before the button returns to normal.
			if ( calendarElement != null ) 
			{
				// Forcibly delay to ensure painted
				Thread.Sleep( 100 );
				// Set the element state to normal and reset the Pushed flag
				//
				calendarElement.ButtonState = UIElementButtonState.Normal;
				calendarElement.Pushed = false;
			}

			return true;
		}

        #endregion // DoDropDown

        #region DoCloseUp

        /// <summary>
		/// User defined closeup method.
		/// </summary>
		protected override void DoCloseUp()
		{
            CalendarComboEditorUIElement calendarComboEditorElement = this.ElementBeingEdited as CalendarComboEditorUIElement;

            if (calendarComboEditorElement == null)
                return;

			// Nothing to close when not dropped down, so DoCloseUp can be called repeatedly.
			if (!this.IsDroppedDown)
				return;


            EmbeddableUIElementBase ownerElement = this.ElementBeingEdited;
            object ownerContext = ownerElement.OwnerContext;
            EmbeddableEditorOwnerBase owner = ownerElement.Owner;
            // Owner may have overridden the primary control
			Control parent = owner.GetControl(ownerContext);
			DropDownManager.CloseDropDown( parent );

            TextBox.DisableOwnerOnLeaveNotification = false;
			this.Focus();

			if ( this.ElementBeingEdited != null )
			{
				if ( parent != null )
				{
					try
					{
						Form parentForm = ScheduleUtilities.FindForm( parent );

						if ( parentForm != null )
						{
							// Removing works with a new delegate because delegates to the same
							// method on the same instance compare equal.
							parentForm.Deactivate -= new EventHandler( OnFormDeactivate );
						
							Form mdiParent = ScheduleUtilities.GetMdiParent( parentForm );
							if ( parentForm.IsMdiChild && mdiParent != null )
								mdiParent.Deactivate -= new EventHandler( OnFormDeactivate );
						}
					}
					catch
					{
					}
				}
			}
		}
		#endregion // DoCloseUp

		#region SupportsDropDown

		/// <summary>
		/// Indicates whether the embeddable editor supports a drop-down element.
		/// </summary>
		/// <remarks>
		/// <para><seealso cref="OnBeforeEnterEditMode"/></para>
		/// </remarks>
		public override bool SupportsDropDown
		{
			get
			{
				return true;
			}
		}

		#endregion // SupportsDropDown

		#region OnBeforeExitEditMode

		/// <summary>
		/// Invoked when the editor is about to exit its edit mode.
		/// </summary>
		/// <param name="cancel">Set this flag to true to cancel the action</param>
		/// <param name="forceExit">Parameter indicates if the exit edit mode action is being forced</param>
		/// <param name="applyChanges">Parameter indicates whether the value of the editor should be applied to the owner</param>
		/// <remarks>
		///	<para><seealso cref="OnAfterExitEditMode"/></para>
		/// </remarks>
		protected override void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
		{
			try
			{
				// The flag exposes through IsInOnBeforeExitEditMode that an exit is in progress.
				// The finally block clears it even if the base throws.
				this.isInOnBeforeExitEditMode = true;

				base.OnBeforeExitEditMode(ref cancel, forceExit, applyChanges);
			}
			finally
			{
				this.isInOnBeforeExitEditMode = false;
			}
		}
		#endregion // OnBeforeExitEditMode

        internal bool IsInOnBeforeExitEditMode
        {
            get
            {
                return this.isInOnBeforeExitEditMode;
            }
        }

        #region OnAfterEnterEditMode

        /// <summary>
		/// Invoked after the editor has entered its edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="note">Note: When overriding you must call the base version.</p>
		/// <para><seealso cref="OnBeforeEnterEditMode"/></para>
		/// </remarks>
		protected override void OnAfterEnterEditMode()
		{
			try
			{
				this.isInOnAfterEnterEditMode = true;

				base.OnAfterEnterEditMode ();

				if ( !this.IsInEditMode )
					return;

				//  Leave the Value out of any processing if the
				//  editor is not valid because getting the this.Value
				//  spuriously throws an exception
				if ( this.IsValid )
				{
					object editorValue = this.Value;
				}

				// Seed the last value from the owner value captured in OnBeforeEnterEditMode. The
				// first parse of this edit session can then borrow its time of day.
				this.lastEditorValue = this.ownerValueBeforeEnteringEditMode;
			}
			finally
			{
				this.isInOnAfterEnterEditMode = false;
			}
		}

		#endregion // OnAfterEnterEditMode

		#region OnBeforeEnterEditMode

		/// <summary>
		/// Invoked before the editor enters its edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="note">Note: When overriding you must call the base version.</p>
		/// <para><seealso cref="OnBeforeEnterEditMode"/></para>
		/// </remarks>
		protected override void OnBeforeEnterEditMode( ref bool cancel )
		{
            EmbeddableUIElementBase ownerElement = this.ElementBeingEdited;
            // Capture the owner value before the base call, because entering edit mode may push
            // text into the box and change what the owner reports.
            this.ownerValueBeforeEnteringEditMode = ownerElement.Owner.GetValue( ownerElement.OwnerContext );

            base.OnBeforeEnterEditMode( ref cancel );
		}

		#endregion // OnBeforeEnterEditMode
        #endregion // Base Class Overrides

		#region CanEditType
		/// <summary>
		/// Indicates whether the specified type can be edited using this embeddable editor.
		/// </summary>
		/// <param name="type">Data type</param>
		/// <returns>
		/// True if type can be edited using this embedddable editor.
		/// </returns>
		/// <remarks>
		/// <seealso cref="CanRenderType"/>
		/// </remarks>
		public override bool CanEditType(Type type)
		{
			// With a data filter the filter does conversion, so any type is accepted.
			if ( this.DataFilter != null )
				return true;
		
			type = Utilities.GetUnderlyingType( type );

			if ( type == typeof( DateTime ) ||
				type == typeof( string ) ||
				type == typeof( object ) )
				return true;
			return false;

		}
		#endregion //CanEditType

		#region CanRenderType
		/// <summary>
		/// Indicates whether the specified type can be rendered using this embeddable editor. If CanEditType is true, this should generally return true also.
		/// </summary>
		/// <param name="type">Data type</param>
		/// <returns>
		/// True if type can be rendered using this embedddable editor.
		/// </returns>
		/// <remarks>
		/// <seealso cref="CanEditType"/>
		/// </remarks>
		public override bool CanRenderType(Type type)
		{
			return this.CanEditType(type);
		}
		#endregion //CanRenderType

		#region CanFocus
		/// <summary>
		/// Indicates whether the embedddable editor can take the focus.
		/// </summary>
		/// <value>
		/// True if the editor can take the input focus.
		/// </value>
		public override bool CanFocus
		{
			// Focus goes to the embedded text box through Select instead. Reporting true would
			// break mouse use of the box.
			get
			{
				// We cannot give focus to the embedded TextBox. If so, you won't be able to use it with the mouse. Fortunately,
				// we must set the focus to it when we call Select, so the code still works.
				return false;
			}
		}
		#endregion //CanFocus

		#region Value

		/// <summary>
		/// Current value of the embeddable editor
		/// </summary>
		/// <remarks>
		/// <para>Use this property to set or query the current value of the embeddable editor.</para>
		/// </remarks>
		public override object Value
		{
			get
			{
				// Reading the value is only allowed in edit mode. String owners without a data
				// filter get the raw text, not a parsed date.
				if ( ! this.IsInEditMode )
					throw new Exception( SR.GetString("LE_V2_Exception_130") );
	      

				// if the attribute type set to string, return the currentEditText, not 
				// the converted date.
				//
				if ( this.DataFilter == null &&
					this.ElementBeingEdited.Owner.GetDataType( this.ElementBeingEdited.OwnerContext ) == typeof( string ) )
					return this.CurrentEditText;
		
				return base.Value;
			}
			set
			{
				base.Value = value;
			}
		}



		#endregion //Value

		#region SetEditorValueInternal

		/// <summary>
		/// Allows the editor to set the value of the editor element without raising events.
		/// </summary>
		/// <param name="newVal"></param>
		/// <remarks>
		/// <para>Use this method to set the current value of the editor element (implicitly setting new value for owner's value) without raising events like EditorValueChangedEvent.</para>
		/// <para class="note">Note: To set the value of the editor element, use the 'Value' property that raises events.</para>		
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void SetEditorValueInternal(object newVal)
		{
			if ( !this.IsInEditMode )
				throw new Exception( SR.GetString("LE_V2_Exception_130") );

            object attributeValue = this.GetDataFilteredDestinationValue(newVal, ConversionDirection.EditorToDisplay, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext);

			this.TextBox.Text = (string)attributeValue;
		}
		#endregion //SetEditorValueInternal

		#region GetSize
		/// <summary>
		/// Resizes the embedded editor element.
		/// </summary>
		/// <param name="sizeInfo">Information on owner, owner context and whether or not wants edit element.</param> 
		/// <remarks>
		/// <p class="note">Note: Don't call this directly - Implement it in EmbeddableEditorBase derived classes.</p>
		/// </remarks>
		protected override Size GetSize(ref EmbeddableEditorBase.EditorSizeInfo sizeInfo)
		{
            EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
            object ownerContext = sizeInfo.OwnerContext;

			Size size = Size.Empty;

			size = base.GetSize( ref sizeInfo );

			// Scaling for touch
			// 
			// Base the height on the minimum height that can be scaled due to touch.
			size.Height = Math.Max(SystemInformation.VerticalScrollBarWidth, size.Height);
			
			if (base.AreTouchMetricsEnabled(owner, ownerContext))
			{
				int minTouchHeight = base.GetMinimumTouchFriendlyHeight(owner, ownerContext);
				size.Height = Math.Max(size.Height, minTouchHeight);
			}

			// Without a full measure, a fixed width of 120 is returned with the computed height.
			if ( ! sizeInfo.Full )
			{
				//we return a smaller ideal height if the CalendarCombo is being dropped down.
				size.Width = idealWidth;
				return size;
			}

			if ( ! sizeInfo.ValueOnly )
			{
				// Spin buttons add one scroll bar width, or two touch element widths with touch
				// metrics. The drop-down button below adds one more width either way. For example,
				// with touch and spin buttons shown, three touch widths are added.
				if ( this.calendarComboControl.SpinButtonsVisible )
				{
					if (!base.AreTouchMetricsEnabled(owner, ownerContext))
						size.Width += SystemInformation.VerticalScrollBarWidth;
					else
						// add two touch button element widths for the SpinButtons
						size.Width = size.Width + (2 * TouchUtilities.GetTouchElementSize().Width);
				}

				if (!base.AreTouchMetricsEnabled(owner, ownerContext))
					size.Width += SystemInformation.VerticalScrollBarWidth;
				else
					// add a touch button element width for the DropDownButton
					size.Width = size.Width + TouchUtilities.GetTouchElementSize().Width;
			}

			return size;
		}
		#endregion //GetSize

        #region GetEmbeddableElement
        /// <summary>
		/// Returns the embeddable element used to display the editor.
		/// </summary>
		/// <param name="parentElement">Parent element</param>
		/// <param name="owner">Embeddable editor owner</param>
		/// <param name="ownerContext">Owner context (each owner may have different instances depending upon their context)</param>
		/// <param name="includeEditElements">Flag indicating whether or not the editor should render its edit elements like spin buttons.</param>
		/// <param name="reserveSpaceForEditElements">Flag indicating whether or not the area where the edit elements like spin buttons would go should be reserved. This flag is ignored when includeEditElements is set to true.</param>
		/// <param name="drawOuterBorders">Flag indicating whether to include a 3D border around the edit region</param>
        /// <param name="isToolTip">Flag indicating that this element will be used for drawing tooltips.</param>
		/// <param name="previousElement">Element to reuse</param>
		/// <returns>
		/// An EmbeddableUIElementBase object.
		/// </returns>
		/// <seealso cref="EmbeddableEditorBase.GetEmbeddableElement"/>
		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement,
            EmbeddableEditorOwnerBase owner,
            object ownerContext,
            bool includeEditElements,
            bool reserveSpaceForEditElements,
            bool drawOuterBorders,
            bool isToolTip,
            EmbeddableUIElementBase previousElement)
		{
			CalendarComboEditorUIElement calendarComboEditorElement = null;

			// A previous element of the right type is reinitialized rather than replaced.
			if (previousElement is CalendarComboEditorUIElement )
				calendarComboEditorElement = (CalendarComboEditorUIElement)previousElement;

			if ( calendarComboEditorElement == null )
				calendarComboEditorElement = new CalendarComboEditorUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
			else
				calendarComboEditorElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);

			return calendarComboEditorElement;
		}
		#endregion GetEmbeddableElement

		#region GetEmbeddableElementType

		/// <summary>
		/// Returns the Type of the EmbeddableUIElementBase-derived element used to display the editor.
		/// </summary>
		/// <returns>
		/// A System.Type instance.
		/// </returns>
		/// <seealso cref="EmbeddableEditorBase.GetEmbeddableElement"/>
		/// <seealso cref="GetEmbeddableElement"/>

		public override Type GetEmbeddableElementType()
		{
			return typeof( CalendarComboEditorUIElement );
		}

		#endregion GetEmbeddableElementType

		#region IsInputKey
		/// <summary>
		/// Determines whether the specified key is a regular input key or a special key that requires additional processing.
		/// </summary>
		/// <param name="keyData">One of the Keys values.</param>
		/// <returns>True if the specified key is a regular input key, false otherwise.</returns>
		/// <seealso cref="EmbeddableEditorBase"/>
		/// <seealso cref="OnKeyDown"/>
		/// <seealso cref="OnKeyPress"/>
		/// <seealso cref="OnOwnerKeyDown"/>
		/// <seealso cref="OnOwnerKeyPress"/>
		public override bool IsInputKey(Keys keyData)
		{
            // Any key mapped for the current state is an input key, so the editor gets it instead
            // of the form.
            if (this.CalendarComboControl.KeyActionMappings.IsKeyMapped(keyData, (long)this.CalendarComboControl.CurrentState))
                return true;

			return false;
		}

		#endregion // IsInputKey

        #region CalendarCloseUpHandler
		private EventHandler CalendarCloseUpHandler
		{
			get	
			{
				// One cached delegate is handed to the drop-down manager, so the same instance is
				// used on every drop-down.
				if ( null == this.calendarCloseUpHandler)
					this.calendarCloseUpHandler = new EventHandler(this.OnCalendarCloseUp);
				return this.calendarCloseUpHandler;
			}
		}
		#endregion // CalendarCloseUpHandler

        #region CalendarComboControl
        internal UltraCalendarCombo CalendarComboControl
		{
			get	{ return this.calendarComboControl; }
		}
		#endregion // CalendarComboControl

        #region OnOwnerKeyDown

        protected override void OnOwnerKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			if ( ! this.IsInEditMode )
				return;

            if (this.CalendarComboControl.KeyActionMappings.IsKeyMapped(e.KeyData, (long)this.CalendarComboControl.CurrentState))
            {
                // In standalone mode mapped keys are left to the control itself and are not run
                // here.
                if (this.isStandalone)
                    return;

                SpecialKeys specialKeys = 0;
                if (e.Control)  specialKeys |= SpecialKeys.Ctrl;
                if (e.Shift)    specialKeys |= SpecialKeys.Shift;
                if (e.Alt)      specialKeys |= SpecialKeys.Alt;

                KeyActionMappingBase[] keyActionMappings = this.CalendarComboControl.KeyActionMappings.GetActionMappings(
                    e.KeyCode, (long)this.CalendarComboControl.CurrentState, specialKeys);

                bool handled = e.Handled;

                // Every matching mapping runs. The key counts as handled if it already was or if
                // any action returns true.
                foreach (KeyActionMappingBase mappingBase in keyActionMappings)
                {
                    KeyActionMapping keyActionMapping = (KeyActionMapping)mappingBase;
                    bool result = this.CalendarComboControl.PerformAction(keyActionMapping.ActionCode, e.Shift, e.Control);

                    if (result && !handled)
                        handled = true;
                }

                if ( handled )
                    e.Handled = true;                

                return;
            }
		}

		#endregion // OnOwnerKeyDown

        #region Misc

        protected override bool AppliesFormatStringWhenInEditMode { get { return true; } }

        private void OnCalendarCloseUp( object sender, System.EventArgs e )
        {
            this.CloseUp();

            if ( this.isStandalone )
                this.calendarComboControl.InternalOnCalendarCloseUp( sender, e );
        }

        private void OnFormDeactivate( object sender, System.EventArgs e )
        {
            this.CloseUp();
        }

        internal object GetDateFromTextBoxText( )
        {
            // Outside editing, the default owner and a null context are used to parse.
            EmbeddableEditorOwnerBase owner = this.ElementBeingEdited != null ? this.ElementBeingEdited.Owner : this.DefaultOwner;
            object ownerContext = this.ElementBeingEdited != null ? this.ElementBeingEdited.OwnerContext : null;

            return this.GetDateFromTextBoxText(owner, ownerContext);
        }

        internal object GetDateFromTextBoxText( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			bool valid;

			object destVal = this.GetDataFilteredDestinationValue(ConversionDirection.DisplayToEditor, out valid, owner, ownerContext );

			// Invalid text is replaced by the current date and time, so callers of this method
			// never receive an unparsable value. Empty text still comes back as DBNull.
			if (false == valid)
				destVal = System.DateTime.Now;

			return destVal;
		}

        void IEmbeddableTextBoxListener.OnTextChanged()
        {
            object destVal = this.GetDateFromTextBoxText();

            // ValueChanged fires for every valid text. It also fires when the text turns into
            // DBNull while a last value existed, so clearing the field is reported even if the
            // editor counts as invalid.
            if ( this.IsValid || ( destVal == System.DBNull.Value && this.lastEditorValue != null ) )
                this.RaiseValueChangedEvent();

			// The control's TextChanged is held back while entering edit mode, because the text is
			// being loaded, not changed by the user.
			if ( this.ElementBeingEdited != null && !this.isInOnAfterEnterEditMode)
			{
				UltraCalendarCombo combo = this.ElementBeingEdited.Owner.GetControl(this.ElementBeingEdited.OwnerContext) as UltraCalendarCombo;

				if ( combo != null )
					combo.RaiseTextChangedEvent();
			}

            // Updated only after the events fire, so handlers and the time-preserving parse still
            // see the previous value.
            this.lastEditorValue = destVal;
        }

        void IEmbeddableTextBoxListener.OnLeave()
        {
            if (this.IsDroppedDown)
                this.CloseUp();
        }

        void IEmbeddableTextBoxListener.OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            this.OnOwnerKeyDown(e);
        }

        protected override EditorWithTextUIElement EditorWithTextUIElement
        {
            get
            {
                if (this.ElementBeingEdited == null)
                    return null;

                EditorWithTextUIElement editUIElement = this.ElementBeingEdited.GetDescendant(typeof(EditorWithTextUIElement)) as EditorWithTextUIElement;

                return editUIElement;
            }
        }

        public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
        {
            // Clones are never standalone, so they do not raise the control's drop-down events or
            // forward close-up.
            CalendarComboEditor clone = new CalendarComboEditor(this.calendarComboControl, false, defaultOwner);
            clone.InitializeFrom(this);

            return clone;
        }

        public override System.Type ExpectedType
        {
            // Always reports DateTime. Setting passes to the base but does not change what is read
            // here.
            get { return typeof(System.DateTime); }
            set { base.ExpectedType = value; }
        }

        protected override object GetEditorValue()
		{
			return this.GetDateFromTextBoxText();
		}

		protected override bool IsDestinationValueValid(ConversionDirection direction, object destinationVal, EmbeddableEditorOwnerBase owner, object ownerContext, out string message)
		{
			message = string.Empty;
			// Only the editor-to-owner direction is range-checked here. String owners without a
			// data filter accept any text.
			if ( direction == ConversionDirection.EditorToOwner )
			{
				if (this.DataFilter == null 
					&& owner.GetDataType(ownerContext) == typeof(string) )
					return true;

				// A missing value is valid only when the owner allows null.
				if ( destinationVal == null || destinationVal is DBNull )
					return owner.IsNullable(ownerContext);

				object minValue = owner.GetMinValue( ownerContext );
				object maxValue = owner.GetMaxValue( ownerContext );

				if ( null != minValue && null != destinationVal )
				{
					// The value is first converted to the bound's type with the owner's format
					// provider. If conversion fails, the types still differ and the bound check is
					// skipped.
					if ( minValue.GetType() != destinationVal.GetType() 
						&& minValue is IComparable )
					{
						IFormatProvider provider = null;
						string formatString = null;
						owner.GetFormatInfo( ownerContext, out formatString, out provider );

						try
						{
							destinationVal = Convert.ChangeType( destinationVal, minValue.GetType(), provider );
						}
						catch (Exception) {}
					}

					if ( destinationVal.GetType() == minValue.GetType() 
						&& minValue is IComparable )
					{
						try
						{
							// Bounds are inclusive. With a minimum of 1/1 the value 1/1 passes and
							// 12/31 of the year before fails. Compare errors are ignored and
							// treated as passing.
							if ( ((IComparable)minValue).CompareTo( destinationVal ) > 0 )
								return false;
						}
						catch (Exception) {}
					}
				}

				if ( null != maxValue && null != destinationVal )
				{
					if ( maxValue.GetType() != destinationVal.GetType() 
						&& maxValue is IComparable )
					{
						IFormatProvider provider = null;
						string formatString = null;
						owner.GetFormatInfo( ownerContext, out formatString, out provider );

						try
						{
							destinationVal = Convert.ChangeType( destinationVal, maxValue.GetType(), provider );
						}
						catch (Exception) { }
					}

					if (destinationVal.GetType() == maxValue.GetType() 
						&& maxValue is IComparable )
					{
						try
						{
							if ( ((IComparable)maxValue).CompareTo( destinationVal ) < 0 )
								return false;
						}
						catch (Exception) {}
					}
				}

				return true;
			}

			return base.IsDestinationValueValid( direction, destinationVal, owner, ownerContext, out message );
		}

        protected override object GetAutoConvertedDestinationValue(ConversionDirection direction, object sourceVal, System.Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // A value already of the wanted type passes through unchanged, so DateTime to DateTime
            // never runs the string paths below.
            if (destinationType != null && sourceVal != null && destinationType.IsAssignableFrom(sourceVal.GetType()))
            {
                isValidConversion = true;
                return sourceVal;
            }

			if ( direction == ConversionDirection.EditorToOwner )
			{
				isValidConversion = true;
				return this.ValueToDataValue(sourceVal, owner, ownerContext);
			}
			else if ( direction == ConversionDirection.EditorToDisplay )
            {
                string retVal = string.Empty;

                // DBNull and null render as the owner's null text. A DateTime uses the owner's
                // format and provider. A string shows as is only when there is no data filter and
                // the owner's type is string; any other value renders as an empty string.
                if ( sourceVal != null && sourceVal != DBNull.Value )
                {
                    if ( sourceVal is DateTime )
                    {
                        DateTime date = (DateTime)sourceVal;
						
						string formatString = string.Empty;
						IFormatProvider formatProvider = null;
						owner.GetFormatInfo( ownerContext, out formatString, out formatProvider );

                        retVal = date.ToString(formatString, formatProvider);
                    }
                        // In case of non masked editors cast the source value to string
                        // if the attribute's type is string. This is the same as what
                        // masked editors do.
						//
                    else if (null == this.DataFilter && sourceVal is string && owner.GetDataType(ownerContext) == typeof(string))
                        retVal = (string)sourceVal;
                }
                else
                    owner.GetNullText( ownerContext, out retVal );

                isValidConversion = true;
                
                return retVal;
            }
            else if ( direction == ConversionDirection.DisplayToEditor )
            {
                isValidConversion = true;

                string sourceStringVal = (string)sourceVal;
				
                IFormatProvider formatProvider = null;
                string formatString = null;
                owner.GetFormatInfo( ownerContext, out formatString, out formatProvider );

                try
                {
                    // If the text matches the null text, or is String.Empty or null,
                    // return DBNull.Value.
                    //
                    string nullValueText = string.Empty;
                    // Text equal to the owner's null text maps to DBNull before any parse, so the
                    // null text is never parsed as a date.
                    if ( owner.GetNullText( ownerContext, out nullValueText ) && null != sourceStringVal && sourceStringVal.Equals( nullValueText ) )
                        return DBNull.Value;

                    // Null or empty text also means no date, so clearing the field yields DBNull
                    // rather than a parse failure.
                    if ( sourceStringVal == null || sourceStringVal.Length == 0 )
						return DBNull.Value;

                    DateTimeFormatInfo dateTimeFormat = null == formatProvider 
                        ? null : (DateTimeFormatInfo)formatProvider.GetFormat( typeof( DateTimeFormatInfo ) );
			
					// We need to check if the format string has time components (i.e. hh or h
					// or H or tt etc...). If it doesn't then we need to preserve the time portion
					// of the DateTime object.
					//
					bool formatStringHasTimeComponent = false;
					
					DateTime dateVal;
					// With no format string, the culture's general parser is used.
					// NoCurrentDateDefault makes a time-only text default to 1/1/0001 rather than
					// today.
					if ( null == formatString || 0 == formatString.Length )
						dateVal = DateTime.Parse( sourceStringVal, formatProvider, DateTimeStyles.NoCurrentDateDefault );
					else
					{
						object dv = ScheduleUtilities.ParseDate( sourceStringVal, formatString, formatProvider, true );
						// ParseDate may return something other than a DateTime, such as a null
						// marker. That result goes straight back to the caller, skipping time
						// preservation.
						if ( ! ( dv is DateTime ) )
							return dv;

                        dateVal = (DateTime)dv;

						if ( UltraScheduleControlBase.HasTimeComponent( formatString ) )
							formatStringHasTimeComponent = true;
					}

					// Even without time codes in the format, typed text holding the culture's time
					// separator counts as carrying a time, so a time the user typed is never
					// overwritten by the preserved one.
					if ( !formatStringHasTimeComponent && null != dateTimeFormat )
						if ( sourceStringVal.Contains( dateTimeFormat.TimeSeparator ) )
							formatStringHasTimeComponent = true;

                    // Restore the time of day only when the format has no time part, the text has
                    // no time separator, and the parsed value is exactly midnight. For example, a
                    // last value of 3/5 14:30 and a typed "3/9" with format "d" give 3/9 14:30. An
                    // explicit "3/9 0:00" keeps midnight because the separator check above fires.
                    if ( this.PreserveTimePortion && !formatStringHasTimeComponent 
                        // Preserve the time portion if the parsed date has no time of day.
						//
						&& 0 == dateVal.TimeOfDay.TotalMilliseconds )
					{
						// lastEditorValue is the value before this edit, seeded from the owner in
						// OnAfterEnterEditMode. If it is null or DBNull, the parsed date is
						// returned with its midnight time.
						object lastVal = this.lastEditorValue;
                        if (lastVal is DateTime)
                        {
                            DateTime lastDateVal = (DateTime)lastVal;
                            return dateVal.Add(lastDateVal.TimeOfDay);
                        }						
					}

					return dateVal;
				}
                catch
				{
					// Any parse exception marks the conversion invalid and yields DBNull. Callers
					// must check isValidConversion to tell bad text from empty text.
					isValidConversion = false;
					return DBNull.Value;
				}
			}

			// Fallback for other directions: the base conversion is used when it yields a
			// different object. DBNull is only converted when the target is string.
			if ( null != destinationType && sourceVal is IConvertible && typeof( IConvertible ).IsAssignableFrom( destinationType ) && 
				( ! ( sourceVal is DBNull ) || destinationType == typeof( string ) ) )
			{
					object convertedVal = base.GetAutoConvertedDestinationValue( 
						direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext );
					if ( isValidConversion && ! object.ReferenceEquals( convertedVal, sourceVal ) )
						return convertedVal;
			}

            // If the string is empty (which will be the case when the user clicks on a
            // masked editor and pastes a value that doesn't match the mask) we'll convert
            // the value to DBNull. This way we'll act as if nothing was pasted.
            // 
            if ( owner.IsNullable(ownerContext) )
            {
                string str = sourceVal as string;
                if ( null != str && str.Length == 0 )
                    sourceVal = DBNull.Value;

                if ( null == sourceVal || sourceVal is DBNull )
                    return base.GetAutoConvertedDestinationValue(direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext);
            }
            
            return base.GetAutoConvertedDestinationValue(direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext);
		}

				#region CreateAccessibilityInstance

		/// <summary>
		/// Overridden. Creates an accessibility object for this element.
		/// </summary>
        /// <param name="parent">The parent accessible object.</param>
        /// <param name="owner">The embeddable editor owner.</param>
        /// <param name="ownerContext">The context in which the embeddable editor element will be displayed. Owners may display the same editor in different contexts.</param>
        /// <returns>An accessibility object for this instance.</returns>
        public override AccessibleObject CreateAccessibilityInstance( AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
            return ( new CalendarComboEditorAccessibleObject( parent, this, owner, ownerContext ) ).AccessibleObject;
		}

				#endregion //CreateAccessibilityInstance




        #region PreserveTimePortion

        internal bool PreserveTimePortion
        {
            get { return this.preserveTimePortion; }
            set { this.preserveTimePortion = value; }
        }

        #endregion // PreserveTimePortion

        #region PreviousTimePortion

        internal TimeSpan? PreviousTimePortion
        {
            get
            {
                // Null when time preservation is off or the last value is not a DateTime.
                if ( !this.preserveTimePortion )
                    return null;

                object lastVal = this.lastEditorValue;
                if (lastVal == null || lastVal == DBNull.Value || !(lastVal is DateTime))
                    return null;

                DateTime lastDateVal = (DateTime)lastVal;
                return lastDateVal.TimeOfDay;
            }
        }

        #endregion // PreviousTimePortion
        #endregion // Misc

		#region CalendarComboEditorAccessibleObject

		/// <summary>
		/// An accessibility object for a <see cref="CalendarComboEditor"/>.
		/// </summary>
		protected class CalendarComboEditorAccessibleObject : EditorWithText.EditorWithTextAccessibleObject
		{
			#region Member Variables

			private EmbeddableEditorBase.EmbeddableEditorAccessibleObject.DropDownButtonAccessibleObject dropDownButtonAccessibleObject;

			#endregion // Member Variables

			#region Constructor

			/// <summary>
			/// Initializes a new <see cref="CalendarComboEditorAccessibleObject"/>
			/// </summary>
			/// <param name="parent">The parent accessible object</param>
			/// <param name="editor">The editor for which the accessible object is being created</param>
			/// <param name="owner">The embeddable editor owner.</param>
			/// <param name="ownerContext">The context in which the embeddable editor element will be displayed. Owners may display the same editor in different contexts.</param>
			public CalendarComboEditorAccessibleObject( AccessibleObject parent, CalendarComboEditor editor, EmbeddableEditorOwnerBase owner, object ownerContext ) : base( parent, editor, owner, ownerContext ) { }

			#endregion // Constructor

			#region Base Class Overrides 

			#region Role

			/// <summary>
			/// Overridden. Returns the role of the accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get { return AccessibleRole.ComboBox; }
			}

			#endregion // Role

			#region GetChild

			/// <summary>
			/// Overridden. Returns the child at the specified index.
			/// </summary>
			/// <param name="index">The index of the child.</param>
			/// <returns>An accessible object</returns>
			public override AccessibleObject GetChild( int index )
			{
				// The drop-down button is child 0, and base children shift by one. For example,
				// index 2 maps to base child 1, matching the +1 in GetChildCount.
				if ( index == 0 )
					return DropDownButton;

				index--;

				return base.GetChild( index );
			}

			#endregion // GetChild

			#region GetChildCount

			/// <summary>
			/// Overridden. Returns the number of child objects.
			/// </summary>
			/// <returns>The count of child objects.</returns>
			public override int GetChildCount()
			{
				return base.GetChildCount() + 1;
			}

			#endregion // GetChildCount

			#region GetChildUIElement

			/// <summary>
			/// Overridden. Returns the UIElement associated with the specified child. If the child doesn't have an element associated with it returns null.
			/// </summary>
			/// <param name="child">An accessible object that is a child of this object.</param>
			/// <returns>A UIElement or null if the child has no specific element.</returns>
			protected override UIElement GetChildUIElement( AccessibleObjectWrapper child )
			{
				// Only the button's own accessible object maps to the drop-down button element.
				// Anything else falls to the base.
				if ( null != this.dropDownButtonAccessibleObject && this.dropDownButtonAccessibleObject == child )
				{
					UIElement uiElement = this.UIElement;

					if ( null != uiElement )
						return uiElement.GetDescendant( typeof( CalendarDropDownButtonUIElement ) );

					return null;
				}

				return base.GetChildUIElement( child );
			}

			#endregion // GetChildUIElement
			
			#endregion // Base Class Overrides 

			#region Properties

            #region DropDownButton

            private AccessibleObject DropDownButton
            {
                get
                {
                    // The button object is created once, so GetChildUIElement can match it by
                    // reference.
                    if (null == this.dropDownButtonAccessibleObject)
                        this.dropDownButtonAccessibleObject = new EmbeddableEditorBase.EmbeddableEditorAccessibleObject.DropDownButtonAccessibleObject(this);

                    return this.dropDownButtonAccessibleObject.AccessibleObject;
                }
            }

            #endregion // DropDownButton

			#endregion // Properties
		}

		#endregion // CalendarComboEditorAccessibleObject
	}
} //	namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
