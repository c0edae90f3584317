/*
 * Provides the left and right buttons in the owner header area that scroll the owner columns one
 * at a time. A click, whether from the mouse or from the accessible default action, goes through
 * InvokeClick. InvokeClick runs the base click handling, asks the owning control to scroll the
 * owners by minus or plus one, and then re-checks whether this button should stay enabled at the
 * new position. Appearance follows the control's view style. The nested accessible class names the
 * buttons, reports their state and lets accessibility clients move between the two buttons and the
 * first or last visible owner through methods on UltraMonthViewSingle.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;


namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// UIElement that appears for a row scroll button in the owner header area.
	/// </summary>
	public class OwnerHeaderScrollButtonUIElement : ScrollButtonUIElement
	{
		#region Class Level Attribute 
		/// <summary>
		/// Control cache filled on the first read of UltraMonthViewSingleBase.
		/// </summary>
		private UltraMonthViewSingleBase			ultraMonthViewSingleBase;
		/// <summary>
		/// Accessible object built on first request and reused afterwards.
		/// </summary>
		private System.Windows.Forms.AccessibleObject accessibleObject;
		#endregion // Class Level Attribute 

		/// <summary>
		/// Initializes a new instance of the <see cref="OwnerHeaderScrollButtonUIElement"/> class.
		/// </summary>
		public OwnerHeaderScrollButtonUIElement( UIElement parent, ScrollButton scrollButtonType ) 
			: base( parent, scrollButtonType )
		{
		}

		/// <summary>
		/// Initializes the specified scroll button type.
		/// </summary>
		/// <param name="scrollButtonType">Type of the scroll button.</param>
		public void Initialize( ScrollButton scrollButtonType )
		{
			// Lets an existing element be reused for a different button direction without
			// constructing a new one.
			this.ScrollButtonType = scrollButtonType;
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
                // The Office2007 style takes fore color and gradient style from the owner header
                // appearance before the base class resolves the rest.
                case UIElementButtonStyle.FlatBorderless:
                    {
                        // The owner is found through the element context rather than a stored
                        // field. When no Owner context is found, null is passed to the header
                        // appearance resolution.
                        Owner owner = this.GetContext(typeof(Owner)) as Owner;
                        AppearancePropFlags	resolved = (AppearancePropFlags.ForeColor | AppearancePropFlags.BackGradientStyle);
                        this.UltraMonthViewSingleBase.ResolveOwnerHeaderAppearance(owner, ref appearance, ref resolved, true);

                        // A flag that the header resolution cleared from resolved is also cleared
                        // from requestedProps, so base.InitAppearance does not resolve that
                        // property again.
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

		#region VerifyEnabledState

		/// <summary>
		/// Each button checks only its own limit: Left against MinHorzScrollPos and Right against
		/// MaxHorzScrollPos. Example: with minimum 0, maximum 4 and position 0, Left becomes
		/// disabled and Right enabled; at position 4 the reverse holds. Button types other than
		/// Left and Right are left unchanged.
		/// </summary>
		internal void VerifyEnabledState()
		{
			if ( this.ScrollButtonType == ScrollButton.Left )
			{
				if ( this.UltraMonthViewSingleBase.HorizontalScrollPos == this.UltraMonthViewSingleBase.MinHorzScrollPos )
					this.Enabled = false;
				else
					this.Enabled = true;
			}

			if ( this.ScrollButtonType == ScrollButton.Right )
			{
				if ( this.UltraMonthViewSingleBase.HorizontalScrollPos == this.UltraMonthViewSingleBase.MaxHorzScrollPos )
					this.Enabled = false;
				else
					this.Enabled = true;
			}
		}
		#endregion // VerifyEnabledState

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

        #region OnClick
        /// <summary>
        /// Routing the override through InvokeClick means base.OnClick still runs once per click,
        /// followed by the scroll.
        /// </summary>
        protected override void OnClick()
        {
            this.InvokeClick();
        }
        #endregion //OnClick

        #region InvokeClick

        internal void InvokeClick()
        {
            // The base click handling runs before the scroll is requested.
            base.OnClick();

            // Stays 0 for any button type other than Left or Right; DoOwnerScroll is still called
            // in that case, with a delta of 0.
            int scrollDelta = 0;

            if (this.ScrollButtonType == ScrollButton.Left)
                scrollDelta = -1;
            else if (this.ScrollButtonType == ScrollButton.Right)
                scrollDelta = 1;

            // Only this button's enabled state is rechecked afterwards; the opposite button is not
            // updated here.
            this.UltraMonthViewSingleBase.DoOwnerScroll(scrollDelta);
            this.VerifyEnabledState();
        }
        #endregion // InvokeClick

        #region ButtonStyle
        /// <summary>
		/// Returns the button style based on the resolved view style.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// Every view style other than Office2007 gets ButtonSoft. Only FlatBorderless,
				// used for Office2007, triggers the owner header colors in InitAppearance.
				if (this.UltraMonthViewSingleBase.ViewStyleResolved != ViewStyle.Office2007) 
					return UIElementButtonStyle.ButtonSoft;

			    return UIElementButtonStyle.FlatBorderless;
			}
		}
		#endregion // ButtonStyle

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
                    // any other host, the nested class supplies the object.
                    UltraMonthViewSingle monthViewSingle = this.Control as UltraMonthViewSingle;
                    if (monthViewSingle != null)
                        this.accessibleObject = monthViewSingle.CreateAccessibilityInstance(this);
                    else
                        this.accessibleObject = new OwnerHeaderScrollButtonAccessibleObject(this).AccessibleObject;
                }

                return this.accessibleObject;
            }
        }
        #endregion // AccessibilityInstance        

        #region OwnerHeaderScrollButtonAccessibleObject

        /// <summary>
        /// AccessibleObject class for the scroll buttons in the owner header.
        /// </summary>
        public class OwnerHeaderScrollButtonAccessibleObject : UIElementAccessibleObject
        {
            /// <summary>
            /// The button whose direction, click and state this object reports.
            /// </summary>
            private OwnerHeaderScrollButtonUIElement ownerHeaderScrollButtonUIElement;

            /// <summary>
            /// Initializes a new instance of the class.
            /// </summary>
            /// <param name="ownerHeaderScrollButtonUIElement">Owner header scroll button element associated with this accessible object.</param>
            public OwnerHeaderScrollButtonAccessibleObject(OwnerHeaderScrollButtonUIElement ownerHeaderScrollButtonUIElement)
                : base(ownerHeaderScrollButtonUIElement, AccessibleRole.PushButton)
            {
                // A null element is rejected with ArgumentNullException once the base constructor
                // has run.
                if (ownerHeaderScrollButtonUIElement == null)
                    throw new ArgumentNullException("ownerHeaderScrollButtonUIElement");

                this.ownerHeaderScrollButtonUIElement = ownerHeaderScrollButtonUIElement;
            }

            #region DefaultAction

            /// <summary>
            /// Overrides the base class to perform scroll.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    // Any type other than Left reports the scroll-next action text.
                    if (ownerHeaderScrollButtonUIElement.ScrollButtonType == ScrollButton.Left)
                        return Shared.SR.GetString("Accessible_DefaultAction_ScrollPrevious");
                    else
                        return Shared.SR.GetString("Accessible_DefaultAction_ScrollNext");
                }
            }
            #endregion // DefaultAction

            #region DoDefaultAction

            /// <summary>
            /// Default action performed by the element.
            /// </summary>
            public override void DoDefaultAction()
            {
                // Takes the same path as a mouse click, including the enabled-state recheck after
                // scrolling.
                this.ownerHeaderScrollButtonUIElement.InvokeClick();
            }
            #endregion // DoDefaultAction

            #region Name

            /// <summary>
            /// Returns or sets the object name.
            /// </summary>
            public override string Name
            {
                get
                {
                    // A name set through the setter or supplied by the base takes priority; only a
                    // null or empty name falls back to the fixed text below.
                    string name = base.Name;
                    if (name != null && name.Length > 0)
                        return name;

                    switch (ownerHeaderScrollButtonUIElement.ScrollButtonType)
                    {
                        case ScrollButton.Left:
                            {
                                return "Previous";
                            }
                        case ScrollButton.Right:
                            {
                                return "Next";
                            }
                        // Button types other than Left and Right get an empty name.
                        default:
                            return string.Empty;
                    }
                }
                set
                {
                    base.Name = value;
                }
            }
            #endregion // Name

            #region Navigate

            /// <summary>
            /// Navigates from the scroll button.
            /// </summary>
            /// <param name="navdir">The direction to navigate.</param>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                // Directions map as follows. Left button: Up, Left and Previous give null; Right
                // and Next reach the right button; Down reaches the first visible owner. Right
                // button: Left and Previous reach the left button; Up and Right give null; Next
                // reaches the first visible owner and Down the last visible owner.
                bool isLeftButton = (ownerHeaderScrollButtonUIElement.ScrollButtonType == ScrollButton.Left);

                if (isLeftButton == true)
                {
                    switch (navdir)
                    {
                        case AccessibleNavigation.Up:
                        case AccessibleNavigation.Left:
                        case AccessibleNavigation.Previous:
                            // Returning null here means there is no target in these directions, so
                            // base navigation is not consulted.
                            return null;

                        case AccessibleNavigation.Right:
                        case AccessibleNavigation.Next:
                            return this.GetOwnerHeaderScrollButtonAccessibleObject(false);

                        case AccessibleNavigation.Down:
                            return this.GetFirstVisibleOwnerAccessibleObject();
                    }
                }
                else // right button
                {
                    switch (navdir)
                    {
                        case AccessibleNavigation.Left:
                        case AccessibleNavigation.Previous:
                            return this.GetOwnerHeaderScrollButtonAccessibleObject(true);

                        case AccessibleNavigation.Up:
                        case AccessibleNavigation.Right:
                            return null;

                        case AccessibleNavigation.Next:
                            return this.GetFirstVisibleOwnerAccessibleObject();

                        case AccessibleNavigation.Down:
                            return this.GetLastVisibleOwnerAccessibleObject();
                    }
                }

                // Reached only for directions that no case above handles, such as FirstChild or
                // LastChild.
                return base.Navigate(navdir);
            }
            #endregion // Navigate

            #region Parent

            /// <summary>
            /// Returns the parent of the accessible object.
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    //logical parent is control, but cannot return control because it's not an AccessibleObject
                    UIElement parent = this.ownerHeaderScrollButtonUIElement.GetAncestor(typeof(UltraMonthViewSingleUIElement));
                    // Returns null when the button is not inside an UltraMonthViewSingleUIElement.
                    if (parent == null)
                        return null;

                    return parent.AccessibilityInstance;
                }
            }
            #endregion // Parent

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
                    UltraMonthViewSingleBase monthViewSingleBase = this.ownerHeaderScrollButtonUIElement.Control as UltraMonthViewSingleBase;
                    if (monthViewSingleBase == null)
                        return state;

                    // A disabled control makes the button Unavailable by itself. The button's
                    // Enabled flag, which VerifyEnabledState sets at the scroll limits, and the
                    // control's visibility are checked only while the control is enabled.
                    if (monthViewSingleBase.Enabled == false)
                    {
                        state |= AccessibleStates.Unavailable;
                    }
                    else
                    {
                        if (this.ownerHeaderScrollButtonUIElement.Enabled == false)
                            state |= AccessibleStates.Unavailable;

                        if (monthViewSingleBase.Visible == false)
                            state |= AccessibleStates.Invisible;
                    }

                    // Offscreen is added whenever the bounds are empty, regardless of the flags
                    // above.
                    if (this.Bounds.IsEmpty == true)
                        state |= AccessibleStates.Offscreen;

                    return state;
                }
            }
            #endregion // State

            #region GetOwnerHeaderScrollButtonAccessibleObject

            /// <summary>
            /// Returns the associated OwnerHeaderScrollButtonAccessibleObject.
            /// </summary>
            /// <param name="previous">True to return the previous scroll button, false to return the next scroll button.</param>
            /// <returns>The requested OwnerHeaderScrollButtonAccessibleObject.</returns>
            private AccessibleObject GetOwnerHeaderScrollButtonAccessibleObject(bool previous)
            {
                // Each navigation helper returns null for any host other than
                // UltraMonthViewSingle, so navigation to those targets finds nothing there.
                UltraMonthViewSingle monthViewSingle = this.ownerHeaderScrollButtonUIElement.Control as UltraMonthViewSingle;
                if (monthViewSingle == null)
                    return null;

                // The control decides which button's accessible object is returned for previous or
                // next.
                return monthViewSingle.GetOwnerHeaderScrollButtonAccessibleObject(previous);
            }
            #endregion // GetOwnerHeaderScrollButtonAccessibleObject

            #region GetFirstVisibleOwnerAccessibleObject

            /// <summary>
            /// Returns the first visible owner AccessibleObject.
            /// </summary>
            private AccessibleObject GetFirstVisibleOwnerAccessibleObject()
            {
                UltraMonthViewSingle monthViewSingle = this.ownerHeaderScrollButtonUIElement.Control as UltraMonthViewSingle;
                if (monthViewSingle == null)
                    return null;

                // The control decides which owner counts as first visible.
                return monthViewSingle.GetFirstVisibleOwnerAccessibleObject();
            }
            #endregion // GetFirstVisibleOwnerAccessibleObject

            #region GetLastVisibleOwnerAccessibleObject

            /// <summary>
            /// Returns the last visible owner AccessibleObject.
            /// </summary>
            private AccessibleObject GetLastVisibleOwnerAccessibleObject()
            {
                UltraMonthViewSingle monthViewSingle = this.ownerHeaderScrollButtonUIElement.Control as UltraMonthViewSingle;
                if (monthViewSingle == null)
                    return null;

                return monthViewSingle.GetLastVisibleOwnerAccessibleObject();
            }
            #endregion // GetLastVisibleOwnerAccessibleObject
        }

        #endregion // OwnerHeaderScrollButtonAccessibleObject
    }
}
