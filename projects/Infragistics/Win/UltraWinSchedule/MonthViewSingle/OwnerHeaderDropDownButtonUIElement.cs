/*
 * Provides the drop-down button in an owner header. A mouse down on the button and the accessible
 * default action both go through DropDown. DropDown marks the button pressed, asks the nearest
 * OwnerHeaderUIElement ancestor to open its drop-down at the button's rectangle, and then leaves
 * the button in the pressed-selected state. The button also reports itself pressed while the
 * control's SwapDropDownList is dropped down. Colors come from the owning control's owner header
 * appearance. The accessible object is created by the control when it is an UltraMonthViewSingle,
 * otherwise by the nested accessible class.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// UIElement that appears for the drop down button in the owner header area.
	/// </summary>
	public class OwnerHeaderDropDownButtonUIElement : DropDownButtonUIElement
	{
		#region Class Level Attribute 
		/// <summary>
		/// Lazily filled caches for the owning control and the nearest header ancestor; each stays
		/// null until its property is first read.
		/// </summary>
		UltraMonthViewSingleBase	ultraMonthViewSingleBase;
		OwnerHeaderUIElement		ownerHeaderUIElement;
        /// <summary>
        /// Accessible object built on first request and returned on every later request.
        /// </summary>
        private System.Windows.Forms.AccessibleObject accessibleObject;
		#endregion // Class Level Attribute 

		/// <summary>
		/// Initializes a new instance of the <see cref="OwnerHeaderDropDownButtonUIElement"/> class.
		/// </summary>
		public OwnerHeaderDropDownButtonUIElement( UIElement parent ) 
			: base( parent )
		{
		}

		#region UltraMonthViewSingleBase

		/// <summary>
		/// Returns the <see cref="UltraMonthViewSingleBase"/> control owning this element. 
		/// </summary>		
		public UltraMonthViewSingleBase UltraMonthViewSingleBase 
		{
			get
			{
				if ( this.ultraMonthViewSingleBase == null )
				{
					this.ultraMonthViewSingleBase = this.Control as UltraMonthViewSingleBase;
				}

				return this.ultraMonthViewSingleBase;
			}
		} 
		#endregion // UltraMonthViewSingleBase

		#region OwnerHeaderUIElement
		
		/// <summary>
		/// This elements parent OnerHeaderUIElement.
		/// </summary>
		internal OwnerHeaderUIElement OwnerHeaderUIElement
		{
			get
			{
				if ( this.ownerHeaderUIElement == null )
				{
					// Searches up the parent chain, so the button may sit at any depth below the
					// header.
					this.ownerHeaderUIElement = this.GetAncestor( typeof( OwnerHeaderUIElement ) ) as OwnerHeaderUIElement; 
				}

				return this.ownerHeaderUIElement;
			}
		}
		#endregion // OwnerHeaderUIElement
	
		#region DropDown

		/// <summary>
		/// The button must sit under an OwnerHeaderUIElement, since the call goes through the
		/// header property directly. The pressed state is set before the header opens its drop-down
		/// and is replaced by ButtonPressedSelected once DoDropDown returns.
		/// </summary>
		internal void DropDown()
		{
			this.ButtonState = UIElementButtonState.ButtonPressed;
			this.OwnerHeaderUIElement.DoDropDown(this.Rect);
            ButtonState = UIElementButtonState.ButtonPressedSelected;
		}
		#endregion // DropDown

		#region DrawTheme
		/// <summary>
		/// Draws the theme.
		/// </summary>
		/// <param name="drawParams">The draw params.</param>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// Reports that no themed drawing was done for this button.
			return false;
		}
		#endregion //DrawTheme
    
        #region ButtonStyle
        /// <summary>
        /// Returns the button style based on the resolved view style.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                // Every view style other than Office2007 gets ButtonSoft. Office2007 gets
                // FlatBorderless, the only style that InitAppearance handles specially.
                if (this.UltraMonthViewSingleBase.ViewStyleResolved != ViewStyle.Office2007)
                    return UIElementButtonStyle.ButtonSoft;

                return UIElementButtonStyle.FlatBorderless;
            }
        }
        #endregion // ButtonStyle

        #region OnMouseDown
        /// <summary>
        /// Any mouse down opens the drop-down, whatever the mouse button or location;
        /// captureMouseForElement is left as passed in.
        /// </summary>
        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			this.DropDown();
			return true;
		}
		#endregion // OnMouseDown

		#region InitAppearance

		/// <summary>
		/// InitAppearance implementation
		/// </summary>
		/// <param name="appearance">structure that need to be updated with the resolved appearance.</param>
		/// <param name="requestedProps">flags indicating which properties need to be resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref 
			AppearancePropFlags requestedProps )
		{
            UIElementButtonStyle buttonStyle = this.ButtonStyle;

            switch (buttonStyle)
            {
                // For the Office2007 style, fore color and gradient style are taken from the
                // owner's header appearance before the base class resolves the rest.
                case UIElementButtonStyle.FlatBorderless:
                    {
                        Owner owner = this.OwnerHeaderUIElement.Owner;
                        AppearancePropFlags	resolved = (AppearancePropFlags.ForeColor | AppearancePropFlags.BackGradientStyle);
                        this.UltraMonthViewSingleBase.ResolveOwnerHeaderAppearance(owner, ref appearance, ref resolved, true);

                        // A flag that the header resolution cleared from resolved is also cleared
                        // from requestedProps, so base.InitAppearance leaves that property alone.
                        // A flag still set in resolved stays requested.
                        if ((resolved & AppearancePropFlags.ForeColor) == 0)
                            requestedProps &= ~AppearancePropFlags.ForeColor;

                        if ((resolved & AppearancePropFlags.BackGradientStyle) == 0)
                            requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                        break;
                    }
            }
			
            base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion // InitAppearance

		#region InitializeDefaultAppearance

		/// <summary>
		/// Initializes the default appearance.
		/// </summary>
		/// <param name="appearance">The appearance.</param>
		/// <param name="requestedProps">The requested props.</param>
		protected override void InitializeDefaultAppearance(ref AppearanceData appearance, ref
		    AppearancePropFlags requestedProps)
		{
		    // Base defaults are applied only for these two button styles; for any other style the
		    // only defaults supplied are from the owner header appearance below.
		    switch (ButtonStyle)
		    {
		        case UIElementButtonStyle.Office2007RibbonButton:
		        case UIElementButtonStyle.WindowsVistaButton:
		            base.InitializeDefaultAppearance(ref appearance, ref requestedProps);
		            break;
		    }

		    // Without a header ancestor there is no owner to resolve from, so no further defaults
		    // are supplied.
		    if (this.OwnerHeaderUIElement == null)
				return;

			// BackColor and ThemedElementAlpha are dropped from the request when the appearance
			// has not set them yet, so the owner header resolution below does not fill them in.
			// Example: requestedProps holds BackColor and ForeColor and the appearance has neither
			// set; BackColor is removed, and only ForeColor is resolved from the header.
			if ( (requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor &&
				 false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		
			if ( (requestedProps & AppearancePropFlags.ThemedElementAlpha ) == AppearancePropFlags.ThemedElementAlpha &&
				 false == appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) )
			{
				requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
			}

			// The field read here was filled by the header property check above.
			this.UltraMonthViewSingleBase.ResolveOwnerHeaderAppearance(this.ownerHeaderUIElement.Owner, ref appearance, ref requestedProps);
		}
		#endregion // InitializeDefaultAppearance
    
		#region IsPressed
		/// <summary>
		/// Determines if the button appears in its pressed state. Overridden to also press if the swap 
		/// ValueList is dropped down.
		/// </summary>
		public override bool IsPressed
		{
			get
			{
				// The base pressed state is checked first. The swap list check adds a pressed look
				// while that list is open, even when the button itself is not held down.
				if ( base.IsPressed == true )
					return true;

				var monthViewSingle = this.UltraMonthViewSingleBase;

				if ( monthViewSingle != null )
				{
					ValueList swapDropDown = monthViewSingle.SwapDropDownList;

					// The cast to IValueList reaches IsDroppedDown through the interface.
					if ( swapDropDown != null && ((IValueList)swapDropDown).IsDroppedDown == true )
						return true;
				}

				return false;
			}
		}
		#endregion // IsPressed

        #region IsAccessibleElement
        /// <summary>
        /// IsAccessibleElement override.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get { return true; }
        }
        #endregion // IsAccessibleElement

        #region AccessibilityInstance
        /// <summary>
        /// AccessibilityInstance override.
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                if (this.accessibleObject == null)
                {
                    // Creation is handed to the control when it is an UltraMonthViewSingle; for
                    // any other host, the nested class below supplies the object.
                    UltraMonthViewSingle monthViewSingle = this.Control as UltraMonthViewSingle;
                    if (monthViewSingle != null)
                        this.accessibleObject = monthViewSingle.CreateAccessibilityInstance(this);
                    else
                        this.accessibleObject = new OwnerHeaderDropDownButtonAccessibleObject(this).AccessibleObject;
                }

                return this.accessibleObject;
            }
        }
        #endregion // AccessibilityInstance

        #region OwnerHeaderDropDownButtonAccessibleObject

        /// <summary>
        /// AccessibleObject class for the drop down button in the owner header.
        /// </summary>
        public class OwnerHeaderDropDownButtonAccessibleObject : UIElementAccessibleObject
        {
            /// <summary>
            /// The button whose drop-down, state and bounds this object reports.
            /// </summary>
            private OwnerHeaderDropDownButtonUIElement ownerHeaderDropDownButtonUIElement;

            /// <summary>
            /// Initializes a new instance of the class.
            /// </summary>
            /// <param name="ownerHeaderDropDownButtonUIElement">Owner header dropDown button element associated with this accessible object.</param>
            public OwnerHeaderDropDownButtonAccessibleObject(OwnerHeaderDropDownButtonUIElement ownerHeaderDropDownButtonUIElement)
                : base(ownerHeaderDropDownButtonUIElement, AccessibleRole.PushButton, "Owner DropDown Button")
            {
                // A null element is rejected with ArgumentNullException once the base constructor
                // has run.
                if (ownerHeaderDropDownButtonUIElement == null)
                    throw new ArgumentNullException("ownerHeaderDropDownButtonUIElement");

                this.ownerHeaderDropDownButtonUIElement = ownerHeaderDropDownButtonUIElement;
            }

            #region DefaultAction

            /// <summary>
            /// Overrides the base class to perform dropdown.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    return Shared.SR.GetString("Accessible_DefaultAction_Press");
                }
            }
            #endregion // DefaultAction

            #region DoDefaultAction

            /// <summary>
            /// Default action performed by the element.
            /// </summary>
            public override void DoDefaultAction()
            {
                // Takes the same path as a mouse down, so an accessibility client opens the same
                // drop-down.
                ownerHeaderDropDownButtonUIElement.DropDown();
            }
            #endregion // DoDefaultAction

            #region Navigate
            public override AccessibleObject Navigate( AccessibleNavigation navdir )
            {
                switch ( navdir )
                {
                    case AccessibleNavigation.Next:
                    case AccessibleNavigation.Down:
                        {
                            // Next and Down move to the month area in the same owner column: the
                            // search goes up to the OwnerUIElement and then down to its
                            // MonthAreaUIElement. If either is not found, base navigation answers
                            // instead.
                            UIElement ownerParent = this.ownerHeaderDropDownButtonUIElement.GetAncestor( typeof( OwnerUIElement ) );

                            if ( ownerParent != null )
                            {
                                UIElement monthAreaUIElement = ownerParent.GetDescendant( typeof( MonthAreaUIElement ) );

                                if ( monthAreaUIElement != null )
                                    return monthAreaUIElement.AccessibilityInstance;
                            }

                            break;
                        }
                    default:
                        break;
                }

                return base.Navigate( navdir );
            }
            #endregion // Navigate

            #region State

            /// <summary>
            /// Overrides to base class in order to return the state of the accessible object.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.None;

                    // When the element's control is not an UltraMonthViewSingleBase, None is
                    // returned and the Offscreen check is skipped.
                    UltraMonthViewSingleBase monthViewSingleBase = this.ownerHeaderDropDownButtonUIElement.Control as UltraMonthViewSingleBase;
                    if (monthViewSingleBase == null)
                        return state;

                    // A disabled control makes the button Unavailable on its own. The button's own
                    // Enabled flag and the control's visibility are checked only while the control
                    // is enabled.
                    if (monthViewSingleBase.Enabled == false)
                    {
                        state |= AccessibleStates.Unavailable;
                    }
                    else
                    {
                        if (this.ownerHeaderDropDownButtonUIElement.Enabled == false)
                            state |= AccessibleStates.Unavailable;

                        if (monthViewSingleBase.Visible == false)
                            state |= AccessibleStates.Invisible;
                    }

                    // Offscreen is added whenever the bounds are empty, independent of the flags
                    // above.
                    if (this.Bounds.IsEmpty == true)
                        state |= AccessibleStates.Offscreen;

                    return state;
                }
            }
            #endregion // State
        }

        #endregion // OwnerHeaderDropDownButtonAccessibleObject

    }
}
