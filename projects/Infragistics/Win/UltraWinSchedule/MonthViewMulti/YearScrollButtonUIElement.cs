using System;
using System.ComponentModel;
using Infragistics.Shared;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    /// <summary>
    /// An element used for paging by year.
    /// </summary>
    public class YearScrollButtonUIElement : MonthViewMultiScrollButtonUIElementBase, IToolTipItem
	{
		#region Constructor
        /// <summary>
		/// Creates a new instance of the YearScrollButtonUIElement class.
		/// </summary>
		/// <param name="parent">Parent control UIElement to this instance.</param>
		/// <param name="scrollButtonType">The type of arrow this instance displays.</param>
        public YearScrollButtonUIElement( UIElement parent,
			ScrollButton scrollButtonType )
			: base( parent, scrollButtonType )
		{
			// The constructor calls Initialize so the tooltip is hooked up as soon as the element
			// exists.
			this.Initialize();
		}  
		#endregion Constructor

		#region Base Overrides
		#region Initialize
        /// <summary>
		/// Initializes the element
		/// </summary>
		public override void Initialize( )
        {
			base.Initialize();

			// By assigning the tool tip here, assignment of the tool tip does not depend on the
			// scrollbutton being enabled. The tool tip will not show anyway because the GetToolTipInfo
			// method does a check for the button being enabled before setting the tool tip info.
			this.ToolTipItem = this;
        } 
		#endregion Initialize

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
			// The owning control resolves the year button appearance before the base class fills
			// in whatever is still unset.
			this.MonthViewMulti.ResolveScrollButtonAppearanceHelper( MonthViewMultiScrollButtonType.Year, ref appearance, ref requestedPropFlags );
			base.InitAppearance( ref appearance, ref requestedPropFlags );
		}
		#endregion InitAppearance
		#region OnButtonClick

		/// <summary>
		/// Called when the button is clicked.
		/// </summary>
		protected override void OnButtonClick()
		{
			// Scrolling happens first so CanScroll sees the updated view; the button then disables
			// itself and clears capture once that direction is used up.
			this.MonthViewMulti.ScrollYears( this.ScrollButtonType );
			if ( ! this.MonthViewMulti.CanScroll( MonthViewMultiScrollButtonType.Year, base.ScrollButtonType ) )
			{
				this.Enabled = false;
				base.ResetCaptureFlags();
			}
		}

		#endregion OnButtonClick
		#endregion Base Overrides

		#region Properties

		/// <summary>
		/// Selects the year scroll button role when application styling resolves this element's
		/// look.
		/// </summary>
		internal override MonthViewMultiBaseApplicationStylingRole ApplicationStylingRole
		{
			get
			{
				return MonthViewMultiBaseApplicationStylingRole.MonthViewMultiYearScrollButton;
			}
		}

		#endregion Properties

		#region DrawForeground
		/// <summary>
		/// Draws the element foreground. Draws the foreground arrow.
		/// </summary>
		/// <param name="drawParams">Element drawing parameters.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			this.DrawForegroundHelper( ref drawParams, false );
		}

		#region DrawForegroundHelper

		/// <summary>
		/// drawThemed selects the XP theme scroll button colors instead of the appearance colors,
		/// and leaves smoothing unchanged.
		/// </summary>
		private void DrawForegroundHelper( ref UIElementDrawParams drawParams, bool drawThemed )
		{
			bool enabled = this.Enabled;

			Color externalColor = enabled ? drawParams.AppearanceData.ForeColor : drawParams.AppearanceData.ForeColorDisabled;
			if ( drawThemed )
				externalColor = enabled ? XPThemes.Button.ScrollButtonForeColor : XPThemes.Button.ScrollButtonForeColorDisabled;
			externalColor = drawParams.GetAlphaBlendColor( externalColor );

			Point[] triangle = new Point[3];
			ScrollButton type = this.ScrollButtonType;
			Rectangle rect = this.RectInsideBorders;
			// Insetting by 4 pixels on every side keeps the chevron clear of the border, so a
			// 20x20 inner rectangle becomes 12x12.
			rect.Inflate( -4, -4 );
			Point center = new Point( rect.Left + rect.Width / 2, rect.Top + rect.Height / 2 );

			// The tip sits at the center and the open side faces away from the scroll direction,
			// so Left points left.
			if ( type == ScrollButton.Left )
			{
				triangle[0] = center;
				triangle[1] = new Point( rect.Right, rect.Top );
				triangle[2] = new Point( rect.Right, rect.Bottom );
			}
			else
			{
				triangle[0] = center;
				triangle[1] = new Point( rect.Left, rect.Top );
				triangle[2] = new Point( rect.Left, rect.Bottom );
			}

			Graphics g = drawParams.Graphics;

			// Positive offsets move the strokes right for a Right button; -1 mirrors them for
			// Left.
			int directionalMultiplier = type == ScrollButton.Left ? -1 : 1;
			SmoothingMode oldSmoothingMode = g.SmoothingMode;
            // Wrapping this whole block in a try/finally and setting the graphics object's
            // SmoothingMode property to its original value in the finally block.
            try
            {
                using (Pen p = new Pen(externalColor))
                {
                    if (!drawThemed)
                        g.SmoothingMode = SmoothingMode.AntiAlias;

                    // Four copies of the same chevron are drawn with small horizontal shifts to
                    // give a thick double-arrow look.
                    int multiplier = 0;
                    Point[] currentTriangle = new Point[3];
                    // Shifts for Right are 0, -1, 2 and 3 pixels; for Left they are -1, 0, -3 and
                    // -4, because of the extra decrement applied below.
                    for (int i = 1; i <= 4; i++)
                    {
                        if (i == 1)
                            multiplier = 0;

                        if (i == 2)
                            multiplier = (directionalMultiplier * -1);
                        else if (i == 3)
                            multiplier = (directionalMultiplier * 2);
                        else if (i == 4)
                            multiplier = (directionalMultiplier * 3);

                        if (type == ScrollButton.Left)
                            multiplier--;

                        // The copy is taken from the base triangle on every pass, so shifts do not
                        // add up from one iteration to the next.
                        currentTriangle[0] = triangle[0];
                        currentTriangle[1] = triangle[1];
                        currentTriangle[2] = triangle[2];

                        currentTriangle[0].Offset(multiplier, 0);
                        currentTriangle[1].Offset(multiplier, 0);
                        currentTriangle[2].Offset(multiplier, 0);

                        g.DrawLine(p, currentTriangle[0], currentTriangle[1]);
                        g.DrawLine(p, currentTriangle[0], currentTriangle[2]);
                    }
                }
            }
            finally
            {
                // The caller's smoothing mode is restored even when drawing throws, because the
                // Graphics object is shared with other elements.
                g.SmoothingMode = oldSmoothingMode;
            }
		}

		#endregion DrawForegroundHelper

		#endregion DrawForeground
		#region DrawTheme
		/// <summary>
		/// Draws the themed element.
		/// </summary>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> used to draw the element.</param>
		/// <returns>The return value indicates if the element supports theming. Return true if the element was drawn using a visual style, otherwise return false.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			bool returnValue = false;
			// The foreground arrow is drawn only when the themed thumb drew successfully; on
			// false, the caller falls back to normal drawing, which goes through DrawForeground.
			returnValue = XPThemes.ScrollBar.DrawScrollThumb( Orientation.Horizontal, ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState, false );

			if ( returnValue )
				this.DrawForegroundHelper( ref drawParams, true );

			return returnValue;
		}
		#endregion DrawTheme
		#region IToolTipItem Implementation

		ToolTipInfo IToolTipItem.GetToolTipInfo( System.Drawing.Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo )
		{
			UltraMonthViewMultiBase monthViewMulti = this.MonthViewMulti;

			if ( monthViewMulti == null )
				return toolTipInfo;
			
			// A disabled button shows no tooltip; for that reason the tooltip item can be assigned
			// in Initialize regardless of the button's state.
			if ( !this.Enabled )
				return toolTipInfo;

			// The resource is fetched once with an empty argument only to check that it exists;
			// when it is missing or empty, no tooltip text is set.
			string text = SR.GetString( "YearScrollButtonUIElement_ToolTipText", string.Empty );

			if ( text == null || text.Length == 0 )
				return toolTipInfo;

			int yearScrollChange = monthViewMulti.YearScrollChangeResolved;
			// The plural wording is used for every value except exactly 1, so 0 also reads as
			// plural.
			string locString = yearScrollChange != 1 ? SR.GetString( "LOC_Years", yearScrollChange ) : SR.GetString( "LOC_Year", yearScrollChange );

			toolTipInfo.ToolTipText = SR.GetString( "YearScrollButtonUIElement_ToolTipText", locString );

			Point position = Control.MousePosition;
			// The tooltip is moved down by one cursor height so it does not sit under the pointer.
			position.Offset( 0, SystemInformation.CursorSize.Height );
			toolTipInfo.Location = position;

			return toolTipInfo;
		}

		#endregion IToolTipItem Implementation

		#region AccessibilityObject

		/// <summary>
		/// Accessibility Object used for this element.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// Created once and cached; unlike the month button, the owning control is not
				// asked to create it.
				if ( this.accessibleObject == null )
					this.accessibleObject = new YearScrollButtonAccessibleObject(this).AccessibleObject;

				return this.accessibleObject;
			}
		}

		/// <summary>
		/// Provides the implementation for the AccessibilityObject for a YearScrollButton.
		/// </summary>
        public class YearScrollButtonAccessibleObject : AccessibleObjectWrapper
		{
			private YearScrollButtonUIElement yearScrollButtonUIElement;

			/// <summary>
			/// Creates a new instance of the YearScrollButtonAccessibleObject.
			/// </summary>
			/// <param name="yearScrollButtonUIElement">The ui element of the scroll button.</param>
			public YearScrollButtonAccessibleObject(
				YearScrollButtonUIElement yearScrollButtonUIElement
			)
			{
				// verify the param
				if ( yearScrollButtonUIElement == null )
					throw new ArgumentNullException( "yearScrollButtonUIElement" );

				this.yearScrollButtonUIElement = yearScrollButtonUIElement;
			}

			/// <summary>
			/// Retrieves the location and size of the accessible object in screen coordinates.  
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					YearScrollButtonUIElement monthScrollButton = this.yearScrollButtonUIElement;

					UltraMonthViewMultiBase monthViewMulti = monthScrollButton.MonthViewMulti;

					if ( monthViewMulti == null )
						return System.Drawing.Rectangle.Empty;

					// Unlike the month button, no handle check is made here; only a missing owning
					// control yields an empty rectangle.
					return monthViewMulti.RectangleToScreen( monthScrollButton.ClipRect );
				}
			}

			/// <summary>
			/// Retrieves the default action description of the object.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					if ( yearScrollButtonUIElement.ScrollButtonType == ScrollButton.Left )
						return SR.GetString( "Accessible_DefaultAction_ScrollPrevious" );
					else if ( yearScrollButtonUIElement.ScrollButtonType == ScrollButton.Right )
						return SR.GetString( "Accessible_DefaultAction_ScrollNext" );
					return string.Empty;
				}
			}

			/// <summary>
			/// Retrieves a description of the visual appearance of the specified accessible object. 
			/// </summary>
			public override string Description
			{
				get
				{
					string itemName = SR.GetString( "YearScrollButtonUIElement_Accessibility_DisplayName" );

					string direction = this.yearScrollButtonUIElement.ScrollButtonType == ScrollButton.Left ? SR.GetString( "Accessible_Name_ScrollPrevious" ) : SR.GetString( "Accessible_Name_ScrollNext" );

					return string.Format( "{0}: {1}", itemName, direction );
				}
			}

			/// <summary>
			/// Performs the default action associated with this accessible object.
			/// </summary>
			public override void DoDefaultAction()
			{
				// Only Enabled is checked here; CanClickButton is not consulted, and the button is
				// not disabled when the range is exhausted.
				if ( ! this.yearScrollButtonUIElement.Enabled )
					return;

				UltraMonthViewMultiBase monthViewMulti = this.yearScrollButtonUIElement.MonthViewMulti;

				if ( monthViewMulti != null )
					monthViewMulti.ScrollYears( this.yearScrollButtonUIElement.ScrollButtonType );
			}

			/// <summary>
			/// Gets the specified child Microsoft Active Accessibility (MSAA) accessible object. 
			/// </summary>
			/// <returns>Always returns null for this class.</returns>
			public override AccessibleObject GetChild( int index )
			{
				// no children
				return null;
			}

			/// <summary>
			/// Gets the number of children that belong to an accessible object.  
			/// </summary>
			/// <returns>Always returns zero for this class.</returns>
			public override int GetChildCount()
			{
				// no children
				return 0;
			}

			/// <summary>
			/// Retrieves the object that has the keyboard focus. 
			/// </summary>
			/// <returns>Returns null if no child of the Button has the keyboard focus, this object if this object has the keyboard focus, or a child object that has the keyboard focus.</returns>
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
				return this.yearScrollButtonUIElement.MonthViewMulti;
			}

			/// <summary>
			/// Gets the currently selected children of this object. 
			/// </summary>
			/// <returns>Returns null because this class does not have any children.</returns>
			/// <remarks>
			///	<para class="body">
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
			public override string Help
			{
				get
				{
					return null; // no help associated with this control
				}
			}

			/// <summary>
			/// Gets the object name.  
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if ( name == null )
					{
						if ( this.yearScrollButtonUIElement.ScrollButtonType != ScrollButton.Left )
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
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				return this.yearScrollButtonUIElement.AccessibilityNavigationHelper( navdir );
			}

			/// <summary>
			/// Gets an AccessibleObject that represents the Parent of this AccessibleObject. 
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					Control parent = this.yearScrollButtonUIElement.Control;
					if( parent == null || !parent.IsHandleCreated )
						return null;
					return this.yearScrollButtonUIElement.Control.AccessibilityObject;
				}
			}

			/// <summary>
			/// Gets the role of this accessible object.  
			/// </summary>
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
			public override void Select( AccessibleSelection flags )
			{
				// does not support any OLEAcc selection options
				return;
			}

			/// <summary>
			/// Retrieves the state of this object.  
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					// Unavailable takes precedence over Invisible, and Offscreen is added
					// independently whenever Bounds is empty.
					if ( ! this.yearScrollButtonUIElement.Enabled )
						state |= AccessibleStates.Unavailable;
					else if ( this.yearScrollButtonUIElement.MonthViewMulti != null && ! this.yearScrollButtonUIElement.MonthViewMulti.YearScrollButtonsVisibleResolved )
						state |= AccessibleStates.Invisible;

					if ( this.Bounds.IsEmpty )
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}

			/// <summary>
			/// Gets or sets the value of an accessible object. 
			/// </summary>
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

			/// <summary>
			/// Retrieves the child object at the specified screen coordinates. 
			/// </summary>
			public override AccessibleObject HitTest(int x, int y)
			{
				return base.HitTest(x, y);
			}
		}

		#endregion AccessibilityObject
	}
}
