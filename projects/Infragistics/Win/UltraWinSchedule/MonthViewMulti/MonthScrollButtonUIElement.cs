using System;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;

using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	/// <summary>
	/// Button element dispalyed on the month calendar that allows scrolling by month
    /// </summary>
	public class MonthScrollButtonUIElement : MonthViewMultiScrollButtonUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates a new instance of the MonthScrollButtonUIElement class.
		/// </summary>
		/// <param name="parent">Parent control UIElement to this instance.</param>
		/// <param name="scrollButtonType">The type of arrow this instance displays.</param>
        public MonthScrollButtonUIElement(UIElement parent,
			ScrollButton scrollButtonType )
			: base( parent, scrollButtonType )

		{ }

		#endregion Constructor

		#region Base Overrides

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance data for this element.
		/// </summary>
		/// <remarks>
		/// <para class="body">All members of the supplied <see cref="AppearanceData"/> are expected to be initialized, although the actual values do no need to be set.</para>
		/// </remarks>
		/// <param name="requestedPropFlags">This tells the implemented to resolve a specific property instead of everything. When this method is called the implementer should also be sensitive to the properties that have not been set in the AppearanceData and should resolve those properties only. This is done using the <see cref="AppearanceData.HasPropertyBeenSet"/> method.</param>		/// <param name="appearance">A reference to a instance of an <see cref="AppearanceData"/> that this method is expected to return the resolved values in.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{
			// The owning control's month scroll button settings are resolved first, so the base
			// only fills in properties still left unset after that.
			this.MonthViewMulti.ResolveScrollButtonAppearanceHelper( MonthViewMultiScrollButtonType.Month, ref appearance, ref requestedPropFlags );
			base.InitAppearance( ref appearance, ref requestedPropFlags );
		}

		#endregion InitAppearance
		
		#region OnButtonClick

		/// <summary>
		/// Called when the button is clicked.
		/// </summary>
		protected override void OnButtonClick()
		{
			// Scrolling happens before the check, so the check sees the view after this click has
			// moved it.
			this.MonthViewMulti.ScrollMonths( this.ScrollButtonType );
			// Once the view can go no further in this direction, the button disables itself at
			// once instead of waiting for a later repaint.
			if ( ! this.MonthViewMulti.CanScroll( MonthViewMultiScrollButtonType.Month, base.ScrollButtonType ) )
			{
				this.Enabled = false;
				// Capture flags are cleared together with disabling, so a held mouse button does
				// not keep auto-repeating a click on a button that is now disabled.
				base.ResetCaptureFlags();
			}
		}

		#endregion OnButtonClick
		
		#endregion Base Overrides

		#region Properties

		/// <summary>
		/// Selects the month scroll button role when application styling resolves this element's
		/// look.
		/// </summary>
		internal override MonthViewMultiBaseApplicationStylingRole ApplicationStylingRole
		{
			get
			{
				return MonthViewMultiBaseApplicationStylingRole.MonthViewMultiMonthScrollButton;
			}
		}

		#endregion Properties

		#region AccessibilityObject

		/// <summary>
		/// Accessibility Object used for this element.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// The accessible object is built once on first request and cached in the field
				// from then on.
				if ( this.accessibleObject == null )
				{
					// When an owning control is present, it decides which accessible object to
					// create; the local wrapper is used only when there is no owner.
					if (this.MonthViewMulti != null )
					{
						this.accessibleObject = this.MonthViewMulti.CreateAccessibilityInstance(this);
					}
					else
					{
						// The wrapper's AccessibleObject is cached rather than the wrapper itself.
						this.accessibleObject = new MonthScrollButtonAccessibleObject(this).AccessibleObject;
					}
				}

				return this.accessibleObject;
			}
		}

		/// <summary>
		/// Provides the implementation for the AccessibilityObject for a MonthScrollButton.
		/// </summary>
        public class MonthScrollButtonAccessibleObject : AccessibleObjectWrapper
		{
			/// <summary>
			/// The element is captured at construction and never changes afterwards.
			/// </summary>
			private MonthScrollButtonUIElement monthScrollButtonUIElement;
			private ScrollButton scrollButtonType;

			/// <summary>
			/// Creates a new instance of the MonthScrollButtonAccessibleObject.
			/// </summary>
			/// <param name="monthScrollButtonUIElement">The ui element of the scroll button.</param>
			public MonthScrollButtonAccessibleObject(
				MonthScrollButtonUIElement monthScrollButtonUIElement
			)
			{
				// verify the param
				if ( monthScrollButtonUIElement == null )
					throw new ArgumentNullException( "scrollButton" );

				// Unlike the element field, this value is a snapshot taken now; it does not follow
				// later changes to the element's ScrollButtonType.
				this.monthScrollButtonUIElement = monthScrollButtonUIElement;
				// DefaultAction and DoDefaultAction read this snapshot, while Description and Name
				// read the element's current type.
				this.scrollButtonType = monthScrollButtonUIElement.ScrollButtonType;
			}

			/// <summary>
			/// Retrieves the location and size of the accessible object in screen coordinates.  
			/// </summary>
            /// <remarks>
            /// <para class="body">
            /// The System.Windows.Forms.AccessibleObject.Bounds property retrieves the location and size of the accessible 
            /// object in screen coordinates. 
            /// <seealso cref="System.Windows.Forms.AccessibleObject.Bounds"/>
            /// </para>
            /// </remarks>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					// The element's ClipRect is in client coordinates of its control, so it is
					// converted to screen coordinates here.
					UIElement monthScrollButton = this.MonthScrollButtonUIElement;

					Control control = monthScrollButton.Control;

                    // Converting needs a window handle; with no control or no handle yet, an empty
                    // rectangle is returned, and State then reports the button as Offscreen.
                    if (control == null || !control.IsHandleCreated)
						return System.Drawing.Rectangle.Empty;

                    return control.RectangleToScreen(monthScrollButton.ClipRect);
				}
			}

			/// <summary>
			/// Retrieves the default action description of the object.
			/// </summary>
			///	<remarks>
			///	<para class="body">
			/// The System.Windows.Forms.AccessibleObject.DefaultAction property retrieves the default action description 
			/// of the object. The default action describes the object's appearance. Typically, the default action of a 
			/// button is "Press". This is a localizable value. 
			///	<seealso cref="System.Windows.Forms.AccessibleObject.DefaultAction"/>
			///	</para>
			///	</remarks>
			public override string DefaultAction
			{
				get
				{
					// Only Left and Right get an action text; any other button type yields an
					// empty string.
					if ( this.ScrollButtonType == ScrollButton.Left )
						return SR.GetString( "Accessible_DefaultAction_ScrollPrevious" );
					else if ( this.ScrollButtonType == ScrollButton.Right )
						return SR.GetString( "Accessible_DefaultAction_ScrollNext" );
					return string.Empty;
				}
			}

			/// <summary>
			/// Retrieves a description of the visual appearance of the specified accessible object. 
			/// </summary>
			///	<remarks>
            ///	<para class="body">
			/// The System.Windows.Forms.AccessibleObject.Description property retrieves a description of the visual appearance 
			/// of the specified accessible object. Not to be confused with 
			/// System.Windows.Forms.AccessibleObject.DefaultAction or System.Windows.Forms.AccessibleObject.Help, a 
			/// description is typically a noun, such as "push button" describing what the control looks like rather than 
			/// what it does or how to use it. This is a localizable value. 
			///	<seealso cref="System.Windows.Forms.AccessibleObject.Description"/>
			///	</para>
			///	</remarks>
			public override string Description
			{
				get
				{
					string itemName = SR.GetString( "MonthScrollButtonUIElement_Accessibility_DisplayName" );

					// Every type other than Left is described as "next".
					string direction = this.monthScrollButtonUIElement.ScrollButtonType == ScrollButton.Left ? SR.GetString( "Accessible_Name_ScrollPrevious" ) : SR.GetString( "Accessible_Name_ScrollNext" );

					// For example, a display name "Month" and direction "Next" give "Month: Next".
					return string.Format( "{0}: {1}", itemName, direction );
				}
			}

			/// <summary>
			/// Performs the default action associated with this accessible object.
			/// </summary>
			///	<remarks>
            ///	<para class="body">
			/// The System.Windows.Forms.AccessibleObject.DoDefaultAction method performs the default action associated with 
			/// this accessible object. For example, for a button labeled OK, the default action may be simply "Click". 
			///	<seealso cref="System.Windows.Forms.AccessibleObject.DoDefaultAction"/>
			///	</para>
			///	</remarks>
			public override void DoDefaultAction()
			{
				// With no owning control there is nothing to scroll, so the call does nothing.
				UltraMonthViewMultiBase monthViewMulti = this.MonthScrollButtonUIElement.MonthViewMulti;
				if ( monthViewMulti == null )
					return;

				// Both the enabled state and CanClickButton must hold, matching what a mouse click
				// would allow.
				if ( this.MonthScrollButtonUIElement.Enabled && this.MonthScrollButtonUIElement.CanClickButton )
				{
					// Unlike OnButtonClick, this path does not disable the button afterwards when
					// the end of the range is reached.
					monthViewMulti.ScrollMonths( this.ScrollButtonType );
				}
			}

			/// <summary>
			/// Gets the specified child Microsoft Active Accessibility (MSAA) accessible object. 
			/// </summary>
			/// <returns>Always returns null for this class.</returns>
			///	<remarks>
            ///	<para class="body">
			/// The System.Windows.Forms.AccessibleObject.GetChild method gets the specified child Microsoft Active 
			/// Accessibility (MSAA) accessible object.
			///	<seealso cref="System.Windows.Forms.AccessibleObject.GetChild"/>
			///	</para>
			///	</remarks>
			public override AccessibleObject GetChild( int index )
			{
				// no children
				return null;
			}

			/// <summary>
			/// Gets the number of children that belong to an accessible object.  
			/// </summary>
			/// <returns>Always returns zero for this class.</returns>
			///	<remarks>
            ///	<para class="body">
			/// The System.Windows.Forms.AccessibleObject.GetChildCount method retrieves the number of children that belong 
			/// to an accessible object. 
			///	<seealso cref="System.Windows.Forms.AccessibleObject.GetChildCount"/>
			///	</para>
			///	</remarks>
			public override int GetChildCount()
			{
				// no children
				return 0;
			}

			/// <summary>
			/// Retrieves the object that has the keyboard focus. 
			/// </summary>
			/// <returns>Returns null if no child of the Button has the keyboard focus, this object if this object has the keyboard focus, or a child object that has the keyboard focus.</returns>
			///	<remarks>
            ///	<para class="body">
			/// The System.Windows.Forms.AccessibleObject.GetFocused method retrieves the object that has the keyboard focus. 
			/// The method returns null if no child of this object has the keyboard focus, or returns this object itself if 
			/// this object has the keyboard focus, or returns the child object that has focus.<br/>
			/// This method should return the object as its return type, rather than int. An out-of-process server cannot 
			/// return an object.<br/>
			/// Child objects inherit the focus of the parent objects. 
			///	<seealso cref="System.Windows.Forms.AccessibleObject.GetFocused"/>
			///	</para>
			///	</remarks>
			public override AccessibleObject GetFocused()
			{
				// does not have a child
				return null;
			}			

			/// <summary>
			/// returns the control used to sync events.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
                // Returns null when the element's control is not a Control.
                System.Windows.Forms.Control gridMarshalControl = this.monthScrollButtonUIElement.Control;

                return gridMarshalControl;

			}

			/// <summary>
			/// Gets the currently selected children of this object. 
			/// </summary>
			/// <returns>Returns null because this class does not have any children.</returns>
			/// <remarks>
			///	<para class="body">
			/// The System.Windows.Forms.AccessibleObject.GetSelected method retrieves the currently selected children of 
			/// this object.<br/>
			/// Controls supporting multiple selection, such as list-box controls, override this method to provide an 
			/// accessibility client with the current selection.
			///	<seealso cref="System.Windows.Forms.AccessibleObject.GetSelected"/>
			///	</para>
			///	</remarks>
			public override AccessibleObject GetSelected()
			{
				// does not have a child
				return null;
			}

			/// <summary>
			/// Gets a description of what the object does or how the object is used. 
			/// </summary>
			///	<remarks>
            ///	<para class="body">
			/// The System.Windows.Forms.AccessibleObject.Help property gets a description of what the object does or how the 
			/// object is used. This is a localizable value. 
			///	<seealso cref="System.Windows.Forms.AccessibleObject.Help"/>
			///	</para>
			///	</remarks>
			public override string Help
			{
				get
				{
					return null; // no help associated with this control
				}
			}

			/// <summary>
			/// Retrieves the child object at the specified screen coordinates. 
			/// </summary>
            /// <param name="x">The horizontal screen coordinates.</param>
            /// <param name="y">The vertical screen coordinates.</param>
            /// <returns>Returns the child Microsoft Active Accessibility (MSAA) accessible object at the given screen coordinates.</returns>
			///	<remarks>
            ///	<para class="body">
			/// The System.Windows.Forms.AccessibleObject.HitTest method retrieves the child object at the specified screen 
			/// coordinates.<br/>
			/// If the System.Windows.Forms.AccessibleObject.HitTest method does not directly hit this object or one of its 
			/// children, it should return this accessible object.<br/>
			/// This method should return the object as its return type, rather than int. An out-of-process server cannot 
			/// return an object.
			///	<seealso cref="System.Windows.Forms.AccessibleObject.HitTest(System.Int32,System.Int32)"/>
			///	</para>
			///	</remarks>
			public override AccessibleObject HitTest( int x, int y )
			{
				// call the base implementation
				return base.HitTest( x, y );
			}

			/// <summary>
			/// Gets the object name.  
			/// </summary>
			///	<remarks>
            ///	<para class="body">
			/// The System.Windows.Forms.AccessibleObject.Name property gets the object name. This is typically used by 
			/// accessibility client programs, such as screen review utilities, to communicate to the user what the object 
			/// is. 
			///	<seealso cref="System.Windows.Forms.AccessibleObject.Name"/>
			///	</para>
			///	</remarks>
			public override string Name
			{
				get
				{
					// A name set through the setter takes precedence; the direction text is only
					// the fallback when the name is null.
					string name = base.Name;

					if ( name == null )
					{
						// Any button type other than Left is given the "next" name.
						if ( this.MonthScrollButtonUIElement.ScrollButtonType != ScrollButton.Left )
							return SR.GetString( "Accessible_Name_ScrollNext" );
						else
							return SR.GetString( "Accessible_Name_ScrollPrevious" );
					}

					return name;
				}
				set
				{
					base.Name = value;
				}
			}
		
			/// <summary>
			/// Retrieves an Microsoft Active Accessibility (MSAA) accessible object that is navigationally related to this object. 
			/// </summary>
			/// <param name="navdir">A value specifying the navigational direction.</param>
			/// <returns>Returns the accessible object found in the specified direction.</returns>
			///	<remarks>
            ///	<para class="body">
			/// The System.Windows.Forms.AccessibleObject.Navigate method retrieves an Microsoft Active Accessibility (MSAA) 
			/// accessible object that is navigationally related to this object. The navigation options available are shown 
			/// in the members earlier. <br/>
			/// This method should return the object as its return type, rather than int. An out-of-process server cannot 
			/// return an object.<br/>
			/// The navdir parameter is the code that indicates the direction to navigate. Values for this parameter can be 
			/// defined in the tlbimp output from oleacc.h and are described in the OLE Accessibility header file.<br/>
			///	<seealso cref="System.Windows.Forms.AccessibleObject.Navigate(System.Windows.Forms.AccessibleNavigation)"/>
			///	</para>
			///	</remarks>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				// Navigation among sibling elements is handed to the element itself.
				return this.monthScrollButtonUIElement.AccessibilityNavigationHelper(navdir);

			}

			/// <summary>
			/// Gets an AccessibleObject that represents the Parent of this AccessibleObject. 
			/// </summary>
			///	<remarks>
            ///	<para class="body">
			/// The System.Windows.Forms.AccessibleObject.Parent property gets an AccessibleObject that represents the Parent 
			/// of this AccessibleObject.<br/>
			/// This property should return the object as its return type, rather than System.Int32. An out-of-process 
			/// server cannot return an object.
			///	<seealso cref="System.Windows.Forms.AccessibleObject.Parent"/>
			///	</para>
			///	</remarks>
			public override AccessibleObject Parent
			{
				get
				{
					// Without a created handle there is no parent to report, so null is returned.
					Control parent = monthScrollButtonUIElement.Control;
					if( parent == null || !parent.IsHandleCreated )
						return null;
					return this.monthScrollButtonUIElement.Control.AccessibilityObject;
				}
			}

			/// <summary>
			/// Gets the role of this accessible object.  
			/// </summary>
			///	<remarks>
            ///	<para class="body">
			/// The System.Windows.Forms.AccessibleObject.Role property gets a System.Windows.Forms.AccessibleRole indicating 
			/// the role of this accessible object. Roles are predefined in the System.Windows.Forms.AccessibleRole 
			/// enumeration and include elements that are common to user interfaces, such as a title bar, menu, 
			/// scroll bar, push button, or check box. 
			///	<seealso cref="System.Windows.Forms.AccessibleObject.Role"/>
			///	</para>
			///	</remarks>
			public override AccessibleRole Role
			{
				get
				{
					// this matches the value given by MSAA.
					return AccessibleRole.PushButton;
				}
			}

			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the accessible object. 
			/// </summary>
			/// <param name="flags">One of the AccessibleSelection values that specifies the type of selection.</param>
			///	<remarks>
            ///	<para class="body">
			/// The System.Windows.Forms.AccessibleObject.Select method modifies the selection or moves the keyboard focus of 
			/// the accessible object.<br/>
			/// This method should return the object as its return type, rather than int. An out-of-process server cannot 
			/// return an object.
			///	<seealso cref="System.Windows.Forms.AccessibleObject.Select"/>
			///	</para>
			///	</remarks>
			public override void Select( AccessibleSelection flags )
			{
				// does not support any OLEAcc selection options
				return;
			}

			/// <summary>
			/// Retrieves the state of this object.  
			/// </summary>
			///	<remarks>
            ///	<para class="body">
			/// The System.Windows.Forms.AccessibleObject.State property retrieves the state of this object. The object state 
			/// indicates the condition or status of the object and is returned as a combination of flags, which are 
			/// defined in the System.Windows.Forms.AccessibleStates enumeration. 
			///	<seealso cref="System.Windows.Forms.AccessibleObject.State"/>
			///	</para>
			///	</remarks>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					// Unavailable takes precedence: Invisible is reported only for an enabled
					// button whose owner has the month scroll buttons hidden.
					if ( ! this.monthScrollButtonUIElement.Enabled )
						state |= AccessibleStates.Unavailable;
					else if ( this.monthScrollButtonUIElement.MonthViewMulti != null && ! this.monthScrollButtonUIElement.MonthViewMulti.MonthScrollButtonsVisibleResolved )
						state |= AccessibleStates.Invisible;

					// Offscreen is independent of the flags above and follows from an empty
					// Bounds, for example before the control's handle exists.
					if ( this.Bounds.IsEmpty )
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}

			/// <summary>
			/// Gets or sets the value of an accessible object. 
			/// </summary>
			///	<remarks>
            ///	<para class="body">
			/// The System.Windows.Forms.AccessibleObject.Value property gets or sets the value of an accessible object.
			///	<seealso cref="System.Windows.Forms.AccessibleObject.Value"/>
			///	</para>
			///	</remarks>
			public override string Value
			{
				get
				{
					return string.Empty;
				}
				set
				{
					// not supported
				}
			}

			#region MonthScrollButtonUIElement

			internal MonthScrollButtonUIElement MonthScrollButtonUIElement
			{
				get { return this.monthScrollButtonUIElement; }
			}

			#endregion MonthScrollButtonUIElement

			#region ScrollButtonType

			internal ScrollButton ScrollButtonType
			{
				get { return this.scrollButtonType; }
			}

			#endregion ScrollButtonType
		}

		#endregion AccessibilityObject

	}
}
