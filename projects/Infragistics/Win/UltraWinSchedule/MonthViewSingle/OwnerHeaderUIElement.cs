/*
 * Builds and lays out the header strip for one calendar owner in the month view, and lets the
 * control's shared swap drop-down list be used from that header. PositionChildElements carves a
 * client rectangle from left to right: it adds optional scroll buttons, then an image, then a
 * drop-down button, and puts the owner name in whatever space is left. Whether scroll buttons
 * appear depends on the header's visible position compared with the control's visible owner count.
 * As the IValueListOwner, DoDropDown activates the swap list and drops it below the header.
 * OnSelectionChangeCommitted swaps the chosen owner with this header's owner, and OnCloseUp resets
 * the button state, deactivates the list and returns focus to the control. Initialize must have
 * set the owner before layout, because the text step reads the owner's resolved name.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// Owner header </summary>
	public class OwnerHeaderUIElement : UIElement, IValueListOwner
	{
		/// <summary>
		/// Gap in pixels kept on each side of a header button, so every button takes buttonSize
		/// plus 2 pixels of width.
		/// </summary>
		internal const int BUTTON_PADDING = 1;
		/// <summary>
		/// Upper limit for the square button size, and also the image size reported to the value
		/// list.
		/// </summary>
		internal const int BUTTON_MAX_HEIGHT = 16;
        private Owner owner;    // the associated owner
        private UltraMonthViewSingleBase ultraMonthViewSingleBase;
		/// <summary>
		/// Starts at -1, so neither IsFirstVisibleHeader nor IsLastVisibleHeader is true until
		/// Initialize supplies a real position.
		/// </summary>
		private int visiblePosition = -1;	// position of ui-element in visible collection.

		/// <summary>
		/// Constructor for the OwnerHeaderUIElement class.
		/// </summary>
		/// <param name="parent">An instance of System.Windows.Forms.UIElement.</param>
		/// <param name="owner">Owner.</param>
		/// <param name="visiblePosition">Visible position of the UIElement.</param>
		public OwnerHeaderUIElement(UIElement parent, Owner owner, int visiblePosition) : base (parent)
		{
			this.Initialize(owner, visiblePosition);			
		}

		/// <summary>Initializes the OwnerHeaderUIElement
		/// object</summary>
		/// <param name="owner">An instance of the owner object</param>
		/// <param name="visiblePosition">Visible position</param>
        public void Initialize(Owner owner, int visiblePosition)
		{            
			this.owner = owner;
			this.visiblePosition = visiblePosition;
		}        

		/// <summary>
		/// Gets the associated <see cref="Owner"/>.
		/// </summary>
		public Owner Owner
		{
			get { return this.owner; }
		}

		/// <summary>
		/// Gets a value indicating if this is the first owner header element.
		/// </summary>
		public bool IsFirstVisibleHeader
		{
			// The left scroll button is drawn only on the header at position 0.
			get { return this.visiblePosition == 0; }
		}

		/// <summary>
		/// Gets a value indicating if this is the last owner header element.
		/// </summary>
		public bool IsLastVisibleHeader
		{
			// With a visible owner count of 3, only the header at position 2 reports itself as
			// last and gets the right scroll button.
			get { return this.visiblePosition == this.UltraMonthViewSingleBase.VisibleOwnerCountResolved - 1; }
		}

		/// <summary>
		/// Gets the owning <see cref="UltraMonthViewSingleBase"/>.
		/// </summary>
		public UltraMonthViewSingleBase UltraMonthViewSingleBase
		{
			get
			{
                // The control is looked up once and cached. If the control is not an
                // UltraMonthViewSingleBase the field stays null, so the cast is tried again on
                // each access.
                if (this.ultraMonthViewSingleBase == null)
                {
                    this.ultraMonthViewSingleBase = this.Control as UltraMonthViewSingleBase;
                }
                return this.ultraMonthViewSingleBase;
			}
		}

		/// <summary>
		/// Gets the visible position.
		/// </summary>
		public int VisiblePosition
		{
			get { return this.visiblePosition; }
		}

		private bool ShouldDisplayLeftScrollButton
		{
			get
			{
				// Scroll buttons go only on the outermost headers, so one pair serves the whole
				// row of owners.
				return this.UltraMonthViewSingleBase.OwnerNavigationStyle == OwnerNavigationStyle.ScrollButtons && 
                       this.IsFirstVisibleHeader;
			}
		}

		private bool ShouldDisplayRightScrollButton
		{
			get
			{
				return this.UltraMonthViewSingleBase.OwnerNavigationStyle == OwnerNavigationStyle.ScrollButtons &&
					   this.IsLastVisibleHeader;
			}
		}

		private bool ShouldDisplayDropDownButton
		{
			get
			{
				// Unlike the scroll buttons, the drop-down button is wanted on every header when
				// either drop-down style is in use.
				return this.UltraMonthViewSingleBase.OwnerNavigationStyle == OwnerNavigationStyle.DropDownList ||
					   this.UltraMonthViewSingleBase.OwnerNavigationStyle == OwnerNavigationStyle.DropDownAndScrollbar;
			}
		}

        #region BorderSides

        /// <summary>
        /// Determines which sides borders will be drawn on
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                UltraMonthViewSingleBase monthViewSingle = (UltraMonthViewSingleBase)this.Control;

                // In the Office2007 style the bottom side is left out of the border.
                if (monthViewSingle.ViewStyleResolved == ViewStyle.Office2007)
                    return Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Middle;

                return base.BorderSides;   
            }
        }
        #endregion //BorderSides

        #region BorderStyle

        /// <summary>
        /// Gets the style of border.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraMonthViewSingleBase monthViewSingle = (UltraMonthViewSingleBase)this.Control;
                bool isOffice2007 = monthViewSingle.ViewStyleResolved == ViewStyle.Office2007;

                // Office2007 takes precedence over flat mode; when neither applies the border is
                // raised.
                if (isOffice2007)
                    return UIElementBorderStyle.Solid;

                if (monthViewSingle.UseFlatModeResolved)
                    return UIElementBorderStyle.Etched;

                return UIElementBorderStyle.Raised;
            }
        }
        #endregion //BorderStyle

		#region PositionChildElements
		/// <summary>Positions the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are kept aside so that existing buttons, image and text elements
			// can be reused instead of recreated. Setting the collection to null makes
			// ChildElements start empty.
			UIElementsCollection oldElements = this.childElementsCollection;
			this.childElementsCollection = null;

            Rectangle rc = this.RectInsideBorders; 
						
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = (AppearancePropFlags.Image | 
				AppearancePropFlags.FontData | AppearancePropFlags.ImageHAlign | 
				AppearancePropFlags.ImageVAlign | AppearancePropFlags.TextHAlign |		
				AppearancePropFlags.TextVAlign );			
			// Only image, font and alignment properties are resolved here, because layout needs
			// nothing else.
			this.InitAppearance(ref appearance, ref requestedProps);

            Rectangle clientRect = rc;
			int buttonPadding = BUTTON_PADDING;
			int buttonMaxSize = BUTTON_MAX_HEIGHT;

			// The button is square and fits the header height minus padding. A height of 20 gives
			// min(16, 18) = 16, and a height of 12 gives 10.
			int buttonSize = Math.Min(buttonMaxSize, rc.Height - (buttonPadding * 2));

			Size drawArea = new Size(buttonSize, buttonSize);
			// Centres the buttons vertically. With Y 0, height 20 and a button size of 16, the top
			// is 0 + 10 - 8 = 2.
			int buttonListTop = clientRect.Y + (clientRect.Height / 2) - (drawArea.Height / 2);

			#region Add scroll buttons
			bool displayLeftScrollButton = this.ShouldDisplayLeftScrollButton,
				displayRightScrollButton = this.ShouldDisplayRightScrollButton;
			if (displayLeftScrollButton || displayRightScrollButton)
			{				
				if (displayLeftScrollButton)
				{
					// The left button reuses an existing scroll-button element if one is found,
					// and is re-initialized so its direction is reset to Left.
					OwnerHeaderScrollButtonUIElement leftScrollButton = 
						ExtractExistingElement(oldElements, typeof(OwnerHeaderScrollButtonUIElement), true) 
						as OwnerHeaderScrollButtonUIElement;

					if (leftScrollButton == null)
						leftScrollButton = new OwnerHeaderScrollButtonUIElement(this, ScrollButton.Left);
                    else
                        leftScrollButton.Initialize(ScrollButton.Left);

					Rectangle leftButtonRect = clientRect;
					leftButtonRect.X += buttonPadding;
					leftButtonRect.Y = buttonListTop;
					leftButtonRect.Size = drawArea;

					leftScrollButton.Rect = leftButtonRect;
					this.ChildElements.Add(leftScrollButton);

                    leftScrollButton.VerifyEnabledState();

					// Moves the remaining area past the button and its padding. With a button size
					// of 16 the area shifts right by 18 pixels and narrows by 18.
					clientRect.X += buttonSize + (buttonPadding * 2);
					clientRect.Width -= buttonSize + (buttonPadding * 2);
				}
				// The right button is added only if the area left over can still hold a button.
				if (displayRightScrollButton && clientRect.Width >= buttonSize)
				{
					// Pulls another scroll-button element of the same type from the old children,
					// which may be an element that drew either direction, so Initialize forces it
					// to Right.
					OwnerHeaderScrollButtonUIElement rightScrollButton = 
						ExtractExistingElement(oldElements, typeof(OwnerHeaderScrollButtonUIElement), true) 
						as OwnerHeaderScrollButtonUIElement;

					if (rightScrollButton == null)
						rightScrollButton = new OwnerHeaderScrollButtonUIElement(this, ScrollButton.Right);
                    else
                        rightScrollButton.Initialize(ScrollButton.Right);

					Rectangle rightButtonRect = clientRect;
					// Places the button at the right edge. With Right 200 and a size of 16 its
					// left edge is 182 and its right edge is 198.
					rightButtonRect.X = clientRect.Right - (buttonSize + (buttonPadding * 2));
					rightButtonRect.Y = buttonListTop;
					rightButtonRect.Size = drawArea;

					rightScrollButton.Rect = rightButtonRect;
					this.ChildElements.Add(rightScrollButton);

					rightScrollButton.VerifyEnabledState();					

					// Only the width shrinks, because the button was taken from the right side.
					clientRect.Width -= buttonSize + (buttonPadding * 2);
				}
			}
			#endregion // Add scroll buttons				

			#region Add Image UI Element
			ImageUIElement imageElement = null;
			// The image is used only when the resolved appearance image is an actual Image object.
			if (appearance.Image != null && appearance.Image is Image)
			{
				Image image = appearance.Image as Image;
				
				imageElement = ExtractExistingElement(oldElements, typeof(ImageUIElement), true) as ImageUIElement;
				if (imageElement == null)
				{
					imageElement = new ImageUIElement(this, image);
				}
				else
				{
					imageElement.Image = image;
				}

				Size imageSize = new Size( image.Width, image.Height);
				Rectangle imageElementAlignRect = clientRect;
				imageElementAlignRect.X += buttonPadding;
				// The image is aligned inside the area minus one padding on each side.
				imageElementAlignRect.Width -= (buttonPadding * 2);

				imageElementAlignRect = UltraMonthViewSingleBase.GetAlignedRectangle( imageSize, 
																			   AppearanceData.ContentAlignmentFromHVAlign(appearance.ImageHAlign, appearance.ImageVAlign),
																			   imageElementAlignRect );					
				imageElement.Rect = imageElementAlignRect;
				this.ChildElements.Add(imageElement);

				// A left-aligned image pushes the text area right, and any image that is not
				// centred narrows it. A centred image leaves the text area unchanged, so text may
				// be drawn over it.
				if (appearance.ImageHAlign == HAlign.Left)
					clientRect.X += imageSize.Width + (buttonPadding * 2);
				if (appearance.ImageHAlign != HAlign.Center)
					clientRect.Width -= imageSize.Width + (buttonPadding * 2);
			}                        
			#endregion // Add Image UI Element

			#region Add Drop Down button
			// The drop-down button is skipped when the space left after scroll buttons and image
			// is narrower than a button.
			if (this.ShouldDisplayDropDownButton && clientRect.Width >= buttonSize)
			{				
				OwnerHeaderDropDownButtonUIElement dropDownButton = 
					ExtractExistingElement(oldElements, typeof(OwnerHeaderDropDownButtonUIElement), true) 
					as OwnerHeaderDropDownButtonUIElement;

				if (dropDownButton == null)
					dropDownButton = new OwnerHeaderDropDownButtonUIElement(this);

				Rectangle dropDownButtonRect = clientRect;
				dropDownButtonRect.Size = drawArea;
				// Placed at the right end of the remaining area, in the same way as the right
				// scroll button.
				dropDownButtonRect.X = clientRect.Right - (buttonSize + (buttonPadding * 2));
				dropDownButtonRect.Y = buttonListTop;
								
				dropDownButton.Rect = dropDownButtonRect;
				this.ChildElements.Add(dropDownButton);

				clientRect.Width -= buttonSize + (buttonPadding * 2);
			}
			#endregion // Add Drop Down button

			#region Add Text UI Element
			TextUIElement textElement = null;
			string text = this.owner.NameResolved;
			// An owner with an empty resolved name gets no text element.
			if (text.Length > 0)
			{
				textElement = ExtractExistingElement(oldElements, typeof(TextUIElement), true) as TextUIElement;
				if (textElement == null)
				{
					textElement = new TextUIElement(this, text);
				}
				else
				{
					textElement.Text = text;
				}
				Size tESize = this.UltraMonthViewSingleBase.MeasureString(text,this);
				// The measured width is limited to the space left, so alignment cannot push the
				// text rectangle beyond the buttons or image.
				tESize.Width = Math.Min(tESize.Width, clientRect.Width);
				Rectangle textElementAlignRect = UltraMonthViewSingleBase.GetAlignedRectangle( tESize, 
																			   AppearanceData.ContentAlignmentFromHVAlign(appearance.TextHAlign, appearance.TextVAlign),
																			   clientRect );					
				textElement.Rect = textElementAlignRect;
				// The header name always stays on one line.
				textElement.WrapText = textElement.MultiLine = false;

				this.ChildElements.Add(textElement);
			}
			#endregion // Add Text UI Element

		}
		#endregion // PositionChildElements

		#region InitAppearance
		/// <summary>
		/// Called to give the element a chance to resolve its appearance.
		/// </summary>
		/// <param name="appearance">The appearance to populate</param>
		/// <param name="requestedProps">The properties to populate in the appearance</param>
		/// <remarks>
		/// <p class="body">When calling this method, you pass in an <see cref="AppearanceData"/> structure and a 
		/// <see cref="AppearancePropFlags"/> bitwise flags value indicating which properties you need resolved. When 
		/// overriding this method, you should call <see cref="AppearanceData.MergeData"/> for each property 
		/// whose flag is set in the <see cref="AppearancePropFlags"/> data and return any properties that were not 
		/// resolved in the <see cref="AppearancePropFlags"/> variable after doing so. The AppearanceData structure 
		/// contains a member for each of possible appearance settings and the BackColor member, for example, has a 
		/// corresponding enum value in the AppearancePropFlags enumeration. See the <see cref="AppearanceBase"/> 
		/// topic for a list of these members and it's corresponding flag in the <see cref="AppearancePropFlags"/> 
		/// enumeration.</p>
		/// </remarks>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Appearance is resolved by the control for this owner. PositionChildElements also
			// calls this method to get its image and alignment settings.
			this.UltraMonthViewSingleBase.ResolveOwnerHeaderAppearance( this.Owner, ref appearance, ref requestedProps );
		}
		#endregion // InitAppearance

		#region ClipChildren

		/// <summary>
		/// Get a value indicating wheather the <b>Graphics</b> of child ui elements has to be clipped
		/// to the boundaries of parent ui element. This may be needed to shape ui elements to any
		/// irregular shape that cannot be done by simply adjusting <b>Rect</b> property.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				// Clips children to the header, which matters when aligned text or image
				// rectangles are larger than the area left to them.
				return true;
			}
		}
		#endregion // ClipChildren

		#region IValueListOwner Members

		void IValueListOwner.OnCloseUp()
		{		
			ValueList list;
			IValueList baseList;

			// The list can close while the pointer is still over the button, so the button state
			// is set to Hot or Normal from where the mouse is now.
			DropDownButtonUIElement dropDownButton = this.GetDescendant( typeof(DropDownButtonUIElement) ) as DropDownButtonUIElement;

			if ( dropDownButton != null )
			{
				Point  mousePosControls = this.UltraMonthViewSingleBase.PointToClient( Control.MousePosition );
                bool hasMouse = dropDownButton.Rect.Contains( mousePosControls );
				

                dropDownButton.ButtonState = hasMouse ?
					UIElementButtonState.Hot :
					UIElementButtonState.Normal;

				dropDownButton.Invalidate(true);	
			}

			list	 = this.UltraMonthViewSingleBase.SwapDropDownList;
			baseList = list;

			// The shared swap list is deactivated for this header before focus goes back to the
			// control.
			if ( baseList != null )
			{			
				baseList.DeActivate( this );
			}

			ScheduleUtilities.FocusIGControl ( this.UltraMonthViewSingleBase );
			
		}

		void IValueListOwner.OnSelectionChangeCommitted()
		{
			ValueList list = this.UltraMonthViewSingleBase.SwapDropDownList;
			ValueListItem item = list.SelectedItem as ValueListItem;

			if ( item != null )
			{

				Owner otherOwner = item.DataValue as Owner;

				
				// Nothing happens unless the chosen item carries an Owner that differs from this
				// header's owner.
				if ( otherOwner != null && otherOwner != this.Owner )
				{
					Owner thisOwner = this.Owner;

					if (thisOwner != null)
					{
						UltraCalendarInfo calendarInfo = this.UltraMonthViewSingleBase.CalendarInfo;
						// The two owners exchange places in the Owners collection, and the chosen
						// owner then becomes the active owner if it is not already.
						calendarInfo.Owners.SwapOwners( otherOwner, thisOwner );
                        if (this.UltraMonthViewSingleBase.ActiveOwner != otherOwner)
                            this.UltraMonthViewSingleBase.ActiveOwner = otherOwner;
					}
				}
			}
		}

		void IValueListOwner.ResolveValueListAppearance(ref	AppearanceData appData, AppearancePropFlags requestedProps)
		{
			// Each colour is filled in only if it was requested and not already set. Its flag is
			// then cleared from requestedProps so that the property counts as resolved.
			if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor &&
				  appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) == false )
			{				
				appData.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor &&
				  appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) == false )
			{				
				appData.ForeColor = SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

        Control IValueListOwner.Control
		{
			get{ return this.UltraMonthViewSingleBase; }
		}

		IUltraControl IValueListOwner.UltraControl
		{
			get { return this.Control as UltraScheduleControlBase; }
		}

		System.Drawing.Size IValueListOwner.SizeOfImages
		{
			// Images in the list are sized to match the maximum button height.
			get{ return new Size(BUTTON_MAX_HEIGHT, BUTTON_MAX_HEIGHT); }
		}

		bool IValueListOwner.IsDropDownList
		{
			get{ return true; }
		}

		Infragistics.Win.UltraWinScrollBar.ScrollBarLook IValueListOwner.ScrollBarLook
		{
			get
			{
				UltraMonthViewSingleBase monthViewSingle = this.UltraMonthViewSingleBase;
				if ( monthViewSingle == null )
					return null;

				// The list's scroll bars, view style and display style all follow the control's
				// CalendarLook, so the drop-down matches the calendar.
				return monthViewSingle.CalendarLook.ScrollBarLook;
			}
		}

		Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle IValueListOwner.ScrollBarViewStyle
		{
			get
			{
				UltraMonthViewSingleBase monthViewSingle = this.UltraMonthViewSingleBase;
				if ( monthViewSingle != null && 
					 monthViewSingle.CalendarLook.ViewStyle == ViewStyle.Office2007 )
					return Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
				return Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Standard;
			}
		}

		EmbeddableElementDisplayStyle IValueListOwner.DisplayStyle
		{
			get
			{
				UltraMonthViewSingleBase monthViewSingle = this.UltraMonthViewSingleBase;
				if ( monthViewSingle != null && 
					 monthViewSingle.CalendarLook.ViewStyle == ViewStyle.Office2007 )
					return EmbeddableElementDisplayStyle.Office2007NavButtons;
				return EmbeddableElementDisplayStyle.Default;
			}

		}

		void IValueListOwner.OnListGotFocus(){}
		void IValueListOwner.OnSelectedItemChanged(){}

		System.Windows.Forms.ImageList IValueListOwner.ImageList
		{
			get { return null; }
		}

		Infragistics.Win.ValueListsCollection IValueListOwner.ValueLists	
		{	get	{ return null; }	}


		Control IValueListOwner.EditControl 
		{ 
			get { return null; }
		}

        #endregion

        #region Misc

        internal void DoDropDown(Rectangle dropdownButtonRect)
        {
            ValueList swapDropDownList = this.UltraMonthViewSingleBase.SwapDropDownList;
            IValueList iList = swapDropDownList;
            // Runs only when the list exists and is not already dropped down. The list is verified
            // before it is activated for this header.
            if (iList != null && !iList.IsDroppedDown)
            {
                this.UltraMonthViewSingleBase.VerifySwapDropDownList();
                iList.Activate(this);

                Rectangle rectClient = this.Rect;
                rectClient = this.UltraMonthViewSingleBase.RectangleToScreen(rectClient);
                swapDropDownList.DropDownListWidth = -1;
                // The list is at least as wide as the span from the header's left edge to the
                // drop-down button's right edge. For a header at X 100 with a button ending at
                // 298, the minimum width is 198.
                swapDropDownList.DropDownListMinWidth = dropdownButtonRect.Right - this.Rect.Left;
                // The list drops against the header's screen rectangle, and the current owner's
                // name is passed as the value shown in the list.
                iList.DropDown(rectClient, -1, this.Owner.NameResolved);
            }
        }

        #endregion

        #region UIRole

        /// <summary>
        /// Gets a <see cref="Infragistics.Win.AppStyling.UIRole"/> object that, based on the underlying <see cref="Infragistics.Win.AppStyling.Role"/> object,
        /// provides access to various UI functions available in the <see cref="Infragistics.Win.AppStyling"/> namespace.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraScheduleControlBase scheduleControl = this.Control as UltraScheduleControlBase;
                UltraScheduleControlRoleBase controlRole = scheduleControl != null ? scheduleControl.ScheduleControlRole : null;
                // The owner header uses the schedule control's ScheduleOwnerHeader styling role.
                return controlRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleOwnerHeader);
            }
        }

        #endregion //UIRole
	}
}
